/*
 * Supplies the VB grammar with small look-ahead predicates and abstract tree-construction node
 * shells. The token predicates test the parser state's upcoming tokens, either through
 * IsNextTokenInSet with a fixed set of VB keywords or through the token reader's AreNext and
 * GetLookAheadToken. The operator predicates each pair a parent and child BinaryOperatorExpression
 * with a fixed set of OperatorKind values and hand the test to IsOperatorInSet. The nested node
 * classes are abstract bases that pass their child nodes to ParentTreeConstructionNodeBase as an
 * array and keep the same nodes in private fields.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Languages.VB.Implementation;

namespace QuaneniaSoftware.Text.Languages.VB.Implementation {
	/// <summary>
	/// Represents the LL(k) language grammar.
	/// </summary>
	public partial class VBGrammar : DotNetGrammarBase {

		/// <summary>
		/// Tests for the End keyword alone, passing false as the second argument of
		/// IsNextTokenInSet, where MatchThreeTokenPrefix passes true.
		/// </summary>
		private bool MatchTokenWithoutLookAhead(IParserState e) {
			return IsNextTokenInSet(e, false, new int[] { VBTokenId.KeywordEnd });
		}

		/// <summary>
		/// Offers End, Catch and Finally as one set with the flag set to true, so a single call
		/// covers all three keywords.
		/// </summary>
		private bool MatchThreeTokenPrefix(IParserState e) {
			return IsNextTokenInSet(e, true, new int[] { VBTokenId.KeywordEnd, VBTokenId.KeywordCatch, VBTokenId.KeywordFinally });
		}

		/// <summary>
		/// Passes the two-token sequence open parenthesis then Of to AreNext; it reads only the
		/// parser state, which is why it can be static.
		/// </summary>
		private static bool IsNextDeclarationEnd(IParserState e) {
			return e.TokenReader.AreNext(new int[] { VBTokenId.OpenParenthesis, VBTokenId.KeywordOf });
		}

		/// <summary>
		/// Uses the same sequence as IsNextDeclarationEnd, so both give the same answer for the
		/// same parser state.
		/// </summary>
		private static bool IsNextStatementEnd(IParserState e) {
			return e.TokenReader.AreNext(new int[] { VBTokenId.OpenParenthesis, VBTokenId.KeywordOf });
		}
		
		/// <summary>
		/// Two-stage check: the type-name symbol must be able to match at the current position, and
		/// only then is the look-ahead token at index 2 compared with ColonEquals. When CanMatch is
		/// false the look-ahead is never read and the result is false; when it is true the result
		/// depends solely on whether ColonEquals sits at index 2.
		/// </summary>
		private bool CanMatchLookAheadId(IParserState e) {
			if (this.TypeNameSymbol.CanMatch(e))
				return (e.TokenReader.GetLookAheadToken(2).Id == VBTokenId.ColonEquals);
			return false;
		}
		
		/// <summary>
		/// Each operator predicate below builds a new OperatorKind array per call and passes it,
		/// with the parent and child expressions, to IsOperatorInSet; a set may hold several kinds,
		/// as here addition and subtraction, so either one counts.
		/// </summary>
		private static bool IsAdditiveOperator(BinaryOperatorExpression expression, BinaryOperatorExpression childExpression) {
			return IsOperatorInSet(expression, childExpression, new OperatorKind[] { OperatorKind.Addition, OperatorKind.Subtraction });
		}

		/// <summary>
		/// Multiplication and division share a set, while integer division and modulus each get
		/// their own predicate.
		/// </summary>
		private static bool IsMultiplicativeOperator(BinaryOperatorExpression expression, BinaryOperatorExpression childExpression) {
			return IsOperatorInSet(expression, childExpression, new OperatorKind[] { OperatorKind.Multiplication, OperatorKind.Division });
		}

		private static bool IsIntegerDivisionOperator(BinaryOperatorExpression expression, BinaryOperatorExpression childExpression) {
			return IsOperatorInSet(expression, childExpression, new OperatorKind[] { OperatorKind.IntegerDivision });
		}

		private static bool IsModulusOperator(BinaryOperatorExpression expression, BinaryOperatorExpression childExpression) {
			return IsOperatorInSet(expression, childExpression, new OperatorKind[] { OperatorKind.Modulus });
		}

		private static bool IsExponentiationOperator(BinaryOperatorExpression expression, BinaryOperatorExpression childExpression) {
			return IsOperatorInSet(expression, childExpression, new OperatorKind[] { OperatorKind.Exponentiation });
		}

		/// <summary>
		/// Groups nine kinds: value equality and inequality, the four ordering comparisons,
		/// wildcard pattern match, and reference equality and inequality.
		/// </summary>
		private static bool IsComparisonOperator(BinaryOperatorExpression expression, BinaryOperatorExpression childExpression) {
			return IsOperatorInSet(expression, childExpression, new OperatorKind[] { OperatorKind.ValueEquality, OperatorKind.ValueInequality, OperatorKind.LessThan, OperatorKind.GreaterThan, OperatorKind.LessThanOrEqual, OperatorKind.GreaterThanOrEqual, OperatorKind.WildcardPatternMatch, OperatorKind.ReferenceEquality, OperatorKind.ReferenceInequality });
		}

		private static bool IsStringConcatenationOperator(BinaryOperatorExpression expression, BinaryOperatorExpression childExpression) {
			return IsOperatorInSet(expression, childExpression, new OperatorKind[] { OperatorKind.StringConcatenation });
		}

		private static bool IsConditionalAndOperator(BinaryOperatorExpression expression, BinaryOperatorExpression childExpression) {
			return IsOperatorInSet(expression, childExpression, new OperatorKind[] { OperatorKind.ConditionalAnd });
		}

		private static bool IsConditionalOrOperator(BinaryOperatorExpression expression, BinaryOperatorExpression childExpression) {
			return IsOperatorInSet(expression, childExpression, new OperatorKind[] { OperatorKind.ConditionalOr });
		}

		private static bool IsExclusiveOrOperator(BinaryOperatorExpression expression, BinaryOperatorExpression childExpression) {
			return IsOperatorInSet(expression, childExpression, new OperatorKind[] { OperatorKind.ExclusiveOr });
		}

		/// <summary>
		/// Left and right shift share one set.
		/// </summary>
		private static bool IsShiftOperator(BinaryOperatorExpression expression, BinaryOperatorExpression childExpression) {
			return IsOperatorInSet(expression, childExpression, new OperatorKind[] { OperatorKind.LeftShift, OperatorKind.RightShift });
		}
		
		/// <summary>
		/// Abstract shell pairing a declaration node with a node for parameters or a type. The base
		/// constructor runs first and receives both nodes as a two-element array in that order; the
		/// null checks follow, so a null argument throws ArgumentNullException before either field
		/// is assigned.
		/// </summary>
		private abstract class DeclarationParametersNode : QuaneniaSoftware.Text.Parsing.LLParser.Implementation.ParentTreeConstructionNodeBase {
			/// <summary>
			/// Private, so only code inside this class reads it; it holds the same reference given
			/// to the base as the first child.
			/// </summary>
			private ITreeConstructionNode declaration;
			private ITreeConstructionNode parametersOrType;

			public DeclarationParametersNode(ITreeConstructionNode declarationNode, ITreeConstructionNode parametersOrTypeNode) : 
					base(new ITreeConstructionNode[] { declarationNode, parametersOrTypeNode }) {
				if (declarationNode == null)
					throw new ArgumentNullException("declarationNode");
				if (parametersOrTypeNode == null)
					throw new ArgumentNullException("parametersOrTypeNode");
				
				this.declaration = declarationNode;
				this.parametersOrType = parametersOrTypeNode;
			}
			
		}
				
		/// <summary>
		/// Abstract shell with the expression first and the statement second in the child array;
		/// both must be non-null, or ArgumentNullException names the parameter that was null.
		/// </summary>
		private abstract class ExpressionStatementNode : QuaneniaSoftware.Text.Parsing.LLParser.Implementation.ParentTreeConstructionNodeBase {
			private ITreeConstructionNode expression;
			private ITreeConstructionNode statement;

			public ExpressionStatementNode(ITreeConstructionNode expressionNode, ITreeConstructionNode statementNode) : 
					base(new ITreeConstructionNode[] { expressionNode, statementNode }) {
				if (expressionNode == null)
					throw new ArgumentNullException("expressionNode");
				if (statementNode == null)
					throw new ArgumentNullException("statementNode");
				
				this.expression = expressionNode;
				this.statement = statementNode;
			}
			
		}
		
		/// <summary>
		/// Follows the same pattern for a declaration node and a char-set node, in that order.
		/// </summary>
		private abstract class DeclarationCharSetNode : QuaneniaSoftware.Text.Parsing.LLParser.Implementation.ParentTreeConstructionNodeBase {
			private ITreeConstructionNode declaration;
			private ITreeConstructionNode charSet;

			public DeclarationCharSetNode(ITreeConstructionNode declarationNode, ITreeConstructionNode charSetNode) : 
					base(new ITreeConstructionNode[] { declarationNode, charSetNode }) {
				if (declarationNode == null)
					throw new ArgumentNullException("declarationNode");
				if (charSetNode == null)
					throw new ArgumentNullException("charSetNode");
				
				this.declaration = declarationNode;
				this.charSet = charSetNode;
			}
			
		}
		
		/// <summary>
		/// Wraps a single required child, so the base receives a one-element array.
		/// </summary>
		private abstract class IfStatementNode : QuaneniaSoftware.Text.Parsing.LLParser.Implementation.ParentTreeConstructionNodeBase {
			private ITreeConstructionNode ifStatement;

			public IfStatementNode(ITreeConstructionNode ifStatementNode) : 
					base(new ITreeConstructionNode[] { ifStatementNode }) {
				if (ifStatementNode == null)
					throw new ArgumentNullException("ifStatementNode");
				
				this.ifStatement = ifStatementNode;
			}
			
		}
		
		/// <summary>
		/// Built exactly like DeclarationParametersNode: declaration first, parameters-or-type
		/// second, both required.
		/// </summary>
		private abstract class TypedDeclarationNode : QuaneniaSoftware.Text.Parsing.LLParser.Implementation.ParentTreeConstructionNodeBase {
			private ITreeConstructionNode declaration;
			private ITreeConstructionNode parametersOrType;

			public TypedDeclarationNode(ITreeConstructionNode declarationNode, ITreeConstructionNode parametersOrTypeNode) : 
					base(new ITreeConstructionNode[] { declarationNode, parametersOrTypeNode }) {
				if (declarationNode == null)
					throw new ArgumentNullException("declarationNode");
				if (parametersOrTypeNode == null)
					throw new ArgumentNullException("parametersOrTypeNode");
				
				this.declaration = declarationNode;
				this.parametersOrType = parametersOrTypeNode;
			}
			
		}
		
		private abstract partial class LabelMatchNode : QuaneniaSoftware.Text.Parsing.LLParser.Implementation.ParentTreeConstructionNodeBase {
			/// <summary>
			/// Static, so one predicate is shared by every LabelMatchNode rather than held per
			/// node.
			/// </summary>
			private static Func<IAstNodeMatch, bool> matchPredicate;

			/// <summary>
			/// Checks node for null but, unlike the other shells, stores no field for it; only the
			/// base receives it.
			/// </summary>
			public LabelMatchNode(ITreeConstructionNode node) : 
					base(new ITreeConstructionNode[] { node }) {
				if (node == null)
					throw new ArgumentNullException("node");
				
			}
			
		}
		
	}
	
}
