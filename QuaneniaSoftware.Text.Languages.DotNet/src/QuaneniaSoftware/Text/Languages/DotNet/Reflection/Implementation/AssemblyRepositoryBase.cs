/*
 * Turns a reflection Assembly, a full assembly name or a file path into an IBinaryAssembly, with
 * every route ending in LoadCore, which fills in a missing name and location before handing off to
 * the subclass's GetOrCreate. Load(string) tries three resolver lookups in turn, and LoadFrom
 * loads the file's bytes reflection-only. Storage, removal and pruning are left to subclasses.
 */
using System;
using System.Reflection;
using System.IO;
using Microsoft.VisualStudio.TextTemplating.VSHost;
using System.Security;
using ReflectionModel;

namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation {
	public abstract class AssemblyRepositoryBase: IAssemblyRepository {

		/// <summary>
		/// Static, so it is shared by all repositories; after one SecurityException, locations are
		/// no longer read, and any location passed in, including LoadFrom's path, is replaced with
		/// null.
		/// </summary>
		private static bool canReadLocation = true;

		public abstract void Add(IBinaryAssembly assembly);
		protected abstract IBinaryAssembly GetOrCreate(Assembly assembly, IAssemblyName assemblyName, string location);

		private IBinaryAssembly LoadCore(Assembly assembly, IAssemblyName assemblyName, string location) {
			if (assembly == null)
				throw new ArgumentNullException("assembly");

			// With no name given, it is parsed from the assembly's FullName.
			if (assemblyName == null) {
				string fullName = assembly.FullName;
				assemblyName = AssemblyName.ParseFullName(fullName);
			}

			// Attempt to retrieve assembly location if none is specified
			if (canReadLocation) {
				if (string.IsNullOrEmpty(location))
					try {
						// Dynamic assemblies have no file, and reading their Location throws
						// NotSupportedException; on that exception location keeps its incoming
						// value.
						if (!assembly.IsDynamic)
							location = assembly.Location;
					}
					catch (NotSupportedException) {}
					catch (SecurityException) {
						// This disables location reading for later loads too, not just this call.
						canReadLocation = false;
					}
			}
			else
				location = null;

			return GetOrCreate(assembly, assemblyName, location);
		}

		public abstract void PruneCache();

		public abstract void Remove(IBinaryAssembly assembly);
		protected virtual IBinaryAssembly Create(Assembly assembly, IAssemblyName assemblyName, IBinaryAssemblyMetadata metadata) => new BinaryAssembly(assembly, assemblyName, metadata, null);

		public IBinaryAssembly Load(Assembly assembly) {
			if (assembly == null)
				throw new ArgumentNullException("assembly");

			return Load(assembly, null);
		}

		public IBinaryAssembly Load(Assembly assembly, IAssemblyName assemblyName) => this.LoadCore(assembly, assemblyName, null);

		public IBinaryAssembly Load(string fullName) {
			if (string.IsNullOrEmpty(fullName))
				throw new ArgumentNullException("fullName");

			// Each lookup runs only if the previous one returned null; null is returned when all
			// three fail.
			Assembly assembly = AssemblyResolver.FindLoadedAssembly(fullName);
			if (assembly == null) {
				assembly = AssemblyResolver.LoadReflectionOnlyByName(fullName);
				if (assembly == null)
					assembly = AssemblyResolver.ProbeApplicationBase(fullName);
			}

			if (assembly != null)
				return Load(assembly);
			else
				return null;
		}

		public IBinaryAssembly LoadFrom(string path) {
			if (string.IsNullOrEmpty(path))
				throw new ArgumentNullException("path");

			Assembly assembly = null;
			try {
				// An assembly loaded from bytes has an empty Location, which is why the path is
				// passed on to LoadCore explicitly.
				byte[] data = File.ReadAllBytes(path);
				assembly = Assembly.ReflectionOnlyLoad(data);
			}
			catch(ArgumentException) {}
			catch(BadImageFormatException) {}
			catch(System.Security.SecurityException) {}
			catch(System.IO.FileLoadException) {}
			catch(System.IO.FileNotFoundException) {}
			catch(System.IO.PathTooLongException) {}
			catch(System.IO.DirectoryNotFoundException) {}
			catch(UnauthorizedAccessException) {}

			if (assembly != null)
				return LoadCore(assembly, null, path);
			else
				return null;
		}
	}
}
