/*
 * Builds parse data for XML parsers. When the syntax parse reported no errors, it first runs the
 * language's IXmlValidator service over the AST, then records the well-formedness flag from the
 * parser's custom state.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using QuaneniaSoftware.Text.Utility;
using System;
using System.Collections.Generic;
using System.Runtime;
using System.Linq;
using Localization;

namespace QuaneniaSoftware.Text.Languages.Xml.Implementation
{

	public abstract class XmlParserBase : LLParserBase
	{
		protected XmlParserBase(Grammar grammar)
			: base(grammar)
		{
		}

		protected override IParseData CreateParseData(IParseRequest request, IParserState state)
		{
			if (request == null)
			{
				throw new ArgumentNullException(StringLookup.GetString(5349));
			}
			if (state == null)
			{
				throw new ArgumentNullException(StringLookup.GetString(5362));
			}
			// The validator runs only when the syntax parse reported no errors. Any errors it adds
			// are already in the state when InitializeParseData runs below.
			if (!state.ParseErrors.Any())
			{
				Validate(request, state);
			}
			XmlParseData xmlParseDatum = new XmlParseData();
			InitializeParseData((LLParseData)xmlParseDatum, state);
			// If CustomData is missing or is not an XmlParserContext, IsWellFormed keeps its
			// default of false.
			XmlParserContext customData = state.CustomData as XmlParserContext;
			if (customData != null)
			{
				xmlParseDatum.IsWellFormed = customData.IsWellFormed;
			}
			return xmlParseDatum;
		}

		/// <summary>
		/// Returns without reporting anything when there is no text reader, language or
		/// IXmlValidator service. Null entries in the validator's results are skipped.
		/// </summary>
		protected virtual void Validate(IParseRequest request, IParserState state)
		{
			if (request == null)
			{
				throw new ArgumentNullException(StringLookup.GetString(5349));
			}
			if (state == null)
			{
				throw new ArgumentNullException(StringLookup.GetString(5362));
			}
			if (request.TextBufferReader != null)
			{
				if (request.Language != null)
				{
					IXmlValidator xmlValidator = request.Language.GetService<IXmlValidator>();
					if (xmlValidator != null)
					{
						// Without an AST builder the validator receives a null root node.
						IAstNode rootNode = ((state.AstNodeBuilder != null) ? state.AstNodeBuilder.RootNode : null);
						IEnumerable<IParseError> parseErrors = xmlValidator.Validate(request, rootNode);
						if (parseErrors != null)
						{
							foreach (IParseError parseError in parseErrors)
							{
								if (parseError != null)
								{
									state.ReportError(parseError);
								}
							}
						}
					}
				}
			}
		}
	}
}
