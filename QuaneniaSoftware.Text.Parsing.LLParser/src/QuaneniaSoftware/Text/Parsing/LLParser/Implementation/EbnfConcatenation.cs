namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {
    using System;
    using System.Collections.Generic;
    using QuaneniaSoftware.Products.Text.LLParser;
    using TreeConstruction;
    
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Ebnf")]
    public sealed class EbnfConcatenation : EbnfQuantifiableTerm {
        
        /// <summary>
        /// Starts empty so Terms is never null, even when the constructor receives a null array.
        /// </summary>
        private EbnfTermList terms = new EbnfTermList();
        
        // Internal property that returns a list of child contexts
        internal override IEnumerable<IGrammarNode> Children {
            get {
                // Yields the terms in sequence order, which is the order they must be matched in.
                foreach (EbnfTerm term in this.Terms) {
                    yield return term;
                }
            }
        }

        // Internal method that is called when the grammar is assigned
        internal override void OnGrammarAssigned() {
            base.OnGrammarAssigned();
            if (this.terms != null) {
                // The term list is compiled only while a grammar is assigned; clearing the grammar
                // sets it back to uncompiled.
                this.terms.IsCompiled = (this.Grammar != null);
            }
        }
        
        // Internal property that returns the type of EBNF term
        internal override SymbolKind Type {
            get {
                return SymbolKind.Concatenation;
            }
        }
        
        /// <summary>
        /// The label can be read from the base term but never set on a concatenation; any
        /// assignment throws NotSupportedException.
        /// </summary>
        public override string Label {
            get {
                return base.Label;
            }
            set {
                throw new NotSupportedException(SR.GetString(SRName.ExILLParserReadOnlyLabel));
            }
        }
        
        /// <summary>
        /// Initializes a new instance of the EbnfConcatenation class.
        /// </summary>
        /// <param name="terms">The terms for the new concatenation.</param>
        public EbnfConcatenation(params EbnfTerm[] terms) {
            // A null params array produces an empty concatenation rather than an exception.
            if (terms != null) {
                foreach (EbnfTerm term in terms) {
                    this.terms.Add(term);
                }
            }
        }
        
        /// <summary>
        /// Gets the terms being concatenated.
        /// </summary>
        /// <value>A list of terms.</value>
        public IList<EbnfTerm> Terms {
            get {
                return this.terms;
            }
        }
        
        /// <summary>
        /// Returns the string representation of the object.
        /// </summary>
        /// <returns>The string representation of the object.</returns>
        public override string ToString() {
            // Shows the kind and term count only, for example "(<Concatenation: count=3>)".
            return (("(<" + "Concatenation" + ":" + " count=") 
                        + (this.Terms.Count + ">)"));
        }
    }
}
