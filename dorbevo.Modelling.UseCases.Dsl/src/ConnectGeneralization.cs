using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.UseCases
{
    /// <summary>
    /// Helper class used to support custom connect behavior
    /// associated with the Generalization tool.
    /// </summary>
    public static partial class ConnectGeneralization 
    {
        /// <summary>
        /// Return true if the current object type can support a role of type UseCase or Actor
        /// </summary>
        public static bool CanAcceptSource(ModelElement candidate)
        {
            // Generalization accepts the same element kinds as Association, so UseCase and Actor
            // are both valid sources.
            return candidate != null 
                && (    candidate is UseCase
                    ||  candidate is Actor);
        }

        /// <summary>
        /// Return true if the current object type can support a role of type UseCase or Actor
        /// </summary>
        public static bool CanAcceptTarget(ModelElement candidate)
        {
            // Any UseCase or Actor may be a target here, including a kind that differs from the
            // source's.
            return candidate != null
                && (    candidate is UseCase
                    ||  candidate is Actor);
        }
        /// <summary>
        /// Return the source and target roles for the connecting relationship
        /// </summary>
        public static ElementLink Connect(ModelElement source, ModelElement target)
        {
            // Null ends are rejected before the combined check, which keeps
            // CanAcceptSourceAndTarget free of null handling in this path.
            if(source == null) throw new ArgumentNullException("source");
            if(target == null) throw new ArgumentNullException("target");
            // Assert that the expected ModelElement types are passed in
            if (CanAcceptSourceAndTarget(source, target))
            {
                // Whenever possible keep the actual type checking in a CanAcceptSourceAndTarget method
                if (source is UseCase)
                {
                    var x = source as UseCase;
                    if (target is UseCase)
                    {
                        // The generalization joins two UseCaseElement roles, so the UseCase and
                        // Actor casts rely on both types deriving from UseCaseElement.
                        var generalization = new Generalization(x as UseCaseElement, target as UseCaseElement);
                        // Naming is applied only when the link class has a name property, so that
                        // SetUniqueName is never called on a link without one.
                        if (DomainClassInfo.HasNameProperty(generalization))
                        {
                            DomainClassInfo.SetUniqueName(generalization);
                        }
                        return generalization;
                    }
                    else if (target is Actor)
                    {
                        // A UseCase-to-Actor pair produces the same kind of link as a
                        // UseCase-to-UseCase pair.
                        var generalization = new Generalization(x as UseCaseElement, target as UseCaseElement);
                        if (DomainClassInfo.HasNameProperty(generalization))
                        {
                            DomainClassInfo.SetUniqueName(generalization);
                        }
                        return generalization;
                    }
                }
                else if (source is Actor)
                {
                    var x = source as Actor;
                    if (target is UseCase)
                    {
                        // For an Actor source the construction, naming and return match the
                        // UseCase branches.
                        var generalization = new Generalization(x as UseCaseElement, target as UseCaseElement);
                        if (DomainClassInfo.HasNameProperty(generalization))
                        {
                            DomainClassInfo.SetUniqueName(generalization);
                        }
                        return generalization;
                    }
                    else if (target is Actor)
                    {
                        var generalization = new Generalization(x as UseCaseElement, target as UseCaseElement);
                        if (DomainClassInfo.HasNameProperty(generalization))
                        {
                            DomainClassInfo.SetUniqueName(generalization);
                        }
                        return generalization;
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
