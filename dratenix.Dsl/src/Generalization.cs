using System.Runtime.CompilerServices;
using System.ComponentModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
namespace dratenix.Dsl
{
	/// <summary>
	/// DomainRelationship Generalization.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[DomainObjectId("1f83631e-ca7d-46d1-80dd-05beb8b0c84b")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dratenix.Dsl.Generalization.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dratenix.Dsl.Generalization.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(dratenixDomainModel))]
	[DomainRelationship]
	[global::System.ComponentModel.TypeDescriptionProvider(typeof(global::dratenix.Dsl.AdditionalPropertiesProvider))]
	public partial class Generalization : ElementLink, IExtensiblePropertiesObject
	{
		#region Constructor, domain class Id
		/// <summary>
		/// Domain Class Id for Generalization.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0x1f83631e, 0xca7d, 0x46d1, 0x80, 0xdd, 0x05, 0xbe, 0xb8, 0xb0, 0xc8, 0x4b);
		/// <summary>
		/// Role Id for Superclass domain role.
		/// </summary>
		public static readonly Guid SuperclassDomainRoleId = new Guid(0x74c60f0e, 0xe6c9, 0x45dc, 0x84, 0x14, 0x6b, 0x38, 0x70, 0x9d, 0x4b, 0x10);
		/// <summary>
		/// Role Id for Subclass domain role.
		/// </summary>
		public static readonly Guid SubclassDomainRoleId = new Guid(0x8df71faf, 0x51df, 0x4004, 0x82, 0x00, 0x27, 0xb8, 0xbf, 0xc3, 0x79, 0xee);
		/// <summary>
		/// Initializes a new <see cref="Generalization"/> instance.
		/// </summary>
		/// <param name="source"><see cref="PersistentObject"/> that fills the Superclass role.</param>
		/// <param name="target"><see cref="PersistentObject"/> that fills the Subclass role.</param>
		public Generalization(PersistentObject source, PersistentObject target)
			: base((source != null) ? (source.Partition) : null, new RoleAssignment[] { new RoleAssignment(SuperclassDomainRoleId, source), new RoleAssignment(SubclassDomainRoleId, target) }, null)
		{
		}
		/// <summary>
		/// Initializes a new <see cref="Generalization"/> instance.
		/// </summary>
		/// <param name="store">The <see cref="Store"/> where the element is to be created. If <paramref name="roleAssignments"/> is not empty, then role players may imply a different target Store.</param>
		/// <param name="roleAssignments">Role-player pairs to add to the new link.</param>
		public Generalization(Store store, params RoleAssignment[] roleAssignments)
			: this(((store != null) ? (store.DefaultPartitionForClass(DomainClassId)) : null), roleAssignments)
		{
		}
		/// <summary>
		/// Initializes a new <see cref="Generalization"/> instance.
		/// </summary>
		/// <param name="store">The <see cref="Store"/> where the element is to be created. If <paramref name="roleAssignments"/> or <paramref name="propertyAssignments"/> are not empty, then role player or link target property value may imply a different target Store.</param>
		/// <param name="roleAssignments">Role-player pairs to add to the new link.</param>
		/// <param name="propertyAssignments">Property-value pairs to set on the new link.</param>
		public Generalization(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: this(((store != null) ? (store.DefaultPartitionForClass(DomainClassId)) : null), roleAssignments, propertyAssignments)
		{
		}
		/// <summary>
		/// Initializes a new <see cref="Generalization"/> instance.
		/// </summary>
		/// <param name="partition">The <see cref="Partition"/> where the element is to be created. If <paramref name="roleAssignments"/> is not empty, then role players may imply a different target Partition.</param>
		/// <param name="roleAssignments">Role-player pairs to add to the new link.</param>
		public Generalization(Partition partition, params RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}
		/// <summary>
		/// Initializes a new <see cref="Generalization"/> instance.
		/// </summary>
		/// <param name="partition">The <see cref="Partition"/> where the element is to be created. If <paramref name="roleAssignments"/> or <paramref name="propertyAssignments"/> are not empty, then role player or link target property value may imply a different target Partition.</param>
		/// <param name="roleAssignments">Role-player pairs to add to the new link.</param>
		/// <param name="propertyAssignments">Property-value pairs to set on the new link.</param>
		public Generalization(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion

		#region Superclass domain role code
		/// <summary>
		/// Gets and sets the role-played property of the <see cref="PersistentObject"/> class for this link's <see cref="Generalization.Superclass">Superclass</see> role.
		/// <para>
		///  Class: <see cref="dratenix.Dsl.PersistentObject">PersistentObject</see>.</para>
		/// <para>This link's <see cref="Generalization.Superclass">Superclass</see> role must always be filled because DomainRelationship.AllowsDuplicates is false.</para>
		/// </summary>
		[DomainObjectId("74c60f0e-e6c9-45dc-8414-6b38709d4b10")]
		[DomainRole(DomainRoleOrder.Source, PropertyName = "Subclasses", PropagatesCopy = PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dratenix.Dsl.Generalization/Superclass.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dratenix.Dsl.Generalization/Superclass.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public virtual PersistentObject Superclass
		{
			[DebuggerStepThrough]
			get
			{
				// Reads the role player straight from the link's role data.
				return (PersistentObject)DomainRoleInfo.GetRolePlayer(this, Generalization.SuperclassDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				// Setting a new player re-points this link rather than creating another one.
				DomainRoleInfo.SetRolePlayer(this, Generalization.SuperclassDomainRoleId, value);
			}
		}
		/// <summary>
		/// Gets the role-played property of the <see cref="Generalization"/> class for this link's <see cref="Generalization.Subclasses">Subclasses</see> role.
		/// <para>
		///  Class: <see cref="PersistentObject">PersistentObject</see>.</para>
		/// <para>This link's <see cref="Generalization.Subclasses">Subclasses</see> role must always be filled.</para>
		/// </summary>
		[DebuggerStepThrough]
		public static PersistentObject GetSuperclass(PersistentObject element)
		{
			// The link is looked up from the subclass side, so the element's Subclass role is used
			// to reach its one superclass; the cast yields null when no link exists.
			return DomainRoleInfo.GetLinkedElement(element, Generalization.SubclassDomainRoleId) as PersistentObject;
		}
		/// <summary>
		/// Sets the role-played property of the <see cref="Generalization"/> class for this link's <see cref="Generalization.Subclasses">Subclasses</see> role.
		/// <para>
		///  Class: <see cref="PersistentObject">PersistentObject</see>.</para>
		/// <para>This link's <see cref="Generalization.Subclasses">Subclasses</see> role must always be filled.</para>
		/// </summary>
		[DebuggerStepThrough]
		public static void SetSuperclass(PersistentObject element, PersistentObject newSuperclass)
		{
			// Passing the element's own role id makes the store replace any existing link, keeping
			// at most one superclass per subclass as the Multiplicity.One role requires.
			DomainRoleInfo.SetLinkedElement(element, Generalization.SubclassDomainRoleId, newSuperclass);
		}
		#endregion

		#region Subclass domain role code
		/// <summary>
		/// Gets and sets the role-played property of the <see cref="PersistentObject"/> class for this link's <see cref="Generalization.Subclass">Subclass</see> role.
		/// <para>
		///  Class: <see cref="dratenix.Dsl.PersistentObject">PersistentObject</see>.</para>
		/// <para>This link's <see cref="Generalization.Subclass">Subclass</see> role must always be filled because DomainRelationship.AllowsDuplicates is false.</para>
		/// </summary>
		[DomainRole(DomainRoleOrder.Target, PropertyName = "Superclass", PropagatesCopy = PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.One)]
		[DomainObjectId("8df71faf-51df-4004-8200-27b8bfc379ee")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dratenix.Dsl.Generalization/Subclass.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dratenix.Dsl.Generalization/Subclass.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public virtual PersistentObject Subclass
		{
			[DebuggerStepThrough]
			get
			{
				// The cast throws if the role player is not a PersistentObject.
				return (PersistentObject)DomainRoleInfo.GetRolePlayer(this, Generalization.SubclassDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				// Re-points this link to a different subclass without creating a new link.
				DomainRoleInfo.SetRolePlayer(this, Generalization.SubclassDomainRoleId, value);
			}
		}
		/// <summary>
		/// Gets the role-played property of the <see cref="Generalization"/> class for this link's <see cref="Generalization.Superclass">Superclass</see> role.
		/// <para>
		///  Class: <see cref="PersistentObject">PersistentObject</see>.</para>
		/// <para>This link's <see cref="Generalization.Superclass">Superclass</see> role must always be filled.</para>
		/// </summary>
		[DebuggerStepThrough]
		public static LinkedElementCollection<PersistentObject> GetSubclasses(PersistentObject element)
		{
			// Subclasses are reached from the superclass side, so the Superclass role id is passed
			// even though the method returns subclasses.
			return ModelElement.GetRoleCollection<LinkedElementCollection<PersistentObject>, PersistentObject> (element, Generalization.SuperclassDomainRoleId);
		}
		/// <summary>
		/// Gets the list of reference relationships to which the object in the <see cref="Subclass">Subclass</see> role is linked through the <see cref="Subclasses">Subclasses</see> role.
		/// <para>
		///  Class: <see cref="PersistentObject">PersistentObject</see>.</para>
		/// </summary>
		[DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<Generalization> GetLinksToSubclasses(PersistentObject superclassInstance)
		{
			return DomainRoleInfo.GetElementLinks<Generalization>(superclassInstance, Generalization.SuperclassDomainRoleId);
		}
		/// <summary>
		/// Gets the single reference relationship to which the object is linked through the <see cref="Superclass">Superclass</see> role.
		/// <para>
		///  Class: <see cref="PersistentObject">PersistentObject</see>.</para>
		/// </summary>
		[DebuggerStepThrough]
		public static Generalization GetLinkToSuperclass(PersistentObject subclassInstance)
		{
			// The Subclass role has multiplicity one, so this collection holds at most one link;
			// an element with no superclass yields an empty collection.
			global::System.Collections.ObjectModel.ReadOnlyCollection<Generalization> elements = DomainRoleInfo.GetElementLinks<Generalization>(subclassInstance, Generalization.SubclassDomainRoleId);
			global::System.Collections.Generic.IList<Generalization> links = elements;
			// Returns null rather than throwing when the element has no superclass.
			if (links.Count == 0)
			{
				return null;
			}
			return links[0];
		}
		#endregion
		#region GetLinks and GetLink Static Methods
		/// <summary>
		/// Gets the reference relationship instances for which the specified source and target are the role players.
		/// <para>
		///  Class: <see cref="PersistentObject">PersistentObject</see>.</para>
		/// </summary>
		[DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<Generalization> GetLinks(PersistentObject source, PersistentObject target)
		{
			List<Generalization> links = new List<Generalization>();
			// Only links where the source plays the Superclass role are scanned, so swapping
			// source and target finds nothing.
			foreach (Generalization current in DomainRoleInfo.GetElementLinks<Generalization>(source, Generalization.SuperclassDomainRoleId))
			{
				// Equals is called on target, so a null target throws here as soon as the source
				// has any subclass link.
				if (target.Equals(current.Subclass))
				{
					links.Add(current);
				}
			}
			// Returns an empty collection, not null, when nothing matches.
			return links.AsReadOnly();
		}
		/// <summary>
		/// Gets the reference relationship instance for which the specified source and target are the role players.
		/// <para>
		///  Class: <see cref="PersistentObject">PersistentObject</see>.</para>
		/// </summary>
		[DebuggerStepThrough]
		public static Generalization GetLink(PersistentObject source, PersistentObject target)
		{
			// Stops at the first match; with duplicates disallowed there is at most one link per
			// pair.
			foreach (Generalization current in DomainRoleInfo.GetElementLinks<Generalization>(source, Generalization.SuperclassDomainRoleId))
			{
				if (target.Equals(current.Subclass))
				{
					return current;
				}
			}
			// Null when the pair is not linked.
			return null;
		}
		#endregion
	}
}
