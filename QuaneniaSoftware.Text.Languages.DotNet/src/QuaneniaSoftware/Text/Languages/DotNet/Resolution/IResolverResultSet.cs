namespace QuaneniaSoftware.Text.Languages.DotNet.Resolution {
	/// <summary>
	/// Represents a set of Resolver results.
	/// </summary>
	public interface IResolverResultSet {
		
		/// <summary>
		/// Gets the results.
		/// </summary>
		IResolverResultCollection Results { get; }
	}

}
