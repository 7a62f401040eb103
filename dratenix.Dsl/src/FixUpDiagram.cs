namespace dratenix.Dsl
{
	using System;
	using System.Collections.ObjectModel;
	using System.Linq;
	using System.Windows.Forms;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using Microsoft.VisualStudio.Modeling;
	using dratenix.Dsl;

	/// <summary>FixUpDiagram Rule: ElementAdded.</summary>
	[RuleOn(typeof(PersistentObject), FireTime = TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)]
	[RuleOn(typeof(PersistentRootObject), FireTime = TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)]
	[RuleOn(typeof(Association), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(Containment), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(Comment), FireTime = TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)]
	[RuleOn(typeof(CommentsReferencePersistentObjectBases), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(Generalization), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	internal sealed class FixUpDiagram : FixUpDiagramBase
	{
		/// <summary>
		/// Called by the rule engine when this rule fires.
		/// </summary>
		/// <param name="e">ElementAdded event args</param>
		public override void ElementAdded(ElementAddedEventArgs e)
		{
			// The rule engine passes the arguments, so a null here is a caller error; the thrown
			// parameter name does not match the method's own parameter.
			if (e == null)
			{
				throw new System.ArgumentNullException("assertValue");
			}

			ModelElement childElement = e.ModelElement;

			// An element added and then deleted in the same transaction is still reported at
			// top-level commit; it must get no shape.
			if (SkipFixup(childElement))
			{
				return;
			}

			ModelElement parentElement;

			#region Modify this region to change the handling of this rule
			// Links are tested first, so every relationship listed on the class goes through the
			// shape-based search and not the model-owner lookup.
			if (childElement is ElementLink)
			{
				parentElement = GetParentForRelationship((ElementLink)childElement);
			}
			else if (childElement is PersistentObject)
			{
				parentElement = GetParentForPersistentObject((PersistentObject)childElement);
			}
			else if (childElement is PersistentRootObject)
			{
				parentElement = GetParentForPersistentRootObject((PersistentRootObject)childElement);
			}
			else if (childElement is Comment)
			{
				parentElement = GetParentForComment((Comment)childElement);
			}
			else
			{
				// Element types with no branch here get no shape from this rule.
				parentElement = null;
			}
			#endregion

			// A null parent means no target diagram could be found, so the element stays without a
			// shape.
			if (parentElement != null)
			{
				Diagram.FixUpDiagram(parentElement, childElement);
			}
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly",
			Justification = "Will regenerate with DslDesigner")]
		public static PersistentObjectModel GetParentForPersistentObject(PersistentObject root)
		{
			// Null when the element is not yet embedded in a model, which leaves it without a
			// shape.
			return root.PersistentObjectModel;
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly",
			Justification = "Will regenerate with DslDesigner")]
		public static PersistentObjectModel GetParentForComment(Comment root)
		{
			return root.PersistentObjectModel;
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly",
			Justification = "Will regenerate with DslDesigner")]
		public static PersistentObjectModel GetParentForPersistentRootObject(PersistentRootObject root)
		{
			return root.PersistentObjectModel;
		}
		/// <summary>
		/// Returns the model element of the innermost diagram or swimlane that holds both end
		/// shapes, or null when either end has no shape or the two share no ancestor.
		/// </summary>
		private static ModelElement GetParentForRelationship(ElementLink elementLink)
		{
			ReadOnlyCollection<ModelElement> linkedElements = elementLink.LinkedElements;

			// This assumes a binary link
			if (2 != linkedElements.Count)
			{
				return null;
			}

			// An end that is itself a shape is used directly; otherwise its first shape is looked
			// up below.
			ShapeElement sourceShape = linkedElements[0] as ShapeElement;
			ShapeElement targetShape = linkedElements[1] as ShapeElement;

			if (sourceShape == null)
			{
				// Find the shape for the source element.
				// If multiple shapes exist, we will just take the first one
				LinkedElementCollection<PresentationElement> elementPresentations = PresentationViewsSubject.GetPresentation(linkedElements[0]);

				foreach (PresentationElement presentation in elementPresentations)
				{
					ShapeElement shape2 = presentation as ShapeElement;

					if (shape2 != null)
					{
						sourceShape = shape2;
						break;
					}
				}
			}

			if (targetShape == null)
			{
				// Find the shape for the target element.
				// If multiple shapes exist, we will just take the first one
				LinkedElementCollection<PresentationElement> elementPresentations = PresentationViewsSubject.GetPresentation(linkedElements[1]);

				foreach (PresentationElement presentation in elementPresentations)
				{
					ShapeElement shape2 = presentation as ShapeElement;

					if (shape2 != null)
					{
						targetShape = shape2;
						break;
					}
				}
			}

			// Both ends must already be drawn, which the lower priority of link rules helps by
			// letting element rules run first.
			if (sourceShape == null || targetShape == null)
			{
				return null;
			}

			ShapeElement commonContainer = sourceShape.ParentShape;
			ShapeElement targetParent = targetShape.ParentShape;
			// Walks up from the source's parent until it reaches the target's parent or an
			// ancestor of it. Example: source in A/B, target in A/C gives A.
			while (commonContainer != targetParent)
			{
				// The source chain ran out without meeting the target chain, so the ends share no
				// container.
				if (commonContainer == null)
				{
					return null;
				}

				ShapeElement testShape = targetParent;
				while ((commonContainer != testShape) && (null != testShape))
				{
					testShape = testShape.ParentShape;
				}
				if (commonContainer == testShape)
				{
					// commonContainer is an ancestor of targetParent
					break;
				}

				commonContainer = commonContainer.ParentShape;
			}

			// This code allows either real containers or virtual containers (swimlanes).
			// For a real container, replace:
			// !(commonContainer is Diagram || commonContainer is SwimlaneShape)
			// with
			// !(commonContainer is ContainerShape)
			while (commonContainer != null && !(commonContainer is Diagram || commonContainer is SwimlaneShape))
			{
				commonContainer = commonContainer.ParentShape;
			}

			return commonContainer != null ? commonContainer.ModelElement : null;
		}
	}

	/// <summary>
	/// Base class for the diagram fixup rules.
	/// </summary>
	internal class FixUpDiagramBase : AddRule
	{
		/// <summary>
		/// Handle shared skip logic
		/// </summary>
		/// <param name="childElement">Child being fixed up</param>
		/// <returns>True to skip fixup</returns>
		protected virtual bool SkipFixup(ModelElement childElement)
		{
			if (childElement.IsDeleted)
			{
				return true;
			}
			return false;
		}
	}
}
