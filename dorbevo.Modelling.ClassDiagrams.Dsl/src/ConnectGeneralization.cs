using System;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.ClassDiagrams
{
	/// <summary>
	/// Connects a generalization between two model elements of type
	/// ModelClass and ModelInterface.
	/// </summary>
	public static class ConnectGeneralization
	{
		/// <summary>
		/// Checks whether the specified model element can be
		/// used as a source for a generalization.
		/// </summary>
		/// <param name="candidate">Candidate model element.</param>
		/// <returns>True to allow the candidate, false to reject it.</returns>
		public static bool CanAcceptSource(ModelElement candidate)
		{
			if (candidate == null)
				return false;
			if (candidate is ModelClass)
				return true;
			if (candidate is ModelInterface)
				return true;
			return false;
		}

		/// <summary>
		/// Checks whether the specified model element can be
		/// used as a target for a generalization.
		/// </summary>
		/// <param name="candidate">Candidate model element.</param>
		/// <returns>True to allow the candidate, false to reject it.</returns>
		public static bool CanAcceptTarget(ModelElement candidate)
		{
			if (candidate == null)
				return false;
			if (candidate is ModelClass)
				return true;
			if (candidate is ModelType)
				return true;
			return false;
		}

		/// <summary>
		/// Checks whether the specified model elements can be
		/// used as source and target for a generalization.
		/// </summary>
		/// <param name="candidateSource">CandidateSource model element.</param>
		/// <param name="candidateTarget">CandidateTarget model element.</param>
		/// <returns>True to allow the candidates, false to reject them.</returns>
		public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
		{
			// A null source with a null target means nothing to test and returns false; a null
			// source alone is a caller error and throws.
			if (candidateSource == null)
			{
				if (candidateTarget == null)
					return false;
				throw new ArgumentNullException("candidateSource");
			}
			if (!CanAcceptSource(candidateSource))
				return false;
			// With only the source known, as while a drag is still in progress, acceptance rests
			// on the source type alone.
			if (candidateTarget == null)
				return true;

			if (candidateSource is ModelClass && candidateTarget is ModelClass)
			{
				ModelClass sourceAsModelClass = (ModelClass)candidateSource;
				ModelClass targetAsModelClass = (ModelClass)candidateTarget;
				// A class may have at most one superclass: a target that already has one is
				// refused, even when its superclass is the source.
				if (targetAsModelClass == null || Generalization.GetLinkToSuperclass(targetAsModelClass) != null)
				{
					return false;
					// Bad: ModelClass is part of a different class hierarchy.
				}
				// A second generalization between the same two classes in this direction is
				// refused.
				if (targetAsModelClass == null || sourceAsModelClass == null || Generalization.GetLinks(sourceAsModelClass, targetAsModelClass).Count > 0)
				{
					return false;
					// Bad: ModelClass is already connected to Superclass.
				}
				return true;
			}


			// An interface source pairs only with a ModelType target and yields an Implementation
			// link, not a Generalization.
			if (candidateSource is ModelInterface && candidateTarget is ModelType)
			{
				ModelInterface sourceAsModelInterface = (ModelInterface)candidateSource;
				ModelType targetAsModelType = (ModelType)candidateTarget;
				// Duplicates are checked against Implementation links, the kind Connect creates
				// for this pair.
				if (targetAsModelType == null || sourceAsModelInterface == null || Implementation.GetLinks(sourceAsModelInterface, targetAsModelType).Count > 0)
				{
					return false;
					// Bad: target is already connected to interface.
				}
				return true;
			}
			// Any other mix, such as a class source with an interface-only target, is refused.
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

			if (CanAcceptSourceAndTarget(source, target))
			{
				// Create a link
				if (source is ModelClass && target is ModelClass)
				{
					ModelClass sourceAsModelClass = (ModelClass)source;
					ModelClass targetAsModelClass = (ModelClass)target;
					Generalization link = new Generalization(sourceAsModelClass, targetAsModelClass);
					if (DomainClassInfo.HasNameProperty(link))
						DomainClassInfo.SetUniqueName(link);

					return link;
				}

				if (source is ModelInterface && target is ModelType)
				{
					ModelInterface sourceAsSubclass = (ModelInterface)source;
					ModelType targetAsSuperclass = (ModelType)target;
					Implementation link = new Implementation(sourceAsSubclass, targetAsSuperclass);
					if (DomainClassInfo.HasNameProperty(link))
						DomainClassInfo.SetUniqueName(link);
					return link;
				}
			}

			// Reached only when the pair was rejected, since each accepted pair has its own branch
			// above.
			throw new InvalidOperationException();
		}
	}
}
