namespace dorbevo.Modelling.StateDiagrams
{
  using System;
  using System.Windows.Forms;
  using Microsoft.VisualStudio.Modeling;
  using Microsoft.VisualStudio.Modeling.Diagrams;

  // For any connect action defined in a connect tool, there are specific and generic connect types needed.
  // The specific types are used to establish the source and target roles. The generic type is needed for determining
  // the location of the cursor source point and display for the user feedback when resizing the ConnectAction lines. 
  // If only specific types were present, user feedback would change based on source and target dependent on the types. 
  // During a mouse down with the drag starting on a non-model element, we must know the class of cursor to have a dropshadow
  // source point. This explains the need for at least one line which is applicable to all elements. There may be connect tools
  // which do not need specific links, in this case the generic link will handle both cases.

  #region FlowConnectAction
  internal class FlowConnectAction : ConnectAction
  {
    #region Member variables
    private ConnectionType[] connectionTypes;
    #endregion

    #region Constructors
    public FlowConnectAction(Diagram diagram)
      : base(diagram, true)
    {
    }
    #endregion

    #region Connection types
    // If there are more than one connect lines for a connect action above, you must describe each

    #region Connect Type base class
    private class FlowConnectionTypeBase : ConnectionType
    {
      #region Constructor
      protected FlowConnectionTypeBase()
      {
      }
      #endregion

      #region Helpers
      /// <summary>
      /// Compartments and swimlanes that forward drag-drop to their parent are skipped, so the
      /// rules see the shape that owns the model element. Only one level is removed per call.
      /// </summary>
      private static ShapeElement RemovePassThroughShapes(ShapeElement shape)
      {
        // Get out of compartments
        if (shape is Compartment)
        {
          return shape.ParentShape;
        }

        SwimlaneShape swimlane = shape as SwimlaneShape;
        if (swimlane != null
            && swimlane.ForwardDragDropToParent)
        {
          return shape.ParentShape;
        }
        return shape;
      }
      #endregion

      #region Validation Methods
      // Checks if it is ok to create a connection on the diagram from
      // source to target.
      /// <summary>
      /// Determines whether a connect action or automatic action can create
      /// a connection between the specified source and target elements.
      /// </summary>
      /// <param name="sourceShapeElement">The source.</param>
      /// <param name="targetShapeElement">The target.</param>
      /// <param name="connectionWarning">The connection warning if any.</param>
      /// <returns>
      /// <c>true</c> if it is valid to create a connection between the specified source and target; otherwise, <c>false</c>.
      /// </returns>
      public override bool CanCreateConnection(Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement sourceShapeElement, Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement targetShapeElement, ref string connectionWarning)
      {
        if (sourceShapeElement == null)
          throw new ArgumentNullException("sourceShapeElement");
        // Eliminate pass-through shapes, e.g. swimlanes, from the source.
        sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
        ModelElement sourceModelElement = sourceShapeElement.ModelElement;

        if (sourceModelElement == null)
        {
          // A shape that has no model element is passed on as itself. The builder then rejects it,
          // because a shape is not a FlowElement, so no exception is thrown.
          sourceModelElement = sourceShapeElement; // Marshal the underlying element.
        }
        ModelElement targetModelElement = null;
        if (targetShapeElement != null)
        {
          // Eliminate pass-through shapes, e.g. swimlanes, from the target.
          targetShapeElement = RemovePassThroughShapes(targetShapeElement);
          targetModelElement = targetShapeElement.ModelElement;

          if (targetModelElement == null)
          {
            targetModelElement = targetShapeElement; // Marshal the underlying element.
          }
        }

        // The base class may already refuse, for example because of the diagram state. Only when
        // it accepts are the Flow rules applied, so they can narrow but never widen what the base
        // allows.
        bool canCreateNewConnection = base.CanCreateConnection(sourceShapeElement, targetShapeElement, ref connectionWarning);

        if (canCreateNewConnection)
        {
          // Defer acceptance of the source until drrop on a valid target,
          // because we don't know the target at MouseDown.
          if (targetShapeElement == null)
          {
            return FlowBuilder.CanAcceptSource(sourceModelElement);
          }
           
          return FlowBuilder.CanAcceptSourceAndTarget(sourceModelElement, targetModelElement);

        }
        return canCreateNewConnection;
      }

