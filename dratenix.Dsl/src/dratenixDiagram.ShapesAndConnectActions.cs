using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement;
using dratenix.Dsl.ExtensionEnablement;

namespace dratenix.Dsl
{
	public partial class dratenixDiagram
	{
		#region Constructor, domain-specific

		/// <summary>
		/// Only toolbox items carrying this filter string can be used on this diagram, because the
		/// filter type is Require.
		/// </summary>
		private static ToolboxItemFilterAttribute[] toolboxFilters = new ToolboxItemFilterAttribute[] {new ToolboxItemFilterAttribute("Dratenix.Dsl.dratenixModel.CompleteSyntax", ToolboxItemFilterType.Require)};

		#endregion  // Constructor, domain-specific

		#region Member delegates

		private bool subscribedCompartmentItemsEvents;

		/// <summary>
		/// Subscribes the store events that keep compartment items up to date.
		/// Call UnsubscribeCompartmentItemsEvents to unsubscribe these events. 
		/// </summary>
		public void SubscribeCompartmentItemsEvents()
		{
			// The flag keeps a second call from adding a duplicate set of handlers. With no store
			// the flag stays false, so a later call can still subscribe.
			if (this.subscribedCompartmentItemsEvents || this.Store == null)
			{
				return;
			}
			this.subscribedCompartmentItemsEvents = true;

			this.Store.EventManagerDirectory.ElementAdded.Add(new EventHandler<ElementAddedEventArgs>(this.CompartmentItemAdded));
			this.Store.EventManagerDirectory.ElementDeleted.Add(new EventHandler<ElementDeletedEventArgs>(this.CompartmentItemDeleted));
			this.Store.EventManagerDirectory.ElementPropertyChanged.Add(new EventHandler<ElementPropertyChangedEventArgs>(this.CompartmentItemPropertyChanged));
			this.Store.EventManagerDirectory.RolePlayerChanged.Add(new EventHandler<RolePlayerChangedEventArgs>(this.CompartmentItemRolePlayerChanged));
			this.Store.EventManagerDirectory.RolePlayerOrderChanged.Add(new EventHandler<RolePlayerOrderChangedEventArgs>(this.CompartmentItemRolePlayerOrderChanged));
		}

		/// <summary>
		/// Unsubscribes the compartment item store events.
		/// Call SubscribeCompartmentItemsEvents to subscribe these events. 
		/// </summary>
		public void UnsubscribeCompartmentItemsEvents()
		{
			// Store is only touched when the flag is set, and the flag is only set once a store
			// has been seen.
			if (!this.subscribedCompartmentItemsEvents)
			{
				return;
			}

			// Fresh delegates can remove the ones added earlier because delegates compare equal
			// when they have the same target and method.
			EventHandler<ElementAddedEventArgs> addedHandler = new EventHandler<ElementAddedEventArgs>(this.CompartmentItemAdded);
			this.Store.EventManagerDirectory.ElementAdded.Remove(addedHandler);
			this.Store.EventManagerDirectory.ElementDeleted.Remove(new EventHandler<ElementDeletedEventArgs>(this.CompartmentItemDeleted));
			this.Store.EventManagerDirectory.ElementPropertyChanged.Remove(new EventHandler<ElementPropertyChangedEventArgs>(this.CompartmentItemPropertyChanged));
			this.Store.EventManagerDirectory.RolePlayerChanged.Remove(new EventHandler<RolePlayerChangedEventArgs>(this.CompartmentItemRolePlayerChanged));
			this.Store.EventManagerDirectory.RolePlayerOrderChanged.Remove(new EventHandler<RolePlayerOrderChangedEventArgs>(this.CompartmentItemRolePlayerOrderChanged));
			this.subscribedCompartmentItemsEvents = false;
		}

