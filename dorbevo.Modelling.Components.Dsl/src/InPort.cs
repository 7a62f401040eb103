/*
 * Implements an input port whose set of properties can be extended at run time. Property
 * definitions, each a name, type and default value, live in stereotypes held by the first
 * ComponentModel in the store and are matched by this element's exact runtime type. The values set
 * on this port are kept in a private dictionary keyed by property name. Reads fall back to the
 * definition's default when no value has been set, and writes, including strings restored from the
 * instance-value list, are converted to the defined type before they are stored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DslModeling = global::Microsoft.VisualStudio.Modeling;
using DslDesign = global::Microsoft.VisualStudio.Modeling.Design;
using DslDiagrams = global::Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.Components
{
	#region InPort
	/// <summary>
	/// InPort DomainClass
	/// </summary>
	[global::System.CLSCompliant(true)]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.MSInternal", "CA903:InternalNamespaceShouldNotContainPublicTypes", Justification="Generated code.")]
	[global::System.ComponentModel.TypeDescriptionProvider(typeof(global::dorbevo.Modelling.Components.AdditionalPropertiesProvider))]
	[DslModeling::DomainObjectId("b736a1a0-88f7-43ea-956c-ed8dc6fc2d76")]
	[DslDesign::DisplayNameResource("dorbevo.Modelling.Components.InPort.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DslDesign::DescriptionResource("dorbevo.Modelling.Components.InPort.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DslModeling::DomainModelOwner(typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel))]
	public class InPort : global::dorbevo.Modelling.Components.ComponentPort, IExtensiblePropertiesObject
	{
		#region Constructor, domain class Id
		/// <summary>
		/// InPort domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xb736a1a0, 0x88f7, 0x43ea, 0x95, 0x6c, 0xed, 0x8d, 0xc6, 0xfc, 0x2d, 0x76);
		/// <summary>
		/// InPort Constructor
		/// </summary>
		public InPort(DslModeling::Store store, params DslModeling::PropertyAssignment[] propertyAssignments)
			: this((store != null) ? (store.DefaultPartitionForClass(DomainClassId)) : (null), propertyAssignments)
		{
		}

		/// <summary>
		/// InPort Constructor
		/// </summary>
		public InPort(DslModeling::Partition partition, params DslModeling::PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#region Implementation of IExtensiblePropertiesObject
		/// <summary>
		/// Answers the interface call from the stored dictionary alone, returning the caller's
		/// default instead of the stereotype default; the instance argument is not used.
		/// </summary>
		object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
		{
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
			this.SetValueFromString(propname, value);
		}

		/// <summary>
		/// Get value for extensible property.
		/// </summary>
		/// <param name="name">Property name.</param>
		/// <returns>Object value.</returns>
		public object GetExtensiblePropertyValue(string name)
		{
			// A key stored with a null value counts as set, so null is returned rather than the
			// default.
			if (this._extensibleProperties.ContainsKey(name))
			{
				return this._extensibleProperties[name];
			}
			else
			{
				return this.FindExtensiblePropertyDefaultValue(name);
			}
		}

		/// <summary>
		/// Ensure an ExtensibleProperty is defined.
		/// </summary>
		/// <param name="name">Property name</param>
		/// <param name="type">Property type</param>
		/// <param name="defaultValue">Default value</param>
		/// <returns>True if the property was newly defined; otherwise false</returns>
		public bool EnsureExtensiblePropertyDefined(string name, Type type, object defaultValue)
		{
			// Requires at least one ComponentModel in the store; with none, indexing the empty
			// result throws, and with several only the first holds the definitions.
			var model = this.Store.ElementDirectory.FindElements<global::dorbevo.Modelling.Components.ComponentModel>()[0];
			// Matches on exact type equality, so a subclass of InPort gets its own stereotype
			// instead of sharing this one.
			var stereoType = model.DefinedStereoTypes.FirstOrDefault(s => s.BaseModelElementType == this.GetType());
			if (stereoType == null)
			{
				stereoType = new StereoType { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = model };
				model.DefinedStereoTypesAsList.Add(stereoType);
			}
			var property = stereoType.DefinedProperties.FirstOrDefault(p => p.PropertyName == name);

			// An existing definition with this name is left untouched, even if the requested type
			// or default differs, and false is returned.
			if (property == null)
			{
				var list = stereoType.DefinedProperties;
				var newProperty = new ExtensibleProperty();
				newProperty.PropertyName = name;
				newProperty.PropertyType = type;
				newProperty.DefaultValueAsObject = defaultValue;
				list.Add(newProperty);
				return true;
			}

			return false;
		}

		private object FindExtensiblePropertyDefaultValue(string name)
		{
			var model = this.Store.ElementDirectory.FindElements<global::dorbevo.Modelling.Components.ComponentModel>()[0];
			foreach (var stereoType in model.DefinedStereoTypes)
			{
				if (this.GetType() == stereoType.BaseModelElementType)
				{
					foreach (var property in stereoType.DefinedProperties)
					{
						if (property.PropertyName == name)
						{
							return property.DefaultValueAsObject;
						}
					}
				}
			}

			// When no definition matches, a new plain object is returned rather than null.
			return new object();
		}

		List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		{
			var list = new List<ExtensiblePropertyInstance>();

			foreach (var name in this._extensibleProperties.Keys)
			{
				var epi = new ExtensiblePropertyInstance();
				epi.Name = name;
				// Each value is flattened with ToString for persistence, so for a property typed
				// int a stored 42 becomes "42"; null stays null.
				epi.ValueAsString = this._extensibleProperties[name] != null ? this._extensibleProperties[name].ToString() : null;
				list.Add(epi);
			}

			return list;
		}

		void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(List<ExtensiblePropertyInstance> list)
		{
			// Routes every restored string through SetValue so it is converted back to its defined
			// type, turning "42" into 42 again.
			foreach (var epi in list)
			{
				(this as IExtensiblePropertiesObject).SetValue(this, epi.Name, epi.ValueAsString);
			}
		}

		private Type FindExtensiblePropertyType(string name)
		{
			var model = this.Store.ElementDirectory.FindElements<global::dorbevo.Modelling.Components.ComponentModel>()[0];
			foreach (var stereoType in model.DefinedStereoTypes)
			{
				if (this.GetType() == stereoType.BaseModelElementType)
				{
					foreach (var property in stereoType.DefinedProperties)
					{
						if (property.PropertyName == name)
						{
							return property.PropertyType;
						}
					}
				}
			}

			// Undefined names get object as the conversion target instead of null.
			return typeof(object);
		}

		private void SetValueFromString(string propname, object value)
		{
			var type = this.FindExtensiblePropertyType(propname);
			if (value != null)
			{
				if (type != null)
				{
					// Convert.ChangeType parses or casts to the defined type, for example "42" to
					// 42 for an int property; input it cannot convert, such as "abc" for int,
					// throws and leaves the stored value unchanged.
					this._extensibleProperties[propname] = Convert.ChangeType(value, type);
				}
			}
			else
			{
				// Null is stored explicitly instead of removing the key, so later reads return
				// null rather than the default.
				this._extensibleProperties[propname] = null;
			}
		}

		/// <summary>
		/// Value dictionary for extensible properties.
		/// </summary>
		private Dictionary<string, object> _extensibleProperties = new System.Collections.Generic.Dictionary<string, object>();
		#endregion
	}
	#endregion
}
