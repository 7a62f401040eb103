using System;
using System.CodeDom.Compiler;

namespace QuaneniaSoftware.Text.Languages.Java
{
	/// <summary>
	/// Represents an object that provides classification types for a Java language.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "11.2.550.0")]
	public interface IJavaClassificationTypeProvider
	{
		/// <summary>
		/// Gets the Comment classification type.
		/// </summary>
		IClassificationType Comment { get; }

		/// <summary>
		/// Gets the JavadocComment classification type.
		/// </summary>
		IClassificationType JavadocComment { get; }

		/// <summary>
		/// Gets the JavadocCommentTag classification type.
		/// </summary>
		IClassificationType JavadocCommentTag { get; }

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
		/// Gets the Operator classification type.
		/// </summary>
		IClassificationType Operator { get; }

		/// <summary>
		/// Gets the String classification type.
		/// </summary>
		IClassificationType String { get; }
	}
}
