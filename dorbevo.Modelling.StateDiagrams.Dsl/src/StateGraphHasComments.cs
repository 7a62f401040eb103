using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// DomainModel StateDiagramsDomainModel
	/// DomainRelationship StateGraphHasComments
	/// </summary>
	[global::System.CLSCompliantAttribute(true)]
	[DomainObjectId("bc6bdb8e-df30-4765-a3db-f66898c2cca9")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.StateDiagrams.StateGraphHasComments.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.StateDiagrams.StateGraphHasComments.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel))]
	[DomainRelationship(IsEmbedding = true)]
	public class StateGraphHasComments : ElementLink
	{
		/// <summary>
		/// StateGraphHasComments domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xbc6bdb8e, 0xdf30, 0x4765, 0xa3, 0xdb, 0xf6, 0x68, 0x98, 0xc2, 0xcc, 0xa9);

		/// <summary>Tag of the relationship in full form.</summary>
		public const string XmlTagName = "stateGraphHasComments";

		/// <summary>
		/// StateGraph domain role Id.
		/// </summary>
		public static readonly global::System.Guid StateGraphDomainRoleId = new global::System.Guid(0xc9e76d17, 0xbb0a, 0x45e9, 0x96, 0x73, 0x88, 0x83, 0xfb, 0x00, 0x71, 0x97);

		/// <summary>
		/// Comment domain role Id.
		/// </summary>
		public static readonly global::System.Guid CommentDomainRoleId = new global::System.Guid(0xce2e3cce, 0x3d71, 0x4730, 0x99, 0x36, 0xe2, 0x66, 0x9c, 0xa3, 0xaa, 0xdd);

		/// <summary>
		/// Constructor
		/// Creates a StateGraphHasComments link in the same Partition as the given StateGraph
		/// </summary>
		/// <param name="source">StateGraph to use as the source of the relationship.</param>
		/// <param name="target">Comment to use as the target of the relationship.</param>
		public StateGraphHasComments(global::dorbevo.Modelling.StateDiagrams.StateGraph source, global::dorbevo.Modelling.StateDiagrams.Comment target)
			: base((source != null ? source.Partition : null), new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] { new global::Microsoft.VisualStudio.Modeling.RoleAssignment(StateGraphDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(CommentDomainRoleId, target) }, null)
		{
		}

		/// <summary>
		/// DomainRelationship StateGraphHasComments.StateGraphDomainRoleId ( State Graph )
		/// </summary>
		/// <param name="store">Store where new element resides.</param>
		/// <param name="roleAssignments">List of elements to be related using this relationship once the instance has been created.</param>
		public StateGraphHasComments(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// DomainRelationship StateGraphHasComments.StateGraphDomainRoleId ( State Graph )
		/// </summary>
		/// <param name="store">Store where new element resides.</param>
		/// <param name="roleAssignments">List of elements to be related using this relationship once the instance has been created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the instance has been created.</param>
		public StateGraphHasComments(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// DomainRelationship StateGraphHasComments.StateGraphDomainRoleId ( State Graph )
		/// </summary>
		/// <param name="partition">Partition where instance will be created.</param>
		/// <param name="roleAssignments">List of elements to be related using this relationship once the instance has been created.</param>
		public StateGraphHasComments(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// DomainRelationship StateGraphHasComments.StateGraphDomainRoleId ( State Graph )
		/// </summary>
		/// <param name="partition">Partition where new element should be created.</param>
		/// <param name="roleAssignments">List of elements to be related using this relationship once the instance has been created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the instance has been created.</param>
		public StateGraphHasComments(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// MetaRelationship: Embedding(StateGraphHasComments)
		/// Role Source: StateGraph
		/// Relationship Properties Are Embedded In: Source
		/// DomainPath: (Source) StateGraph >> (Target) Comment
		/// </summary>
		[DomainRole(DomainRoleOrder.Source, PropertyName="Comments", PropertyDisplayNameKey="dorbevo.Modelling.StateDiagrams.StateGraphHasComments/StateGraph.PropertyDisplayName", PropagatesCopy = PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=Multiplicity.ZeroMany)]
		[DomainObjectId("c9e76d17-bb0a-45e9-9673-8883fb007197")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.StateDiagrams.StateGraphHasComments/StateGraph.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.StateDiagrams.StateGraphHasComments/StateGraph.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.StateDiagrams.StateGraph StateGraph
		{
			// StateGraph is the source (embedding) role. One state graph may hold zero or more
			// comments through this relationship.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The cast throws if the role player is not a StateGraph. While the role is unset,
				// null is returned.
				return (global::dorbevo.Modelling.StateDiagrams.StateGraph)DomainRoleInfo.GetRolePlayer(this, StateGraphDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Setting the role player moves this link, and so the comment, under another state
				// graph within the store's transaction.
				DomainRoleInfo.SetRolePlayer(this, StateGraphDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// ExplicitRoleAccessor: Comment
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.StateDiagrams.StateGraph GetStateGraph(global::dorbevo.Modelling.StateDiagrams.Comment element)
		{
			// Returns null for a comment that is not yet embedded. Given Multiplicity One, there
			// is at most one such graph.
			return DomainRoleInfo.GetLinkedElement(element, CommentDomainRoleId) as global::dorbevo.Modelling.StateDiagrams.StateGraph;
		}
		/// <summary>
		/// ExplicitRoleAccessor: Comment
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetStateGraph(global::dorbevo.Modelling.StateDiagrams.Comment element, global::dorbevo.Modelling.StateDiagrams.StateGraph newStateGraph)
		{
			// Passing null for newStateGraph detaches the comment. Because the comment role
			// propagates delete, a detached comment is not kept alive by this link.
			DomainRoleInfo.SetLinkedElement(element, CommentDomainRoleId, newStateGraph);
		}
		/// <summary>
		/// MetaRelationship: Embedding(StateGraphHasComments)
		/// Role Target: Comment
		/// Relationship Properties Are Embedded In: Target
		/// DomainPath: (Source) StateGraph >> (Target) Comment
		/// </summary>
		[DomainRole(DomainRoleOrder.Target, PropagatesDelete = true, PropagatesCopy = PropagatesCopyOption.DoNotPropagateCopy, PropertyName="StateGraph", PropertyDisplayNameKey="dorbevo.Modelling.StateDiagrams.StateGraphHasComments/Comment.PropertyDisplayName", Multiplicity=Multiplicity.One)]
		[DomainObjectId("ce2e3cce-3d71-4730-9936-e2669ca3aadd")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.StateDiagrams.StateGraphHasComments/Comment.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.StateDiagrams.StateGraphHasComments/Comment.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.StateDiagrams.Comment Comment
		{
			// Comment is the target role with Multiplicity One and PropagatesDelete. Deleting this
			// link, or its state graph, deletes the comment too.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The getter returns null only while the role is unassigned, for example during
				// construction or deletion.
				return (global::dorbevo.Modelling.StateDiagrams.Comment)DomainRoleInfo.GetRolePlayer(this, CommentDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Reassigning the comment leaves the previous comment without an embedding parent.
				DomainRoleInfo.SetRolePlayer(this, CommentDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Enumerate the Comment domain role.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.StateDiagrams.Comment> GetComments(global::dorbevo.Modelling.StateDiagrams.StateGraph element)
		{
			// The returned collection is live. Adding a comment to it creates a
			// StateGraphHasComments link, and removing one deletes that link.
			return GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.StateDiagrams.Comment>, global::dorbevo.Modelling.StateDiagrams.Comment>(element, StateGraphDomainRoleId);
		}
		/// <summary>
		/// Enumerate the StateGraph domain role.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments> GetLinksToComments(global::dorbevo.Modelling.StateDiagrams.StateGraph stateGraphInstance)
		{
			// The result is a snapshot of links at call time. Later additions do not appear in it.
			return DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments>(stateGraphInstance, StateGraphDomainRoleId);
		}
		/// <summary>
		/// ExplicitRoleAccessor: Comment
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments GetLinkToStateGraph(global::dorbevo.Modelling.StateDiagrams.Comment commentInstance)
		{
			IList<global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments> links = DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments>(commentInstance, CommentDomainRoleId);
			// With Multiplicity One the list holds zero or one entry, so an unembedded comment
			// yields null, not an exception.
			return links.Count == 0 ? null : links[0];
		}
		/// <summary>
		/// Get links from the source role StateGraph
		/// </summary>
		/// <param name="source">The source instance</param>
		/// <param name="target">The target instance</param>
		/// <returns>An enumerable list of StateGraphHasComments links</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments> GetLinks(global::dorbevo.Modelling.StateDiagrams.StateGraph source, global::dorbevo.Modelling.StateDiagrams.Comment target)
		{
			// Duplicate links between the same pair are allowed by the model, so every match is
			// gathered rather than only the first.
			List<global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments> links = new List<global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments>();
			foreach (global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments link in DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments>(source, StateGraphDomainRoleId))
			{
				// target.Equals is called on target, so a null target throws here. A null source
				// is not checked in this method.
				if (target.Equals(link.Comment))
				{
					links.Add(link);
				}
			}
			// The caller receives a read-only view. An empty collection means no link joins the
			// two elements.
			return links.AsReadOnly();
		}
		/// <summary>
		/// Get a link from the source role StateGraph
		/// </summary>
		/// <param name="source">The source instance</param>
		/// <param name="target">The target instance</param>
		/// <returns>A reference to the StateGraphHasComments link or null if it does not exist.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments GetLink(global::dorbevo.Modelling.StateDiagrams.StateGraph source, global::dorbevo.Modelling.StateDiagrams.Comment target)
		{
			// The scan is linear in the number of comments on source, and stops at the first
			// match.
			foreach (global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments link in DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments>(source, StateGraphDomainRoleId))
			{
				// A null target throws a NullReferenceException, just as in GetLinks.
				if (target.Equals(link.Comment))
				{
					return link;
				}
				
			}
			// Null is returned when no link joins the two elements, including when source has no
			// comments at all.
			return null;
		}
	}
}
