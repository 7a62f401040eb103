using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection {
	/// <summary>
	/// Represents a qualified name.
	/// </summary>
	public interface IQualifiedName {
		
		/// <summary>
		/// Gets the alias.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Alias")]
		string Alias { get; }

		/// <summary>
		/// Gets an IList of the array rank specifiers.
		/// </summary>
		IList<int> ArrayRankSpecifiers { get; }

		/// <summary>
		/// Returns a deep clone of this IQualifiedName instance.
		/// </summary>
		IQualifiedName Clone();

		/// <summary>
		/// Gets a value indicating whether there are array rank specifiers.
		/// </summary>
		bool HasArrayRankSpecifiers { get; }

		/// <summary>
		/// Gets a value indicating whether there are any identifiers.
		/// </summary>
		bool HasIdentifiers { get; }

		/// <summary>
		/// Gets an IList of the identifiers.
		/// </summary>
		IList<ISimpleName> Identifiers { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is global.
		/// </summary>
		bool IsGlobal { get; }

		/// <summary>
		/// Gets the pointer level.
		/// </summary>
		int PointerLevel { get; }

	}
	
}
