namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using QuaneniaSoftware.Products.Text.LLParser;
	using TreeConstruction;

	/// <summary>
	/// Represents an EBNF grammar terminal.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Ebnf")]
	public sealed class EbnfTerminal : EbnfSymbol
	{
		/// <summary>
		/// May be null; ToString then falls back to the bare "Terminal" text.
		/// </summary>
		private Terminal terminal;

		/// <summary>
		/// Initializes a new instance of the <see cref="EbnfTerminal" /> class.
		/// </summary>
		/// <param name="terminal">The <see cref="Terminal" /> value.</param>
		public EbnfTerminal(Terminal terminal)
		{
			this.terminal = terminal;
		}

		/// <summary>
		/// Gets a value indicating whether the node can report errors.
		/// </summary>
		/// <value>A value indicating whether the node can report errors.</value>
		/// <remarks>Normally terminals (tokens) are reported.</remarks>
		internal override bool CanReportErrors
		{
			// Unlike a non-terminal, a terminal reports errors regardless of any alias, and even
			// when no terminal is set.
			get { return true; }
		}

		/// <summary>
		/// Returns an enumerator for accessing the child nodes of the grammar node.
		/// </summary>
		internal override IEnumerable<IGrammarNode> Children
		{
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
            get { return this.terminal; }
        }
		
        /// <summary>
        /// Returns the compiled node type of this node.
        /// </summary>
        internal override SymbolKind Type
		{
			get { return SymbolKind.EbnfTerminal; }
		}

		/// <summary>
		/// Gets or sets the <see cref="Terminal" /> of the node.
		/// </summary>
		/// <value>The <see cref="Terminal" /> of the node.</value>
		public Terminal Terminal
		{
			get { return this.terminal; }
			set 
			{ 
                // The same rule as EbnfNonTerminal: changing the terminal after compiling would
                // leave the compiled data describing the old one.
                if (this.IsCompiled)
                {
                    var resourceKey = SRName.InvalidGrammarModification;
                    var message = SR.GetString(resourceKey);
                    throw new InvalidOperationException(message);
                }
	
				this.terminal = value; 
			}
		}

        /// <summary>
        /// Returns a string that represents the grammar node.
        /// </summary>
        /// <returns>A string that represents the grammar node.</returns>
        public override string ToString()
        {
			if (this.terminal != null)
			{
				// The key comes first; the id is used only when the key is null or empty, so key
				// "Id" gives "Terminal <Id>" and id 7 with no key gives "Terminal (7)".
				if (!string.IsNullOrEmpty(this.terminal.Key)) return "Terminal <" + this.terminal.Key + ">";
				if (this.terminal.Id.HasValue) return "Terminal (" + this.terminal.Id.Value + ")";
			}

			// Reached when there is no terminal, or when it has neither a key nor an id.
			return "Terminal";
        }
	}
}
