using System.CodeDom.Compiler;

namespace QuaneniaSoftware.Text.Languages.T4Pragma
{
	/// <summary>
	/// Represents an object that provides classification types for a T4Pragma language.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "11.2.554.0")]
	public interface IT4PragmaClassificationTypeProvider
	{
		/// <summary>
		/// Gets the CommentDefault classification type.
		/// </summary>
		IClassificationType CommentDefault { get; }

		/// <summary>
		/// Gets the CommentDelimiter classification type.
		/// </summary>
		IClassificationType CommentDelimiter { get; }

		/// <summary>
		/// Gets the NativeType classification type.
		/// </summary>
		IClassificationType NativeType { get; }

		/// <summary>
		/// Gets the Number classification type.
		/// </summary>
		IClassificationType Number { get; }

		/// <summary>
		/// Gets the Operator classification type.
		/// </summary>
		IClassificationType Operator { get; }

		/// <summary>
		/// Gets the PreProcessorDirectiveDefault classification type.
		/// </summary>
		IClassificationType PreProcessorDirectiveDefault { get; }

		/// <summary>
		/// Gets the PreProcessorDirectiveKeyword classification type.
		/// </summary>
		IClassificationType PreProcessorDirectiveKeyword { get; }

		/// <summary>
		/// Gets the ReservedWord classification type.
		/// </summary>
		IClassificationType ReservedWord { get; }

		/// <summary>
		/// Gets the ReservedWordOperator classification type.
		/// </summary>
		IClassificationType ReservedWordOperator { get; }

		/// <summary>
		/// Gets the StringDefault classification type.
		/// </summary>
		IClassificationType StringDefault { get; }

		/// <summary>
		/// Gets the StringDelimiter classification type.
		/// </summary>
		IClassificationType StringDelimiter { get; }
	}
}
