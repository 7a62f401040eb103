using System;
using App.Lexing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Debugging;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

namespace TreeConstruction {
	internal partial class ParserInterpreter {
		/// <summary>Returns an interpreter over the same tables with its own run state.</summary>
		internal ParserInterpreter Clone() {
			return new ParserInterpreter(codes, stringTable, grammarNodes, matchConditions, generalCallbacks, errorCallbacks) { IsDebuggingEnabled = this.IsDebuggingEnabled };
		}

		internal void ResetState() {
			this.codeIndex = 0;
			this.opcode = this.codes[0];
			this.returnCount = 0;
			this.valueCount = 0;
			this.errorPosition = null;
		}

		private void PushReturn(int value) {
			if (this.returnCount >= this.returnStack.Length) {
				int[] newStates = new int[2 * this.returnStack.Length];
				Array.Copy(this.returnStack, 0, newStates, 0, this.returnCount);
				this.returnStack = newStates;
			}
			this.returnStack[this.returnCount++] = value;
		}

		/// <summary>
		/// Runs or resumes the parse of the debugger's state; returns false when it pauses or fails.
		/// </summary>
		public bool ParseDebug(IDebugger debugger) {
			lock (this.syncRoot) {
				this.debuggerState = (DebuggingInternals.IDebuggerStateInternal)debugger.State;
				IParserState state = this.debuggerState.ParserState;
				return this.Run(state, (AstTreeBuilder)state.AstNodeBuilder, debugger);
			}
		}

		/// <summary>Enters the term named by the operand of the current -90 code.</summary>
		private void EnterDebugTerm() {
			EbnfTerm term = (EbnfTerm)this.grammarNodes[this.codes[this.codeIndex + 1]];
			this.debuggerState.TermStack.Push(new DebuggableEbnfTerm(term));
			EbnfNonTerminal nonTerminal = term as EbnfNonTerminal;
			if (nonTerminal != null)
				this.debuggerState.NonTerminalStack.Push(new DebuggableNonTerminal(nonTerminal.NonTerminal));
		}

		/// <summary>Leaves the term entered last.</summary>
		private void LeaveDebugTerm() {
			DebuggableEbnfTerm term = (DebuggableEbnfTerm)this.debuggerState.TermStack.Pop();
			if (term.Term is EbnfNonTerminal)
				this.debuggerState.NonTerminalStack.Pop();
		}

		/// <summary>
		/// Breaks when the term stack is within the requested step level or the current term's
		/// symbol has a breakpoint.
		/// </summary>
		private bool TryBreak(IDebugger debugger, bool isBreakForCanMatch) {
			bool isBreak = this.debuggerState.TermStack.Count <= this.debuggerState.BreakTermStackLevel;
			EbnfSymbol symbolTerm = ((DebuggableEbnfTerm)this.debuggerState.TermStack.Peek()).Term as EbnfSymbol;
			if (symbolTerm != null && symbolTerm.Symbol != null)
				foreach (IBreakpoint breakpoint in this.debuggerState.Breakpoints)
					isBreak |= (breakpoint.Symbol.Key == symbolTerm.Symbol.Key);
			if (!isBreak)
				return false;
			this.debuggerState.IsBreakForCanMatch = isBreakForCanMatch;
			debugger.NotifyBreak();
			return true;
		}
	}
}
