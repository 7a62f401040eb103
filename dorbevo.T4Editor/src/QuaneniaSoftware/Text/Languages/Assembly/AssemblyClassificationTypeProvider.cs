/*
 * Supplies six classification types for an assembly language, each created on first use. Each
 * property getter first asks the registry for a type under its key, and only if none is found
 * creates a ClassificationType and registers it with a highlighting style. The registry is the one
 * passed to the constructor or, when that is null, the ambient instance, so an existing
 * registration under the same key is reused. RegisterAll reads all six properties and returns
 * them.
 */
using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace QuaneniaSoftware.Text.Languages.Assembly
{
	/// <summary>
	/// Implements a class that provides classification types exposed by the language.
	/// </summary>
	public class AssemblyClassificationTypeProvider : IAssemblyClassificationTypeProvider
	{
		// Fields
		private QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.IHighlightingStyleRegistry registry;
		/// <summary>
		/// Each of these caches is null until its property is first read, and is then never reset.
		/// </summary>
		private IClassificationType comment;
		private IClassificationType label;
		private IClassificationType identifier;
		private IClassificationType keyword;
		private IClassificationType number;
		private IClassificationType @string;

		// Constructors
		public AssemblyClassificationTypeProvider() : this(null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AssemblyClassificationTypeProvider"/> class.
		/// </summary>
		/// <param name="targetRegistry">The <see cref="IHighlightingStyleRegistry"/> to target when registering <see cref="IClassificationType"/> instances and highlighting styles.</param>
		public AssemblyClassificationTypeProvider(QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.IHighlightingStyleRegistry targetRegistry)
		{
			// The parameterless constructor passes null here, so it always targets
			// AmbientHighlightingStyleRegistry.Instance.
			if (targetRegistry != null)
				this.registry = targetRegistry;
			else
				this.registry = QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.AmbientHighlightingStyleRegistry.Instance;
		}

		// Properties
		public IClassificationType Comment
		{
			get
			{
				if (this.comment == null)
				{
					string key = "Comment";

					// The lookup comes before creation so that a key already in the registry is
					// reused rather than registered again. In that case the existing style stays,
					// and the green style below is not applied.
					this.comment = this.registry.GetClassificationType(key);
					if (this.comment == null)
					{
						this.comment = new ClassificationType(key, "Comment");
						// Opaque RGB (0, 128, 0), a green foreground, with the three other style
						// arguments left null and an underline line style.
						this.registry.Register(this.comment, new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0, 128, 0)), null, null, null, HighlightingStyleLineStyle.Underline));
					}
				}

				return this.comment;
			}
		}
		public IClassificationType Label
		{
			get
			{
				if (this.label == null)
				{
					string key = "Label";

					this.label = this.registry.GetClassificationType(key);
					if (this.label == null)
					{
						this.label = new ClassificationType(key, "Label");
						// Opaque RGB (0, 128, 128) foreground.
						this.registry.Register(this.label, new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0, 128, 128)), null, null, null, HighlightingStyleLineStyle.Underline));
					}
				}

				return this.label;
			}
		}
		public IClassificationType Identifier
		{
			get
			{
				if (this.identifier == null)
				{
					string key = "Identifier";

					this.identifier = this.registry.GetClassificationType(key);
					if (this.identifier == null)
					{
						this.identifier = new ClassificationType(key, "Identifier");
						// Identifiers get a default HighlightingStyle with no brush, unlike the
						// coloured types.
						this.registry.Register(this.identifier, new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle());
					}
				}

				return this.identifier;
			}
		}
		public IClassificationType Keyword
		{
			get
			{
				if (this.keyword == null)
				{
					string key = "Keyword";

					this.keyword = this.registry.GetClassificationType(key);
					if (this.keyword == null)
					{
						this.keyword = new ClassificationType(key, "Keyword");
						// Opaque RGB (0, 0, 255), a blue foreground.
						this.registry.Register(this.keyword, new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0, 0, 255)), null, null, null, HighlightingStyleLineStyle.Underline));
					}
				}

				return this.keyword;
			}
		}
		public IClassificationType Number
		{
			get
			{
				if (this.number == null)
				{
					string key = "Number";

					this.number = this.registry.GetClassificationType(key);
					if (this.number == null)
					{
						this.number = new ClassificationType(key, "Number");
						// Numbers also get a default style with no brush.
						this.registry.Register(this.number, new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle());
					}
				}

				return this.number;
			}
		}
		public IClassificationType String
		{
			get
			{
				if (this.@string == null)
				{
					string key = "String";

					this.@string = this.registry.GetClassificationType(key);
					if (this.@string == null)
					{
						this.@string = new ClassificationType(key, "String");
						// Opaque RGB (128, 0, 0) foreground.
						this.registry.Register(this.@string, new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 128, 0, 0)), null, null, null, HighlightingStyleLineStyle.Underline));
					}
				}

				return this.@string;
			}
		}

		public QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.IHighlightingStyleRegistry Registry
		{
			get
			{
				return this.registry;
			}
		}

		// Methods
		/// <summary>
		/// Registers all the classification types and returns an enumerator of what was registered.
		/// </summary>
		public IEnumerable<IClassificationType> RegisterAll()
		{
			// Reading each property is what triggers lookup or registration, in this order:
			// Comment, Label, Identifier, Keyword, Number, String.
			var returnValue = new IClassificationType[]
			{
				this.Comment,
				this.Label,
				this.Identifier,
				this.Keyword,
				this.Number,
				this.String,
			};

			// Each call builds a new array. On a second call the cached fields are non-null, so
			// nothing is looked up or registered again.
			return returnValue;
		}
	}
}
