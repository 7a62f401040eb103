using System;
using System.Linq;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.ClassDiagrams
{
	/// <summary>
	/// Copy closure of the class diagrams: copies follow the roles that propagate copy.
	/// </summary>
	[CLSCompliant(true)]
	public class ClassDiagramsCopyClosure : CopyClosureFilter
	{
	}

	/// <summary>
	/// Delete closure of the class diagrams: deleting an element deletes what it embeds.
	/// </summary>
	[CLSCompliant(true)]
	public class ClassDiagramsDeleteClosure : IElementVisitorFilter
	{
		private static readonly Guid[] DomainRoles =
		{
			ModelRootHasTypes.TypeDomainRoleId,
			ModelRootHasComments.CommentDomainRoleId,
			ClassHasAttributes.AttributeDomainRoleId,
			ClassHasOperations.OperationDomainRoleId,
			InterfaceHasOperation.OperationDomainRoleId,
		};

		public virtual VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
		{
			return VisitorFilterResult.Yes;
		}

		public virtual VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
		{
			return DomainRoles.Contains(targetDomainRole.Id) ? VisitorFilterResult.Yes : VisitorFilterResult.DoNotCare;
		}
	}
}
