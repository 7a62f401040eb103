namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Globalization;
    using System.Text;
    using QuaneniaSoftware.Text.Parsing.Implementation;
    using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
    
    
    // Type: QualifiedName
    [GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
    public class QualifiedName : AstNodeBase, IQualifiedName {
        
        private string fAlias;
        
        private IList<int> fArrayRankSpecifiers;
        
        private IList<SimpleName> fIdentifiers;
        
        private bool fIsGlobal;
        
        private int fPointerLevel;
        
        public override int Id {
            get {
                return 10089;
            }
        }
        
        public string Alias {
            get {
                return this.fAlias;
            }
            set {
                this.fAlias = value;
            }
        }

        public IList<int> ArrayRankSpecifiers {
            get {
                if ((this.fArrayRankSpecifiers == null)) {
                    this.fArrayRankSpecifiers = new List<int>();
                }
                return this.fArrayRankSpecifiers;
            }
        }
        
        public bool HasArrayRankSpecifiers {
            get {
                return ((this.fArrayRankSpecifiers != null) 
                            && (this.fArrayRankSpecifiers.Count > 0));
            }
        }
        
        public IList<SimpleName> Identifiers {
            get {
                if ((this.fIdentifiers == null)) {
                    this.fIdentifiers = new List<SimpleName>();
                }
                return this.fIdentifiers;
            }
        }
        
        public bool HasIdentifiers {
            get {
                return ((this.fIdentifiers != null) 
                            && (this.fIdentifiers.Count > 0));
            }
        }
        
        public bool IsGlobal {
            get {
                return this.fIsGlobal;
            }
            set {
                this.fIsGlobal = value;
            }
        }
        
        public int PointerLevel {
            get {
                return this.fPointerLevel;
            }
            set {
                this.fPointerLevel = value;
            }
        }
        
        public QualifiedName() {
        }
        
        public QualifiedName(string alias, bool isGlobal, params SimpleName[] identifiers) : 
                this() {
            this.Alias = alias;
            this.IsGlobal = isGlobal;
            if ((identifiers != null)) {
                
                foreach (SimpleName identifier in identifiers) {
                    
                    if ((identifier != null)) {
                        this.Identifiers.Add(identifier);
                    }
                }
            }
        }
        
        internal QualifiedName(string namespaceFullName) {
            if ((string.IsNullOrEmpty(namespaceFullName) == false)) {
                string[] identifierList = namespaceFullName.Split(new char[] {
                                '.'});
                if ((identifierList != null)) {
                    foreach (string identifier in identifierList) {
                        this.Identifiers.Add(new SimpleName(identifier, new QualifiedName[0]));
                    }
                }
            }
        }
        
        IQualifiedName IQualifiedName.Clone() {
            return this.Clone();
        }
        
        IList<ISimpleName> IQualifiedName.Identifiers {
            get {
                if ((this.HasIdentifiers == false)) {
                    return new ISimpleName[0];
                }
                IList<SimpleName> identifierList = this.Identifiers;
                int count = identifierList.Count;
                ISimpleName[] identifiers = new ISimpleName[count];
                for (int i = 0; (i < identifiers.Length); i++) {
                    identifiers[i] = this.Identifiers[i];
                }
                return identifiers;
            }
        }
        
        public QualifiedName Clone() {
            QualifiedName qualifiedName = new QualifiedName();
            qualifiedName.StartOffset = this.StartOffset;
            qualifiedName.EndOffset = this.EndOffset;
            // COPY MEMBERS.
            qualifiedName.Alias = this.Alias;
            qualifiedName.IsGlobal = this.IsGlobal;
            qualifiedName.PointerLevel = this.PointerLevel;
            // COPY COLLECTION MEMBERS.
            QualifiedName __qualifiedName = qualifiedName;
            if (this.HasArrayRankSpecifiers) {
                foreach (int item in this.ArrayRankSpecifiers) {
                    __qualifiedName.ArrayRankSpecifiers.Add(item);
                }
            }
            if (this.HasIdentifiers) {
                foreach (SimpleName item in this.Identifiers) {
                    __qualifiedName.Identifiers.Add(item.Clone());
                }
            }
            return qualifiedName;
        }
        
        public override bool Equals(object obj) {
            QualifiedName name = (obj as QualifiedName);
            if ((name == null)) {
                return false;
            }
            if (((this.HasIdentifiers != name.HasIdentifiers) 
                        || (this.Identifiers.Count != name.Identifiers.Count))) {
                return false;
            }
            int i;
            for (i = (this.Identifiers.Count - 1); (i >= 0); i--) {
                if (((this.Identifiers[i] == null) 
                            || (this.Identifiers[i].Equals(name.Identifiers[i]) == false))) {
                    return false;
                }
            }
            if (((this.HasArrayRankSpecifiers != name.HasArrayRankSpecifiers) 
                        || (this.ArrayRankSpecifiers.Count != name.ArrayRankSpecifiers.Count))) {
                return false;
            }
            for (i = (this.ArrayRankSpecifiers.Count - 1); (i >= 0); i--) {
                if ((this.ArrayRankSpecifiers[i].Equals(name.ArrayRankSpecifiers[i]) == false)) {
                    return false;
                }
            }
            return (((Alias == name.Alias) 
                        && (IsGlobal == name.IsGlobal)) 
                        && (PointerLevel == name.PointerLevel));
        }
        
        public override int GetHashCode() {
            int hashCode = base.GetHashCode();
            if (this.HasIdentifiers) {
                foreach (SimpleName identifier in this.Identifiers) {
                    if ((identifier != null)) {
                        hashCode = (hashCode ^ identifier.GetHashCode());
                    }
                }
            }
            return hashCode;
        }
        
        public override string ToString() {
            StringBuilder sb = new StringBuilder();
            if ((string.IsNullOrEmpty(this.Alias) == false)) {
                sb.Append(this.Alias);
                sb.Append(Resources2.ResourceStrings.GetStringAt(6754));
            }
            else {
                if (this.IsGlobal) {
                    sb.Append(Resources2.ResourceStrings.GetStringAt(19584));
                }
            }
            if (this.HasIdentifiers) {
                bool first = true;
                foreach (SimpleName identifier in this.Identifiers) {
                    if ((first == false)) {
                        sb.Append(Resources2.ResourceStrings.GetStringAt(6231));
                    }
                    first = false;
                    sb.Append(identifier.ToString());
                }
            }
            if ((this.PointerLevel > 0)) {
                sb.Append(new string('*', this.PointerLevel));
            }
            if (this.HasArrayRankSpecifiers) {
                foreach (int rank in this.ArrayRankSpecifiers) {
                    sb.Append(Resources2.ResourceStrings.GetStringAt(5739));
                    if ((rank > 1)) {
                        sb.Append(new string(',', (rank - 1)));
                    }
                    sb.Append(Resources2.ResourceStrings.GetStringAt(6026));
                }
            }
            return sb.ToString();
        }
        
        public override string Value {
            get {
                return string.Format(CultureInfo.CurrentCulture, Resources2.ResourceStrings.GetStringAt(19597), new object[] {
                            this.GetType().Name,
                            this.ToString()});
            }
        }
    }
}
