using System;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation
{
	/// <summary>
	/// Represents a C# parser.
	/// </summary>
	public class CSharpParser : DotNetParserBase
	{
		/// <summary>
		/// Shared across all callers and created lazily on first use; there is no locking, so two
		/// threads calling ParseExpression at once may each build one.
		/// </summary>
		private static ExpressionParser expressionParser;

		#region Constructors/Destructor
		
		/// <summary>
		/// Initializes a new instance of the <see cref="CSharpParser"/> class.  Uses the full compilation unit grammar.
		/// </summary>
		public CSharpParser() : this(new CSharpGrammar()) {
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="CSharpParser"/> class.
		/// </summary>
		/// <param name="grammar">The <see cref="Grammar"/> this implementation of the LL(k) parser uses.</param>
		public CSharpParser(Grammar grammar) : base(grammar) {
		}
		
		#endregion
		
		#region Methods
		
		/// <summary>
		/// Creates a new <see cref="ITokenReader"/> that provides tokens from a specified text source reader.
		/// </summary>
		/// <param name="reader">The <see cref="QuaneniaSoftware.Text.ITextBufferReader"/> to read tokens from.</param>
		/// <returns>A new <see cref="ITokenReader"/> that provides tokens from a specified text source reader.</returns>
		public override ITokenReader CreateTokenReader(ITextBufferReader reader) {
			// Each reader gets a fresh lexer, unlike the expression parser, which reuses one lexer
			// for every request.
			return new CSharpTokenReader(reader, new CSharpLexer());
		}
		
		/// <summary>
		/// Initializes a specified <see cref="LLParseData"/> instance using a specified <see cref="IParserState"/>.
		/// </summary>
		/// <param name="parseData">An <see cref="LLParseData"/> containing information about the parse.</param>
		/// <param name="state">An <see cref="IParserState"/> being processed.</param>
		protected override void InitializeParseData(LLParseData parseData, IParserState state) {
			if (state == null)
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(5083));
			// The base initialization runs first so the parse data is set up before directives are
			// copied into it.
			base.InitializeParseData(parseData, state);
			if (parseData is IDotNetParseData)
			{
				IDotNetParseData dotNetParseData = (IDotNetParseData)parseData;
				// Directives are copied only when the parse data already has a list to receive
				// them; this method never creates one.
				if (dotNetParseData.PreprocessorDirectives != null)
				{
					CSharpTokenReader tokenReader = state.TokenReader as CSharpTokenReader;
					// Only a CSharpTokenReader collects directives, so any other reader leaves the
					// parse data's list as it was.
					if ((tokenReader != null) && (tokenReader.PreprocessorDirectives != null))
						foreach (DotNet.Ast.Implementation.PreprocessorDirective preprocessorDirective in tokenReader.PreprocessorDirectives)
							dotNetParseData.PreprocessorDirectives.Add(preprocessorDirective);
				}
			}
		}

		/// <summary>
		/// Parses a specified expression and returns a parse data instance.
		/// </summary>
		/// <param name="text">The text to parse.</param>
		/// <returns>
		/// An <see cref="QuaneniaSoftware.Text.Languages.DotNet.IDotNetParseData"/> representing the parse results or <see langword="null"/>.
		/// </returns>
		public static DotNet.IDotNetParseData ParseExpression(string text) {
			// Create request
			if (expressionParser == null)
				expressionParser = new ExpressionParser();
			// A new GUID per call gives each request a unique key, so repeated parses of the same
			// text never share a request identity.
			ParseRequest request = new ParseRequest(Guid.NewGuid().ToString(), new StringTextBufferReader(text), expressionParser, null);

			// Returns null when the result is not .NET parse data.
			return expressionParser.Parse(request) as DotNet.IDotNetParseData;
		}

		private class ExpressionParser : CSharpParser
		{
			private CSharpLexer reusableLexer = null;
			
			/// <summary>
			/// The grammar root is set to Expression, so the input must be a single expression, not
			/// a compilation unit.
			/// </summary>
			public ExpressionParser() : base(new CSharpGrammar(new CSharpGrammarOptions { RootNonTerminal = DotNetGrammarRootNonTerminal.Expression })) {
			}
			
			public override ITokenReader CreateTokenReader(ITextBufferReader reader) {
				// The lexer is built once per ExpressionParser and then shared by every token
				// reader it creates.
				if (this.reusableLexer == null)
					this.reusableLexer = new CSharpLexer();
				return new CSharpTokenReader(reader, this.reusableLexer);
			}
		}

		#endregion
	}
}
