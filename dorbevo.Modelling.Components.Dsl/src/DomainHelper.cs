using System;
using System.Collections.Specialized;
using System.Resources;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.Components
{
	#region ComponentsDesignerDeleteClosureBase
	/// <summary>
	/// IVisitorFilter that implements the full closure rules for model
	/// elements of the ComponentsDesigner domain model that do not have full fk relationships defined for their roles
	/// </summary>
	[System.CLSCompliant(true)]
	public class ComponentsDesignerDeleteClosureBase : IElementVisitorFilter
	{
		/// <summary>
		/// Keys are domain role ids and the values are unused; only membership matters. The
		/// dictionary is created on first use through DomainRoles.
		/// </summary>
		private HybridDictionary domainRoles;

		/// <summary>
		/// Initializes a new instance of the filter.
		/// </summary>
		public ComponentsDesignerDeleteClosureBase()
		{
			// Initialize Dictionary for DomainRoles
			this.DomainRoles.Add(ComponentHasPorts.PortDomainRoleId, true);
			// Each registered role marks an embedded child, so deleting a model also deletes its
			// comments and components, and deleting a component deletes its ports.
			this.DomainRoles.Add(ComponentModelHasComments.CommentDomainRoleId, true);
			this.DomainRoles.Add(ComponentModelHasComponents.ComponentDomainRoleId, true);
		}

		/// <summary>
		/// Implements <see cref="IVisitorFilter.ShouldVisitRelationship" />.
		/// </summary>
		public virtual VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
		{
			// Every link is walked, and ShouldVisitRolePlayer decides which elements at the far
			// end join the deletion.
			return VisitorFilterResult.Yes;
		}

		/// <summary>
		/// Implements <see cref="IVisitorFilter.ShouldVisitRolePlayer" />.
		/// </summary>
		public virtual VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
		{
			// DoNotCare, rather than No, leaves unlisted roles to the walker's other rules instead
			// of excluding them.
			return ((targetDomainRole != null) && DomainRoles.Contains(targetDomainRole.Id)) ? VisitorFilterResult.Yes : VisitorFilterResult.DoNotCare;
		}

		/// <summary>
		/// Maintain a table of Dictionary for DomainRoles
		/// </summary>
		private HybridDictionary DomainRoles
		{
			get
			{
				if (this.domainRoles == null)
				{
					this.domainRoles = new HybridDictionary();
				}
				return this.domainRoles;
			}
		}
	}
	#endregion // ComponentsDesignerDeleteClosureBase

	#region ComponentsDesignerDeleteClosure
	/// <summary>
	/// IVisitorFilter for the full closure of ComponentsDesigner elements
	/// </summary>
	[System.CLSCompliant(true)]
	public class ComponentsDesignerDeleteClosure : ComponentsDesignerDeleteClosureBase, IElementVisitorFilter
	{
	}
	#endregion // ComponentsDesignerDeleteClosure

	#region ComponentsDesignerCopyClosureBase
	/// <summary>
	/// IVisitorFilter class that allows for modification of copy behavior for domain
	/// model elements. Classes excluded from copy in designer cannot be overridden.
	///
	/// Copy class behavior can be customized by changing rule attributes in the domain model.
	/// </summary>
	[System.CLSCompliant(true)]
	public class ComponentsDesignerCopyClosureBase : CopyClosureFilter
	{
		/// <summary>
		/// Initializes a new instance of the filter.
		/// </summary>
		public ComponentsDesignerCopyClosureBase()
		{
		}
	}
	#endregion // ComponentsDesignerCopyClosureBase

	#region ComponentsDesignerCopyClosure
	/// <summary>
	/// IVisitorFilter for creating copy closures for ComponentsDesigner elements
	/// </summary>
	[System.CLSCompliant(true)]
	public class ComponentsDesignerCopyClosure : ComponentsDesignerCopyClosureBase
	{
	}
	#endregion // ComponentsDesignerCopyClosure
}
