using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;

namespace QuaneniaSoftware.Text.Languages.Ruby {

	/// <summary>
	/// Provides classification types for a Ruby language.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "11.2.550.0")]
	public class RubyClassificationTypeProvider : IRubyClassificationTypeProvider {

		// This provides access to classification types that can be used to lookup existing
		//   ClassificationType instances registered in the target registry
		private IHighlightingStyleRegistry registry;

		private IClassificationType keyword;
		private IClassificationType rubyVariable;
		private IClassificationType rubyIgnored;
		private IClassificationType @operator;
		private IClassificationType number;
		private IClassificationType @string;
		private IClassificationType comment;

		/// <summary>
		/// Initializes a new instance of the <see cref="RubyClassificationTypeProvider"/> class that registers the classification types and styles in the default <see cref="AmbientHighlightingStyleRegistry"/>.
		/// </summary>
		public RubyClassificationTypeProvider() : this(null) {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RubyClassificationTypeProvider"/> class that registers the classification types and styles in a target <see cref="IHighlightingStyleRegistry"/>.
		/// </summary>
		/// <param name="targetRegistry">The <see cref="IHighlightingStyleRegistry"/> to register the classification types and styles in.  If <see langword="null"/>, the <see cref="AmbientHighlightingStyleRegistry"/> is used.</param>
		public RubyClassificationTypeProvider(IHighlightingStyleRegistry targetRegistry) {
			if (targetRegistry != null) this.registry = targetRegistry;
			else this.registry = AmbientHighlightingStyleRegistry.Instance;
		}

		/// <summary>
		/// Gets the <c>Keyword</c> classification type.
		/// </summary>
		/// <value>The <c>Keyword</c> classification type.</value>
		public IClassificationType Keyword {
			get {
				if (this.keyword != null) return this.keyword;
				string classificationTypeKey = "Keyword";
				// Lookup the existing ClassificationType instance and store it in the local field
				this.keyword = this.registry.GetClassificationType(classificationTypeKey);
				if (this.keyword == null) {
					// Create a new ClassificationType and store it in the local field
					this.keyword = new QuaneniaSoftware.Text.Implementation.ClassificationType(classificationTypeKey, QuaneniaSoftware.Properties.Resources.ClassificationType_Keyword);
					// Create a HighlightingStyle and register it along with the ClassificationType instance
					this.registry.Register(this.keyword, new HighlightingStyle(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 0, 255)), null, null, null, HighlightingStyleLineStyle.Default));
				}
				return this.keyword;
			}
		}

