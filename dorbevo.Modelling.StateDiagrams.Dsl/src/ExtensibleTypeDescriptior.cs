/*
 * Adds extra grid properties to model elements. A StateGraph gains a reflection-backed
 * DefinedStereoTypes entry for editing its stereotypes. Any other element gains one
 * stereotype-backed entry for each property of each stereotype whose base type matches the
 * element. These stereotypes come from the store's first StateGraph.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.StateDiagrams
{
    public class ExtensibleTypeDescriptior : Microsoft.VisualStudio.Modeling.Design.ElementTypeDescriptor
    {
        public ExtensibleTypeDescriptior(ModelElement modelElement)
            : base(modelElement)
        { }

        public ExtensibleTypeDescriptior(Type modelElementType)
            : base(modelElementType)
        { }

        protected override IEnumerable<PropertyDescriptor> GetExtensionProperties(ModelElement baseElement, Attribute[] attributes)
        {
            IEnumerable<PropertyDescriptor> e = base.GetExtensionProperties(baseElement, attributes);            

            List<PropertyDescriptor> propertyDescriptors = new List<PropertyDescriptor>(e);
            if (baseElement is StateGraph)
            {                
                propertyDescriptors.Add(
                            new ExtensiblePropertyDescriptior(ComponentType, "DefinedStereoTypes",
                                typeof(List<StereoType>), null, baseElement, false));
            }
            else
            {
                // Expects the store to hold at least one StateGraph; the first one found supplies
                // all stereotypes. The match is on the exact runtime type, so a stereotype defined
                // for a base class does not apply to its subclasses.
                foreach (StereoType s in baseElement.Store.ElementDirectory.FindElements<StateGraph>()[0].DefinedStereoTypes)
                {
                    if (baseElement.GetType() == s.BaseModelElementType)
                    {
                        foreach (var p in s.DefinedProperties)
                        {
                            propertyDescriptors.Add(
                                new ExtensiblePropertyDescriptior(ComponentType, p.PropertyName, p.PropertyType,
                                    p.DefaultValue, baseElement, true));
                        }
                    }
                }
            }
            return propertyDescriptors;
        }
    }
}
