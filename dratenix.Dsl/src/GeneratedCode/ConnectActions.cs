/*
 * Connects shapes on the diagram through four connect actions, one per link kind, each returning
 * the same single connection type whatever shapes are under the pointer. That connection type
 * wraps three static delegates from a Connect class. It maps each shape to the model element it
 * shows, uses the source-only test when no target is given and the source-and-target test
 * otherwise. To create the link, it calls the connect delegate.
 */
using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dratenix.Dsl
{
	/// <summary>
	/// Connection type of a connection tool: it asks the tool's connection builder whether the shapes' elements can be
	/// connected and connects them.
	/// </summary>
	internal sealed class dratenixConnectionType : ConnectionType
	{
		/// <summary>
		/// These are held for the object's lifetime and called directly by the two overrides below.
		/// </summary>
		private readonly Func<ModelElement, bool> canAcceptSource;
		private readonly Func<ModelElement, ModelElement, bool> canAcceptSourceAndTarget;
		private readonly Func<ModelElement, ModelElement, ElementLink> connect;

		internal dratenixConnectionType(Func<ModelElement, bool> canAcceptSource, Func<ModelElement, ModelElement, bool> canAcceptSourceAndTarget, Func<ModelElement, ModelElement, ElementLink> connect)
		{
			this.canAcceptSource = canAcceptSource;
			this.canAcceptSourceAndTarget = canAcceptSourceAndTarget;
			this.connect = connect;
		}

		private static ShapeElement RemovePassThroughShapes(ShapeElement shape)
		{
			// A compartment stands in for its parent, one level only, so a drop on a compartment
			// counts as a drop on the shape holding it.
			return shape is Compartment ? shape.ParentShape : shape;
		}

		private static ModelElement Element(ShapeElement shape)
		{
			shape = RemovePassThroughShapes(shape);
			// A shape with no model element is passed as itself, so the delegates may receive a
			// shape rather than a domain element.
			return shape.ModelElement ?? shape;
		}

		public override bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning)
		{
			if (sourceShapeElement == null) throw new ArgumentNullException("sourceShapeElement");
			// The base check runs first; when it fails, neither delegate is called and any warning
			// it set is kept.
			if (!base.CanCreateConnection(sourceShapeElement, targetShapeElement, ref connectionWarning))
				return false;
			// Example: a null target calls canAcceptSource with the source element alone; a target
			// shape sends both elements to canAcceptSourceAndTarget.
			return targetShapeElement == null ? canAcceptSource(Element(sourceShapeElement)) : canAcceptSourceAndTarget(Element(sourceShapeElement), Element(targetShapeElement));
		}

		public override void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs)
		{
			if (sourceShapeElement == null) throw new ArgumentNullException("sourceShapeElement");
			if (targetShapeElement == null) throw new ArgumentNullException("targetShapeElement");
			// The link returned by connect is not used here.
			connect(Element(sourceShapeElement), Element(targetShapeElement));
		}
	}

	internal class AssociationConnectAction : ConnectAction
	{
		/// <summary>
		/// This is an instance field, so each action owns its own connection type, returned
		/// unchanged for any pair of shapes.
		/// </summary>
		private readonly ConnectionType[] connectionTypes = { new dratenixConnectionType(ConnectAssociation.CanAcceptSource, ConnectAssociation.CanAcceptSourceAndTarget, ConnectAssociation.Connect) };

		public AssociationConnectAction(Diagram diagram) : base(diagram, true) { }

		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			return connectionTypes;
		}
	}

	internal class ContainmentConnectAction : ConnectAction
	{
		private readonly ConnectionType[] connectionTypes = { new dratenixConnectionType(ConnectContainment.CanAcceptSource, ConnectContainment.CanAcceptSourceAndTarget, ConnectContainment.Connect) };

		public ContainmentConnectAction(Diagram diagram) : base(diagram, true) { }

		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			return connectionTypes;
		}
	}

	internal class GeneralizationConnectAction : ConnectAction
	{
		private readonly ConnectionType[] connectionTypes = { new dratenixConnectionType(ConnectGeneralization.CanAcceptSource, ConnectGeneralization.CanAcceptSourceAndTarget, ConnectGeneralization.Connect) };

		public GeneralizationConnectAction(Diagram diagram) : base(diagram, true) { }

		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			return connectionTypes;
		}
	}

	internal class CommentLinkConnectAction : ConnectAction
	{
		private readonly ConnectionType[] connectionTypes = { new dratenixConnectionType(ConnectCommentsReferenceTypes.CanAcceptSource, ConnectCommentsReferenceTypes.CanAcceptSourceAndTarget, ConnectCommentsReferenceTypes.Connect) };

		public CommentLinkConnectAction(Diagram diagram) : base(diagram, true) { }

		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			return connectionTypes;
		}
	}
}
