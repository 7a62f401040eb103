using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.VisualStudio.TextTemplating.VSHost;
using ReflectionModel;

namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation {

	/// <summary>
	/// A persisted repository of assemblies.
	/// </summary>
	public class FileBasedAssemblyRepository : AssemblyRepositoryBase {

		private const string strDatabaseFileName = "Reflection.dat";
		private static List<string> missingDocumentationDirectoryPathList;
		private static string strClrDirectoryPath;
		private static string strProgramFilesDirectoryPath;
		private string cachePath;

		private List<FileBasedAssemblyRepository.AssemblyEntry> weaklyReferencedObjectList = new List<FileBasedAssemblyRepository.AssemblyEntry>();
		private object weaklyReferencedObjectListLockObject = new object();

		/// <summary>
		/// Initializes a new instance of the FileBasedAssemblyRepository class.
		/// </summary>
		/// <param name="cachePath">The directory path to the cache.</param>
		public FileBasedAssemblyRepository(string cachePath) : base() {
			this.CachePath = cachePath;
		}

		/// <summary>
		/// Writes the culture-specific subfolders ahead of the base folder, so localized
		/// documentation wins over neutral documentation. Returns the next free index. An empty
		/// base path writes nothing and leaves the offset unchanged.
		/// </summary>
		private static int InitializeDirectoryPathsArray(string[] directoryPaths, int offset, string directoryPath, string languageName, string countryName) {
			if (string.IsNullOrEmpty(directoryPath)) return offset;
			if (!string.IsNullOrEmpty(languageName)) {
				directoryPaths[offset++] = Path.Combine(directoryPath, languageName);
			}
			if (!string.IsNullOrEmpty(countryName)) {
				directoryPaths[offset++] = Path.Combine(directoryPath, countryName);
			}
			directoryPaths[offset++] = directoryPath;
			return offset;
		}

		private static string GenerateCachedBinaryAssemblyName(IAssemblyName assemblyName, IBinaryAssemblyMetadata metadata) {
			if (assemblyName == null) throw new ArgumentNullException("assemblyName");
			if (metadata == null) throw new ArgumentNullException("metadata");

			// Convert the file path to a string reflecting the hash code
			int fileHash =
				(assemblyName.Name == null ? 0 : assemblyName.Name.GetHashCode()) ^
				(metadata.Location == null ? 0 : metadata.Location.GetHashCode());

			// Convert the version to a string
			string strVersion = (assemblyName.Version != null ? (assemblyName.Version.Major + "." + assemblyName.Version.Minor) : @"0.0");

			// Convert the last modified date/time to the number of UTC file time ticks
			string strLastModifiedDateTime = new FileInfo(metadata.Location).LastWriteTimeUtc.ToFileTimeUtc().ToString();

			// Generate the name of the cache file
			return String.Format(CultureInfo.InvariantCulture, @"{0}-{1}-{2}-{3}-{4}.binary", assemblyName.Name, strVersion, fileHash.ToString(@"X8", CultureInfo.InvariantCulture), strLastModifiedDateTime, /* Cache-File-Version */ @"2");
		}

		internal IBinaryAssembly LoadCachedAssembly(string assemblyFilePath, out string cachedBinaryAssemblyFilePath, ITextTemplatingComponents components) {
			cachedBinaryAssemblyFilePath = null;

			// Get the assembly info
			AssemblyName assemblyName = AssemblyName.ParseFullName(System.Reflection.AssemblyName.GetAssemblyName(assemblyFilePath).FullName);

			// See if we should reuse from memory
			lock(weaklyReferencedObjectListLockObject) {
			foreach (FileBasedAssemblyRepository.AssemblyEntry weaklyReferencedObject in weaklyReferencedObjectList) {
				if (assemblyName.Equals(weaklyReferencedObject.Assembly.GetAssemblyName())) return weaklyReferencedObject.Assembly;
			}
			}

			IBinaryAssemblyMetadata metadata = new AssemblyMetadata(assemblyFilePath);

			cachedBinaryAssemblyFilePath = GenerateCachedBinaryAssemblyName(assemblyName, metadata);

			BinaryAssemblySerializer serializer = new BinaryAssemblySerializer();
			cachedBinaryAssemblyFilePath = Path.Combine(this.CachePath, cachedBinaryAssemblyFilePath);
			// A missing, unreadable or unparsable cache file yields null. The caller then builds
			// the assembly itself, and cachedBinaryAssemblyFilePath still holds the path where the
			// result can be written.
			if (File.Exists(cachedBinaryAssemblyFilePath)) {
				try {
					using (FileStream stream = new FileStream(cachedBinaryAssemblyFilePath, FileMode.Open, FileAccess.Read, FileShare.Read)) {
						IBinaryAssembly assembly = serializer.LoadFromStream(metadata, stream, components);
						if (assembly != null) {
							// Results are always handed out wrapped, so repository-created and
							// cache-loaded assemblies share one type.
							if (!(assembly is WrappedBinaryAssembly)) assembly = new WrappedBinaryAssembly(assembly);
							return assembly;
						}
					}
				}
				catch (ArgumentException) { }
				catch (DirectoryNotFoundException) { }
				catch (FileNotFoundException) { }
				catch (IOException) { }
				catch (NotSupportedException) { }
				catch (SecurityException) { }
				catch (UnauthorizedAccessException) { }
			}

			return null;
		}

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		internal static FileAssemblyDocumentation FindDocumentation(IBinaryAssembly assembly) {
			try {
				string assemblyFileName = assembly.Name + ".xml";
				string assemblyDirectoryPath = assembly.Location;
				if (string.IsNullOrEmpty(assemblyDirectoryPath))
					assemblyDirectoryPath = null;
				else
					assemblyDirectoryPath = Path.GetDirectoryName(assembly.Location);

				// Resolved once per process. It is set to empty first so that a failed lookup
				// falls back to the default path below rather than retrying. A trailing backslash
				// is trimmed because the subpaths below begin with one.
				if (FileBasedAssemblyRepository.strProgramFilesDirectoryPath == null) {
					FileBasedAssemblyRepository.strProgramFilesDirectoryPath = string.Empty;
					try {
						FileBasedAssemblyRepository.strProgramFilesDirectoryPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
					}
					catch (ArgumentException) { }
					catch (PlatformNotSupportedException) { }
					catch (SecurityException) { }
					if (string.IsNullOrEmpty(FileBasedAssemblyRepository.strProgramFilesDirectoryPath))
						FileBasedAssemblyRepository.strProgramFilesDirectoryPath = @"c:\Program Files";
					else if (FileBasedAssemblyRepository.strProgramFilesDirectoryPath.EndsWith(@"\", StringComparison.Ordinal))
						FileBasedAssemblyRepository.strProgramFilesDirectoryPath = FileBasedAssemblyRepository.strProgramFilesDirectoryPath.Substring(0, FileBasedAssemblyRepository.strProgramFilesDirectoryPath.Length - 1);
				}
				// The runtime directory is resolved only on runtimes before version 4. On later
				// runtimes the reference-assembly folders are probed instead.
				if ((Environment.Version.Major < 4) && (FileBasedAssemblyRepository.strClrDirectoryPath == null)) {
					FileBasedAssemblyRepository.strClrDirectoryPath = string.Empty;
					try {
						FileBasedAssemblyRepository.strClrDirectoryPath = RuntimeEnvironment.GetRuntimeDirectory() ?? string.Empty;
					}
					catch (SecurityException) { }
				}

				string defaultLanguageName = CultureInfo.CurrentCulture.Name;
				string invariantLanguageName = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;

				// When the culture name equals its two-letter name, only one culture subfolder is
				// needed. Nulling the second name makes InitializeDirectoryPathsArray skip it
				// rather than add a duplicate.
				int cultureCount = (defaultLanguageName != invariantLanguageName ? 2 : 1);
				if (cultureCount == 1) invariantLanguageName = null;

				int localPathCount = (string.IsNullOrEmpty(assemblyDirectoryPath) ? 0 : 1);
				int clrPathCount = (Environment.Version.Major >= 4 ? 4 : 0);
				int framework64PathCount = 4;
				int framework32PathCount = 2;
				int legacyPathCount = (clrPathCount > 0 ? 0 : 1);

				// Each base folder takes at most one slot per culture name plus one for itself, so
				// (1 + cultureCount) slots each. For example, with culture "en-US" (two-letter
				// "en"), a located assembly and runtime 4: 3 × (1 + 4 + 4 + 2 + 0) = 33 slots.
				// Slots left unfilled stay null and are skipped by the lookup loop.
				string[] directoryPaths = new string[(1 + cultureCount) * (localPathCount + clrPathCount + framework64PathCount + framework32PathCount + legacyPathCount)];

				int index = 0;
				if (localPathCount > 0) index = FileBasedAssemblyRepository.InitializeDirectoryPathsArray(directoryPaths, index, assemblyDirectoryPath, defaultLanguageName, invariantLanguageName);
				if (clrPathCount > 0) {
					index = FileBasedAssemblyRepository.InitializeDirectoryPathsArray(directoryPaths, index, FileBasedAssemblyRepository.strProgramFilesDirectoryPath + @"\Microsoft.NET\SDK\v4.0\Reference Assemblies\Microsoft\Framework\v4.0", defaultLanguageName, invariantLanguageName);
					index = FileBasedAssemblyRepository.InitializeDirectoryPathsArray(directoryPaths, index, FileBasedAssemblyRepository.strProgramFilesDirectoryPath + @"\Reference Assemblies\Microsoft\Framework\v4.0", defaultLanguageName, invariantLanguageName);
					index = FileBasedAssemblyRepository.InitializeDirectoryPathsArray(directoryPaths, index, FileBasedAssemblyRepository.strProgramFilesDirectoryPath + @"\Microsoft.NET\SDK\v4.0F\Reference Assemblies\Microsoft\Framework\v4.0", defaultLanguageName, invariantLanguageName);
					index = FileBasedAssemblyRepository.InitializeDirectoryPathsArray(directoryPaths, index, FileBasedAssemblyRepository.strProgramFilesDirectoryPath + @"\Microsoft.NET\SDK\v4.0 Agent", defaultLanguageName, invariantLanguageName);
				}
				if (framework64PathCount > 0) {
					index = FileBasedAssemblyRepository.InitializeDirectoryPathsArray(directoryPaths, index, FileBasedAssemblyRepository.strProgramFilesDirectoryPath + @"\Microsoft.NET\Framework64\v4.0.30319", defaultLanguageName, invariantLanguageName);
					index = FileBasedAssemblyRepository.InitializeDirectoryPathsArray(directoryPaths, index, FileBasedAssemblyRepository.strProgramFilesDirectoryPath + @"\Microsoft.NET\Framework64\v3.5", defaultLanguageName, invariantLanguageName);
					index = FileBasedAssemblyRepository.InitializeDirectoryPathsArray(directoryPaths, index, FileBasedAssemblyRepository.strProgramFilesDirectoryPath + @"\Microsoft.NET\Framework64\v3.0", defaultLanguageName, invariantLanguageName);
					index = FileBasedAssemblyRepository.InitializeDirectoryPathsArray(directoryPaths, index, FileBasedAssemblyRepository.strProgramFilesDirectoryPath + @"\Microsoft.NET\Framework64\v2.0.50727", defaultLanguageName, invariantLanguageName);
				}
				if (framework32PathCount > 0) {
					index = FileBasedAssemblyRepository.InitializeDirectoryPathsArray(directoryPaths, index, FileBasedAssemblyRepository.strProgramFilesDirectoryPath + @"\Microsoft.NET\Framework\v4.0.30319", defaultLanguageName, invariantLanguageName);
					index = FileBasedAssemblyRepository.InitializeDirectoryPathsArray(directoryPaths, index, FileBasedAssemblyRepository.strProgramFilesDirectoryPath + @"\Microsoft.NET\Framework\v3.5", defaultLanguageName, invariantLanguageName);
				}
				if (localPathCount > 0) index = FileBasedAssemblyRepository.InitializeDirectoryPathsArray(directoryPaths, index, FileBasedAssemblyRepository.strClrDirectoryPath, defaultLanguageName, invariantLanguageName);

				// Try all of the possible directory paths
				foreach (string directoryPath in directoryPaths) {
					if (!string.IsNullOrEmpty(directoryPath)) {
						// Paths are compared and probed in upper case, so the missing-folder cache
						// matches case-insensitively.
						string directoryPathUpper = directoryPath.ToUpperInvariant();
						if (FileBasedAssemblyRepository.missingDocumentationDirectoryPathList != null) {
							// Folders found missing earlier are skipped for the life of the
							// process, so they are not probed again. A folder created later is not
							// noticed until restart.
							if (FileBasedAssemblyRepository.missingDocumentationDirectoryPathList.Contains(directoryPathUpper)) continue;
						}

						bool directoryExists = false;
						try {
							if (Directory.Exists(directoryPathUpper)) {
								string assemblyDocumentationFilePath = Path.Combine(directoryPathUpper, assemblyFileName);
								if (File.Exists(assemblyDocumentationFilePath)) return new FileAssemblyDocumentation(assemblyDocumentationFilePath);
								directoryExists = true;
							}
						}
						catch (ArgumentException) { }
						catch (DirectoryNotFoundException) { }
						catch (FileNotFoundException) { }
						catch (NotSupportedException) { }
						catch (PathTooLongException) { }
						catch (SecurityException) { }
						catch (UnauthorizedAccessException) { }
						// Only folders that do not exist, or that could not be probed, are
						// remembered. An existing folder that just lacks this assembly's file
						// stays eligible for other assemblies.
						if (!directoryExists) {
							// Remember the path in our missing directory cache
							if (FileBasedAssemblyRepository.missingDocumentationDirectoryPathList == null) FileBasedAssemblyRepository.missingDocumentationDirectoryPathList = new List<string>();
							FileBasedAssemblyRepository.missingDocumentationDirectoryPathList.Add(directoryPathUpper);
						}
					}
				}
			}
			catch (ArgumentException) { }
			catch (PathTooLongException) { }
			return null;
		}

		/// <summary>
		/// Adds an assembly.
		/// </summary>
		/// <param name="assembly">An <see cref="IBinaryAssembly"/>.</param>
		public override void Add(IBinaryAssembly assembly) {
			if (assembly == null) throw new ArgumentNullException("assembly");

			// Matching is first by object identity, then by assembly name. A second instance with
			// an equal name therefore only bumps the count of the first one and is not stored
			// itself.
			int n;
			lock(weaklyReferencedObjectListLockObject) {
				// See if the assembly object reference already exists
				for (n = weaklyReferencedObjectList.Count - 1; n >= 0; n--) {
					if (weaklyReferencedObjectList[n].Assembly == assembly) {
						weaklyReferencedObjectList[n].ReferenceCount++;
						return;
					}
				}

				// Obtain the assembly name
				IAssemblyName assemblyName = assembly.GetAssemblyName();

				// See if the assemblyName already exists
				if (assemblyName != null) {
					for (n = weaklyReferencedObjectList.Count - 1; n >= 0; n--) {
						// Obtain the current assembly name
						IAssemblyName otherAssemblyName = weaklyReferencedObjectList[n].Assembly.GetAssemblyName();

						// Compare
						if (assemblyName.Equals(otherAssemblyName)) {
							weaklyReferencedObjectList[n].ReferenceCount++;
							return;
						}
					}
				}

				// Didn't exist, so create a new referenced object
				weaklyReferencedObjectList.Add(new FileBasedAssemblyRepository.AssemblyEntry() { Assembly = assembly, ReferenceCount = 1 });
			}
		}

		/// <summary>
		/// Gets or sets the directory path to the cache.
		/// </summary>
		/// <value>A <see cref="String"/>.</value>
		public string CachePath {
			get {
				return this.cachePath;
			}
			set {
				this.cachePath = value;
			}
		}

		/// <summary>
		/// Returns an <see cref="IBinaryAssembly"/> that represents the specified assembly and assembly name.
		/// </summary>
		protected override IBinaryAssembly Create(Assembly assembly, IAssemblyName assemblyName, IBinaryAssemblyMetadata metadata) {
			IBinaryAssembly result = base.Create(assembly, assemblyName, metadata);
			return (result == null ? null : new WrappedBinaryAssembly(result));
		}

		/// <summary>
		/// Returns an <see cref="IBinaryAssembly"/> that represents the specified assembly and assembly name.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		protected override IBinaryAssembly GetOrCreate(Assembly assembly, IAssemblyName assemblyName, string location) {
			if (assemblyName == null) throw new ArgumentNullException("assemblyName");

			lock(weaklyReferencedObjectListLockObject) {
				// See if the weakly referenced object with the same args already exists
				foreach (FileBasedAssemblyRepository.AssemblyEntry weaklyReferencedObject in weaklyReferencedObjectList) {
					// Runs under the lock, so concurrent requests for the same name share one
					// entry. The returned entry's reference count is not changed here.
					if (assemblyName.Equals(weaklyReferencedObject.Assembly.GetAssemblyName())) return weaklyReferencedObject.Assembly;
				}

				IBinaryAssemblyMetadata metadata = new AssemblyMetadata(location);

				IBinaryAssembly containingAssembly = null;

				// Try to load from the cache
				if (!string.IsNullOrEmpty(this.CachePath)) {
					string cachedBinaryAssemblyFilePath = FileBasedAssemblyRepository.GenerateCachedBinaryAssemblyName(assemblyName, metadata);

					BinaryAssemblySerializer serializer = new BinaryAssemblySerializer();
					cachedBinaryAssemblyFilePath = Path.Combine(this.CachePath, cachedBinaryAssemblyFilePath);
					if (File.Exists(cachedBinaryAssemblyFilePath)) {
						try {
							using (FileStream stream = new FileStream(cachedBinaryAssemblyFilePath, FileMode.Open, FileAccess.Read, FileShare.Read)) {
								containingAssembly = serializer.LoadFromStream(metadata, stream, null);
								if ((containingAssembly != null) && (!(containingAssembly is WrappedBinaryAssembly))) containingAssembly = new WrappedBinaryAssembly(containingAssembly);
							}
						}
						catch (ArgumentException) { }
						catch (DirectoryNotFoundException) { }
						catch (FileNotFoundException) { }
						catch (IOException) { }
						catch (NotSupportedException) { }
						catch (SecurityException) { }
						catch (UnauthorizedAccessException) { }
					}

					// The cache is written only after a fresh build, never after a successful
					// cache load.
					if (containingAssembly == null) {
						// Create the item
						containingAssembly = this.Create(assembly, assemblyName, metadata);

						// Immediately attempt to cache the item
						if (containingAssembly != null) {
							// Assemblies with load errors or no location are not persisted. A
							// partial result would otherwise be reused from disk until the source
							// changed.
							if ((!containingAssembly.HasLoadErrors) && (!string.IsNullOrEmpty(containingAssembly.Location))) {
								// Ensure the cache folder exists
								bool cacheFolderExists = Directory.Exists(this.CachePath);
								if (!cacheFolderExists) {
									try {
										// A failure to create the folder leaves cacheFolderExists
										// false, so no write is attempted and the built assembly
										// is still returned.
										cacheFolderExists = (Directory.CreateDirectory(this.CachePath) != null);
									}
									catch (ArgumentException) { }
									catch (DirectoryNotFoundException) { }
									catch (IOException) { }
									catch (NotSupportedException) { }
									catch (SecurityException) { }
									catch (UnauthorizedAccessException) { }
								}

								if (cacheFolderExists) {
									// Write the cached item
									try {
										// FileMode.Create overwrites a leftover file at the same
										// path. FileShare.None keeps readers from seeing a
										// half-written file.
										using (FileStream stream = new FileStream(cachedBinaryAssemblyFilePath, FileMode.Create, FileAccess.Write, FileShare.None)) serializer.SaveToStream(containingAssembly, stream, true);
									}
									catch (ArgumentException) { }
									catch (DirectoryNotFoundException) { }
									catch (FileNotFoundException) { }
									catch (IOException) { }
									catch (NotSupportedException) { }
									catch (SecurityException) { }
									catch (UnauthorizedAccessException) { }
								}
							}
						}
					}
				}
				else {
					// Create the item
					containingAssembly = this.Create(assembly, assemblyName, metadata);
				}

				// Get documentation
				if (containingAssembly != null) containingAssembly.Documentation = FileBasedAssemblyRepository.FindDocumentation(containingAssembly);

				return containingAssembly;
			}
		}

		/// <summary>
		/// Prunes any cached assemblies that are no longer up-to-date.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public override void PruneCache() {
			lock(weaklyReferencedObjectListLockObject) {
				// Runs under the same lock as GetOrCreate, so a file is not deleted while it is
				// being written or read here.
				if ((!string.IsNullOrEmpty(this.CachePath)) && (Directory.Exists(this.CachePath))) {
					BinaryAssemblySerializer serializer = new BinaryAssemblySerializer();

					// Load up all binary files
					string[] filePaths = null;
					try {
						filePaths = Directory.GetFiles(this.CachePath, "*.binary");
					}
					catch (ArgumentException) { }
					catch (DirectoryNotFoundException) { }
					catch (PathTooLongException) { }
					catch (UnauthorizedAccessException) { }
					if (filePaths != null) {
						foreach (string filePath in filePaths) {
							try {
								// Load the metadata for each binary file
								IBinaryAssemblyMetadata loadedMetadata = null;
								using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read)) loadedMetadata = serializer.LoadMetadataFromStream(stream);

								// Build the current information for the source
								IBinaryAssemblyMetadata currentMetadata = null;
								if (loadedMetadata != null) currentMetadata = new AssemblyMetadata(loadedMetadata.Location);

								// If there is an error getting information for the loaded file, the source doesn't exist any more or is out of sync, delete the file
								if ((loadedMetadata == null) || (string.IsNullOrEmpty(loadedMetadata.Location)) || (loadedMetadata.LastModifiedDateTime != currentMetadata.LastModifiedDateTime) || (loadedMetadata.Size != currentMetadata.Size)) File.Delete(filePath);
							}
							catch (ArgumentException) { }
							catch (DirectoryNotFoundException) { }
							catch (FileNotFoundException) { }
							catch (IOException) { }
							catch (NotSupportedException) { }
							catch (SecurityException) { }
							catch (UnauthorizedAccessException) { }
						}
					}
				}
				}
			}

		/// <summary>
		/// Removes an assembly.
		/// </summary>
		/// <param name="assembly">An <see cref="IBinaryAssembly"/>.</param>
		public override void Remove(IBinaryAssembly assembly) {
			lock(weaklyReferencedObjectListLockObject) {
				// Locate the target
				int index = -1;
				for (int n = weaklyReferencedObjectList.Count - 1; n >= 0; n--) {
					if (weaklyReferencedObjectList[n].Assembly == assembly) {
						index = n;
						break;
					}
				}

				// If not found, try to compare by assembly name
				if (index == -1) {
					// First obtain the assembly name
					IAssemblyName assemblyName = assembly.GetAssemblyName();

					// See if the assemblyName exists
					if (assemblyName != null) {
						for (int n = weaklyReferencedObjectList.Count - 1; n >= 0; n--) {
							// Obtain the current assembly name
							IAssemblyName otherAssemblyName = weaklyReferencedObjectList[n].Assembly.GetAssemblyName();

							// Compare
							if (assemblyName.Equals(otherAssemblyName)) {
								index = n;
								break;
							}
						}
					}
				}

				// If found, reduce the reference count
				if (index != -1) {
					FileBasedAssemblyRepository.AssemblyEntry weaklyReferencedObject = weaklyReferencedObjectList[index];
					// The entry is dropped only when its count reaches zero. An assembly matched
					// by neither identity nor name is ignored.
					if (--weaklyReferencedObject.ReferenceCount <= 0) {
						// Remove the reference
						weaklyReferencedObjectList.RemoveAt(index);
					}
				}
			}
		}

		/// <summary>
		/// Pairs a shared assembly with the number of Add calls not yet balanced by Remove.
		/// </summary>
		private class AssemblyEntry {

			private IBinaryAssembly assembly;
			private int referenceCount;

			/// <summary>
			/// Gets or sets the referenced <see cref="IBinaryAssembly"/>.
			/// </summary>
			public IBinaryAssembly Assembly {
				get {
					return this.assembly;
				}
				set {
					this.assembly = value;
				}
			}

			/// <summary>
			/// Gets or sets the number of references to the specified <see cref="IBinaryAssembly"/>.
			/// </summary>
			public int ReferenceCount {
				get {
					return this.referenceCount;
				}
				set {
					this.referenceCount = value;
				}
			}

		}

		/// <summary>
		/// A simple wrapper for an IBinaryAssembly instance.
		/// </summary>
		public class WrappedBinaryAssembly : IBinaryAssembly {
			private IBinaryAssembly binaryAssembly;

			/// <summary>
			/// Initializes a new instance of the WrappedBinaryAssembly.
			/// </summary>
			/// <param name="wrappedBinaryAssembly">The wrapped <see cref="IBinaryAssembly"/>.</param>
			public WrappedBinaryAssembly(IBinaryAssembly wrappedBinaryAssembly) {
				if (wrappedBinaryAssembly == null) throw new ArgumentNullException("wrappedBinaryAssembly");
				this.binaryAssembly = wrappedBinaryAssembly;
			}

			#region IBinaryAssembly Members

			/// <summary>
			/// Gets a collection of all of the referenced <see cref="IBinaryAssembly"/> objects.
			/// </summary>
			/// <value>An <see cref="IBinaryAssemblyReferenceCollection"/>.</value>
			public IBinaryAssemblyReferenceCollection AssemblyReferences {
				get {
					return this.binaryAssembly.AssemblyReferences;
				}
			}

			/// <summary>
			/// Gets or sets the cached <see cref="IAssemblyDocumentation"/> for the assembly.
			/// </summary>
			/// <value>A <see cref="IAssemblyDocumentation"/>.</value>
			public IAssemblyDocumentation Documentation {
				get {
					return this.binaryAssembly.Documentation;
				}
				set {
					this.binaryAssembly.Documentation = value;
				}
			}

			/// <summary>
			/// Gets the assembly name.
			/// </summary>
			/// <returns>An <see cref="IAssemblyName"/>.</returns>
			public IAssemblyName GetAssemblyName() {
				return this.binaryAssembly.GetAssemblyName();
			}

			/// <summary>
			/// Gets the assembly's global namespace definition.
			/// </summary>
			/// <value>An <see cref="INamespaceDefinition"/>.</value>
			public INamespaceDefinition GlobalNamespace {
				get {
					return this.binaryAssembly.GlobalNamespace;
				}
			}

			/// <summary>
			/// Gets whether the binary has any load errors.
			/// </summary>
			public bool HasLoadErrors {
				get {
					return this.binaryAssembly.HasLoadErrors;
				}
			}

			/// <summary>
			/// Gets the last modified date-time.
			/// </summary>
			/// <value>A <see cref="Nullable{DateTime}"/>.</value>
			public DateTime? LastModifiedDateTime {
				get {
					return this.binaryAssembly.LastModifiedDateTime;
				}
			}

			/// <summary>
			/// Gets the binary location.
			/// </summary>
			public string Location {
				get {
					return this.binaryAssembly.Location;
				}
			}

			/// <summary>
			/// Gets the name.
			/// </summary>
			public string Name {
				get {
					return this.binaryAssembly.Name;
				}
			}

			/// <summary>
			/// Gets a type definition collection containing the namespace definition objects within the assembly.
			/// </summary>
			/// <value>A <see cref="INamespaceDefinitionCollection"/>.</value>
			public INamespaceDefinitionCollection Namespaces {
				get {
					return this.binaryAssembly.Namespaces;
				}
			}

			/// <summary>
			/// Gets the size.
			/// </summary>
			/// <value>A <see cref="Nullable{Int64}"/>.</value>
			public long? Size {
				get {
					return this.binaryAssembly.Size;
				}
			}

			/// <summary>
			/// Returns a <see cref="string"/> that represents the current <see cref="object"/>.
			/// </summary>
			/// <returns>A <see cref="string"/> that represents the current <see cref="object"/>.</returns>
			public override string ToString() {
				return this.binaryAssembly.ToString();
			}

			/// <summary>
			/// Returns a tree-based string representation of the node.
			/// </summary>
			/// <returns>A <see cref="string"/>.</returns>
			public string ToTreeString() {
				return this.binaryAssembly.ToTreeString();
			}

			#endregion
		}

	}
}
