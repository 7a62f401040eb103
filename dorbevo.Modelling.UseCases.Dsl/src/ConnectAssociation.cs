using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.UseCases
{
    /// <summary>
    /// Helper class used to support custom connect behavior
    /// associated with the Association tool.
    /// </summary>
    public static partial class ConnectAssociation 
    {
        /// <summary>
        /// Return true if the current object type can support a role of type UseCase or Actor
        /// </summary>
        public static bool CanAcceptSource(ModelElement candidate)
        {
            // A null candidate is rejected before any type test, so the tool never offers a
            // connection that starts from empty space.
            return candidate != null 
                && (    candidate is UseCase
                    ||  candidate is Actor);
        }

        /// <summary>
        /// Return true if the current object type can support a role of type UseCase or Actor
        /// </summary>
        public static bool CanAcceptTarget(ModelElement candidate)
        {
            // The same UseCase or Actor rule applies at both ends, so any pairing of the two kinds
            // passes this check.
            return candidate != null
                && (    candidate is UseCase
                    ||  candidate is Actor);
        }
        /// <summary>
        /// Return the source and target roles for the connecting relationship
        /// </summary>
        public static ElementLink Connect(ModelElement source, ModelElement target)
        {
            // Both ends are checked for null before CanAcceptSourceAndTarget runs, so that method
            // never sees a null here.
            if(source == null) throw new ArgumentNullException("source");
            if(target == null) throw new ArgumentNullException("target");
            // Assert that the expected ModelElement types are passed in
            if (CanAcceptSourceAndTarget(source, target))
            {
                // Whenever possible keep the actual type checking in a CanAcceptSourceAndTarget method
                if (source is UseCase)
                {
                    // Every branch below builds the Association from two UseCaseElement
                    // references, so UseCase and Actor must both derive from UseCaseElement or the
                    // cast yields null.
                    var x = source as UseCase;
                    if (target is UseCase)
                    {
                        var association = new Association(x as UseCaseElement, target as UseCaseElement);
                        // The unique name is set only when the link class declares a name
                        // property; without one the link is returned unnamed.
                        if (DomainClassInfo.HasNameProperty(association))
                        {
                            DomainClassInfo.SetUniqueName(association);
                        }
                        return association;
                    }
                    else if (target is Actor)
                    {
                        // Actor targets take the same path as UseCase targets; the separate branch
                        // exists only to keep the type checks explicit.
                        var association = new Association(x as UseCaseElement, target as UseCaseElement);
                        if (DomainClassInfo.HasNameProperty(association))
                        {
                            DomainClassInfo.SetUniqueName(association);
                        }
                        return association;
                    }
                }
                else if (source is Actor)
                {
                    var x = source as Actor;
                    if (target is UseCase)
                    {
                        // An Actor source is linked exactly as a UseCase source is, through the
                        // shared UseCaseElement role.
                        var association = new Association(x as UseCaseElement, target as UseCaseElement);
                        if (DomainClassInfo.HasNameProperty(association))
                        {
                            DomainClassInfo.SetUniqueName(association);
                        }
                        return association;
                    }
                    else if (target is Actor)
                    {
                        var association = new Association(x as UseCaseElement, target as UseCaseElement);
                        if (DomainClassInfo.HasNameProperty(association))
                        {
                            DomainClassInfo.SetUniqueName(association);
                        }
                        return association;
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
