using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;
using Support;
using System;
using System.Collections.Generic;
using System.Windows.Media;
namespace QuaneniaSoftware.Text.Languages.PowerShell
{
	/// <summary>Represents a <see cref="IClassificationTypeProvider">IClassificationTypeProvider</see> implementation for the PowerShell syntax language.</summary>
	/// <preliminary />
	[global::System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "11.2.550.0")]
	public class PowerShellClassificationTypeProvider : IPowerShellClassificationTypeProvider
	{
		private IHighlightingStyleRegistry highlightingStyleRegistry;
		private IClassificationType keyword;
		private IClassificationType powerShellVariable;
		private IClassificationType @operator;
		private IClassificationType number;
		private IClassificationType @string;
		private IClassificationType comment;
		private IClassificationType identifier;

		/// <summary>
		/// Initializes a new instance of the <see cref="PowerShellClassificationTypeProvider"/> class.
		/// </summary>
		public PowerShellClassificationTypeProvider() : this(null)
		{}

		/// <summary>
		/// Initializes a new instance of the <see cref="PowerShellClassificationTypeProvider"/> class.
		/// </summary>
		/// <param name="targetRegistry">The <see cref="IHighlightingStyleRegistry"/> where styles will be registered.</param>
		public PowerShellClassificationTypeProvider(IHighlightingStyleRegistry targetRegistry) : base()
		{
			// A null registry falls back to the ambient shared registry, so every provider built
			// with the parameterless constructor reads and writes the same style set.
			this.highlightingStyleRegistry = targetRegistry ?? AmbientHighlightingStyleRegistry.Instance;
		}

		/// <summary>
		/// Gets the public classification type for keywords.
		/// </summary>
		/// <returns>The public classification type for keywords.</returns>
		public IClassificationType Keyword
		{
			get
			{
				// The type is resolved once and cached; later reads never touch the registry
				// again, even if the registry's entry for this name is replaced afterwards.
				if (this.keyword == null)
				{
					string classificationTypeName = StringResolver.ResolveString(25746);
					// An existing registration under the same name wins, so a style registered
					// earlier by another provider or by user settings is kept rather than
					// overwritten.
					this.keyword = this.highlightingStyleRegistry.GetClassificationType(classificationTypeName);
					if (this.keyword == null)
					{
						// Only on a registry miss is a new type created and registered with the
						// default blue foreground style.
						this.keyword = new ClassificationType(classificationTypeName, StringResolver.ResolveString(25746));
						this.highlightingStyleRegistry.Register(this.keyword, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0, 0, 255)), null, null, null, HighlightingStyleLineStyle.RoundedRectangle));
					}
				}

				return this.keyword;
			}
		}

		/// <summary>
		/// Gets the public classification type for PowerShell variables.
		/// </summary>
		/// <returns>The public classification type for PowerShell variables.</returns>
		public IClassificationType PowerShellVariable
		{
			get
			{
				if (this.powerShellVariable == null)
				{
					// The name and the description come from different resolved strings here,
					// unlike the other properties, where both use the same key.
					string classificationTypeName = StringResolver.ResolveString(77345);
					this.powerShellVariable = this.highlightingStyleRegistry.GetClassificationType(classificationTypeName);
					if (this.powerShellVariable == null)
					{
						this.powerShellVariable = new ClassificationType(classificationTypeName, StringResolver.ResolveString(77370));
						// The default style is registered only when the registry had no type of
						// this name; an existing style keeps its own colours.
						this.highlightingStyleRegistry.Register(this.powerShellVariable, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 128, 0, 128)), null, null, null, HighlightingStyleLineStyle.RoundedRectangle));
					}
				}

				return this.powerShellVariable;
			}
		}

		/// <summary>
		/// Gets the public classification type for operators.
		/// </summary>
		/// <returns>The public classification type for operators.</returns>
		public IClassificationType Operator
		{
			get
			{
				if (this.@operator == null)
				{
					string classificationTypeName = StringResolver.ResolveString(33342);
					this.@operator = this.highlightingStyleRegistry.GetClassificationType(classificationTypeName);
					if (this.@operator == null)
					{
						this.@operator = new ClassificationType(classificationTypeName, StringResolver.ResolveString(33342));
						// Registered with an empty style, so operators take the editor's plain
						// text appearance unless a style is set elsewhere.
						this.highlightingStyleRegistry.Register(this.@operator, new HighlightingStyle());
					}
				}

				return this.@operator;
			}
		}

		/// <summary>
		/// Gets the public classification type for numbers.
		/// </summary>
		/// <returns>The public classification type for numbers.</returns>
		public IClassificationType Number
		{
			get
			{
				if (this.number == null)
				{
					string classificationTypeName = StringResolver.ResolveString(25759);
					this.number = this.highlightingStyleRegistry.GetClassificationType(classificationTypeName);
					if (this.number == null)
					{
						this.number = new ClassificationType(classificationTypeName, StringResolver.ResolveString(25759));
						// Numbers get an empty default style, so they render like plain text until
						// a style is assigned.
						this.highlightingStyleRegistry.Register(this.number, new HighlightingStyle());
					}
				}

				return this.number;
			}
		}

		/// <summary>
		/// Gets the public classification type for strings.
		/// </summary>
		/// <returns>The public classification type for strings.</returns>
		public IClassificationType String
		{
			get
			{
				if (this.@string == null)
				{
					string classificationTypeName = StringResolver.ResolveString(23861);
					this.@string = this.highlightingStyleRegistry.GetClassificationType(classificationTypeName);
					if (this.@string == null)
					{
						this.@string = new ClassificationType(classificationTypeName, StringResolver.ResolveString(23861));
						// Strings default to a dark red foreground when no style is already
						// registered under this name.
						this.highlightingStyleRegistry.Register(this.@string, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 128, 0, 0)), null, null, null, HighlightingStyleLineStyle.RoundedRectangle));
					}
				}

				return this.@string;
			}
		}

		/// <summary>
		/// Gets the public classification type for comments.
		/// </summary>
		/// <returns>The public classification type for comments.</returns>
		public IClassificationType Comment
		{
			get
			{
				if (this.comment == null)
				{
					string classificationTypeName = StringResolver.ResolveString(25707);
					this.comment = this.highlightingStyleRegistry.GetClassificationType(classificationTypeName);
					if (this.comment == null)
					{
						this.comment = new ClassificationType(classificationTypeName, StringResolver.ResolveString(25707));
						// Comments default to a green foreground when no style is already
						// registered under this name.
						this.highlightingStyleRegistry.Register(this.comment, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0, 128, 0)), null, null, null, HighlightingStyleLineStyle.RoundedRectangle));
					}
				}

				return this.comment;
			}
		}

		/// <summary>
		/// Gets the public classification type for identifiers.
		/// </summary>
		/// <returns>The public classification type for identifiers.</returns>
		public IClassificationType Identifier
		{
			get
			{
				if (this.identifier == null)
				{
					string classificationTypeName = StringResolver.ResolveString(25729);
					this.identifier = this.highlightingStyleRegistry.GetClassificationType(classificationTypeName);
					if (this.identifier == null)
					{
						this.identifier = new ClassificationType(classificationTypeName, StringResolver.ResolveString(25729));
						// Identifiers get an empty default style, so they look like plain text by
						// default.
						this.highlightingStyleRegistry.Register(this.identifier, new HighlightingStyle());
					}
				}

				return this.identifier;
			}
		}

		/// <summary>
		/// Gets the <see cref="IHighlightingStyleRegistry"/> for the paired <see cref="IClassificationTypeProvider"/>.
		/// </summary>
		/// <returns>The <see cref="IHighlightingStyleRegistry"/> for the paired <see cref="IClassificationTypeProvider"/>.</returns>
		public IHighlightingStyleRegistry Registry
		{
			get
			{
				return this.highlightingStyleRegistry;
			}
		}

		/// <summary>
		/// Registers all classification types.
		/// </summary>
		/// <returns>An array of registered classification types.</returns>
		public IEnumerable<IClassificationType> RegisterAll()
		{
			// Reading each property forces its lazy lookup or registration, so calling this method
			// is what populates the registry; the returned array has seven entries in this fixed
			// order.
			return new IClassificationType[]
			{
				this.Keyword,
				this.PowerShellVariable,
				this.Operator,
				this.Number,
				this.String,
				this.Comment,
				this.Identifier
			};
		}
	}
}
