namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    
    
    // Type: QueryExpression
    [GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
    public class QueryExpression : Expression {
        
        private IList<QueryOperator> fQueryOperators;
        
        public override int Id {
            get {
                return 10090;
            }
        }
        
        public IList<QueryOperator> QueryOperators {
            get {
                if ((this.fQueryOperators == null)) {
                    this.fQueryOperators = new List<QueryOperator>();
                }
                return this.fQueryOperators;
            }
        }
        
        public bool HasQueryOperators {
            get {
                return ((this.fQueryOperators != null) 
                            && (this.fQueryOperators.Count > 0));
            }
        }
        
        public QueryExpression() {
        }
    }
}
