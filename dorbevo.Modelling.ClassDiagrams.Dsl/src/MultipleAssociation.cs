/*
 * Defines a modelling-store element that links to a collection of ModelClass elements and at most
 * one association class, and that keeps its own named extensible property values. Each property's
 * declared type and default come from the stereotype on the first ModelRoot in the store whose
 * base type equals this element's exact runtime type. Values written through the interface are
 * converted to that declared type before storing. Values read back fall back to the stereotype
 * default when none is stored. The string-list methods carry values out and back in, and the way
 * in goes through the same conversion.
 */
using System.Linq;

namespace dorbevo.Modelling.ClassDiagrams
{
	#region MultipleAssociation domain class

	/// <summary>
	/// Implements MultipleAssociation.
	/// </summary>
	[global::System.ComponentModel.TypeDescriptionProviderAttribute(typeof(global::dorbevo.Modelling.ClassDiagrams.AdditionalPropertiesProvider))]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("ef7634fa-51ec-4ad8-81b1-3772c3f2f8be")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.MultipleAssociation.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.MultipleAssociation.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwnerAttribute(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel))]
	[global::System.CLSCompliant(true)]
	public class MultipleAssociation : global::dorbevo.Modelling.ClassDiagrams.ModelType, global::dorbevo.Modelling.ClassDiagrams.IExtensiblePropertiesObject
	{
		#region Constructors, domain class Id
	
		/// <summary>
		/// MultipleAssociation domain class Id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0xef7634fa, 0x51ec, 0x4ad8, 0x81, 0xb1, 0x37, 0x72, 0xc3, 0xf2, 0xf8, 0xbe);
	
		/// <summary>
		/// MultipleAssociation domain class constructor.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and values to be assigned to the element upon create.</param>
		public MultipleAssociation(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartitionForClass(MultipleAssociation.DomainClassId) : null), propertyAssignments)
		{
		}
	
		/// <summary>
		/// MultipleAssociation domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and values to be assigned to the element upon create.</param>
		public MultipleAssociation(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: 
				base(partition, propertyAssignments)
		{
		}
	
		#endregion
		#region Domain Roles
		
		/// <summary>
		/// Gets the collection of ModelClasses linked to this element through the MultipleAssociationRole relationship.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelClass> Types
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The collection is resolved from the store's links on each get rather than held
				// in a field, so it reflects links added or removed elsewhere.
				return base.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelClass>, global::dorbevo.Modelling.ClassDiagrams.ModelClass>(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole.AssociationDomainRoleId);
			}
		}
			
		/// <summary>
		/// Gets or sets the ModelClass linked to this element through the AssociationClassRelationship relationship.
		/// </summary>
		public virtual global::dorbevo.Modelling.ClassDiagrams.ModelClass AssociationClass
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The cast yields null when no AssociationClassRelationship link exists or the
				// linked element is not a ModelClass.
				return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.MultipleAssociationDomainRoleId) as global::dorbevo.Modelling.ClassDiagrams.ModelClass;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.MultipleAssociationDomainRoleId, value);
			}
		}
		#endregion
		#region Customized Members
		 /// <summary>
		 /// Holds only values that have been explicitly set, keyed by property name; a name absent
		 /// here means the stereotype default applies on read.
		 /// </summary>
		 private global::System.Collections.Generic.Dictionary<string, object> _extensibleProperties = new global::System.Collections.Generic.Dictionary<string, object>();
	
		 #region IExtensiblePropertiesObject Members
	
		/// <summary>
		/// The instance argument is ignored, and a missing name returns the caller's default rather
		/// than the stereotype default used by GetExtensiblePropertyValue.
		/// </summary>
		object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
		{
			return _extensibleProperties.ContainsKey(propname) ? _extensibleProperties[propname] : defaultvalue;
		}
		/// <summary>
		/// Routes every interface write through the type conversion, so stored values take the
		/// stereotype's declared type rather than the caller's.
		/// </summary>
		void IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
		{
			SetValueFromString(propname, value);
		}
	
		public object GetExtensiblePropertyValue(string name)
		{
			return _extensibleProperties.ContainsKey(name) ? _extensibleProperties[name] : FindExtensiblePropertyDefaultValue(name);
		}
	
		/// <summary>
		/// Requires at least one ModelRoot in the store, since element [0] is taken. It returns
		/// true only when a new property definition was added. An existing name returns false
		/// without updating its type or default.
		/// </summary>
		public bool EnsureExtensiblePropertyDefined(string name, global::System.Type type, object defaultValue)
		{
			ModelRoot root = Store.ElementDirectory.FindElements<ModelRoot>()[0];
			// Matching is by exact runtime type, so a subclass instance gets its own stereotype
			// instead of sharing this class's.
			StereoType st = root.DefinedStereoTypes.FirstOrDefault(s => s.BaseModelElementType == this.GetType());
			// If no stereotype exists for this type, one is added for it.
			if (st == null)
			{
				st = new StereoType() { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = root };
				root.DefinedStereoTypesAsList.Add(st);
			}
			var existingProperty = st.DefinedProperties.FirstOrDefault(p => p.PropertyName == name);
			if (existingProperty == null)
			{
				st.DefinedProperties.Add(new ExtensibleProperty() { PropertyName = name, PropertyType = type, DefaultValueAsObject = defaultValue });
				return true;
			}
			return false;
		}
		/// <summary>
		/// Scans every stereotype for this exact type and returns the first matching property's
		/// default. When no definition exists, a fresh object is returned, so callers never receive
		/// null from this fallback.
		/// </summary>
		private object FindExtensiblePropertyDefaultValue(string name)
		{
			foreach (StereoType st in Store.ElementDirectory.FindElements<ModelRoot>()[0].DefinedStereoTypes)
			{
				if (this.GetType() == st.BaseModelElementType)
				{
					foreach (ExtensibleProperty ep in st.DefinedProperties)
					{
						if (ep.PropertyName == name)
						{
							return ep.DefaultValueAsObject;
						}
					}
				}
			}
			return new object();
		}
		/// <summary>
		/// Serialises each stored value with ToString. Null values stay null, so
		/// SetExtensiblePropertyInstanceValues can restore them as null.
		/// </summary>
		global::System.Collections.Generic.List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		{
			var list = new global::System.Collections.Generic.List<ExtensiblePropertyInstance>();
			foreach (var key in _extensibleProperties.Keys)
			{
				ExtensiblePropertyInstance v = new ExtensiblePropertyInstance();
				v.Name = key;
				v.ValueAsString = _extensibleProperties[key] != null ? _extensibleProperties[key].ToString() : null;
				list.Add(v);
			}
			return list;
		}
		/// <summary>
		/// Each string is converted back to the declared type, so a definition missing at load time
		/// leaves the value as the raw string via the object fallback.
		/// </summary>
		void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(global::System.Collections.Generic.List<ExtensiblePropertyInstance> list)
		{
			foreach (var epi in list)
			{
				((IExtensiblePropertiesObject)this).SetValue(this, epi.Name, epi.ValueAsString);
			}
		}
		/// <summary>
		/// Returns typeof(object) when no definition matches, so the caller always receives a
		/// non-null type.
		/// </summary>
		private global::System.Type FindExtensiblePropertyType(string name)
		{
			foreach (StereoType st in Store.ElementDirectory.FindElements<ModelRoot>()[0].DefinedStereoTypes)
			{
				if (this.GetType() == st.BaseModelElementType)
				{
					foreach (ExtensibleProperty ep in st.DefinedProperties)
					{
						if (ep.PropertyName == name)
						{
							return ep.PropertyType;
						}
					}
				}
			}
			return typeof(object);
		}
		/// <summary>
		/// Example: a property declared as Int32 and given the string "42" is stored as the int 42.
		/// A string such as "abc" makes Convert.ChangeType throw, and nothing is stored for that
		/// name.
		/// </summary>
		private void SetValueFromString(global::System.String propname, object value)
		{
			var type = FindExtensiblePropertyType(propname);
			if (value != null)
			{
				if (type != null)
				{
					_extensibleProperties[propname] = global::System.Convert.ChangeType(value, type);
				}
			}
			else
			{
				// Null skips conversion entirely and is stored under the name, so a later read
				// returns null rather than the stereotype default.
				_extensibleProperties[propname] = null;
			}
		}
		 #endregion
		#endregion
	}
	#endregion
}
