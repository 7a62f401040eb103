/*
 * Keeps extensible property values for a port element in a private dictionary, while their
 * definitions (name, type, default) live on StereoType entries of the first ComponentModel in the
 * store, matched to this element by its exact runtime type. Reads return the stored value when one
 * exists and otherwise fall back to a default. Writes go through SetValueFromString, which
 * converts each value to the defined type. Values are exported as name/string pairs and read back
 * through SetValue, so restoring their types depends on the definitions already being present.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling.Design;
namespace dorbevo.Modelling.Components
{
    #region OutPort domain class

	/// <summary>
	/// DomainClass OutPort.
	/// Description for dorbevo.Modelling.Components.OutPort
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("a5e140fc-a43d-4aac-9bd6-ec7511ca00ad")]
	[CLSCompliant(true)]
	[DisplayNameResource("dorbevo.Modelling.Components.OutPort.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.Components.OutPort.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel))]
	[TypeDescriptionProvider(typeof(AdditionalPropertiesProvider))]
	public class OutPort : global::dorbevo.Modelling.Components.ComponentPort, IExtensiblePropertiesObject {

		#region Constructors, domain class Id

		/// <summary>
		/// OutPort domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xa5e140fc, 0xa43d, 0x4aac, 0x9b, 0xd6, 0xec, 0x75, 0x11, 0xca, 0x00, 0xad);

		/// <summary>
		/// OutPort domain class constructor.
		/// </summary>
		/// <param name="store">Context containing Partition new instance is to be created in.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once construction is complete.</param>
		public OutPort(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null) ? null : store.DefaultPartitionForClass(OutPort.DomainClassId), propertyAssignments)
		{
		}

		/// <summary>
		/// OutPort domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where new element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once construction is complete.</param>
		public OutPort(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		
		#endregion

		#region IExtensiblePropertiesObject Methods
		
				/// <summary>
				/// Keyed by property name and holding only values set on this element; a missing
				/// key means no value was set here.
				/// </summary>
				Dictionary<string,object> _extensibleProperties = new Dictionary<string,object>();
				
					
			/// <summary>
			/// The instance argument is not used, and a missing name yields the caller's
			/// defaultvalue rather than the stereotype default.
			/// </summary>
			object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
			{
				if(_extensibleProperties.ContainsKey(propname))
				{
					return _extensibleProperties[propname];
				}
				return defaultvalue;
			}
		
			void IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
			{
				SetValueFromString(propname, value);
			}
					
			public object GetExtensiblePropertyValue(string name)
			{
				if(_extensibleProperties.ContainsKey(name))
				{
					return _extensibleProperties[name];
				}
				else
				{
					// An unset name is resolved against the stereotype definition, so a value
					// defined but never set still reads as its default.
					return FindExtensiblePropertyDefaultValue(name);
				}
			}
		
			public bool EnsureExtensiblePropertyDefined(string name, Type type, object defaultValue)
			{
				// Indexing the first ComponentModel throws if the store holds none; the same
				// lookup recurs in the two Find helpers below.
				ComponentModel componentModel = this.Store.ElementDirectory.FindElements<ComponentModel>()[0];
				
				StereoType[] stereoTypes = componentModel.DefinedStereoTypes.ToArray<StereoType>();
				StereoType stereoType = 
					stereoTypes.Where(s=>s.BaseModelElementType == this.GetType()).FirstOrDefault<StereoType>();
				if (stereoType == null)
				{
					// A stereotype is created and attached to the model on first use, named after
					// the runtime type.
					stereoType = new StereoType { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = componentModel };
					componentModel.DefinedStereoTypesAsList.Add(stereoType);
				}
					
				// Returns true only when a new definition is added; if the name already exists,
				// its type and default are left as they were, even when the arguments differ.
				if(stereoType.DefinedProperties.Where(p=>p.PropertyName == name).FirstOrDefault() == null)
				{
					ExtensibleProperty ep = new ExtensibleProperty();
					ep.PropertyName = name;
					ep.PropertyType = type;
					ep.DefaultValueAsObject = defaultValue;
					stereoType.DefinedProperties.Add(ep);
					return true;
				}
				
				return false;
			}
			
			private object FindExtensiblePropertyDefaultValue(string name)
			{
				ComponentModel componentModel = this.Store.ElementDirectory.FindElements<ComponentModel>()[0];
				
				StereoType[] stereoTypes = componentModel.DefinedStereoTypes.ToArray<StereoType>();
				foreach(StereoType s in stereoTypes)
				{
					if(this.GetType() == s.BaseModelElementType)
					{
						foreach(ExtensibleProperty p in s.DefinedProperties)
						{
							if(p.PropertyName == name)
							{
								return p.DefaultValueAsObject;
							}
						}
					}
				}
				// Without a matching definition a new, distinct, non-null object is returned on
				// each call, not null.
				return new object();
			}
			
						
			
			System.Collections.Generic.List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()  
			{
				System.Collections.Generic.List<ExtensiblePropertyInstance> extensiblePropertyInstances = 
					new System.Collections.Generic.List<ExtensiblePropertyInstance>();
					
				// Keys are copied to an array before the loop reads from the dictionary.
				string[] keys = _extensibleProperties.Keys.ToArray<string>();
				
				foreach(string key in keys)
				{
					ExtensiblePropertyInstance extensiblePropertyInstance = new ExtensiblePropertyInstance();
					extensiblePropertyInstance.Name = key;
					// Null values stay null and others become strings; for example, an Int32 value
					// 5 is exported as "5".
					extensiblePropertyInstance.ValueAsString = this._extensibleProperties[key] != null ? _extensibleProperties[key].ToString() : null;
					extensiblePropertyInstances.Add(extensiblePropertyInstance);
				}
				
				return extensiblePropertyInstances;
			}
			
			void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(System.Collections.Generic.List<ExtensiblePropertyInstance> list)
			{
				// Each string goes back through SetValue, so "5" is stored as Int32 5 again when
				// the definition says Int32, and stays a string otherwise.
				foreach(ExtensiblePropertyInstance extensiblePropertyInstance in list)
				{
					((IExtensiblePropertiesObject)this).SetValue(this, extensiblePropertyInstance.Name, extensiblePropertyInstance.ValueAsString);
				}
			}
			
			private Type FindExtensiblePropertyType(string name)
			{
				ComponentModel componentModel = this.Store.ElementDirectory.FindElements<ComponentModel>()[0];
				
				StereoType[] stereoTypes = componentModel.DefinedStereoTypes.ToArray<StereoType>();
				foreach(StereoType s in stereoTypes)
				{
					if(this.GetType() == s.BaseModelElementType)
					{
						foreach(ExtensibleProperty p in s.DefinedProperties)
						{
							if(p.PropertyName == name)
							{
								return p.PropertyType;
							}
						}
					}
				}
				// Names with no definition fall back to Object as their target type.
				return typeof(System.Object);
			}
			
			private void SetValueFromString(string propname, object value)
			{
				Type propertyType = FindExtensiblePropertyType(propname);
				if(value != null)
				{
					if(propertyType != null)
					{
						// Convert.ChangeType throws when the value cannot be converted, for
						// example "abc" to Int32, and then the dictionary is left unchanged.
						this._extensibleProperties[propname] = System.Convert.ChangeType(value, propertyType);
					}
				}
				else
				{
					// Null is stored under the key rather than removing it, so later reads return
					// null instead of the defined default.
					this._extensibleProperties[propname] = null;
				}
			}
			
		
		#endregion
    }
    #endregion
}
