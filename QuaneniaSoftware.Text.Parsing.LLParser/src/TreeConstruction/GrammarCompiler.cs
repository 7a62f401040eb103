/*
 * Compiles a grammar of EbnfTerm nodes into one flat list of integer codes and operands, then
 * packs the codes, labels, elements, match conditions and callbacks into a ParserInterpreter.
 * Compile first gives each element an index, then emits the start production followed by every
 * NonTerminal's production through the recursive EmitEbnfTerm. The small scope classes carry the
 * state of the term being emitted into the actions handed to EmitCodeBlock. Forward jumps are
 * written as -1 placeholders, and their slots are recorded and overwritten once the target
 * position is known. Element references behind a -50 code are resolved only at the end, in
 * FixGotoAddresses.
 */
#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using QuaneniaSoftware.Products.Text.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using Configuration;
using Localization;

namespace TreeConstruction
{
	internal partial class GrammarCompiler
	{
		/// <summary>
		/// Marks a NonTerminal production whose code position has not been recorded yet; Compile
		/// replaces it for each NonTerminal before FixGotoAddresses reads the positions.
		/// </summary>
		private const int CODE_UNDEFINED = -1;
		/// <summary>
		/// Position in intCodeGoto where the next code will be written; scopes read it to record
		/// jump slots and loop starts.
		/// </summary>
		private int intCurrentLine;
		private IParserSettings settings;
		/// <summary>
		/// The emitted program, holding codes and operands in one sequence, so a jump slot is
		/// addressed by its position in this list.
		/// </summary>
		private List<int> intCodeGoto = new List<int>();
		/// <summary>
		/// Maps each grammar node to its element index and, for NonTerminals, its code position;
		/// every node that EmitEbnfTerm looks up must have been registered here first, or the
		/// lookup throws.
		/// </summary>
		private Dictionary<IGrammarNode, NodeInfo> dictElementNodeItems = new Dictionary<IGrammarNode, NodeInfo>();
		private List<IGrammarNode> listElements = new List<IGrammarNode>();
		private Dictionary<string, int> dictLabelIndexes = new Dictionary<string, int>();
		/// <summary>
		/// Label strings shared by index with the interpreter.
		/// </summary>
		private List<string> listLabels = new List<string>();
		/// <summary>
		/// Error callbacks have their own index space, separate from listCallbacks.
		/// </summary>
		private List<ParserErrorCallback> listErrorCallbacks = new List<ParserErrorCallback>();
		private List<ParserCallback> listCallbacks = new List<ParserCallback>();

		/// <summary>
		/// Indexes elements in input order; a duplicate element is listed twice but maps to its
		/// last index, e.g. [A, B, A] gives A index 2 and B index 1.
		/// </summary>
		private void CreateElementNodeItems(IEnumerable<IGrammarNode> elements) {
			foreach (var element in elements) {
				var nodeItem = new NodeInfo { Index = listElements.Count, CodePosition = CODE_UNDEFINED };
				dictElementNodeItems[element] = nodeItem;
				listElements.Add(element);
			}
		}

		/// <summary>
		/// Emits a callback code whose operand is the callback's position in the given list, adding
		/// the callback only if an equal delegate is not already there.
		/// </summary>
		private void EmitCodeCallback<T>(int code, List<T> list, T callback) {
			// Example: callbacks F, G, F yield operands 0, 1, 0, and the list ends with two
			// entries.
			var index = list.IndexOf(callback);
			if (index == -1) {
				index = list.Count;
				list.Add(callback);
			}
			EmitCode(code, index);
		}

		private void EmitCodeCallbackError(ParserErrorCallback callback, bool blncomplete) {
			// The flag picks between two codes, but both share the same error-callback index
			// space.
			EmitCodeCallback((blncomplete ? -23 : -22), listErrorCallbacks, callback);
		}

		/// <summary>
		/// The general, secondary and specific callback codes all index into listCallbacks, so one
		/// delegate gets the same operand under each code.
		/// </summary>
		private void EmitCodeCallbackGeneral(ParserCallback callback) {
			EmitCodeCallback(-20, listCallbacks, callback);
		}

