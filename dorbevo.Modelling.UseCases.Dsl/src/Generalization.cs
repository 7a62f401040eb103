using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
namespace dorbevo.Modelling.UseCases
{
	#region Generalization domain class

	/// <summary>
	/// The Generalization domain class.
	/// </summary>
	[DisplayNameResource("dorbevo.Modelling.UseCases.Generalization.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.UseCases.Generalization.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[DomainObjectId("bb936a64-c14e-484b-9018-956d854c1919")]
	[DomainRelationship]
	[CLSCompliant(true)]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel))]
	[TypeDescriptionProvider(typeof(AdditionalPropertiesProvider))]
	public partial class Generalization : global::Microsoft.VisualStudio.Modeling.ElementLink, IExtensiblePropertiesObject
	{
		#region Constructor, domain class Id

		/// <summary>
		/// Domain class Id for Generalization.,
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0xbb936a64U, 0xc14e, 0x484b, 0x90, 0x18, 0x95, 0x6d, 0x85, 0x4c, 0x19, 0x19);
		/// <summary>
		/// DomainRole Subtype id.
		///  has subtypes
		/// </summary>
		public static readonly System.Guid SubtypeDomainRoleId = new System.Guid(0x33a8c6e5U, 0xfe17, 0x4186, 0xb5, 0x73, 0x3c, 0xb1, 0x01, 0x2f, 0x46, 0x2c);
		/// <summary>
		/// DomainRole SuperType id.
		///  has supertypes
		/// </summary>
		public static readonly System.Guid SuperTypeDomainRoleId = new System.Guid(0x07312f83, 0xe8c0, 0x4e66, 0xa4, 0x3d, 0x55, 0x9b, 0x3c, 0x1a, 0x1b, 0xd1);

		/// <summary>
		/// Holds only values set on this link; names never set here are answered from stereotype
		/// defaults. It is a plain field rather than a domain property, so the store's
		/// transactions, undo and serialization do not track it.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, object> _extensibleProperties = new System.Collections.Generic.Dictionary<string, object>();

		#region IExtensiblePropertiesObject Members
		object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
		{
			// The explicit interface path returns the caller's default when no value was set,
			// while GetExtensiblePropertyValue falls back to the stereotype default instead.
			if (this._extensibleProperties.ContainsKey(propname)) return this._extensibleProperties[propname];
			else return defaultvalue;
		}

		void IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
		{
			// Every write goes through SetValueFromString, so values set through the property grid
			// are converted to the stereotype's declared type before being stored.
			this.SetValueFromString(propname, value);
			return;
		}

		/// <summary>
		/// get the value for an extensible property of type string
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public object GetExtensiblePropertyValue(string name)
		{
			if (this._extensibleProperties.ContainsKey(name)) return this._extensibleProperties[name];
			else
			{
				return this.FindExtensiblePropertyDefaultValue(name);
			}
		}

		/// <summary>
		/// checks if a property with a given name exists, and creates it if it doesn't
		/// </summary>
		/// <param name="name">name of the property to find</param>
		/// <param name="type">type of the property if it is created</param>
		/// <param name="defaultValue">return value if the key doesn't exist</param>
		public bool EnsureExtensiblePropertyDefined(string name, System.Type type, object defaultValue)
		{

			// Only the first UseCaseModel in the store is consulted, and indexing [0] throws when
			// the store holds none. Only a stereotype whose base type equals this runtime type
			// exactly matches, so a stereotype defined for a base class does not apply here.
			UseCaseModel model = this.Store.ElementDirectory.FindElements<UseCaseModel>()[0];
			StereoType stype = model.DefinedStereoTypes.FirstOrDefault(s => s.BaseModelElementType == this.GetType());
			if (stype == null)
			{
				stype = new StereoType { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = model };
				model.DefinedStereoTypesAsList.Add(stype);
			}
			if (stype != null)
			{
				var variable = stype.DefinedProperties.FirstOrDefault(p => p.PropertyName == name);
				if (variable == null)
				{
					// A new definition is added to the stereotype, not to this instance, so every
					// Generalization sees it, and its default becomes what
					// GetExtensiblePropertyValue returns until a value is set. The caller's
					// default is stored as the property default, not returned.
					stype.DefinedProperties.Add(new ExtensibleProperty() { PropertyName = name, PropertyType = type, DefaultValueAsObject = defaultValue });
					return true;
				}
			}
			// False means "already defined"; an existing definition keeps its own type and
			// default.
			return false;
		}

		/// <summary>
		/// find the default value of an extensible property of a given name
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		private object FindExtensiblePropertyDefaultValue(string name)
		{
			// The first stereotype for this exact type that defines the name wins; later
			// stereotypes with the same name are not consulted.
			foreach (StereoType type in this.Store.ElementDirectory.FindElements<UseCaseModel>()[0].DefinedStereoTypes)
			{
				if (this.GetType() == type.BaseModelElementType)
				{
					foreach (var extprop in type.DefinedProperties)
					{
						if (extprop.PropertyName == name)
						{
							return extprop.DefaultValueAsObject;
						}
					}

				}
			}
			// A fresh object is returned, not null, when no stereotype defines the name; each call
			// yields a distinct instance, so callers cannot compare it against a shared "missing"
			// marker.
			return new object();
		}

		/// <summary>
		/// return a list of all extensible properties of this instance and their value as string
		/// </summary>
		/// <returns></returns>
		System.Collections.Generic.List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		{
			var list = new System.Collections.Generic.List<ExtensiblePropertyInstance>();
			foreach (var name in this._extensibleProperties.Keys)
			{
				var v = new ExtensiblePropertyInstance();
				v.Name = name;
				// Values are flattened with ToString, so SetExtensiblePropertyInstanceValues can
				// read them back only for types whose string form Convert.ChangeType accepts; null
				// stays null rather than becoming an empty string.
				v.ValueAsString = this._extensibleProperties[name] == null ? null : this._extensibleProperties[name].ToString();
				list.Add(v);
			}
			return list;
		}

		/// <summary>
		/// set the value of all extensible properies of the instance
		/// </summary>
		/// <param name="list"></param>
		void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(System.Collections.Generic.List<ExtensiblePropertyInstance> list)
		{
			// Only names present in the list are written; entries already stored but missing from
			// the list keep their current values.
			foreach (var v in list) ((IExtensiblePropertiesObject)this).SetValue(this, v.Name, v.ValueAsString);
		}

		/// <summary>
		/// find the allowed type of an extensible property of a given name
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		private System.Type FindExtensiblePropertyType(string name)
		{
			// Same search order as FindExtensiblePropertyDefaultValue, so the type and default of
			// a name always come from the same stereotype.
			foreach (StereoType type in this.Store.ElementDirectory.FindElements<UseCaseModel>()[0].DefinedStereoTypes)
			{
				if (this.GetType() == type.BaseModelElementType)
				{
					foreach (var extprop in type.DefinedProperties)
					{
						if (extprop.PropertyName == name)
						{
							return extprop.PropertyType;
						}
					}

				}
			}
			// Falls back to object so that SetValueFromString can still store undefined names
			// unconverted.
			return typeof(object);
		}

		/// <summary>
		/// set the value of an extensible property
		/// </summary>
		/// <param name="propname"></param>
		/// <param name="value"></param>
		private void SetValueFromString(string propname, object value)
		{
			// An undefined name resolves to object, so ChangeType leaves the value as it is and
			// the entry is still stored even though no stereotype declares it.
			var t = this.FindExtensiblePropertyType(propname);
			if (value != null)  // set value only when defined
			{
				if (t != null)
				{
					// Convert.ChangeType turns the incoming value, usually the string form from
					// SetExtensiblePropertyInstanceValues, into the type the stereotype declares,
					// for example "42" to 42 when the type is Int32. A string that does not parse
					// throws, and the stored value is left as it was.
					this._extensibleProperties[propname] = System.Convert.ChangeType(value, t);

				}
			}
			else
			{
				// Null is stored as an explicit entry rather than removing the key, so
				// GetExtensiblePropertyValue returns null afterwards instead of falling back to
				// the stereotype default.
				_extensibleProperties[propname] = null;
			}
			return;
		}
		#endregion

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="source">UseCaseElement instance to play the Subtype role.</param>
		/// <param name="target">UseCaseElement instance to play the SuperType role.</param>
		public Generalization(global::dorbevo.Modelling.UseCases.UseCaseElement source, global::dorbevo.Modelling.UseCases.UseCaseElement target)
			: base(source!=null ? source.Partition : null, new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] { new global::Microsoft.VisualStudio.Modeling.RoleAssignment(SubtypeDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(SuperTypeDomainRoleId, target) }, null)
		{
		}

		/// <summary>
		/// You can create links between ModelElements with the same Store as source and target
		/// If you use Store.ElementFactory, Partition will be assigned automatically, otherwise, remember to assign a partition.
		/// For example: new Generalization(store, new RoleAssignment(SuperTypeDomainRoleId, modelElementInstance), new RoleAssignment(SubtypeDomainRoleId, modelElementInstance));
		/// </summary>
		/// <param name="store">IStore where the instance resides.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public Generalization(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, roleAssignments, null)
		{
		}

		/// <summary>
		/// You can create links between ModelElements with the same Store as source and target
		/// If you use Store.ElementFactory, Partition will be assigned automatically, otherwise, remember to assign a partition.
		/// For example: new Generalization(store, new RoleAssignment(SuperTypeDomainRoleId, modelElementInstance), new RoleAssignment(SubtypeDomainRoleId, modelElementInstance), new PropertyAssignment(Generalization.NameDomainPropertyId, "Name of link"));
		/// </summary>
		/// <param name="store">IStore where the instance resides.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id and value pairs to set once the instance is created.</param>
		public Generalization(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// You can create links between ModelElements with the same Store as source and target
		/// For example: new Generalization(store.DefaultPartition, new RoleAssignment(SuperTypeDomainRoleId, modelElementInstance), new RoleAssignment(SubtypeDomainRoleId, modelElementInstance));
		/// </summary>
		/// <param name="partition">Partition where the instance should be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public Generalization(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// You can create links between ModelElements with the same Store as source and target
		/// For example: new Generalization(store.DefaultPartition, new RoleAssignment(SuperTypeDomainRoleId, modelElementInstance), new RoleAssignment(SubtypeDomainRoleId, modelElementInstance), new PropertyAssignment(Generalization.NameDomainPropertyId, "Name of link"));
		/// </summary>
		/// <param name="partition">Partition where the instance should be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id and value pairs to set once the instance is created.</param>
		public Generalization(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
	}
	#endregion // Generalization domain class
	#region SubtypeDomainRole domain role

	public partial class Generalization
	{
		#region Subtype domain role
		/// <summary>
		/// DomainRole Subtype corresponding to the Id: 33a8c6e5-fe17-4186-b573-3cb1012f462c has subtypes
		/// has subtypes
		/// </summary>
		[DescriptionResource("dorbevo.Modelling.UseCases.Generalization/Subtype.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("dorbevo.Modelling.UseCases.Generalization/Subtype.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DomainObjectId("33a8c6e5-fe17-4186-b573-3cb1012f462c")]
		[DomainRole(DomainRoleOrder.Source, Multiplicity = Multiplicity.ZeroMany, PropertyDisplayNameKey = "dorbevo.Modelling.UseCases.Generalization/Subtype.PropertyDisplayName", PropagatesCopy = PropagatesCopyOption.DoNotPropagateCopy, PropertyName = "SuperTypes")]
		public virtual UseCaseElement Subtype
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return (UseCaseElement)DomainRoleInfo.GetRolePlayer(this, SubtypeDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, SubtypeDomainRoleId, value);
				return;
			}
		}
		/// <summary>
		/// Returns a LinkedElementCollection&lt;SuperType&gt; of the elements linked to the given Subtype instance.
		/// </summary>
		/// <param name="element">Subtype instance to match</param>
		/// <returns>LinkedElementCollection&lt;SuperType&gt; of matching elements.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static LinkedElementCollection<UseCaseElement> GetSuperTypes(UseCaseElement element)
		{
			// Starting from the subtype side yields the elements at the other end, its supertypes,
			// which is why the Subtype role is declared with the property name "SuperTypes".
			return GetRoleCollection<LinkedElementCollection<UseCaseElement>, UseCaseElement>(element, SubtypeDomainRoleId);
		}
		#endregion
	}
	#endregion // SubtypeDomainRole domain role
	#region SuperTypeDomainRole domain role

	public partial class Generalization
	{
		#region SuperType domain role
		/// <summary>
		/// DomainRole SuperType corresponding to the Id: 07312f83-e8c0-4e66-a43d-559b3c1a1bd1 has supertypes
		/// has supertypes
		/// </summary>
		[DescriptionResource("dorbevo.Modelling.UseCases.Generalization/SuperType.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("dorbevo.Modelling.UseCases.Generalization/SuperType.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DomainObjectId("07312f83-e8c0-4e66-a43d-559b3c1a1bd1")]
		[DomainRole(DomainRoleOrder.Target, Multiplicity = Multiplicity.ZeroMany, PropertyDisplayNameKey = "dorbevo.Modelling.UseCases.Generalization/SuperType.PropertyDisplayName", PropagatesCopy = PropagatesCopyOption.DoNotPropagateCopy, PropertyName = "Subtypes")]
		public virtual UseCaseElement SuperType
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return (UseCaseElement)DomainRoleInfo.GetRolePlayer(this, SuperTypeDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, SuperTypeDomainRoleId, value);
				return;
			}
		}
		/// <summary>
		/// Returns a LinkedElementCollection&lt;Subtype&gt; of the elements linked to the given SuperType instance.
		/// </summary>
		/// <param name="element">SuperType instance to match</param>
		/// <returns>LinkedElementCollection&lt;Subtype&gt; of matching elements.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static LinkedElementCollection<UseCaseElement> GetSubtypes(UseCaseElement element)
		{
			// Mirror of GetSuperTypes: starting from the supertype side yields its subtypes.
			return GetRoleCollection<LinkedElementCollection<UseCaseElement>, UseCaseElement>(element, SuperTypeDomainRoleId);
		}
		#endregion
	}

	#endregion // SuperTypeDomainRole domain role

	#region Multiplicity relationship accessors

	public partial class Generalization
	{
		/// <summary>
		/// Gets a ReadOnlyCollection&lt;Generalization&gt; of all links for which the instance is playing the Subtype role.
		/// </summary>
		/// <param name="subtypeInstance">A UseCaseElement instance to get Generalization links for.</param>
		/// <returns>ReadOnlyCollection&lt;Generalization&gt;</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<Generalization> GetLinksToSuperTypes(global::dorbevo.Modelling.UseCases.UseCaseElement subtypeInstance)
		{
			return DomainRoleInfo.GetElementLinks<Generalization>(subtypeInstance, SubtypeDomainRoleId);
		}
		/// <summary>
		/// Gets a ReadOnlyCollection&lt;Generalization&gt; of all links for which the instance is playing the SuperType role.
		/// </summary>
		/// <param name="superTypeInstance">A UseCaseElement instance to get Generalization links for.</param>
		/// <returns>ReadOnlyCollection&lt;Generalization&gt;</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<Generalization> GetLinksToSubtypes(global::dorbevo.Modelling.UseCases.UseCaseElement superTypeInstance)
		{
			return DomainRoleInfo.GetElementLinks<Generalization>(superTypeInstance, SuperTypeDomainRoleId);
		}
		/// <summary>
		/// Gets a ReadOnlyCollection&lt;Generalization&gt; of all links across the supplied Generalization relationship.
		/// </summary>
		/// <param name="source">A UseCaseElement instance to match as Subtype.</param>
		/// <param name="target">A UseCaseElement instance to match as SuperType.</param>
		/// <returns>ReadOnlyCollection&lt;Generalization&gt;</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<Generalization> GetLinks(global::dorbevo.Modelling.UseCases.UseCaseElement source, global::dorbevo.Modelling.UseCases.UseCaseElement target)
		{
			List<Generalization> links = new List<Generalization>();
			// Only links where source plays Subtype are searched, so a link in the opposite
			// direction between the same two elements is not returned.
			var linksCollection = DomainRoleInfo.GetElementLinks<Generalization>(source, SubtypeDomainRoleId);
			if (null != linksCollection)
			{
				foreach (Generalization link in linksCollection)
				{
					// Calling Equals on target throws when target is null, whereas a null source
					// leaves the role-player lookup to the modeling library.
					if (target.Equals(link.SuperType))
					{
						links.Add(link);
					}
				}
			}
			// Several links may join the same pair, because both roles are ZeroMany and nothing
			// here prevents duplicates; all of them are returned, in the library's link order.
			return links.AsReadOnly();
		}
		/// <summary>
		/// Gets the first Generalization link between the given Subtype and SuperType instances, or null if there is none.
		/// </summary>
		/// <param name="source">A UseCaseElement instance to match as Subtype.</param>
		/// <param name="target">A UseCaseElement instance to match as SuperType.</param>
		/// <returns>Generalization</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static Generalization GetLink(global::dorbevo.Modelling.UseCases.UseCaseElement source, global::dorbevo.Modelling.UseCases.UseCaseElement target)
		{
			var linksCollection = DomainRoleInfo.GetElementLinks<Generalization>(source, SubtypeDomainRoleId);
			if (null != linksCollection)
			{
				foreach (Generalization link in linksCollection)
				{
					if (target.Equals(link.SuperType))
					{
						// Returns the first match in link order, so when duplicates exist which
						// one comes back depends on that order.
						return link;
					}
				}
			}
			return null;
		}
	}

	#endregion
}
