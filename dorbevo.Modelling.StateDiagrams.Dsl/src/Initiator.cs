using System;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.StateDiagrams
{
	#region Change rules

	/// <summary>
	/// DSL Change rule class: updates the decorators that show an element's name
	/// or a flow's event/guard/effect label when one of these properties changes.
	/// </summary>
	[RuleOn(typeof(NamedElement), InitiallyDisabled=true)]
	[RuleOn(typeof(Flow), InitiallyDisabled=true)]
	internal sealed class DecoratorPropertyChanged : ChangeRule
	{
		/// <summary>
		/// Called when an element property changed event occurs.
		/// </summary>
		/// <param name="e">Event args with information about the element type, event type and changed property.</param>
		public override void ElementPropertyChanged(ElementPropertyChangedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException(@"e");
			}
			if (e.DomainProperty.Id == NamedElement.NameDomainPropertyId)
			{
				// Only shapes hosting this decorator are refreshed. If no decorator of that name
				// is found, the name change is still stored but no shape text is redrawn.
				Decorator decorator = ConditionStateShape.FindConditionStateShapeDecorator("<condition state decorator name>");
				if (decorator != null)
				{
					// The class id limits the refresh to shapes of condition states, so other
					// named elements that change name redraw nothing here.
					decorator.UpdateDecoratorHostShapes(e.ModelElement, ConditionState.DomainClassId);
				}
			}
			else if (e.DomainProperty.Id == Flow.EventGuardEffectLabelDomainPropertyId)
			{
				// Only changes to the event/guard/effect label reach this branch. Any other
				// property of a named element or flow is ignored.
				Decorator decorator = FlowConnectorBase.FindFlowConnectorDecorator("<flow decorator name>");
				if (decorator != null)
				{
					decorator.UpdateDecoratorHostShapes(e.ModelElement, Flow.DomainClassId);
				}
			}
		}
	}
	#endregion

	#region Pseudo property change and property value change rules

	/// <summary>
	/// Make sure that the connector model and presentation are in sync after a drag reconnect.
	/// </summary>
	[RuleOn(typeof(CommentReferencesSubjects), FireTime=TimeToFire.TopLevelCommit, Priority=300100, InitiallyDisabled=true)] // CommentReferencesSubjects
	[RuleOn(typeof(Flow), FireTime=TimeToFire.TopLevelCommit, Priority=300100, InitiallyDisabled=true)] // Flow
	internal sealed class ConnectorRolePlayerChanged : RolePlayerChangeRule
	{
		public override void RolePlayerChanged(RolePlayerChangedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException(@"e");
			}
			ElementLink link = e.ElementLink;
			// One model link may be shown by several connectors, for example on more than one
			// diagram, so each presentation is checked on its own.
			foreach (PresentationViewsSubject presentationSubject in PresentationViewsSubject.GetLinksToPresentation(link))
			{
				// The link will not connect shapes, so check the diagram containing the link first
				BinaryLinkShape linkShape = presentationSubject.Presentation as BinaryLinkShape;
				if (linkShape != null)
				{
					StateDiagram diagram = linkShape.Diagram as StateDiagram;
					if (diagram != null)
					{
						// A null new role player means the link no longer has a valid end, so its
						// drawing is removed.
						if (e.NewRolePlayer != null)
						{
							// Identify the source and target shapes from the links
							NodeShape sourceShape;
							NodeShape targetShape;
							// The ends are recomputed from the diagram, not taken from the event,
							// because the dragged connector may still point at its old shapes.
							diagram.GetSourceAndTargetForConnector(linkShape, out sourceShape, out targetShape);
							if (sourceShape != null && targetShape != null) // We want the connection
							{
								// Update connection if requried
								if (!object.Equals(sourceShape, linkShape.FromShape)) // This line avoids poentially unnecessary propagation
								{
									// Setting an end always propagates a change, even when the
									// shape is the same, so the assignment is skipped when nothing
									// differs.
									linkShape.FromShape = sourceShape;
								}
								if (!object.Equals(linkShape.ToShape, targetShape)) // This line avoids potentially unnecessary propagation
								{
									linkShape.ToShape = targetShape;
								}
							}
							else // We don't have the link we want, delete this one. The pattern match will recreate it
							{
								// Deleting rather than patching relies on the diagram's view fixup
								// to draw a new connector once matching shapes exist on both ends.
								linkShape.Delete();
							}
						}
						else // Invalid role player
						{
							linkShape.Delete();
						}
					}
				}
			}
		}
	}
	#endregion
}