		private void EmitCodeCallbackSecondary(ParserCallback callback) {
			EmitCodeCallback(-21, listCallbacks, callback);
		}

		private void EmitCodeCallbackSpecific(ParserCallback callback) {
			EmitCodeCallback(-25, listCallbacks, callback);
		}

		/// <summary>Properly emits the code for a term.</summary>
		/// <param name="term">An <see cref="EbnfTerm" />.</param>
		/// <remarks>Recursive.</remarks>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		[SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
		private void EmitEbnfTerm(EbnfTerm term) {
			// Bundles the term with this compiler so that the nested scope actions can emit code
			// and read the settings.
			var termScope = new TermScope();
			termScope.compiler = this;
			termScope.term = term;

			// In debug mode each term is bracketed by -90 with its element index here and -91 with
			// the same index at the end of the method.
			if (settings.IsDebuggingEnabled) {
				EmitCode(-90, dictElementNodeItems[termScope.term].Index);
				EmitCode(-92);
			}

			// Execute initialize callback
			if (termScope.term.InitializeCallback != null)
				EmitCodeCallbackGeneral(termScope.term.InitializeCallback);

			// Emit the body of the element
			switch (termScope.term.Type) {
				// ********************** BEGIN:  Alternation **********************
				case SymbolKind.Alternation:
					// Each production of the alternation becomes its own block, and every
					// alternative that matches leaves with a jump patched to the common exit
					// below.
					var alternationScope = new AlternationScope();
					alternationScope.scope = termScope;
					alternationScope.alternation = (EbnfAlternation)termScope.term;
					alternationScope.labelIndexes = new List<int>();

					foreach (var production in alternationScope.alternation.Productions) {
						var alternativeScope = new AlternativeScope();
						alternativeScope.alternationScope = alternationScope;
						alternativeScope.scope = termScope;
						alternativeScope.term = production;

						if (settings.IsDebuggingEnabled) {
							EmitCode(-90, dictElementNodeItems[alternativeScope.term].Index);
							EmitCode(-93);
						}

						// The code used depends on whether the match condition has callbacks, and
						// the operand is the alternative's element index.
						EmitCodeBlock(
							(alternativeScope.term.MatchConditionCore.HasCallbacks ? -61 : -60),
							dictElementNodeItems[alternativeScope.term].Index,
							alternativeScope.EmitAlternativeBegin,
							alternativeScope.EmitAlternativeEnd
						);
					}
					// The exit position is taken after -45 is emitted, so every recorded jump slot
					// points past it.
					EmitCode(-45);
					// Each recorded slot still holds the -1 placeholder written by
					// EmitAlternativeBegin.
					foreach (int labelIndex in alternationScope.labelIndexes)
						intCodeGoto[labelIndex] = intCurrentLine;

					// Without tree construction no label code follows the alternation.
					if (settings.TreeConstructionMode != ConstructionMode.None)
						EmitCodeBlock(-41, null, alternationScope.EmitTreeLabel, null);
					break;
				// *********************** END:  Alternation ***********************
				// ********************** BEGIN:  Concatenation **********************
				case SymbolKind.Concatenation:
					// The concatenation collects the jump slots of all its children so that they
					// can share one target after the closing -44.
					var concatenationScope = new ConcatenationScope();
					concatenationScope.scope = termScope;
					var concatenation = (EbnfConcatenation)termScope.term;
					concatenationScope.labelIndexes = new List<int>();

					foreach (EbnfTerm childTerm in concatenation.Terms) {
						EmitEbnfTerm(childTerm);
						// After each child a block is emitted whose action writes -45 and a
						// placeholder jump.
						EmitCodeBlock(-42, null, concatenationScope.EmitConcatenation, null);
					}
					// Recorded slots are patched to the position after -44.
					EmitCode(-44);
					foreach (int labelIndex in concatenationScope.labelIndexes)
						intCodeGoto[labelIndex] = intCurrentLine;
					break;
				// *********************** END:  Concatenation ***********************
				// ********************** BEGIN:  Nonterminal **********************
				case SymbolKind.EbnfNonTerminal:
					var nonTerminalScope = new NonTerminalScope();
					nonTerminalScope.scope = termScope;
					nonTerminalScope.nonTerminal = (EbnfNonTerminal)termScope.term;

					// The operand is the index of the referenced NonTerminal, not of this term;
					// FixGotoAddresses later swaps it for that NonTerminal's code position.
					EmitCode(-50, dictElementNodeItems[nonTerminalScope.nonTerminal.NonTerminal].Index);
					if (settings.TreeConstructionMode != ConstructionMode.None)
						EmitCodeBlock(-41, null, nonTerminalScope.EmitNonTerminal, null);
					break;
				// *********************** END:  Nonterminal ***********************
				// ********************** BEGIN:  Quantifier **********************
				case SymbolKind.Quantifier:
					// Quantifiers marked as a scope are wrapped by -75 before and by -79 or -80
					// after, but only when tree construction is on.
					var quantifierScope = new QuantifierScope();
					quantifierScope.scope = termScope;
					quantifierScope.quantifier = (EbnfQuantifier)termScope.term;

					if (settings.TreeConstructionMode != ConstructionMode.None &&
						quantifierScope.quantifier.IsScope)
						EmitCode(-75);

					// Optimize a ? quantifier
					if (quantifierScope.quantifier.Minimum == 0 && quantifierScope.quantifier.Maximum == 1) {
						// A quantifier with Minimum 0 and Maximum 1 gets a single conditional
						// block with no loop codes.
						if (settings.IsDebuggingEnabled) {
							EmitCode(-90, dictElementNodeItems[quantifierScope.quantifier.Child].Index);
							EmitCode(-93);
						}
						EmitCodeBlock(
							(quantifierScope.quantifier.MatchConditionCore.HasCallbacks ? -61 : -60),
							dictElementNodeItems[quantifierScope.quantifier.Child].Index,
							quantifierScope.EmitSingleQuantifier,
							quantifierScope.EmitQuantifierEnd
						);
					}
					else {
						// General repetition: the opening code, the body block, the back-edge to
						// intLoopStart, then -44 and patching of the two recorded slots.
						var repetitionScope = new RepetitionScope();
						repetitionScope.quantifierScope = quantifierScope;
						repetitionScope.scope = termScope;
						// isUnbounded is set exactly when Maximum has a value, so it selects the
						// codes that take Minimum and Maximum as operands (-30 to -33); otherwise
						// -35 to -38 are used with Minimum alone.
						repetitionScope.isUnbounded = quantifierScope.quantifier.Maximum.HasValue;

						// Open the loop
						if (repetitionScope.isUnbounded)
							EmitCode(-30, quantifierScope.quantifier.Minimum, quantifierScope.quantifier.Maximum.Value);
						else
							EmitCode(-35, quantifierScope.quantifier.Minimum);
						// The loop start is the position right after the opening code, so the
						// back-edge skips the minimum/maximum setup.
						int intLoopStart = intCurrentLine;
						repetitionScope.startIndex = 0;
						repetitionScope.endIndex = 0;

						if (settings.IsDebuggingEnabled) {
							EmitCode(-90, dictElementNodeItems[quantifierScope.quantifier.Child].Index);
							EmitCode(-93);
						}

						// EmitRepetitionBody runs as the block's main action and EmitRepetitionEnd
						// as its second action; they record startIndex and endIndex.
						EmitCodeBlock(
							(quantifierScope.quantifier.MatchConditionCore.HasCallbacks ? -61 : -60),
							dictElementNodeItems[quantifierScope.quantifier.Child].Index,
							repetitionScope.EmitRepetitionBody,
							repetitionScope.EmitRepetitionEnd
						);

						// The back-edge operand is the loop start recorded above.
						if (repetitionScope.isUnbounded)
							EmitCode(-33, intLoopStart);
						else
							EmitCode(-38, intLoopStart);

						EmitCode(-44);
						// startIndex and endIndex hold the positions of the -32/-37 and -31/-36
						// codes, so +1 addresses their -1 operands, which now receive the position
						// after -44.
						intCodeGoto[repetitionScope.startIndex + 1] = intCurrentLine;
						intCodeGoto[repetitionScope.endIndex + 1] = intCurrentLine;
					}

					if (settings.TreeConstructionMode != ConstructionMode.None &&
						quantifierScope.quantifier.IsScope) {
						// An empty or null label gives -80 without an operand; otherwise the
						// label's index is the operand.
						if (!string.IsNullOrEmpty(quantifierScope.quantifier.Label))
							EmitCode(-79, GetLabelIndex(quantifierScope.quantifier.Label));
						else
							EmitCode(-80);
					}
					break;
				// *********************** END:  Quantifier ***********************
				// ********************** BEGIN:  Production **********************
				case SymbolKind.Production:
					// A production without tree construction, or one marked
					// SkipForTreeConstruction, emits only its pattern expression.
					var productionScope = new ProductionScope();
					productionScope.scope = termScope;
					productionScope.production = (EbnfProduction)termScope.term;

					if (settings.TreeConstructionMode == ConstructionMode.None ||
						productionScope.production.SkipForTreeConstruction) {
						EmitEbnfTerm(productionScope.production.PatternExpression);
					}
					else {
						// -75 before the pattern pairs with the -40 block after it, whose actions
						// emit either a tree-building code or -76.
						EmitCode(-75);
						EmitEbnfTerm(productionScope.production.PatternExpression);
						// EmitProductionFallback is the block's second action and emits -76 then
						// -45.
						EmitCodeBlock(-40, null, productionScope.EmitProduction, EmitProductionFallback);
					}
					break;
				// *********************** END:  Production ***********************
				// ******************** BEGIN:  Terminal ********************
				case SymbolKind.EbnfTerminal:
					// The terminal's code and operand come from three cases.
					var terminalScope = new TerminalScope();
					terminalScope.scope = termScope;
					terminalScope.terminal = (EbnfTerminal)termScope.term;

					// No CanMatchCallback and an Id gives -63; no CanMatchCallback and no Id gives
					// -64; a CanMatchCallback gives -65.
					int intCode = (terminalScope.terminal.Terminal.CanMatchCallback == null ? (terminalScope.terminal.Terminal.Id != null ? -63 : -64) : -65);
					// The operand is the Id value for -63, the label index of Key for -64, and
					// this EbnfTerminal's own element index for -65.
					int intOperand = (terminalScope.terminal.Terminal.CanMatchCallback == null ? (terminalScope.terminal.Terminal.Id == null ? GetLabelIndex(terminalScope.terminal.Terminal.Key) : terminalScope.terminal.Terminal.Id.Value) : dictElementNodeItems[terminalScope.terminal].Index);
					EmitCodeBlock(intCode, intOperand, terminalScope.EmitTerminal, null);
					break;
				// ********************* END:  Terminal *********************
				// ********************** BEGIN:  Default **********************
				default:
					throw new InvalidOperationException(String.Format(CultureInfo.CurrentCulture, SR.GetString(SRName.ExGrammarNodeInvalid), termScope.term));
				// *********************** END:  Default ***********************
			}

			// Only the first matching epilog is emitted: a default epilog for terminals with no
			// callbacks, one for NonTerminals that can report errors, or else the generic
			// success/failure block.
			if (termScope.term.SuccessCallback == null &&
				termScope.term.ErrorCallback == null &&
				settings.IsErrorReportingEnabled &&
				termScope.term.Type == SymbolKind.EbnfTerminal) {

				// Default epilog for terminals
				EmitCodeBlock(-43, null, termScope.EmitTerminalEpilog, null);
			}
			else if (termScope.term.SuccessCallback == null &&
				termScope.term.ErrorCallback == null &&
				settings.IsErrorReportingEnabled &&
				termScope.term.Type == SymbolKind.EbnfNonTerminal &&
				termScope.term.CanReportErrors) {

				// Default epilog for certain nonterminals
				EmitCodeBlock(-43, null, termScope.EmitNonTerminalEpilog, null);
			}
			else if (termScope.term.SuccessCallback != null ||
				termScope.term.ErrorCallback != null ||
				(settings.IsErrorReportingEnabled && termScope.term.CanReportErrors)) {

				// Generic term epilog
				EmitCodeBlock(-41, null, termScope.EmitTermSuccess, termScope.EmitTermFailure);
			}

			// Callbacks
			if (termScope.term.CompleteCallback != null)
				EmitCodeCallbackSpecific(termScope.term.CompleteCallback);

			// Closes the -90 bracket opened at the start of the method.
			if (settings.IsDebuggingEnabled)
				EmitCode(-91, dictElementNodeItems[termScope.term].Index);
		}

