namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
    public class GoToStatement : QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Statement {
        
        private QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Expression label;
        
        public override int Id {
            get {
                return 10053;
            }
        }

        
        public QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Expression Label {
            get {
                return this.label;
            }
            set {
                this.label = value;
            }
        }

		/// <summary>
		/// Initializes a new <see cref="GoToStatement"/> instance.
		/// </summary>
		public GoToStatement() {
		}
	}
}