		/// <summary>
		/// Each handler forwards the store event to its rule, together with a flag taken from the
		/// store's undo, redo or rollback state.
		/// </summary>
		private void CompartmentItemAdded(object sender, ElementAddedEventArgs e)
		{
			ModelElement element = e.ModelElement;
			Store store = element.Store;
			bool repaintOnly = !store.InUndoRedoOrRollback;

			CompartmentItemAddRule.ElementAdded(e, repaintOnly);
		}
		private void CompartmentItemDeleted(object sender, ElementDeletedEventArgs e)
		{
			ModelElement element = e.ModelElement;
			Store store = element.Store;
			bool repaintOnly = !store.InUndoRedoOrRollback;

			CompartmentItemDeleteRule.ElementDeleted(e, repaintOnly);
		}
		private void CompartmentItemPropertyChanged(object sender, ElementPropertyChangedEventArgs e)
		{
			ModelElement element = e.ModelElement;
			Store store = element.Store;
			bool repaintOnly = !store.InUndoRedoOrRollback;

			CompartmentItemChangeRule.ElementPropertyChanged(e, repaintOnly);
		}
		private void CompartmentItemRolePlayerChanged(object sender, RolePlayerChangedEventArgs e)
		{
			ModelElement link = e.ElementLink;
			Store store = link.Store;
			bool repaintOnly = !store.InUndoRedoOrRollback;

			CompartmentItemRolePlayerChangeRule.RolePlayerChanged(e, repaintOnly);
		}
		private void CompartmentItemRolePlayerOrderChanged(object sender, RolePlayerOrderChangedEventArgs e)
		{
			ModelElement link = e.Link;
			Store store = link.Store;
			bool repaintOnly = !store.InUndoRedoOrRollback;

			CompartmentItemRolePlayerPositionChangeRule.RolePlayerPositionChanged(e, repaintOnly);
		}
		
		/// <summary>
		/// Decide whether a shape should be drawn for an element.
		/// </summary>
		/// <param name="element">Element to test.</param>
		/// <returns>The value true if a shape should be drawn</returns>
		protected override bool ShouldAddShapeForElement(ModelElement element)
		{
			// No element is filtered out here, so every element that reaches this check gets a
			// shape.
			return true;
		}
		
		/// <summary>
		/// Called by the Add handler for added child shapes.
		/// Connectors are connected to their source and target shapes; other shapes are handled by the base class.
		/// </summary>
		/// <param name="child">Added child shape.</param>
		/// <param name="createdDuringViewFixup">Value indicates if this shape is created during view fixup</param>
		protected override void OnChildConfiguring(ShapeElement child, bool createdDuringViewFixup)
		{
			// Connect a BinaryLinkShape to source and target shapes, if they exist
			BinaryLinkShape connector = child as BinaryLinkShape;
			// Either end shape may be null when its element has no shape on this diagram.
			if (connector != null) // Connector has been added
			{	
				// Find which shapes the incoming relationship connects
				NodeShape sourceShape, targetShape;
				this.GetSourceAndTargetForConnector(connector, out sourceShape, out targetShape);

				// Connect link shape to shapes representing source and target
				if (sourceShape != null && targetShape != null)
				{
					connector.Connect(sourceShape, targetShape);
				}
			}
			else
			{
				base.OnChildConfiguring(child, createdDuringViewFixup);
			}
		}

		/// <summary>
		/// Retrieves the NodeShape instances that are mapped to the source and target of the link
		/// represented by the specified BinaryLinkShape.
		/// </summary>
		/// <param name="connector">BinaryLinkShape to map from</param>
		/// <param name="sourceShape">NodeShape mapped to the source of the link, or null</param>
		/// <param name="targetShape">NodeShape mapped to the target of the link, or null</param>
		internal void GetSourceAndTargetForConnector(BinaryLinkShape connector, out NodeShape sourceShape, out NodeShape targetShape)
		{
			sourceShape = null;
			targetShape = null;

			if (sourceShape == null || targetShape == null)
			{
				// Get end shapes for the incoming connector
				NodeShape[] newEndShapes = this.GetEndShapesForConnector(connector);

				// End shapes are returned in the order of the domain roles.
				if (sourceShape == null)
				{
					sourceShape = newEndShapes[0];
				}
				if (targetShape == null)
				{
					targetShape = newEndShapes[1];
				}
			}
		}

