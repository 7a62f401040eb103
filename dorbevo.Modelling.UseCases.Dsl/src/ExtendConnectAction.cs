/*
 * Provides the diagram tool that draws extend links. The action hands out one connection type,
 * which turns the shapes under the mouse into model elements and lets ConnectExtend judge a lone
 * source or a source and target pair, then make the link. Compartments and swimlanes that forward
 * drag-drop give way to their parent shape in both the check and the creation.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Xml.Serialization;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Validation;

namespace dorbevo.Modelling.UseCases
{
	internal class ExtendConnectAction : ConnectAction
	{
		public ExtendConnectAction(Diagram diagram) : base(diagram, true) { }
		/// <summary>
		/// While MouseDownHitShape is null, a hit test at the mouse position decides the cursor,
		/// and a source the connection type rejects shows the No cursor. Index 0 works because
		/// GetConnectionTypes always returns a one-element array. The null target asks for a
		/// source-only check, and the warning text is thrown away.
		/// </summary>
		public override Cursor GetCursor(Cursor currentCursor, DiagramClientView diagramClientView, PointD mousePosition)
		{
			if (MouseDownHitShape == null && currentCursor != Cursors.No)
			{
				DiagramHitTestInfo hitTestInfo = new DiagramHitTestInfo(diagramClientView);
				Diagram.DoHitTest(mousePosition, hitTestInfo);
				ShapeElement hitShape = hitTestInfo.HitDiagramItem.Shape;
				ConnectionType connectionType = GetConnectionTypes(hitShape, null)[0];
				string ignore = string.Empty;
				if (!connectionType.CanCreateConnection(hitShape, null, ref ignore))
				{
					return Cursors.No;
				}
			}
			return base.GetCursor(currentCursor, diagramClientView, mousePosition);
		}
		/// <summary>
		/// Filled on the first request and then reused, so every call returns the same array and
		/// connection type instance.
		/// </summary>
		private ConnectionType[] connectionTypes;
		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			if (connectionTypes == null)
			{
				connectionTypes = new ConnectionType[] { new ExtendConnectionType() };
			}
			return connectionTypes;
		}
		/// <summary>
		/// Holds all extend-specific rules; ExtendConnectionType only adds a public constructor.
		/// </summary>
		private class ExtendConnectionTypeBase : ConnectionType
		{
			protected ExtendConnectionTypeBase() { }
			/// <summary>
			/// Lifts a shape by one level only, and the parent it returns is not examined again.
			/// </summary>
			private static ShapeElement RemovePassThroughShapes(ShapeElement shape)
			{
				// If this shape is a compartment, go up to the next level, because links
				// to compartments are not allowed.
				if (shape is Compartment)
				{
					return shape.ParentShape;
				}
				// Swimlanes that forward drag-drop to their parent are skipped, so that
				// links are attached to the parent shape instead.
				if ((shape as SwimlaneShape) != null && (shape as SwimlaneShape).ForwardDragDropToParent)
				{
					return shape.ParentShape;
				}

				return shape;
			}

			/// <summary>
			/// Takes a null target for the source-only check and both shapes while dragging. A
			/// shape without a model element stands in for itself, since ShapeElement is a
			/// ModelElement. A false result from the base check is returned unchanged, and
			/// ConnectExtend is consulted only after that check passes.
			/// </summary>
			public override bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning)
			{
				bool canCreate = true;
				if (sourceShapeElement == null)
				{
					throw new ArgumentNullException(global::dorbevo.Modelling.UseCases.Resources.GetString(global::dorbevo.Modelling.UseCases.ResourceStrings.ArgumentNullMessage));
				}
				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				ModelElement source = sourceShapeElement.ModelElement;

				if (source == null)
				{
					source = sourceShapeElement;
				}

				ModelElement target = null;
				if (targetShapeElement != null)
				{
					targetShapeElement = RemovePassThroughShapes(targetShapeElement);
					target = targetShapeElement.ModelElement;
					if (target == null)
					{
						target = targetShapeElement;
					}
				}

				canCreate = base.CanCreateConnection(sourceShapeElement, targetShapeElement, ref connectionWarning);

				if (canCreate)
				{
					if (targetShapeElement == null)
					{
						return ConnectExtend.CanAcceptSource(source);
					}
					else
					{
						return ConnectExtend.CanAcceptSourceAndTarget(source, target);
					}
				}
				else
				{
					return canCreate;
				}
			}

			/// <summary>
			/// Accepts every pair; the extend rules are applied in CanCreateConnection.
			/// </summary>
			public override bool IsValidSourceAndTarget(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
			{
				return true;
			}

			/// <summary>
			/// Unlike CanCreateConnection, this requires both shapes. They go through the same
			/// lifting and fallback, so ConnectExtend.Connect receives the elements that were
			/// checked.
			/// </summary>
			public override void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs)
			{
				if (sourceShapeElement == null)
				{
					throw new ArgumentNullException(global::dorbevo.Modelling.UseCases.Resources.GetString(global::dorbevo.Modelling.UseCases.ResourceStrings.ArgumentNullMessage));
				}
				if (targetShapeElement == null)
				{
					throw new ArgumentNullException(global::dorbevo.Modelling.UseCases.Resources.GetString(global::dorbevo.Modelling.UseCases.ResourceStrings.ArgumentNullMessage));
				}

				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				targetShapeElement = RemovePassThroughShapes(targetShapeElement);

				ModelElement source = sourceShapeElement.ModelElement;

				if (source == null)
				{
					source = sourceShapeElement;
				}

				ModelElement target = targetShapeElement.ModelElement;

				if (target == null)
				{
					target = targetShapeElement;
				}

				ConnectExtend.Connect(source, target);
			}
		}
		private class ExtendConnectionType : ExtendConnectionTypeBase
		{
			public ExtendConnectionType() { }
		}
	}
}
