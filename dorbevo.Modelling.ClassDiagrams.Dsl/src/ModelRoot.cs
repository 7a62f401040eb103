namespace dorbevo.Modelling.ClassDiagrams
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    using Microsoft.VisualStudio.Modeling;
    using Microsoft.VisualStudio.Modeling.Design;
    using Microsoft.VisualStudio.Modeling.Diagrams;

    public partial class ModelRoot :
        IExtensiblePropertiesObject, IExtensiblePropertiesProvider
    {
        /// <summary>
        /// Helper class for handling extensible properties in a domain model.
        /// </summary>
        /// <param name="instance">The domain model instance used for the model browser and property grids</param>
        /// <param name="propname">The name of the extensible property</param>
        /// <param name="defaultvalue">The default value of the extensible property</param>
        /// <returns>An object instance with the value of <paramref name="propname"/></returns>
        object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
        {
            // Returns only a value already stored in this element's dictionary; unlike
            // GetExtensiblePropertyValue it never falls back to the stereotype default, so the
            // caller's defaultvalue wins over the stereotype's.
            return _extensibleProperties.ContainsKey(propname)
                       ? _extensibleProperties[propname]
                       : defaultvalue;
        }

        /// <summary>
        /// Helper class for setting extensible properties in the domain model.
        /// </summary>
        /// <param name="instance">The model instance</param>
        /// <param name="propname">The extensible properties name</param>
        /// <param name="value">The value to assign to the extensible property as a string</param>
        void IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
        {
            // Goes through SetValueFromString, so the value is converted to the type the
            // stereotype declares for this property before it is stored.
            SetValueFromString(propname, value);
        }

        /// <summary>
        /// Helper class for setting extensible properties in the domain model.
        /// </summary>
        /// <param name="list">
        /// A list of extensible properties instances that
        /// can be equipped with values from an external input source.
        /// </param>
        void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(List<ExtensiblePropertyInstance> list)
        {
            // Each value arrives as a string and is converted on the way in; a value that cannot
            // convert to the declared type makes Convert.ChangeType throw, and the properties that
            // come after it in the list are not set.
            foreach (ExtensiblePropertyInstance childElement in list)
            {
                (this as IExtensiblePropertiesObject).SetValue(this, childElement.Name, childElement.ValueAsString);
            }
        }

        // ********************************************************************
        // Private Helper Methods
        // ********************************************************************

        /// <summary>
        /// Retrieve the default value of the extensible properties from the stereotype definition.
        /// </summary>
        /// <param name="name">The extensible properties name</param>
        /// <returns>The default value</returns>
        private object FindExtensiblePropertyDefaultValue(string name)
        {
            // Stereotypes are always read from the first ModelRoot in the store, not from this
            // instance; if the store holds no ModelRoot, indexing [0] throws.
            var modelRoots = this.Store.ElementDirectory.FindElements<ModelRoot>();
            var modelRoot = modelRoots[0];

            foreach (var element in modelRoot.DefinedStereoTypes)
            {
                // Matching is on the exact runtime type, so a stereotype defined for a base type
                // does not apply to derived types.
                if (this.GetType() == element.BaseModelElementType)
                {
                    foreach (var property in element.DefinedProperties)
                    {
                        if (property.PropertyName == name)
                        {
                            return property.DefaultValueAsObject;
                        }
                    }
                }
            }

            // A fresh object is returned when no definition exists, so callers get a non-null
            // placeholder that never equals any other value.
            return new object();
        }

        /// <summary>
        /// Retrieve the extensible properties type from the stereotype definition
        /// </summary>
        /// <param name="name">The extensible properties name</param>
        /// <returns>The extensible properties type</returns>
        private Type FindExtensiblePropertyType(string name)
        {
            // Uses the same lookup rule as FindExtensiblePropertyDefaultValue: first ModelRoot in
            // the store, exact runtime type, first property whose name matches.
            var modelRoots = this.Store.ElementDirectory.FindElements<ModelRoot>();
            var modelRoot = modelRoots[0];

            foreach (var element in modelRoot.DefinedStereoTypes)
            {
                if (this.GetType() == element.BaseModelElementType)
                {
                    foreach (var property in element.DefinedProperties)
                    {
                        if (property.PropertyName == name)
                        {
                            return property.PropertyType;
                        }
                    }
                }
            }

            // An undefined property falls back to object, and Convert.ChangeType to object leaves
            // the value as it was given.
            return typeof(object);
        }

        /// <summary>
        /// Helper class for setting extensible properties in the domain model
        /// </summary>
        /// <param name="propname">The extensible properties name</param>
        /// <param name="value">The value to assign as a string.</param>
        private void SetValueFromString(string propname, object value)
        {
            // The type is resolved before the null check, so the stereotype lookup runs even when
            // the value is cleared.
            Type type = FindExtensiblePropertyType(propname);

            if (value == null)
            {
                _extensibleProperties[propname] = null;
            }
            else if (type != null)
            {
                // Throws if the value cannot be converted to the declared type, for example the
                // string "abc" to int; the existing entry is then left unchanged.
                _extensibleProperties[propname] = Convert.ChangeType(value, type);
            }
        }

        // ********************************************************************
        // Interface implementation
        // ********************************************************************

        /// <summary>
        /// Helper class for retrieving extensible properties in the domain model
        /// </summary>
        /// <param name="name">The extensible properties name</param>
        /// <returns>The extensible properties value</returns>
        public object GetExtensiblePropertyValue(string name)
        {
            // return the value from the dictionary
            if (_extensibleProperties.ContainsKey(name))
            {
                // A stored null is returned as null; it does not fall back to the default, because
                // the key exists.
                return _extensibleProperties[name];
            }
            // return value from the stereotype definition
            return FindExtensiblePropertyDefaultValue(name);
        }

        /// <summary>
        /// Helper class for defining extensible properties in the domain model
        /// </summary>
        /// <param name="name">The extensible properties name</param>
        /// <param name="type">The extensible properties type</param>
        /// <param name="defaultValue">The extensible properties default value</param>
        /// <returns>True if the extensible property could be defined, false otherwiese</returns>
        public bool EnsureExtensiblePropertyDefined(string name, Type type, object defaultValue)
        {
            // Reads stereotypes from the first ModelRoot in the store, as the lookup helpers do.
            var modelRoots = this.Store.ElementDirectory.FindElements<ModelRoot>();
            var modelRoot = modelRoots[0];

            // If no stereotype exists for this exact runtime type, one is added for it.
            var stereoType = modelRoot.DefinedStereoTypes.FirstOrDefault(s => s.BaseModelElementType == this.GetType());
            if (stereoType == null)
            {
                stereoType = new StereoType { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = modelRoot };
                modelRoot.DefinedStereoTypesAsList.Add(stereoType);
            }

            // add property to stereotype definition
            var existingProp = stereoType.DefinedProperties.FirstOrDefault(p => p.PropertyName == name);
            // Names are matched case-sensitively; an existing definition keeps its original type
            // and default, even if different ones are passed here.
            if (existingProp == null)
            {
                stereoType.DefinedProperties.Add(new ExtensibleProperty { PropertyName = name, PropertyType = type, DefaultValueAsObject = defaultValue });
                return true;
            }
            return false;
        }

        /// <summary>
        /// Helper class for returning the extensible properties in the domain model
        /// </summary>
        /// <returns>The list of extensible property instances</returns>
        List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
        {
            // Only values set explicitly on this element are listed; properties still at their
            // stereotype default are left out.
            List<ExtensiblePropertyInstance> list = new List<ExtensiblePropertyInstance>();
            foreach (string name in this._extensibleProperties.Keys)
            {
                ExtensiblePropertyInstance instance = new ExtensiblePropertyInstance();
                instance.Name = name;
                // Values are written with ToString under the current culture, so reading them back
                // relies on Convert.ChangeType parsing that same format.
                instance.ValueAsString = this._extensibleProperties[name] != null ? this._extensibleProperties[name].ToString() : null;
                list.Add(instance);
            }

            return list;
        }
    

        /// <summary>
        /// The list of defined stereo types.
        /// </summary>
        private List<StereoType> _DefinedStereoTypes;

        /// <summary>
        /// List of defined stereotypes in this model.
        /// </summary>
        [Browsable(false)]
        public List<StereoType> DefinedStereoTypesAsList
        {
            get
            {
                if (this._DefinedStereoTypes == null)
                {
                    // The stereotypes are created lazily on first access, so the built-in set
                    // exists even if nothing was ever assigned.
                    InitializeStereotypes();
                }

                return this._DefinedStereoTypes;
            }

            set
            {
                this._DefinedStereoTypes = value;
                // Assigning a list takes ownership of it and repoints every stereotype's
                // ModelElement at this model; a null list throws here.
                this._DefinedStereoTypes.ForEach(this.SetupStereotype);
            }
        }

        /// <summary>
        /// Assigns this model as the owner of the stereotype.
        /// </summary>
        /// <param name="stereoType">The stereotype to set up</param>
        private void SetupStereotype(StereoType stereoType)
        {
            stereoType.ModelElement = this;
        }

        /// <summary>
        /// List of defined stereotypes in this model.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public IEnumerable<StereoType> DefinedStereoTypes
        {
            get
            {
                if (this._DefinedStereoTypes == null)
                {
                    // initialize stereotypes
                    InitializeStereotypes();
                }
                // The wrapper is read-only, but it still reflects later changes made through
                // DefinedStereoTypesAsList because it wraps the same list.
                return new System.Collections.ObjectModel.ReadOnlyCollection<StereoType>(this._DefinedStereoTypes);
            }
        }

        /// <summary>
        /// Create all stereotype definitions.
        /// </summary>
        private void InitializeStereotypes()
        {
            // Replaces any existing list; there is one stereotype per element type, and lookups
            // take the first match on type.
            this._DefinedStereoTypes = new List<StereoType>();

            StereoType element = new StereoType();
            element.BaseModelElementType = typeof(ModelRoot);
            element.StereoTypeName = "UmlPackage";
            element.ModelElement = this;
            this._DefinedStereoTypes.Add(element);

            this._DefinedStereoTypes.Add(new StereoType { BaseModelElementType = typeof(ModelClass), StereoTypeName = "Class", ModelElement = this });
            this._DefinedStereoTypes.Add(new StereoType { BaseModelElementType = typeof(ModelInterface), StereoTypeName = "Interface", ModelElement = this });
            this._DefinedStereoTypes.Add(new StereoType { BaseModelElementType = typeof(ModelAttribute), StereoTypeName = "Attribute", ModelElement = this });
            this._DefinedStereoTypes.Add(new StereoType { BaseModelElementType = typeof(InterfaceOperation), StereoTypeName = "InterfaceOperation", ModelElement = this });
            this._DefinedStereoTypes.Add(new StereoType { BaseModelElementType = typeof(ClassOperation), StereoTypeName = "ClassOperation", ModelElement = this });
            this._DefinedStereoTypes.Add(new StereoType { BaseModelElementType = typeof(Implementation), StereoTypeName = "Realization", ModelElement = this });
            this._DefinedStereoTypes.Add(new StereoType { BaseModelElementType = typeof(Association), StereoTypeName = "Association", ModelElement = this });
            this._DefinedStereoTypes.Add(new StereoType { BaseModelElementType = typeof(MultipleAssociation), StereoTypeName = "MultipleAssociation", ModelElement = this });
            this._DefinedStereoTypes.Add(new StereoType { BaseModelElementType = typeof(Generalization), StereoTypeName = "Generalization", ModelElement = this });
            this._DefinedStereoTypes.Add(new StereoType { BaseModelElementType = typeof(Comment), StereoTypeName = "Comment", ModelElement = this });
        }
    }
}
