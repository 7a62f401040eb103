/*
 * Holds exactly one result collection, created empty by the constructor. Callers fill it by adding
 * to Results, since the reference itself can't be swapped from outside. ToString reports how many
 * results it holds at that moment.
 */
namespace ResolverResults
{
    using QuaneniaSoftware.Text.Languages.DotNet.Resolution;
    
    internal class ResolverResultSet : QuaneniaSoftware.Text.Languages.DotNet.Resolution.IResolverResultSet
    {
        private QuaneniaSoftware.Text.Languages.DotNet.Resolution.IResolverResultCollection results;
        
        public ResolverResultSet()
        {
            // Starting with an empty collection means Results is never null, so Count and
            // additions work on a fresh set.
            this.Results = new ResolverResultCollection();
        }
        
        public QuaneniaSoftware.Text.Languages.DotNet.Resolution.IResolverResultCollection Results
        {
            get
            {
                return this.results;
            }
            private set
            {
                this.results = value;
            }
        }
        
        public override string ToString()
        {
            return (Resources2.ResourceStrings.GetStringAt(24336) + (this.Results.Count + Resources2.ResourceStrings.GetStringAt(6026)));
        }
    }
}
