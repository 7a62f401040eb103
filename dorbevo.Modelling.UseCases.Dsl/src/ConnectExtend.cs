using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.UseCases
{
    /// <summary>
    /// Helper class used to support custom connect behavior
    /// associated with the Extend tool.
    /// </summary>
    public static class ConnectExtend 
    {
        /// <summary>
        /// Return true if the current object type can support a role of type UseCase
        /// </summary>
        public static bool CanAcceptSource(ModelElement candidate)
        {
            // Extend links only UseCase elements, so Actor and Comment are refused as sources.
            if(candidate == null) return false;
            if(candidate is UseCase) return true;
            return false;
        }

        /// <summary>
        /// Return true if the current object type can support a role of type UseCase
        /// </summary>
        public static bool CanAcceptTarget(ModelElement candidate)
        {
            if(candidate == null) return false;
            if(candidate is UseCase) return true;
            return false;
        }
        /// <summary>
        /// Check to see if a connection can be made between the specified source and target.
        /// </summary>
        public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
        {
            // A null source is an error only when a target is given; with both null the answer is
            // simply false.
            if (candidateSource == null)
            {
                if (candidateTarget != null)
                {
                    throw new ArgumentNullException("candidateSource");
                }
                return false;
            }

            bool acceptSource = CanAcceptSource(candidateSource);
            // With no target yet, the answer depends on the source alone, so the tool can accept a
            // starting element before a target is chosen.
            if(!acceptSource || candidateTarget == null)
                return acceptSource;
            if(candidateSource is UseCase && candidateTarget is UseCase)
            {
                UseCase x = candidateSource as UseCase;
                UseCase y = candidateTarget as UseCase;

                // A second Extend between the same source and target is refused: any existing link
                // from x to y blocks a new one.
                if (y != null && x != null && Extend.GetLinks(x, y).Count <= 0)
                {
                	return true;
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// Return the source and target roles for the connecting relationship
        /// </summary>
        public static ElementLink Connect(ModelElement source, ModelElement target)
        {
            if(source == null) throw new ArgumentNullException("source");
            // After these checks the combined test can reach its duplicate test, so Connect fails
            // if an Extend from source to target already exists.
            if(target == null) throw new ArgumentNullException("target");

            // Assert that the expected ModelElement types are passed in
            if (CanAcceptSourceAndTarget(source, target))
            {
                // Whenever possible keep the actual type checking in a CanAcceptSourceAndTarget method
                if (source is UseCase && target is UseCase)
                {
                    UseCase x = source as UseCase;
                    UseCase y = target as UseCase;
                    // The new link is the source's Extend to the target, in that direction.
                    ElementLink extend = new Extend(x, y);
                    if (DomainClassInfo.HasNameProperty(extend))
                    {
                        DomainClassInfo.SetUniqueName(extend);
                    }
                    return extend;
                }
            }
            // If you get here, your CanAcceptSourceAndTarget() implementation is
            // allowing types that you are not accounting for in your actual
            // connect behavior.
            throw new InvalidOperationException();
        }
    }
}
