namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
    public class LambdaExpression : Expression {
        
        private Modifiers _modifiers;
        
        private System.Collections.Generic.IList<ParameterDeclaration> _parameters;
        
        private System.Collections.Generic.IList<Statement> _statements;
        
        public override int Id {
            get {
                return 10069;
            }
        }
        
        public Modifiers Modifiers {
            get {
                return this._modifiers;
            }
            set {
                this._modifiers = value;
            }
        }
        
        public System.Collections.Generic.IList<ParameterDeclaration> Parameters {
            get {
                if ((this._parameters == null)) {
                    this._parameters = new System.Collections.Generic.List<ParameterDeclaration>();
                }
                return this._parameters;
            }
        }
        
        public bool HasParameters {
            get {
                return ((this._parameters != null) 
                            && (0 < this._parameters.Count));
            }
        }
        
        public System.Collections.Generic.IList<Statement> Statements {
            get {
                if ((this._statements == null)) {
                    this._statements = new System.Collections.Generic.List<Statement>();
                }
                return this._statements;
            }
        }
        
        public bool HasStatements {
            get {
                return ((this._statements != null) 
                            && (0 < this._statements.Count));
            }
        }
        
        protected override System.Collections.Generic.IEnumerator<QuaneniaSoftware.Text.Parsing.IAstNode> GetChildrenEnumerator() {
            System.Collections.Generic.IEnumerator<QuaneniaSoftware.Text.Parsing.IAstNode> childEnumerator = this.GetChildrenEnumeratorInternal();
            if ((childEnumerator != null)) {
                for (; childEnumerator.MoveNext(); ) {
                    yield return childEnumerator.Current;
                }
            }
            if ((this._parameters != null)) {
                foreach (QuaneniaSoftware.Text.Parsing.IAstNode pendingNode in this._parameters) {
                    yield return pendingNode;
                }
            }
            if ((this._statements != null)) {
                foreach (QuaneniaSoftware.Text.Parsing.IAstNode lastNode in this._statements) {
                    yield return lastNode;
                }
            }
        }
        
        private System.Collections.Generic.IEnumerator<QuaneniaSoftware.Text.Parsing.IAstNode> GetChildrenEnumeratorInternal() {
            return base.GetChildrenEnumerator();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
    public class LetQueryOperator : QueryOperator {
        
        private RangeVariableDeclaration _projection;
        
        public override int Id {
            get {
                return 10070;
            }
        }
        
        public RangeVariableDeclaration Projection {
            get {
                return this._projection;
            }
            set {
                this._projection = value;
            }
        }
        
        protected override System.Collections.Generic.IEnumerator<QuaneniaSoftware.Text.Parsing.IAstNode> GetChildrenEnumerator() {
            return this.GetChildrenEnumeratorInternal();
        }
        
        private System.Collections.Generic.IEnumerator<QuaneniaSoftware.Text.Parsing.IAstNode> GetChildrenEnumeratorInternal() {
            return base.GetChildrenEnumerator();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
    public class LiteralExpression : Expression {
        
        private LiteralExpressionKind _kind;
        
        private string _stringValue;
        
        public override int Id {
            get {
                return 10071;
            }
        }
        
        public LiteralExpressionKind Kind {
            get {
                return this._kind;
            }
            set {
                this._kind = value;
            }
        }
        
        public string StringValue {
            get {
                return this._stringValue;
            }
            set {
                this._stringValue = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
    public class LocalVariableDeclaration : Statement {
        
        private System.Collections.Generic.IList<VariableDeclarator> _declarators;
        
        public override int Id {
            get {
                return 10072;
            }
        }
        
        public System.Collections.Generic.IList<VariableDeclarator> Declarators {
            get {
                if ((this._declarators == null)) {
                    this._declarators = new System.Collections.Generic.List<VariableDeclarator>();
                }
                return this._declarators;
            }
        }
        
        public bool HasDeclarators {
            get {
                return ((this._declarators != null) 
                            && (0 < this._declarators.Count));
            }
        }
        
        protected override System.Collections.Generic.IEnumerator<QuaneniaSoftware.Text.Parsing.IAstNode> GetChildrenEnumerator() {
            System.Collections.Generic.IEnumerator<QuaneniaSoftware.Text.Parsing.IAstNode> childEnumerator = this.GetChildrenEnumeratorInternal();
            if ((childEnumerator != null)) {
                for (; childEnumerator.MoveNext(); ) {
                    yield return childEnumerator.Current;
                }
            }
            if ((this._declarators != null)) {
                foreach (QuaneniaSoftware.Text.Parsing.IAstNode pendingNode in this._declarators) {
                    yield return pendingNode;
                }
            }
        }
        
        private System.Collections.Generic.IEnumerator<QuaneniaSoftware.Text.Parsing.IAstNode> GetChildrenEnumeratorInternal() {
            return base.GetChildrenEnumerator();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
    public class LockStatement : Statement {
        
        private Statement _childStatement;
        
        private Expression _expression;
        
        public override int Id {
            get {
                return 10073;
            }
        }
        
        public Statement ChildStatement {
            get {
                return this._childStatement;
            }
            set {
                this._childStatement = value;
            }
        }
        
        public Expression Expression {
            get {
                return this._expression;
            }
            set {
                this._expression = value;
            }
        }
        
        protected override System.Collections.Generic.IEnumerator<QuaneniaSoftware.Text.Parsing.IAstNode> GetChildrenEnumerator() {
            return this.GetChildrenEnumeratorInternal();
        }
        
        private System.Collections.Generic.IEnumerator<QuaneniaSoftware.Text.Parsing.IAstNode> GetChildrenEnumeratorInternal() {
            return base.GetChildrenEnumerator();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
    public class MemberAccess : Expression {
        
        private string _alias;
        
        private MemberAccessKind _kind;
        
        private SimpleName _name;
        
        private Expression _targetExpression;
        
        public override int Id {
            get {
                return 10074;
            }
        }
        
        public string Alias {
            get {
                return this._alias;
            }
            set {
                this._alias = value;
            }
        }
        
        public MemberAccessKind Kind {
            get {
                return this._kind;
            }
            set {
                this._kind = value;
            }
        }
        
        public SimpleName Name {
            get {
                return this._name;
            }
            set {
                this._name = value;
            }
        }
        
        public Expression TargetExpression {
            get {
                return this._targetExpression;
            }
            set {
                this._targetExpression = value;
            }
        }
        
        protected override System.Collections.Generic.IEnumerator<QuaneniaSoftware.Text.Parsing.IAstNode> GetChildrenEnumerator() {
            return this.GetChildrenEnumeratorInternal();
        }
        
        private System.Collections.Generic.IEnumerator<QuaneniaSoftware.Text.Parsing.IAstNode> GetChildrenEnumeratorInternal() {
            return base.GetChildrenEnumerator();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
    public class NamespaceDeclaration : QuaneniaSoftware.Text.Parsing.Implementation.AstNodeBase {
        
        private NamespaceBody _body;
        
        private QualifiedName _name;
        
        public override int Id {
            get {
                return 10078;
            }
        }
        
        public NamespaceBody Body {
            get {
                return this._body;
            }
            set {
                this._body = value;
            }
        }
        
        public QualifiedName Name {
            get {
                return this._name;
            }
            set {
                this._name = value;
            }
        }
        
        protected override System.Collections.Generic.IEnumerator<QuaneniaSoftware.Text.Parsing.IAstNode> GetChildrenEnumerator() {
            return this.GetChildrenEnumeratorInternal();
        }
        
        private System.Collections.Generic.IEnumerator<QuaneniaSoftware.Text.Parsing.IAstNode> GetChildrenEnumeratorInternal() {
            return base.GetChildrenEnumerator();
        }
    }
    
}