		/// <summary>
		/// Always returns a two-element array of source then target. An entry stays null if the
		/// model element is not an ElementLink, if it links other than two elements, or if that end
		/// has no NodeShape on this diagram.
		/// </summary>
		private NodeShape[] GetEndShapesForConnector(BinaryLinkShape connector)
		{
			ReadOnlyCollection<ModelElement> linkedElements = null;
			// Get the relationship from the connector
			ElementLink relationship = connector.ModelElement as ElementLink;
			NodeShape sourceShape = null, targetShape = null;    // Shapes mapped to the relationship endpoints
			int endShapesCount;     // Number of elements linked by the relationship

			// Get the relationship's endpoints
			if (relationship != null)
			{
				linkedElements = relationship.LinkedElements;
				endShapesCount = linkedElements.Count;
				if (endShapesCount == 2)
				{
					Diagram diagram = this.Diagram;
					LinkedElementCollection<PresentationElement> presentation;
					// Find which shapes in the current diagram are mapped to the endpoints of the relationship
					presentation = PresentationViewsSubject.GetPresentation(linkedElements[0]);
					// Shapes on other diagrams are skipped. When an element has several shapes
					// here, the first one found is used.
					foreach (PresentationElement p in presentation)
					{
						NodeShape shape = p as NodeShape;
						if (shape != null && shape.Diagram == diagram)
						{
							sourceShape = shape;
							break;
						}
					}

					presentation = PresentationViewsSubject.GetPresentation(linkedElements[1]);
					foreach (PresentationElement p in presentation)
					{
						NodeShape shape = p as NodeShape;
						if (shape != null && shape.Diagram == diagram)
						{
							targetShape = shape;
							break;
						}
					}
				}
			}

			return new NodeShape[] { sourceShape, targetShape };
		}
		
		/// <summary>
		/// Create the child shape for a given model element.
		/// </summary>
		/// <param name="element">ModelElement to create shape for.</param>
		/// <returns>ShapeElement for the model element.</returns>
		protected override ShapeElement CreateChildShape(ModelElement element)
		{
			// The first matching type test wins, so a type deriving from a class tested earlier
			// gets that earlier shape. Node shapes start at their default size. Connectors get no
			// size here because their geometry follows their end shapes.
			if (element is PersistentObject)
			{
				PersistentObjectShape persistentObjectShape = new PersistentObjectShape(this.Partition);
				persistentObjectShape.Size =((PersistentObjectShape)persistentObjectShape).DefaultSize;
				return persistentObjectShape;
			}
			if (element is PersistentRootObject)
			{
				PersistentRootObjectShape persistentRootObjectShape = new PersistentRootObjectShape(this.Partition);
				if (persistentRootObjectShape != null)
				{
					persistentRootObjectShape.Size = ((PersistentRootObjectShape)persistentRootObjectShape).DefaultSize;
				}
				return persistentRootObjectShape;
			}
			if (element is Association)
			{
				AssociationConnector associationConnector = new AssociationConnector(base.Partition);
				return associationConnector;
			}
			if (element is Containment)
			{
				ContainmentConnector containmentConnector = new ContainmentConnector(this.Partition);
				return containmentConnector;
			}
			if (element is Comment)
			{
				CommentBoxShape commentBoxShape = new CommentBoxShape(this.Partition);
				if (commentBoxShape != null)
				{
					commentBoxShape.Size =((CommentBoxShape) commentBoxShape).DefaultSize;
				}
				return commentBoxShape;
			}
			if (element is CommentsReferencePersistentObjectBases)
			{
				CommentConnector commentConnector = new CommentConnector(this.Partition);
				return commentConnector;
			}
			if (element is Generalization)
			{
				GeneralizationConnector generalizationConnector = new GeneralizationConnector(this.Partition);
				return generalizationConnector;
			}
			return base.CreateChildShape(element);
		}
		#region Mouse action handling

