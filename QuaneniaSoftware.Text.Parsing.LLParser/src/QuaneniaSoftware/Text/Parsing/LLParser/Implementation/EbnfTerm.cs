using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using QuaneniaSoftware.Products.Text.LLParser;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {

    /// <summary>
    /// Represents a term to compile building an EBNF grammar.
    /// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Ebnf")]
	public abstract class EbnfTerm : IGrammarNode {
		/// <summary>
		/// A term counts as compiled as soon as a grammar is assigned, so every setter guarded by
		/// IsCompiled locks once this is set.
		/// </summary>
		private Grammar grammar;
		private string label;
		private ParserCallback completeCallback;
		private ParserErrorCallback errorCallback;
		private ParserCallback initializeCallback;
		private ParserCallback successCallback;
		private TextPositionRange ebnfPositionRange;
		private TreeConstruction.MatchCondition matchCondition;

		IEnumerable<IGrammarNode> IGrammarNode.Children {
			get {
				return this.Children;
			}
		}

		TextPositionRange IGrammarNode.EbnfPositionRange {
			get {
				return this.EbnfPositionRange;
			}
			set {
				this.EbnfPositionRange = value;
			}
		}

		Grammar IGrammarNode.Grammar {
			get {
				return this.Grammar;
			}
			set {
				this.Grammar = value;
			}
		}

		/// <summary>
		/// Terms are never reusable, so each term instance belongs to a single place in one
		/// grammar.
		/// </summary>
		bool IGrammarNode.IsReusable {
			get {
				return false;
			}
		}

		TreeConstruction.SymbolKind IGrammarNode.Type {
			get {
				return this.Type;
			}
		}

		internal abstract IEnumerable<IGrammarNode> Children { get; }
		internal virtual bool CanReportErrors {
			get {
				return false;
			}
		}

		internal TextPositionRange EbnfPositionRange {
			get {
				return this.ebnfPositionRange;
			}
			set {
				this.ebnfPositionRange = value;
			}
		}

		internal Grammar Grammar {
			get {
				return this.grammar;
			}
			set {
				// OnGrammarAssigned runs only when the grammar actually changes, so assigning the
				// same grammar twice does not repeat it.
				if (this.grammar != value) {
					this.grammar = value;
					this.OnGrammarAssigned();
				}
			}
		}

		internal virtual bool IsScope {
			get {
				return false;
			}
		}

		internal TreeConstruction.MatchCondition MatchConditionCore {
			get {
				return this.matchCondition;
			}
			set {
				this.matchCondition = value;
			}
		}

		/// <summary>
		/// Shared error handlers for OnErrorContinue, OnErrorIgnore and OnErrorNoReport; each
		/// ignores the parser state and returns a fixed result.
		/// </summary>
		internal static IParserErrorResult ContinueOnError(IParserState parserState) {
			return ParserErrorResults.Continue;
		}

		internal static IParserErrorResult IgnoreError(IParserState parserState) {
			return ParserErrorResults.Ignore;
		}

		internal static IParserErrorResult NoReportError(IParserState parserState) {
			return ParserErrorResults.NoReport;
		}

		internal virtual void OnGrammarAssigned() {
		}
	
		internal abstract TreeConstruction.SymbolKind Type { get; }

		/// <summary>
		/// Gets or sets a <see cref="ParserCallback"/> to call when the match for the <see cref="EbnfTerm"/> is completed and will be included in the AST.
		/// </summary>
		/// <exception cref="InvalidOperationException">The term has already been compiled into a grammar.</exception>
		public ParserCallback CompleteCallback {
			get {
				return this.completeCallback;
			}
			set {
				if (this.IsCompiled) {
					throw new InvalidOperationException(SR.GetString(SRName.CantEditGrammarOnceCompiled));
				}
				this.completeCallback = value;
			}
		}

		/// <summary>
		/// Gets or sets a <see cref="ParserErrorCallback"/> to call when the match for the <see cref="EbnfTerm"/> fails.
		/// </summary>
		/// <exception cref="InvalidOperationException">The term has already been compiled into a grammar.</exception>
		public ParserErrorCallback ErrorCallback {
			get {
				return this.errorCallback;
			}
			set {
				if (this.IsCompiled) {
					throw new InvalidOperationException(SR.GetString(SRName.CantEditGrammarOnceCompiled));
				}
				this.errorCallback = value;
			}
		}

		/// <summary>
		/// Gets or sets a <see cref="ParserCallback"/> to call when the match for the <see cref="EbnfTerm"/> is initialized.
		/// </summary>
		/// <exception cref="InvalidOperationException">The term has already been compiled into a grammar.</exception>
		public ParserCallback InitializeCallback {
			get {
				return this.initializeCallback;
			}
			set {
				if (this.IsCompiled) {
					throw new InvalidOperationException(SR.GetString(SRName.CantEditGrammarOnceCompiled));
				}
				this.initializeCallback = value;
			}
		}

		/// <summary>
		/// Gets a value indicating if the grammar this EBNF term is a part of is already compiled.
		/// </summary>
		public bool IsCompiled {
			get {
				// There is no separate compiled flag; assigning a grammar is what marks the term
				// compiled, and clearing it to null unlocks the setters again.
				return this.grammar != null;
			}
		}

		/// <summary>
		/// Gets or sets text to use for the definition of the node, and to list it in the AST.
		/// </summary>
		/// <exception cref="InvalidOperationException">The term has already been compiled into a grammar.</exception>
		public virtual string Label {
			get {
				return this.label;
			}
			set {
				if (this.IsCompiled) {
					throw new InvalidOperationException(SR.GetString(SRName.CantEditGrammarOnceCompiled));
				}
				this.label = value;
			}
		}

		/// <summary>
		/// Gets the callback used to determine if this term should execute in parsing.  Returns <see langword="null"/> if no condition is used.
		/// </summary>
		public IMatchCondition MatchCondition {
			// Read-only here; only internal code can set the condition through MatchConditionCore,
			// and that setter has no compiled check.
			get {
				return this.MatchConditionCore;
			}
		}

		/// <summary>
		/// Sets the <see cref="CompleteCallback"/> and returns the current instance to enable chaining.
		/// </summary>
		/// <param name="callback">The callback to set.</param>
		/// <returns>The current <see cref="EbnfTerm"/> instance.</returns>
		public EbnfTerm OnComplete(ParserCallback callback) {
			// Goes through the property setter, so the chained form throws after compilation just
			// as direct assignment does.
			this.CompleteCallback = callback;
			return this;
		}

		/// <summary>
		/// Sets the <see cref="ErrorCallback"/> and returns the current instance to enable chaining.
		/// </summary>
		/// <param name="callback">The callback to set.</param>
		/// <returns>The current <see cref="EbnfTerm"/> instance.</returns>
		public EbnfTerm OnError(ParserErrorCallback callback) {
			this.ErrorCallback = callback;
			return this;
		}

		/// <summary>
		/// Sets the <see cref="ErrorCallback"/> to one that continues with parsing as though the error did not occur and returns the current instance to enable chaining.
		/// </summary>
		/// <returns>The current <see cref="EbnfTerm"/> instance.</returns>
		public EbnfTerm OnErrorContinue() {
			this.ErrorCallback = new ParserErrorCallback(ContinueOnError);
			return this;
		}

		/// <summary>
		/// Sets the <see cref="ErrorCallback"/> to one that ignores the error and returns the current instance to enable chaining.
		/// </summary>
		/// <returns>The current <see cref="EbnfTerm"/> instance.</returns>
		public EbnfTerm OnErrorIgnore() {
			this.ErrorCallback = new ParserErrorCallback(IgnoreError);
			return this;
		}

		/// <summary>
		/// Sets the <see cref="ErrorCallback"/> to one that suppresses the error and returns the current instance to enable chaining.
		/// </summary>
		/// <returns>The current <see cref="EbnfTerm"/> instance.</returns>
		public EbnfTerm OnErrorNoReport() {
			this.ErrorCallback = new ParserErrorCallback(NoReportError);
			return this;
		}

		/// <summary>
		/// Sets the <see cref="InitializeCallback"/> and returns the current instance to enable chaining.
		/// </summary>
		/// <param name="callback">The callback to set.</param>
		/// <returns>The current <see cref="EbnfTerm"/> instance.</returns>
		public EbnfTerm OnInitialize(ParserCallback callback) {
			this.InitializeCallback = callback;
			return this;
		}

		/// <summary>
		/// Sets the <see cref="SuccessCallback"/> and returns the current instance to enable chaining.
		/// </summary>
		/// <param name="callback">The callback to set.</param>
		/// <returns>The current <see cref="EbnfTerm"/> instance.</returns>
		public EbnfTerm OnSuccess(ParserCallback callback) {
			this.SuccessCallback = callback;
			return this;
		}

		/// <summary>
		/// Sets the <see cref="Label"/> and returns the current instance to enable chaining.
		/// </summary>
		/// <param name="newLabel">The label to set.</param>
		/// <returns>The current <see cref="EbnfTerm"/> instance.</returns>
		public virtual EbnfTerm SetLabel(string newLabel) {
			this.Label = newLabel;
			return this;
		}

		/// <summary>
		/// Gets or sets a <see cref="ParserCallback"/> to call when the match for the <see cref="EbnfTerm"/> is successful.
		/// </summary>
		/// <exception cref="InvalidOperationException">The term has already been compiled into a grammar.</exception>
		public ParserCallback SuccessCallback {
			get {
				return this.successCallback;
			}
			set {
				if (this.IsCompiled) {
					throw new InvalidOperationException(SR.GetString(SRName.CantEditGrammarOnceCompiled));
				}
				this.successCallback = value;
			}
		}

		/// <summary>
		/// Returns EBNF text representing the term.
		/// </summary>
		/// <returns>EBNF text representing the term.</returns>
		public string ToEbnfString() {
			// Text is produced from the whole term tree through EbnfTextMap rather than by this
			// term alone.
			return new TreeConstruction.EbnfTextMap(this).ToString();
		}

		/// <summary>
		/// Returns an <see cref="EbnfProduction"/> that wraps the current term.
		/// </summary>
		/// <returns>An <see cref="EbnfProduction"/> that wraps the current term.</returns>
		public virtual EbnfProduction ToProduction() {
			return new EbnfProduction(this);
		}

		/// <summary>
		/// Returns a <see cref="EbnfAlternation"/> that alternates between the left and right terms.
		/// </summary>
		/// <param name="left">The left term.</param>
		/// <param name="right">The right term.</param>
		/// <returns>A <see cref="EbnfAlternation"/> that alternates between the left and right terms.</returns>
		public static EbnfAlternation operator |(EbnfTerm left, EbnfTerm right) {
			// Either side may already be an alternation; the operator reuses and mutates that
			// instance instead of copying it, so "a | b | c" builds one flat alternation of three
			// productions.
			EbnfAlternation lefte = left as EbnfAlternation;
			EbnfAlternation righte = right as EbnfAlternation;

			// Extend the left alternation
			if ((lefte != null) && (lefte.Productions != null)) {
				// When both sides are alternations, the right one's non-null productions are moved
				// into the left one, and the right instance itself is discarded.
				if (righte != null) {
					if (righte.Productions != null)
						foreach (EbnfProduction p in righte.Productions)
							if (p != null)
								lefte.Productions.Add(p);
				} else if (right != null)
					lefte.Productions.Add(right.ToProduction());
				return lefte;
			}

			// Extend the right alternation
			if ((righte != null) && (righte.Productions != null) && (left != null)) {
				// The left term is appended after the existing productions, so in "a | (b | c)"
				// the order becomes b, c, a rather than a, b, c.
				righte.Productions.Add(left.ToProduction());
				return righte;
			}

			// Neither side is an alternation with productions, so a new two-entry alternation is
			// made; a null operand becomes a null production entry here instead of being skipped.
			return new EbnfAlternation(new EbnfProduction[] {
				(left != null ? left.ToProduction() : (EbnfProduction)null),
				(right != null ? right.ToProduction() : (EbnfProduction)null)
			});
		}

		/// <summary>
		/// Returns a <see cref="EbnfConcatenation"/> that concatenates the left and right terms.
		/// </summary>
		/// <param name="left">The left term.</param>
		/// <param name="right">The right term.</param>
		/// <returns>A <see cref="EbnfConcatenation"/> that concatenates the left and right terms.</returns>
		[SuppressMessage("Microsoft.Design", "CA1013:OverloadOperatorEqualsOnOverloadingAddAndSubtract")]
		public static EbnfConcatenation operator +(EbnfTerm left, EbnfTerm right) {
			// As with "|", an existing concatenation operand is mutated and returned, so "a + b +
			// c" gives one flat sequence of three terms.
			EbnfConcatenation lefte = left as EbnfConcatenation;
			EbnfConcatenation righte = right as EbnfConcatenation;

			// Extend the left concatenation
			if ((lefte != null) && (lefte.Terms != null)) {
				if (righte != null) {
					// Both sides are concatenations: the right one's non-null terms are appended
					// in order to the left one.
					if (righte.Terms != null)
						foreach (EbnfTerm t in righte.Terms)
							if (t != null)
								lefte.Terms.Add(t);
				} else
					lefte.Terms.Add(right);
				return lefte;
			}

			// Extend the right concatenation
			if ((righte != null) && (righte.Terms != null)) {
				// Inserting at index 0 keeps source order, so "a + (b + c)" yields a, b, c; a null
				// left operand is inserted too.
				righte.Terms.Insert(0, left);
				return righte;
			}

			// Null operands are kept as entries in the new sequence.
			return new EbnfConcatenation(new EbnfTerm[] { left, right });
		}

		/// <summary>
		/// Returns a <see cref="EbnfProduction"/> for specified term and node... used for non-terminals mainly.
		/// </summary>
		/// <param name="term">The term to wrap.</param>
		/// <param name="treeConstructor">The node.</param>
		/// <returns>An <see cref="EbnfProduction"/> for specified term and node.</returns>
		public static EbnfProduction operator >(EbnfTerm term, ITreeConstructionNode treeConstructor) {
			// The term is required, but the tree constructor may be null and is passed on as-is.
			if (term == null)
				throw new ArgumentNullException(Localization.ResourceStore.LoadString(2168));

			return new EbnfProduction(term, treeConstructor);
		}

		/// <summary>
		/// Returns a <see cref="EbnfProduction"/> for specified term and node.
		/// </summary>
		/// <param name="term">The term to wrap.</param>
		/// <param name="treeConstructor">The node.</param>
		/// <returns>An <see cref="EbnfProduction"/> for specified term and node.</returns>
		public static EbnfProduction operator <(EbnfTerm term, ITreeConstructionNode treeConstructor) {
			// C# requires "<" to be declared alongside ">"; both build the same production, so
			// "term < node" equals "term > node" and does not swap the operands.
			return term > treeConstructor;
		}

    }

}
