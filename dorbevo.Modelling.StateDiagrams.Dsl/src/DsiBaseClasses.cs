using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Resources;
using System.Collections.Specialized;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.StateDiagrams
{
    #region StateDiagramsDeleteClosure
    /// <summary>
    /// A filter for defining custom delete closure behavior.
    /// Note that this class is used only if StateDiagramsDeleteClosure
    /// returns Delete action (instead of Default action).
    /// </summary>
    [CLSCompliant(true)]
    public class StateDiagramsDeleteClosureBase : IElementVisitorFilter
    {
        private HybridDictionary domainRoles;

        #region Constructor
        /// <summary>
        /// Default constructor.
        /// </summary>
        public StateDiagramsDeleteClosureBase()
        {
            // Comments and flow elements held by a state graph are the roles the delete walk
            // follows, so deleting the graph also deletes them.
            DomainRoles.Add(StateGraphHasComments.CommentDomainRoleId, true);
            DomainRoles.Add(StateGraphHasFlowElements.FlowElementDomainRoleId, true);
        }
        #endregion

        #region Members
        /// <summary>
        /// A collection of domain roles to selectively walk.
        /// </summary>
        private HybridDictionary DomainRoles
        {
            get {
                // The dictionary is created on first access, so the base constructor can add roles
                // before any field initialiser work runs.
                return domainRoles ?? (domainRoles=new HybridDictionary());
            }
        }
        #endregion

        #region IElementVisitorFilter Members
        /// <summary>
        /// Determines whether a relationship must be visited or not.
        /// </summary>
        /// <param name="walker">A model element walker.</param>
        /// <param name="sourceElement">The element that is the source of the navigation. </param>
        /// <param name="sourceRoleInfo">The source domain role played by sourceElement.
        /// Required implementation.</param>
        /// <param name="domainRelationshipInfo">The domain relationship of the target relationship.</param>
        /// <param name="targetRelationship">An existing ElementLink walked over.</param>
        /// <returns>
        /// <see cref="Microsoft.VisualStudio.Modeling.VisitorFilterResult"/> representing 
        /// whether to visit this relationship or not.
        /// </returns>
        public virtual VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
        {
            // Every relationship is visited; only role players are filtered, so pruning takes
            // place in ShouldVisitRolePlayer.
            return VisitorFilterResult.Yes;
        }

        /// <summary>
        /// Determines whether a relationship role player have to be visited or not.
        /// </summary>
        /// <param name="walker">A model element walker.</param>
        /// <param name="sourceElement">The element that is the source of the navigation. </param>
        /// <param name="elementLink">The element link followed.</param>
        /// <param name="targetDomainRole">The target domain role played by rolePlayer.
        /// Required implementation.</param>
        /// <param name="targetRolePlayer">The target player of elementLink.</param>
        /// <returns>
        /// <see cref="Microsoft.VisualStudio.Modeling.VisitorFilterResult"/> representing 
        /// whether to visit this role player or not.
        /// </returns>
        public virtual VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
        {
            if (targetDomainRole == null) throw new ArgumentNullException("targetDomainRole");
			// Roles that are not listed give DoNotCare rather than No, which leaves the decision
			// to the other filters or the default propagation rules.
			return DomainRoles.Contains(targetDomainRole.Id) ? VisitorFilterResult.Yes : VisitorFilterResult.DoNotCare;
        }
        #endregion
    }
    /// <summary>
    /// A default implementation of delete closure filter.
    /// </summary>
    [CLSCompliant(true)]
    public class StateDiagramsDeleteClosure : StateDiagramsDeleteClosureBase, IElementVisitorFilter
    {
        #region Constructor
        /// <summary>
        /// Default constructor.
        /// </summary>
        public StateDiagramsDeleteClosure()
            : base()
        { }
        #endregion
    }
    #endregion //StateDiagramsDeleteClosure

    #region StateDiagramsCopyClosure
    /// <summary>
    /// A filter for defining custom copy closure behavior.
    /// Note that this class is used only if StateDiagramsCopyClosure
    /// returns Copy action (instead of Default action).
    /// </summary>
    [CLSCompliant(true)]
    public class StateDiagramsCopyClosureBase : CopyClosureFilter, IElementVisitorFilter
    {
        #region Constructor
        /// <summary>
        /// Default constructor.
        /// </summary>
        public StateDiagramsCopyClosureBase()
        {
            // Add code here if you want to handling the closure
            // differently for relationships in which these domain
            // roles participate.
        }
        #endregion
    }
    /// <summary>
    /// A default implementation of copy closure filter.
    /// </summary>
    [CLSCompliant(true)]
    public class StateDiagramsCopyClosure : StateDiagramsCopyClosureBase, IElementVisitorFilter
    {
        #region Constructor
        /// <summary>
        /// Default constructor.
        /// </summary>
        public StateDiagramsCopyClosure()
            : base()
        { }
        #endregion
    }
    #endregion //StateDiagramsCopyClosure
}
