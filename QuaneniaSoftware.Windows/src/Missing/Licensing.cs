using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using QuaneniaSoftware.Windows;

namespace QuaneniaSoftware.Products {

	public enum AssemblyLicenseType { Trial, Full, Beta, Prerelease, CodeFactory }

	public enum AssemblyPlatform { Desktop, Wpf }

	public enum QuaneniaLicenseSourceLocation { None, AssemblySavedContext, Registry }

	public enum ImageResource { QuaneniaIcon }

	/// <summary>
	/// Describes a product assembly. The attributes, version and images are read from the assembly
	/// of the concrete subclass, because every lookup goes through GetType().
	/// </summary>
	public abstract class AssemblyInfo {
		public abstract AssemblyLicenseType LicenseType { get; }
		public abstract AssemblyPlatform Platform { get; }
		public abstract string ProductCode { get; }
		public abstract int ProductId { get; }

		public string Description {
			get { return this.GetAttribute<AssemblyDescriptionAttribute>()?.Description; }
		}

		public string Product {
			get { return this.GetAttribute<AssemblyProductAttribute>()?.Product; }
		}

		public Version Version {
			get { return this.GetType().Assembly.GetName().Version; }
		}

		/// <summary>
		/// Returns null when the assembly has no such attribute, so Description and Product can be
		/// null.
		/// </summary>
		private T GetAttribute<T>() where T : Attribute {
			return (T)Attribute.GetCustomAttribute(this.GetType().Assembly, typeof(T));
		}

		public Image GetImage(string name) {
			return new Image { Source = this.GetImageSource(name) };
		}

		/// <summary>
		/// The resource is located in the subclass's assembly, like the attributes above.
		/// </summary>
		public ImageSource GetImageSource(string name) {
			return new BitmapImage(ResourceHelper.GetLocationUri(this.GetType().Assembly, name));
		}

		/// <summary>
		/// Blocks until the dialog closes. The window sizes itself to the popup and cannot be
		/// resized. Its title is null when the assembly has no product attribute.
		/// </summary>
		public void ShowLicenseWindow(QuaneniaLicense license) {
			Window window = new Window { Title = this.Product, SizeToContent = SizeToContent.WidthAndHeight, ResizeMode = ResizeMode.NoResize };
			window.Content = new LicenseAdornerPopup(license);
			window.ShowDialog();
		}
	}

	// A licence as read from its source. No key is decoded here, so no licence is ever valid.
	public class QuaneniaLicense : License {
		private AssemblyInfo assemblyInfo;
		private string licensee;
		private string licenseKey;
		private int exceptionType;
		private AssemblyLicenseType licenseType;
		private byte licenseCount;

		/// <summary>
		/// A licence built only through this constructor is a Trial with a count of zero, and
		/// ExpirationDate stays at DateTime.MinValue.
		/// </summary>
		public QuaneniaLicense(AssemblyInfo assemblyInfo, string licensee, string licenseKey, QuaneniaLicenseSourceLocation sourceLocation, int exceptionType) {
			this.assemblyInfo = assemblyInfo;
			this.licensee = licensee;
			this.licenseKey = licenseKey;
			this.exceptionType = exceptionType;
			this.licenseType = AssemblyLicenseType.Trial;
		}

		/// <summary>
		/// The first constructor runs before this body, so the type given here replaces its Trial
		/// default.
		/// </summary>
		public QuaneniaLicense(AssemblyInfo assemblyInfo, string licensee, string licenseKey, QuaneniaLicenseSourceLocation sourceLocation, int exceptionType, uint productCodes, byte majorVersion, byte minorVersion, AssemblyLicenseType licenseType, byte licenseCount, AssemblyPlatform platform, ushort organizationId, DateTime date)
			: this(assemblyInfo, licensee, licenseKey, sourceLocation, exceptionType) {
			this.licenseType = licenseType;
			this.licenseCount = licenseCount;
			this.ExpirationDate = date;
		}

		public AssemblyInfo AssemblyInfo { get { return this.assemblyInfo; } }
		public string Licensee { get { return this.licensee; } }
		public override string LicenseKey { get { return this.licenseKey; } }
		public int ExceptionType { get { return this.exceptionType; } }
		public AssemblyLicenseType LicenseType { get { return this.licenseType; } }
		public DateTime ExpirationDate { get; private set; }
		/// <summary>
		/// Widened from the stored byte, so it always lies between 0 and 255.
		/// </summary>
		public int LicenseCount { get { return this.licenseCount; } }
		public bool IsSiteLicense { get { return false; } }
		public bool IsValid { get { return false; } }
		public bool IsUnlicensedProduct { get { return false; } }

		public override void Dispose() { }
	}
}

namespace QuaneniaSoftware.Products {

	// The part of the popup the markup compiler writes for a view with a class; the view here is loaded and connected by hand.
	public partial class LicenseAdornerPopup {
		/// <summary>
		/// _contentLoaded makes repeated calls load the view only once. Connection ids are 1-based
		/// positions in names, so reordering the array changes which field each element is wired
		/// to. FindName gives null for a name the view lacks.
		/// </summary>
		public void InitializeComponent() {
			if (this._contentLoaded)
				return;
			FrameworkElement content = (FrameworkElement)Application.LoadComponent(new Uri("/QuaneniaSoftware.Windows;component/LicenseAdorners/LicenseAdornerPopup.xaml", UriKind.Relative));
			string[] names = { "productNameTextBlock", "productDescriptionTextBlock", "versionTextBlock", "licenseTypeTextBlock", "licenseQuickInfoTextBlock" };
			for (int index = 0; index < names.Length; index++)
				((System.Windows.Markup.IComponentConnector)this).Connect(index + 1, content.FindName(names[index]));
			this._contentLoaded = true;
			this.Content = content;
		}
	}
}
