#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using QuaneniaSoftware.Products.Text.LLParser;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Utility;
using TreeConstruction;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation
{

	/// <summary>
	/// Represents a symbol within a language grammar.
	/// </summary>
	public abstract class Symbol : IGrammarNode, IKeyedObject
	{
		private ParserCanMatchCallback canMatchCallback;
		private string errorAlias;
		private Grammar grammar;
		private string key;
		private TextPositionRange ebnfPositionRange;
		private MatchCondition matchCondition;


		/// <summary>
		/// Gets the node type.
		/// </summary>
		internal abstract SymbolKind Type { get; }


		/// <summary>
		/// Converts the symbol into an EbnfTerminal.
		/// </summary>
		/// <param name="label">An optional label to apply to the parse tree.</param>
		/// <returns>An <see cref="EbnfSymbol"/>.</returns>
		public abstract EbnfSymbol ToTerm(string label);


		/// <summary>
		/// Initializes a new instance of the <see cref="Symbol"/> class.
		/// </summary>
		/// <param name="key">The unique key.</param>
		protected Symbol(string key)
		{
			this.key = key;
		}


		#region IGrammarNode Members

		/// <summary>
		/// Returns a collection of grammar node children.
		/// </summary>
		IEnumerable<IGrammarNode> IGrammarNode.Children
		{
			get { return this.Children; }
		}


		/// <summary>
		/// Gets or sets the position range of the node within the EBNF text.
		/// </summary>
		TextPositionRange IGrammarNode.EbnfPositionRange
		{
			get { return this.EbnfPositionRange; }
			set { this.EbnfPositionRange = value; }
		}


		/// <summary>
		/// Gets or sets the grammar.
		/// </summary>
		Grammar IGrammarNode.Grammar
		{
			get { return this.Grammar; }
			set { this.Grammar = value; }
		}


		/// <summary>
		/// Indicates if the node can be reused within multiple grammars.
		/// </summary>
		bool IGrammarNode.IsReusable
		{
			// Any symbol may appear in more than one grammar. The Grammar setter then rebinds it
			// and raises OnGrammarChanged on each real change.
			get { return true; }
		}


		/// <summary>
		/// Gets the node type.
		/// </summary>
		SymbolKind IGrammarNode.Type
		{
			get { return this.Type; }
		}

		#endregion


		/// <summary>
		/// Returns a collection of grammar node children.
		/// </summary>
		internal virtual IEnumerable<IGrammarNode> Children
		{
			get
			{
				// A plain symbol is its own only child, so walking the grammar tree yields this
				// node once and goes no deeper.
				yield return this;
			}
		}


		/// <summary>
		/// Gets or sets the position range of the node within the EBNF text.
		/// </summary>
		internal TextPositionRange EbnfPositionRange
		{
			get { return this.ebnfPositionRange; }
			set { this.ebnfPositionRange = value; }
		}


		/// <summary>
		/// Gets or sets the grammar.
		/// </summary>
		internal Grammar Grammar
		{
			get { return this.grammar; }
			set
			{
				Grammar oldValue = this.grammar;
				Grammar newValue = value;

				// OnGrammarChanged runs only on a real change. Assigning the same grammar again
				// does nothing, and assigning null unbinds the symbol, which makes IsCompiled
				// false again.
				if (oldValue != newValue)
				{
					this.grammar = newValue;
					// Called after the field is updated, so an override sees the new grammar
					// through the Grammar property.
					this.OnGrammarChanged();
				}
			}
		}


		/// <summary>
		/// Gets or sets the match condition.
		/// </summary>
		internal MatchCondition MatchCondition
		{
			get { return this.matchCondition; }
			set { this.matchCondition = value; }
		}


		/// <summary>
		/// Occurs when the <see cref="Grammar"/> property has changed.
		/// </summary>
		internal virtual void OnGrammarChanged()
		{
		}


		/// <summary>
		/// Determines whether the symbol is eligible for the next step in a state.
		/// </summary>
		/// <param name="state">The current state.</param>
		/// <returns>
		/// <c>true</c> if the symbol can match; otherwise, <c>false</c>.
		/// </returns>
		public bool CanMatch(IParserState state)
		{
			// A symbol with no match condition is always eligible, so this returns true
			// rather than passing a null condition on.
			if (this.MatchCondition == null)
				return true;
			return MatchCondition.IsMatch(state);
		}

		/// <summary>
		/// Gets or sets the callback to check for a match.
		/// </summary>
		public ParserCanMatchCallback CanMatchCallback
		{
			get { return this.canMatchCallback; }
			set
			{
				// Checked before assigning, so a rejected set leaves the old callback in place.
				if (this.IsCompiled)
					throw new InvalidOperationException(SR.GetString(SRName.ExUnableToSetPropertyAfterCompile));

				this.canMatchCallback = value;
			}
		}
		/// <summary>
		/// Gets whether the symbol is bound to a <see cref="Grammar"/>.
		/// </summary>
		public bool IsCompiled
		{
			// Binding to a grammar is what locks the symbol. Once the grammar is set, the Key,
			// ErrorAlias and CanMatchCallback setters throw InvalidOperationException until the
			// grammar is cleared.
			get { return this.grammar != null; }
		}
		/// <summary>
		/// Gets or sets the error-handling alias.
		/// </summary>
		public string ErrorAlias
		{
			get { return this.errorAlias; }
			set
			{
				if (this.IsCompiled)
					throw new InvalidOperationException(SR.GetString(SRName.ExUnableToSetPropertyAfterCompile));

				this.errorAlias = value;
			}
		}
		/// <summary>
		/// Gets the unique key.
		/// </summary>
		public string Key
		{
			get { return this.key; }
			set
			{
				// The key can be changed only while the symbol is unbound. After binding, a
				// grammar may rely on it staying fixed.
				if (this.IsCompiled)
					throw new InvalidOperationException(SR.GetString(SRName.ExUnableToSetPropertyAfterCompile));

				this.key = value;
			}
		}

		/// <summary>
		/// Returns the production with a quantifier of 0 to 1.
		/// </summary>
		/// <returns>An <see cref="EbnfQuantifier"/> instance.</returns>
		public EbnfQuantifier Optional()
		{
			// Same as Range(0, 1): the symbol may be absent or appear once.
			return this.Range(0, 1);
		}

		/// <summary>
		/// Returns the production with a quantifier of 1 to many.
		/// </summary>
		/// <returns>An <see cref="EbnfQuantifier"/> instance.</returns>
		public EbnfQuantifier OneOrMore()
		{
			// Same as Range(1, null): at least one occurrence and no upper limit.
			return this.Range(1, null);
		}

		/// <summary>
		/// Gets an <see cref="EbnfQuantifiableTerm"/> instance that has been bound to a callback.
		/// </summary>
		/// <param name="callback">The callback.</param>
		/// <returns>An <see cref="EbnfQuantifiableTerm"/> instance.</returns>
		public EbnfQuantifiableTerm OnComplete(ParserCallback callback)
		{
			// Each helper here first wraps the symbol in an unlabeled term, then attaches the
			// setting to that term. The symbol itself is left unchanged, so the same symbol can
			// carry different callbacks in different places.
			return this.ToTerm().OnComplete(callback);
		}

		/// <summary>
		/// Gets an <see cref="EbnfQuantifiableTerm"/> instance that has been bound to a callback.
		/// </summary>
		/// <param name="callback">The callback.</param>
		/// <returns>An <see cref="EbnfQuantifiableTerm"/> instance.</returns>
		public EbnfQuantifiableTerm OnError(ParserErrorCallback callback)
		{
			return this.ToTerm().OnError(callback);
		}

		/// <summary>
		/// Gets an <see cref="EbnfQuantifiableTerm"/> instance that will attempt to recover from
		///   this production.
		/// </summary>
		/// <returns>An <see cref="EbnfQuantifiableTerm"/> instance.</returns>
		public EbnfQuantifiableTerm OnErrorContinue()
		{
			return this.ToTerm().OnErrorContinue();
		}

		/// <summary>
		/// Gets an <see cref="EbnfQuantifiableTerm"/> instance that will cause an Ignore error
		///   response if this production (or any of it's children) reach an error state.
		/// </summary>
		/// <returns>An <see cref="EbnfQuantifiableTerm"/> instance.</returns>
		public EbnfQuantifiableTerm OnErrorIgnore()
		{
			return this.ToTerm().OnErrorIgnore();
		}

		/// <summary>
		/// Gets an <see cref="EbnfQuantifiableTerm"/> instance that has NoReport error error-handling.
		/// </summary>
		/// <returns>An <see cref="EbnfQuantifiableTerm"/> instance.</returns>
		public EbnfQuantifiableTerm OnErrorNoReport()
		{
			return this.ToTerm().OnErrorNoReport();
		}

		/// <summary>
		/// Gets an <see cref="EbnfQuantifiableTerm"/> instance that has been bound to a callback.
		/// </summary>
		/// <param name="callback">The callback.</param>
		/// <returns>An <see cref="EbnfQuantifiableTerm"/> instance.</returns>
		public EbnfQuantifiableTerm OnInitialize(ParserCallback callback)
		{
			return this.ToTerm().OnInitialize(callback);
		}

		/// <summary>
		/// Gets an <see cref="EbnfQuantifiableTerm"/> instance that has been bound to a callback.
		/// </summary>
		/// <param name="callback">The callback.</param>
		/// <returns>An <see cref="EbnfQuantifiableTerm"/> instance.</returns>
		public EbnfQuantifiableTerm OnSuccess(ParserCallback callback)
		{
			return this.ToTerm().OnSuccess(callback);
		}

		/// <summary>
		/// Returns a quantifier.
		/// </summary>
		/// <param name="min">The minimum occurrence.</param>
		/// <param name="max">The maximum occurrence or <c>null</c> indicating no upper bound.</param>
		/// <returns>An <see cref="EbnfQuantifier"/> instance.</returns>
		public EbnfQuantifier Range(int min, int? max)
		{
			// A null max means no upper bound. For example, Range(2, null) accepts two or more
			// occurrences, and Range(0, 1) accepts none or one.
			return this.ToTerm().Range(min, max);
		}


		/// <summary>
		/// Creates and returns a new label, the converts the symbol into an EbnfTerminal.
		/// </summary>
		/// <param name="label">An optional label to apply to the parse tree.</param>
		/// <returns>An <see cref="EbnfSymbol"/>.</returns>
		[IndexerName("SetLabel")]
		public EbnfSymbol this[string label]
		{
			// The indexer is emitted under the name SetLabel, so symbol["name"] is the same as
			// ToTerm("name"), which wraps the symbol in a term carrying the label "name".
			get { return this.ToTerm(label); }
		}


		/// <summary>
		/// Gets a string representing this instance.
		/// </summary>
		/// <returns>A <see cref="string"/> that represents this instance.</returns>
		public override string ToString()
		{
			// For example, a symbol with key "Id" prints as its runtime type name followed by "
			// (Key=Id)". With no key, only the type name prints.
			if (this.key != null)
				return this.GetType().Name + " (Key=" + this.key + ")";
			return this.GetType().Name;
		}


		/// <summary>
		/// Converts the symbol into an EbnfTerminal.
		/// </summary>
		/// <returns>An <see cref="EbnfSymbol"/>.</returns>
		public EbnfSymbol ToTerm()
		{
			// A null label means the term adds no label to the parse tree.
			return this.ToTerm(null);
		}

		/// <summary>
		/// Returns the production with a quantifier of 0 to many.
		/// </summary>
		/// <returns>An <see cref="EbnfQuantifier"/> instance.</returns>
		public EbnfQuantifier ZeroOrMore()
		{
			// Same as Range(0, null): any number of occurrences, including none.
			return this.Range(0, null);
		}

		/// <summary>
		/// Performs a logical OR between two symbols.
		/// </summary>
		/// <param name="left">The left-side operand.</param>
		/// <param name="right">The right-side operand.</param>
		/// <returns>The result.</returns>
		public static EbnfAlternation operator |(Symbol left, Symbol right)
		{
			if (left == null)
				throw new ArgumentNullException("left");
			if (right == null)
				throw new ArgumentNullException("right");

			// Both operands become unlabeled terms, so the alternation is built only from terms.
			// The null checks report which operand was missing.
			return left.ToTerm() | right.ToTerm();
		}

		/// <summary>
		/// Performs a logical OR between two symbols.
		/// </summary>
		/// <param name="left">The left-side operand.</param>
		/// <param name="right">The right-side operand.</param>
		/// <returns>The result.</returns>
		public static EbnfAlternation operator |(Symbol left, EbnfTerm right)
		{
			if (left == null)
				throw new ArgumentNullException("left");

			// Only the Symbol operand is checked and converted here. The EbnfTerm operand goes
			// straight to the term-level operator.
			return left.ToTerm() | right;
		}

		/// <summary>
		/// Performs a logical OR between two symbols.
		/// </summary>
		/// <param name="left">The left-side operand.</param>
		/// <param name="right">The right-side operand.</param>
		/// <returns>The result.</returns>
		public static EbnfAlternation operator |(EbnfTerm left, Symbol right)
		{
			if (right == null)
				throw new ArgumentNullException("right");

			return left | right.ToTerm();
		}

		/// <summary>
		/// Performs a concatenation between two symbols.
		/// </summary>
		/// <param name="left">The left-side operand.</param>
		/// <param name="right">The right-side operand.</param>
		/// <returns>The result.</returns>
		[SuppressMessage("Microsoft.Design", "CA1013:OverloadOperatorEqualsOnOverloadingAddAndSubtract")]
		public static EbnfConcatenation operator +(Symbol left, Symbol right)
		{
			if (left == null)
				throw new ArgumentNullException("left");
			if (right == null)
				throw new ArgumentNullException("right");

			// Order matters: left is matched before right in the resulting sequence.
			return left.ToTerm() + right.ToTerm();
		}

		/// <summary>
		/// Performs a concatenation between two symbols.
		/// </summary>
		/// <param name="left">The left-side operand.</param>
		/// <param name="right">The right-side operand.</param>
		/// <returns>The result.</returns>
		public static EbnfConcatenation operator +(Symbol left, EbnfTerm right)
		{
			if (left == null)
				throw new ArgumentNullException("left");

			return left.ToTerm() + right;
		}

		/// <summary>
		/// Performs a concatenation between two symbols.
		/// </summary>
		/// <param name="left">The left-side operand.</param>
		/// <param name="right">The right-side operand.</param>
		/// <returns>The result.</returns>
		public static EbnfConcatenation operator +(EbnfTerm left, Symbol right)
		{
			if (right == null)
				throw new ArgumentNullException("right");

			return left + right.ToTerm();
		}

		/// <summary>
		/// Performs a production between a symbol and a tree constructor.
		/// </summary>
		/// <param name="symbol">The left-side operand.</param>
		/// <param name="treeConstructor">The right-side operand.</param>
		/// <returns>The result.</returns>
		public static EbnfProduction operator >(Symbol symbol, ITreeConstructionNode treeConstructor)
		{
			if (symbol == null)
				throw new ArgumentNullException("symbol");

			// The symbol becomes an unlabeled term before the tree constructor is attached to it,
			// so the production builds its tree node from that term.
			return symbol.ToTerm() > treeConstructor;
		}

		/// <summary>
		/// Performs a production between a symbol and a tree constructor.
		/// </summary>
		/// <param name="symbol">The left-side operand.</param>
		/// <param name="treeConstructor">The right-side operand.</param>
		/// <returns>The result.</returns>
		public static EbnfProduction operator <(Symbol symbol, ITreeConstructionNode treeConstructor)
		{
			return symbol > treeConstructor;
		}

	}
}
