/*
 * Wraps a type reference as a resolver result. Unlike the member, parameter and variable results,
 * it stores its type directly, and the caller supplies TypeIsInstance. Name is the type's simple
 * name, taken from ReflectionModel.TypeReference.GetSimpleName.
 */
namespace ResolverResults
{
    using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
    using QuaneniaSoftware.Text.Languages.DotNet.Resolution;
    
    internal class TypeResolverResult2 : ResolverResultBase, QuaneniaSoftware.Text.Languages.DotNet.Resolution.IResolverResult, QuaneniaSoftware.Text.Languages.DotNet.Resolution.ITypeResolverResult
    {
        private QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeReference type;
        
        private bool typeIsInstance;
        
        /// <summary>
        /// A null type throws ArgumentNullException. typeIsInstance tells whether the result
        /// denotes a value of this type (true) or the type itself (false).
        /// </summary>
        public TypeResolverResult2(QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeReference type, bool typeIsInstance)
        {
            if ((type == null))
            {
                throw new System.ArgumentNullException(Resources2.ResourceStrings.GetStringAt(5721));
            }
            this.type = type;
            this.typeIsInstance = typeIsInstance;
        }
        
        public override string Name
        {
            get
            {
                TypeResolverResult2 p = this;

                QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeReference type = p.Type;
                // The name is worked out on each access, not cached.
                return ReflectionModel.TypeReference.GetSimpleName(type);
            }
        }
        
        public override string ToString()
        {
            return (Resources2.ResourceStrings.GetStringAt(24410) + (this.Name + Resources2.ResourceStrings.GetStringAt(6026)));
        }
        
        public override QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeReference Type
        {
            get
            {
                return this.type;
            }
        }
        
        /// <summary>
        /// This is the only result class shown whose flag varies; it returns whatever the
        /// constructor received.
        /// </summary>
        public override bool TypeIsInstance
        {
            get
            {
                return this.typeIsInstance;
            }
        }
    }
}
