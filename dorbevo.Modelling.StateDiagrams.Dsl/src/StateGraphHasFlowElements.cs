/*
 * Defines the embedding relationship between a StateGraph (the source role) and the FlowElement
 * objects it contains (the target role), using the Visual Studio modeling store. The three static
 * GUIDs identify the relationship and its two roles, and each accessor passes one of them to
 * DomainRoleInfo or ModelElement to walk links in the store. Which role id is passed decides the
 * direction of a query: the StateGraph role id reaches a graph's children, and the FlowElement
 * role id reaches a child's one parent. The role attributes allow each graph many flow elements
 * but give each flow element exactly one graph, and deleting a graph propagates to its flow
 * elements.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
namespace dorbevo.Modelling.StateDiagrams
{
    #region StateGraphHasFlowElements domain relationship

    /// <summary>
    /// Implements StateGraphHasFlowElements.
    /// </summary>
    [Microsoft.VisualStudio.Modeling.DomainObjectId("d280ea7e-0109-4aae-8aff-5ef4f97669be")]
    [Microsoft.VisualStudio.Modeling.DomainRelationship(IsEmbedding = true)]
    [Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
    [global::System.CLSCompliant(true)]
    [Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
    [Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(StateDiagramsDomainModel))]
    public class StateGraphHasFlowElements : global::Microsoft.VisualStudio.Modeling.ElementLink
    {
        #region Fields

        /// <summary>
        /// DomainClass id for DomainRelationship StateGraphHasFlowElements.
        /// </summary>
        public static readonly global::System.Guid DomainClassId = new global::System.Guid("d280ea7e-0109-4aae-8aff-5ef4f97669be");

        /// <summary>
        /// Role StateGraph of type StateGraph.
        /// </summary>
        public static readonly global::System.Guid StateGraphDomainRoleId = new global::System.Guid("ff604c8a-2679-4490-a42f-12035c61d011");

        /// <summary>
        /// Role FlowElement of type FlowElement.
        /// </summary>
        public static readonly global::System.Guid FlowElementDomainRoleId = new global::System.Guid("049163f5-462a-4157-bc4f-23452de7d3a0");
        
        #endregion

        #region Constructor

        /// <summary>
        /// Creates a StateGraphHasFlowElements link in the same partition as the source element.
        /// </summary>
        /// <param name="source">
        /// Source element, playing role StateGraph.
        /// </param>
        /// <param name="target">
        /// Target element, playing role FlowElement.
        /// </param>
        public StateGraphHasFlowElements(global::dorbevo.Modelling.StateDiagrams.StateGraph source, global::dorbevo.Modelling.StateDiagrams.FlowElement target)
            : base(source != null ? source.Partition : null, new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] {
                            new global::Microsoft.VisualStudio.Modeling.RoleAssignment(StateGraphDomainRoleId, source),
                            new global::Microsoft.VisualStudio.Modeling.RoleAssignment(FlowElementDomainRoleId, target)}, null)
        {
        }

        /// <summary>
        /// Constructor for a StateGraphHasFlowElements link in the store's default partition.
        /// </summary>
        public StateGraphHasFlowElements(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
            : base(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, roleAssignments, null)
        {
        }

        /// <summary>
        /// Constructor for a StateGraphHasFlowElements link in the store's default partition.
        /// </summary>
        public StateGraphHasFlowElements(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
            : base(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, roleAssignments, propertyAssignments)
        {
        }

        /// <summary>
        /// Constructor for a StateGraphHasFlowElements link in the given partition.
        /// </summary>
        public StateGraphHasFlowElements(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
            : base(partition, roleAssignments, null)
        {
        }

        /// <summary>
        /// Constructor for a StateGraphHasFlowElements link in the given partition.
        /// </summary>
        public StateGraphHasFlowElements(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
            : base(partition, roleAssignments, propertyAssignments)
        {
        }
        #endregion

        #region Domain Roles

        #region StateGraphDomainRole domain role access
        /// <summary>
        /// Gets or sets the element playing role StateGraph.
        /// </summary>
        [Microsoft.VisualStudio.Modeling.DomainRole(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName = "FlowElements", PropertyDisplayNameKey = "dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements/StateGraph.PropertyDisplayName", PropagatesCopy = Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
        [Microsoft.VisualStudio.Modeling.DomainObjectId("ff604c8a-2679-4490-a42f-12035c61d011")]
        [Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements/StateGraph.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
        [Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements/StateGraph.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
        public virtual global::dorbevo.Modelling.StateDiagrams.StateGraph StateGraph
        {
            // DebuggerStepThrough makes the debugger step over this trivial accessor instead of
            // entering it.
            [global::System.Diagnostics.DebuggerStepThrough]
            get
            {
                // Asks the store for the element attached to this link at the StateGraph role and
                // casts it to StateGraph, so this link's parent graph is returned.
                return ((global::dorbevo.Modelling.StateDiagrams.StateGraph)(Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, StateGraphDomainRoleId)));
            }
            // DebuggerStepThrough is repeated here because the attribute applies to each accessor
            // separately, not to the whole property.
            [global::System.Diagnostics.DebuggerStepThrough]
            set
            {
                // Moves this existing link to a different parent graph through the store rather
                // than through a field, so the change is recorded like any other model change; as
                // with every store change, it has to happen inside an open transaction.
                Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, StateGraphDomainRoleId, value);
            }
        }
        #endregion

        #region StateGraph link accessor methods

        /// <summary>
        /// Gets the StateGraph that embeds the given FlowElement.
        /// </summary>
        [global::System.Diagnostics.DebuggerStepThrough]
        public static global::dorbevo.Modelling.StateDiagrams.StateGraph GetStateGraph(global::dorbevo.Modelling.StateDiagrams.FlowElement element)
        {
            // The query starts from the flow element and uses the FlowElement role id, so the
            // store returns the element at the opposite end of the link, which is the embedding
            // graph; `as` gives null when the element is not embedded yet.
            return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, FlowElementDomainRoleId) as global::dorbevo.Modelling.StateDiagrams.StateGraph;
        }

        /// <summary>
        /// Sets the StateGraph that embeds the given FlowElement.
        /// </summary>
        [global::System.Diagnostics.DebuggerStepThrough]
        public static void SetStateGraph(global::dorbevo.Modelling.StateDiagrams.FlowElement element, global::dorbevo.Modelling.StateDiagrams.StateGraph newStateGraph)
        {
            // Makes newStateGraph the parent of element by setting the opposite end of its
            // embedding link; because the FlowElement role has multiplicity One, this replaces any
            // existing parent instead of adding a second one.
            Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, FlowElementDomainRoleId, newStateGraph);
        }

        #endregion

        #region FlowElementDomainRole accessor methods

        /// <summary>
        /// Gets or sets the element playing role FlowElement.
        /// </summary>
        [Microsoft.VisualStudio.Modeling.DomainRole(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName = "StateGraph", PropertyDisplayNameKey = "dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements/FlowElement.PropertyDisplayName", PropagatesDelete = true, PropagatesCopy = Microsoft.VisualStudio.Modeling.PropagatesCopyOption.PropagatesCopyToLinkAndOppositeRolePlayer, Multiplicity = Microsoft.VisualStudio.Modeling.Multiplicity.One)]
        [Microsoft.VisualStudio.Modeling.DomainObjectId("049163f5-462a-4157-bc4f-23452de7d3a0")]
        [Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements/FlowElement.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
        [Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements/FlowElement.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
        public virtual global::dorbevo.Modelling.StateDiagrams.FlowElement FlowElement
        {
            // The debugger steps over this getter, the same as for the StateGraph role.
            [global::System.Diagnostics.DebuggerStepThrough]
            get
            {
                // Returns the child at the FlowElement role of this link, using the same store
                // lookup as the StateGraph getter but with the other role id.
                return ((global::dorbevo.Modelling.StateDiagrams.FlowElement)(Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, FlowElementDomainRoleId)));
            }
            // The setter is also marked so the debugger steps over it.
            [global::System.Diagnostics.DebuggerStepThrough]
            set
            {
                // Attaches a different child to this same link; this is a store change and is
                // recorded like the StateGraph setter.
                Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, FlowElementDomainRoleId, value);
            }
        }

        /// <summary>
        /// Gets a collection of FlowElement instances related via StateGraphHasFlowElements.
        /// Accessor method for role StateGraph of type StateGraph.
        /// </summary>
        [global::System.Diagnostics.DebuggerStepThrough]
        public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.StateDiagrams.FlowElement> GetFlowElements(global::dorbevo.Modelling.StateDiagrams.StateGraph element)
        {
            // Starts from the graph and uses its own StateGraph role id, so the result holds the
            // graph's children and not its parent; the collection is built from the graph's links
            // in the store, not from a list held by this class.
            return global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.StateDiagrams.FlowElement>, global::dorbevo.Modelling.StateDiagrams.FlowElement>(element, StateGraphDomainRoleId);
        }
        
        /// <summary>
        /// Returns a list of StateGraphHasFlowElements links where the given StateGraph is the source of the link.
        /// Deleting an element from such a list does not modify the domain model accordingly, i.e. the underlying element link will not
        /// be deleted.
        /// </summary>
        [global::System.Diagnostics.DebuggerStepThrough]
        public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements> GetLinksToFlowElements(global::dorbevo.Modelling.StateDiagrams.StateGraph stateGraphInstance)
        {
            // Returns the link objects themselves rather than the flow elements, so a caller can
            // read or delete a particular link; a graph with no children gives an empty
            // collection.
            return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements>(stateGraphInstance, StateGraphDomainRoleId);
        }

        /// <summary>
        /// Returns the StateGraphHasFlowElements link where the given FlowElement is the target of the link, or null.
        /// </summary>
        [global::System.Diagnostics.DebuggerStepThrough]
        public static global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements GetLinkToStateGraph(global::dorbevo.Modelling.StateDiagrams.FlowElement flowElementInstance)
        {
            // Finds the links in which this flow element plays the FlowElement role; since that
            // role has multiplicity One, the list is expected to hold at most one link.
            global::System.Collections.Generic.IList<global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements> links = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements>(flowElementInstance, FlowElementDomainRoleId);
            // An empty list means the element is not embedded in any graph yet, and this check
            // makes that case return null instead of failing on an index.
            if (links.Count > 0)
            {
                // The first link is taken as the element's single embedding link.
                return links[0];
            }
            // Reached only when the element has no embedding link.
            return null;
        }

        #endregion


        /// <summary>
        /// Returns a list of StateGraphHasFlowElements links where source plays role source and target plays role target.
        /// </summary>
        [global::System.Diagnostics.DebuggerStepThrough]
        public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements> GetLinks(global::dorbevo.Modelling.StateDiagrams.StateGraph source, global::dorbevo.Modelling.StateDiagrams.FlowElement target)
        {
            // Matches are copied into a new list so the caller gets its own collection, separate
            // from the store's candidate list.
            System.Collections.Generic.List<global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements> linksList = new System.Collections.Generic.List<global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements>();
            // Only the links owned by source are searched, so the cost grows with the number of
            // children in that graph, not with the size of the whole store.
            System.Collections.Generic.IList<global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements> candidateLinks = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements>(source, StateGraphDomainRoleId);
            // Every candidate is checked, because source may link to many flow elements.
            foreach (global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements link in candidateLinks)
            {
                // The call is made on target, so target must not be null; a link whose FlowElement
                // is null just fails the comparison. For example, if a graph holds A, B and C and
                // target is B, only the link to B passes.
                if (target.Equals(link.FlowElement))
                {
                    // Every matching link is kept, so if more than one link joins the same pair,
                    // all of them are returned.
                    linksList.Add(link);
                }
            }
            // The list is returned as a read-only wrapper; if nothing matches, the caller gets an
            // empty collection, never null.
            return linksList.AsReadOnly();
        }
        
        /// <summary>
        /// Returns the StateGraphHasFlowElements link where source plays role source and target plays role target.
        /// </summary>
        [global::System.Diagnostics.DebuggerStepThrough]
        public static global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements GetLink(global::dorbevo.Modelling.StateDiagrams.StateGraph source, global::dorbevo.Modelling.StateDiagrams.FlowElement target)
        {
            // Uses the same candidate search as GetLinks, limited to the links owned by source.
            System.Collections.Generic.IList<global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements> candidateLinks = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements>(source, StateGraphDomainRoleId);
            // Links are checked in the order the store returns them.
            foreach (global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements link in candidateLinks)
            {
                // As in GetLinks, target must not be null, because Equals is called on it.
                if (target.Equals(link.FlowElement))
                {
                    // Stops at the first match, so when a pair is joined by several links only one
                    // of them is returned; with A, B and C under a graph and target C, the loop
                    // checks A and B first and then returns the link to C.
                    return link;
                }
            }
            // Returns null when target is not a child of source, for example when it belongs to
            // another graph or has no parent.
            return null;
        }
        #endregion
    }
    #endregion
}
