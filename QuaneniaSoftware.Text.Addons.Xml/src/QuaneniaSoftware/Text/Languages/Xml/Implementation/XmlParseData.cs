/*
 * Adds an XML well-formedness flag to the LL parser's parse results.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

namespace QuaneniaSoftware.Text.Languages.Xml.Implementation
{
	public class XmlParseData : LLParseData, ILLParseData, IParseData, IParseErrorProvider, IXmlParseData
	{
		/// <summary>
		/// Defaults to false unless CreateParseData copies it from an XmlParserContext.
		/// </summary>
		private bool isWellFormed;

		public bool IsWellFormed
		{
			get
			{
				return isWellFormed;
			}
			set
			{
				isWellFormed = value;
			}
		}
	}
}
