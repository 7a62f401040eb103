using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Languages.DotNet.Resolution {
	/// <summary>
	/// Adds no members. It names an ordered, indexable list of resolver results.
	/// </summary>
	public interface IResolverResultCollection : IList<IResolverResult> {
	}
}
