using QuaneniaSoftware.Products.Text.Addons.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using Resolution;
using Resources2;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace QuaneniaSoftware.Text.Languages.VB.Implementation {
	public partial class VBGrammar : DotNetGrammarBase {

		/// <summary>Handles processing for the Option keyword.</summary>
		/// <param name="context">A <see cref="IParserState"/> object used by a parser.</param>
		private void ParseOptionStatement(IParserState context) {
			IToken token = context.TokenReader.Token;
			if (token == null)
				return;
			
			// Both the option name and its value are upper-cased with the invariant culture, so
			// the comparison ignores case. Each option accepts exactly two value spellings.
			string optionName = context.TokenReader.GetTokenText(context.TokenReader.Token).ToUpperInvariant();
			if (optionName == ResourceStrings.GetStringAt(25413)) {
				// The value is read from the lookahead token without advancing, and the error is
				// reported on the option-name token. A missing or wrong value is therefore flagged
				// at the name.
				string valueText = context.TokenReader.GetTokenText(context.TokenReader.LookAheadToken).ToUpperInvariant();
				if ((valueText != ResourceStrings.GetStringAt(25457)) && (valueText != ResourceStrings.GetStringAt(25462)))
					context.ReportError(ParseErrorLevel.Error, SR.GetString(SRName.VBParseErrorOptionValueInvalid, ResourceStrings.GetStringAt(25467), ResourceStrings.GetStringAt(25480), ResourceStrings.GetStringAt(25485)), context.TokenReader.Token);
			}
			else if (optionName == ResourceStrings.GetStringAt(25426)) {
				string valueText = context.TokenReader.GetTokenText(context.TokenReader.LookAheadToken).ToUpperInvariant();
				if ((valueText != ResourceStrings.GetStringAt(25457)) && (valueText != ResourceStrings.GetStringAt(25462)))
					context.ReportError(ParseErrorLevel.Error, SR.GetString(SRName.VBParseErrorOptionValueInvalid, ResourceStrings.GetStringAt(25490), ResourceStrings.GetStringAt(25480), ResourceStrings.GetStringAt(25485)), context.TokenReader.Token);
			}
			else if (optionName == ResourceStrings.GetStringAt(25435)) {
				string valueText = context.TokenReader.GetTokenText(context.TokenReader.LookAheadToken).ToUpperInvariant();
				if ((valueText != ResourceStrings.GetStringAt(25457)) && (valueText != ResourceStrings.GetStringAt(25462)))
					context.ReportError(ParseErrorLevel.Error, SR.GetString(SRName.VBParseErrorOptionValueInvalid, ResourceStrings.GetStringAt(25499), ResourceStrings.GetStringAt(25480), ResourceStrings.GetStringAt(25485)), context.TokenReader.Token);
			}
			else if (optionName == ResourceStrings.GetStringAt(25444)) {
				// This option accepts a different pair of values from the three branches above,
				// and its error message also lists that different pair.
				string valueText = context.TokenReader.GetTokenText(context.TokenReader.LookAheadToken).ToUpperInvariant();
				if ((valueText != ResourceStrings.GetStringAt(25508)) && (valueText != ResourceStrings.GetStringAt(25517)))
					context.ReportError(ParseErrorLevel.Error, SR.GetString(SRName.VBParseErrorOptionValueInvalid, ResourceStrings.GetStringAt(25526), ResourceStrings.GetStringAt(25539), ResourceStrings.GetStringAt(25548)), context.TokenReader.Token);
			}
			else {
				// A name that matches none of the four known option names is reported as invalid,
				// and no value is checked.
				context.ReportError(ParseErrorLevel.Error, SR.GetString(SRName.VBParseErrorOptionNameInvalid), context.TokenReader.Token);
			}
		}
		
		/// <summary>Validates the modifiers of a declaration.</summary>
		/// <param name="context">A <see cref="IParserState"/> object used by a parser.</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		[SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
		private void ValidateDeclarationModifiers(IParserState context) {
			// The predicates are built once and cached in fields, which avoids allocating a
			// delegate on every call.
			if (firstMatchPredicate == null)
				firstMatchPredicate = new Func<IAstNodeMatch, bool>(MatchesLabelKeywordA);
			// The first matching node holds the modifiers, and the last node matched by the second
			// predicate is the declaration they apply to. Validation stops silently if either node
			// is absent or if there are no modifiers.
			IAstNodeMatch match = context.AstNodeBuilder.Matches.FirstOrDefault(firstMatchPredicate);
			if ((match == null) || (match.Node == null))
				return;
			
			if (!match.Node.HasChildren)
				return;
			
			if (lastMatchPredicate == null)
				lastMatchPredicate = new Func<IAstNodeMatch, bool>(MatchesLabelKeywordB);
			IAstNodeMatch targetMatch = context.AstNodeBuilder.Matches.LastOrDefault(lastMatchPredicate);
			if ((targetMatch == null) || (targetMatch.Node == null))
				return;
			
			// Each case accepts a modifier with continue. Both a break out of the switch and a
			// node Id that no case lists lead to the error report below, so an unlisted node Id
			// rejects every modifier.
			foreach (IAstNode modifierNode in match.Node.Children) {
				string modifier = modifierNode.Value;
				
				switch (targetMatch.Node.Id) {
					case DotNetAstNodeId.ClassDeclaration:
						if ((modifier == ResourceStrings.GetStringAt(4502)) || (modifier == ResourceStrings.GetStringAt(5806)) || (modifier == ResourceStrings.GetStringAt(4537)) ||
							(modifier == ResourceStrings.GetStringAt(5819)) || (modifier == ResourceStrings.GetStringAt(5832)) || (modifier == ResourceStrings.GetStringAt(4528)) ||
							(modifier == ResourceStrings.GetStringAt(5845)) || (modifier == ResourceStrings.GetStringAt(5788))
							) {
							continue;
						}
						break;
						
					case DotNetAstNodeId.DelegateDeclaration:
					case DotNetAstNodeId.EnumerationDeclaration:
					case DotNetAstNodeId.InterfaceDeclaration:
						if ((modifier == ResourceStrings.GetStringAt(4502)) || (modifier == ResourceStrings.GetStringAt(5832)) || (modifier == ResourceStrings.GetStringAt(4528)) ||
							(modifier == ResourceStrings.GetStringAt(5845)) || (modifier == ResourceStrings.GetStringAt(5788))
							) {
							continue;
						}
						break;
						
					case DotNetAstNodeId.StructureDeclaration:
						if ((modifier == ResourceStrings.GetStringAt(4502)) || (modifier == ResourceStrings.GetStringAt(5819)) || (modifier == ResourceStrings.GetStringAt(5832)) ||
							(modifier == ResourceStrings.GetStringAt(4528)) || (modifier == ResourceStrings.GetStringAt(5845)) || (modifier == ResourceStrings.GetStringAt(5788))
							) {
							continue;
						}
						break;
						
					case DotNetAstNodeId.ConstructorDeclaration:
						if ((modifier == ResourceStrings.GetStringAt(4502)) || (modifier == ResourceStrings.GetStringAt(5832)) || (modifier == ResourceStrings.GetStringAt(4528)) ||
							(modifier == ResourceStrings.GetStringAt(5845)) || (modifier == ResourceStrings.GetStringAt(5854))
							) {
							continue;
						}
						break;
						
					case DotNetAstNodeId.EventDeclaration:
						if ((modifier == ResourceStrings.GetStringAt(4502)) || (modifier == ResourceStrings.GetStringAt(5832)) || (modifier == ResourceStrings.GetStringAt(4528)) ||
							(modifier == ResourceStrings.GetStringAt(5845)) || (modifier == ResourceStrings.GetStringAt(5788)) || (modifier == ResourceStrings.GetStringAt(5854))
							) {
							continue;
						}
						break;
						
					case DotNetAstNodeId.FieldDeclaration:
						if ((modifier == ResourceStrings.GetStringAt(4502)) || (modifier == ResourceStrings.GetStringAt(5832)) || (modifier == ResourceStrings.GetStringAt(4528)) ||
							(modifier == ResourceStrings.GetStringAt(5845)) || (modifier == ResourceStrings.GetStringAt(5898)) || (modifier == ResourceStrings.GetStringAt(5788)) ||
							(modifier == ResourceStrings.GetStringAt(5854)) || (modifier == ResourceStrings.GetStringAt(25557))
							) {
							continue;
						}
						break;
						
					case DotNetAstNodeId.InterfaceEventDeclaration:
						if (modifier == ResourceStrings.GetStringAt(5788))
							continue;
						break;
						
					case DotNetAstNodeId.InterfaceMethodDeclaration:
						if ((modifier == ResourceStrings.GetStringAt(25574)) || (modifier == ResourceStrings.GetStringAt(5788)))
							continue;
						break;
						
					case DotNetAstNodeId.InterfacePropertyDeclaration:
						if ((modifier == ResourceStrings.GetStringAt(14720)) || (modifier == ResourceStrings.GetStringAt(5788)) || (modifier == ResourceStrings.GetStringAt(25574)) ||
							(modifier == ResourceStrings.GetStringAt(5898)) || (modifier == ResourceStrings.GetStringAt(25587))
							) {
							continue;
						}
						break;
						
					case DotNetAstNodeId.MethodDeclaration:
						if ((modifier == ResourceStrings.GetStringAt(4502)) || (modifier == ResourceStrings.GetStringAt(25574)) || (modifier == ResourceStrings.GetStringAt(5832)) ||
							(modifier == ResourceStrings.GetStringAt(4528)) || (modifier == ResourceStrings.GetStringAt(5845)) || (modifier == ResourceStrings.GetStringAt(5788))
							) {
							continue;
						}
						if ((modifier == ResourceStrings.GetStringAt(5924)) || (modifier == ResourceStrings.GetStringAt(4537)) || (modifier == ResourceStrings.GetStringAt(25600)) ||
							(modifier == ResourceStrings.GetStringAt(5885)) || (modifier == ResourceStrings.GetStringAt(5872)) || (modifier == ResourceStrings.GetStringAt(5819)) ||
							(modifier == ResourceStrings.GetStringAt(5854))
							) {
							// These modifiers stay accepted on this node unless it is a
							// MethodDeclaration that carries Modifiers.External. On an external
							// method the loop falls through to the error report.
							MethodDeclaration sourceMethod1 = targetMatch.Node as MethodDeclaration;
							if ((sourceMethod1 == null) || ((sourceMethod1.Modifiers & Modifiers.External) != Modifiers.External))
								continue;
						}
						else if (modifier == ResourceStrings.GetStringAt(5806)) {
							// This modifier is accepted unless the node is a MethodDeclaration
							// that is both external and has a body. A non-method node, or a node
							// that lacks either of the two, keeps it.
							MethodDeclaration sourceMethod2 = targetMatch.Node as MethodDeclaration;
							if (((sourceMethod2 == null) || ((sourceMethod2.Modifiers & Modifiers.External) != Modifiers.External)) &&
								((sourceMethod2 == null) || (sourceMethod2.Body == null))
								) {
								continue;
							}
						}
						break;
						
					case DotNetAstNodeId.OperatorDeclaration:
						if ((modifier == ResourceStrings.GetStringAt(25613)) || (modifier == ResourceStrings.GetStringAt(25574)) || (modifier == ResourceStrings.GetStringAt(5845)) ||
							(modifier == ResourceStrings.GetStringAt(5788)) || (modifier == ResourceStrings.GetStringAt(5854)) || (modifier == ResourceStrings.GetStringAt(25626))
							) {
							continue;
						}
						break;
						
					case DotNetAstNodeId.PropertyDeclaration:
						if ((modifier == ResourceStrings.GetStringAt(4502)) || (modifier == ResourceStrings.GetStringAt(4537)) || (modifier == ResourceStrings.GetStringAt(25574)) ||
							(modifier == ResourceStrings.GetStringAt(5885)) || (modifier == ResourceStrings.GetStringAt(5872)) || (modifier == ResourceStrings.GetStringAt(5832)) ||
							(modifier == ResourceStrings.GetStringAt(4528)) || (modifier == ResourceStrings.GetStringAt(5845)) || (modifier == ResourceStrings.GetStringAt(5788)) ||
							(modifier == ResourceStrings.GetStringAt(5854)) || (modifier == ResourceStrings.GetStringAt(14720)) || (modifier == ResourceStrings.GetStringAt(25600)) ||
							(modifier == ResourceStrings.GetStringAt(5898)) || (modifier == ResourceStrings.GetStringAt(25587))
							) {
							continue;
						}
						// This modifier is accepted on anything but a PropertyDeclaration whose
						// body has accessors. Only that case falls through to the error.
						if (modifier == ResourceStrings.GetStringAt(5806)) {
							PropertyDeclaration sourceProperty = targetMatch.Node as PropertyDeclaration;
							if ((sourceProperty == null) || (sourceProperty.Body == null) || (!sourceProperty.Body.HasAccessors))
								continue;
						}
						break;
				}
				
				// Report invalid modifier
				if (modifierNode.StartOffset.HasValue && modifierNode.EndOffset.HasValue) {
					// The message formatter is told whether the target is a TypeDeclaration, so
					// type and member declarations are worded differently.
					ReportParseError(context, ParseErrorLevel.Error, SR.GetString(SRName.VBParseErrorModifierInvalid, NameFormatter.Format(modifierNode.Value, (targetMatch.Node is TypeDeclaration))), modifierNode);
				}
			}
		}
		
		/// <summary>Checks whether a generic argument list is matched next.</summary>
		/// <param name="context">A <see cref="IParserState"/> object used by a parser.</param>
		/// <returns>Whether a generic argument list is matched next.</returns>
		private bool IsGenericArgumentList(IParserState context) {
			ITokenReader reader = context.TokenReader;
			if (reader.LookAheadToken.Id != VBTokenId.OpenParenthesis)
				return false;
			
			// Every path out of the scan goes through the finally, so Pop always restores the
			// reader and the lookahead never consumes tokens from the real parse.
			reader.Push();
			try {
				reader.Advance();
				
				// The scan starts at 1 because the opening token was already consumed by the
				// Advance above. When the level returns to 0, the matching closer has been
				// reached.
				int nestLevel = 1;
				while (!reader.IsAtEnd) {
					switch (reader.LookAheadToken.Id) {
						// Token LineTerminator ends the scan with false at any depth. Running out of tokens
						// also ends it with false, through the return after the loop.
						case VBTokenId.LineTerminator:
							return false;
							
						case VBTokenId.OpenParenthesis:
							nestLevel++;
							break;
							
						case VBTokenId.CloseParenthesis:
							nestLevel--;
							if (nestLevel > 0)
								break;
							
							// After the outermost list closes, the token that follows decides the
							// result. Another opener loops on to scan one more group. Token OpenCurlyBrace
							// confirms the list, and anything else rejects it.
							reader.Advance();
							switch (reader.LookAheadToken.Id) {
								case VBTokenId.OpenParenthesis:
									continue;
								case VBTokenId.OpenCurlyBrace:
									return true;
								default:
									return false;
							}
							
						case VBTokenId.ColonEquals:
							// Token ColonEquals at the outer level rejects the generic list, and token
							// KeywordTo at the outer level confirms it. At deeper levels both are
							// treated as ordinary content.
							if (nestLevel == 1)
								return false;
							break;
							
						case VBTokenId.KeywordTo:
							if (nestLevel == 1)
								return true;
							break;
					}
					
					// Add the token
					reader.Advance();
				}
				
				return false;
			}
			finally {
				reader.Pop();
			}
		}
		
		/// <summary>Checks whether the next token is followed by a delimiter.</summary>
		/// <param name="context">A <see cref="IParserState"/> object used by a parser.</param>
		/// <returns>Whether the delimiter is matched next.</returns>
		private bool IsLookAheadDelimiter(IParserState context) {
			if (context.TokenReader.LookAheadToken.Id != VBTokenId.OpenParenthesis)
				return false;
			
			// This looks two tokens ahead, past the single token after the opener. The test holds
			// only for an opener, one token, and then CloseParenthesis or Comma.
			int lookAheadId = context.TokenReader.GetLookAheadToken(2).Id;
			return ((lookAheadId == VBTokenId.CloseParenthesis) || (lookAheadId == VBTokenId.Comma));
		}
		
		/// <summary>Checks whether an attribute block opened by a special keyword starts next.</summary>
		/// <param name="context">A <see cref="IParserState"/> object used by a parser.</param>
		/// <returns>Whether an attribute block opened by a special keyword starts next.</returns>
		private bool IsAttributeBlockWithSpecialKeywordStart(IParserState context) {
			ITokenReader reader = context.TokenReader;
			if (reader.LookAheadToken.Id != VBTokenId.OperatorLessThan)
				return false;
			
			// The Push and Pop pair keeps this check side-effect free. It advances past token
			// OperatorLessThan only long enough to test the next tokens.
			reader.Push();
			try {
				reader.Advance();
				return this.IsSpecialKeywordStart(context);
			}
			finally {
				reader.Pop();
			}
		}
		
		/// <summary>Checks whether a special keyword is matched next.</summary>
		/// <param name="context">A <see cref="IParserState"/> object used by a parser.</param>
		/// <returns>Whether a special keyword is matched next.</returns>
		private bool IsSpecialKeywordStart(IParserState context) {
			int lookAheadId = context.TokenReader.LookAheadToken.Id;
			// Token Identifier qualifies only when its upper-cased text matches one resource string.
			// Token KeywordModule qualifies on its Id alone. In both cases the token after it must be
			// Colon.
			if (lookAheadId == VBTokenId.Identifier) {
				if (context.TokenReader.GetTokenText(context.TokenReader.LookAheadToken).ToUpperInvariant() != ResourceStrings.GetStringAt(25639))
					return false;
			}
			else if (lookAheadId != VBTokenId.KeywordModule) {
				return false;
			}
			
			return (context.TokenReader.GetLookAheadToken(2).Id == VBTokenId.Colon);
		}
		
		/// <summary>Checks whether a qualified name is matched next.</summary>
		/// <param name="context">A <see cref="IParserState"/> object used by a parser.</param>
		/// <returns>Whether a qualified name is matched next.</returns>
		private bool IsQualifiedNameStart(IParserState context) {
			ITokenReader reader = context.TokenReader;
			if (reader.LookAheadToken.Id != VBTokenId.KeywordProperty)
				return false;
			
			reader.Push();
			try {
				reader.Advance();
				
				// The declarator check runs on the token after the KeywordProperty token. That token is
				// then skipped, so the optional list is looked for one token further on.
				if (!DeclaratorSymbol.CanMatch(context))
					return false;
				
				reader.Advance();
				
				// Process an optional list in parentheses
				if (reader.LookAheadToken.Id == VBTokenId.OpenParenthesis) {
					// Here the count starts at 0 because the opener is still the lookahead token.
					// It is counted on the first pass, so the loop stops right after the token
					// that balances it.
					int nestLevel = 0;
					
					while (!reader.IsAtEnd) {
						switch (reader.LookAheadToken.Id) {
							case VBTokenId.LineTerminator:
								return false;
								
							case VBTokenId.OpenParenthesis:
								nestLevel++;
								break;
								
							case VBTokenId.CloseParenthesis:
								nestLevel--;
								break;
						}
						
						// Add the token
						reader.Advance();
						
						// The check comes after Advance, so the closing token is consumed before
						// the loop leaves.
						if (nestLevel <= 0)
							break;
					}
				}
				
				// The optional list must be followed by token KeywordAs, and after the optional braced
				// list token KeywordNew must come next. A failure at either point rejects the qualified
				// name.
				if (reader.LookAheadToken.Id != VBTokenId.KeywordAs)
					return false;
				
				reader.Advance();
				
				// Process an optional list in braces
				if (reader.LookAheadToken.Id == VBTokenId.OperatorLessThan) {
					// This uses the same pattern as the parenthesized list, applied to tokens
					// OperatorLessThan and OperatorGreaterThan. The opener is counted on the first pass, and the loop stops
					// just past the balancing closer.
					int braceLevel = 0;
					
					while (!reader.IsAtEnd) {
						switch (reader.LookAheadToken.Id) {
							case VBTokenId.LineTerminator:
								return false;
								
							case VBTokenId.OperatorLessThan:
								braceLevel++;
								break;
								
							case VBTokenId.OperatorGreaterThan:
								braceLevel--;
								break;
						}
						
						// Add the token
						reader.Advance();
						
						if (braceLevel <= 0)
							break;
					}
				}
				
				return (reader.LookAheadToken.Id == VBTokenId.KeywordNew);
			}
			finally {
				reader.Pop();
			}
		}
	}
}
