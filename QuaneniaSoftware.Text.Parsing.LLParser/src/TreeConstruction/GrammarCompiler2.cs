/*
 * Turns a grammar into a CompilationContext that holds generated parser code. Compile validates
 * the grammar, collects its nodes, refuses nodes that are already compiled, computes match
 * conditions and undoes them on failure. It then stamps the grammar on each node, generates code
 * with automatic tree construction and no debugging, and drops the node list. CompileWithDebugging
 * generates debug-enabled code straight from the collected nodes.
 */
using System;
using System.Collections.Generic;
using QuaneniaSoftware.Products.Text.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using Configuration;
using Localization;

namespace TreeConstruction
{
	internal static partial class GrammarCompiler2 {
		
		#region ClearMatchConditions

		/// <summary>
		/// Undoes a partial ComputeMatchConditions. EBNF terms reset MatchConditionCore and symbols
		/// reset MatchCondition. Node kinds outside these cases keep their state.
		/// </summary>
		private static void ClearMatchConditions(CompilationContext data) {
			foreach (IGrammarNode node in data.AllNodes) {
				switch (node.Type) {
					case SymbolKind.Alternation:
					case SymbolKind.Concatenation:
					case SymbolKind.EbnfNonTerminal:
					case SymbolKind.Production:
					case SymbolKind.Quantifier:
					case SymbolKind.EbnfTerminal:
						((EbnfTerm)node).MatchConditionCore = null;
						break;

					case SymbolKind.NonTerminal:
					case SymbolKind.Terminal:
						((Symbol)node).MatchCondition = null;
						break;
				}
			}
		}
		#endregion

		#region AssignGrammar

		private static void AssignGrammar(CompilationContext data) {
			foreach (IGrammarNode node in data.AllNodes) {
				if (node != null) {
					// Runs only after match conditions succeed, so a grammar that fails there is
					// never assigned to its nodes.
					node.Grammar = data.Grammar;
				}
			}
		}
		#endregion

		#region CheckNotCompiled

		private static void CheckNotCompiled(CompilationContext data) {
			foreach (IGrammarNode node in data.AllNodes) {
				if (node != null) {
					// Stops at the first compiled node, which is named in the error message. Null
					// entries are skipped.
					if (node.IsCompiled) {
						throw new InvalidGrammarException(SR.GetString(SRName.Grammar_AlreadyCompiled, node));
					}
				}
			}
		}
		#endregion

		
		#region Compile

		//   Summary:
		//     Compiles the specified grammar.
		//
		//   Parameters:
		//     grammar:
		//       The grammar to compile.
		//
		//   Returns:
		//     A compiled container for the grammar.
		//
		//   Exceptions:
		//   System.ArgumentNullException:
		//     grammar is a null reference (Nothing in Visual Basic).
		//
		//   QuaneniaSoftware.Text.Parsing.LLParser.InvalidGrammarException:
		//     The grammar is invalid.
		//
		//     OR
		//
		//     The grammar is already compiled.
		public static CompilationContext Compile(Grammar grammar) {
			if (grammar == null) {
				throw new ArgumentNullException(ResourceStore.LoadString(2112));
			}
			// Validation runs before any node is collected or changed.
			grammar.Validate();
			CompilationContext data = grammar.BuildCompiledData();
			// This check runs before match conditions are computed, so a compiled node is rejected
			// before its state is touched.
			CheckNotCompiled(data);
			try {
				ComputeMatchConditions(data);
			} catch (InvalidGrammarException) {
				ClearMatchConditions(data);
				// After the rollback the original exception is rethrown. Exceptions of other types
				// skip the rollback.
				throw;
			}
			AssignGrammar(data);

			ParserSettings settings = new ParserSettings();
			settings.IsDebuggingEnabled = false;
			settings.IsErrorReportingEnabled = true;
			settings.TreeConstructionMode = ConstructionMode.Automatic;

			GrammarCompiler generator = new GrammarCompiler();

			data.Code= generator.Compile(settings, data.AllNodes, grammar.RootTerm);
			// Only AllNodes is emptied. NonTerminals, Terminals and their cached dictionaries stay
			// usable on the returned context.
			data.AllNodes.Clear();

			return data;
		}
		#endregion

		#region CompileWithDebugging

		//   Summary:
		//     Compiles the specified grammar with debugging enabled.
		//
		//   Parameters:
		//     grammar:
		//       The grammar to compile.
		//
		//   Returns:
		//     A compiled container for the grammar.
		public static CompilationContext CompileWithDebugging(Grammar grammar) {
			// There is no null check, validation, compiled-node check, match-condition computation
			// or grammar assignment before generation here, so the nodes reach the generator in
			// the state they are already in.
			CompilationContext data = grammar.BuildCompiledData();

			ParserSettings settings = new ParserSettings();
			settings.IsDebuggingEnabled = true;
			settings.IsErrorReportingEnabled = true;
			settings.TreeConstructionMode = ConstructionMode.Automatic;

			GrammarCompiler generator = new GrammarCompiler();

			// The root term is read from the context's Grammar, which BuildCompiledData is
			// expected to have set from this same grammar.
			data.Code = generator.Compile(settings, data.AllNodes, data.Grammar.RootTerm);
			data.AllNodes.Clear();

			return data;
		}
		#endregion
	}
}
