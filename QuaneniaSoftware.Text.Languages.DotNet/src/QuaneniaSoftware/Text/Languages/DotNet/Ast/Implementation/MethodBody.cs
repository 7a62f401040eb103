namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel.Design;
    using System.Diagnostics.CodeAnalysis;
    using QuaneniaSoftware.Text;
    using QuaneniaSoftware.Text.Implementation;
    using QuaneniaSoftware.Text.Languages.DotNet;
    using QuaneniaSoftware.Text.Languages.DotNet.Ast;
    using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
    using QuaneniaSoftware.Text.Parsing;
    using QuaneniaSoftware.Text.Parsing.Implementation;
    using QuaneniaSoftware.Text.RegularExpressions;
    
    [GeneratedCode("LanguageDesigner", "12.2.572.0")]
    public class MethodBody : AstNodeBase {
        
        private IList<Statement> statements;
        
        public override int Id {
            get {
                return 10075;
            }
        }
        
        public IList<Statement> Statements {
            get {
                if ((this.statements == null)) {
                    this.statements = new List<Statement>();
                }
                return this.statements;
            }
        }
        
        public bool HasStatements {
            get {
                if ((this.statements != null)) {
                    int num = this.statements.Count;
                    if ((num > 0)) {
                        return true;
                    }
                }
                return false;
            }
        }
        
        protected override IEnumerator<IAstNode> GetChildrenEnumerator() {
            IEnumerator<IAstNode> e = base.GetChildrenEnumerator();
            while (e.MoveNext()) {
                yield return e.Current;
            }
            if ((this.statements != null)) {
                foreach (Statement statement in this.statements) {
                    yield return statement;
                }
            }
        }
    }
}
