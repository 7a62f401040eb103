namespace dratenix.Dsl
{
	#region Domain-specific code
	using System;
	using System.CodeDom.Compiler;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Diagnostics.CodeAnalysis;
	using System.Drawing.Design;
	using System.Linq;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.ExtensionEnablement;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Validation;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	
	#endregion
	
	
	#region PersistentObjectModelHasComments domain relationship
	
	/// <summary>
	/// relationship between PersistentObjectModel and Comments.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("d3e61190-af1f-403e-aa88-3919edf0a83c")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dratenix.Dsl.PersistentObjectModelHasComments.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dratenix.Dsl.PersistentObjectModelHasComments.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainRelationship(IsEmbedding=true)]
	[Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::dratenix.Dsl.dratenixDomainModel))]
	[global::System.CLSCompliant(true)]
	public class PersistentObjectModelHasComments : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor, domain relationship id
	
		/// <summary>
		/// Domain Relationship id for the relationship between PersistentObjectModel and Comments
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xd3e61190, 0xaf1f, 0x403e, 0xaa, 0x88, 0x39, 0x19, 0xed, 0xf0, 0xa8, 0x3c);
		/// <summary>
		/// Domain Relationship id for the role played by PersistentObjectModel in the relationship between PersistentObjectModel and Comments
		/// </summary>
		public static readonly global::System.Guid PersistentObjectModelDomainRoleId = new global::System.Guid(0xbdfbc0e5, 0xf95b, 0x4193, 0xb1, 0x91, 0x2b, 0xfe, 0x15, 0x0c, 0x76, 0x8b);
		/// <summary>
		/// Domain Relationship id for the role played by Comment in the relationship between PersistentObjectModel and Comments
		/// </summary>
		public static readonly global::System.Guid CommentDomainRoleId = new global::System.Guid(0x3cfc38e1, 0x1698, 0x4157, 0xb3, 0x1b, 0x1a, 0x1e, 0xe5, 0x5a, 0x3b, 0x21);
	
		/// <summary>
		/// Creates link between <paramref name="source"/> and <paramref name="target"/>
		/// </summary>
		/// <param name="source">PersistentObjectModel instance to link as role PersistentObjectModel</param>
		/// <param name="target">Comment instance to link as role Comments</param>
		public PersistentObjectModelHasComments(global::dratenix.Dsl.PersistentObjectModel source, global::dratenix.Dsl.Comment target)
			: base(source != null ? source.Partition : null, new global::Microsoft.VisualStudio.Modeling.RoleAssignment[]{new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dratenix.Dsl.PersistentObjectModelHasComments.PersistentObjectModelDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dratenix.Dsl.PersistentObjectModelHasComments.CommentDomainRoleId, target)}, null)
		{
		}
	
		/// <summary>
		/// Creates instance of relationship <see cref="dratenix.Dsl.PersistentObjectModelHasComments"/>
		/// </summary>
		/// <param name="store">Store where new element is to be created</param>
		/// <param name="roleAssignments">A list of role assignments for the new link</param>
		public PersistentObjectModelHasComments(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(store != null ? store.DefaultPartitionForClass(PersistentObjectModelHasComments.DomainClassId) : null, roleAssignments, null)
		{
		}
	
		/// <summary>
		/// Creates instance of relationship <see cref="dratenix.Dsl.PersistentObjectModelHasComments"/>
		/// </summary>
		/// <param name="store">Store where new element is to be created</param>
		/// <param name="roleAssignments">A list of role assignments for the new link</param>
		/// <param name="propertyAssignments">A list of property assignments for the new link</param>
		public PersistentObjectModelHasComments(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartitionForClass(PersistentObjectModelHasComments.DomainClassId) : null, roleAssignments, propertyAssignments)
		{
		}
	
		/// <summary>
		/// Creates instance of relationship <see cref="dratenix.Dsl.PersistentObjectModelHasComments"/>
		/// </summary>
		/// <param name="partition">Partition where new link is to be created</param>
		/// <param name="roleAssignments">A list of role assignments for the new link</param>
		public PersistentObjectModelHasComments(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null)
		{
		}
	
		/// <summary>
		/// Creates instance of relationship <see cref="dratenix.Dsl.PersistentObjectModelHasComments"/>
		/// </summary>
		/// <param name="partition">Partition where new link is to be created</param>
		/// <param name="roleAssignments">A list of role assignments for the new link</param>
		/// <param name="propertyAssignments">A list of property assignments for the new link</param>
		public PersistentObjectModelHasComments(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
	
		#region Role properties

		/// <summary>
		/// Gets or sets PersistentObjectModel.
		/// Comments of this element
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("bdfbc0e5-f95b-4193-b191-2bfe150c768b")]
		[Microsoft.VisualStudio.Modeling.DomainRole(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName="Comments", PropagatesCopy=Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dratenix.Dsl.PersistentObjectModelHasComments/PersistentObjectModel.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dratenix.Dsl.PersistentObjectModelHasComments/PersistentObjectModel.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public virtual global::dratenix.Dsl.PersistentObjectModel PersistentObjectModel
		{
			[global::System.Diagnostics.DebuggerStepThroughAttribute()]
			get
			{
				// Reads whichever element currently plays the source role. The cast throws if the
				// role player is not a PersistentObjectModel.
				return ((global::dratenix.Dsl.PersistentObjectModel)(DomainRoleInfo.GetRolePlayer(this, global::dratenix.Dsl.PersistentObjectModelHasComments.PersistentObjectModelDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThroughAttribute()]
			set
			{
				// Reassigning the source role moves this same link, and its comment, to another
				// model without creating a new link.
				DomainRoleInfo.SetRolePlayer(this, global::dratenix.Dsl.PersistentObjectModelHasComments.PersistentObjectModelDomainRoleId, value);
			}
		}
	
		/// <summary>
		/// Returns PersistentObjectModel linked to the Comment instance
		/// </summary>
		/// <param name="element">Element from which to navigate to the PersistentObjectModel</param>
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		public static global::dratenix.Dsl.PersistentObjectModel GetPersistentObjectModel(global::dratenix.Dsl.Comment element)
		{
			// Navigation starts from the Comment role and yields the element at the opposite end.
			// The `as` cast gives null both when no link exists and when the linked element is not
			// a PersistentObjectModel.
			return DomainRoleInfo.GetLinkedElement(element, global::dratenix.Dsl.PersistentObjectModelHasComments.CommentDomainRoleId) as global::dratenix.Dsl.PersistentObjectModel;
		}
	
		/// <summary>
		/// Sets the PersistentObjectModel for a given Comment instance
		/// </summary>
		/// <param name="element">Element to which the new PersistentObjectModel will be set</param>
		/// <param name="newPersistentObjectModel">New value for the PersistentObjectModel</param>
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		public static void SetPersistentObjectModel(global::dratenix.Dsl.Comment element, global::dratenix.Dsl.PersistentObjectModel newPersistentObjectModel)
		{
			// Setting through the Comment role replaces the comment's single link. Because the
			// link is embedding, this moves the comment under the new model rather than adding a
			// second owner.
			DomainRoleInfo.SetLinkedElement(element, global::dratenix.Dsl.PersistentObjectModelHasComments.CommentDomainRoleId, newPersistentObjectModel);
		}
	
		/// <summary>
		/// Gets or sets Comment.
		/// PersistentObjectModel of this comment
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("3cfc38e1-1698-4157-b31b-1a1ee55a3b21")]
		[Microsoft.VisualStudio.Modeling.DomainRole(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropagatesDelete=true, PropagatesCopy=Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, PropertyName="PersistentObjectModel", Multiplicity=Microsoft.VisualStudio.Modeling.Multiplicity.One)]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dratenix.Dsl.PersistentObjectModelHasComments/Comment.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dratenix.Dsl.PersistentObjectModelHasComments/Comment.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public virtual global::dratenix.Dsl.Comment Comment
		{
			[global::System.Diagnostics.DebuggerStepThroughAttribute()]
			get
			{
				// Reads the target role player. For an existing link this is the one comment that
				// the link embeds.
				return ((global::dratenix.Dsl.Comment)(DomainRoleInfo.GetRolePlayer(this, global::dratenix.Dsl.PersistentObjectModelHasComments.CommentDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThroughAttribute()]
			set
			{
				// Changing the target role points this link at a different comment. The comment it
				// previously embedded loses its link, and with it the owner that the One
				// multiplicity requires.
				DomainRoleInfo.SetRolePlayer(this, global::dratenix.Dsl.PersistentObjectModelHasComments.CommentDomainRoleId, value);
			}
		}
	
		/// <summary>
		/// Enumerates instances of Comment related to <paramref name="element"/> by PersistentObjectModelHasComments.Comments
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.Comment> GetComments(global::dratenix.Dsl.PersistentObjectModel element)
		{
			// The collection is live and backed by the links in the store. Adding a Comment
			// creates a new link, removing one deletes its link, and because the relationship
			// embeds, deleting the model deletes each comment with PropagatesDelete.
			return ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.Comment>, global::dratenix.Dsl.Comment>(element, global::dratenix.Dsl.PersistentObjectModelHasComments.PersistentObjectModelDomainRoleId);
		}
		#endregion
	
		#region Find Links
	
		/// <summary>
		/// Gets all links of type PersistentObjectModelHasComments between PersistentObjectModel and Comments
		/// </summary>
		/// <param name="persistentObjectModelInstance">PersistentObjectModel instance to use as a starting point</param>
		/// <returns>ReadOnlyCollection of PersistentObjectModelHasComments instances</returns>
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dratenix.Dsl.PersistentObjectModelHasComments> GetLinksToComments(global::dratenix.Dsl.PersistentObjectModel persistentObjectModelInstance)
		{
			// The result is the full set of links from this model, one per embedded comment. It is
			// empty when the model has none.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dratenix.Dsl.PersistentObjectModelHasComments>(persistentObjectModelInstance, global::dratenix.Dsl.PersistentObjectModelHasComments.PersistentObjectModelDomainRoleId);
		}

		/// <summary>
		/// Gets link of type PersistentObjectModelHasComments between PersistentObjectModel and Comments
		/// </summary>
		/// <param name="commentInstance">Comment instance to use as a starting point</param>
		/// <returns>PersistentObjectModelHasComments instance</returns>
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		public static global::dratenix.Dsl.PersistentObjectModelHasComments GetLinkToPersistentObjectModel(global::dratenix.Dsl.Comment commentInstance)
		{
			// Look up from the comment's side of the link. The Comment role has multiplicity One,
			// so in a valid model this list holds at most one link.
			ReadOnlyCollection<global::dratenix.Dsl.PersistentObjectModelHasComments> links = DomainRoleInfo.GetElementLinks<global::dratenix.Dsl.PersistentObjectModelHasComments>(commentInstance, global::dratenix.Dsl.PersistentObjectModelHasComments.CommentDomainRoleId);
			int count = ((IList<global::dratenix.Dsl.PersistentObjectModelHasComments>)(links)).Count;
			// With no link, the comment has no owning model. This can happen while a link is being
			// built or torn down, and callers then get null rather than an exception.
			if((count) == (0))
			{
				return null;
			}
			// Only the first link is returned. Multiplicity One means there should be no others;
			// if the store ever held more, the rest would be ignored.
			return ((IList<PersistentObjectModelHasComments>)(links))[0];
		}

		/// <summary>
		/// Gets all links of type PersistentObjectModelHasComments between PersistentObjectModel and Comments
		/// </summary>
		/// <param name="source">PersistentObjectModel instance to use as a starting point</param>
		/// <param name="target">Comment instance to use as an endpoint</param>
		/// <returns>ReadOnlyCollection of PersistentObjectModelHasComments instances</returns>
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<PersistentObjectModelHasComments> GetLinks(global::dratenix.Dsl.PersistentObjectModel source, global::dratenix.Dsl.Comment target)
		{
			// A fresh list is built on every call, so the returned read-only collection is a
			// snapshot. It does not follow later changes to the model.
			List<PersistentObjectModelHasComments> filteredLinks = new List<PersistentObjectModelHasComments>();
	
			// Links are walked from the source side. `target` is only compared against each link's
			// Comment, so the lookup cost grows with the number of comments on the source.
			IList<PersistentObjectModelHasComments> oppositeLinks = DomainRoleInfo.GetElementLinks<global::dratenix.Dsl.PersistentObjectModelHasComments>(source, global::dratenix.Dsl.PersistentObjectModelHasComments.PersistentObjectModelDomainRoleId);
	
			foreach (PersistentObjectModelHasComments link in oppositeLinks)
			{
				// The call is made on `target`, so a null target throws here, but only when the
				// source has at least one link. With no links, a null target passes through
				// silently.
				if (target.Equals(link.Comment))
				{
					filteredLinks.Add(link);
				}
			}
	
			// The result is normally empty or holds a single link. Because each comment has
			// exactly one owner, a second match for the same pair would need duplicate links in
			// the store.
			return filteredLinks.AsReadOnly();
		}
	
		/// <summary>
		/// Gets link of type PersistentObjectModelHasComments between PersistentObjectModel and Comments
		/// </summary>
		/// <param name="source">PersistentObjectModel instance to use as a starting point</param>
		/// <param name="target">Comment instance to use as an endpoint</param>
		/// <returns>PersistentObjectModelHasComments instance</returns>
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		public static PersistentObjectModelHasComments GetLink(global::dratenix.Dsl.PersistentObjectModel source, global::dratenix.Dsl.Comment target)
		{
			// This follows the same search as GetLinks but stops at the first match. The order of
			// links in the store decides which link is returned if more than one matches.
			IList<PersistentObjectModelHasComments> oppositeLinks = DomainRoleInfo.GetElementLinks<global::dratenix.Dsl.PersistentObjectModelHasComments>(source, global::dratenix.Dsl.PersistentObjectModelHasComments.PersistentObjectModelDomainRoleId);
			foreach (PersistentObjectModelHasComments link in oppositeLinks)
			{
				// As in GetLinks, the comparison is called on `target`. A null target therefore
				// throws only once there is a link to compare against.
				if (target.Equals(link.Comment))
				{
					return link;
				}
			}
			// Null means this comment is not embedded in this model. It may still belong to a
			// different PersistentObjectModel.
			return null;
		}
		#endregion
	}
	#endregion
}
