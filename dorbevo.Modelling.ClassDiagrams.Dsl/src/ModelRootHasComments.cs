/*
 * Defines the embedding link that ties each Comment to the single ModelRoot that owns it, and
 * gives static helpers to move between the two ends. The link stores no data of its own. Both ends
 * are found through the modelling store's role lookup (DomainRoleInfo), using the
 * ModelRootDomainRoleId and CommentDomainRoleId values at the end of the class. Each constructor
 * places the link in a partition and hands role assignments to ElementLink. The helpers read and
 * rewrite those role players without holding any state of their own.
 */
namespace dorbevo.Modelling.ClassDiagrams
{
	// Marked as an embedding relationship, so the ModelRoot contains its Comments rather than just
	// referring to them; DomainClassId must match the id given in the DomainObjectId attribute
	// just below.
	[global::System.CLSCompliantAttribute(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("aecce303-0af2-4198-89be-3521f00d43a4")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.ModelRootHasComments.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.ModelRootHasComments.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwnerAttribute(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel))]
	[global::Microsoft.VisualStudio.Modeling.DomainRelationshipAttribute(IsEmbedding=true)]
	#region ModelRootHasComments Domain Relationship
	public class ModelRootHasComments : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor
		/// <summary>
		/// Puts the link in the source ModelRoot's partition, so the link lives beside its owner;
		/// if source is null, a null partition is passed on to ElementLink.
		/// </summary>
		public ModelRootHasComments(global::dorbevo.Modelling.ClassDiagrams.ModelRoot source, global::dorbevo.Modelling.ClassDiagrams.Comment target) : 
				base((source != null) ? source.Partition : null, new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] { new global::Microsoft.VisualStudio.Modeling.RoleAssignment(ModelRootHasComments.ModelRootDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(ModelRootHasComments.CommentDomainRoleId, target) }, null)
		{
		}
		
