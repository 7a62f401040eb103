namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection {
	using QuaneniaSoftware.Text;
	
	/// <summary>
	/// Represents a reference to a project assembly. 
	/// </summary>
	public interface IProjectAssemblyReference : IAssemblyReference {

		/// <summary>
		/// Gets the assembly referenced.
		/// </summary>
		/// <value>The assembly referenced.</value>
		IAssembly Assembly { get; }
	}
}
