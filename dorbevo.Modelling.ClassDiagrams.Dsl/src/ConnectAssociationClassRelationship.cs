using System;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.ClassDiagrams
{
	/// <summary>
	/// Connects an AssociationClassRelationship between a MultipleAssociation model element and a 
	/// ModelClass model element.
	/// </summary>
	public static class ConnectAssociationClassRelationship
	{
		/// <summary>
		/// Checks whether the specified model element can be
		/// used as a source for an AssociationClassRelationship.
		/// </summary>
		/// <param name="candidate">Candidate model element.</param>
		/// <returns>True to allow the candidate, false to reject it.</returns>
		public static bool CanAcceptSource(ModelElement candidate)
		{
			if (candidate == null)
				return false;
			if (candidate is MultipleAssociation)
				return true;
			return false;
		}

		/// <summary>
		/// Checks whether the specified model element can be
		/// used as a target for an AssociationClassRelationship.
		/// </summary>
		/// <param name="candidate">Candidate model element.</param>
		/// <returns>True to allow the candidate, false to reject it.</returns>
		public static bool CanAcceptTarget(ModelElement candidate)
		{
			if (candidate == null)
				return false;
			if (candidate is ModelClass)
				return true;
			return false;
		}

		/// <summary>
		/// Checks whether the specified model elements can be
		/// used as source and target for an AssociationClassRelationship.
		/// </summary>
		/// <param name="candidateSource">CandidateSource model element.</param>
		/// <param name="candidateTarget">CandidateTarget model element.</param>
		/// <returns>True to allow the candidates, false to reject them.</returns>
		public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
		{
			// A null source with a null target returns false; a null source with a target throws,
			// since a target cannot be judged without its source.
			if (candidateSource == null)
			{
				if (candidateTarget == null)
					return false;
				throw new ArgumentNullException("candidateSource");
			}
			if (!CanAcceptSource(candidateSource))
				return false;
			// A null target means only the source is being judged, so a valid source is enough.
			if (candidateTarget == null)
				return true;

			if (candidateSource is MultipleAssociation && candidateTarget is ModelClass)
			{
				MultipleAssociation sourceAsMultipleAssociation = (MultipleAssociation)candidateSource;
				ModelClass targetAsModelClass = (ModelClass)candidateTarget;
				// A class may serve as the association class of only one MultipleAssociation, so a
				// target already linked to any one is refused.
				if (targetAsModelClass == null || AssociationClassRelationship.GetLinkToMultipleAssociation(targetAsModelClass) != null)
				{
					return false;
					// Bad: ModelClass is already connected to a MultipleAssociation
				}
				// A MultipleAssociation may have only one association class, so a source already
				// linked is refused.
				if (sourceAsMultipleAssociation == null || AssociationClassRelationship.GetLinkToAssociationClass(sourceAsMultipleAssociation) != null)
				{
					return false;
					// Bad: MultipleAssociation is already connected to a ModelClass
				}
				// Refuses an existing link between this exact pair; the two checks above already
				// imply it, so it is a final guard.
				if (targetAsModelClass == null || sourceAsMultipleAssociation == null || AssociationClassRelationship.GetLinks(sourceAsMultipleAssociation, targetAsModelClass).Count > 0)
				{
					return false;
					// Bad: ModelClass is already connected to this MultipleAssociation
				}

				return true;
			}
			return false;
		}

		/// <summary>
		/// Performs the connection from source to target, creating a new
		/// AssociationClassRelationship link.
		/// </summary>
		/// <param name="source">The source model element.</param>
		/// <param name="target">The target model element.</param>
		/// <returns>The newly constructed link.</returns>
		public static ElementLink Connect(ModelElement source, ModelElement target)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			if (target == null)
				throw new ArgumentNullException("target");

			if (CanAcceptSourceAndTarget(source, target))
			{
				if (source is MultipleAssociation && target is ModelClass)
				{
					MultipleAssociation sourceAsMultipleAssociation = (MultipleAssociation)source;
					ModelClass targetAsModelClass = (ModelClass)target;
					AssociationClassRelationship link = new AssociationClassRelationship(sourceAsMultipleAssociation, targetAsModelClass);
					if (DomainClassInfo.HasNameProperty(link))
						DomainClassInfo.SetUniqueName(link);
					return link;
				}


			}
			// Reached when either one-to-one rule above blocks the pair.
			throw new InvalidOperationException();
		}
	}
}
