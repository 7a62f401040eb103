/*
 * Sets up the debugger's view of a compiled parser by wrapping each grammar non-terminal and
 * terminal in a debuggable wrapper. Before each run, it clears the interpreter's run state and
 * both term stacks; Initialize simply calls Reset.
 */
namespace App.Lexing
{
	using System.Collections.Generic;
	using QuaneniaSoftware.Text.Parsing.LLParser.Debugging;
	using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
	using TreeConstruction;

	internal partial class DebuggerState
	{
		/// <summary>Gets the debugger's own copy of the compiled code.</summary>
		public ParserInterpreter Code
		{
			get { return this.code; }
			private set { this.code = value; }
		}

		public EbnfTextMap EbnfRepresentation
		{
			get { return this.ebnfRepresentation; }
			private set { this.ebnfRepresentation = value; }
		}

		private void LoadNonTerminals(IEnumerable<NonTerminal> items)
		{
			// A new list replaces any earlier one, so loading twice drops the previous wrappers
			// instead of appending to them.
			this.NonTerminals = new List<IDebuggableNonTerminal>();
			foreach (NonTerminal item in items)
				this.NonTerminals.Add(new DebuggableNonTerminal(item));
		}

		private void LoadTerminals(IEnumerable<Terminal> items)
		{
			this.Terminals = new List<IDebuggableTerminal>();
			foreach (Terminal item in items)
				this.Terminals.Add(new DebuggableTerminal(item));
		}

		/// <summary>Prepares a new run of the code.</summary>
		public void Initialize()
		{
			this.Reset();
		}

		/// <summary>Clears the run state and the term stacks.</summary>
		public void Reset()
		{
			// Code must already be assigned here, because Reset calls into it before anything
			// else.
			this.Code.ResetState();
			this.TermStack.Clear();
			this.NonTerminalStack.Clear();
			this.IsBreakForCanMatch = false;
		}
	}
}
