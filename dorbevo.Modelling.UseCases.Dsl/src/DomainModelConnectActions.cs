using System;
using System.Windows.Forms;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using dorbevo.Modelling.UseCases;

namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// The connect action that creates Association links.
	/// </summary>
	internal class AssociationConnectAction : ConnectAction
	{
		private ConnectionType[] connectionTypes;

		/// <summary>
		/// Initializes a new instance of the <see cref="AssociationConnectAction"/> class for the specified diagram.
		/// </summary>
		/// <param name="diagram">The <see cref="Diagram"/> that contains the elements being connected.</param>
		public AssociationConnectAction(Diagram diagram)
			: base(diagram, true)
		{
		}

		/// <summary>
		/// Gets the cursor to display when the connection tool is connecting the specified diagram item.
		/// </summary>
		/// <param name="currentCursor">Specifies the current cursor.</param>
		/// <param name="diagramClientView">The <see cref="DiagramClientView"/> that is currently active.</param>
		/// <param name="mousePosition">Specifies the last known mouse position in the diagram.</param>
		/// <returns>A cursor corresponding to the diagram item being connected.</returns>
		public override Cursor GetCursor(Cursor currentCursor, DiagramClientView diagramClientView, PointD mousePosition)
		{
			// The source check applies only before a mouse-down has fixed a source shape. After
			// that, the base cursor logic takes over.
			if (MouseDownHitShape == null)
			{
				// We have not started connecting yet.
				// Determine whether the shape under the mouse can be a source
				if (currentCursor != Cursors.No)
				{
					DiagramHitTestInfo hitTestInformation = new DiagramHitTestInfo(diagramClientView);
					Diagram.DoHitTest(mousePosition, hitTestInformation);
					ShapeElement targetShape = hitTestInformation.HitDiagramItem.Shape;
					// Index 0 is safe because GetConnectionTypes always returns a single-element
					// array.
					ConnectionType connectionType = GetConnectionTypes(targetShape, null)[0];
					string reason = string.Empty;
					// The hovered shape is tested as a source with no target, so the blocked
					// cursor appears before a drag can begin from a shape the rules reject.
					if (!connectionType.CanCreateConnection(targetShape, null, ref reason))
					{
						return Cursors.No;
					}
				}
			}
			return base.GetCursor(currentCursor, diagramClientView, mousePosition);
		}

		/// <summary>
		/// Gets the connection types supported by this connection tool.
		/// </summary>
		/// <param name="sourceShapeElement">The source element to be connected.</param>
		/// <param name="targetShapeElement">The target element to be connected.</param>
		/// <returns>The array of supported connection types.</returns>
		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			// The array is created on first use and then reused for the lifetime of this action.
			if (connectionTypes == null)
			{
				connectionTypes = new ConnectionType[] { new AssociationConnectionType() };
			}
			return connectionTypes;
		}

		private class AssociationConnectionType : AssociationConnectionTypeBase
		{
			public AssociationConnectionType()
			{
			}
		}

		/// <summary>
		/// Holds the shared connect rules for Association links. The derived class only supplies a
		/// public constructor, so the connect action can instantiate it.
		/// </summary>
		private class AssociationConnectionTypeBase : ConnectionType
		{
			protected AssociationConnectionTypeBase()
			{
			}

			/// <summary>
			/// Removes any elements which are not exposed in the view in order to prevent connections being dragged to targets which might not be accepted.
			/// </summary>
			/// <param name="shape">Target shape</param>
			/// <returns>Artificial shape</returns>
			private static ShapeElement RemovePassThroughShapes(ShapeElement shape)
			{
				// A compartment hit is redirected to the shape that owns it. Only one level is
				// climbed, so a compartment nested inside another pass-through shape is not
				// unwrapped further.
				if ((shape is Compartment))
				{
					// Compartment is not a valid target for this link
					return shape.ParentShape;
				}
				// A swimlane passes the drag to its parent only when ForwardDragDropToParent is
				// set. Otherwise the swimlane itself is the endpoint.
				SwimlaneShape swimlane = shape as SwimlaneShape;
				if ((swimlane != null) && swimlane.ForwardDragDropToParent)
				{
					return shape.ParentShape;
				}
				return shape;
			}

			/// <summary>
			/// The override of <see cref="CanCreateConnection"/>.
			/// </summary>
			public override bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning)
			{
				bool result = true;
				if (sourceShapeElement != null)
				{
					{
						sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
						// A shape with no model element is used as the element itself, so the
						// domain rules still receive a non-null argument.
						ModelElement sourceElement = sourceShapeElement.ModelElement ?? sourceShapeElement;
						ModelElement targetElement = null;
						if (targetShapeElement != null)
						{
							targetShapeElement = RemovePassThroughShapes(targetShapeElement);
							targetElement = targetShapeElement.ModelElement;
							if (targetElement == null)
							{
								targetElement = targetShapeElement;
							}
						}
						// The base check receives the unwrapped shapes, not the ones originally
						// hit. The domain rules run only if the base check passes.
						result = base.CanCreateConnection(sourceShapeElement, targetShapeElement, ref connectionWarning);
						if (result)
						{
							// Run the model constraints which callback to our domain model code.
							if (targetShapeElement == null)
							{
								result = ConnectAssociation.CanAcceptSource(sourceElement);
							}
							else
							{
								result = ConnectAssociation.CanAcceptSourceAndTarget(sourceElement, targetElement);
							}
						}
						return result;
					}
				}
				else
				{
					// A null source is a caller error rather than a refusal, so it throws instead
					// of returning false.
					throw new ArgumentNullException("sourceShapeElement");
				}
			}

			/// <summary>
			/// Always accepts because CanCreateConnection has already applied the domain rules.
			/// Changing that method without this one leaves no second check.
			/// </summary>
			public override bool IsValidSourceAndTarget(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
			{
				// We verified this in the construct above so we don't need to do it here.
				return true;
			}

			/// <summary>
			/// The overriden CreateConnection method
			/// </summary>
			public override void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs)
			{
				// Unlike CanCreateConnection, creation needs both ends, so a null target is
				// rejected here as well.
				if (sourceShapeElement == null)
				{
					throw new ArgumentNullException("sourceShapeElement");
				}
				if (targetShapeElement == null)
				{
					throw new ArgumentNullException("targetShapeElement");
				}
				// Both ends are unwrapped the same way as in CanCreateConnection, so the link
				// joins the elements that were validated.
				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				targetShapeElement = RemovePassThroughShapes(targetShapeElement);

				ModelElement source = sourceShapeElement.ModelElement ?? sourceShapeElement;
				ModelElement target = targetShapeElement.ModelElement ?? targetShapeElement;
				ConnectAssociation.Connect(source, target);
			}
		}
	}

	/// <summary>
	/// The connect action that creates Generalization links.
	/// </summary>
	internal class GeneralizationConnectAction : ConnectAction
	{
		private ConnectionType[] connectionTypes;

		/// <summary>
		/// Initializes a new instance of the <see cref="GeneralizationConnectAction"/> class for the specified diagram.
		/// </summary>
		/// <param name="diagram">The <see cref="Diagram"/> that contains the elements being connected.</param>
		public GeneralizationConnectAction(Diagram diagram)
			: base(diagram, true)
		{
		}

		/// <summary>
		/// Gets the cursor to display when the connection tool is connecting the specified diagram item.
		/// </summary>
		/// <param name="currentCursor">Specifies the current cursor.</param>
		/// <param name="diagramClientView">The <see cref="DiagramClientView"/> that is currently active.</param>
		/// <param name="mousePosition">Specifies the last known mouse position in the diagram.</param>
		/// <returns>A cursor corresponding to the diagram item being connected.</returns>
		public override Cursor GetCursor(Cursor currentCursor, DiagramClientView diagramClientView, PointD mousePosition)
		{
			// The source check applies only before a mouse-down has fixed a source shape.
			if (MouseDownHitShape == null)
			{
				// We have not started connecting yet.
				// Determine whether the shape under the mouse can be a source
				if (currentCursor != Cursors.No)
				{
					DiagramHitTestInfo hitTestInformation = new DiagramHitTestInfo(diagramClientView);
					Diagram.DoHitTest(mousePosition, hitTestInformation);
					ShapeElement targetShape = hitTestInformation.HitDiagramItem.Shape;
					// Index 0 is safe because GetConnectionTypes always returns a single-element
					// array.
					ConnectionType connectionType = GetConnectionTypes(targetShape, null)[0];
					string reason = string.Empty;
					// A shape that the Generalization rules reject as a source shows a blocked
					// cursor before dragging starts.
					if (!connectionType.CanCreateConnection(targetShape, null, ref reason))
					{
						return Cursors.No;
					}
				}
			}
			return base.GetCursor(currentCursor, diagramClientView, mousePosition);
		}

		/// <summary>
		/// Gets the connection types supported by this connection tool.
		/// </summary>
		/// <param name="sourceShapeElement">The source element to be connected.</param>
		/// <param name="targetShapeElement">The target element to be connected.</param>
		/// <returns>The array of supported connection types.</returns>
		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			if (connectionTypes == null)
			{
				connectionTypes = new ConnectionType[] { new GeneralizationConnectionType() };
			}
			return connectionTypes;
		}

		private class GeneralizationConnectionType : GeneralizationConnectionTypeBase
		{
			public GeneralizationConnectionType()
			{
			}
		}

		/// <summary>
		/// Mirrors AssociationConnectionTypeBase step for step, but calls ConnectGeneralization.
		/// Keep the two in step when changing either one.
		/// </summary>
		private class GeneralizationConnectionTypeBase : ConnectionType
		{
			protected GeneralizationConnectionTypeBase()
			{
			}

			/// <summary>
			/// Removes any elements which are not exposed in the view in order to prevent connections being dragged to targets which might not be accepted.
			/// </summary>
			/// <param name="shape">Target shape</param>
			/// <returns>Artificial shape</returns>
			private static ShapeElement RemovePassThroughShapes(ShapeElement shape)
			{
				// A compartment hit is redirected to its owning shape, one level only.
				if ((shape is Compartment))
				{
					// Compartment is not a valid target for this link
					return shape.ParentShape;
				}
				// A swimlane forwards to its parent only when ForwardDragDropToParent is set.
				SwimlaneShape swimlane = shape as SwimlaneShape;
				if ((swimlane != null) && swimlane.ForwardDragDropToParent)
				{
					return shape.ParentShape;
				}
				return shape;
			}

			/// <summary>
			/// The override of <see cref="CanCreateConnection"/>.
			/// </summary>
			public override bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning)
			{
				bool result = true;
				if (sourceShapeElement != null)
				{
					{
						sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
						// A shape with no model element stands in for itself, so the domain rules
						// never receive null for the source.
						ModelElement sourceElement = sourceShapeElement.ModelElement ?? sourceShapeElement;
						ModelElement targetElement = null;
						if (targetShapeElement != null)
						{
							targetShapeElement = RemovePassThroughShapes(targetShapeElement);
							targetElement = targetShapeElement.ModelElement;
							if (targetElement == null)
							{
								targetElement = targetShapeElement;
							}
						}
						// The base check sees the unwrapped shapes, and the domain rules run only
						// if it passes.
						result = base.CanCreateConnection(sourceShapeElement, targetShapeElement, ref connectionWarning);
						if (result)
						{
							// Run the model constraints which callback to our domain model code.
							if (targetShapeElement == null)
							{
								result = ConnectGeneralization.CanAcceptSource(sourceElement);
							}
							else
							{
								result = ConnectGeneralization.CanAcceptSourceAndTarget(sourceElement, targetElement);
							}
						}
						return result;
					}
				}
				else
				{
					// A null source throws rather than returning false.
					throw new ArgumentNullException("sourceShapeElement");
				}
			}

			/// <summary>
			/// Always accepts because CanCreateConnection has already applied the domain rules.
			/// </summary>
			public override bool IsValidSourceAndTarget(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
			{
				// We verified this in the construct above so we don't need to do it here.
				return true;
			}

			/// <summary>
			/// The overriden CreateConnection method
			/// </summary>
			public override void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs)
			{
				if (sourceShapeElement == null)
				{
					throw new ArgumentNullException("sourceShapeElement");
				}
				// Creation needs both ends, so a null target is rejected.
				if (targetShapeElement == null)
				{
					throw new ArgumentNullException("targetShapeElement");
				}
				// Both ends are unwrapped exactly as in validation, so the link joins the elements
				// that were checked.
				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				targetShapeElement = RemovePassThroughShapes(targetShapeElement);

				ModelElement source = sourceShapeElement.ModelElement ?? sourceShapeElement;
				ModelElement target = targetShapeElement.ModelElement ?? targetShapeElement;
				ConnectGeneralization.Connect(source, target);
			}
		}
	}
}
