/*
 * Declares two contracts: one for getting and setting named property values on a given instance,
 * with a caller-supplied default on reads and whole-list transfer of ExtensiblePropertyInstance
 * values, and one that exposes a sequence of StereoType definitions.
 */
using System.Collections.Generic;
using System.Resources;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;

namespace dorbevo.Modelling.Components
{
    public interface IExtensiblePropertiesObject
    {
        object GetValue(object instance, string propname, object defaultvalue);
        void SetValue(object instance, string propname, object value);
        List<ExtensiblePropertyInstance> GetExtensiblePropertyInstanceValues();
        void SetExtensiblePropertyInstanceValues(List<ExtensiblePropertyInstance> list);
    }


    public interface IExtensiblePropertiesProvider
    {
        IEnumerable<StereoType> DefinedStereoTypes { get; }
    }
}
