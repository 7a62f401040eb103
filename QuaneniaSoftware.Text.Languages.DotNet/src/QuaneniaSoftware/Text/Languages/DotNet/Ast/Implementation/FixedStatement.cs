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
    public class FixedStatement : Statement {
        
        private Statement childStatement;
        private IList<VariableDeclarator> variableDeclarators;
        
        public override int Id {
            get {
                return 10049;
            }
        }
        
        public Statement ChildStatement {
            get {
                return this.childStatement;
            }
            set {
                this.childStatement = value;
            }
        }
        
        public IList<VariableDeclarator> VariableDeclarators {
            get {
                if ((this.variableDeclarators == null)) {
                    this.variableDeclarators = new List<VariableDeclarator>();
                }
                return this.variableDeclarators;
            }
        }
        
        public bool HasVariableDeclarators {
            get {
                if ((this.variableDeclarators != null)) {
                    int num = this.variableDeclarators.Count;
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
            if ((this.variableDeclarators != null)) {
                IEnumerator<VariableDeclarator> e1 = this.variableDeclarators.GetEnumerator();
                while (e1.MoveNext()) {
                    yield return e1.Current;
                }
            }
            if ((this.childStatement != null)) {
                yield return this.childStatement;
            }
        }
    }
}
