namespace dorbevo.Modelling.ActivityDiagram
{
	using Microsoft.VisualStudio.Modeling;
	using System;
	using System.Collections.ObjectModel;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	/// <summary>
	/// ChangeRule: typeof(Flow) - The diagram has its own decorator
	/// </summary>
	[RuleOn(typeof(Flow), InitiallyDisabled = true)]
	internal sealed class DecoratorPropertyChanged : ChangeRule
	{
		/// <summary>
		/// DecoratorPropertyChanged : ChangeRule
		/// </summary>
		public override void ElementPropertyChanged(ElementPropertyChangedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}
			// Only a change to Guard refreshes the label; other Flow property changes leave
			// connectors untouched.
			if (e.DomainProperty.Id == Flow.GuardDomainPropertyId)
			{
				Decorator d = FlowConnector.FindFlowConnectorDecorator("GuardLabel");
				// When no decorator named "GuardLabel" exists on the connector, the change is
				// ignored.
				if (d != null)
				{
					d.UpdateDecoratorHostShapes(e.ModelElement, Flow.DomainClassId);
				}
			}
		}
	}
	/// <summary>
	/// Rule for changing position of the shapes belonging to role players .
	/// </summary>
	[RuleOn(typeof(Flow), FireTime = TimeToFire.LocalCommit, Priority = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(ObjectFlow), FireTime = TimeToFire.LocalCommit, Priority = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(CommentReferencesSubjects), FireTime = TimeToFire.LocalCommit, Priority = 300100, InitiallyDisabled = true)]
	internal sealed class ConnectorRolePlayerChanged : RolePlayerChangeRule
	{
		/// <summary>
		/// RolePlayerChange rule.
		/// </summary>
		public override void RolePlayerChanged(RolePlayerChangedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}

			// Resolve RelationshipLink into corresponding BinaryLinkShape
			ReadOnlyCollection<PresentationViewsSubject> blses = PresentationViewsSubject.GetLinksToPresentation(e.ElementLink);
			// A link may have several presentations; each connector on an ActivityDiagram is
			// updated on its own.
			foreach (PresentationViewsSubject bls in blses)
			{
				BinaryLinkShape bcs = bls.Presentation as BinaryLinkShape;
				if (bcs != null)
				{
					ActivityDiagram diagram = bcs.Diagram as ActivityDiagram;
					if (diagram != null)
					{
						// A null new role player means an end was deleted, so the connector can no
						// longer be drawn and is removed.
						if (e.NewRolePlayer != null)
						{
							NodeShape fromSuggested, toSuggested;
							// The diagram recomputes both end shapes from the current model, so a
							// moved end is rerouted to its new shape.
							diagram.GetSourceAndTargetForConnector(bcs, out fromSuggested, out toSuggested);
							if (fromSuggested != null && toSuggested != null)
							{
								// Ends are only assigned when they differ, to avoid needless
								// change events and rerouting.
								if (!Object.Equals(fromSuggested, bcs.FromShape))
								{
									bcs.FromShape = fromSuggested;
								}
								if (!Object.Equals(bcs.ToShape, toSuggested))
								{
									bcs.ToShape = toSuggested;
								}
							}
							else
							{ // element is not valid at the moment, so remove it
								// An end with no shape on this diagram leaves the link undrawable,
								// so its connector is deleted rather than left dangling.
								bcs.Delete();
							}
						}
						else
						{ // one of the roleplayers has been deleted
							bcs.Delete();
						}
					}
				}
			}
		}
	}
}
