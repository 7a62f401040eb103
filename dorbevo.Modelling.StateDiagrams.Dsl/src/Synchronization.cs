namespace dorbevo.Modelling.StateDiagrams
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Linq;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Validation;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	/// <summary>
	/// DomainClass Synchronization.
	/// </summary>
	#region DomainClass Attributes
	[TypeDescriptionProvider(typeof(AdditionalPropertiesProvider))]
	[DomainModelOwner(typeof(StateDiagramsDomainModel))]
	[global::System.CLSCompliant(true)]
	[DomainObjectId("b7cd44b3-b6fa-4f13-aad7-661dac9fdea4")]
	[DisplayNameResource("dorbevo.Modelling.StateDiagrams.Synchronization.DisplayName", typeof(StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.StateDiagrams.Synchronization.Description", typeof(StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	#endregion
	public class Synchronization : FlowElement, IExtensiblePropertiesObject
	{
		#region Implement IExtensiblePropertiesObject
		private Dictionary<string, object> _extensibleProperties = new Dictionary<string, object>();

		/// <summary>
		/// The instance argument is ignored; values always come from this element, and a name that
		/// was never set yields the caller's default.
		/// </summary>
		object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
		{
			return _extensibleProperties.ContainsKey(propname) ? _extensibleProperties[propname] : defaultvalue;
		}

		void IExtensiblePropertiesObject.SetValue(object instance, string propname,	object value)
		{
			SetValueFromString(propname, value);
		}

		public object GetExtensiblePropertyValue(string name)
		{
			// A stored value, including a stored null, takes precedence; the declared default is
			// looked up only for names never set.
			return _extensibleProperties.ContainsKey(name) ? _extensibleProperties[name] : this.FindExtensiblePropertyDefaultValue(name);
		}

		/// <summary>
		/// Returns true only when a new declaration was added, and false if the name was already
		/// declared, in which case the existing type and default are kept.
		/// </summary>
		public bool EnsureExtensiblePropertyDefined(string name, Type type, object defaultValue)
		{
			// Assumes the store holds at least one StateGraph and uses the first one. With none,
			// indexing throws.
			StateGraph graph = Store.ElementDirectory.FindElements<StateGraph>()[0];
			// Only a stereotype whose base type exactly matches this runtime type is used; a
			// stereotype declared for a base class does not apply. If none matches, one is added.
			StereoType stereo = graph.DefinedStereoTypes.FirstOrDefault(s => s.BaseModelElementType == GetType());
			if (stereo == null)
			{
				stereo = new StereoType { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = graph };
				graph.DefinedStereoTypesAsList.Add(stereo);
			}
			if(stereo.DefinedProperties.FirstOrDefault(p => p.PropertyName == name) == null)
			{
				stereo.DefinedProperties.Add(new ExtensibleProperty()
				{
					PropertyName = name,
					PropertyType = type,
					DefaultValueAsObject = defaultValue
				});
				return true;
			}
			return false;
		}

		private object FindExtensiblePropertyDefaultValue(string name)
		{
			StateGraph graph = Store.ElementDirectory.FindElements<StateGraph>()[0];
			foreach (StereoType s in graph.DefinedStereoTypes)
			{
				if(GetType() == s.BaseModelElementType)
				{
					foreach(ExtensibleProperty p in s.DefinedProperties)
					{
						if(p.PropertyName == name) 
							return p.DefaultValueAsObject;
					}
				}
			}
			
			// With no matching declaration, a fresh object is returned rather than null, so
			// callers never receive null from a missing default.
			return new object();
		}

		List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		{
			List<ExtensiblePropertyInstance> retval = new List<ExtensiblePropertyInstance>();
			foreach(string key in _extensibleProperties.Keys)
			{
				ExtensiblePropertyInstance epi = new ExtensiblePropertyInstance();
				epi.Name = key;
				// Values are saved through ToString. A null is saved as a null string and comes
				// back as null on restore, because a null value skips conversion.
				epi.ValueAsString = (_extensibleProperties[key] != null) ? _extensibleProperties[key].ToString() : null;
				retval.Add(epi);
			}
			return retval;
		}

		/// <summary>
		/// Restores each saved entry through SetValue, so each value is converted again against the
		/// current declarations. An entry for an undeclared name stays a string.
		/// </summary>
		void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(List<ExtensiblePropertyInstance> list)
		{
			foreach (ExtensiblePropertyInstance epi in list)
			{
				((IExtensiblePropertiesObject)this).SetValue(this, epi.Name, epi.ValueAsString);
			}
		}

		private Type FindExtensiblePropertyType(string name)
		{
			StateGraph graph = Store.ElementDirectory.FindElements<StateGraph>()[0];
			foreach (StereoType s in graph.DefinedStereoTypes)
			{
				if(GetType() == s.BaseModelElementType)
				{
					foreach(ExtensibleProperty p in s.DefinedProperties)
					{
						if(p.PropertyName == name) return p.PropertyType;
					}
				}
			}
			return typeof(object);
		}

		/// <summary>
		/// Converts the value to the declared property type before storing it, so values restored
		/// from their saved strings come back typed. A name with no declaration resolves to object,
		/// and the value is stored as given. Convert.ChangeType throws when the value cannot be
		/// converted, and the entry is then left unchanged.
		/// </summary>
		private void SetValueFromString(string propname, object value)
		{
			Type t = FindExtensiblePropertyType(propname);
			if(value == null) _extensibleProperties[propname] = null;
			else if(t != null) _extensibleProperties[propname] = ExtensibleProperty.ConvertValue(value, t);
		}
		#endregion

		/// <summary>
		/// The DomainClass id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0xb7cd44b3, 0xb6fa, 0x4f13, 0xaa, 0xd7, 0x66, 0x1d, 0xac, 0x9f, 0xde, 0xa4);

		/// <summary>
		/// There are two constructors which should be implemented in order to support serialization
		/// and copy/paste.
		/// 
		/// If a constructor with the signature (Partition, PropertyAssignment[]) is present, it  will be used 
		/// Otherwise, the constructor with the signature (Store, PropertyAssignment[]) is required.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and respective values for the created element.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public Synchronization(Store store, params PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, propertyAssignments)
		{
		}

		/// <summary>
		/// There are two constructors which should be implemented in order to support serialization
		/// and copy/paste.
		/// 
		/// If a constructor with the signature (Partition, PropertyAssignment[]) is present, it  will be used 
		/// Otherwise, the constructor with the signature (Store, PropertyAssignment[]) is required.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and respective values for the created element.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public Synchronization(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
	}
}
