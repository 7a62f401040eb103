namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
    using System;
    using System.CodeDom.Compiler;
    
    
    // Type: ReturnStatement
    [GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
    public class ReturnStatement : Statement {
        
        private Expression fExpression;
        
        public override int Id {
            get {
                return 10095;
            }
        }
        
        public Expression Expression {
            get {
                return this.fExpression;
            }
            set {
                this.fExpression = value;
            }
        }
        
        public ReturnStatement() {
        }
    }
}
