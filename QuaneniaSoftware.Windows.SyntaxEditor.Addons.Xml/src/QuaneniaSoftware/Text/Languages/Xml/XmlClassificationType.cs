namespace QuaneniaSoftware.Text.Languages.Xml {

	/// <summary>
	/// Provides the keys of the XML classification types.
	/// </summary>
	public static class XmlClassificationType {
		public const string XmlAttribute = "XmlAttribute";
		public const string XmlAttributeValue = "XmlAttributeValue";
		public const string XmlCDataSection = "XmlCDataSection";
		public const string XmlComment = "XmlComment";
		public const string XmlDeclaration = "XmlDeclaration";
		public const string XmlDelimiter = "XmlDelimiter";
		public const string XmlEntity = "XmlEntity";
		public const string XmlName = "XmlName";
		public const string XmlProcessingInstruction = "XmlProcessingInstruction";
	}
}
