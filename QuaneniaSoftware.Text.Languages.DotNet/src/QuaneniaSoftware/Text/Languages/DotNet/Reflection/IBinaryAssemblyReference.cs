namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection {
	/// <summary>
	/// Adds no members. It only lets binary references be told apart by type.
	/// </summary>
	public interface IBinaryAssemblyReference : IAssemblyReference {
	}
}
