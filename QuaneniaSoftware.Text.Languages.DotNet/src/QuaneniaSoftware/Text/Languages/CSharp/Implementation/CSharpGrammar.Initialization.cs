namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation
{
	using System.Diagnostics.CodeAnalysis;
#if DNXCORE50
#endif
#if !SILVERLIGHT
	using System.Xml.Schema;
#elif SILVERLIGHT && (!DNXCORE50)
#endif
    using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
	using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
	using QuaneniaSoftware.Text.Lexing;
	using QuaneniaSoftware.Text.Parsing.LLParser;
	using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

	public partial class CSharpGrammar : DotNetGrammarBase {
#region Initializer Methods
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private bool MatchProduction(IParserState e) {
			ITokenReader tokenReader = e.TokenReader;
			switch (tokenReader.LookAheadToken.Id) {
				case CSharpTokenId.KeywordShort:
				case CSharpTokenId.KeywordBool:
				case CSharpTokenId.KeywordByte:
				case CSharpTokenId.KeywordChar:
				case CSharpTokenId.KeywordDecimal:
				case CSharpTokenId.KeywordDouble:
				case CSharpTokenId.KeywordDynamic:
				case CSharpTokenId.KeywordFloat:
				case CSharpTokenId.KeywordInt:
				case CSharpTokenId.KeywordLong:
				case CSharpTokenId.KeywordObject:
				case CSharpTokenId.KeywordSByte:
				case CSharpTokenId.KeywordString:
				case CSharpTokenId.KeywordUInt:
				case CSharpTokenId.KeywordULong:
				case CSharpTokenId.KeywordUShort:
					tokenReader.Advance();
					break;
				case CSharpTokenId.KeywordVoid:
					tokenReader.Advance();
					if (tokenReader.LookAheadToken.Id == CSharpTokenId.OperatorMultiplication) {
						do {
							tokenReader.Advance();
						} while (tokenReader.LookAheadToken.Id == CSharpTokenId.OperatorMultiplication);
						return true;
					}
					else {
						return false;
					}
				default:
					if (ExpressionRule.CanMatch(e)) {
						if (IsTupleOrArrayAhead(e)) { // type
							if (tokenReader.LookAheadToken.Id == CSharpTokenId.NamespaceAliasQualifier) {
								tokenReader.Advance();
								if (!(IsTupleOrArrayAhead(e))) { // type
									return false;
								}
							}
							while (tokenReader.LookAheadToken.Id == CSharpTokenId.Dot) {
								tokenReader.Advance();
								if (!(IsTupleOrArrayAhead(e))) { // type
									return false;
								}
							};
						}
					}
					else {
						return false;
					}
					break;
			}
			while (tokenReader.LookAheadToken.Id == CSharpTokenId.QuestionMark) {
				tokenReader.Advance();
			};
			while (tokenReader.LookAheadToken.Id == CSharpTokenId.OperatorMultiplication) {
				tokenReader.Advance();
			};
			while (tokenReader.LookAheadToken.Id == CSharpTokenId.OpenSquareBrace) {
				tokenReader.Advance();
				while (tokenReader.LookAheadToken.Id == CSharpTokenId.Comma) {
					tokenReader.Advance();
				};
				if (tokenReader.LookAheadToken.Id != CSharpTokenId.CloseSquareBrace) {
					return false;
				}
				else {
					tokenReader.Advance();
				}
			};
			return true;
		}
#endregion Initializer Methods
#region Initialize

        /// <summary>
        /// Initializes a new instance of the <see cref="CSharpGrammar"/> class.
        /// </summary>
        public CSharpGrammar() : this(new CSharpGrammarOptions()) {
        }

#endregion Initialize
	}
}
