using System;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.ClassDiagrams
{
	/// <summary>
	/// Connects an association between two ModelClass model elements,
	/// or a role between a MultipleAssociation and a ModelClass.
	/// </summary>
	public static partial class ConnectAssociation
	{
		/// <summary>
		/// Checks whether the specified model element can be
		/// used as a source for an association.
		/// </summary>
		/// <param name="candidate">Candidate model element.</param>
		/// <returns>True to allow the candidate, false to reject it.</returns>
		public static bool CanAcceptSource(ModelElement candidate)
		{
			if (candidate == null)
				return false;
			if (candidate is ModelClass)
				return true;
			if (candidate is MultipleAssociation)
				return true;
			return false;
		}

		/// <summary>
		/// Checks whether the specified model element can be
		/// used as a target for an association.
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
		/// Performs the connection from source to target, creating a new
		/// link.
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

			// The pair check lives in another part of this partial class; whatever it admits must
			// match one of the branches below, or the call ends in the exception at the bottom.
			if (CanAcceptSourceAndTarget(source, target))
			{
				if (source is ModelClass && target is ModelClass)
				{
					ModelClass sourceAsModelClass = (ModelClass)source;
					ModelClass targetAsModelClass = (ModelClass)target;
					Association link = new Association(sourceAsModelClass, targetAsModelClass);
					// Only link types that carry a name get a generated unique one; the others are
					// returned unnamed.
					if (DomainClassInfo.HasNameProperty(link))
						DomainClassInfo.SetUniqueName(link);

					return link;
				}

				// A MultipleAssociation is accepted only as a source, so a role always runs from
				// the many-sided association to the class, never the reverse.
				if (source is MultipleAssociation && target is ModelClass)
				{
					MultipleAssociation sourceAsMultipleAssociation = (MultipleAssociation)source;
					ModelClass targetAsModelClass = (ModelClass)target;
					MultipleAssociationRole link = new MultipleAssociationRole(sourceAsMultipleAssociation, targetAsModelClass);
					if (DomainClassInfo.HasNameProperty(link))
						DomainClassInfo.SetUniqueName(link);
					return link;
				}


			}
			// Reached when the pair is rejected or matches no branch, so callers should check the
			// pair before connecting.
			throw new InvalidOperationException();
		}
	}
}
