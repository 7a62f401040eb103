using System.CodeDom.Compiler;

namespace QuaneniaSoftware.Text.Languages.Perl
{
	/// <summary>
	/// Represents an object that provides classification types for a Perl language.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "11.2.550.0")]
	public interface IPerlClassificationTypeProvider
	{
		/// <summary>
		/// Gets the PerlComment classification type.
		/// </summary>
		IClassificationType PerlComment { get; }

		/// <summary>
		/// Gets the PerlIdentifier classification type.
		/// </summary>
		IClassificationType PerlIdentifier { get; }

		/// <summary>
		/// Gets the PerlKeyword classification type.
		/// </summary>
		IClassificationType PerlKeyword { get; }

		/// <summary>
		/// Gets the PerlNumber classification type.
		/// </summary>
		IClassificationType PerlNumber { get; }

		/// <summary>
		/// Gets the PerlOperator classification type.
		/// </summary>
		IClassificationType PerlOperator { get; }

		/// <summary>
		/// Gets the PerlString classification type.
		/// </summary>
		IClassificationType PerlString { get; }

		/// <summary>
		/// Gets the PerlVariable classification type.
		/// </summary>
		IClassificationType PerlVariable { get; }
	}
}