		/// <summary>Fixes jump addresses in the code.</summary>
		private void FixGotoAddresses() {
			// Runs after every NonTerminal has a CodePosition, because it replaces element indexes
			// with positions.
			for (var i = 0; i < intCodeGoto.Count; i++) {
				// Any -50 code is rewritten to -51, and its following operand is turned from an
				// element index into the referenced element's code position.
				if (intCodeGoto[i] == -50) {
					intCodeGoto[i] = -51;
					// Example: operands -50, 7 with element 7 at code position 120 become -51,
					// 120.
					intCodeGoto[i + 1] = dictElementNodeItems[listElements[intCodeGoto[i + 1]]].CodePosition;
				}
			}
		}

		/// <summary>Compiles a grammar into bytecode.</summary>
		/// <param name="settings">The parser settings.</param>
		/// <param name="elements">A collection of <see cref="IGrammarNode" /> items.</param>
		/// <param name="startSyntacticalProduction">The start syntactical production.</param>
		/// <returns>The structure containing the bytecode for the grammar.</returns>
		public ParserInterpreter Compile(IParserSettings settings, IEnumerable<IGrammarNode> elements, EbnfNonTerminal startSyntacticalProduction) {
			// Validate parameters
			if (settings == null)
				throw new ArgumentNullException(ResourceStore.LoadString(2500));
			if (elements == null)
				throw new ArgumentNullException(ResourceStore.LoadString(2521));
			if (startSyntacticalProduction == null)
				throw new ArgumentNullException(ResourceStore.LoadString(2534));

			// Settings must be stored before emitting, because every scope reads them through the
			// compiler.
			this.settings = settings;
			// Indexes must exist before any emit, since EmitEbnfTerm looks nodes up in
			// dictElementNodeItems.
			CreateElementNodeItems(elements);

			// Build the entry point of the code
			EmitEbnfTerm(startSyntacticalProduction);
			// The start production's code comes first, so its entry is position 0 if intCodeGoto
			// starts empty, and -11 ends it.
			EmitCode(-11);

			// Each NonTerminal's position is recorded just before its production is emitted, then
			// -11 closes that body.
			foreach (var nodeItem in dictElementNodeItems.Values) {
				NonTerminal nt = listElements[nodeItem.Index] as NonTerminal;
				if (nt != null) {
					nodeItem.CodePosition = intCurrentLine;
					EmitEbnfTerm(nt.Production);
					EmitCode(-11);
				}
			}

			// Resolving -50 references must wait until all bodies above are emitted.
			FixGotoAddresses();

			// Builds one entry per element in index order, with null for elements that are not
			// EbnfTerm, so an element's index also selects its match condition.
			var matchConditionInfos = new List<MatchCondition>();
			foreach (var element in listElements) {
				var term = element as EbnfTerm;
				if (term != null)
					matchConditionInfos.Add(term.MatchConditionCore);
				else
					matchConditionInfos.Add(null);
			}

			var result = new ParserInterpreter(intCodeGoto.ToArray(), listLabels.ToArray(), listElements.ToArray(), matchConditionInfos.ToArray(), listCallbacks.ToArray(), listErrorCallbacks.ToArray());
			result.IsDebuggingEnabled = this.settings.IsDebuggingEnabled;
			// Reset is called only after the arrays have been handed to the result.
			Reset();
			return result;
		}

