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
    public class PropertyBody : AstNodeBase {
        
        private IList<AccessorDeclaration> accessors;
        
        public override int Id {
            get {
                return 10087;
            }
        }
        
        public IList<AccessorDeclaration> Accessors {
            get {
                if ((this.accessors == null)) {
                    this.accessors = new List<AccessorDeclaration>();
                }
                return this.accessors;
            }
        }
        
        public bool HasAccessors {
            get {
                if ((this.accessors != null)) {
                    int num = this.accessors.Count;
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
            if ((this.accessors != null)) {
                foreach (AccessorDeclaration accessor in this.accessors) {
                    yield return accessor;
                }
            }
        }
    }
}
