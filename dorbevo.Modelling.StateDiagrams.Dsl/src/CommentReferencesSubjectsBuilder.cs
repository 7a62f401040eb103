namespace dorbevo.Modelling.StateDiagrams
{
	using System;
	using Microsoft.VisualStudio.Modeling;

	/// <summary>
	/// Decides whether a comment may reference a flow element, and creates that link.
	/// </summary>
	public static class CommentReferencesSubjectsBuilder
	{
		public static bool CanAcceptSource(ModelElement candidate)
		{
			return candidate is Comment;
		}

		/// <summary>
		/// The target must be a FlowElement. An existing link between the same pair rejects a
		/// duplicate.
		/// </summary>
		public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
		{
			Comment comment = candidateSource as Comment;
			FlowElement subject = candidateTarget as FlowElement;
			return comment != null && subject != null && CommentReferencesSubjects.GetLinks(comment, subject).Count == 0;
		}

		public static ElementLink Connect(ModelElement source, ModelElement target)
		{
			if (!CanAcceptSourceAndTarget(source, target))
			{
				// Callers are expected to check CanAcceptSourceAndTarget first. Connect throws
				// rather than create an invalid or duplicate link.
				throw new InvalidOperationException();
			}
			return new CommentReferencesSubjects((Comment)source, (FlowElement)target);
		}
	}
}
