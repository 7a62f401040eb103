namespace dorbevo.Modelling.Components
{
    using System;
    using System.Collections.ObjectModel;
    using Microsoft.VisualStudio.Modeling;
    using Microsoft.VisualStudio.Modeling.Diagrams;

    /// <summary>
    /// Base class for fixup rules.
    /// </summary>
    internal class FixUpDiagramBase : AddRule
    {
        #region overriden methods

        /// <summary>
        /// Checks if the specified element should be ignored in the fixup context.
        /// </summary>
        /// <param name="childElement">ModelElement to check.</param>
        /// <returns></returns>
        protected virtual bool SkipFixup(ModelElement childElement)
        {
            // Deleted elements are skipped so that no shape or connector is made for something
            // already removed in the same transaction.
            return childElement.IsDeleted;
        }
        #endregion
    }
   
    /// <summary>
    /// This rule will be fired after the two ends of an element link have been established. The elements involved in this link must be PresentationElements.
    /// We should draw a connection line if there is not already one. 
    /// </summary>
    [RuleOn(typeof(InPort), FireTime=TimeToFire.TopLevelCommit, Priority=300021, InitiallyDisabled=true)] // FixUpDiagram
	[RuleOn(typeof(OutPort), FireTime=TimeToFire.TopLevelCommit, Priority=300021, InitiallyDisabled=true)] // FixUpDiagram
    [RuleOn(typeof(Component), FireTime=TimeToFire.TopLevelCommit, Priority=300020, InitiallyDisabled=true)] // FixUpDiagram
	[RuleOn(typeof(Comment), FireTime=TimeToFire.TopLevelCommit, Priority=300020, InitiallyDisabled = true)] // FixUpDiagram
	[RuleOn(typeof(Connection), FireTime=TimeToFire.TopLevelCommit, Priority=300100, InitiallyDisabled=true)] // FixUpDiagram
	[RuleOn(typeof(Generalization), FireTime=TimeToFire.TopLevelCommit, Priority=300100, InitiallyDisabled=true)] // FixUpDiagram
	[RuleOn(typeof(CommentReferencesSubjects), FireTime=TimeToFire.TopLevelCommit, Priority=300100, InitiallyDisabled=true)] // FixUpDiagram
    internal sealed class FixUpDiagram : FixUpDiagramBase
    {
		public override void ElementAdded(ElementAddedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}
			ModelElement childElement = e.ModelElement;
			if (this.SkipFixup(childElement))
			{
				return;
			}
			ModelElement parentElement;
			if (childElement is ElementLink)
			{
				parentElement = GetParentForRelationship((ElementLink)childElement);
			}
			else if (childElement is InPort)
			{
				parentElement = GetParentForInPort((ComponentPort)childElement);
			}
			else if (childElement is OutPort)
			{
				parentElement = GetParentForOutPort((ComponentPort)childElement);
			}
			else if (childElement is Component)
			{
				parentElement = GetParentForComponent((Component)childElement);
			}
			else if (childElement is Comment)
			{
				parentElement = GetParentForComment((Comment)childElement);
			}
			else
			{
				throw new ArgumentException("childElement");
			}
			if (parentElement != null)
			{
				Diagram.FixUpDiagram(parentElement, childElement);
			}
		}

		public static Component GetParentForInPort(ComponentPort root)
		{
			// The null-coalescing to null has no effect; the result is null when the port has no
			// owning component.
			return root.Component ?? null;
		}
		public static Component GetParentForOutPort(ComponentPort root)
		{
			return root.Component ?? null;
		}
		public static ComponentModel GetParentForComponent(Component root)
		{
			return root.ComponentModel ?? null;
		}
		public static ComponentModel GetParentForComment(Comment root)
		{
			return root.ComponentModel ?? null;
		}
        /// <summary>
        /// Used when the fixup rule needs to find parents for the ends of a Relationship.
        /// </summary>
        /// <param name="elementLink"></param>
        /// <returns></returns>
        private static ModelElement GetParentForRelationship(ElementLink elementLink)
        {
            ReadOnlyCollection<ModelElement> linkedElements = elementLink.LinkedElements;
            // Only binary links have a source and target shape; any other count yields no parent.
            if (linkedElements.Count != 2)
            {
                return null;
            }
            // An end may itself be a shape, as when the link joins presentation elements directly;
            // otherwise the first shape that presents the model element is used.
            ShapeElement sourceShape = linkedElements[0] as ShapeElement;
            ShapeElement targetShape = linkedElements[1] as ShapeElement;
            if (sourceShape==null)
            {
                LinkedElementCollection<PresentationElement> presentation = PresentationViewsSubject.GetPresentation(linkedElements[0]);
                foreach (PresentationElement element in presentation)
				{
					ShapeElement shape = element as ShapeElement;
					if (shape!=null)
					{
						sourceShape = shape;
						break;
					}
				}
            }
            if (targetShape==null)
            {
                LinkedElementCollection<PresentationElement> presentation = PresentationViewsSubject.GetPresentation(linkedElements[1]);
                foreach (PresentationElement element in presentation)
				{
					ShapeElement shape = element as ShapeElement;
					if (shape!=null)
					{
						targetShape = shape;
						break;
					}
				}
            }
            // If either end has no shape on any diagram, no connector can be placed.
            if (sourceShape==null || targetShape==null)
            {
                return null;
            }
            // Determine the deepest container shape that both ends of the relationship are nested inside.
            ShapeElement loopShape = sourceShape.ParentShape;
            ShapeElement loopEndShape = targetShape.ParentShape;
            while (loopShape!=null && loopShape!=loopEndShape)
            {
                ShapeElement compareShape = loopEndShape;
                while (compareShape!=null && loopShape!=compareShape)
				{
					compareShape = compareShape.ParentShape;
				}
                if (loopShape == compareShape)
				{
					break;
				}
                loopShape = loopShape.ParentShape;
            }
            // Only a Diagram or SwimlaneShape can host the connector, so climb past other
            // containers until one is found.
            while (loopShape!=null)
            {
                if (loopShape is Diagram || loopShape is SwimlaneShape)
				{
					return loopShape.ModelElement;
				}
                loopShape = loopShape.ParentShape;
            }
            return null;
        }
	}
	/// <summary>
	/// Updates the role name decorators of association links when a role name of a connection changes.
	/// </summary>
	[RuleOn(typeof(Connection), InitiallyDisabled=true)]
	internal sealed class DecoratorPropertyChanged : ChangeRule
	{
		#region overriden methods

		public override void ElementPropertyChanged(ElementPropertyChangedEventArgs e)
		{
			if (e==null)
			{
				throw new ArgumentNullException("e");
			}
			// A single change can match only one of the two property ids; each one refreshes just
			// the decorator showing that role name.
			if ((e.DomainProperty.Id == Connection.SourceRoleNameDomainPropertyId))
			{
				Decorator decorator = AssociationLink.FindAssociationLinkDecorator("SourceRoleName");
				if (decorator!=null)
				{
					// The decorator is looked up from the shared static list, so null means no
					// AssociationLink has initialized its decorators yet.
					decorator.UpdateDecoratorHostShapes(e.ModelElement, Connection.DomainClassId);
				}
			}
			if ((e.DomainProperty.Id == Connection.TargetRoleNameDomainPropertyId))
			{
				Decorator decorator = AssociationLink.FindAssociationLinkDecorator("TargetRoleName");
				if (decorator!=null)
				{
					decorator.UpdateDecoratorHostShapes(e.ModelElement, Connection.DomainClassId);
				}
			}
		}
		#endregion
	}

    /// <summary>
    /// Generic code for fixing up a connector when one or both of its roles are assigned a new role player. 
    /// </summary>
	[RuleOn(typeof(Connection), FireTime=TimeToFire.TopLevelCommit, Priority=300100, InitiallyDisabled=true)]
    [RuleOn(typeof(Generalization), FireTime=TimeToFire.TopLevelCommit, Priority=300100, InitiallyDisabled=true)]
	[RuleOn(typeof(CommentReferencesSubjects), FireTime=TimeToFire.TopLevelCommit, Priority=300100, InitiallyDisabled=true)]
    internal sealed class ConnectorRolePlayerChanged : RolePlayerChangeRule
    {
        #region overriden methods

        public override void RolePlayerChanged(RolePlayerChangedEventArgs e)
        {
            if (e==null)
            {
                throw new ArgumentNullException("e");
            }
            ElementLink elementLink = e.ElementLink;
            // Get all presentations for this instance.  There could be more than instance of this shape on the diagram.
            ReadOnlyCollection<PresentationViewsSubject> list = PresentationViewsSubject.GetLinksToPresentation(elementLink);
            // Every connector presenting this link is fixed, since the same relationship can
            // appear more than once.
            foreach(PresentationViewsSubject subject in list)
            {
                BinaryLinkShape connectorShape = subject.Presentation as BinaryLinkShape;

                if (connectorShape != null)
                {
                    ComponentDiagram diagram = connectorShape.Diagram as ComponentDiagram;

                    if (diagram != null)
                    {
                        if (e.NewRolePlayer != null)
                        {
                            NodeShape newSourceShape;
                            NodeShape newTargetShape;
                            // Both ends are recomputed from the current role players; a connector
                            // is kept only if both are found.
                            diagram.GetSourceAndTargetForConnector(connectorShape, out newSourceShape, out newTargetShape);
                            if (newSourceShape != null && newTargetShape != null)
                            {
                                // Ends are assigned only when they differ, so unchanged connectors
                                // are not rerouted or marked as changed.
                                if (!object.Equals(newSourceShape, connectorShape.FromShape))
                                {
                                    connectorShape.FromShape = newSourceShape;
                                }
                                if (!object.Equals(connectorShape.ToShape, newTargetShape))
                                {
                                    connectorShape.ToShape = newTargetShape;
                                }
                            }
                            else
                            {
                                // We don't have a suitable source and target for this connection. Delete the link connector.
                                connectorShape.Delete();
                            }
                        }
                        else
                        {
                            // We don't have a suitable source and target for this connection. Delete the link connector.
                            connectorShape.Delete();
                        }
                    }
                }
            }
        }
        #endregion
	}
}
