using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.UseCases
{
    /// <summary>
    /// Helper class used to support custom connect behavior
    /// associated with the CommentSubjects tool.
    /// </summary>
    public static class ConnectCommentSubjects 
    {
        /// <summary>
        /// Return true if the current object type can support a role of type Comment
        /// </summary>
        public static bool CanAcceptSource(ModelElement candidate)
        {
            // Only a Comment can start a CommentSubjects link.
            if(candidate == null) return false;
            if(candidate is Comment) return true;
            return false;
        }

        /// <summary>
        /// Return true if the current object type can support a role of type UseCase or Actor
        /// </summary>
        public static bool CanAcceptTarget(ModelElement candidate)
        {
            // A comment may point at either a UseCase or an Actor.
            return candidate != null 
                && (    candidate is UseCase
                    ||  candidate is Actor);
        }
        /// <summary>
        /// Check to see if a connection can be made between the specified source and target.
        /// </summary>
        public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
        {
            // A null source with a non-null target throws; both null returns false.
            if (candidateSource == null)
            {
                if (candidateTarget != null)
                {
                    throw new ArgumentNullException("candidateSource");
                }
                return false;
            }

            bool acceptSource = CanAcceptSource(candidateSource);
            // With no target chosen yet, accepting a Comment source is enough.
            if (!acceptSource || candidateTarget == null)
            {
                return acceptSource;
            }
            if (candidateSource is Comment)
            {
                if (candidateTarget is UseCase)
                {
                	Comment x = candidateSource as Comment;
					UseCase y = candidateTarget as UseCase;
					// A comment may be linked to a given use case only once.
					if (y != null && x != null && CommentSubjects.GetLinks(x, y).Count <= 0)
					{
						return true;
					}
					return false;
                }
            else if (candidateTarget is Actor)
                {
					Comment x = candidateSource as Comment;
					Actor y = candidateTarget as Actor;
					// The same one-link rule applies when the subject is an Actor.
					if (y != null && x != null && CommentSubjects.GetLinks(x, y).Count <= 0)
					{
						return true;
					}
					return false;
                }
            }
            // Comment targets and any other kind that is not UseCase or Actor are refused.
            return false;
        }
        /// <summary>
        /// Return the source and target roles for the connecting relationship
        /// </summary>
        public static ElementLink Connect(ModelElement source, ModelElement target)
        {
            if(source == null) throw new ArgumentNullException("source");
            if(target == null) throw new ArgumentNullException("target");
            // Assert that the expected ModelElement types are passed in
            if (CanAcceptSourceAndTarget(source, target))
            {
                // Whenever possible keep the actual type checking in a CanAcceptSourceAndTarget method
                if (source is Comment)
                {
                    if (target is UseCase)
                    {
						// The UseCase and Actor cases stay separate because each uses its own
						// typed CommentSubjects overload.
						Comment x = source as Comment;
						UseCase y = target as UseCase;
                        ElementLink commentSubjects = new CommentSubjects(x, y);
                        // Naming happens only when the link type declares a name property.
                        if (DomainClassInfo.HasNameProperty(commentSubjects))
						{
							DomainClassInfo.SetUniqueName(commentSubjects);
						}
                        return commentSubjects;
                   }
                    else if (target is Actor)
                    {
						Comment x = source as Comment;
						Actor y = target as Actor;
                        ElementLink commentSubjects = new CommentSubjects(x, y);
                        if (DomainClassInfo.HasNameProperty(commentSubjects))
						{
							DomainClassInfo.SetUniqueName(commentSubjects);
						}
                        return commentSubjects;
                   }
                }
            }
            // If you get here, your CanAcceptSourceAndTarget() implementation is
            // allowing types that you are not accounting for in your actual
            // connect behavior.
            throw new InvalidOperationException();
        }
    }
}