		public override void OnViewMouseEnter(DiagramPointEventArgs pointArgs)
		{
			if (pointArgs == null) throw new ArgumentNullException("pointArgs");
			DiagramView activeView = this.ActiveDiagramView;
			if (activeView == null) return;
			MouseAction action = null;
			if (SelectedToolboxItemSupportsFilterString(activeView, dratenixToolboxHelper.AssociationFilterString))
				action = this.associationConnectAction ?? (this.associationConnectAction = Activated(new AssociationConnectAction(this)));
			else if (SelectedToolboxItemSupportsFilterString(activeView, dratenixToolboxHelper.ContainmentFilterString))
				action = this.containmentConnectAction ?? (this.containmentConnectAction = Activated(new ContainmentConnectAction(this)));
			else if (SelectedToolboxItemSupportsFilterString(activeView, dratenixToolboxHelper.GeneralizationFilterString))
				action = this.generalizationConnectAction ?? (this.generalizationConnectAction = Activated(new GeneralizationConnectAction(this)));
			else if (SelectedToolboxItemSupportsFilterString(activeView, dratenixToolboxHelper.CommentLinkFilterString))
				action = this.commentLinkConnectAction ?? (this.commentLinkConnectAction = Activated(new CommentLinkConnectAction(this)));
			if (pointArgs.DiagramClientView.ActiveMouseAction != action)
			{
				try
				{
					this.changingMouseAction = true;
					pointArgs.DiagramClientView.ActiveMouseAction = action;
				}
				finally
				{
					this.changingMouseAction = false;
				}
			}
		}

		private T Activated<T>(T action) where T : MouseAction
		{
			action.MouseActionDeactivated += this.OnConnectActionDeactivated;
			return action;
		}

		private void OnConnectActionDeactivated(object sender, DiagramEventArgs e)
		{
			this.OnMouseActionDeactivated();
		}
		protected virtual void OnMouseActionDeactivated()
		{
			DiagramView active = this.ActiveDiagramView;
			if (active != null)
			{
				IToolboxService toolbox = active.Toolbox;
				// Marks the selected toolbox item as used once a connect action ends, unless the
				// deactivation comes from switching mouse actions.
				if (toolbox != null && !this.changingMouseAction)
				{
					toolbox.SelectedToolboxItemUsed();
				}
			}
		}

		/// <summary>
		/// Determines whether the toolbox item selected in the given view supports the filter string.
		/// </summary>
		/// <param name="activeView">The active view</param>
		/// <param name="filter">Toolbox filter string</param>
		/// <returns>True if the selected toolbox item supports the filter string.</returns>
		protected virtual bool SelectedToolboxItemSupportsFilterString(DiagramView activeView, string filter)
		{
			// activeView must not be null; it is dereferenced directly.
			return activeView.SelectedToolboxItemSupportsFilterString(filter);
		}
		#endregion // Mouse action handling

		private AssociationConnectAction associationConnectAction;
		private ContainmentConnectAction containmentConnectAction;
		private GeneralizationConnectAction generalizationConnectAction;
		private CommentLinkConnectAction commentLinkConnectAction;
		private bool changingMouseAction;

		#endregion // Member delegates
		#region Domain-specific changes to this element's behavior

		/// <summary>
		/// Implements <see cref="Diagram.ShapeFields"/>.
		/// </summary>
		public override IList<ShapeField> ShapeFields
		{
			get
			{
				// Static cache, built once from the base field list and shared by all instances.
				if (shapeFields == null)
				{
					shapeFields = base.CreateShapeFields();
				}
				return shapeFields;
			}
		}

