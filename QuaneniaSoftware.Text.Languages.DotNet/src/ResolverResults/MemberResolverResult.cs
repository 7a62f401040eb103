/*
 * Wraps one type member definition as a resolver result. Name and Type are read from the member's
 * name and return type on each access, and TypeIsInstance is always true. ToString places the name
 * between two resource strings.
 */
namespace ResolverResults
{
    using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
    using QuaneniaSoftware.Text.Languages.DotNet.Resolution;
    
    internal class MemberResolverResult : ResolverResultBase, QuaneniaSoftware.Text.Languages.DotNet.Resolution.IResolverResult, QuaneniaSoftware.Text.Languages.DotNet.Resolution.ITypeMemberResolverResult
    {
        private QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition member;
        
        /// <summary>
        /// A null member throws ArgumentNullException, so Member, Name and Type can dereference the
        /// member without checks.
        /// </summary>
        public MemberResolverResult(QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition member)
        {
            if ((member == null))
            {
                throw new System.ArgumentNullException(Resources2.ResourceStrings.GetStringAt(19891));
            }
            this.Member = member;
        }
        
        /// <summary>
        /// The setter is private and only the constructor calls it, so the wrapped member never
        /// changes after construction.
        /// </summary>
        public QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition Member
        {
            get
            {
                return this.member;
            }
            private set
            {
                this.member = value;
            }
        }
        
        public override string Name
        {
            get
            {
                QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition p = this.Member;
                return p.Name;
            }
        }
        
        public override string ToString()
        {
            return (Resources2.ResourceStrings.GetStringAt(24369) + (this.Name + Resources2.ResourceStrings.GetStringAt(6026)));
        }
        
        /// <summary>
        /// A member's result type is its return type, not the type that declares it.
        /// </summary>
        public override QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeReference Type
        {
            get
            {
                QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition p = this.Member;
                return p.ReturnType;
            }
        }
        
        /// <summary>
        /// Fixed true: a member result always stands for a value of its return type, never for the
        /// type itself.
        /// </summary>
        public override bool TypeIsInstance
        {
            get
            {
                return true;
            }
        }
    }
}
