/*
 * Base for grammars of this language, with static helpers that its parse actions can share. One
 * helper tests whether two binary expressions both use operators from a given set. Another looks
 * up nonterminals by key in the active parser's grammar. The third reports a parse error over an
 * AST node's text span when the node carries offsets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

namespace QuaneniaSoftware.Text.Languages.DotNet.Implementation
{
    public abstract class DotNetGrammarBase : Grammar
    {
        protected DotNetGrammarBase(string key) : base(key) {
        }

        /// <summary>
        /// Returns false when any argument is null or when either operator lies outside kinds. With
        /// an empty kinds array the result is always false.
        /// </summary>
        internal static bool IsOperatorInSet(BinaryOperatorExpression first, BinaryOperatorExpression second, params OperatorKind[] kinds) {
            if (first == null || second == null || kinds == null) {
                return false;
            }
            if (!kinds.Contains(first.Operator)) {
                return false;
            }
            return kinds.Contains(second.Operator);
        }

        /// <summary>
        /// Keys with no matching nonterminal are skipped without notice, so the result may be
        /// shorter than keys. Its order follows keys, and a repeated key gives a repeated entry.
        /// </summary>
        internal static NonTerminal[] GetNonTerminals(IParserState state, params string[] keys) {
            if (keys == null) {
                throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(5074));
            }
            List<NonTerminal> result = new List<NonTerminal>();
            foreach (string key in keys) {
                NonTerminal nonTerminal;
                if (state.Parser.Grammar.NonTerminals.TryGetValue(key, out nonTerminal)) {
                    result.Add(nonTerminal);
                }
            }
            return result.ToArray();
        }

        internal static void ReportParseError(IParserState state, ParseErrorLevel level, string description, IAstNode node) {
            if (state == null) {
                throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(5083));
            }
            if (node == null) {
                throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(5092));
            }
            // The token reader turns offsets into text positions. A node with no end offset gets a
            // zero-width range at its start.
            if (node.StartOffset.HasValue) {
                ITokenReader reader = state.TokenReader;
                TextPosition start = reader.OffsetToPosition(node.StartOffset.Value);
                TextPosition end = reader.OffsetToPosition((node.EndOffset ?? node.StartOffset).Value);
                state.ReportError(new ParseError(level, description, new TextPositionRange(start, end)));
                return;
            }
            // Without a start offset, the error is reported with no location.
            state.ReportError(level, description);
        }
    }
}
