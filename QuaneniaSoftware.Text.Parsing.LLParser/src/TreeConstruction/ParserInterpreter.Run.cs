/*
 * Executes the flat instruction program in codes against the token reader, driving the tree
 * builder, grammar callbacks, error reporting and an optional debugger as it goes. Run keeps its
 * position in the fields codeIndex and opcode and its working data in valueStack and returnStack,
 * so opcode must already hold codes[codeIndex] when it is called. Instructions pass match flags
 * and loop counters to one another only through valueStack, so paired instructions such as -30
 * with -31, -32 and -33 rely on the exact entries the other left. The result is the top-level
 * match flag, or false when the debugger pauses the parse.
 */
#define CODE_ANALYSIS

namespace TreeConstruction
{
    using QuaneniaSoftware.Products.Text.LLParser;
    using QuaneniaSoftware.Text;
    using QuaneniaSoftware.Text.Parsing;
    using QuaneniaSoftware.Text.Parsing.LLParser;
    using QuaneniaSoftware.Text.Parsing.LLParser.Debugging;
    using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
    using System;
    using System.Diagnostics.CodeAnalysis;

    internal partial class ParserInterpreter
    {
        /// <summary>
        /// Main interpreter loop. codes is a flat program in which each instruction is a negative
        /// opcode followed by its operands, codeIndex is the index of the current opcode and
        /// opcode holds the opcode itself. Each case either steps codeIndex past its operands
        /// or jumps to an absolute index taken from an operand. valueStack holds match flags and
        /// loop counters, returnStack holds return addresses, and the loop runs until the outermost
        /// return.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        private bool Run(IParserState state, AstTreeBuilder treeBuilder, IDebugger debugger)
        {
            // Scratch values for counters and limits popped from valueStack by the loop
            // instructions.
            int value;
            int limit;
            ITokenReader reader = state.TokenReader;
            // Range of the lookahead token, captured by -22 and -23 just before an error callback
            // runs. -66 and -67 report expected errors at it, and -24 clears it so later reports
            // use the overloads without a range.
            TextPositionRange? errorRange = null;
            // Every case must leave opcode equal to codes[codeIndex]; any value that matches
            // no case ends the loop with an exception.
            while (true)
            {
                switch (opcode)
                {
                    case -10:
                        // Unconditional jump: the single operand is the absolute index of the next
                        // opcode.
                        codeIndex = codes[codeIndex + 1];
                        opcode = codes[codeIndex];
                        break;

                    case -11:
                        // Return: with return addresses on returnStack, execution resumes at the
                        // popped index. Otherwise this is the end of the top-level rule, and its
                        // match flag decides the result.
                        if (returnCount > 0)
                        {
                            codeIndex = returnStack[--returnCount];
                            opcode = codes[codeIndex];
                        }
                        else
                        {
                            // Pops the top-level rule's match flag.
                            value = valueStack[--valueCount];

                            if (debugger != null)
                                debugger.Stop();

                            // Tokens left over are reported as an error whether or not the
                            // top-level rule matched, but they do not change the returned result.
                            if (!reader.IsAtEnd)
                                state.ReportError(ParseErrorLevel.Error, SR.GetString(SRName.ParseErrorCompletedParsingBeforeEof));

                            // Only a flag of exactly 1 counts as success; 0 or any other value
                            // returns false.
                            return (value == 1);
                        }
                        break;

                    case -20:
                        // -20, -21 and -25 run the same code: call the general callback whose
                        // index is the operand, passing the parser state, then step over that one
                        // operand.
                        generalCallbacks[codes[codeIndex + 1]].Invoke(state);
                        codeIndex += 2;
                        opcode = codes[codeIndex];
                        break;

                    case -21:
                        generalCallbacks[codes[codeIndex + 1]].Invoke(state);
                        codeIndex += 2;
                        opcode = codes[codeIndex];
                        break;

                    case -22:
                        {
                            // The lookahead range is taken and the reader put into error state
                            // before the callback runs, so the callback sees the error state and
                            // later -66 or -67 instructions report at this token.
                            errorRange = new TextPositionRange?(ParserState.GetLookAheadTokenRange(reader, null));
                            reader.IsParserInErrorState = true;
                            IParserErrorResult result = errorCallbacks[codes[codeIndex + 1]].Invoke(state);
                            codeIndex += 2;
                            opcode = codes[codeIndex];
                            if ((result != null) && result.CanContinue)
                            {
                                // On CanContinue the top flag is replaced with 1 (pop, then push),
                                // so the enclosing rule counts as matched. A null result or
                                // CanContinue false leaves the flag as it was. A flag must already
                                // be on the stack.
                                valueCount--;
                                PushValue(1);
                            }
                            break;
                        }
                    case -23:
                        {
                            errorRange = new TextPositionRange?(ParserState.GetLookAheadTokenRange(reader, null));
                            reader.IsParserInErrorState = true;
                            IParserErrorResult result = errorCallbacks[codes[codeIndex + 1]].Invoke(state);
                            codeIndex += 2;
                            opcode = codes[codeIndex];
                            // Unlike -22, this form always pushes one extra flag: CanReportError
                            // as 1 or 0, or 1 when the callback returns null. Example: CanContinue
                            // true and CanReportError false turn a top flag of 0 into 1 and push 0
                            // above it.
                            if (result != null)
                            {
                                if (result.CanContinue)
                                {
                                    valueCount--;
                                    PushValue(1);
                                }
                                PushValue(result.CanReportError ? 1 : 0);
                            }
                            else
                            {
                                PushValue(1);
                            }
                            break;
                        }
                    case -24:
                        // Clears the captured range, so later expected-error reports use the forms
                        // without a range and skip the duplicate check.
                        errorRange = null;
                        codeIndex += 1;
                        opcode = codes[codeIndex];
                        break;

                    case -25:
                        generalCallbacks[codes[codeIndex + 1]].Invoke(state);
                        codeIndex += 2;
                        opcode = codes[codeIndex];
                        break;

                    case -30:
                        // Opens a three-entry loop frame: the first operand (the minimum, read by
                        // -31), the second operand (the maximum, read by -33) and a counter
                        // starting at 0. -31, -32 and -33 each either replace the counter or
                        // remove the whole frame.
                        PushValue(codes[codeIndex + 1]);
                        PushValue(codes[codeIndex + 2]);
                        PushValue(0);
                        codeIndex += 3;
                        opcode = codes[codeIndex];
                        break;

                    case -31:
                        // Pops the counter, then the maximum (discarded), then the minimum, and
                        // leaves 1 if the counter reached the minimum. Example: frame [2, 5, 1]
                        // leaves 0 and frame [2, 5, 3] leaves 1. Then it jumps to the operand.
                        value = valueStack[--valueCount];
                        valueCount--;
                        limit = valueStack[--valueCount];
                        PushValue((value >= limit) ? 1 : 0);
                        codeIndex = codes[codeIndex + 1];
                        opcode = codes[codeIndex];
                        break;

                    case -32:
                        // Discards the whole frame regardless of its counter and leaves a failed
                        // flag of 0 before jumping.
                        valueCount--;
                        valueCount--;
                        valueCount--;
                        PushValue(0);
                        codeIndex = codes[codeIndex + 1];
                        opcode = codes[codeIndex];
                        break;

                    case -33:
                        // Pops the counter and peeks the maximum beneath it, then increments.
                        // Below the maximum, the new counter is pushed back and control jumps to
                        // the operand. Otherwise the minimum and maximum are dropped too, and
                        // execution falls through past the operand with no frame and no flag left.
                        // Example: [1, 3, 1] becomes [1, 3, 2] and jumps; [1, 3, 2] reaches 3 and
                        // is removed.
                        value = valueStack[--valueCount];
                        limit = valueStack[valueCount - 1];
                        if (++value < limit)
                        {
                            PushValue(value);
                            codeIndex = codes[codeIndex + 1];
                            opcode = codes[codeIndex];
                        }
                        else
                        {
                            valueCount--;
                            valueCount--;
                            codeIndex += 2;
                            opcode = codes[codeIndex];
                        }
                        break;

                    case -35:
                        // Opens a two-entry frame, the operand as minimum and a counter of 0, used
                        // by -36, -37 and -38. This form has no maximum.
                        PushValue(codes[codeIndex + 1]);
                        PushValue(0);
                        codeIndex += 2;
                        opcode = codes[codeIndex];
                        break;

                    case -36:
                        // Pops the counter and the minimum, leaves 1 if the counter reached the
                        // minimum, then jumps. Example: frame [2, 1] leaves 0.
                        value = valueStack[--valueCount];
                        limit = valueStack[--valueCount];
                        PushValue((value >= limit) ? 1 : 0);
                        codeIndex = codes[codeIndex + 1];
                        opcode = codes[codeIndex];
                        break;

                    case -37:
                        // Drops the two-entry frame, leaves 0 and jumps.
                        valueCount--;
                        valueCount--;
                        PushValue(0);
                        codeIndex = codes[codeIndex + 1];
                        opcode = codes[codeIndex];
                        break;

                    case -38:
                        // Increments the counter with no bound check and jumps to the operand.
                        value = valueStack[--valueCount];
                        PushValue(value + 1);
                        codeIndex = codes[codeIndex + 1];
                        opcode = codes[codeIndex];
                        break;

                    case -40:
                        // Pops a match flag: exactly 1 falls through past the operand, and any
                        // other value jumps to it.
                        if (valueStack[--valueCount] == 1)
                        {
                            codeIndex += 2;
                            opcode = codes[codeIndex];
                        }
                        else
                        {
                            codeIndex = codes[codeIndex + 1];
                            opcode = codes[codeIndex];
                        }
                        break;

                    case -41:
                        // Same test as -40, but it only peeks, so the flag stays on valueStack for
                        // a later instruction.
                        if (valueStack[valueCount - 1] == 1)
                        {
                            codeIndex += 2;
                            opcode = codes[codeIndex];
                        }
                        else
                        {
                            codeIndex = codes[codeIndex + 1];
                            opcode = codes[codeIndex];
                        }
                        break;

                    case -42:
                        // Inverse of -40: pops the flag and falls through only when it is 0; 1 or
                        // any other value jumps.
                        if (valueStack[--valueCount] == 0)
                        {
                            codeIndex += 2;
                            opcode = codes[codeIndex];
                        }
                        else
                        {
                            codeIndex = codes[codeIndex + 1];
                            opcode = codes[codeIndex];
                        }
                        break;

                    case -43:
                        // Peeking form of -42; the flag remains on the stack.
                        if (valueStack[valueCount - 1] == 0)
                        {
                            codeIndex += 2;
                            opcode = codes[codeIndex];
                        }
                        else
                        {
                            codeIndex = codes[codeIndex + 1];
                            opcode = codes[codeIndex];
                        }
                        break;

                    case -44:
                        // Pushes a constant success flag; -45 pushes a failure flag the same way.
                        PushValue(1);
                        codeIndex += 1;
                        opcode = codes[codeIndex];
                        break;

                    case -45:
                        PushValue(0);
                        codeIndex += 1;
                        opcode = codes[codeIndex];
                        break;

                    case -51:
                        // Call: the return address is the index just past the one operand, which
                        // -11 later pops. The operand is the absolute index of the target.
                        PushReturn(codeIndex + 2);
                        codeIndex = codes[codeIndex + 1];
                        opcode = codes[codeIndex];
                        break;

                    case -60:
                        // Branch without pushing a flag. The two operands are a match-condition
                        // index and a failure target, so success skips both (index + 3) and
                        // failure jumps. CanMatch receives only the reader, while -61 evaluates
                        // against the full parser state.
                        if (matchConditions[codes[codeIndex + 1]].CanMatch(reader))
                        {
                            codeIndex += 3;
                            opcode = codes[codeIndex];
                        }
                        else
                        {
                            codeIndex = codes[codeIndex + 2];
                            opcode = codes[codeIndex];
                        }
                        break;

                    case -61:
                        if (matchConditions[codes[codeIndex + 1]].Evaluate(state))
                        {
                            codeIndex += 3;
                            opcode = codes[codeIndex];
                        }
                        else
                        {
                            codeIndex = codes[codeIndex + 2];
                            opcode = codes[codeIndex];
                        }
                        break;

                    case -62:
                        // Consumes the lookahead token without adding a node to the tree.
                        reader.Advance();
                        codeIndex += 1;
                        opcode = codes[codeIndex];
                        break;

                    case -63:
                        // Compares the lookahead token id with the operand. Unlike -60, the
                        // outcome is also pushed as a flag, so the stack grows by one on either
                        // branch.
                        if (reader.LookAheadToken.Id == codes[codeIndex + 1])
                        {
                            PushValue(1);
                            codeIndex += 3;
                            opcode = codes[codeIndex];
                        }
                        else
                        {
                            PushValue(0);
                            codeIndex = codes[codeIndex + 2];
                            opcode = codes[codeIndex];
                        }
                        break;

                    case -64:
                        // Same as -63, but it compares the token key with a string-table entry,
                        // using ordinal string equality.
                        if (reader.LookAheadToken.Key == stringTable[codes[codeIndex + 1]])
                        {
                            PushValue(1);
                            codeIndex += 3;
                            opcode = codes[codeIndex];
                        }
                        else
                        {
                            PushValue(0);
                            codeIndex = codes[codeIndex + 2];
                            opcode = codes[codeIndex];
                        }
                        break;

                    case -65:
                        // Pushing form of -61.
                        if (matchConditions[codes[codeIndex + 1]].Evaluate(state))
                        {
                            PushValue(1);
                            codeIndex += 3;
                            opcode = codes[codeIndex];
                        }
                        else
                        {
                            PushValue(0);
                            codeIndex = codes[codeIndex + 2];
                            opcode = codes[codeIndex];
                        }
                        break;

                    case -66:
                        {
                            IParseError error = null;
                            // With a captured error range, an error is reported only if no earlier
                            // report started at that range's start, so several alternatives
                            // failing at the same token give one message. Without a range it
                            // always reports.
                            if (errorRange.HasValue)
                            {
                                if (!errorPosition.HasValue || (errorRange.Value.StartPosition != errorPosition.Value))
                                    error = state.ReportTerminalExpectedError((Terminal)grammarNodes[codes[codeIndex + 1]], errorRange.Value);
                            }
                            else
                            {
                                error = state.ReportTerminalExpectedError((Terminal)grammarNodes[codes[codeIndex + 1]]);
                            }
                            // Records where the reported error starts, for the duplicate check. A
                            // null report leaves the previous position in place.
                            if (error != null)
                            {
                                errorPosition = new TextPosition?(error.PositionRange.StartPosition);
                            }
                            codeIndex += 2;
                            opcode = codes[codeIndex];
                            break;
                        }
                    case -67:
                        {
                            // Same duplicate suppression as -66, for an expected nonterminal.
                            IParseError error = null;
                            if (errorRange.HasValue)
                            {
                                if (!errorPosition.HasValue || (errorRange.Value.StartPosition != errorPosition.Value))
                                    error = state.ReportNonTerminalExpectedError((NonTerminal)grammarNodes[codes[codeIndex + 1]], errorRange.Value);
                            }
                            else
                            {
                                error = state.ReportNonTerminalExpectedError((NonTerminal)grammarNodes[codes[codeIndex + 1]]);
                            }
                            if (error != null)
                                errorPosition = new TextPosition?(error.PositionRange.StartPosition);

                            codeIndex += 2;
                            opcode = codes[codeIndex];
                            break;
                        }
                    case -70:
                        // The node is added before Advance so it takes the current lookahead
                        // token; the operand names the node. -71 is the unnamed form.
                        treeBuilder.AddTokenNode(stringTable[codes[codeIndex + 1]], reader);
                        reader.Advance();
                        codeIndex += 2;
                        opcode = codes[codeIndex];
                        break;

                    case -71:
                        treeBuilder.AddTokenNode(reader);
                        reader.Advance();
                        codeIndex += 1;
                        opcode = codes[codeIndex];
                        break;

                    case -72:
                        // Starts a node at the lookahead token's start offset, named by the
                        // operand; -73 is the unnamed form.
                        treeBuilder.BeginPredictableNode(stringTable[codes[codeIndex + 1]], reader.LookAheadToken.StartOffset);
                        codeIndex += 2;
                        opcode = codes[codeIndex];
                        break;

                    case -73:
                        treeBuilder.BeginPredictableNode(reader.LookAheadToken.StartOffset);
                        codeIndex += 1;
                        opcode = codes[codeIndex];
                        break;

                    case -74:
                        // The named form passes no offset, while -75 passes the lookahead start
                        // offset instead of a name.
                        treeBuilder.BeginEbnfGroup(stringTable[codes[codeIndex + 1]]);
                        codeIndex += 2;
                        opcode = codes[codeIndex];
                        break;

                    case -75:
                        treeBuilder.BeginEbnfGroup(reader.LookAheadToken.StartOffset);
                        codeIndex += 1;
                        opcode = codes[codeIndex];
                        break;

                    case -76:
                        treeBuilder.EndEbnfGroup();
                        codeIndex += 1;
                        opcode = codes[codeIndex];
                        break;

                    case -77:
                        // EBNF subtree boundaries use reader.Offset, not the lookahead token's
                        // start, and take the production from grammarNodes; -78 passes the same
                        // kind of operand.
                        treeBuilder.BeginEbnfSubTree((EbnfProduction)grammarNodes[codes[codeIndex + 1]], reader.Offset);
                        codeIndex += 2;
                        opcode = codes[codeIndex];
                        break;

                    case -78:
                        treeBuilder.EndEbnfSubTree((EbnfProduction)grammarNodes[codes[codeIndex + 1]], reader.Offset);
                        codeIndex += 2;
                        opcode = codes[codeIndex];
                        break;

                    case -79:
                        // -79 and -80 are the named and unnamed forms, both at reader.Offset.
                        treeBuilder.BeginPredictableEbnfSubTree(stringTable[codes[codeIndex + 1]], reader.Offset);
                        codeIndex += 2;
                        opcode = codes[codeIndex];
                        break;

                    case -80:
                        treeBuilder.BeginPredictableEbnfSubTree(reader.Offset);
                        codeIndex += 1;
                        opcode = codes[codeIndex];
                        break;

                    case -90:
                        // Terms are entered and left only when a debugger state is attached. Both
                        // forms carry one operand, which is skipped and not read.
                        if (debuggerState != null)
                            EnterDebugTerm();

                        codeIndex += 2;
                        opcode = codes[codeIndex];
                        break;

                    case -91:
                        if (debuggerState != null)
                            LeaveDebugTerm();

                        codeIndex += 2;
                        opcode = codes[codeIndex];
                        break;

                    case -92:
                    case -93:
                        codeIndex += 1;
                        opcode = codes[codeIndex];
                        // The test reads this instruction's opcode, before the one just loaded. When
                        // TryBreak returns true, the parse pauses with a failed result.
                        if ((debugger != null) && (debuggerState != null))
                        {
                            // Because -92 and -93 share this code, the opcode is recovered from
                            // codes[codeIndex - 1], as codeIndex has already moved on. -93 marks a
                            // break raised for a CanMatch check.
                            bool isBreakForCanMatch = codes[codeIndex - 1] == -93;
                            if (TryBreak(debugger, isBreakForCanMatch))
                                return false;
                        }
                        break;

                    default:
                        // The unknown opcode value is included in the message.
                        throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.CurrentCulture, SR.GetString(SRName.ExParserInvalidOpCode), new object[] { opcode }));
                }
            }
        }
    }
}
