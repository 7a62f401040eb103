using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;

namespace dratenix.Dsl
{
	/// <summary>
	/// The element visitor filter for copying an object on a diagram.
	/// </summary>
	[CLSCompliant(true)]
	public class dratenixCopyClosure : CopyClosureFilter
	{
	}

	/// <summary>
	/// The element visitor filter for deleting an object on a diagram: deleting an element deletes what it embeds.
	/// </summary>
	[CLSCompliant(true)]
	public class dratenixDeleteClosure : IElementVisitorFilter
	{
		private readonly HashSet<Guid> domainRoles = new HashSet<Guid>
		{
			PersistentObjectModelHasComments.CommentDomainRoleId,
			PersistentObjectModelHasPersistentObjects.PersistentObjectDomainRoleId,
			PersistentObjectModelHasPersistentRootObject.PersistentRootObjectDomainRoleId,
			PersistentObjectBaseHasProperties.PropertyDomainRoleId,
			PersistentObjectBaseHasMethods.MethodDomainRoleId,
		};

		public virtual VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
		{
			return VisitorFilterResult.Yes;
		}

		public virtual VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
		{
			if (targetDomainRole == null) throw new ArgumentNullException("targetDomainRole");
			return domainRoles.Contains(targetDomainRole.Id) ? VisitorFilterResult.Yes : VisitorFilterResult.DoNotCare;
		}
	}
}
