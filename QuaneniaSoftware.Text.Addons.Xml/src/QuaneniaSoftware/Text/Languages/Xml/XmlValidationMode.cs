namespace QuaneniaSoftware.Text.Languages.Xml {
	
	/// <summary>
	/// Represents the XML validation mode.
	/// </summary>
	public enum XmlValidationMode {
		
		/// <summary>
		/// No validation.
		/// </summary>
		None = 0,
		
		/// <summary>
		/// Use an XML Schema.
		/// </summary>
		Schema = 1,
		
		/// <summary>
		/// Use DTD.
		/// </summary>
		Dtd = 2,

		/// <summary>
		/// Use an XML Schema and process DTD.
		/// </summary>
		SchemaWithDtd = 3

	}
}