		/// <summary>
		/// Gets the <c>RubyVariable</c> classification type.
		/// </summary>
		/// <value>The <c>RubyVariable</c> classification type.</value>
		public IClassificationType RubyVariable {
			get {
				if (this.rubyVariable != null) return this.rubyVariable;
				string classificationTypeKey = "RubyVariable";
				// Lookup the existing ClassificationType instance and store it in the local field
				this.rubyVariable = this.registry.GetClassificationType(classificationTypeKey);
				if (this.rubyVariable == null) {
					// Create a new ClassificationType and store it in the local field
					this.rubyVariable = new QuaneniaSoftware.Text.Implementation.ClassificationType(classificationTypeKey, QuaneniaSoftware.Properties.Resources.ClassificationType_RubyVariable);
					// Create a HighlightingStyle and register it along with the ClassificationType instance
					this.registry.Register(this.rubyVariable, new HighlightingStyle(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 128, 128)), null, null, null, HighlightingStyleLineStyle.Default));
				}
				return this.rubyVariable;
			}
		}

		/// <summary>
		/// Gets the <c>RubyIgnored</c> classification type.
		/// </summary>
		/// <value>The <c>RubyIgnored</c> classification type.</value>
		public IClassificationType RubyIgnored {
			get {
				if (this.rubyIgnored != null) return this.rubyIgnored;
				string classificationTypeKey = "RubyIgnored";
				// Lookup the existing ClassificationType instance and store it in the local field
				this.rubyIgnored = this.registry.GetClassificationType(classificationTypeKey);
				if (this.rubyIgnored == null) {
					// Create a new ClassificationType and store it in the local field
					this.rubyIgnored = new QuaneniaSoftware.Text.Implementation.ClassificationType(classificationTypeKey, QuaneniaSoftware.Properties.Resources.ClassificationType_RubyIgnored);
					// Create a HighlightingStyle and register it along with the ClassificationType instance
					this.registry.Register(this.rubyIgnored, new HighlightingStyle(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 160, 160, 160)), null, null, null, HighlightingStyleLineStyle.Default));
				}
				return this.rubyIgnored;
			}
		}

		/// <summary>
		/// Gets the <c>Operator</c> classification type.
		/// </summary>
		/// <value>The <c>Operator</c> classification type.</value>
		public IClassificationType Operator {
			get {
				if (this.@operator != null) return this.@operator;
				string classificationTypeKey = "Operator";
				// Lookup the existing ClassificationType instance and store it in the local field
				this.@operator = this.registry.GetClassificationType(classificationTypeKey);
				if (this.@operator == null) {
					// Create a new ClassificationType and store it in the local field
					this.@operator = new QuaneniaSoftware.Text.Implementation.ClassificationType(classificationTypeKey, QuaneniaSoftware.Properties.Resources.ClassificationType_Operator);
					// Create a HighlightingStyle and register it along with the ClassificationType instance
					this.registry.Register(this.@operator, new HighlightingStyle());
				}
				return this.@operator;
			}
		}

		/// <summary>
		/// Gets the <c>Number</c> classification type.
		/// </summary>
		/// <value>The <c>Number</c> classification type.</value>
		public IClassificationType Number {
			get {
				if (this.number != null) return this.number;
				string classificationTypeKey = "Number";
				// Lookup the existing ClassificationType instance and store it in the local field
				this.number = this.registry.GetClassificationType(classificationTypeKey);
				if (this.number == null) {
					// Create a new ClassificationType and store it in the local field
					this.number = new QuaneniaSoftware.Text.Implementation.ClassificationType(classificationTypeKey, QuaneniaSoftware.Properties.Resources.ClassificationType_Number);
					// Create a HighlightingStyle and register it along with the ClassificationType instance
					this.registry.Register(this.number, new HighlightingStyle());
				}
				return this.number;
			}
		}

		/// <summary>
		/// Gets the <c>String</c> classification type.
		/// </summary>
		/// <value>The <c>String</c> classification type.</value>
		public IClassificationType String {
			get {
				if (this.@string != null) return this.@string;
				string classificationTypeKey = "String";
				// Lookup the existing ClassificationType instance and store it in the local field
				this.@string = this.registry.GetClassificationType(classificationTypeKey);
				if (this.@string == null) {
					// Create a new ClassificationType and store it in the local field
					this.@string = new QuaneniaSoftware.Text.Implementation.ClassificationType(classificationTypeKey, QuaneniaSoftware.Properties.Resources.ClassificationType_String);
					// Create a HighlightingStyle and register it along with the ClassificationType instance
					this.registry.Register(this.@string, new HighlightingStyle(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 128, 0, 0)), null, null, null, HighlightingStyleLineStyle.Default));
				}
				return this.@string;
			}
		}

		/// <summary>
		/// Gets the <c>Comment</c> classification type.
		/// </summary>
		/// <value>The <c>Comment</c> classification type.</value>
		public IClassificationType Comment {
			get {
				if (this.comment != null) return this.comment;
				string classificationTypeKey = "Comment";
				// Lookup the existing ClassificationType instance and store it in the local field
				this.comment = this.registry.GetClassificationType(classificationTypeKey);
				if (this.comment == null) {
					// Create a new ClassificationType and store it in the local field
					this.comment = new QuaneniaSoftware.Text.Implementation.ClassificationType(classificationTypeKey, QuaneniaSoftware.Properties.Resources.ClassificationType_Comment);
					// Create a HighlightingStyle and register it along with the ClassificationType instance
					this.registry.Register(this.comment, new HighlightingStyle(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 128, 0)), null, null, null, HighlightingStyleLineStyle.Default));
				}
				return this.comment;
			}
		}

		/// <summary>
		/// Gets the <see cref="IHighlightingStyleRegistry"/> that receives the registered classification types and styles.
		/// </summary>
		/// <value>An <see cref="IHighlightingStyleRegistry"/> instance.</value>
		public IHighlightingStyleRegistry Registry {
			get { return this.registry; }
		}

		/// <summary>
		/// Registers all classification types and styles in the target <see cref="IHighlightingStyleRegistry"/>.
		/// </summary>
		/// <returns>An <see cref="IEnumerable{T}"/> containing classification type instances.</returns>
		public System.Collections.Generic.IEnumerable<IClassificationType> RegisterAll() {
			return new IClassificationType[] {
				Keyword,
				RubyVariable,
				RubyIgnored,
				Operator,
				Number,
				String,
				Comment
			};
		}

	}

}
