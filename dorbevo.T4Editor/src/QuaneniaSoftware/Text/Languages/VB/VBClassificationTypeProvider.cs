namespace QuaneniaSoftware.Text.Languages.VB {

	using System;
	using System.Collections.Generic;
	using System.Windows.Media;
	using QuaneniaSoftware.Text.Implementation;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;

	/// <summary>
	/// Provides classification types for VB.
	/// </summary>
	public class VBClassificationTypeProvider : IVBClassificationTypeProvider {

		#region Member Variables

		private IHighlightingStyleRegistry registry;

		private IClassificationType keyword;
		private IClassificationType identifier;
		private IClassificationType @operator;
		private IClassificationType number;
		private IClassificationType @string;
		private IClassificationType comment;
		private IClassificationType xmlDocumentationTag;
		private IClassificationType xmlDocumentationComment;
		private IClassificationType preprocessorKeyword;

		#endregion

		#region Constructors/Finalizer

		/// <summary>
		/// Initializes a new instance of the <see cref="VBClassificationTypeProvider"/> class.
		/// </summary>
		public VBClassificationTypeProvider() : this(null) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="VBClassificationTypeProvider"/> class.
		/// </summary>
		/// <param name="targetRegistry">The target registry.</param>
		public VBClassificationTypeProvider(IHighlightingStyleRegistry targetRegistry) {
			// A null registry falls back to the shared ambient registry, so the parameterless
			// constructor registers types there, where other providers can see them.
			if (targetRegistry != null)
				this.registry = targetRegistry;
			else
				this.registry = AmbientHighlightingStyleRegistry.Instance;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the <see cref="IClassificationType"/> that provides classification for keywords.
		/// </summary>
		/// <value>The keyword <see cref="IClassificationType"/>.</value>
		public IClassificationType Keyword {
			get {
				// Resolved only on first access and then cached. If the registry already holds a
				// type under this name, that type and its existing style are reused and no default
				// style is registered.
				if (this.keyword == null) {
					// This resolved string is both the registry lookup key and the key of any
					// newly created type. Keys must stay distinct across the provider's
					// properties, or two categories would share one type.
					string name = global::Support.StringResolver.ResolveString(25746);
					this.keyword = this.registry.GetClassificationType(name);
					if (this.keyword == null) {
						this.keyword = new ClassificationType(name, global::Support.StringResolver.ResolveString(25746));
						// Default keyword style: opaque blue foreground (ARGB 255, 0, 0, 255),
						// with the other brush slots left null and a straight line style.
						this.registry.Register(this.keyword,
							new HighlightingStyle(
                                new SolidColorBrush(Color.FromArgb(255, 0, 0, 255)),
                                null,
                                null, null,
								HighlightingStyleLineStyle.Straight
							)
						);
					}
				}
				return this.keyword;
			}
		}

		/// <summary>
		/// Gets the <see cref="IClassificationType"/> that provides classification for identifiers.
		/// </summary>
		/// <value>The identifier <see cref="IClassificationType"/>.</value>
		public IClassificationType Identifier {
			get {
				if (this.identifier == null) {
					string name = global::Support.StringResolver.ResolveString(25729);
					this.identifier = this.registry.GetClassificationType(name);
					if (this.identifier == null) {
						this.identifier = new ClassificationType(name, global::Support.StringResolver.ResolveString(25729));
						// Registered with a default-constructed style, so identifiers get no
						// colour of their own unless the style is changed in the registry.
						this.registry.Register(this.identifier,
							new HighlightingStyle()
						);
					}
				}
				return this.identifier;
			}
		}

		/// <summary>
		/// Gets the <see cref="IClassificationType"/> that provides classification for operators.
		/// </summary>
		/// <value>The operator <see cref="IClassificationType"/>.</value>
		public IClassificationType Operator {
			get {
				if (this.@operator == null) {
					string name = global::Support.StringResolver.ResolveString(33342);
					this.@operator = this.registry.GetClassificationType(name);
					if (this.@operator == null) {
						this.@operator = new ClassificationType(name, global::Support.StringResolver.ResolveString(33342));
						// Same as identifiers: registered with a default-constructed style.
						this.registry.Register(this.@operator,
							new HighlightingStyle()
						);
					}
				}
				return this.@operator;
			}
		}

		/// <summary>
		/// Gets the <see cref="IClassificationType"/> that provides classification for numbers.
		/// </summary>
		/// <value>The number <see cref="IClassificationType"/>.</value>
		public IClassificationType Number {
			get {
				if (this.number == null) {
					string name = global::Support.StringResolver.ResolveString(25759);
					this.number = this.registry.GetClassificationType(name);
					if (this.number == null) {
						this.number = new ClassificationType(name, global::Support.StringResolver.ResolveString(25759));
						// Same as identifiers: registered with a default-constructed style.
						this.registry.Register(this.number,
							new HighlightingStyle()
						);
					}
				}
				return this.number;
			}
		}

		/// <summary>
		/// Gets the <see cref="IClassificationType"/> that provides classification for strings.
		/// </summary>
		/// <value>The string <see cref="IClassificationType"/>.</value>
		public IClassificationType String {
			get {
				if (this.@string == null) {
					string name = global::Support.StringResolver.ResolveString(23861);
					this.@string = this.registry.GetClassificationType(name);
					if (this.@string == null) {
						this.@string = new ClassificationType(name, global::Support.StringResolver.ResolveString(23861));
						// Default string style is dark red (ARGB 255, 128, 0, 0).
						this.registry.Register(this.@string,
							new HighlightingStyle(
                                new SolidColorBrush(Color.FromArgb(255, 128, 0, 0)),
                                null,
                                null, null,
								HighlightingStyleLineStyle.Straight
							)
						);
					}
				}
				return this.@string;
			}
		}

		/// <summary>
		/// Gets the <see cref="IClassificationType"/> that provides classification for comments.
		/// </summary>
		/// <value>The comment <see cref="IClassificationType"/>.</value>
		public IClassificationType Comment {
			get {
				if (this.comment == null) {
					string name = global::Support.StringResolver.ResolveString(25707);
					this.comment = this.registry.GetClassificationType(name);
					if (this.comment == null) {
						this.comment = new ClassificationType(name, global::Support.StringResolver.ResolveString(25707));
						// Default comment style is green (ARGB 255, 0, 128, 0), the same colour as
						// XML documentation comments.
						this.registry.Register(this.comment,
							new HighlightingStyle(
                                new SolidColorBrush(Color.FromArgb(255, 0, 128, 0)),
                                null,
                                null, null,
								HighlightingStyleLineStyle.Straight
							)
						);
					}
				}
				return this.comment;
			}
		}

		/// <summary>
		/// Gets the <see cref="IClassificationType"/> that provides classification for XMLDoc tags.
		/// </summary>
		/// <value>The XMLDoc tag <see cref="IClassificationType"/>.</value>
		public IClassificationType XmlDocumentationTag {
			get {
				if (this.xmlDocumentationTag == null) {
					// The lookup key comes from one resource ID, while a newly created type takes
					// its second argument from another (37988). A later lookup by name still
					// matches, because the type is created with the same name as the lookup key.
					string name = global::Support.StringResolver.ResolveString(37959);
					this.xmlDocumentationTag = this.registry.GetClassificationType(name);
					if (this.xmlDocumentationTag == null) {
						this.xmlDocumentationTag = new ClassificationType(name, global::Support.StringResolver.ResolveString(37988));
						// Default XML documentation tag style is grey (ARGB 255, 128, 128, 128).
						this.registry.Register(this.xmlDocumentationTag,
							new HighlightingStyle(
                                new SolidColorBrush(Color.FromArgb(255, 128, 128, 128)),
                                null,
                                null, null,
								HighlightingStyleLineStyle.Straight
							)
						);
					}
				}
				return this.xmlDocumentationTag;
			}
		}

		/// <summary>
		/// Gets the <see cref="IClassificationType"/> that provides classification for XMLDoc comments.
		/// </summary>
		/// <value>The XMLDoc comment <see cref="IClassificationType"/>.</value>
		public IClassificationType XmlDocumentationComment {
			get {
				if (this.xmlDocumentationComment == null) {
					// As with tags, the lookup key and the second constructor argument come from
					// different resource IDs.
					string name = global::Support.StringResolver.ResolveString(38005);
					this.xmlDocumentationComment = this.registry.GetClassificationType(name);
					if (this.xmlDocumentationComment == null) {
						this.xmlDocumentationComment = new ClassificationType(name, global::Support.StringResolver.ResolveString(38038));
						this.registry.Register(this.xmlDocumentationComment,
                            new HighlightingStyle(
                                new SolidColorBrush(Color.FromArgb(255, 0, 128, 0)),
                                null,
                                null, null,
                                HighlightingStyleLineStyle.Straight
							)
						);
					}
				}
				return this.xmlDocumentationComment;
			}
		}

		/// <summary>
		/// Gets the <see cref="IClassificationType"/> that provides classification for preprocessor keywords.
		/// </summary>
		/// <value>The preprocessor keyword <see cref="IClassificationType"/>.</value>
		public IClassificationType PreprocessorKeyword {
			get {
				if (this.preprocessorKeyword == null) {
					// As with tags, the lookup key and the second constructor argument come from
					// different resource IDs.
					string name = global::Support.StringResolver.ResolveString(33368);
					this.preprocessorKeyword = this.registry.GetClassificationType(name);
					if (this.preprocessorKeyword == null) {
						this.preprocessorKeyword = new ClassificationType(name, global::Support.StringResolver.ResolveString(33397));
						// Default preprocessor keyword style is the same blue as keywords.
						this.registry.Register(this.preprocessorKeyword,
							new HighlightingStyle(
                                new SolidColorBrush(Color.FromArgb(255, 0, 0, 255)),
                                null,
                                null, null,
								HighlightingStyleLineStyle.Straight
							)
						);
					}
				}
				return this.preprocessorKeyword;
			}
		}

		/// <summary>
		/// Gets the <see cref="IHighlightingStyleRegistry"/> targeted by the type provider.
		/// </summary>
		/// <value>The <see cref="IHighlightingStyleRegistry"/> the type provider targets.</value>
		public IHighlightingStyleRegistry Registry {
			get { return this.registry; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Creates <see cref="IClassificationType"/> instances for each possible classification constant supported by the category
		/// and also registers default fonts and colors for each type in the registry.
		/// </summary>
		/// <returns>An array of all <see cref="IClassificationType"/> objects created by the inheritor.</returns>
		public IEnumerable<IClassificationType> RegisterAll() {
			
			// Process standard language types
			return new IClassificationType[] {
				this.Keyword,
				this.Identifier,
				this.Operator,
				this.Number,
				this.String,
				this.Comment,
				this.XmlDocumentationTag,
				this.XmlDocumentationComment,
				this.PreprocessorKeyword
			};
		}

		#endregion
	}
}
