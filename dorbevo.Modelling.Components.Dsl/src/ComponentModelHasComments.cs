/*
 * Defines the embedding link that connects a ComponentModel (source role, zero or many comments)
 * to each Comment it owns (target role, exactly one owner) in a Visual Studio Modeling SDK store.
 * A link is built from a Store, which then uses the store's default partition for this link's
 * domain class id, or from an explicit Partition, or from a source and target pair, which places
 * it in the source element's partition. Role players are read and written through DomainRoleInfo,
 * keyed by the two role-id Guids at the end of the class, and the static helpers navigate from
 * either end of the link. The Comment role is marked PropagatesDelete, so deleting a link also
 * deletes the comment it holds.
 */
namespace dorbevo.Modelling.Components
{
	using System;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;

	/// <summary>
	/// ComponentModelHasComments embedding relationship.
	/// Represents embedding link ComponentModel.Comments.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[DomainObjectId("08a58d5d-4c57-41c6-a2e2-dc5aa2b07b62")]
	[DisplayNameResource("dorbevo.Modelling.Components.ComponentModelHasComments.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.Components.ComponentModelHasComments.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwnerAttribute(typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel))]
	[global::Microsoft.VisualStudio.Modeling.DomainRelationshipAttribute(IsEmbedding = true)]
	public class ComponentModelHasComments : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor, domain class Id
		
		/// <summary>
		/// ComponentModelHasComments domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x08a58d5d, 0x4c57, 0x41c6, 0xa2, 0xe2, 0xdc, 0x5a, 0xa2, 0xb0, 0x7b, 0x62);

		/// <summary>
		/// Constructor
		/// </summary>
		public ComponentModelHasComments(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: 
				base((partition), roleAssignments)
		{
		}
		/// <summary>
		/// Constructor
		/// </summary>
		public ComponentModelHasComments(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: 
				base((partition), roleAssignments, propertyAssignments)
		{
		}
		/// <summary>
		/// Constructor
		/// </summary>
		public ComponentModelHasComments(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: 
				this((((global::Microsoft.VisualStudio.Modeling.Store)(store)) == null) ? null : ((global::Microsoft.VisualStudio.Modeling.Partition)(((global::Microsoft.VisualStudio.Modeling.Store)(store)).DefaultPartitionForClass(ComponentModelHasComments.DomainClassId))), roleAssignments, null)
		{
		}
		/// <summary>
		/// Constructor
		/// </summary>
		public ComponentModelHasComments(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: 
				this((((global::Microsoft.VisualStudio.Modeling.Store)(store)) == null) ? null : ((global::Microsoft.VisualStudio.Modeling.Partition)(((global::Microsoft.VisualStudio.Modeling.Store)(store)).DefaultPartitionForClass(ComponentModelHasComments.DomainClassId))), roleAssignments, propertyAssignments)
		{
		}
		
		/// <summary>
		/// Implicitly connecting constructor.
		/// </summary>
		public ComponentModelHasComments(global::dorbevo.Modelling.Components.ComponentModel source, global::dorbevo.Modelling.Components.Comment target)
			:
				base((((global::Microsoft.VisualStudio.Modeling.ModelElement)(source)) == null) ? null : ((global::Microsoft.VisualStudio.Modeling.ModelElement)(source)).Partition, new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.Components.ComponentModelHasComments.ComponentModelDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.Components.ComponentModelHasComments.CommentDomainRoleId, target))
		{
		}

		#endregion // Constructor, domain class Id
		
		#region Accessor properties and methods

		#region ComponentModel

		/// <summary>
		/// Role ComponentModelHasComments.ComponentModel.
		/// Comments
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("13929ae8-bd78-4318-9a52-911f75631eb7")]
		[DisplayNameResource("dorbevo.Modelling.Components.ComponentModelHasComments/ComponentModel.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.Components.ComponentModelHasComments/ComponentModel.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName="Comments", PropagatesCopy=global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany, PropertyDisplayNameKey="dorbevo.Modelling.Components.ComponentModelHasComments/ComponentModel.PropertyDisplayName")]
		public virtual global::dorbevo.Modelling.Components.ComponentModel ComponentModel
		{
			// Reads the element at the source end of this link by looking up the ComponentModel
			// role id and casting the result; the cast fails only if a player of another class
			// sits in that role.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return (global::dorbevo.Modelling.Components.ComponentModel)((global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, ComponentModelHasComments.ComponentModelDomainRoleId))); }
			// Moves the source end of this existing link to another ComponentModel without
			// creating a new link; like every store change this has to run inside a transaction.
			[global::System.Diagnostics.DebuggerStepThrough]
			set { global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, ComponentModelHasComments.ComponentModelDomainRoleId, (global::Microsoft.VisualStudio.Modeling.ModelElement)(value)); }
		}
		#endregion // ComponentModel
		#region Comment

		/// <summary>
		/// Role ComponentModelHasComments.Comment.
		/// ComponentModel
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("f51ee93e-9638-43fa-9143-48979e43392d")]
		[DisplayNameResource("dorbevo.Modelling.Components.ComponentModelHasComments/Comment.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.Components.ComponentModelHasComments/Comment.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName="ComponentModel", PropagatesDelete=true, PropagatesCopy=global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.One, PropertyDisplayNameKey="dorbevo.Modelling.Components.ComponentModelHasComments/Comment.PropertyDisplayName")]
		public virtual global::dorbevo.Modelling.Components.Comment Comment
		{
			// Reads the element at the target end of this link through the Comment role id,
			// mirroring the ComponentModel getter above.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return (global::dorbevo.Modelling.Components.Comment)((global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, ComponentModelHasComments.CommentDomainRoleId))); }
			// Rewires the target end of this link to another Comment; since a comment may have
			// only one owner, giving it a second ComponentModel link breaks the declared
			// multiplicity of One.
			[global::System.Diagnostics.DebuggerStepThrough]
			set { global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, ComponentModelHasComments.CommentDomainRoleId, (global::Microsoft.VisualStudio.Modeling.ModelElement)(value)); }
		}
        #endregion // Comment
		#region ComponentModel collections and find methods
		#region Comments collection
		/// <summary>
		/// Helper method to get navigated elements
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.Comment> GetComments(global::dorbevo.Modelling.Components.ComponentModel element)
		{
			// Gets the comments owned by a model by asking for the role collection seen from the
			// ComponentModel role; the returned collection reflects the links in the store, so
			// adding to or removing from it creates or deletes links and needs a transaction.
			return ((global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.Comment>)(global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.Comment>, global::dorbevo.Modelling.Components.Comment>(element, global::dorbevo.Modelling.Components.ComponentModelHasComments.ComponentModelDomainRoleId)));
		}
		#endregion//Comments collection
		#region Find links to navigated elements

		/// <summary>
		/// Helper method to navigate 'Comment' links.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.Components.ComponentModelHasComments> GetLinksToComments(global::dorbevo.Modelling.Components.ComponentModel componentModelInstance)
		{
			// Returns the link objects rather than the comments, which is what a caller needs in
			// order to delete a single link or inspect it; the list comes from the links where the
			// given model plays the ComponentModel role.
			return ((global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.Components.ComponentModelHasComments>)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.Components.ComponentModelHasComments>(componentModelInstance, global::dorbevo.Modelling.Components.ComponentModelHasComments.ComponentModelDomainRoleId)));
		}
		/// <summary>
		/// Helper method to navigate 'ComponentModel' links.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.Components.ComponentModelHasComments GetLinkToComponentModel(global::dorbevo.Modelling.Components.Comment commentInstance)
		{
			// Looks from the comment's side: only links where the given element plays the Comment
			// role are collected.
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.Components.ComponentModelHasComments> links = ((global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.Components.ComponentModelHasComments>)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.Components.ComponentModelHasComments>(commentInstance, global::dorbevo.Modelling.Components.ComponentModelHasComments.CommentDomainRoleId)));
			// The Comment role has multiplicity One, so at most one link is expected and the first
			// is returned; a comment that has no owner yields null instead of an exception.
			return (links.Count != 0) ? links[0] : null;
		}

		/// <summary>
		/// Helper method for navigating links to get link source 'ComponentModel'.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.Components.ComponentModel GetComponentModel(global::dorbevo.Modelling.Components.Comment element)
		{
			// Passes the Comment role id, so the store starts at the comment and returns the
			// element at the opposite end of its link; the as-cast turns any element that is not a
			// ComponentModel into null.
			return (global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, global::dorbevo.Modelling.Components.ComponentModelHasComments.CommentDomainRoleId) as global::dorbevo.Modelling.Components.ComponentModel);
		}
		/// <summary>
		/// Helper method for navigating links to set target 'ComponentModel'.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetComponentModel(global::dorbevo.Modelling.Components.Comment element, global::dorbevo.Modelling.Components.ComponentModel newComponentModel)
		{
			// Asks the store to link the comment to the new model through the Comment role, so the
			// caller does not build a ComponentModelHasComments by hand; the change must happen
			// inside a transaction.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, global::dorbevo.Modelling.Components.ComponentModelHasComments.CommentDomainRoleId, newComponentModel);
		}

		/// <summary>
		/// Find existing links.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.Components.ComponentModelHasComments> GetLinks(global::dorbevo.Modelling.Components.ComponentModel source, global::dorbevo.Modelling.Components.Comment target)
		{
			// Collects matches into a new list so that the caller gets a snapshot of matching
			// links and not the store's own link list.
			System.Collections.Generic.List<global::dorbevo.Modelling.Components.ComponentModelHasComments> result = new System.Collections.Generic.List<global::dorbevo.Modelling.Components.ComponentModelHasComments>();
			// Starts from the source model and gathers every link where it plays the
			// ComponentModel role; the target filter is applied afterwards.
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.Components.ComponentModelHasComments> links = ((global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.Components.ComponentModelHasComments>)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.Components.ComponentModelHasComments>(source, global::dorbevo.Modelling.Components.ComponentModelHasComments.ComponentModelDomainRoleId)));
			// Walks every link owned by the model; for example, a model with three comments yields
			// three links and at most those whose Comment equals target are kept.
			foreach (global::dorbevo.Modelling.Components.ComponentModelHasComments link in links)
			{
				// Calls Equals on target and passes it each link's Comment role player.
				if (target.Equals(link.Comment))  // Accounts for null
				{
					// More than one link is added only if the store holds duplicate links between
					// the same pair.
					result.Add(link);
				}
			}
			// Wraps the list read-only so callers cannot add or remove entries in it; an empty
			// collection, not null, means no link connects the pair.
			return result.AsReadOnly();
		}
		/// <summary>
		/// Find existing link to given domain model element.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.Components.ComponentModelHasComments GetLink(global::dorbevo.Modelling.Components.ComponentModel source, global::dorbevo.Modelling.Components.Comment target)
		{
			// Gets the same link list as GetLinks, but this method stops at the first match
			// instead of collecting all of them.
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.Components.ComponentModelHasComments> links = ((global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.Components.ComponentModelHasComments>)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.Components.ComponentModelHasComments>(source, global::dorbevo.Modelling.Components.ComponentModelHasComments.ComponentModelDomainRoleId)));
			// Scans the model's links in the order the store returns them, so with duplicates the
			// earliest one wins.
			foreach (global::dorbevo.Modelling.Components.ComponentModelHasComments link in links)
			{
            	// Uses the same Equals comparison of target against the link's Comment as
            	// GetLinks, so both methods agree on what counts as a match.
            	if (target.Equals(link.Comment))  // Accounts for null
				{
					// Returns at once on the first link whose Comment matches; any later
					// duplicates are not looked at.
					return link;
				}
			}
			// Null means the model has no link to this comment, either because the comment belongs
			// to another model or because it has no owner.
			return null;
		}
		#endregion // Find links to navigated elements
		#endregion // ComponentModel collections and find methods
		#endregion // Accessor properties and methods

		#region Role ids

		/// <summary>
		/// ComponentModelHasComments domain role ComponentModel Id.
		/// </summary>
		public static readonly global::System.Guid ComponentModelDomainRoleId = new global::System.Guid(0x13929ae8, 0xbd78, 0x4318, 0x9a, 0x52, 0x91, 0x1f, 0x75, 0x63, 0x1e, 0xb7);

		/// <summary>
		/// ComponentModelHasComments domain role Comment Id.
		/// </summary>
		public static readonly global::System.Guid CommentDomainRoleId = new global::System.Guid(0xf51ee93e, 0x9638, 0x43fa, 0x91, 0x43, 0x48, 0x97, 0x9e, 0x43, 0x39, 0x2d);

		#endregion	// Role ids
	}
}
