using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;

using System;
using System.Collections.Generic;
using System.Windows.Media;
using Support;

namespace QuaneniaSoftware.Text.Languages.C
{
    /// <summary>
    /// Represents a classification type registration provider for the C language.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "11.2.550.0")]
    public class CClassificationTypeProvider : ICClassificationTypeProvider
    {
        private IHighlightingStyleRegistry registry;

        private IClassificationType keyword;
        private IClassificationType identifier;
        private IClassificationType @operator;
        private IClassificationType number;
        private IClassificationType @string;
        private IClassificationType pathspec;
        private IClassificationType comment;
        private IClassificationType preprocessorKeyword;

        /// <summary>
        /// Initializes a new instance of the <see cref="CClassificationTypeProvider"/> class.
        /// </summary>
        public CClassificationTypeProvider() : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CClassificationTypeProvider"/> class.
        /// </summary>
        /// <param name="targetRegistry">The <see cref="IHighlightingStyleRegistry"/> to register classification types with.</param>
        public CClassificationTypeProvider(IHighlightingStyleRegistry targetRegistry)
        {
            this.registry = (targetRegistry != null ? targetRegistry : AmbientHighlightingStyleRegistry.Instance);
        }

        /// <summary>
        /// Gets the <see cref="IClassificationType"/> for the KEYWORD identifier.
        /// </summary>
        public IClassificationType Keyword
        {
            get
            {
                if (this.keyword == null)
                {
                    string @classificationTypeKey = StringResolver.ResolveString(25746);
                    this.keyword = this.registry.GetClassificationType(@classificationTypeKey);
                    if (this.keyword == null)
                    {
                        this.keyword = new QuaneniaSoftware.Text.Implementation.ClassificationType(@classificationTypeKey, StringResolver.ResolveString(25746));
                        this.registry.Register(this.keyword, new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb((byte)(255), (byte)(0), (byte)(0), (byte)(255))), null, null, null, QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.HighlightingStyleLineStyle.Double));
                    }
                }
                return this.keyword;
            }
        }

        /// <summary>
        /// Gets the <see cref="IClassificationType"/> for the IDENTIFIER identifier.
        /// </summary>
        public IClassificationType Identifier
        {
            get
            {
                if (this.identifier == null)
                {
                    string @classificationTypeKey = StringResolver.ResolveString(25729);
                    this.identifier = this.registry.GetClassificationType(@classificationTypeKey);
                    if (this.identifier == null)
                    {
                        this.identifier = new QuaneniaSoftware.Text.Implementation.ClassificationType(@classificationTypeKey, StringResolver.ResolveString(25729));
                        this.registry.Register(this.identifier, new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle());
                    }
                }
                return this.identifier;
            }
        }

        /// <summary>
        /// Gets the <see cref="IClassificationType"/> for the OPERATOR identifier.
        /// </summary>
        public IClassificationType Operator
        {
            get
            {
                if (this.@operator == null)
                {
                    string @classificationTypeKey = StringResolver.ResolveString(33342);
                    this.@operator = this.registry.GetClassificationType(@classificationTypeKey);
                    if (this.@operator == null)
                    {
                        this.@operator = new QuaneniaSoftware.Text.Implementation.ClassificationType(@classificationTypeKey, StringResolver.ResolveString(33342));
                        this.registry.Register(this.@operator, new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle());
                    }
                }
                return this.@operator;
            }
        }

        /// <summary>
        /// Gets the <see cref="IClassificationType"/> for the NUMBER identifier.
        /// </summary>
        public IClassificationType Number
        {
            get
            {
                if (this.number == null)
                {
                    string @classificationTypeKey = StringResolver.ResolveString(25759);
                    this.number = this.registry.GetClassificationType(@classificationTypeKey);
                    if (this.number == null)
                    {
                        this.number = new QuaneniaSoftware.Text.Implementation.ClassificationType(@classificationTypeKey, StringResolver.ResolveString(25759));
                        this.registry.Register(this.number, new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle());
                    }
                }
                return this.number;
            }
        }

        /// <summary>
        /// Gets the <see cref="IClassificationType"/> for the STRING identifier.
        /// </summary>
        public IClassificationType String
        {
            get
            {
                if (this.@string == null)
                {
                    string @classificationTypeKey = StringResolver.ResolveString(23861);
                    this.@string = this.registry.GetClassificationType(@classificationTypeKey);
                    if (this.@string == null)
                    {
                        this.@string = new QuaneniaSoftware.Text.Implementation.ClassificationType(@classificationTypeKey, StringResolver.ResolveString(23861));
                        this.registry.Register(this.@string, new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb((byte)(255), (byte)(128), (byte)(0), (byte)(0))), null, null, null, QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.HighlightingStyleLineStyle.Double));
                    }
                }
                return this.@string;
            }
        }

        /// <summary>
        /// Gets the <see cref="IClassificationType"/> for the PATHSPEC identifier.
        /// </summary>
        public IClassificationType PathSpec
        {
            get
            {
                if (this.pathspec == null)
                {
                    string @classificationTypeKey = StringResolver.ResolveString(33355);
                    this.pathspec = this.registry.GetClassificationType(@classificationTypeKey);
                    if (this.pathspec == null)
                    {
                        this.pathspec = new QuaneniaSoftware.Text.Implementation.ClassificationType(@classificationTypeKey, StringResolver.ResolveString(33355));
                        this.registry.Register(this.pathspec, new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb((byte)(255), (byte)(128), (byte)(0), (byte)(0))), null, null, null, QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.HighlightingStyleLineStyle.Double));
                    }
                }
                return this.pathspec;
            }
        }

        /// <summary>
        /// Gets the <see cref="IClassificationType"/> for the COMMENT identifier.
        /// </summary>
        public IClassificationType Comment
        {
            get
            {
                if (this.comment == null)
                {
                    string @classificationTypeKey = StringResolver.ResolveString(25707);
                    this.comment = this.registry.GetClassificationType(@classificationTypeKey);
                    if (this.comment == null)
                    {
                        this.comment = new QuaneniaSoftware.Text.Implementation.ClassificationType(@classificationTypeKey, StringResolver.ResolveString(25707));
                        this.registry.Register(this.comment, new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb((byte)(255), (byte)(0), (byte)(128), (byte)(0))), null, null, null, QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.HighlightingStyleLineStyle.Double));
                    }
                }
                return this.comment;
            }
        }

        /// <summary>
        /// Gets the <see cref="IClassificationType"/> for the PREPROCESSOR_KEYWORD identifier.
        /// </summary>
        public IClassificationType PreprocessorKeyword
        {
            get
            {
                if (this.preprocessorKeyword == null)
                {
                    string @classificationTypeKey = StringResolver.ResolveString(33368);
                    this.preprocessorKeyword = this.registry.GetClassificationType(@classificationTypeKey);
                    if (this.preprocessorKeyword == null)
                    {
                        this.preprocessorKeyword = new QuaneniaSoftware.Text.Implementation.ClassificationType(@classificationTypeKey, StringResolver.ResolveString(33397));
                        this.registry.Register(this.preprocessorKeyword, new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb((byte)(255), (byte)(0), (byte)(0), (byte)(255))), null, null, null, QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.HighlightingStyleLineStyle.Double));
                    }
                }
                return this.preprocessorKeyword;
            }
        }

        /// <summary>
        /// Gets the <see cref="IHighlightingStyleRegistry"/> with which the classification types are registered.
        /// </summary>
        public IHighlightingStyleRegistry Registry
        {
            get { return this.registry; }
        }

        /// <summary>
        /// Registers all classification types.
        /// </summary>
        public IEnumerable<IClassificationType> RegisterAll()
        {
            return new IClassificationType[] {
                this.Keyword,
                this.Identifier,
                this.Operator,
                this.Number,
                this.String,
                this.PathSpec,
                this.Comment,
                this.PreprocessorKeyword
            };
        }
    }
}
