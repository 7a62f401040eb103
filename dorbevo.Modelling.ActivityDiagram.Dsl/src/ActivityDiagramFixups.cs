namespace dorbevo.Modelling.ActivityDiagram
{
	using Microsoft.VisualStudio.Modeling;
	using System;
	using System.Collections.ObjectModel;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	// One of these rules will be created for each Domain Model associated with the current
	// diagram.
	internal class FixUpDiagramBase : AddRule
	{
		#region FixUpDiagram rule helper methods

		/// <summary>
		/// Checks whether this ModelElement should be skipped in ElementAdded event handler.
		/// </summary>
		protected virtual bool SkipFixup(ModelElement childElement)
		{
			return childElement.IsDeleted;
		}
		#endregion
	}

	// ------------------------------ FixUpDiagram ------------------------------

	/// <summary>
	/// Places the shapes of newly added elements and links on the diagram.
	/// These rules are initially disabled and only enabled when fixup
	/// processing takes place.
	/// </summary>
	[RuleOn(typeof(Actor), FireTime = TimeToFire.LocalCommit, Priority  = 300010, InitiallyDisabled = true)]
	[RuleOn(typeof(Comment), FireTime = TimeToFire.LocalCommit, Priority  = 300020, InitiallyDisabled = true)]
	[RuleOn(typeof(CommentReferencesSubjects), FireTime = TimeToFire.LocalCommit, Priority  = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(EndPoint), FireTime = TimeToFire.LocalCommit, Priority  = 300020, InitiallyDisabled = true)]
	[RuleOn(typeof(Flow), FireTime = TimeToFire.LocalCommit, Priority  = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(MergeBranch), FireTime = TimeToFire.LocalCommit, Priority  = 300020, InitiallyDisabled = true)]
	[RuleOn(typeof(ObjectFlow), FireTime = TimeToFire.LocalCommit, Priority  = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(ObjectInState), FireTime = TimeToFire.LocalCommit, Priority  = 300020, InitiallyDisabled = true)]
	[RuleOn(typeof(Synchronization), FireTime = TimeToFire.LocalCommit, Priority  = 300020, InitiallyDisabled = true)]
	[RuleOn(typeof(Task), FireTime = TimeToFire.LocalCommit, Priority  = 300020, InitiallyDisabled = true)]
	[RuleOn(typeof(StartPoint), FireTime = TimeToFire.LocalCommit, Priority  = 300020, InitiallyDisabled = true)]
	internal sealed class FixUpDiagram : FixUpDiagramBase
	{
		/// <summary>
		/// Runs at local commit so that end shapes of links already exist when the link is placed;
		/// link types carry priority 300100, after the 300010 and 300020 of shape types.
		/// </summary>
		public override void ElementAdded(ElementAddedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}
			ModelElement childElement = e.ModelElement;

			// Deleted elements are skipped, since the rule fires at local commit and the element
			// may have been removed earlier in the same transaction.
			if (SkipFixup(childElement))
			{
				return;
			}

			ModelElement parentElement;
			ElementLink elementLink = childElement as ElementLink;
			// Links are checked first because their container depends on where both end shapes
			// already sit, not on a model owner.
			if (elementLink != null)
			{
				parentElement = FixUpDiagram.GetParentForRelationship(elementLink);
			}
			else
			{	// place all other elements
				Task task = childElement as Task;
				if (task != null)
				{
					parentElement = GetParentForTask(task);
				}
				else
				{
					ObjectInState objectInState = childElement as ObjectInState;
					if (objectInState != null)
					{
						parentElement = GetParentForObjectInState(objectInState);
					}
					else
					{
						MergeBranch mergeBranch = childElement as MergeBranch;
						if (mergeBranch != null)
						{
							parentElement = GetParentForMergeBranch(mergeBranch);
						}
						else
						{
							EndPoint endPoint = childElement as EndPoint;
							if (endPoint != null)
							{
								parentElement = GetParentForEndPoint(endPoint);
							}
							else
							{
								StartPoint startPoint = childElement as StartPoint;
								if (startPoint != null)
								{
									parentElement = GetParentForStartPoint(startPoint);
								}
								else
								{
									Synchronization synchronization = childElement as Synchronization;
									if (synchronization != null)
									{
										parentElement = GetParentForSynchronization(synchronization);
									}
									else
									{
										Comment comment = childElement as Comment;
										if (comment != null)
										{
											parentElement = GetParentForComment(comment);
										}
										else
										{
											Actor actor = childElement as Actor;
											if (actor != null)
											{
												parentElement = GetParentForActor(actor);
											}
											else
											{
												// Types with no parent lookup get no shape; a null
												// parent also skips the fixup below.
												parentElement = null;
											}
										}
									}
								}
							}
						}
					}
				}
			}

			// A task or similar node with no Actor has a null parent here and so gets no shape at
			// all.
			if (parentElement != null)
			{
				// The parent is a FlowGraph for actors and comments, and an Actor (its swimlane)
				// for flow nodes.
				Diagram.FixUpDiagram(parentElement, childElement);
			}
		}


		/// <summary>
		/// Get the Diagram or SwimlaneShape to use for parent of the 'Task'.
		/// </summary>
		public static Actor GetParentForTask(FlowElement root)
		{
			return root.Actor;
		}
		/// <summary>
		/// Get the Diagram or SwimlaneShape to use for parent of the 'Comment'.
		/// </summary>
		public static FlowGraph GetParentForComment(Comment root)
		{
			return root.FlowGraph;
		}
		/// <summary>
		/// Get the Diagram or SwimlaneShape to use for parent of the 'MergeBranch'.
		/// </summary>
		public static Actor GetParentForMergeBranch(FlowElement root)
		{
			return root.Actor;
		}
		/// <summary>
		/// Get the Diagram or SwimlaneShape to use for parent of the 'EndPoint'.
		/// </summary>
		public static Actor GetParentForEndPoint(FlowElement root)
		{
			return root.Actor;
		}
		/// <summary>
		/// Get the Diagram or SwimlaneShape to use for parent of the 'StartPoint'.
		/// </summary>
		public static Actor GetParentForStartPoint(FlowElement root)
		{
			return root.Actor;
		}
		/// <summary>
		/// Get the Diagram or SwimlaneShape to use for parent of the 'Synchronization'.
		/// </summary>
		public static Actor GetParentForSynchronization(FlowElement root)
		{
			return root.Actor;
		}
		/// <summary>
		/// Get the Diagram or SwimlaneShape to use for parent of the 'Actor'.
		/// </summary>
		public static FlowGraph GetParentForActor(Actor root)
		{
			return root.FlowGraph;
		}
		/// <summary>
		/// Get the Diagram or SwimlaneShape to use for parent of the 'ObjectInState'.
		/// </summary>
		public static Actor GetParentForObjectInState(FlowElement root)
		{
			return root.Actor;
		}

		private static ModelElement GetParentForRelationship(ElementLink elementLink)
		{
			ReadOnlyCollection<ModelElement> linkedElements = elementLink.LinkedElements;

			// Only binary links are placed; any other count of role players returns null and no
			// connector is drawn.
			if (linkedElements.Count == 2)
			{
				ShapeElement fromShape = linkedElements[0] as ShapeElement;
				ShapeElement toShape = linkedElements[1] as ShapeElement;

				// A link end may be a model element rather than a shape; then its first
				// ShapeElement presentation stands in for it, and an end with no shape yields no
				// parent.
				if (fromShape == null)
				{
					LinkedElementCollection<PresentationElement> fromShapes = PresentationViewsSubject.GetPresentation(linkedElements[0]);
					foreach (PresentationElement presentationElement in fromShapes)
					{
						ShapeElement shape = presentationElement as ShapeElement;
						if (shape != null)
						{
							fromShape = shape;
							break;
						}
					}
				}
				if (toShape == null)
				{
					LinkedElementCollection<PresentationElement> toShapes = PresentationViewsSubject.GetPresentation(linkedElements[1]);
					foreach (PresentationElement presentationElement in toShapes)
					{
						ShapeElement shape = presentationElement as ShapeElement;
						if (shape != null)
						{
							toShape = shape;
							break;
						}
					}
				}
				if (fromShape != null && toShape != null)
				{
					ShapeElement srcParent = fromShape.ParentShape;
					ShapeElement tgtParent = toShape.ParentShape;
					bool found = false;
					// Walk up from the source's parent until it is the target's parent or one of
					// the target's ancestors; the first such shape is the nearest common container
					// of both ends.
					while (srcParent != null && srcParent != tgtParent) // they might be identical, if both shapes are nested directly inside some parent
					{
						ShapeElement tgtAncestor = tgtParent;
						while (tgtAncestor != null)
						{
							if (srcParent == tgtAncestor)
							{
								found = true;
								break;
							}
							tgtAncestor = tgtAncestor.ParentShape;
						}
						if (found)
						{
							break;
						}
						srcParent = srcParent.ParentShape;
						if (srcParent == null)
						{
							break;
						}
					}
					// The common container may be some nested shape, so keep climbing to the first
					// Diagram or SwimlaneShape, since only those are used as hosts for connectors
					// here.
					while (srcParent != null)
					{
						if (srcParent is Diagram || srcParent is SwimlaneShape)
						{
							break;
						}
						srcParent = srcParent.ParentShape;
					}
					// If neither end sits under a Diagram or SwimlaneShape, srcParent is null at
					// this point and no parent is returned.
					return srcParent != null ? srcParent.ModelElement : null;
				}
			}
			return null;
		}
	}

}