		/// <summary>
		/// The second action of a production's -40 block, used by EmitEbnfTerm.
		/// </summary>
		private void EmitProductionFallback() {
			EmitCode(-76);
			EmitCode(-45);
		}

		/// <summary>
		/// Index is the element's position in listElements; CodePosition holds CODE_UNDEFINED until
		/// Compile records where a NonTerminal's body starts.
		/// </summary>
		private class NodeInfo {
			public int CodePosition { get; set; }
			public int Index { get; set; }
		}

		private sealed partial class TermScope {
			public GrammarCompiler compiler;
			public EbnfTerm term;
		}

		private sealed class AlternationScope {
			public TermScope scope;
			public EbnfAlternation alternation;
			public List<int> labelIndexes;

			/// <summary>
			/// Emits -74 with the alternation's label index, used only when tree construction is
			/// on.
			/// </summary>
			public void EmitTreeLabel() {
				scope.compiler.EmitCode(-74, scope.compiler.GetLabelIndex(alternation.Label));
			}
		}

		private sealed class AlternativeScope {
			public AlternationScope alternationScope;
			public TermScope scope;
			public EbnfTerm term;

			/// <summary>
			/// Emits the alternative, then a -10 jump with a -1 placeholder whose slot (the current
			/// position + 1) is recorded for patching to the alternation's exit.
			/// </summary>
			public void EmitAlternativeBegin() {
				if (scope.compiler.settings.IsDebuggingEnabled)
					scope.compiler.EmitCode(-91, scope.compiler.dictElementNodeItems[term].Index);

				scope.compiler.EmitEbnfTerm(term);
				alternationScope.labelIndexes.Add(scope.compiler.intCurrentLine + 1);
				scope.compiler.EmitCode(-10, -1);
			}

