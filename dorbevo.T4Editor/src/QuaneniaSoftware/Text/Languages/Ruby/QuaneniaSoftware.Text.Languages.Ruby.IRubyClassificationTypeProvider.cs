using System;
using System.CodeDom.Compiler;

namespace QuaneniaSoftware.Text.Languages.Ruby
{
	/// <summary>
	/// Represents an object that provides classification types for a Ruby language.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "11.2.550.0")]
	public interface IRubyClassificationTypeProvider
	{
		/// <summary>
		/// Gets the Keyword classification type.
		/// </summary>
		IClassificationType Keyword { get; }

		/// <summary>
		/// Gets the RubyVariable classification type.
		/// </summary>
		IClassificationType RubyVariable { get; }

		/// <summary>
		/// Gets the RubyIgnored classification type.
		/// </summary>
		IClassificationType RubyIgnored { get; }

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
		/// Gets the Comment classification type.
		/// </summary>
		IClassificationType Comment { get; }
	}
}
