namespace QuaneniaSoftware.Text.Languages.Cpp {
	#pragma warning disable 1591
	
	/// <summary>
	/// Represents a portable classification type provider.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "11.2.550.0")]
	public class CppClassificationTypeProvider : ICppClassificationTypeProvider {
		/// <summary>
		/// Initializes a new instance of the <see cref="CppClassificationTypeProvider" /> class.
		/// </summary>
		public CppClassificationTypeProvider() : this(null) {}
		/// <summary>
		/// Initializes a new instance of the <see cref="CppClassificationTypeProvider" /> class.
		/// </summary>
		/// <param name="targetRegistry">A <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.IHighlightingStyleRegistry" /> to target for highlighting styles.</param>
		public CppClassificationTypeProvider(QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.IHighlightingStyleRegistry targetRegistry) {
			if (targetRegistry != null) this._registry = targetRegistry;
			else this._registry = QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.AmbientHighlightingStyleRegistry.Instance;
		}
		
		private QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.IHighlightingStyleRegistry _registry;
		
		private IClassificationType _keyword;
		private IClassificationType _identifier;
		private IClassificationType _operator;
		private IClassificationType _number;
		private IClassificationType _string;
		private IClassificationType _pathSpec;
		private IClassificationType _comment;
		private IClassificationType _preprocessorKeyword;
		
		/// <summary>
		/// Gets the <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.IHighlightingStyleRegistry" /> containing all highlighting styles.
		/// </summary>
		/// <value>The <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.IHighlightingStyleRegistry" /> containing all highlighting styles.</value>
		public QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.IHighlightingStyleRegistry Registry {
			get {
				return this._registry;
			}
		}
		
		/// <summary>
		/// Registers all classification types.
		/// </summary>
		/// <returns>
		/// An <see cref="System.Collections.Generic.IEnumerable{T}" /> of <see cref="IClassificationType" /> elements representing all registered classification types.
		/// </returns>
		public System.Collections.Generic.IEnumerable<IClassificationType> RegisterAll() {
			var registeredCollection = new IClassificationType[8];
			registeredCollection[0] = this.Keyword;
			registeredCollection[1] = this.Identifier;
			registeredCollection[2] = this.Operator;
			registeredCollection[3] = this.Number;
			registeredCollection[4] = this.String;
			registeredCollection[5] = this.PathSpec;
			registeredCollection[6] = this.Comment;
			registeredCollection[7] = this.PreprocessorKeyword;
			return registeredCollection;
		}
		
		#pragma warning restore 1591
		
