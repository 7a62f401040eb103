using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.UseCases
{
    /// <summary>
    /// Helper class used to support custom connect behavior
    /// associated with the Include tool.
    /// </summary>
    public static class ConnectInclude 
    {
        /// <summary>
        /// Return true if the current object type can support a role of type UseCase
        /// </summary>
        public static bool CanAcceptSource(ModelElement candidate)
        {
            // Include is limited to UseCase sources, as Extend is.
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
            // A missing source with a present target is a caller error; two missing ends return
            // false without throwing.
            if (candidateSource == null)
            {
                if (candidateTarget != null)
                {
                    throw new ArgumentNullException("candidateSource");
                }
                return false;
            }

            bool acceptSource = CanAcceptSource(candidateSource);
            // When only the source is known, the result is the source check alone.
            if(!acceptSource || candidateTarget == null)
                return acceptSource;
            if(candidateSource is UseCase && candidateTarget is UseCase)
            {
                UseCase x = candidateSource as UseCase;
                UseCase y = candidateTarget as UseCase;

                // Only one Include may run from a given use case to another; an existing link
                // makes this return false.
                if (y != null && x != null && Include.GetLinks(x, y).Count <= 0)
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
            if(target == null) throw new ArgumentNullException("target");
            // Assert that the expected ModelElement types are passed in
            if (CanAcceptSourceAndTarget(source, target))
            {
                // Whenever possible keep the actual type checking in a CanAcceptSourceAndTarget method
                if (source is UseCase && target is UseCase)
                {
                    UseCase x = source as UseCase;
                    UseCase y = target as UseCase;
                    // The link runs from source to target, so the direction matters to the
                    // duplicate check in CanAcceptSourceAndTarget.
                    ElementLink include = new Include(x, y);
                    if (DomainClassInfo.HasNameProperty(include))
                    {
                        DomainClassInfo.SetUniqueName(include);
                    }
                    return include;
                }
            }
            // If you get here, your CanAcceptSourceAndTarget() implementation is
            // allowing types that you are not accounting for in your actual
            // connect behavior.
            throw new InvalidOperationException();
        }
    }
}
