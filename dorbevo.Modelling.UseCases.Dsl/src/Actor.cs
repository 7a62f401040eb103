using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using System.ComponentModel;
using System.Linq;
using System;


namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// An actor which itneracts with the system in certain use cases
	/// </summary>
	[CLSCompliant(true)]
	[DomainObjectId("d3dc84c2-e551-4b63-bd69-23edfbc58763")]
	[DisplayNameResource("dorbevo.Modelling.UseCases.Actor.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.UseCases.Actor.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel))]
	[TypeDescriptionProviderAttribute(typeof(AdditionalPropertiesProvider))]
	public class Actor : UseCaseElement, IExtensiblePropertiesObject
	{
		/// <summary>
		/// Hides UseCaseElement.DomainClassId. The Store constructor passes it to choose the
		/// partition, so it must match the DomainObjectId attribute.
		/// </summary>
		public static readonly new Guid DomainClassId = new Guid(0xd3dc84c2, 0xe551, 0x4b63, 0xbd, 0x69, 0x23, 0xed, 0xfb, 0xc5, 0x87, 0x63);

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="store">DSL Store</param>
		/// <param name="propertyAssignments">Property Assignments</param>
		public Actor(Store store, params PropertyAssignment[] propertyAssignments) :
			this(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, propertyAssignments)
		{
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="partition">DSL Partition</param>
		/// <param name="propertyAssignments">Property Assignments</param>
		public Actor(Partition partition, params PropertyAssignment[] propertyAssignments) :
			base(partition, propertyAssignments)
		{
		}
		#endregion

		#region IExtensiblePropertiesObject implementation

		/// <summary>
		/// Holds the values set on this instance only. Names with no entry fall back to the
		/// stereotype default.
		/// </summary>
		private Dictionary<string, object> _extensibleProperties = new Dictionary<string, object>();

		object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
		{
			Dictionary<string, object> properties = this._extensibleProperties;
			// This interface getter returns the caller's defaultvalue for names with no entry, not
			// the stereotype default.
			return properties.ContainsKey(propname) ? (object)properties[propname] : (object)defaultvalue;
		}

		void IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
		{
			// Routed through the conversion, so values set from the property grid are stored as
			// the type the stereotype defines.
			SetValueFromString(propname, value);
		}

		/// <summary>
		/// Gets the value of the specified extensible property of the element.
		/// </summary>
		/// <param name="name">Name of the extensible property.</param>
		/// <returns>Current value of the extensible property.</returns>
		public object GetExtensiblePropertyValue(string name)
		{
			// Names with no value set on this element are answered from the stereotype definition.
			if (this._extensibleProperties.ContainsKey(name))
				return this._extensibleProperties[name];
			else
				return this.FindExtensiblePropertyDefaultValue(name);
				
		}


		/// <summary>
		/// Ensures that the appropriate extensible property exists.
		/// </summary>
		/// <param name="name">The extensible property name.</param>
		/// <param name="type">The extensible property type.</param>
		/// <param name="defaultValue">The extensible property default value.</param>
		/// <returns>True if the extensible property has been created by this call, false if it existed already.</returns>
		public bool EnsureExtensiblePropertyDefined(string name, Type type, object defaultValue)
		{
			// Takes the first UseCaseModel in the store; the store must hold at least one, or
			// indexing the empty result throws.
			var modelroot = Store.ElementDirectory.FindElements<UseCaseModel>()[0];
			var stereotype = modelroot.DefinedStereoTypes.FirstOrDefault(s => s.BaseModelElementType == this.GetType());
			if (stereotype == null)
			{
				stereotype = new StereoType { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = modelroot };
				modelroot.DefinedStereoTypesAsList.Add(stereotype);
			}
			var property = stereotype.DefinedProperties.FirstOrDefault(p => p.PropertyName == name);
			if (property == null)
			{
				//property dont exist and we have to add it in the definitions.
				stereotype.DefinedProperties.Add(new ExtensibleProperty() { PropertyName = name, PropertyType = type, DefaultValueAsObject = defaultValue });
				// Adds a definition only. This element gets no entry in _extensibleProperties, so
				// its reads return the new default.
				return true;
			}
			return false;
		}

		/// <summary>
		/// Searches every stereotype whose base type is exactly this runtime type, and returns the
		/// first match by name.
		/// </summary>
		private Object FindExtensiblePropertyDefaultValue(String name)
		{
			UseCaseModel modelroot = Store.ElementDirectory.FindElements<UseCaseModel>()[0];
			foreach (StereoType stereotype in modelroot.DefinedStereoTypes)
			{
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
			// When no stereotype defines the name, a fresh object comes back rather than null, so
			// callers can tell "undefined" apart from a null default.
			return new object();
		}

		/// <summary>
		/// Returns the list of ExtensiblePropertyInstance, which describes instances of extensible properties.
		/// </summary>
		/// <returns>The list of extensible property instance values.</returns>
		List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		{
			List<ExtensiblePropertyInstance> ret = new List<ExtensiblePropertyInstance>();
			// Null values become a null ValueAsString, so the entry is kept but carries no text.
			foreach (string key in ((IDictionary<String, Object>)_extensibleProperties).Keys)
			{
				ExtensiblePropertyInstance values = new ExtensiblePropertyInstance();
				values.Name = key;
				values.ValueAsString = (_extensibleProperties[key] != null) ? _extensibleProperties[key].ToString() : null;
				ret.Add(values);
			}

			return ret;
		}

		/// <summary>
		/// Sets the instance values of the extensible properties of the element.
		/// </summary>
		/// <param name="list">The list of ExtensiblePropertyInstance, which describes instances of extensible properties.</param>
		void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(List<ExtensiblePropertyInstance> list)
		{

			// Each value goes through SetValue, so strings read back are converted to the defined
			// property type again.
			foreach (ExtensiblePropertyInstance property in list)
			{
				((IExtensiblePropertiesObject)this).SetValue(this, property.Name, property.ValueAsString);
			}
		}

        /// <summary>
        /// Falls back to typeof(Object) for undefined names, so conversion still runs instead of
        /// skipping.
        /// </summary>
        private Type FindExtensiblePropertyType(String name)
		{
			UseCaseModel modelroot = Store.ElementDirectory.FindElements<UseCaseModel>()[0];
			foreach (StereoType stereotype in modelroot.DefinedStereoTypes)
			{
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
			return typeof(Object);
		}

		private void SetValueFromString(string propname, object value)
		{
			//value maybe cast to the correct representation here
			Type type = this.FindExtensiblePropertyType(propname);
			// Null is stored as null with no conversion attempt, because Convert.ChangeType cannot
			// target a value type from null.
			if (value != null)
			{
				if (type != null)
				{
					// For example, "3" with type Int32 is stored as 3. Text that does not fit the
					// type throws a FormatException, and nothing is stored.
					_extensibleProperties[propname] = Convert.ChangeType(value, type);
				}
			}
			else
			{
				_extensibleProperties[propname] = null;
			}
		}

		#endregion
	}
}
