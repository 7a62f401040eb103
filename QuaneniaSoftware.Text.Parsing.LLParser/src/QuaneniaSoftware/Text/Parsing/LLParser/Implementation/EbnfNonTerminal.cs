namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using QuaneniaSoftware.Products.Text.LLParser;
	using TreeConstruction;

	/// <summary>
	/// Represents an EBNF grammar non-terminal.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Ebnf")]
	public sealed class EbnfNonTerminal : EbnfSymbol
	{
		/// <summary>
		/// May be null; CanReportErrors and ToString both test for that case.
		/// </summary>
		private NonTerminal nonTerminal;
	
		/// <summary>
		/// Initializes a new instance of the <see cref="EbnfNonTerminal" /> class.
		/// </summary>
		/// <param name="nonTerminal">The <see cref="NonTerminal" /> value.</param>
		public EbnfNonTerminal(NonTerminal nonTerminal)
		{
			this.nonTerminal = nonTerminal;
		}
	
		/// <summary>
		/// Gets a value indicating whether the node can report errors.
		/// </summary>
		/// <value>A value indicating whether the node can report errors.</value>
		/// <remarks>Here, this is only true if the non-terminal has an error alias.</remarks>
		internal override bool CanReportErrors
		{
			get
			{
				// A missing non-terminal counts the same as one without an error alias: neither
				// reports errors.
				string errorAlias = (this.nonTerminal != null ? this.nonTerminal.ErrorAlias : null);
				return !string.IsNullOrEmpty(errorAlias);
			}
		}

		/// <summary>
		/// Returns an enumerator for accessing the child nodes of the grammar node.
		/// </summary>
		internal override IEnumerable<IGrammarNode> Children
		{
			// A reference to a non-terminal is a leaf here; the rules it stands for are not
			// reached through this node.
			get 
			{ 
				// No child nodes
				yield break;
			}
		}
	
        /// <summary>
        /// Gets the <see cref="Symbol" /> for the node.
        /// </summary>
        /// <returns>
        /// The <see cref="Symbol" /> for the node.
        /// </returns>
        internal override Symbol Symbol
        {
            get { return this.nonTerminal; }
        }

        /// <summary>
        /// Returns the compiled node type of this node.
        /// </summary>
        internal override SymbolKind Type
        {
            get { return SymbolKind.EbnfNonTerminal; }
        }
		
		/// <summary>
		/// Gets or sets the <see cref="NonTerminal" /> of the node.
		/// </summary>
		/// <value>The <see cref="NonTerminal" /> of the node.</value>
		public NonTerminal NonTerminal
		{
			get { return this.nonTerminal; }
			set 
			{ 
				// Once compiled, the node cannot be retargeted, since the compiled data was built
				// from the current non-terminal.
				if (this.IsCompiled)
                {
                    var resourceKey = SRName.InvalidGrammarModification;
                    var message = SR.GetString(resourceKey);
                    throw new InvalidOperationException(message);
                }
				
				this.nonTerminal = value; 
			}
		}
	
        /// <summary>
        /// Returns a string that represents the grammar node.
        /// </summary>
        /// <returns>A string that represents the grammar node.</returns>
        public override string ToString()
        {
			// With no non-terminal the text is "NonTerminal " with a trailing space; with key
			// "Expr" it is "NonTerminal <Expr>".
			string modificationString = (this.nonTerminal != null ? "<" + this.nonTerminal.Key + ">" : string.Empty);
			return "NonTerminal " + modificationString;
        }
	}
}
