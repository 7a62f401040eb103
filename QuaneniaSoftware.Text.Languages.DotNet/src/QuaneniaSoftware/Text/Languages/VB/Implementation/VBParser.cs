namespace QuaneniaSoftware.Text.Languages.VB.Implementation {
    using System;
    using System.Xml.Serialization;
    using QuaneniaSoftware.Text;
    using QuaneniaSoftware.Text.Implementation;
    using QuaneniaSoftware.Text.Languages.VB;
    using QuaneniaSoftware.Text.Languages.VB.Implementation;
    using QuaneniaSoftware.Text.Languages.DotNet;
    using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
    using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
    using QuaneniaSoftware.Text.Parsing;
    using QuaneniaSoftware.Text.Parsing.Implementation;
    using QuaneniaSoftware.Text.Parsing.LLParser;
    using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
    using Resources3;

    /// <summary>Represents a parser for VB.</summary>
    public class VBParser : DotNetParserBase {

        /// <summary>
        /// This is shared by all callers of ParseExpression and built on first use.
        /// </summary>
        private static ExpressionParser expressionParser;
        
        #region Constructors

        /// <summary>Initializes a new instance of the VBParser class.</summary>
        public VBParser() : this(new VBGrammar()) { }

        /// <summary>Initializes a new instance of the VBParser class.</summary>
        /// <param name="grammar">The grammar used by the parser.</param>
        public VBParser(Grammar grammar) : base(grammar) { }

        #endregion

        #region CreateTokenReader

        /// <summary>Returns an ITokenReader for the specified ITextBufferReader.</summary>
        /// <param name="reader">The ITextBufferReader to retrieve the ITokenReader for.</param>
        /// <returns>An ITokenReader.</returns>
        public override ITokenReader CreateTokenReader(ITextBufferReader reader) {
            // Each reader gets its own lexer here, unlike ExpressionParser, which reuses one
            // lexer.
            return new VBTokenReader(reader, new VBLexer());
        }
        #endregion
        
        #region InitializeParseData
        
        /// <summary>Initializes the parse data using information in the specified parser state.</summary>
        /// <param name="parseData">An LLParseData instance to initialize.</param>
        /// <param name="state">The parser state that contains relevant information related to initializing the parse data.</param>
        /// <exception cref="ArgumentNullException"><i>state</i> is a null reference.</exception>
        /// <remarks>The primary purpose of the method is to allow the parser to store custom data in the <i>parseData</i>.</remarks>
        protected override void InitializeParseData(LLParseData parseData, IParserState state) {
            if (state == null)
                throw new ArgumentNullException(ResourceStrings.GetResourceString(5083));
            
			// The base setup runs first; the directives are then appended to whatever list it
			// leaves on the parse data.
			base.InitializeParseData(parseData, state);

            // Copy preprocessor info
            if (parseData is IDotNetParseData) {
                if (((IDotNetParseData)parseData).PreprocessorDirectives != null) {
                    if (state.TokenReader is VBTokenReader) {
                        if (((VBTokenReader)state.TokenReader).PreprocessorDirectives != null) {
                            foreach (PreprocessorDirective preprocessorDirective in ((VBTokenReader)state.TokenReader).PreprocessorDirectives)
                                ((IDotNetParseData)parseData).PreprocessorDirectives.Add(preprocessorDirective);
                        }
                    }
                }
            }
        }
        #endregion

        #region ParseExpression

        /// <summary>Parses the specified text as a VB expression.</summary>
        /// <param name="text">The text to parse.</param>
        /// <returns>The resulting parse data.</returns>
        public static IDotNetParseData ParseExpression(string text) {
            // This is created lazily on the first call, with no locking around creation.
            if (expressionParser == null)
                expressionParser = new ExpressionParser();

            ITextBufferReader reader = new StringTextBufferReader(text);
            // A new GUID gives each request a distinct key, so repeated parses of the same text
            // are not treated as one request.
            ParseRequest request = new ParseRequest(Guid.NewGuid().ToString(), reader, expressionParser, null);
            // The "as" cast yields null when the result is not IDotNetParseData.
            return expressionParser.Parse(request) as IDotNetParseData;
        }
        #endregion
        
        #region Inner Types

        #region ExpressionParser Class

        /// <summary>Represents a parser whose root is a VB expression.</summary>
        private class ExpressionParser : VBParser {
            /// <summary>
            /// This is created on first use and then shared by every token reader this parser
            /// creates.
            /// </summary>
            private VBLexer lexer;

            /// <summary>Initializes a new instance of the ExpressionParser class.</summary>
            public ExpressionParser() : base(new VBGrammar(new VBGrammarOptions() { RootNonTerminal = DotNetGrammarRootNonTerminal.Expression })) { }

            /// <summary>Returns an ITokenReader for the specified ITextBufferReader.</summary>
            /// <param name="reader">The ITextBufferReader to retrieve the ITokenReader for.</param>
            /// <returns>An ITokenReader.</returns>
            public override ITokenReader CreateTokenReader(ITextBufferReader reader) {
                if (this.lexer == null)
                    this.lexer = new VBLexer();

                return new VBTokenReader(reader, this.lexer);
            }
        }
        #endregion

        #endregion
    }
}
