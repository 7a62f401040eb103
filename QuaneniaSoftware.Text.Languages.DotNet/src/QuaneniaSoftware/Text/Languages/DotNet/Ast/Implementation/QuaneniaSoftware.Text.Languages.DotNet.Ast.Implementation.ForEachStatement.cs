namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
    public class ForEachStatement : QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Statement {
        
        private QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Statement childStatement;
        
        private QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Expression elementExpression;
        
        private QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Expression enumerableExpression;
        
        public override int Id {
            get {
                return 10050;
            }
        }

        
        public QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Statement ChildStatement {
            get {
                return this.childStatement;
            }
            set {
                this.childStatement = value;
            }
        }

        
        public QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Expression ElementExpression {
            get {
                return this.elementExpression;
            }
            set {
                this.elementExpression = value;
            }
        }

        
        public QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Expression EnumerableExpression {
            get {
                return this.enumerableExpression;
            }
            set {
                this.enumerableExpression = value;
            }
        }

		/// <summary>
		/// Initializes a new <see cref="ForEachStatement"/> instance.
		/// </summary>
		public ForEachStatement() {
		}
	}
}
