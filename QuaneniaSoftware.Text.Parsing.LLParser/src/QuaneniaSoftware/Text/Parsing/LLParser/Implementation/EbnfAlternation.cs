namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {
    using System;
    using System.Collections.Generic;
    using TreeConstruction;
    
    
    /// <summary>
    /// Represents a collection of EBNF productions, which allows a recognition position to select between terms.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Ebnf")]
    public sealed class EbnfAlternation : EbnfQuantifiableTerm {
        
        /// <summary>
        /// Starts empty rather than null, so the productions list is never null even when the
        /// constructor gets a null array.
        /// </summary>
        private EbnfProductionCollection productions = new EbnfProductionCollection();
        
        // Internal property that returns a list of child contexts
        internal override IEnumerable<IGrammarNode> Children {
            get {
                // Exposes each production as a child grammar node, in list order, so grammar walks
                // visit every alternative.
                foreach (EbnfProduction production in this.Productions) {
                    yield return production;
                }
            }
        }
        
        // Internal property that returns whether the term is a scope
        internal override bool IsScope {
            get {
                // An alternation always opens its own scope, since each production inside it is a
                // separate recognition path.
                return true;
            }
        }
        
        // Internal property that returns the type of EBNF term
        internal override SymbolKind Type {
            get {
                return SymbolKind.Alternation;
            }
        }
        
        /// <summary>
        /// Initializes a new instance of the EbnfAlternation class.
        /// </summary>
        /// <param name="productions">The productions for the new alternation.</param>
        public EbnfAlternation(params EbnfProduction[] productions) {
            // A null params array leaves the alternation with no productions instead of throwing.
            if (productions != null) {
                foreach (EbnfProduction production in productions) {
                    this.productions.Add(production);
                }
            }
        }
        
        // Internal method that is called when the grammar is assigned
        internal override void OnGrammarAssigned() {
            base.OnGrammarAssigned();
            // Marks the productions list compiled only while a grammar is attached, and uncompiled
            // again when the grammar is cleared.
            if (this.productions != null) {
                this.productions.IsCompiled = (this.Grammar != null);
            }
        }
        
        /// <summary>
        /// Gets the productions being selected from.
        /// </summary>
        /// <value>A list of productions.</value>
        public IList<EbnfProduction> Productions {
            get {
                return this.productions;
            }
        }
        
        /// <summary>
        /// Returns the string representation of the object.
        /// </summary>
        /// <returns>The string representation of the object.</returns>
        public override string ToString() {
            // Shows only the kind and production count, for example "(<Alternation: count=2>)",
            // not the productions themselves.
            return (("(<" + "Alternation" + ":" + " count=") 
                        + (this.Productions.Count + ">)"));
        }
    }
}
