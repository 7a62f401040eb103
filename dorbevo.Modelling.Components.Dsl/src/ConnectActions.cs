/*
 * Each builder decides which model elements one diagram tool may join and creates the matching
 * link. ComponentsDesignerConnectionType wraps a builder's three methods as a ConnectionType, and
 * each ConnectAction subclass offers exactly one such type for its tool. While the user drags,
 * CanCreateConnection maps each shape to its model element and asks the builder; on drop,
 * CreateConnection calls the builder's Connect, which repeats the check itself and throws if it
 * fails. The new link gets a unique name when its class has a name property.
 */
using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.Components
{
	#region Connection builders
	/// <summary>
	/// ConnectionBuilder: joins two ports with a Connection (tool "Connection").
	/// </summary>
	public static partial class ConnectionBuilder
	{
		public static bool CanAcceptSource(ModelElement candidate) { return candidate is ComponentPort; }
		public static bool CanAcceptTarget(ModelElement candidate) { return candidate is ComponentPort; }
		public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
		{
			// A null target means only a source has been picked so far, so just the source type is
			// checked. A non-null target must be a port with no Connection already running from
			// this source to it, so a second link between the same ordered pair is refused.
			return CanAcceptSource(candidateSource) && (candidateTarget == null || CanAcceptTarget(candidateTarget) && Connection.GetLinks((ComponentPort)candidateSource, (ComponentPort)candidateTarget).Count <= 0);
		}
		public static ElementLink Connect(ModelElement source, ModelElement target)
		{
			// A null target passes CanAcceptSourceAndTarget but cannot be linked, so it is refused
			// here as well.
			if (!CanAcceptSourceAndTarget(source, target) || target == null) throw new InvalidOperationException();
			return ComponentsDesignerConnectionType.Named(new Connection((ComponentPort)source, (ComponentPort)target));
		}
	}

	/// <summary>
	/// GeneralizationBuilder: makes the source component the superclass of the target (tool "Generalization").
	/// </summary>
	public static partial class GeneralizationBuilder
	{
		public static bool CanAcceptSource(ModelElement candidate) { return candidate is Component; }
		public static bool CanAcceptTarget(ModelElement candidate) { return candidate is Component; }
		public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
		{
			// With an invalid source, or no target yet, the answer is only whether the source is a
			// Component.
			if (!CanAcceptSource(candidateSource) || candidateTarget == null) return CanAcceptSource(candidateSource);
			// The Subclass role is ZeroOne: a component has at most one superclass.
			return CanAcceptTarget(candidateTarget) && Generalization.GetLinkToSuperclass((Component)candidateTarget) == null;
		}
		public static ElementLink Connect(ModelElement source, ModelElement target)
		{
			if (!CanAcceptSourceAndTarget(source, target) || target == null) throw new InvalidOperationException();
			return ComponentsDesignerConnectionType.Named(new Generalization((Component)source, (Component)target));
		}
	}

	/// <summary>
	/// CommentReferencesSubjectsBuilder: attaches a comment to a component or port (tool "CommentConnector").
	/// </summary>
	public static partial class CommentReferencesSubjectsBuilder
	{
		public static bool CanAcceptSource(ModelElement candidate) { return candidate is Comment; }
		public static bool CanAcceptTarget(ModelElement candidate) { return candidate is Commentable; }
		public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
		{
			// As with ports, a comment may reference a given subject through at most one link.
			return CanAcceptSource(candidateSource) && (candidateTarget == null || CanAcceptTarget(candidateTarget) && CommentReferencesSubjects.GetLinks((Comment)candidateSource, (Commentable)candidateTarget).Count <= 0);
		}
		public static ElementLink Connect(ModelElement source, ModelElement target)
		{
			if (!CanAcceptSourceAndTarget(source, target) || target == null) throw new InvalidOperationException();
			return ComponentsDesignerConnectionType.Named(new CommentReferencesSubjects((Comment)source, (Commentable)target));
		}
	}
	#endregion

	#region Connect actions
	/// <summary>
	/// Connection type of the designer's connect actions: checks the shapes' elements with a builder and connects them.
	/// </summary>
	internal sealed class ComponentsDesignerConnectionType : ConnectionType
	{
		private readonly Func<ModelElement, bool> canAcceptSource;
		private readonly Func<ModelElement, ModelElement, bool> canAcceptSourceAndTarget;
		private readonly Func<ModelElement, ModelElement, ElementLink> connect;

		internal ComponentsDesignerConnectionType(Func<ModelElement, bool> canAcceptSource, Func<ModelElement, ModelElement, bool> canAcceptSourceAndTarget, Func<ModelElement, ModelElement, ElementLink> connect)
		{
			this.canAcceptSource = canAcceptSource;
			this.canAcceptSourceAndTarget = canAcceptSourceAndTarget;
			this.connect = connect;
		}

		internal static ElementLink Named(ElementLink link)
		{
			// Links whose class has no name property are returned unchanged.
			if (DomainClassInfo.HasNameProperty(link)) DomainClassInfo.SetUniqueName(link);
			return link;
		}

		private static ShapeElement RemovePassThroughShapes(ShapeElement shape)
		{
			SwimlaneShape swimlane = shape as SwimlaneShape;
			// A drop on a compartment, or on a swimlane that forwards drag and drop, counts as a
			// drop on the parent shape. Only one level is removed, so a nested pass-through shape
			// stays as it is.
			return shape is Compartment || (swimlane != null && swimlane.ForwardDragDropToParent) ? shape.ParentShape : shape;
		}

		private static ModelElement ElementOf(ShapeElement shape)
		{
			shape = RemovePassThroughShapes(shape);
			// A null parent gives null, and a shape with no model element is passed to the builder
			// as itself.
			return shape == null ? null : shape.ModelElement ?? shape;
		}

		public override bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning)
		{
			if (sourceShapeElement == null) throw new ArgumentNullException("sourceShapeElement");
			if (!base.CanCreateConnection(sourceShapeElement, targetShapeElement, ref connectionWarning)) return false;
			// The base check runs first and can veto. With no target shape yet, only the source is
			// tested; otherwise the pair is tested, with both shapes mapped to elements the same
			// way CreateConnection maps them.
			return targetShapeElement == null ? canAcceptSource(ElementOf(sourceShapeElement)) : canAcceptSourceAndTarget(ElementOf(sourceShapeElement), ElementOf(targetShapeElement));
		}

		public override void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs)
		{
			if (sourceShapeElement == null) throw new ArgumentNullException("sourceShapeElement");
			if (targetShapeElement == null) throw new ArgumentNullException("targetShapeElement");
			// The returned link is not used here; the builder creates it in the store, and any
			// rule it breaks raises InvalidOperationException from Connect.
			connect(ElementOf(sourceShapeElement), ElementOf(targetShapeElement));
		}
	}

	internal class ConnectionConnectAction : ConnectAction
	{
		/// <summary>
		/// The array is built once per action and returned for every shape pair, so the builder
		/// alone decides what may connect.
		/// </summary>
		private readonly ConnectionType[] connectionTypes = { new ComponentsDesignerConnectionType(ConnectionBuilder.CanAcceptSource, ConnectionBuilder.CanAcceptSourceAndTarget, ConnectionBuilder.Connect) };
		public ConnectionConnectAction(Diagram diagram) : base(diagram, true) { }
		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement) { return connectionTypes; }
	}

	internal class GeneralizationConnectAction : ConnectAction
	{
		/// <summary>
		/// Generalization links are checked by GeneralizationBuilder, which refuses a target that
		/// already has a superclass.
		/// </summary>
		private readonly ConnectionType[] connectionTypes = { new ComponentsDesignerConnectionType(GeneralizationBuilder.CanAcceptSource, GeneralizationBuilder.CanAcceptSourceAndTarget, GeneralizationBuilder.Connect) };
		public GeneralizationConnectAction(Diagram diagram) : base(diagram, true) { }
		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement) { return connectionTypes; }
	}

	internal class CommentConnectorConnectAction : ConnectAction
	{
		/// <summary>
		/// Comment links take a Comment as source and any Commentable as target.
		/// </summary>
		private readonly ConnectionType[] connectionTypes = { new ComponentsDesignerConnectionType(CommentReferencesSubjectsBuilder.CanAcceptSource, CommentReferencesSubjectsBuilder.CanAcceptSourceAndTarget, CommentReferencesSubjectsBuilder.Connect) };
		public CommentConnectorConnectAction(Diagram diagram) : base(diagram, true) { }
		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement) { return connectionTypes; }
	}
	#endregion
}
