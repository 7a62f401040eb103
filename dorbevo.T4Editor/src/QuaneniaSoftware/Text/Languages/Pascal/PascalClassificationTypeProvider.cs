/*
 * Supplies six highlighting classification types for Pascal text (comment, identifier, keyword,
 * number, operator and string) and creates each one the first time it is read. Each property
 * resolves a name from a string id and asks the registry for a type with that name. Only when the
 * registry has none does it build a new type and register it with a default style. The result is
 * cached in a field, so later reads never touch the registry. RegisterAll reads every property in
 * turn, which forces all six into the registry before a lexer or tagger asks for them.
 */
namespace QuaneniaSoftware.Text.Languages.Pascal
{
    using QuaneniaSoftware.Text.Implementation;
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Media;

    public class PascalClassificationTypeProvider : IPascalClassificationTypeProvider
    {
        /// <summary>
        /// Every lookup and registration goes through this registry. It is set once in the
        /// constructor, and a null argument there is replaced by the ambient registry instance.
        /// </summary>
        private IHighlightingStyleRegistry _targetRegistry;
        /// <summary>
        /// These six fields are lazy caches, one per property. Each stays null until its property
        /// is first read, then holds the same instance for the life of this provider.
        /// </summary>
        private IClassificationType _commentClassificationType;
        private IClassificationType _identifierClassificationType;
        private IClassificationType _keywordClassificationType;
        private IClassificationType _numberClassificationType;
        private IClassificationType _operatorClassificationType;
        private IClassificationType _stringClassificationType;

        /// <summary>
        /// Passes null, so the ambient registry is used.
        /// </summary>
        public PascalClassificationTypeProvider() : this(null)
        {
        }

        public PascalClassificationTypeProvider(IHighlightingStyleRegistry targetRegistry)
        {
            // A caller-supplied registry takes precedence. Without one, types are looked up in and
            // added to the ambient singleton.
            if (targetRegistry != null)
                this._targetRegistry = targetRegistry;
            else
                this._targetRegistry = QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.AmbientHighlightingStyleRegistry.Instance;
        }

        public IClassificationType Comment
        {
            get
            {
                // The registry lookup comes before creation. A type already registered under this
                // name, for example by another provider instance, is then reused with its existing
                // style instead of being registered a second time.
                if (this._commentClassificationType == null)
                {
                    string name = Support.StringResolver.ResolveString(25707);
                    this._commentClassificationType = this._targetRegistry.GetClassificationType(name);
                    if (this._commentClassificationType == null)
                    {
                        // The same resolved string is passed as both constructor arguments. The
                        // brush is opaque green: alpha 255, red 0, green 128, blue 0.
                        this._commentClassificationType = new ClassificationType(name, Support.StringResolver.ResolveString(25707));
                        _targetRegistry.Register(_commentClassificationType, new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0, 128, 0))));
                    }
                }
                return this._commentClassificationType;
            }
        }

        public IClassificationType Identifier
        {
            get
            {
                if (this._identifierClassificationType == null)
                {
                    string name = Support.StringResolver.ResolveString(25729);
                    this._identifierClassificationType = this._targetRegistry.GetClassificationType(name);
                    if (this._identifierClassificationType == null)
                    {
                        this._identifierClassificationType = new ClassificationType(name, Support.StringResolver.ResolveString(25729));
                        // Identifiers register a HighlightingStyle built with no brush, unlike
                        // comments, keywords and strings.
                        _targetRegistry.Register(_identifierClassificationType, new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle());
                    }
                }
                return this._identifierClassificationType;
            }
        }

        public IClassificationType Keyword
        {
            get
            {
                if (this._keywordClassificationType == null)
                {
                    string name = Support.StringResolver.ResolveString(25746);
                    this._keywordClassificationType = this._targetRegistry.GetClassificationType(name);
                    if (this._keywordClassificationType == null)
                    {
                        this._keywordClassificationType = new ClassificationType(name, Support.StringResolver.ResolveString(25746));
                        // Keywords are opaque pure blue: alpha 255, red 0, green 0, blue 255.
                        _targetRegistry.Register(_keywordClassificationType, new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0, 0, 255))));
                    }
                }
                return this._keywordClassificationType;
            }
        }

        public IClassificationType Number
        {
            get
            {
                if (this._numberClassificationType == null)
                {
                    string name = Support.StringResolver.ResolveString(25759);
                    this._numberClassificationType = this._targetRegistry.GetClassificationType(name);
                    if (this._numberClassificationType == null)
                    {
                        this._numberClassificationType = new ClassificationType(name, Support.StringResolver.ResolveString(25759));
                        // Numbers, like identifiers and operators, get a style with no brush.
                        _targetRegistry.Register(_numberClassificationType, new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle());
                    }
                }
                return this._numberClassificationType;
            }
        }

        public IClassificationType Operator
        {
            get
            {
                if (this._operatorClassificationType == null)
                {
                    string name = Support.StringResolver.ResolveString(33342);
                    this._operatorClassificationType = this._targetRegistry.GetClassificationType(name);
                    if (this._operatorClassificationType == null)
                    {
                        this._operatorClassificationType = new ClassificationType(name, Support.StringResolver.ResolveString(33342));
                        _targetRegistry.Register(_operatorClassificationType, new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle());
                    }
                }
                return this._operatorClassificationType;
            }
        }

        public IClassificationType String
        {
            get
            {
                if (this._stringClassificationType == null)
                {
                    string name = Support.StringResolver.ResolveString(23861);
                    this._stringClassificationType = this._targetRegistry.GetClassificationType(name);
                    if (this._stringClassificationType == null)
                    {
                        this._stringClassificationType = new ClassificationType(name, Support.StringResolver.ResolveString(23861));
                        // Strings are opaque dark red: red 128, green 0, blue 0.
                        _targetRegistry.Register(_stringClassificationType, new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 128, 0, 0))));
                    }
                }
                return this._stringClassificationType;
            }
        }

        public IHighlightingStyleRegistry Registry
        {
            get { return this._targetRegistry; }
        }

        /// <summary>
        /// Building the array reads each property in order, which runs any pending lookup or
        /// registration. A second call registers nothing new, because every field is already
        /// cached. It just returns the same six instances in a new array.
        /// </summary>
        public System.Collections.Generic.IEnumerable<IClassificationType> RegisterAll()
        {

            return new IClassificationType[] { Comment, Identifier, Keyword, Number, Operator, String };
        }
    }
}
