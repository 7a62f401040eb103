namespace dorbevo.Modelling.ClassDiagrams
{
	using System;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	/// <summary>
	/// Rule that reconnects the link shapes on the diagram when a role player of a link changes.
	/// </summary>
	[RuleOn(typeof(Association), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(Implementation), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(MultipleAssociationRole), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(AssociationClassRelationship), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(CommentsReferenceTypes), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(Generalization), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	internal sealed class ConnectorRolePlayerChanged : RolePlayerChangeRule
	{

		/// <summary>
		/// Priority 300100 orders it after lower-priority commit-time rules, so endpoints are
		/// recomputed once the model has settled.
		/// </summary>
		public override void RolePlayerChanged(RolePlayerChangedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}
			// When the link to an element changes, we have to adjust the connection of
			// the link shapes on the diagram that correspond to that link.
			foreach (PresentationViewsSubject pvs in
				PresentationViewsSubject.GetLinksToPresentation(e.ElementLink))
			{
				BinaryLinkShape binaryLinkShape = pvs.Presentation as BinaryLinkShape;
				if (binaryLinkShape != null)
				{
					ClassDiagramsDiagram diagram = binaryLinkShape.Diagram as ClassDiagramsDiagram;
					if (diagram != null)
					{
						NodeShape fromShape = null;
						NodeShape toShape = null;

						// A null new role player means the link lost an end, so there is nothing
						// to reconnect to.
						if (e.NewRolePlayer != null)
						{
							// Get the new shapes for the ends.
							diagram.GetSourceAndTargetForConnector(binaryLinkShape, out fromShape, out toShape);
						}

						// The connector is deleted when either end shape cannot be found on this
						// diagram, for example when the new role player is not shown there.
						if (e.NewRolePlayer == null || fromShape == null || toShape == null)
						{
							binaryLinkShape.Delete();
						}
						else
						{
							// Set the endpoints.
							if (!object.Equals(fromShape, binaryLinkShape.FromShape))
							{
								binaryLinkShape.FromShape = fromShape;
							}
							if (!object.Equals(binaryLinkShape.ToShape, toShape))
							{
								binaryLinkShape.ToShape = toShape;
							}
						}
					}
				}
			}
		}
	}
}
