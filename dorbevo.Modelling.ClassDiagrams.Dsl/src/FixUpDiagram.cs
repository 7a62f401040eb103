/*
 * Keeps diagram presentation in step with the model through store rules that fire at local commit
 * and are declared initially disabled, so they do not fire until enabled. FixUpDiagram reacts to
 * added classes, interfaces, comments, multiple associations and the listed relationships: it
 * works out which model element's diagram (or swimlane) should host the new item and hands both to
 * Diagram.FixUpDiagram, which creates the shape or connector. CompartmentItemAddRule and
 * CompartmentItemDeleteRule react to attribute and operation links being added or removed. They
 * find the owning class or interface and rebuild one named compartment on every ClassShape or
 * InterfaceShape presenting it, or only repaint it when repaintOnly is set. The delete rule reuses
 * the add rule's static helpers, so both touch the same compartments.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
namespace dorbevo.Modelling.ClassDiagrams
{
	#region FixUpDiagram rule class
	/// <summary>
	/// Base class for the rules that add shapes for elements and relationships
	/// </summary>
	internal class FixUpDiagramBase : AddRule
	{
		#region Helper methods
	    /// <summary>
		/// Check to see if an element is deleted or is in the process of being deleted.
		/// </summary>
		protected virtual bool SkipFixup(ModelElement childElement)
		{
			// Only IsDeleted is checked; the method is virtual so a subclass could add further
			// conditions.
			return childElement.IsDeleted;
		}
		#endregion // Helper methods
	}
	#endregion // FixUpDiagram rule class
	#region Shape FixUp
	// Node types share one priority value and relationship types another; each attribute registers
	// this one rule class for that type.
	[RuleOn(typeof(ModelClass), FireTime = TimeToFire.LocalCommit, Priority = 300020, InitiallyDisabled = true)] // AddRule
	[RuleOn(typeof(ModelInterface), FireTime = TimeToFire.LocalCommit, Priority = 300020, InitiallyDisabled = true)] // AddRule
	[RuleOn(typeof(Comment), FireTime = TimeToFire.LocalCommit, Priority = 300020, InitiallyDisabled = true)] // AddRule
	[RuleOn(typeof(Association), FireTime = TimeToFire.LocalCommit, Priority = 300100, InitiallyDisabled = true)] // AddRule
	[RuleOn(typeof(MultipleAssociationRole), FireTime = TimeToFire.LocalCommit, Priority = 300100, InitiallyDisabled = true)] // AddRule
	[RuleOn(typeof(AssociationClassRelationship), FireTime = TimeToFire.LocalCommit, Priority = 300100, InitiallyDisabled = true)] // AddRule
	[RuleOn(typeof(CommentsReferenceTypes), FireTime = TimeToFire.LocalCommit, Priority = 300100, InitiallyDisabled = true)] // AddRule
	[RuleOn(typeof(Generalization), FireTime = TimeToFire.LocalCommit, Priority = 300100, InitiallyDisabled = true)] // AddRule
	[RuleOn(typeof(Implementation), FireTime = TimeToFire.LocalCommit, Priority = 300100, InitiallyDisabled = true)] // AddRule
	[RuleOn(typeof(MultipleAssociation), FireTime = TimeToFire.LocalCommit, Priority = 300020, InitiallyDisabled = true)] // AddRule
	#endregion
	internal sealed class FixUpDiagram : FixUpDiagramBase
	{
		#region Methods
		/// <summary>
		/// Adds the shape or connector of an element added to the model to the diagrams that show its parent.
		/// </summary>
		public override void ElementAdded(ElementAddedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}
			ModelElement childElement = e.ModelElement;
			// Because the rule runs at local commit, an element added earlier in the transaction
			// may already be deleted by now, and it must not get a shape.
			if (this.SkipFixup(childElement))
			{
				return;
			}
			ModelElement parentElement = null;
			// ElementLink is tested first, so every relationship type takes the link path; a type
			// matched by no branch leaves parentElement null and gets no shape.
			if (childElement is ElementLink)
			{
				parentElement = GetParentForRelationship((ElementLink)childElement);
			}
			else if (childElement is ModelClass)
			{
				parentElement = GetParentForModelClass((ModelType)childElement);
			}
			else if (childElement is ModelInterface)
			{
				parentElement = GetParentForModelInterface((ModelType)childElement);
			}
			else if (childElement is MultipleAssociation)
			{
				parentElement = GetParentForMultipleAssociation((ModelType)childElement);
			}
			else if (childElement is Comment)
			{
				parentElement = GetParentForComment((Comment)childElement);
			}
			// A null parent means no host could be found (for example, a link end with no shape
			// yet), so nothing is drawn.
			if (parentElement != null)
			{
				Diagram.FixUpDiagram(parentElement, childElement);
			}
		}
		/// <summary>
		/// GetParentForModelClass
		/// </summary>
		public static ModelRoot GetParentForModelClass(ModelType root)
		{
				 // Classes, interfaces, comments and multiple associations are all hosted by the
				 // diagrams of the model root they belong to; a null root means no shape is added.
				 return (((root.ModelRoot)));
		}
		/// <summary>
		/// GetParentForModelInterface
		/// </summary>
		public static ModelRoot GetParentForModelInterface(ModelType root)
		{
				 return (((root.ModelRoot)));
		}
		/// <summary>
		/// GetParentForComment
		/// </summary>
		public static ModelRoot GetParentForComment(Comment root)
		{
				 return (((root.ModelRoot)));
		}
		/// <summary>
		/// GetParentForMultipleAssociation
		/// </summary>
		public static ModelRoot GetParentForMultipleAssociation(ModelType root)
		{
				 return (((root.ModelRoot)));
		}
		/// <summary>
		/// Finds the host for a connector from the shapes of its two ends rather than from the
		/// model, so the connector lands in the same diagram or swimlane as its ends.
		/// </summary>
		private static ModelElement GetParentForRelationship(ElementLink elementLink)
		{
			ReadOnlyCollection<ModelElement> relatedElements = elementLink.LinkedElements;
			// Only binary links are handled; any other number of linked elements yields no host.
			if (!relatedElements.Count.Equals(2))
			{
				return null;
			}
			// An end may itself be a shape; otherwise the first ShapeElement among its
			// presentations is used, so with several diagrams only the first one found is
			// considered.
			ShapeElement source = relatedElements[0] as ShapeElement;
			ShapeElement target = relatedElements[1] as ShapeElement;
			ShapeElement shape;
			if (source == null)
			{
				foreach (PresentationElement presentationElement in PresentationViewsSubject.GetPresentation(relatedElements[0]))
				{
					shape = presentationElement as ShapeElement;
					if (shape != null)
					{
						source = shape;
						break;
					}
				}
			}
			if (target == null)
			{
				foreach (PresentationElement presentationElement in PresentationViewsSubject.GetPresentation(relatedElements[1]))
				{
					shape = presentationElement as ShapeElement;
					if (shape != null)
					{
						target = shape;
						break;
					}
				}
			}
			// Without a shape for both ends there is nowhere to draw the connector.
			if ((source == null) || (target == null))
			{
				return null;
			}
			ShapeElement location;
			// Example: source sits directly on diagram D and target inside swimlane S on D.
			// sourceParent is D and targetParent is S; the inner walk goes S then D, matches D and
			// breaks. The second loop stops at once because D is a Diagram, so D's model element
			// is returned.
			ShapeElement sourceParent = source.ParentShape;
			ShapeElement targetParent = target.ParentShape;
			// Find the innermost shape that contains both ends,
			// then walk up from there to the nearest diagram or swimlane.
			while ((sourceParent != targetParent) && (sourceParent != null))
			{
				// Try matching source against the ancestors of target
				location = targetParent;
				// Walks up the target's ancestors looking for the current source ancestor.
				while ((location != sourceParent) && (location != null))
				{
					location = location.ParentShape;
				}
				if (location == sourceParent)
				{
					break;
				}
				// No common container at this level, so the source side moves up one level and the
				// search repeats.
				sourceParent = sourceParent.ParentShape;
			}
			// The common container may be a nested shape, so climb to the nearest Diagram or
			// SwimlaneShape, which is what actually hosts connectors.
			while (sourceParent != null && !(sourceParent is Diagram || sourceParent is SwimlaneShape))
			{
				sourceParent = sourceParent.ParentShape;
			}
			return sourceParent.ModelElement;
		}
		#endregion // Methods
	}
	#region CompartmentItem add
	#region CompositeAdd attributes
	// Fires when an attribute or operation is linked to its owner, so the owner's compartment
	// lists the new item.
	[RuleOn(typeof(ClassHasAttributes), FireTime = TimeToFire.LocalCommit, InitiallyDisabled = true)] // AddRule
	[RuleOn(typeof(ClassHasOperations), FireTime = TimeToFire.LocalCommit, InitiallyDisabled = true)] // AddRule
	[RuleOn(typeof(InterfaceHasOperation), FireTime = TimeToFire.LocalCommit, InitiallyDisabled = true)] // AddRule
	#endregion
	internal sealed class CompartmentItemAddRule : AddRule
	{
		#region Rule helpers
		/// <summary>
		/// ElementAdded hosting.
		/// </summary>
		/// <param name="e">An <see cref="ElementAddedEventArgs"/> that contains the event data.</param>
		/// <remarks>Implements <see cref="AddRule.ElementAdded"/></remarks>
		public override void ElementAdded(ElementAddedEventArgs e)
		{
			// The rule itself always rebuilds compartments; repaint-only mode is reached only
			// through the static overload.
			ElementAdded(e, false);
		}
		/// <summary>
		/// With repaintOnly true, matching shapes are only invalidated and redrawn; otherwise the
		/// named compartment is reinitialised from the model.
		/// </summary>
		internal static void ElementAdded(ElementAddedEventArgs e, bool repaintOnly)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}
			ModelElement modelElement = e.ModelElement;
			if (modelElement.IsDeleted)
			{
				return;
			}
			if (e.ModelElement is ClassHasAttributes)
			{
				IEnumerable affectedElements = GetModelClassForClassShapeAttributesCompartmentFromLastLink((ClassHasAttributes)e.ModelElement);
				// The compartment name must equal the mapping's CompartmentId exactly, or no
				// compartment is rebuilt.
				UpdateCompartments(affectedElements, typeof(ClassShape), "AttributesCompartment", repaintOnly);
			}
			if (e.ModelElement is ClassHasOperations)
			{
				IEnumerable affectedElements = GetModelClassForClassShapeOperationsCompartmentFromLastLink((ClassHasOperations)e.ModelElement);
				UpdateCompartments(affectedElements, typeof(ClassShape), "OperationsCompartment", repaintOnly);
			}
			if (e.ModelElement is InterfaceHasOperation)
			{
				IEnumerable affectedElements = GetModelInterfaceForInterfaceShapeOperationsCompartmentFromLastLink((InterfaceHasOperation)e.ModelElement);
				// Interface shapes name their compartment "Operations", unlike the
				// "OperationsCompartment" used for classes.
				UpdateCompartments(affectedElements, typeof(InterfaceShape), "Operations", repaintOnly);
			}
		}
		#endregion // Rule helpers
		#region Element finding
		/// <summary>
		/// Returns the owning class as a one-item array, or an empty array when the link has no
		/// class, in which case UpdateCompartments does nothing.
		/// </summary>
		internal static ICollection GetModelClassForClassShapeAttributesCompartmentFromLastLink(ClassHasAttributes root)
		{
			ModelClass modelClass = root.ModelClass;
			if (modelClass == null)
			{
				return new ModelElement[0];
			}
			ModelElement[] accumulator = new ModelElement[] 
			{
				modelClass
			};
			return accumulator;
		}
		/// <summary>
		/// Same result as the link-based variant, but starts from the attribute itself instead of
		/// its link.
		/// </summary>
		internal static ICollection GetModelClassForClassShapeAttributesCompartment(ModelAttribute root)
		{
			ModelClass modelClass = root.ModelClass;
			if (modelClass == null)
			{
				return new ModelElement[0];
			}
			ModelElement[] accumulator = new ModelElement[] 
			{
				modelClass
			};
			return accumulator;
		}
		internal static ICollection GetModelClassForClassShapeOperationsCompartmentFromLastLink(ClassHasOperations root)
		{
			ModelClass modelClass = root.ModelClass;
			if (modelClass == null)
			{
				return new ModelElement[0];
			}
			ModelElement[] accumulator = new ModelElement[] 
			{
				modelClass
			};
			return accumulator;
		}
		/// <summary>
		/// Starts from the operation instead of the link; the result shape is the same.
		/// </summary>
		internal static ICollection GetModelClassForClassShapeOperationsCompartment(ClassOperation root)
		{
			ModelClass modelClass = root.ModelClass;
			if (modelClass == null)
			{
				return new ModelElement[0];
			}
			ModelElement[] accumulator = new ModelElement[] 
			{
				modelClass
			};
			return accumulator;
		}
		internal static ICollection GetModelInterfaceForInterfaceShapeOperationsCompartmentFromLastLink(InterfaceHasOperation root)
		{
			ModelInterface modelInterface = root.Interface;
			if (modelInterface == null)
			{
				return new ModelElement[0];
			}
			ModelElement[] accumulator = new ModelElement[] 
			{
				modelInterface
			};
			return accumulator;
		}
		/// <summary>
		/// Interface counterpart that starts from the operation; yields an empty array when no
		/// interface is set.
		/// </summary>
		internal static ICollection GetModelInterfaceForInterfaceShapeOperationsCompartment(InterfaceOperation root)
		{
			ModelInterface modelInterface = root.Interface;
			if (modelInterface == null)
			{
				return new ModelElement[0];
			}
			ModelElement[] accumulator = new ModelElement[] 
			{
				modelInterface
			};
			return accumulator;
		}
		#endregion // Element finding
		#region Compartment updating
		/// <summary>
		/// Visits every presentation of every element, so one class shown on several diagrams has
		/// each of its shapes updated.
		/// </summary>
		internal static void UpdateCompartments(IEnumerable elements, Type shapeType, string compartmentName, bool repaintOnly)
		{
			foreach (ModelElement element in elements)
			{
				foreach (PresentationElement pel in PresentationViewsSubject.GetPresentation(element))
				{
					CompartmentShape compartmentShape = pel as CompartmentShape;
					if (compartmentShape == null)
					{
						continue;
					}
					// IsAssignableFrom also accepts subclasses of the requested shape type.
					if (!shapeType.IsAssignableFrom(compartmentShape.GetType()))
					{
						continue;
					}
					if (repaintOnly)
					{
						compartmentShape.Invalidate();
					}
					else
					{
						// Only the first mapping whose id matches is reinitialised; other
						// compartments on the shape stay untouched.
						foreach (CompartmentMapping mapping in compartmentShape.GetCompartmentMappings())
						{
							if (mapping.CompartmentId == compartmentName)
							{
								mapping.InitializeCompartmentShape(compartmentShape);
								break;
							}
						}
					}
				}
			}
		}
		#endregion // Compartment updating
	}
	#endregion // CompartmentItem add
	#region CompartmentItem delete
	#region CompositeDelete attributes
	[RuleOn(typeof(InterfaceHasOperation), FireTime = TimeToFire.LocalCommit, InitiallyDisabled = true)] // DeleteRule
	[RuleOn(typeof(ClassHasOperations), FireTime = TimeToFire.LocalCommit, InitiallyDisabled = true)] // DeleteRule
	[RuleOn(typeof(ClassHasAttributes), FireTime = TimeToFire.LocalCommit, InitiallyDisabled = true)] // DeleteRule
	#endregion
	internal sealed class CompartmentItemDeleteRule : DeleteRule
	{
		#region Rule helpers
		/// <summary>
		/// ElementDeleted hosting.
		/// </summary>
		/// <param name="e">An <see cref="ElementDeletedEventArgs"/> that contains the event data.</param>
		public override void ElementDeleted(ElementDeletedEventArgs e)
		{
			// Like the add rule, the rule entry point always rebuilds rather than only repainting.
			ElementDeleted(e, false);
		}
		/// <summary>
		/// Unlike the add rule there is no IsDeleted guard, because the link handled here is the
		/// one being deleted; its owner is still read from it.
		/// </summary>
		internal static void ElementDeleted(ElementDeletedEventArgs e, bool repaintOnly)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}
			
			ICollection affectedElements;
			if (e.ModelElement is ClassHasAttributes)
			{
				ClassHasAttributes editingContext = (ClassHasAttributes)e.ModelElement;
				// Uses the add rule's helpers and compartment names so that additions and
				// deletions refresh the same compartments.
				affectedElements = CompartmentItemAddRule.GetModelClassForClassShapeAttributesCompartmentFromLastLink(editingContext);
				CompartmentItemAddRule.UpdateCompartments(affectedElements, typeof(ClassShape), "AttributesCompartment", repaintOnly);
			}
			if (e.ModelElement is ClassHasOperations)
			{
				affectedElements = CompartmentItemAddRule.GetModelClassForClassShapeOperationsCompartmentFromLastLink((ClassHasOperations)e.ModelElement);
				CompartmentItemAddRule.UpdateCompartments(affectedElements, typeof(ClassShape), "OperationsCompartment", repaintOnly);
			}
			if (e.ModelElement is InterfaceHasOperation)
			{
				affectedElements = CompartmentItemAddRule.GetModelInterfaceForInterfaceShapeOperationsCompartmentFromLastLink((InterfaceHasOperation)e.ModelElement);
				CompartmentItemAddRule.UpdateCompartments(affectedElements, typeof(InterfaceShape), "Operations", repaintOnly);
			}
		}
		#endregion // Rule helpers
	}
	#endregion // CompartmentItem delete
}
