namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
    using System.CodeDom.Compiler;
    using QuaneniaSoftware.Text.Parsing.Implementation;
    using System.Collections.Generic;
    
    
    [GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
    public class ParameterDeclaration : AstNodeBase {
        
        private IList<AttributeSection> attributeSections;
        
        private Expression initializer;
        
        private ParameterModifiers modifiers;
        
        private SimpleName name;
        
        private QualifiedName type;
        
        public override int Id {
            get {
                return 10084;
            }
        }
        
        public IList<AttributeSection> AttributeSections {
            get {
                if ((this.attributeSections == null)) {
                    this.attributeSections = new List<AttributeSection>();
                }
                return this.attributeSections;
            }
        }
        
        public bool HasAttributeSections {
            get {
                if ((this.attributeSections != null)) {
                    int count;
                    count = this.attributeSections.Count;
                    if ((count > 0)) {
                        return true;
                    }
                }
                return false;
            }
        }
        
        public Expression Initializer {
            get {
                return this.initializer;
            }
            set {
                this.initializer = value;
            }
        }
        
        public ParameterModifiers Modifiers {
            get {
                return this.modifiers;
            }
            set {
                this.modifiers = value;
            }
        }
        
        public SimpleName Name {
            get {
                return this.name;
            }
            set {
                this.name = value;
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
            if ((this.attributeSections != null)) {
                IEnumerator<AttributeSection> attributeSectionEnumerator = this.attributeSections.GetEnumerator();
                while (attributeSectionEnumerator.MoveNext()) {
                    yield return attributeSectionEnumerator.Current;
                }
            }
            if ((this.type != null)) {
                yield return this.type;
            }
            if ((this.name != null)) {
                yield return this.name;
            }
            if ((this.initializer != null)) {
                yield return this.initializer;
            }
            yield break;
        }
    }
}
