using System.CodeDom.Compiler;

namespace QuaneniaSoftware.Text.Languages.Xaml
{
	/// <summary>
	/// Represents an object that provides classification types for a Xaml language.
	/// </summary>
	public interface IXamlClassificationTypeProvider
	{
		/// <summary>
		/// Gets the XmlEntity classification type.
		/// </summary>
		IClassificationType XmlEntity { get; }

		/// <summary>
		/// Gets the XmlDelimiter classification type.
		/// </summary>
		IClassificationType XmlDelimiter { get; }

		/// <summary>
		/// Gets the XmlName classification type.
		/// </summary>
		IClassificationType XmlName { get; }

		/// <summary>
		/// Gets the XmlAttribute classification type.
		/// </summary>
		IClassificationType XmlAttribute { get; }

		/// <summary>
		/// Gets the XmlAttributeValue classification type.
		/// </summary>
		IClassificationType XmlAttributeValue { get; }

		/// <summary>
		/// Gets the XmlComment classification type.
		/// </summary>
		IClassificationType XmlComment { get; }

		/// <summary>
		/// Gets the XmlProcessingInstruction classification type.
		/// </summary>
		IClassificationType XmlProcessingInstruction { get; }

		/// <summary>
		/// Gets the XmlDeclaration classification type.
		/// </summary>
		IClassificationType XmlDeclaration { get; }

		/// <summary>
		/// Gets the XmlCDataSection classification type.
		/// </summary>
		IClassificationType XmlCDataSection { get; }

		/// <summary>
		/// Gets the XamlAttributeMarkupExtensionValue classification type.
		/// </summary>
		IClassificationType XamlAttributeMarkupExtensionValue { get; }
	}
}
