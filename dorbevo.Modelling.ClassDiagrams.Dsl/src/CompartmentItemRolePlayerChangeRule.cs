/*
 * Refreshes compartments when a link that puts an attribute or operation under a class or
 * interface is moved to a different role player. The override forwards to the static
 * RolePlayerChanged with repaintOnly false, and that method checks each of the three relationship
 * types in turn. If the source end of the link changed, the elements to refresh are resolved from
 * the link through the FromLastLink helpers. If the target end changed, the new role player is
 * cast to the item type and resolved through the same helpers as the property-change rule. Either
 * way, UpdateCompartments then receives the shape type and compartment name for that relationship.
 */
namespace dorbevo.Modelling.ClassDiagrams
{
	using System;
	using Microsoft.VisualStudio.Modeling;

	/// <summary>
	/// Rule Role change of element to be attached in different shape compartment. 
	/// </summary>
	[RuleOn(typeof(ClassHasAttributes), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(ClassHasOperations), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(InterfaceHasOperation), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]

	#region CompartmentItemRolePlayerChangeRule

	internal sealed class CompartmentItemRolePlayerChangeRule : RolePlayerChangeRule
	{

		public override void RolePlayerChanged(RolePlayerChangedEventArgs e)
		{
			CompartmentItemRolePlayerChangeRule.RolePlayerChanged(e /* this event args */, false /* repaint only */);
		}

		internal static void RolePlayerChanged(RolePlayerChangedEventArgs e, bool repaintOnly)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}

			// IsAssignableFrom on ImplementationClass also matches relationships derived from
			// ClassHasAttributes, not only the exact type.
			if (typeof(ClassHasAttributes).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				// IsSource shows which end of the link was replaced. When the source end changed,
				// the link itself is passed. Otherwise the new target player, the attribute, is
				// used.
				if (e.DomainRole.IsSource)
				{
					var toUpdateCompartmentShapes = CompartmentItemAddRule.GetModelClassForClassShapeAttributesCompartmentFromLastLink((ClassHasAttributes)e.ElementLink);
					CompartmentItemAddRule.UpdateCompartments(toUpdateCompartmentShapes, typeof(ClassShape), "AttributesCompartment", repaintOnly);
				}
				else
				{
					// The cast expects the new target role player to be a ModelAttribute. A player
					// of any other type would throw InvalidCastException.
					var toUpdateCompartmentShapes = CompartmentItemAddRule.GetModelClassForClassShapeAttributesCompartment((ModelAttribute)e.NewRolePlayer);

					CompartmentItemAddRule.UpdateCompartments(toUpdateCompartmentShapes, typeof(ClassShape), "AttributesCompartment", repaintOnly);
				}
			}

			// Same two-way split for class operations, refreshing the OperationsCompartment of
			// ClassShape.
			if (typeof(ClassHasOperations).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				if (e.DomainRole.IsSource)
				{
					var toUpdateCompartmentShapes = CompartmentItemAddRule.GetModelClassForClassShapeOperationsCompartmentFromLastLink((ClassHasOperations)e.ElementLink);
					CompartmentItemAddRule.UpdateCompartments(toUpdateCompartmentShapes, typeof(ClassShape), "OperationsCompartment", repaintOnly);
				}
				else
				{
					var toUpdateCompartmentShapes = CompartmentItemAddRule.GetModelClassForClassShapeOperationsCompartment((ClassOperation)e.NewRolePlayer);

					CompartmentItemAddRule.UpdateCompartments(toUpdateCompartmentShapes, typeof(ClassShape), "OperationsCompartment", repaintOnly);
				}
			}

			// Interface operations follow the same pattern, but the compartment is refreshed on
			// InterfaceShape instead of ClassShape.
			if (typeof(InterfaceHasOperation).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				if (e.DomainRole.IsSource)
				{
					var toUpdateCompartmentShapes = CompartmentItemAddRule.GetModelInterfaceForInterfaceShapeOperationsCompartmentFromLastLink((InterfaceHasOperation)e.ElementLink);
					CompartmentItemAddRule.UpdateCompartments(toUpdateCompartmentShapes, typeof(InterfaceShape), "OperationsCompartment", repaintOnly);
				}
				else
				{
					var toUpdateCompartmentShapes = CompartmentItemAddRule.GetModelInterfaceForInterfaceShapeOperationsCompartment((InterfaceOperation)e.NewRolePlayer);
					CompartmentItemAddRule.UpdateCompartments(toUpdateCompartmentShapes, typeof(InterfaceShape), "OperationsCompartment", repaintOnly);
				}

			}
		}
	}
	#endregion
}
