namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
    using System;
    using System.CodeDom.Compiler;
    
    
    // Type: SelectQueryOperator
    [GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
    public class SelectQueryOperator : QueryOperator {
        
        private RangeVariableDeclaration fProjection;
        
        public override int Id {
            get {
                return 10098;
            }
        }
        
        public RangeVariableDeclaration Projection {
            get {
                return this.fProjection;
            }
            set {
                this.fProjection = value;
            }
        }
        
        public SelectQueryOperator() {
        }
    }
}
