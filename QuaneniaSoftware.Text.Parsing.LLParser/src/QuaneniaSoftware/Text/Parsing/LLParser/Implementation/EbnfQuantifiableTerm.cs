using System;
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Products;
using QuaneniaSoftware.Products.Text.LLParser;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation
{
	/// <summary>
	/// Indicates a term that may be quantified with <see cref="EbnfQuantifier"/>.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Ebnf")]
	public abstract class EbnfQuantifiableTerm : EbnfTerm
	{
		/// <summary>
		/// Returns a version of this term with completion support.
		/// </summary>
		/// <param name="callback">The complete callback.</param>
		/// <returns>The term.</returns>
		public EbnfQuantifiableTerm OnComplete(ParserCallback callback)
		{
			// This sets the callback on this same instance rather than on a copy, so every
			// reference to the term sees it. Returning this allows calls to be chained.
			this.CompleteCallback = callback;
			return this;
		}

		/// <summary>
		/// Returns a version of this term with error handling support.
		/// </summary>
		/// <param name="callback">The error callback.</param>
		/// <returns>The term.</returns>
		public EbnfQuantifiableTerm OnError(ParserErrorCallback callback)
		{
			// Only one error callback is kept. This call and the OnErrorContinue, OnErrorIgnore
			// and OnErrorNoReport calls replace each other, so whichever runs last wins.
			this.ErrorCallback = callback;
			return this;
		}

		/// <summary>
		/// Returns a version of this term that continues on error.
		/// </summary>
		/// <returns>The term.</returns>
		public EbnfQuantifiableTerm OnErrorContinue()
		{
			// This is a shared preset from EbnfTerm. Like the other error presets, it overwrites
			// any custom callback set earlier.
			this.ErrorCallback = EbnfTerm.ContinueOnError;
			return this;
		}

		/// <summary>
		/// Returns a version of this term that ignores errors.
		/// </summary>
		/// <returns>The term.</returns>
		public EbnfQuantifiableTerm OnErrorIgnore()
		{
			this.ErrorCallback = EbnfTerm.IgnoreError;
			return this;
		}

		/// <summary>
		/// Returns a version of this term that does not report errors.
		/// </summary>
		/// <returns>The term.</returns>
		public EbnfQuantifiableTerm OnErrorNoReport()
		{
			this.ErrorCallback = EbnfTerm.NoReportError;
			return this;
		}

		/// <summary>
		/// Returns a version of this term with initialization support.
		/// </summary>
		/// <param name="callback">The initialize callback.</param>
		/// <returns>The term.</returns>
		public EbnfQuantifiableTerm OnInitialize(ParserCallback callback)
		{
			this.InitializeCallback = callback;
			return this;
		}

		/// <summary>
		/// Returns a quantifier object for the current <see cref="EbnfQuantifiableTerm"/> whose
		/// minimum value is zero and maximum value is one.
		/// </summary>
		/// <returns>An <see cref="EbnfQuantifier"/> object</returns>
		public EbnfQuantifier Optional()
		{
			// A bound of 0..1 keeps the quantifier from acting as a scope. A label set on it then
			// moves down to this term.
			return this.Range(0, 1);
		}

		/// <summary>
		/// Returns a quantifier object for the current <see cref="EbnfQuantifiableTerm"/> whose
		/// minimum value is one and maximum value is null.
		/// </summary>
		/// <returns>An <see cref="EbnfQuantifier"/> object</returns>
		public EbnfQuantifier OneOrMore()
		{
			// A null maximum means no upper limit. This makes the quantifier a scope.
			return this.Range(1, null);
		}

		/// <summary>
		/// Returns a version of this term with success support.
		/// </summary>
		/// <param name="callback">The success callback.</param>
		/// <returns>The term.</returns>
		public EbnfQuantifiableTerm OnSuccess(ParserCallback callback)
		{
			this.SuccessCallback = callback;
			return this;
		}

		/// <summary>
		/// Returns a quantifier object for the current <see cref="EbnfQuantifiableTerm"/>.
		/// </summary>
		/// <param name="min">The minimum value.</param>
		/// <param name="max">The maximum value.</param>
		/// <returns>An <see cref="EbnfQuantifier"/> object</returns>
		public EbnfQuantifier Range(int min, int? max)
		{
			// The quantifier wraps this term and leaves it unchanged. Bounds are checked by its
			// setters, so a negative min or a max below 1 throws ArgumentOutOfRangeException here.
			return new EbnfQuantifier(this, min, max);
		}

		/// <summary>
		/// Returns the term.
		/// </summary>
		/// <param name="label">The label.</param>
		/// <returns>The term.</returns>
		public EbnfQuantifiableTerm SetLabel(string label)
		{
			// This overwrites any earlier label on this instance and returns it for chaining.
			this.Label = label;
			return this;
		}

		/// <summary>
		/// Returns a quantifier object for the current <see cref="EbnfQuantifiableTerm"/> whose
		/// minimum value is zero and maximum value is null.
		/// </summary>
		/// <returns>An <see cref="EbnfQuantifier"/> object</returns>
		public EbnfQuantifier ZeroOrMore()
		{
			// Zero repetitions are allowed and there is no upper limit.
			return this.Range(0, null);
		}
	}
}
