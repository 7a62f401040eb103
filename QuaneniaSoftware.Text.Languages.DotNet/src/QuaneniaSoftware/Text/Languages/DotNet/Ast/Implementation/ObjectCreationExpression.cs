namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
    using System.CodeDom.Compiler;
    using QuaneniaSoftware.Text.Parsing.Implementation;
    using System.Collections.Generic;
    
    
    [GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
    public class ObjectCreationExpression : Expression {
        
        private IList<Argument> arguments;
        
        private InitializerExpression initializer;
        
        private QualifiedName type;
        
        public override int Id {
            get {
                return 10079;
            }
        }
        
        public IList<Argument> Arguments {
            get {
                if ((this.arguments == null)) {
                    this.arguments = new List<Argument>();
                }
                return this.arguments;
            }
        }
        
        public bool HasArguments {
            get {
                if ((this.arguments != null)) {
                    int count;
                    count = this.arguments.Count;
                    if ((count > 0)) {
                        return true;
                    }
                }
                return false;
            }
        }
        
        public InitializerExpression Initializer {
            get {
                return this.initializer;
            }
            set {
                this.initializer = value;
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
        
        protected override IEnumerator<QuaneniaSoftware.Text.Parsing.IAstNode> GetChildrenEnumerator() {
            IEnumerator<QuaneniaSoftware.Text.Parsing.IAstNode> baseEnumerator = base.GetChildrenEnumerator();
            while (baseEnumerator.MoveNext()) {
                QuaneniaSoftware.Text.Parsing.IAstNode child = baseEnumerator.Current;
                yield return child;
            }
            if ((this.type != null)) {
                yield return this.type;
            }
            if ((this.arguments != null)) {
                IEnumerator<Argument> argumentEnumerator = this.arguments.GetEnumerator();
                while (argumentEnumerator.MoveNext()) {
                    yield return argumentEnumerator.Current;
                }
            }
            if ((this.initializer != null)) {
                yield return this.initializer;
            }
            yield break;
        }
    }
}
