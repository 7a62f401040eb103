using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;
using Support;

namespace QuaneniaSoftware.Text.Languages.IniFile
{
    /// <summary>
    /// Provides a complete set of default <see cref="IClassificationType"/> objects for the IniFile language.
    /// </summary>
    public class IniFileClassificationTypeProvider : IIniFileClassificationTypeProvider
    {
        /// <summary>
        /// Falls back to the ambient registry when no registry is passed, so this is never null
        /// after construction.
        /// </summary>
        private IHighlightingStyleRegistry registry;
        /// <summary>
        /// Each type field stays null until its property is first read, and is then cached for the
        /// life of this provider.
        /// </summary>
        private IClassificationType classificationTypeLabel;
        private IClassificationType classificationTypeComment;
        private IClassificationType classificationTypeIdentifier;
        private IClassificationType classificationTypeNumber;
        private IClassificationType classificationTypeString;

        /// <summary>
        /// Initializes a new instance of the <see cref="IniFileClassificationTypeProvider"/> class.
        /// </summary>
        public IniFileClassificationTypeProvider()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IniFileClassificationTypeProvider"/> class.
        /// </summary>
        /// <param name="targetRegistry">The target <see cref="IHighlightingStyleRegistry"/> in which to register IniFile <see cref="IClassificationType">IClassificationTypes</see> and <see cref="IHighlightingStyle">IHighlightingStyles</see>.</param>
        public IniFileClassificationTypeProvider(IHighlightingStyleRegistry targetRegistry)
        {
            // A null registry selects the shared ambient instance, so providers built with the
            // parameterless constructor all register into the same place.
            if (targetRegistry != null)
                this.registry = targetRegistry;
            else
                this.registry = AmbientHighlightingStyleRegistry.Instance;
        }

        /// <summary>
        /// Gets an IniFile label <see cref="IClassificationType"/>.
        /// </summary>
        /// <value>An IniFile label <see cref="IClassificationType"/>.</value>
        public IClassificationType Label
        {
            get
            {
                // Lazy lookup: only the first read touches the registry, and later reads return
                // the cached instance.
                if (this.classificationTypeLabel == null)
                {
                    string classificationTypeLabelKey = LexerResources.StringResolver.ResolveString(25720);
                    // An existing registration under the same key is reused, so several providers
                    // sharing one registry never register the key twice.
                    this.classificationTypeLabel = this.registry.GetClassificationType(classificationTypeLabelKey);
                    if (this.classificationTypeLabel == null)
                    {
                        // The key and the display name come from the same resource here.
                        this.classificationTypeLabel = new ClassificationType(classificationTypeLabelKey, LexerResources.StringResolver.ResolveString(25720));
                        // Alpha 255 makes the foreground fully opaque (red 0, green 128, blue
                        // 128). The null arguments leave the background and the bold and italic
                        // settings unset.
                        this.registry.Register(this.classificationTypeLabel, new HighlightingStyle(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 128, 128)), null, null, null, HighlightingStyleLineStyle.Default));
                    }
                }

