namespace dorbevo.Modelling.UseCases
{
	using System;
	using System.Collections.Specialized;
	
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	
	
	/// <summary>
	/// The element visitor filter for deleting an object on a diagram.
	/// </summary>
	[CLSCompliant(true)]
	public class UseCasesDeleteClosureBase : IElementVisitorFilter
	{
	    /// <summary>
	    /// Constructor.
	    /// </summary>
	    public UseCasesDeleteClosureBase()
	    {
	        // Marking these roles means that deleting the model also deletes the use cases, actors
	        // and comments it embeds through these two relationships.
	        this.DomainRoles.Add(ModelHasElements.UseCaseElementDomainRoleId, true);
	        this.DomainRoles.Add(ModelHasComments.CommentDomainRoleId, true);
	    }

		/// <summary>
		/// The source element should be visited.
		/// </summary>
		/// <param name="walker">The <see cref="ElementWalker" />.</param>
		/// <param name="sourceElement">The source <see cref="ModelElement" />.</param>
		/// <param name="sourceRoleInfo">The <see cref="DomainRoleInfo" />.</param>
		/// <param name="domainRelationshipInfo">The <see cref="DomainRelationshipInfo" />.</param>
		/// <param name="targetRelationship">The target <see cref="ElementLink" />.</param>
		/// <returns>A member of the enum <see cref="VisitorFilterResult" />.</returns>
		public virtual VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
		{
			// Every relationship of a visited element is followed; the limits come only from the
			// role check in ShouldVisitRolePlayer.
			return VisitorFilterResult.Yes;
		}

		/// <summary>
		/// The target element should be visited.
		/// </summary>
		/// <param name="walker">The <see cref="ElementWalker" />.</param>
		/// <param name="sourceElement">The source <see cref="ModelElement" />.</param>
		/// <param name="elementLink">The <see cref="ElementLink" />.</param>
		/// <param name="targetDomainRole">The <see cref="DomainRoleInfo" />.</param>
		/// <param name="targetRolePlayer">The target <see cref="ModelElement" />.</param>
		/// <returns>A member of the enum <see cref="VisitorFilterResult" />.</returns>
		public virtual VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
		{
			if (targetDomainRole == null) throw new ArgumentNullException("targetDomainRole");
			// Any role not added in the constructor gets DoNotCare, which leaves the decision to
			// other filters rather than forbidding the visit.
			return this.DomainRoles.Contains(targetDomainRole.Id) ? VisitorFilterResult.Yes : VisitorFilterResult.DoNotCare;
		}


		private HybridDictionary domainRoles;
		private HybridDictionary DomainRoles
		{
			get
			{
				// Created on first use so the constructor can fill it through this property;
				// HybridDictionary fits the small set of role ids held here.
				if (this.domainRoles == null)
				{
					this.domainRoles = new HybridDictionary();
				}
				return this.domainRoles;
			}
		}
	}

	
	/// <summary>
	/// The element visitor filter for deleting an object on a diagram.
	/// </summary>
	[CLSCompliant(true)]
    public class UseCasesDeleteClosure : UseCasesDeleteClosureBase
    {
    }
	
}
