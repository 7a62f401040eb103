namespace dorbevo.Modelling.UseCases
{
	using System;
	using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	
	/// <summary>
	/// Tool that draws comment-subject links on the diagram; the connection type list is built once
	/// per instance and reused on every call.
	/// </summary>
	internal class CommentSubjectsConnectAction : ConnectAction {
		
		private ConnectionType[] connectionTypes;
		
		/// <summary>
		/// Instantiates a 'CommentSubjectsConnectAction' instance.
		/// </summary>
		/// <param name="diagram">Diagram for connect action instance, cannot be null.</param>
		public CommentSubjectsConnectAction(Diagram diagram) : 
				base(diagram, true) {
		}
		
		/// <summary>
		/// Returns the new cursor for this instance.
		/// </summary>
		/// <param name="currentCursor">The current cursor.</param>
		/// <param name="diagramClientView">The diagram client view for this connect action.</param>
		/// <param name="mousePosition">The mouse position.</param>
		/// <returns>The new cursor for this connect action.</returns>
		public override Cursor GetCursor(Cursor currentCursor, DiagramClientView diagramClientView, PointD mousePosition) {
			// The hover check runs only before a drag starts and only if the cursor is not already
			// "No", so the hit test is not repeated while dragging or once a refusal is showing.
			if (((MouseDownHitShape == null) 
						&& (currentCursor != Cursors.No))) {
                DiagramHitTestInfo hitTest = new DiagramHitTestInfo(diagramClientView);
				base.Diagram.DoHitTest(mousePosition, hitTest);
				ShapeElement targetShape = hitTest.HitDiagramItem.Shape;

                // Only the shape under the cursor is known while hovering, so the check runs as a
                // source-only test with a null target, and the first (and only) connection type
                // decides.
                ConnectionType connectionType = GetConnectionTypes(targetShape, null)[0];

		        String connectionWarning = string.Empty;
		        // The warning text is discarded here; only the yes/no answer matters for the
		        // cursor.
		        if (!connectionType.CanCreateConnection(targetShape, null, ref connectionWarning))
		        {
		            return Cursors.No;
		        }
			}
			
			// Allowed shapes and drags in progress fall back to the base cursor.
			return base.GetCursor(currentCursor, diagramClientView, mousePosition);
		}
		
		/// <summary>
		/// Get the connection types enabled on the toolbox for the specified source and target shapes. CommentSubjectsConnectAction has only a default connection type enabled.
		/// </summary>
		/// <param name="sourceShapeElement">The first shape beneath the mouse cursor, cannot be null.</param>
		/// <param name="targetShapeElement">The second shape beneath the mouse cursor, or <null> if the first shape is the only one beneath the mouse cursor.</param>
		/// <returns>Return an array of ConnectionType supported by CommentSubjectsConnectAction.</returns>
		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement) {
            // Created lazily and cached, so every call returns the same array; both shape
            // arguments are ignored, and the result always holds exactly one type.
            if (this.connectionTypes == null)
            {
                ConnectionType[] defaultConnectionTypes = new ConnectionType[1];

                int i = 0;
                defaultConnectionTypes[i++] = new CommentSubjectsConnectionType();

                this.connectionTypes = defaultConnectionTypes;
            }
            return this.connectionTypes;
		}
		
		/// <summary>
		/// ConnectAction base class for CommentSubjectsConnectAction connection type classes.
		/// </summary>
		private class CommentSubjectsConnectionTypeBase : ConnectionType {
			
			/// <summary>
			/// Initialize an instance of CommentSubjectsConnectionTypeBase.
			/// </summary>
			protected CommentSubjectsConnectionTypeBase() {
			}
			
			/// <summary>
			/// Replaces a pass-through shape by its parent shape: a compartment, or a swimlane that forwards drag and drop to its parent.
			/// </summary>
			/// <param name="shape">The shape beneath the mouse cursor.</param>
			/// <returns>The parent shape for a pass-through shape, otherwise the given shape.</returns>
			private static ShapeElement RemovePassThroughShapes(ShapeElement shape) {
				// A compartment is treated as its parent shape, so a link dropped on a compartment
				// attaches to the shape that contains it.
				if ((shape is Compartment)) {
					return shape.ParentShape;
				}
				// A swimlane only passes through when it forwards drag and drop; otherwise it
				// stays the target itself.
				SwimlaneShape swimlane = (shape as SwimlaneShape);
				if (((swimlane != null) 
							&& swimlane.ForwardDragDropToParent)) {
					return shape.ParentShape;
				}
				return shape;
			}
			
			/// <summary>
			/// Determine if the current connection type can connect a comment source shape to a comment target shape.
			/// </summary>
			/// <param name="sourceShapeElement">The source shape of the connection.</param>
			/// <param name="targetShapeElement">The target shape of the connection.</param>
			/// <param name="connectionWarning">The warning is null unless the method returns false.</param>
			/// <returns><value>true</value> if connection between the comment source shape and comment target shape is valid</returns>
			public override bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning) {
				bool connectionIsValid = true;
                if (sourceShapeElement == null) { 
                    throw new System.ArgumentNullException(ResourceStrings.ModelExceptionMessage);
                }

				// first replace any pass-through shapes by their parents
				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				// A shape with no backing model element is passed to the domain checks as the
				// element itself, so the Connect_ methods never receive null.
				ModelElement sourceElement = sourceShapeElement.ModelElement;
				if (sourceElement == null) {
					sourceElement = sourceShapeElement;
				}

                // Stays null while hovering before a target exists; this selects the source-only
                // check further down.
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
                
                // The base check runs on the unwrapped shapes first; the domain-model checks run
                // only if it passes, so a shape-level refusal is never overridden.
                connectionIsValid = base.CanCreateConnection(sourceShapeElement, targetShapeElement, ref connectionWarning);
                
                if (connectionIsValid)
                {
                    // Test the model element state with Connect_ methods on the domainmodel connector class, the can connect methods typically only know about shapes/diagrams.

                    if (targetShapeElement == null)
                    {
                        // No target yet: only the source is tested, which is the call the hover
                        // cursor depends on.
                        connectionIsValid = ConnectCommentSubjects.CanAcceptSource(sourceElement);
                    }
                    else
                    {
                        connectionIsValid = ConnectCommentSubjects.CanAcceptSourceAndTarget(sourceElement, targetElement);
                    }
                }
				return connectionIsValid;
			}
			
			/// <summary>
			/// Determine if the source shape is valid for this connection type.
			/// </summary>
			/// <param name="sourceShapeElement">The source shape of the connection.</param>
			/// <param name="targetShapeElement">The target shape of the connection.</param>
			/// <returns><value>true</value> always since the source shape is validated in CanCreateConnection.</returns>
			public override bool IsValidSourceAndTarget(ShapeElement sourceShapeElement, ShapeElement targetShapeElement) {
				// Always true so that all validation stays in CanCreateConnection.
				return true;
			}
			
			/// <summary>
			/// Create a CommentSubjects connection between the comment source shape and the comment target shape.
			/// </summary>
			/// <param name="sourceShapeElement">The source shape of the connection.</param>
			/// <param name="targetShapeElement">The target shape of the connection.</param>
			/// <param name="paintFeedbackArgs">The paintFeedbackArgs for this connection.</param>
			public override void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs) {
                // Unlike CanCreateConnection, creating a link needs both ends, so a null target
                // throws here.
                if (sourceShapeElement == null)
                {
                    throw new System.ArgumentNullException(ResourceStrings.ModelExceptionMessage);
                }
                if (targetShapeElement == null)
                {
                    throw new System.ArgumentNullException(ResourceStrings.ModelExceptionMessage);
                }
                
                // first replace any pass-through shapes by their parents
				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				ModelElement sourceElement = sourceShapeElement.ModelElement;
				if (sourceElement == null) {
					sourceElement = sourceShapeElement;
				}
				// The target is unwrapped the same way as the source, so the link joins the same
				// elements the validation approved.
				targetShapeElement = RemovePassThroughShapes(targetShapeElement);
				ModelElement targetElement = targetShapeElement.ModelElement;
				if (targetElement == null) {
					targetElement = targetShapeElement;
				}
				// The link is created in the domain model; the connector shape comes from that
				// relationship rather than being drawn here.
				ConnectCommentSubjects.Connect(sourceElement, targetElement);
			}
		}
		
		/// <summary>
		/// CommentSubjects connection type.
		/// </summary>
		private class CommentSubjectsConnectionType : CommentSubjectsConnectionTypeBase {
			/// <summary>
			/// Constructor for the connection.
			/// </summary>
			public CommentSubjectsConnectionType() {
			}
		}
	}
}
