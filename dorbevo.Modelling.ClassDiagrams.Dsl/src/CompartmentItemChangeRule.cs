/*
 * Keeps class and interface shape compartments in step when an attribute or operation is edited.
 * When the rule fires at top-level commit, the override forwards the event args to the static
 * ElementPropertyChanged with repaintOnly false. The static method checks the changed element's
 * type and property id, asks a CompartmentItemAddRule helper for the elements to refresh, and
 * passes them to UpdateCompartments with the shape type and compartment name. The rule is
 * registered disabled, so it does nothing until it is enabled in the store.
 */
namespace dorbevo.Modelling.ClassDiagrams
{
	using System;
	using Microsoft.VisualStudio.Modeling;

	/// <summary>
	/// Rule on change of attribute property. 
	/// </summary>
	[RuleOn(typeof(ModelAttribute), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(ClassOperation), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(InterfaceOperation), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]

	#region CompartmentItemChangeRule

	internal sealed class CompartmentItemChangeRule : ChangeRule
	{

		public override void ElementPropertyChanged(ElementPropertyChangedEventArgs e)
		{
			CompartmentItemChangeRule.ElementPropertyChanged(e /* this event args */, false /* repaint only */);
		}

		internal static void ElementPropertyChanged(ElementPropertyChangedEventArgs e, bool repaintOnly)
		{
			// Each branch below dereferences e.ModelElement and e.DomainProperty, so a null
			// argument is rejected before either is read.
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}

			// name change of a Property or Operation Element under test
			if (e.ModelElement is ModelAttribute && e.DomainProperty.Id == ModelAttribute.NameAndTypeDomainPropertyId)
			{
				// For attributes, only the combined NameAndType property triggers a refresh; edits
				// to other attribute properties leave the compartment as it is.
				var toUpdateCompartmentShapes = CompartmentItemAddRule.GetModelClassForClassShapeAttributesCompartment((ModelAttribute)e.ModelElement);
				CompartmentItemAddRule.UpdateCompartments(toUpdateCompartmentShapes, typeof(ClassShape), "AttributesCompartment", repaintOnly);
			}

			// Class operations are matched on the inherited Name property, so other operation
			// properties do not cause an update.
			if (e.ModelElement is ClassOperation && e.DomainProperty.Id == NamedElement.NameDomainPropertyId)
			{
				var toUpdateCompartmentShapes = CompartmentItemAddRule.GetModelClassForClassShapeOperationsCompartment((ClassOperation)e.ModelElement);
				CompartmentItemAddRule.UpdateCompartments(toUpdateCompartmentShapes, typeof(ClassShape), "OperationsCompartment", repaintOnly);
			}

			// name change of a interface operation Element under test
			if (e.ModelElement is InterfaceOperation && e.DomainProperty.Id == NamedElement.NameDomainPropertyId)
			{
				// Same check as for class operations, but it refreshes the OperationsCompartment
				// on InterfaceShape rather than ClassShape.
				var toUpdateCompartmentShapes = CompartmentItemAddRule.GetModelInterfaceForInterfaceShapeOperationsCompartment((InterfaceOperation)e.ModelElement);
				CompartmentItemAddRule.UpdateCompartments(toUpdateCompartmentShapes, typeof(InterfaceShape), "OperationsCompartment", repaintOnly);
			}
		}
	}

	#endregion

}
