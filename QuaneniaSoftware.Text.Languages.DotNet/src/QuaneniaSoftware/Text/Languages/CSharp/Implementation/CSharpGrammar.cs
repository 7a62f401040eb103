/*
 * Runs semantic checks as parser callbacks for the C# grammar. Each method reads the AST node
 * matches gathered by the parser state's node builder and reports parse errors; none of them
 * changes the tree. The methods share no fields, so all state comes in through IParserState. Most
 * of them treat the last match as the node under check, so each must run once that node has been
 * built. The checks cover attribute argument order, the order of extern aliases, using directives
 * and global attributes, constructor names, parameter modifier order, and token or keyword text
 * compared against resource strings.
 */
using System;
using System.Linq;
using System.Text;
using QuaneniaSoftware.Products.Text.Addons.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Lexing.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using QuaneniaSoftware.Text.Parsing.Implementation;
using ResourceStrings = Resources2.ResourceStrings;
using DiagnosticMessages = Diagnostics.DiagnosticMessages;

namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation {
	/// <summary>
	/// Represents a grammar for the C# programming language.
	/// </summary>
	public partial class CSharpGrammar : DotNetGrammarBase {

		/// <summary>
		/// Checks the last match only when it has children and its value equals a resource string.
		/// Once a named argument has been seen, the first later unnamed argument that has children
		/// is reported. For example, in (a, N = b, c) the error falls on c.
		/// </summary>
		private void CheckAttributeArgumentOrder(IParserState e) {
			IAstNodeMatch match = e.AstNodeBuilder.Matches.LastOrDefault();
			if ((match != null) && (match.Node != null) && match.Node.HasChildren && (match.Node.Value == ResourceStrings.GetStringAt(5638))) {
				bool foundNamedArgument = false;
				foreach (IAstNode node in match.Node.Children) {
					AttributeArgument attributeArgument = node as AttributeArgument;
					if (attributeArgument != null) {
						if (!string.IsNullOrEmpty(attributeArgument.Name)) {
							foundNamedArgument = true;
						}
						else if (foundNamedArgument && node.HasChildren) {
							TextPosition position = e.TokenReader.OffsetToPosition(node.StartOffset.Value);
							// The default span is one character at the argument's start. It widens
							// to the value's text length only when the argument has exactly two
							// children and the second has a value.
							TextPositionRange positionRange = new TextPositionRange(position.Line, position.Character, position.Line, position.Character + 1);
							if (node.Children.Count == 2) {
								IAstNode valueNode = node.Children[1];
								if (valueNode.Value != null) {
									position = e.TokenReader.OffsetToPosition(valueNode.StartOffset.Value);
									positionRange = new TextPositionRange(position.Line, position.Character, position.Line, position.Character + valueNode.Value.Length);
								}
							}
							e.ReportError(new ParseError(ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorAttributeArgumentOrder), positionRange));
							// Stopping here means at most one order error is reported per argument
							// list.
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Accepts seven resource-string values and reports any other value. The error is placed at
		/// the reader's current token, not at the node's own offsets.
		/// </summary>
		private void ValidateKeywordToken(IParserState e) {
			IAstNodeMatch match = e.AstNodeBuilder.Matches.LastOrDefault();
			if ((match != null) && (match.Node != null)) {
				string value = match.Node.Value;
				if ((value == ResourceStrings.GetStringAt(5663)) || (value == ResourceStrings.GetStringAt(5672)) || (value == ResourceStrings.GetStringAt(5681)) ||
					(value == ResourceStrings.GetStringAt(5690)) || (value == ResourceStrings.GetStringAt(5699)) || (value == ResourceStrings.GetStringAt(5712)) ||
					(value == ResourceStrings.GetStringAt(5721)))
					return;

				e.ReportError(new ParseError(ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorInvalidOperatorOverloadMember, match.Node.Value),
					e.TokenReader.Token.PositionRange));
			}
		}

		/// <summary>
		/// The type name comes from the first match accepted by IsLabelMatchFirst. If that node is
		/// not a SimpleName, no check runs at all.
		/// </summary>
		private void ValidateConstructorNames(IParserState e) {
			SimpleName constructorSimpleName = null;

			IAstNodeMatch firstClassOrInterfaceDeclarationMatch = e.AstNodeBuilder.Matches.FirstOrDefault(IsLabelMatchFirst);
			if (firstClassOrInterfaceDeclarationMatch != null) {
				constructorSimpleName = firstClassOrInterfaceDeclarationMatch.Node as SimpleName;
			}

			if (constructorSimpleName != null) {
				// The last match must be a ClassBody. Each constructor whose name does not equal
				// the type name is reported on its name node, so several mismatches give several
				// errors.
				IAstNodeMatch lastClassBodyMatch = e.AstNodeBuilder.Matches.LastOrDefault();
				if (lastClassBodyMatch != null) {
					ClassBody classBody = lastClassBodyMatch.Node as ClassBody;
					if ((classBody != null) && classBody.HasMembers) {
						foreach (IAstNode member in classBody.Members) {
							ConstructorDeclaration constructorDeclaration = member as ConstructorDeclaration;
							if ((constructorDeclaration != null) && (constructorDeclaration.Name != null) && (!constructorSimpleName.Equals(constructorDeclaration.Name))) {
								DotNetGrammarBase.ReportParseError(e, ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorConstructorNameInvalid), constructorDeclaration.Name);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The flags encode the required order: extern aliases, then using directives, then global
		/// attributes, then type and namespace declarations. Each kind sets the flags of the kinds
		/// that may not follow it. For example, with using X; then an extern alias, the using sets
		/// foundExternAlias and the alias is reported.
		/// </summary>
		private void ValidateUsingDirectiveOrder(IParserState e) {
			IAstNodeMatchCollection matches = e.AstNodeBuilder.Matches;
			if (matches.Count <= 0)
				return;

			IAstNode parentNode = matches[matches.Count - 1].Node;
			if (parentNode.HasChildren) {
				bool foundExternAlias = false;
				bool foundUsing = false;
				bool foundGlobalAttribute = false;
				for (int index = 0; index < parentNode.Children.Count; index++) {
					IAstNode node = parentNode.Children[index];

					// A node with no start offset cannot be placed in the text, so it is skipped
					// and does not change any flag.
					if (node.StartOffset == null)
						continue;

					switch (node.Id) {
						case DotNetAstNodeId.AttributeSection:
							foundExternAlias = true;
							foundUsing = true;
							if (foundGlobalAttribute) {
								TextPosition offsetToPosition = e.TokenReader.OffsetToPosition(node.StartOffset.Value);
								// The error span takes its length from a resource string, not from
								// the node's own extent.
								e.ReportError(new ParseError(ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorGlobalAttributeOrder), new TextPositionRange(offsetToPosition.Line, offsetToPosition.Character, offsetToPosition.Line, offsetToPosition.Character + ResourceStrings.GetStringAt(5739).Length)));
							}
							break;
						case DotNetAstNodeId.ClassDeclaration:
						case DotNetAstNodeId.DelegateDeclaration:
						case DotNetAstNodeId.EnumerationDeclaration:
						case DotNetAstNodeId.InterfaceDeclaration:
						case DotNetAstNodeId.NamespaceDeclaration:
						case DotNetAstNodeId.StructureDeclaration:
							foundExternAlias = true;
							foundUsing = true;
							foundGlobalAttribute = true;
							break;
						case DotNetAstNodeId.ExternalAliasDirective:
							if (foundExternAlias) {
								TextPosition offsetToPosition = e.TokenReader.OffsetToPosition(node.StartOffset.Value);
								e.ReportError(new ParseError(ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorExternAliasDirectiveOrder), new TextPositionRange(offsetToPosition.Line, offsetToPosition.Character, offsetToPosition.Line, offsetToPosition.Character + ResourceStrings.GetStringAt(4559).Length)));
							}
							break;
						// A using directive never sets foundUsing, so several using directives in
						// a row pass. Only a later attribute section or declaration makes a
						// following using an error.
						case DotNetAstNodeId.UsingDirective:
							foundExternAlias = true;
							if (foundUsing) {
								TextPosition offsetToPosition = e.TokenReader.OffsetToPosition(node.StartOffset.Value);
								e.ReportError(new ParseError(ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorUsingDirectiveOrder), new TextPositionRange(offsetToPosition.Line, offsetToPosition.Character, offsetToPosition.Line, offsetToPosition.Character + ResourceStrings.GetStringAt(5730).Length)));
							}
							break;
						default:
							break;
					}
				}
			}
		}

		/// <summary>
		/// Reports an "expected" error at the current token when the token's text differs from one
		/// resource string. A second resource string supplies the message argument.
		/// </summary>
		private void ValidateExpectedToken(IParserState e) {
			if (e.TokenReader.GetTokenText(e.TokenReader.Token) != ResourceStrings.GetStringAt(5744)) {
				e.ReportError(new ParseError(ParseErrorLevel.Error, QuaneniaSoftware.Products.Text.LLParser.SR.GetString(QuaneniaSoftware.Products.Text.LLParser.SRName.ParseErrorExpected, ResourceStrings.GetStringAt(5753)),
					e.TokenReader.Token.PositionRange));
			}
		}

		private void ValidateParameterModifierOrder(IParserState e) {
			ParameterDeclaration parameterDeclaration = null;
			// The starting candidate is kept only when it carries the ParameterArray flag.
			// Otherwise no params parameter counts as seen before the loop.
			IAstNodeMatch parameterListMatch = e.AstNodeBuilder.Matches.FirstOrDefault(IsLabelMatchSecond);
			if (parameterListMatch != null) {
				parameterDeclaration = parameterListMatch.Node as ParameterDeclaration;
				if ((parameterDeclaration != null) && ((parameterDeclaration.Modifiers & ParameterModifiers.ParameterArray) != ParameterModifiers.ParameterArray)) {
					parameterDeclaration = null;
				}
			}

			IAstNodeMatch lastParameterListMatch = e.AstNodeBuilder.Matches.LastOrDefault(IsLabelMatchThird);
			if ((lastParameterListMatch != null) && (lastParameterListMatch.Node != null) && lastParameterListMatch.Node.HasChildren) {
				foreach (IAstNode node in lastParameterListMatch.Node.Children) {
					ParameterDeclaration currParameterDeclaration = node as ParameterDeclaration;
					if (currParameterDeclaration != null) {
						// A parameter flagged Extension is reported on its type whenever it has
						// one; the earlier params candidate is not checked for it.
						if ((currParameterDeclaration.Modifiers & ParameterModifiers.Extension) == ParameterModifiers.Extension) {
							if (currParameterDeclaration.Type != null) {
								DotNetGrammarBase.ReportParseError(e, ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorExtensionParameterModifierOrder), currParameterDeclaration.Type);
							}
						} else if (parameterDeclaration != null) {
							if (parameterDeclaration.Type != null) {
								DotNetGrammarBase.ReportParseError(e, ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorParameterArrayOrder), parameterDeclaration.Type);
							}
						}

						// A params parameter becomes the one that later parameters are checked
						// against, replacing any earlier one.
						if ((currParameterDeclaration.Modifiers & ParameterModifiers.ParameterArray) == ParameterModifiers.ParameterArray) {
							parameterDeclaration = currParameterDeclaration;
						}
					}
				}
			}
		}

		/// <summary>
		/// Only two resource-string values pass. Any other value is reported with the same message
		/// used by ValidateKeywordToken.
		/// </summary>
		private void ValidateModifierKeyword(IParserState e) {
			IAstNodeMatch node = e.AstNodeBuilder.Matches.LastOrDefault();
			if ((node != null) && (node.Node != null)) {
				string value = node.Node.Value;
				if ((value != ResourceStrings.GetStringAt(5766)) && (value != ResourceStrings.GetStringAt(5779))) {
					e.ReportError(new ParseError(ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorInvalidOperatorOverloadMember, node.Node.Value),
						e.TokenReader.Token.PositionRange));
				}
			}
		}

		private void ValidateAttributeArgumentNames(IParserState e) {
			IAstNodeMatch firstMatch = e.AstNodeBuilder.Matches.FirstOrDefault(IsLabelMatchFourth);
			if ((firstMatch != null) && (firstMatch.Node != null) && firstMatch.Node.HasChildren) {
				// The last match is only a gate: the check needs it to exist, but its contents are
				// never read.
				IAstNodeMatch lastMatch = e.AstNodeBuilder.Matches.LastOrDefault(IsLabelMatchFifth);
				if ((lastMatch != null) && (lastMatch.Node != null)) {
					foreach (IAstNode node in firstMatch.Node.Children) {
						string nameText = node.Value;
						// Every child whose value differs from the resource string is reported,
						// though only when the child has both a start and an end offset. Its
						// formatted name goes into the message.
						if (nameText != ResourceStrings.GetStringAt(5788)) {
							if (node.StartOffset != null && node.EndOffset != null)
								DotNetGrammarBase.ReportParseError(e, ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorUsingStaticClassModifierInvalid2, DiagnosticMessages.FormatName(node.Value)), node);
						}
					}
				}
			}
		}
	}
}
