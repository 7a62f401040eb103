using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.UseCases
{
    /// <summary>
    /// Places the shapes of newly added use cases, actors, comments and links on the diagram.
    /// </summary>
    [RuleOn(typeof(UseCase), FireTime = TimeToFire.TopLevelCommit,
            Priority = 300020, InitiallyDisabled = true)]
    [RuleOn(typeof(CommentSubjects), FireTime = TimeToFire.TopLevelCommit,
            Priority = 300100, InitiallyDisabled = true)]    
    [RuleOn(typeof(Association), FireTime = TimeToFire.TopLevelCommit,
            Priority = 300100, InitiallyDisabled = true)]
    [RuleOn(typeof(Generalization), FireTime = TimeToFire.TopLevelCommit,
            Priority = 300100, InitiallyDisabled = true)]
    [RuleOn(typeof(Comment), FireTime = TimeToFire.TopLevelCommit,
            Priority = 300020, InitiallyDisabled = true)]
    [RuleOn(typeof(Actor), FireTime = TimeToFire.TopLevelCommit,
            Priority = 300020, InitiallyDisabled = true)]
    [RuleOn(typeof(Extend), FireTime = TimeToFire.TopLevelCommit,
            Priority = 300100, InitiallyDisabled = true)]
    [RuleOn(typeof(Include), FireTime = TimeToFire.TopLevelCommit,
            Priority = 300100, InitiallyDisabled = true)]
    internal sealed class FixUpDiagram : FixUpDiagramBase
    {
        /// <summary>
        /// Called when an new element should be added to a diagram.
        /// </summary>
        /// <param name="e">The added event argument.</param>
        public override void ElementAdded(ElementAddedEventArgs e)
        {
            if (e == null)
                throw new ArgumentNullException("e");

            ModelElement element = e.ModelElement;
            // SkipFixup lets the base class leave out elements that should not get shapes; no
            // parent is looked up for them.
            if (this.SkipFixup(element))
            {
                return;
            }
            
            // Find element's parent
            ModelElement parentElement = null;

            // Handle ElementLink.
            if (element is ElementLink elementLink)
            {
                // The parent of a link is the common diagram or swimlane of its ends.
                parentElement = FixUpDiagram.GetParentForRelationship(elementLink);
            }
            // Handle UseCase.
            else if (element is UseCase useCase)
            {
                // The parent of a use case is the use case model.
                parentElement = FixUpDiagram.GetParentForUseCase(useCase);
            }
            // Handle Actor.
            else if (element is Actor actor)
            {
                // The parent of an actor is the use case model.
                parentElement = FixUpDiagram.GetParentForActor(actor);
            }
            // Handle Comment.
            else if (element is Comment comment)
            {
                // The parent of a comment is the use case model.
                parentElement = FixUpDiagram.GetParentForComment(comment);
            }
            // Elements of any other type, or ones whose parent is null, get no shape.
            if (parentElement != null)
            {
                // The presentation elements of the parent get the presentation elements of the model element as new children.
                Diagram.FixUpDiagram(parentElement, element);
            }
        }

        /// <summary>
        /// Gets the parent for comment.
        /// </summary>
        /// <param name="root">The element.</param>
        /// <returns>The use case model or null.</returns>
        public static UseCaseModel GetParentForComment(Comment root)
        {
            // Null while the comment is not yet attached to a model, which keeps the fixup from
            // adding a shape.
            UseCaseModel parent = root.UseCaseModel;
            return parent;
        }

        /// <summary>
        /// Gets the parent for use case.
        /// </summary>
        /// <param name="root">The element.</param>
        /// <returns>The use case model or null.</returns>
        public static UseCaseModel GetParentForUseCase(UseCaseElement root)
        {
            UseCaseModel parent = root.UseCaseModel;
            return parent;
        }

        /// <summary>
        /// Gets the parent for actor.
        /// </summary>
        /// <param name="root">The element.</param>
        /// <returns>The use case model or null.</returns>
        public static UseCaseModel GetParentForActor(UseCaseElement root)
        {
            UseCaseModel parent = root.UseCaseModel;
            return parent;
        }

        /// <summary>
        /// Gets the parent for relationship.
        /// </summary>
        /// <param name="elementLink">The element link.</param>
        /// <returns>The model element of the common diagram or swimlane, or null.</returns>
        private static ModelElement GetParentForRelationship(ElementLink elementLink)
        {
            ModelElement result = null;

            // Below is the technique to compute the lowest common ancestor.
            ShapeElement source = null, target = null;
            // Only binary links are placed; with any other number of ends both shapes stay null
            // and the method returns null, so no connector is created.
            if (elementLink.LinkedElements.Count == 2)
            {
                // A linked element may itself be a shape.
                source = elementLink.LinkedElements[0] as ShapeElement;
                // When a linked element is itself a shape, it is used directly and the
                // presentation lookup below is skipped for that end.
                target = elementLink.LinkedElements[1] as ShapeElement;
                // Get the source element's shape elements, and if there is two or more shapes, use the first in the collection.
                if (source == null)
                    foreach (PresentationElement shape in PresentationViewsSubject.GetPresentation(elementLink.LinkedElements[0]))
                        if (shape is ShapeElement) { source = (ShapeElement)shape; break; }
                // Get the target element's shape elements, and if there is two or more shapes, use the first in the collection.
                if (target == null)
                    foreach (PresentationElement shape in PresentationViewsSubject.GetPresentation(elementLink.LinkedElements[1]))
                        if (shape is ShapeElement) { target = (ShapeElement)shape; break; }
            }
            // If either end has no shape yet, such as when its node has not been fixed up, null is
            // returned and no connector is added for this link.
            if (source != null && target != null)
            {
                // Init the the parent's presentation element, start with the source parent
                ShapeElement parentShape = source.ParentShape;
                // Comparing against the target's parent rather than the target itself means that a
                // shape nested inside its partner still resolves to the partner's parent.
                ShapeElement targetParentShape = target.ParentShape;
                // While there are parents...
                while (parentShape != null && parentShape != targetParentShape)
                {
                    // Is the source parent an ancestor of the target?
                    ShapeElement tempTarget = targetParentShape;
                    // Walks up from the target's parent until it meets the current source ancestor
                    // or runs past the root, so a match means that ancestor also contains the
                    // target shape.
                    for (; parentShape != tempTarget && tempTarget != null; tempTarget = tempTarget.ParentShape) ;
                    if (parentShape == tempTarget) break; // parentShape is the common ancestor
                    // Continue with the parent of the source parent
                    parentShape = parentShape.ParentShape;
                }
                // The common ancestor may be a plain shape such as a use case; the link is placed
                // in the nearest diagram or swimlane above it, never inside a node shape.
                while (parentShape != null && ((!(parentShape is Diagram)) && (!(parentShape is SwimlaneShape))))
                {
                    // Continue up the hierarchy until a diagram or swimlane is reached.
                    parentShape = parentShape.ParentShape;
                }
                // Reached only when both ends have shapes, which in a diagram always share the
                // diagram as an ancestor, so parentShape is not expected to be null here.
                result = parentShape.ModelElement;
            }
            return result;
        }
    }

    /// <summary>
    /// These rules fire inside the transaction, so labels refresh as soon as the property changes,
    /// before commit.
    /// </summary>
    [RuleOn(typeof(Association), InitiallyDisabled = true)]
    [RuleOn(typeof(NamedElement), InitiallyDisabled = true)]
    internal sealed class DecoratorPropertyChanged : ChangeRule
    {
        /// <summary>
        /// Called after a property value has changed.
        /// </summary>
        /// <param name="e">The property changed argument.</param>
        public override void ElementPropertyChanged(ElementPropertyChangedEventArgs e)
        {
            if (e == null) throw new ArgumentNullException("e");
            // Handle changes to each individual distinguishing property
            if (e.DomainProperty.Id == NamedElement.NameDomainPropertyId)
            {
                // The decorator lookup may return null, in which case nothing is refreshed; the
                // update is restricted to hosts of domain class Actor.
                ActorShape.FindActorShapeDecorator("ActorObjectNameDisplay")?.UpdateDecoratorHostShapes(
                    e.ModelElement, Actor.DomainClassId);
            }
            else
            {
                // Only the two multiplicity properties of an association are handled; any other
                // property change has no effect on labels.
                if (e.DomainProperty.Id == Association.SourceMultiplicityDomainPropertyId)
                {
                    AssociationConnector.FindAssociationConnectorDecorator("SourceRoleMultiplicityDisplay")?.
                        UpdateDecoratorHostShapes(e.ModelElement, Association.DomainClassId);
                }
                else if (e.DomainProperty.Id == Association.TargetMultiplicityDomainPropertyId)
                {
                    AssociationConnector.FindAssociationConnectorDecorator("TargetRoleMultiplicityDisplay")?.
                        UpdateDecoratorHostShapes(e.ModelElement, Association.DomainClassId);
                }
            }
        }
    }

    /// <summary>
    /// The priorities match FixUpDiagram for links, so connector ends are updated in the same
    /// commit phase as link shapes are placed.
    /// </summary>
    [RuleOn(typeof(Extend), FireTime = TimeToFire.TopLevelCommit,
            Priority = 300100, InitiallyDisabled = true)]
    [RuleOn(typeof(Generalization), FireTime = TimeToFire.TopLevelCommit,
            Priority = 300100, InitiallyDisabled = true)]
    [RuleOn(typeof(CommentSubjects), FireTime = TimeToFire.TopLevelCommit,
            Priority = 300100, InitiallyDisabled = true)]
    [RuleOn(typeof(Association), FireTime = TimeToFire.TopLevelCommit,
           Priority = 300100, InitiallyDisabled = true)]
    [RuleOn(typeof(Include), FireTime = TimeToFire.TopLevelCommit,
            Priority = 300100, InitiallyDisabled = true)]
    internal sealed class ConnectorRolePlayerChanged : RolePlayerChangeRule
    {
        /// <summary>
        /// Called after a relationship between two elements has changed.
        /// </summary>
        /// <param name="e">The role player change event argument.</param>
        public override void RolePlayerChanged(RolePlayerChangedEventArgs e)
        {
            if (e == null)
                throw new ArgumentNullException("e");

            // Handle the connectors of the changed link
            var links = PresentationViewsSubject.GetLinksToPresentation(e.ElementLink);
            foreach (PresentationViewsSubject subject in links)
            {
                // If this is a connection in a use case diagram, update its endpoints
                BinaryLinkShape connector = subject.Presentation as BinaryLinkShape;
                if (connector != null)
                {
                    // We dont only need to change the two ends, we also need to keep the model
                    // elements in sync with visuals. The belows code associates the shapes to the new
                    // model elements AND vice versa.
                    UseCaseDiagram diagram = connector.Diagram as UseCaseDiagram;
                    // Connectors on any other kind of diagram are left untouched by this rule.
                    if (diagram != null)
                    {
                        // A null new role player means the link lost an end, so its connector
                        // cannot be drawn and is removed.
                        if (e.NewRolePlayer != null)
                        {
                            NodeShape source, target;
                            // The diagram resolves which node shapes currently stand for the
                            // link's ends after the role player change.
                            diagram.GetSourceAndTargetForConnector(connector, out source, out target);
                            if (source != null && target != null)
                            {
                                // The assignments run only when the end actually differs, which
                                // avoids needless reroutes and change events.
                                if (!Equals(source, connector.FromShape))
                                    connector.FromShape = source;
                                if (!Equals(connector.ToShape, target))
                                    connector.ToShape = target;
                            }
                            // This is an indication to delete the connector.
                            else connector.Delete();
                        }
                        else connector.Delete();
                    }
                }
            }
        }
    }
}
