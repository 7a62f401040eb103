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
    public class NamespaceBody : AstNodeBase {
        
        private IList<IAstNode> members;
        
        public override int Id {
            get {
                return 10077;
            }
        }
        
        public IList<IAstNode> Members {
            get {
                if ((this.members == null)) {
                    this.members = new List<IAstNode>();
                }
                return this.members;
            }
        }
        
        public bool HasMembers {
            get {
                if ((this.members != null)) {
                    int num = this.members.Count;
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
            if ((this.members != null)) {
                IEnumerator<IAstNode> membersEnumerator = this.members.GetEnumerator();
                while (membersEnumerator.MoveNext()) {
                    yield return membersEnumerator.Current;
                }
            }
        }
    }
}
