namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation {
	using System;
	
	public partial class CSharpGrammar : QuaneniaSoftware.Text.Languages.DotNet.Implementation.DotNetGrammarBase {
		
		/// <summary>
		/// True only for an opening parenthesis followed by one of the listed tokens. The reader is
		/// pushed before advancing and popped in finally, so the parser position is unchanged
		/// whatever the result.
		/// </summary>
		private bool IsModifierAhead( QuaneniaSoftware.Text.Parsing.LLParser.IParserState state ) {
			var tokenId = ( ( state.TokenReader ).LookAheadToken.Id );
			
			if ( ( tokenId == ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.LParen ) ) ) {
				( state.TokenReader ).Push( );
				
				try {
					var reader = ( state.TokenReader );
					reader.Advance( );
					// This is the token after the parenthesis, read once the reader has advanced
					// by one.
					var nextTokenId = ( ( state.TokenReader ).LookAheadToken.Id );
					
					switch( nextTokenId ) {
						case ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.LBrace ) : 
						case ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.RParen ) : 
						case ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.Comma ) : 
						case ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.Multiply ) : 
						case ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.Semicolon ) : 
						case ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.LParen ) : 
						case ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.Plus ) : 
						case ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.Minus ) : 
						case ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.Increment ) : 
						case ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.Decrement ) : 
						case ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.Bool ) : 
						case ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.Byte ) : 
						case ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.Char ) : 
						case ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.Decimal ) : 
						case ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.Double ) : 
						case ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.Float ) : 
						case ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.LBracket ) : 
						case ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.RBracket ) : 
						case ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.Int ) : 
						case ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.Long ) : 
						case ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.Object ) : 
						case ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.Sbyte ) : 
						case ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.Short ) : 
						case ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.String ) : 
						case ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.Uint ) : 
						case ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.This ) : {
							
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
			if ( this.ExpressionRule.CanMatch( state ) ) {
				// Index 2 is the token after the next one, so this tests for forms like "x :"
				// without moving the reader.
				var tokenId = ( ( state.TokenReader ).GetLookAheadToken( 2 ).Id );
				
				return ( tokenId == ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.Colon ) );
				
			}
			
			return false;
		}
		
		private bool IsOpenBraceAhead( QuaneniaSoftware.Text.Parsing.LLParser.IParserState state ) {
			if ( this.ExpressionRule.CanMatch( state ) ) {
				var tokenId = ( ( state.TokenReader ).GetLookAheadToken( 2 ).Id );
				
				return ( tokenId == ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.ColonColon ) );
				
			}
			
			return false;
		}
		
		private bool IsInvocationAhead( QuaneniaSoftware.Text.Parsing.LLParser.IParserState state ) {
			var tokenId = ( ( state.TokenReader ).LookAheadToken.Id );
			
			if ( ( tokenId == ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.New ) ) ) {
				( state.TokenReader ).Push( );
				
				try {
					var reader = ( state.TokenReader );
					reader.Advance( );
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
			
			if ( ( tokenId == ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.LBrace ) ) ) {
				var nextTokenId = ( ( state.TokenReader ).GetLookAheadToken( 2 ).Id );
				
				// Matches "{ }" and "{ ," with no advance; any other second token gives false.
				return ( ( nextTokenId == ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.RBrace ) ) || ( nextTokenId == ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.Comma ) ) );
				
			}
			
			return false;
		}
		
		private bool IsOperatorTokenAhead( QuaneniaSoftware.Text.Parsing.LLParser.IParserState state ) {
			// The -1 start reaches the default branch, so the result is false whenever the
			// expression rule cannot start here.
			int nextTokenId = -1;
			
			if ( this.ExpressionRule.CanMatch( state ) ) {
				var token = ( ( state.TokenReader ).GetLookAheadToken( 2 ) );
				var tokenId = ( token.Id );
				nextTokenId = tokenId;
				
			}
			
			switch( nextTokenId ) {
				case ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.Comma ) : 
				case ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.Semicolon ) : 
				
				case ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.Colon ) : {
					
					return true;
					
				}
				 
				default : {
					
					return false;
					
				}
				
			}
		}
		
		private bool HasAttributeValueAhead( QuaneniaSoftware.Text.Parsing.LLParser.IParserState state ) {
			if ( this.ExpressionRule.CanMatch( state ) ) {
				var tokenId = ( ( state.TokenReader ).GetLookAheadToken( 2 ).Id );
				
				// The builder is consulted only when the token after the next one is Less, so the
				// cheaper token test filters first.
				if ( ( tokenId == ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.Less ) ) ) {
					var builder = ( state.AstNodeBuilder );
					// Only the most recent AST match is inspected; LastOrDefault returns null when
					// nothing has been matched yet, which the next check turns into false.
					var lastMatch = ( System.Linq.Enumerable.LastOrDefault<QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch>( builder.Matches ) );
					
					if ( ( ( lastMatch != null ) && ( lastMatch.Node.HasChildren ) ) ) {
						// The label and child value are fetched from the resource string table by
						// fixed index; both must match before the attribute value form is chosen.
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
				reader.Push( );
				
				try {
					if ( !( ( reader.LookAheadToken.Id ) == ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.LBracket ) ) ) {
						return false;
						
					}
					
					reader.Advance( );
					
					// MatchProduction consumes tokens as it matches, so each comma-separated item
					// is read in sequence from where the previous one ended.
					if ( !( this.MatchProduction( state ) ) ) {
						return false;
						
					}
					
					// Each comma must be followed by another item, so a trailing comma as in
					// "[a,]" gives false.
					while ( ( ( reader.LookAheadToken.Id ) == ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.Comma ) ) ) {
						reader.Advance( );
						
						if ( !( this.MatchProduction( state ) ) ) {
							return false;
							
						}
						
					}
					
					// Returning true requires the closing bracket; the finally block restores the
					// position even on success, so the advance below affects only this check.
					if ( !( ( reader.LookAheadToken.Id ) == ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.RBracket ) ) ) {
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
		
		private bool IsLambdaParameterListAhead( QuaneniaSoftware.Text.Parsing.LLParser.IParserState state ) {
			
			{
				var reader = ( state.TokenReader );
				reader.Push( );
				
				try {
					if ( !( this.ExpressionRule.CanMatch( state ) ) ) {
						return false;
						
					}
					
					reader.Advance( );
					
					// An alias qualifier "a::b" takes two identifier positions before the dotted
					// part starts.
					if ( ( ( reader.LookAheadToken.Id ) == ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.ColonColon ) ) ) {
						reader.Advance( );
						
						if ( !( this.ExpressionRule.CanMatch( state ) ) ) {
							return false;
							
						}
						
						reader.Advance( );
						
					}
					
					// Inside the name, an opening bracket is allowed only when it forms a
					// comma-only rank list. IsGenericArgumentsAhead advances the reader, so on
					// success the loop continues after the bracket.
					if ( ( ( ( reader.LookAheadToken.Id ) == ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.LBracket ) ) && !( IsGenericArgumentsAhead( state ) ) ) ) {
						return false;
						
					}
					
					while ( ( ( reader.LookAheadToken.Id ) == ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.Dot ) ) ) {
						reader.Advance( );
						
						if ( !( this.ExpressionRule.CanMatch( state ) ) ) {
							return false;
							
						}
						
						reader.Advance( );
						
						if ( ( ( ( reader.LookAheadToken.Id ) == ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.LBracket ) ) && !( IsGenericArgumentsAhead( state ) ) ) ) {
							return false;
							
						}
						
					}
					
					// The whole dotted name must be followed directly by a closing parenthesis.
					// Anything else, including a comma, gives false.
					return ( ( reader.LookAheadToken.Id ) == ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.RParen ) );
					
				}
				finally {
					( reader ).Pop( );
				}
				
			}
			
		}
		
		private bool IsCastStartAhead( QuaneniaSoftware.Text.Parsing.LLParser.IParserState state ) {
			if ( this.ExpressionRule.CanMatch( state ) ) {
				var tokenId = ( ( state.TokenReader ).GetLookAheadToken( 2 ).Id );
				
				return ( tokenId == ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.ColonColon ) );
				
			}
			
			return false;
		}
		
		private bool IsIdentifierEqualsAhead( QuaneniaSoftware.Text.Parsing.LLParser.IParserState state ) {
			var tokenId = ( ( state.TokenReader ).LookAheadToken.Id );
			
			// Matches "let x :" shapes; the reader is restored in finally for both results.
			if ( ( tokenId == ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.Let ) ) ) {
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
							// Only the token directly after the single identifier position is
							// tested, so "let a.b :" gives false.
							result = ( nextTokenId == ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.Colon ) );
							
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
			
			// Accepts the Await token only when the token after it could begin an expression.
			if ( ( tokenId == ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.Await ) ) ) {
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
		/// This check never pushes or pops, so on success the reader is left past the closing
		/// bracket and on failure it may be left past the opening bracket and any commas. Callers
		/// must wrap it in Push and Pop; IsLambdaParameterListAhead does this.
		/// </summary>
		private static bool IsGenericArgumentsAhead( QuaneniaSoftware.Text.Parsing.LLParser.IParserState state ) {
			var tokenId = ( ( state.TokenReader ).LookAheadToken.Id );
			
			if ( ( tokenId == ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.LBracket ) ) ) {
				var openReader = ( state.TokenReader );
				openReader.Advance( );
				var reader = ( state.TokenReader );
				
				// Accepts only a rank list made of commas, so "[]" and "[,,]" succeed while "[1]"
				// fails at the close test.
				while ( ( ( reader.LookAheadToken.Id ) == ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.Comma ) ) ) {
					reader.Advance( );
					
				}
				
				var closeTokenId = ( reader.LookAheadToken.Id );
				
				if ( ( closeTokenId == ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.RBracket ) ) ) {
					reader.Advance( );
					
					return true;
					
				}
				
			}
			
			return false;
		}
		
		private bool IsTupleOrArrayAhead( QuaneniaSoftware.Text.Parsing.LLParser.IParserState state ) {
			// Unlike the Push-based checks here, this one advances the reader directly and has no
			// Pop of its own.
			if ( this.ExpressionRule.CanMatch( state ) ) {
				var reader = ( state.TokenReader );
				reader.Advance( );
				var tokenId = ( reader.LookAheadToken.Id );
				
				if ( ( tokenId == ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.LBracket ) ) ) {
					reader.Advance( );
					var matched = ( this.MatchProduction( state ) );
					
					if ( !( matched ) ) {
						return false;
						
					}
					
					while ( ( ( reader.LookAheadToken.Id ) == ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.Comma ) ) ) {
						reader.Advance( );
						
						if ( !( this.MatchProduction( state ) ) ) {
							return false;
							
						}
						
					}
					
					if ( !( ( reader.LookAheadToken.Id ) == ( ( int )QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.RBracket ) ) ) {
						return false;
						
					}
					
					reader.Advance( );
					
				}
				
				// A missing bracket list still returns true, so a bare expression start is enough.
				return true;
				
			}
			
			return false;
		}
		
	}
	
}
