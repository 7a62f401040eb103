/*
 * Supplies the seven classification types that BatchFile highlighting uses, each exposed as a
 * property that resolves its type lazily against a single highlighting style registry. On first
 * access, a property asks the registry for a type by its name. If the registry has none, the
 * property creates the type, registers it with a default style and caches it in a field, so later
 * reads skip the registry. A type already in the registry is reused without registering a new
 * style for it. RegisterAll reads every property in turn, which forces all seven to be resolved
 * and returns them together.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;
using System;
using System.Collections.Generic;
using System.Windows.Media;


namespace QuaneniaSoftware.Text.Languages.BatchFile
{
    /// <summary>
    /// Provides standard classification types for the BatchFile language.
    /// </summary>
    public class BatchFileClassificationTypeProvider : IBatchFileClassificationTypeProvider
    {
        /// <summary>
        /// Assigned only by the constructor, so every property getter looks up and registers
        /// through this same registry instance.
        /// </summary>
        private IHighlightingStyleRegistry registry;

        // Cached classification types
        private IClassificationType comment;
        private IClassificationType identifier;
        private IClassificationType keyword;
        private IClassificationType number;
        private IClassificationType label;
        private IClassificationType variable;
        /// <summary>
        /// Backs the String property and stays null until that getter first runs.
        /// </summary>
        private IClassificationType strin;

        /// <summary>
        /// Chains to the other constructor with null, which makes the provider fall back to the
        /// ambient registry.
        /// </summary>
        public BatchFileClassificationTypeProvider()
          : this(null) { }

        public BatchFileClassificationTypeProvider(IHighlightingStyleRegistry targetRegistry)
        {
            // A null argument selects AmbientHighlightingStyleRegistry.Instance instead of leaving
            // the field null, so the getters below never dereference a missing registry.
            if (targetRegistry != null)
                this.registry = targetRegistry;
            else
                this.registry = QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.AmbientHighlightingStyleRegistry.Instance;
        }

        /// <summary>
        /// Gets a classification type named &quot;Comment&quot;.
        /// </summary>
        public IClassificationType Comment
        {
            get
            {
                // The null check is the cache. Once the field is set, whether by lookup or by
                // creation, it never returns to null, so the registry is consulted only on the
                // first read.
                if (this.comment == null)
                {
                    string name = "Comment";
                    // A type registered earlier under the key "Comment" by any caller is reused as
                    // is, and the style below is not applied to it.
                    this.comment = registry.GetClassificationType(name);
                    if (this.comment == null)
                    {
                        // The name serves as both the key and the display name. The new style has
                        // an opaque foreground of ARGB (255, 0, 128, 0), and its other three style
                        // arguments are null.
                        this.comment = new ClassificationType(name, name);
                        registry.Register(
                                this.comment,
                                new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0, 128, 0)), null, null, null, HighlightingStyleLineStyle.Dotted | HighlightingStyleLineStyle.Normal));
                    }
                }
                // Non-null from here on, whether the type was found in the registry or newly
                // created.
                return this.comment;
            }
        }

        /// <summary>
        /// Gets a classification type named &quot;Identifier&quot;.
        /// </summary>
        public IClassificationType Identifier
        {
            get
            {
                if (this.identifier == null)
                {
                    string name = "Identifier";
                    this.identifier = registry.GetClassificationType(name);
                    if (this.identifier == null)
                    {
                        // Registered with a parameterless HighlightingStyle, so unlike Comment it
                        // gets no foreground brush from this provider.
                        this.identifier = new ClassificationType(name, name);
                        registry.Register(
                                this.identifier,
                                new HighlightingStyle());
                    }
                }
                return this.identifier;
            }
        }

        /// <summary>
        /// Gets a classification type named &quot;Keyword&quot;.
        /// </summary>
        public IClassificationType Keyword
        {
            get
            {
                if (this.keyword == null)
                {
                    string name = "Keyword";
                    this.keyword = registry.GetClassificationType(name);
                    if (this.keyword == null)
                    {
                        // Follows the same lookup-then-register order as Comment, with a
                        // foreground of ARGB (255, 0, 0, 255) when newly registered.
                        this.keyword = new ClassificationType(name, name);
                        registry.Register(
                                this.keyword,
                                new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0, 0, 255)), null, null, null, HighlightingStyleLineStyle.Dotted | HighlightingStyleLineStyle.Normal));
                    }
                }
                return this.keyword;
            }
        }

        /// <summary>
        /// Gets a classification type named &quot;Number&quot;.
        /// </summary>
        public IClassificationType Number
        {
            get
            {
                if (this.number == null)
                {
                    string name = "Number";
                    this.number = registry.GetClassificationType(name);
                    if (this.number == null)
                    {
                        // Like Identifier, a newly created Number type is registered with an empty
                        // HighlightingStyle and no brush.
                        this.number = new ClassificationType(name, name);
                        registry.Register(
                                this.number,
                                new HighlightingStyle());
                    }
                }
                return this.number;
            }
        }

        /// <summary>
        /// Gets a classification type named &quot;Label&quot;.
        /// </summary>
        public IClassificationType Label
        {
            get
            {
                if (this.label == null)
                {
                    string name = "Label";
                    this.label = registry.GetClassificationType(name);
                    if (this.label == null)
                    {
                        // If newly registered, the foreground is ARGB (255, 0, 128, 128).
                        this.label = new ClassificationType(name, name);
                        registry.Register(
                                this.label,
                                new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0, 128, 128)), null, null, null, HighlightingStyleLineStyle.Dotted | HighlightingStyleLineStyle.Normal));
                    }
                }
                return this.label;
            }
        }

        /// <summary>
        /// Gets a classification type named &quot;Variable&quot;.
        /// </summary>
        public IClassificationType BatchFileVariable
        {
            get
            {
                if (this.variable == null)
                {
                    // The registry key is "Variable", not the property name BatchFileVariable, so
                    // lookups elsewhere must use this key.
                    string name = "Variable";
                    this.variable = registry.GetClassificationType(name);
                    if (this.variable == null)
                    {
                        // Only this type takes its display name from the Resources class rather
                        // than repeating the key. The foreground, if newly registered, is ARGB
                        // (255, 128, 0, 128).
                        this.variable = new ClassificationType(name, QuaneniaSoftware.Text.Languages.BatchFile.Resources.ClassificationTypeVariableDisplayName);
                        registry.Register(
                                this.variable,
                                new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 128, 0, 128)), null, null, null, HighlightingStyleLineStyle.Dotted | HighlightingStyleLineStyle.Normal));
                    }
                }
                return this.variable;
            }
        }

        /// <summary>
        /// Gets a classification type named &quot;String&quot;.
        /// </summary>
        public IClassificationType String
        {
            get
            {
                if (this.strin == null)
                {
                    string name = "String";
                    // The backing field is named strin, while the registry key is "String".
                    this.strin = registry.GetClassificationType(name);
                    if (this.strin == null)
                    {
                        // A newly created String type gets a foreground of ARGB (255, 128, 0, 0).
                        this.strin = new ClassificationType(name, name);
                        registry.Register(
                                this.strin,
                                new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 128, 0, 0)), null, null, null, HighlightingStyleLineStyle.Dotted | HighlightingStyleLineStyle.Normal));
                    }
                }
                return this.strin;
            }
        }

        /// <summary>
        /// Gets the <see cref="IHighlightingStyleRegistry"/> that synchronizes classification and highlighting styles for the provider.
        /// </summary>
        public IHighlightingStyleRegistry Registry { get { return this.registry; } }

        /// <summary>
        /// Returns all classification types and highlighting styles.  May be used to load an already-populated highlighting style registry or to reset defaults.
        /// </summary>
        /// <returns>All classification types and highlighting styles.</returns>
        public IEnumerable<IClassificationType> RegisterAll()
        {
            // Each element reads a property, so building this array resolves all seven types in
            // this order and registers any the registry lacks. A second call returns the cached
            // fields without touching the registry again. Types resolved from an already-populated
            // registry keep their existing styles.
            return new IClassificationType[] {
                this.Comment,
                this.Identifier,
                this.Keyword,
                this.Number,
                this.Label,
                this.BatchFileVariable,
                this.String,
            };
        }
    }
}
