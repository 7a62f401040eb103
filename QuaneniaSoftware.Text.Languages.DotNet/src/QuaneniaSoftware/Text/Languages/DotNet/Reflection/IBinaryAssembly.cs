namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection {
	using QuaneniaSoftware.Text;
	
	/// <summary>
	/// Represents information about a .NET binary assembly.
	/// </summary>
	/// <remarks>Most use cases should not require accessing the <see cref="IBinaryAssembly"/> object model. Recommended
	/// usage would be to use the convenience methods in the <see cref="IResolver"/> interface.</remarks>
	public interface IBinaryAssembly : IAssembly, IBinaryAssemblyMetadata {
		/// <summary>
		/// Gets a collection of assembly references.
		/// </summary>
		/// <value>A <see cref="IBinaryAssemblyReferenceCollection"/>.</value>
		IBinaryAssemblyReferenceCollection AssemblyReferences { get; }
		
		/// <summary>
		/// Gets whether or not the file could be loaded.
		/// </summary>
		/// <value>
		/// <b>True</b> if one or more types could not be loaded from the file due to no available reference; 
		/// otherwise, <b>false</b>.
		/// </value>
		bool HasLoadErrors { get; }
	}
}
