using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
namespace dorbevo.Modelling.ClassDiagrams {
    using Microsoft.VisualStudio.Modeling;
    using Microsoft.VisualStudio.Modeling.Design;
    using DM = global::Microsoft.VisualStudio.Modeling.Diagrams;

    /// <summary>
    /// ClassOperation domain class.
    /// </summary>
    [TypeDescriptionProvider(typeof(AdditionalPropertiesProvider))]
    [DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.ClassOperation.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
    [DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.ClassOperation.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
    [DomainModelOwner(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel))]
    [CLSCompliant(true)]
    [DomainObjectId("2696a9c4-0aab-4699-8ab4-b37c804c3801")]
    public class ClassOperation : Operation, IExtensiblePropertiesObject
    {
        #region Constructor, domain class Id
        
        /// <summary>
        /// ClassOperation domain class Id.
        /// </summary>
        public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0x2696a9c4, 0x0aab, 0x4699, 0x8a, 0xb4, 0xb3, 0x7c, 0x80, 0x4c, 0x38, 0x01);
        
        /// <summary>
        /// The Id of the IsAbstract domain property.
        /// </summary>
        public static readonly new global::System.Guid IsAbstractDomainPropertyId = new global::System.Guid(0xea3d9775, 0x503d, 0x4cd8, 0x99, 0x48, 0x70, 0x72, 0xb9, 0xaa, 0xc4, 0x58);
        
        /// <summary>
        /// ClassOperation domain class constructor.
        /// </summary>
        public ClassOperation(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
            : this((store == null ? null : store.DefaultPartitionForClass(ClassOperation.DomainClassId)), propertyAssignments)
        {
        }
        
        /// <summary>
        /// ClassOperation domain class constructor.
        /// </summary>
        public ClassOperation(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
            : base(partition, propertyAssignments)
        {
        }
        #endregion
        #region Domain properties
        
        #region IsAbstract domain property code

        [DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.ClassOperation/IsAbstract.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
        [DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.ClassOperation/IsAbstract.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Generated code.")]
        [DomainObjectId("ea3d9775-503d-4cd8-9948-7072b9aac458")]
        public global::System.Boolean IsAbstract
        {
            [global::System.Diagnostics.DebuggerStepThrough]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Generated code.")]
            get
            {
                return this.isAbstractPropertyStorage;
            }
            [global::System.Diagnostics.DebuggerStepThrough]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Generated code.")]
            set
            {
                // Writes always go through the handler so the store can track and raise the
                // change; assigning the field directly would skip this.
                ClassOperation.IsAbstractPropertyHandler.Instance.SetValue(this, value);
            }
        }
        private global::System.Boolean isAbstractPropertyStorage;
        
        /// <summary>
        /// IsAbstract ValueHandler
        /// </summary>
        internal sealed class IsAbstractPropertyHandler : DomainPropertyValueHandler<ClassOperation, global::System.Boolean>
        {
            public static readonly IsAbstractPropertyHandler Instance = new IsAbstractPropertyHandler();
            private IsAbstractPropertyHandler() { }
            /// <summary>
            /// DomainProperty Id handled by this handler.
            /// </summary>
            public sealed override Guid DomainPropertyId
            {
                [global::System.Diagnostics.DebuggerStepThrough]
                get
                {

                    return global::dorbevo.Modelling.ClassDiagrams.ClassOperation.IsAbstractDomainPropertyId;
                }
            }

            /// <summary>
            /// Gets value of IsAbstract.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Generated code.")]
            public sealed override global::System.Boolean GetValue(ClassOperation element)
            {
                if( element == null) throw new System.ArgumentNullException("element");
                return element.isAbstractPropertyStorage;
            }
            /// <summary>
            /// Sets new value for the IsAbstract in the underlying storage.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Generated code.")]
            public sealed override void SetValue(ClassOperation element, global::System.Boolean newValue)
            {
                if( element == null) throw new System.ArgumentNullException("element");
                // Setting the current value again raises no change events and changes nothing.
                global::System.Boolean oldValue = this.GetValue(element);
                if (oldValue != newValue)
                {
                    
                    // ValueChanging runs before the field is written and ValueChanged after, so
                    // listeners see the old value first and then the new one; keep this order.
                    this.ValueChanging(element, oldValue, newValue);
                    element.isAbstractPropertyStorage = newValue;
                    this.ValueChanged(element, oldValue, newValue);
                }
            }
        }
        #endregion
        
        virtual public global::dorbevo.Modelling.ClassDiagrams.ModelClass ModelClass
        {
            [global::System.Diagnostics.DebuggerStepThrough]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Generated code.")]
            get
            {
                // Returns null when the operation is not linked to a class through
                // ClassHasOperations, or when the linked element is not a ModelClass.
                return DomainRoleInfo.GetLinkedElement(this, global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations.OperationDomainRoleId) as global::dorbevo.Modelling.ClassDiagrams.ModelClass;
            }
            [global::System.Diagnostics.DebuggerStepThrough]
            set
            {
                // Setting this replaces the existing ClassHasOperations link; assigning null
                // removes it.
                DomainRoleInfo.SetLinkedElement(this, global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations.OperationDomainRoleId, value);
            }
        }
        #endregion

        #region ClassOperation extension properties support

        /// <summary>
        /// Holds only explicitly set extension values, keyed by property name. These live outside
        /// the store, so changing them does not join store transactions, undo or change events.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, object> _extensibleProperties = new System.Collections.Generic.Dictionary<string, object>();

        /// <summary>
        /// Gets the stored value of an external property for an instance of ClassOperation.
        /// </summary>
        /// <param name="instance">The instance of ClassOperation.</param>
        /// <param name="propname">The name of the external property to retrieve.</param>
        /// <param name="defaultvalue">A value to return if the external property has no stored value.</param>
        /// <returns>The object value of the external property.</returns>
        object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
        {
            // Only an explicitly stored value is returned here; unlike GetExtensiblePropertyValue,
            // this does not fall back to the stereotype default but to the caller's defaultvalue.
            return _extensibleProperties.ContainsKey(propname) ? _extensibleProperties[propname] : defaultvalue;
        }
        /// <summary>
        /// Stores a value in an external property for an instance of ClassOperation.
        /// </summary>
        /// <param name="instance">The instance of ClassOperation.</param>
        /// <param name="propname">The name of the external property value to store.</param>
        /// <param name="value">The value to store in the property.</param>
        void IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
        {
            // Every write goes through the type conversion, so values set from the property grid
            // and values reloaded as strings end up stored with the same declared type.
            SetValueFromString(propname, value);
        }

        /// <summary>
        /// Gets the value of a custom property.
        /// </summary>
        /// <param name="name">Name of the property.</param>
        /// <returns>Property value.</returns>
        public object GetExtensiblePropertyValue(string name)
        {
            // A name with a stored value returns that value, even when the stored value is null;
            // only names never set fall back to the stereotype default, and names no stereotype
            // declares give null.
            return _extensibleProperties.ContainsKey(name) ? _extensibleProperties[name] : FindExtensiblePropertyDefaultValue(name);
        }
        /// <summary>
        /// Defines the property in the stereotype of this element's type if that stereotype does not have it already.
        /// </summary>
        /// <param name="name">Name of the property.</param>
        /// <param name="type">Type of the property.</param>
        /// <param name="defaultValue">Default value of the property.</param>
        /// <returns>True if the property was added to the stereotype.</returns>
        public bool EnsureExtensiblePropertyDefined(string name, System.Type type, object defaultValue)
        {
            var result = false;

            var store = this.Store;
            // Assumes the store holds at least one ModelRoot; an empty store makes the indexer
            // throw. Only the first root's stereotypes are consulted.
            var root = store.ElementDirectory.FindElements<ModelRoot>()[0];
            // Stereotypes are matched on the exact runtime type, so a subclass of ClassOperation
            // needs its own stereotype. If none matches, one is added for this type.
            var stereotype = root.DefinedStereoTypes.FirstOrDefault(s => s.BaseModelElementType == this.GetType());
            if (stereotype == null)
            {
                stereotype = new StereoType() { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = root };
                root.DefinedStereoTypesAsList.Add(stereotype);
            }
            // Property names are compared with ordinal, case-sensitive string equality, so "Name"
            // and "name" count as different properties.
            var property = stereotype.DefinedProperties.FirstOrDefault(p => p.PropertyName == name);

            // An existing definition is left untouched, even when its type or default differs from
            // the arguments, and the result stays false.
            if(property == null)
            {
                // This modifies the model, so it needs an open store transaction like any other
                // change to domain elements.
                stereotype.DefinedProperties.Add(new ExtensibleProperty()
                {
                    PropertyName = name,
                    PropertyType = type,
                    DefaultValueAsObject = defaultValue
                });
                result = true;
            }
            
            return result;
        }

        /// <summary>
        /// Finds the default value of the specified extensible property.
        /// </summary>
        /// <param name="name">Name of the property.</param>
        /// <returns>Default value of the property.</returns>
        private object FindExtensiblePropertyDefaultValue(string name)
        {
            var store = Store;
            var root = store.ElementDirectory.FindElements<ModelRoot>()[0];
            foreach (var stereotype in root.DefinedStereoTypes)
            {
                // If several stereotypes target this type, the first one that declares the name
                // wins.
                if (GetType() == stereotype.BaseModelElementType)
                {
                    foreach (var property in stereotype.DefinedProperties)
                    {
                        if (property.PropertyName == name)
                        {
                            return property.DefaultValueAsObject;
                        }
                    }
                }
            }

            // An undeclared property has no default, so readers see null.
            return null;
        }

        /// <summary>
        /// Returns a list of all custom extended properties and their values for this instance.
        /// </summary>
        /// <remarks>
        /// This member is for internal use only and is not intended to be used directly from your code.
        /// </remarks>
        /// <returns>A List of <see cref="ExtensiblePropertyInstance"/>.</returns>
        List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
        {
            var list = new System.Collections.Generic.List<ExtensiblePropertyInstance>();

            // Only values that were explicitly set are saved; defaults stay on the stereotype and
            // are not copied into each element.
            foreach(var name in _extensibleProperties.Keys)
            {
                var instance = new ExtensiblePropertyInstance()
                {
                    Name = name,
                    ValueAsString = _extensibleProperties[name] != null ? _extensibleProperties[name].ToString() : null
                };
                list.Add(instance);
            }

            return list;
        }
        /// <summary>
        /// Sets the values of the custom extended properties.
        /// </summary>
        /// <param name="list">A List containing a <see cref="ExtensiblePropertyInstance"/> for each extended property and respective value.</param>
        /// <remarks>
        /// This member is for internal use only and is not intended to be used directly from your code.
        /// </remarks>
        void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(System.Collections.Generic.List<ExtensiblePropertyInstance> list)
        {
            // Each entry goes through the same conversion as a normal set; a later duplicate name
            // overwrites an earlier one.
            foreach (var instance in list)
            {
                ((IExtensiblePropertiesObject)this).SetValue(this, instance.Name, instance.ValueAsString);
            }
        }

        /// <summary>
        /// Find the property declared type.
        /// </summary>
        /// <param name="name">Name of the property.</param>
        /// <returns>The type of the property.</returns>
        private System.Type FindExtensiblePropertyType(string name)
        {
            var store = Store;
            var root = store.ElementDirectory.FindElements<ModelRoot>()[0];
            foreach (var stereotype in root.DefinedStereoTypes)
            {
                if (GetType() == stereotype.BaseModelElementType)
                {
                    foreach (var property in stereotype.DefinedProperties)
                    {
                        if (property.PropertyName == name)
                        {
                            return property.PropertyType;
                        }
                    }
                }
            }

            // An undeclared name gives object, which makes the conversion in SetValueFromString
            // keep the value unchanged.
            return typeof(object);
        }

        /// <summary>
        /// Sets the value of the specified property, converting the value to the backing type first.
        /// </summary>
        /// <param name="propname">Name of the property.</param>
        /// <param name="value">Value of the property.</param>
        private void SetValueFromString(String propname, object value)
        {
            var type = FindExtensiblePropertyType(propname);
            // A null value stays null without conversion; otherwise Convert.ChangeType turns the
            // incoming value, usually a string read back from a saved model, into the type the
            // stereotype declares. A value that cannot be converted to that type makes ChangeType
            // throw, and nothing is stored. When no stereotype declares the name, the type is
            // object, so the value is kept as given.
            object resultValue = (value != null) && (type != null) ? Convert.ChangeType(value, type) : null;
            
            if (_extensibleProperties.ContainsKey(propname))
                _extensibleProperties[propname] = resultValue;
            else
                _extensibleProperties.Add(propname, resultValue);
        }
        #endregion //ClassOperation extension properties support
    }
}
