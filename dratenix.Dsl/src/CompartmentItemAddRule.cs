/*
 * Keeps compartment shapes in step with the model when a property or method link is added at
 * top-level commit. Each added link is resolved to its owning element, that owner's shapes are
 * filtered by shape type, and the compartment named "Properties" or "Methods" is either repainted
 * or rebuilt. The rule entry point always rebuilds, while the static overload also lets callers
 * ask for a repaint only. The lookup helpers return at most one element, so an unowned item leads
 * to no shape work.
 */
namespace dratenix.Dsl
{
	using System;
	using System.Windows.Forms;
	using System.Collections;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	/// <summary>
	/// AddRule for compartment items.
	/// <para>This rule is used to automatically redraw shapes when there are updates to 
	/// child items displayed in a compartment shape. Currently compartment shapes are 
	/// not automatically redrawn when child items are modified. This support is only 
	/// added for domain classes/roles defined in this domain model that are presented
	/// in compartment childs.</para>
	/// </summary>
#pragma warning disable 618
	[RuleOn(typeof(PersistentObjectBaseHasProperties), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(PersistentObjectBaseHasMethods), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
#pragma warning restore 618
	internal sealed class CompartmentItemAddRule : AddRule
	{
		/// <summary>
		/// Rule method
		/// </summary>
		/// <param name="e">ElementAdded event data.</param>
		public override void ElementAdded(ElementAddedEventArgs e)
		{
			// The rule path never asks for a repaint only, so each matching compartment is rebuilt
			// from the model.
			ElementAdded(e, false);

		}
		/// <summary>
		/// When repaintOnly is true, matching shapes are only invalidated. When it is false, the
		/// named compartment's items are reinitialized.
		/// </summary>
		internal static void ElementAdded(ElementAddedEventArgs e, bool repaintOnly)
		{
			if (e == null)
			{
				// A null argument is rejected before any element is read.
				throw new System.ArgumentNullException("assertValue");
			}

			ModelElement element = e.ModelElement;
			// The rule runs at top-level commit, so the link may already be deleted by then; a
			// deleted link is skipped and no shape is touched.
			if (!element.IsDeleted)
			{
				// These four checks are independent, not else-if. A properties link therefore
				// updates both PersistentObjectShape and PersistentRootObjectShape "Properties"
				// compartments, and a methods link does the same for "Methods".
				if (element is PersistentObjectBaseHasProperties)
				{
					PersistentObjectBaseHasProperties moniker = (PersistentObjectBaseHasProperties)e.ModelElement;
					ICollection persistentObjectBaseHasProperties = GetPersistentObjectForPersistentObjectShapePropertiesCompartmentFromLastLink(moniker);
					UpdateCompartments(persistentObjectBaseHasProperties, typeof(PersistentObjectShape), "Properties", repaintOnly);
				}
				if (e.ModelElement is PersistentObjectBaseHasMethods)
				{
					PersistentObjectBaseHasMethods moniker = (PersistentObjectBaseHasMethods)(e.ModelElement);
					ICollection persistentObjectBaseHasMethods = GetPersistentObjectForPersistentObjectShapeMethodsCompartmentFromLastLink(moniker);
					UpdateCompartments(persistentObjectBaseHasMethods, typeof(PersistentObjectShape), "Methods", repaintOnly);
				}
				if (e.ModelElement is PersistentObjectBaseHasProperties)
				{
					PersistentObjectBaseHasProperties moniker = (PersistentObjectBaseHasProperties)e.ModelElement;
					// This returns the same owner as the PersistentObjectShape lookup. The shape
					// type passed to UpdateCompartments is what limits this call to
					// PersistentRootObjectShape instances.
					ICollection persistentRootObjectBaseHasProperties = GetPersistentRootObjectForPersistentRootObjectShapePropertiesCompartmentFromLastLink(moniker);
					UpdateCompartments(persistentRootObjectBaseHasProperties, typeof(PersistentRootObjectShape), "Properties", repaintOnly);
				}
				if (e.ModelElement is PersistentObjectBaseHasMethods)
				{
					PersistentObjectBaseHasMethods moniker = (PersistentObjectBaseHasMethods)(e.ModelElement);
					ICollection persistentRootObjectBaseHasMethods = GetPersistentRootObjectForPersistentRootObjectShapeMethodsCompartmentFromLastLink(moniker);
					UpdateCompartments(persistentRootObjectBaseHasMethods, typeof(PersistentRootObjectShape), "Methods", repaintOnly);
				}
			}
		}

		/// <summary>
		/// The owner is wrapped in a one-element array, or an empty array if the link has no owner.
		/// An empty result makes UpdateCompartments loop zero times.
		/// </summary>
		internal static ICollection GetPersistentObjectForPersistentObjectShapePropertiesCompartmentFromLastLink(PersistentObjectBaseHasProperties root)
		{
			PersistentObjectBase referencedElement = root.PersistentObjectBase;
			if (referencedElement == null)
			{
				return new ModelElement[] { };
			}
			ModelElement[] moniker = new ModelElement[1];
			moniker[0] = referencedElement;
			return moniker;
		}
		/// <summary>
		/// Unlike the FromLastLink variants, this takes the Property item itself rather than the
		/// link, and reads the item's owner directly.
		/// </summary>
		internal static ICollection GetPersistentObjectForPersistentObjectShapePropertiesCompartment(Property root)
		{
			PersistentObjectBase referencedElement = root.PersistentObjectBase;
			if (referencedElement == null)
			{
				return new ModelElement[] { };
			}
			ModelElement[] moniker = new ModelElement[1];
			moniker[0] = referencedElement;
			return moniker;
		}
		internal static ICollection GetPersistentObjectForPersistentObjectShapeMethodsCompartmentFromLastLink(PersistentObjectBaseHasMethods root)
		{
			PersistentObjectBase referencedElement = root.PersistentObjectBase;
			if (referencedElement == null)
			{
				return new ModelElement[] { };
			}
			ModelElement[] moniker = new ModelElement[1];
			moniker[0] = referencedElement;
			return moniker;
		}
		internal static ICollection GetPersistentObjectForPersistentObjectShapeMethodsCompartment(Method root)
		{
			PersistentObjectBase referencedElement = root.PersistentObjectBase;
			if (referencedElement == null)
			{
				return new ModelElement[] { };
			}
			ModelElement[] moniker = new ModelElement[1];
			moniker[0] = referencedElement;
			return moniker;
		}
		internal static ICollection GetPersistentRootObjectForPersistentRootObjectShapePropertiesCompartmentFromLastLink(PersistentObjectBaseHasProperties root)
		{
			PersistentObjectBase referencedElement = root.PersistentObjectBase;
			if (referencedElement == null)
			{
				return new ModelElement[] { };
			}
			ModelElement[] moniker = new ModelElement[1];
			moniker[0] = referencedElement;
			return moniker;
		}
		internal static ICollection GetPersistentRootObjectForPersistentRootObjectShapePropertiesCompartment(Property root)
		{
			PersistentObjectBase referencedElement = root.PersistentObjectBase;
			if (referencedElement == null)
			{
				return new ModelElement[] { };
			}
			ModelElement[] moniker = new ModelElement[1];
			moniker[0] = referencedElement;
			return moniker;
		}
		internal static ICollection GetPersistentRootObjectForPersistentRootObjectShapeMethodsCompartmentFromLastLink(PersistentObjectBaseHasMethods root)
		{
			PersistentObjectBase referencedElement = root.PersistentObjectBase;
			if (referencedElement == null)
			{
				return new ModelElement[] { };
			}
			ModelElement[] moniker = new ModelElement[1];
			moniker[0] = referencedElement;
			return moniker;
		}
		internal static ICollection GetPersistentRootObjectForPersistentRootObjectShapeMethodsCompartment(Method root)
		{
			PersistentObjectBase referencedElement = root.PersistentObjectBase;
			if (referencedElement == null)
			{
				return new ModelElement[] { };
			}
			ModelElement[] moniker = new ModelElement[1];
			moniker[0] = referencedElement;
			return moniker;
		}
		/// <summary>
		/// Each element's presentation elements are walked. Only compartment shapes whose runtime
		/// type is shapeType or derives from it are changed; connectors and shapes of other types
		/// are skipped.
		/// </summary>
		internal static void UpdateCompartments(IEnumerable elements, Type shapeType, string compartmentName, bool repaintOnly)
		{
			foreach (ModelElement element in elements)
			{
				LinkedElementCollection<PresentationElement> presentationElements = PresentationViewsSubject.GetPresentation(element);
				foreach (PresentationElement baseShape in presentationElements)
				{
					CompartmentShape compartmentShape = baseShape as CompartmentShape;
					// IsAssignableFrom also accepts subclasses. With shapeType set to
					// PersistentObjectShape, a shape whose class derives from it is updated too.
					if (compartmentShape != null && shapeType.IsAssignableFrom(compartmentShape.GetType()))
					{
						if (repaintOnly)
						{
							// Invalidate only schedules a redraw and leaves the compartment's item
							// list as it is.
							compartmentShape.Invalidate();
						}
						else
						{
							CompartmentMapping[] mappings = compartmentShape.GetCompartmentMappings();
							foreach (CompartmentMapping mapping in mappings)
							{
								// The compartment id must match the given name exactly, since this
								// is an ordinal string compare. If no mapping matches, the shape
								// is left unchanged.
								if (mapping.CompartmentId == compartmentName)
								{
									// This rebuilds the compartment's items from the current
									// model, so the newly added item appears.
									mapping.InitializeCompartmentShape(compartmentShape);
									// Only the first mapping with a matching id is reinitialized.
									break;
								}
							}
						}
					}
				}
			}
		}
	}
}
