/*
 * Keeps association connector text decorators in step with multiplicity and role-name edits. The
 * rule sets no FireTime, so it runs at the library's default time rather than at top-level commit
 * like the compartment rules, and it is registered disabled until enabled. The method compares the
 * changed property id against six known properties in an else-if chain. On a match, it looks up a
 * decorator by name on the connector class and calls UpdateDecoratorHostShapes with the changed
 * element and its domain class id. Any other property change falls through every branch and does
 * nothing.
 */
namespace dorbevo.Modelling.ClassDiagrams
{
	using System;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	/// <summary>
	/// Rule update the decorators when corresponding model element has changed
	/// </summary>
	[RuleOn(typeof(Association), InitiallyDisabled = true)]
	[RuleOn(typeof(MultipleAssociationRole), InitiallyDisabled = true)]

	#region DecoratorPropertyChanged

	internal sealed class DecoratorPropertyChanged : ChangeRule
	{

		public override void ElementPropertyChanged(ElementPropertyChangedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}
			// Some change in Association element
			if (e.DomainProperty.Id == Association.SourceMultiplicityDomainPropertyId)
			{
				// The name must match a decorator defined on the association connector. A null
				// result means there is no such decorator, and the update is skipped.
				Decorator decorator = AssociationConnectorBase.FindAssociationConnectorDecorator("SourceMultiplicityDecorator");
				if (decorator != null)
				{
					// The Association domain class id is passed with the element so the decorator
					// refreshes the host shapes that present associations.
					decorator.UpdateDecoratorHostShapes(e.ModelElement, Association.DomainClassId);
				}
			}
			else if (e.DomainProperty.Id == Association.TargetMultiplicityDomainPropertyId)
			{
				// Target multiplicity uses the same lookup and refresh as the source side, with
				// the decorator on the other end of the connector.
				Decorator decorator = AssociationConnectorBase.FindAssociationConnectorDecorator("TargetMultiplicityDecorator");
				if (decorator != null)
				{
					decorator.UpdateDecoratorHostShapes(e.ModelElement, Association.DomainClassId);
				}
			}
			else if (e.DomainProperty.Id == Association.SourceRoleNameDomainPropertyId)
			{
				// Role names are refreshed the same way, one decorator per connector end.
				Decorator decorator = AssociationConnectorBase.FindAssociationConnectorDecorator("SourceRoleNameDecorator");
				if (decorator != null)
				{
					decorator.UpdateDecoratorHostShapes(e.ModelElement, Association.DomainClassId);
				}
			}
			else if (e.DomainProperty.Id == Association.TargetRoleNameDomainPropertyId)
			{
				Decorator decorator = AssociationConnectorBase.FindAssociationConnectorDecorator("TargetRoleNameDecorator");
				if (decorator != null)
				{
					decorator.UpdateDecoratorHostShapes(e.ModelElement, Association.DomainClassId);
				}
			}
			// Some change in MultipleAssociationRole element
			else if (e.DomainProperty.Id == MultipleAssociationRole.MultiplicityDomainPropertyId)
			{
				// MultipleAssociationRole has a single multiplicity and role name, so both of its
				// cases use the Target decorators found on MultipleAssociationRoleConnector.
				Decorator multipleRoleDecorator = MultipleAssociationRoleConnector.FindMultipleAssociationRoleConnectorDecorator("TargetMultiplicityDecorator");
				if (multipleRoleDecorator != null)
				{
					multipleRoleDecorator.UpdateDecoratorHostShapes(e.ModelElement, MultipleAssociationRole.DomainClassId);
				}
			}
			else if (e.DomainProperty.Id == MultipleAssociationRole.RoleNameDomainPropertyId)
			{
				Decorator multipleRoleDecorator = MultipleAssociationRoleConnector.FindMultipleAssociationRoleConnectorDecorator("TargetRoleNameDecorator");
				if (multipleRoleDecorator != null)
				{
					// MultipleAssociationRole's domain class id is passed here, matching the
					// connector that owns this decorator.
					multipleRoleDecorator.UpdateDecoratorHostShapes(e.ModelElement, MultipleAssociationRole.DomainClassId);
				}
			}
		}
	}

	#endregion

}
