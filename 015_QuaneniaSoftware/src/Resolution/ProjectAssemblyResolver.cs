namespace Resolution
{
    using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
    using ResolverResults;

    internal class ProjectAssemblyResolver : DotNetResolverBase
    {
        public ProjectAssemblyResolver(IProjectAssembly projectAssembly) : base(projectAssembly)
        {
        }

        /// <summary>
        /// Visual Basic query expressions can end without an explicit Select, so the resolver must
        /// infer the projected result type.
        /// </summary>
        public override bool CanResolveImplicitQueryExpressionProjections
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Lets members of imported types be resolved without qualifying them by type name.
        /// </summary>
        public override bool CanResolveImportedTypes
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Identifiers match regardless of case, as Visual Basic requires.
        /// </summary>
        public override bool IsCaseSensitive
        {
            get
            {
                return false;
            }
        }
    }
}
