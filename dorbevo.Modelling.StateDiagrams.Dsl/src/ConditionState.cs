namespace dorbevo.Modelling.StateDiagrams
{
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;

	/// <summary>
	/// Default implementation of ConditionState
	/// </summary>
	[global::System.ComponentModel.TypeDescriptionProvider(typeof(AdditionalPropertiesProvider))]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.StateDiagrams.ConditionState.DisplayName", typeof(StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.StateDiagrams.ConditionState.Description", typeof(StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(StateDiagramsDomainModel))]
	[global::System.CLSCompliant(true)]
	[DomainObjectId("dd475e1b-696d-4f77-a573-3f39fa3fd6c1")]

	public class ConditionState : FlowElement, IExtensiblePropertiesObject
	{
		#region Constructor, domain class Id

		/// <summary>
		/// ConditionState domain class Id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0xdd475e1b, 0x696d, 0x4f77, 0xa5, 0x73, 0x3f, 0x39, 0xfa, 0x3f, 0xd6, 0xc1);

		/// <summary>
		/// ConditionState constructor
		/// </summary>
		/// <param name="store">Store that owns this instance</param>
		/// <param name="propertyAssignments">Optional property assignment for newly initialized element</param>
		public ConditionState(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), propertyAssignments)
		{
		}

		/// <summary>
		/// ConditionState constructor
		/// </summary>
		/// <param name="partition">Partition that owns this instance</param>
		/// <param name="propertyAssignments">Optional property assignment for newly initialized element</param>
		public ConditionState(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#region Types accessibility

		private bool IsOfApplicableType(StereoType s)
		{
			return s.BaseModelElementType == GetType();
		}
		#endregion

		#region IExtensiblePropertiesObject Implementation

		/// <summary>
		/// Holds values only in memory, keyed by property name; a key is added only by
		/// SetValueFromString.
		/// </summary>
		private Dictionary<string, object> _extensibleProperties = new Dictionary<string, object>();

		/// <summary>
		/// GetValue on IExtensiblePropertiesObject.
		/// Don't use this method directly, use GetExtensiblePropertyValue instead.
		/// </summary>
		/// <param name="instance">instance</param>
		/// <param name="propname">propname</param>
		/// <param name="defaultvalue">defaultvalue</param>
		/// <returns>the value of property.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
		{
			// The caller's default is used instead of the diagram-declared one;
			// GetExtensiblePropertyValue looks up the declared default.
			return (_extensibleProperties.ContainsKey(propname) ? _extensibleProperties[propname] : defaultvalue);
		}

		/// <summary>
		/// SetValue on IExtensiblePropertiesObject.
		/// Don't use this method directly, use SetExtensiblePropertyValue instead.
		/// </summary>
		/// <param name="instance">instance</param>
		/// <param name="propname">propname</param>
		/// <param name="value">value</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		void IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
		{
			SetValueFromString(propname, value);
		}

		/// <summary>
		/// Gets the extensible property value.
		/// </summary>
		/// <param name="name">Name of the extensible property.</param>
		/// <returns>The value of the property.</returns>
		public object GetExtensiblePropertyValue(string name)
		{
			// A stored null takes precedence over the declared default, because only the key's
			// presence is checked.
			return (_extensibleProperties.ContainsKey(name) ? _extensibleProperties[name] : FindExtensiblePropertyDefaultValue(name));
		}

		/// <summary>
		/// Holds the searched name for the FirstOrDefault predicate; Owner is set but not read by
		/// Matches.
		/// </summary>
		private sealed class PropertyNameFilter
		{
			public ConditionState Owner;
			public string name;
			public bool Matches(ExtensibleProperty p)
			{
				return (p.PropertyName == name);
			}
		}

		/// <summary>
		/// Ensures the extensible property defined.
		/// Adds the extensible property on the first stereotype diagram found to fit the type.
		/// </summary>
		/// <param name="name">Name of the extensible property.</param>
		/// <param name="type">The property type.</param>
		/// <param name="defaultValue">The default value of this property.</param>
		/// <returns>true if property was created.</returns>
		public bool EnsureExtensiblePropertyDefined(string name, Type type, object defaultValue)
		{
			var filter = new PropertyNameFilter();
			filter.name = name;
			filter.Owner = this;
			// Only the first StateGraph in the store is used; this throws when the store holds
			// none, and other graphs are never searched.
			StateGraph diagram = Store.ElementDirectory.FindElements<StateGraph>()[0];
			// Matching is on the exact runtime type, so a subclass of ConditionState does not pick
			// up stereotypes declared for ConditionState. If no stereotype matches, one is added.
			StereoType stereoType = diagram.DefinedStereoTypes.FirstOrDefault(s => s.BaseModelElementType == GetType());
			if (stereoType == null)
			{
				stereoType = new StereoType { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = diagram };
				diagram.DefinedStereoTypesAsList.Add(stereoType);
			}
			ExtensibleProperty prop = stereoType.DefinedProperties.FirstOrDefault(filter.Matches);
			// Only the name is compared. An existing definition with a different type or default
			// is left as it is, and false is returned.
			if (prop == null)
			{
				stereoType.DefinedProperties.Add(new ExtensibleProperty
				{
					PropertyName = filter.name,
					PropertyType = type,
					DefaultValueAsObject = defaultValue
				});
				return true;
			}
			return false;
		}

		// Helper method to find extensible property default value
		private object FindExtensiblePropertyDefaultValue(string name)
		{
			foreach (StateGraph diagram in Store.ElementDirectory.FindElements<StateGraph>())
			{
				foreach (StereoType stereoType in diagram.DefinedStereoTypes)
				{
					if (GetType() == stereoType.BaseModelElementType)
					{
						foreach (ExtensibleProperty prop in stereoType.DefinedProperties)
						{
							if (prop.PropertyName == name)
							{
								return prop.DefaultValueAsObject;
							}
						}
					}
				}
			}
			// With no matching definition, a fresh object is returned each time, so two reads of
			// the same missing property never compare equal by reference.
			return new object();
		}

		// Methods for handling ExtensiblePropertyInstance
		List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		{
			List<ExtensiblePropertyInstance> instances = new List<ExtensiblePropertyInstance>();
			foreach (string key in _extensibleProperties.Keys)
			{
				ExtensiblePropertyInstance instance = new ExtensiblePropertyInstance();
				instance.Name = key;
				// Values are saved with ToString, so restoring them relies on Convert.ChangeType
				// parsing that text back into the declared type. A null value is saved as a null
				// string.
				instance.ValueAsString = _extensibleProperties[key] != null ? _extensibleProperties[key].ToString() : null;
				instances.Add(instance);
			}
			return instances;
		}

		void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(List<ExtensiblePropertyInstance> list)
		{
			// Each saved entry goes back through SetValue so it is converted to the type declared
			// now. An entry whose text no longer fits its declared type throws and stops the
			// restore partway through.
			foreach (ExtensiblePropertyInstance instance in list)
			{
				((IExtensiblePropertiesObject)this).SetValue(this, instance.Name, instance.ValueAsString);
			}
		}

		// Helper method to find extensible property type
		private Type FindExtensiblePropertyType(string name)
		{
			foreach (StateGraph diagram in Store.ElementDirectory.FindElements<StateGraph>())
			{
				foreach (StereoType stereoType in diagram.DefinedStereoTypes)
				{
					if (GetType() == stereoType.BaseModelElementType)
					{
						foreach (ExtensibleProperty prop in stereoType.DefinedProperties)
						{
							if (prop.PropertyName == name)
							{
								return prop.PropertyType;
							}
						}
					}
				}
			}
			return typeof(object);
		}

		private void SetValueFromString(string propname, object value)
		{
			// An undeclared name resolves to typeof(object), so the value is stored without
			// conversion. The null check below never fires because the lookup never returns null.
			Type type = FindExtensiblePropertyType(propname);
			if (null == value)
			{
				// Null is stored as an explicit entry rather than removing the key, so later reads
				// return null instead of the default.
				_extensibleProperties[propname] = null;
				return;
			}
			if (type != null)
			{
				// Convert.ChangeType is called for every non-null value, including already-typed
				// ones. A string that does not parse as the declared type throws, and the stored
				// value is left unchanged.
				_extensibleProperties[propname] = Convert.ChangeType(value, type);
			}
		}
		#endregion
	}
}
