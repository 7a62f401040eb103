namespace QuaneniaSoftware.Text.Languages.Msil {
    using System;
    using System.Windows.Media;
    using QuaneniaSoftware.Text;
    using QuaneniaSoftware.Windows;
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;
    using QuaneniaSoftware.Text.Implementation;
    using System.Collections.Generic;
    using Support;

    /// <summary>
    /// Represents a class that provides typed classification types for the MSIL language.
    /// </summary>
    public class MsilClassificationTypeProvider : IMsilClassificationTypeProvider {

        // Private member variables

        private IHighlightingStyleRegistry registry;

        /// <summary>
        /// Each field stays null until its property getter first runs, and is then reused for the
        /// provider's lifetime.
        /// </summary>
        private IClassificationType cls_comment = null;
        private IClassificationType cls_label = null;
        private IClassificationType cls_identifier = null;
        private IClassificationType cls_keyword = null;
        private IClassificationType cls_number = null;
        private IClassificationType cls_string = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="MsilClassificationTypeProvider"/> class.
        /// </summary>
        public MsilClassificationTypeProvider() : this(null) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MsilClassificationTypeProvider"/> class.
        /// </summary>
        /// <param name="targetRegistry">The <see cref="IHighlightingStyleRegistry"/> instance to register the provided classification types in.</param>
        public MsilClassificationTypeProvider(IHighlightingStyleRegistry targetRegistry) {
            // A null registry falls back to the ambient shared registry, so the parameterless
            // constructor registers styles globally.
            if (targetRegistry != null)
                registry = targetRegistry;
            else registry = AmbientHighlightingStyleRegistry.Instance;
        }

        /// <summary>
        /// Gets the "Comment" <see cref="IClassificationType"/>.
        /// </summary>
        /// <value>The "Comment" <see cref="IClassificationType"/>.</value>
        public IClassificationType Comment { get {
            if (cls_comment == null) {

                // The same resolved string serves as both the registry key and the description of
                // the classification type.
                string key = StringResolver.ResolveString(25707);
                cls_comment = registry.GetClassificationType(key);
                // An existing registration under this key wins, so a style registered earlier by
                // another provider or by user settings is kept rather than overwritten.
                if (cls_comment == null) {
                    cls_comment = new ClassificationType(key, StringResolver.ResolveString(25707));
                    // Comments get an opaque green foreground; the remaining style arguments are
                    // left null, so they take the registry defaults.
                    registry.Register(cls_comment, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0, 128, 0)), null, null, null, HighlightingStyleLineStyle.Default));
                }
            }
            return cls_comment;
        }}

        /// <summary>
        /// Gets the "Label" <see cref="IClassificationType"/>.
        /// </summary>
        /// <value>The "Label" <see cref="IClassificationType"/>.</value>
        public IClassificationType Label { get {
            if (cls_label == null) {

                string key = StringResolver.ResolveString(25720);
                cls_label = registry.GetClassificationType(key);
                if (cls_label == null) {
                    cls_label = new ClassificationType(key, StringResolver.ResolveString(25720));
                    // Labels get an opaque teal foreground (0, 128, 128).
                    registry.Register(cls_label, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0, 128, 128)), null, null, null, HighlightingStyleLineStyle.Default));
                }
            }
            return cls_label;
        }}

        /// <summary>
        /// Gets the "Identifier" <see cref="IClassificationType"/>.
        /// </summary>
        /// <value>The "Identifier" <see cref="IClassificationType"/>.</value>
        public IClassificationType Identifier { get {
            if (cls_identifier == null) {

                string key = StringResolver.ResolveString(25729);
                cls_identifier = registry.GetClassificationType(key);
                if (cls_identifier == null) {
                    cls_identifier = new ClassificationType(key, StringResolver.ResolveString(25729));
                    // Identifiers and numbers are registered with an empty style, so they keep the
                    // editor's default text colour.
                    registry.Register(cls_identifier, new HighlightingStyle());
                }
            }
            return cls_identifier;
        }}

        /// <summary>
        /// Gets the "Keyword" <see cref="IClassificationType"/>.
        /// </summary>
        /// <value>The "Keyword" <see cref="IClassificationType"/>.</value>
        public IClassificationType Keyword { get {
            if (cls_keyword == null) {

                string key = StringResolver.ResolveString(25746);
                cls_keyword = registry.GetClassificationType(key);
                if (cls_keyword == null) {
                    cls_keyword = new ClassificationType(key, StringResolver.ResolveString(25746));
                    // Keywords get an opaque pure blue foreground.
                    registry.Register(cls_keyword, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0, 0, 255)), null, null, null, HighlightingStyleLineStyle.Default));
                }
            }
            return cls_keyword;
        }}

        /// <summary>
        /// Gets the "Number" <see cref="IClassificationType"/>.
        /// </summary>
        /// <value>The "Number" <see cref="IClassificationType"/>.</value>
        public IClassificationType Number { get {
            if (cls_number == null) {

                string key = StringResolver.ResolveString(25759);
                cls_number = registry.GetClassificationType(key);
                if (cls_number == null) {
                    cls_number = new ClassificationType(key, StringResolver.ResolveString(25759));
                    registry.Register(cls_number, new HighlightingStyle());
                }
            }
            return cls_number;
        }}

        /// <summary>
        /// Gets the "String" <see cref="IClassificationType"/>.
        /// </summary>
        /// <value>The "String" <see cref="IClassificationType"/>.</value>
        public IClassificationType String { get {
            if (cls_string == null) {

                string key = StringResolver.ResolveString(23861);
                cls_string = registry.GetClassificationType(key);
                if (cls_string == null) {
                    cls_string = new ClassificationType(key, StringResolver.ResolveString(23861));
                    // Strings get an opaque dark red foreground (128, 0, 0).
                    registry.Register(cls_string, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 128, 0, 0)), null, null, null, HighlightingStyleLineStyle.Default));
                }
            }
            return cls_string;
        }}
        
        /// <summary>
        /// Gets the <see cref="IHighlightingStyleRegistry"/> instance for which the classification types are registered.
        /// </summary>
        /// <value>The <see cref="IHighlightingStyleRegistry"/> instance for which the classification types are registered.</value>
        public IHighlightingStyleRegistry Registry { get {
            return registry;
        }}

        /// <summary>
        /// Registers all classification types for the <see cref="MsilClassificationTypeProvider"/>.
        /// </summary>
        /// <returns>An <see cref="IEnumerable{T}"/>.</returns>
        public IEnumerable<IClassificationType> RegisterAll() {
            // Reading each property forces its lazy lookup or registration; the returned array
            // lists the types in that same order.
            return new IClassificationType[] { this.Comment, this.Label, this.Identifier, this.Keyword, this.Number, this.String };
        }
    }
}