		/// <summary>
		/// Used when only a store is at hand: the link goes into the store's default partition for
		/// DomainClassId, and no property assignments are passed.
		/// </summary>
		public ModelRootHasComments(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : 
				base((store != null) ? store.DefaultPartitionForClass(ModelRootHasComments.DomainClassId) : null, roleAssignments, null)
		{
		}

		/// <summary>
		/// Same as the store constructor above, but also forwards property assignments to
		/// ElementLink.
		/// </summary>
		public ModelRootHasComments(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base((store != null) ? store.DefaultPartitionForClass(ModelRootHasComments.DomainClassId) : null, roleAssignments, propertyAssignments)
		{
		}
		
		/// <summary>
		/// Lets the caller pick the partition directly instead of deriving it from a role player or
		/// a store.
		/// </summary>
		public ModelRootHasComments(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : 
				base(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// Same as the partition constructor above, but also forwards property assignments.
		/// </summary>
		public ModelRootHasComments(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
		#region Role properties
		/// <summary>
		/// Source end: ZeroMany means one ModelRoot may own any number of Comments, and
		/// DoNotPropagateCopy keeps copy operations from following this role.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("aaf63b98-0153-429f-9b7b-49b8359da1af")]
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName="Comments", PropagatesCopy=global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.ModelRootHasComments/ModelRoot.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.ModelRootHasComments/ModelRoot.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.ClassDiagrams.ModelRoot ModelRoot
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Asks the store for the element playing the ModelRoot role on this link and casts
				// it; the cast throws if that element is of another type.
				return (global::dorbevo.Modelling.ClassDiagrams.ModelRoot)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, ModelRootHasComments.ModelRootDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Moves this existing link to another owner rather than creating a new link.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, ModelRootHasComments.ModelRootDomainRoleId, value);
			}
		}
		#region Helper methods
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ClassDiagrams.ModelRoot GetModelRoot(global::dorbevo.Modelling.ClassDiagrams.Comment element)
		{
			// Starts at a Comment and crosses the link via the Comment role to reach the opposite
			// end; with `as`, the result is null if no owner is linked.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, ModelRootHasComments.CommentDomainRoleId) as global::dorbevo.Modelling.ClassDiagrams.ModelRoot;
		}

		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetModelRoot(global::dorbevo.Modelling.ClassDiagrams.Comment element, global::dorbevo.Modelling.ClassDiagrams.ModelRoot newModelRoot)
		{
			// Links the Comment to newModelRoot through the Comment role; SetLinkedElement is the
			// library call that replaces any existing link on that role.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, ModelRootHasComments.CommentDomainRoleId, newModelRoot);
		}

		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.Comment> GetComments(global::dorbevo.Modelling.ClassDiagrams.ModelRoot element)
		{
			// Returns the ModelRoot's Comments as a LinkedElementCollection bound to the ModelRoot
			// role of this relationship.
			return global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.Comment>, global::dorbevo.Modelling.ClassDiagrams.Comment>(element, ModelRootHasComments.ModelRootDomainRoleId);
		}

		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments> GetLinksToComments(global::dorbevo.Modelling.ClassDiagrams.ModelRoot modelRootInstance)
		{
			// Returns the link objects themselves rather than the Comments, for callers that need
			// the ModelRootHasComments instances.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments>(modelRootInstance, ModelRootHasComments.ModelRootDomainRoleId);
		}

		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments GetLinkToModelRoot(global::dorbevo.Modelling.ClassDiagrams.Comment commentInstance)
		{
			// The Comment role has Multiplicity One, so this list is expected to hold at most one
			// link.
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments>(commentInstance, ModelRootHasComments.CommentDomainRoleId);
			// Returns null when the Comment has no owner, instead of indexing into an empty list.
			return (links.Count == 0) ? null : links[0];
		}

		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments> GetLinks(global::dorbevo.Modelling.ClassDiagrams.ModelRoot source, global::dorbevo.Modelling.ClassDiagrams.Comment target)
		{
			// Collects every matching link; returns an empty read-only list if source has none
			// that point at target.
			System.Collections.Generic.List<global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments> list = new System.Collections.Generic.List<global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments>();
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments>(source, ModelRootHasComments.ModelRootDomainRoleId);
			foreach (global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments link in links)
			{
				// Calls Equals on target, so target must not be null whenever source has at least
				// one link.
				if (target.Equals(link.Comment))
				{
					list.Add(link);
				}
			}
			
			// Wraps the list in a read-only view, so callers cannot add or remove entries.
			return list.AsReadOnly();
		}

		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments GetLink(global::dorbevo.Modelling.ClassDiagrams.ModelRoot source, global::dorbevo.Modelling.ClassDiagrams.Comment target)
		{
			// Same scan as GetLinks, but stops at the first link whose Comment equals target.
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments>(source, ModelRootHasComments.ModelRootDomainRoleId);
			foreach (global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments link in links)
			{
				// As in GetLinks, a null target throws here as soon as source has one link.
				if (target.Equals(link.Comment))
				{
					return link;
				}
			}
			
			// Reached when source has no links or none point at target.
			return null;
		}
		#endregion
		#endregion
		#region Comment Role properties
		/// <summary>
		/// Target end: Multiplicity One gives each Comment exactly one owning ModelRoot;
		/// PropagatesDelete asks the store to delete the Comment when this link is deleted.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("7e6c4537-1200-42dd-82aa-3220aa5923fc")]
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName="ModelRoot", PropagatesDelete=true, PropagatesCopy=global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.One)]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.ModelRootHasComments/Comment.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.ModelRootHasComments/Comment.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.ClassDiagrams.Comment Comment
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Resolves the role player for the Comment role; same lookup pattern as the
				// ModelRoot getter.
				return (global::dorbevo.Modelling.ClassDiagrams.Comment)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, ModelRootHasComments.CommentDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Replaces the Comment at the target end of this link while keeping the same
				// owner.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, ModelRootHasComments.CommentDomainRoleId, value);
			}
		}
		#endregion
		#region DomainRelationship Members

        /// <summary>
        /// DomainClass Id for dorbevo.Modelling.ClassDiagrams.ModelRootHasComments.
        /// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xaecce303, 0x0af2, 0x4198, 0x89, 0xbe, 0x35, 0x21, 0xf0, 0x0d, 0x43, 0xa4);

        /// <summary>
        /// Domain Role Id for dorbevo.Modelling.ClassDiagrams.ModelRootHasComments/ModelRoot.ModelRoot.
        /// </summary>
		public static readonly global::System.Guid ModelRootDomainRoleId = new global::System.Guid(0xaaf63b98, 0x0153, 0x429f, 0x9b, 0x7b, 0x49, 0xb8, 0x35, 0x9d, 0xa1, 0xaf);

        /// <summary>
        /// Domain Role Id for dorbevo.Modelling.ClassDiagrams.ModelRootHasComments/Comment.Comment.
        /// </summary>
		public static readonly global::System.Guid CommentDomainRoleId = new global::System.Guid(0x7e6c4537, 0x1200, 0x42dd, 0x82, 0xaa, 0x32, 0x20, 0xaa, 0x59, 0x23, 0xfc);
		#endregion
	}
	#endregion
}
