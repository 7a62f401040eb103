/*
 * Static predicates that a C# grammar can consult while parsing. Label tests compare a match's
 * Label, or a node's Value, with strings taken from the resource table by index. Token-pair tests
 * check the next two tokens through the parser state's token reader. Operator tests pass two
 * binary expressions and a fixed set of operator kinds to DotNetGrammarBase.IsOperatorInSet. None
 * of them keeps state, so they can be called in any order and any number of times.
 */
namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation {
	using System;
	using QuaneniaSoftware.Text.Languages.DotNet.Ast;
	using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
	using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
	using QuaneniaSoftware.Text.Parsing;
	using QuaneniaSoftware.Text.Parsing.LLParser;

	public partial class CSharpGrammar : DotNetGrammarBase {
		#region cs0
		/// <summary>
		/// Compares the match's label with resource string 13256. IsLabelMatchTenth reads the same
		/// index, so both return the same result for any match.
		/// </summary>
		private static Boolean IsLabelMatchFirst(IAstNodeMatch e) {
			return e.Label == Resources2.ResourceStrings.GetStringAt(13256);
		}
#endregion // cs0
		#region cs1
		private static Boolean IsLabelMatchSecond(IAstNodeMatch e) {
			return e.Label == Resources2.ResourceStrings.GetStringAt(5690);
		}
#endregion // cs1
		#region cs2
		private static Boolean IsLabelMatchThird(IAstNodeMatch e) {
			return e.Label == Resources2.ResourceStrings.GetStringAt(13742);
		}
#endregion // cs2
		#region cs3
		/// <summary>
		/// Index 5985 is also read by IsLabelMatchEleventh, so the two agree on every input.
		/// </summary>
		private static Boolean IsLabelMatchFourth(IAstNodeMatch e) {
			return e.Label == Resources2.ResourceStrings.GetStringAt(5985);
		}
#endregion // cs3
		#region cs4
		/// <summary>
		/// Index 13583 is also read by IsLabelMatchEighth and IsLabelMatchTwelfth, so all three
		/// agree on every input. Changing the index in only one of them makes it differ from the
		/// others.
		/// </summary>
		private static Boolean IsLabelMatchFifth(IAstNodeMatch e) {
			return e.Label == Resources2.ResourceStrings.GetStringAt(13583);
		}
#endregion // cs4
		#region cs5
		/// <summary>
		/// Index 13336 is shared with IsLabelMatchNinth.
		/// </summary>
		private static Boolean IsLabelMatchSixth(IAstNodeMatch e) {
			return e.Label == Resources2.ResourceStrings.GetStringAt(13336);
		}
#endregion // cs5
		#region cs6
		private static Boolean IsLabelMatchSeventh(IAstNodeMatch e) {
			return e.Label == Resources2.ResourceStrings.GetStringAt(5721);
		}
#endregion // cs6
		#region cs7
		private static Boolean IsLabelMatchEighth(IAstNodeMatch e) {
			return e.Label == Resources2.ResourceStrings.GetStringAt(13583);
		}
#endregion // cs7
		#region cs8
		private static Boolean IsLabelMatchNinth(IAstNodeMatch e) {
			return e.Label == Resources2.ResourceStrings.GetStringAt(13336);
		}
#endregion // cs8
		#region cs9
		private static Boolean IsLabelMatchTenth(IAstNodeMatch e) {
			return e.Label == Resources2.ResourceStrings.GetStringAt(13256);
		}
#endregion // cs9
		#region cs10
		private static Boolean IsLabelMatchEleventh(IAstNodeMatch e) {
			return e.Label == Resources2.ResourceStrings.GetStringAt(5985);
		}
#endregion // cs10
		#region cs11
		private static Boolean IsLabelMatchTwelfth(IAstNodeMatch e) {
			return e.Label == Resources2.ResourceStrings.GetStringAt(13583);
		}
#endregion // cs11
		#region cs14
		/// <summary>
		/// Tests the node's Value instead of a match label, so it accepts any IAstNode rather than
		/// only an IAstNodeMatch.
		/// </summary>
		private static Boolean IsValueMatch(IAstNode e) {
			return e.Value == Resources2.ResourceStrings.GetStringAt(5854);
		}
#endregion // cs14
		#region cs18
		private static Boolean IsLabelMatchThirteenth(IAstNodeMatch e) {
			return e.Label == Resources2.ResourceStrings.GetStringAt(14428);
		}
#endregion // cs18
		#region cs19
		/// <summary>
		/// Two-token lookahead, true when the next token is the checked keyword and the one after
		/// it is an open brace. In C# that marks a checked block statement rather than a
		/// checked(...) expression.
		/// </summary>
		private static Boolean IsNextTokenPairFirst(IParserState e) {
			return e.TokenReader.AreNext(new Int32[]{ CSharpTokenId.KeywordChecked, CSharpTokenId.OpenCurlyBrace });
		}
#endregion // cs19
		#region cs20
		/// <summary>
		/// The pair default followed by ( is the start of a default(T) expression, unlike default
		/// followed by a colon in a switch label.
		/// </summary>
		private static Boolean IsNextTokenPairSecond(IParserState e) {
			return e.TokenReader.AreNext(new Int32[]{ CSharpTokenId.KeywordDefault, CSharpTokenId.OpenParenthesis });
		}
#endregion // cs20
		#region cs21
		/// <summary>
		/// A greater-than followed by another greater-than is the form &gt;&gt; takes when each
		/// angle bracket is its own token, as happens when nested generic argument lists close.
		/// </summary>
		private static Boolean IsNextTokenPairThird(IParserState e) {
			return e.TokenReader.AreNext(new Int32[]{ CSharpTokenId.OperatorGreaterThan, CSharpTokenId.OperatorGreaterThan });
		}
#endregion // cs21
		#region cs22
		/// <summary>
		/// A greater-than followed by &gt;= is the split form of the &gt;&gt;= compound assignment.
		/// </summary>
		private static Boolean IsNextTokenPairFourth(IParserState e) {
			return e.TokenReader.AreNext(new Int32[]{ CSharpTokenId.OperatorGreaterThan, CSharpTokenId.OperatorGreaterThanOrEqual });
		}
#endregion // cs22
		#region cs23
		/// <summary>
		/// Same shape as the checked test, for an unchecked block.
		/// </summary>
		private static Boolean IsNextTokenPairFifth(IParserState e) {
			return e.TokenReader.AreNext(new Int32[]{ CSharpTokenId.KeywordUnchecked, CSharpTokenId.OpenCurlyBrace });
		}
#endregion // cs23
		#region cs24
		/// <summary>
		/// The pair void followed by * spells the void pointer type.
		/// </summary>
		private static Boolean IsNextTokenPairSixth(IParserState e) {
			return e.TokenReader.AreNext(new Int32[]{ CSharpTokenId.KeywordVoid, CSharpTokenId.OperatorMultiplication });
		}
#endregion // cs24
#region cs1
		/// <summary>
		/// The operator tests group kinds by C# precedence level, from multiplicative down to
		/// exclusive or. Each call builds a new OperatorKind array before passing both expressions
		/// to IsOperatorInSet.
		/// </summary>
		private static Boolean HasMultiplicativeOperator(BinaryOperatorExpression e, BinaryOperatorExpression t) {
			return DotNetGrammarBase.IsOperatorInSet(e, t, new OperatorKind[]{ OperatorKind.Multiplication, OperatorKind.Division, OperatorKind.Modulus });
		}
#endregion // cs1
#region cs2
		private static Boolean HasAdditiveOperator(BinaryOperatorExpression e, BinaryOperatorExpression t) {
			return DotNetGrammarBase.IsOperatorInSet(e, t, new OperatorKind[]{ OperatorKind.Addition, OperatorKind.Subtraction });
		}
#endregion // cs2
#region cs3
		private static Boolean HasShiftOperator(BinaryOperatorExpression e, BinaryOperatorExpression t) {
			return DotNetGrammarBase.IsOperatorInSet(e, t, new OperatorKind[]{ OperatorKind.LeftShift, OperatorKind.RightShift });
		}
#endregion // cs3
#region cs4
		/// <summary>
		/// Covers four kinds: less than, greater than, and their or-equal forms.
		/// </summary>
		private static Boolean HasRelationalOperator(BinaryOperatorExpression e, BinaryOperatorExpression t) {
			return DotNetGrammarBase.IsOperatorInSet(e, t, new OperatorKind[]{ OperatorKind.LessThan, OperatorKind.GreaterThan, OperatorKind.LessThanOrEqual, OperatorKind.GreaterThanOrEqual });
		}
#endregion // cs4
#region cs5
		private static Boolean HasEqualityOperator(BinaryOperatorExpression e, BinaryOperatorExpression t) {
			return DotNetGrammarBase.IsOperatorInSet(e, t, new OperatorKind[]{ OperatorKind.ValueEquality, OperatorKind.ValueInequality });
		}
#endregion // cs5
#region cs6
		/// <summary>
		/// The bitwise-and and exclusive-or sets each hold a single kind.
		/// </summary>
		private static Boolean HasBitwiseAndOperator(BinaryOperatorExpression e, BinaryOperatorExpression t) {
			return DotNetGrammarBase.IsOperatorInSet(e, t, new OperatorKind[]{ OperatorKind.BitwiseAnd });
		}
#endregion // cs6
#region cs7
		private static Boolean HasBitwiseXorOperator(BinaryOperatorExpression e, BinaryOperatorExpression t) {
			return DotNetGrammarBase.IsOperatorInSet(e, t, new OperatorKind[]{ OperatorKind.ExclusiveOr });
		}
#endregion // cs7
	}

}
