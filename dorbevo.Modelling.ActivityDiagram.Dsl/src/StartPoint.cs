using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

// Disable warnings about XML doc comments.
#pragma warning disable 1591
// Disable warnings about duplicate aliases
#pragma warning disable 0104
using IServiceProvider  = System.IServiceProvider;

namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// StartPoint domain class.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("afb916f5-ffdb-488f-a570-2ae3f977e8c5")]
	[global::System.ComponentModel.TypeDescriptionProviderAttribute(typeof(StartPoint.AdditionalPropertiesProvider))]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ActivityDiagram.StartPoint.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ActivityDiagram.StartPoint.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwnerAttribute(typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel))]
	[CLSCompliant(true)]
	public class StartPoint : FlowElement, IExtensiblePropertiesObject
	{
		#region Constructors, domain class Id
		/// <summary>
		/// StartPoint domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xafb916f5, 0xffdb, 0x488f, 0xa5, 0x70, 0x2a, 0xe3, 0xf9, 0x77, 0xe8, 0xc5);

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="store">Store where new element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public StartPoint(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, propertyAssignments)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="partition">Partition where new element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public StartPoint(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#region AdditionalPropertiesProvider class
		/// <summary>
		/// Exposes a type descriptor that returns extended properties
		/// </summary>
		public class AdditionalPropertiesProvider : ExtensiblePropertiesTypeDescriptionProvider
		{
			/// <summary>
			/// Default constructor
			/// </summary>
			public AdditionalPropertiesProvider()
				: base(typeof(StartPoint))
			{
			}
		}
		#endregion

		#region IExtensiblePropertiesObject implementation
		/// <summary>
		/// Implements IExtensiblePropertiesObject.GetValue
		/// </summary>
		/// <param name="instance">Target instance</param>
		/// <param name="propname">Property name</param>
		/// <param name="defaultvalue">Default property value</param>
		object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
		{
			// Unlike GetExtensiblePropertyValue, this path uses the caller's default and does not
			// consult the stereotype definitions.
			if (!this._extensibleProperties.ContainsKey(propname))
			{
				return defaultvalue;
			}
			return this._extensibleProperties[propname];
		}

		/// <summary>
		/// Implements IExtensiblePropertiesObject.SetValue
		/// </summary>
		/// <param name="instance">Target instance</param>
		/// <param name="propname">Property name</param>
		/// <param name="value">Property value</param>
		void IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
		{
			// All writes, whether from the property grid or from deserialization, go through
			// string conversion against the declared type.
			this.SetValueFromString(propname, value);
		}
		/// <summary>
		/// Dictionary to hold the extensible property values at run-time.
		/// </summary>
		private Dictionary<string, object> _extensibleProperties = new Dictionary<string, object>();

		/// <summary>
		/// Retrieves the value of an extensible property for this element at runtime.
		/// </summary>
		/// <param name="name">Name of the extensible property in question</param>
		/// <returns>Value of the extensible property (can be null)</returns>
		public object GetExtensiblePropertyValue(string name)
		{
			if (!this._extensibleProperties.ContainsKey(name))
			{
				// When nothing is stored for this element, the default comes from the first
				// matching stereotype property on the flow graph.
				return this.FindExtensiblePropertyDefaultValue(name);
			}
			return this._extensibleProperties[name];
		}

		/// <summary>
		/// Helper method to ensure that an extensible property has an entry in the property list for each element
		/// </summary>
		/// <param name="name">Name of the extensible property</param>
		/// <param name="type">Type of the extensible property</param>
		/// <param name="defaultValue">Default properrty value</param>
		/// <returns>True if a new entry was added to the list</returns>
		public bool EnsureExtensiblePropertyDefined(string name, Type type, Object defaultValue)
		{
			// Get the flow graph that holds the stereotype definitions
			FlowGraph graph = this.Store.ElementDirectory.FindElements<FlowGraph>()[0];

			//First, check the ExtensionPropertiesProviders for this model element type and action against them to get the extensible properties defined for this model element.
			var stereoType = graph.DefinedStereoTypes.FirstOrDefault(s => s.BaseModelElementType == this.GetType());
			if (stereoType == null)
			{
				stereoType = new StereoType { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = graph };
				graph.DefinedStereoTypesAsList.Add(stereoType);
			}

			// Check to see if a property with this name already exists.
			var currentPropertyDefinition = stereoType.DefinedProperties.FirstOrDefault(p => p.PropertyName == name);

			// No existing definition was found, so add one and return true to indicate a change was made.
			if (currentPropertyDefinition == null)
			{
				// Create and add a new property definition to the stereotype's DefinedProperties collection
				stereoType.DefinedProperties.Add(new ExtensibleProperty { PropertyName = name, PropertyType = type, DefaultValueAsObject = defaultValue });
				// Only the definition is added to the stereotype. No value is stored on this
				// element, so reads fall back to the default until a value is set.
				return true;
			}
			else
				return false;

		}

		/// <summary>
		/// Gets the extensible property default value.
		/// </summary>
		/// <param name="name">Property name.</param>
		/// <returns>
		/// Default property value.
		/// </returns>
		private object FindExtensiblePropertyDefaultValue(string name)
		{
			//First, check the ExtensionPropertiesProviders for this model element type and action against them to get the extensible properties defined for this model element.
			foreach (var stereoType in this.Store.ElementDirectory.FindElements<FlowGraph>()[0].DefinedStereoTypes)
			{
				// The match is on the exact runtime type, so stereotypes declared for a base type
				// such as FlowElement are not applied to StartPoint.
				if (this.GetType() == stereoType.BaseModelElementType)
				{
					foreach (var definedProperty in stereoType.DefinedProperties)
					{
						if (definedProperty.PropertyName == name)
						{
							return definedProperty.DefaultValueAsObject;
						}
					}
				}
			}
			// An undefined name returns a new object instead of null, so callers get a distinct
			// non-null value on every call. That value never equals an earlier result.
			return new object();
		}

		/// <summary>
		/// Implements IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues
		/// </summary>
		List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		{
			List<ExtensiblePropertyInstance> list = new List<ExtensiblePropertyInstance>();
			// Only values explicitly set on this element are listed. Defaults that come from
			// stereotypes are not included.
			foreach (string str in (this._extensibleProperties.Keys))
			{
				ExtensiblePropertyInstance item = new ExtensiblePropertyInstance();
				item.Name = str;
				// Values are written out with ToString, and SetValueFromString converts them back
				// through the declared type. A type whose ToString cannot be parsed back will not
				// survive the round trip.
				item.ValueAsString = this._extensibleProperties[str] != null ? this._extensibleProperties[str].ToString() : null;
				list.Add(item);
			}
			return list;
		}

		/// <summary>
		/// Implements IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues
		/// </summary>
		void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(List<ExtensiblePropertyInstance> list)
		{
			// Each entry goes through SetValue, so the type conversion rules apply. An entry that
			// fails conversion stops the loop, and later entries are not applied.
			foreach (ExtensiblePropertyInstance instance in list)
			{
				((IExtensiblePropertiesObject)(this)).SetValue(this, instance.Name, instance.ValueAsString);
			}
		}

		/// <summary>
		/// Find's a extensible property type specified by the property name.
		/// </summary>
		private Type FindExtensiblePropertyType(string name)
		{
			//First, check the ExtensionPropertiesProviders for this model element type and action against them to get the extensible properties defined for this model element.
			foreach (var stereoType in this.Store.ElementDirectory.FindElements<FlowGraph>()[0].DefinedStereoTypes)
			{
				// This uses the same lookup order as FindExtensiblePropertyDefaultValue, so the
				// type and the default come from the same definition.
				if (this.GetType() == stereoType.BaseModelElementType)
				{
					foreach (var definedProperty in stereoType.DefinedProperties)
					{
						if (definedProperty.PropertyName == name)
						{
							return definedProperty.PropertyType;
						}
					}
				}
			}
			// An unknown name resolves to object, which makes the conversion a pass-through.
			return typeof(object);
		}

		/// <summary>
		/// Sets the extensible property value from string.
		/// </summary>
		/// <param name="propname">Property name.</param>
		/// <param name="value">Property value.</param>
		private void SetValueFromString(string propname, object value)
		{
			// The type is looked up on every write, so a value stored before its stereotype
			// property is defined is kept as object. It is not converted later.
			Type propertyType = this.FindExtensiblePropertyType(propname);

			if(value != null)
			{
			  if (propertyType != null)
			  {
			    // Stored text becomes the declared type here. For example, "42" with an Int32
			    // property is stored as the integer 42. Text that does not parse for that type
			    // makes Convert.ChangeType throw, and the existing entry is left unchanged. With
			    // typeof(object), the value is kept as given.
			    this._extensibleProperties[propname] = Convert.ChangeType(value,propertyType);
			  }
			  return;
			}
			// A null value is stored as an explicit entry rather than a removed key.
			// GetExtensiblePropertyValue then returns null, not the stereotype default.
			this._extensibleProperties[propname] = null;
		}
		#endregion
	}
}
