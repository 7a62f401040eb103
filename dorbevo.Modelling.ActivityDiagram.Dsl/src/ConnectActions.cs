namespace dorbevo.Modelling.ActivityDiagram
{
	using System;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	/// <summary>
	/// Decides whether a comment may reference a flow element, and creates that link.
	/// </summary>
	public static class CommentReferencesSubjectsBuilder
	{
		public static bool CanAcceptSource(ModelElement candidate)
		{
			return candidate is Comment;
		}

		public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
		{
			Comment comment = candidateSource as Comment;
			FlowElement subject = candidateTarget as FlowElement;
			return comment != null && subject != null && CommentReferencesSubjects.GetLinks(comment, subject).Count == 0;
		}

		public static ElementLink Connect(ModelElement source, ModelElement target)
		{
			if (!CanAcceptSourceAndTarget(source, target))
			{
				throw new InvalidOperationException();
			}
			return new CommentReferencesSubjects((Comment)source, (FlowElement)target);
		}
	}

	/// <summary>
	/// Connection type of the diagram's connect tools: passes the shapes' model elements to a builder.
	/// </summary>
	internal class BuilderConnectionType : ConnectionType
	{
		private readonly Func<ModelElement, bool> canAcceptSource;
		private readonly Func<ModelElement, ModelElement, bool> canAcceptSourceAndTarget;
		private readonly Func<ModelElement, ModelElement, ElementLink> connect;

		public BuilderConnectionType(Func<ModelElement, bool> canAcceptSource, Func<ModelElement, ModelElement, bool> canAcceptSourceAndTarget, Func<ModelElement, ModelElement, ElementLink> connect)
		{
			this.canAcceptSource = canAcceptSource;
			this.canAcceptSourceAndTarget = canAcceptSourceAndTarget;
			this.connect = connect;
		}

		/// <summary>
		/// Compartments and swimlanes that forward drag-drop to their parent are skipped, so the
		/// rules see the shape that owns the model element.
		/// </summary>
		private static ModelElement ElementOf(ShapeElement shape)
		{
			SwimlaneShape swimlane = shape as SwimlaneShape;
			if (shape is Compartment || (swimlane != null && swimlane.ForwardDragDropToParent))
			{
				shape = shape.ParentShape;
			}
			return shape.ModelElement ?? shape;
		}

		public override bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning)
		{
			if (!base.CanCreateConnection(sourceShapeElement, targetShapeElement, ref connectionWarning))
			{
				return false;
			}
			if (targetShapeElement == null)
			{
				return canAcceptSource(ElementOf(sourceShapeElement));
			}
			return canAcceptSourceAndTarget(ElementOf(sourceShapeElement), ElementOf(targetShapeElement));
		}

		public override bool IsValidSourceAndTarget(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			return true;
		}

		public override void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs)
		{
			connect(ElementOf(sourceShapeElement), ElementOf(targetShapeElement));
		}
	}

	/// <summary>
	/// Connect action of the Flow tool: creates Flow and ObjectFlow links through FlowBuilder.
	/// </summary>
	internal class FlowConnectAction : ConnectAction
	{
		private ConnectionType[] connectionTypes;

		public FlowConnectAction(Diagram diagram)
			: base(diagram, true)
		{
		}

		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			return connectionTypes ?? (connectionTypes = new ConnectionType[] { new BuilderConnectionType(FlowBuilder.CanAcceptSource, FlowBuilder.CanAcceptSourceAndTarget, FlowBuilder.Connect) });
		}
	}

	/// <summary>
	/// Connect action of the comment-subjects tool: links comments to the flow elements they describe.
	/// </summary>
	internal class CommentSubjectsConnectAction : ConnectAction
	{
		private ConnectionType[] connectionTypes;

		public CommentSubjectsConnectAction(Diagram diagram)
			: base(diagram, true)
		{
		}

		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			return connectionTypes ?? (connectionTypes = new ConnectionType[] { new BuilderConnectionType(CommentReferencesSubjectsBuilder.CanAcceptSource, CommentReferencesSubjectsBuilder.CanAcceptSourceAndTarget, CommentReferencesSubjectsBuilder.Connect) });
		}
	}
}
