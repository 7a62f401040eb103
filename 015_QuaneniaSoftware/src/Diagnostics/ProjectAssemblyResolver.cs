namespace Diagnostics
{
    using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
    
    /// <summary>
    /// Resolves names against a project assembly with case-sensitive matching. It turns off
    /// resolution of implicit query-expression projections and of imported types.
    /// </summary>
    internal class ProjectAssemblyResolver : ResolverResults.DotNetResolverBase
    {
        
        public ProjectAssemblyResolver(QuaneniaSoftware.Text.Languages.DotNet.Reflection.IProjectAssembly projectAssembly) : 
                base(projectAssembly)
        {
        }
        
        public override bool CanResolveImplicitQueryExpressionProjections
        {
            get
            {
                return false;
            }
        }
        
        public override bool CanResolveImportedTypes
        {
            get
            {
                return false;
            }
        }
        
        /// <summary>
        /// True means names resolve only when their case matches exactly, so two names that differ
        /// only in case are distinct.
        /// </summary>
        public override bool IsCaseSensitive
        {
            get
            {
                return true;
            }
        }
    }
}
