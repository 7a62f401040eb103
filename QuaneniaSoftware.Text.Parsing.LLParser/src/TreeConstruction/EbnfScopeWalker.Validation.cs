/*
 * Validates grammar nodes as the walker enters them, so each node's required fields are checked
 * before its children are visited, and records scope state along the way. Non-terminals that pass
 * are pushed onto nonTerminalStack, and scoped EBNF terms get a new ScopeFrame on scopeStack; both
 * stacks are shared with the rest of the partial EbnfScopeWalker class. Any failed check throws
 * InvalidGrammarException. The message is built from localized strings and, for most cases, from
 * CurrentNonTerminalKey.
 */
#define CODE_ANALYSIS

using System;
using System.Text;
using Localization;

namespace TreeConstruction
{
  internal partial class EbnfScopeWalker : GrammarNodeMapper
  {
    /// <summary>
    /// Runs when the walker enters a node, so every parent is checked before its children. Each
    /// case rejects a malformed node by throwing InvalidGrammarException, and the
    /// first failure stops the walk.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    protected override void OnNodeEntered(QuaneniaSoftware.Text.Parsing.LLParser.IGrammarNode e)
    {
      // Node kinds without a case here pass through unchecked, because the switch has no default
      // branch.
      switch (e.Type)
      {
        // Process non-terminal
        case SymbolKind.NonTerminal:
          // Each cast relies on Type matching the node's concrete class; a mismatch throws
          // InvalidCastException rather than InvalidGrammarException.
          var nonTerminal = (QuaneniaSoftware.Text.Parsing.LLParser.Implementation.NonTerminal)e;

          // Key is checked first because the message for a missing Production includes the key in
          // its text.
          if (nonTerminal.Key == null)
            throw new QuaneniaSoftware.Text.Parsing.LLParser.InvalidGrammarException(QuaneniaSoftware.Products.Text.LLParser.SR.GetString(QuaneniaSoftware.Products.Text.LLParser.SRName.GrammarNode_X_Contains_Null_Y, nonTerminal.GetType().Name, ResourceStore.LoadString(2735)));
          if (nonTerminal.Production == null)
            throw new QuaneniaSoftware.Text.Parsing.LLParser.InvalidGrammarException(QuaneniaSoftware.Products.Text.LLParser.SR.GetString(QuaneniaSoftware.Products.Text.LLParser.SRName.GrammarNode_X_Y_Contains_Null_Y, nonTerminal.GetType().Name, nonTerminal.Key, ResourceStore.LoadString(2647)));

          // The non-terminal is pushed only after both checks pass, so a rejected non-terminal
          // never reaches the stack.
          this.nonTerminalStack.Push(nonTerminal);
          break;

        // Process alternation
        case SymbolKind.Alternation:
          var alternation = (QuaneniaSoftware.Text.Parsing.LLParser.Implementation.EbnfAlternation)e;
          // An alternation needs at least one production, and a null list gives the same error as
          // an empty one. Each entry is then checked for null separately.
          if ((alternation.Productions == null) || (alternation.Productions.Count == 0))
            throw new QuaneniaSoftware.Text.Parsing.LLParser.InvalidGrammarException(QuaneniaSoftware.Products.Text.LLParser.SR.GetString(QuaneniaSoftware.Products.Text.LLParser.SRName.Grammar_Node_Invalid_FormedAlternation, this.CurrentNonTerminalKey));
          foreach (QuaneniaSoftware.Text.Parsing.LLParser.Implementation.EbnfProduction production in alternation.Productions)
            if (production == null)
              throw new QuaneniaSoftware.Text.Parsing.LLParser.InvalidGrammarException(QuaneniaSoftware.Products.Text.LLParser.SR.GetString(QuaneniaSoftware.Products.Text.LLParser.SRName.Grammar_Node_Invalid_NullAlternation, this.CurrentNonTerminalKey));
          break;

        // Process concatenation
        case SymbolKind.Concatenation:
          var concatenation = (QuaneniaSoftware.Text.Parsing.LLParser.Implementation.EbnfConcatenation)e;
          // Concatenations follow the same rule as alternations: the list must hold at least one
          // term, and no term may be null.
          if ((concatenation.Terms == null) || (concatenation.Terms.Count == 0))
            throw new QuaneniaSoftware.Text.Parsing.LLParser.InvalidGrammarException(QuaneniaSoftware.Products.Text.LLParser.SR.GetString(QuaneniaSoftware.Products.Text.LLParser.SRName.Grammar_Node_Invalid_FormedConcatenation, this.CurrentNonTerminalKey));
          foreach (QuaneniaSoftware.Text.Parsing.LLParser.Implementation.EbnfTerm term in concatenation.Terms)
            if (term == null)
              throw new QuaneniaSoftware.Text.Parsing.LLParser.InvalidGrammarException(QuaneniaSoftware.Products.Text.LLParser.SR.GetString(QuaneniaSoftware.Products.Text.LLParser.SRName.Grammar_Node_Invalid_NullConcatenation, this.CurrentNonTerminalKey));
          break;

        // Process EBNF non-terminal
        case SymbolKind.EbnfNonTerminal:
          var ebnfNonTerminal = (QuaneniaSoftware.Text.Parsing.LLParser.Implementation.EbnfNonTerminal)e;
          if (ebnfNonTerminal.NonTerminal == null)
            throw new QuaneniaSoftware.Text.Parsing.LLParser.InvalidGrammarException(QuaneniaSoftware.Products.Text.LLParser.SR.GetString(QuaneniaSoftware.Products.Text.LLParser.SRName.Grammar_Node_Invalid_EbnfNonTerminal, this.CurrentNonTerminalKey));
          break;

        // Process EBNF production
        case SymbolKind.EbnfProduction:
          var ebnfProduction = (QuaneniaSoftware.Text.Parsing.LLParser.Implementation.EbnfProduction)e;
          if (ebnfProduction.PatternExpression == null)
            throw new QuaneniaSoftware.Text.Parsing.LLParser.InvalidGrammarException(QuaneniaSoftware.Products.Text.LLParser.SR.GetString(QuaneniaSoftware.Products.Text.LLParser.SRName.GrammarNode_X_Contains_Null_Y, ebnfProduction.GetType().Name, ResourceStore.LoadString(2710)));
          // A null tree constructor is accepted, and so is one whose IsList is false; only a list
          // constructor at the production root is rejected.
          if ((ebnfProduction.TreeConstructor != null) && ebnfProduction.TreeConstructor.IsList)
            throw new QuaneniaSoftware.Text.Parsing.LLParser.InvalidGrammarException(QuaneniaSoftware.Products.Text.LLParser.SR.GetString(QuaneniaSoftware.Products.Text.LLParser.SRName.Grammar_Node_List_CannotHaveRootList, this.CurrentNonTerminalKey));
          break;

        // Process EBNF quantifier
        case SymbolKind.EbnfQuantifier:
          var ebnfQuantifier = (QuaneniaSoftware.Text.Parsing.LLParser.Implementation.EbnfQuantifier)e;
          // A minimum of zero is accepted, so optional quantifiers pass this check.
          if (ebnfQuantifier.Minimum < 0)
            throw new QuaneniaSoftware.Text.Parsing.LLParser.InvalidGrammarException(QuaneniaSoftware.Products.Text.LLParser.SR.GetString(QuaneniaSoftware.Products.Text.LLParser.SRName.Grammar_Node_Invalid_EbnfQuantifierMinimum, this.CurrentNonTerminalKey));
          if ((ebnfQuantifier.Maximum.HasValue) && (ebnfQuantifier.Maximum.Value < 1) && (ebnfQuantifier.Maximum.Value < ebnfQuantifier.Minimum))
            throw new QuaneniaSoftware.Text.Parsing.LLParser.InvalidGrammarException(QuaneniaSoftware.Products.Text.LLParser.SR.GetString(QuaneniaSoftware.Products.Text.LLParser.SRName.Grammar_Node_Invalid_EbnfQuantifierMaximum, this.CurrentNonTerminalKey));
          break;

        // Process terminal
        case SymbolKind.Terminal:
          var terminal = (QuaneniaSoftware.Text.Parsing.LLParser.Implementation.Terminal)e;
          // A terminal needs only one of Id or Key, so it fails only when both are null.
          if ((terminal.Id == null) && (terminal.Key == null))
            throw new QuaneniaSoftware.Text.Parsing.LLParser.InvalidGrammarException(QuaneniaSoftware.Products.Text.LLParser.SR.GetString(QuaneniaSoftware.Products.Text.LLParser.SRName.GrammarNode_X_Contains_Null_Y, terminal.GetType().Name, ResourceStore.LoadString(2735)));
          break;

        // Process EBNF terminal
        case SymbolKind.EbnfTerminal:
          var ebnfTerminal = (QuaneniaSoftware.Text.Parsing.LLParser.Implementation.EbnfTerminal)e;
          if (ebnfTerminal.Terminal == null)
            throw new QuaneniaSoftware.Text.Parsing.LLParser.InvalidGrammarException(QuaneniaSoftware.Products.Text.LLParser.SR.GetString(QuaneniaSoftware.Products.Text.LLParser.SRName.Grammar_Node_Invalid_EbnfTerminal, this.CurrentNonTerminalKey));
          break;
      }

      // Process scoping
      var ebnfTerm = e as QuaneniaSoftware.Text.Parsing.LLParser.Implementation.EbnfTerm;
      // This runs after the switch for any node that is an EbnfTerm, whatever its kind. Scope
      // frames are therefore pushed in entry order, parent before child.
      if ((ebnfTerm != null) && ebnfTerm.IsScope)
        this.scopeStack.Push(new ScopeFrame() { EbnfTerm = ebnfTerm });
    }
  }
}
