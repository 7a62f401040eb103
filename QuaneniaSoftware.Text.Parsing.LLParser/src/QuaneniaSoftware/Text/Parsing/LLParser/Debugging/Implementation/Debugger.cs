using System;
using System.Threading;
using QuaneniaSoftware.Products.Text.LLParser;
using App.Lexing;
using Localization;
using TreeConstruction;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Debugging.Implementation
{
    /// <summary>
    /// Provides a base implementation for an <see cref="IDebugger"/>.
    /// </summary>
    public class Debugger : IDebugger
    {
        /// <summary>
        /// Set only by Attach and cleared by Detach; the public commands test it as the "attached"
        /// check before touching atomicDebug.
        /// </summary>
        private ICodeDocument document;
        private DebuggerMode mode;
        /// <summary>
        /// Non-null exactly while attached; also serves as the IsAttached flag, so it must be set
        /// and cleared together with document.
        /// </summary>
        private DebuggerState atomicDebug;
        /// <summary>
        /// Guards mode, document and atomicDebug; every public member locks it, and Mode's setter
        /// re-enters it safely because Monitor locks are reentrant.
        /// </summary>
        private readonly object syncObject = new object();
        private EventHandler modeChanged;

        /// <summary>
        /// Occurs when the Mode property value changes.
        /// </summary>
        public event EventHandler ModeChanged
        {
            // Lock-free add: retries the compare-exchange until no other thread replaced the
            // delegate between the read and the swap, so concurrent subscribers are never lost.
            add
            {
                EventHandler handler = this.modeChanged;
                EventHandler comparand;
                do
                {
                    comparand = handler;
                    EventHandler newHandler = (EventHandler)Delegate.Combine(comparand, value);
                    handler = Interlocked.CompareExchange<EventHandler>(ref this.modeChanged, newHandler, comparand);
                }
                while (handler != comparand);
            }
            // Same retry loop as add, so a concurrent add or remove cannot be overwritten by a
            // stale delegate.
            remove
            {
                EventHandler handler = this.modeChanged;
                EventHandler comparand;
                do
                {
                    comparand = handler;
                    EventHandler newHandler = (EventHandler)Delegate.Remove(comparand, value);
                    handler = Interlocked.CompareExchange<EventHandler>(ref this.modeChanged, newHandler, comparand);
                }
                while (handler != comparand);
            }
        }

        #region IDebugger Interface

        /// <summary>
        /// Notifies the debugger the a break was encountered in the code.
        /// </summary>
        void IDebugger.NotifyBreak()
        {
            lock (syncObject)
            {
                // Resets the break level so the pause condition is re-armed for the next step
                // command.
                atomicDebug.BreakTermStackLevel = 0;

                // Only a running debugger moves to Paused; a break arriving after Stop leaves the
                // mode Stopped.
                if (mode == DebuggerMode.Running)
                    Mode = DebuggerMode.Paused;
            }
        }

        /// <summary>
        /// Resumes execution from the current state.
        /// </summary>
        private void executeFromCurrentState()
        {
            // Configure for execution
            IParserState parserState = atomicDebug.ParserState;
            // A null parser state means no parse is in progress, so a fresh one is built;
            // otherwise execution continues from the saved state.
            if (parserState == null)
            {
                // Get the parser
                if (document.Language == null)
                    return;
                ILLParser parser = document.Language.GetService<IParser>() as ILLParser;
                if (parser == null)
                    return;

                // Make sure the document has a current snapshot
                ITextSnapshot snapshot = document.CurrentSnapshot;
                if (snapshot == null)
                    return;

                // Create a token reader
                ITextBufferReader reader = snapshot.GetReader(0).BufferReader;
                if (reader == null)
                    return;
                // A parser that yields no token reader is a configuration error, not a missing
                // document, so it throws instead of returning quietly.
                ITokenReader tokenReader = parser.CreateTokenReader(reader);
                if (tokenReader == null)
                    throw new InvalidOperationException(SR.GetString(SRName.ExILLParserNoTokenReader));

                // Configure and store
                tokenReader.Initialize();
                // The tree builder is anchored at the first look-ahead token, so Initialize must
                // run before this line.
                AstTreeBuilder astTreeBuilder = new AstTreeBuilder(tokenReader.LookAheadToken.StartOffset);
                atomicDebug.ParserState = new ParserState(parser, tokenReader, astTreeBuilder, snapshot);
                atomicDebug.Initialize();
            }

            // Set the mode
            Mode = DebuggerMode.Running;

            // Run
            atomicDebug.Code.ParseDebug(this);
        }

        /// <summary>
        /// Resets the state of the debugger.
        /// </summary>
        private void resetState()
        {
            // Mode goes to Stopped first so ModeChanged listeners fire before the state is
            // cleared.
            Mode = DebuggerMode.Stopped;
            atomicDebug.Reset();
            atomicDebug.ParserState = null;
        }

        #endregion

        #region IDebugger Interface Implementation

        /// <summary>
        /// Attaches the debugger to the specified <see cref="ICodeDocument"/>.
        /// </summary>
        /// <param name="document">The <see cref="ICodeDocument"/> to which to attach the debugger.</param>
        /// <returns><c>true</c> if the debugger is attached; otherwise, <c>false</c>.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="document"/> is <c>null</c>.</exception>
        public bool Attach(ICodeDocument document)
        {
            if (document == null)
                throw new ArgumentNullException(ResourceStore.LoadString(2230));

            lock (syncObject)
            {
                // Attaching twice is refused; Detach must be called before attaching to another
                // document.
                if (atomicDebug != null)
                {
                    // Already attached
                    return false;
                }

                if (document.Language == null)
                    return false;
                ILLParser parser = document.Language.GetService<IParser>() as ILLParser;
                if (parser == null)
                    return false;
                if (parser.Grammar == null)
                    return false;
                // Check if the grammar has been compiled with debug code
                if (!parser.Grammar.IsCompiled || !parser.Grammar.CompiledData.Code.IsDebuggingEnabled)
                {
                    // Re-compile the grammar in debug mode
                    parser.Grammar.EnsureCompiled();
                }

                this.document = document;
                atomicDebug = new DebuggerState(parser);
                // Raises ModeChanged only if the previous mode differed, since the setter ignores
                // equal values.
                Mode = DebuggerMode.Stopped;

                return true;
            }
        }

        /// <summary>
        /// Detached the debugger from the currently attached <see cref="ICodeDocument"/>, if any.
        /// </summary>
        public void Detach()
        {
            lock (syncObject)
            {
                if (atomicDebug != null)
                {
                    // Reset any execution in progress
                    if (atomicDebug.ParserState != null)
                        resetState();

                    document = null;
                    atomicDebug = null;
                    // Mode is set last so listeners observe a fully detached debugger.
                    Mode = DebuggerMode.Stopped;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the debugger is currently attached to a parser.
        /// </summary>
        /// <value><c>true</c> if the debugger is currently attached to a parser; otherwise, <c>false</c>.</value>
        public bool IsAttached
        {
            get
            {
                lock (syncObject)
                {
                    return atomicDebug != null;
                }
            }
        }

        /// <summary>
        /// Gets the current mode of the debugger.
        /// </summary>
        /// <value>One of the <see cref="DebuggerMode"/> enumeration values.</value>
        public DebuggerMode Mode
        {
            get { lock (syncObject) { return mode; } }
            private set
            {
                lock (syncObject)
                {
                    if (mode != value)
                    {
                        mode = value;
                        // Raised while syncObject is held, so handlers run under the lock and may
                        // call back into this debugger on the same thread.
                        OnModeChanged(EventArgs.Empty);
                    }
                }
            }
        }
        /// <summary>
        /// Raises the ModeChanged event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnModeChanged(EventArgs e)
        {
            // Copies the delegate to a local so a concurrent remove cannot null it between the
            // check and the call.
            EventHandler h = modeChanged;
            if (h != null)
                h(this, e);
        }

        /// <summary>
        /// Pauses the <see cref="IDebugger"/>.
        /// </summary>
        /// <remarks>This method is ignored if the debugger is not currently running or is already paused.</remarks>
        public void Pause()
        {
            // Setting the break level to int.MaxValue makes the next term break regardless of
            // stack depth, which pauses the parse.
            lock(syncObject)
                if( (document != null) && (mode == DebuggerMode.Running) )
                    atomicDebug.BreakTermStackLevel = int.MaxValue;
        }

        /// <summary>
        /// Starts execution of the <see cref="IDebugger"/>.
        /// </summary>
        /// <returns><c>true</c> if the debugger was able to start; otherwise, <c>false</c>.</returns>
        public bool Start()
        {
            lock (syncObject)
            {
                // Validate
                if (document == null)
                    return false;

                // Check if already running
                if (mode == DebuggerMode.Running)
                    return true;

                // Zero clears any pending step request so a started parse runs until a break is
                // encountered.
                atomicDebug.BreakTermStackLevel = 0;

                // Begin parsing
                executeFromCurrentState();

                return true;
            }
        }

        /// <summary>
        /// Returns the current state of the debugger.
        /// </summary>
        /// <value>The <see cref="IDebuggerState"/> instance.</value>
        public IDebuggerState State
        {
            get { lock (syncObject) { return atomicDebug; } }
        }

        /// <summary>
        /// Steps into the next code element.
        /// </summary>
        public void StepInto()
        {
            lock( syncObject )
                if( (document != null) && (mode != DebuggerMode.Running) )
                {
                    // int.MaxValue breaks at the very next term, at any depth, which is a single
                    // step into.
                    atomicDebug.BreakTermStackLevel = int.MaxValue;
                    executeFromCurrentState();
                }
        }

        /// <summary>
        /// Steps out of the current term, if applicable.
        /// </summary>
        public void StepOut()
        {
            lock( syncObject )
                if( (document != null) && (mode == DebuggerMode.Paused) )
                {
                    // One less than the current depth, so execution breaks once the current term
                    // returns to its caller. Example: with 3 terms on the stack, the break level
                    // is 2.
                    atomicDebug.BreakTermStackLevel = atomicDebug.TermStack.Count - 1;
                    executeFromCurrentState();
                }
        }

        /// <summary>
        /// Steps over the next code element.
        /// </summary>
        public void StepOver()
        {
            lock( syncObject )
                if( (document != null) && (mode == DebuggerMode.Paused) )
                {
                    // The current depth, so deeper terms run through and the break comes at the
                    // next term on this level or above.
                    atomicDebug.BreakTermStackLevel = atomicDebug.TermStack.Count;
                    executeFromCurrentState();
                }
        }

        /// <summary>
        /// Stops execution of the <see cref="IDebugger"/>.
        /// </summary>
        public void Stop()
        {
            // Stopping an already stopped debugger does nothing and raises no ModeChanged event.
            lock( syncObject )
                if( mode != DebuggerMode.Stopped )
                    resetState();
        }

        #endregion
    }
}
