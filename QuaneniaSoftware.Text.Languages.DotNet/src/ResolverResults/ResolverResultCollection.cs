/*
 * Gets all of its storage and list behaviour from List of IResolverResult and adds no members. It
 * exists so the list can be handed out as IResolverResultCollection.
 */
namespace ResolverResults
{
    using QuaneniaSoftware.Text.Languages.DotNet.Resolution;
    using System.Collections.Generic;
    
    internal class ResolverResultCollection : System.Collections.Generic.List<QuaneniaSoftware.Text.Languages.DotNet.Resolution.IResolverResult>, System.Collections.Generic.IList<QuaneniaSoftware.Text.Languages.DotNet.Resolution.IResolverResult>, QuaneniaSoftware.Text.Languages.DotNet.Resolution.IResolverResultCollection
    {
    }
}