      /// <summary>
      /// Determines whether [is valid source and target] [the specified source shape element].
      /// </summary>
      /// <param name="sourceShapeElement">Source shape element.</param>
      /// <param name="targetShapeElement">Target shape element.</param>
      /// <returns>
      ///   <c>true</c> if [is valid source and target] [the specified source shape element]; otherwise, <c>false</c>.
      /// </returns>
      public override bool IsValidSourceAndTarget(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
      {
        //should be always true
        return true;
      }
      #endregion

      #region Create Connection method
      public override void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs)
      {
        if (sourceShapeElement == null)
          throw new ArgumentNullException("sourceShapeElement");
        if (targetShapeElement == null)
          throw new ArgumentNullException("targetShapeElement");
        // Eliminate pass-through shapes, e.g. swimlanes, from the source and target.
        sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
        targetShapeElement = RemovePassThroughShapes(targetShapeElement);

        ModelElement sourceModelElement = sourceShapeElement.ModelElement;
        if (sourceModelElement == null)
        {
          sourceModelElement = sourceShapeElement; // Marshal the underlying element.
        }
        ModelElement targetModelElement = targetShapeElement.ModelElement;
        if (targetModelElement == null)
        {
          targetModelElement = targetShapeElement; // Marshal the underlying element.
        }
        // FlowBuilder.Connect throws when the pair breaks the rules, for example a duplicate Flow,
        // and the exception is not caught here.
        FlowBuilder.Connect(sourceModelElement, targetModelElement);
      }
      #endregion
    }
    #endregion

   
    // Generic version of first connector type
    /// <summary>
    /// Class FlowConnectionType.
    /// </summary>
    private class FlowConnectionType : FlowConnectionTypeBase
    {
      /// <summary>
      /// Initializes a new instance of the <see cref="FlowConnectionType"/> class.
      /// </summary>
      public FlowConnectionType() : base()
      {
      }
    }
    #endregion

    #region Computed Protected Properties
    // Specifies which connections are currently valid for connect action. If the connections must change use field and 
    // destroy the tool and call DoConnectAction again.
    // Order does matter for GetConnectionType when more than one link is possible between 2 source, target elements and
    // the layout connect action method is called

    #region GetConnectionTypes override
    protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
    {
      // The array is built once and cached. Every later call returns the same single Flow type
      // whatever the source and target are.
      if (this.connectionTypes == null)
      {
        ConnectionType[] result = new ConnectionType[1]
        {
          new FlowConnectionType()
        };
        this.connectionTypes = result;
      }
      return this.connectionTypes;
    }
    #endregion
    #endregion
     #region GetCursor override
    /// <summary>
    /// Gets the cursor.
    /// </summary>
    /// <param name="currentCursor">The current cursor.</param>
    /// <param name="diagramClientView">The diagram client view.</param>
    /// <param name="mousePosition">The mouse position.</param>
    /// <returns>Cursor.</returns>
    public override Cursor GetCursor(Cursor currentCursor, DiagramClientView diagramClientView, PointD mousePosition)
    {
      if (MouseDownHitShape != null)
      {
       // The check is skipped when the cursor is already blocked, so hit testing is not repeated.
       bool dragging= (currentCursor != Cursors.No);
        if (dragging)
        {
          //also check if target can be connected
          DiagramHitTestInfo hitInfo = new DiagramHitTestInfo(diagramClientView);
          // The shape under the mouse is tested as if it were a source with no target. Only its
          // role as a Flow source decides whether the blocked cursor is shown.
          Diagram.DoHitTest(mousePosition, hitInfo);
          ShapeElement targetShape =   hitInfo.HitDiagramItem.Shape;
          // Index 0 is safe because GetConnectionTypes always returns exactly one entry.
          ConnectionType desiredConnectionType = GetConnectionTypes(targetShape, null)[0];
          string warningString = string.Empty;
          // The warning text is discarded. Only the yes or no answer affects the cursor.
          bool connectOk = desiredConnectionType.CanCreateConnection(targetShape, null, ref warningString);

          if(!connectOk)
            return Cursors.No;
        }
      }
      // Accepted positions and idle states fall back to the cursor chosen by the base class.
      return base.GetCursor(currentCursor, diagramClientView, mousePosition);
    }
    #endregion
  }
  #endregion
}
