using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dratenix.Dsl
{
    /// <summary>
    /// Users are able to modify a PersistentObject name. The following rule ensures that if a user edits
    /// the value in the <see cref="PersistentObjectBase.Presentation"/> property,
    /// the names of the connected relations are generated anew.
    /// </summary>
    [RuleOn(typeof(PersistentObjectBase), FireTime = TimeToFire.Inline)]
    class PersistentObjectBaseChangeRule : ChangeRule
    {
        /// <summary>
        /// Called whenever a property of an element has been changed.
        /// </summary>
        /// <param name="e">Event args.</param>
        public override void ElementPropertyChanged(ElementPropertyChangedEventArgs e)
        {
            // Runs inline, so the regenerated names become part of the same transaction as the
            // rename.
            base.ElementPropertyChanged(e);
            ModelElement changedModelElement = e.ModelElement;
            Store store = changedModelElement.Store;
            bool isInDeserializationTransaction = store.TransactionActive && store.TransactionManager.CurrentTransaction.IsSerializing;
            // A change from an empty value is treated as initial assignment, so no regeneration
            // happens.
            bool ignoreEvents = e.OldValue.ToString() == String.Empty;

            if (!isInDeserializationTransaction && !ignoreEvents)
            {
                PersistentObjectBase po;
                switch (e.DomainProperty.Name)
                {
                    case "Presentation":
                        po = (PersistentObjectBase)e.ModelElement;
                        // For links where this object is the target, its name feeds the relation
                        // name and the target role name.
                        foreach (PersistentRelation pr in PersistentRelation.GetLinksToSources(po))
                        {
                            pr.SetAutoName();
                            pr.SetAutoTargetRoleName();
                        }

                        // For links where this object is the source, the source role name is
                        // regenerated instead.
                        foreach (PersistentRelation pr in PersistentRelation.GetLinksToTargets(po))
                        {
                            pr.SetAutoName();
                            pr.SetAutoSourceRoleName();
                        }

                        break;
				}
			}
		}
	}
}
