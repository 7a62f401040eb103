namespace QuaneniaSoftware.Text.Languages.Xml {

	/// <summary>
	/// Exposes a set of classification types.
	/// </summary>
	public interface IXmlClassificationTypeProvider {

		/// <summary>
		/// Gets the <see cref="IClassificationType"/> for the CDATA section within XML.
		/// </summary>
		/// <value>The <see cref="IClassificationType"/> for the CDATA section within XML.</value>
		IClassificationType XmlCDataSection { get; }

		/// <summary>
		/// Gets the <see cref="IClassificationType"/> for comments within XML.
		/// </summary>
		/// <value>The <see cref="IClassificationType"/> for comments within XML.</value>
		IClassificationType XmlComment { get; }

		/// <summary>
		/// Gets the <see cref="IClassificationType"/> for declarations within XML.
		/// </summary>
		/// <value>The <see cref="IClassificationType"/> for declarations within XML.</value>
		IClassificationType XmlDeclaration { get; }

		/// <summary>
		/// Gets the <see cref="IClassificationType"/> for delimiters (such as &lt;, &lt;/, &gt;)
		/// within XML.
		/// </summary>
		/// <value>The <see cref="IClassificationType"/> for delimiters within XML.</value>
		IClassificationType XmlDelimiter { get; }

		/// <summary>
		/// Gets the <see cref="IClassificationType"/> for the XML entity (such as
		///&lt; &gt; &#35; &#120; &amp; &#38;).
		/// </summary>
		/// <value>The <see cref="IClassificationType"/> for XML entities.</value>
		IClassificationType XmlEntity { get; }

		/// <summary>
		/// Gets the <see cref="IClassificationType"/> for attribute names within XML.
		/// </summary>
		/// <value>The <see cref="IClassificationType"/> for attribute names within XML.</value>
		IClassificationType XmlAttribute { get; }

		/// <summary>
		/// Gets the <see cref="IClassificationType"/> for attribute values within XML.
		/// </summary>
		/// <value>The <see cref="IClassificationType"/> for attribute values within XML.</value>
		IClassificationType XmlAttributeValue { get; }

		/// <summary>
		/// Gets the <see cref="IClassificationType"/> for element names within XML.
		/// </summary>
		/// <value>The <see cref="IClassificationType"/> for element names within XML.</value>
		IClassificationType XmlName { get; }

		/// <summary>
		/// Gets the <see cref="IClassificationType"/> for the XML processing instruction.
		/// </summary>
		/// <value>The <see cref="IClassificationType"/> for XML processing instructions.</value>
		IClassificationType XmlProcessingInstruction { get; }

	}
}
