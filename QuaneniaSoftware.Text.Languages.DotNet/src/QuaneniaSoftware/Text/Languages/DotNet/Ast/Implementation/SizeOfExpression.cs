namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
    using System;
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
    public class SizeOfExpression : Expression {
        
        private QualifiedName type;
        
        public override int Id {
            get {
                return 10100;
            }
        }
        
        public QualifiedName Type {
            get {
                return this.type;
            }
            set {
                this.type = value;
            }
        }
        
        protected override IEnumerator<IAstNode> GetChildrenEnumerator() {
            IEnumerator<IAstNode> e = base.GetChildrenEnumerator();
            while (e.MoveNext()) {
                yield return e.Current;
            }
            if ((this.Type != null)) {
                yield return this.Type;
            }
        }
    }
}
