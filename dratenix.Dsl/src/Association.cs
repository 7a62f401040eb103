using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace dratenix.Dsl
{
	#region Model
	/// <summary>
	/// DomainRelationship Association.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("ffde5b19-644c-4af4-b15b-da384ec10d57")]
	[CLSCompliant(true)]
	[DomainRelationship(AllowsDuplicates = true)]
#pragma warning disable 1591
	[global::System.ComponentModel.TypeDescriptionProvider(typeof(global::dratenix.Dsl.AdditionalPropertiesProvider))]
	[Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::dratenix.Dsl.dratenixDomainModel))]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dratenix.Dsl.Association.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dratenix.Dsl.Association.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
#pragma warning restore 1591
	public partial class Association : PersistentRelation, IExtensiblePropertiesObject
	{
		#region DomainClass Id
		/// <summary>
		/// Association domain class Id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0xffde5b19U, 0x644c, 0x4af4, 0xb1, 0x5b, 0xda, 0x38, 0x4e, 0xc1, 0x0d, 0x57);
		#endregion

		#region Constructor

		/// <summary>
		/// Relationship constructor.
		/// </summary>
		public Association(PersistentObject source, PersistentObject target)
			: base((source != null) ? source.Partition : null,
				new RoleAssignment[] {
					new RoleAssignment(SourceDomainRoleId, source),
					new RoleAssignment(TargetDomainRoleId, target) },
				null)
		{
		}


		/// <summary>
		/// DomainRelationship Constructor (for copy cloning)
		/// </summary>
		public Association(Store store, params RoleAssignment[] roleAssignments)
			: base((store != null) ? store.DefaultPartitionForClass(Association.DomainClassId) : null, roleAssignments, null)
		{
		}

		/// <summary>
		/// DomainRelationship Constructor (for copy cloning)
		/// </summary>
		public Association(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base((store != null) ? store.DefaultPartitionForClass(Association.DomainClassId) : null, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// DomainRelationship Constructor (for partitioning)
		/// </summary>
		public Association(Partition partition, params RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null)
		{
		}
		/// <summary>
		/// DomainRelationship Constructor (for partitioning)
		/// </summary>
		public Association(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		#endregion

		#region Domain Roles/Source
		/// <summary>
		/// DomainRole Source id
		/// </summary>
		public static readonly System.Guid SourceDomainRoleId = new System.Guid(0x2972b7a8U, 0xa126, 0x440b, 0x8b, 0x94, 0x46, 0x51, 0x8e, 0x71, 0x9e, 0xfe);

		/// <summary>
		/// Strongly typed wrapper around the base role player
		/// </summary>
		[DomainObjectId("2972b7a8-a126-440b-8b94-46518e719efe")]
		[DomainRole(DomainRoleOrder.Source, RolePlayer = typeof(PersistentObject), PropertyName = "AssociatedTargets", PropagatesCopy = PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
#pragma warning disable 1591
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dratenix.Dsl.Association/Source.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dratenix.Dsl.Association/Source.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
#pragma warning restore 1591
		public override PersistentObjectBase Source
		{
			[DebuggerStepThrough]
			get { return (PersistentObjectBase)DomainRoleInfo.GetRolePlayer(this, SourceDomainRoleId); }
			[DebuggerStepThrough]
			set { DomainRoleInfo.SetRolePlayer(this, SourceDomainRoleId, value); }
		}

		/// <summary>
		/// Returns the collection of Source elements linked to the given target element.
		/// </summary>
		[DebuggerStepThrough]
		public static LinkedElementCollection<PersistentObject> GetAssociatedSources(PersistentObject element)
		{
			// The target role id is passed because the sources are reached from an element playing
			// the Target role.
			return GetRoleCollection<LinkedElementCollection<PersistentObject>, PersistentObject>(element, TargetDomainRoleId);
		}
		#endregion
		#region Domain Roles/Target
		/// <summary>
		/// DomainRole Target id
		/// </summary>
		public static readonly System.Guid TargetDomainRoleId = new System.Guid(0xa69e4e66U, 0x7253, 0x4627, 0xa8, 0x09, 0xf7, 0xf7, 0xfe, 0xbd, 0x5f, 0x08);

		/// <summary>
		/// Strongly typed wrapper around the base role player
		/// </summary>
		[DomainObjectId("a69e4e66-7253-4627-a809-f7f7febd5f08")]
		[DomainRole(DomainRoleOrder.Target, RolePlayer = typeof(PersistentObject), PropertyName = "AssociatedSources", PropagatesCopy = PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
#pragma warning disable 1591
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dratenix.Dsl.Association/Target.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dratenix.Dsl.Association/Target.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
#pragma warning restore 1591
		public override PersistentObjectBase Target
		{
			[DebuggerStepThrough]
			get { return (PersistentObjectBase)DomainRoleInfo.GetRolePlayer(this, TargetDomainRoleId); }
			[DebuggerStepThrough]
			set { DomainRoleInfo.SetRolePlayer(this, TargetDomainRoleId, value); }
		}

		/// <summary>
		/// Returns the collection of Target elements linked to the given source element.
		/// </summary>
		[DebuggerStepThrough]
		public static LinkedElementCollection<PersistentObject> GetAssociatedTargets(PersistentObject element)
		{
			// The source role id is passed because the targets are reached from an element playing
			// the Source role.
			return GetRoleCollection<LinkedElementCollection<PersistentObject>, PersistentObject>(element, SourceDomainRoleId);
		}

		#endregion

		#region DomainRole relationship get

		/// <summary>
		/// Gets the Association from the source to the Target
		/// </summary>
		[DebuggerStepThrough]
		public static ReadOnlyCollection<Association> GetLinksToAssociatedTargets(PersistentObject sourceInstance)
		{
			// The returned links are those in which sourceInstance plays the Source role.
			return DomainRoleInfo.GetElementLinks<Association>(sourceInstance, Association.SourceDomainRoleId);
		}

		/// <summary>
		/// Gets the Association from the target to the Source
		/// </summary>
		[DebuggerStepThrough]
		public static ReadOnlyCollection<Association> GetLinksToAssociatedSources(PersistentObject targetInstance)
		{
			// The returned links are those in which targetInstance plays the Target role.
			return DomainRoleInfo.GetElementLinks<Association>(targetInstance, Association.TargetDomainRoleId);
		}


		/// <summary>
		/// Gets the Association links between the given source and target
		/// </summary>
		[DebuggerStepThrough]
		public static ReadOnlyCollection<Association> GetLinks(PersistentObject source, PersistentObject target)
		{
			// Duplicates are allowed on this relationship, so several links can join the same
			// source and target and all are returned.
			List<Association> links = new List<Association>();
			// Links where the given source plays the Source role; only those whose Target equals
			// the given target are kept.
			IList<Association> associatedSources = DomainRoleInfo.GetElementLinks<Association>(source, SourceDomainRoleId);
			foreach (Association link in associatedSources)
			{
				// Compares from the target side, so a null target throws even when the source has
				// no links.
				if (target.Equals(link.Target))
				{
					links.Add(link);
				}
			}
			return links.AsReadOnly();
		}
		#endregion


	}
	#endregion

	#region IExtensiblePropertiesObject implementation
	public partial class Association : IExtensiblePropertiesObject
	{
		/// <summary>
		/// Per-link values keyed by property name; only names explicitly set appear here, and this
		/// dictionary is not part of the domain properties in the store.
		/// </summary>
		private Dictionary<string, object> _extensibleProperties = new Dictionary<string, object>();

#pragma warning disable 1591
		object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
#pragma warning restore 1591
		{
			// Only values set on this link are returned here; unlike GetExtensiblePropertyValue, a
			// missing name yields the caller's default, not the model default.
			return _extensibleProperties.ContainsKey(propname) ? _extensibleProperties[propname] : defaultvalue;
		}

#pragma warning disable 1591
		void IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
#pragma warning restore 1591
		{
			// Values arriving through the interface, including strings read back from persisted
			// instance values, are converted to the declared property type before being stored.
			SetValueFromString(propname, value);
		}

		/// <summary>
		/// Gets the extensible property
		/// </summary>
		/// <param name="name">Property name</param>
		/// <returns>Property value</returns>
		public object GetExtensiblePropertyValue(string name)
		{
			// A name never set on this link falls back to the default declared in the model, so
			// changing a stereotype default changes what unset links report.
			return _extensibleProperties.ContainsKey(name) ? _extensibleProperties[name] : FindExtensiblePropertyDefaultValue(name);
		}

		/// <summary>
		/// Defines the extensible property with provided default value
		/// </summary>
		/// <param name="name">Property name</param>
		/// <param name="type">Property type</param>
		/// <param name="defaultValue">Default valiue</param>
		/// <returns><c>True</c> if that property was declared by the method call, <c>False</c> if it was declared before.</returns>
		public bool EnsureExtensiblePropertyDefined(string name, System.Type type, object defaultValue)
		{
			// Index 0 assumes the store holds at least one PersistentObjectModel; with none, this
			// throws before any lookup.
			PersistentObjectModel rootElement = Store.ElementDirectory.FindElements<PersistentObjectModel>()[0];
			// The stereotype is matched by exact runtime type, so subclasses of Association do not
			// pick up its stereotype.
			StereoType sType = rootElement.DefinedStereoTypes.FirstOrDefault(s => s.BaseModelElementType == this.GetType());
			if (sType == null)
			{
				sType = new StereoType { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = rootElement };
				rootElement.DefinedStereoTypesAsList.Add(sType);
			}
			// Property names are compared with ordinal string equality, so names differing only in
			// case count as distinct properties.
			ExtensibleProperty existent = sType.DefinedProperties.FirstOrDefault(p => p.PropertyName == name);
			if (existent == null)
			{
				// The new declaration is added to the shared stereotype, so it applies to every
				// link of this type, not just this one.
				sType.DefinedProperties.Add(new ExtensibleProperty() { PropertyName = name, PropertyType = type, DefaultValueAsObject = defaultValue });
				return true;
			}
			else // Already there - cannot define it again
			{
				return false;
			}
		}

		// Helper: looks up the default value for the property defined in the model
		private object FindExtensiblePropertyDefaultValue(string name)
		{
			PersistentObjectModel rootElement = Store.ElementDirectory.FindElements<PersistentObjectModel>()[0];
			foreach (var sType in rootElement.DefinedStereoTypes)
			{
				// Exact type match, as in EnsureExtensiblePropertyDefined; the first stereotype
				// holding a matching name wins when several target the same type.
				if (this.GetType() == sType.BaseModelElementType)
				{
					foreach (var property in sType.DefinedProperties)
					{
						if (property.PropertyName == name)
						{
							return property.DefaultValueAsObject;
						}
					}
				}
			}
			// An undeclared name yields a fresh object instance rather than null, so two calls
			// never return equal values and callers cannot test for a missing declaration with
			// null.
			return new object();
		}

#pragma warning disable 1591
		List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
#pragma warning restore 1591
		{
			List<ExtensiblePropertyInstance> result = new List<ExtensiblePropertyInstance>();
			foreach (string name in _extensibleProperties.Keys)
			{
				ExtensiblePropertyInstance epi = new ExtensiblePropertyInstance();
				epi.Name = name;
				// Values are flattened with ToString for persistence; a non-null value is reloaded
				// through SetValue and converted back to the declared type, so that type's
				// ToString output must be accepted by Convert.ChangeType.
				epi.ValueAsString = _extensibleProperties[name] != null ? _extensibleProperties[name].ToString() : null;
				result.Add(epi);
			}
			return result;
		}

#pragma warning disable 1591
		void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(List<ExtensiblePropertyInstance> list)
#pragma warning restore 1591
		{
			// Each entry goes through SetValue so it is converted against the current declaration;
			// a name declared with a type that cannot parse its stored string throws here.
			foreach (var v in list)
			{
				((IExtensiblePropertiesObject)this).SetValue(this, v.Name, v.ValueAsString);
			}
		}

		// Helper: looks up the type of the property defined in the model
		private Type FindExtensiblePropertyType(string name)
		{
			PersistentObjectModel rootElement = Store.ElementDirectory.FindElements<PersistentObjectModel>()[0];
			foreach (var sType in rootElement.DefinedStereoTypes)
			{
				if (this.GetType() == sType.BaseModelElementType)
				{
					foreach (var property in sType.DefinedProperties)
					{
						if (property.PropertyName == name)
						{
							return property.PropertyType;
						}
					}
				}
			}
			// Falling back to object keeps Convert.ChangeType from failing for names no stereotype
			// declares.
			return typeof(object);
		}

		// Helper: Sets the value of the extensible property - converts String to the actual type
		private void SetValueFromString(string propname, object value)
		{
            // The declared type is looked up first; a name not declared on any stereotype for this
            // class resolves to object, so ChangeType then keeps the value as given.
            Type t = FindExtensiblePropertyType(propname);
            // A null value is stored as an explicit null entry rather than removing the key, so
            // later reads return null instead of falling back to the model default.
            if (value == null)
            {
                // Value unassigned: we store 'null' explicitly
                _extensibleProperties[propname] = null;
            } 
            else if (t != null)
            {
                // Values stored as strings need an explicit conversion to the actual type
                _extensibleProperties[propname] = Convert.ChangeType(value, t);
            }
		}


	}
	#endregion
}
