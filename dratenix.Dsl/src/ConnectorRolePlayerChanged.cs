using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
namespace dratenix.Dsl
{
	#region ConnectorRolePlayerChanged
	/// <summary>
	/// Priority 300100 orders this rule among other top-level-commit rules. It starts disabled like
	/// the compartment rules.
	/// </summary>
	[RuleOn(typeof(CommentsReferencePersistentObjectBases), FireTime=TimeToFire.TopLevelCommit, Priority=300100, InitiallyDisabled=true)]
	[RuleOn(typeof(Containment), FireTime=TimeToFire.TopLevelCommit, Priority=300100, InitiallyDisabled=true)]
	[RuleOn(typeof(Generalization), FireTime=TimeToFire.TopLevelCommit, Priority=300100, InitiallyDisabled=true)]
	[RuleOn(typeof(Association), FireTime=TimeToFire.TopLevelCommit, Priority=300100, InitiallyDisabled=true)]
	internal sealed class ConnectorRolePlayerChanged : RolePlayerChangeRule
	{
		#region Rule helpers
		/// <summary>
		/// Called when a role player of a connected relationship has changed identity.
		/// </summary>
		public override void RolePlayerChanged(RolePlayerChangedEventArgs e)
		{
			// A null argument aborts the commit instead of leaving connectors attached to the
			// wrong shapes.
			if (e == null) { throw new ArgumentNullException("e"); }

			// Get relationship between element and the DSL connection
			ElementLink elementLink = e.ElementLink;
			// Covers every diagram showing this link. An empty list means the loop does nothing.
			System.Collections.ObjectModel.ReadOnlyCollection<PresentationViewsSubject> linksToPresentation = PresentationViewsSubject.GetLinksToPresentation(elementLink);

			// Loop through all presentations representing this relationship.  There may be none,
			// one or several, depending on whether the element has been dropped on a diagram
			// and whether multiple diagrams are open.
			foreach (PresentationViewsSubject link in linksToPresentation)
			{
				// Only binary connectors have a from end and a to end that can be reattached.
				// Other presentation kinds are skipped.
				if (link.Presentation is BinaryLinkShape)
				{
					// Endpoint lookup belongs to dratenixDiagram, so connectors on any other
					// diagram type are left as they are.
					dratenixDiagram dratenixDiagram = ((BinaryLinkShape)link.Presentation).Diagram as dratenixDiagram;
					if (dratenixDiagram != null)
					{
						// A null new role player means the relationship has lost an end, so the
						// connector is deleted.
						if (e.NewRolePlayer != null)
						{
							// Determine shapes that represent the endpoints of the relationship...
							NodeShape fromShape;
							NodeShape toShape;
							// Either out shape is null when that end has no shape on this diagram.
							// The connector then cannot be drawn and is deleted.
							dratenixDiagram.GetSourceAndTargetForConnector((BinaryLinkShape)link.Presentation, out fromShape, out toShape);

							// ... and reconnect the link to those endpoint shapes.
							if (fromShape != null && toShape != null)
							{
								// Assigns only on a real change, which avoids extra change events
								// and rerouting when an end is unchanged.
								if (!object.Equals(fromShape, ((BinaryLinkShape)link.Presentation).FromShape))
								{
									((BinaryLinkShape)link.Presentation).FromShape = fromShape;
								}
								if (!object.Equals(((BinaryLinkShape)link.Presentation).ToShape, toShape))
								{
									((BinaryLinkShape)link.Presentation).ToShape = toShape;
								}
							}
							else
							{
								((BinaryLinkShape)link.Presentation).Delete();
							}
						}
						else
						{
							((BinaryLinkShape)link.Presentation).Delete();
						}
					}
				}
			}
		}
		#endregion
	}
	#endregion
}
