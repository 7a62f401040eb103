namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation
{
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using Microsoft.VisualStudio.TextTemplating.VSHost;
    using Resources2;

    /// <summary>
    /// Provides a standard implementation of <see cref="IAssembly"/> that extracts information about an assembly.
    /// </summary>
    public class BinaryAssembly : IAssembly, IBinaryAssemblyMetadata, IBinaryAssembly {

        private IAssemblyName assemblyName;
        private Boolean hasLoadErrors;
        private IBinaryAssemblyReferenceCollection assemblyReferences;
        private IAssemblyDocumentation documentation;
        private INamespaceDefinition globalNamespace;
        private Nullable<DateTime> lastModifiedDateTime;
        private String location;
        private INamespaceDefinitionCollection namespaces;
        private Nullable<System.Int64> size;

        /// <summary>
        /// Initializes a new instance of the <see cref="BinaryAssembly"/> class.
        /// </summary>
        /// <param name="assembly">
        /// The <see cref="Assembly"/> this <see cref="BinaryAssembly"/> is wrapping and adapting to the
        /// <see cref="IAssembly"/> interface.
        /// </param>
        /// <param name="assemblyName">The <see cref="IAssemblyName"/> for the assembly.</param>
        /// <param name="metadata">The <see cref="IBinaryAssemblyMetadata"/> for the assembly.</param>
        public BinaryAssembly(Assembly assembly, IAssemblyName assemblyName, IBinaryAssemblyMetadata metadata, ITextTemplatingComponents TTC = null) {
            if (assembly == null)
                throw new ArgumentNullException(ResourceStrings.GetStringAt(5766));
            if (assemblyName == null)
                throw new ArgumentNullException(ResourceStrings.GetStringAt(14991));
            this.assemblyName = assemblyName;
            // Metadata is optional here; without it the date, location and size stay null.
            if ((metadata != null)) {
                this.LastModifiedDateTime = metadata.LastModifiedDateTime;
                this.Location = metadata.Location;
                this.Size = metadata.Size;
            }

            ReflectionModel.AssemblyLoader parser = new ReflectionModel.AssemblyLoader();
            ReflectionModel.AssemblyResolver fixer = new ReflectionModel.AssemblyResolver(this);
            // Starts as failed so that an exception during loading leaves the error flag set.
            this.hasLoadErrors = true;
            try {
                fixer.SetComponents(TTC);
                this.hasLoadErrors = (!parser.LoadAssembly(assembly));
            }
            finally {
                // The resolver is detached even when loading throws, so it never stays attached
                // after construction.
                fixer.Detach();
            }

            // Runs only after a load without exception; whatever the loader collected is adopted
            // even when loading reported errors.
            this.LoadNamespaces(parser);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BinaryAssembly"/> class.
        /// </summary>
        /// <param name="assemblyName">The <see cref="IAssemblyName"/> for the assembly.</param>
        /// <param name="metadata">The <see cref="IBinaryAssemblyMetadata"/> for the assembly.</param>
        internal BinaryAssembly(IAssemblyName assemblyName, IBinaryAssemblyMetadata metadata) {
            if (assemblyName == null)
                throw new ArgumentNullException(ResourceStrings.GetStringAt(14991));
            if (metadata == null)
                throw new ArgumentNullException(ResourceStrings.GetStringAt(20059));
            this.assemblyName = assemblyName;
            this.LastModifiedDateTime = metadata.LastModifiedDateTime;
            this.Location = metadata.Location;
            this.Size = metadata.Size;
        }

        /// <summary>
        /// Updates the <see cref="AssemblyReferences"/>, <see cref="Namespaces"/> and <see cref="GlobalNamespace"/>
        /// properties of the assembly model using the specified <see cref="ReflectionModel.AssemblyLoader"/> object that
        /// contains the parsed output used to update the assembly model.
        /// </summary>
        /// <param name="loader">
        /// The <see cref="ReflectionModel.AssemblyLoader"/> that contains the parsed output used to update the assembly
        /// model.
        /// </param>
        internal void LoadNamespaces(ReflectionModel.AssemblyLoader loader) {
            if (loader == null)
                throw new ArgumentNullException(ResourceStrings.GetStringAt(21430));
            // Takes over the loader's collections as they are rather than copying them.
            this.AssemblyReferences = loader.AssemblyReferences;
            this.GlobalNamespace = loader.GlobalNamespace;
            this.Namespaces = loader.Namespaces;
        }

        /// <summary>
        /// Gets the collection of <see cref="IBinaryAssemblyReference"/> objects describing each assembly that this
        /// assembly references.
        /// </summary>
        /// <value>The <see cref="IBinaryAssemblyReference"/> collection.</value>
        public IBinaryAssemblyReferenceCollection AssemblyReferences {
            get {
                return this.assemblyReferences;
            }
            private set {
                this.assemblyReferences = value;
            }
        }

        /// <summary>
        /// Gets the assembly's documentation.
        /// </summary>
        /// <value>The <see cref="IAssemblyDocumentation"/> for the assembly.</value>
        public IAssemblyDocumentation Documentation {
            get {
                return this.documentation;
            }
            set {
                this.documentation = value;
            }
        }

        /// <summary>
        /// Gets the name of the assembly.
        /// </summary>
        /// <returns>An <see cref="IAssemblyName"/> used to identify the assembly.</returns>
        public IAssemblyName GetAssemblyName() {
            return this.assemblyName;
        }

        /// <summary>
        /// Gets the global namespace.
        /// </summary>
        /// <value>The global <see cref="INamespaceDefinition"/> in the assembly.</value>
        public INamespaceDefinition GlobalNamespace {
            get {
                return this.globalNamespace;
            }
            private set {
                this.globalNamespace = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="IAssembly"/> had errors loading the assembly definition.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if there were errors loading the assembly definition; <see langword="false"/>
        /// otherwise.
        /// </value>
        public Boolean HasLoadErrors {
            get {
                return this.hasLoadErrors;
            }
        }

        /// <summary>
        /// Gets the time of the most recent modification of the assembly.
        /// </summary>
        /// <value>
        /// A <see cref="DateTime"/> that indicates the time that the assembly was last modified.
        /// </value>
        public Nullable<DateTime> LastModifiedDateTime {
            get {
                return this.lastModifiedDateTime;
            }
            private set {
                this.lastModifiedDateTime = value;
            }
        }

        /// <summary>
        /// Gets the location and name of the assembly as specified originally. For example, this can be a path and
        /// file name.
        /// </summary>
        /// <value>The location and name of the assembly.</value>
        public String Location {
            get {
                return this.location;
            }
            private set {
                this.location = value;
            }
        }

        /// <summary>
        /// Gets the simple assembly name (the name without version, culture, or public key information).
        /// </summary>
        /// <value>The name of the assembly, without version, culture, or public key information.</value>
        public String Name {
            // Read through the assembly name given at construction, which every constructor
            // requires to be non-null.
            get {
                IAssemblyName assemblyName = this.assemblyName;
                return assemblyName.Name;
            }
        }

        /// <summary>
        /// Gets the namespaces defined within the assembly.
        /// </summary>
        /// <value>The <see cref="INamespaceDefinition"/> collection.</value>
        public INamespaceDefinitionCollection Namespaces {
            get {
                return this.namespaces;
            }
            private set {
                this.namespaces = value;
            }
        }

        /// <summary>
        /// Gets the size of the assembly, in bytes.
        /// </summary>
        /// <value>The size of the assembly, in bytes.</value>
        public Nullable<System.Int64> Size {
            get {
                return this.size;
            }
            private set {
                this.size = value;
            }
        }

        /// <summary>
        /// Returns a <see cref="String"/> that represents the current <see cref="Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="String"/> that represents the current <see cref="Object"/>.
        /// </returns>
        public override String ToString() {
            return (ResourceStrings.GetStringAt(21439) 
                        + (this.assemblyName.FullName + ResourceStrings.GetStringAt(6026)));
        }

        /// <summary>
        /// Returns a <see cref="String"/> that represents the the current <see cref="BinaryAssembly"/> instance in a
        /// tree graph format.
        /// </summary>
        /// <returns>
        /// A <see cref="String"/> that represents the the current <see cref="BinaryAssembly"/> instance in a tree
        /// graph format.
        /// </returns>
        public String ToTreeString() {
            // Root line at depth 0, then the location, references and namespaces one tab deeper,
            // and each reference two tabs deep.
            StringBuilder builder = new StringBuilder();
            int depth = 0;
            builder.Append(new String('\t', depth));
            builder.Append(ResourceStrings.GetStringAt(21468));
            builder.AppendLine(this.assemblyName.FullName);
            if (!String.IsNullOrEmpty(this.Location)) {
                builder.Append(new String('\t', (depth + 1)));
                builder.Append(ResourceStrings.GetStringAt(21493));
                builder.AppendLine(this.Location);
            }

            // Needs AssemblyReferences to be set; an instance built from name and metadata only
            // has it null until LoadNamespaces runs.
            if (this.AssemblyReferences.Any()) {
                builder.Append(new String('\t', (depth + 1)));
                builder.Append(ResourceStrings.GetStringAt(15062));
                builder.Append(this.AssemblyReferences.Count);
                builder.AppendLine(ResourceStrings.GetStringAt(15079));
                foreach (IBinaryAssemblyReference reference in this.AssemblyReferences) {
                    // Null references, and references without a name, are counted in the total but
                    // not listed.
                    if (((reference != null) 
                                && (reference.AssemblyName != null))) {
                        builder.Append(new String('\t', (depth + 2)));
                        builder.AppendLine(reference.AssemblyName.FullName);
                    }
                }
            }

            // Namespaces are printed only when a global namespace exists; the count comes from
            // Namespaces, which is then expected to be set too.
            if ((this.GlobalNamespace != null)) {
                builder.Append(new String('\t', (depth + 1)));
                builder.Append(ResourceStrings.GetStringAt(15084));
                builder.Append(this.Namespaces.Count);
                builder.AppendLine(ResourceStrings.GetStringAt(15079));
                builder.Append(this.GlobalNamespace.ToTreeString(Math.Min(1000000, depth) + 2));
            }

            return builder.ToString();
        }
    }
}
