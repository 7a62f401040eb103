namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// Base for add rules that place a shape on the diagram when a model element is added.
	/// </summary>
	internal class FixUpDiagramBase : global::Microsoft.VisualStudio.Modeling.AddRule
	{
		/// <summary>
		/// Determine whether this fixup rule should be skipped for the specified element.
		/// Override in derived classes to create a more restrictive fix-up rule.
		/// </summary>
		/// <param name="childElement">Element to be considered for fixup.</param>
		/// <returns>True to skip this element.</returns>
		protected virtual bool SkipFixup(global::Microsoft.VisualStudio.Modeling.ModelElement childElement)
		{
			// An element added and deleted within the same transaction may already be deleted by
			// commit time; giving it a shape would attach the shape to a dead element.
			return childElement.IsDeleted;
		}
	}

	// Runs at top-level commit, once the whole transaction is complete; it starts disabled, so the
	// rule does nothing until it is turned on. Links use priority 300100, higher than the 300020
	// used for elements.
	[global::Microsoft.VisualStudio.Modeling.RuleOnAttribute(typeof(global::dorbevo.Modelling.StateDiagrams.Synchronization), FireTime = global::Microsoft.VisualStudio.Modeling.TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)]
	[global::Microsoft.VisualStudio.Modeling.RuleOnAttribute(typeof(global::dorbevo.Modelling.StateDiagrams.Comment), FireTime = global::Microsoft.VisualStudio.Modeling.TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)]
	[global::Microsoft.VisualStudio.Modeling.RuleOnAttribute(typeof(global::dorbevo.Modelling.StateDiagrams.Flow), FireTime = global::Microsoft.VisualStudio.Modeling.TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	[global::Microsoft.VisualStudio.Modeling.RuleOnAttribute(typeof(global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects), FireTime = global::Microsoft.VisualStudio.Modeling.TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	[global::Microsoft.VisualStudio.Modeling.RuleOnAttribute(typeof(global::dorbevo.Modelling.StateDiagrams.StartPoint), FireTime = global::Microsoft.VisualStudio.Modeling.TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)]
	[global::Microsoft.VisualStudio.Modeling.RuleOnAttribute(typeof(global::dorbevo.Modelling.StateDiagrams.State), FireTime = global::Microsoft.VisualStudio.Modeling.TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)]
	[global::Microsoft.VisualStudio.Modeling.RuleOnAttribute(typeof(global::dorbevo.Modelling.StateDiagrams.EndPoint), FireTime = global::Microsoft.VisualStudio.Modeling.TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)]
	[global::Microsoft.VisualStudio.Modeling.RuleOnAttribute(typeof(global::dorbevo.Modelling.StateDiagrams.ConditionState), FireTime = global::Microsoft.VisualStudio.Modeling.TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)]
	internal sealed class FixUpDiagram : FixUpDiagramBase
	{
		public override void ElementAdded(global::Microsoft.VisualStudio.Modeling.ElementAddedEventArgs e)
		{
			// From this point on, e is taken to be non-null.
			if(e == null) throw new global::System.ArgumentNullException("e");
			
			global::Microsoft.VisualStudio.Modeling.ModelElement element = e.ModelElement;
			if (this.SkipFixup(element))
			{
				return;
			}
			
			// Find parent pattern for each newly added model element and insert a
			// presentation element for it into canvas of parent's diagram.
			global::Microsoft.VisualStudio.Modeling.ModelElement parent = null;
			// Links are tested first; the node types are told apart only after that.
			if(element is global::Microsoft.VisualStudio.Modeling.ElementLink)
			{
				parent = GetParentForRelationship((global::Microsoft.VisualStudio.Modeling.ElementLink)element);
			}
			else if (element is global::dorbevo.Modelling.StateDiagrams.EndPoint)
			{
				parent = GetParentForEndPoint((global::dorbevo.Modelling.StateDiagrams.EndPoint)element);
			}
			else if (element is global::dorbevo.Modelling.StateDiagrams.StartPoint)
			{
				parent = GetParentForStartPoint((global::dorbevo.Modelling.StateDiagrams.StartPoint)element);
			}
			else if (element is global::dorbevo.Modelling.StateDiagrams.Synchronization)
			{
				parent = GetParentForSynchronization((global::dorbevo.Modelling.StateDiagrams.Synchronization)element);
			}
			else if (element is global::dorbevo.Modelling.StateDiagrams.ConditionState)
			{
				parent = GetParentForConditionState((global::dorbevo.Modelling.StateDiagrams.ConditionState)element);
			}
			else if (element is global::dorbevo.Modelling.StateDiagrams.State)
			{
				parent = GetParentForState((global::dorbevo.Modelling.StateDiagrams.State)element);
			}
			else if (element is global::dorbevo.Modelling.StateDiagrams.Comment)
			{
				parent = GetParentForComment((global::dorbevo.Modelling.StateDiagrams.Comment)element);
			}

			// Elements with no owning graph, links with no shapes at their ends, and types not
			// listed above get no shape.
			if (parent != null)
			{
				global::Microsoft.VisualStudio.Modeling.Diagrams.Diagram.FixUpDiagram(parent, element);
			}
		}
		
		/// <summary>
		/// Returns the parent of a Comment (which is an StateGraph).
		/// </summary>
		/// <param name="root">The Comment.</param>
		/// <returns>The parent for the Comment.</returns>
		public static global::dorbevo.Modelling.StateDiagrams.StateGraph GetParentForComment(global::dorbevo.Modelling.StateDiagrams.Comment root)
		{
			// These methods dereference root without checking it, so a null argument throws; a
			// detached element gives back null.
			global::dorbevo.Modelling.StateDiagrams.Comment partitionedRoot = root;
			global::dorbevo.Modelling.StateDiagrams.StateGraph partitionedParent = partitionedRoot.StateGraph;
			global::dorbevo.Modelling.StateDiagrams.StateGraph parent = partitionedParent;
			if (parent != null)
			{
				return parent;
			}
			return null;
		}
		
		/// <summary>
		/// Returns the parent of a EndPoint (which is an FlowElement).
		/// </summary>
		/// <param name="root">The EndPoint.</param>
		/// <returns>The parent for the EndPoint.</returns>
		public static global::dorbevo.Modelling.StateDiagrams.StateGraph GetParentForEndPoint(global::dorbevo.Modelling.StateDiagrams.FlowElement root)
		{
			global::dorbevo.Modelling.StateDiagrams.FlowElement partitionedRoot = root;
			global::dorbevo.Modelling.StateDiagrams.StateGraph partitionedParent = partitionedRoot.StateGraph;
			global::dorbevo.Modelling.StateDiagrams.StateGraph parent = partitionedParent;
			if (parent != null)
			{
				return parent;
			}
			return null;
		}
		
		/// <summary>
		/// Returns the parent of a StartPoint (which is an FlowElement).
		/// </summary>
		/// <param name="root">The StartPoint.</param>
		/// <returns>The parent for the StartPoint.</returns>
		public static global::dorbevo.Modelling.StateDiagrams.StateGraph GetParentForStartPoint(global::dorbevo.Modelling.StateDiagrams.FlowElement root)
		{
			global::dorbevo.Modelling.StateDiagrams.FlowElement partitionedRoot = root;
			global::dorbevo.Modelling.StateDiagrams.StateGraph partitionedParent = partitionedRoot.StateGraph;
			global::dorbevo.Modelling.StateDiagrams.StateGraph parent = partitionedParent;
			if (parent != null)
			{
				return parent;
			}
			return null;
		}
		
		/// <summary>
		/// Returns the parent of a Synchronization (which is an FlowElement).
		/// </summary>
		/// <param name="root">The Synchronization.</param>
		/// <returns>The parent for the Synchronization.</returns>
		public static global::dorbevo.Modelling.StateDiagrams.StateGraph GetParentForSynchronization(global::dorbevo.Modelling.StateDiagrams.FlowElement root)
		{
			global::dorbevo.Modelling.StateDiagrams.FlowElement partitionedRoot = root;
			global::dorbevo.Modelling.StateDiagrams.StateGraph partitionedParent = partitionedRoot.StateGraph;
			global::dorbevo.Modelling.StateDiagrams.StateGraph parent = partitionedParent;
			if (parent != null)
			{
				return parent;
			}
			return null;
		}
		
		/// <summary>
		/// Returns the parent of a ConditionState (which is an FlowElement).
		/// </summary>
		/// <param name="root">The ConditionState.</param>
		/// <returns>The parent for the ConditionState.</returns>
		public static global::dorbevo.Modelling.StateDiagrams.StateGraph GetParentForConditionState(global::dorbevo.Modelling.StateDiagrams.FlowElement root)
		{
			global::dorbevo.Modelling.StateDiagrams.FlowElement partitionedRoot = root;
			global::dorbevo.Modelling.StateDiagrams.StateGraph partitionedParent = partitionedRoot.StateGraph;
			global::dorbevo.Modelling.StateDiagrams.StateGraph parent = partitionedParent;
			if (parent != null)
			{
				return parent;
			}
			return null;
		}
		
		/// <summary>
		/// Returns the parent of a State (which is an FlowElement).
		/// </summary>
		/// <param name="root">The State.</param>
		/// <returns>The parent for the State.</returns>
		public static global::dorbevo.Modelling.StateDiagrams.StateGraph GetParentForState(global::dorbevo.Modelling.StateDiagrams.FlowElement root)
		{
			global::dorbevo.Modelling.StateDiagrams.FlowElement partitionedRoot = root;
			global::dorbevo.Modelling.StateDiagrams.StateGraph partitionedParent = partitionedRoot.StateGraph;
			global::dorbevo.Modelling.StateDiagrams.StateGraph parent = partitionedParent;
			if (parent != null)
			{
				return parent;
			}
			return null;
		}

		/// <summary>
		/// Find the parent for the relationship by examining the presentation
		/// elements for each end of the relationship.
		/// </summary>
		/// <param name="elementLink">The relationship.</param>
		/// <returns>The parent for the relationship.</returns>
		private static global::Microsoft.VisualStudio.Modeling.ModelElement GetParentForRelationship(Microsoft.VisualStudio.Modeling.ElementLink elementLink)
		{
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.ModelElement> roles = elementLink.LinkedElements;
			// Only binary links are handled; a link with any other number of roles gets no shape.
			if (roles.Count == 2)
			{
				// Get the presentation elements for the source and target
				// of the relationship.
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement peSource = roles[0] as Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement;
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement peTarget = roles[1] as Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement;
				// A role player that is not itself a shape is replaced by the first shape that
				// presents it; when there are several shapes, any after the first are ignored.
				if (peSource == null)
				{
					foreach (Microsoft.VisualStudio.Modeling.Diagrams.PresentationElement pe in
								Microsoft.VisualStudio.Modeling.Diagrams.PresentationViewsSubject.GetPresentation(roles[0]))
					{
						Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement peShape = pe as Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement;
						if (peShape != null)
						{
							peSource = peShape;
							break;
						}
					}
				}
				if (peTarget == null)
				{
					foreach (Microsoft.VisualStudio.Modeling.Diagrams.PresentationElement pe in
								Microsoft.VisualStudio.Modeling.Diagrams.PresentationViewsSubject.GetPresentation(roles[1]))
					{
						Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement peShape = pe as Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement;
						if (peShape != null)
						{
							peTarget = peShape;
							break;
						}
					}
				}

				// With no shape on either end there is nowhere to draw the connector, so the link
				// is skipped.
				if (peSource == null || peTarget == null)
				{
					return null;
				}

				// Return the <a href="http://msdn.microsoft.com/library/default.asp?url=/library/en-us/dv_vstechart/html/vxconCommonParentShape.asp">Common Parent Shape</a> 
				// of the source and the target, which is a parent of both.
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement testForLinkSource = peSource.ParentShape;
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement testForLinkTarget = peTarget.ParentShape;
				// Climbs the source's ancestors and, for each, searches the target's ancestor
				// chain; it stops at the first ancestor they share. It starts from the parents, so
				// the end shapes themselves are never chosen.
				while (testForLinkSource != null)
				{
					Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement foundLink = testForLinkTarget;
					while (foundLink != null)
					{
						if (testForLinkSource == foundLink)
							break;
						foundLink = foundLink.ParentShape;
					}
					if (testForLinkSource == foundLink)
						break;
					testForLinkSource = testForLinkSource.ParentShape;
				}
				// From the shared ancestor, climbs further to the nearest diagram or swimlane,
				// which acts as the connector's container.
				while (testForLinkSource != null)
				{
					if (testForLinkSource is Microsoft.VisualStudio.Modeling.Diagrams.Diagram || testForLinkSource is Microsoft.VisualStudio.Modeling.Diagrams.SwimlaneShape)
						break;

					testForLinkSource = testForLinkSource.ParentShape;
				}

				// This dereferences testForLinkSource directly; if the climb runs past the root
				// without finding a container, it throws instead of returning null.
				return testForLinkSource.ModelElement;
			}

			return null;
		}
	}
}
