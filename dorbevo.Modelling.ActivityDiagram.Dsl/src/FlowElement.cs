/*
 * Serves as the abstract base for nodes of the activity flow and gives each one store-backed
 * navigation over its Flow links in both directions, the comments that refer to it, and the actor
 * that owns it. Its merge overrides let a comment prototype be dropped onto any flow element, and
 * let a comment be detached again by walking from the element to its actor and on to that actor's
 * flow graph, which is where comments are held.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
namespace dorbevo.Modelling.ActivityDiagram
{
    /// <summary>
    /// FlowElement class
    /// </summary>
    [DomainModelOwner(typeof(ActivityDomainModel))]
    [DescriptionResource("dorbevo.Modelling.ActivityDiagram.FlowElement.Description", typeof(ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
    [DisplayNameResource("dorbevo.Modelling.ActivityDiagram.FlowElement.DisplayName", typeof(ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
    
    [CLSCompliant(true)]
    [DomainObjectId("a02bf4e3-0d70-49b5-ad02-050f1fa42aaf")]
    
    public abstract class FlowElement : NamedElement
    {
        /// <summary>
        /// FlowElement domain class Id.
        /// </summary>
        public static readonly new Guid DomainClassId = new Guid(0xa02bf4e3, 0x0d70, 0x49b5, 0xad, 0x02, 0x05, 0x0f, 0x1f, 0xa4, 0x2a, 0xaf);

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name = "partition">A store partition.</param>
        /// <param name = "propertyAssignments">A list of properties assigned to the object.</param>
        protected FlowElement(Partition partition, params PropertyAssignment[] propertyAssignments)
            : base(partition, propertyAssignments)
        {
        }

        /// <summary>
        /// Gets the elements this element flows to.
        /// </summary>
        public virtual LinkedElementCollection<FlowElement> FlowTo
        {
            [DebuggerStepThrough]
            get
            {
                // Passes the FlowFrom role id because the collection lists the elements at the
                // opposite end of Flow links where this element plays that role, so these are the
                // flow targets.
                return GetRoleCollection<LinkedElementCollection<FlowElement>, FlowElement>(Flow.FlowFromDomainRoleId);
            }
        }

        /// <summary>
        /// Gets the elements this element flows from.
        /// </summary>
        public virtual LinkedElementCollection<FlowElement> FlowFrom
        {
            [DebuggerStepThrough]
            get
            {
                // Mirrors FlowTo: with this element in the FlowTo role, the opposite ends are the
                // elements flowing into it.
                return GetRoleCollection<LinkedElementCollection<FlowElement>, FlowElement>(Flow.FlowToDomainRoleId);
            }
        }

        /// <summary>
        /// Gets the comments referring to this element.
        /// </summary>
        public virtual LinkedElementCollection<Comment> Comments
        {
            [DebuggerStepThrough]
            get
            {
                return GetRoleCollection<LinkedElementCollection<Comment>, Comment>(CommentReferencesSubjects.SubjectDomainRoleId);
            }
        }

        /// <summary>
        /// Gets or sets the actor that holds this element.
        /// </summary>
        public virtual Actor Actor
        {
            [DebuggerStepThrough]
            get
            {
                // Yields null when no ActorHasFlowElements link exists, because the cast uses as.
                return DomainRoleInfo.GetLinkedElement(this, ActorHasFlowElements.FlowElementDomainRoleId) as Actor;
            }
            [DebuggerStepThrough]
            set
            {
                // Assigning null removes the owning link.
                DomainRoleInfo.SetLinkedElement(this, ActorHasFlowElements.FlowElementDomainRoleId, value);
            }
        }

        #region Merge methods

        /// <summary>
        /// Called to determine if two proto elements can merge.
        /// </summary>
        protected override bool CanMerge(ProtoElementBase rootElement, ElementGroupPrototype elementGroupPrototype)
        {
            if (elementGroupPrototype == null)
            {
                throw new ArgumentNullException(Resources.ExceptionArgumentIsNull);
            }

            // A null root skips the comment check and leaves the decision to the base class.
            if (rootElement != null)
            {
                DomainClassInfo domainClassInfo = this.Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
                // The check goes through the domain class metadata, so a root of Comment or of any
                // class derived from it is accepted here.
                if (domainClassInfo.IsDerivedFrom(Comment.DomainClassId))
                {
                    return true;
                }
            }
            return base.CanMerge(rootElement, elementGroupPrototype);
        }

        protected override void MergeDisconnect(ModelElement sourceElement)
        {
            if (sourceElement == null)
            {
                throw new ArgumentNullException(Resources.ExceptionArgumentIsNull);
            }
            // Only comments get custom handling; every other source element takes the base path.
            if (sourceElement is Comment)
            {
                Comment sourceComment = sourceElement as Comment;
                // The flow graph is reached only through the owning actor, so an element with no
                // actor cannot detach a comment.
                Actor sourceParent = this.Actor;
                if (sourceParent == null)
                {
                    throw new InvalidOperationException(Resources.ExceptionProcessIsNull);
                }
                FlowGraph sourceProcess = sourceParent.FlowGraph;
                // Both missing links throw the same exception resource.
                if (sourceProcess == null)
                {
                    throw new InvalidOperationException(Resources.ExceptionProcessIsNull);
                }
                foreach (ElementLink sourceLink in FlowGraphHasComments.GetLinks(sourceProcess, sourceComment))
                {
                    // The role ids passed to Delete keep deletion from propagating to the graph
                    // and the comment, so only the link goes.
                    sourceLink.Delete(FlowGraphHasComments.FlowGraphDomainRoleId, FlowGraphHasComments.CommentDomainRoleId);
                }
                // Removes only this element's reference from the comment; links from the same
                // comment to other subjects stay in place.
                foreach (ElementLink sourceLink in CommentReferencesSubjects.GetLinks(sourceComment, this))
                {
                    sourceLink.Delete(CommentReferencesSubjects.SubjectDomainRoleId, CommentReferencesSubjects.CommentDomainRoleId);
                }
            }
            else
                base.MergeDisconnect(sourceElement);
        }
        #endregion
    }
}
