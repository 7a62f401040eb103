/*
 * Refreshes compartments when the order of attributes or operations within a class or interface
 * changes. The override forwards to the static RolePlayerPositionChanged with repaintOnly false.
 * For each of the three relationships, the method acts only when the counterpart role is not the
 * source. In that case it casts the counterpart role player to the attribute or operation type,
 * resolves the elements to refresh through the shared CompartmentItemAddRule helpers, and calls
 * UpdateCompartments. There is no link-based path here as there is for role-player changes. A
 * reorder whose counterpart is the source end changes nothing.
 */
namespace dorbevo.Modelling.ClassDiagrams
{
	using System;
	using Microsoft.VisualStudio.Modeling;

	/// <summary>
	/// Rule Role change of element to be attached in different shape compartment. 
	/// </summary>
	[RuleOn(typeof(ClassHasOperations), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(InterfaceHasOperation), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(ClassHasAttributes), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]

	#region CompartmentItemRolePlayerPositionChangeRule

	internal sealed class CompartmentItemRolePlayerPositionChangeRule : RolePlayerPositionChangeRule
	{
		public override void RolePlayerPositionChanged(RolePlayerOrderChangedEventArgs e)
		{
			CompartmentItemRolePlayerPositionChangeRule.RolePlayerPositionChanged(e /* this event args */, false /* repaint only */);
		}

		internal static void RolePlayerPositionChanged(RolePlayerOrderChangedEventArgs e, bool repaintOnly)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}

			// IsAssignableFrom means relationships derived from ClassHasAttributes take this
			// branch too.
			if (typeof(ClassHasAttributes).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				// Only a moved item on the target end is handled. The cast below relies on that
				// end holding a ModelAttribute and would throw for any other type.
				if (!e.CounterpartDomainRole.IsSource)
				{
					var toUpdateCompartmentShapes = CompartmentItemAddRule.GetModelClassForClassShapeAttributesCompartment((ModelAttribute)e.CounterpartRolePlayer);
					CompartmentItemAddRule.UpdateCompartments(toUpdateCompartmentShapes, typeof(ClassShape), "AttributesCompartment", repaintOnly);
				}
			}

			if (typeof(ClassHasOperations).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				if (!e.CounterpartDomainRole.IsSource)
				{
					// The operation that moved identifies which class's OperationsCompartment must
					// be redrawn in its new order.
					var toUpdateCompartmentShapes = CompartmentItemAddRule.GetModelClassForClassShapeOperationsCompartment((ClassOperation)e.CounterpartRolePlayer);
					CompartmentItemAddRule.UpdateCompartments(toUpdateCompartmentShapes, typeof(ClassShape), "OperationsCompartment", repaintOnly);
				}
			}

			if (typeof(InterfaceHasOperation).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				if (!e.CounterpartDomainRole.IsSource)
				{
					// For interface operations, the InterfaceShape compartment is refreshed
					// instead of the ClassShape one.
					var toUpdateCompartmentShapes = CompartmentItemAddRule.GetModelInterfaceForInterfaceShapeOperationsCompartment((InterfaceOperation)e.CounterpartRolePlayer);
					CompartmentItemAddRule.UpdateCompartments(toUpdateCompartmentShapes, typeof(InterfaceShape), "OperationsCompartment", repaintOnly);
				}
			}
		}
	}
	#endregion
}
