namespace QuaneniaSoftware.Text.Languages.Python {
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using QuaneniaSoftware.Text;
    using QuaneniaSoftware.Text.Implementation;
    using QuaneniaSoftware.Text.Utility;
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;
    using QuaneniaSoftware.Windows.Media;
    using System.Windows.Media;
    
    /// <summary>
    /// Represents a provider for lexical classifications in the laguage.
    /// </summary>
    [GeneratedCodeAttribute("LanguageDesigner", "11.2.550.0")]
    public class PythonClassificationTypeProvider : IPythonClassificationTypeProvider {
        
        private IHighlightingStyleRegistry registry;
        
        private IClassificationType keywordClassificationType;

        private IClassificationType pythonSystemIdentifierClassificationType;

        private IClassificationType operatorClassificationType;

        private IClassificationType numberClassificationType;

        private IClassificationType stringClassificationType;

        private IClassificationType commentClassificationType;
        
        /// <summary>
        /// Initializes a new instance of the PythonClassificationTypeProvider class.
        /// </summary>
        public PythonClassificationTypeProvider() : 
                this(null) {
        }
        
        /// <summary>
        /// Initializes a new instance of the PythonClassificationTypeProvider class.
        /// </summary>
        /// <param name="targetRegistry">The target <see cref="IHighlightingStyleRegistry"/> to register with.</param>
        public PythonClassificationTypeProvider(IHighlightingStyleRegistry targetRegistry) {
            if ((targetRegistry != null)) {
                this.registry = targetRegistry;
            }
            else {
                this.registry = AmbientHighlightingStyleRegistry.Instance;
            }
        }
        
        /// <summary>
        /// Gets the Keyword <see cref="IClassificationType"/>.
        /// </summary>
        public IClassificationType Keyword {
            get {
                if ((this.keywordClassificationType == null)) {
                    string classificationId = "Python.Keyword";
                    this.keywordClassificationType = this.registry.GetClassificationType(classificationId);
                    if ((this.keywordClassificationType == null)) {
                    this.keywordClassificationType = new ClassificationType("Python.Keyword", "Python.Keyword");
                        this.registry.Register(this.keywordClassificationType, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0, 0, 255)), null, null, null, HighlightingStyleLineStyle.Squiggle));
                    }
                }
                
                return this.keywordClassificationType;
            }
        }

        /// <summary>
        /// Gets the PythonSystemIdentifier <see cref="IClassificationType"/>.
        /// </summary>
        public IClassificationType PythonSystemIdentifier {
            get {
                if ((this.pythonSystemIdentifierClassificationType == null)) {
                    string classificationId = "Python.PythonSystemIdentifier";
                    this.pythonSystemIdentifierClassificationType = this.registry.GetClassificationType(classificationId);
                    if ((this.pythonSystemIdentifierClassificationType == null)) {
                    this.pythonSystemIdentifierClassificationType = new ClassificationType("Python.PythonSystemIdentifier", "Python System Identifier");
                        this.registry.Register(this.pythonSystemIdentifierClassificationType, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 128, 0, 128)), null, null, null, HighlightingStyleLineStyle.Squiggle));
                    }
                }
                
                return this.pythonSystemIdentifierClassificationType;
            }
        }

        /// <summary>
        /// Gets the Operator <see cref="IClassificationType"/>.
        /// </summary>
        public IClassificationType Operator {
            get {
                if ((this.operatorClassificationType == null)) {
                    string classificationId = "Python.Operator";
                    this.operatorClassificationType = this.registry.GetClassificationType(classificationId);
                    if ((this.operatorClassificationType == null)) {
                    this.operatorClassificationType = new ClassificationType("Python.Operator", "Python.Operator");
                        this.registry.Register(this.operatorClassificationType, new HighlightingStyle());
                    }
                }
                
                return this.operatorClassificationType;
            }
        }

        /// <summary>
        /// Gets the Number <see cref="IClassificationType"/>.
        /// </summary>
        public IClassificationType Number {
            get {
                if ((this.numberClassificationType == null)) {
                    string classificationId = "Python.Number";
                    this.numberClassificationType = this.registry.GetClassificationType(classificationId);
                    if ((this.numberClassificationType == null)) {
                    this.numberClassificationType = new ClassificationType("Python.Number", "Python.Number");
                        this.registry.Register(this.numberClassificationType, new HighlightingStyle());
                    }
                }
                
                return this.numberClassificationType;
            }
        }

        /// <summary>
        /// Gets the String <see cref="IClassificationType"/>.
        /// </summary>
        public IClassificationType String {
            get {
                if ((this.stringClassificationType == null)) {
                    string classificationId = "Python.String";
                    this.stringClassificationType = this.registry.GetClassificationType(classificationId);
                    if ((this.stringClassificationType == null)) {
                    this.stringClassificationType = new ClassificationType("Python.String", "Python.String");
                        this.registry.Register(this.stringClassificationType, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 128, 0, 0)), null, null, null, HighlightingStyleLineStyle.Squiggle));
                    }
                }
                
                return this.stringClassificationType;
            }
        }

        /// <summary>
        /// Gets the Comment <see cref="IClassificationType"/>.
        /// </summary>
        public IClassificationType Comment {
            get {
                if ((this.commentClassificationType == null)) {
                    string classificationId = "Python.Comment";
                    this.commentClassificationType = this.registry.GetClassificationType(classificationId);
                    if ((this.commentClassificationType == null)) {
                    this.commentClassificationType = new ClassificationType("Python.Comment", "Python.Comment");
                        this.registry.Register(this.commentClassificationType, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0, 128, 0)), null, null, null, HighlightingStyleLineStyle.Squiggle));
                    }
                }
                
                return this.commentClassificationType;
            }
        }
        
        /// <summary>
        /// Gets the target <see cref="IHighlightingStyleRegistry"/> being registered with.
        /// </summary>
        public IHighlightingStyleRegistry Registry {
            get {
                return this.registry;
            }
        }
        
        /// <summary>
        /// Returns all defined <see cref="IClassificationType"/> items.
        /// </summary>
        /// <returns>An <see cref="IEnumerable{T}"/> that contains all defined <see cref="IClassificationType"/> items.</returns>
        /// <remarks>This method will force initialization of all <see cref="IClassificationType"/> items.</remarks>
        public IEnumerable<IClassificationType> RegisterAll() {
            IClassificationType[] result = new IClassificationType[] {
                    this.Keyword,
                    this.PythonSystemIdentifier,
                    this.Operator,
                    this.Number,
                    this.String,
                    this.Comment};
            return result;
        }
    }
}
