using System.CodeDom.Compiler;

namespace QuaneniaSoftware.Text.Languages.Css
{
	/// <summary>
	/// Represents an object that provides classification types for a Css language.
	/// </summary>
	public interface ICssClassificationTypeProvider
	{
		/// <summary>
		/// Gets the CssSelector classification type.
		/// </summary>
		IClassificationType CssSelector { get; }

		/// <summary>
		/// Gets the CssPropertyName classification type.
		/// </summary>
		IClassificationType CssPropertyName { get; }

		/// <summary>
		/// Gets the CssPropertyValue classification type.
		/// </summary>
		IClassificationType CssPropertyValue { get; }

		/// <summary>
		/// Gets the CssComment classification type.
		/// </summary>
		IClassificationType CssComment { get; }
	}
}
