namespace QuaneniaSoftware.Text.Languages.DotNet {

	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Languages.VB;
	using System;

	/// <summary>
	/// Represents an object that provides a context for classification types.
	/// </summary>
	public interface IDotNetClassificationTypeProvider {

		/// <summary>
		/// Gets the comment classification type.
		/// </summary>
		IClassificationType Comment { get; }

		/// <summary>
		/// Gets the verbatim string classification type.
		/// </summary>
		IClassificationType CSharpVerbatimString { get; }

		/// <summary>
		/// Gets the identifier classification type.
		/// </summary>
		IClassificationType Identifier { get; }

		/// <summary>
		/// Gets the keyword classification type.
		/// </summary>
		IClassificationType Keyword { get; }

		/// <summary>
		/// Gets the number classification type.
		/// </summary>
		IClassificationType Number { get; }

		/// <summary>
		/// Gets the operator classification type.
		/// </summary>
		IClassificationType Operator { get; }

		/// <summary>
		/// Gets the preprocessor classification type.
		/// </summary>
		IClassificationType PreprocessorKeyword { get; }

		/// <summary>
		/// Gets the string classification type.
		/// </summary>
		IClassificationType String { get; }

		/// <summary>
		/// Gets the VB XML literal classification type.
		/// </summary>
		IClassificationType VBXmlLiteral { get; }

		/// <summary>
		/// Gets the XML doc comment classification type.
		/// </summary>
		IClassificationType XmlDocumentationComment { get; }

		/// <summary>
		/// Gets the XML doc tag classification type.
		/// </summary>
		IClassificationType XmlDocumentationTag { get; }

	}

}
