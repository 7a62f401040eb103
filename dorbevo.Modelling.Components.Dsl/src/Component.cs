namespace dorbevo.Modelling.Components
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml.Serialization;
	using System.Reflection; 
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	/// <summary>
	/// Component instances represent components of a Component Model
	/// </summary>
	[CLSCompliant(true)]
    [TypeDescriptionProvider(typeof(AdditionalPropertiesProvider))]
    [DisplayNameResource("dorbevo.Modelling.Components.Component.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
    [DescriptionResource("dorbevo.Modelling.Components.Component.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DomainObjectId("577dcb5a-8df2-46bf-bc38-b06aca59d1bd")]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel))]
	public class Component : Commentable, IExtensiblePropertiesObject
	{
		#region Constructor, domain class Id
		
		/// <summary>
		/// Component domain class Id.
		/// </summary>
		public static readonly new Guid DomainClassId = new Guid(0x577dcb5a, 0x8df2, 0x46bf, 0xbc, 0x38, 0xb0, 0x6a, 0xca, 0x59, 0xd1, 0xbd);

		/// <summary>
		/// KindDomainProperty domain property Id.
		/// </summary>
		public static readonly Guid KindDomainPropertyId = new Guid(0x1e36be51, 0xb5d0, 0x450b, 0x9d, 0x73, 0x02, 0x1b, 0x3e, 0x71, 0xd4, 0x4d);

        /// <summary>
        /// Dictionary of extensible properties and values
        /// </summary>
        private Dictionary<string, object> _extensibleProperties = new Dictionary<string, object>();

		/// <summary>
		/// Initializes a new instance of <see cref="Component"/>.
		/// </summary>
		/// <param name="store">Store in which to create the instance.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the instance is initialized.</param>
		public Component(Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null) ? store.DefaultPartitionForClass(Component.DomainClassId) : null, propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="Component"/>.
		/// </summary>
		/// <param name="partition">Partition where instance is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the instance is initialized.</param>
		public Component(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#region Kind domain property

		/// <summary>
		/// Storage for the Kind domain property.
		/// </summary>
		private string kindPropertyStorage = string.Empty;

		/// <summary>
		/// Gets or sets the value of the Kind domain property.
		/// </summary>
		[DomainObjectId("1e36be51-b5d0-450b-9d73-021b3e71d44d")]
		[DescriptionResource("dorbevo.Modelling.Components.Component/Kind.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DefaultValue("")]
		[DisplayNameResource("dorbevo.Modelling.Components.Component/Kind.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		public string Kind
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return kindPropertyStorage;
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assignments go through the handler so that the store's change notifications
				// fire. Writing the field directly would bypass them.
				KindPropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// Value handler for the Component.Kind domain property.
		/// </summary>
		internal sealed class KindPropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<Component, string>
		{
			private KindPropertyHandler() { }

			/// <summary>
			/// Gets the singleton instance of the Component.Kind domain property value handler.
			/// </summary>
			public static readonly KindPropertyHandler Instance = new KindPropertyHandler();

			/// <summary>
			/// Gets the Id of the Component.Kind domain property.
			/// </summary>
			public sealed override Guid DomainPropertyId
			{
				[System.Diagnostics.DebuggerStepThrough]
				get
				{
					return KindDomainPropertyId;
				}
			}

			/// <summary>
			/// Gets a strongly-typed value of the property on specified element.
			/// </summary>
			/// <param name="element">Element which owns the property.</param>
			/// <returns>Property value.</returns>
			public sealed override string GetValue(Component element)
			{
				if (element == null) throw new ArgumentNullException(nameof(element));
				return element.kindPropertyStorage;
			}

			/// <summary>
			/// Sets property value on an element.
			/// </summary>
			/// <param name="element">Element which owns the property.</param>
			/// <param name="newValue">New property value.</param>
			public sealed override void SetValue(Component element, string newValue)
			{
				if (element == null) throw new ArgumentNullException(nameof(element));

				// The equality check keeps ValueChanging and ValueChanged from firing when the
				// same string is assigned again, and string != compares by value.
				string oldValue = GetValue(element);
				if (newValue != oldValue)
				{
					// The order matters: ValueChanging runs before the storage field is written,
					// and ValueChanged runs after it, so handlers see the old and new values at
					// the proper time.
					ValueChanging(element, oldValue, newValue);
					element.kindPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}

		#endregion

		#region Relationship accessors

		/// <summary>
		/// Gets a list of Ports.
		/// </summary>
		public virtual Microsoft.VisualStudio.Modeling.LinkedElementCollection<ComponentPort> Ports
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return GetRoleCollection<Microsoft.VisualStudio.Modeling.LinkedElementCollection<ComponentPort>, ComponentPort>(ComponentHasPorts.ComponentDomainRoleId);
			}
		}

		/// <summary>
		/// Gets or sets ComponentModel.
		/// </summary>
		public virtual ComponentModel ComponentModel
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return DomainRoleInfo.GetLinkedElement(this, ComponentModelHasComponents.ComponentDomainRoleId) as ComponentModel;
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetLinkedElement(this, ComponentModelHasComponents.ComponentDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets a list of Subclasses.
		/// </summary>
		public virtual Microsoft.VisualStudio.Modeling.LinkedElementCollection<Component> Subclasses
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return GetRoleCollection<Microsoft.VisualStudio.Modeling.LinkedElementCollection<Component>, Component>(Generalization.SuperclassDomainRoleId);
			}
		}

		/// <summary>
		/// Gets or sets Superclass.
		/// </summary>
		public virtual Component Superclass
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return DomainRoleInfo.GetLinkedElement(this, Generalization.SubclassDomainRoleId) as Component;
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetLinkedElement(this, Generalization.SubclassDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets a list of Children.
		/// </summary>
		public virtual Microsoft.VisualStudio.Modeling.LinkedElementCollection<Component> Children
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return GetRoleCollection<Microsoft.VisualStudio.Modeling.LinkedElementCollection<Component>, Component>(ComponentReferencesChildren.ParentDomainRoleId);
			}
		}

		/// <summary>
		/// Gets or sets Parent.
		/// </summary>
		public virtual Component Parent
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return DomainRoleInfo.GetLinkedElement(this, ComponentReferencesChildren.ChildDomainRoleId) as Component;
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetLinkedElement(this, ComponentReferencesChildren.ChildDomainRoleId, value);
			}
		}

		#endregion

		#region ElementGroupPrototype Merge methods

		/// <summary>
		/// Returns a value indicating whether the source element represented by the
		/// specified root ProtoElement can be added to this element.
		/// </summary>
		/// <param name="rootElement">The root ProtoElement representing a source element.</param>
		/// <param name="elementGroupPrototype">The ElementGroupPrototype that contains the root ProtoElement.</param>
		/// <returns>true if the source element represented by the ProtoElement can be added to this target element.</returns>
		protected override bool CanMerge(ProtoElementBase rootElement, ElementGroupPrototype elementGroupPrototype)
		{
			if (elementGroupPrototype == null) throw new ArgumentNullException(nameof(elementGroupPrototype));

			if (rootElement != null)
			{
				DomainClassInfo rootElementDomainInfo = this.Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);

				// Ports and components of any derived class can be merged into a component.
				// Anything else is left for the base class to decide.
				if (rootElementDomainInfo.IsDerivedFrom(ComponentPort.DomainClassId))
				{
					return true;
				}

				if (rootElementDomainInfo.IsDerivedFrom(Component.DomainClassId))
				{
					return true;
				}
			}
			return base.CanMerge(rootElement, elementGroupPrototype);
		}

		/// <summary>
		/// Performs operation opposite to merge: removes the links between this element and the source element.
		/// </summary>
		/// <param name="sourceElement">Element to be unmerged/removed.</param>
		protected override void MergeDisconnect(ModelElement sourceElement)
		{
			if (sourceElement == null) throw new ArgumentNullException(nameof(sourceElement));

			ComponentPort sourceComponentPort = sourceElement as ComponentPort;
			if (sourceComponentPort != null)
			{
				// Delete link for path ComponentHasPorts.Ports
				foreach (ElementLink link in ComponentHasPorts.GetLinks(this, sourceComponentPort))
				{
					// Passing both role ids deletes the link without propagating the deletion to
					// the port element itself.
					link.Delete(ComponentHasPorts.ComponentDomainRoleId, ComponentHasPorts.PortDomainRoleId);
				}
				return;
			}

			Component sourceComponent = sourceElement as Component;
			if (sourceComponent != null)
			{
				// Dropped child components hang off the owning model, so unmerging needs that
				// model. If there is none, an exception is thrown before any link is deleted.
				ComponentModel parentComponentModel = this.ComponentModel;
				if (parentComponentModel == null)
				{
					throw new InvalidOperationException("The component is not part of a component model.");
				}

				// Delete link for path ComponentModelHasComponents.Components
				foreach (ElementLink link in ComponentModelHasComponents.GetLinks(parentComponentModel, sourceComponent))
				{
					link.Delete(ComponentModelHasComponents.ComponentModelDomainRoleId, ComponentModelHasComponents.ComponentDomainRoleId);
				}

				// Delete link for path ComponentReferencesChildren.Children
				foreach (ElementLink link in ComponentReferencesChildren.GetLinks(this, sourceComponent))
				{
					link.Delete(ComponentReferencesChildren.ParentDomainRoleId, ComponentReferencesChildren.ChildDomainRoleId);
				}
				return;
			}

			base.MergeDisconnect(sourceElement);
		}

		/// <summary>
		/// Connects a dropped element to this one: a port becomes one of its ports, a component one of its children
		/// (embedded in this component's model), the opposite of MergeDisconnect.
		/// </summary>
		protected override void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup)
		{
			if (sourceElement == null) throw new ArgumentNullException(nameof(sourceElement));

			ComponentPort sourceComponentPort = sourceElement as ComponentPort;
			if (sourceComponentPort != null)
			{
				this.Ports.Add(sourceComponentPort);
				return;
			}

			Component sourceComponent = sourceElement as Component;
			if (sourceComponent != null)
			{
				ComponentModel parentComponentModel = this.ComponentModel;
				if (parentComponentModel == null)
				{
					throw new InvalidOperationException("The component is not part of a component model.");
				}
				parentComponentModel.Components.Add(sourceComponent);
				this.Children.Add(sourceComponent);
				return;
			}

			base.MergeRelate(sourceElement, elementGroup);
		}

		#endregion

		#region Custom code

        #region Implementation of IExtensiblePropertiesObject Interface
		
		/// <summary>
		/// Unlike GetExtensiblePropertyValue, this returns the caller's default rather than the
		/// stereotype default when no value has been stored for the name.
		/// </summary>
		object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
		{
			if (!_extensibleProperties.ContainsKey(propname))
				return defaultvalue;
			return _extensibleProperties[propname];
		}

		/// <summary>
		/// Every assignment, whether from the designer or the serializer, goes through type
		/// conversion so that stored values keep their declared types.
		/// </summary>
		void IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
		{
			SetValueFromString(propname, value);
		}
		
		/// <summary>
		/// Gets the value of an ExtensibleProperty
		/// </summary>
		/// <param name="name">name of the ExtensibleProperty</param>
		/// <returns>Value of the ExtensibleProperty</returns>
		public object GetExtensiblePropertyValue(String name)
		{
			// Names with no stored value fall back to the default defined on the matching
			// stereotype, so nothing is written into the dictionary on read.
			if (!this._extensibleProperties.ContainsKey(name))
			{
				return FindExtensiblePropertyDefaultValue(name);
			}
			return this._extensibleProperties[name];
		}

        /// <summary>
        /// Ensure an extensible property with a given name and type is defined.
        /// </summary>
        /// <param name="name">property name</param>
        /// <param name="type">property type</param>
        /// <param name="defaultValue"></param>
        /// <returns>returns true if new property was created, else false.</returns>
        public bool EnsureExtensiblePropertyDefined(String name, Type type, object defaultValue)
        {
            // check for existing property
            var componentModel = this.Store.ElementDirectory.FindElements<ComponentModel>()[0];
            // The store is expected to hold at least one ComponentModel, and the first one found
            // is used. The stereotype is picked by exact runtime type, and the first match wins.
            var stereoType = componentModel.DefinedStereoTypes.FirstOrDefault(s => s.BaseModelElementType == this.GetType());
            if (stereoType == null)
            {
                stereoType = new StereoType { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = componentModel };
                componentModel.DefinedStereoTypesAsList.Add(stereoType);
            }
            var existingProperty = stereoType.DefinedProperties.FirstOrDefault(p => p.PropertyName == name);

            // A name that already exists is left untouched, even if the requested type or default
            // differs from the existing definition.
            if (existingProperty == null)
            {
                var property = new ExtensibleProperty()
                {
                    PropertyName = name,
                    PropertyType = type,
                    DefaultValueAsObject = defaultValue,
                };

                stereoType.DefinedProperties.Add(property);
                return true;
            }

            return false;
        }


        /// <summary>
        /// Finds the defined ExtensibleProperty by its name in the stereotypes of the component model
        /// </summary>
        /// <param name="name"></param>
        /// <returns>Default value of the ExtensibleProperty</returns>
        private object FindExtensiblePropertyDefaultValue(String name)
        {
            // property ------------------------------------------------
            foreach (StereoType stereotype in this.Store.ElementDirectory.FindElements<ComponentModel>()[0].DefinedStereoTypes)
            {
                // The match is on the exact runtime type, not on IsDerivedFrom, so a subclass of
                // Component does not pick up stereotypes defined for Component.
                if (this.GetType() == stereotype.BaseModelElementType)
                {
                    foreach (ExtensibleProperty property in stereotype.DefinedProperties)
                    {
                        if (property.PropertyName == name)
                        {
                            return property.DefaultValueAsObject;
                        }
                    }
                }
            }

            // When no stereotype for this exact type defines the name, a fresh object is returned
            // rather than null. Callers therefore never see null from this path, but each call
            // gets a distinct instance.
            return new Object();
        }

		/// <summary>
		/// Only values that have actually been set appear in this list. Properties still at their
		/// stereotype default are not serialized.
		/// </summary>
		List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		{
			List<ExtensiblePropertyInstance> list = new List<ExtensiblePropertyInstance>();
			foreach (String key in this._extensibleProperties.Keys)
			{
				ExtensiblePropertyInstance item = new ExtensiblePropertyInstance();
				item.Name = key;
				// A stored null stays null here instead of becoming a string, so a null value
				// round-trips through SetValueFromString as null.
				item.ValueAsString = this._extensibleProperties[key] != null ? this._extensibleProperties[key].ToString() : null;
				list.Add(item);
			}
			return list;
		}

		/// <summary>
		/// Each item goes through the interface SetValue, so loaded strings are converted back to
		/// their declared types. Duplicate names in the list leave the last value.
		/// </summary>
		void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(List<ExtensiblePropertyInstance> list)
		{
			foreach (ExtensiblePropertyInstance item in list)
				((IExtensiblePropertiesObject)this).SetValue(this, item.Name, item.ValueAsString);
		}

        /// <summary>
        /// Finds the defined ExtensibleProperty by its name in the stereotypes of the component model and returns it's Type
        /// </summary>
        /// <param name="name"></param>
        /// <returns>Type of the ExtensibleProperty, or System.Object if not found.</returns>
        private Type FindExtensiblePropertyType(String name)
        {
            // property ------------------------------------------------
            foreach (StereoType stereotype in this.Store.ElementDirectory.FindElements<ComponentModel>()[0].DefinedStereoTypes)
            {
                // As in FindExtensiblePropertyDefaultValue, only stereotypes whose base type
                // equals this exact runtime type are searched. The first property with a matching
                // name wins.
                if (this.GetType() == stereotype.BaseModelElementType)
                {
                    foreach (ExtensibleProperty property in stereotype.DefinedProperties)
                    {
                        if (property.PropertyName == name)
                        {
                            return property.PropertyType;
                        }
                    }
                }
            }

            // The object type is the fallback when no stereotype for this exact runtime type
            // defines the name. SetValueFromString then passes that type to Convert.ChangeType.
            return typeof(Object);
        }

        /// <summary>
        /// Values arrive as strings when loaded from the serialized instance list, so each one is
        /// converted to the type its stereotype declares before it is stored. A null value is
        /// stored as null with no conversion. Otherwise Convert.ChangeType throws if the value
        /// cannot be converted to that type.
        /// </summary>
        private void SetValueFromString(string propname, object value)
		{
            // first find the property's type and convert any value to that type
            var propertyType = FindExtensiblePropertyType(propname);
            if (value != null)
            {
                var t = (Type)null;
                if (propertyType != t)
                    _extensibleProperties[propname] = Convert.ChangeType(value, propertyType);
            }
            else
            {
                _extensibleProperties[propname] = null;
            }
		}

        #endregion

		
		#endregion
	}

    #region TypeDescriptionProvider for Serializing extensible properties
    /// <summary>
    /// A Type Descriptor Provider for serializing extensible properties.
    /// </summary>
    public class AdditionalPropertiesProvider : TypeDescriptionProvider
    {
        /// <summary>
        /// The base descriptor is taken from the provider registered for the interface type rather
        /// than from the parent passed in, so this provider's own attribute on Component is not
        /// consulted again.
        /// </summary>
        private TypeDescriptionProvider defaultTypeProvider = TypeDescriptor.GetProvider(typeof(IExtensiblePropertiesObject));

        public AdditionalPropertiesProvider()
            : base()
        { }

        public AdditionalPropertiesProvider(TypeDescriptionProvider parent)
            : base(parent)
        { }

        public override ICustomTypeDescriptor GetTypeDescriptor(
            Type objectType,
            object instance)
        {
            // A new descriptor is built on each call, so it always reflects the extensible
            // properties present at that moment.
            return new AdditionalPropertiesDescriptor(
                defaultTypeProvider.GetTypeDescriptor(objectType, instance),
                instance);
        }

    }

    /// <summary>
    /// This Type Descriptor gives DSLs the ability to use extensible properties in the code serializer
    /// </summary>
    public class AdditionalPropertiesDescriptor : CustomTypeDescriptor
    {
        private object instance;
        /// <summary>
        /// Creates a new Type Descriptor for serializing extensible properties.
        /// </summary>
        /// <param name="baseDescriptor"></param>
        /// <param name="instance"></param>
        public AdditionalPropertiesDescriptor(
            ICustomTypeDescriptor baseDescriptor,
            object instance)
            : base(baseDescriptor)
        {
            this.instance = instance;
        }

        /// <summary>
        /// Gets a collection of properties for the type of component this is for.
        /// </summary>
        /// <param name="attributes"></param>
        /// <returns>Collection of properties</returns>
        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // Start with base ModelMappingElement(s)'s properties
            PropertyDescriptorCollection combinedProperties = base.GetProperties(attributes);

            List<PropertyDescriptor> extraProperties = new List<PropertyDescriptor>();
            IExtensiblePropertiesObject eip = (instance as IExtensiblePropertiesObject);
            // Instances that do not implement the interface get only the base properties.
            if (eip == null)
                return combinedProperties;
            foreach (ExtensiblePropertyInstance extensibleProperty in eip.GetExtensiblePropertyInstanceValues())
            {
                PropertyDescriptor ped = new ExtensiblePropertyDescriptor(this.instance, extensibleProperty.Name, extensibleProperty.ValueAsString);
                extraProperties.Add(ped);
            }
            // The array is sized to hold the base properties followed by the extra ones, for
            // example 5 base and 2 extra give 7 entries. Base properties come first, and the
            // extras are appended after them in dictionary order.
            PropertyDescriptor[] props = new PropertyDescriptor[combinedProperties.Count + extraProperties.Count];
            combinedProperties.CopyTo(props, 0);
            extraProperties.CopyTo(props, combinedProperties.Count);
            // false makes the new collection writable, so callers can still sort or edit it.
            combinedProperties = new PropertyDescriptorCollection(props, false);
            return combinedProperties;
        }
    }

    /// <summary>
    /// Descriptor for serializing extensible properties via the serializer
    /// </summary>
    internal class ExtensiblePropertyDescriptor : PropertyDescriptor
    {
        private object instance;

        /// <summary>
        /// Creates a new descriptor for an extensible property.
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public ExtensiblePropertyDescriptor(
            object instance,
            string name,
            object value)
            : base(name, null)
        {
            this.instance = instance;
        }

        public override AttributeCollection Attributes
        {
            get { return AttributeCollection.Empty; }
        }

        public override Type ComponentType
        {
            get { return this.instance.GetType(); }
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }

        public override Type PropertyType
        {
            // Values are exposed as strings for the serializer. Writes are converted back to the
            // declared type inside SetValueFromString.
            get { return typeof(string); }
        }

        public override bool CanResetValue(object component)
        {
            // Reset is not offered, because no per-property default is tracked at this level.
            return false;
        }

        /// <summary>
        /// The component argument is ignored. The value is read from the instance captured at
        /// construction, by name, and null is returned if the name is no longer present.
        /// </summary>
        public override object GetValue(object component)
        {
            IExtensiblePropertiesObject eip = (this.instance as IExtensiblePropertiesObject);
            foreach (ExtensiblePropertyInstance extensibleProperty in eip.GetExtensiblePropertyInstanceValues())
            {
                if (extensibleProperty.Name == this.Name)
                    return extensibleProperty.ValueAsString;
            }
            return null;
        }

        public override void ResetValue(object component)
        {
            // not supported
        }

        /// <summary>
        /// Writes go to the captured instance, and the component argument is passed through only as
        /// the interface's instance parameter, which Component ignores.
        /// </summary>
        public override void SetValue(object component, object value)
        {
            IExtensiblePropertiesObject eip = (this.instance as IExtensiblePropertiesObject);
            eip.SetValue(component, this.Name, value);
        }

        public override bool ShouldSerializeValue(object component)
        {
            // Always true, so every listed extensible property is written out even when it equals
            // a default.
            return true;
        }
    }
    #endregion
}
