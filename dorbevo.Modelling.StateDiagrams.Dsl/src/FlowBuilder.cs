namespace dorbevo.Modelling.StateDiagrams
{
    using System;
    using Microsoft.VisualStudio.Modeling;

    /// <summary>
    /// This static class contains generic code to build instances of <see cref="T:StateContainsFlowElements"/>.
    /// </summary>
    public static class StateContainsFlowElementsBuilder
    {
        /// <summary>
        /// Determine if a particular element avails the properties necessary
        /// to participate in the source role of this element type.
        /// </summary>
        /// <param name="candidate">The proposed element.</param>
        /// <returns>true if the input element avails the roles' minimum property requirements.</returns>
        public static bool CanAcceptSource(ModelElement candidate)
        {
            // Only a State can contain flow elements. A null or any other element type returns
            // false and never throws.
            return candidate != null && candidate is State;
        }
       
        /// <summary>
        /// Determine if a particular element avails the properties necessary
        /// to participate in the target role of this element type.
        /// </summary>
        /// <param name="candidate">The proposed element.</param>
        /// <returns>true if the input element avails the roles' minimum property requirements.</returns>
        public static bool CanAcceptTarget(ModelElement candidate)
        {
            // Any FlowElement may be contained. Whether it already has a parent is checked only
            // once the source is known, in CanAcceptSourceAndTarget.
            return candidate != null && candidate is FlowElement;
        }
       
        /// <summary>
        /// Determine if a pair of elements avail the properties necessary
        /// to participate in the source and target roles, respectively, of this element type.
        /// </summary>
        /// <param name="candidateSource">The proposed source element.</param>
        /// <param name="candidateTarget">The proposed target element.</param>
        /// <returns>true if the input elements avail the roles' minimum property requirements.</returns>
        public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
        {
            // A null source with a non-null target is treated as a caller error and throws. Two
            // nulls simply return false, so an empty query never throws.
            if (candidateSource == null)
            {
                if (candidateTarget != null)
                    throw new System.ArgumentNullException("candidateSource or candidateTarget");
                return false;
            }

            bool acceptSource = CanAcceptSource(candidateSource);
            // With no target yet, as at mouse down, the answer depends only on whether the source
            // is a State. A rejected source returns false whatever the target is.
            if (!acceptSource || candidateTarget == null)
            {
                return acceptSource;
            }

            // This pair check repeats the role checks, so any target that is not a FlowElement
            // returns false instead of throwing from the casts below.
            if(candidateSource is State && candidateTarget is FlowElement)
            {
               
                State source = (State)candidateSource;
                FlowElement target = candidateTarget as FlowElement;

                //do not let the  target element to be connected, if it is already in flowelements
                if (target == null || StateContainsFlowElements.GetLinkToParent(target) != null)
                {
                    return false;
                }

                //do not let the to connect tha same element multiple times
                if (target == null || source == null || StateContainsFlowElements.GetLinks(source, target).Count > 0)
                {
                    return false;
                }
                return true;
            }
            return false;
        }
       
        /// <summary>
        /// Build (and implicitly attach) an instance of StateContainsFlowElements such that
        /// the specified source participates in the 'source' role and
        /// the specified target participates in the 'target' role.
        /// </summary>
        /// <param name="source">The proposed source element.</param>
        /// <param name="target">The proposed target element.</param>
        /// <returns>the new StateContainsFlowElements instance.</returns>
        public static ElementLink Connect(ModelElement source, ModelElement target)
        {
            if (source == null)
                throw new ArgumentNullException("source");
            if (target == null)
                throw new ArgumentNullException("target");
           
            // Connect reuses the same rules as the drag feedback, so a pair the tool would refuse
            // can never be linked here. A refused pair throws InvalidOperationException rather
            // than returning null.
            if(CanAcceptSourceAndTarget(source, target))
            {
               
                // The direct cast cannot fail, because CanAcceptSourceAndTarget returned true only
                // for a State.
                State candidateSource = (State)source;
                FlowElement candidateTarget = target as FlowElement;
               
                // Constructing the link attaches it to both role players in the store, so this
                // must run inside a transaction opened by the caller.
                ElementLink result = new StateContainsFlowElements(candidateSource, candidateTarget);

                // Give the name
                if (DomainClassInfo.HasNameProperty(result))
                {
                    DomainClassInfo.SetUniqueName(result);
                }

                return result;
            }
            // This is reached when the pair fails the rules, for example a FlowElement that
            // already belongs to a State.
            throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// This static class contains generic code to build instances of <see cref="T:Flow"/>.
    /// </summary>
    public static class FlowBuilder
    {
        /// <summary>
        /// Determine if a particular element avails the properties necessary
        /// to participate in the source role of this element type.
        /// </summary>
        /// <param name="candidate">The proposed element.</param>
        /// <returns>true if the input element avails the roles' minimum property requirements.</returns>
        public static bool CanAcceptSource(ModelElement candidate)
        {
            return candidate != null && candidate is FlowElement;
        }

        /// <summary>
        /// Determine if a particular element avails the properties necessary
        /// to participate in the target role of this element type.
        /// </summary>
        /// <param name="candidate">The proposed element.</param>
        /// <returns>true if the input element avails the roles' minimum property requirements.</returns>
        public static bool CanAcceptTarget(ModelElement candidate)
        {
            return candidate != null && candidate is FlowElement;
        }

        /// <summary>
        /// Determine if a pair of elements avail the properties necessary
        /// to participate in the source and target roles, respectively, of this element type.
        /// </summary>
        /// <param name="candidateSource">The proposed source element.</param>
        /// <param name="candidateTarget">The proposed target element.</param>
        /// <returns>true if the input elements avail the roles' minimum property requirements.</returns>
        public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
        {
            if (candidateSource == null)
            {
                if (candidateTarget != null)
                    throw new System.ArgumentNullException("candidateSource or candidateTarget");
                return false;
            }

            bool acceptSource = CanAcceptSource(candidateSource);
            // Same contract as the containment builder. A non-FlowElement source returns false,
            // and a missing target returns true for any FlowElement source.
            if (!acceptSource || candidateTarget == null)
            {
                return acceptSource;
            }

            if(candidateSource is FlowElement && candidateTarget is FlowElement)
            {
                FlowElement source = candidateSource as FlowElement;
                FlowElement target = candidateTarget as FlowElement;

                //do not let the to connect tha same element multiple times
                if (target == null || source == null || Flow.GetLinks(source, target).Count > 0)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Build (and implicitly attach) an instance of Flow such that
        /// the specified source participates in the 'source' role and
        /// the specified target participates in the 'target' role.
        /// </summary>
        /// <param name="source">The proposed source element.</param>
        /// <param name="target">The proposed target element.</param>
        /// <returns>the new Flow instance.</returns>
        public static ElementLink Connect(ModelElement source, ModelElement target)
        {
            if (source == null)
                throw new ArgumentNullException("source");
            if (target == null)
                throw new ArgumentNullException("target");

            // Any refused pair, such as a duplicate Flow, throws InvalidOperationException, so
            // callers should check CanAcceptSourceAndTarget first.
            if(CanAcceptSourceAndTarget(source, target))
            {
                FlowElement candidateSource = source as FlowElement;
                FlowElement candidateTarget = target as FlowElement;

                // Creating the Flow adds it to the store immediately. The caller must hold an open
                // transaction.
                ElementLink result = new Flow(candidateSource, candidateTarget);

                // Give the name
                if (DomainClassInfo.HasNameProperty(result))
                {
                    DomainClassInfo.SetUniqueName(result);
                }

                return result;
            }
            throw new InvalidOperationException();
        }
    }
   
}
