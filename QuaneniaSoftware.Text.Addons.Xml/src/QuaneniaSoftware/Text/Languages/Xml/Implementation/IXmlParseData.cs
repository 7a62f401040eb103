using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;


namespace QuaneniaSoftware.Text.Languages.Xml.Implementation {
	
	/// <summary>
	/// Represents the parse data for XML.
	/// </summary>
	public interface IXmlParseData : ILLParseData, IParseData, IParseErrorProvider {
		
		/// <summary>
		/// Gets a value indicating whether the document was determined to be well-formed.
		/// </summary>
		/// <value>
		/// <c>true</c> if the document was determined to be well-formed; otherwise, <c>false</c>.
		/// </value>
		bool IsWellFormed { get; }

	}
}
