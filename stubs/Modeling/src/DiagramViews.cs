// Stands in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling.Diagrams): views and mouse actions. Nothing is
// shown on a screen; a view only ties a diagram to the toolbox, and a connect action is driven by Connect(source,
// target), which stands for dragging the connection tool from one shape to another.
using System;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	public class DiagramView
	{
		Diagram diagram;
		public DiagramView() { DiagramClientView = new DiagramClientView(this); }
		public DiagramClientView DiagramClientView { get; }
		public IToolboxService Toolbox { get; set; }
		public Diagram Diagram
		{
			get { return diagram; }
			set { diagram = value; if (value != null) value.ActiveDiagramView = this; }
		}

		public bool SelectedToolboxItemSupportsFilterString(string filterString)
		{
			var item = Toolbox?.GetSelectedToolboxItem();
			return item != null && item.Filter.OfType<System.ComponentModel.ToolboxItemFilterAttribute>().Any(f => f.FilterString == filterString);
		}

		/// <summary>
		/// Runs the delegate at once on the calling thread, while Control.Invoke in Windows Forms
		/// runs it on the thread that owns the control's window.
		/// </summary>
		public object Invoke(Delegate method) { return method.DynamicInvoke(); }
	}

	public class DiagramClientView
	{
		internal DiagramClientView(DiagramView view) { DiagramView = view; }
		public DiagramView DiagramView { get; }
		public Diagram Diagram { get { return DiagramView.Diagram; } }
		public MouseAction ActiveMouseAction { get; set; }
	}

	public class DiagramEventArgs : EventArgs
	{
		public DiagramEventArgs(DiagramClientView clientView) { DiagramClientView = clientView; }
		public DiagramClientView DiagramClientView { get; }
	}

	public class DiagramPointEventArgs : DiagramEventArgs
	{
		/// <summary>
		/// The mouse position is dropped here; the DSL runtime keeps it as MousePosition.
		/// </summary>
		public DiagramPointEventArgs(DiagramClientView clientView, PointD mousePosition) : base(clientView) { }
	}

	public class DiagramDragEventArgs : DiagramPointEventArgs
	{
		public DiagramDragEventArgs(DiagramClientView clientView, PointD mousePosition, IDataObject data) : base(clientView, mousePosition) { Data = data; }
		public IDataObject Data { get; }
	}

	public class DiagramItemEventArgs : DiagramEventArgs
	{
		public DiagramItemEventArgs(DiagramClientView clientView, DiagramItem item) : base(clientView) { DiagramItem = item; }
		public DiagramItem DiagramItem { get; }
	}

	public class MouseActionEventArgs : DiagramEventArgs
	{
		public MouseActionEventArgs(DiagramClientView clientView) : base(clientView) { }
	}

	public class DiagramItem
	{
		public DiagramItem(ShapeElement shape) { Shape = shape; }
		public ShapeElement Shape { get; }
	}

	public class DiagramHitTestInfo
	{
		public DiagramHitTestInfo(DiagramClientView clientView) { DiagramClientView = clientView; }
		public DiagramClientView DiagramClientView { get; }
		public DiagramItem HitDiagramItem { get; set; }
	}

	public class PaintFeedbackArgs
	{
	}

	public abstract class MouseAction : IDisposable
	{
		public event EventHandler<DiagramEventArgs> MouseActionDeactivated;
		protected virtual void OnDragCompleted(MouseActionEventArgs e) { }
		protected void Deactivate(DiagramClientView clientView) { MouseActionDeactivated?.Invoke(this, new DiagramEventArgs(clientView)); }
		public void Dispose() { Dispose(true); }
		protected virtual void Dispose(bool disposing) { }
	}

	public abstract class ConnectionType
	{
		public virtual bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning) { return sourceShapeElement != null; }
		public virtual bool IsValidSourceAndTarget(ShapeElement sourceShapeElement, ShapeElement targetShapeElement) { return true; }
		public abstract void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs);
	}

	public class ConnectAction : MouseAction
	{
		public ConnectAction(Diagram diagram, bool allowTrackingWithSourceAndTarget) { Diagram = diagram; }
		public Diagram Diagram { get; }
		public ShapeElement MouseDownHitShape { get; private set; }
		protected virtual ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement) { return new ConnectionType[0]; }
		public virtual Cursor GetCursor(Cursor currentCursor, DiagramClientView diagramClientView, PointD mousePosition) { return currentCursor; }

		public bool Connect(ShapeElement sourceShape, ShapeElement targetShape)
		{
			MouseDownHitShape = sourceShape;
			try
			{
				string warning = null;
				var type = GetConnectionTypes(sourceShape, targetShape).FirstOrDefault(t => t.IsValidSourceAndTarget(sourceShape, targetShape) && t.CanCreateConnection(sourceShape, targetShape, ref warning));
				if (type == null) return false;
				using (var t = Diagram.Store.TransactionManager.BeginTransaction("Connect"))
				{
					type.CreateConnection(sourceShape, targetShape, new PaintFeedbackArgs());
					t.Commit();
				}
				return true;
			}
			finally
			{
				MouseDownHitShape = null;
				Deactivate(Diagram.ActiveDiagramView?.DiagramClientView);
			}
		}
	}
}
