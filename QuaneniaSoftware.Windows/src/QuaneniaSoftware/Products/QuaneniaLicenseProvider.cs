#define CODE_ANALYSIS

namespace QuaneniaSoftware.Products
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Globalization;
	using System.IO;
	using System.Reflection;
	using System.Runtime.Serialization.Formatters.Binary;
	using System.Text;
	using System.Windows;
	using System.Windows.Documents;
	using System.Windows.Interop;
	using Microsoft.Win32;

	/// <summary>
	/// Represents an abstract base implementation of a split license provider.
	/// </summary>
	[SuppressMessage("Microsoft.Naming","CA1704:IdentifiersShouldBeSpelledCorrectly",MessageId="Quanenia")]
	public abstract class QuaneniaLicenseProvider : LicenseProvider
	{
	
		// Fields
		private const int	EncodedZeroChar = 256;
		private static bool							showingLicenseWindow = false;
		private static Dictionary < Type, QuaneniaLicense >	licenses = null;
		// Stores the licenses by Type
		private static List < string >							hintAssemblyNames = null;
		private static readonly DependencyProperty			ProductLicenseProperty;

		static QuaneniaLicenseProvider() {
			ProductLicenseProperty = DependencyProperty.RegisterAttached("ProductLicense", typeof(object), typeof(QuaneniaLicenseProvider), new FrameworkPropertyMetadata((PropertyChangedCallback)null));
		}
		
		/// <summary>
		/// Gets the AssemblyInfo instance for the associated assembly.
		/// </summary>
		/// <returns>An AssemblyInfo instance.</returns>
		protected abstract AssemblyInfo AssemblyInfo
		{
			get;
		}
		
		/// <summary>
		/// Gets a <see cref="T:System.ComponentModel.License"></see> for the specified, context, type, and instance.
		/// </summary>
		/// <param name="type">A <see cref="T:System.Type"></see> that represents the component requesting the license.</param>
		/// <param name="instance">An <see cref="T:System.Object"></see> that requested the license. This may be <see langword="null"></see> if a <see cref="T:System.Type"></see> was passed.</param>
		/// <param name="context">A <see cref="T:System.ComponentModel.LicenseContext"></see> that specifies where you can use the licensed object.</param>
		/// <returns>A <see cref="T:System.ComponentModel.License"></see> for the specified context, type, and instance.</returns>
		protected abstract QuaneniaLicense GetLicense(LicenseContext context, Type type, object instance);
		
		// Event handlers
		private void OnTargetElementLoaded(object sender, RoutedEventArgs e)
		{
			FrameworkElement targetElement = sender as FrameworkElement;
			if(targetElement != null) {
				// The handler detaches itself and clears the parked value, so a later Loaded
				// event, such as after re-parenting, does not add a second adorner.
				targetElement.Loaded -= new RoutedEventHandler(this.OnTargetElementLoaded);
				QuaneniaLicense license = (QuaneniaLicense)targetElement.GetValue(ProductLicenseProperty);
				targetElement.ClearValue(ProductLicenseProperty);
				QuaneniaLicenseProvider.AddLicenseControl(targetElement,license);
		   }
		}
		
		/// <summary>
		/// Adds a license adorner to the specified element.
		/// </summary>
		[SuppressMessage("Microsoft.Naming","CA2204:Literals should be spelled correctly", MessageId="Quanenia")]
		private static void AddLicenseControl(FrameworkElement elem, QuaneniaLicense license) {
			// Throw license exception if there is no license
			if (license == null) {
				// A null license here means the parked value was missing when Loaded fired.
				throw new LicenseException(elem.GetType(),elem,String.Format(CultureInfo.CurrentCulture,"The Quanenia licensed control class '{0}' must be in the visual tree.",  elem.GetType().FullName));
			}

			// Get the adorner
			AdornerLayer layer = AdornerLayer.GetAdornerLayer(elem);

			// Add the adorner flagging this as a licensed control
			if (layer != null) {
				layer.Add(new LicenseAdorners.LicenseAdorner(license,elem));
			}
		}



		/// <summary>
		/// Decrypts a string passed in using an algorithm that can be decrypted by the <see cref="EncryptString(String,Int32)"/> 
		/// method and the passed in <c>key</c> argument.
		/// </summary>
		/// <param name="key">The key used to help encrypt and decrypt the string.</param>
		/// <param name="source">The string to be decrypted.</param>
		/// <returns>The decrypted <see cref="String"/>.</returns>
		private static string DecryptString(string source, int key) {
			int length = source.Length;
			// Each factor is derived from the key with a different modulus, and EncryptString must
			// derive them the same way. For key 1000: p = 11 + 68 = 79, u1 = 7 + 44 = 51, u2 = 5 +
			// 36 = 41, u3 = 3 + 247 = 250. A negative key gives a negative remainder, so p can
			// fall as low as -221.
			int p = 11 + key % 233;
			int u1 = 7 + (key % 239);
			int u2 = 5 + (key % 241);
			int u3 = 3 + (key % 251);

			// Turn into an integer array
			int[] values = new int[length];
			int i,j;
			// Code 256 stands for zero because EncryptString writes '\x100' wherever an encrypted
			// value is 0, which keeps NUL characters out of the stored text. The mapping must be
			// undone before any XOR pass.
			for (i = 0; i < length; i++)
				values[i] = (source[i] == EncodedZeroChar) ? 0 : (int)source[i];

			// Decrypt it
			for (i = 0; i < length - 2; i++)
				values[i] ^= values[i + 2] ^ u3 * values[i + 1] % 256;
			// For strings shorter than three characters some passes do nothing, exactly as the
			// matching encrypt passes did nothing. An empty source gives an empty result.
			for (i = length - 1; i >= 2; i--)
				values[i] ^= values[i - 2] ^ u2 * values[i - 1] % 256;
			for (i = 0; i < length - 1; i++)
				values[i] ^= values[i + 1] ^ u1 * values[i + 1] % 256;
			for (i = length - 1; i >= 1; i--)
				values[i] ^= values[i - 1] ^ p * values[i - 1] % 256;

			// Build a string and return it
			StringBuilder sb = new StringBuilder();
			for (j = 0; j < length; j++)
				sb.Append((char)values[j]);
			return sb.ToString();
		}
		/// <summary>
		/// Adds an assembly name that is the exact beginning of the name of a potential Quanenia assembly that
		/// contains license information.
		/// </summary>
		/// <param name="assemblyName">An assembly name that is the exact beginning of the name of a potential Quanenia assembly that contains 
		/// license information.  This can be as simple as something like "QuaneniaWpfControls_", or it could be the full name
		/// of an assembly minus its version properties, like "QuaneniaSoftware.Shared.Wpf, PublicKeyToken=79f15c07e0d71bd9".</param>
		/// <remarks>A typical assembly name for an Quanenia WPF assembly is QuaneniaWpfControls_v11_0_2001001139, Version=11.0.2001.1139, 
		/// Culture=neutral, PublicKeyToken=22e67eeb42629a64.  If <c>assemblyPrefix</c> was simply "QuaneniaWpfControls_" then this assembly
		/// would contain Quanenia license information.</remarks>
		public static void AddHintAssemblyName(string assemblyName) {
			if (String.IsNullOrEmpty(assemblyName)) return;
			if (hintAssemblyNames == null) {
				hintAssemblyNames = new List<string>();
			}
			// A comma is appended to a bare name so that the hint matches only a whole simple
			// name. "Foo" becomes "Foo,", which matches "Foo, Version=..." but not "FooBar,
			// Version=...". Duplicates are ignored, and null or empty input is dropped.
			assemblyName = assemblyName.Trim();
			int pos = assemblyName.IndexOf(',');
			if (pos == -1) assemblyName += ",";
			if (!hintAssemblyNames.Contains(assemblyName)) hintAssemblyNames.Add(assemblyName);
		}

		/// <summary>
		/// Creates a new <see cref="QuaneniaLicense"/> instance.
		/// </summary>
		/// <param name="assemblyInfo">The <see cref="AssemblyInfo"/> instance of the license.</param>
		/// <param name="licensee">The licensee of the license.</param>
		/// <param name="licenseKey">The license key of the license.</param>
		/// <param name="sourceLocation">The source location of the license.</param>
		/// <param name="exceptionType">The exception type of the license.</param>
		/// <returns>A new <see cref="QuaneniaLicense"/> instance.</returns>
		[SuppressMessage("Microsoft.Performance","CA1822:MarkMembersAsStatic")]
		protected QuaneniaLicense CreateLicense(AssemblyInfo assemblyInfo, string licensee, string licenseKey, QuaneniaLicenseSourceLocation sourceLocation, int exceptionType) {
			return new QuaneniaLicense(assemblyInfo, licensee, licenseKey, sourceLocation, exceptionType);
		}
		/// <summary>
		/// Creates a new <see cref="QuaneniaLicense"/> instance.
		/// </summary>
		/// <param name="assemblyInfo">The <see cref="AssemblyInfo"/> instance of the license.</param>
		/// <param name="licensee">The licensee of the license.</param>
		/// <param name="licenseKey">The license key of the license.</param>
		/// <param name="sourceLocation">The source location of the license.</param>
		/// <param name="exceptionType">The exception type of the license.</param>
		/// <param name="productCodes">The product codes of the license.</param>
		/// <param name="majorVersion">The major version of the license.</param>
		/// <param name="minorVersion">The minor version of the license.</param>
		/// <param name="licenseType">The license type of the license.</param>
		/// <param name="licenseCount">The license count of the license.</param>
		/// <param name="platform">The platform of the license.</param>
		/// <param name="organizationId">The organization ID of the license.</param>
		/// <param name="date">The issue date of the license.</param>
		/// <returns>A new <see cref="QuaneniaLicense"/> instance.</returns>
		[SuppressMessage("Microsoft.Performance","CA1822:MarkMembersAsStatic")]
		protected QuaneniaLicense CreateLicense(AssemblyInfo assemblyInfo, string licensee, string licenseKey, QuaneniaLicenseSourceLocation sourceLocation, int exceptionType, int productCodes, byte majorVersion, byte minorVersion, AssemblyLicenseType licenseType, byte licenseCount, AssemblyPlatform platform, int organizationId, DateTime date) {
			// Convert.ToUInt16 throws OverflowException when organizationId is outside 0 to 65535.
			// The cast of productCodes to uint is unchecked, so a negative value wraps around.
			return new QuaneniaLicense(assemblyInfo,licensee,licenseKey,sourceLocation,exceptionType,(uint)productCodes,majorVersion,minorVersion,licenseType,licenseCount,platform,Convert.ToUInt16(organizationId),date);
		}

		/// <summary>
		/// Encrypts a string using a simple algorithm that can be decrypted by the <see cref="DecryptString"/> method and the passed in <c>key</c> argument.
		/// </summary>
		/// <param name="source">The string to be encrypted.</param>
		/// <param name="key">The key used to help encrypt and decrypt the string.</param>
		/// <returns>The encrypted <see cref="String"/>.</returns>
		protected static string EncryptString(string source, int key) {
			if (source == null) throw new ArgumentNullException(Resources.GetString("String_CannotBeNull"));
			
			int length = source.Length;
			int p = 11 + key % 233;
			int u1 = 7 + (key % 239);
			int u2 = 5 + (key % 241);
			int u3 = 3 + (key % 251);

			// Turn into an integer array
			int[] values = new int[length];
			
			int i;
			// No NUL mapping is applied on input. A source containing '\x100' would decrypt to a 0
			// character instead.
			for (i = 0; i < length; i++) values[i] = source[i];
			
			// Encrypt it
			for (i = 1; i < length; i++) values[i] ^= values[i - 1] ^ p * values[i - 1] % 256;
			for (i = length - 2; i >= 0; i--) values[i] ^= values[i + 1] ^ u1 * values[i + 1] % 256;
			for (i = 2; i < length; i++) values[i] ^= values[i - 2] ^ u2 * values[i - 1] % 256;
			for (i = length - 3; i >= 0; i--) values[i] ^= values[i + 2] ^ u3 * values[i + 1] % 256;
			
			// Build a string and return it
			StringBuilder sb = new StringBuilder();
			for (i = 0; i < length; i++) {
				// Zero is written as code 256 so the encrypted text never holds a NUL character.
				// DecryptString turns it back into 0.
				if (values[i] == 0) {
					sb.Append('\x100');
				}
				else {
					sb.Append((char)values[i]);
				}
			}
			return sb.ToString();
		}
		
		/// <summary>
		/// Ensures that all classes containing the LicenseProvider attribute match <c>licenseProviderType</c>.
		/// </summary>
		/// <param name="component">The component to validate.</param>
		/// <param name="licenseProviderType">The <see cref="QuaneniaLicenseProvider"/> <see cref="Type"/> to ensure.</param>
		[SuppressMessage("Microsoft.Naming","CA2204:Literals should be spelled correctly", MessageId="LicenseProvider")]
		public static void EnsureLicenseProvider(object component, Type licenseProviderType) {
			if (component == null) throw new ArgumentNullException(Resources.GetString("Name_CannotBeNull"));

			// Look at the most derived class first and then at its base classes
			Type objType = component.GetType();
			// The walk stops at the first type, most derived first, whose attributes include a
			// LicenseProviderAttribute. Because inherited attributes are requested, that is
			// normally the component's own type. A matching provider returns at once. A mismatch,
			// or no attribute anywhere up to object, ends in the exception below.
			while((objType != null) && (objType != typeof(object))) {
				object[] attributes = objType.GetCustomAttributes(typeof(LicenseProviderAttribute),true);
				bool found = false;
				foreach(object attribute in attributes) {
					LicenseProviderAttribute providerAttribute = attribute as LicenseProviderAttribute;
					if (providerAttribute != null) {
						found = true;
						if (providerAttribute.LicenseProvider != licenseProviderType) break;
						return;
					}
				}
				if (found) break;
				objType = objType.BaseType;
			}
			throw new LicenseException(component.GetType(),component,
				String.Format(CultureInfo.CurrentCulture,"The Quanenia licensed control class '{0}' must have the LicenseProvider attribute specifying the Quanenia license provider.", component.GetType().FullName));
		}
		
		/// <summary>
		/// Returns a valid <see cref="License"/> instance for the component.
		/// </summary>
		/// <param name="context">The <see cref="LicenseContext"/> instance of the component to license.</param>
		/// <param name="type">The type of the component to license.</param>
		/// <param name="instance">The component to license, if available.</param>
		/// <param name="allowExceptions">true to allow exceptions to the licensing policy <paramref name="context"/> encapsulates; otherwise, false.  This effects whether LicenseExceptions are thrown.</param>
		/// <returns>A valid license or null if a licensed instance shouldn't be created because it is missing a valid license.</returns>
		public sealed override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
			// Try to get a license
			QuaneniaLicense license = null;
			bool cached = false;

			// Get cached license if it exists
			if (type != null) {
				if (licenses == null) {
					licenses = new Dictionary<Type, QuaneniaLicense>();
				}
				if (licenses.TryGetValue(type, out license)) cached = true;
			}
			
			// Get the license from the component if we don't have a license yet
			if (license == null) {
				// The abstract overload is only called on a cache miss, so any key lookup it
				// performs happens once per type.
				license = GetLicense(context,type,instance);
			}

			// Cache license for component
			if ((license != null) && (!cached)) {
				licenses[type] = license;
			}

			// Return the valid license
			if ((license.IsValid) && (license.LicenseType == AssemblyLicenseType.Full)) return license;

			// Show the license the first time, and afterwards whenever it isn't valid and isn't an unlicensed product
			if ((!showingLicenseWindow) || ((!license.IsValid) && (!license.IsUnlicensedProduct))) {
				if (!BrowserInteropHelper.IsBrowserHosted) {
					// A throwaway DependencyObject is needed because designer mode is read as an
					// attached property of some element. No window is shown at design time.
					DependencyObject d = new DependencyObject();
					if (!DesignerProperties.GetIsInDesignMode(d)) {
						showingLicenseWindow = true;
						this.AssemblyInfo.ShowLicenseWindow(license);
					}
				}
				else {
					// Inside a browser, no window is opened. The control is marked with an adorner
					// instead, and the instance may be the element itself or a token whose Owner
					// is the element.
					FrameworkElement baseControl = null;
					if (instance is FrameworkElement) {
						baseControl = instance as FrameworkElement;
					}
					else {
						QuaneniaLicenseToken token = instance as QuaneniaLicenseToken;
						if (token != null) {
							baseControl = token.Owner as FrameworkElement;
						}
					}
					if (baseControl != null) {
						if (baseControl.IsLoaded) {
							AddLicenseControl(baseControl,license);
						}
						else {
							// An adorner layer normally exists only once the element is in the
							// visual tree. The license is therefore parked on the element and
							// applied from the Loaded handler.
							baseControl.SetValue(ProductLicenseProperty,license);
							baseControl.Loaded += new RoutedEventHandler(this.OnTargetElementLoaded);
						}
					}
				}
			}

			// Return null for an invalid license at runtime so that a LicenseException is thrown
			if ((!BrowserInteropHelper.IsBrowserHosted) && (!license.IsValid) && (!license.IsUnlicensedProduct)) {
				if ((context == null) || (context.UsageMode == LicenseUsageMode.Runtime)) {
					return null;
				}
			}
			return license;
		}
		
		/// <summary>
		/// Gets licensee and license key information embedded in the App domain in the manifest of an assembly within the process.
		/// </summary>
		/// <param name="sourceLocation">Will be set to the source of the retrieved license key, or None, if an license key is not retrieved.</param>
		/// <param name="licenseKey">Will be set to the license key information, or null, if an license key is not retrieved.</param>
		/// <param name="licensee">Will be set to the licensee information, or null, if an license key is not retrieved.</param>
		/// <param name="encryptionKey">The key used to help encrypt and decrypt the string.</param>
		/// <param name="type">The <see cref="Type"/> to get license information for.</param>
		[SuppressMessage("Microsoft.Design","CA1021:AvoidOutParameters",MessageId="2#")]
		[SuppressMessage("Microsoft.Design","CA1021:AvoidOutParameters",MessageId="4#")]
		[SuppressMessage("Microsoft.Design","CA1021:AvoidOutParameters",MessageId="3#")]
		protected void GetLicenseInfoFromAppDomain(Type type, int encryptionKey, out string licensee, out string licenseKey, out QuaneniaLicenseSourceLocation sourceLocation) {
			licensee = null;
			licenseKey = null;
			sourceLocation = QuaneniaLicenseSourceLocation.None;
			AppDomain domain = AppDomain.CurrentDomain;
			Assembly[] assemblies = domain.GetAssemblies();
			foreach(Assembly assembly in assemblies) {
				// Assemblies matching a registered hint prefix are searched first. The outputs are
				// overwritten by every probe, so only the last probe's result survives.
				if (hintAssemblyNames != null) {
					string assemblyName = assembly.FullName;
					if (assemblyName != null) {
						foreach(string hintAssemblyName in hintAssemblyNames) {
							if (assemblyName.StartsWith(hintAssemblyName, StringComparison.OrdinalIgnoreCase)) {
								GetLicenseInfoFromAssemblyContext(assembly,type,encryptionKey,out licensee,out licenseKey,out sourceLocation);
								if (licenseKey != null) return;
							}
						}
					}
				}
			}
			// If we didn't find anything, loop through all assemblies to look for an Quanenia license if one wasn't found
			if (licenseKey == null) {
				foreach(Assembly assembly in assemblies) {
					// The full scan skips dynamic assemblies whose manifest module is "<In Memory
					// Module>", since they are not expected to carry license resources.
					if ((assembly.ManifestModule == null) || (assembly.ManifestModule.Name != "<In Memory Module>")) {
						GetLicenseInfoFromAssemblyContext(assembly,type,encryptionKey,out licensee,out licenseKey,out sourceLocation);
						if (licenseKey != null) break;
					}
				}
			}
		}

		/// <summary>
		/// Gets licensee and license key information embedded in the App domain in the resources of an assembly.
		/// </summary>
		/// <param name="sourceLocation">Will be set to the source of the retrieved license key, or None, if an license key is not retrieved.</param>
		/// <param name="licenseKey">Will be set to the license key information, or null, if an license key is not retrieved.</param>
		/// <param name="licensee">Will be set to the licensee information, or null, if an license key is not retrieved.</param>
		/// <param name="assembly">An <see cref="Assembly"/> instance that represents the assembly to get license information from.</param>
		/// <param name="encryptionKey">The key used to help encrypt and decrypt the string.</param>
		/// <param name="type">The <see cref="Type"/> to get license information for.</param>
		[SuppressMessage("Microsoft.Performance","CA1822:MarkMembersAsStatic")]
		[SuppressMessage("Microsoft.Design","CA1031:DoNotCatchGeneralExceptionTypes")]
		[SuppressMessage("Microsoft.Design","CA1021:AvoidOutParameters",MessageId="4#")]
		[SuppressMessage("Microsoft.Design","CA1021:AvoidOutParameters",MessageId="5#")]
		[SuppressMessage("Microsoft.Design","CA1021:AvoidOutParameters",MessageId="3#")]
		protected void GetLicenseInfoFromAssemblyContext(Assembly assembly, Type type, int encryptionKey, out string licensee, out string licenseKey, out QuaneniaLicenseSourceLocation sourceLocation) {
			string software = null;
			string fullAssemblyName = null;
			licensee = null;
			licenseKey = null;
			sourceLocation = QuaneniaLicenseSourceLocation.None;

			// Look in the resources of the assembly for the license information
			if (assembly != null) {
				try {
				string[] names = assembly.GetManifestResourceNames();
				foreach(string name in names) {
					// Only resources whose name ends in ".LicenseInfo" are read, and the first one
					// yielding a key ends the search.
					if (name.EndsWith(".LicenseInfo", StringComparison.OrdinalIgnoreCase)) {
						// Read a binary formatted resource when not hosted in a browser
						if (!BrowserInteropHelper.IsBrowserHosted) {
							Stream stream = assembly.GetManifestResourceStream(name);
							if (stream != null) {
								// The desktop resource is a binary-serialized object[] whose
								// element 1 is a Hashtable keyed by assembly-qualified type name.
								// Any failure while reading is swallowed by the catch below, and
								// it leaves the outputs unset.
								BinaryFormatter bf = new BinaryFormatter();
								object o = bf.Deserialize(stream);
								if ((o != null) && (type != null)) {
									object[] values = (object[])o;
									Hashtable table = (Hashtable)values[1];
									object value = table[type.AssemblyQualifiedName];
									if (value != null) {
										licenseKey = value.ToString();
										break;
									}
								}
							}
						}
						// Read a text resource when hosted in a browser
						else {
							if (name.IndexOf(".", StringComparison.OrdinalIgnoreCase) != -1) {
								Stream stream = assembly.GetManifestResourceStream(name);
								if (stream != null) {
									// The browser resource is plain text: line 1 is compared with
									// the licensee, line 2 with the licensed assembly name, and
									// the rest is the encrypted key.
									StreamReader streamReader = new StreamReader(stream);
									software = streamReader.ReadLine();
									fullAssemblyName = streamReader.ReadLine();
									licenseKey = streamReader.ReadToEnd();
									break;
								}
							}
						}
					}
				}
				}
				catch {
				}
			}
			
			// Decrypt the saved value
			if (licenseKey != null) {
				licenseKey = DecryptString(licenseKey, encryptionKey);
				// Decrypted layout outside a browser: key;licensee. Inside a browser:
				// assemblyName;key;licensee.
				string[] values = licenseKey.Split(';');

				// Make sure we only return values from a license assembly that's loaded in the same appdomain when hosted in a browser
				if (BrowserInteropHelper.IsBrowserHosted) {
					string licensedAssemblyName = values[0].Trim();
					Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
					bool foundAssembly = false;
					foreach(Assembly a in assemblies) {
						// The trailing comma makes the prefix match a whole simple assembly name,
						// as in AddHintAssemblyName.
						if (a.FullName.StartsWith(licensedAssemblyName + ",", StringComparison.OrdinalIgnoreCase)) {
							foundAssembly = true;
							break;
						}
					}
					// In a browser the key is accepted only if the named assembly is loaded here
					// and both plain-text header lines agree with the decrypted fields. Otherwise
					// the outputs keep the decrypted text in licenseKey but leave licensee null
					// and sourceLocation None.
					if ((foundAssembly) && (software == values[2]) && (String.Compare(fullAssemblyName,licensedAssemblyName,StringComparison.OrdinalIgnoreCase) == 0)) {
						licensee = values[2];
						licenseKey = values[1];
						sourceLocation = QuaneniaLicenseSourceLocation.AssemblySavedContext;
					}
				}
				else {
					licensee = values[1];
					licenseKey = values[0];
					sourceLocation = QuaneniaLicenseSourceLocation.AssemblySavedContext;
				}
			}
		}
		/// <summary>
		/// Gets licensee and license key information embedded in the license context.
		/// </summary>
		/// <param name="sourceLocation">Will be set to the source of the retrieved license key, or None, if an license key is not retrieved.</param>
		/// <param name="licenseKey">Will be set to the license key information, or null, if an license key is not retrieved.</param>
		/// <param name="licensee">Will be set to the licensee information, or null, if an license key is not retrieved.</param>
		/// <param name="context">A <see cref="LicenseContext"/> instance that represents the context to get license information from.</param>
		/// <param name="encryptionKey">The key used to help encrypt and decrypt the string.</param>
		/// <param name="type">The <see cref="Type"/> to get license information for.</param>
		[SuppressMessage("Microsoft.Design","CA1021:AvoidOutParameters",MessageId="3#")]
		[SuppressMessage("Microsoft.Design","CA1031:DoNotCatchGeneralExceptionTypes")]
		[SuppressMessage("Microsoft.Performance","CA1822:MarkMembersAsStatic")]
		[SuppressMessage("Microsoft.Design","CA1021:AvoidOutParameters",MessageId="4#")]
		[SuppressMessage("Microsoft.Design","CA1021:AvoidOutParameters",MessageId="5#")]
		protected void GetLicenseInfoFromLicenseContext(LicenseContext context, Type type, int encryptionKey, out string licensee, out string licenseKey, out QuaneniaLicenseSourceLocation sourceLocation) {
			licensee = null;
			licenseKey = null;
			sourceLocation = QuaneniaLicenseSourceLocation.None;
			if ((context != null) && (!BrowserInteropHelper.IsBrowserHosted)) {
				try {
					Assembly assembly = null;
					// A null assembly is passed as the resource-lookup argument. Exceptions from
					// the context are swallowed and leave licenseKey null.
					licenseKey = context.GetSavedLicenseKey(type, assembly);
				}
				catch {
				}
			}

			// Decrypt the saved value
			if (licenseKey != null) {
				licenseKey = DecryptString(licenseKey, encryptionKey);
				// The decrypted value has the layout key;licensee, the same as the desktop
				// resource layout.
				string[] values = licenseKey.Split(';');
				licensee = values[1];
				licenseKey = values[0];
				sourceLocation = QuaneniaLicenseSourceLocation.AssemblySavedContext;
			}
		}
		
		/// <summary>
		/// Gets licensee and license key information from the registry.
		/// </summary>
		/// <param name="regKeyName">The registry key name.</param>
		/// <param name="sourceLocation">Will be set to the source of the retrieved license key, or None, if an license key is not retrieved.</param>
		/// <param name="licenseKey">Will be set to the license key information, or null, if an license key is not retrieved.</param>
		/// <param name="licensee">Will be set to the licensee information, or null, if an license key is not retrieved.</param>
		[SuppressMessage("Microsoft.Design","CA1021:AvoidOutParameters",MessageId="1#")]
		[SuppressMessage("Microsoft.Design","CA1021:AvoidOutParameters",MessageId="3#")]
		[SuppressMessage("Microsoft.Performance","CA1822:MarkMembersAsStatic")]
		[SuppressMessage("Microsoft.Design","CA1021:AvoidOutParameters",MessageId="2#")]
		protected void GetLicenseInfoFromRegistry(string regKeyName, out string licensee, out string licenseKey, out QuaneniaLicenseSourceLocation sourceLocation) {
			licensee = null;
			licenseKey = null;
			sourceLocation = QuaneniaLicenseSourceLocation.None;
			if (!BrowserInteropHelper.IsBrowserHosted) {
				try {
					// The local machine key takes priority, and the current user key is tried only
					// when it is absent.
					RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(regKeyName);
					if (registryKey == null) registryKey = Registry.CurrentUser.OpenSubKey(regKeyName);
					if (registryKey != null) {
						// The licensee can come back set even when no key is found. sourceLocation
						// becomes Registry only when a key is present.
						licensee = registryKey.GetValue("UserName") as string;
						licenseKey = registryKey.GetValue("KeyCode") as string;
						registryKey.Close();
						if (licensee != null) licensee = licensee.Trim();
						if (licenseKey != null) {
							// Keys are compared in invariant upper case with surrounding spaces
							// removed.
							licenseKey = licenseKey.ToUpper(CultureInfo.InvariantCulture).Trim();
							sourceLocation = QuaneniaLicenseSourceLocation.Registry;
						}
					}
				}
				catch(ArgumentNullException) {
				}
				catch(ArgumentException) {
				}
				catch(System.IO.IOException) {
				}
				catch(ObjectDisposedException) {
				}
				catch(System.Security.SecurityException) {
				}
				catch(UnauthorizedAccessException) {
				}
			}
		}

	}
}
