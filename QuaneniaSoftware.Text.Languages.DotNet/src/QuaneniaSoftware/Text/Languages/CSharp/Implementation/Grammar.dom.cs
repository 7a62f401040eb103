/*
 * Supplies the C# grammar with lookahead predicates that inspect upcoming tokens on
 * state.TokenReader and return whether one grammar alternative applies. Several predicates save
 * the reader with Push, advance to look further, and undo the move with Pop in a finally block.
 * Others only read fixed positions through LookAheadToken and GetLookAheadToken(2).
 * IsLambdaParameterListAhead relies on IsGenericArgumentsAhead consuming a bracket group inside
 * its own pushed region. HasAttributeValueAhead also reads the AST builder's most recent match.
 */
namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation {
	using System;
	
	public partial class CSharpGrammar : QuaneniaSoftware.Text.Languages.DotNet.Implementation.DotNetGrammarBase {
		
		/// <summary>
		/// Returns true only when the look-ahead is an open parenthesis and the token after it is
		/// in the switch's fixed set. For example, "(" followed by "int" gives true, and "("
		/// followed by ":" gives false; a first token other than "(" returns false without moving
		/// the reader.
		/// </summary>
		private bool IsModifierAhead( QuaneniaSoftware.Text.Parsing.LLParser.IParserState state ) {
			var tokenId = ( ( state.TokenReader ).LookAheadToken.Id );
			
			if ( ( tokenId == ( ( int )CSharpTokenId.OpenParenthesis ) ) ) {
				( state.TokenReader ).Push( );
				
				// This try pairs the Push above with the Pop in finally, so the reader is popped
				// on both returns inside the switch and on an exception from Advance.
				try {
					var reader = ( state.TokenReader );
					reader.Advance( );
					var nextTokenId = ( ( state.TokenReader ).LookAheadToken.Id );
					
					// The case list is the whole decision; adding a token id here widens what
					// counts as a match after the parenthesis.
					switch( nextTokenId ) {
						case ( ( int )CSharpTokenId.OpenCurlyBrace ) : 
						case ( ( int )CSharpTokenId.CloseParenthesis ) : 
						case ( ( int )CSharpTokenId.Comma ) : 
						case ( ( int )CSharpTokenId.OperatorMultiplication ) : 
						case ( ( int )CSharpTokenId.SemiColon ) : 
						case ( ( int )CSharpTokenId.OpenParenthesis ) : 
						case ( ( int )CSharpTokenId.OperatorAddition ) : 
						case ( ( int )CSharpTokenId.OperatorSubtraction ) : 
						case ( ( int )CSharpTokenId.OperatorIncrement ) : 
						case ( ( int )CSharpTokenId.OperatorDecrement ) : 
						case ( ( int )CSharpTokenId.KeywordBool ) : 
						case ( ( int )CSharpTokenId.KeywordByte ) : 
						case ( ( int )CSharpTokenId.KeywordChar ) : 
						case ( ( int )CSharpTokenId.KeywordDecimal ) : 
						case ( ( int )CSharpTokenId.KeywordDouble ) : 
						case ( ( int )CSharpTokenId.KeywordFloat ) : 
						case ( ( int )CSharpTokenId.OpenSquareBrace ) : 
						case ( ( int )CSharpTokenId.CloseSquareBrace ) : 
						case ( ( int )CSharpTokenId.KeywordInt ) : 
						case ( ( int )CSharpTokenId.KeywordLong ) : 
						case ( ( int )CSharpTokenId.KeywordObject ) : 
						case ( ( int )CSharpTokenId.KeywordSByte ) : 
						case ( ( int )CSharpTokenId.KeywordShort ) : 
						case ( ( int )CSharpTokenId.KeywordString ) : 
						case ( ( int )CSharpTokenId.KeywordUInt ) : 
						case ( ( int )CSharpTokenId.KeywordThis ) : {
							
							return true;
							
						}
						 
						default : {
							
							return false;
							
						}
						
					}
					
				}
				finally {
					( state.TokenReader ).Pop( );
				}
				
			}
			
			return false;
		}
		
		private bool IsEndOfStatementAhead( QuaneniaSoftware.Text.Parsing.LLParser.IParserState state ) {
			// Reads without moving the reader: once ExpressionRule.CanMatch accepts the state, the
			// answer depends only on the second look-ahead being a colon.
			if ( this.ExpressionRule.CanMatch( state ) ) {
				var tokenId = ( ( state.TokenReader ).GetLookAheadToken( 2 ).Id );
				
				return ( tokenId == ( ( int )CSharpTokenId.Colon ) );
				
			}
			
			return false;
		}
		
		private bool IsOpenBraceAhead( QuaneniaSoftware.Text.Parsing.LLParser.IParserState state ) {
			// Same shape as IsEndOfStatementAhead but tests for NamespaceAliasQualifier in the
			// second position; IsCastStartAhead repeats this logic separately, so editing one
			// leaves the other unchanged.
			if ( this.ExpressionRule.CanMatch( state ) ) {
				var tokenId = ( ( state.TokenReader ).GetLookAheadToken( 2 ).Id );
				
				return ( tokenId == ( ( int )CSharpTokenId.NamespaceAliasQualifier ) );
				
			}
			
			return false;
		}
		
		private bool IsInvocationAhead( QuaneniaSoftware.Text.Parsing.LLParser.IParserState state ) {
			var tokenId = ( ( state.TokenReader ).LookAheadToken.Id );
			
			// Only a leading "new" leads on to MatchProduction; any other first token returns
			// false at once.
			if ( ( tokenId == ( ( int )CSharpTokenId.KeywordNew ) ) ) {
				( state.TokenReader ).Push( );
				
				try {
					var reader = ( state.TokenReader );
					reader.Advance( );
					// MatchProduction runs after "new" has been skipped, and the Pop in finally
					// runs whether it returns or throws, so its result is returned while the
					// reader is popped.
					var matched = ( this.MatchProduction( state ) );
					
					return matched;
					
				}
				finally {
					( state.TokenReader ).Pop( );
				}
				
			}
			
			return false;
		}
		
		private bool IsTypeKeywordAhead( QuaneniaSoftware.Text.Parsing.LLParser.IParserState state ) {
			var tokenId = ( ( state.TokenReader ).LookAheadToken.Id );
			
			// True only for "{" followed by "}" or ","; for example "{ }" gives true and "{ x"
			// gives false, and no Push is needed because only fixed positions are read.
			if ( ( tokenId == ( ( int )CSharpTokenId.OpenCurlyBrace ) ) ) {
				var nextTokenId = ( ( state.TokenReader ).GetLookAheadToken( 2 ).Id );
				
				return ( ( nextTokenId == ( ( int )CSharpTokenId.CloseCurlyBrace ) ) || ( nextTokenId == ( ( int )CSharpTokenId.Comma ) ) );
				
			}
			
			return false;
		}
		
		private bool IsOperatorTokenAhead( QuaneniaSoftware.Text.Parsing.LLParser.IParserState state ) {
			// Starting at -1 lets a rejected CanMatch flow into the same switch rather than
			// needing a separate early return.
			int nextTokenId = -1;
			
			if ( this.ExpressionRule.CanMatch( state ) ) {
				var token = ( ( state.TokenReader ).GetLookAheadToken( 2 ) );
				var tokenId = ( token.Id );
				nextTokenId = tokenId;
				
			}
			
			// A comma, semicolon or colon in the second look-ahead position gives true.
			switch( nextTokenId ) {
				case ( ( int )CSharpTokenId.Comma ) : 
				case ( ( int )CSharpTokenId.SemiColon ) : 
				
				case ( ( int )CSharpTokenId.Colon ) : {
					
					return true;
					
				}
				 
				default : {
					
					return false;
					
				}
				
			}
		}
		
		private bool HasAttributeValueAhead( QuaneniaSoftware.Text.Parsing.LLParser.IParserState state ) {
			// Four conditions must hold in order: CanMatch accepts, the second look-ahead is "<",
			// the builder's last match has children and carries a specific label, and one of those
			// children has a specific value; the first such child returns true.
			if ( this.ExpressionRule.CanMatch( state ) ) {
				var tokenId = ( ( state.TokenReader ).GetLookAheadToken( 2 ).Id );
				
				if ( ( tokenId == ( ( int )CSharpTokenId.OperatorLessThan ) ) ) {
					var builder = ( state.AstNodeBuilder );
					// LastOrDefault gives null when no matches have been recorded yet, and the
					// null check below turns that into false.
					var lastMatch = ( System.Linq.Enumerable.LastOrDefault<QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch>( builder.Matches ) );
					
					if ( ( ( lastMatch != null ) && ( lastMatch.Node.HasChildren ) ) ) {
						if ( ( lastMatch.Label == Resources2.ResourceStrings.GetStringAt( 5985 ) ) ) {
							foreach ( QuaneniaSoftware.Text.Parsing.IAstNode child in lastMatch.Node.Children ) {
								if ( ( child.Value == Resources2.ResourceStrings.GetStringAt( 5854 ) ) ) {
									return true;
									
								}
								
							}
							
						}
						
					}
					
				}
				
			}
			
			return false;
		}
		
		private bool IsQualifiedNameAhead( QuaneniaSoftware.Text.Parsing.LLParser.IParserState state ) {
			
			{
				var reader = ( state.TokenReader );
				// Tests speculatively for "[" production ("," production)* "]"; every failing step
				// returns false, and the Pop in finally runs on each return.
				reader.Push( );
				
				try {
					if ( !( ( reader.LookAheadToken.Id ) == ( ( int )CSharpTokenId.OpenSquareBrace ) ) ) {
						return false;
						
					}
					
					reader.Advance( );
					
					if ( !( this.MatchProduction( state ) ) ) {
						return false;
						
					}
					
					// The loop stops at the first token that is not a comma, so "[ a b ]" fails at
					// the close-bracket check because "b" follows "a" directly.
					while ( ( ( reader.LookAheadToken.Id ) == ( ( int )CSharpTokenId.Comma ) ) ) {
						reader.Advance( );
						
						if ( !( this.MatchProduction( state ) ) ) {
							return false;
							
						}
						
					}
					
					if ( !( ( reader.LookAheadToken.Id ) == ( ( int )CSharpTokenId.CloseSquareBrace ) ) ) {
						return false;
						
					}
					
					reader.Advance( );
					
					return true;
					
				}
				finally {
					( reader ).Pop( );
				}
				
			}
			
		}
		
		/// <summary>
		/// Walks a name of segments that CanMatch accepts: an optional "::" segment, an optional
		/// bracket group, then any ".segment" repeats, each of which may have its own bracket
		/// group. The result is true only if ")" follows, so, given CanMatch accepts each segment,
		/// "a::b.c )" passes and "a.b ," fails.
		/// </summary>
		private bool IsLambdaParameterListAhead( QuaneniaSoftware.Text.Parsing.LLParser.IParserState state ) {
			
			{
				var reader = ( state.TokenReader );
				reader.Push( );
				
				try {
					if ( !( this.ExpressionRule.CanMatch( state ) ) ) {
						return false;
						
					}
					
					// CanMatch does not advance the reader, so each accepted segment is skipped
					// explicitly with Advance.
					reader.Advance( );
					
					if ( ( ( reader.LookAheadToken.Id ) == ( ( int )CSharpTokenId.NamespaceAliasQualifier ) ) ) {
						reader.Advance( );
						
						if ( !( this.ExpressionRule.CanMatch( state ) ) ) {
							return false;
							
						}
						
						reader.Advance( );
						
					}
					
					// On success IsGenericArgumentsAhead consumes the bracket group, so the next
					// check sees the token after "]"; a "[" that fails that check ends the test
					// with false.
					if ( ( ( ( reader.LookAheadToken.Id ) == ( ( int )CSharpTokenId.OpenSquareBrace ) ) && !( IsGenericArgumentsAhead( state ) ) ) ) {
						return false;
						
					}
					
					while ( ( ( reader.LookAheadToken.Id ) == ( ( int )CSharpTokenId.Dot ) ) ) {
						reader.Advance( );
						
						if ( !( this.ExpressionRule.CanMatch( state ) ) ) {
							return false;
							
						}
						
						reader.Advance( );
						
						if ( ( ( ( reader.LookAheadToken.Id ) == ( ( int )CSharpTokenId.OpenSquareBrace ) ) && !( IsGenericArgumentsAhead( state ) ) ) ) {
							return false;
							
						}
						
					}
					
					return ( ( reader.LookAheadToken.Id ) == ( ( int )CSharpTokenId.CloseParenthesis ) );
					
				}
				finally {
					( reader ).Pop( );
				}
				
			}
			
		}
		
		private bool IsCastStartAhead( QuaneniaSoftware.Text.Parsing.LLParser.IParserState state ) {
			if ( this.ExpressionRule.CanMatch( state ) ) {
				var tokenId = ( ( state.TokenReader ).GetLookAheadToken( 2 ).Id );
				
				return ( tokenId == ( ( int )CSharpTokenId.NamespaceAliasQualifier ) );
				
			}
			
			return false;
		}
		
		private bool IsIdentifierEqualsAhead( QuaneniaSoftware.Text.Parsing.LLParser.IParserState state ) {
			var tokenId = ( ( state.TokenReader ).LookAheadToken.Id );
			
			// Looks for "let", a token CanMatch accepts, and then ":"; the result goes through a
			// local so that the try has a single return.
			if ( ( tokenId == ( ( int )CSharpTokenId.ContextualKeywordLet ) ) ) {
				( state.TokenReader ).Push( );
				
				{
					
					try {
						var reader = ( state.TokenReader );
						reader.Advance( );
						bool result;
						
						if ( !( this.ExpressionRule.CanMatch( state ) ) ) {
							result = false;
							
						}
						else {
							( state.TokenReader ).Advance( );
							var nextTokenId = ( ( state.TokenReader ).LookAheadToken.Id );
							result = ( nextTokenId == ( ( int )CSharpTokenId.Colon ) );
							
						}
						
						return result;
						
					}
					finally {
						( state.TokenReader ).Pop( );
					}
					
				}
				
			}
			
			return false;
		}
		
		private bool IsNullableTypeAhead( QuaneniaSoftware.Text.Parsing.LLParser.IParserState state ) {
			var tokenId = ( ( state.TokenReader ).LookAheadToken.Id );
			
			// True when "await" is followed by something ExpressionRule.CanMatch accepts; the Pop
			// in finally runs after the check.
			if ( ( tokenId == ( ( int )CSharpTokenId.ContextualKeywordAwait ) ) ) {
				( state.TokenReader ).Push( );
				
				{
					
					try {
						var reader = ( state.TokenReader );
						reader.Advance( );
						var matched = ( this.ExpressionRule.CanMatch( state ) );
						
						return matched;
						
					}
					finally {
						( state.TokenReader ).Pop( );
					}
					
				}
				
			}
			
			return false;
		}
		
		/// <summary>
		/// Static and without its own Push, so the tokens it advances over stay consumed; callers
		/// that need the position back wrap it in their own Push and Pop. For example, "[,,]"
		/// advances four tokens and returns true, while "[x]" advances past "[" only and returns
		/// false.
		/// </summary>
		private static bool IsGenericArgumentsAhead( QuaneniaSoftware.Text.Parsing.LLParser.IParserState state ) {
			var tokenId = ( ( state.TokenReader ).LookAheadToken.Id );
			
			if ( ( tokenId == ( ( int )CSharpTokenId.OpenSquareBrace ) ) ) {
				var openReader = ( state.TokenReader );
				openReader.Advance( );
				var reader = ( state.TokenReader );
				
				// Only commas may appear between the brackets, so "[]" and "[,]" pass but any
				// other token there fails.
				while ( ( ( reader.LookAheadToken.Id ) == ( ( int )CSharpTokenId.Comma ) ) ) {
					reader.Advance( );
					
				}
				
				var closeTokenId = ( reader.LookAheadToken.Id );
				
				if ( ( closeTokenId == ( ( int )CSharpTokenId.CloseSquareBrace ) ) ) {
					reader.Advance( );
					
					return true;
					
				}
				
			}
			
			return false;
		}
		
		private bool IsTupleOrArrayAhead( QuaneniaSoftware.Text.Parsing.LLParser.IParserState state ) {
			// Skips one token after CanMatch accepts. Without a following "[" it returns true, and
			// with one it requires a comma-separated production list closed by "]". Unlike the
			// Push/Pop predicates, the reader positions reached here stay in effect after it
			// returns.
			if ( this.ExpressionRule.CanMatch( state ) ) {
				var reader = ( state.TokenReader );
				reader.Advance( );
				var tokenId = ( reader.LookAheadToken.Id );
				
				if ( ( tokenId == ( ( int )CSharpTokenId.OpenSquareBrace ) ) ) {
					reader.Advance( );
					var matched = ( this.MatchProduction( state ) );
					
					if ( !( matched ) ) {
						return false;
						
					}
					
					while ( ( ( reader.LookAheadToken.Id ) == ( ( int )CSharpTokenId.Comma ) ) ) {
						reader.Advance( );
						
						if ( !( this.MatchProduction( state ) ) ) {
							return false;
							
						}
						
					}
					
					if ( !( ( reader.LookAheadToken.Id ) == ( ( int )CSharpTokenId.CloseSquareBrace ) ) ) {
						return false;
						
					}
					
					reader.Advance( );
					
				}
				
				return true;
				
			}
			
			return false;
		}
		
	}
	
}
