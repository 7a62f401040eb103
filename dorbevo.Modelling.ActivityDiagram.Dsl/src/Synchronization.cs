namespace dorbevo.Modelling.ActivityDiagram
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ComponentModel;
    using Microsoft.VisualStudio.Modeling;
    using Microsoft.VisualStudio.Modeling.Design;
    using Microsoft.VisualStudio.Modeling.Diagrams;

    [DomainObjectId("f0255eec-8b09-4591-986a-a10287e1c445")]
    [TypeDescriptionProvider(typeof(AdditionalPropertiesProvider))]
    [DisplayNameResource("dorbevo.Modelling.ActivityDiagram.Synchronization.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
    [DescriptionResource("dorbevo.Modelling.ActivityDiagram.Synchronization.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
    [DomainModelOwner(typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel))]
    [System.CLSCompliant(true)]
    public class Synchronization : FlowElement, IExtensiblePropertiesObject
    {
        /// <summary>
        /// Identifier of this domain class.
        /// </summary>
        public static readonly Guid DomainClassId = new Guid(0xF0255EEC, 0x8B09, 0x4591, 0x98, 0x6A, 0xA1, 0x02, 0x87, 0xE1, 0xC4, 0x45);

        /// <summary>
        /// Creates a new instance in the default partition of the given store.
        /// </summary>
        /// <param name="store">The store in which to create the element</param>
        /// <param name="propertyAssignments">Initial property values</param>
        public Synchronization(Store store, params PropertyAssignment[] propertyAssignments)
            : this(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, propertyAssignments)
        {
        }

        /// <summary>
        /// Creates a new instance in the given partition.
        /// </summary>
        /// <param name="partition">The partition in which to create the element</param>
        /// <param name="propertyAssignments">Initial property values</param>
        public Synchronization(Partition partition, params PropertyAssignment[] propertyAssignments)
            : base(partition, propertyAssignments)
        {
        }

        /// <summary>
        /// SetValue is used to update the values of extensible properties.
        /// </summary>
        /// <param name="instance">The instance on which to set the value</param>
        /// <param name="propname">The name of the property to set</param>
        /// <param name="value">The value to be set</param>
        void IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
        {
            // Values are not stored as given: they are converted to the type declared by the
            // stereotype, so a string "5" for an Int32 property is stored as the boxed integer 5.
            // The instance argument is ignored and the value always lands on this element.
            SetValueFromString(propname, value);
        }

        /// <summary>
        /// GetValue is used to get the values of extensible properties.
        /// </summary>
        /// <param name="instance">The instance to retrieve the value of</param>
        /// <param name="propname">The name of the property to get</param>
        /// <param name="defaultvalue">The default if this instance doesn't have a value</param>
        /// <returns>Value of the property being retrieved</returns>
        object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
        {
            // Unlike GetExtensiblePropertyValue, a missing entry returns the caller's default
            // here, not the stereotype default.
            return this._extensibleProperties.ContainsKey(propname) ? this._extensibleProperties[propname] : defaultvalue;
        }

        /// <summary>
        /// GetExtensiblePropertyValue is used to get the values of extensible properties.
        /// </summary>
        /// <param name="name">The name of the property to get</param>
        /// <returns>Value of the property being retrieved</returns>
        public object GetExtensiblePropertyValue(string name)
        {
            // Stored values win over stereotype defaults; a key stored as null returns null rather
            // than the default.
            return this._extensibleProperties.ContainsKey(name) ? this._extensibleProperties[name] : FindExtensiblePropertyDefaultValue(name);
        }

        /// <summary>
        /// EnsureExtensiblePropertyDefined allows properties to be dynamically defined. If the dynamically defined property is already defined 
        /// from the stereotypes then we ignore this.
        /// </summary>
        /// <param name="name">Name of the property</param>
        /// <param name="type">Type of the property</param>
        /// <param name="defaultValue">Default value of the property</param>
        /// <returns>Returns true if the property was defined, returns false if no action was taken</returns>
        public bool EnsureExtensiblePropertyDefined(string name, Type type, object defaultValue)
        {
            // Only the first FlowGraph in the store is consulted, so the store must hold at least
            // one, or the indexer throws. The match is on the exact runtime type, so a subclass
            // instance does not pick up this class's stereotype.
            FlowGraph graph = this.Store.ElementDirectory.FindElements<FlowGraph>()[0];
            StereoType s = graph.DefinedStereoTypes.FirstOrDefault(st => st.BaseModelElementType == this.GetType());

            // When no stereotype targets this type, one is added for it.
            if (s == null)
            {
                s = new StereoType { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = graph };
                graph.DefinedStereoTypesAsList.Add(s);
            }

            ExtensibleProperty p = s.DefinedProperties.FirstOrDefault(prop => prop.PropertyName == name);
            
            if (p == null)
            {
                // The definition is added to the shared stereotype, so every element of this type
                // sees the new property and its default.
                s.DefinedProperties.Add(
                    new ExtensibleProperty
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
        /// The internal storage for extensible properties
        /// </summary>
        private Dictionary<string, object> _extensibleProperties = new Dictionary<string, object>();

        /// <summary>
        /// FindExtensiblePropertyDefaultValue finds default value for an extensible property for this type by traversing
        /// all of the stereotypes for this and grabbing the specified default value.
        /// </summary>
        /// <param name="name">Name of the property for which we are retrieving the default value</param>
        /// <returns>Default value for the given property on this element</returns>
        private object FindExtensiblePropertyDefaultValue(string name)
        {
            // This walks every stereotype for the exact runtime type and returns the first
            // property with a matching name, so when two stereotypes define the same name, the
            // earlier one wins.
            foreach (StereoType s in this.Store.ElementDirectory.FindElements<FlowGraph>()[0].DefinedStereoTypes)
            {
                if (GetType() == s.BaseModelElementType)
                {
                    foreach (ExtensibleProperty p in s.DefinedProperties)
                    {
                        if (p.PropertyName == name)
                        {
                            return p.DefaultValueAsObject;
                        }
                    }
                }
            }
            // An unknown name yields a fresh object instance rather than null, so callers can't
            // test for null to detect a missing property.
            return new object();            
        }

        /// <summary>
        /// Return the values of any extensible properties.
        /// </summary>
        /// <returns>A list of properties and their values</returns>
        List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
        {
            var values = new List<ExtensiblePropertyInstance>();
            // Only values that were explicitly stored are listed; properties still on their
            // stereotype default are left out.
            foreach (string name in this._extensibleProperties.Keys)
            {
                var instance = new ExtensiblePropertyInstance();
                instance.Name = name;
                // A stored null stays null instead of becoming an empty string, so it round-trips
                // through SetValue as a null.
                instance.ValueAsString = this._extensibleProperties[name] == null ? null : this._extensibleProperties[name].ToString();
                values.Add(instance);
            }
            return values;
        }

        /// <summary>
        /// Updates the values of any extensible properties.
        /// </summary>
        /// <param name="list">A list of property definitions and the values corresponding to these properties that should be set on this object</param>
        void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(List<ExtensiblePropertyInstance> list)
        {
            // Each entry goes through SetValue, so every string is converted again to the type the
            // stereotype currently declares.
            foreach (ExtensiblePropertyInstance instance in list)
            {
                ((IExtensiblePropertiesObject)this).SetValue(this, instance.Name, instance.ValueAsString); 
            }
            return;
        }

        /// <summary>
        /// Finds the type for the specified property
        /// </summary>
        /// <param name="name">The name of the property for which to find the type</param>
        /// <returns>The type of the specified property</returns>
        private Type FindExtensiblePropertyType(string name)
        {
            foreach (StereoType s in this.Store.ElementDirectory.FindElements<FlowGraph>()[0].DefinedStereoTypes)
            {
                if (GetType() == s.BaseModelElementType)  
                {
                    foreach (ExtensibleProperty p in s.DefinedProperties)
                    {
                        if (p.PropertyName == name)
                        {
                            return p.PropertyType;
                        }
                    }
                }
            }
            // An undeclared name falls back to object, so ChangeType keeps the value as given
            // instead of failing.
            return typeof(object);
        }

        /// <summary>
        /// Helper method which sets an extensible property value from a String value
        /// </summary>
        /// <param name="propname">Name of the property</param>
        /// <param name="value">String value of the property</param>
        private void SetValueFromString(string propname, object value)
        {
            // This method never receives a null type, so the null check below never skips a write.
            var type = FindExtensiblePropertyType(propname);
            if (value != null)
            {
                if (type != null)
                {
                    // Convert.ChangeType throws FormatException or InvalidCastException when the
                    // text does not fit the declared type, such as "abc" for Int32, and the old
                    // value is kept. It uses the current culture, so "1.5" for a Double depends on
                    // the locale.
                    this._extensibleProperties[propname] = Convert.ChangeType(value, type);
                }
            }
            else
            {
                // Null skips conversion, since ChangeType rejects null for value types, and clears
                // the value to null without removing the key.
                _extensibleProperties[propname] = null;
            }
        }
    }
}
