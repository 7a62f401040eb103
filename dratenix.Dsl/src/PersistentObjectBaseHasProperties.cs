using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace dratenix.Dsl
{
	#region Relationship PersistentObjectBaseHasProperties

	/// <summary>
	/// Relationship has properties for persistentObjectBase.
	/// </summary>
	[DisplayNameResource("dratenix.Dsl.PersistentObjectBaseHasProperties.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dratenix.Dsl.PersistentObjectBaseHasProperties.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(global::dratenix.Dsl.dratenixDomainModel))]
	[global::System.CLSCompliant(true)]
	[DomainRelationship(IsEmbedding = true)]
	[DomainObjectId("9c649b6e-8bba-4a72-b60d-fe9a7f3a0029")]
	public class PersistentObjectBaseHasProperties : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		/// <summary>
		/// PersistentObjectBaseHasProperties domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x9c649b6e, 0x8bba, 0x4a72, 0xb6, 0x0d, 0xfe, 0x9a, 0x7f, 0x3a, 0x00, 0x29);

		/// <summary>
		/// PersistentObjectBase domain role Id.
		/// </summary>
		public static readonly global::System.Guid PersistentObjectBaseDomainRoleId = new global::System.Guid(0xfb92dafd, 0xaca3, 0x4ccb, 0xbf, 0xb2, 0x8e, 0xe0, 0xd9, 0x2a, 0x88, 0x93);

		/// <summary>
		/// Property domain role Id.
		/// </summary>
		public static readonly global::System.Guid PropertyDomainRoleId = new global::System.Guid(0x6a378763, 0x0bdd, 0x422a, 0xbe, 0xe5, 0xc4, 0x8e, 0x81, 0x76, 0x2b, 0x0b);

		#region Domain roles.

		/// <summary>
		/// Role PersistentObjectBase.
		/// </summary>
		[DomainObjectId("fb92dafd-aca3-4ccb-bfb2-8ee0d92a8893")]
		[DisplayNameResource("dratenix.Dsl.PersistentObjectBaseHasProperties/PersistentObjectBase.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dratenix.Dsl.PersistentObjectBaseHasProperties/PersistentObjectBase.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Source, PropertyDisplayNameKey = "dratenix.Dsl.PersistentObjectBaseHasProperties/PersistentObjectBase.PropertyDisplayName", Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany, PropagatesCopy = PropagatesCopyOption.DoNotPropagateCopy, PropertyName = "Properties")]
		public virtual global::dratenix.Dsl.PersistentObjectBase PersistentObjectBase
		{
			// DebuggerStepThrough keeps step-into from entering these one-line accessors.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The role player is fetched by the role Id, so this Id must match the
				// DomainObjectId on this property for reads to resolve.
				return ((global::dratenix.Dsl.PersistentObjectBase)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dratenix.Dsl.PersistentObjectBaseHasProperties.PersistentObjectBaseDomainRoleId)));
			}
			// Setting a role player takes effect in the store, so it needs an open transaction
			// like any other model change.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Changing the source moves this property to another owner; because the
				// relationship is embedding, the property then lives under that owner.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dratenix.Dsl.PersistentObjectBaseHasProperties.PersistentObjectBaseDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets the <see cref="PersistentObjectBase"/> associated with <see cref="Property"/> via the <see cref="PersistentObjectBaseHasProperties"/> relationship.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dratenix.Dsl.PersistentObjectBase GetPersistentObjectBase(global::dratenix.Dsl.Property element)
		{
			// The "as" cast returns null both when the property has no owner and when the linked
			// element is not a PersistentObjectBase, so callers cannot tell these cases apart.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, global::dratenix.Dsl.PersistentObjectBaseHasProperties.PropertyDomainRoleId) as global::dratenix.Dsl.PersistentObjectBase;
		}

		/// <summary>
		/// Sets the <see cref="PersistentObjectBase"/> associated with <see cref="Property"/> via the <see cref="PersistentObjectBaseHasProperties"/> relationship.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetPersistentObjectBase(global::dratenix.Dsl.Property element, global::dratenix.Dsl.PersistentObjectBase newPersistentObjectBase)
		{
			// This targets the property's side of the link, whose multiplicity is One, so
			// assigning a new owner moves the property rather than giving it a second owner.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, global::dratenix.Dsl.PersistentObjectBaseHasProperties.PropertyDomainRoleId, newPersistentObjectBase);
		}
		/// <summary>
		/// Role Property.
		/// </summary>
		[DomainObjectId("6a378763-0bdd-422a-bee5-c48e81762b0b")]
		[DisplayNameResource("dratenix.Dsl.PersistentObjectBaseHasProperties/Property.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dratenix.Dsl.PersistentObjectBaseHasProperties/Property.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Target, PropertyDisplayNameKey = "dratenix.Dsl.PersistentObjectBaseHasProperties/Property.PropertyDisplayName", Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.One, PropagatesDelete = true, PropagatesCopy = PropagatesCopyOption.DoNotPropagateCopy, PropertyName = "PersistentObjectBase")]
		public virtual global::dratenix.Dsl.Property Property
		{
			// Property is the target role; PropagatesDelete on it means deleting the owner deletes
			// its properties as well.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Uses the target role Id; swapping it with the source Id would return the wrong
				// end of the link and fail the cast.
				return ((global::dratenix.Dsl.Property)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dratenix.Dsl.PersistentObjectBaseHasProperties.PropertyDomainRoleId)));
			}
			// Like the source setter, this needs an open store transaction.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Reassigning the target swaps which property this link embeds; the previous
				// property loses this owning link.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dratenix.Dsl.PersistentObjectBaseHasProperties.PropertyDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets the <see cref="Microsoft.VisualStudio.Modeling.LinkedElementCollection{Property}"/> associated with <see cref="PersistentObjectBase"/> via the <see cref="PersistentObjectBaseHasProperties"/> relationship.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.Property> GetProperties(global::dratenix.Dsl.PersistentObjectBase element)
		{
			// The returned collection is live: adding a property to it creates an embedding link,
			// and removing one deletes that link.
			return global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.Property>, global::dratenix.Dsl.Property>(element, global::dratenix.Dsl.PersistentObjectBaseHasProperties.PersistentObjectBaseDomainRoleId);
		}

		/// <summary>
		/// Gets a collection of <see cref="PersistentObjectBaseHasProperties"/> instances where source role is <paramref name="persistentObjectBaseInstance"/>.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dratenix.Dsl.PersistentObjectBaseHasProperties> GetLinksToProperties(global::dratenix.Dsl.PersistentObjectBase persistentObjectBaseInstance)
		{
			// Returns the link objects themselves, not the properties, so callers can inspect or
			// delete individual ownership links.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dratenix.Dsl.PersistentObjectBaseHasProperties>(persistentObjectBaseInstance, PersistentObjectBaseDomainRoleId);
		}

		/// <summary>
		/// Gets an instance of <see cref="PersistentObjectBaseHasProperties"/> where target role is <paramref name="propertyInstance"/>.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dratenix.Dsl.PersistentObjectBaseHasProperties GetLinkToPersistentObjectBase(global::dratenix.Dsl.Property propertyInstance)
		{
			// Looked up from the property's side, so only the single owning link is scanned
			// instead of every property of the owner.
			System.Collections.Generic.IList<global::dratenix.Dsl.PersistentObjectBaseHasProperties> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dratenix.Dsl.PersistentObjectBaseHasProperties>(propertyInstance, PropertyDomainRoleId);
			// A property has Multiplicity One on its role, so at most one owning link is expected;
			// an unowned property yields an empty list and this returns null rather than throwing.
			return (links.Count > 0) ? links[0] : null;
		}

		/// <summary>
		/// Gets the collection of <see cref="PersistentObjectBaseHasProperties"/> instances where <paramref name="source"/> is the <see cref="PersistentObjectBase"/> instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dratenix.Dsl.PersistentObjectBaseHasProperties> GetLinks(global::dratenix.Dsl.PersistentObjectBase source, global::dratenix.Dsl.Property target)
		{
			// Each property has one owner, so this list holds at most one link in practice; the
			// collection form keeps the same shape as other relationships.
			System.Collections.Generic.List<global::dratenix.Dsl.PersistentObjectBaseHasProperties> result = new System.Collections.Generic.List<global::dratenix.Dsl.PersistentObjectBaseHasProperties>(); 
			System.Collections.Generic.IList<global::dratenix.Dsl.PersistentObjectBaseHasProperties> linksInSourceDirection = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dratenix.Dsl.PersistentObjectBaseHasProperties>(source, PersistentObjectBaseDomainRoleId);
			// Each link's Property is read through its role player, so every link is compared
			// against target by Equals.
			foreach (global::dratenix.Dsl.PersistentObjectBaseHasProperties link in linksInSourceDirection)
			{
				// target is dereferenced here, so a null target throws once source has any links;
				// with no links the loop never runs and an empty collection is returned.
				if (target.Equals(link.Property))
				{
					// Kept in store order, the order GetElementLinks returned.
					result.Add(link);
				}
			}
			// Wrapped as read-only so callers cannot add to the result and mistake it for changing
			// the model.
			return result.AsReadOnly();
		}

		/// <summary>
		/// Gets a <see cref="PersistentObjectBaseHasProperties"/> instance where <paramref name="source"/> is the <see cref="PersistentObjectBase"/> instance, if exists.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dratenix.Dsl.PersistentObjectBaseHasProperties GetLink(global::dratenix.Dsl.PersistentObjectBase source, global::dratenix.Dsl.Property target)
		{
			// Links are read from the owner's side and filtered, so the cost grows with the number
			// of properties the owner holds.
			System.Collections.Generic.IList<global::dratenix.Dsl.PersistentObjectBaseHasProperties> linksInSourceDirection = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dratenix.Dsl.PersistentObjectBaseHasProperties>(source, PersistentObjectBaseDomainRoleId);
			foreach (global::dratenix.Dsl.PersistentObjectBaseHasProperties link in linksInSourceDirection)
			{
				// As in GetLinks, a null target throws only when source has at least one link;
				// otherwise the method returns null.
				if (target.Equals(link.Property))
				{
					return link;
				}
			}
			// Null means source does not own target; it is not an error.
			return null;
		}

		#endregion

		#region Constructor, domain properties

		/// <summary>
		/// Initializes a new instance of <see cref="PersistentObjectBaseHasProperties"/>.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="roleAssignments">A list of role/player pairs for the new link. May be empty, but must not be null.</param>
		public PersistentObjectBaseHasProperties(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, roleAssignments, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="PersistentObjectBaseHasProperties"/>.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="roleAssignments">A list of role/player pairs for the new link. May be empty, but must not be null.</param>
		/// <param name="propertyAssignments">A list of domain property Id/value pairs to set once the element has been created. May be empty or null.</param>
		public PersistentObjectBaseHasProperties(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="PersistentObjectBaseHasProperties"/>.
		/// </summary>
		/// <param name="partition">Element partition.</param>
		/// <param name="roleAssignments">A list of role/player pairs for the new link. May be empty, but must not be null.</param>
		public PersistentObjectBaseHasProperties(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="PersistentObjectBaseHasProperties"/>.
		/// </summary>
		/// <param name="partition">Element partition.</param>
		/// <param name="propertyAssignments">A list of domain property Id/value pairs to set once the element has been created. May be null.</param>
		/// <param name="roleAssignments">A list of role/player pairs for the new link. May be empty, but must not be null.</param>
		public PersistentObjectBaseHasProperties(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		/// <summary>
		/// Creates a new link of the PersistentObjectBaseHasProperties connection between the source <see cref="PersistentObjectBase"/> and target <paramref name="target"/>.
		/// </summary>
		/// <param name="source">Link source.</param>
		/// <param name="target">Link target.</param>
		public PersistentObjectBaseHasProperties(global::dratenix.Dsl.PersistentObjectBase source, global::dratenix.Dsl.Property target)
			: this((source != null) ? source.Partition : null, new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dratenix.Dsl.PersistentObjectBaseHasProperties.PersistentObjectBaseDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dratenix.Dsl.PersistentObjectBaseHasProperties.PropertyDomainRoleId, target))
		{
		}
		#endregion
	}
	#endregion
}
