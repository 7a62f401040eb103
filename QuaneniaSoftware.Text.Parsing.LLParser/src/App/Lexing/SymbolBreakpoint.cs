/*
 * Ties a breakpoint to one symbol. The symbol must be non-null and cannot be set from outside the
 * class, so RemoveBreakpoint can match breakpoints by reference.
 */
namespace App.Lexing
{
	using System;
	using QuaneniaSoftware.Text.Parsing.LLParser.Debugging;
	using QuaneniaSoftware.Text.Parsing.LLParser.Debugging.Implementation;
	using Localization;

	internal class SymbolBreakpoint : InfiniteLifetimeObjectBase, IBreakpoint
	{
		internal SymbolBreakpoint(IDebuggableSymbol symbol)
		{
			if (symbol == null) { throw new ArgumentNullException(ResourceStore.LoadString(2212)); }
			this.Symbol = symbol;
		}

		private IDebuggableSymbol symbol;

		public IDebuggableSymbol Symbol
		{
			get { return this.symbol; }
			private set { this.symbol = value; }
		}
	}
}
