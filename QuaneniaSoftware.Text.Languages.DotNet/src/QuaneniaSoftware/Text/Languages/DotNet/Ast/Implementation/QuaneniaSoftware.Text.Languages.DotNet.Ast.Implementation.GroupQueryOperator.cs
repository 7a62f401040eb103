namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
    public class GroupQueryOperator : QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.QueryOperator {
        
        private QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.RangeVariableDeclaration key;
        
        private QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.RangeVariableDeclaration projection;
        
        private QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.RangeVariableDeclaration source;
        
        public override int Id {
            get {
                return 10054;
            }
        }

        
        public QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.RangeVariableDeclaration Key {
            get {
                return this.key;
            }
            set {
                this.key = value;
            }
        }

        
        public QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.RangeVariableDeclaration Projection {
            get {
                return this.projection;
            }
            set {
                this.projection = value;
            }
        }

        
        public QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.RangeVariableDeclaration Source {
            get {
                return this.source;
            }
            set {
                this.source = value;
            }
        }

		/// <summary>
		/// Initializes a new <see cref="GroupQueryOperator"/> instance.
		/// </summary>
		public GroupQueryOperator() {
		}
	}
}