			/// <summary>
			/// Second action of the alternative's block; it only closes the debug bracket.
			/// </summary>
			public void EmitAlternativeEnd() {
				if (scope.compiler.settings.IsDebuggingEnabled)
					scope.compiler.EmitCode(-91, scope.compiler.dictElementNodeItems[term].Index);
			}
		}

		private sealed class ConcatenationScope {
			public TermScope scope;
			public List<int> labelIndexes;

			/// <summary>
			/// Emits -45 then a placeholder jump whose operand slot is patched to after the
			/// concatenation's -44.
			/// </summary>
			public void EmitConcatenation() {
				scope.compiler.EmitCode(-45);
				labelIndexes.Add(scope.compiler.intCurrentLine + 1);
				scope.compiler.EmitCode(-10, -1);
			}
		}

		private sealed class NonTerminalScope {
			public TermScope scope;
			public EbnfNonTerminal nonTerminal;

			public void EmitNonTerminal() {
				scope.compiler.EmitCode(-74, scope.compiler.GetLabelIndex(nonTerminal.Label));
			}
		}

		/// <summary>
		/// Holds the quantifier for the actions of the ? form; EmitSingleQuantifier and
		/// EmitQuantifierEnd are passed to EmitCodeBlock as its two actions.
		/// </summary>
		private sealed class QuantifierScope {
			public TermScope scope;
			public EbnfQuantifier quantifier;

