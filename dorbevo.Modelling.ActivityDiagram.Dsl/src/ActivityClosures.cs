namespace dorbevo.Modelling.ActivityDiagram
{
	using System;
	using System.Collections.Generic;
	using Microsoft.VisualStudio.Modeling;

	/// <summary>
	/// The element visitor filter for copying an object on a diagram.
	/// </summary>
	[CLSCompliant(true)]
	public class ActivityCopyClosure : CopyClosureFilter
	{
	}

	/// <summary>
	/// The element visitor filter for deleting an object on a diagram: deleting the flow graph or an actor
	/// also deletes what it embeds.
	/// </summary>
	[CLSCompliant(true)]
	public class ActivityDeleteClosure : IElementVisitorFilter
	{
		private readonly HashSet<Guid> domainRoles = new HashSet<Guid>
		{
			FlowGraphHasComments.CommentDomainRoleId,
			FlowGraphHasActors.ActorDomainRoleId,
			ActorHasFlowElements.FlowElementDomainRoleId,
		};

		public virtual VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
		{
			return VisitorFilterResult.Yes;
		}

		public virtual VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
		{
			return this.domainRoles.Contains(targetDomainRole.Id) ? VisitorFilterResult.Yes : VisitorFilterResult.DoNotCare;
		}
	}
}
