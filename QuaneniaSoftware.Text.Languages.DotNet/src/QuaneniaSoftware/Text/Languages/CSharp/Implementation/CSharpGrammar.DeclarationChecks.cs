/*
 * Checks the C# grammar runs on the AST matches its node builder has collected, plus look-ahead
 * tests that pick between rules. The Validate methods find the node of interest in
 * e.AstNodeBuilder.Matches, either as the first or last match or through a cached label predicate,
 * and report problems through e.ReportError or DotNetGrammarBase.ReportParseError. The look-ahead
 * methods only read the token reader and the matches and return a bool. Predicate delegates and
 * keyword lookup tables are built on first use and kept in fields for later calls. The
 * CODE_ANALYSIS symbol keeps the SuppressMessage attributes below in the compiled code, since that
 * attribute is conditional on it.
 */
#define CODE_ANALYSIS

namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation {

	using System;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq;
	using QuaneniaSoftware.Products.Text.Addons.DotNet;
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Languages.DotNet.Ast;
	using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
	using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
	using QuaneniaSoftware.Text.Lexing;
	using QuaneniaSoftware.Text.Parsing;
	using QuaneniaSoftware.Text.Parsing.Implementation;
	using QuaneniaSoftware.Text.Parsing.LLParser;
	using Diagnostics;
	using Tables;

	/// <summary>
	/// Represents the C# programming language grammar.
	/// </summary>
	public partial class CSharpGrammar : DotNetGrammarBase {

		/// <summary>
		/// Checks the most recent match when it is a property or event with a body: the body must
		/// have accessors, an event with declarators must have exactly two, and no accessor kind
		/// may appear twice.
		/// </summary>
		private void ValidateAccessors(IParserState e) {
			IAstNodeMatch match = e.AstNodeBuilder.Matches.LastOrDefault();
			if (match == null)
				return;

			// These defaults make any other node, or a body of null, pass with nothing reported:
			// hasAccessors stays true and accessors stays null.
			int startOffset = 0;
			bool hasAccessors = true;
			IList<AccessorDeclaration> accessors = null;

			// Accessors
			PropertyDeclaration propertyDeclaration = match.Node as PropertyDeclaration;
			if (propertyDeclaration != null) {
				if (propertyDeclaration.Body != null) {
					startOffset = propertyDeclaration.StartOffset.Value;
					hasAccessors = propertyDeclaration.Body.HasAccessors;
					if (hasAccessors)
						accessors = propertyDeclaration.Body.Accessors;
				}
			}
			else {
				EventDeclaration eventDeclaration = match.Node as EventDeclaration;
				if ((eventDeclaration != null) && (eventDeclaration.Body != null)) {
					startOffset = eventDeclaration.StartOffset.Value;
					hasAccessors = eventDeclaration.Body.HasAccessors;
					if (hasAccessors) {
						accessors = eventDeclaration.Body.Accessors;
						// Any count other than two is reported, so one accessor and three
						// accessors both fail. The error is attached to the first declarator, and
						// only when one exists.
						if ((accessors.Count != 2) && eventDeclaration.HasDeclarators && (eventDeclaration.Declarators.Count > 0))
							DotNetGrammarBase.ReportParseError(e, ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorEventAccessorsRequired), eventDeclaration.Declarators[0]);
					}
				}
			}

			if (!hasAccessors) {
				TextPosition position = e.TokenReader.OffsetToPosition(startOffset);
				e.ReportError(new ParseError(ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorAccessorRequired), new TextPositionRange(position.Line, position.Character, position.Line, position.Character + 1)));
				return;
			}

			// Kinds are collected in the order they appear. Only the second and later accessor of
			// a kind is flagged, so the first one stays valid. Entries of null are skipped.
			if (accessors != null) {
				// Check for duplicates
				List<AccessorKind> kinds = new List<AccessorKind>();
				foreach (AccessorDeclaration accessor in accessors) {
					if (accessor == null)
						continue;

					if (kinds.Contains(accessor.Kind)) {
						TextPosition position = e.TokenReader.OffsetToPosition(accessor.StartOffset.Value);
						// The error spans as many characters as the text of the accessor's kind,
						// so a kind whose name has three letters marks three characters from the
						// accessor's start.
						e.ReportError(new ParseError(ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorAccessorAlreadyDefined), new TextPositionRange(position.Line, position.Character, position.Line, position.Character + accessor.Kind.ToString().Length)));
					}
					else
						kinds.Add(accessor.Kind);
				}
			}
		}

		/// <summary>
		/// Validates each modifier child of the first match accepted by modifiersMatchPredicate
		/// against the declaration kind of the last match accepted by lastMatchPredicate. In the
		/// switch, continue accepts the modifier and moves to the next child, while break drops to
		/// the error report below.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		[SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
		private void ValidateMemberNode(IParserState e) {
			// The delegate is created once and cached in the field, so later calls reuse it
			// instead of allocating a new one.
			if (modifiersMatchPredicate == null)
				modifiersMatchPredicate = new Func<IAstNodeMatch, bool>(IsLabelMatchEleventh);
			IAstNodeMatch match = e.AstNodeBuilder.Matches.FirstOrDefault(modifiersMatchPredicate);
			if ((match == null) || (match.Node == null) || !match.Node.HasChildren)
				return;

			if (lastMatchPredicate == null)
				lastMatchPredicate = new Func<IAstNodeMatch, bool>(IsLabelMatchTwelfth);
			IAstNodeMatch signatureMatch = e.AstNodeBuilder.Matches.LastOrDefault(lastMatchPredicate);
			if ((signatureMatch == null) || (signatureMatch.Node == null))
				return;

			foreach (IAstNode child in match.Node.Children) {
				string value = child.Value;
				int index;

				// A modifier of null always breaks and is therefore reported. Declaration kinds
				// not listed fall to default and accept every modifier.
				switch (signatureMatch.Node.Id) {
					case DotNetAstNodeId.ClassDeclaration: {
						if (value == null)
							break;
						// The table is filled once and kept in TokenIndexTables. For this kind
						// only the presence of a key matters, and the stored index goes unused.
						if (TokenIndexTables.keywordIndexC == null) {
							Dictionary<string, int> keywords = new Dictionary<string, int>(10);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5806), 0);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(4502), 1);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5788), 2);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5819), 3);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5832), 4);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(4528), 5);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5845), 6);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(4537), 7);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5854), 8);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5863), 9);
							TokenIndexTables.keywordIndexC = keywords;
						}
						if (TokenIndexTables.keywordIndexC.TryGetValue(value, out index))
							continue;
						break;
					}
					case DotNetAstNodeId.DelegateDeclaration:
					case DotNetAstNodeId.FixedSizeBufferDeclaration: {
						if (value == null)
							break;
						if ((value == Resources2.ResourceStrings.GetStringAt(4502)) || (value == Resources2.ResourceStrings.GetStringAt(5788)) || (value == Resources2.ResourceStrings.GetStringAt(5832)) ||
							(value == Resources2.ResourceStrings.GetStringAt(4528)) || (value == Resources2.ResourceStrings.GetStringAt(5845)) || (value == Resources2.ResourceStrings.GetStringAt(5863)))
							continue;
						break;
					}
					case DotNetAstNodeId.EnumerationDeclaration: {
						if (value == null)
							break;
						if ((value == Resources2.ResourceStrings.GetStringAt(4502)) || (value == Resources2.ResourceStrings.GetStringAt(5788)) || (value == Resources2.ResourceStrings.GetStringAt(5832)) ||
							(value == Resources2.ResourceStrings.GetStringAt(4528)) || (value == Resources2.ResourceStrings.GetStringAt(5845)))
							continue;
						break;
					}
					case DotNetAstNodeId.InterfaceDeclaration:
					case DotNetAstNodeId.StructureDeclaration: {
						if (value == null)
							break;
						if (TokenIndexTables.keywordIndexD == null) {
							Dictionary<string, int> keywords = new Dictionary<string, int>(7);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(4502), 0);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5788), 1);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5819), 2);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5832), 3);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(4528), 4);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5845), 5);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5863), 6);
							TokenIndexTables.keywordIndexD = keywords;
						}
						if (TokenIndexTables.keywordIndexD.TryGetValue(value, out index))
							continue;
						break;
					}
					// Entries with indices 0 to 2 are always allowed. Indices 3 to 6 are allowed
					// only when no child of the modifier node satisfies childNodePredicate,
					// otherwise they are reported. Values that are not in the table are reported
					// as well.
					case DotNetAstNodeId.ConstructorDeclaration: {
						if (value == null)
							break;
						if (TokenIndexTables.keywordIndexE == null) {
							Dictionary<string, int> keywords = new Dictionary<string, int>(7);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(4515), 0);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5854), 1);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5863), 2);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(4502), 3);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5832), 4);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(4528), 5);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5845), 6);
							TokenIndexTables.keywordIndexE = keywords;
						}
						if (!TokenIndexTables.keywordIndexE.TryGetValue(value, out index))
							break;
						if (index <= 2)
							continue;
						if (childNodePredicate == null)
							childNodePredicate = new Func<IAstNode, bool>(IsValueMatch);
						if (!match.Node.Children.Any(childNodePredicate))
							continue;
						break;
					}
					case DotNetAstNodeId.EventDeclaration:
					case DotNetAstNodeId.PropertyDeclaration: {
						if (value == null)
							break;
						if (TokenIndexTables.keywordIndexF == null) {
							Dictionary<string, int> keywords = new Dictionary<string, int>(12);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5806), 0);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(4515), 1);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(4502), 2);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5788), 3);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5872), 4);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5832), 5);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(4528), 6);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5845), 7);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(4537), 8);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5863), 9);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5885), 10);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5854), 11);
							TokenIndexTables.keywordIndexF = keywords;
						}
						if (!TokenIndexTables.keywordIndexF.TryGetValue(value, out index))
							break;
						// Index 11 is rejected only on a property that has parameters. Every other
						// value in this table is accepted, for events and for properties alike.
						if (index == 11) {
							PropertyDeclaration propertyDeclaration = signatureMatch.Node as PropertyDeclaration;
							if ((propertyDeclaration == null) || !propertyDeclaration.HasParameters)
								continue;
							break;
						}
						continue;
					}
					case DotNetAstNodeId.FieldDeclaration: {
						if (value == null)
							break;
						if (TokenIndexTables.keywordIndexG == null) {
							Dictionary<string, int> keywords = new Dictionary<string, int>(9);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(4502), 0);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5788), 1);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5832), 2);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(4528), 3);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5845), 4);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5898), 5);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5854), 6);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5863), 7);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5911), 8);
							TokenIndexTables.keywordIndexG = keywords;
						}
						if (TokenIndexTables.keywordIndexG.TryGetValue(value, out index))
							continue;
						break;
					}
					case DotNetAstNodeId.MethodDeclaration: {
						if (value == null)
							break;
						if (TokenIndexTables.keywordIndexH == null) {
							Dictionary<string, int> keywords = new Dictionary<string, int>(14);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5806), 0);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(4502), 1);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5924), 2);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5788), 3);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5872), 4);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5819), 5);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5832), 6);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(4528), 7);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5845), 8);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(4537), 9);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5854), 10);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5885), 11);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(4515), 12);
							keywords.Add(Resources2.ResourceStrings.GetStringAt(5863), 13);
							TokenIndexTables.keywordIndexH = keywords;
						}
						if (!TokenIndexTables.keywordIndexH.TryGetValue(value, out index))
							break;
						// Indices 0 to 11 are allowed unless the method's name text equals
						// resource string 5933 and its modifiers include both Family and Override.
						// For example, Family alone masks to Family, which is not equal to Family
						// | Override, so the modifier is accepted. Indices 12 and 13 are always
						// accepted.
						if (index <= 11) {
							MethodDeclaration methodDeclaration = signatureMatch.Node as MethodDeclaration;
							if ((methodDeclaration == null) || (methodDeclaration.Name == null) || (methodDeclaration.Name.Text != Resources2.ResourceStrings.GetStringAt(5933)) ||
								((methodDeclaration.Modifiers & (Modifiers.Family | Modifiers.Override)) != (Modifiers.Family | Modifiers.Override)))
								continue;
							break;
						}
						continue;
					}
					case DotNetAstNodeId.OperatorDeclaration: {
						// The four values are compared directly instead of through a table.
						// Anything else, including null, is reported.
						if ((value != null) && ((value == Resources2.ResourceStrings.GetStringAt(4515)) || (value == Resources2.ResourceStrings.GetStringAt(5845)) ||
							(value == Resources2.ResourceStrings.GetStringAt(5854)) || (value == Resources2.ResourceStrings.GetStringAt(5863))))
							continue;
						break;
					}
					default:
						continue;
				}

				// A child without both offsets has no range to mark, so it is skipped silently
				// even though it failed the check.
				if (child.StartOffset.HasValue && child.EndOffset.HasValue)
					DotNetGrammarBase.ReportParseError(e, ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorUnexpectedKeyword, DiagnosticMessages.FormatValue(child.Value)), child);
			}
		}

		/// <summary>
		/// Within the last match accepted by lastConstraintMatchPredicate, the constraint child
		/// whose value equals resource string 5946 must come last. One error is reported for each
		/// child that follows it, and each error is placed on that constraint node.
		/// </summary>
		private void ValidateConstructorConstraintOrder(IParserState e) {
			if (lastConstraintMatchPredicate == null)
				lastConstraintMatchPredicate = new Func<IAstNodeMatch, bool>(IsLabelMatchThirteenth);
			IAstNodeMatch match = e.AstNodeBuilder.Matches.LastOrDefault(lastConstraintMatchPredicate);
			if ((match == null) || (match.Node == null))
				return;

			if (match.Node.HasChildren) {
				IAstNode constructorConstraint = null;
				foreach (IAstNode child in match.Node.Children) {
					if (constructorConstraint != null)
						DotNetGrammarBase.ReportParseError(e, ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorConstructorConstraintOrder), constructorConstraint);
					else if (child.Value == Resources2.ResourceStrings.GetStringAt(5946))
						constructorConstraint = child;
				}
			}
		}

		/// <summary>
		/// Succeeds only when an expression can start here and the token two positions ahead has Id
		/// Colon.
		/// </summary>
		private bool IsLookAheadTypeToken(IParserState e) {
			if (!ExpressionRule.CanMatch(e))
				return false;

			// This look-ahead runs only after ExpressionRule.CanMatch has passed for the current
			// token.
			IToken token = e.TokenReader.GetLookAheadToken(2);
			return (token.Id == CSharpTokenId.Colon);
		}

		/// <summary>
		/// Token OpenSquareBrace alone signals an array type. Token OpenCurlyBrace signals one only when the first
		/// match is a QualifiedName that already carries rank specifiers.
		/// </summary>
		private bool IsArrayTypeAhead(IParserState e) {
			switch (e.TokenReader.LookAheadToken.Id) {
				case CSharpTokenId.OpenSquareBrace:
					return true;
				case CSharpTokenId.OpenCurlyBrace:
					break;
				default:
					return false;
			}

			// Only the OpenCurlyBrace case gets here, and it needs a first match that is a
			// QualifiedName with at least one rank specifier.
			IAstNodeMatchCollection matches = e.AstNodeBuilder.Matches;
			if (matches.Count == 0)
				return false;

			QualifiedName name = matches.First().Node as QualifiedName;
			if (name == null)
				return false;

			return (name.ArrayRankSpecifiers.Count > 0);
		}

		/// <summary>
		/// Returns true when the first match's node may serve as an assignment target: the next
		/// token must start an assignment, and the node must not be one of the compound expression
		/// kinds listed below.
		/// </summary>
		private bool IsPlainExpressionAhead(IParserState e) {
			IAstNodeMatchCollection matches = e.AstNodeBuilder.Matches;

			// With no matches, or a first match whose node is null, there is nothing to check, so
			// the answer is false.
			if (matches.Count == 0)
				return false;

			IAstNode node = matches.First().Node;
			if (node == null)
				return false;

			int id = e.TokenReader.LookAheadToken.Id;
			// Allowed starts are token OperatorAssignment, any Id from OperatorAdditionAssignment to OperatorLeftShiftAssignment inclusive, or the pair
			// OperatorGreaterThan followed by OperatorGreaterThanOrEqual.
			if ((id != CSharpTokenId.OperatorAssignment) && ((id < CSharpTokenId.OperatorAdditionAssignment) || (id > CSharpTokenId.OperatorLeftShiftAssignment)) && !e.TokenReader.AreNext(new int[] { CSharpTokenId.OperatorGreaterThan, CSharpTokenId.OperatorGreaterThanOrEqual }))
				return false;

			// Each of these node kinds makes the method return false, even when an assignment
			// token follows.
			if (
				(node is ConditionalExpression) ||
				(node is BinaryOperatorExpression) ||
				(node is TryCastExpression) ||
				(node is IsTypeOfExpression) ||
				(node is LambdaExpression) ||
				(node is QueryExpression))
				return false;

			return true;
		}

	}

}
