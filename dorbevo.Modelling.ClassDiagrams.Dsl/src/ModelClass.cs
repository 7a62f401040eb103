using System.Linq;

namespace dorbevo.Modelling.ClassDiagrams
{
	#region ModelClass class

	/// <summary>
	/// DomainClass ModelClass.
	/// </summary>
	/// <remarks>
	/// Documentation is needed for this type.
	/// </remarks>
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("3cf8daa8-a454-4d97-a84e-931f0a55f132")]
	[global::Microsoft.VisualStudio.Modeling.Validation.ValidationState(global::Microsoft.VisualStudio.Modeling.Validation.ValidationState.Enabled)]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.ModelClass.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel))]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.ModelClass.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[System.CLSCompliant(true)]
	[global::System.ComponentModel.TypeDescriptionProviderAttribute(typeof(global::dorbevo.Modelling.ClassDiagrams.AdditionalPropertiesProvider))]
	public class ModelClass : global::dorbevo.Modelling.ClassDiagrams.ModelType, global::dorbevo.Modelling.ClassDiagrams.IExtensiblePropertiesObject
	{
		#region Extensible properties
		// Implementation of the IExtensiblePropertiesObject interface
		object global::dorbevo.Modelling.ClassDiagrams.IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
		{
			// The instance argument is ignored; the value always comes from this element's own
			// dictionary, falling back to the caller's default rather than the stereotype default.
			return this._extensibleProperties.ContainsKey(propname) ? this._extensibleProperties[propname] : defaultvalue;
		}
		void global::dorbevo.Modelling.ClassDiagrams.IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
		{
			// The instance argument is ignored here too; values are converted to the type declared
			// by the matching stereotype property before they are stored.
			SetValueFromString(propname, value);
		}

		// Now the specific methods for ModelClass ModelClass

		private global::System.Collections.Generic.Dictionary<string,object> _extensibleProperties = new global::System.Collections.Generic.Dictionary<string, object>();
		public object GetExtensiblePropertyValue(string name)
		{
			// Unlike the interface GetValue, a missing entry falls back to the default declared on
			// the stereotype for this element type, not to a caller-supplied value.
			return this._extensibleProperties.ContainsKey(name) ? this._extensibleProperties[name] : FindExtensiblePropertyDefaultValue(name);
		}

		/// <summary>
		/// Returns true only when a new property definition was added to the stereotype for this
		/// element's runtime type, and false when a property with the same name already exists; an
		/// existing definition keeps its type and default.
		/// </summary>
		public bool EnsureExtensiblePropertyDefined(string name, System.Type type, object defaultValue)
		{
			// Takes the first ModelRoot in the store, so the store is expected to hold at least
			// one; with none, indexing the result throws.
			ModelRoot root = Store.ElementDirectory.FindElements<ModelRoot>()[0];
			// The match is on the exact runtime type, so a stereotype declared for a base type is
			// not picked up by a derived element.
			StereoType stereotype = root.DefinedStereoTypes.FirstOrDefault(
				s => s.BaseModelElementType == this.GetType()
				);
			// If no stereotype matches this type, one is added for it.
			if (stereotype == null)
			{
				stereotype = new StereoType() { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = root };
				root.DefinedStereoTypesAsList.Add(stereotype);
			}
			ExtensibleProperty existing = stereotype.DefinedProperties.FirstOrDefault(
				p => p.PropertyName == name
				);
			if (existing != null) return false;
			stereotype.DefinedProperties.Add(
				new ExtensibleProperty()
				{
					PropertyName = name,
					PropertyType=type,
					DefaultValueAsObject = defaultValue
				});
			return true;
		}

		/// <summary>
		/// Searches every stereotype for this exact runtime type and returns the default of the
		/// first property whose name matches exactly.
		/// </summary>
		private object FindExtensiblePropertyDefaultValue(string name)
		{
			ModelRoot root = Store.ElementDirectory.FindElements<ModelRoot>()[0];
			foreach (StereoType stereotype in root.DefinedStereoTypes)
			{
				if (this.GetType() == stereotype.BaseModelElementType)
				{
					foreach (ExtensibleProperty prop in stereotype.DefinedProperties)
					{
						if (prop.PropertyName == name)
							return prop.DefaultValueAsObject;
					}
				}
			}
			// With no matching definition, a fresh object is returned, so the result is never null
			// on this path but never equals any other value either.
			return new object();
		}

		/// <summary>
		/// Snapshot of the stored values as strings for serialization; a null value stays null
		/// instead of becoming an empty string.
		/// </summary>
		System.Collections.Generic.List<ExtensiblePropertyInstance> global::dorbevo.Modelling.ClassDiagrams.IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		{
			System.Collections.Generic.List<ExtensiblePropertyInstance> result =
				new System.Collections.Generic.List<ExtensiblePropertyInstance>();
			foreach (string name in _extensibleProperties.Keys)
			{
				ExtensiblePropertyInstance instanceProperty = new ExtensiblePropertyInstance();
				instanceProperty.Name = name;
				// Each value is written with its ToString, so SetValueFromString must be able to
				// convert that text back to the declared type.
				instanceProperty.ValueAsString = _extensibleProperties[name] != null ? _extensibleProperties[name].ToString() : null;
				result.Add(instanceProperty);
			}
			return result;
		}
		/// <summary>
		/// Every entry goes through SetValue, so each string is converted to the declared property
		/// type; a string that cannot be converted throws and stops the loop, leaving earlier
		/// entries already applied.
		/// </summary>
		void global::dorbevo.Modelling.ClassDiagrams.IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(System.Collections.Generic.List<ExtensiblePropertyInstance> list)
		{
			foreach (ExtensiblePropertyInstance e in list)
			{
				((global::dorbevo.Modelling.ClassDiagrams.IExtensiblePropertiesObject)this).SetValue(this, e.Name, e.ValueAsString);
			}
		}
		/// <summary>
		/// Returns the declared type of the first matching property for this exact runtime type, or
		/// object when none matches, so undeclared names are stored unconverted.
		/// </summary>
		private System.Type FindExtensiblePropertyType(string name)
		{
			ModelRoot root = Store.ElementDirectory.FindElements<ModelRoot>()[0];
			foreach (StereoType stereotype in root.DefinedStereoTypes)
			{
				if (this.GetType() == stereotype.BaseModelElementType)
				{
					foreach (ExtensibleProperty prop in stereotype.DefinedProperties)
					{
						if (prop.PropertyName == name)
							return prop.PropertyType;
					}
				}
			}
			return typeof(object);
		}
		private void SetValueFromString(string propname, object value)
		{
			// The lookup never returns null, so the check below always passes and every non-null
			// value is converted.
			System.Type propertyType = FindExtensiblePropertyType(propname);
			if (value != null)
			{
				if (propertyType != null)
				{
					// Convert.ChangeType needs the value to be IConvertible or already of the
					// target type; for example the string "42" with a declared Int32 is stored as
					// the integer 42, while "abc" throws FormatException.
					_extensibleProperties[propname] = System.Convert.ChangeType(value, propertyType);
				}
			}
			else
			{
				// A null value is stored as an explicit null entry, so GetExtensiblePropertyValue
				// then returns null instead of the stereotype default.
				_extensibleProperties[propname] = null;
			}
		}
		#endregion

		#region Constants
		/// <summary>
		/// ModelClass domain class Id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0x3cf8daa8, 0xa454, 0x4d97, 0xa8, 0x4e, 0x93, 0x1f, 0x0a, 0x55, 0xf1, 0x32);
		#endregion

		/// <summary>
		/// Initializes a new instance of <see cref="ModelClass"/>.
		/// </summary>
		/// <param name="store">The <see cref="global::Microsoft.VisualStudio.Modeling.Store"/> in which the element will be created.</param>
		/// <param name="propertyAssignments">An optional array of attribute-based domain property assignments that is applied during construction.
		/// Note that constructor arguments override the corresponding property initializations specified by command line switch.</param>
		/// <remarks>
		/// Documentation is needed for this type.
		/// </remarks>
		public ModelClass(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null ? null : store.DefaultPartitionForClass(DomainClassId)), propertyAssignments)
		{
		}
		/// <summary>
		/// Initializes a new instance of <see cref="ModelClass"/>.</summary>
		/// <param name="partition">The <see cref="global::Microsoft.VisualStudio.Modeling.Partition"/> in which to create the element.</param>
		/// <param name="propertyAssignments">An optional array of attribute-based domain property assignments that is applied during construction.
		/// Note that constructor arguments override the corresponding property initializations specified by command line switch.</param>
		/// <remarks>
		/// Documentation is needed for this type.
		/// </remarks>
		public ModelClass(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#region Domain Properties

		#region KindDomainPropertyId

		/// <summary>
		/// DomainProperty Identifier for ModelClass.Kind.
		/// </summary>
		public static readonly global::System.Guid KindDomainPropertyId = new global::System.Guid(0x015d3e25, 0xa0fd, 0x498d, 0xbe, 0x39, 0xb7, 0xfd, 0x2c, 0x00, 0xe8, 0x5c);

		#endregion // KindDomainPropertyId
		#region Kind

		/// <summary>
		/// DomainProperty Kind Value handler.
		/// 
		/// </summary>
		internal sealed class KindPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dorbevo.Modelling.ClassDiagrams.ModelClass, string>
		{
			/// <summary>
			/// This Domain Property Value handler singleton instance.
			/// </summary>
			public static readonly KindPropertyHandler Instance = new KindPropertyHandler();
			[global::System.Diagnostics.DebuggerStepThroughAttribute()]
			private KindPropertyHandler()
				: base()
			{
			}
			
			/// <summary>
			/// This method returns the identifier of the property being handled.
			/// </summary>
			/// <value></value>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThroughAttribute()]
				get
				{
					return KindDomainPropertyId;
				}
			}
			
			/// <summary>
			/// This method gets the value of this property in the accessor.
			/// </summary>
			/// <param name="element">A dorbevo.Modelling.ClassDiagrams.ModelClass instance.</param>
			/// <returns>dorbevo.Modelling.ClassDiagrams.ModelClass instance.</returns>
			public sealed override string GetValue (global::dorbevo.Modelling.ClassDiagrams.ModelClass element)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.kindPropertyStorage;
			}
			
			/// <summary>
			/// This method sets the value of this property in the mutator.
			/// </summary>
			/// <param name="element">A dorbevo.Modelling.ClassDiagrams.ModelClass instance.</param>
			/// <param name="newValue">The new value to associate with this property</param>
			public sealed override void SetValue (global::dorbevo.Modelling.ClassDiagrams.ModelClass element, string newValue)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				// The handler compares against the stored value first, so assigning an unchanged
				// value raises no change events and records nothing in the transaction.
				string oldValue = GetValue(element);
				if (oldValue != newValue )
				{
					// ValueChanging must run before the field is written and ValueChanged after
					// it, so that listeners and undo see both the old and the new value.
					ValueChanging(element, oldValue, newValue);
					element.kindPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
		/// <summary>
		/// Starts as the empty string, matching the DefaultValueAttribute on Kind, so a new element
		/// counts as holding its default.
		/// </summary>
		private string kindPropertyStorage = ""; // Auto

		/// <summary>
		/// DomainProperty Kind
		/// 
		/// 
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.ModelClass/Kind.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("015d3e25-a0fd-498d-be39-b7fd2c00e85c")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.ModelClass/Kind.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public  string Kind
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.kindPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Writes go through the handler so the change is tracked by the store; writing the
				// field directly would skip events and undo.
				KindPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion // KindDomainPropertyId

		#region IsAbstractDomainPropertyId

		/// <summary>
		/// DomainProperty Identifier for ModelClass.IsAbstract.
		/// </summary>
		public static readonly global::System.Guid IsAbstractDomainPropertyId = new global::System.Guid(0xa365890f, 0x8b87, 0x441a, 0xa8, 0x67, 0x43, 0x16, 0x8f, 0x3b, 0xf6, 0x02);

		#endregion // IsAbstractDomainPropertyId
		#region IsAbstract

		/// <summary>
		/// DomainProperty IsAbstract Value handler.
		/// 
		/// </summary>
		internal sealed class IsAbstractPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dorbevo.Modelling.ClassDiagrams.ModelClass, global::dorbevo.Modelling.ClassDiagrams.InheritanceModifier>
		{
			/// <summary>
			/// This Domain Property Value handler singleton instance.
			/// </summary>
			public static readonly IsAbstractPropertyHandler Instance = new IsAbstractPropertyHandler();
			[global::System.Diagnostics.DebuggerStepThroughAttribute()]
			private IsAbstractPropertyHandler()
				: base()
			{
			}
			
			/// <summary>
			/// This method returns the identifier of the property being handled.
			/// </summary>
			/// <value></value>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThroughAttribute()]
				get
				{
					return IsAbstractDomainPropertyId;
				}
			}
			
			/// <summary>
			/// This method gets the value of this property in the accessor.
			/// </summary>
			/// <param name="element">A dorbevo.Modelling.ClassDiagrams.ModelClass instance.</param>
			/// <returns>dorbevo.Modelling.ClassDiagrams.ModelClass instance.</returns>
			public sealed override global::dorbevo.Modelling.ClassDiagrams.InheritanceModifier GetValue (global::dorbevo.Modelling.ClassDiagrams.ModelClass element)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.isAbstractPropertyStorage;
			}
			
			/// <summary>
			/// This method sets the value of this property in the mutator.
			/// </summary>
			/// <param name="element">A dorbevo.Modelling.ClassDiagrams.ModelClass instance.</param>
			/// <param name="newValue">The new value to associate with this property</param>
			public sealed override void SetValue (global::dorbevo.Modelling.ClassDiagrams.ModelClass element, global::dorbevo.Modelling.ClassDiagrams.InheritanceModifier newValue)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				global::dorbevo.Modelling.ClassDiagrams.InheritanceModifier oldValue = GetValue(element);
				if (oldValue != newValue )
				{
					ValueChanging(element, oldValue, newValue);
					element.isAbstractPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
		/// <summary>
		/// Matches the DefaultValueAttribute on IsAbstract, so a new element reports its default
		/// value.
		/// </summary>
		private InheritanceModifier isAbstractPropertyStorage = InheritanceModifier.None; // Auto
		/// <summary>
		/// DomainProperty IsAbstract
		/// 
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.ModelClass/IsAbstract.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValueAttribute(global::dorbevo.Modelling.ClassDiagrams.InheritanceModifier.None)]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.ModelClass/IsAbstract.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("a365890f-8b87-441a-a867-43168f3bf602")]
		public  global::dorbevo.Modelling.ClassDiagrams.InheritanceModifier IsAbstract
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.isAbstractPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				IsAbstractPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion // IsAbstractDomainPropertyId

		#endregion // Domain Properties

		#region Domain Relationships
		/// <summary>
		/// Gets the collection of Targets instances associated with this ModelClass instance using Association.
		/// </summary>
		/// <remarks>
		/// Documentation is needed for this member.
		/// </remarks>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelClass> Targets
		{
			[global::System.Diagnostics.DebuggerStepThroughAttribute()]
			get
			{
				// Targets are the classes at the other end of Association links where this class
				// plays the source role, so the source role id is passed here.
				return this.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelClass>, global::dorbevo.Modelling.ClassDiagrams.ModelClass>(global::dorbevo.Modelling.ClassDiagrams.Association.SourceDomainRoleId);
			}
		}
		/// <summary>
		/// Gets the collection of Sources instances associated with this ModelClass instance using Association.
		/// </summary>
		/// <remarks>
		/// Documentation is needed for this member.
		/// </remarks>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelClass> Sources
		{
			[global::System.Diagnostics.DebuggerStepThroughAttribute()]
			get
			{
				// Sources are reached through the target role id: this class is the target and the
				// collection lists the sources.
				return this.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelClass>, global::dorbevo.Modelling.ClassDiagrams.ModelClass>(global::dorbevo.Modelling.ClassDiagrams.Association.TargetDomainRoleId);
			}
		}
		/// <summary>
		/// Gets the collection of Attributes instances associated with this ModelClass instance using ClassHasAttributes.
		/// </summary>
		/// <remarks>
		/// Documentation is needed for this member.
		/// </remarks>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelAttribute> Attributes
		{
			[global::System.Diagnostics.DebuggerStepThroughAttribute()]
			get
			{
				return this.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelAttribute>, global::dorbevo.Modelling.ClassDiagrams.ModelAttribute>(global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes.ModelClassDomainRoleId);
			}
		}
		/// <summary>
		/// Gets the collection of Operations instances associated with this ModelClass instance using ClassHasOperations.
		/// </summary>
		/// <remarks>
		/// Documentation is needed for this member.
		/// </remarks>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ClassOperation> Operations
		{
			[global::System.Diagnostics.DebuggerStepThroughAttribute()]
			get
			{
				return this.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ClassOperation>, global::dorbevo.Modelling.ClassDiagrams.ClassOperation>(global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations.ModelClassDomainRoleId);
			}
		}
		/// <summary>
		/// Gets the collection of Subtacls instances associated with this ModelClass instance using Generalization.
		/// </summary>
		/// <remarks>
		/// Documentation is needed for this member.
		/// </remarks>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelClass> Subtacls
		{
			[global::System.Diagnostics.DebuggerStepThroughAttribute()]
			get
			{
				// The subclasses are read through the superclass role, where this element is the
				// superclass of each linked element.
				return this.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelClass>, global::dorbevo.Modelling.ClassDiagrams.ModelClass>(global::dorbevo.Modelling.ClassDiagrams.Generalization.SuperclassDomainRoleId);
			}
		}

		/// <summary>
		/// Gets or sets the Superclass instance associated with this ModelClass instance using Generalization.
		/// </summary>
		/// <remarks>
		/// Documentation is needed for this member.
		/// </remarks>
		public virtual global::dorbevo.Modelling.ClassDiagrams.ModelClass Superclass
		{
			[global::System.Diagnostics.DebuggerStepThroughAttribute()]
			get
			{
				// This class plays the subclass role in at most one Generalization link; with no
				// link the result is null.
				return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::dorbevo.Modelling.ClassDiagrams.Generalization.SubclassDomainRoleId) as global::dorbevo.Modelling.ClassDiagrams.ModelClass;
			}
			[global::System.Diagnostics.DebuggerStepThroughAttribute()]
			set
			{
				// Setting goes through the store, which replaces any existing Generalization link
				// for this class; assigning null removes it.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::dorbevo.Modelling.ClassDiagrams.Generalization.SubclassDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets the collection of MultipleAssociations instances associated with this ModelClass instance using MultipleAssociationRole.
		/// </summary>
		/// <remarks>
		/// Documentation is needed for this member.
		/// </remarks>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation> MultipleAssociations
		{
			[global::System.Diagnostics.DebuggerStepThroughAttribute()]
			get
			{
				return this.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation>, global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation>(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole.TypeDomainRoleId);
			}
		}

		/// <summary>
		/// Gets or sets the MultipleAssociation instance associated with this ModelClass instance using AssociationClassRelationship.
		/// </summary>
		/// <remarks>
		/// Documentation is needed for this member.
		/// </remarks>
		public virtual global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation MultipleAssociation
		{
			[global::System.Diagnostics.DebuggerStepThroughAttribute()]
			get
			{
				// Null when this class is not an association class of any MultipleAssociation.
				return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.AssociationClassDomainRoleId) as global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation;
			}
			[global::System.Diagnostics.DebuggerStepThroughAttribute()]
			set
			{
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.AssociationClassDomainRoleId, value);
			}
		}
		#endregion // Domain Relationships

		#region Merge overrides
		/// <summary>
		/// Determines whether the model element protoype can be created or merged.
		/// </summary>
		/// <param name="rootElement">The element that owns the prototype.</param>
		/// <param name="elementGroupPrototype">The prototype containing the element's store. Defines the element that will be merged (unless its merge directive prevents this).</param>
		/// <returns>True if the prototype can be created or merged, otherwise False.</returns>
		protected override bool CanMerge(global::Microsoft.VisualStudio.Modeling.ProtoElementBase rootElement, global::Microsoft.VisualStudio.Modeling.ElementGroupPrototype elementGroupPrototype)
		{
			// The prototype is required even when rootElement is null, so the null check happens
			// before anything else.
			if (elementGroupPrototype == null) throw new global::System.ArgumentNullException("elementGroupPrototype");
			if (rootElement != null)
			{
				// The domain class of the dropped root decides the outcome: operations and
				// attributes, including derived classes, are always accepted here, and anything
				// else is left to the base rules.
				global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainclass = this.Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
				if (domainclass.IsDerivedFrom(dorbevo.Modelling.ClassDiagrams.ClassOperation.DomainClassId))
				return true;
				if (domainclass.IsDerivedFrom(dorbevo.Modelling.ClassDiagrams.ModelAttribute.DomainClassId)) return true;
			}
			return base.CanMerge(rootElement, elementGroupPrototype);
		}

		/// <summary>
		/// PlugInSourceElement has been called on source, PlugInTargetElement has been called on this.
		/// PlugInSourceElement has been called on sourceElement, PlugInTargetElement has been called on this.
		/// </summary>
		/// <param name="sourceElement">Element that the plug-in relationships should be copied from.</param>
		/// <param name="elementGroup">Combined element group.</param>
		protected override void MergeRelate(global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement, global::Microsoft.VisualStudio.Modeling.ElementGroup elementGroup)
		{
			// Order matters: operations are tested first, then attributes, and each match returns
			// at once so the base merge never links the same element twice.
			if (sourceElement == null) throw new global::System.ArgumentNullException("sourceElement");
			dorbevo.Modelling.ClassDiagrams.ClassOperation classOperation = sourceElement as dorbevo.Modelling.ClassDiagrams.ClassOperation;
			if (classOperation != null)
			{
				this.Operations.Add(classOperation);
				return;
			}
			dorbevo.Modelling.ClassDiagrams.ModelAttribute modelAttribute = sourceElement as dorbevo.Modelling.ClassDiagrams.ModelAttribute;
			if (modelAttribute != null)
			{
				this.Attributes.Add(modelAttribute);
				return;
			}
			// Extension elements are skipped only when the top-level transaction context holds the
			// "Ours" key; otherwise they fall through to the base implementation.
			if (sourceElement is Microsoft.VisualStudio.Modeling.ExtensionElement && sourceElement.Store.TransactionManager.CurrentTransaction.TopLevelTransaction.Context.ContextInfo.ContainsKey("Ours") == true)
				return;
			// In all other cases, apply base implementation.
			base.MergeRelate(sourceElement, elementGroup);
		}

		/// <summary>
		/// PlugOutSourceElement has been called on source, PlugOutTargetElement has been called on this.
		/// PlugOutSourceElement has been called on sourceElement, PlugOutTargetElement has been called on this.
		/// </summary>
		/// <param name="sourceElement">Element that the plug-in relationships are copied from.</param>
		protected override void MergeDisconnect(global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement)
		{
			// Mirrors MergeRelate: only the ClassHasOperations or ClassHasAttributes links between
			// this class and the element are removed, not the element itself.
			if (sourceElement == null) throw new global::System.ArgumentNullException("sourceElement");
			dorbevo.Modelling.ClassDiagrams.ClassOperation classOperation = sourceElement as dorbevo.Modelling.ClassDiagrams.ClassOperation;
			if (classOperation != null)
			{
				foreach (dorbevo.Modelling.ClassDiagrams.ClassHasOperations link in dorbevo.Modelling.ClassDiagrams.ClassHasOperations.GetLinks(this, classOperation))
				{
					// Deleting with both role ids keeps either end from being removed along with
					// the link.
					link.Delete(dorbevo.Modelling.ClassDiagrams.ClassHasOperations.ModelClassDomainRoleId, dorbevo.Modelling.ClassDiagrams.ClassHasOperations.OperationDomainRoleId);
				}
				return;
			}
			dorbevo.Modelling.ClassDiagrams.ModelAttribute modelAttribute = sourceElement as dorbevo.Modelling.ClassDiagrams.ModelAttribute;
			if (modelAttribute != null)
			{
				foreach (dorbevo.Modelling.ClassDiagrams.ClassHasAttributes link in dorbevo.Modelling.ClassDiagrams.ClassHasAttributes.GetLinks(this, modelAttribute))
				{
					link.Delete(dorbevo.Modelling.ClassDiagrams.ClassHasAttributes.ModelClassDomainRoleId, dorbevo.Modelling.ClassDiagrams.ClassHasAttributes.AttributeDomainRoleId);
				}
				return;
			}
			// In all other cases, apply base implementation.
			base.MergeDisconnect(sourceElement);
		}

		#endregion

		#region ValidationMethods

		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save)]
		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu)]
		private void ValidateAttributeUniqueName(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{
			// Keeps the first attribute seen for each name, so each later duplicate gets its own
			// error; three attributes named "x" give two errors. Names are compared exactly,
			// including case.
			System.Collections.Generic.Dictionary<string, ModelAttribute> uniqueAttributes = new System.Collections.Generic.Dictionary<string, ModelAttribute>();
			foreach (ModelAttribute attribute in this.Attributes)
			{
				ModelAttribute existing = null;
				// A null attribute name would make TryGetValue throw ArgumentNullException.
				if (uniqueAttributes.TryGetValue(attribute.Name, out existing))
				{
					string message = string.Format((System.IFormatProvider)System.Globalization.CultureInfo.CurrentUICulture, global::dorbevo.Modelling.ClassDiagrams.Validation.Resource.DuplicateAttributeError, this.Name, attribute.Name);
					context.LogError(message, "DSLAttributeHasNonUniqueName", this, attribute);
				}
				else
				{
					uniqueAttributes[attribute.Name] = attribute;
				}
			}
		}

		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu)]
		private void ValidateAttributeAndOperationHasUniqueName(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{
			// Every operation is compared with every attribute, so an operation whose name matches
			// two attributes is reported twice.
			foreach (ClassOperation operation in this.Operations)
			{
				foreach (ModelAttribute attribute in this.Attributes)
				{
					// Compares with the invariant culture and is case-sensitive, so "Name" and
					// "name" do not clash.
					if (System.StringComparer.InvariantCulture.Compare(operation.Name, attribute.Name) == 0)
					{
						string message = string.Format((System.IFormatProvider)System.Globalization.CultureInfo.CurrentUICulture, global::dorbevo.Modelling.ClassDiagrams.Validation.Resource.OperationAndAttributeHaveSameNameError, this.Name, operation.Name);
						context.LogError(message, "DSLAttributeOperationHasNonUniqueName", this, operation);
					}
				}
			}
		}
		#endregion
	}
	#endregion // ModelClass class

}
