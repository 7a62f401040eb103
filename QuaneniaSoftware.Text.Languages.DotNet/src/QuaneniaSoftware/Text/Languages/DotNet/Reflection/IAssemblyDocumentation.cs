namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection {
	using QuaneniaSoftware.Text;
	
	/// <summary>
	/// Defines members for interaction with an aggregate of assembly documentation.
	/// </summary>
	public interface IAssemblyDocumentation {

		/// <summary>
		/// Gets the documentation provider for the <see cref="ITypeDefinition'/>.
		/// </summary>
		/// <param name="typeDef">A <see cref="ITypeDefinition'/> instance for which documentation is returned,
		/// if it exists; otherwise, a <see langword='null'/> reference</param>
		/// <returns>An element of the type <see cref="IDocumentationProvider"/> that represents the documentation for
		/// the specified META element.</returns>
		IDocumentationProvider GetDocumentation(ITypeDefinition typeDef);

		/// <summary>
		/// Gets the documentation provider for the <see cref="ITypeMemberDefinition'/>.
		/// </summary>
		/// <param name="typeMemberDef">A <see cref="ITypeMemberDefinition'/> instance for which documentation is returned,
		/// if it exists; otherwise, a <see langword='null'/> reference</param>
		/// <returns>An element of the type <see cref="IDocumentationProvider"/> that represents the documentation for
		/// the specified META element.</returns>
		IDocumentationProvider GetDocumentation(ITypeMemberDefinition typeMemberDef);
	}
}
