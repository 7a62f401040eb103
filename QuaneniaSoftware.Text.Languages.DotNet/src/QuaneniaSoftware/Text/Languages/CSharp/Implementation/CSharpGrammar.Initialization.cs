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
				case 10083: // inc_op
				case 10030: // this_keyword
				case 10032: // false_keyword
				case 10035: // null_keyword
				case 10040: // true_keyword
				case 10044: // base_keyword
				case 10045: // new_keyword
				case 10054: // sizeof_keyword
				case 10061: // typeof_keyword
				case 10066: // checked_keyword
				case 10070: // unchecked_keyword
				case 10081: // dec_op
				case 10087: // decimal_literal
				case 10095: // real_literal
				case 10096: // identifier
				case 10099: // character_literal
					tokenReader.Advance();
					break;
				case 10102: // string_literal
					tokenReader.Advance();
					if (tokenReader.LookAheadToken.Id == 10129) {
						do {
							tokenReader.Advance();
						} while (tokenReader.LookAheadToken.Id == 10129); // multi_line_comment
						return true;
					}
					else {
						return false;
					}
				default:
					if (ExpressionRule.CanMatch(e)) {
						if (IsTupleOrArrayAhead(e)) { // type
							if (tokenReader.LookAheadToken.Id == 10013) { // less_than
								tokenReader.Advance();
								if (!(IsTupleOrArrayAhead(e))) { // type
									return false;
								}
							}
							while (tokenReader.LookAheadToken.Id == 10008) { // comma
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
			while (tokenReader.LookAheadToken.Id == 10012) { // greater_than
				tokenReader.Advance();
			};
			while (tokenReader.LookAheadToken.Id == 10129) { // multi_line_comment
				tokenReader.Advance();
			};
			while (tokenReader.LookAheadToken.Id == 10004) { // opening_square_bracket
				tokenReader.Advance();
				while (tokenReader.LookAheadToken.Id == 10009) { // comma
					tokenReader.Advance();
				};
				if (tokenReader.LookAheadToken.Id != 10005) { // closing_square_bracket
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
