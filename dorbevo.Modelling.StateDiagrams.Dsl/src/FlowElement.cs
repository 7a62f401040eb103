using System;
using System.ComponentModel;
using System.Diagnostics;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;


namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// Represents an abstract base class for all item types in a flow diagram.
	/// </summary>
	[DomainObjectId( "652A24A7-647B-4670-9505-AE1AFBF5DFB4" )]
	[CLSCompliant( true )]
	[DescriptionResource( "dorbevo.Modelling.StateDiagrams.FlowElement.Description"
						, typeof( global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel )
						, "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx"
						)]
	[DisplayNameResource( "dorbevo.Modelling.StateDiagrams.FlowElement.DisplayName"
						, typeof( global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel )
						, "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx"
						)]
	[DomainModelOwner( typeof( global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel ) )]
	public abstract class FlowElement : NamedElement
	{
		/// <summary>
		/// Domain class Id for FlowElement.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid( "652A24A7-647B-4670-9505-AE1AFBF5DFB4" );

		/// <summary>
		/// Initializes a new instance of <see cref="FlowElement"/>.
		/// </summary>
		/// <param name="partition">Partition where instance is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		protected FlowElement( Partition partition, params PropertyAssignment[] propertyAssignments )
			: base( partition, propertyAssignments )
		{
		}

		/// <summary>
		/// Returns a collection for navigating the elements on the opposite side of the <see cref="Flow.FlowFrom"/> relationship.
		/// </summary>
		public virtual LinkedElementCollection<FlowElement> FlowTo
		{
			[DebuggerStepThrough]
			get
			{
				return base.GetRoleCollection<LinkedElementCollection<FlowElement>, FlowElement>( Flow.FlowFromDomainRoleId );
			}
		}//end property

		/// <summary>
		/// Returns a collection for navigating the elements on the opposite side of the <see cref="Flow.FlowTo"/> relationship.
		/// </summary>
		public virtual LinkedElementCollection<FlowElement> FlowFrom
		{
			[DebuggerStepThrough]
			get
			{
				return base.GetRoleCollection<LinkedElementCollection<FlowElement>, FlowElement>( Flow.FlowToDomainRoleId );
			}
		}//end property

		/// <summary>
		/// Returns a collection for navigating the elements on the opposite side of the <see cref="CommentReferencesSubjects.Subject"/> relationship.
		/// </summary>
		public virtual LinkedElementCollection<Comment> Comments
		{
			[DebuggerStepThrough]
			get
			{
				return base.GetRoleCollection<LinkedElementCollection<Comment>, Comment>( CommentReferencesSubjects.SubjectDomainRoleId );
			}
		}//end property

		/// <summary>
		/// Returns the linked element for the <see cref="StateGraphHasFlowElements.StateGraph"/> role.
		/// </summary>
		public virtual global::dorbevo.Modelling.StateDiagrams.StateGraph StateGraph
		{
			[DebuggerStepThrough]
			get
			{
				return DomainRoleInfo.GetLinkedElement(this, StateGraphHasFlowElements.FlowElementDomainRoleId) as global::dorbevo.Modelling.StateDiagrams.StateGraph;
			}
			[DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetLinkedElement(this, StateGraphHasFlowElements.FlowElementDomainRoleId, value);
			}
		}//end property

		/// <summary>
		/// Returns the linked element for the <see cref="StateContainsFlowElements.Parent"/> role.
		/// </summary>
		public virtual global::dorbevo.Modelling.StateDiagrams.State Parent
		{
			[DebuggerStepThrough]
			get
			{
				return DomainRoleInfo.GetLinkedElement(this, StateContainsFlowElements.FlowElementDomainRoleId) as global::dorbevo.Modelling.StateDiagrams.State;
			}
			[DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetLinkedElement(this, StateContainsFlowElements.FlowElementDomainRoleId, value);
			}
		}//end property

		/// <summary>
		/// Accepts any prototype whose root class is Comment or derives from it, so notes can be
		/// dropped onto every kind of flow item; other roots fall back to the base rules.
		/// </summary>
		protected override bool CanMerge( ProtoElementBase rootElement, ElementGroupPrototype elementGroupPrototype )
		{
			if( elementGroupPrototype == null )
				throw new ArgumentNullException("elementGroupPrototype");

			// A null root is not rejected here; it simply skips the Comment test and is left to
			// the base check.
			if( rootElement != null
				&& Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId)
										.IsDerivedFrom(Comment.DomainClassId) )
				return true;
			return base.CanMerge( rootElement, elementGroupPrototype );
		}

		protected override void MergeRelate( Microsoft.VisualStudio.Modeling.ModelElement sourceElement, Microsoft.VisualStudio.Modeling.ElementGroup elementGroup )
		{
			if ( sourceElement == null )
				throw new ArgumentNullException("sourceElement");

			Comment comment;
			// A merged note needs both an owner and a subject: it is embedded in the item's graph
			// and then linked to this item.
			if ( (comment = sourceElement as Comment) != null )
			{
				StateGraph graph = StateGraph;
				// Items that sit inside a State rather than directly in a StateGraph have no graph
				// link, so merging a note onto them throws.
				if ( graph == null )
					throw new InvalidOperationException( ResourceStrings.StateGraph_Could_Not_Be_Determined );
				else
				{
					// The graph link is added before the subject link, so the note is owned by the
					// graph by the time it references this item.
					graph.Comments.Add( comment );
					Comments.Add( comment );
				}
			}
			else
			{
				// Extension elements skip the base relate step while the top-level transaction's
				// context carries the CommentShapeRelateBlocked key; every other element always
				// goes through the base step.
				if( ! (sourceElement is ExtensionElement) || ! sourceElement.Store.TransactionManager.CurrentTransaction.TopLevelTransaction.Context.ContextInfo.ContainsKey(DslShellExtensions.CommentShapeRelateBlocked) )
					base.MergeRelate( sourceElement, elementGroup );
			}
		}//end method

		/// <summary>
		/// Mirrors MergeRelate: a note is removed from the graph and unlinked from this item, and
		/// anything else goes to the base.
		/// </summary>
		protected override void MergeDisconnect( ModelElement sourceElement )
		{
			Comment comment;
			if( sourceElement == null )
				throw new ArgumentNullException("sourceElement");
			if ( ( comment = sourceElement as Comment ) != null )
			{
				StateGraph graph = StateGraph;
				// Same rule as the merge: without an owning graph the note cannot be detached, so
				// this throws instead of leaving it half linked.
				if( graph == null )
					throw new InvalidOperationException( ResourceStrings.StateGraph_Could_Not_Be_Determined );

				// Only the links between this graph and this note are deleted; the note itself and
				// its links to other subjects stay in place.
				foreach( StateGraphHasComments link in StateGraphHasComments.GetLinks(graph,comment) )
					link.Delete( StateGraphHasComments.StateGraphDomainRoleId, StateGraphHasComments.CommentDomainRoleId );

				// Removes only this item's subject links, so a note that references several items
				// stays attached to the others.
				foreach( CommentReferencesSubjects link in CommentReferencesSubjects.GetLinks(comment,this) )
					link.Delete( CommentReferencesSubjects.SubjectDomainRoleId, CommentReferencesSubjects.CommentDomainRoleId );
			}
			else
				base.MergeDisconnect( sourceElement );
		}//end method		
	}//end class
}//end namespace
