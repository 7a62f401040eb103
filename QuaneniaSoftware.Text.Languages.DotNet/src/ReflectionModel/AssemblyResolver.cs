/*
 * Hooks the current AppDomain's ReflectionOnlyAssemblyResolve event so that references of an
 * assembly loaded for reflection only can be found while it is inspected. SetComponents subscribes
 * the handler and Detach removes it, and both stop trying for every instance once hooking fails
 * for lack of permission. When templating components are set, the host alone resolves names.
 * Otherwise the handler tries three routes in order: a reflection-only load by full name, a
 * sibling .dll next to the inspected assembly, then the application base probing folders. On that
 * route, names that already failed are remembered so they are not searched again.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using AssemblyName = System.Reflection.AssemblyName;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;
using Microsoft.VisualStudio.TextTemplating;
using Microsoft.VisualStudio.TextTemplating.VSHost;
using System.Security;

namespace ReflectionModel
{
	internal class AssemblyResolver
	{
		/// <summary>
		/// When non-null, the host's ResolveAssemblyReference is the only route used, and the local
		/// fallbacks further down are never reached.
		/// </summary>
		private ITextTemplatingComponents components;
		/// <summary>
		/// Only its Location is used, to find the folder searched for sibling .dll files.
		/// </summary>
		private BinaryAssembly assembly;
		/// <summary>
		/// Full requested names that found nothing on the fallback route; kept per instance, so a
		/// repeated request for a missing name returns null without touching the disk.
		/// </summary>
		private HashSet<string> failedNames = new HashSet<string>();
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands")]
		private void Attach()
		{
			AppDomain currentDomain = AppDomain.CurrentDomain;
			// Unhook removes this subscription by passing a fresh delegate, which works because
			// delegates with the same target and method compare equal.
			currentDomain.ReflectionOnlyAssemblyResolve += new ResolveEventHandler(this.OnReflectionOnlyAssemblyResolve);
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands")]
		private void Unhook()
		{
			AppDomain currentDomain = AppDomain.CurrentDomain;
			currentDomain.ReflectionOnlyAssemblyResolve -= new ResolveEventHandler(this.OnReflectionOnlyAssemblyResolve);
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		private Assembly OnReflectionOnlyAssemblyResolve(object sender, ResolveEventArgs args)
		{
			// The outer catch swallows everything, so the handler never throws back into the
			// runtime's binder, and any unexpected failure simply yields null.
			try
			{
				if (this.components != null)
				{
					try
					{
						var templatingComponents = this.components;
						var host = templatingComponents.Host;
						string assemblyName = args.Name;
						string resolved = host.ResolveAssemblyReference(assemblyName);
						string resolvedPath;
						resolvedPath = resolved;
						// A null or empty path from the host falls through to return null without
						// recording the name.
						if (!string.IsNullOrEmpty(resolvedPath))
						{
							return Assembly.ReflectionOnlyLoadFrom(resolvedPath);
						}
					}
					catch
					{
						this.failedNames.Add(args.Name);
					}
					// With components set, null is returned whenever the host finds nothing, even
					// if a fallback could have found the file.
					return null;
				}
				if (!string.IsNullOrEmpty(args.Name) && !this.failedNames.Contains(args.Name))
				{
					string assemblyName = args.Name;
					int commaLocation = assemblyName.IndexOf(',');
					if (commaLocation != -1)
					{
						assemblyName = assemblyName.Substring(0, commaLocation);
					}
					// Satellite names such as "Foo.resources" are not searched and go straight to
					// being recorded as failed.
					if (!assemblyName.EndsWith(".resources", StringComparison.OrdinalIgnoreCase))
					{
						Assembly reflectionOnlyResolved = null;
						// First route: the runtime's own reflection-only binder, given the full
						// display name.
						reflectionOnlyResolved = LoadReflectionOnlyByName(args.Name);
						if (reflectionOnlyResolved != null)
						{
							return reflectionOnlyResolved;
						}
						try
						{
							// Second route: SimpleName.dll in the inspected assembly's folder,
							// loaded from its bytes rather than its path.
							if (!string.IsNullOrEmpty(this.assembly.Location))
							{
								string directory = System.IO.Path.GetDirectoryName(this.assembly.Location);
								if (!string.IsNullOrEmpty(directory))
								{
									string candidatePath = System.IO.Path.Combine(directory, assemblyName + ".dll");
									if (System.IO.File.Exists(candidatePath))
									{
										byte[] rawAssembly = System.IO.File.ReadAllBytes(candidatePath);
										return System.Reflection.Assembly.ReflectionOnlyLoad(rawAssembly);
									}
								}
							}
						}
						catch (ArgumentException)
						{
						}
						catch (System.BadImageFormatException)
						{
						}
						catch (System.IO.FileLoadException)
						{
						}
						catch (System.IO.PathTooLongException)
						{
						}
						catch (SecurityException)
						{
						}
						// Reached when the sibling file is missing or one of the listed exceptions
						// was swallowed; other exceptions leave through the outer catch and are
						// not recorded.
						reflectionOnlyResolved = ProbeApplicationBase(args.Name);
						if (reflectionOnlyResolved != null)
						{
							return reflectionOnlyResolved;
						}
					}
					// Every route missed, or the name was a resources assembly.
					this.failedNames.Add(args.Name);
				}
			}
			catch
			{
			}
			return null;
		}
		public void SetComponents(ITextTemplatingComponents components = null)
		{
			// The flag is static, so after any instance hits a permission failure, SetComponents
			// and Detach do nothing for all instances.
			if (!AssemblyResolver.resolveHookAllowed)
			{
				return;
			}
			try
			{
				// Components are stored before attaching, so they are kept even if Attach throws.
				// Each successful call adds one more subscription, and each Detach removes one.
				this.components = components;
				this.Attach();
			}
			catch (System.MethodAccessException)
			{
				AssemblyResolver.resolveHookAllowed = false;
			}
			catch (SecurityException)
			{
				AssemblyResolver.resolveHookAllowed = false;
			}
		}
		public void Detach()
		{
			if (!AssemblyResolver.resolveHookAllowed)
			{
				return;
			}
			try
			{
				this.Unhook();
			}
			catch (System.MethodAccessException)
			{
				AssemblyResolver.resolveHookAllowed = false;
			}
			catch (SecurityException)
			{
				AssemblyResolver.resolveHookAllowed = false;
			}
		}
		/// <summary>
		/// Returns the first loaded assembly whose simple name matches exactly (case-sensitive);
		/// version, culture and public key token are compared only when the requested name gives
		/// them. Returns null when nothing matches or when one of the caught exceptions occurs. A
		/// null argument throws.
		/// </summary>
		public static Assembly FindLoadedAssembly(string assemblyName)
		{
			if (assemblyName == null)
			{
				throw new ArgumentNullException("assemblyName");
			}
			AssemblyName name;
			try
			{
				name = new AssemblyName(assemblyName);
				Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
				foreach (Assembly assembly in assemblies)
				{
					if (assembly != null)
					{
						AssemblyName loadedName = null;
						// After one SecurityException from GetName, no later call tries it again,
						// and names are parsed from FullName instead.
						if (AssemblyResolver.getNameAllowed)
						{
							try
							{
								loadedName = assembly.GetName();
							}
							catch (SecurityException)
							{
								AssemblyResolver.getNameAllowed = false;
							}
						}
						if (loadedName == null)
						{
							loadedName = new AssemblyName(assembly.FullName);
						}
						if (loadedName != null && name.Name == loadedName.Name)
						{
							if (name.Version == null || name.Version == loadedName.Version)
							{
								if (name.CultureInfo == null || name.CultureInfo.Equals(loadedName.CultureInfo))
								{
									byte[] array = name.GetPublicKeyToken();
									byte[] array2 = loadedName.GetPublicKeyToken();
									// A missing requested token matches any assembly. Otherwise
									// both tokens must exist with equal length and equal bytes;
									// for example, two 8-byte tokens differing in one byte do not
									// match, while two empty tokens do.
									bool flag = array == null;
									if (!flag && array2 != null && array.Length == array2.Length)
									{
										flag = true;
										for (int i = 0; i < array.Length; i++)
										{
											flag &= array[i] == array2[i];
										}
									}
									if (flag)
									{
										return assembly;
									}
								}
							}
						}
					}
				}
			}
			catch (System.AppDomainUnloadedException)
			{
			}
			catch (ArgumentException)
			{
			}
			catch (SecurityException)
			{
			}
			return null;
		}
		private static bool resolveHookAllowed = true;
		private static bool getNameAllowed = true;
		/// <summary>
		/// Returns null instead of throwing when the name is invalid, the file is not found, or the
		/// image is bad or cannot be loaded; only a null argument throws.
		/// </summary>
		public static Assembly LoadReflectionOnlyByName(string assemblyName)
		{
			if (assemblyName == null)
			{
				throw new ArgumentNullException("assemblyName");
			}
			try
			{
				Assembly reflectionOnlyAssembly = System.Reflection.Assembly.ReflectionOnlyLoad(assemblyName);
				return reflectionOnlyAssembly;
			}
			catch (ArgumentException)
			{
			}
			catch (System.BadImageFormatException)
			{
			}
			catch (System.IO.FileLoadException)
			{
			}
			catch (System.IO.FileNotFoundException)
			{
			}
			return null;
		}
		/// <summary>
		/// Builds two candidate paths, or four when a private bin path applies, and loads the first
		/// existing file from its bytes. Returns null if none exists, probing is disallowed, the
		/// application base is empty, or a caught exception occurs.
		/// </summary>
		public static Assembly ProbeApplicationBase(string assemblyName)
		{
			if (assemblyName == null)
			{
				throw new ArgumentNullException("assemblyName");
			}
			try
			{
				AppDomain currentDomain = AppDomain.CurrentDomain;
				AppDomainSetup appDomainSetup = currentDomain.SetupInformation;
				AppDomainSetup info = appDomainSetup;
				if (info != null)
				{
					if (!info.DisallowApplicationBaseProbing && !string.IsNullOrEmpty(info.ApplicationBase))
					{
						AssemblyName requestedName = new AssemblyName(assemblyName);
						// Example without a culture, with PrivateBinPath "bin" and
						// PrivateBinPathProbe null: base\Foo.dll, base\Foo\Foo.dll,
						// base\bin\Foo.dll, base\bin\Foo\Foo.dll, tried in that order.
						bool hasBasePrivateBinPath = info.PrivateBinPathProbe == null && !string.IsNullOrEmpty(info.PrivateBinPath);
						string[] paths = new string[hasBasePrivateBinPath ? 4 : 2];
						// The invariant culture has an empty name, so it takes the branch without
						// a culture folder.
						string cultureName = requestedName.CultureInfo != null ? requestedName.CultureInfo.Name : null;
						if (!string.IsNullOrEmpty(cultureName))
						{
							paths[0] = System.IO.Path.Combine(System.IO.Path.Combine(info.ApplicationBase, cultureName), requestedName.Name + ".dll");
							paths[1] = System.IO.Path.Combine(System.IO.Path.Combine(System.IO.Path.Combine(info.ApplicationBase, cultureName), requestedName.Name), requestedName.Name + ".dll");
							if (hasBasePrivateBinPath)
							{
								paths[2] = System.IO.Path.Combine(System.IO.Path.Combine(System.IO.Path.Combine(info.ApplicationBase, info.PrivateBinPath), cultureName), requestedName.Name + ".dll");
								paths[3] = System.IO.Path.Combine(System.IO.Path.Combine(System.IO.Path.Combine(System.IO.Path.Combine(info.ApplicationBase, info.PrivateBinPath), cultureName), requestedName.Name), requestedName.Name + ".dll");
							}
						}
						else
						{
							paths[0] = System.IO.Path.Combine(info.ApplicationBase, requestedName.Name + ".dll");
							paths[1] = System.IO.Path.Combine(System.IO.Path.Combine(info.ApplicationBase, requestedName.Name), requestedName.Name + ".dll");
							if (hasBasePrivateBinPath)
							{
								paths[2] = System.IO.Path.Combine(System.IO.Path.Combine(info.ApplicationBase, info.PrivateBinPath), requestedName.Name + ".dll");
								paths[3] = System.IO.Path.Combine(System.IO.Path.Combine(System.IO.Path.Combine(info.ApplicationBase, info.PrivateBinPath), requestedName.Name), requestedName.Name + ".dll");
							}
						}
						foreach (string path in paths)
						{
							if (System.IO.File.Exists(path))
							{
								byte[] rawAssembly = System.IO.File.ReadAllBytes(path);
								Assembly reflectionOnlyAssembly = System.Reflection.Assembly.ReflectionOnlyLoad(rawAssembly);
								return reflectionOnlyAssembly;
							}
						}
					}
				}
			}
			catch (System.AppDomainUnloadedException)
			{
			}
			catch (ArgumentException)
			{
			}
			catch (System.BadImageFormatException)
			{
			}
			catch (System.IO.FileLoadException)
			{
			}
			catch (System.IO.PathTooLongException)
			{
			}
			catch (SecurityException)
			{
			}
			return null;
		}
		/// <summary>
		/// The constructor only stores the assembly; nothing is hooked until SetComponents is
		/// called.
		/// </summary>
		public AssemblyResolver(BinaryAssembly assembly)
		{
			if (assembly == null)
			{
				throw new ArgumentNullException("assembly");
			}
			this.assembly = assembly;
		}
	}
}
