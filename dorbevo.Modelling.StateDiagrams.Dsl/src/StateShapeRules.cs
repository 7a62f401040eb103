namespace dorbevo.Modelling.StateDiagrams
{
	using System.Collections.Generic;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	/// <summary>
	/// Keeps a moved state inside its parent state and a resized state around its children.
	/// </summary>
	public class StateShapeBoundsRule : BoundsRules
	{
		public override RectangleD GetCompliantBounds(ShapeElement shape, RectangleD proposedBounds)
		{
			StateShape s = shape as StateShape;
			State state = s == null ? null : s.ModelElement as State;
			// Non-state shapes and shapes changing during load keep the proposed bounds.
			if (state == null || IsDeserializing(shape))
			{
				return proposedBounds;
			}
			// An unchanged size, to 6 decimals, counts as a move; any size change counts as a
			// resize.
			if (!(ApproxEqual(proposedBounds.Height, shape.AbsoluteBoundingBox.Height) && ApproxEqual(proposedBounds.Width, shape.AbsoluteBoundingBox.Width)))
			{
				return RestrictResize(state, s, proposedBounds);
			}
			return RestrictMovement(state, s, proposedBounds);
		}

		/// <summary>
		/// Returns the first node shape of the element on the given diagram, or null.
		/// </summary>
		internal static NodeShape ShapeOf(ModelElement element, Diagram diagram)
		{
			foreach (PresentationElement pel in PresentationViewsSubject.GetPresentation(element))
			{
				NodeShape shape = pel as NodeShape;
				if (shape != null && shape.Diagram == diagram) return shape;
			}
			return null;
		}

		internal static bool IsDeserializing(ModelElement element)
		{
			Transaction currentTransaction = element.Store.TransactionManager.CurrentTransaction;
			return currentTransaction != null && currentTransaction.IsSerializing;
		}

		internal static bool ApproxEqual(double a, double b)
		{
			// Rounds both values to 6 places first, e.g. 1.0000001 and 1.0000004 both become 1.0
			// and compare equal.
			return System.Math.Round(a, 6) == System.Math.Round(b, 6);
		}

		private static RectangleD RestrictMovement(State state, StateShape shape, RectangleD proposedBounds)
		{
			RectangleD proposed = proposedBounds;
			NodeShape parentShape = state.Parent == null ? null : ShapeOf(state.Parent, shape.Diagram);
			// A state with no parent shape on this diagram, or fully inside it, moves freely.
			if (parentShape == null || parentShape.AbsoluteBounds.Contains(proposedBounds))
			{
				return proposedBounds;
			}
			RectangleD parent = parentShape.AbsoluteBounds;
			RectangleD intersection = RectangleD.Intersect(proposedBounds, parent);
			if (intersection.Height > 0)
			{
				// If more than half the area overlaps the parent, the shape is pulled inside with
				// a 0.1 margin; otherwise it is pushed fully outside. Example: a 100x50 shape
				// overlapping 60x50 gives 6000 > 5000, so it is pulled inside.
				if (intersection.Height * intersection.Width * 2 > proposedBounds.Width * proposedBounds.Height)
				{
					if (proposedBounds.X < parent.X) proposed.X = parent.X + 0.1;
					// Right and bottom are checked after left and top, so a shape wider or taller
					// than its parent ends aligned to the right or bottom edge.
					if (proposedBounds.Right > parent.Right) proposed.X = parent.Right - proposedBounds.Width - 0.1;
					if (proposedBounds.Y < parent.Y) proposed.Y = parent.Y + 0.1;
					if (proposedBounds.Bottom > parent.Bottom) proposed.Y = parent.Bottom - proposedBounds.Height - 0.1;
				}
				else if (proposedBounds.Right > parent.Right) proposed.X = parent.Right;
				else if (proposedBounds.Left < parent.Left) proposed.X = parent.X - proposedBounds.Width;
				else if (proposedBounds.Bottom > parent.Bottom) proposed.Y = parent.Bottom;
				else if (proposedBounds.Top < parent.Top) proposed.Y = parent.Y - proposedBounds.Height;
			}
			return proposed;
		}

		private static RectangleD RestrictResize(State state, StateShape shape, RectangleD proposedBounds)
		{
			RectangleD proposed = proposedBounds;
			if (proposedBounds.Height < shape.AbsoluteBoundingBox.Height || proposedBounds.Width < shape.AbsoluteBoundingBox.Width)
			{
				// 'first' keeps RectangleD.Empty out of the union. Children with no shape on this
				// diagram are ignored.
				bool first = true;
				RectangleD children = RectangleD.Empty;
				foreach (FlowElement child in state.Children)
				{
					NodeShape childShape = ShapeOf(child, shape.Diagram);
					if (childShape != null)
					{
						children = first ? childShape.AbsoluteBounds : RectangleD.Union(children, childShape.AbsoluteBounds);
						first = false;
					}
				}
				if (children.Height > 0)
				{
					// Shrinking is undone as far as needed to keep every child shape covered.
					proposed = RectangleD.Union(proposedBounds, children);
				}
			}
			// Growing is clipped to the parent shape. One dimension can shrink while the other
			// grows, so both branches may apply.
			if ((proposedBounds.Height > shape.AbsoluteBoundingBox.Height || proposedBounds.Width > shape.AbsoluteBoundingBox.Width) && state.Parent != null)
			{
				NodeShape parentShape = ShapeOf(state.Parent, shape.Diagram);
				if (parentShape != null)
				{
					proposed = RectangleD.Intersect(proposed, parentShape.AbsoluteBounds);
				}
			}
			return proposed;
		}
	}

	/// <summary>
	/// Moves the children of a moved state with it and makes the state enclosing it its parent.
	/// </summary>
	[RuleOn(typeof(StateShape), FireTime = TimeToFire.Inline)]
	public sealed class StateShapeChangesRule : ChangeRule
	{
		/// <summary>
		/// The shapes moved in the current transaction, kept under "MovingShapes" in its context.
		/// </summary>
		public static List<NodeShape> MovingShapes(Store store)
		{
			// Outside a transaction a fresh, unstored list is returned, so anything added to it is
			// lost.
			if (!store.TransactionManager.InTransaction)
				return new List<NodeShape>();
			// The list lives in the transaction context, so it is per transaction and shared by
			// both rules.
			var dictionary = store.TransactionManager.CurrentTransaction.Context.ContextInfo;
			if (!dictionary.ContainsKey("MovingShapes"))
				dictionary.Add("MovingShapes", new List<NodeShape>());
			return dictionary["MovingShapes"] as List<NodeShape>;
		}

		public override void ElementPropertyChanged(ElementPropertyChangedEventArgs e)
		{
			StateShape shape = e.ModelElement as StateShape;
			State state = shape == null ? null : shape.ModelElement as State;
			if (state == null || StateShapeBoundsRule.IsDeserializing(shape) || e.DomainProperty.Id != NodeShape.AbsoluteBoundsDomainPropertyId)
				return;
			RectangleD oldBounds = (RectangleD)e.OldValue;
			RectangleD newBounds = shape.AbsoluteBounds;
			// Offset of the top-left corner, e.g. old (1,1) and new (3,2) give (2,1).
			SizeD diff = new SizeD(newBounds.X - oldBounds.X, newBounds.Y - oldBounds.Y);
			List<NodeShape> movedShapes = MovingShapes(shape.Store);
			foreach (FlowElement child in state.Children)
			{
				NodeShape childShape = StateShapeBoundsRule.ShapeOf(child, shape.Diagram);
				// Children already recorded as moved in this transaction are not shifted a second
				// time.
				if (childShape != null && !movedShapes.Contains(childShape))
					childShape.Location = PointD.Add(childShape.Location, diff);
			}
			if (shape.Diagram == null)
				return;
			StateShape parent = null;
			// Only the diagram's direct nested shapes are scanned. The last one containing the new
			// bounds becomes the parent.
			foreach (ShapeElement element in shape.Diagram.NestedChildShapes)
			{
				StateShape other = element as StateShape;
				if (other != null && other != shape && other.AbsoluteBounds.Contains(newBounds))
					parent = other;
			}
			// Runs on every bounds change, including resizes. When no shape contains the state,
			// its parent is cleared.
			state.Parent = parent == null ? null : parent.ModelElement as State;
		}
	}

	/// <summary>
	/// Records the node shapes whose absolute bounds change in the current transaction.
	/// </summary>
	[RuleOn(typeof(NodeShape), FireTime = TimeToFire.Inline)]
	public sealed class StateShapeInlineChangesRule : ChangeRule
	{
		public override void ElementPropertyChanged(ElementPropertyChangedEventArgs e)
		{
			NodeShape element = e.ModelElement as NodeShape;
			if (element != null && !StateShapeBoundsRule.IsDeserializing(element) && e.DomainProperty.Id == NodeShape.AbsoluteBoundsDomainPropertyId)
			{
				// Records every node shape whose bounds change, not only state shapes.
				StateShapeChangesRule.MovingShapes(element.Store).Add(element);
			}
		}
	}
}
