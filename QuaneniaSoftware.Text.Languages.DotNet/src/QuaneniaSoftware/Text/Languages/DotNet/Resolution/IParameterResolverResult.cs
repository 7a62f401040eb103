namespace QuaneniaSoftware.Text.Languages.DotNet.Resolution {
	/// <summary>
	/// Represents a result of an parameter resolution.
	/// </summary>
	public interface IParameterResolverResult : IResolverResult {
		
		/// <summary>
		/// Gets the parameter.
		/// </summary>
		Reflection.IParameterDefinition Parameter { get; }

	}

}
