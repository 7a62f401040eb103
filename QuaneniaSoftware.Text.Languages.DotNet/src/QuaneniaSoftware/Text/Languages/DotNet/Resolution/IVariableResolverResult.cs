namespace QuaneniaSoftware.Text.Languages.DotNet.Resolution {
	/// <summary>
	/// Represents a result of an variable resolution.
	/// </summary>
	public interface IVariableResolverResult : IResolverResult {
		
		/// <summary>
		/// Gets the variable.
		/// </summary>
		Reflection.IVariableDefinition Variable { get; }

	}

}
