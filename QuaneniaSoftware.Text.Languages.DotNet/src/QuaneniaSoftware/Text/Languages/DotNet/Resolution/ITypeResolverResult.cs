namespace QuaneniaSoftware.Text.Languages.DotNet.Resolution {
	/// <summary>
	/// Adds no members. It marks a resolver result that denotes a type.
	/// </summary>
	public interface ITypeResolverResult : IResolverResult {
	}
}
