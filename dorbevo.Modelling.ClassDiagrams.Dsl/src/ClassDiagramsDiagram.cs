using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.ClassDiagrams
{
	/// <summary>
	/// The class diagram: its shapes and connectors show the elements and links of a ModelRoot.
	/// </summary>
	[DomainObjectId("be7b838a-206d-4a72-93b0-bc50331bda24")]
	[DomainModelOwner(typeof(ClassDiagramsDomainModel))]
	[CLSCompliant(true)]
	public class ClassDiagramsDiagram : Diagram
	{
		public static readonly new Guid DomainClassId = new Guid("be7b838a-206d-4a72-93b0-bc50331bda24");

		/// <summary>
		/// A null store yields a null partition here instead of a NullReferenceException. The other
		/// constructor receives it.
		/// </summary>
		public ClassDiagramsDiagram(Store store, params PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, propertyAssignments)
		{
		}

		public ClassDiagramsDiagram(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		public override bool ShouldAutoPlaceChildShapes
		{
			get { return true; }
		}

		protected override ShapeElement CreateChildShape(ModelElement element)
		{
			NodeShape node = null;
			// Node elements get their shape's DefaultSize, for example 1.25 by 0.75 for a comment
			// box.
			if (element is ModelClass) node = new ClassShape(Partition);
			else if (element is ModelInterface) node = new InterfaceShape(Partition);
			else if (element is MultipleAssociation) node = new MultipleAssociationShape(Partition);
			else if (element is Comment) node = new CommentBoxShape(Partition);
			if (node != null)
			{
				node.Size = node.DefaultSize;
				return node;
			}
			// Link elements get connectors with no size set. Anything not matched goes to the base
			// class.
			if (element is Association) return new AssociationConnector(Partition);
			if (element is MultipleAssociationRole) return new MultipleAssociationRoleConnector(Partition);
			if (element is AssociationClassRelationship) return new AssociationClassConnector(Partition);
			if (element is Generalization) return new GeneralizationConnector(Partition);
			if (element is Implementation) return new ImplementationConnector(Partition);
			if (element is CommentsReferenceTypes) return new CommentConnector(Partition);
			return base.CreateChildShape(element);
		}

		/// <summary>
		/// Connectors are joined here and do not reach the base class. Every other child does.
		/// </summary>
		protected override void OnChildConfiguring(ShapeElement child, bool createdDuringViewFixup)
		{
			BinaryLinkShape connector = child as BinaryLinkShape;
			if (connector == null)
			{
				base.OnChildConfiguring(child, createdDuringViewFixup);
				return;
			}
			NodeShape source, target;
			// Either shape may be null when the link is not binary or an end has no shape on this
			// diagram.
			GetSourceAndTargetForConnector(connector, out source, out target);
			connector.Connect(source, target);
		}

		/// <summary>
		/// Finds the shapes on this diagram of the two elements the connector's link joins.
		/// </summary>
		internal void GetSourceAndTargetForConnector(BinaryLinkShape connector, out NodeShape sourceShape, out NodeShape targetShape)
		{
			sourceShape = targetShape = null;
			ElementLink link = connector.ModelElement as ElementLink;
			// Only links with exactly two ends count. End 0 is taken as the source and end 1 as
			// the target.
			if (link == null || link.LinkedElements.Count != 2)
				return;
			sourceShape = ShapeOnThisDiagram(link.LinkedElements[0]);
			targetShape = ShapeOnThisDiagram(link.LinkedElements[1]);
		}

		private NodeShape ShapeOnThisDiagram(ModelElement element)
		{
			foreach (PresentationElement presentation in PresentationViewsSubject.GetPresentation(element))
			{
				NodeShape shape = presentation as NodeShape;
				// An element may be shown on several diagrams. The first of its shapes on this
				// diagram is used.
				if (shape != null && shape.Diagram == this)
					return shape;
			}
			return null;
		}

		#region Activation management for ConnectActions
		/// <summary>
		/// True only while OnViewMouseEnter swaps the active action. A deactivation caused by that
		/// swap then does not count as the tool being used.
		/// </summary>
		private bool changingMouseAction;
		/// <summary>
		/// One action per filter string, created on first use and reused until Dispose.
		/// </summary>
		private readonly Dictionary<string, ClassDiagramsConnectAction> connectActions = new Dictionary<string, ClassDiagramsConnectAction>();

		/// <summary>
		/// With a connection tool selected in the toolbox, the mouse entering the diagram makes its connect action active.
		/// </summary>
		public override void OnViewMouseEnter(DiagramPointEventArgs pointArgs)
		{
			if (pointArgs == null) throw new ArgumentNullException("pointArgs");
			DiagramView activeView = this.ActiveDiagramView;
			if (activeView == null) return;
			// Stays null when no connection tool is selected, so the active action is cleared.
			MouseAction action = null;
			// The first matching filter wins, which matters only for a tool that supports several
			// of these strings.
			if (activeView.SelectedToolboxItemSupportsFilterString(ClassDiagramsToolboxHelper.AssociationFilterString))
				action = ConnectAction(ClassDiagramsToolboxHelper.AssociationFilterString, ConnectAssociation.CanAcceptSourceAndTarget, ConnectAssociation.Connect);
			else if (activeView.SelectedToolboxItemSupportsFilterString(ClassDiagramsToolboxHelper.GeneralizationFilterString))
				action = ConnectAction(ClassDiagramsToolboxHelper.GeneralizationFilterString, ConnectGeneralization.CanAcceptSourceAndTarget, ConnectGeneralization.Connect);
			else if (activeView.SelectedToolboxItemSupportsFilterString(ClassDiagramsToolboxHelper.AssociationClassRelationshipFilterString))
				action = ConnectAction(ClassDiagramsToolboxHelper.AssociationClassRelationshipFilterString, ConnectAssociationClassRelationship.CanAcceptSourceAndTarget, ConnectAssociationClassRelationship.Connect);
			else if (activeView.SelectedToolboxItemSupportsFilterString(ClassDiagramsToolboxHelper.CommentsReferenceTypesFilterString))
				action = ConnectAction(ClassDiagramsToolboxHelper.CommentsReferenceTypesFilterString, ConnectCommentsReferenceTypes.CanAcceptSourceAndTarget, ConnectCommentsReferenceTypes.Connect);
			// Assigned only on a change, so re-entering with the same tool keeps the running
			// action.
			if (pointArgs.DiagramClientView.ActiveMouseAction != action)
			{
				// The finally block resets the flag even if the setter throws.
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

		private ClassDiagramsConnectAction ConnectAction(string filter, Func<ModelElement, ModelElement, bool> canConnect, Func<ModelElement, ModelElement, ElementLink> connect)
		{
			ClassDiagramsConnectAction action;
			if (!connectActions.TryGetValue(filter, out action))
			{
				connectActions[filter] = action = new ClassDiagramsConnectAction(this, canConnect, connect);
				// The handler is subscribed once, when the action is created. Reused actions keep
				// it.
				action.MouseActionDeactivated += this.OnConnectActionDeactivated;
			}
			return action;
		}

		private void OnConnectActionDeactivated(object sender, DiagramEventArgs e)
		{
			DiagramView view = this.ActiveDiagramView;
			// The toolbox is told the item was used only when an action ends on its own, not when
			// OnViewMouseEnter replaces it.
			if (view != null && view.Toolbox != null && !this.changingMouseAction)
				view.Toolbox.SelectedToolboxItemUsed();
		}

		protected override void Dispose(bool disposing)
		{
			// The actions are disposed only when disposing, but the dictionary is cleared in both
			// cases.
			if (disposing)
				foreach (ClassDiagramsConnectAction action in connectActions.Values)
					action.Dispose();
			connectActions.Clear();
			base.Dispose(disposing);
		}
		#endregion
	}

	/// <summary>
	/// The connect action of a connection tool: its connection type asks the tool's connection builder whether the
	/// shapes' elements may be joined and has it create the link.
	/// </summary>
	internal class ClassDiagramsConnectAction : ConnectAction
	{
		private readonly ConnectionType[] connectionTypes;

		public ClassDiagramsConnectAction(Diagram diagram, Func<ModelElement, ModelElement, bool> canConnect, Func<ModelElement, ModelElement, ElementLink> connect)
			: base(diagram, true)
		{
			// The same single connection type is offered for every pair of shapes.
			connectionTypes = new ConnectionType[] { new BuilderConnectionType(canConnect, connect) };
		}

		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			return connectionTypes;
		}

		private sealed class BuilderConnectionType : ConnectionType
		{
			private readonly Func<ModelElement, ModelElement, bool> canConnect;
			private readonly Func<ModelElement, ModelElement, ElementLink> connect;

			public BuilderConnectionType(Func<ModelElement, ModelElement, bool> canConnect, Func<ModelElement, ModelElement, ElementLink> connect)
			{
				this.canConnect = canConnect;
				this.connect = connect;
			}

			private static ModelElement Element(ShapeElement shape)
			{
				// A compartment stands for its parent shape. A shape with no model element is
				// passed as itself.
				if (shape is Compartment) shape = shape.ParentShape;
				return shape == null ? null : shape.ModelElement ?? shape;
			}

			public override bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning)
			{
				// A null source is refused before the delegate runs. A null target is passed on to
				// canConnect.
				return sourceShapeElement != null && canConnect(Element(sourceShapeElement), Element(targetShapeElement));
			}

			public override void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs)
			{
				connect(Element(sourceShapeElement), Element(targetShapeElement));
			}
		}
	}

	[DomainObjectId("ab90853b-e4ab-4180-aac5-9152d6d0c90a")]
	[DomainModelOwner(typeof(ClassDiagramsDomainModel))]
	[CLSCompliant(true)]
	public class CommentBoxShape : NodeShape
	{
		public static readonly new Guid DomainClassId = new Guid("ab90853b-e4ab-4180-aac5-9152d6d0c90a");

		public CommentBoxShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		public override SizeD DefaultSize
		{
			get { return new SizeD(1.25, 0.75); }
		}
	}

	[DomainObjectId("6ff9de03-f47a-4024-a859-32fedac3da78")]
	[DomainModelOwner(typeof(ClassDiagramsDomainModel))]
	[CLSCompliant(true)]
	public class MultipleAssociationShape : NodeShape
	{
		public static readonly new Guid DomainClassId = new Guid("6ff9de03-f47a-4024-a859-32fedac3da78");

		public MultipleAssociationShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		public override SizeD DefaultSize
		{
			get { return new SizeD(0.5, 0.5); }
		}
	}

	[DomainObjectId("3b2a0946-9725-4f4a-809a-ad51984ebe76")]
	[DomainModelOwner(typeof(ClassDiagramsDomainModel))]
	[CLSCompliant(true)]
	public class CommentConnector : BinaryLinkShape
	{
		public static readonly new Guid DomainClassId = new Guid("3b2a0946-9725-4f4a-809a-ad51984ebe76");

		public CommentConnector(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
	}

	[DomainObjectId("e63ab73f-3169-40bc-9665-b6a53daad117")]
	[DomainModelOwner(typeof(ClassDiagramsDomainModel))]
	[CLSCompliant(true)]
	public class AssociationClassConnector : BinaryLinkShape
	{
		public static readonly new Guid DomainClassId = new Guid("e63ab73f-3169-40bc-9665-b6a53daad117");

		public AssociationClassConnector(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
	}

	/// <summary>
	/// Connector of a role of a multiple association; its decorators show the role's multiplicity and name.
	/// </summary>
	[DomainObjectId("bd581f0b-0276-49de-8d1f-a49ac641ddd9")]
	[DomainModelOwner(typeof(ClassDiagramsDomainModel))]
	[CLSCompliant(true)]
	public class MultipleAssociationRoleConnector : BinaryLinkShape
	{
		public static readonly new Guid DomainClassId = new Guid("bd581f0b-0276-49de-8d1f-a49ac641ddd9");
		/// <summary>
		/// Static, so all connectors of this class share one decorator list, built on the first
		/// read of Decorators.
		/// </summary>
		private static IList<Decorator> decorators;

		public MultipleAssociationRoleConnector(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		public override IList<Decorator> Decorators
		{
			get { return decorators ?? (decorators = CreateDecorators()); }
		}

		protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			// The base decorators come first. Multiplicity is shown above the target end and the
			// role name below it.
			base.InitializeDecorators(shapeFields, decorators);
			decorators.Add(new ConnectorDecorator(new TextField("TargetMultiplicityDecorator"), ConnectorDecoratorPosition.TargetTop, PointD.Empty));
			decorators.Add(new ConnectorDecorator(new TextField("TargetRoleNameDecorator"), ConnectorDecoratorPosition.TargetBottom, PointD.Empty));
		}

		public static Decorator FindMultipleAssociationRoleConnectorDecorator(string decoratorName)
		{
			// Returns null until some connector has read Decorators.
			return decorators == null ? null : ShapeElement.FindDecorator(decorators, decoratorName);
		}
	}
}
