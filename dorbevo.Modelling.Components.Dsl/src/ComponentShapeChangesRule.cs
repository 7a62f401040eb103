/*
 * Keeps nested component shapes consistent when a ComponentShape's AbsoluteBounds change inside a
 * store transaction. The position change is passed on to the shapes of the component's children on
 * the same diagram, skipping shapes in the transaction's MovingShapes list. The component is then
 * given a new parent component, or none, from which top-level diagram shapes contain its new
 * bounds. Finally the parent shape's nested shapes are reordered so that link shapes sit after the
 * component shapes, and the moved subtree is placed and numbered on top.
 */
#region Using directives
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using System;
#endregion

namespace dorbevo.Modelling.Components
{
  /// <summary>
  /// Inline firing runs the rule as each property change happens within the transaction, so moves
  /// and reparenting join the same transaction.
  /// </summary>
  [RuleOn(typeof(ComponentShape), FireTime = TimeToFire.Inline)]
  public sealed class ComponentShapeChangesRule : ChangeRule
  {
    /// <summary>
    /// Returns a list kept in the current transaction's context under "MovingShapes", created on
    /// first request and shared by later calls in that transaction; outside a transaction a new
    /// empty list is returned.
    /// </summary>
    public static List<NodeShape> MovingShapes(Store store)
    {
      if (store.TransactionManager.InTransaction == false)
        return new List<NodeShape>();
      var context = store.TransactionManager.CurrentTransaction.Context;
      var dictionary = context.ContextInfo;
      if (!dictionary.ContainsKey("MovingShapes"))
        dictionary.Add("MovingShapes", new List<NodeShape>());
      return dictionary["MovingShapes"] as List<NodeShape>;
    }

    /* Corrections because of movements of a selection. */
    public override void ElementPropertyChanged(ElementPropertyChangedEventArgs e)
    {
      try
      {
        var shape = e.ModelElement as ComponentShape;
        if (shape == null)
          return;
        // Changes are ignored while ComponentShapeBoundsRule.IsDeserializing reports true for the
        // shape.
        if (ComponentShapeBoundsRule.IsDeserializing(shape))
          return;
        // The differences are taken as new minus old, e.g. X going from 10 to 25 gives a dx of 15
        // that is applied to each child shape.
        if (e.DomainProperty.Name.Equals("AbsoluteBounds"))
        {
          var oldBounds = (RectangleD)e.OldValue;
          var newBounds = shape.AbsoluteBounds;
          var oldWidth = newBounds.Width - oldBounds.Width;
          var oldHeight = newBounds.Height - oldBounds.Height;
          var oldX = newBounds.X - oldBounds.X;
          var oldY = newBounds.Y - oldBounds.Y;
          MoveChildren(shape, oldX, oldY, oldWidth, oldHeight);
          Reparent(shape, newBounds);
          FixZOrder(shape);
        }
      }
      catch (NullReferenceException ex)
      {
        System.Windows.Forms.MessageBox.Show(ex.StackTrace);
      }
    }

