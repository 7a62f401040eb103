/*
 * Keeps the extensible property values of a Flow link in a dictionary keyed by name. Each
 * property's declared type and default come from the stereotype in the store's first FlowGraph
 * whose base type equals this link's exact runtime type. Every write goes through
 * SetValueFromString, which converts the value to the declared type, or keeps it as object when
 * none is declared. Reads return the stored value or a default. EnsureExtensiblePropertyDefined
 * registers a property's type and default, but values live only in this link's dictionary.
 */
namespace dorbevo.Modelling.ActivityDiagram
{
    using Microsoft.VisualStudio.Modeling;
    using Microsoft.VisualStudio.Modeling.Design;
    using System.Collections.Generic;
    using System.Linq;

    partial class Flow : IExtensiblePropertiesObject
    {
        /// <summary>
        /// Holds only values that were explicitly set; a missing key means the default applies, so
        /// reads fall back instead of throwing.
        /// </summary>
        private Dictionary<string, object> _extensibleProperties = new Dictionary<string, object>();
        /// <summary>
        /// Backing value for Guard; the Guard getter reads it and GuardPropertyHandler.SetValue
        /// writes it, raising change events only when the new value differs.
        /// </summary>
        private string guardPropertyStorage = string.Empty;


        #region ExtensibleProperties implementation
        /// <summary>
        /// Unlike GetExtensiblePropertyValue, this falls back to the caller's default rather than
        /// the stereotype's, and it ignores the instance argument.
        /// </summary>
        object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
        {
            if (_extensibleProperties.ContainsKey(propname) == false)
            {
                return defaultvalue;
            }
            return _extensibleProperties[propname];
        }

        void IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
        {
            SetValueFromString(propname, value);
        }

        /// <summary>
        /// Retrieve the value of an extensible property
        /// </summary>
        /// <param name="name">Name of the property</param>
        /// <returns>Current property value, or its default value</returns>
        public object GetExtensiblePropertyValue(string name)
        {
            // A key stored with a null value counts as set, so null is returned rather than the
            // default.
            if (this._extensibleProperties.ContainsKey(name) == false)
            {
                return this.FindExtensiblePropertyDefaultValue(name);
            }
            return this._extensibleProperties[name];
        }

        /// <summary>
        /// Define an extensible property for this element if it was not already defined.
        /// </summary>
        /// <param name="name">Name of the property</param>
        /// <param name="type">The .NET type of the property</param>
        /// <param name="defaultValue">The initial value of the property</param>
        /// <returns>true if the property was added, false if it already existed</returns>
        public bool EnsureExtensiblePropertyDefined(string name, System.Type type, object defaultValue)
        {
            // The first FlowGraph in the store is taken as the diagram; this throws if the store
            // holds none. When no stereotype targets this exact runtime type, one is added for it.
            FlowGraph graph = this.Store.ElementDirectory.FindElements<FlowGraph>()[0];
            // Matching is on the exact runtime type, so a subclass of Flow gets its own
            // stereotype, not this one.
            StereoType sType =
                graph.DefinedStereoTypes.FirstOrDefault(s => s.BaseModelElementType == this.GetType());
            if (sType == null)
            {
                sType = new StereoType { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = graph };
                graph.DefinedStereoTypesAsList.Add(sType);
            }

            // Names are compared with ordinal, case-sensitive equality; an existing property is
            // left untouched even if the requested type or default differs, and false is returned.
            ExtensibleProperty prop = sType.DefinedProperties.FirstOrDefault(p => p.PropertyName == name);
            if (prop == null)
            {
                sType.DefinedProperties.Add(new ExtensibleProperty()
                    {
                        PropertyName = name,
                        PropertyType = type,
                        DefaultValueAsObject = defaultValue
                    });
                return true;
            }
            return false;
        }

        /// <summary>
        /// The first stereotype property that matches both this exact type and the name supplies
        /// the default. With no match, a new plain object is returned.
        /// </summary>
        private object FindExtensiblePropertyDefaultValue(string name)
        {
            foreach (StereoType sType in this.Store.ElementDirectory.FindElements<FlowGraph>()[0].DefinedStereoTypes)
            {
                if (this.GetType() == sType.BaseModelElementType)
                {
                    foreach (ExtensibleProperty prop in sType.DefinedProperties)
                    {
                        if (prop.PropertyName == name)
                        {
                            return prop.DefaultValueAsObject;
                        }
                    }
                }
            }
            return new object();
        }

        System.Collections.Generic.List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
        {
            System.Collections.Generic.List<ExtensiblePropertyInstance> list = new System.Collections.Generic.List<ExtensiblePropertyInstance>();
                
            // Each value is turned into a string with ToString, and null stays null, so
            // SetExtensiblePropertyInstanceValues can rebuild typed values from the strings.
            foreach (string name in _extensibleProperties.Keys)
            {
                ExtensiblePropertyInstance v = new ExtensiblePropertyInstance();
                v.Name = name;
                v.ValueAsString = _extensibleProperties[name] != null ? _extensibleProperties[name].ToString() : null;
                list.Add(v);
            }
            return list;
        }

        void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(System.Collections.Generic.List<ExtensiblePropertyInstance> list)
        {
            // Each string is routed through SetValue, so it is converted back to the declared
            // type; for example, "42" for a property declared as int is stored as the boxed int
            // 42.
            foreach (ExtensiblePropertyInstance e in list)
            {
                (this as IExtensiblePropertiesObject).SetValue(this, e.Name, e.ValueAsString);
            }
        }

        /// <summary>
        /// An undeclared name yields object, so ChangeType leaves the value as it is.
        /// </summary>
        private System.Type FindExtensiblePropertyType(string name)
        {
            foreach (StereoType sType in this.Store.ElementDirectory.FindElements<FlowGraph>()[0].DefinedStereoTypes)
            {
                if (this.GetType() == sType.BaseModelElementType)
                {
                    foreach (ExtensibleProperty prop in sType.DefinedProperties)
                    {
                        if (prop.PropertyName == name)
                        {
                            return prop.PropertyType;
                        }
                    }
                }
            }
            return typeof(System.Object);
        }

        private void SetValueFromString(string propname, object value)
        {
            System.Type t = this.FindExtensiblePropertyType(propname);
            if (value != null)
            {
                if (t != null)
                {
                    // ChangeType throws when the value cannot be converted, for example "abc" to
                    // int, and the previously stored value then stays in place.
                    this._extensibleProperties[propname] = System.Convert.ChangeType(value, t);
                }
            }
            else
            {
                // Null is stored explicitly, so later reads return null instead of the stereotype
                // default.
                this._extensibleProperties[propname] = null;
            }
        }
        #endregion
    }
}
