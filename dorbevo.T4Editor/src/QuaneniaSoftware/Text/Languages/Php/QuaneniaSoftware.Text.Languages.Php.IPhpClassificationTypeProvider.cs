using System.CodeDom.Compiler;

namespace QuaneniaSoftware.Text.Languages.Php
{
	/// <summary>
	/// Represents an object that provides classification types for a Php language.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "11.2.550.0")]
	public interface IPhpClassificationTypeProvider
	{
		/// <summary>
		/// Gets the PhpKeyword classification type.
		/// </summary>
		IClassificationType PhpKeyword { get; }

		/// <summary>
		/// Gets the PhpFunction classification type.
		/// </summary>
		IClassificationType PhpFunction { get; }

		/// <summary>
		/// Gets the PhpConstant classification type.
		/// </summary>
		IClassificationType PhpConstant { get; }

		/// <summary>
		/// Gets the PhpVariable classification type.
		/// </summary>
		IClassificationType PhpVariable { get; }

		/// <summary>
		/// Gets the PhpOperator classification type.
		/// </summary>
		IClassificationType PhpOperator { get; }

		/// <summary>
		/// Gets the PhpNumber classification type.
		/// </summary>
		IClassificationType PhpNumber { get; }

		/// <summary>
		/// Gets the PhpString classification type.
		/// </summary>
		IClassificationType PhpString { get; }

		/// <summary>
		/// Gets the PhpComment classification type.
		/// </summary>
		IClassificationType PhpComment { get; }

		/// <summary>
		/// Gets the Identifier classification type.
		/// </summary>
		IClassificationType Identifier { get; }
	}
}