    private void FixZOrder(ComponentShape movedShape)
    {
      var movingElement = ((PresentationElement)movedShape).ModelElement as Component;
      if (movingElement == null)
        return;
      var breadthFirst = new List<Component>();
      /* This list includes the root moving component. */
      breadthFirst.Add(movingElement);
      // Despite its name, ListChildren fills the list in pre-order: each child is followed by all
      // of its descendants before the next sibling.
      ListChildren(movingElement, breadthFirst);
      var movedShapeIndex = movedShape.ParentShape.NestedChildShapes.Count;
      var childLevelShape = 1;
      int level;
      double maxZorder;
      // Starts at the last nested shape and steps back past trailing link shapes, leaving level at
      // the last non-link shape, or 0.
      level = movedShapeIndex - childLevelShape;
      /* Determine rearrangement indexes. */
      for (; level > 0 && movedShape.ParentShape.NestedChildShapes[level] is BinaryLinkShape; level--)
      {
      }
      maxZorder = movedShape.ParentShape.NestedChildShapes[movedShape.ParentShape.NestedChildShapes.Count - 1].ZOrder;
      /* Rearrange */
      for (var i = 0; i < level; )
        if (movedShape.ParentShape.NestedChildShapes[i] is BinaryLinkShape)
        {
          movedShape.ParentShape.NestedChildShapes.Move(i, movedShape.ParentShape.NestedChildShapes.Count - 1);
          maxZorder++;
          movedShape.ParentShape.NestedChildShapes[movedShape.ParentShape.NestedChildShapes.Count - 1].ZOrder = maxZorder;
          level--;
        }
        else
        {
          i++;
        }
      movedShapeIndex = level;
      childLevelShape = 1;
      // The shapes from the moved shape up to level are counted; if that count equals the subtree
      // size, the subtree is taken to be in place. For example, level 5 and index 3 give 3 shapes,
      // matching a component with two descendants.
      if (movedShapeIndex + childLevelShape - movedShape.ParentShape.NestedChildShapes.IndexOf(movedShape) != breadthFirst.Count)
      {
        /* Rearrange all children */
        foreach (var child in breadthFirst)
        {
          var childShape = ComponentShapeBoundsRule.ShapeOf(child, movedShape.Diagram);
          // Each subtree shape goes to index level in list order and gets a rising ZOrder, so
          // later descendants are drawn above earlier ones.
          movedShape.ParentShape.NestedChildShapes.Move(childShape, level);
          maxZorder++;
          childShape.ZOrder = maxZorder;
        }
      }
    }

    private void ListChildren(Component parent, List<Component> breadthFirst)
    {
      if (parent == null)
        return;
      var children = parent.Children;
      var components = children.GetEnumerator();
      try
      {
        while (components.MoveNext())
        {
          var child = components.Current;
          var childElement = child as Component;
          breadthFirst.Add(childElement);
          ListChildren(child, breadthFirst);
        }
      }
      finally
      {
        components.Dispose();
      }
    }

    private void MoveChildren(ComponentShape shape, double dx, double dy, double dw,
                               double dh)
    {
      var component = shape.ModelElement as Component;
      if (component == null)
        return;
      var diff = new SizeD(dx, dy);
      var movedShapes = MovingShapes(((ModelElement)shape).Store);
      foreach (var child in component.Children)
      {
        foreach (var presentation in PresentationViewsSubject.GetPresentation(child))
        {
          var childShape = presentation as ComponentShape;
          if (childShape != null && ((ShapeElement)childShape).Diagram == ((ShapeElement)shape).Diagram &&
               movedShapes.Contains(childShape) == false)
            childShape.Location = PointD.Add(childShape.Location, diff);
        }
      }
    }

    private void Reparent(ComponentShape shape, RectangleD newBounds)
    {
      if (shape == null || ((ShapeElement)shape).Diagram == null)
        return;
      var movingElement = ((PresentationElement)shape).ModelElement as Component;
      if (movingElement == null)
        return;
      var parent = (ComponentShape)null;
      // Only top-level diagram shapes are examined, and when several contain the new bounds the
      // last one in the collection wins.
      foreach (ShapeElement element in ((ShapeElement)((ShapeElement)shape).Diagram).NestedChildShapes)
      {
        var otherComponentShape = element as ComponentShape;
        if (otherComponentShape != null && otherComponentShape != shape)
        {
          if (otherComponentShape.AbsoluteBounds.Contains(newBounds))
            parent = otherComponentShape;
        }
      }
      // When no other shape encloses the new bounds, the component loses its parent.
      if (parent == null)
      {
        movingElement.Parent = null;
        return;
      }
      var parentComponent = ((PresentationElement)parent).ModelElement as Component;
      if (parentComponent != null)
        movingElement.Parent = parentComponent;
    }
  }
}
