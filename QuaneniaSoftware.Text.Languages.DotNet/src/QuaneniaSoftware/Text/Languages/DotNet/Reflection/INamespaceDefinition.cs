namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection {
	using QuaneniaSoftware.Text;

	/// <summary>
	/// Represents a definition for a namespace.
	/// </summary>
	public interface INamespaceDefinition : IReflectionDefinition {
		
		/// <summary>
		/// Gets the child namespaces of the namespace.
		/// </summary>
		/// <value>A collection of <see cref="INamespaceDefinition"/> instances.</value>
		INamespaceDefinitionCollection Children { get; }

		/// <summary>
		/// Gets the extension method type members contained by the namespace.
		/// </summary>
		/// <value>A <see cref="ITypeMemberDefinitionCollection"/>.</value>
		ITypeMemberDefinitionCollection ExtensionMethods { get; }

		/// <summary>
		/// Gets the full name of a namespace.
		/// </summary>
		/// <value>The full name of a namespace.</value>
		string FullName { get; }

		/// <summary>
		/// Gets the standard module definitions contained by the namespace.
		/// </summary>
		/// <value>A collection of <see cref="ITypeDefinition"/> instances.</value>
		ITypeDefinitionCollection StandardModules { get; }

		/// <summary>
		/// Dumps a namespace to a tabbed meta-information tree string.
		/// </summary>
		/// <param name="indentLevel">The level to indent.</param>
		/// <returns>A tabbed meta-information tree string.</returns>
		string ToTreeString(int indentLevel);

		/// <summary>
		/// Gets the types contained by the namespace.
		/// </summary>
		/// <value>A collection of <see cref="ITypeDefinition"/> instances.</value>
		ITypeDefinitionCollection Types { get; }

	}

}
