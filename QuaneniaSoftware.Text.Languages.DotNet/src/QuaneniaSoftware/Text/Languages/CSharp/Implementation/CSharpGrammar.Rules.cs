// The constructor that defines the C# grammar's rules is not part of the project; its
// rule labels live in the hidden string table. It is declared so that callers compile.
using System;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation {
	public partial class CSharpGrammar {
		private NonTerminal ExpressionRule;
		private static Func<IAstNodeMatch, bool> modifiersMatchPredicate, lastMatchPredicate, lastConstraintMatchPredicate;
		private static Func<IAstNodeMatch, bool> matchPredicateLs, matchPredicateLt, matchPredicateLu, matchPredicateLv, matchPredicateLw;
		private static Func<IAstNode, bool> childNodePredicate;

		public CSharpGrammar(ICSharpGrammarOptions options) : base("CSharp") {
			throw new NotSupportedException("The C# grammar's rule definitions are not part of the project.");
		}

		private partial class ArrayRankTransferNode {
			private static Func<IAstNodeMatch, bool> fallbackNameMatcher, fallbackLabelMatcher;
		}
	}
}
