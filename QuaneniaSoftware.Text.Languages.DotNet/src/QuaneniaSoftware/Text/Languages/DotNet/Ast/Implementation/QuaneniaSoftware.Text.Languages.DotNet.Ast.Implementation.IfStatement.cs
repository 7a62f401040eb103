using System.Collections.Generic;
namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
    public class IfStatement : QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Statement {
        
        private QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Expression conditionExpression;
        
        private System.Collections.Generic.IList<QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.ElseIfSection> elseIfSections;
        
        private QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Statement falseStatement;
        
        private QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Statement trueStatement;
        
        public override int Id {
            get {
                return 10055;
            }
        }

        
        public QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Expression ConditionExpression {
            get {
                return this.conditionExpression;
            }
            set {
                this.conditionExpression = value;
            }
        }

        
        public System.Collections.Generic.IList<QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.ElseIfSection> ElseIfSections {
            get {
                if ((this.elseIfSections == null)) {
                    this.elseIfSections = new System.Collections.Generic.List<QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.ElseIfSection>();
                }
                return this.elseIfSections;
            }
        }

        
        public bool HasElseIfSections {
            get {
                if ((this.elseIfSections != null)) {
                    if ((this.elseIfSections.Count > 0)) {
                        return true;
                    }
                }
                return false;
            }
        }

        
        public QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Statement FalseStatement {
            get {
                return this.falseStatement;
            }
            set {
                this.falseStatement = value;
            }
        }

        
        public QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Statement TrueStatement {
            get {
                return this.trueStatement;
            }
            set {
                this.trueStatement = value;
            }
        }

		/// <summary>
		/// Initializes a new <see cref="IfStatement"/> instance.
		/// </summary>
		public IfStatement() {
		}
	}
}
