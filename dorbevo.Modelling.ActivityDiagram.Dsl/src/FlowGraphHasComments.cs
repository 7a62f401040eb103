namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// A flow graph can have a number of other elements, which don't function as nodes in a flow graph, but can be places on it, such as comments.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainRelationshipAttribute(IsEmbedding=true)]
	[global::System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.DomainObjectId("241f73ef-f536-4489-b9ec-43d8d4572be1")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel))]
	public class FlowGraphHasComments : Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor, domain class Id

		/// <summary>
		/// FlowGraphHasComments domain class Id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x241f73ef, 0xf536, 0x4489, 0xb9, 0xec, 0x43, 0xd8, 0xd4, 0x57, 0x2b, 0xe1);

		/// <summary>
		/// FlowGraph domain role Id.
		/// </summary>
		public static readonly System.Guid FlowGraphDomainRoleId = new System.Guid(0x72c80675, 0xabb9, 0x4663, 0x87, 0xfe, 0x94, 0xf2, 0x67, 0xc4, 0x65, 0x62);

		/// <summary>
		/// Comment domain role Id.
		/// </summary>
		public static readonly System.Guid CommentDomainRoleId = new System.Guid(0x89c3b264, 0xeff0, 0x44dd, 0x89, 0xd3, 0x89, 0xc3, 0xa1, 0xb5, 0x14, 0x1c);

		/// <summary>
		/// FlowGraphHasComments relationship constructor.
		/// </summary>
		/// <param name="source">FlowGraph instance to play the role of source.</param>
		/// <param name="target">Comment instance to play the role of target.</param>
		public FlowGraphHasComments(FlowGraph source, dorbevo.Modelling.ActivityDiagram.Comment target)
			: base(source == null ? null : source.Partition,
				new Microsoft.VisualStudio.Modeling.RoleAssignment[] {
					new Microsoft.VisualStudio.Modeling.RoleAssignment(FlowGraphHasComments.FlowGraphDomainRoleId, source),
					new Microsoft.VisualStudio.Modeling.RoleAssignment(FlowGraphHasComments.CommentDomainRoleId, target) },
				null) {
		}

		/// <summary>
		/// FlowGraphHasComments relationship constructor.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the relationship.</param>
		public FlowGraphHasComments(Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this((store == null ? null : store.DefaultPartitionForClass(FlowGraphHasComments.DomainClassId)), roleAssignments) {
		}

		/// <summary>
		/// FlowGraphHasComments relationship constructor.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the relationship.</param>
		/// <param name="propertyAssignments">List of domain property id and value pairs to set once the relationship has been created.</param>
		public FlowGraphHasComments(Microsoft.VisualStudio.Modeling.Store store, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null ? null : store.DefaultPartitionForClass(FlowGraphHasComments.DomainClassId)), roleAssignments, propertyAssignments) {
		}

		/// <summary>
		/// FlowGraphHasComments relationship constructor.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the relationship.</param>
		public FlowGraphHasComments(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null) {
		}

		/// <summary>
		/// FlowGraphHasComments relationship constructor.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the relationship.</param>
		/// <param name="propertyAssignments">List of domain property id and value pairs to set once the relationship has been created.</param>
		public FlowGraphHasComments(Microsoft.VisualStudio.Modeling.Partition partition, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments) {
		}
		#endregion
		#region FlowGraph domain role

		/// <summary>
		/// Returns the FlowGraph that plays the role of FlowGraph.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainRoleAttribute(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName="Comments", PropagatesDelete=false, PropagatesCopy=Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany, PropertyDisplayNameKey="dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments/FlowGraph.PropertyDisplayName")]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("72c80675-abb9-4663-87fe-94f267c46562")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments/FlowGraph.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments/FlowGraph.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.ActivityDiagram.FlowGraph FlowGraph
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The cast assumes the source role player is a FlowGraph, as set by the typed
				// constructor or a matching role assignment.
				return (global::dorbevo.Modelling.ActivityDiagram.FlowGraph)Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, FlowGraphHasComments.FlowGraphDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Reassigning the source moves this existing link and its comment to another graph
				// without creating a new link.
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, FlowGraphHasComments.FlowGraphDomainRoleId, value);
			}
		}

		/// <summary>
		/// Static method for getting the FlowGraph for a Comment instance.
		/// </summary>
		/// <param name="element">Comment instance</param>
		/// <returns>FlowGraph instance</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static dorbevo.Modelling.ActivityDiagram.FlowGraph GetFlowGraph(dorbevo.Modelling.ActivityDiagram.Comment element) {
			// The lookup starts from the Comment role and follows the link to the opposite player;
			// the as cast gives null when the comment has no owning graph.
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, FlowGraphHasComments.CommentDomainRoleId) as dorbevo.Modelling.ActivityDiagram.FlowGraph;
		}

		/// <summary>
		/// Static method for setting the FlowGraph for a Comment instance.
		/// </summary>
		/// <param name="element">Comment instance</param>
		/// <param name="newFlowGraph">new FlowGraph instance</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetFlowGraph(dorbevo.Modelling.ActivityDiagram.Comment element, dorbevo.Modelling.ActivityDiagram.FlowGraph newFlowGraph) {
			// Because the Comment role is ZeroOne, setting a new graph here moves the comment's
			// single owning link instead of adding a second owner.
			Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, FlowGraphHasComments.CommentDomainRoleId, newFlowGraph);
		}
		#endregion
		#region Comment domain role

		/// <summary>
		/// Returns the Comment that plays the role of Comment.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainRoleAttribute(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName="FlowGraph", PropagatesDelete=true, PropagatesCopy=Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=Microsoft.VisualStudio.Modeling.Multiplicity.ZeroOne, PropertyDisplayNameKey="dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments/Comment.PropertyDisplayName")]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("89c3b264-eff0-44dd-89d3-89c3a1b5141c")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments/Comment.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments/Comment.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		public virtual dorbevo.Modelling.ActivityDiagram.Comment Comment
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The cast assumes the role player is a Comment, which the role assignment made at
				// construction ensures.
				return (dorbevo.Modelling.ActivityDiagram.Comment)Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, FlowGraphHasComments.CommentDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Reassigning the target moves this link to point at a different comment; the
				// comment role still allows only one owning graph per comment.
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, FlowGraphHasComments.CommentDomainRoleId, value);
			}
		}
		#endregion
		#region DomainRole role getter methods

		/// <summary>
		/// Comment collection for FlowGraph getter.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static Microsoft.VisualStudio.Modeling.LinkedElementCollection<dorbevo.Modelling.ActivityDiagram.Comment> GetComments(dorbevo.Modelling.ActivityDiagram.FlowGraph element) {
			// The returned collection is live over the links where the graph plays the FlowGraph
			// role; adding a comment to it creates an embedding link and removing one deletes that
			// link.
			return Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<Microsoft.VisualStudio.Modeling.LinkedElementCollection<dorbevo.Modelling.ActivityDiagram.Comment>, dorbevo.Modelling.ActivityDiagram.Comment>(element, FlowGraphHasComments.FlowGraphDomainRoleId);
		}

		/// <summary>
		/// All ElementLinks in the FlowGraphHasComments relationship where FlowGraph plays the role of FlowGraph.
		/// </summary>
		/// <param name="flowGraphInstance">FlowGraph instance which should play the role of FlowGraph.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments> GetLinksToComments(dorbevo.Modelling.ActivityDiagram.FlowGraph flowGraphInstance) {
			// Unlike GetComments, this returns the link objects themselves, so code can reach the
			// relationship instance rather than only the comments.
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments>(flowGraphInstance, dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments.FlowGraphDomainRoleId);
		}

		/// <summary>
		/// Gets a link in the FlowGraphHasComments relationship where Comment plays the role of Comment.
		/// </summary>
		/// <param name="commentInstance">Comment instance which should play the role of Comment.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments GetLinkToFlowGraph(dorbevo.Modelling.ActivityDiagram.Comment commentInstance) {
			// The query starts from the comment, so it finds the link whatever graph owns it.
			global::System.Collections.Generic.IList<dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments> links = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments>(commentInstance, dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments.CommentDomainRoleId);
			// Comment is ZeroOne in the Comment role, so a comment has at most one owning link;
			// index 0 is that link, and an unowned comment yields null rather than an exception.
			return (links.Count == 0) ? null : links[0];
		}
		#endregion
		#region ElementLinkCollection getter methods

		/// <summary>
		/// Static getter method for the FlowGraphHasComments source ElementLinkCollection.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments> GetLinks(dorbevo.Modelling.ActivityDiagram.FlowGraph source, dorbevo.Modelling.ActivityDiagram.Comment target) {
			// A fresh list is filtered and wrapped read-only, so callers get a snapshot that does
			// not change when links are later added or removed.
			global::System.Collections.Generic.List<dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments> filteredLinks = new global::System.Collections.Generic.List<dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments>();
			global::System.Collections.Generic.IList<dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments> links = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments>(source, dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments.FlowGraphDomainRoleId);
			foreach (dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments link in links) {
				// The call is made on target, so a null target throws here once the graph has at
				// least one comment link; with no links the loop body never runs and an empty
				// collection is returned.
				if (target.Equals(link.Comment)) {
					filteredLinks.Add(link);
				}
			}
			return filteredLinks.AsReadOnly();
		}

		/// <summary>
		/// Static getter method for a single FlowGraphHasComments source ElementLinkCollection.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments GetLink(dorbevo.Modelling.ActivityDiagram.FlowGraph source, dorbevo.Modelling.ActivityDiagram.Comment target) {
			global::System.Collections.Generic.IList<dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments> links = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments>(source, dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments.FlowGraphDomainRoleId);
			foreach (dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments link in links) {
				// Returns the first matching link only; GetLinks is the variant that gathers every
				// link between the same pair.
				if (target.Equals(link.Comment)) {
					return link;
				}
			}
			// Null means no link joins this graph to this comment, including when the comment
			// belongs to another graph.
			return null;
		}
		#endregion
	}
}
