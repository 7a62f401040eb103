using System;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.ClassDiagrams
{
	/// <summary>
	/// Makes an explanatory connection between a Comment model element,
	/// and another model element.
	/// </summary>
	public static class ConnectCommentsReferenceTypes
	{
		/// <summary>
		/// Checks whether the specified model element can be
		/// used as a source.
		/// </summary>
		/// <param name="candidate">Candidate model element.</param>
		/// <returns>True to allow the candidate, false to reject it.</returns>
		public static bool CanAcceptSource(ModelElement candidate)
		{
			if (candidate == null)
				return false;
			if (candidate is Comment)
				return true;
			return false;
		}

		/// <summary>
		/// Checks whether the specified model element can be
		/// used as a target.
		/// </summary>
		/// <param name="candidate">Candidate model element.</param>
		/// <returns>True to allow the candidate, false to reject it.</returns>
		public static bool CanAcceptTarget(ModelElement candidate)
		{
			if (candidate == null)
				return false;
			if (candidate is ModelClass)
				return true;
			if (candidate is ModelInterface)
				return true;
			if (candidate is MultipleAssociation)
				return true;
			return false;
		}

		/// <summary>
		/// Checks whether the specified model elements can be
		/// used as source and target.
		/// </summary>
		/// <param name="candidateSource">CandidateSource model element.</param>
		/// <param name="candidateTarget">CandidateTarget model element.</param>
		/// <returns>True to allow the candidates, false to reject them.</returns>
		public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
		{
			// Both null returns false; a null source with a target throws rather than returning
			// false.
			if (candidateSource == null)
			{
				if (candidateTarget == null)
					return false;
				throw new ArgumentNullException("candidateSource");
			}
			if (!CanAcceptSource(candidateSource))
				return false;
			// During a drag the target is not yet known, so any Comment source is accepted.
			if (candidateTarget == null)
				return true;
			// Every target kind is checked separately so that only one link may join a given
			// comment and element; one comment can still point at many elements.
			if (candidateSource is Comment)
			{
				if (candidateTarget is ModelClass)
				{
					Comment sourceAsComment = (Comment)candidateSource;
					ModelClass targetAsModelClass = (ModelClass)candidateTarget;
					if (targetAsModelClass == null || sourceAsComment == null || CommentsReferenceTypes.GetLinks(sourceAsComment, targetAsModelClass).Count > 0)
					{
						return false;
						// Bad: ModelClass is already connected to Ascomment.
					}
					return true;
				}

				if (candidateTarget is ModelInterface)
				{
					Comment sourceAsComment = (Comment)candidateSource;
					ModelInterface targetAsModelInterface = (ModelInterface)candidateTarget;
					if (targetAsModelInterface == null || sourceAsComment == null || CommentsReferenceTypes.GetLinks(sourceAsComment, targetAsModelInterface).Count > 0)
					{
						return false;
						// Bad: Interface is already connected to Ascomment.
					}
					return true;
				}

				if (candidateTarget is MultipleAssociation)
				{
					Comment sourceAsComment = (Comment)candidateSource;
					MultipleAssociation targetAsComment = (MultipleAssociation)candidateTarget;
					if (targetAsComment == null || sourceAsComment == null || CommentsReferenceTypes.GetLinks(sourceAsComment, targetAsComment).Count > 0)
					{
						return false;
						// Bad: MultipleAssociation is already connected to Ascomment.
					}
					return true;
				}
			}
			// Targets other than the three kinds listed, or a non-Comment source, are refused.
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
			if (!CanAcceptSourceAndTarget(source, target))
				throw new InvalidOperationException();
			return new CommentsReferenceTypes((Comment)source, (ModelType)target);
		}
	}
}
