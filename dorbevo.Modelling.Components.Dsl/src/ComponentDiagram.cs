using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// The diagram of the component model: creates the shapes and connectors of the model's elements and activates
	/// the connect action of the connection tool selected in the toolbox.
	/// </summary>
	[DisplayNameResource("dorbevo.Modelling.Components.ComponentDiagram.DisplayName", typeof(ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.Components.ComponentDiagram.Description", typeof(ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(ComponentsDesignerDomainModel))]
	[DomainObjectId("71399e40-bd9c-4e8d-a015-0492c5aec3c0")]
	[CLSCompliant(true)]
	public class ComponentDiagram : Diagram
	{
		/// <summary>
		/// Must stay equal to the DomainObjectId attribute's id; "new" hides Diagram's id.
		/// </summary>
		public static readonly new Guid DomainClassId = new Guid(0x71399e40, 0xbd9c, 0x4e8d, 0xa0, 0x15, 0x04, 0x92, 0xc5, 0xae, 0xc3, 0xc0);

		/// <summary>
		/// With Require, the toolbox offers only items that carry the designer's filter string.
		/// </summary>
		private static readonly System.ComponentModel.ToolboxItemFilterAttribute[] toolboxFilters = { new System.ComponentModel.ToolboxItemFilterAttribute(ComponentsDesignerToolboxHelper.ToolboxFilterString, System.ComponentModel.ToolboxItemFilterType.Require) };
		private ConnectionConnectAction connectionConnectAction;
		private GeneralizationConnectAction generalizationConnectAction;
		private CommentConnectorConnectAction commentConnectorConnectAction;
		private bool changingMouseAction;

		public ComponentDiagram(Store store, params PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, propertyAssignments)
		{
		}

		public ComponentDiagram(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		public override System.Collections.ICollection TargetToolboxItemFilterAttributes { get { return toolboxFilters; } }

		/// <summary>
		/// Child shapes created without a position are placed automatically.
		/// </summary>
		public override bool ShouldAutoPlaceChildShapes { get { return true; } }

		protected override ShapeElement CreateChildShape(ModelElement element)
		{
			NodeShape shape = null;
			// The first matching test wins. Node shapes get their default size below, while
			// connectors return at once because their geometry comes from Connect in
			// OnChildConfiguring.
			if (element is Component) shape = new ComponentShape(Partition);
			else if (element is InPort) shape = new InPortShape(Partition);
			else if (element is OutPort) shape = new OutPortShape(Partition);
			else if (element is Comment) shape = new CommentBoxShape(Partition);
			else if (element is Connection) return new AssociationLink(Partition);
			else if (element is Generalization) return new GeneralizationLink(Partition);
			else if (element is CommentReferencesSubjects) return new CommentLink(Partition);
			// Elements of other types fall back to the base, and their shape is not resized.
			if (shape == null) return base.CreateChildShape(element);
			shape.Size = shape.DefaultSize;
			return shape;
		}

		protected override void OnChildConfiguring(ShapeElement child, bool createdDuringViewFixup)
		{
			BinaryLinkShape connector = child as BinaryLinkShape;
			// Node shapes are configured by the base; connectors are joined here to the shapes of
			// their link's two ends.
			if (connector == null)
			{
				base.OnChildConfiguring(child, createdDuringViewFixup);
				return;
			}
			NodeShape source, target;
			// A missing end is passed to Connect as null.
			GetSourceAndTargetForConnector(connector, out source, out target);
			connector.Connect(source, target);
		}

		/// <summary>
		/// The shapes on this diagram of the two elements the connector's link joins (null where an element has none).
		/// </summary>
		internal void GetSourceAndTargetForConnector(BinaryLinkShape connector, out NodeShape sourceShape, out NodeShape targetShape)
		{
			sourceShape = targetShape = null;
			ElementLink link = connector.ModelElement as ElementLink;
			// Only links joining exactly two elements are handled; any other link leaves both ends
			// null.
			if (link == null || link.LinkedElements.Count != 2) return;
			// Element 0 of the link is the source and element 1 the target.
			sourceShape = ShapeOnThisDiagram(link.LinkedElements[0]);
			targetShape = ShapeOnThisDiagram(link.LinkedElements[1]);
		}

		private NodeShape ShapeOnThisDiagram(ModelElement element)
		{
			foreach (PresentationElement presentation in PresentationViewsSubject.GetPresentation(element))
			{
				NodeShape shape = presentation as NodeShape;
				// An element can be shown on several diagrams, and only a shape owned by this one
				// counts.
				if (shape != null && shape.Diagram == this) return shape;
			}
			return null;
		}

		#region Activation management for ConnectActions
		protected virtual bool SelectedToolboxItemSupportsFilterString(DiagramView activeView, string filter)
		{
			return activeView.SelectedToolboxItemSupportsFilterString(filter);
		}

		/// <summary>
		/// Activates the connect action of the connection tool selected in the toolbox when the mouse enters the diagram.
		/// </summary>
		public override void OnViewMouseEnter(DiagramPointEventArgs pointArgs)
		{
			if (pointArgs == null) throw new ArgumentNullException("pointArgs");
			DiagramView activeView = ActiveDiagramView;
			if (activeView == null) return;
			MouseAction action = null;
			// The filters are tested in this order. Each connect action is created on first use
			// and then reused, so its handler is subscribed only once. If no filter matches,
			// action stays null and the active mouse action is cleared.
			if (SelectedToolboxItemSupportsFilterString(activeView, ComponentsDesignerToolboxHelper.ConnectionFilterString))
				action = connectionConnectAction ?? (connectionConnectAction = Activated(new ConnectionConnectAction(this)));
			else if (SelectedToolboxItemSupportsFilterString(activeView, ComponentsDesignerToolboxHelper.GeneralizationFilterString))
				action = generalizationConnectAction ?? (generalizationConnectAction = Activated(new GeneralizationConnectAction(this)));
			else if (SelectedToolboxItemSupportsFilterString(activeView, ComponentsDesignerToolboxHelper.CommentConnectorFilterString))
				action = commentConnectorConnectAction ?? (commentConnectorConnectAction = Activated(new CommentConnectorConnectAction(this)));
			// The flag stops the outgoing connect action's deactivation from reporting the tool as
			// used; finally resets it even if the setter throws.
			if (pointArgs.DiagramClientView.ActiveMouseAction != action)
			{
				try
				{
					changingMouseAction = true;
					pointArgs.DiagramClientView.ActiveMouseAction = action;
				}
				finally
				{
					changingMouseAction = false;
				}
			}
		}

		private T Activated<T>(T action) where T : MouseAction
		{
			action.MouseActionDeactivated += OnConnectActionDeactivated;
			return action;
		}

		/// <summary>
		/// A connect action that ends tells the toolbox its tool was used, unless another action is being activated.
		/// </summary>
		private void OnConnectActionDeactivated(object sender, DiagramEventArgs e)
		{
			// A deactivation outside a swap means a connection gesture ended.
			if (!changingMouseAction && ActiveDiagramView != null && ActiveDiagramView.Toolbox != null)
				ActiveDiagramView.Toolbox.SelectedToolboxItemUsed();
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				// The actions are disposed only on an explicit Dispose. The fields are cleared so
				// that a later mouse-enter would create fresh ones. base.Dispose runs even if an
				// action's Dispose throws.
				if (disposing)
				{
					if (connectionConnectAction != null) connectionConnectAction.Dispose();
					if (generalizationConnectAction != null) generalizationConnectAction.Dispose();
					if (commentConnectorConnectAction != null) commentConnectorConnectAction.Dispose();
					connectionConnectAction = null;
					generalizationConnectAction = null;
					commentConnectorConnectAction = null;
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		#endregion
	}
}
