/*
 * Defines an abstract node shape for the state diagrams designer that fixes shared appearance and
 * mouse behaviour for the shapes deriving from it. Derived shapes inherit a 1.5 by 1 default size,
 * a horizontal background gradient and the NoMove2D cursor over the whole shape. When a drag
 * leaves the shape with Ctrl held, the diagram view's mouse handling passes to a
 * CtrlDragMouseAction built from the shape's model element; otherwise dragging and dropping behave
 * as in NodeShape.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.StateDiagrams
{
	// Shape definition: Microsoft.VisualStudio.Modeling.Diagrams.NodeShape
	[CLSCompliant(true)]
	[DisplayNameResource("dorbevo.Modelling.StateDiagrams.AbstractGeometryShape.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.StateDiagrams.AbstractGeometryShape.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel))]
	[DomainObjectId("d47cbb9b-63f6-4792-8ce2-ee7878d34572")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Generated code.")]
	public abstract class AbstractGeometryShape : NodeShape
	{
		#region Constructor, domain class Id
		
		/// <summary>
		/// DomainClass AbstractGeometryShape was defined on Diagram StateDiagramsDiagram.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xd47cbb9b, 0x63f6, 0x4792, 0x8c, 0xe2, 0xee, 0x78, 0x78, 0xd3, 0x45, 0x72);
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="partition">Partition where new element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		protected AbstractGeometryShape(Partition partition, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Drag and drop customizations
		/// <summary>
		/// Overridden from Shape.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification="Generated code.")]
		public override void OnDragLeave(DiagramPointEventArgs e)
		{
			// Control.ModifierKeys reads the keyboard state at the moment the drag leaves, so only
			// a Ctrl held at that time starts the custom drag; the bitwise test still matches when
			// other modifiers are pressed as well.
			if ((Control.ModifierKeys & Keys.Control) != Keys.None)
			{
				DiagramClientView view = e.DiagramClientView;
				// Replacing ActiveMouseAction hands further mouse input for this view to the new
				// action. The cast requires the shape's model element to be a FlowElement; any
				// other element type throws InvalidCastException here.
				view.ActiveMouseAction = new CtrlDragMouseAction((FlowElement)this.ModelElement);
			}
			else
			{
				// Without Ctrl the standard NodeShape drag-leave handling runs unchanged.
				base.OnDragLeave(e);
			}
		}
		#endregion
		#region Cursor
		/// <summary>
		/// Overridden from NodeShape.
		/// </summary>
		public override Cursor GetCursor(Cursor currentCursor, DiagramClientView diagramClientView, PointD mousePosition)
		{
			// The current cursor and mouse position are ignored, so the same cursor shows
			// everywhere on the shape.
			return Cursors.NoMove2D;
		}
		#endregion
		#region Default size
		/// <summary>
		/// Overridden from NodeShape.
		/// </summary>
		public override SizeD DefaultSize
		{
			get
			{
				// Width 1.5 and height 1 are in diagram units, used when a new shape is created
				// without an explicit size.
				return new SizeD(1.5, 1);
			}
		}
		#endregion
		#region Background gradient
		/// <summary>
		/// Overridden from NodeShape.
		/// </summary>
		public override bool HasBackgroundGradient
		{
			get
			{
				return true;
			}
		}
		/// <summary>
		/// Overridden from NodeShape.
		/// </summary>
		public override LinearGradientMode BackgroundGradientMode
		{
			get
			{
				// Horizontal mode blends the fill colours from the left edge to the right edge.
				return LinearGradientMode.Horizontal;
			}
		}
		#endregion
		#region Drag Drop handling
		/// <summary>
		/// Overridden from NodeShape.
		/// </summary>
		public override void OnDragDrop(DiagramDragEventArgs e)
		{
			// Delegates entirely to NodeShape, so a drop on this shape behaves like a drop on any
			// node shape.
			base.OnDragDrop(e);
		}
		#endregion
	}
}
