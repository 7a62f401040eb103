namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection {
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Languages.DotNet.Resolution;
	
	/// <summary>
	/// Represents a .NET project assembly to which documents can be attached.
	/// </summary>
	public interface IProjectAssembly : IAssembly {

		/// <summary>
		/// Gets a collection of assembly references.
		/// </summary>
		/// <value>A <see cref="IProjectAssemblyReferenceCollection"/>.</value>
		IProjectAssemblyReferenceCollection AssemblyReferences { get; }

		/// <summary>
		/// Gets the resolver associated with the project assembly.
		/// </summary>
		/// <value>The <see cref="IResolver'/> associated with the project assembly.</value>
		IResolver Resolver { get; }

		/// <summary>
		/// Gets a collection of source files.
		/// </summary>
		/// <value>A <see cref="ISourceFileCollection"/>.</value>
		ISourceFileCollection SourceFiles { get; }
	}
}
