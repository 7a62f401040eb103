namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
    using System.CodeDom.Compiler;
    using QuaneniaSoftware.Text.Parsing.Implementation;
    using System.Collections.Generic;
    
    
    [GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
    public class ParenthesizedExpression : Expression {
        
        private Expression childExpression;
        
        public override int Id {
            get {
                return 10085;
            }
        }
        
        public Expression ChildExpression {
            get {
                return this.childExpression;
            }
            set {
                this.childExpression = value;
            }
        }
        
        protected override IEnumerator<QuaneniaSoftware.Text.Parsing.IAstNode> GetChildrenEnumerator() {
            IEnumerator<QuaneniaSoftware.Text.Parsing.IAstNode> baseEnumerator = base.GetChildrenEnumerator();
            while (baseEnumerator.MoveNext()) {
                yield return baseEnumerator.Current;
            }
            if ((this.childExpression != null)) {
                yield return this.childExpression;
            }
            yield break;
        }
    }
}
