namespace QuaneniaSoftware.Text.Languages.Xml {
	
	/// <summary>
	/// Indicates the type of a XML context.
	/// </summary>
	public enum XmlContextType {
		
		/// <summary>
		/// No specific context type.
		/// </summary>
		None = 0,

		/// <summary>
		/// A default context.
		/// </summary>
		Default = 1,

		/// <summary>
		/// The start tag name.
		/// </summary>
		StartTagName = 2,

		/// <summary>
		/// A start tag context.
		/// </summary>
		StartTagDefault = 3,

		/// <summary>
		/// The start tag attribute name.
		/// </summary>
		StartTagAttributeName = 4,

		/// <summary>
		/// The start tag attribute value.
		/// </summary>
		StartTagAttributeValue = 5,

		/// <summary>
		/// Another type of start tag context.
		/// </summary>
		StartTagOther = 6,

		/// <summary>
		/// Within an end tag.
		/// </summary>
		EndTag = 7

	}
}
