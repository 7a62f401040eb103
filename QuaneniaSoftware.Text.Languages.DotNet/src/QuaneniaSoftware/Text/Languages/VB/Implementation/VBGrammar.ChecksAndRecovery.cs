/*
 * Supplies error handlers and semantic checks that the VB grammar's LL parser calls while it
 * builds the syntax tree. The three recovery handlers pass the parser state to SkipToExpectedToken
 * and then return Continue, so parsing resumes. Most checks read the last entry of the AST
 * builder's match list, so they only work when run right after the node they inspect has been
 * matched. They examine node ids, values and child order, and report parse errors with a text
 * range. Documentation comments come from the VB token reader: AttachDocumentationComment pops one
 * and assigns it to a type or member declaration, and ReleaseTokenReader calls
 * PushDocumentationComment on the reader.
 */
using System.Linq;
using QuaneniaSoftware.Products.Text.Addons.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Parsing;

namespace QuaneniaSoftware.Text.Languages.VB.Implementation
{
	/// <summary>
	/// Provides the grammar for the VB language.
	/// </summary>
	public partial class VBGrammar : DotNetGrammarBase
	{
		private QuaneniaSoftware.Text.Parsing.LLParser.IParserErrorResult CheckSpecifierRange(QuaneniaSoftware.Text.Parsing.LLParser.IParserState e)
		{
			// Error recovery skips ahead to the expected token, and Continue lets the parse go on.
			// This variant differs from CheckSpecifierRangeAlt only in its second token id (KeywordWhile
			// here, KeywordWith there).
			SkipToExpectedToken(e, new int?(VBTokenId.KeywordEnd), new int?(VBTokenId.KeywordWhile), true, new string[] { Resources2.ResourceStrings.GetStringAt(5378) });
			return QuaneniaSoftware.Text.Parsing.LLParser.ParserErrorResults.Continue;
		}
		private QuaneniaSoftware.Text.Parsing.LLParser.IParserErrorResult CheckSpecifierRangeAlt(QuaneniaSoftware.Text.Parsing.LLParser.IParserState e)
		{
			SkipToExpectedToken(e, new int?(VBTokenId.KeywordEnd), new int?(VBTokenId.KeywordWith), true, new string[] { Resources2.ResourceStrings.GetStringAt(5378) });
			return QuaneniaSoftware.Text.Parsing.LLParser.ParserErrorResults.Continue;
		}
		/// <summary>
		/// Recovery handler that passes no token ids and false to SkipToExpectedToken, along with
		/// five resource-string entries instead of one, then lets the parse continue.
		/// </summary>
		private QuaneniaSoftware.Text.Parsing.LLParser.IParserErrorResult CheckModifierSet(QuaneniaSoftware.Text.Parsing.LLParser.IParserState e)
		{
			SkipToExpectedToken(e, null, null, false, new string[] {
				Resources2.ResourceStrings.GetStringAt(25289),
				Resources2.ResourceStrings.GetStringAt(25310),
				Resources2.ResourceStrings.GetStringAt(25335),
				Resources2.ResourceStrings.GetStringAt(10733),
				Resources2.ResourceStrings.GetStringAt(12558) });
			return QuaneniaSoftware.Text.Parsing.LLParser.ParserErrorResults.Continue;
		}
		/// <summary>
		/// Associates the most recent documentation comment with a node.
		/// </summary>
		/// <param name="e">The parser state.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private static void AttachDocumentationComment(QuaneniaSoftware.Text.Parsing.LLParser.IParserState e)
		{
			QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.DocumentationComment documentationComment = null;
			VBTokenReader reader = (e.TokenReader as VBTokenReader);
			// With any token reader other than a VBTokenReader, no comment is obtained and the
			// method does nothing.
			if (reader == null)
				documentationComment = null;
			else
				documentationComment = reader.PopDocumentationComment();
			if (documentationComment != null)
			{
				// A comment whose text is null, empty or only whitespace is dropped without being
				// attached.
				if (!string.IsNullOrEmpty(documentationComment.Text))
				{
					if (!string.IsNullOrEmpty(documentationComment.Text.Trim()))
					{
						// Make sure there was an addable node found
						QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch match = e.AstNodeBuilder.Matches.LastOrDefault();
						// The latest match stands for the node just built; with no match or no
						// node there is nothing to attach to, and the popped comment is not put
						// back by this method.
						if ((match == null) || (match.Node == null))
							return;

						// Use the most recently added node
						switch (match.Node.Id)
						{
							case DotNetAstNodeId.ClassDeclaration:
							case DotNetAstNodeId.DelegateDeclaration:
							case DotNetAstNodeId.EnumerationDeclaration:
							case DotNetAstNodeId.InterfaceDeclaration:
							case DotNetAstNodeId.StructureDeclaration:
								{
									// When the cast to TypeDeclaration fails, the method returns
									// and the comment stays unassigned.
									QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.TypeDeclaration typeDeclaration = (match.Node as QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.TypeDeclaration);
									if (typeDeclaration == null)
										return;

									typeDeclaration.DocumentationComment = documentationComment;
									break;
								}
							case DotNetAstNodeId.ConstructorDeclaration:
							case DotNetAstNodeId.EnumerationMemberDeclaration:
							case DotNetAstNodeId.EventDeclaration:
							case DotNetAstNodeId.FieldDeclaration:
							case DotNetAstNodeId.FixedSizeBufferDeclaration:
							case DotNetAstNodeId.InterfaceEventDeclaration:
							case DotNetAstNodeId.InterfaceMethodDeclaration:
							case DotNetAstNodeId.InterfacePropertyDeclaration:
							case DotNetAstNodeId.MethodDeclaration:
							case DotNetAstNodeId.OperatorDeclaration:
							case DotNetAstNodeId.PropertyDeclaration:
								{
									// Member ids share the TypeMemberDeclaration base; ids in
									// neither case group, such as NamespaceDeclaration, receive no
									// comment.
									QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.TypeMemberDeclaration typeMemberDeclaration = (match.Node as QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.TypeMemberDeclaration);
									if (typeMemberDeclaration != null)
										typeMemberDeclaration.DocumentationComment = documentationComment;
									break;
								}
						}
					}
				}
			}
		}
		/// <summary>
		/// Calls PushDocumentationComment only when the token reader is a VBTokenReader; other
		/// readers are left alone.
		/// </summary>
		private static void ReleaseTokenReader(QuaneniaSoftware.Text.Parsing.LLParser.IParserState e)
		{
			VBTokenReader reader = (e.TokenReader as VBTokenReader);
			if (reader != null)
				reader.PushDocumentationComment();
		}
		/// <summary>
		/// Reports the first unnamed argument that follows a named one in the node just matched;
		/// later offenders go unreported because the loop breaks after one error.
		/// </summary>
		private void CheckArgumentOrder(QuaneniaSoftware.Text.Parsing.LLParser.IParserState e)
		{
			QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch astNodeMatch = e.AstNodeBuilder.Matches.LastOrDefault();
			if (astNodeMatch != null)
			{
				QuaneniaSoftware.Text.Parsing.IAstNode node = astNodeMatch.Node;
				if (node != null)
				{
					if (node.HasChildren)
					{
						// The check runs only when the node's Value equals one particular resource
						// string; any other list is skipped.
						if (astNodeMatch.Node.Value == Resources2.ResourceStrings.GetStringAt(7214))
						{
							bool foundName = false;
							foreach (QuaneniaSoftware.Text.Parsing.IAstNode argumentNode in astNodeMatch.Node.Children)
							{
								QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Argument argument = (argumentNode as QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Argument);
								if (argument != null)
								{
									if (!string.IsNullOrEmpty(argument.Name))
										foundName = true;
									else if (foundName && argumentNode.HasChildren)
									{
										TextPosition position = e.TokenReader.OffsetToPosition(argumentNode.StartOffset.Value);
										TextPositionRange range = new TextPositionRange(position.Line, position.Character, position.Line, position.Character + 1);
										// When the argument has exactly two children and the
										// second has a Value, the range covers that child instead,
										// e.g. a value "total" at column 14 spans columns 14 to
										// 19.
										if (argumentNode.Children.Count == 2)
										{
											QuaneniaSoftware.Text.Parsing.IAstNode child = argumentNode.Children[1];
											if (child.Value != null)
											{
												position = e.TokenReader.OffsetToPosition(child.StartOffset.Value);
												range = new TextPositionRange(position.Line, position.Character, position.Line, position.Character + child.Value.Length);
											}
										}

										// Inform of error
										e.ReportError(new QuaneniaSoftware.Text.Parsing.Implementation.ParseError(QuaneniaSoftware.Text.Parsing.ParseErrorLevel.Error, SR.GetString(SRName.VBParseErrorArgumentOrder), range));
										break;
									}
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Same order rule as CheckArgumentOrder, applied to AttributeArgument children of a node
		/// whose Value matches a different resource string, with its own error message.
		/// </summary>
		private void CheckAttributeArgumentOrder(QuaneniaSoftware.Text.Parsing.LLParser.IParserState e)
		{
			QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch astNodeMatch = e.AstNodeBuilder.Matches.LastOrDefault();
			if (astNodeMatch != null)
			{
				QuaneniaSoftware.Text.Parsing.IAstNode node = astNodeMatch.Node;
				if (node != null)
				{
					if (node.HasChildren)
					{
						if (astNodeMatch.Node.Value == Resources2.ResourceStrings.GetStringAt(5638))
						{
							bool foundName = false;
							foreach (QuaneniaSoftware.Text.Parsing.IAstNode argumentNode in astNodeMatch.Node.Children)
							{
								QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.AttributeArgument attributeArgument = (argumentNode as QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.AttributeArgument);
								if (attributeArgument != null)
								{
									if (!string.IsNullOrEmpty(attributeArgument.Name))
										foundName = true;
									else if (foundName && argumentNode.HasChildren)
									{
										TextPosition position = e.TokenReader.OffsetToPosition(argumentNode.StartOffset.Value);
										TextPositionRange range = new TextPositionRange(position.Line, position.Character, position.Line, position.Character + 1);
										if (argumentNode.Children.Count == 2)
										{
											QuaneniaSoftware.Text.Parsing.IAstNode child = argumentNode.Children[1];
											if (child.Value != null)
											{
												position = e.TokenReader.OffsetToPosition(child.StartOffset.Value);
												range = new TextPositionRange(position.Line, position.Character, position.Line, position.Character + child.Value.Length);
											}
										}

										// Inform of error
										e.ReportError(new QuaneniaSoftware.Text.Parsing.Implementation.ParseError(QuaneniaSoftware.Text.Parsing.ParseErrorLevel.Error, SR.GetString(SRName.VBParseErrorAttributeArgumentOrder), range));
										break;
									}
								}
							}
						}
					}
				}
			}
		}
		private void CheckCharSetValue(QuaneniaSoftware.Text.Parsing.LLParser.IParserState e)
		{
			QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch match = e.AstNodeBuilder.Matches.LastOrDefault();
			if (match != null)
			{
				QuaneniaSoftware.Text.Parsing.IAstNode node = match.Node;
				if (node != null)
				{
					if (match.Node.Value != null)
					{
						// The value is upper-cased before it is compared, so it is checked against
						// the three resource strings in upper-case form.
						string value = match.Node.Value.ToUpperInvariant();
						if ((value != Resources2.ResourceStrings.GetStringAt(25360)) &&
							(value != Resources2.ResourceStrings.GetStringAt(25369)) &&
							(value != Resources2.ResourceStrings.GetStringAt(25378)))
						{
							// The error is placed at the current token rather than at the node's
							// own offset.
							e.ReportError(ParseErrorLevel.Error, SR.GetString(SRName.VBParseErrorCharSetInvalid), e.TokenReader.Token);
						}
					}
				}
			}
		}
		/// <summary>
		/// Walks the children of the last matched node in source order and uses three flags to
		/// enforce the order of option statements, imports, global attributes and declarations.
		/// </summary>
		private void CheckImportsAndOptionOrder(QuaneniaSoftware.Text.Parsing.LLParser.IParserState e)
		{
			if (e.AstNodeBuilder.Matches.Count > 0)
			{
				QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatchCollection matches = e.AstNodeBuilder.Matches;
				QuaneniaSoftware.Text.Parsing.IAstNode node = matches[matches.Count - 1].Node;
				// The node is read without a null check, so this assumes the last match always
				// carries a node.
				if (node.HasChildren)
				{
					bool bImportFound = false;
					bool bOptionFound = false;
					bool bAttributeFound = false;
					foreach (QuaneniaSoftware.Text.Parsing.IAstNode child in node.Children)
					{
						// Children without a start offset are skipped entirely and change no
						// flags.
						if (child.StartOffset.HasValue)
						{
							TextPosition position;
							switch (child.Id)
							{
								// An attribute section appearing after a type or namespace
								// declaration is reported; for example, ClassDeclaration followed
								// by AttributeSection gives one error, and the order
								// AttributeSection then ClassDeclaration gives none.
								case DotNetAstNodeId.AttributeSection:
									bOptionFound = true;
									bImportFound = true;
									if (bAttributeFound)
									{
										position = e.TokenReader.OffsetToPosition(child.StartOffset.Value);
										e.ReportError(new QuaneniaSoftware.Text.Parsing.Implementation.ParseError(QuaneniaSoftware.Text.Parsing.ParseErrorLevel.Error,
											SR.GetString(SRName.VBParseErrorGlobalAttributeOrder),
											new TextPositionRange(position.Line, position.Character, position.Line, position.Character + Resources2.ResourceStrings.GetStringAt(6874).Length)));
									}
									break;
								// A declaration sets all three flags, so any option, imports or
								// attribute section after it is reported.
								case DotNetAstNodeId.ClassDeclaration:
								case DotNetAstNodeId.DelegateDeclaration:
								case DotNetAstNodeId.EnumerationDeclaration:
									bOptionFound = true;
									bImportFound = true;
									bAttributeFound = true;
									break;
								// An option is reported when anything that sets bOptionFound came
								// earlier; for example, UsingDirectiveSection followed by
								// CompilationUnitOption gives one error.
								case DotNetAstNodeId.CompilationUnitOption:
									if (bOptionFound)
									{
										position = e.TokenReader.OffsetToPosition(child.StartOffset.Value);
										e.ReportError(new QuaneniaSoftware.Text.Parsing.Implementation.ParseError(QuaneniaSoftware.Text.Parsing.ParseErrorLevel.Error,
											SR.GetString(SRName.VBParseErrorOptionStatementOrder),
											new TextPositionRange(position.Line, position.Character, position.Line, position.Character + Resources2.ResourceStrings.GetStringAt(25391).Length)));
									}
									break;
								case DotNetAstNodeId.InterfaceDeclaration:
								case DotNetAstNodeId.NamespaceDeclaration:
								case DotNetAstNodeId.StructureDeclaration:
									bOptionFound = true;
									bImportFound = true;
									bAttributeFound = true;
									break;
								// This child sets bOptionFound but not bImportFound, so later
								// CompilationUnitOption children are reported and later UsingDirectiveSection children are not. It
								// is reported itself only after a child that set bImportFound.
								case DotNetAstNodeId.UsingDirectiveSection:
									bOptionFound = true;
									if (bImportFound)
									{
										position = e.TokenReader.OffsetToPosition(child.StartOffset.Value);
										e.ReportError(new QuaneniaSoftware.Text.Parsing.Implementation.ParseError(QuaneniaSoftware.Text.Parsing.ParseErrorLevel.Error,
											SR.GetString(SRName.VBParseErrorImportsStatementOrder),
											new TextPositionRange(position.Line, position.Character, position.Line, position.Character + Resources2.ResourceStrings.GetStringAt(25400).Length)));
									}
									break;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Reports an error when the last identifier of a matched qualified name carries type
		/// arguments.
		/// </summary>
		private void CheckInterfaceMemberSpecifier(QuaneniaSoftware.Text.Parsing.LLParser.IParserState e)
		{
			QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatch astNodeMatch = e.AstNodeBuilder.Matches.LastOrDefault();
			if (astNodeMatch != null)
			{
				QuaneniaSoftware.Text.Parsing.IAstNode node = astNodeMatch.Node;
				if (node != null)
				{
					QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.QualifiedName qualifiedName = node as QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.QualifiedName;
					if (qualifiedName != null)
					{
						if (qualifiedName.HasIdentifiers)
						{
							// The message is built from an LLParser resource format, filled in
							// with the interface member specifier alias, and the error is attached
							// to the qualified name node.
							if ((qualifiedName.Identifiers.Count < 1) || qualifiedName.Identifiers.Last().HasTypeArguments)
								ReportParseError(e, ParseErrorLevel.Error, QuaneniaSoftware.Products.Text.LLParser.SR.GetString((QuaneniaSoftware.Products.Text.LLParser.SRName)32, new object[] { SR.GetString(SRName.VBInterfaceMemberSpecifierErrorAlias) }), qualifiedName);
						}
					}
				}
			}
		}
	}
}
