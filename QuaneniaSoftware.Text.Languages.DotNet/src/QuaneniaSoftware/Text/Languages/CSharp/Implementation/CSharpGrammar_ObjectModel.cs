/*
 * Holds post-match validation callbacks for the C# grammar that check rules a plain match cannot
 * enforce. Each takes the current IParserState, picks a node out of the AST builder's match list
 * (usually the most recent match, or one found by a label predicate), and inspects its kind,
 * children or text. Violations are reported through e.ReportError or ReportParseError without
 * stopping the parse. Error ranges are built by turning a node's start offset into a line and
 * character position. The ranges are one character wide, or as wide as a known string.
 */
namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;
	using QuaneniaSoftware.Products.Text.Addons.DotNet;
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Languages.CSharp;
	using QuaneniaSoftware.Text.Languages.DotNet;
	using QuaneniaSoftware.Text.Languages.DotNet.Ast;
	using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
	using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
	using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
	using QuaneniaSoftware.Text.Parsing;
	using QuaneniaSoftware.Text.Parsing.Implementation;
	using QuaneniaSoftware.Text.Parsing.LLParser;
	using QuaneniaSoftware.Text.RegularExpressions;
	using LLParserSR = QuaneniaSoftware.Products.Text.LLParser.SR;
	using LLParserSRName = QuaneniaSoftware.Products.Text.LLParser.SRName;
	
	public partial class CSharpGrammar : DotNetGrammarBase
	{
		
		/// <summary>
		/// Checks the interface property just matched. A property with no accessors is reported,
		/// and so is any accessor kind that appears more than once.
		/// </summary>
		private void ValidateInterfacePropertyAccessors(IParserState e)
		{
			InterfacePropertyDeclaration property = e.AstNodeBuilder.Matches.LastOrDefault()?.Node as InterfacePropertyDeclaration;
			if (property != null)
			{
				// With no accessors, the error spans one character at the property's start.
				if (!property.HasAccessors)
				{
					TextPosition position = e.TokenReader.OffsetToPosition(property.StartOffset.Value);
					e.ReportError(new ParseError(ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorAccessorRequired), new TextPositionRange(position.Line, position.Character, position.Line, position.Character + 1)));
				}
				else
				{
					// Holds the accessor kinds already seen. For accessors get, set, get, the
					// first two are added, and the third get matches an entry and is reported.
					List<AccessorKind> accessors = new List<AccessorKind>();
					foreach (InterfaceAccessorDeclaration accessorDeclaration in property.Accessors)
						if (accessorDeclaration != null)
						{
							if (accessors.Contains(accessorDeclaration.Kind))
							{
								TextPosition position = e.TokenReader.OffsetToPosition(accessorDeclaration.StartOffset.Value);
								// The error is as wide as the accessor kind's enum name, so it
								// covers the repeated keyword.
								e.ReportError(new ParseError(ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorAccessorAlreadyDefined), new TextPositionRange(position.Line, position.Character, position.Line, position.Character + accessorDeclaration.Kind.ToString().Length)));
							}
							else
								accessors.Add(accessorDeclaration.Kind);
						}
				}
			}
		}
		
		private void ValidateMemberDeclarator(IParserState e)
		{
			// The predicate delegate is created once and cached in a field, so later calls do not
			// allocate it again.
			if (matchPredicateLs == null)
				matchPredicateLs = new Func<IAstNodeMatch, bool>(IsLabelMatchSixth);
			IAstNodeMatch match = e.AstNodeBuilder.Matches.LastOrDefault(matchPredicateLs);
			if ((match != null) && (match.Node != null))
			{
				// Only a simple name, a member access or an assignment is accepted as a member
				// declarator. Any other node kind is reported at its first character.
				if (!(match.Node is SimpleName) && !(match.Node is MemberAccess) && !(match.Node is AssignmentExpression))
				{
					TextPosition position = e.TokenReader.OffsetToPosition(match.Node.StartOffset.Value);
					e.ReportError(new ParseError(ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorMemberDeclaratorInvalid), new TextPositionRange(position.Line, position.Character, position.Line, position.Character + 1)));
				}
			}
		}
		
		/// <summary>
		/// Walks the children of the last matched node in order and uses two flags to find
		/// directives that come too late.
		/// </summary>
		private void ValidateDirectiveOrder(IParserState e)
		{
			int count = e.AstNodeBuilder.Matches.Count;
			if (count > 0)
			{
				IList<IAstNodeMatch> matches = e.AstNodeBuilder.Matches;
				IAstNode node = matches[count - 1].Node;
				if (node.HasChildren)
				{
					bool externAliasMemberFound = false;
					bool usingDirectiveFound = false;
					for (int i = 0; i < node.Children.Count; i++)
					{
						IAstNode child = node.Children[i];
						TextPosition tp;
						// Children without a start offset are skipped, because no error position
						// could be computed for them.
						if (child.StartOffset != null)
							switch (child.Id)
							{
								case DotNetAstNodeId.ClassDeclaration:
								case DotNetAstNodeId.DelegateDeclaration:
								case DotNetAstNodeId.EnumerationDeclaration:
								case DotNetAstNodeId.InterfaceDeclaration:
								case DotNetAstNodeId.NamespaceDeclaration:
								case DotNetAstNodeId.StructureDeclaration:
									// After any type or namespace declaration, both later extern
									// alias sections and later using sections count as misplaced.
									externAliasMemberFound = true;
									usingDirectiveFound = true;
									break;
								case DotNetAstNodeId.ExternalAliasDirectiveSection:
									// An extern alias section is reported once a using section or
									// a declaration has appeared before it. For children ordered
									// using, extern, the using sets the flag and the extern is
									// reported.
									if (externAliasMemberFound)
									{
										tp = e.TokenReader.OffsetToPosition(child.StartOffset.Value);
										// The error's width is the length of a resource string,
										// not the length of the child's own text.
										e.ReportError(new ParseError(ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorExternAliasDirectiveOrder), new TextPositionRange(tp.Line, tp.Character, tp.Line, tp.Character + Resources2.ResourceStrings.GetStringAt(4559).Length)));
									}
									break;
								case DotNetAstNodeId.UsingDirectiveSection:
									// A using section does not set usingDirectiveFound, so several
									// using sections in a row are allowed, but any extern alias
									// section after it is flagged.
									externAliasMemberFound = true;
									// A using section is reported only when a type or namespace
									// declaration came before it.
									if (usingDirectiveFound)
									{
										tp = e.TokenReader.OffsetToPosition(child.StartOffset.Value);
										e.ReportError(new ParseError(ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorUsingDirectiveOrder), new TextPositionRange(tp.Line, tp.Character, tp.Line, tp.Character + Resources2.ResourceStrings.GetStringAt(5730).Length)));
									}
									break;
							}
					}
				}
			}
		}
		
		private void ValidateUnaryOperatorParameters(IParserState e)
		{
			// Only the operator kinds listed below are checked. Operators of any other kind pass
			// without a parameter check.
			OperatorDeclaration operatorDecl = e.AstNodeBuilder.Matches.LastOrDefault()?.Node as OperatorDeclaration;
			if (operatorDecl != null)
				switch (operatorDecl.Operator)
				{
					case OperatorKind.Negation:
					case OperatorKind.OnesComplement:
					case OperatorKind.PostIncrement:
					case OperatorKind.PostDecrement:
					case OperatorKind.IsTrue:
					case OperatorKind.IsFalse:
						// Each of these operators must declare exactly one parameter, so both zero
						// and two parameters are reported.
						if (operatorDecl.Parameters.Count != 1)
						{
							TextPosition tp = e.TokenReader.OffsetToPosition(operatorDecl.StartOffset.Value);
							e.ReportError(new ParseError(ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorUnaryOperatorDeclarationParameterCount), new TextPositionRange(tp.Line, tp.Character, tp.Line, tp.Character + Resources2.ResourceStrings.GetStringAt(5793).Length)));
						}
						break;
				}
		}
		
		private void ValidatePointerTypeAlias(IParserState e)
		{
			QualifiedName qn = e.AstNodeBuilder.Matches.LastOrDefault()?.Node as QualifiedName;
			// Reports the last matched qualified name when its pointer level is zero. The message
			// is wrapped in the generic parse-error text and placed at the current token's range,
			// not at the name.
			if ((qn != null) && (qn.PointerLevel == 0))
				e.ReportError(new ParseError(ParseErrorLevel.Error, LLParserSR.GetString(LLParserSRName.ParseErrorMessage, SR.GetString(SRName.CSharpPointerTypeErrorAlias)), e.TokenReader.Token.PositionRange));
		}

		private void ValidateVoidTypedMember(IParserState e)
		{
			if (matchPredicateLt == null)
				matchPredicateLt = new Func<IAstNodeMatch, bool>(IsLabelMatchSeventh);
			// The type is taken from the first match that satisfies its predicate, while the
			// member is taken from the last match that satisfies a different one.
			IAstNodeMatch typeMatch = e.AstNodeBuilder.Matches.FirstOrDefault(matchPredicateLt);
			if (typeMatch == null)
				return;
			
			if (matchPredicateLu == null)
				matchPredicateLu = new Func<IAstNodeMatch, bool>(IsLabelMatchEighth);
			IAstNodeMatch memberMatch = e.AstNodeBuilder.Matches.LastOrDefault(matchPredicateLu);
			if ((memberMatch != null) && (memberMatch.Node != null))
			{
				QualifiedName typeName = typeMatch.Node as QualifiedName;
				// Compares the type name's full text with a resource string. Only an exact match
				// leads on to the member-kind check.
				if ((typeName != null) && (typeName.ToString() == Resources2.ResourceStrings.GetStringAt(5038)))
					switch (memberMatch.Node.Id)
					{
						case DotNetAstNodeId.FieldDeclaration:
							ReportParseError(e, ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorFieldVoidTypeInvalid), typeName);
							break;
						case DotNetAstNodeId.InterfacePropertyDeclaration:
						case DotNetAstNodeId.PropertyDeclaration:
							ReportParseError(e, ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorPropertyVoidTypeInvalid), typeName);
							break;
						case DotNetAstNodeId.OperatorDeclaration:
							ReportParseError(e, ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorOperatorVoidTypeInvalid), typeName);
							break;
					}
			}
		}

		private void ValidateStatementExpression(IParserState e)
		{
			if (matchPredicateLv == null)
				matchPredicateLv = new Func<IAstNodeMatch, bool>(IsLabelMatchNinth);
			IAstNodeMatch match = e.AstNodeBuilder.Matches.LastOrDefault(matchPredicateLv);
			if ((match == null) || (match.Node == null))
				return;
			
			// Assignment, await, invocation and object creation nodes are valid statement
			// expressions, so the method returns without reporting.
			switch (match.Node.Id)
			{
				case DotNetAstNodeId.AssignmentExpression:
				case DotNetAstNodeId.AwaitExpression:
				case DotNetAstNodeId.InvocationExpression:
				case DotNetAstNodeId.ObjectCreationExpression:
					return;
			}
			
			UnaryOperatorExpression unaryExpression = match.Node as UnaryOperatorExpression;
			// Of the unary operators, only pre- and post-increment and decrement are allowed. A
			// unary negation, for example, falls through to the error.
			if (unaryExpression != null)
				switch (unaryExpression.Operator)
				{
					case OperatorKind.PreIncrement:
					case OperatorKind.PreDecrement:
					case OperatorKind.PostIncrement:
					case OperatorKind.PostDecrement:
						return;
				}
			
			// Every node kind not accepted above is reported as one character at the node's start.
			TextPosition position = e.TokenReader.OffsetToPosition(match.Node.StartOffset.Value);
			e.ReportError(new ParseError(ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorStatementExpressionInvalid), new TextPositionRange(position.Line, position.Character, position.Line, position.Character + 1)));
		}

		private void ValidateConstructorName(IParserState e)
		{
			// Validate semantics in C#, regarding the structure member declaration
			if (matchPredicateLw == null)
				matchPredicateLw = new Func<IAstNodeMatch, bool>(IsLabelMatchTenth);
			// The expected name is the first match that satisfies the predicate, and it must be a
			// SimpleName. Otherwise nothing is checked.
			SimpleName astSimpleName = e.AstNodeBuilder.Matches.FirstOrDefault(matchPredicateLw)?.Node as SimpleName;
			
			if (astSimpleName != null) {
				// The most recent match must be a structure body with members for any check to
				// happen.
				IAstNodeMatch astMatch = e.AstNodeBuilder.Matches.LastOrDefault();
				if (astMatch != null) {
					StructureBody astBody = astMatch.Node as StructureBody;
					if ((astBody != null) && (astBody.HasMembers)) {
						foreach (IAstNode astMember in astBody.Members) {
							ConstructorDeclaration astCtor = astMember as ConstructorDeclaration;
							// Each constructor whose name does not equal the expected name is
							// reported at that constructor's name. With expected name S, a
							// constructor named T is flagged, and constructors without a name are
							// skipped.
							if ((astCtor != null) && (astCtor.Name != null) && (!astSimpleName.Equals(astCtor.Name)))
								ReportParseError(e, ParseErrorLevel.Error, SR.GetString(SRName.CSharpParseErrorConstructorNameInvalid), astCtor.Name);
						}
					}
				}
			}
		}
	}
}
