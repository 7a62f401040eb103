using QuaneniaSoftware.Text.Analysis.Implementation;

namespace QuaneniaSoftware.Text.Languages.Xml.Implementation {

	/// <summary>
	/// Represents a ILexCodeBlockFinder implementation specific to the XML language's syntax.
	/// </summary>
	public class XmlCodeBlockFinder : LLParseDataCodeBlockFinder {
		
		/// <summary>
		/// Initializes a new instance of the <see cref="XmlCodeBlockFinder" /> class.
		/// </summary>
		public XmlCodeBlockFinder() {}

	}

}
