namespace dorbevo.Modelling.ActivityDiagram {
	using System;
	using System.Collections;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using Microsoft.VisualStudio.Modeling.Design;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.Collections.Generic;
	using Diagrams = global::Microsoft.VisualStudio.Modeling.Diagrams;
	/// <summary>
	/// Diagram holding the shapes that are used to view and modify an activity model.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("46ba291c-c271-4780-a134-a701d8726768")]
	[DescriptionResource("dorbevo.Modelling.ActivityDiagram.ActivityDiagram.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("dorbevo.Modelling.ActivityDiagram.ActivityDiagram.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwnerAttribute(typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel))]
	public class ActivityDiagram : global::Microsoft.VisualStudio.Modeling.Diagrams.Diagram {
		
		#region Constructor
		/// <summary>
		/// ActivityDiagram domain class constructor.
		/// </summary>
		public ActivityDiagram(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				this((global::Microsoft.VisualStudio.Modeling.Partition)(store != null ? store.DefaultPartitionForClass(DomainClassId) : null), propertyAssignments) {
		}

		/// <summary>
		/// ActivityDiagram domain class constructor. This constructor
		/// doesn't set any property, and is useful from within ModelElement derivations
		/// that need to chain to base class constructors.
		/// </summary>
		/// <param name="partition">Partition where instance should be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created, but before rules have fired for the element and domain model is set.</param>
		public ActivityDiagram(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(partition, propertyAssignments) {
		}

		/// <summary>
		/// Factory method for ActivityGestureExtensionController.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement.IGestureExtensionController CreateGestureExtensionController() {
			return new dorbevo.Modelling.ActivityDiagram.ExtensionEnablement.ActivityGestureExtensionController();
		}
		#endregion
		#region Customize Appearance
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;

		/// <summary>
		/// The StyleSet associated with instances of ActivityDiagram.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet {
			get {
				// The style set is created lazily and cached statically; all instances share and
				// must not alter it per diagram.
				if (classStyleSet == null) {
					classStyleSet = this.CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}

		/// <summary>
		/// Define toolbox item filters.
		/// </summary>
		private static global::System.ComponentModel.ToolboxItemFilterAttribute[] toolboxFilters = new global::System.ComponentModel.ToolboxItemFilterAttribute[] {
			new global::System.ComponentModel.ToolboxItemFilterAttribute("46ba291c-c271-4780-a134-a701d8726768", global::System.ComponentModel.ToolboxItemFilterType.Require)};

		public override global::System.Collections.ICollection TargetToolboxItemFilterAttributes {
			get { return toolboxFilters; }
		}

		/// <summary>
		/// Override to initialize fields and collections ShapeField instances.
		/// </summary>
		private static IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;

		public override IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields {
			get {
				// The field list is static and built on first access, so it is shared by every
				// ActivityDiagram and initialized only once per process.
				if (shapeFields == null) {
					shapeFields = this.CreateShapeFields();
				}
				return shapeFields;
			}
		}

		internal static class TaskShapeDecoratorMap {
			/// <summary>
			/// Decorator names must match those defined on the shape; FindDecorator's result is
			/// used without a null check here.
			/// </summary>
			public static void OnDecoratorsInitialized(object sender, EventArgs e) {
				ShapeElement shape = (ShapeElement)sender;
				Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo info = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(global::dorbevo.Modelling.ActivityDiagram.NamedElement.NameDomainPropertyId);
				Decorator forDec = ShapeElement.FindDecorator(shape.Decorators, "NameTextField");
				forDec.AssociateValueWith(shape.Store, info);

				info = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(global::dorbevo.Modelling.ActivityDiagram.Task.SortDomainPropertyId);
				// The sort decorator is shown only while Sort holds the SuperTask value; for any
				// other value it stays hidden.
				info.FilteringValues.Add("SuperTask");
				ShapeElement.FindDecorator(shape.Decorators, "PrimaryIcon").AssociateVisibilityWith(shape.Store, info);
			}
		}

		internal static class CommentBoxShapeDecoratorMap {
			public static void OnDecoratorsInitialized(object sender, EventArgs e) {
				ShapeElement shape = (ShapeElement)sender;
				// Comment boxes display the Description, not the Name, even though they use the
				// same decorator name as the other shapes.
				Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo info = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(global::dorbevo.Modelling.ActivityDiagram.NamedElement.DescriptionDomainPropertyId);
				Decorator forDec = ShapeElement.FindDecorator(shape.Decorators, "textField");
				forDec.AssociateValueWith(shape.Store, info);
			}
		}

		internal static class ActorSwimLaneDecoratorMap {
			public static void OnDecoratorsInitialized(object sender, EventArgs e) {
				ShapeElement shape = (ShapeElement)sender;
				Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo info = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(global::dorbevo.Modelling.ActivityDiagram.NamedElement.NameDomainPropertyId);
				Decorator forDec = ShapeElement.FindDecorator(shape.Decorators, ActorSwimLane.ActorLabelTextFieldPropertyName);
				forDec.AssociateValueWith(shape.Store, info);
			}
		}

		internal static class ObjectShapeDecoratorMap {
			public static void OnDecoratorsInitialized(object sender, EventArgs e) {
				ShapeElement shape = (ShapeElement)sender;
				Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo info = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(global::dorbevo.Modelling.ActivityDiagram.NamedElement.NameDomainPropertyId);
				Decorator forDec = ShapeElement.FindDecorator(shape.Decorators, "textField");
				forDec.AssociateValueWith(shape.Store, info);

				// The second text shows the object's State, so an ObjectShape carries two bound
				// labels, name first and state second.
				info = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(global::dorbevo.Modelling.ActivityDiagram.ObjectInState.StateDomainPropertyId);
				ShapeElement.FindDecorator(shape.Decorators, "textFieldKeywordBoundProperty").AssociateValueWith(shape.Store, info);
			}
		}

		internal static class FlowConnectorDecoratorMap {
			public static void OnDecoratorsInitialized(object sender, EventArgs e) {
				ShapeElement shape = (ShapeElement)sender;
				Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo info = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(global::dorbevo.Modelling.ActivityDiagram.Flow.GuardDomainPropertyId);
				Decorator forDec = ShapeElement.FindDecorator(shape.Decorators, "6OB4N1dT8");
				forDec.AssociateValueWith(shape.Store, info);
			}
		}

		protected override void InitializeShapeFields(IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields) {
			// The handlers are attached to static events of the shape classes, so they apply to
			// every instance of those shapes; this runs once per diagram type because the shape
			// fields list is cached in a static field.
			base.InitializeShapeFields(shapeFields);
			// Register presentation element decorator value mapping handlers.
			global::dorbevo.Modelling.ActivityDiagram.TaskShape.DecoratorsInitialized += global::dorbevo.Modelling.ActivityDiagram.ActivityDiagram.TaskShapeDecoratorMap.OnDecoratorsInitialized;
			global::dorbevo.Modelling.ActivityDiagram.CommentBoxShape.DecoratorsInitialized += global::dorbevo.Modelling.ActivityDiagram.ActivityDiagram.CommentBoxShapeDecoratorMap.OnDecoratorsInitialized;
			global::dorbevo.Modelling.ActivityDiagram.ActorSwimLane.DecoratorsInitialized += global::dorbevo.Modelling.ActivityDiagram.ActivityDiagram.ActorSwimLaneDecoratorMap.OnDecoratorsInitialized;
			global::dorbevo.Modelling.ActivityDiagram.ObjectShape.DecoratorsInitialized += global::dorbevo.Modelling.ActivityDiagram.ActivityDiagram.ObjectShapeDecoratorMap.OnDecoratorsInitialized;
			global::dorbevo.Modelling.ActivityDiagram.FlowConnector.DecoratorsInitialized += global::dorbevo.Modelling.ActivityDiagram.ActivityDiagram.FlowConnectorDecoratorMap.OnDecoratorsInitialized;
		}
		#endregion
		#region Subject behavior
		/// <summary>
		/// Gets a value indicating whether this diagram supports swimlanes.
		/// </summary>
		public override bool HasSwimlanes {
			get {
				return true;
			}
		}

		internal virtual void InitializeSwimlanes()
		{
		}

		/// <summary>
		/// Gets an enumeration of the domain classes from which swimlanes can be created.
		/// </summary>
		public sealed override IEnumerable<DomainClassInfo> CreatableSwimLaneSubjects
		{
			get
			{
				// Only Actor elements can become swimlanes; this sequence always yields exactly
				// one class.
				yield return this.Store.DomainDataDirectory.GetDomainClass(typeof(global::dorbevo.Modelling.ActivityDiagram.Actor));
			}
		}

		/// <summary>
		/// Check whether the specified element should add an associated shape when it is added
		/// to the ModelElements collection of its containing Diagram
		/// </summary>
		/// <param name="element">ModelElement to check</param>
		/// <returns>true to add an associated shape to this Diagram</returns>
		protected override bool ShouldAddShapeForElement(ModelElement element)
		{
			// Every element added to the diagram's ModelElements gets a shape; no filtering is
			// done here.
			return true;
		}

		/// <summary>
		/// Create a ShapeElement which will represent a ModelElement on a diagram
		/// </summary>
		/// <remarks>
		/// Diagrams generated element specific factories for all classes that
		/// either have display or are referenced by connectors
		/// </remarks>
		/// <param name="element">ModelElement which is added to this diagram</param>
		/// <returns>The newly created ShapeElement</returns>
		protected override ShapeElement CreateChildShape(ModelElement element) {
			// The order of these type tests matters if any of these classes derive from one
			// another, because the first match wins.
			if (element is global::dorbevo.Modelling.ActivityDiagram.Task) {
				TaskShape newShape = new TaskShape(this.Partition);
				newShape.Size = newShape.DefaultSize;
				return newShape;
			}
			else if (element is global::dorbevo.Modelling.ActivityDiagram.ObjectInState) {
				ObjectShape newShape = new ObjectShape(this.Partition);
				newShape.Size = newShape.DefaultSize;
				return newShape;
			}
			else if (element is global::dorbevo.Modelling.ActivityDiagram.MergeBranch) {
				MergeBranchShape newShape = new MergeBranchShape(this.Partition);
				newShape.Size = newShape.DefaultSize;
				return newShape;
			}
			else if (element is global::dorbevo.Modelling.ActivityDiagram.EndPoint) {
				EndShape newShape = new EndShape(this.Partition);
				newShape.Size = newShape.DefaultSize;
				return newShape;
			}
			else if (element is global::dorbevo.Modelling.ActivityDiagram.StartPoint) {
				StartShape newShape = new StartShape(this.Partition);
				newShape.Size = newShape.DefaultSize;
				return newShape;
			}
			else if (element is global::dorbevo.Modelling.ActivityDiagram.Synchronization) {
				SyncBarShape newShape = new SyncBarShape(this.Partition);
				newShape.Size = newShape.DefaultSize;
				return newShape;
			}
			else if (element is global::dorbevo.Modelling.ActivityDiagram.Comment) {
				CommentBoxShape newShape = new CommentBoxShape(this.Partition);
				newShape.Size = newShape.DefaultSize;
				return newShape;
			}
			else if (element is global::dorbevo.Modelling.ActivityDiagram.Actor) {
				ActorSwimLane newShape = new ActorSwimLane(this.Partition);
				newShape.Size = newShape.DefaultSize;
				return newShape;
			}
			else if (element is global::dorbevo.Modelling.ActivityDiagram.Flow) {
				// Connectors get no explicit size; their geometry comes from the shapes they
				// connect in OnChildConfiguring.
				return new global::dorbevo.Modelling.ActivityDiagram.FlowConnector(this.Partition);
			}
			else if (element is global::dorbevo.Modelling.ActivityDiagram.ObjectFlow) {
				return new global::dorbevo.Modelling.ActivityDiagram.ObjectFlowConnector(this.Partition);
			}
			else if (element is global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects) {
				return new global::dorbevo.Modelling.ActivityDiagram.CommentConnector(this.Partition);
			}
			else {
				// Element types not listed fall back to the base factory.
				return base.CreateChildShape(element);
			}
		}
		/// <summary>
		/// Called when a new child shape is added to this diagram.  Ensures that
		/// link connections are made to the appropriate node shapes.
		/// </summary>
		/// <param name="child">New child shape.</param>
		/// <param name="createdDuringViewFixup">Flag indicating if new element
		/// was created during diagram fixup. Certain operations will not work
		/// while fixup is in progress.</param>
		protected override void OnChildConfiguring(ShapeElement child, bool createdDuringViewFixup)
		{
			// Connect connector shapes to connected node shapes
			{
				// Connector shapes are connected to their end shapes and return early, so the base
				// class configuration is skipped for them; node shapes fall through to the base
				// call.
				BinaryLinkShape connectorShape = child as BinaryLinkShape;
				if (connectorShape != null)
				{
					Diagrams.NodeShape fromShape;
					Diagrams.NodeShape toShape;
					GetSourceAndTargetForConnector(connectorShape, out fromShape, out toShape);
					connectorShape.Connect(fromShape, toShape);
					return;
				}
			}

			// Call the base class version last because it propagates this call
			// to child shapes, which will need the right stuff set in from
			// their parent shaps (i.e. connectors find their linked connected
			// shapes).
			base.OnChildConfiguring(child, createdDuringViewFixup);
		}

		/// <summary>
		/// Given a binary link shape, get its ends.
		/// </summary>
		/// <param name="connector">link shape to check</param>
		/// <param name="sourceShape">Output parameter receiving source of this connection</param>
		/// <param name="targetShape">Output parameter receiving target of this connection</param>
		internal void GetSourceAndTargetForConnector(BinaryLinkShape connector, out Diagrams.NodeShape sourceShape , out Diagrams.NodeShape targetShape)
		{
			sourceShape = null;
			targetShape = null;
			Diagrams.NodeShape[] endShapes = GetEndShapesForConnector(connector);
			if (sourceShape == null)
			{
				sourceShape = endShapes[0];
			}
			if (targetShape == null)
			{
				targetShape = endShapes[1];
			}
		}

		/// <summary>
		/// Find the shapes that correspond to the ends of a link shape
		/// </summary>
		private NodeShape[] GetEndShapesForConnector(BinaryLinkShape connector)
		{
			ElementLink elementLink = connector.ModelElement as ElementLink;
			Diagrams.NodeShape sourceShape = null;
			Diagrams.NodeShape targetShape = null;
			if (elementLink != null)
			{
				ReadOnlyCollection<ModelElement> ends = elementLink.LinkedElements;
				// Only binary links are handled; with any other count both ends stay null and the
				// caller connects the link to nothing.
				if (ends.Count == 2)
				{
					// Ends are matched to this diagram only, so a model element shown on several
					// diagrams yields the first node shape found on this one, not one from another
					// diagram.
					Diagrams.Diagram d = this.Diagram;
					ReadOnlyLinkedElementCollection<PresentationElement> pels = PresentationViewsSubject.GetPresentation(ends[0]);
					// Connecting from
					foreach (PresentationElement el in pels)
					{
						Diagrams.NodeShape ns = el as Diagrams.NodeShape;
						if (ns != null && ns.Diagram == d)
						{
							sourceShape = ns;
							break;
						}
					}

					// Connecting to
					pels = PresentationViewsSubject.GetPresentation(ends[1]);
					foreach (PresentationElement el in pels)
					{
						Diagrams.NodeShape ns = el as Diagrams.NodeShape;
						if (ns != null && ns.Diagram == d)
						{
							targetShape = ns;
							break;
						}
					}
				}
			}
			// Index 0 is always the source (first linked element) and index 1 the target;
			// GetSourceAndTargetForConnector relies on this order.
			return (new Diagrams.NodeShape[] { sourceShape, targetShape });
		}
		#endregion
		#region Editing

		#region MouseAction-switching markup
		protected virtual bool SelectedToolboxItemSupportsFilterString(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramView activeView, string filter)
		{
		    return activeView.SelectedToolboxItemSupportsFilterString(filter);
		}

		/// <summary>
		/// Called when the mouse cursor enters the diagram. Changes the mouse action according to the selected toolbox item, if relevant.
		/// </summary>
		/// <param name="pointArgs">Information about the event.</param>
		public override void OnViewMouseEnter(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPointEventArgs pointArgs)
		{
			// A null argument is rejected before any view state is touched.
			if (pointArgs == null)
			{
				throw new global::System.ArgumentNullException("pointArgs");
			}
			DiagramView activeView = this.ActiveDiagramView;
			if (activeView != null)
			{
				MouseAction action;
				// These filter strings must match the ones on the toolbox items for the connector
				// tools, or the tool will not switch to the connect action.
				if (SelectedToolboxItemSupportsFilterString(activeView, "dorbevo.Modelling.ActivityDiagram.FlowConnector_868efab3-6776-49ab-8769-d0fea117399d"))
				{
					// Each connect action is created once per diagram and reused, and the
					// deactivation handler is attached only at creation so it is never subscribed
					// twice.
					if (flowConnectAction == null)
					{
						flowConnectAction = new global::dorbevo.Modelling.ActivityDiagram.FlowConnectAction(this);
						flowConnectAction.MouseActionDeactivated += OnConnectActionDeactivated;
					}
					action = flowConnectAction;
				}
				else if (SelectedToolboxItemSupportsFilterString(activeView, "dorbevo.Modelling.ActivityDiagram.CommentConnector_d9dd88bb-20a7-4b83-8eb1-4e64ef3b2ef2"))
				{
					if (commentSubjectsConnectAction == null)
					{
						commentSubjectsConnectAction = new global::dorbevo.Modelling.ActivityDiagram.CommentSubjectsConnectAction(this);
						commentSubjectsConnectAction.MouseActionDeactivated += OnConnectActionDeactivated;
					}
					action = commentSubjectsConnectAction;
				}
				else
				{
					// A null action is assigned when neither connector tool is selected, so moving
					// into the diagram with another item drops any connect action left active.
					action = null;
				}
				// Assigning only when the action differs avoids a needless deactivate and
				// reactivate of the same action, which would otherwise clear the toolbox
				// selection.
				if (pointArgs.DiagramClientView.ActiveMouseAction != action)
				{
					// Switch to 'action' and prevent it being immedaitely switched off again.
					try
					{
						// The flag is raised while the active mouse action is replaced, because
						// the outgoing action fires MouseActionDeactivated and
						// OnMouseActionDeactivated must then leave the toolbox selection alone;
						// the finally block clears it even if the assignment throws.
						this.changingMouseAction = true;
						pointArgs.DiagramClientView.ActiveMouseAction = action;
					}
					finally
					{
						this.changingMouseAction = false;
					}
				}
			}
		}

		private bool changingMouseAction;
		private FlowConnectAction flowConnectAction;
		private CommentSubjectsConnectAction commentSubjectsConnectAction;

		private void OnConnectActionDeactivated(object sender, DiagramEventArgs e)
		{
			this.OnMouseActionDeactivated();
		}

		/// <summary>
		/// Called when a mouse action is deactivated. Unselects the toolbox item if relevant.
		/// </summary>
		protected virtual void OnMouseActionDeactivated()
		{
			DiagramView activeView = this.ActiveDiagramView;
			if (activeView != null)
			{
				global::System.Drawing.Design.IToolboxService toolbox = activeView.Toolbox;
				if (toolbox != null)
				{
					// The check for this.changingMouseAction is to cope with the case of starting a connection drag with no toolbox item selected. If we don't make this check,
					// an existing item from the toolbox would get deselected and the connection wouldn't work.
					if (this.changingMouseAction)
					{
						return;
					}
					toolbox.SelectedToolboxItemUsed();
				}
			}
		}
		#endregion MouseAction-switching markup
		#endregion Editing
		#region Dispose
		/// <summary>
		/// Sets any private fields referencing other objects on this ModelElement to null.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					if (this.flowConnectAction != null)
					{
						this.flowConnectAction.Dispose();
						this.flowConnectAction = null;
					}

					if (this.commentSubjectsConnectAction != null)
					{
						this.commentSubjectsConnectAction.Dispose();
						this.commentSubjectsConnectAction = null;
					}
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		#endregion

		static ActivityDiagram() {
			// This value must equal the DomainObjectId on the class and the toolbox filter string
			// above.
			DomainClassId = new global::System.Guid(
				0x46ba291c, 0xc271, 0x4780, 0xa1, 0x34, 0xa7, 0x01, 0xd8, 0x72, 0x67, 0x68
			);
		}

		/// <summary>
		/// Gets the domain id for domain class ActivityDiagram.
		/// </summary>
		public static readonly global::System.Guid DomainClassId;
	}
}