		/// <summary>
		/// Implements <see cref="Diagram.TargetToolboxItemFilterAttributes"/>.
		/// </summary>
		public override ICollection TargetToolboxItemFilterAttributes
		{
			get
			{
				return toolboxFilters;
			}
		}
		
		/// <summary>
		/// Implements <see cref="Diagram.ShouldAutoPlaceChildShapes"/>.
		/// </summary>
		public override bool ShouldAutoPlaceChildShapes
		{
			get
			{
				// New child shapes are placed automatically rather than at a fixed origin.
				return true;
			}
		}

		/// <summary>
		/// Implements <see cref="Diagram.Dispose(bool)"/>.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// The finally block makes sure base.Dispose runs even if disposing a connect action
			// throws.
			try
			{
				if (disposing)
				{
					// Each connect action is disposed and its field cleared, so a repeated Dispose
					// call skips it.
					if (this.associationConnectAction != null)
					{
						this.associationConnectAction.Dispose();
						this.associationConnectAction = null;
					}
					if (this.containmentConnectAction != null)
					{
						this.containmentConnectAction.Dispose();
						this.containmentConnectAction = null;
					}
					if (this.generalizationConnectAction != null)
					{
						this.generalizationConnectAction.Dispose();
						this.generalizationConnectAction = null;
					}
					if (this.commentLinkConnectAction != null)
					{
						this.commentLinkConnectAction.Dispose();
						this.commentLinkConnectAction = null;
					}
					// Store handlers hold references to this diagram. Removing them stops events
					// from reaching a disposed diagram.
					this.UnsubscribeCompartmentItemsEvents();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// Creates an IGestureExtensionController instance for this Diagram
		/// </summary>
		/// <returns>IGestureExtensionController for this Diagram</returns>
		protected override IGestureExtensionController CreateGestureExtensionController()
		{
			return new dratenixGestureExtensionController();
		}

		#endregion // Domain-specific changes to this element's behavior

		#region AssociationConnectorDecoratorMap Class
		internal static class AssociationConnectorDecoratorMap
		{
			//Associates each decorator with the appropriate ModelElement property, which should be synchronized with that decorator.
			/// <summary>
			/// Associates each decorator with the appropriate ModelElement property, which should be synchronized with that decorator.
			/// </summary>
			public static void OnDecoratorsInitialized(object sender, EventArgs e)
			{
				// Decorator names must match the decorators declared on the connector. All four
				// labels show role name and multiplicity properties of PersistentRelation.
				ShapeElement elementShape = (ShapeElement)sender;
				AssociatedPropertyInfo info = new AssociatedPropertyInfo(PersistentRelation.SourceRoleNameDomainPropertyId);
				ShapeElement.FindDecorator(elementShape.Decorators, @"SourceRoleNameDecorator").AssociateValueWith(elementShape.Store, info);
				info = new AssociatedPropertyInfo(PersistentRelation.SourceMultiplicityDomainPropertyId);
				ShapeElement.FindDecorator(elementShape.Decorators, @"SourceMultiplicityDecorator").AssociateValueWith(elementShape.Store, info);
				info = new AssociatedPropertyInfo(PersistentRelation.TargetMultiplicityDomainPropertyId);
				ShapeElement.FindDecorator(elementShape.Decorators, @"TargetMultiplicityDecorator").AssociateValueWith(elementShape.Store, info);
				info = new AssociatedPropertyInfo(PersistentRelation.TargetRoleNameDomainPropertyId);
				ShapeElement.FindDecorator(elementShape.Decorators, @"TargetRoleNameDecorator").AssociateValueWith(elementShape.Store, info);
			}
		}
		#endregion
		#region ContainmentConnectorDecoratorMap Class
		internal static class ContainmentConnectorDecoratorMap
		{
			//Associates each decorator with the appropriate ModelElement property, which should be synchronized with that decorator.
			/// <summary>
			/// Associates each decorator with the appropriate ModelElement property, which should be synchronized with that decorator.
			/// </summary>
			public static void OnDecoratorsInitialized(object sender, EventArgs e)
			{
				// Uses the same four PersistentRelation properties as the association connector,
				// so both connector kinds label their ends alike.
				ShapeElement elementShape = (ShapeElement)sender;
				AssociatedPropertyInfo info = new AssociatedPropertyInfo(PersistentRelation.SourceMultiplicityDomainPropertyId);
				ShapeElement.FindDecorator(elementShape.Decorators, @"SourceMultiplicityDecorator").AssociateValueWith(elementShape.Store, info);
				info = new AssociatedPropertyInfo(PersistentRelation.SourceRoleNameDomainPropertyId);
				ShapeElement.FindDecorator(elementShape.Decorators, @"SourceRoleNameDecorator").AssociateValueWith(elementShape.Store, info);
				info = new AssociatedPropertyInfo(PersistentRelation.TargetMultiplicityDomainPropertyId);
				ShapeElement.FindDecorator(elementShape.Decorators, @"TargetMultiplicityDecorator").AssociateValueWith(elementShape.Store, info);
				info = new AssociatedPropertyInfo(PersistentRelation.TargetRoleNameDomainPropertyId);
				ShapeElement.FindDecorator(elementShape.Decorators, @"TargetRoleNameDecorator").AssociateValueWith(elementShape.Store, info);
			}
		}
		#endregion

		#region PersistentObjectShapeDecoratorMap Class
		internal static class PersistentObjectShapeDecoratorMap
		{
			//Associates each decorator with the appropriate ModelElement property, which should be synchronized with that decorator.
			/// <summary>
			/// Associates each decorator with the appropriate ModelElement property, which should be synchronized with that decorator.
			/// </summary>
			public static void OnDecoratorsInitialized(object sender, EventArgs e)
			{
				ShapeElement elementShape = (ShapeElement)sender;
				// The shape's NameDecorator shows the element's Name and follows its changes.
				AssociatedPropertyInfo info = new AssociatedPropertyInfo(NamedElement.NameDomainPropertyId);
				ShapeElement.FindDecorator(elementShape.Decorators, @"NameDecorator").AssociateValueWith(elementShape.Store, info);
			}
		}
		#endregion
		#region PersistentRootObjectShapeDecoratorMap Class
		internal static class PersistentRootObjectShapeDecoratorMap
		{
			//Associates each decorator with the appropriate ModelElement property, which should be synchronized with that decorator.
			/// <summary>
			/// Associates each decorator with the appropriate ModelElement property, which should be synchronized with that decorator.
			/// </summary>
			public static void OnDecoratorsInitialized(object sender, EventArgs e)
			{
				ShapeElement elementShape = (ShapeElement)sender;
				AssociatedPropertyInfo info = new AssociatedPropertyInfo(NamedElement.NameDomainPropertyId);
				ShapeElement.FindDecorator(elementShape.Decorators, @"NameDecorator").AssociateValueWith(elementShape.Store, info);
			}
		}
		#endregion
		#region CommentBoxShapeDecoratorMap Class
		internal static class CommentBoxShapeDecoratorMap
		{
			//Associates each decorator with the appropriate ModelElement property, which should be synchronized with that decorator.
			/// <summary>
			/// Associates each decorator with the appropriate ModelElement property, which should be synchronized with that decorator.
			/// </summary>
			public static void OnDecoratorsInitialized(object sender, EventArgs e)
			{
				ShapeElement elementShape = (ShapeElement)sender;
				// The comment box shows the Comment's Text property through
				// CommentBoxTextDecorator.
				AssociatedPropertyInfo info = new AssociatedPropertyInfo(Comment.TextDomainPropertyId);
				ShapeElement.FindDecorator(elementShape.Decorators, @"CommentBoxTextDecorator").AssociateValueWith(elementShape.Store, info);
			}
		}
		#endregion
	}
}
