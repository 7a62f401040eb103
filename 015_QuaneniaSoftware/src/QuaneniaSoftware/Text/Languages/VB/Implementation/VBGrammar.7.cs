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
		/// The only difference from MatchThreeTokenPrefix, besides the single id, is the false flag
		/// passed to IsNextTokenInSet.
		/// </summary>
		private bool MatchTokenWithoutLookAhead(IParserState e) {
			return IsNextTokenInSet(e, false, new int[] { 11102 });
		}

		/// <summary>
		/// The three ids form one set passed with the true flag; the test succeeds when the
		/// upcoming token falls in that set.
		/// </summary>
		private bool MatchThreeTokenPrefix(IParserState e) {
			return IsNextTokenInSet(e, true, new int[] { 11102, 11068, 11110 });
		}

		/// <summary>
		/// This tests the same id sequence as IsNextStatementEnd, so editing one without the other
		/// makes declaration ends and statement ends disagree.
		/// </summary>
		private static bool IsNextDeclarationEnd(IParserState e) {
			return e.TokenReader.AreNext(new int[] { 11003, 11151 });
		}

		private static bool IsNextStatementEnd(IParserState e) {
			return e.TokenReader.AreNext(new int[] { 11003, 11151 });
		}
		
		/// <summary>
		/// The look-ahead token is read only after the type name symbol can match, and the result
		/// is false whenever it cannot.
		/// </summary>
		private bool CanMatchLookAheadId(IParserState e) {
			if (this.TypeNameSymbol.CanMatch(e))
				return (e.TokenReader.GetLookAheadToken(2).Id == 11012);
			return false;
		}
		
		/// <summary>
		/// Addition and Subtraction form one group, so a parent and child mixing the two still
		/// count as sharing an operator.
		/// </summary>
		private static bool IsAdditiveOperator(BinaryOperatorExpression expression, BinaryOperatorExpression childExpression) {
			return IsOperatorInSet(expression, childExpression, new OperatorKind[] { OperatorKind.Addition, OperatorKind.Subtraction });
		}

		/// <summary>
		/// IntegerDivision and Modulus are left out here and have their own helpers, so they never
		/// pair with Multiplication or Division.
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
		/// Wildcard pattern match and reference equality sit in the same group as the value
		/// comparisons.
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

		private static bool IsShiftOperator(BinaryOperatorExpression expression, BinaryOperatorExpression childExpression) {
			return IsOperatorInSet(expression, childExpression, new OperatorKind[] { OperatorKind.LeftShift, OperatorKind.RightShift });
		}

	}
	
}