		/// <summary>
		/// Gets the "Keyword" classification type, which highlights keywords.
		/// </summary>
		/// <value>The "Keyword" classification type, which highlights keywords.</value>
		public IClassificationType Keyword {
			get {
				if (this._keyword == null) {
					var name = Support.StringResolver.ResolveString(25746);
					this._keyword = _registry.GetClassificationType(name);
					if (this._keyword == null) {
						this._keyword = new QuaneniaSoftware.Text.Implementation.ClassificationType(name, Support.StringResolver.ResolveString(25746));
						_registry.Register(
							this._keyword, 
							new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle(System.Windows.Media.Brushes.Blue, null, null, null, QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.HighlightingStyleLineStyle.Default)
						);
					}
				}
				
				return _keyword;
			}
		}
		/// <summary>
		/// Gets the "Identifier" classification type, which highlights identifiers.
		/// </summary>
		/// <value>The "Identifier" classification type, which highlights identifiers.</value>
		public IClassificationType Identifier {
			get {
				if (this._identifier == null) {
					var name = Support.StringResolver.ResolveString(25729);
					this._identifier = _registry.GetClassificationType(name);
					if (this._identifier == null) {
						this._identifier = new QuaneniaSoftware.Text.Implementation.ClassificationType(name, Support.StringResolver.ResolveString(25729));
						_registry.Register(
							this._identifier, 
							new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle()
						);
					}
				}
				
				return _identifier;
			}
		}
		/// <summary>
		/// Gets the "Operator" classification type, which highlights operators.
		/// </summary>
		/// <value>The "Operator" classification type, which highlights operators.</value>
		public IClassificationType Operator {
			get {
				if (this._operator == null) {
					var name = Support.StringResolver.ResolveString(33342);
					this._operator = _registry.GetClassificationType(name);
					if (this._operator == null) {
						this._operator = new QuaneniaSoftware.Text.Implementation.ClassificationType(name, Support.StringResolver.ResolveString(33342));
						_registry.Register(
							this._operator, 
							new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle()
						);
					}
				}
				
				return _operator;
			}
		}
		/// <summary>
		/// Gets the "Number" classification type, which highlights numbers.
		/// </summary>
		/// <value>The "Number" classification type, which highlights numbers.</value>
		public IClassificationType Number {
			get {
				if (this._number == null) {
					var name = Support.StringResolver.ResolveString(25759);
					this._number = _registry.GetClassificationType(name);
					if (this._number == null) {
						this._number = new QuaneniaSoftware.Text.Implementation.ClassificationType(name, Support.StringResolver.ResolveString(25759));
						_registry.Register(
							this._number, 
							new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle()
						);
					}
				}
				
				return _number;
			}
		}
		/// <summary>
		/// Gets the "String" classification type, which highlights strings.
		/// </summary>
		/// <value>The "String" classification type, which highlights strings.</value>
		public IClassificationType String {
			get {
				if (this._string == null) {
					var name = Support.StringResolver.ResolveString(23861);
					this._string = _registry.GetClassificationType(name);
					if (this._string == null) {
						this._string = new QuaneniaSoftware.Text.Implementation.ClassificationType(name, Support.StringResolver.ResolveString(23861));
						_registry.Register(
							this._string, 
							new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle(System.Windows.Media.Brushes.Maroon, null, null, null, QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.HighlightingStyleLineStyle.Default)
						);
					}
				}
				
				return _string;
			}
		}
		/// <summary>
		/// Gets the "PathSpec" classification type, which highlights path specs.
		/// </summary>
		/// <value>The "PathSpec" classification type, which highlights path specs.</value>
		public IClassificationType PathSpec {
			get {
				if (this._pathSpec == null) {
					var name = Support.StringResolver.ResolveString(33355);
					this._pathSpec = _registry.GetClassificationType(name);
					if (this._pathSpec == null) {
						this._pathSpec = new QuaneniaSoftware.Text.Implementation.ClassificationType(name, Support.StringResolver.ResolveString(33355));
						_registry.Register(
							this._pathSpec, 
							new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle(System.Windows.Media.Brushes.Maroon, null, null, null, QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.HighlightingStyleLineStyle.Default)
						);
					}
				}
				
				return _pathSpec;
			}
		}
		/// <summary>
		/// Gets the "Comment" classification type, which highlights comments.
		/// </summary>
		/// <value>The "Comment" classification type, which highlights comments.</value>
		public IClassificationType Comment {
			get {
				if (this._comment == null) {
					var name = Support.StringResolver.ResolveString(25707);
					this._comment = _registry.GetClassificationType(name);
					if (this._comment == null) {
						this._comment = new QuaneniaSoftware.Text.Implementation.ClassificationType(name, Support.StringResolver.ResolveString(25707));
						_registry.Register(
							this._comment, 
							new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle(System.Windows.Media.Brushes.Green, null, null, null, QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.HighlightingStyleLineStyle.Default)
						);
					}
				}
				
				return _comment;
			}
		}
		/// <summary>
		/// Gets the "PreprocessorKeyword" classification type, which highlights preprocessor keywords.
		/// </summary>
		/// <value>The "PreprocessorKeyword" classification type, which highlights preprocessor keywords.</value>
		public IClassificationType PreprocessorKeyword {
			get {
				if (this._preprocessorKeyword == null) {
					var name = Support.StringResolver.ResolveString(33368);
					this._preprocessorKeyword = _registry.GetClassificationType(name);
					if (this._preprocessorKeyword == null) {
						this._preprocessorKeyword = new QuaneniaSoftware.Text.Implementation.ClassificationType(name, Support.StringResolver.ResolveString(33397));
						_registry.Register(
							this._preprocessorKeyword, 
							new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle(System.Windows.Media.Brushes.Blue, null, null, null, QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.HighlightingStyleLineStyle.Default)
						);
					}
				}
				
				return _preprocessorKeyword;
			}
		}
	}
}
