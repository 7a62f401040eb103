namespace dorbevo.Modelling.StateDiagrams
{
	using System;
	using System.Collections.ObjectModel;
	using System.Collections.Generic;
	using System.ComponentModel;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using Microsoft.VisualStudio.Modeling.Design;

	using dorbevo.Modelling.StateDiagrams;


	/// <summary>
	/// Diagram class for diagram 'StateDiagram'.
	/// </summary>
	[DomainObjectId("167942f1-5e7c-4545-bc7c-a4712afa1d9a")]
	[DisplayNameResource("dorbevo.Modelling.StateDiagrams.StateDiagram.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.StateDiagrams.StateDiagram.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel))]
	[CLSCompliant(true)]
	public class StateDiagram : Microsoft.VisualStudio.Modeling.Diagrams.Diagram
	{
		#region Constructor, domain class Id

		/// <summary>
		/// StateDiagram domain class Id.
		/// </summary>
		public static readonly new Guid DomainClassId = new Guid(0x167942f1, 0x5e7c, 0x4545, 0xbc, 0x7c, 0xa4, 0x71, 0x2a, 0xfa, 0x1d, 0x9a);
		

		/// <summary>
		/// Initializes a new instance of StateDiagram in the specified store.
		/// </summary>
		/// <param name="store">DomainModel store where new instance is created</param>
		/// <param name="propertyAssignments">Property assignments for new instance</param>
		public StateDiagram(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartitionForClass(StateDiagram.DomainClassId) : null), propertyAssignments)
		{
		}
		
		/// <summary>
		/// Initializes a new instance of StateDiagram in the specified partition.
		/// </summary>
		/// <param name="partition">Partition where new instance is created</param>
		/// <param name="propertyAssignments">Property assignments for new instance</param>
		public StateDiagram(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion


		#region Diagram annotations

		/// <summary>
		/// Default "Grid size" for diagram surface.
		/// </summary>
		public override double DefaultGridSize
		{
			get
			{
				// Grid step in diagram world units; a step this small allows almost free
				// placement.
				return 0.01;
			}
		}
		
		/// <summary>
		/// Initializes the class resources and registers the state property change handler.
		/// </summary>
		protected override void InitializeResources(Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			
			// Listens to property changes of every State in the store, not only those shown on
			// this diagram.
			Store.EventManagerDirectory.ElementPropertyChanged.Add(Store.DomainDataDirectory.FindDomainClass(typeof(dorbevo.Modelling.StateDiagrams.State)), new EventHandler<ElementPropertyChangedEventArgs>(StateChangeHandler));
		}
		
		private void StateChangeHandler(object sender, ElementPropertyChangedEventArgs e)
		{
			ModelElement element = e.ModelElement;
			bool nameChanged = e.DomainProperty.Id == NamedElement.NameDomainPropertyId;
		}

		#endregion
		
		#region DomainObject Implementation

		
		private static Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;

		///<summary>
		/// The DiagramClientView uses this StyleSet to generate font and pen
		/// objects when the diagram class is first created on the document canvas.
		///</summary>
		protected override Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				// Static cache shared by all StateDiagram instances; the first access builds it
				// and later diagrams reuse the same StyleSet.
				if (classStyleSet == null)
				{
					Microsoft.VisualStudio.Modeling.Diagrams.StyleSet diagramClassStyleSet = CreateClassStyleSet();
					classStyleSet = diagramClassStyleSet;
				}
				return classStyleSet;
			}
		}
		

		private static System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;

		/// <summary>
		///	List of custom shape field descriptors for this diagram class.
		/// </summary>
		public override System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				// Static like the style set: the first diagram's field list is returned to every
				// later instance.
				if (shapeFields != null)
					return shapeFields;
				
				System.Collections.Generic.List<Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> diagramShapeFields = base.CreateShapeFields();
				shapeFields = diagramShapeFields;
				return shapeFields;
			}
		}
		
		/// <summary>
		/// Require means only toolbox items that carry this exact filter string are offered on this
		/// surface.
		/// </summary>
		private static ToolboxItemFilterAttribute[] toolboxFilters = new ToolboxItemFilterAttribute[] { new ToolboxItemFilterAttribute("StateDiagramsToolboxFilter", ToolboxItemFilterType.Require) };
		
		/// <summary>
		/// Accessor for tool box attributes on this diagram type.
		/// Selects only elements with matching attributes for drawing on this surface.
		/// </summary>
		public override System.Collections.ICollection TargetToolboxItemFilterAttributes { get { return toolboxFilters; } }
		
		/// <summary>
		/// Indicates whether child shapes should be automatically arranged by the diagram when this shape is resized.
		/// </summary>
		public override bool ShouldAutoPlaceChildShapes
		{
			get
			{
				return true;
			}
		}
		

		/// <summary>
		/// Indicates whether a domain instance is to be shown on this diagram type.
		/// </summary>
		/// <param name="element">The element which may be represented on the diagram.</param>
		/// <returns>Always true: every element gets a top-level representation.</returns>
		protected override bool ShouldAddShapeForElement(Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			return true;
		}		

		/// <summary>
		/// Connects binary link shapes to their end shapes when they are configured as children.
		/// </summary>
		protected override void OnChildConfiguring(ShapeElement child, bool createdDuringViewFixup)
		{
			// Links are connected to their end shapes here instead of going through base
			// configuration.
			BinaryLinkShape binaryLink = child as BinaryLinkShape;
			if (binaryLink != null)
			{
				// Make sure the link is connected to its shapes.
				NodeShape fromShape;
				NodeShape toShape;
				// Either end comes back null when the linked element has no node shape on this
				// diagram.
				GetSourceAndTargetForConnector(binaryLink, out fromShape, out toShape);
				
				binaryLink.Connect(fromShape, toShape);
			}
			else
			{
				base.OnChildConfiguring(child, createdDuringViewFixup);
			}
		}

		
		/// <summary>
		/// Get the shapes which are the target and source for a binary link.
		/// </summary>
		/// <param name="connector">The binary link to find ends for.</param>
		/// <param name="sourceShape">The source for this connector</param>
		/// <param name="targetShape">The target for this connector</param>
		internal void GetSourceAndTargetForConnector(BinaryLinkShape connector, out NodeShape sourceShape, out NodeShape targetShape)
		{
			sourceShape = null;
			targetShape = null;

			// Always two entries: index 0 is the source, index 1 the target.
			NodeShape[] endShapes = GetEndShapesForConnector(connector);
			if (sourceShape == null)
			{
				sourceShape = endShapes[0];
			}
			if (targetShape == null)
			{
				targetShape = endShapes[1];
			}
		}
		
		// Get the shapes which are the target and source for a binary link.
		private NodeShape[] GetEndShapesForConnector(BinaryLinkShape connector)
		{
			// Get the element for the connector itself
			ElementLink modelLink = connector.ModelElement as ElementLink;
			
			NodeShape fromShape = null;
			NodeShape toShape = null;
			
			if (modelLink != null)
			{
				ReadOnlyCollection<ModelElement> ends = modelLink.LinkedElements;
				// Only links with exactly two linked elements are resolved; any other count leaves
				// both ends null.
				if (ends.Count == 2)
				{
					// An element may be shown on several diagrams; only node shapes on this
					// diagram qualify.
					Diagram diagram = Diagram;
					
					// For each end element, get an associated node shape in the current Diagram.
					ReadOnlyLinkedElementCollection<PresentationElement> presentationElements;
					presentationElements = PresentationViewsSubject.GetPresentation(ends[0]);
					foreach (PresentationElement presentationElement in presentationElements)
					{
						NodeShape node = presentationElement as NodeShape;

						if (node != null && node.Diagram == diagram)
						{
							fromShape = node;
							// The first matching node shape is taken; further presentations of the
							// same element are ignored.
							break;
						}
					}

					presentationElements = PresentationViewsSubject.GetPresentation(ends[1]);
					foreach (PresentationElement presentationElement in presentationElements)
					{
						NodeShape node = presentationElement as NodeShape;
						
						if (node != null && node.Diagram == diagram)
						{
							toShape = node;
							break;
						}
					}
				}
			}
			
			return new NodeShape[] { fromShape, toShape };
		}

		/// <summary>
		/// Create a shape corresponding to this domain class instance.
		/// </summary>
		/// <param name="element">The domain class instance to create a shape for.</param>
		/// <returns>New shape instance, or null to indicate default shape creation.</returns>
		protected override Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement CreateChildShape(Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			// Return a graphical shape corresponding to the child element.
			if (element is EndPoint)
			{
				EndShape shape = new EndShape(this.Partition, new PropertyAssignment[] { });
				if (shape != null)
				{
					// New node shapes start at their shape class's default size.
					shape.Size = shape.DefaultSize;
				}
				return shape;
			}
			if (element is StartPoint)
			{
				StartShape shape = new StartShape(this.Partition, new PropertyAssignment[] { });
				if (shape != null)
				{
					shape.Size = shape.DefaultSize;
				}
				return shape;
			}
			if (element is Synchronization)
			{
				SyncBarShape shape = new SyncBarShape(this.Partition, new PropertyAssignment[] { });
				if (shape != null)
				{
					shape.Size = shape.DefaultSize;
				}
				return shape;
			}
			// Type tests run in order and the first match decides the shape. If ConditionState
			// derives from State, moving this test below the State test would give condition
			// states a StateShape.
			if (element is ConditionState)
			{
				ConditionStateShape shape = new ConditionStateShape(this.Partition, new PropertyAssignment[] { });
				if (shape != null)
				{
					shape.Size = shape.DefaultSize;
				}
				return shape;
			}
			if (element is State)
			{
				StateShape shape = new StateShape(this.Partition, new PropertyAssignment[] { });
				if (shape != null)
				{
					shape.Size = shape.DefaultSize;
				}
				return shape;
			}
			if (element is Comment)
			{
				CommentBoxShape shape = new CommentBoxShape(this.Partition, new PropertyAssignment[] { });
				if (shape != null)
				{
					shape.Size = shape.DefaultSize;
				}
				return shape;
			}
			if (element is Flow)
			{
				// Connectors get no size; their geometry comes from the shapes they join.
				FlowConnector shape = new FlowConnector(this.Partition, new PropertyAssignment[] { });
				return shape;
			}
			if (element is CommentReferencesSubjects)
			{
				CommentConnector shape = new CommentConnector(this.Partition, new PropertyAssignment[] { });
				return shape;
			}	

			// By default, do standard domain behavior.
			return base.CreateChildShape(element);
		}

		#region ShapeMap
	
		/// <summary>
		/// Initialize the bindings for how portions of the domain model map to decorators.
		/// </summary>
		/// <param name="shapeFields">a list of shape fields to populate</param>
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			// The decorator events are static, so each handler applies to every shape of that
			// class in the process.
			base.InitializeShapeFields(shapeFields);

			// Decorator initialization hookup
			CommentBoxShapeBase.DecoratorsInitialized += CommentBoxShapeDecoratorMap.OnDecoratorsInitialized;
			ConditionStateShape.DecoratorsInitialized += ConditionStateShapeDecoratorMap.OnDecoratorsInitialized;
			StateShapeBase.DecoratorsInitialized += StateShapeDecoratorMap.OnDecoratorsInitialized;
			FlowConnectorBase.DecoratorsInitialized += FlowConnectorDecoratorMap.OnDecoratorsInitialized;
		}

		#endregion


		#region Decorator and decorator to central-information mapping

		internal static class ConditionStateShapeDecoratorMap
		{
			public static void OnDecoratorsInitialized(object sender, EventArgs e)
			{
				// The sender is the shape whose decorators were just created; a non-shape sender
				// makes this cast throw.
				ShapeElement shape = (ShapeElement)sender;
				// The decorator name must match one defined on the shape; if FindDecorator finds
				// none, this call fails.
				ShapeElement.FindDecorator(shape.Decorators, "name").AssociateValueWith(shape.Store, new AssociatedPropertyInfo(dorbevo.Modelling.StateDiagrams.NamedElement.NameDomainPropertyId));
			}
		}

		internal static class FlowConnectorDecoratorMap
		{
			public static void OnDecoratorsInitialized(object sender, EventArgs e)
			{
				ShapeElement shape = (ShapeElement)sender;
				// Binds the flow label to the combined event, guard and effect text of the Flow.
				ShapeElement.FindDecorator(shape.Decorators, "label").AssociateValueWith(shape.Store, new AssociatedPropertyInfo(dorbevo.Modelling.StateDiagrams.Flow.EventGuardEffectLabelDomainPropertyId));
			}
		}

		internal static class CommentBoxShapeDecoratorMap
		{
			public static void OnDecoratorsInitialized(object sender, EventArgs e)
			{
				ShapeElement shape = (ShapeElement)sender;
				ShapeElement.FindDecorator(shape.Decorators, "commenttext").AssociateValueWith(shape.Store, new AssociatedPropertyInfo(dorbevo.Modelling.StateDiagrams.Comment.TextDomainPropertyId));
			}
		}

		internal static class StateShapeDecoratorMap
		{
			public static void OnDecoratorsInitialized(object sender, EventArgs e)
			{
				ShapeElement shape = (ShapeElement)sender;
				ShapeElement.FindDecorator(shape.Decorators, "entrylabel").AssociateValueWith(shape.Store, new AssociatedPropertyInfo(dorbevo.Modelling.StateDiagrams.State.EntryActionLabelDomainPropertyId));
				// Shown only while the HasEntryAction value equals Boolean.TrueString, so it is
				// hidden when that value is false.
				ShapeElement.FindDecorator(shape.Decorators, "entrylabel").AssociateVisibilityWith(shape.Store, new AssociatedPropertyInfo(dorbevo.Modelling.StateDiagrams.State.HasEntryActionDomainPropertyId) { FilteringValues = { global::System.Boolean.TrueString } });
				ShapeElement.FindDecorator(shape.Decorators, "exitlabel").AssociateValueWith(shape.Store, new AssociatedPropertyInfo(dorbevo.Modelling.StateDiagrams.State.ExitActionLabelDomainPropertyId));
				// Same visibility rule as the entry label, driven by HasExitAction.
				ShapeElement.FindDecorator(shape.Decorators, "exitlabel").AssociateVisibilityWith(shape.Store, new AssociatedPropertyInfo(dorbevo.Modelling.StateDiagrams.State.HasExitActionDomainPropertyId) { FilteringValues = { global::System.Boolean.TrueString } });
				ShapeElement.FindDecorator(shape.Decorators, "displayname").AssociateValueWith(shape.Store, new AssociatedPropertyInfo(dorbevo.Modelling.StateDiagrams.NamedElement.NameDomainPropertyId));
			}
		}
		#endregion
		
		
		#region MouseActions
		/// <summary>
		/// Called to determine whether the currently selected toolbox tool
		/// supports the given filter string.
		/// </summary>
		protected virtual bool SelectedToolboxItemSupportsFilterString(DiagramView activeView, string filter)
		{
			return activeView.SelectedToolboxItemSupportsFilterString(filter);
		}

		/// <summary>Override the method that is called when the cursor enters this diagram.</summary>
		/// <param name="pointArgs">Args containing the point that was entered.</param>
		public override void OnViewMouseEnter(DiagramPointEventArgs pointArgs)
		{
			if (pointArgs == null)
			{
				// Guarded even though unused below, since the method is public and receives the
				// view from callers.
				throw new System.ArgumentNullException("pointArgs");
			}

			// Without an active view the current mouse action is left unchanged.
			DiagramView view = ActiveDiagramView;
			if (view != null)
			{
				// Stays null when neither quick-connect filter matches, so entering with any other
				// tool clears the active mouse action. The flow filter is tested first and wins if
				// a tool carries both.
				MouseAction newAction = null;
				
				if (SelectedToolboxItemSupportsFilterString(view, "dorbevo.Modelling.StateDiagrams.Bridge.FlowConnection"))
				{
					// Use a specialized action for "quick connect".
					if (this.flowConnectAction == null)
					{
						// Created once per diagram and reused; the deactivation handler is
						// attached only here, so it is never subscribed twice.
						this.flowConnectAction = new FlowConnectAction(this);
						this.flowConnectAction.MouseActionDeactivated += this.OnConnectActionDeactivated;
					}
					newAction = this.flowConnectAction;
				}
				else if (SelectedToolboxItemSupportsFilterString(view, "dorbevo.Modelling.StateDiagrams.Bridge.CommentReference"))
				{
					// Use a specialized action for "quick connect".
					if (this.commentSubjectsConnectAction == null)
					{
						// Same lazy, single-subscription pattern as the flow action.
						this.commentSubjectsConnectAction = new CommentSubjectsConnectAction(this);
						this.commentSubjectsConnectAction.MouseActionDeactivated += this.OnConnectActionDeactivated;
					}
					newAction = this.commentSubjectsConnectAction;
				}
				
				// We test for a new action because setting the active mouse action resets the view.
				// Testing eliminates wasteful resets.
				if (pointArgs.DiagramClientView.ActiveMouseAction != newAction)
				{
					// To prevent infinite recursion, we set a member flag when the change is
					// triggered by us.
					try
					{
						// Replacing the active mouse action may raise MouseActionDeactivated on
						// the old action, which reaches OnMouseActionDeactivated. The flag is set
						// first so that self-made switch does not count as the toolbox item being
						// used.
						changingMouseAction = true;
						pointArgs.DiagramClientView.ActiveMouseAction = newAction;
					}
					finally
					{
						// Cleared in finally so an exception from the view cannot leave the flag
						// set; otherwise later completed connections would no longer reset the
						// toolbox.
						changingMouseAction = false;
					}
				}
			}
		}

		/// <summary>
		/// True only while OnViewMouseEnter is assigning ActiveMouseAction itself.
		/// </summary>
		private bool changingMouseAction;
		
		// Event handler to deactivate the default mouse action
		private void OnConnectActionDeactivated(object sender, DiagramEventArgs e)
		{
			// Routes both connect actions to the one overridable hook.
			this.OnMouseActionDeactivated();
		}
		
		/// <summary>
		/// This method is called when the mouse action is completed, for example
		/// after the create connection is done. It provides a hook for people to reset
		/// the selected toolbox item.
		/// </summary>
		protected virtual void OnMouseActionDeactivated()
		{
			if (ActiveDiagramView != null)
			{
				// Consume the toolbox item only when a connect action really finished, not when
				// this diagram swapped actions on mouse enter.
				if (this.ActiveDiagramView.Toolbox != null && !this.changingMouseAction)
				{
					this.ActiveDiagramView.Toolbox.SelectedToolboxItemUsed();
				}
			}
		}
		#endregion
		
		#region Dispose
		/// <summary>
		/// Dispose all owned resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The finally block runs base disposal even if disposing one of the connect actions
			// throws.
			try
			{
				// Managed connect actions are released only on an explicit Dispose, not from a
				// finalizer.
				if (disposing)
				{
					if (this.flowConnectAction != null)
					{
						FlowConnectAction a = this.flowConnectAction;
						a.Dispose();
						// Cleared after disposal so a repeated Dispose skips it and
						// OnViewMouseEnter would build a fresh action.
						this.flowConnectAction = null;
					}
					if (this.commentSubjectsConnectAction != null)
					{
						CommentSubjectsConnectAction a = this.commentSubjectsConnectAction;
						a.Dispose();
						this.commentSubjectsConnectAction = null;
					}
				}
			}
			finally
			{
				// Invoke base implementation
				base.Dispose(disposing);
			}
		}
		#endregion
		private FlowConnectAction flowConnectAction;

		private CommentSubjectsConnectAction commentSubjectsConnectAction;		

		#region extension controller
		/// <summary>
		/// Create the gesture extension controller to use instead of the default controller
		/// for shapes on the diagram.
		/// </summary>
		/// <returns>The gesture extension controller for this diagram</returns>
		protected override Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement.IGestureExtensionController CreateGestureExtensionController()
		{
			// Shapes on this diagram use this controller instead of the default gesture
			// controller.
			return new dorbevo.Modelling.StateDiagrams.ExtensionEnablement.StateDiagramsGestureExtensionController();
		}
		#endregion
		#endregion
	}
	
}
