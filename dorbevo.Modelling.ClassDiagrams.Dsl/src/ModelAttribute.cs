/*
 * Defines a diagram element for a class attribute that lives in a modelling store. Type,
 * InitialValue and Multiplicity are kept in private fields. Their setters pass each write to a
 * singleton value handler, which compares the old and new strings and calls ValueChanging and
 * ValueChanged around the field write. NameAndType has no field of its own: it is built from Name
 * and Type and parsed back into them. Two validation methods check the name and type. A
 * per-instance dictionary holds extra property values, whose types and defaults are looked up in
 * the stereotypes of the first ModelRoot in the store.
 */
namespace dorbevo.Modelling.ClassDiagrams
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using Microsoft.VisualStudio.Modeling.Validation;
	using DslModeling = global::Microsoft.VisualStudio.Modeling;
	
	/// <summary>
	/// DomainClass ModelAttribute
	/// </summary>
	[CLSCompliant(true)]
	[DescriptionResource("dorbevo.Modelling.ClassDiagrams.ModelAttribute.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ModelAttribute.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DomainObjectId("641390c0-0651-4649-8fac-225799880b9c")]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel))]
	[TypeDescriptionProvider(typeof(global::dorbevo.Modelling.ClassDiagrams.AdditionalPropertiesProvider))]
	[ValidationState(ValidationState.Enabled)]
	public class ModelAttribute : ClassModelElement, IExtensiblePropertiesObject
	{
		#region Constructor
	
		/// <summary>
		/// ModelAttribute Constructor. Programmers should call the factory method
		/// for this class and not call the constructor directly.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and values.</param>
		/// <seealso cref="DomainClassInfo.CreateInstance(ModelElement, PropertyAssignment[])"/>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "propertyAssignments")]
		public ModelAttribute(Store store, params PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartitionForClass(ModelAttribute.DomainClassId) : null, propertyAssignments)
		{
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="partition">Partition where new element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public ModelAttribute(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Domain Properties
	
		#region Type domain property code
		
		/// <summary>
		/// Gets or Sets the value of domain property 'Type'.
		/// </summary>
		[DefaultValue("")]
		[DescriptionResource("dorbevo.Modelling.ClassDiagrams.ModelAttribute/Type.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ModelAttribute/Type.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[DslModeling::DomainObjectId("62362586-dc1a-43e6-86d7-4e2e5df84f3e")]
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		public string Type
		{
			[DebuggerStepThrough]
			get
			{
				// Reads the field directly, so a read calls no handler and raises no event.
				return this.typePropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				// Goes through the handler rather than assigning the field, so the ValueChanging
				// and ValueChanged calls in the handler's SetValue run for every effective change.
				TypePropertyHandler.Instance.SetValue(this, value);
			}
		}
		// Storage for the underlying property value
		[SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible")]
	    private
		string typePropertyStorage = string.Empty;
	
		#region TypePropertyHandler class
		
		/// <summary>
		/// DomainProperty Value Handler for ClassDiagramsDomainModel.ModelAttribute.Type.
		/// </summary>
		internal sealed class TypePropertyHandler : DomainPropertyValueHandler<ModelAttribute, string>
		{
			/// <summary>
			/// TypePropertyHandler Singleton
			/// </summary>
			public static readonly TypePropertyHandler Instance = new TypePropertyHandler();
			
			/// <summary>
			/// Private constructor for TypePropertyHandler Singleton
			/// </summary>
			private TypePropertyHandler()
			{
			}
			
			/// <summary>
			/// Ties this handler to the Type property's Guid, which is declared with the other
			/// static ids near the end of the class.
			/// </summary>
			public sealed override Guid DomainPropertyId
			{
				[System.Diagnostics.DebuggerStepThrough]
				get
				{
					return ModelAttribute.TypeDomainPropertyId;
				}
			}
	
	        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
			public sealed override string GetValue(ModelAttribute element)
			{
				// The cast to object makes this a plain reference test, so no overloaded equality
				// operator takes part.
				if ((object)element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.typePropertyStorage;
			}
			
			[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
			public sealed override void SetValue(ModelAttribute element, string newValue)
			{
				if ((object)element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				// String != compares by value, so writing the current value is a no-op with no
				// events. For example, with Type "int", setting "int" again does nothing, while
				// setting "long" raises ValueChanging, writes the field, then raises ValueChanged.
				string oldValue = this.GetValue(element);
				if (oldValue != newValue)
				{
					// ValueChanging runs while the field still holds oldValue, and ValueChanged
					// runs after the write; swapping them would show listeners the wrong current
					// value.
					this.ValueChanging(element, oldValue, newValue);
					element.typePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		} // TypePropertyHandler
		#endregion
		#endregion
		
		#region InitialValue domain property code
		
		/// <summary>
		/// Gets or Sets the value of domain property 'InitialValue'.
		/// </summary>
		[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ModelAttribute/InitialValue.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.ClassDiagrams.ModelAttribute/InitialValue.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[DefaultValue("")]
		[DslModeling::DomainObjectId("bc3f1aa4-7151-40ec-8a11-d1341fd4ad78")]
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		public string InitialValue
		{
			[DebuggerStepThrough]
			get
			{
				// Like Type, the field starts as the empty string, matching the DefaultValue("")
				// attribute above.
				return this.initialValuePropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				// Writes go through the InitialValue handler, which follows the same
				// compare-then-notify sequence as the Type handler.
				InitialValuePropertyHandler.Instance.SetValue(this, value);
			}
		}
		// Storage for the underlying property value
		[SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible")]
	    private
		string initialValuePropertyStorage = string.Empty;
	
		#region InitialValuePropertyHandler class
		
		/// <summary>
		/// DomainProperty Value Handler for ClassDiagramsDomainModel.ModelAttribute.InitialValue.
		/// </summary>
		internal sealed class InitialValuePropertyHandler : DomainPropertyValueHandler<ModelAttribute, string>
		{
			/// <summary>
			/// InitialValuePropertyHandler Singleton
			/// </summary>
			public static readonly InitialValuePropertyHandler Instance = new InitialValuePropertyHandler();
			
			/// <summary>
			/// Private constructor for InitialValuePropertyHandler Singleton
			/// </summary>
			private InitialValuePropertyHandler()
			{
			}
			
			public sealed override Guid DomainPropertyId
			{
				[System.Diagnostics.DebuggerStepThrough]
				get
				{
					// Binds this handler to the InitialValue property Guid.
					return ModelAttribute.InitialValueDomainPropertyId;
				}
			}
	
	        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
			public sealed override string GetValue(ModelAttribute element)
			{
				if ((object)element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.initialValuePropertyStorage;
			}
			
			[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
			public sealed override void SetValue(ModelAttribute element, string newValue)
			{
				if ((object)element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				// An unchanged value ends the call here without any notification.
				string oldValue = this.GetValue(element);
				if (oldValue != newValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					// The field is written only between the two notifications.
					element.initialValuePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		} // InitialValuePropertyHandler
		#endregion
		#endregion
		
		#region Multiplicity domain property code
		
		/// <summary>
		/// Gets or Sets the value of domain property 'Multiplicity'.
		/// </summary>
		[DefaultValue("1")]
		[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ModelAttribute/Multiplicity.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.ClassDiagrams.ModelAttribute/Multiplicity.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[DslModeling::DomainObjectId("9f4214f8-7644-46e7-9e1e-01a51ec5544a")]
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		public string Multiplicity
		{
			[DebuggerStepThrough]
			get
			{
				// Unlike the other two stored properties, this field starts from a resource string
				// rather than from the empty string.
				return this.multiplicityPropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				// Routed through the Multiplicity handler so that changes are reported.
				MultiplicityPropertyHandler.Instance.SetValue(this, value);
			}
		}
		// Storage for the underlying property value
		[SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible")]
	    private
		string multiplicityPropertyStorage = Resources.MultiplicityPropertyStorageDefaultValue;
	
		#region MultiplicityPropertyHandler class
		
		/// <summary>
		/// DomainProperty Value Handler for ClassDiagramsDomainModel.ModelAttribute.Multiplicity.
		/// </summary>
		internal sealed class MultiplicityPropertyHandler : DomainPropertyValueHandler<ModelAttribute, string>
		{
			/// <summary>
			/// MultiplicityPropertyHandler Singleton
			/// </summary>
			public static readonly MultiplicityPropertyHandler Instance = new MultiplicityPropertyHandler();
			
			/// <summary>
			/// Private constructor for MultiplicityPropertyHandler Singleton
			/// </summary>
			private MultiplicityPropertyHandler()
			{
			}
			
			public sealed override Guid DomainPropertyId
			{
				[System.Diagnostics.DebuggerStepThrough]
				get
				{
					// Binds this handler to the Multiplicity property Guid.
					return ModelAttribute.MultiplicityDomainPropertyId;
				}
			}
	
	        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
			public sealed override string GetValue(ModelAttribute element)
			{
				if ((object)element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.multiplicityPropertyStorage;
			}
			
			[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
			public sealed override void SetValue(ModelAttribute element, string newValue)
			{
				if ((object)element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				// The value is compared as a string; no parsing or range check is made on it here.
				string oldValue = this.GetValue(element);
				if (oldValue != newValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					// Any string is accepted and stored as given.
					element.multiplicityPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		} // MultiplicityPropertyHandler
		#endregion
		#endregion
	
		#region NameAndType domain property code
		
		/// <summary>
		/// Gets or Sets the value of domain property 'NameAndType'.
		/// </summary>
		[DomainObjectId("3fdd269f-7394-48b1-8d52-94d4b48a0754")]
		[DomainPropertyAttribute(Kind=DomainPropertyKind.CustomStorage)]
		[Browsable(false)]
		[DescriptionResource("dorbevo.Modelling.ClassDiagrams.ModelAttribute/NameAndType.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ModelAttribute/NameAndType.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public string NameAndType
		{
			[DebuggerStepThrough]
			get
			{
				// The getter also goes through the handler, because this property has no field;
				// the value is rebuilt from Name and Type on every read.
				return NameAndTypePropertyHandler.Instance.GetValue(this);
			}
			[DebuggerStepThrough]
			set
			{
				// Setting this property changes Name and Type through their own setters, which is
				// how the change reaches storage.
				NameAndTypePropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// Returns the trimmed name and type of the attribute, joined by a separator.
		/// </summary>
		public string GetNameAndTypeValue()
		{
			// Trims both parts and joins them with ':'. For example, Name " count " and Type "
			// int" give "count:int", and an empty Type gives "count:".
			return this.Name.Trim() + ":" + this.Type.Trim();
		}
		
		/// <summary>
		/// Splits the given text at ':' into the attribute's name and type.
		/// </summary>
		/// <param name="newValue">Text of the form name:type.</param>
		public void SetNameAndTypeValue(string newValue)
		{
			// Split on ':' returns at least one element for any string. "a:b:c" gives three parts,
			// so Name becomes "a", Type becomes "b" and "c" is dropped.
			string[] parts = newValue.Split(new char[] { ':' });
			if (parts.Length > 0)
			{
				// Each assignment goes through the Name or Type setter, so each part raises its
				// own change notifications.
				this.Name = parts[0].Trim();
			}
			// Text without ':' sets only Name and leaves Type as it was. For example, "total"
			// renames the attribute and keeps its type.
			if (parts.Length > 1)
			{
				this.Type = parts[1].Trim();
			}
		}
		
		#region NameAndTypePropertyHandler class
		
		/// <summary>
		/// DomainProperty Value Handler for ClassDiagramsDomainModel.ModelAttribute.NameAndType.
		/// </summary>
		internal sealed class NameAndTypePropertyHandler : DomainPropertyValueHandler<ModelAttribute, string>
		{
			/// <summary>
			/// NameAndTypePropertyHandler Singleton
			/// </summary>
			public static readonly NameAndTypePropertyHandler Instance = new NameAndTypePropertyHandler();
			
			/// <summary>
			/// Private constructor for NameAndTypePropertyHandler Singleton
			/// </summary>
			private NameAndTypePropertyHandler()
			{
			}
			
			public sealed override Guid DomainPropertyId
			{
				[System.Diagnostics.DebuggerStepThrough]
				get
				{
					// Binds this handler to the NameAndType property Guid.
					return ModelAttribute.NameAndTypeDomainPropertyId;
				}
			}
	
	        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
			public sealed override string GetValue(ModelAttribute element)
			{
				if ((object)element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				// Returns the computed text, since there is no field to read.
				return element.GetNameAndTypeValue();
			}
			
			[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
			public sealed override void SetValue(ModelAttribute element, string newValue)
			{
				if ((object)element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				// oldValue is the formatted text, so input that differs only in spacing still
				// passes the check. For example, "x : int" against the current "x:int" goes ahead
				// and raises events even though Name and Type end up the same.
				string oldValue = this.GetValue(element);
				if (oldValue != newValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					// Parsing trims each part, so the stored state may differ from newValue.
					element.SetNameAndTypeValue(newValue);
					// Reports the recomputed value rather than newValue, so listeners see the
					// normalized text. For example, " x : int " is reported as "x:int".
					this.ValueChanged(element, oldValue, this.GetValue(element));
				}
			}
		} // NameAndTypePropertyHandler
		#endregion
		#endregion
		#endregion
		#region Domain Roles
		
		#region ModelClass domain role code
		
		/// <summary>
		/// This method returns the ModelClass to which this ModelAttribute is attached via the 
		/// ClassHasAttributes link.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		public virtual ModelClass ModelClass
		{
			[DebuggerStepThrough]
			get
			{
				// Follows the ClassHasAttributes link from this element's attribute role. The as
				// cast yields null when the linked element is not a ModelClass.
				return DomainRoleInfo.GetLinkedElement(this, ClassHasAttributes.AttributeDomainRoleId) as ModelClass;
			}
			[DebuggerStepThrough]
			set
			{
				// Attaches this attribute to the given class through the ClassHasAttributes link,
				// using the same attribute role.
				DomainRoleInfo.SetLinkedElement(this, ClassHasAttributes.AttributeDomainRoleId, value);
			}
		}
		#endregion
		#endregion
	
		#region Validation Methods
		
		/// <summary>
		/// Check that the attribute's type is defined
		/// </summary>
		/// <param name="context">Validation context</param>
		[ValidationMethod(ValidationCategories.Save | ValidationCategories.Open | ValidationCategories.Menu)]
		private void ValidateAttributeTypeDefined(ValidationContext context)
		{
			// Trimming first means a type made only of spaces counts as missing. This case is
			// logged as a warning, not an error.
			if (string.IsNullOrEmpty(this.Type.Trim()))
			{
				// Reads ModelClass.Name, so the check relies on the attribute being attached to a
				// class.
				object[] args = new object[] { this.ModelClass.Name, this.Name };
				string message = string.Format(System.Globalization.CultureInfo.CurrentUICulture, global::dorbevo.Modelling.ClassDiagrams.Validation.Resource.MissingAttributeTypeWarning, args);
				// Passing both the attribute and its class ties the message to both elements.
				context.LogWarning(message, "MissingAttributeTypeWarning", new ModelElement[] { this, this.ModelClass });
			}
		}
		
		/// <summary>
		/// Check that the attribute's name is non-empty
		/// </summary>
		/// <param name="context">Validation context</param>
		[ValidationMethod(ValidationCategories.Save | ValidationCategories.Open | ValidationCategories.Menu)]
		private void ValidateAttributeNameNonEmpty(ValidationContext context)
		{
			// An empty or whitespace-only name is logged as an error, which is more severe than
			// the missing-type warning.
			if (string.IsNullOrEmpty(this.Name.Trim()))
			{
				object[] args = new object[] { this.ModelClass.Name };
				string message = string.Format(System.Globalization.CultureInfo.CurrentUICulture, global::dorbevo.Modelling.ClassDiagrams.Validation.Resource.EmptyAttributeNameError, args);
				// The message is formatted with the class name only, since the attribute has no
				// usable name to show.
				context.LogError(message, "EmptyAttributeNameError", new ModelElement[] { this, this.ModelClass });
			}
		}
		#endregion
	
		#region IElementDirective helper methods
	
		/// <summary>
		/// Takes the first ModelRoot found in the store, so the store must hold one. It then scans
		/// that root's stereotypes for those whose BaseModelElementType equals this exact runtime
		/// type. A subclass of this class would not match a stereotype made for this class.
		/// </summary>
		private object FindExtensiblePropertyDefaultValue(string name)
		{
			ModelRoot modelRoot = this.Store.ElementDirectory.FindElements<ModelRoot>()[0];
			foreach (StereoType stereoType in modelRoot.DefinedStereoTypes)
			{
				if (this.GetType() == stereoType.BaseModelElementType)
				{
					foreach (ExtensibleProperty p in stereoType.DefinedProperties)
					{
						if (p.PropertyName == name)
						{
							// Returns the default of the first property with a matching name,
							// across the matching stereotypes in order.
							return p.DefaultValueAsObject;
						}
					}
				}
			}
			// When nothing matches, a new plain object is returned instead of null.
			return new object();
		}
	
		/// <summary>
		/// Same search as for the default value, but yields the declared type of the property.
		/// </summary>
		private Type FindExtensiblePropertyType(string name)
		{
			foreach (StereoType stereoType in this.Store.ElementDirectory.FindElements<ModelRoot>()[0].DefinedStereoTypes)
			{
				if (this.GetType() == stereoType.BaseModelElementType)
				{
					foreach (ExtensibleProperty p in stereoType.DefinedProperties)
					{
						if (p.PropertyName == name)
						{
							return p.PropertyType;
						}
					}
				}
			}
			// An undeclared property falls back to object as its type.
			return typeof(object);
		}
	
		/// <summary>
		/// Holds only the values set on this instance, keyed by property name. A missing key means
		/// the caller's or the stereotype's default applies. The dictionary is a plain field, not a
		/// domain property, so writes to it do not pass through the store's value handlers.
		/// </summary>
		private Dictionary<String, Object> _extensibleProperties = new Dictionary<String, Object>();
	
		object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
		{
			// The instance argument is not used. A missing key returns the caller-supplied
			// default, not the stereotype default.
			return this._extensibleProperties.ContainsKey(propname) ? this._extensibleProperties[propname] : defaultvalue;
		}
	
		void IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
		{
			// The value is converted to the declared property type before it is stored.
			this.SetValueFromString(propname, value);
		}
	
		public object GetExtensiblePropertyValue(string name)
		{
			// A missing key falls back to the stereotype default, or to a new object when the
			// property is not declared at all.
			return this._extensibleProperties.ContainsKey(name) ? this._extensibleProperties[name] : FindExtensiblePropertyDefaultValue(name);
		}
	
		/// <summary>
		/// Returns true when the property definition was added and false when a property of that
		/// name already existed. An existing definition keeps its own type and default, even if the
		/// arguments differ.
		/// </summary>
		public bool EnsureExtensiblePropertyDefined(string name, Type type, object defaultValue)
		{
			// Check whether this property is defined in the stereotype
			// If not, then create it on the same.
			ModelRoot modelRoot = this.Store.ElementDirectory.FindElements<ModelRoot>()[0];
			// If no stereotype targets this exact type, one is added for it.
			StereoType stereoType = modelRoot.DefinedStereoTypes.FirstOrDefault(new Func<StereoType, bool>(s => s.BaseModelElementType == GetType()));
			// The stereotype match is by exact runtime type, the same rule the lookup helpers use.
			if (stereoType == null)
			{
				// The new stereotype is named after the runtime type and owned by the model root,
				// so later lookups by this type will find it.
				stereoType = new StereoType { BaseModelElementType = GetType(), StereoTypeName = GetType().Name, ModelElement = modelRoot };
				modelRoot.DefinedStereoTypesAsList.Add(stereoType);
			}
			ExtensibleProperty extensibleProperty = stereoType.DefinedProperties.FirstOrDefault(new Func<ExtensibleProperty, bool>(p => p.PropertyName == name));
			// Property names are matched with ordinal string equality.
			if (extensibleProperty == null)
			{
				stereoType.DefinedProperties.Add(
					new ExtensibleProperty
					{
						PropertyName = name,
						PropertyType = type,
						DefaultValueAsObject = defaultValue
					});
				// true signals that a new definition was created.
				return true;
			}
			// false signals that nothing was added.
			return false;
		}
	
		List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		{
			// Lists only the values stored on this instance, so properties still at their default
			// do not appear.
			List<ExtensiblePropertyInstance> list = new List<ExtensiblePropertyInstance>();
			foreach (string name in _extensibleProperties.Keys)
			{
				var property_instance = new ExtensiblePropertyInstance();
				property_instance.Name = name;
				// Values are turned into text with ToString, and a stored null stays null.
				property_instance.ValueAsString = _extensibleProperties[name] != null ? _extensibleProperties[name].ToString() : null;
				list.Add(property_instance);
			}
			return list;
		}
	
		void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(List<ExtensiblePropertyInstance> list)
		{
			// Each entry goes through the interface SetValue and so through the type conversion.
			// For example, an int property saved as "5" is read back as the int 5.
			foreach (var property_instance in list)
			{
				((IExtensiblePropertiesObject)this).SetValue(this, property_instance.Name, property_instance.ValueAsString);
			}
		}
	
		private void SetValueFromString(string propname, object value)
		{
			// The type comes from the stereotype definitions on each call, not from a cache.
			Type type = FindExtensiblePropertyType(propname);
			if (value != null)
			{
				if (type != null)
				{
					// Convert.ChangeType throws if the text cannot be converted, leaving the
					// dictionary unchanged. For example, "abc" for an int property throws
					// FormatException.
					_extensibleProperties[propname] = Convert.ChangeType(value, type);
				}
			}
			else
			{
				// A null value is stored under its key, so later reads return null rather than a
				// default.
				_extensibleProperties[propname] = null;
			}
		}
	
		#endregion
		
		#region Static Domain Class Properties
		/// <summary>
		/// The Type domain property Id.
		/// </summary>
		public static readonly Guid TypeDomainPropertyId = new System.Guid(0x62362586U, 0xdc1a, 0x43e6, 0x86, 0xd7, 0x4e, 0x2e, 0x5d, 0xf8, 0x4f, 0x3e);
		/// <summary>
		/// The InitialValue domain property Id.
		/// </summary>
		public static readonly Guid InitialValueDomainPropertyId = new System.Guid(0xbc3f1aa4U, 0x7151, 0x40ec, 0x8a, 0x11, 0xd1, 0x34, 0x1f, 0xd4, 0xad, 0x78);
		/// <summary>
		/// The Multiplicity domain property Id.
		/// </summary>
		public static readonly Guid MultiplicityDomainPropertyId = new System.Guid(0x9f4214f8U, 0x7644, 0x46e7, 0x9e, 0x1e, 0x01, 0xa5, 0x1e, 0xc5, 0x54, 0x4a);
		/// <summary>
		/// The NameAndType domain property Id.
		/// </summary>
		public static readonly Guid NameAndTypeDomainPropertyId = new System.Guid(0x3fdd269fU, 0x7394, 0x48b1, 0x8d, 0x52, 0x94, 0xd4, 0xb4, 0x8a, 0x07, 0x54);
		#endregion
		
		#region Domain Class Id
		/// <summary>
		/// ModelAttribute domain class Id.
		/// </summary>
		public static readonly Guid DomainClassId = new System.Guid(0x641390c0U, 0x0651, 0x4649, 0x8f, 0xac, 0x22, 0x57, 0x99, 0x88, 0x0b, 0x9c);
		#endregion
	}
}
