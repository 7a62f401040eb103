namespace dorbevo.Modelling.Components
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::System.Diagnostics;
	using global::System.Linq;
	using global::System.Windows.Forms;
	using System.ComponentModel.Design;
	using global::Microsoft.VisualStudio.Modeling;
	using global::Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	
	/// <summary>
	/// There are no descriptions for this type in the model.
	/// </summary>
	[DescriptionResource("dorbevo.Modelling.Components.Generalization.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	[TypeDescriptionProvider(typeof(AdditionalPropertiesProvider))]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel))]
	[DomainObjectId("16654fa5-738d-4341-88a3-a1974c23ad3c")]
	[DisplayNameResource("dorbevo.Modelling.Components.Generalization.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DomainRelationship]
	public class Generalization : ElementLink, IExtensiblePropertiesObject 
	{
		/// <summary>
		/// Must equal the DomainObjectId on the class; the store resolves the domain class by this
		/// value.
		/// </summary>
		public new static readonly System.Guid DomainClassId = new System.Guid(0x16654fa5, unchecked((short)0x738d), 0x4341, 0x88, 0xa3, 0xa1, 0x97, 0x4c, 0x23, 0xad, 0x3c);
		public static readonly System.Guid SuperclassDomainRoleId = new System.Guid(0xafcb9bb9, 0xba1f, 0x438b, 0xbe, 0x80, 0xdf, 0x49, 0x83, 0x75, 0x1d, 0xcd);
		public static readonly System.Guid SubclassDomainRoleId = new System.Guid(0x659d67af, unchecked((short)0xf584), 0x40a9, 0x9e, 0x2e, 0xf1, 0xd6, 0x67, 0x07, 0xf3, 0xe0);
		
		/// <summary>
		/// The instance argument is ignored; only this link's own values are read. An unset name
		/// returns the caller's default and never consults the stereotype default, unlike
		/// GetExtensiblePropertyValue.
		/// </summary>
		object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
		{
			if (_extensibleProperties.ContainsKey(propname))
			{
				return _extensibleProperties[propname];
			}
			return defaultvalue;
		}
		
		void IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
		{
			// Every set goes through type conversion, so values coming from a property grid or
			// from serialized strings are stored as the declared type.
			SetValueFromString(propname, value);
		}
		
		public object GetExtensiblePropertyValue(string name)
		{
			if (_extensibleProperties.ContainsKey(name))
			{
				return _extensibleProperties[name];
			}
			// A value that was set, including an explicit null, takes precedence over the
			// stereotype default.
			return FindExtensiblePropertyDefaultValue(name);
		}

		/// <summary>
		/// Ensures that a property is defined for the current stereotype. Returns true if the property was added, otherwise false.
		/// </summary>
		/// <Param name="name">Name of the extensible property.</Param>
		/// <Param name="type">System.Type of the extensible property.</Param>
		/// <Param name="defaultValue">Default value for the property. Pass an empty object to indicate that no default value exists.</Param>
		public bool EnsureExtensiblePropertyDefined(string name, Type type, object defaultValue)
		{
			// Assumes the store holds at least one ComponentModel and uses the first one found; an
			// empty store makes this indexer throw. The same lookup is repeated in
			// FindExtensiblePropertyDefaultValue and FindExtensiblePropertyType, so they all read
			// from the same model.
			ComponentModel file = Store.ElementDirectory.FindElements<ComponentModel>()[0];
			// Matches on the exact runtime type, so a subclass of Generalization does not match a
			// stereotype whose base type is Generalization. If no stereotype matches, one is added
			// for this type.
			StereoType stereoType = file.DefinedStereoTypes.FirstOrDefault(s => s.BaseModelElementType == this.GetType());
			if (stereoType == null)
			{
				stereoType = new StereoType { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = file };
				file.DefinedStereoTypesAsList.Add(stereoType);
			}
			// Property names are compared with ordinal, case-sensitive equality. Only the first
			// stereotype that matches is searched, while the two lookup helpers search every
			// matching stereotype.
			ExtensibleProperty metadata = stereoType.DefinedProperties.FirstOrDefault(p => p.PropertyName == name);
			// An existing definition is left unchanged even if its type or default differs from
			// the arguments. That keeps the call idempotent: repeated calls with the same name add
			// only one definition.
			if (metadata == null)
			{
				stereoType.DefinedProperties.Add(
					new ExtensibleProperty()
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
			ComponentModel file = Store.ElementDirectory.FindElements<ComponentModel>()[0];
			foreach (StereoType s in file.DefinedStereoTypes)
			{
				if (this.GetType() == s.BaseModelElementType)
				{
					foreach (ExtensibleProperty metadata in s.DefinedProperties)
					{
						if (metadata.PropertyName == name)
						{
							return metadata.DefaultValueAsObject;
						}
					}
				}
			}
			// A fresh object means "no default defined". Callers can only tell it apart by its
			// runtime type being exactly object, because each call returns a new instance that
			// never equals an earlier one.
			return new object();
		}
		
		/// <summary>
		/// Holds only values that were set on this instance. Names that were never set are absent
		/// here, so their defaults are resolved on each read.
		/// </summary>
		private Dictionary<string, object> _extensibleProperties = new Dictionary<string, object>();
		
		List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		{
			List<ExtensiblePropertyInstance> valueList = new List<ExtensiblePropertyInstance>();
			foreach (string key in this._extensibleProperties.Keys)
			{
				ExtensiblePropertyInstance instance = new ExtensiblePropertyInstance();
				instance.Name = key;
				// Values are serialized with ToString using the current culture, and a null is
				// kept as a null string. SetExtensiblePropertyInstanceValues converts them back
				// through the declared type.
				instance.ValueAsString = _extensibleProperties[key] != null ? _extensibleProperties[key].ToString() : null;
				valueList.Add(instance);
			}
			return valueList;
		}
		
		void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(List<ExtensiblePropertyInstance> list)
		{
			// Entries are applied in list order, so a duplicate name ends with its last value. A
			// null list throws.
			foreach (ExtensiblePropertyInstance instance in list)
			{
				(this as IExtensiblePropertiesObject).SetValue(this, instance.Name, instance.ValueAsString);
			}
		}
		
		private Type FindExtensiblePropertyType(string name)
		{
			ComponentModel file = Store.ElementDirectory.FindElements<ComponentModel>()[0];
			foreach (StereoType s in file.DefinedStereoTypes)
			{
				if (this.GetType() == s.BaseModelElementType)
				{
					foreach (ExtensibleProperty metadata in s.DefinedProperties)
					{
						if (metadata.PropertyName == name)
						{
							return metadata.PropertyType;
						}
					}
				}
			}
			// An unknown name falls back to object, so SetValueFromString still stores the value.
			// Convert.ChangeType to object returns the value unchanged, as long as it implements
			// IConvertible.
			return typeof(object);
		}
		
		private void SetValueFromString(string propname, object value)
		{
			// FindExtensiblePropertyType never returns null, so the type check below always
			// passes. A value that cannot be converted to the declared type makes
			// Convert.ChangeType throw, and the previous value is kept.
			Type type = FindExtensiblePropertyType(propname);
			if (value != null)
			{
				if (type != null)
				{
					// Converts to the type declared by the stereotype. For example, the string
					// "42" becomes an Int32 42 when the property is declared as Int32. Parsing
					// uses the current culture.
					_extensibleProperties[propname] = Convert.ChangeType(value, type);
				}
			}
			else
			{
				// Null is stored as an explicit entry rather than removing the key. GetValue and
				// GetExtensiblePropertyValue therefore return null instead of the default.
				_extensibleProperties[propname] = null;
			}
		}
		/// <summary>
		/// RelationshipDomainClass Generalization.
		/// </summary>
		/// <param name="source">Source RolePlayer instance for Generalization.</param>
		/// <param name="target">Target RolePlayer instance for Generalization.</param>
		public Generalization(global::dorbevo.Modelling.Components.Component source, global::dorbevo.Modelling.Components.Component target) : 
				base((source != null ? source.Partition : null), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.Components.Generalization.SuperclassDomainRoleId, ((global::Microsoft.VisualStudio.Modeling.ModelElement)(source))), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.Components.Generalization.SubclassDomainRoleId, ((global::Microsoft.VisualStudio.Modeling.ModelElement)(target))))
		{
		}
		/// <summary>
		/// RelationshipDomainClass Generalization.
		/// </summary>
		/// <param name="store">Store where instance is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public Generalization(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : 
				base((store != null ? store.DefaultPartitionForClass(Generalization.DomainClassId) : null), roleAssignments)
		{
		}
		/// <summary>
		/// RelationshipDomainClass Generalization.
		/// </summary>
		/// <param name="store">Store where instance is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id and value pairs to set once the instance is created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public Generalization(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base((store != null ? store.DefaultPartitionForClass(Generalization.DomainClassId) : null), roleAssignments, propertyAssignments)
		{
		}
		/// <summary>
		/// RelationshipDomainClass Generalization.
		/// </summary>
		/// <param name="partition">Partition where instance is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public Generalization(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : 
				base(partition, roleAssignments)
		{
		}
		/// <summary>
		/// RelationshipDomainClass Generalization.
		/// </summary>
		/// <param name="partition">Partition where instance is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id and value pairs to set once the instance is created.</param>
		public Generalization(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(partition, roleAssignments, propertyAssignments)
		{
		}
		#region Domain Role 'Superclass' (Role: Superclass, Opposite: Subclasses)
		#region Properties 
		/// <summary>
		/// A superclass in a generalization relationship
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("afcb9bb9-ba1f-438b-be80-df4983751dcd")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName="Subclasses", PropertyDisplayNameKey="dorbevo.Modelling.Components.Generalization/Superclass.PropertyDisplayName", Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany, PropagatesCopy=global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy)]
		[DescriptionResource("dorbevo.Modelling.Components.Generalization/Superclass.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("dorbevo.Modelling.Components.Generalization/Superclass.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.Components.Component Superclass
		{
			[DebuggerStepThrough()]
			get
			{
				return ((global::dorbevo.Modelling.Components.Component)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, SuperclassDomainRoleId)));
			}
			[DebuggerStepThrough()]
			set
			{
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, SuperclassDomainRoleId, value);
			}
		}

		#endregion
		#region Factory methods 
		/// <summary>
		/// Returns the Superclass RolePlayer for a Subclasses LinkedElementCollection.
		/// </summary>
		[DebuggerStepThrough()]
		public static global::dorbevo.Modelling.Components.Component GetSuperclass(global::dorbevo.Modelling.Components.Component element)
		{
			// The subclass side has multiplicity ZeroOne, so an element has at most one
			// superclass. Null means it has none.
			return ((global::dorbevo.Modelling.Components.Component)(((global::Microsoft.VisualStudio.Modeling.ModelElement)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, SubclassDomainRoleId))) as global::dorbevo.Modelling.Components.Component));
		}

		/// <summary>
		/// Sets the Superclass RolePlayer for a Subclasses LinkedElementCollection.
		/// </summary>
		[DebuggerStepThrough()]
		public static void SetSuperclass(global::dorbevo.Modelling.Components.Component element, global::dorbevo.Modelling.Components.Component newSuperclass)
		{
			// Because the Subclass role has multiplicity ZeroOne, this replaces any existing
			// superclass link for the element. Passing null removes that link.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, SubclassDomainRoleId, newSuperclass);
		}

		#endregion

		#endregion
		#region Domain Role 'Subclass' (Role: Subclass, Opposite: Superclass)
		#region Properties 
		/// <summary>
		/// A subclass in a generalization relationship
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("659d67af-f584-40a9-9e2e-f1d66707f3e0")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName="Superclass", Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroOne, PropertyDisplayNameKey="dorbevo.Modelling.Components.Generalization/Subclass.PropertyDisplayName", PropagatesCopy=global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy)]
		[DescriptionResource("dorbevo.Modelling.Components.Generalization/Subclass.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("dorbevo.Modelling.Components.Generalization/Subclass.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.Components.Component Subclass
		{
			[DebuggerStepThrough()]
			get
			{
				return ((global::dorbevo.Modelling.Components.Component)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, SubclassDomainRoleId)));
			}
			[DebuggerStepThrough()]
			set
			{
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, SubclassDomainRoleId, value);
			}
		}

		#endregion
		#region Factory methods 
		/// <summary>
		/// Returns the Subclass RolePlayer for a Superclass LinkedElementCollection.
		/// </summary>
		[DebuggerStepThrough()]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.Component> GetSubclasses(global::dorbevo.Modelling.Components.Component element)
		{
			// Returns the live role collection, not a snapshot. It is empty when the element has
			// no subclasses.
			return global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<LinkedElementCollection<Component>, Component>(element, Generalization.SuperclassDomainRoleId);
		}

		#endregion
		#region Deprecated Relationship Methods 
		/// <summary>
		/// Returns the collection of links where the specified superclassinstance is playing the Superclass role.
		/// <para>Callers must import the dorbevo.Modelling.Components.Dsl DomainModel before they can call this method.</para>
		/// </summary>
		[DebuggerStepThrough()]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.Components.Generalization> GetLinksToSubclasses(global::dorbevo.Modelling.Components.Component superclassInstance)
		{
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.Components.Generalization>(superclassInstance, Generalization.SuperclassDomainRoleId);
		}
		
		/// <summary>
		/// Returns the link where the specified subclassinstance is playing the Subclass role.
		/// <para>Callers must import the dorbevo.Modelling.Components.Dsl DomainModel before they can call this method.</para>
		/// </summary>
		[DebuggerStepThrough()]
		public static global::dorbevo.Modelling.Components.Generalization GetLinkToSuperclass(global::dorbevo.Modelling.Components.Component subclassInstance)
		{
			global::System.Collections.Generic.IList<dorbevo.Modelling.Components.Generalization> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<dorbevo.Modelling.Components.Generalization>(subclassInstance, SubclassDomainRoleId);
			// With ZeroOne multiplicity there is at most one link, so only the first is returned.
			return ((links.Count > 0) ? links[0] : null);
		}
		
		/// <summary>
		/// Return a collection of links of this type between source and the target. (Does not check for inherited relationships.)
		/// </summary>
		[DebuggerStepThrough()]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.Components.Generalization> GetLinks(global::dorbevo.Modelling.Components.Component source, global::dorbevo.Modelling.Components.Component target)
		{
			System.Collections.Generic.List<Generalization> links = new System.Collections.Generic.List<Generalization>();
			global::System.Collections.Generic.IList<dorbevo.Modelling.Components.Generalization> linksToTargets = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<dorbevo.Modelling.Components.Generalization>(source, Generalization.SuperclassDomainRoleId);
			foreach (Generalization candidateLink in linksToTargets)
			{
				// Calls Equals on target, so a null target throws as soon as the source has any
				// outgoing link. Only direct links from source are checked.
				if ((target.Equals(candidateLink.Subclass)))
				{
					links.Add(candidateLink);
				}
			}
			return links.AsReadOnly();
		}
		
		/// <summary>
		/// Return a link of this type between source and the target or null if none found. (Does not check for inherited relationships.)
		/// </summary>
		[DebuggerStepThrough()]
		public static global::dorbevo.Modelling.Components.Generalization GetLink(global::dorbevo.Modelling.Components.Component source, global::dorbevo.Modelling.Components.Component target)
		{
			global::System.Collections.Generic.IList<dorbevo.Modelling.Components.Generalization> linksToTargets = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<dorbevo.Modelling.Components.Generalization>(source, Generalization.SuperclassDomainRoleId);
			foreach (Generalization candidateLink in linksToTargets)
			{
				if ((target.Equals(candidateLink.Subclass)))
				{
					// Returns the first match. More than one link between the same pair is
					// possible, because nothing shown here prevents duplicates; GetLinks returns
					// them all.
					return candidateLink;
				}
			}
			return null;
		}
		#endregion
		#endregion
	}
}
