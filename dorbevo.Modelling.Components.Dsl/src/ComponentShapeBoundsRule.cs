namespace dorbevo.Modelling.Components
{
	using System;
	using System.Windows.Forms;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	public class ComponentShapeBoundsRule: BoundsRules
	{
		public override RectangleD GetCompliantBounds(ShapeElement shape, RectangleD proposedBounds)
		{
			try
			{
				
				// While the store is serializing, the saved bounds are accepted unchanged.
				if (!IsDeserializing(shape))
				{
					ComponentShape s = shape as ComponentShape;
					if (s != null)
					{
						//Retrieve the Component of this shape
						Component component = s.ModelElement as Component;
						if (component == null) return proposedBounds;
						
						//Find out if the user sized the component
						if (!(ApproxEqual(proposedBounds.Height, shape.AbsoluteBoundingBox.Height) && ApproxEqual(proposedBounds.Width, shape.AbsoluteBoundingBox.Width)))
						{
							//The user sized the component; check this resising respects the parent boundary:
							return RestrictResize(component, s, proposedBounds);
						}
						
						//The user moved the component:
						return RestrictMovement(component, s, proposedBounds);
					}

					return proposedBounds;
				}
				
				return proposedBounds;
			}
			catch (System.NullReferenceException e)
			{
				MessageBox.Show(e.StackTrace);
				return proposedBounds;
			}
			
		}

		/// <summary>
		/// Returns the first ComponentShape of the component on the given diagram, or null if it
		/// has none there.
		/// </summary>
		internal static ComponentShape ShapeOf(Component component, Diagram diagram)
		{
			//Enumerate the PresentationViewsSubject.PresentationElementCollection associated with our Component.
			foreach (PresentationElement pel in PresentationViewsSubject.GetPresentation(component))
			{
				ComponentShape re = pel as ComponentShape;
				if (re != null && re.Diagram == diagram) return re;
			}

			return null;
		}

		internal static bool IsDeserializing(ModelElement element)
		{
			Transaction currentTransaction = element.Store.TransactionManager.CurrentTransaction;
			return (currentTransaction == null) ? false : currentTransaction.IsSerializing;
		}

		internal static bool ApproxEqual( double a, double b)
		{
			// Rounding to six places absorbs floating point noise in the diagram's size values.
			return Math.Round(a, 6) == Math.Round(b, 6);
		}

		private static RectangleD RestrictMovement(Component component, ComponentShape componentShape, RectangleD proposedBounds)
		{
			RectangleD proposed = proposedBounds;

			//Find out if this component has a parent
			Component p = component.Parent;
			if (p != null)
			{

				ComponentShape parentShape = ShapeOf(component.Parent, componentShape.Diagram);
				if (parentShape != null)
				{
					if (parentShape.AbsoluteBounds.Contains(proposedBounds))
					{
						//Nothing to do
						return proposedBounds;
					}

					RectangleD intersection = RectangleD.Intersect(proposedBounds, parentShape.AbsoluteBounds);
					// A zero-height overlap means the shape only touches or misses the parent, and
					// the proposed bounds are then kept.
					if (intersection.Height > 0)
					{
						//The new location moves the shape off the border
						//At this point we should make sure (by setting the x and y for proposed) that more than 50% of the shape is always inside the parent shape.
						if (intersection.Height * intersection.Width * 2 > proposedBounds.Width * proposedBounds.Height)
						{
							//More than 50% of the shape is within the parent

							//Nudge the shape left or right (and allow for a small margin of error):
							if (proposedBounds.X < parentShape.AbsoluteBounds.X) proposed.X = parentShape.AbsoluteBounds.X + 0.1;
							// Checked after the left edge, so a shape wider than its parent ends
							// up aligned to the right edge.
							if (proposedBounds.Right > parentShape.AbsoluteBounds.Right) proposed.X = parentShape.AbsoluteBounds.Right - proposedBounds.Width - 0.1;

							//Nudge up and down:
							if (proposedBounds.Y < parentShape.AbsoluteBounds.Y) proposed.Y = parentShape.AbsoluteBounds.Y + 0.1;
							if (proposedBounds.Bottom > parentShape.AbsoluteBounds.Bottom) proposed.Y = parentShape.AbsoluteBounds.Bottom - proposedBounds.Height - 0.1;
						}
						else
						{
							//Now we want to snap the shape up to a boundary so the shape is outside the parent:
							if (proposedBounds.Right > parentShape.AbsoluteBounds.Right)
							{
								proposed.X = parentShape.AbsoluteBounds.Right;
							}
							else if (proposedBounds.Left < parentShape.AbsoluteBounds.Left)
							{
								proposed.X = parentShape.AbsoluteBounds.X - proposedBounds.Width;
							}
							else if (proposedBounds.Bottom > parentShape.AbsoluteBounds.Bottom)
							{
								proposed.Y = parentShape.AbsoluteBounds.Bottom ;
							}
							else if (proposedBounds.Top < parentShape.AbsoluteBounds.Top)
							{
								proposed.Y = parentShape.AbsoluteBounds.Y - proposedBounds.Height ;
							}

						}
					}
				}
			}
			return proposed;
		}

		private static RectangleD RestrictResize(Component component, ComponentShape componentShape, RectangleD  proposedBounds)
		{
			RectangleD proposed = proposedBounds;

			// A resize can shrink one dimension and grow the other, so both branches may run; the
			// growth clip then applies to the rectangle already widened to hold the children.
			if (proposedBounds.Height < componentShape.AbsoluteBoundingBox.Height || proposedBounds.Width < componentShape.AbsoluteBoundingBox.Width)
			{
				//The component is shrinking.
				//Find our children
				RectangleD childRectangle = ChildBounds(component, componentShape);
				// Zero height means no child has a shape on this diagram, so shrinking is not
				// limited.
				if (childRectangle.Height > 0)
				{
					//Make sure we contain the children, so ensure that we are never smaller than the union of the children
					proposed = RectangleD.Union(proposedBounds, childRectangle);
				}
			}

			if (proposedBounds.Height > componentShape.AbsoluteBoundingBox.Height || proposedBounds.Width > componentShape.AbsoluteBoundingBox.Width)
			{
				//The component is growing
				if (component.Parent != null)
				{
					//Make sure our parent contains us (that we don't overflow)
					ComponentShape parentShape = ShapeOf(component.Parent, componentShape.Diagram);
					if (parentShape != null)
					{
						//Ensure our new size is the intersection of the proposed (which is always larger than the existing one) and our parent.
						//That means we will either just use the size the user wants, or we'll max it out a the size of our parent.
						proposed = RectangleD.Intersect(proposed, parentShape.AbsoluteBounds);
					}
				}
			}
			return proposed;
			
		}
		
		private static RectangleD ChildBounds(Component component, ComponentShape componentShape)
		{
			RectangleD unionRectangle = RectangleD.Empty;
			// This flag marks the first child found, so the union starts from that child instead
			// of RectangleD.Empty.
			bool returnEmpty = true;

			foreach (Component child in component.Children)
			{
				ComponentShape childShape = ShapeOf(child, componentShape.Diagram);
				if (childShape != null)
				{
					if (returnEmpty)
					{
						//First time:
						unionRectangle = childShape.AbsoluteBounds;
						returnEmpty = false;
					}
					else
					{
						unionRectangle = RectangleD.Union(unionRectangle, childShape.AbsoluteBounds);
					}
				}
			}

			return unionRectangle;
		}
		
	}
}
