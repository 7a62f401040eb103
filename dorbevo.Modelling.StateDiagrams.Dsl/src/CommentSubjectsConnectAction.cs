using System;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// General connect action which creates connections between
	/// comments and their subject models.
	/// </summary>
	class CommentSubjectsConnectAction : ConnectAction
	{
		#region Fields, constructors
		/// <summary>
		/// Built once on first request and then reused for every source/target pair, so the action
		/// always offers exactly one connection type.
		/// </summary>
		private ConnectionType[] connectionTypes = null;

		public CommentSubjectsConnectAction(Diagram diagram)
			: base(diagram, true)
		{ }
		#endregion

		#region Methods
		public override Cursor GetCursor(Cursor currentCursor, DiagramClientView diagramClientView, PointD mousePosition)
		{
			// Only runs before a source shape has been accepted and when the cursor is not already
			// "No"; the hit test below re-checks the shape under the mouse.
			if (this.MouseDownHitShape == null && currentCursor != Cursors.No)
			{
				// This is the case where a connector was not allowed to be drawn for the initial element
				// The issue is that base.GetCursor bails out for CommentReferencesSubjectsBuilder Actions instead of complaining
				DiagramHitTestInfo newHit = new DiagramHitTestInfo(diagramClientView);
				(this.Diagram as ShapeElement).DoHitTest(mousePosition, newHit);
				ShapeElement source = newHit.HitDiagramItem.Shape;
				// Index 0 always exists because GetConnectionTypes returns a one-element array.
				ConnectionType type = this.GetConnectionTypes(source, null)[0];
				string connectionWarning = string.Empty;
				// A null target asks only whether the hovered element may start a link.
				if (!type.CanCreateConnection(source, null, ref connectionWarning))
				{
					return Cursors.No;
				}
			}
			// Reached when a drag is already under way or the source check passed.
			return base.GetCursor(currentCursor, diagramClientView, mousePosition);
		}

		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			if (this.connectionTypes == null)
			{
				this.connectionTypes = new ConnectionType[] {
					new CommentSubjectsConnectionType()
				};
			}
			return this.connectionTypes;
		}
		#endregion

		#region Types
		private class CommentSubjectsConnectionTypeBase : ConnectionType
		{
			protected CommentSubjectsConnectionTypeBase()
				: base()
			{ }

			private static ShapeElement RemovePassThroughShapes(ShapeElement shape)
			{
				// A hit on a compartment, or on a swimlane that forwards drag-drop, is treated as
				// a hit on its parent, so the link attaches to the owning shape.
				return shape is Compartment ? shape.ParentShape : ((shape as SwimlaneShape)?.ForwardDragDropToParent ?? false) ? shape.ParentShape : shape;
			}

			public override bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning)
			{
				bool result = true;
				if (sourceShapeElement == null)
				{
					throw new ArgumentNullException("sourceShapeElement");
				}

				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);

				// We ignore model binding completely, and instead 'sample' the current model.
				ModelElement source = sourceShapeElement.ModelElement;
				if (source == null)
				{
					// A shape with no bound model element stands in as the element itself, since
					// ShapeElement is a ModelElement.
					source = sourceShapeElement;
				}

				ModelElement target = null;
				if (targetShapeElement != null)
				{
					targetShapeElement = RemovePassThroughShapes(targetShapeElement);

					// We ignore model binding completely, and instead 'sample' the current model.
					target = targetShapeElement.ModelElement;
					if (target == null)
					{
						target = targetShapeElement;
					}
				}
				// The base check must pass first; the builder checks only narrow that result
				// further.
				result = base.CanCreateConnection(sourceShapeElement, targetShapeElement, ref connectionWarning);
				if (result)
				{
					// With no target yet, only the source is validated, which is what GetCursor
					// relies on while hovering.
					if (targetShapeElement == null)
					{
						result = CommentReferencesSubjectsBuilder.CanAcceptSource(source);
					}
					else
					{
						result = CommentReferencesSubjectsBuilder.CanAcceptSourceAndTarget(source, target);
					}
				}
				return result;
			}

			public override bool IsValidSourceAndTarget(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
			{
				// Always true; the real filtering happens in CanCreateConnection.
				return true;
			}

			public override void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs)
			{
				if (sourceShapeElement == null)
				{
					throw new ArgumentNullException("sourceShapeElement");
				}

				if (targetShapeElement == null)
				{
					throw new global::System.ArgumentNullException("targetShapeElement");
				}

				// The same unwrapping as in CanCreateConnection, so the link is made between the
				// same elements that were checked.
				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				targetShapeElement = RemovePassThroughShapes(targetShapeElement);

				// We ignore model binding completely, and instead 'sample' the current model.
				ModelElement source = sourceShapeElement.ModelElement;
				if (source == null)
				{
					source = sourceShapeElement;
				}

				// We ignore model binding completely, and instead 'sample' the current model.
				ModelElement target = targetShapeElement.ModelElement;
				if (target == null)
				{
					target = targetShapeElement;
				}
				CommentReferencesSubjectsBuilder.Connect(source, target);
			}
		}

		private class CommentSubjectsConnectionType : CommentSubjectsConnectionTypeBase
		{
			public CommentSubjectsConnectionType()
				: base()
			{ }
		}
		#endregion
	}
}