			public void EmitSingleQuantifier() {
				if (scope.compiler.settings.IsDebuggingEnabled)
					scope.compiler.EmitCode(-91, scope.compiler.dictElementNodeItems[quantifier.Child].Index);

				scope.compiler.EmitEbnfTerm(quantifier.Child);
				// After the child, a -43 block adds the label code, which EmitQuantifierLabel
				// skips when tree construction is off.
				scope.compiler.EmitCodeBlock(-43, null, EmitQuantifierLabel, null);
			}

			/// <summary>
			/// Second action of the ? block: it emits the label code when tree construction is on,
			/// then -44 in every case.
			/// </summary>
			public void EmitQuantifierEnd() {
				if (scope.compiler.settings.IsDebuggingEnabled)
					scope.compiler.EmitCode(-91, scope.compiler.dictElementNodeItems[quantifier.Child].Index);

				if (scope.compiler.settings.TreeConstructionMode != ConstructionMode.None) {
					if (!string.IsNullOrEmpty(quantifier.Label))
						scope.compiler.EmitCode(-72, scope.compiler.GetLabelIndex(quantifier.Label));
					else
						scope.compiler.EmitCode(-73);
				}
				scope.compiler.EmitCode(-44);
			}

			public void EmitQuantifierLabel() {
				if (scope.compiler.settings.TreeConstructionMode == ConstructionMode.None)
					return;

				if (!string.IsNullOrEmpty(quantifier.Label))
					scope.compiler.EmitCode(-72, scope.compiler.GetLabelIndex(quantifier.Label));
				else
					scope.compiler.EmitCode(-73);
			}
		}

