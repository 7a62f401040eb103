/*
 * Computes, for a grammar node, the MatchCondition that describes which tokens or callbacks can
 * start it. It recurses through alternations, concatenations, quantifiers and references down to
 * terminals. Results are cached on each node's MatchConditionCore or MatchCondition. isTrailing
 * forces alternation, concatenation, production and quantifier nodes to rebuild their conditions,
 * and makes concatenations visit every term. nonTerminalStack holds the non-terminals currently
 * being computed, so a rule reached again before its condition is set is reported as recursion.
 * Alternations also reject productions whose conditions share a token id.
 */
#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using QuaneniaSoftware.Products.Text.LLParser;
using Localization;

namespace TreeConstruction
{
  internal static partial class GrammarCompiler2
  {
    /// <summary>
    /// Each case returns the condition stored on the node, so a repeated call without isTrailing is
    /// a single lookup. Terminal, NonTerminal, EbnfTerminal and EbnfNonTerminal results are never
    /// rebuilt, even when isTrailing is true.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    private static MatchCondition BuildMatchCondition(CompilationContext data, Stack<NonTerminal> nonTerminalStack, IGrammarNode node, bool isTrailing)
    {
      switch (node.Type)
      {
        // Process alternation
        case SymbolKind.Alternation:
          var alternation = (EbnfAlternation)node;
          // The rebuild starts from an empty MatchCondition, so with isTrailing any earlier result
          // is discarded rather than extended.
          if ((alternation.MatchConditionCore == null) || isTrailing)
          {
            alternation.MatchConditionCore = new MatchCondition();
            if (alternation.Productions != null)
            {
              foreach (EbnfProduction production in alternation.Productions)
              {
                var terminalMatchFinder = new TerminalMatchFinder();
                MatchCondition matchCondition = BuildMatchCondition(data, nonTerminalStack, production, isTrailing);
                // Each production is compared against the union of the productions before it, and
                // is merged only if they share no token. For example, if the first production can
                // start with token 5 and the second can too, the second production is reported as
                // ambiguous.
                terminalMatchFinder.terminalId = alternation.MatchConditionCore.FindSharedTokenId(matchCondition);
                if (terminalMatchFinder.terminalId != null)
                {
                  // This looks up the terminal with the shared id so the message can name it; if
                  // none is found, the message uses a localized text followed by the raw id. Peek
                  // requires at least one non-terminal on the stack.
                  var ambiguousTerminal = data.Terminals.Where(terminalMatchFinder.Matches).FirstOrDefault();
                  throw new InvalidGrammarException(SR.GetString(SRName.Grammar_X_Ambiguous_Y_Alternation, nonTerminalStack.Peek().Key, (ambiguousTerminal != null) ? ambiguousTerminal.Key : ResourceStore.LoadString(2740) + terminalMatchFinder.terminalId.Value, production.ToEbnfString()));
                }
                else
                {
                  alternation.MatchConditionCore.Merge(matchCondition);
                }
              }
            }
          }
          return alternation.MatchConditionCore;

        // Process concatenation
        case SymbolKind.Concatenation:
          var concatenation = (EbnfConcatenation)node;
          if ((concatenation.MatchConditionCore == null) || isTrailing)
          {
            concatenation.MatchConditionCore = new MatchCondition();
            if (concatenation.Terms != null)
            {
              // The flag stays true while every term so far is a quantifier with Minimum 0, which
              // may match nothing, so the next term can also start the concatenation.
              bool allMatchesAddedToLeadingIndex = true;
              foreach (EbnfTerm term in concatenation.Terms)
              {
                MatchCondition matchCondition = BuildMatchCondition(data, nonTerminalStack, term, isTrailing);
                if (allMatchesAddedToLeadingIndex)
                {
                  concatenation.MatchConditionCore.Merge(matchCondition);

                  // Determine if we should continue adding to the current MatchSet's leading index
                  var quantifier = term as EbnfQuantifier;
                  // For example, with terms A{0,}, B, C, A is merged and keeps the flag set, then
                  // B is merged and clears it. The result is the union of A and B, and C is not
                  // merged.
                  if ((quantifier == null) || (quantifier.Minimum > 0))
                    allMatchesAddedToLeadingIndex = false;
                }
                // Without isTrailing, the loop stops after the first required term. With
                // isTrailing, later terms are still built and cached on their own nodes but are
                // not merged.
                if (!isTrailing && !allMatchesAddedToLeadingIndex)
                  break;
              }
            }
          }
          return concatenation.MatchConditionCore;

        // Process EBNF non-terminal
        case SymbolKind.EbnfNonTerminal:
          var ebnfNonTerminal = (EbnfNonTerminal)node;
          // This node is not rebuilt for isTrailing; the referenced non-terminal's own cache
          // decides whether its condition is recomputed.
          if (ebnfNonTerminal.MatchConditionCore == null)
            ebnfNonTerminal.MatchConditionCore = BuildMatchCondition(data, nonTerminalStack, ebnfNonTerminal.NonTerminal, isTrailing);
          return ebnfNonTerminal.MatchConditionCore;

        // Process EBNF production
        case SymbolKind.EbnfProduction:
          var ebnfProduction = (EbnfProduction)node;
          if ((ebnfProduction.MatchConditionCore == null) || (isTrailing))
            ebnfProduction.MatchConditionCore = BuildMatchCondition(data, nonTerminalStack, ebnfProduction.PatternExpression, isTrailing);
          return ebnfProduction.MatchConditionCore;

        // Process EBNF quantifier
        case SymbolKind.EbnfQuantifier:
          var ebnfQuantifier = (EbnfQuantifier)node;
          if ((ebnfQuantifier.MatchConditionCore == null) || (isTrailing))
            ebnfQuantifier.MatchConditionCore = BuildMatchCondition(data, nonTerminalStack, ebnfQuantifier.Child, isTrailing);
          return ebnfQuantifier.MatchConditionCore;

        // Process EBNF terminal
        case SymbolKind.EbnfTerminal:
          var ebnfTerminal = (EbnfTerminal)node;
          if (ebnfTerminal.MatchConditionCore == null)
            ebnfTerminal.MatchConditionCore = BuildMatchCondition(data, nonTerminalStack, ebnfTerminal.Terminal, isTrailing);
          return ebnfTerminal.MatchConditionCore;

        // Run on-demand calculation on non-terminal
        case SymbolKind.NonTerminal:
          var nonTerminal = (NonTerminal)node;
          // MatchCondition stays null until the computation below finishes, so a rule reached
          // again through its own pattern is still on the stack and is detected there.
          if (nonTerminal.MatchCondition == null)
          {
            // If recursion was detected, throw an exception
            if (nonTerminalStack.Contains(nonTerminal))
            {
              System.Text.StringBuilder stackTrace = new System.Text.StringBuilder();
              // ToArray lists a Stack top-first, so Reverse puts the outermost rule first. The
              // repeated rule is appended last, which shows where the cycle closes.
              foreach (NonTerminal item in nonTerminalStack.ToArray().Cast<NonTerminal>().Reverse())
                stackTrace.AppendFormat(CultureInfo.InvariantCulture, ResourceStore.LoadString(2757), Environment.NewLine, item.Key);
              stackTrace.AppendFormat(CultureInfo.InvariantCulture, ResourceStore.LoadString(2757), Environment.NewLine, nonTerminal.Key);
              throw new InvalidGrammarException(SR.GetString(SRName.Grammar_X_Recursion_Y, nonTerminal.Key, stackTrace.ToString()));
            }

            // See if a callback provided a match condition
            bool useCallback = (nonTerminal.CanMatchCallback != null);
            // A callback replaces analysis of the production, so the production's pattern is
            // neither walked nor checked for recursion here.
            if (useCallback)
            {
              nonTerminal.MatchCondition = new MatchCondition();
              nonTerminal.MatchCondition.AddCallback(nonTerminal.CanMatchCallback);
            }

            // Calculate match condition for production
            else
            {
              // Push and Pop bracket the recursive call, and an exception thrown inside it leaves
              // this entry on the stack.
              nonTerminalStack.Push(nonTerminal);
              nonTerminal.MatchCondition = BuildMatchCondition(data, nonTerminalStack, nonTerminal.Production.PatternExpression, isTrailing);
              nonTerminalStack.Pop();
            }
          }
          return nonTerminal.MatchCondition;

        // Process terminal
        case SymbolKind.Terminal:
          var terminal = (Terminal)node;
          if (terminal.MatchCondition == null)
          {
            // See if a callback provided a match condition
            bool useCallback = (terminal.CanMatchCallback != null);
            if (useCallback)
            {
              terminal.MatchCondition = new MatchCondition();
              terminal.MatchCondition.AddCallback(terminal.CanMatchCallback);
            }
            else
            {
              // Without a callback, the condition is built from the terminal itself.
              terminal.MatchCondition = new MatchCondition(terminal);
            }
          }
          return terminal.MatchCondition;
        default:
          // Unrecognized kinds are rejected here, unlike in the validation walker, which lets them
          // pass.
          throw new InvalidGrammarException(SR.GetString(SRName.GrammarNode_X_UnrecognizedType, node));
      }
    }
  }
}
