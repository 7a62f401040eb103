namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation
{
	using System;
	using System.Collections.Generic;
	using QuaneniaSoftware.Products.Text.LLParser;
	using TreeConstruction;

	/// <summary>
	/// Represents a single rule of an EBNF pattern.
	/// </summary>
	public sealed class EbnfProduction : EbnfQuantifiableTerm
	{

		#region Private Fields

		private EbnfTerm _patternExpression;
		private ITreeConstructionNode _treeConstructor;
		/// <summary>
		/// Every production owns its own default constructor node, so the Key shown by ToString
		/// belongs to this instance only.
		/// </summary>
		private KeyedAstTreeNode _defaultTreeConstructor = new KeyedAstTreeNode();

		private bool _isRoot = false;
		private bool _skipForTreeConstruction = false;

		#endregion

		#region Constructors/Finalizers

		/// <summary>
		/// Initializes a new instance of the <see cref="EbnfProduction" /> class.
		/// </summary>
		/// <param name="patternExpression">The <see cref="EbnfTerm" /> expression resulting from the production of this instance.</param>
		public EbnfProduction(EbnfTerm patternExpression) : base()
		{
			if (patternExpression == null)
				throw new ArgumentNullException("patternExpression");

			_patternExpression = patternExpression;
			// Until a template is supplied, the production builds its tree through its own default
			// keyed node.
			_treeConstructor = _defaultTreeConstructor;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EbnfProduction" /> class.
		/// </summary>
		/// <param name="patternExpression">The <see cref="EbnfTerm" /> expression resulting from the production of this instance.</param>
		/// <param name="treeConstructor">An <see cref="ITreeConstructionNode" /> template to construct an AST tree for the production.</param>
		public EbnfProduction(EbnfTerm patternExpression, ITreeConstructionNode treeConstructor) : this(patternExpression)
		{
			// Passing null here replaces the default template with null; the default node itself
			// stays reachable through DefaultTreeConstructor.
			_treeConstructor = treeConstructor;
		}

		#endregion

		/// <summary>
		/// Gets an enumerable list containing the term's children.
		/// </summary>
		/// <value>An enumerable list containing the term's children.</value>
		internal override IEnumerable<IGrammarNode> Children
		{
			get
			{
				// A production yields itself rather than its pattern expression, so a walk over
				// children stops at this scope boundary.
				yield return this;
			}
		}

		internal KeyedAstTreeNode DefaultTreeConstructor
		{
			get { return _defaultTreeConstructor; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the production is a root production.
		/// </summary>
		/// <value><c>true</c> if the production is a root production; otherwise, <c>false</c>.</value>
		internal bool IsRoot
		{
			get { return _isRoot; }
			set { _isRoot = value; }
		}

		/// <summary>
		/// Productions always open a scope, which is what lets the initialize, complete and error
		/// callbacks attach to them.
		/// </summary>
		internal override bool IsScope
		{
			get { return true; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this production should be skipped when constructing an AST tree.
		/// </summary>
		/// <value><c>true</c> if this production should be skipped when constructing an AST tree; otherwise, <c>false</c>.</value>
		internal bool SkipForTreeConstruction
		{
			get { return _skipForTreeConstruction; }
			set { _skipForTreeConstruction = value; }
		}

		internal override SymbolKind Type
		{
			get { return SymbolKind.Production; }
		}

		/// <summary>
		/// Registers a <see cref="ParserCallback" /> that is called when the scope completes successfully.
		/// </summary>
		/// <param name="callback">A <see cref="ParserCallback" /> that is called when the scope completes successfully.</param>
		/// <returns>The current production.</returns>
		public EbnfProduction OnComplete(ParserCallback callback)
		{
			CompleteCallback = callback;
			return this;
		}

		/// <summary>
		/// Registers a <see cref="ParserErrorCallback" /> that is called when the scope completes with an error.
		/// </summary>
		/// <param name="callback">A <see cref="ParserErrorCallback" /> that is called when the scope completes with an error.</param>
		/// <returns>The current production.</returns>
		public EbnfProduction OnError(ParserErrorCallback callback)
		{
			ErrorCallback = callback;
			return this;
		}

		/// <summary>
		/// Registers a <see cref="ParserErrorCallback" /> that continues when an error occurs.
		/// </summary>
		/// <returns>The current production.</returns>
		public EbnfProduction OnErrorContinue()
		{
			// Each OnError variant overwrites the previous error callback, so only the last one
			// registered takes effect.
			ErrorCallback = new ParserErrorCallback(EbnfTerm.ContinueOnError);
			return this;
		}

		/// <summary>
		/// Registers a <see cref="ParserErrorCallback" /> that ignores an error.
		/// </summary>
		/// <returns>The current production.</returns>
		public EbnfProduction OnErrorIgnore()
		{
			ErrorCallback = new ParserErrorCallback(EbnfTerm.IgnoreError);
			return this;
		}

		/// <summary>
		/// Registers a <see cref="ParserErrorCallback" /> that continues with no error reported.
		/// </summary>
		/// <returns>The current production.</returns>
		public EbnfProduction OnErrorNoReport()
		{
			ErrorCallback = new ParserErrorCallback(EbnfTerm.NoReportError);
			return this;
		}

		/// <summary>
		/// Registers a <see cref="ParserCallback" /> that is called when the scope begins.
		/// </summary>
		/// <param name="callback">A <see cref="ParserCallback" /> that is called when the scope begins.</param>
		/// <returns>The current production.</returns>
		public EbnfProduction OnInitialize(ParserCallback callback)
		{
			InitializeCallback = callback;
			return this;
		}

		/// <summary>
		/// Registers a <see cref="ParserCallback" /> that is called when the scope completes successfully.
		/// </summary>
		/// <param name="callback">A <see cref="ParserCallback" /> that is called when the scope completes successfully.</param>
		/// <returns>The current production.</returns>
		public EbnfProduction OnSuccess(ParserCallback callback)
		{
			SuccessCallback = callback;
			return this;
		}

		/// <summary>
		/// Gets or sets the <see cref="EbnfTerm" /> expression resulting from the production of this instance.
		/// </summary>
		/// <value>The <see cref="EbnfTerm" /> expression resulting from the production of this instance.</value>
		public EbnfTerm PatternExpression
		{
			get { return _patternExpression; }
			set
			{
				// Once compiled, the pattern is fixed; changing it afterward throws rather than
				// silently diverging from the compiled form.
				if (IsCompiled)
					throw new InvalidOperationException(SR.GetString(SRName.ExceptionPatternIsCompiled));

				_patternExpression = value;
			}
		}

		/// <summary>
		/// Returns a string that represents the current <see cref="EbnfProduction" />.
		/// </summary>
		/// <returns>
		/// A string that represents the current <see cref="EbnfProduction" />.
		/// </returns>
		public override string ToString()
		{
			// The prefix is always "root " whatever IsRoot holds, and the suffix is added only
			// when the default node has a non-empty key.
			string prefix = "root ";
			string suffix = (String.IsNullOrEmpty(_defaultTreeConstructor.Key) ? String.Empty : "{" + _defaultTreeConstructor.Key + ": PATTERN}");
			return prefix + suffix;
		}

		/// <summary>
		/// Gets or sets an <see cref="ITreeConstructionNode" /> template to construct an AST tree for the production.
		/// </summary>
		/// <value>An <see cref="ITreeConstructionNode" /> template to construct an AST tree for the production.</value>
		public ITreeConstructionNode TreeConstructor
		{
			get { return _treeConstructor; }
			set
			{
				// The same compile lock as PatternExpression applies, since the template is read
				// when the grammar is compiled.
				if (IsCompiled)
					throw new InvalidOperationException(SR.GetString(SRName.ExceptionPatternIsCompiled));

				_treeConstructor = value;
			}
		}

		/// <summary>
		/// Coerces the term to an EBNF production if it is not already in that form.
		/// </summary>
		/// <returns>An <see cref="EbnfProduction" />.</returns>
		public override EbnfProduction ToProduction()
		{
			return this;
		}

		/// <summary>
		/// Performs an implicit conversion from <see cref="EbnfAlternation" /> to <see cref="EbnfProduction" />.
		/// </summary>
		/// <param name="term">An EBNF term.</param>
		/// <returns>An <see cref="EbnfProduction" />.</returns>
		public static implicit operator EbnfProduction(EbnfAlternation term)
		{
			// A null term converts to a null production instead of throwing, so null can flow into
			// the | operator.
			if (term == null)
				return null;

			return term.ToProduction();
		}

		/// <summary>
		/// Performs an implicit conversion from <see cref="EbnfConcatenation" /> to <see cref="EbnfProduction" />.
		/// </summary>
		/// <param name="term">An EBNF term.</param>
		/// <returns>An <see cref="EbnfProduction" />.</returns>
		public static implicit operator EbnfProduction(EbnfConcatenation term)
		{
			if (term == null)
				return null;

			return term.ToProduction();
		}

		/// <summary>
		/// Performs an implicit conversion from <see cref="EbnfNonTerminal" /> to <see cref="EbnfProduction" />.
		/// </summary>
		/// <param name="term">An EBNF term.</param>
		/// <returns>An <see cref="EbnfProduction" />.</returns>
		public static implicit operator EbnfProduction(EbnfNonTerminal term)
		{
			if (term == null)
				return null;

			return term.ToProduction();
		}

		/// <summary>
		/// Performs an implicit conversion from <see cref="EbnfQuantifier" /> to <see cref="EbnfProduction" />.
		/// </summary>
		/// <param name="term">An EBNF term.</param>
		/// <returns>An <see cref="EbnfProduction" />.</returns>
		public static implicit operator EbnfProduction(EbnfQuantifier term)
		{
			if (term == null)
				return null;

			return term.ToProduction();
		}

		/// <summary>
		/// Performs an implicit conversion from <see cref="EbnfTerminal" /> to <see cref="EbnfProduction" />.
		/// </summary>
		/// <param name="term">An EBNF term.</param>
		/// <returns>An <see cref="EbnfProduction" />.</returns>
		public static implicit operator EbnfProduction(EbnfTerminal term)
		{
			if (term == null)
				return null;

			return term.ToProduction();
		}

		/// <summary>
		/// Performs an alternation between two EBNF terms.
		/// </summary>
		/// <param name="left">The left EBNF term.</param>
		/// <param name="right">The right EBNF term.</param>
		/// <returns>An <see cref="EbnfAlternation" />.</returns>
		public static EbnfAlternation operator |(EbnfProduction left, EbnfProduction right)
		{
			// Either operand may be null, and a production whose pattern is not an alternation
			// counts as a plain branch.
			EbnfAlternation la = (left == null ? null : left.PatternExpression as EbnfAlternation);
			EbnfAlternation ra = (right == null ? null : right.PatternExpression as EbnfAlternation);

			// If left operand is an alternation...
			if ((la != null) && (la.Productions != null))
			{
				// When both sides are alternations, the right side's non-null branches are
				// appended to the left one in order, and the right alternation is dropped.
				if (ra != null)
				{
					if (ra.Productions != null)
					{
						foreach (EbnfProduction item in ra.Productions)
							if (item != null)
								la.Productions.Add(item);
					}
				}
				else
					la.Productions.Add(right);

				// The existing left alternation is returned instead of a new one, which keeps
				// chained a | b | c flat.
				return la;
			}

			// If right operand is an alternation...
			if ((ra != null) && (ra.Productions != null))
			{
				// Left is appended after the right alternation's branches, so in this case branch
				// order does not follow operand order.
				ra.Productions.Add(left);
				return ra;
			}

			// Create a new alternation...
			return new EbnfAlternation(new EbnfProduction[] { left, right });
		}

	}
}
