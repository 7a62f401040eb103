using System;
using System.CodeDom.Compiler;

namespace QuaneniaSoftware.Text.Languages.Assembly
{
	/// <summary>
	/// Represents an object that provides classification types for an Assembly language.
	/// </summary>
	public interface IAssemblyClassificationTypeProvider
	{
		/// <summary>
		/// Gets the Comment classification type.
		/// </summary>
		IClassificationType Comment { get; }

		/// <summary>
		/// Gets the Label classification type.
		/// </summary>
		IClassificationType Label { get; }

		/// <summary>
		/// Gets the Identifier classification type.
		/// </summary>
		IClassificationType Identifier { get; }

		/// <summary>
		/// Gets the Keyword classification type.
		/// </summary>
		IClassificationType Keyword { get; }

		/// <summary>
		/// Gets the Number classification type.
		/// </summary>
		IClassificationType Number { get; }

		/// <summary>
		/// Gets the String classification type.
		/// </summary>
		IClassificationType String { get; }
	}
}
