namespace QuaneniaSoftware.Text.Languages.DotNet.Resolution {

	/// <summary>
	/// Resolves how to resolve a request.
	/// </summary>
	public interface IResolver {
		
		/// <summary>
		/// Resolves the specified request.
		/// </summary>
		/// <param name="request">The request to resolve.</param>
		IResolverResultSet Resolve(IResolverRequest request);

	}
}
