/*
 * A bindable list of ModelElementDocReference items, which raises list-change notifications when
 * items are added or removed.
 */
using System.ComponentModel;

namespace dorbevo.Modelling.General
{
    public class ModelElementdDocRefereceCol : BindingList<ModelElementDocReference>
    {
        public ModelElementdDocRefereceCol() : base()
        {
        }
    }
}
