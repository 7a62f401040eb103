namespace QuaneniaSoftware.Text.Languages.VB.Implementation {
    using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
    using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;
    using QuaneniaSoftware.Text.Languages.DotNet.Resolution;
    using Resolution;

    /// <summary>Represents an assembly containing types from the project.</summary>
    public class VBProjectAssembly : ProjectAssembly {

        private ProjectAssemblyResolver resolver;
        
        #region Constructors...

        /// <summary>Initializes a new instance of the VBProjectAssembly class</summary>
        /// <param name="name">The name of the assembly.</param>
        public VBProjectAssembly(string name) : this(new AssemblyName(name)) { }

        /// <summary>Initializes a new instance of the VBProjectAssembly class</summary>
        /// <param name="assemblyName">The assembly name that identifies the assembly.</param>
        public VBProjectAssembly(IAssemblyName assemblyName) : base(assemblyName) { }

        #endregion
        
        #region IsLanguageCaseSensitive Property
        
        /// <summary>Gets a value indicating whether the language is case sensitive.</summary>
        /// <value>
        ///   <b>true</b> if the language is case sensitive; otherwise, <b>false</b>.
        /// </value>
        protected override bool IsLanguageCaseSensitive {
            // Name comparisons driven by this property treat the project's names as
            // case-insensitive.
            get { return false; }
        }
        #endregion
        
        #region Resolver Property
        
        /// <summary>Gets the assembly resolver.</summary>
        /// <value>The default value of this property is a <see cref="ProjectAssemblyResolver"/>.</value>
        public override IResolver Resolver {
            get {
                // The resolver is created on first read and then reused, so every caller gets the
                // same resolver bound to this assembly.
                if (this.resolver == null)
                    this.resolver = new ProjectAssemblyResolver(this);

                return this.resolver;
            }
        }
        #endregion
    }
}
