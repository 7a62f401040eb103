namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection {
	using QuaneniaSoftware.Text.Parsing;
	using QuaneniaSoftware.Text;
	using System.Collections.Generic;

	/// <summary>
	/// Represents a parser tree node that encapsulates namespace declaration content. 
	/// </summary>
	public interface INamespaceDeclaration {

		/// <summary>
		/// The aliased using directives of the namespace.
		/// </summary>
		IList<IAliasedUsingDirective> AliasedUsingDirectives { get; }

		/// <summary>
		/// Gets the external alias directives contained by the node.
		/// </summary>
		/// <value>A <see cref="IExternalAliasDirective"/> list.</value>
		IList<IExternalAliasDirective> ExternalAliasDirectives { get; }

		/// <summary>
		/// Gets the full name of the namespace.
		/// </summary>
		/// <value>The full name of the namespace.</value>
		string FullName { get; }

		/// <summary>
		/// Gets the name of the namespace.
		/// </summary>
		/// <value>The name of the namespace.</value>
		string Name { get; }

		/// <summary>
		/// Gets the parent namespace of the namespace.
		/// </summary>
		/// <value>The <see cref="INamespaceDeclaration"/> that is the parent of the namespace.</value>
		INamespaceDeclaration Parent { get; }

		/// <summary>
		/// The using directives of the namespace.
		/// </summary>
		IList<IUsingDirective> UsingDirectives { get; }

	}

}
