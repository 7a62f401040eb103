using System.Collections.Generic;
namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
    public class ForStatement : QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Statement {
        
        private QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Statement childStatement;
        
        private QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Expression conditionExpression;
        
        private System.Collections.Generic.IList<QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Expression> initializerExpressions;
        
        private System.Collections.Generic.IList<QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Expression> iteratorExpressions;
        
        public override int Id {
            get {
                return 10051;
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

        
        public QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Expression ConditionExpression {
            get {
                return this.conditionExpression;
            }
            set {
                this.conditionExpression = value;
            }
        }

        
        public System.Collections.Generic.IList<QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Expression> InitializerExpressions {
            get {
                if ((this.initializerExpressions == null)) {
                    this.initializerExpressions = new System.Collections.Generic.List<QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Expression>();
                }
                return this.initializerExpressions;
            }
        }

        
        public bool HasInitializerExpressions {
            get {
                if ((this.initializerExpressions != null)) {
                    if ((this.initializerExpressions.Count > 0)) {
                        return true;
                    }
                }
                return false;
            }
        }

        
        public System.Collections.Generic.IList<QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Expression> IteratorExpressions {
            get {
                if ((this.iteratorExpressions == null)) {
                    this.iteratorExpressions = new System.Collections.Generic.List<QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Expression>();
                }
                return this.iteratorExpressions;
            }
        }

        
        public bool HasIteratorExpressions {
            get {
                if ((this.iteratorExpressions != null)) {
                    if ((this.iteratorExpressions.Count > 0)) {
                        return true;
                    }
                }
                return false;
            }
        }

		/// <summary>
		/// Initializes a new <see cref="ForStatement"/> instance.
		/// </summary>
		public ForStatement() {
		}
	}
}
