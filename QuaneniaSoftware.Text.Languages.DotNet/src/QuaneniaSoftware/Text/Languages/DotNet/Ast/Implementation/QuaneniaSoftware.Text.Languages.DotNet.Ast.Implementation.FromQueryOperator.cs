using System.Collections.Generic;
namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
    public class FromQueryOperator : QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.QueryOperator {
        
        private System.Collections.Generic.IList<QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.RangeVariableDeclarator> declarators;
        
        public override int Id {
            get {
                return 10052;
            }
        }

        
        public System.Collections.Generic.IList<QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.RangeVariableDeclarator> Declarators {
            get {
                if ((this.declarators == null)) {
                    this.declarators = new System.Collections.Generic.List<QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.RangeVariableDeclarator>();
                }
                return this.declarators;
            }
        }

        
        public bool HasDeclarators {
            get {
                if ((this.declarators != null)) {
                    if ((this.declarators.Count > 0)) {
                        return true;
                    }
                }
                return false;
            }
        }

		/// <summary>
		/// Initializes a new <see cref="FromQueryOperator"/> instance.
		/// </summary>
		public FromQueryOperator() {
		}
	}
}
