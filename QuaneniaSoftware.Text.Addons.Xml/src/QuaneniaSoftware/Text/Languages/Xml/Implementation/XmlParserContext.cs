/*
 * Per-parse custom state: a stack of element AST nodes and a well-formedness flag, which
 * XmlParserBase.CreateParseData reads from the parser state's CustomData.
 */
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Languages.Xml.Implementation
{
	public class XmlParserContext
	{
		private Stack<IAstNode> elementStack;

		private bool isWellFormed;

		/// <summary>
		/// Only the reference is read-only. Callers push and pop on the shared stack itself.
		/// </summary>
		public Stack<IAstNode> ElementStack
		{
			get
			{
				return elementStack;
			}
		}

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

		public XmlParserContext()
		{
			elementStack = new Stack<IAstNode>();
			// A parse counts as well-formed until some code sets this to false.
			IsWellFormed = true;
		}
	}
}
