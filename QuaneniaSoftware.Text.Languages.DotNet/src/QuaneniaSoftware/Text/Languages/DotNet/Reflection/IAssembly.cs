namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection {
	using QuaneniaSoftware.Text;
	
	/// <summary>
	/// Represents information about a .NET Assembly.
	/// </summary>
	public interface IAssembly {
		
		/// <summary>
		/// Gets or sets the documentation for the assembly.
		/// </summary>
		/// <value>A <see cref="IAssemblyDocumentation"/> implementation.</value>
		IAssemblyDocumentation Documentation { get; set; }
	
		/// <summary>
		/// Returns an <see cref="IAssemblyName"/> that identifies the assembly.
		/// </summary>
		/// <returns>An <see cref="IAssemblyName"/> that identifies the assembly.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
		IAssemblyName GetAssemblyName();

		/// <summary>
		/// Gets the global namespace for the assembly.
		/// </summary>
		/// <value>A <see cref="INamespaceDefinition"/>.</value>
		INamespaceDefinition GlobalNamespace { get; }
		
		/// <summary>
		/// Gets the name of the code element.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Gets the namespaces for the assembly.
		/// </summary>
		/// <value>A <see cref="INamespaceDefinitionCollection"/>.</value>
		INamespaceDefinitionCollection Namespaces { get; }
		
		/// <summary>
		/// Dumps the assembly contents to a namespace and member tree string.
		/// </summary>
		/// <returns>A namespace and member tree string.</returns>
		string ToTreeString();
	}
}
