using System;
using System.CodeDom.Compiler;

namespace QuaneniaSoftware.Text.Languages.C
{
	/// <summary>
	/// Represents an object that provides classification types for a C language.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "11.2.550.0")]
	public interface ICClassificationTypeProvider
	{
		/// <summary>
		/// Gets the Keyword classification type.
		/// </summary>
		IClassificationType Keyword { get; }

		/// <summary>
		/// Gets the Identifier classification type.
		/// </summary>
		IClassificationType Identifier { get; }

		/// <summary>
		/// Gets the Operator classification type.
		/// </summary>
		IClassificationType Operator { get; }

		/// <summary>
		/// Gets the Number classification type.
		/// </summary>
		IClassificationType Number { get; }

		/// <summary>
		/// Gets the String classification type.
		/// </summary>
		IClassificationType String { get; }

		/// <summary>
		/// Gets the PathSpec classification type.
		/// </summary>
		IClassificationType PathSpec { get; }

		/// <summary>
		/// Gets the Comment classification type.
		/// </summary>
		IClassificationType Comment { get; }

		/// <summary>
		/// Gets the PreprocessorKeyword classification type.
		/// </summary>
		IClassificationType PreprocessorKeyword { get; }
	}
}
