using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing.LLParser;

namespace TreeConstruction {
	/// <summary>
	/// Interprets the compiled codes of a grammar to parse input.
	/// </summary>
	internal partial class ParserInterpreter {
		private const int SetFlag = 1;
		private const int ClearFlag = 0;
		
    private int[] returnStack;
    private int returnCount;
    private int codeIndex;
    private int[] codes;
    private DebuggingInternals.IDebuggerStateInternal debuggerState;
    private ParserErrorCallback[] errorCallbacks;
    private ParserCallback[] generalCallbacks;
    private IGrammarNode[] grammarNodes;
    private int[] valueStack;
    private int valueCount;
    private System.Nullable<TextPosition> errorPosition;
    private MatchCondition[] matchConditions;
    private int opcode;
    private string[] stringTable;
    private bool debuggingEnabledFlag;
		private object syncRoot = new object();

    /// <summary>
    /// The tables are kept by reference, not copied, and codes must hold at least one element
    /// because its first entry is the first opcode.
    /// </summary>
    public ParserInterpreter(int[] codes, string[] stringTable, IGrammarNode[] grammarNodeTable, MatchCondition[] matchConditionTable, ParserCallback[] generalCallbackTable, ParserErrorCallback[] errorCallbackTable) {
        this.codes = codes;
        this.stringTable = stringTable;
        this.grammarNodes = grammarNodeTable;
        this.matchConditions = matchConditionTable;
        this.generalCallbacks = generalCallbackTable;
        this.errorCallbacks = errorCallbackTable;
        this.opcode = codes[0];
        // Initial capacities of 20 and 100; PushValue grows the value stack on demand.
        this.returnStack = new int[20];
        this.valueStack = new int[100];
    }
		
		private void PushValue(int value) {
			int[] newValues;
			// Doubling keeps growth amortized constant, for example 100 slots become 200 on the
			// 101st push, copying only the filled part.
			if (this.valueCount >= this.valueStack.Length) {
			  newValues = new int[2 * this.valueStack.Length];
			  Array.Copy(this.valueStack, 0, newValues, 0, this.valueCount);
			  this.valueStack = newValues;
			}
			this.valueStack[this.valueCount++] = value;
		}
		
			/// <summary>
			/// Gets or sets whether debugging is enabled.
			/// </summary>
			public bool IsDebuggingEnabled {
				get { return this.debuggingEnabledFlag; }
				set { this.debuggingEnabledFlag = value; }
			}

			/// <summary>
			/// Parses using the specified state and tree builder.
			/// </summary>
			/// <param name="state">An IParserState.</param>
			/// <param name="treeBuilder">An AstTreeBuilder.</param>
			/// <returns>A bool.</returns>
			public bool Parse(IParserState state, AstTreeBuilder treeBuilder) {
				// Shared stacks and depth counters make a single instance unsafe for concurrent
				// parses, so each whole run is serialized.
				lock (this.syncRoot) {
					this.ResetState();
					bool result = this.Run(state, treeBuilder, null);
					// Resetting again after the run keeps one parse's leftover state out of the
					// next.
					this.ResetState();
					return result;
				}
			}
	}
}
