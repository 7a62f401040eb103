/*
 * Produces an assembly's reflection model, reading it from the ambient file-based repository's
 * cache when possible and otherwise inspecting the assembly in a separate AppDomain. The Domain
 * getter creates that domain on first use and sets the loader proxy with it, so the loader is
 * valid only after Domain has been read. The bytes from the inspector are deserialized here and
 * given documentation. They are written to the cache file when a path is known and then wrapped.
 * Dispose unloads the domain, and a later load creates a new one.
 */
namespace QuaneniaSoftware.elnoTo
{
    using System;
    using System.IO;
    using System.Linq;
    using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
    using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;
    using AssemblyHost;
    using Microsoft.VisualStudio.TextTemplating;
    using Microsoft.VisualStudio.TextTemplating.VSHost;
    using Resources2;

    public class AssemblyLoading : IDisposable
    {
    #region Fields

        private AppDomain domain;
        private AssemblyInspector loader;

    #endregion

    #region Domain

        private AppDomain Domain
        {
            get
            {
                if (this.domain == null)
                {
                    // The base path is the executing assembly's folder, so the new domain can find
                    // the AssemblyHost assembly. The final true turns on shadow copying, so the
                    // loaded files are copied and the originals are not locked.
                    this.domain = AppDomain.CreateDomain(ResourceStrings.GetStringAt(4355), null, Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), null, true);
                    // Attached only while the proxy is created and unwrapped, so that the request
                    // resolves to an assembly already loaded here with an exact full-name match.
                    AppDomain.CurrentDomain.AssemblyResolve += this.OnAssemblyResolve;

                    var name = typeof(AssemblyInspector).Assembly.FullName;
                    var namespaceQualifiedLoader = typeof(AssemblyInspector).FullName;
                    var loader = this.domain.CreateInstanceAndUnwrap(name, namespaceQualifiedLoader);
                    this.loader = (AssemblyInspector)loader;

                    AppDomain.CurrentDomain.AssemblyResolve -= this.OnAssemblyResolve;
                }

                return this.domain;
            }
        }

        /// <summary>
        /// Returns null when no loaded assembly has exactly the requested full name.
        /// </summary>
        private System.Reflection.Assembly OnAssemblyResolve(object sender, ResolveEventArgs args) => AppDomain.CurrentDomain
                .GetAssemblies()
                .FirstOrDefault(assembly => assembly.FullName == args.Name);

    #endregion

    #region LoadAssemblyInSeperateAppDomain

        public IAssembly LoadAssemblyInSeperateAppDomain(string asmPath, ITextTemplatingComponents TTC)
        {
            var repo = AmbientAssemblyRepositoryProvider.Repository as FileBasedAssemblyRepository;
            // Without a FileBasedAssemblyRepository there is no cache to use, and the method
            // returns null instead of loading.
            if (repo == null) return null;

            var cacheFilePath = null as string;
            IBinaryAssembly loadedAssembly = null;

            // The lock on the shared repository serializes the cache lookup, the domain creation
            // and the cache write for all callers.
            lock (repo)
            {
                loadedAssembly = repo.LoadCachedAssembly(asmPath, out cacheFilePath, TTC);

                if (loadedAssembly != null)
                {
                    // Documentation is attached only when the cached assembly lacks it.
                    if (loadedAssembly.Documentation == null)
                        loadedAssembly.Documentation = FileBasedAssemblyRepository.FindDocumentation(loadedAssembly);

                    return loadedAssembly;
                }

                // Reading Domain forces the lazy creation, so that loader is set before the call
                // below.
                _ = this.Domain;
                var assemblyBytes = loader.LoadAssemblyBytes(asmPath, TTC);
                if (assemblyBytes == null)
                    throw new Exception(ResourceStrings.GetStringAt(4388));

                var assemblyMetadata = new ReflectionModel.AssemblyMetadata(asmPath);
                BinaryAssemblySerializer serializer = new BinaryAssemblySerializer();
                loadedAssembly = serializer.LoadFromStream(assemblyMetadata, new MemoryStream(assemblyBytes), null);
                loadedAssembly.Documentation = FileBasedAssemblyRepository.FindDocumentation(loadedAssembly);

                // Any failure while writing the cache file is swallowed, so the freshly loaded
                // assembly is still returned. FileMode.Create replaces an existing file.
                if (cacheFilePath != null)
                {
                    try
                    {
                        using var fileStream = new FileStream(cacheFilePath, FileMode.Create, FileAccess.Write, FileShare.None);
                        serializer.SaveToStream(loadedAssembly, fileStream, true);
                    }
                    catch (Exception) { /* Ignore */ }
                }

                // On this path the result is always a WrappedBinaryAssembly. A cache hit above is
                // returned as loaded, without wrapping.
                return loadedAssembly is FileBasedAssemblyRepository.WrappedBinaryAssembly
                    ? loadedAssembly
                    : new FileBasedAssemblyRepository.WrappedBinaryAssembly(loadedAssembly);
            }
        }
    #endregion

    #region Dispose

        public void Dispose()
        {
            // Unloading the domain releases the assemblies loaded inside it. Clearing domain lets
            // the next load create a fresh one.
            if (this.domain != null)
            {
                this.loader = null;

                var domain = this.domain;
                AppDomain.Unload(domain);

                this.domain = null;
            }
        }
    #endregion
    }
}
