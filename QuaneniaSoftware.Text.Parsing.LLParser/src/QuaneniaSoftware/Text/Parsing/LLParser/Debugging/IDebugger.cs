using System;
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Debugging {

	/// <summary>
	/// Defines operations for a debugger for parsing a document according to an LL(k) grammar.
	/// </summary>
	public interface IDebugger {

		/// <summary>
		/// Attaches the debugger to a parse session.
		/// </summary>
		bool Attach(ICodeDocument document);

		/// <summary>
		/// Detaches the debugger from a parse session.
		/// </summary>
		void Detach();

		/// <summary>
		/// Gets whether the debugger is attached.
		/// </summary>
		bool IsAttached { get; }

		/// <summary>
		/// Gets the debugger mode.
		/// </summary>
		DebuggerMode Mode { get; }

		/// <summary>
		/// Notifies of a break.
		/// </summary>
		void NotifyBreak();

		/// <summary>
		/// Pauses debugging.
		/// </summary>
		void Pause();
		
		/// <summary>
		/// Starts debugging.
		/// </summary>
		bool Start();

		/// <summary>
		/// Gets the state of the debugger.
		/// </summary>
		IDebuggerState State { get; }

		/// <summary>
		/// Steps into the next symbol.
		/// </summary>
		void StepInto();

		/// <summary>
		/// Steps out of the current symbol.
		/// </summary>
		void StepOut();

		/// <summary>
		/// Steps over the current symbol.
		/// </summary>
		void StepOver();
		
		/// <summary>
		/// Stops debugging.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId="Stop")]
		void Stop();

		/// <summary>
		/// Occurs when the debugger mode changes.
		/// </summary>
		event EventHandler ModeChanged;
	}
}
