/*
 * Supplies the property grid's type descriptors for model elements. Both overloads ignore the
 * parent descriptor and return an ExtensibleTypeDescriptior, built either from the element
 * instance or from its type, so stereotype-defined properties are listed alongside the element's
 * own properties.
 */
using System;
using Microsoft.VisualStudio.Modeling;
using System.ComponentModel;
using Microsoft.VisualStudio.Modeling.Design;

namespace dorbevo.Modelling.StateDiagrams
{
    public class AdditionalPropertiesProvider : ElementTypeDescriptionProvider
    {
        /// <summary>
        /// Populates dynamic properties
        /// </summary>
        protected override Microsoft.VisualStudio.Modeling.Design.ElementTypeDescriptor CreateTypeDescriptor(ICustomTypeDescriptor parent, ModelElement element)
        {
            ExtensibleTypeDescriptior retValue = new ExtensibleTypeDescriptior(element);
            return retValue;
        }

        protected override Microsoft.VisualStudio.Modeling.Design.ElementTypeDescriptor CreateTypeDescriptor(ICustomTypeDescriptor parent, Type modelElementType)
        {
            return new ExtensibleTypeDescriptior(modelElementType);
        }
    }
}
