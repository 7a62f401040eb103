/*
 * Wraps one variable definition as a resolver result. Name and Type are read from the variable on
 * each access, and TypeIsInstance is always true. ToString places the name between two resource
 * strings.
 */
namespace ResolverResults
{
    using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
    using QuaneniaSoftware.Text.Languages.DotNet.Resolution;
    using System;
    
    internal class VariableResolverResult : ResolverResultBase, QuaneniaSoftware.Text.Languages.DotNet.Resolution.IResolverResult, QuaneniaSoftware.Text.Languages.DotNet.Resolution.IVariableResolverResult
    {
        private QuaneniaSoftware.Text.Languages.DotNet.Reflection.IVariableDefinition variable;
        
        /// <summary>
        /// A null variable throws ArgumentNullException, so every later read through Variable can
        /// assume it is non-null.
        /// </summary>
        public VariableResolverResult(QuaneniaSoftware.Text.Languages.DotNet.Reflection.IVariableDefinition variable)
        {
            if ((variable == null))
            {
                throw new System.ArgumentNullException(Resources2.ResourceStrings.GetStringAt(24443));
            }
            this.Variable = variable;
        }
        
        public override string Name
        {
            get
            {
                QuaneniaSoftware.Text.Languages.DotNet.Reflection.IVariableDefinition p = this.Variable;
                return p.Name;
            }
        }
        
        public override string ToString()
        {
            return (Resources2.ResourceStrings.GetStringAt(24456) + (this.Name + Resources2.ResourceStrings.GetStringAt(6026)));
        }
        
        /// <summary>
        /// The result's type is the variable's declared type, read from the definition each time,
        /// not copied at construction.
        /// </summary>
        public override QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeReference Type
        {
            get
            {
                QuaneniaSoftware.Text.Languages.DotNet.Reflection.IVariableDefinition p = this.Variable;
                return p.Type;
            }
        }
        
        /// <summary>
        /// Fixed true: a variable always denotes a value of its type, never the type itself.
        /// </summary>
        public override bool TypeIsInstance
        {
            get
            {
                return true;
            }
        }
        
        /// <summary>
        /// The setter is private and used only by the constructor, so the wrapped definition is
        /// fixed once the object is built.
        /// </summary>
        public QuaneniaSoftware.Text.Languages.DotNet.Reflection.IVariableDefinition Variable
        {
            get
            {
                return this.variable;
            }
            private set
            {
                this.variable = value;
            }
        }
    }
}
