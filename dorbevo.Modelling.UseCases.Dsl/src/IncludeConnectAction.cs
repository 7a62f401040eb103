/*
 * Provides the diagram tool that draws include links. A single connection type maps the shapes
 * under the mouse to model elements and leaves to ConnectInclude both the decision on a source, or
 * a source and target, and the creation of the link. Before any drag, GetCursor runs the same
 * check with no target, so a source that cannot start an include shows a No cursor. Compartments
 * and swimlanes that forward drag-drop are swapped for their parent shape first.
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
	internal class IncludeConnectAction : ConnectAction
	{
		public IncludeConnectAction(Diagram diagram) : base(diagram, true) { }
		/// <summary>
		/// Only before a mouse-down shape is recorded, and only when the cursor is not already No,
		/// the shape at the pointer is tested as a source. The null target makes it a source-only
		/// check, the warning text is ignored, and element 0 is always present because the array
		/// holds one type.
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
		/// Created lazily on the first call and shared by all later calls.
		/// </summary>
		private ConnectionType[] connectionTypes;
		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			if (connectionTypes == null)
			{
				connectionTypes = new ConnectionType[] { new IncludeConnectionType() };
			}
			return connectionTypes;
		}
		/// <summary>
		/// The include rules live here; IncludeConnectionType only adds a public constructor.
		/// </summary>
		private class IncludeConnectionTypeBase : ConnectionType
		{
			protected IncludeConnectionTypeBase() { }
			/// <summary>
			/// Moves up to the direct parent at most once; the parent is returned without a further
			/// check.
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
			/// A null target means only the source is judged. Shapes lacking a model element are
			/// used as the element themselves, because ShapeElement derives from ModelElement. The
			/// base class check runs first, and if it fails its false is returned without asking
			/// ConnectInclude.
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
						return ConnectInclude.CanAcceptSource(source);
					}
					else
					{
						return ConnectInclude.CanAcceptSourceAndTarget(source, target);
					}
				}
				else
				{
					return canCreate;
				}
			}

			/// <summary>
			/// Returns true for any pair, leaving the include rules to CanCreateConnection.
			/// </summary>
			public override bool IsValidSourceAndTarget(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
			{
				return true;
			}

			/// <summary>
			/// Both shapes are required here, unlike in CanCreateConnection. The same lifting and
			/// fallback steps mean ConnectInclude.Connect receives the elements that were checked.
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
				
				ConnectInclude.Connect(source, target);
			}
		}
		private class IncludeConnectionType : IncludeConnectionTypeBase
		{
			public IncludeConnectionType() { }
		}
	}
}