                return this.classificationTypeLabel;
            }
        }

        /// <summary>
        /// Gets an IniFile comment <see cref="IClassificationType"/>.
        /// </summary>
        /// <value>An IniFile comment <see cref="IClassificationType"/>.</value>
        public IClassificationType Comment
        {
            get
            {
                if (this.classificationTypeComment == null)
                {
                    // The key is resolved on every first access, so it follows whatever the
                    // resolver returns at that time.
                    string classificationTypeCommentKey = LexerResources.StringResolver.ResolveString(25707);
                    // If the key was registered elsewhere, that type and its style win, and the
                    // color below is never applied.
                    this.classificationTypeComment = this.registry.GetClassificationType(classificationTypeCommentKey);
                    if (this.classificationTypeComment == null)
                    {
                        this.classificationTypeComment = new ClassificationType(classificationTypeCommentKey, LexerResources.StringResolver.ResolveString(25707));
                        // Registered only when no type exists yet under the key. The opaque color
                        // is red 0, green 128, blue 0.
                        this.registry.Register(this.classificationTypeComment, new HighlightingStyle(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 128, 0)), null, null, null, HighlightingStyleLineStyle.Default));
                    }
                }

                return this.classificationTypeComment;
            }
        }

        /// <summary>
        /// Gets an IniFile identifier <see cref="IClassificationType"/>.
        /// </summary>
        /// <value>An IniFile identifier <see cref="IClassificationType"/>.</value>
        public IClassificationType Identifier
        {
            get
            {
                if (this.classificationTypeIdentifier == null)
                {
                    string classificationTypeIdentifierKey = LexerResources.StringResolver.ResolveString(25729);
                    this.classificationTypeIdentifier = this.registry.GetClassificationType(classificationTypeIdentifierKey);
                    if (this.classificationTypeIdentifier == null)
                    {
                        this.classificationTypeIdentifier = new ClassificationType(classificationTypeIdentifierKey, LexerResources.StringResolver.ResolveString(25729));
                        // The default style sets no colors, so identifiers keep the editor's
                        // normal text appearance unless the registry's style is changed.
                        this.registry.Register(this.classificationTypeIdentifier, new HighlightingStyle());
                    }
                }

                return this.classificationTypeIdentifier;
            }
        }

        /// <summary>
        /// Gets an IniFile number <see cref="IClassificationType"/>.
        /// </summary>
        /// <value>An IniFile number <see cref="IClassificationType"/>.</value>
        public IClassificationType IniFileNumber
        {
            get
            {
                if (this.classificationTypeNumber == null)
                {
                    string classificationTypeNumberKey = LexerResources.StringResolver.ResolveString(41138);
                    // This lookup and the registration below use the key from 41138, while the
                    // display name is resolved separately from 41159.
                    this.classificationTypeNumber = this.registry.GetClassificationType(classificationTypeNumberKey);
                    if (this.classificationTypeNumber == null)
                    {
                        this.classificationTypeNumber = new ClassificationType(classificationTypeNumberKey, LexerResources.StringResolver.ResolveString(41159));
                        // The opaque color is red 128, green 0, blue 128.
                        this.registry.Register(this.classificationTypeNumber, new HighlightingStyle(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 128, 0, 128)), null, null, null, HighlightingStyleLineStyle.Default));
                    }
                }

                return this.classificationTypeNumber;
            }
        }

        /// <summary>
        /// Gets an IniFile string <see cref="IClassificationType"/>.
        /// </summary>
        /// <value>An IniFile string <see cref="IClassificationType"/>.</value>
        public IClassificationType String
        {
            get
            {
                if (this.classificationTypeString == null)
                {
                    string classificationTypeStringKey = LexerResources.StringResolver.ResolveString(23861);
                    // A type already present under this key is returned as is, including the style
                    // it was registered with.
                    this.classificationTypeString = this.registry.GetClassificationType(classificationTypeStringKey);
                    if (this.classificationTypeString == null)
                    {
                        this.classificationTypeString = new ClassificationType(classificationTypeStringKey, LexerResources.StringResolver.ResolveString(23861));
                        // The opaque color is red 128, green 0, blue 0.
                        this.registry.Register(this.classificationTypeString, new HighlightingStyle(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 128, 0, 0)), null, null, null, HighlightingStyleLineStyle.Default));
                    }
                }

                return this.classificationTypeString;
            }
        }

        /// <summary>
        /// Gets the <see cref="IHighlightingStyleRegistry"/> used to manage classification type and highlighting style registration.
        /// </summary>
        /// <value>The <see cref="IHighlightingStyleRegistry"/> used to manage classification type and highlighting style registration.</value>
        public IHighlightingStyleRegistry Registry
        {
            get
            {
                return this.registry;
            }
        }

        /// <summary>
        /// Registers all IniFile classification types with an underlying registry.
        /// </summary>
        /// <returns>An <see cref="IEnumerable{IClassificationType}"/> containing all IniFile classifications.</returns>
        public IEnumerable<IClassificationType> RegisterAll()
        {
            // Reading each property forces its lookup or registration, so after this call all five
            // types exist in the registry. The order of the array matches the property order.
            IClassificationType[] classificationTypes = {
                this.Label,
                this.Comment,
                this.Identifier,
                this.IniFileNumber,
                this.String,
            };
            // Repeated calls register nothing new and return the same cached instances.
            return classificationTypes;
        }

    }
}
