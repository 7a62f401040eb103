/*
 * Method is a modeling element that keeps its own extensible property values in a dictionary,
 * while the definitions of those properties (type and default) live on stereotypes of the first
 * PersistentObjectModel in the store, matched by this element's exact runtime type. Writes coming
 * through IExtensiblePropertiesObject are converted to the defined type before being stored, and
 * reads fall back to a default when no value was set. Instance values can be exported as
 * name/string pairs and read back through the same conversion path. The owning
 * PersistentObjectBase is reached through the PersistentObjectBaseHasMethods relationship.
 */
using System;
using System.CodeDom.Compiler;
using System.CodeDom;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using System.ComponentModel;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
namespace dratenix.Dsl
{
	#region Method domain class
	/// <summary>
	/// DomainObject Method, Version 1.0.0.0</summary>
	/// Method description
	[DescriptionResource(@"dratenix.Dsl.Method.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[DomainObjectId("b537f7b0-5f4d-48b4-9cb6-2970aecfb802")]
	[DisplayNameResource("dratenix.Dsl.Method.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(global::dratenix.Dsl.dratenixDomainModel))]
	[CLSCompliant(true)]
	[TypeDescriptionProvider( typeof(global::dratenix.Dsl.AdditionalPropertiesProvider) )]
	public class Method : NamedElement, IExtensiblePropertiesObject
	{
		#region Constructor, domain class Id
		#region ExtensibleProperties handling
		/// <summary>
		/// Holds only values set on this instance, keyed by exact property name; a missing key
		/// means nothing was set, and readers fall back to a default.
		/// </summary>
		private System.Collections.Generic.Dictionary<string,object> _extensibleProperties=new System.Collections.Generic.Dictionary<string,object>();
		/// <summary>
		/// Unlike GetExtensiblePropertyValue, this falls back to the caller's defaultvalue rather
		/// than the stereotype default, and the instance argument is not used.
		/// </summary>
		object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
		{
			var dict = _extensibleProperties;
			if (! dict.ContainsKey(propname))
				return defaultvalue;
			return _extensibleProperties[propname];
		}
		/// <summary>
		/// Routes through SetValueFromString so the value is converted to the property's defined
		/// type before it is stored.
		/// </summary>
		void IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
		{
			SetValueFromString(propname, value);
		}
		/// <summary>
		/// Falls back to the stereotype default; when no definition exists, a new plain object is
		/// returned rather than null.
		/// </summary>
		public object GetExtensiblePropertyValue(string name)
		{
			if(! _extensibleProperties.ContainsKey(name))
				return FindExtensiblePropertyDefaultValue(name);
			return _extensibleProperties[name];
		}
		/// <summary>
		/// Returns true only when a new definition was added; an existing property of the same name
		/// is left as it is, even if type or default differ. It assumes the store holds at least
		/// one PersistentObjectModel.
		/// </summary>
		public bool EnsureExtensiblePropertyDefined(string name, Type type, Object defaultValue)
		{
			var store = Store;
			var elems = store.ElementDirectory.FindElements<PersistentObjectModel>();
			// Only the first PersistentObjectModel in the store is consulted, and the stereotype
			// must match the exact runtime type. If no stereotype matches, one is added for this
			// type.
			var stereot = elems[0].DefinedStereoTypes.FirstOrDefault(s => s.BaseModelElementType == GetType());
			if (stereot == null)
			{
				stereot = new StereoType { BaseModelElementType = GetType(), StereoTypeName = GetType().Name, ModelElement = elems[0] };
				elems[0].DefinedStereoTypesAsList.Add(stereot);
			}
			// Names are compared with ==, so matching is ordinal and case-sensitive.
			var prop = stereot.DefinedProperties.FirstOrDefault(p => p.PropertyName == name);
			if (prop == null)
			{
				stereot.DefinedProperties.Add(
					new ExtensibleProperty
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
			var store = Store;
			var elems = store.ElementDirectory.FindElements<PersistentObjectModel>();
			PersistentObjectModel model = elems[0];
			foreach (var stereot in model.DefinedStereoTypes)
				if (GetType() == stereot.BaseModelElementType)
					foreach (var prop in stereot.DefinedProperties)
						if (prop.PropertyName == name)
						{
							return prop.DefaultValueAsObject;
						}
			// Reached when no stereotype of this exact type defines the name; each call yields a
			// distinct non-null object.
			return new object();
		}
		/// <summary>
		/// Exports only explicitly set values, using ToString; for example, an int property holding
		/// 5 becomes "5", and a stored null becomes a null string.
		/// </summary>
		List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		{
			List<ExtensiblePropertyInstance> list = new List<ExtensiblePropertyInstance>();
			foreach (var name in _extensibleProperties.Keys)
			{
				var ni = new ExtensiblePropertyInstance();
				ni.Name = name;
				ni.ValueAsString = _extensibleProperties[name] != null ? _extensibleProperties[name].ToString() : null;
				list.Add(ni);
			}
			return list;
		}
		/// <summary>
		/// Each pair goes through SetValue, so "5" for an int property is converted back to 5; keys
		/// absent from the list keep their current values.
		/// </summary>
		void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(List<ExtensiblePropertyInstance> list)
		{
			foreach (var ei in list)
				((IExtensiblePropertiesObject)this).SetValue(this, ei.Name, ei.ValueAsString);
		}
		/// <summary>
		/// Falls back to object when no definition is found, so a string value for an undefined
		/// name is still stored.
		/// </summary>
		private Type FindExtensiblePropertyType(string name)
		{
			var store = Store;
			var elems = store.ElementDirectory.FindElements<PersistentObjectModel>();
			PersistentObjectModel model = elems[0];
			foreach (var stereot in model.DefinedStereoTypes)
				if (GetType() == stereot.BaseModelElementType)
					foreach (var prop in stereot.DefinedProperties)
						if (prop.PropertyName == name)
						{
							return prop.PropertyType;
						}
			return typeof(object);
		}
		private void SetValueFromString(string propname, object value)
		{
			var type = FindExtensiblePropertyType(propname);
			// Null is stored directly, because converting null to a value type such as int would
			// throw.
			if (value == null)
				_extensibleProperties[propname] = null;
			else if(type != null)
			{
				// For example, "42" with a defined type of int stores a boxed 42; a value that
				// cannot be converted, such as "abc", throws and leaves the previous value in
				// place.
				_extensibleProperties[propname] = System.Convert.ChangeType(value, type);
			}
		}
		#endregion			
		/// <summary>
		/// Domain Class Method.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0xb537f7b0, 0x5f4d, 0x48b4, 0x9c, 0xb6, 0x29, 0x70, 0xae, 0xcf, 0xb8, 0x02);
		#endregion
		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="store">Store in which element is to be created</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once element is initialized. These assignemnts may not trigger property rules or validation.</param>
		public Method(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null ? null : store.DefaultPartitionForClass(Method.DomainClassId)), propertyAssignments)
		{
		}
		/// <summary>
		/// Constructor.
		/// Use this constructor when creating an instance in a specific partition.
		/// </summary>
		/// <param name="partition">Partition where new element needs to be created</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once element is initialized. These assignemnts may not trigger property rules or validation.</param>
		public Method(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Role properties
		
		/// <summary>
		/// Gets or sets the owning PersistentObjectBase.
		/// </summary>
		public virtual global::dratenix.Dsl.PersistentObjectBase PersistentObjectBase
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// Yields null when no link exists or when the linked element is not a
				// PersistentObjectBase.
				return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::dratenix.Dsl.PersistentObjectBaseHasMethods.MethodDomainRoleId) as global::dratenix.Dsl.PersistentObjectBase;
			}
			[System.Diagnostics.DebuggerStepThrough()]
			set
			{
				// This changes the relationship link in the store, so it has to run inside a store
				// transaction.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::dratenix.Dsl.PersistentObjectBaseHasMethods.MethodDomainRoleId, value);
			}
		}
		#endregion
	}
	#endregion
}
