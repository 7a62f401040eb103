using System;
using System.Linq;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// DomainClass EndPoint.
	/// </summary>
	[DescriptionResource("dorbevo.Modelling.ActivityDiagram.EndPoint.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("dorbevo.Modelling.ActivityDiagram.EndPoint.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel))]
	[global::System.CLSCompliant(true)]
	[DomainObjectId("105719bc-913a-46da-b7e8-fae9edd400af")]
	[global::System.ComponentModel.TypeDescriptionProvider(typeof(global::dorbevo.Modelling.ActivityDiagram.AdditionalPropertiesProvider))]
	public class EndPoint : global::dorbevo.Modelling.ActivityDiagram.FlowElement, IExtensiblePropertiesObject
	{
		#region IExtensiblePropertiesObject Additions

		/// <summary>
		/// Holds only values that were explicitly set. Names missing here fall back to stereotype
		/// defaults when read.
		/// </summary>
		private Dictionary<string, object> _extensibleProperties = new Dictionary<string, object>(); 
		object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
		{
			// A stored entry wins even when its value is null. The caller's default is used only
			// when the name was never set.
			return _extensibleProperties.ContainsKey(propname)
			? _extensibleProperties[propname]
			: defaultvalue;
		}

		void IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
		{
			// Every write goes through type conversion, whatever the caller passes in.
			SetValueFromString(propname, value);
		}

		/// <summary>
		/// gets the value of the property with the specified name. Will return the default value if the property
		/// is not defined().
		/// </summary>
		/// <param name="name">name of the property to find</param>
		/// <returns>value of the property</returns>
		public object GetExtensiblePropertyValue(string name)
		{
			return _extensibleProperties.ContainsKey(name)
			? _extensibleProperties[name]
			: this.FindExtensiblePropertyDefaultValue(name);
		}

		/// <summary>
		/// makes sure that the first stereotype whose base element type matches this element's type supports the
		/// named extensible property. Will create the extensible property on that stereotype if it is missing.
		/// </summary>
		/// <param name="name">name of the new property to define</param>
		/// <param name="type">type of the property to create</param>
		/// <param name="defaultValue">default value of the newly created property. may be null.</param>
		/// <returns>true of property was defined. false if property already existed</returns>
		public bool EnsureExtensiblePropertyDefined(string name, Type type, object defaultValue)
		{
			// Definitions are always read from the first FlowGraph found in the store.
			var graph = Store.ElementDirectory.FindElements<FlowGraph>()[0];
			// Matching uses == on Type, so only a stereotype declared for exactly this runtime
			// class qualifies, never one declared for a base class. Only the first such stereotype
			// receives the new property.
			var singleType = graph.DefinedStereoTypes.FirstOrDefault(s => s.BaseModelElementType == this.GetType());
			if(singleType == null)
			{
				singleType = new StereoType() { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = graph };
				graph.DefinedStereoTypesAsList.Add(singleType);
			}
			// Property names are compared with ordinal, case-sensitive string equality, so "Cost"
			// and "cost" are separate definitions.
			var property = singleType.DefinedProperties.FirstOrDefault(p => p.PropertyName == name);
			if(property == null)
			{
				singleType.DefinedProperties.Add(new ExtensibleProperty() { PropertyName = name, PropertyType = type, DefaultValueAsObject = defaultValue });
				return true;
			}
			return false;
		}

		/// <summary>
		/// finds the value in the property collection of one of this object's stereotypes.
		/// </summary>
		/// <param name="name">name of the property (should exist)</param>
		/// <returns>default value, or a new object if the property is not found</returns>
		private object FindExtensiblePropertyDefaultValue(string name)
		{
			var graph = Store.ElementDirectory.FindElements<FlowGraph>()[0];
			foreach(var singleType in graph.DefinedStereoTypes)
			{
				// Only stereotypes for this exact runtime type are searched, and the first
				// matching property name found is used.
				if(GetType() == singleType.BaseModelElementType)
				{
					foreach(var property in singleType.DefinedProperties)
					{
						if(property.PropertyName == name)
						{
							return property.DefaultValueAsObject;
						}
					}
				}
			}
			// A fresh object is returned on every call, so two lookups of an undefined name never
			// compare equal by reference.
			return new object();
		}
		
		List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		{
			List<ExtensiblePropertyInstance> props = new List<ExtensiblePropertyInstance>();
			ExtensiblePropertyInstance instance;
			foreach(var name in _extensibleProperties.Keys)
			{
				instance = new ExtensiblePropertyInstance();
				instance.Name = name;
				// Values are listed through ToString, so the text depends on each type's
				// formatting and the current culture. Null values stay null rather than becoming
				// empty text.
				instance.ValueAsString = _extensibleProperties[name] == null ? null : _extensibleProperties[name].ToString();
				props.Add(instance);
			}
			return props;
		}

		/// <summary>
		/// Each string goes back through SetValue, so it is reconverted to the declared type. This
		/// lets the list produced above round-trip.
		/// </summary>
		void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(List<ExtensiblePropertyInstance> list)
		{
			foreach(var instance in list)
			{
				(this as IExtensiblePropertiesObject).SetValue(this, instance.Name, instance.ValueAsString);
			}
		}
		
		private Type FindExtensiblePropertyType(string name)
		{
			var graph = Store.ElementDirectory.FindElements<FlowGraph>()[0];
			foreach(var singleType in graph.DefinedStereoTypes)
			{
				if(GetType() == singleType.BaseModelElementType)
				{
					foreach(var property in singleType.DefinedProperties)
					{
						if(property.PropertyName == name)
						{
							return property.PropertyType;
						}
					}
				}
			}
			return typeof(object);
		}

		private void SetValueFromString(string propname, object value)
		{
			var typ = FindExtensiblePropertyType(propname);
			if(value == null)
			{
				// A null value is stored under the key rather than removed. Later reads then
				// return null instead of the stereotype default.
				_extensibleProperties[propname] = null;
			}
			else if(typ != null)
			{
				// The declared type drives the conversion, so a string "42" for a property
				// declared as Int32 is stored as the integer 42. A name with no definition
				// resolves to typeof(object), and the value is kept as it was passed in.
				_extensibleProperties[propname] = Convert.ChangeType(value, typ);
			}
		}
		#endregion

		/// <summary>
		/// Domain class Id for EndPoint.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = global::System.Guid.Parse("{105719bc-913a-46da-b7e8-fae9edd400af}");

		/// <summary>
		/// EndPoint domain class constructor.
		/// </summary>
		/// <param name="store">Store where instance is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once instance is initialized.</param>
		public EndPoint(Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null ? (Microsoft.VisualStudio.Modeling.Partition)null : store.DefaultPartitionForClass(DomainClassId)), propertyAssignments)
		{
		}

		/// <summary>
		/// EndPoint domain class constructor.
		/// </summary>
		/// <param name="partition">New element partition.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once instance is initialized.</param>
		public EndPoint(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

	}
}
