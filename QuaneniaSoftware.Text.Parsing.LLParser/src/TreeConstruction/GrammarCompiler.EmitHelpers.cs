using System.Collections.Generic;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

namespace TreeConstruction
{
	internal partial class GrammarCompiler
	{
		/// <summary>
		/// The counter grows with every value, so it is always the index the next value gets.
		/// </summary>
		private void EmitCode(params int[] values) {
			intCodeGoto.AddRange(values);
			intCurrentLine += values.Length;
		}

		/// <summary>
		/// Emits a code, its optional operand and an else-address slot. The begin action runs on the
		/// fall-through path; the end action, if any, is the else path, which the begin path jumps over.
		/// </summary>
		private void EmitCodeBlock(int code, int? operand, EmitAction beginAction, EmitAction endAction) {
			EmitCode(code);
			if (operand.HasValue)
				EmitCode(operand.Value);
			// This slot holds the else address. The -1 is patched as soon as the target is known.
			int elseIndex = intCurrentLine;
			EmitCode(-1);
			if (beginAction != null)
				beginAction();
			if (endAction != null) {
				// The -10 jump lands at the current index and its operand one later. For example,
				// at index 20 the operand sits at 21.
				int endIndex = intCurrentLine + 1;
				EmitCode(-10, -1);
				// The else path starts right after the jump, so the begin path never runs into the
				// end action.
				intCodeGoto[elseIndex] = intCurrentLine;
				endAction();
				// The begin path's jump is patched to land after the end action.
				intCodeGoto[endIndex] = intCurrentLine;
			}
			else
				intCodeGoto[elseIndex] = intCurrentLine;
		}

		private int GetLabelIndex(string label) {
			// Each label gets a stable index: the position where it was first added.
			int index = listLabels.IndexOf(label);
			if (index == -1) {
				index = listLabels.Count;
				listLabels.Add(label);
			}
			return index;
		}

		private void Reset() {
			intCurrentLine = 0;
			// Settings are null after a reset and must be set before any failure code is emitted,
			// since that code reads them.
			settings = null;
			intCodeGoto = new List<int>();
			dictElementNodeItems = new Dictionary<IGrammarNode, NodeInfo>();
			listElements = new List<IGrammarNode>();
			dictLabelIndexes = new Dictionary<string, int>();
			listLabels = new List<string>();
			listErrorCallbacks = new List<ParserErrorCallback>();
			listCallbacks = new List<ParserCallback>();
		}

		private sealed partial class TermScope {
			public void EmitTerminalEpilog() {
				// The term must be a terminal already present in the node table; a missing key
				// throws.
				compiler.EmitCode(-66, compiler.dictElementNodeItems[((EbnfTerminal)term).Terminal].Index);
			}

			public void EmitNonTerminalEpilog() {
				compiler.EmitCode(-67, compiler.dictElementNodeItems[((EbnfNonTerminal)term).NonTerminal].Index);
			}

			public void EmitTermSuccess() {
				if (term.SuccessCallback != null)
					compiler.EmitCodeCallbackSecondary(term.SuccessCallback);
			}

			public void EmitTermFailure() {
				// Reporting needs both the global setting and the term's own permission.
				bool report = compiler.settings.IsErrorReportingEnabled && term.CanReportErrors;
				if (term.ErrorCallback != null) {
					// With -23 the callback result pushes a report flag that -40 consumes.
					compiler.EmitCodeCallbackError(term.ErrorCallback, report);
					if (report)
						compiler.EmitCodeBlock(-40, null, EmitErrorReport, null);
					compiler.EmitCode(-24);
				}
				else if (report)
					EmitErrorReport();
			}

			private void EmitErrorReport() {
				if (term.Type == SymbolKind.EbnfTerminal)
					EmitTerminalEpilog();
				else
					EmitNonTerminalEpilog();
			}
		}
	}
}
