using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using QuaneniaSoftware.Products.Text.LLParser;
using Localization;
using TreeConstruction;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation
{
	/// <summary>
	/// Represents an EBNF term quantifier.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Ebnf")]
	public sealed class EbnfQuantifier : EbnfTerm
	{
		private EbnfQuantifiableTerm term;
		/// <summary>
		/// These 1..1 defaults are always overwritten by the constructor.
		/// </summary>
		private int? maximum = 1;
		private int minimum = 1;

		/// <summary>
		/// Initializes a new instance of the <see cref="EbnfQuantifier"/> class.
		/// </summary>
		/// <param name="child">The quantified child term.</param>
		/// <param name="minimum">The minimum value.</param>
		/// <param name="maximum">The maximum value.</param>
		public EbnfQuantifier(EbnfQuantifiableTerm child, int minimum, int? maximum)
		{
			this.term = child;

			// Both values go through the property setters, so the range checks also apply at
			// construction. The setters do not check that min is at most max.
			this.Minimum = minimum;
			this.Maximum = maximum;
		}

		/// <summary>
		/// Gets the children this node contains.
		/// </summary>
		/// <value>The children.</value>
		internal override IEnumerable<IGrammarNode> Children
		{
			get
			{
				yield return this.term;
			}
		}

		/// <summary>
		/// Returns whether the term should cascade labels and serve as a scope boundary.
		/// </summary>
		internal override bool IsScope
		{
			get
			{
				// A quantifier is a scope when it is unbounded or allows more than one repetition.
				// For example, 0..1 is not a scope, while 0..null and 1..3 are.
				return (!this.maximum.HasValue) || (this.maximum.GetValueOrDefault() > 1);
			}
		}

		/// <summary>
		/// Gets the <see cref="SymbolKind"/>.
		/// </summary>
		internal override SymbolKind Type
		{
			get
			{
				return SymbolKind.Quantifier;
			}
		}

		/// <summary>
		/// Gets or sets the child term.
		/// </summary>
		/// <value>The child.</value>
		public EbnfQuantifiableTerm Child
		{
			get
			{
				return this.term;
			}

			set
			{
				// Once the grammar is compiled, its structure is frozen and any change throws
				// InvalidOperationException.
				if (this.IsCompiled) throw new InvalidOperationException(SR.GetString(SRName.CannotModifyCompiledGrammar));
				this.term = value;
			}
		}

		/// <summary>
		/// Gets or sets the maximum allowable number of terms.
		/// </summary>
		/// <value>The maximum value, or <c>null</c> for no limit.</value>
		public int? Maximum
		{
			get
			{
				return this.maximum;
			}
			set
			{
				if (this.IsCompiled) throw new InvalidOperationException(SR.GetString(SRName.CannotModifyCompiledGrammar));
				// The maximum must be null, meaning unbounded, or at least 1. A value of 0 would
				// allow no repetitions at all.
				if (value.HasValue && ((value.Value < 1) || (double.IsNaN(value.Value) || double.IsInfinity(value.Value)))) throw new ArgumentOutOfRangeException("value");
				this.maximum = value;
			}
		}

		/// <summary>
		/// Gets or sets the minimum required number of terms.
		/// </summary>
		/// <value>The minimum value.</value>
		public int Minimum
		{
			get
			{
				return this.minimum;
			}
			set
			{
				if (this.IsCompiled) throw new InvalidOperationException(SR.GetString(SRName.CannotModifyCompiledGrammar));
				// The minimum must be zero or more. Zero makes the term optional.
				if ((value < 0) || (double.IsInfinity(value) || double.IsNaN(value))) throw new ArgumentOutOfRangeException("value");
				this.minimum = value;
			}
		}

		/// <summary>
		/// Sets the label of the term.
		/// </summary>
		/// <param name="newLabel">A new label.</param>
		/// <returns>The term.</returns>
		public override EbnfTerm SetLabel(string newLabel)
		{
			// Move the label to the child only if minimum is 0 and maximum is 1
			if ((this.minimum == 0) &&
				(this.maximum.HasValue) &&
				(this.maximum.GetValueOrDefault() == 1) &&
				this.term != null)
			{
				// Move this label down to the term
				this.term.SetLabel(newLabel);
			}
			else
			{
				// Set label on self
				this.Label = newLabel;
			}

			// The quantifier itself is returned even when the label was moved down to the child.
			return this;
		}

		/// <summary>
		/// Returns a string representation of the object.
		/// </summary>
		/// <returns>A string representation of the object.</returns>
		public override string ToString()
		{
			return ResourceStore.LoadString(2556) + EbnfTextMap.QuantifierSuffix(this) + ResourceStore.LoadString(2573);
		}
	}
}
