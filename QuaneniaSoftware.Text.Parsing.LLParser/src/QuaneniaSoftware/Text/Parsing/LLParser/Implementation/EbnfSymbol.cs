/*
 * Abstract base for quantifiable EBNF terms that each wrap one grammar symbol, exposed through
 * Symbol.
 */
namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation
{
	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// Represents an EBNF grammar symbol.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Ebnf")]
	public abstract class EbnfSymbol : EbnfQuantifiableTerm
	{
		/// <summary>
		/// The terminal and non-terminal subclasses return their stored symbol, which can be null.
		/// </summary>
		internal abstract Symbol Symbol { get; }

	}
}