		/// <summary>
		/// Records the positions of the two placeholder jumps in a repetition so that EmitEbnfTerm
		/// can patch them after the loop.
		/// </summary>
		private sealed class RepetitionScope {
			public QuantifierScope quantifierScope;
			public TermScope scope;
			public bool isUnbounded;
			/// <summary>
			/// Position of the -32 or -37 code; its operand slot is startIndex + 1.
			/// </summary>
			public int startIndex;
			public int endIndex;

			public void EmitRepetitionBody() {
				if (scope.compiler.settings.IsDebuggingEnabled)
					scope.compiler.EmitCode(-91, scope.compiler.dictElementNodeItems[quantifierScope.quantifier.Child].Index);

				scope.compiler.EmitEbnfTerm(quantifierScope.quantifier.Child);
				scope.compiler.EmitCodeBlock(-42, null, EmitRepetitionLoop, null);
			}

			public void EmitRepetitionEnd() {
				if (scope.compiler.settings.IsDebuggingEnabled)
					scope.compiler.EmitCode(-91, scope.compiler.dictElementNodeItems[quantifierScope.quantifier.Child].Index);

				// The position is taken before the code is emitted, so endIndex + 1 is the operand
				// slot of -31 or -36.
				endIndex = scope.compiler.intCurrentLine;
				if (isUnbounded)
					scope.compiler.EmitCode(-31, -1);
				else
					scope.compiler.EmitCode(-36, -1);
			}

			/// <summary>
			/// Runs inside the -42 block after each pass of the child.
			/// </summary>
			public void EmitRepetitionLoop() {
				startIndex = scope.compiler.intCurrentLine;
				if (isUnbounded)
					scope.compiler.EmitCode(-32, -1);
				else
					scope.compiler.EmitCode(-37, -1);
			}
		}

		private sealed class ProductionScope {
			public TermScope scope;
			public EbnfProduction production;

			/// <summary>
			/// In AbstractSyntaxTree mode -78 is used even when TreeConstructor is set; otherwise a
			/// TreeConstructor gives -77 and neither gives -76, each followed by -44.
			/// </summary>
			public void EmitProduction() {
				if (scope.compiler.settings.TreeConstructionMode == ConstructionMode.AbstractSyntaxTree) {
					scope.compiler.EmitCode(-78, scope.compiler.dictElementNodeItems[production].Index);
				}
				else if (production.TreeConstructor != null) {
					scope.compiler.EmitCode(-77, scope.compiler.dictElementNodeItems[production].Index);
				}
				else {
					scope.compiler.EmitCode(-76);
				}
				scope.compiler.EmitCode(-44);
			}
		}

		private sealed class TerminalScope {
			public TermScope scope;
			public EbnfTerminal terminal;

			/// <summary>
			/// Without tree construction only -62 is emitted; otherwise -71 for an empty label or
			/// -70 with the label index.
			/// </summary>
			public void EmitTerminal() {
				if (scope.compiler.settings.TreeConstructionMode == ConstructionMode.None) {
					scope.compiler.EmitCode(-62);
					return;
				}

				if (string.IsNullOrEmpty(terminal.Label))
					scope.compiler.EmitCode(-71);
				else
					scope.compiler.EmitCode(-70, scope.compiler.GetLabelIndex(terminal.Label));
			}
		}

		/// <summary>
		/// Signature of the parameterless actions that the scopes pass to EmitCodeBlock.
		/// </summary>
		private delegate void EmitAction();
	}
}
