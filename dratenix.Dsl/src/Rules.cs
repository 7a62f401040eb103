namespace dratenix.Dsl
{
	using System;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	#region CompartmentItemDeleteRule
	/// <summary>
	/// Fires once at the end of the outermost transaction, not per nested change, so a batch of
	/// deletes refreshes each compartment once. It starts disabled and does nothing until something
	/// turns it on.
	/// </summary>
	[RuleOn(typeof(PersistentObjectBaseHasMethods), FireTime=TimeToFire.TopLevelCommit, InitiallyDisabled=true)]
	[RuleOn(typeof(PersistentObjectBaseHasProperties), FireTime=TimeToFire.TopLevelCommit, InitiallyDisabled=true)]
	internal sealed class CompartmentItemDeleteRule : DeleteRule
	{
		/// <summary>
		/// Called when an element is deleted. Forwards the event to the shared handler.
		/// </summary>
		/// <param name="e">Event args</param>
		public override void ElementDeleted(ElementDeletedEventArgs e)
		{
			// Passing false asks for a model update rather than a repaint only. Other rules call
			// the static overload directly to choose repaintOnly themselves.
			CompartmentItemDeleteRule.ElementDeleted(e, false);
		}


		/// <summary>
		/// Called when an element is deleted. Static, to allow other rule classes
		/// to forward to this implementation.
		/// </summary>
		/// <param name="e">Event args</param>
		/// <param name="repaintOnly">Whether to repaint only, or update the model</param>
		internal static void ElementDeleted(ElementDeletedEventArgs e, bool repaintOnly)
		{
			// Rules must not run with missing event data. Failing here aborts the commit instead
			// of leaving shapes stale.
			if (e == null) { throw new ArgumentNullException("e"); }

			if (e.ModelElement is PersistentObjectBaseHasProperties)
			{
	            // The link is already deleted, so the owning element has to be found from the last
	            // link state and not through the live relationship.
	            System.Collections.ICollection ranges = CompartmentItemAddRule.GetPersistentObjectForPersistentObjectShapePropertiesCompartmentFromLastLink((PersistentObjectBaseHasProperties)e.ModelElement);
				// Refreshes the properties list on every PersistentObjectShape found for the
				// former owner. An empty collection leaves all shapes untouched.
				CompartmentItemAddRule.UpdateCompartments(ranges, typeof(PersistentObjectShape), "PersistentObjectShapePropertiesCompartment", repaintOnly);
			}
			// These checks are independent ifs, not else-ifs, so one link can refresh both plain
			// and root shapes.
			if (e.ModelElement is PersistentObjectBaseHasMethods)
			{
				System.Collections.ICollection ranges = CompartmentItemAddRule.GetPersistentObjectForPersistentObjectShapeMethodsCompartmentFromLastLink((PersistentObjectBaseHasMethods)e.ModelElement);
				CompartmentItemAddRule.UpdateCompartments(ranges, typeof(PersistentObjectShape), "PersistentObjectShapeMethodsCompartment", repaintOnly);
			}
			// The same link type is checked again for PersistentRootObjectShape. Root shapes reuse
			// the compartment names of PersistentObjectShape, so a renamed compartment must change
			// in both places.
			if (e.ModelElement is PersistentObjectBaseHasProperties)
			{
				System.Collections.ICollection ranges = CompartmentItemAddRule.GetPersistentRootObjectForPersistentRootObjectShapePropertiesCompartmentFromLastLink((PersistentObjectBaseHasProperties)e.ModelElement);
				CompartmentItemAddRule.UpdateCompartments(ranges, typeof(PersistentRootObjectShape), "PersistentObjectShapePropertiesCompartment", repaintOnly);
			}
			if (e.ModelElement is PersistentObjectBaseHasMethods)
			{
				System.Collections.ICollection ranges = CompartmentItemAddRule.GetPersistentRootObjectForPersistentRootObjectShapeMethodsCompartmentFromLastLink((PersistentObjectBaseHasMethods)e.ModelElement);
				CompartmentItemAddRule.UpdateCompartments(ranges, typeof(PersistentRootObjectShape), "PersistentObjectShapeMethodsCompartment", repaintOnly);
			}
		}
	}
	#endregion

	#region CompartmentItemChangeRule
	/// <summary>
	/// Watches Property and Method elements themselves. Link add, delete and move events are
	/// handled by the other compartment rules.
	/// </summary>
	[RuleOn(typeof(Method), FireTime=TimeToFire.TopLevelCommit, InitiallyDisabled=true)]
	[RuleOn(typeof(Property), FireTime=TimeToFire.TopLevelCommit, InitiallyDisabled=true)]
	internal sealed class CompartmentItemChangeRule : ChangeRule
	{
		/// <summary>
		/// Called when an element's property has changed. Forwards the event to the shared handler.
		/// </summary>
		/// <param name="e">Event args</param>
		public override void ElementPropertyChanged(ElementPropertyChangedEventArgs e)
		{
			// Passing false asks for a model update, not only a repaint.
			CompartmentItemChangeRule.ElementPropertyChanged(e, false);
		}


		/// <summary>
		/// Called when an element's property has changed. Static, to allow other rule classes
		/// to forward to this implementation.
		/// </summary>
		/// <param name="e">Event args</param>
		/// <param name="repaintOnly">Whether to repaint only, or update the model</param>
		internal static void ElementPropertyChanged(ElementPropertyChangedEventArgs e, bool repaintOnly)
		{
			// Throwing on null aborts the transaction instead of skipping the refresh without a
			// trace.
			if (e == null) { throw new ArgumentNullException("e"); }

			// Name of a property has changed. Need to update the display string in any related compartments.
			if (e.ModelElement is Property && e.DomainProperty.Id == Property.NameAndTypeDomainPropertyId)
			{
				System.Collections.IEnumerable ranges = CompartmentItemAddRule.GetPersistentObjectForPersistentObjectShapePropertiesCompartment((Property)e.ModelElement);
				CompartmentItemAddRule.UpdateCompartments(ranges, typeof(PersistentObjectShape), "PersistentObjectShapePropertiesCompartment", repaintOnly);
			}
			// Methods are keyed on the inherited Name property instead, since a method's
			// compartment entry is built from NamedElement.Name.
			if (e.ModelElement is Method && e.DomainProperty.Id == NamedElement.NameDomainPropertyId)
			{
				System.Collections.IEnumerable ranges = CompartmentItemAddRule.GetPersistentObjectForPersistentObjectShapeMethodsCompartment((Method)e.ModelElement);
				CompartmentItemAddRule.UpdateCompartments(ranges, typeof(PersistentObjectShape), "PersistentObjectShapeMethodsCompartment", repaintOnly);
			}
			// Repeats the property case for root shapes, so every shape type showing the item gets
			// the new text.
			if (e.ModelElement is Property && e.DomainProperty.Id == Property.NameAndTypeDomainPropertyId)
			{
				System.Collections.IEnumerable ranges = CompartmentItemAddRule.GetPersistentRootObjectForPersistentRootObjectShapePropertiesCompartment((Property)e.ModelElement);
				CompartmentItemAddRule.UpdateCompartments(ranges, typeof(PersistentRootObjectShape), "PersistentObjectShapePropertiesCompartment", repaintOnly);
			}
			if (e.ModelElement is Method && e.DomainProperty.Id == NamedElement.NameDomainPropertyId)
			{
				System.Collections.IEnumerable ranges = CompartmentItemAddRule.GetPersistentRootObjectForPersistentRootObjectShapeMethodsCompartment((Method)e.ModelElement);
				CompartmentItemAddRule.UpdateCompartments(ranges, typeof(PersistentRootObjectShape), "PersistentObjectShapeMethodsCompartment", repaintOnly);
			}
		}
	}
	#endregion

	#region CompartmentItemRolePlayerChangeRule
	/// <summary>
	/// Covers a link being re-pointed to a different owner or a different item without being
	/// deleted and recreated.
	/// </summary>
	[RuleOn(typeof(PersistentObjectBaseHasProperties), FireTime=TimeToFire.TopLevelCommit, InitiallyDisabled=true)]
	[RuleOn(typeof(PersistentObjectBaseHasMethods), FireTime=TimeToFire.TopLevelCommit, InitiallyDisabled=true)]
	internal sealed class CompartmentItemRolePlayerChangeRule : RolePlayerChangeRule
	{
		/// <summary>
		/// Called when a relationship role player changes. Forwards the event to the shared handler.
		/// </summary>
		/// <param name="e">Event args</param>
		public override void RolePlayerChanged(RolePlayerChangedEventArgs e)
		{
			// Passing false asks for a model update, not only a repaint.
			CompartmentItemRolePlayerChangeRule.RolePlayerChanged(e, false);
		}


		/// <summary>
		/// Called when a relationship role player changes. Static, to allow other rule classes
		/// to forward to this implementation.
		/// </summary>
		/// <param name="e">Event args</param>
		/// <param name="repaintOnly">Whether to repaint only, or update the model</param>
		internal static void RolePlayerChanged(RolePlayerChangedEventArgs e, bool repaintOnly)
		{
			if (e == null) { throw new ArgumentNullException("e"); }

			// IsAssignableFrom also matches relationships derived from
			// PersistentObjectBaseHasProperties, not just the exact type.
			if (typeof(PersistentObjectBaseHasProperties).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				// PersistentObjectBaseHasProperties relationship changed. Need to update the compartment.
				if (e.DomainRole.IsSource)
				{
					// The source role changed, so the owner is now different. The shapes come from
					// the link's last state and not from the new role player.
					System.Collections.IEnumerable ranges = CompartmentItemAddRule.GetPersistentObjectForPersistentObjectShapePropertiesCompartmentFromLastLink((PersistentObjectBaseHasProperties)e.ElementLink);
					CompartmentItemAddRule.UpdateCompartments(ranges, typeof(PersistentObjectShape), "PersistentObjectShapePropertiesCompartment", repaintOnly);
				}
				else
				{
					// The target role changed, so a different Property now sits in the list. The
					// shapes are found from that new Property.
					System.Collections.IEnumerable ranges = CompartmentItemAddRule.GetPersistentObjectForPersistentObjectShapePropertiesCompartment((Property)e.NewRolePlayer);
					CompartmentItemAddRule.UpdateCompartments(ranges, typeof(PersistentObjectShape), "PersistentObjectShapePropertiesCompartment", repaintOnly);
				}
			}
			if (typeof(PersistentObjectBaseHasMethods).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				// PersistentObjectBaseHasMethods relationship changed. Need to update the compartment.
				if (e.DomainRole.IsSource)
				{
					System.Collections.IEnumerable ranges = CompartmentItemAddRule.GetPersistentObjectForPersistentObjectShapeMethodsCompartmentFromLastLink((PersistentObjectBaseHasMethods)e.ElementLink);
					CompartmentItemAddRule.UpdateCompartments(ranges, typeof(PersistentObjectShape), "PersistentObjectShapeMethodsCompartment", repaintOnly);
				}
				else
				{
					System.Collections.IEnumerable ranges = CompartmentItemAddRule.GetPersistentObjectForPersistentObjectShapeMethodsCompartment((Method)e.NewRolePlayer);
					CompartmentItemAddRule.UpdateCompartments(ranges, typeof(PersistentObjectShape), "PersistentObjectShapeMethodsCompartment", repaintOnly);
				}
			}
			// The same link change is applied to root shapes. Plain and root shapes are refreshed
			// separately, so both must stay in step.
			if (typeof(PersistentObjectBaseHasProperties).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				// PersistentObjectBaseHasProperties relationship changed. Need to update the compartment.
				if (e.DomainRole.IsSource)
				{
					System.Collections.IEnumerable ranges = CompartmentItemAddRule.GetPersistentRootObjectForPersistentRootObjectShapePropertiesCompartmentFromLastLink((PersistentObjectBaseHasProperties)e.ElementLink);
					CompartmentItemAddRule.UpdateCompartments(ranges, typeof(PersistentRootObjectShape), "PersistentObjectShapePropertiesCompartment", repaintOnly);
				}
				else
				{
					System.Collections.IEnumerable ranges = CompartmentItemAddRule.GetPersistentRootObjectForPersistentRootObjectShapePropertiesCompartment((Property)e.NewRolePlayer);
					CompartmentItemAddRule.UpdateCompartments(ranges, typeof(PersistentRootObjectShape), "PersistentObjectShapePropertiesCompartment", repaintOnly);
				}
			}
			if (typeof(PersistentObjectBaseHasMethods).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				// PersistentObjectBaseHasMethods relationship changed. Need to update the compartment.
				if (e.DomainRole.IsSource)
				{
					System.Collections.IEnumerable ranges = CompartmentItemAddRule.GetPersistentRootObjectForPersistentRootObjectShapeMethodsCompartmentFromLastLink((PersistentObjectBaseHasMethods)e.ElementLink);
					CompartmentItemAddRule.UpdateCompartments(ranges, typeof(PersistentRootObjectShape), "PersistentObjectShapeMethodsCompartment", repaintOnly);
				}
				else
				{
					System.Collections.IEnumerable ranges = CompartmentItemAddRule.GetPersistentRootObjectForPersistentRootObjectShapeMethodsCompartment((Method)e.NewRolePlayer);
					CompartmentItemAddRule.UpdateCompartments(ranges, typeof(PersistentRootObjectShape), "PersistentObjectShapeMethodsCompartment", repaintOnly);
				}
			}
		}
	}
	#endregion

	#region CompartmentItemRolePlayerPositionChangeRule
	/// <summary>
	/// Fires when items are reordered within an owner's list, so the compartment shows the new
	/// order.
	/// </summary>
	[RuleOn(typeof(PersistentObjectBaseHasProperties), FireTime=TimeToFire.TopLevelCommit, InitiallyDisabled=true)]
	[RuleOn(typeof(PersistentObjectBaseHasMethods), FireTime=TimeToFire.TopLevelCommit, InitiallyDisabled=true)]
	internal sealed class CompartmentItemRolePlayerPositionChangeRule : RolePlayerPositionChangeRule
	{
		/// <summary>
		/// Called when a relationship role player position changes. Forwards the event to the shared handler.
		/// </summary>
		/// <param name="e">Event args</param>
		public override void RolePlayerPositionChanged(RolePlayerOrderChangedEventArgs e)
		{
			// Passing false asks for a model update, not only a repaint.
			CompartmentItemRolePlayerPositionChangeRule.RolePlayerPositionChanged(e, false);
		}


		/// <summary>
		/// Called when a relationship role player position changes. Static, to allow other rule classes
		/// to forward to this implementation.
		/// </summary>
		/// <param name="e">Event args</param>
		/// <param name="repaintOnly">Whether to repaint only, or update the model</param>
		internal static void RolePlayerPositionChanged(RolePlayerOrderChangedEventArgs e, bool repaintOnly)
		{
			if (e == null) { throw new ArgumentNullException("e"); }

			// Acts only when the moved counterpart is the target side, the Property. A reorder
			// seen from the other side carries no item to look up.
			if (typeof(PersistentObjectBaseHasProperties).IsAssignableFrom(e.DomainRelationship.ImplementationClass) && !e.CounterpartDomainRole.IsSource)
			{
				System.Collections.IEnumerable ranges = CompartmentItemAddRule.GetPersistentObjectForPersistentObjectShapePropertiesCompartment((Property)e.CounterpartRolePlayer);
				CompartmentItemAddRule.UpdateCompartments(ranges, typeof(PersistentObjectShape), "PersistentObjectShapePropertiesCompartment", repaintOnly);
			}
			if (typeof(PersistentObjectBaseHasMethods).IsAssignableFrom(e.DomainRelationship.ImplementationClass) && !e.CounterpartDomainRole.IsSource)
			{
				System.Collections.IEnumerable ranges = CompartmentItemAddRule.GetPersistentObjectForPersistentObjectShapeMethodsCompartment((Method)e.CounterpartRolePlayer);
				CompartmentItemAddRule.UpdateCompartments(ranges, typeof(PersistentObjectShape), "PersistentObjectShapeMethodsCompartment", repaintOnly);
			}
			if (typeof(PersistentObjectBaseHasProperties).IsAssignableFrom(e.DomainRelationship.ImplementationClass) && !e.CounterpartDomainRole.IsSource)
			{
				System.Collections.IEnumerable ranges = CompartmentItemAddRule.GetPersistentRootObjectForPersistentRootObjectShapePropertiesCompartment((Property)e.CounterpartRolePlayer);
				CompartmentItemAddRule.UpdateCompartments(ranges, typeof(PersistentRootObjectShape), "PersistentObjectShapePropertiesCompartment", repaintOnly);
			}
			if (typeof(PersistentObjectBaseHasMethods).IsAssignableFrom(e.DomainRelationship.ImplementationClass) && !e.CounterpartDomainRole.IsSource)
			{
				System.Collections.IEnumerable ranges = CompartmentItemAddRule.GetPersistentRootObjectForPersistentRootObjectShapeMethodsCompartment((Method)e.CounterpartRolePlayer);
				CompartmentItemAddRule.UpdateCompartments(ranges, typeof(PersistentRootObjectShape), "PersistentObjectShapeMethodsCompartment", repaintOnly);
			}
		}
	}
	#endregion

	#region DecoratorPropertyChanged
	/// <summary>
	/// Rule is declared on PersistentRelation, but the class has no overrides.
	/// </summary>
	[RuleOn(typeof(PersistentRelation), InitiallyDisabled=true)]
	internal sealed class DecoratorPropertyChanged : ChangeRule
	{
	}
	#endregion
}
