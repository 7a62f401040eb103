/*
 * Wraps one parameter definition as a resolver result. Name and Type are taken from the parameter
 * on each access, and TypeIsInstance is always true. ToString places the name between two resource
 * strings, using the same closing string as the other result classes.
 */
namespace ResolverResults
{
    using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
    using QuaneniaSoftware.Text.Languages.DotNet.Resolution;
    using System;
    
    internal class ParameterResolverResult : ResolverResultBase, QuaneniaSoftware.Text.Languages.DotNet.Resolution.IResolverResult, QuaneniaSoftware.Text.Languages.DotNet.Resolution.IParameterResolverResult
    {
        private QuaneniaSoftware.Text.Languages.DotNet.Reflection.IParameterDefinition parameter;
        
        /// <summary>
        /// A null parameter throws ArgumentNullException, which lets Name and Type read from the
        /// parameter without null checks.
        /// </summary>
        public ParameterResolverResult(QuaneniaSoftware.Text.Languages.DotNet.Reflection.IParameterDefinition parameter)
        {
            if ((parameter == null))
            {
                throw new System.ArgumentNullException(Resources2.ResourceStrings.GetStringAt(21577));
            }
            this.Parameter = parameter;
        }
        
        public override string Name
        {
            get
            {
                QuaneniaSoftware.Text.Languages.DotNet.Reflection.IParameterDefinition p = this.Parameter;
                return p.Name;
            }
        }
        
        /// <summary>
        /// Only the constructor sets this, through the private setter, so the wrapped parameter
        /// stays fixed for the object's lifetime.
        /// </summary>
        public QuaneniaSoftware.Text.Languages.DotNet.Reflection.IParameterDefinition Parameter
        {
            get
            {
                return this.parameter;
            }
            private set
            {
                this.parameter = value;
            }
        }
        
        public override string ToString()
        {
            return (Resources2.ResourceStrings.GetStringAt(24295) + (this.Name + Resources2.ResourceStrings.GetStringAt(6026)));
        }
        
        /// <summary>
        /// The result's type is the declared type of the parameter, read fresh on each call.
        /// </summary>
        public override QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeReference Type
        {
            get
            {
                QuaneniaSoftware.Text.Languages.DotNet.Reflection.IParameterDefinition p = this.Parameter;
                return p.Type;
            }
        }
        
        /// <summary>
        /// A parameter always denotes a value, so this is fixed true, unlike TypeResolverResult2
        /// where the caller decides.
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
