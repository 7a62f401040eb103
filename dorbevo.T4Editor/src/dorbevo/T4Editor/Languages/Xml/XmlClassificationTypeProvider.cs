namespace dorbevo.T4Editor.Languages.Xml {
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Windows.Media;

    using QuaneniaSoftware.Text;
    using QuaneniaSoftware.Text.Implementation;
    using QuaneniaSoftware.Text.Tagging;
    using QuaneniaSoftware.Text.Tagging.Implementation;
    using QuaneniaSoftware.Text.Parsing;

    using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;

    /// <summary>
    /// Associates <see cref="HighlightingStyle" />s with <see cref="ClassificationType" />s in a specific <see cref="HighlightingStyleRegistry" />.
    /// </summary>
    [GeneratedCode("LanguageDesigner", "11.2.550.0")]
    public class XmlClassificationTypeProvider : IXmlClassificationTypeProvider {
            private IHighlightingStyleRegistry _targetRegistry;
            private IClassificationType _XmlAttribute;
            private IClassificationType _XmlAttributeValue;
            private IClassificationType _XmlCDataSection;
            private IClassificationType _XmlComment;
            private IClassificationType _XmlDeclaration;
            private IClassificationType _XmlDelimiter;
            private IClassificationType _XmlEntity;
            private IClassificationType _XmlName;
            private IClassificationType _XmlProcessingInstruction;

            /// <summary>
            /// Initializes a new instance of the <see cref="XmlClassificationTypeProvider" /> class.
            /// </summary>
            public XmlClassificationTypeProvider() : this(null) {
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="XmlClassificationTypeProvider" /> class.
            /// </summary>
            /// <param name="targetRegistry">The <see cref="HighlightingStyleRegistry" /> to manage the <see cref="IClassificationType" />s and default <see cref="HighlightingStyle" />s for.</param>
            public XmlClassificationTypeProvider(IHighlightingStyleRegistry targetRegistry) {
                if (targetRegistry == null) this._targetRegistry = AmbientHighlightingStyleRegistry.Instance;
                else _targetRegistry = targetRegistry;
            }
            
            /// <summary>
            /// Gets the <see cref="IClassificationType" /> with an ID of <c>XmlAttribute</c>.
            /// </summary>
            public IClassificationType XmlAttribute {
                get {
                    if (this._XmlAttribute == null) {
                        string typeID = "XmlAttribute";
                        this._XmlAttribute = _targetRegistry.GetClassificationType(typeID);
                        if (this._XmlAttribute == null) {
                            this._XmlAttribute = new ClassificationType(typeID, "Attribute");
                            _targetRegistry.Register(_XmlAttribute, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 255, 0, 0)), null, default(bool?), default(bool?), HighlightingStyleLineStyle.Default));
                        }
                    }
                    return _XmlAttribute;
                }
            }
            
            /// <summary>
            /// Gets the <see cref="IClassificationType" /> with an ID of <c>XmlAttributeValue</c>.
            /// </summary>
            public IClassificationType XmlAttributeValue {
                get {
                    if (this._XmlAttributeValue == null) {
                        string typeID = "XmlAttributeValue";
                        this._XmlAttributeValue = _targetRegistry.GetClassificationType(typeID);
                        if (this._XmlAttributeValue == null) {
                            this._XmlAttributeValue = new ClassificationType(typeID, "Attribute Value");
                            _targetRegistry.Register(_XmlAttributeValue, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0, 0, 255)), null, default(bool?), default(bool?), HighlightingStyleLineStyle.Default));
                        }
                    }
                    return _XmlAttributeValue;
                }
            }
            
            /// <summary>
            /// Gets the <see cref="IClassificationType" /> with an ID of <c>XmlCDataSection</c>.
            /// </summary>
            public IClassificationType XmlCDataSection {
                get {
                    if (this._XmlCDataSection == null) {
                        string typeID = "XmlCDataSection";
                        this._XmlCDataSection = _targetRegistry.GetClassificationType(typeID);
                        if (this._XmlCDataSection == null) {
                            this._XmlCDataSection = new ClassificationType(typeID, "CData Section");
                            _targetRegistry.Register(_XmlCDataSection, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 128, 128, 128)), null, default(bool?), default(bool?), HighlightingStyleLineStyle.Default));
                        }
                    }
                    return _XmlCDataSection;
                }
            }
            
            /// <summary>
            /// Gets the <see cref="IClassificationType" /> with an ID of <c>XmlComment</c>.
            /// </summary>
            public IClassificationType XmlComment {
                get {
                    if (this._XmlComment == null) {
                        string typeID = "XmlComment";
                        this._XmlComment = _targetRegistry.GetClassificationType(typeID);
                        if (this._XmlComment == null) {
                            this._XmlComment = new ClassificationType(typeID, "Comment");
                            _targetRegistry.Register(_XmlComment, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0, 128, 0)), null, default(bool?), default(bool?), HighlightingStyleLineStyle.Default));
                        }
                    }
                    return _XmlComment;
                }
            }
            
            /// <summary>
            /// Gets the <see cref="IClassificationType" /> with an ID of <c>XmlDeclaration</c>.
            /// </summary>
            public IClassificationType XmlDeclaration {
                get {
                    if (this._XmlDeclaration == null) {
                        string typeID = "XmlDeclaration";
                        this._XmlDeclaration = _targetRegistry.GetClassificationType(typeID);
                        if (this._XmlDeclaration == null) {
                            this._XmlDeclaration = new ClassificationType(typeID, "Declaration");
                            _targetRegistry.Register(_XmlDeclaration, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 255, 0, 255)), null, default(bool?), default(bool?), HighlightingStyleLineStyle.Default));
                        }
                    }
                    return _XmlDeclaration;
                }
            }
            
            /// <summary>
            /// Gets the <see cref="IClassificationType" /> with an ID of <c>XmlDelimiter</c>.
            /// </summary>
            public IClassificationType XmlDelimiter {
                get {
                    if (this._XmlDelimiter == null) {
                        string typeID = "XmlDelimiter";
                        this._XmlDelimiter = _targetRegistry.GetClassificationType(typeID);
                        if (this._XmlDelimiter == null) {
                            this._XmlDelimiter = new ClassificationType(typeID, "Delimiter");
                            _targetRegistry.Register(_XmlDelimiter, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0, 0, 255)), null, default(bool?), default(bool?), HighlightingStyleLineStyle.Default));
                        }
                    }
                    return _XmlDelimiter;
                }
            }
            
            /// <summary>
            /// Gets the <see cref="IClassificationType" /> with an ID of <c>XmlEntity</c>.
            /// </summary>
            public IClassificationType XmlEntity {
                get {
                    if (this._XmlEntity == null) {
                        string typeID = "XmlEntity";
                        this._XmlEntity = _targetRegistry.GetClassificationType(typeID);
                        if (this._XmlEntity == null) {
                            this._XmlEntity = new ClassificationType(typeID, "Entity");
                            _targetRegistry.Register(_XmlEntity, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 255, 0, 0)), null, default(bool?), default(bool?), HighlightingStyleLineStyle.Default));
                        }
                    }
                    return _XmlEntity;
                }
            }
            
            /// <summary>
            /// Gets the <see cref="IClassificationType" /> with an ID of <c>XmlName</c>.
            /// </summary>
            public IClassificationType XmlName {
                get {
                    if (this._XmlName == null) {
                        string typeID = "XmlName";
                        this._XmlName = _targetRegistry.GetClassificationType(typeID);
                        if (this._XmlName == null) {
                            this._XmlName = new ClassificationType(typeID, "Name");
                            _targetRegistry.Register(_XmlName, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 128, 0, 0)), null, default(bool?), default(bool?), HighlightingStyleLineStyle.Default));
                        }
                    }
                    return _XmlName;
                }
            }
            
            /// <summary>
            /// Gets the <see cref="IClassificationType" /> with an ID of <c>XmlProcessingInstruction</c>.
            /// </summary>
            public IClassificationType XmlProcessingInstruction {
                get {
                    if (this._XmlProcessingInstruction == null) {
                        string typeID = "XmlProcessingInstruction";
                        this._XmlProcessingInstruction = _targetRegistry.GetClassificationType(typeID);
                        if (this._XmlProcessingInstruction == null) {
                            this._XmlProcessingInstruction = new ClassificationType(typeID, "Processing Instruction");
                            _targetRegistry.Register(_XmlProcessingInstruction, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 255, 0, 255)), null, default(bool?), default(bool?), HighlightingStyleLineStyle.Default));
                        }
                    }
                    return _XmlProcessingInstruction;
                }
            }
            
            /// <summary>
            /// Gets the <see cref="IHighlightingStyleRegistry" /> that the <see cref="IClassificationType" />s will be registered to.
            /// </summary>
            public IHighlightingStyleRegistry Registry {
                get {
                    return this._targetRegistry;
                }
            }
            
            /// <summary>
            /// Registers all <see cref="IClassificationType" />s in the specified <see cref="HighlightingStyleRegistry" />.
            /// </summary>
            /// <returns>
            /// An enumerable collection of <see cref="IClassificationType" />s on which registration was performed.
            /// </returns>
            public IEnumerable<IClassificationType> RegisterAll() {
                IClassificationType[] result = new IClassificationType[9];
                result[0] = this.XmlAttribute;
                result[1] = this.XmlAttributeValue;
                result[2] = this.XmlCDataSection;
                result[3] = this.XmlComment;
                result[4] = this.XmlDeclaration;
                result[5] = this.XmlDelimiter;
                result[6] = this.XmlEntity;
                result[7] = this.XmlName;
                result[8] = this.XmlProcessingInstruction;
                return result;
            }
        }
}
