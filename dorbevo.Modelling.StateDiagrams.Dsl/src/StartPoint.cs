using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms.Design;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
namespace dorbevo.Modelling.StateDiagrams
{
	#region StartPoint class
	/// <summary>
	/// Represents the class for domain class StartPoint.
	/// </summary>
	[DisplayNameResource("dorbevo.Modelling.StateDiagrams.StartPoint.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.StateDiagrams.StartPoint.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[System.ComponentModel.TypeDescriptionProvider(typeof(AdditionalPropertiesProvider))]
	[DomainObjectId("b5b8b201-3407-400e-9fa0-7a402c194ce2")]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel))]
	[CLSCompliant(true)]
	public class StartPoint : FlowElement, IExtensiblePropertiesObject
	{
		#region Constructor, domain class Id
	
		/// <summary>
		/// DomainClass StartPoint Id.
		/// </summary>
		public static readonly new System.Guid DomainClassId = new System.Guid(0xb5b8b201, 0x3407, 0x400e, 0x9f, 0xa0, 0x7a, 0x40, 0x2c, 0x19, 0x4c, 0xe2);


		/// <summary>
		/// Initializes a new instance of StartPoint.
		/// </summary>
		/// <param name="store">Store that the element will belong to.</param>
		/// <param name="propertyAssignments">New element property assignments.</param>
		public StartPoint(Store store, params PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, propertyAssignments)
		    
		{
		}
	
		/// <summary>
		/// Initializes a new instance of StartPoint.
		/// </summary>
		/// <param name="partition">Partition where the instance should be created.</param>
		/// <param name="propertyAssignments">New element property assignments.</param>
		public StartPoint(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion
		
		
		
		#region EnsureExtensiblePropertyDefined functions
		/// <summary>
		/// Makes sure that there is an extensible property defined.
		/// </summary>
		/// <param name="name">Property name.</param>
		/// <param name="type">Property type.</param>
		/// <param name="defaultValue">Property default value.</param>
		/// <returns>True if we needed to define it before we use it.</returns>
		public bool EnsureExtensiblePropertyDefined(string name, Type type, object defaultValue)
		{
			// Only stereotypes whose base type is exactly this runtime type are searched. The
			// StateGraph is taken as element [0] of FindElements, which needs at least one
			// StateGraph in the store. An empty store throws before any stereotype is searched.
			// With no stereotype for this type, one is added first.
			StateGraph graph = Store.ElementDirectory.FindElements<StateGraph>()[0];
			if (!graph.DefinedStereoTypes.Any(s => s.BaseModelElementType == this.GetType()))
			{
				graph.DefinedStereoTypesAsList.Add(new StereoType { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = graph });
			}
			foreach (StereoType stereotype in graph.DefinedStereoTypes.Where(s => s.BaseModelElementType == this.GetType()))
			{
				ExtensibleProperty prop = stereotype.DefinedProperties.FirstOrDefault(p => p.PropertyName == name);
				if (prop == null)
				{
					// The property is added to the first matching stereotype that lacks it, and
					// the method returns at once. Later stereotypes are not touched in the same
					// call.
					stereotype.DefinedProperties.Add(
						new ExtensibleProperty() { PropertyName=name, PropertyType = type, DefaultValueAsObject = defaultValue }
					);
					return true;
				}
			}
			// False means every matching stereotype already defines the name.
			return false;
		}
		/// <summary>
		/// Finds the default value of the extensible property.
		/// </summary>
		/// <param name="name">Property name.</param>
		/// <returns>Property default value.</returns>
		private object FindExtensiblePropertyDefaultValue(string name)
		{
			foreach (StereoType stereotype in Store.ElementDirectory.FindElements<StateGraph>()[0].DefinedStereoTypes)
			{
				if (this.GetType() == stereotype.BaseModelElementType)
				{
					foreach (ExtensibleProperty prop in stereotype.DefinedProperties)
					{
						if (prop.PropertyName == name)
						{
							return prop.DefaultValueAsObject;
						}
					}
				}
			}
			// A name no stereotype defines yields a fresh object instead of null. A caller
			// therefore cannot tell "undefined" from a real default by a null check.
			return new object(); 
		}
		/// <summary>
		/// Finds the type of the extensible property.
		/// </summary>
		/// <param name="name">Property name.</param>
		/// <returns>Property type.</returns>
		private System.Type FindExtensiblePropertyType(string name)
		{
			foreach (StereoType stereotype in Store.ElementDirectory.FindElements<StateGraph>()[0].DefinedStereoTypes)
			{
				if (this.GetType() == stereotype.BaseModelElementType)
				{
					foreach (ExtensibleProperty prop in stereotype.DefinedProperties)
					{
						if (prop.PropertyName == name)
						{
							return prop.PropertyType;
						}
					}
				}
			}
			// An undefined name falls back to object. ChangeType to object then stores the value
			// unchanged, so unknown names are still kept.
			return typeof(object);
		}
		#endregion
		
		#region IExtensiblePropertiesObject methods

		object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
		{
			// Only values set on this element are returned. Stereotype defaults are not consulted
			// here, unlike GetExtensiblePropertyValue; the caller's defaultvalue is used instead.
			if (this._extensibleProperties.ContainsKey(propname))
			{
	            return this._extensibleProperties[propname];
			}
			else
			{
				return defaultvalue;
			}
		}

        void IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
        {
	        // Every value goes through type conversion, including ones that are not strings.
	        SetValueFromString(propname, value);
        }

        /// <summary>
        /// Gets the extensible property value.
        /// </summary>
        /// <param name="name" type="string">Property name</param>
        /// <returns type="object">Value</returns>
        public object GetExtensiblePropertyValue(string name)
        {
	        if (this._extensibleProperties.ContainsKey(name))
	        {
		        return this._extensibleProperties[name];
	        }
	        else
	        {
		        // A name never set falls back to the stereotype default, or to a new object if the
		        // name is undefined.
		        return FindExtensiblePropertyDefaultValue(name);
	        }
        }

		/// <summary>
		/// Gets all the extensible properties definitions and values.
		/// </summary>
		/// <returns>List of extensible properties.</returns>
        List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
        {
			var list = new List<ExtensiblePropertyInstance>();
			// Only explicitly set values are listed, so stereotype defaults are never written out.
			// A null value stays null rather than becoming an empty string.
			foreach (string propname in this._extensibleProperties.Keys)
			{
				var instance = new ExtensiblePropertyInstance();
				instance.Name = propname;
				instance.ValueAsString = this._extensibleProperties[propname] == null ? null : this._extensibleProperties[propname].ToString();
				list.Add(instance);
			}
			return list;
        }

		/// <summary>
		/// Sets extensible properties from string values.
		/// </summary>
		/// <param name="list">List of instances of extensible properties to set.</param>
		void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(List<ExtensiblePropertyInstance> list)
        {
			// Values are applied in list order. A repeated name keeps the last value, and each one
			// passes through the same type conversion as SetValue.
			foreach (ExtensiblePropertyInstance instance in list)
			{
				((IExtensiblePropertiesObject)this).SetValue(this, instance.Name, instance.ValueAsString);
			}
        }

		/// <summary>
		/// Sets extensible property value.
		/// </summary>
		/// <param name="propname">Property name.</param>
		/// <param name="value">Property value.</param>
        private void SetValueFromString(string propname, object value)
        {
			// The type is looked up on every set, so changing a stereotype's property type affects
			// later sets only. Values already stored are not converted again.
			Type type = FindExtensiblePropertyType(propname);
			if (null != value)
			{
				if (type != null)
				{
					// Convert.ChangeType throws when the value cannot become the target type, for
					// example "abc" to Int32. In that case the previous stored value is kept.
					this._extensibleProperties[propname] = System.Convert.ChangeType(value, type);
				}
			}
			else
			{
				// A null is stored under the key, so the name still counts as set. GetValue then
				// returns null instead of the default.
				this._extensibleProperties[propname] = null;
			}
		}
		#endregion
		
		#region Attributes and collection properties
		/// <summary>
		/// Keyed by property name with ordinal, case-sensitive comparison. This holds only values
		/// set on this element; defaults are looked up from the stereotypes.
		/// </summary>
		private Dictionary<string, object> _extensibleProperties = new Dictionary<string, object>();
		
		#endregion

	}
	#endregion
}
