namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection {
	using QuaneniaSoftware.Text;
	
	/// <summary>
	/// Represents a reference to an assembly (project or binary).
	/// </summary>
	public interface IAssemblyReference {
		
		/// <summary>
		/// Gets the assembly name of the assembly.
		/// </summary>
		/// <value>The <see cref="IAssemblyName"/> object representing the assembly name for this reference.</value>
		IAssemblyName AssemblyName { get; }
	}
}
