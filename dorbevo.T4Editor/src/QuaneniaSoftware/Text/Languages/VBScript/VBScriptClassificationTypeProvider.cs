namespace QuaneniaSoftware.Text.Languages.VBScript {
	
	using System;
	using System.Collections.Generic;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Implementation;
	using System.Windows.Media;
	
	/// <summary>
	/// Supplies the VBScript classification types, each created and given its highlighting style on
	/// first access, then cached for the life of this instance.
	/// </summary>
	public class VBScriptClassificationTypeProvider : IVBScriptClassificationTypeProvider {
		
	#region Private Members
		
		#region Other Private Members
		
		private IHighlightingStyleRegistry registry;
		
		#endregion
		
		#region Classification Types
		
		private IClassificationType classificationTypeKeyword;
		private IClassificationType classificationTypeIdentifier;
		private IClassificationType classificationTypeOperator;
		private IClassificationType classificationTypeNumber;
		private IClassificationType classificationTypeString;
		private IClassificationType classificationTypeComment;
		private IClassificationType classificationTypePreprocessorKeyword;
		
		#endregion
		
	#endregion
		
	#region Constructor
		
		public VBScriptClassificationTypeProvider() : this(null) {}
		
		/// <summary>
		/// A null registry falls back to the ambient registry, so the registry field is never null
		/// after construction.
		/// </summary>
		public VBScriptClassificationTypeProvider(IHighlightingStyleRegistry targetRegistry) {
			if (targetRegistry != null)
				registry = targetRegistry;
			else
				registry = AmbientHighlightingStyleRegistry.Instance;
		}
		
	#endregion
		
	#region IVBScriptClassificationTypeProvider Members
		
		#region Classification Types

		/// <summary>
		/// Gets a classification type that identifies keyword tokens.
		/// </summary>
		/// <value>An <see cref="IClassificationType"/> instance.</value>
		public IClassificationType Keyword {
			get  {
				// The registry is checked before creating a type, so several providers sharing one
				// registry reuse a single registration per name instead of registering it twice.
				if (classificationTypeKeyword == null) {
					    var classificationName = "VisualBasicScript__Keyword";
					    // The name must stay identical to the one used when registering below, or
					    // a later lookup misses and a second type is created.
					    classificationTypeKeyword = registry.GetClassificationType(classificationName);
					    if (classificationTypeKeyword == null) {
						    classificationTypeKeyword = new ClassificationType(classificationName, classificationName);
						    // Opaque blue, alpha 255 with RGB 0, 0, 255.
						    registry.Register(classificationTypeKeyword, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0, 0, 255))));
					    }
				    }
				return classificationTypeKeyword;
			}
		}
		
		/// <summary>
		/// Gets a classification type that identifies identifier tokens.
		/// </summary>
		/// <value>An <see cref="IClassificationType"/> instance.</value>
		public IClassificationType Identifier {
			get  {
				if (classificationTypeIdentifier == null) {
					    var classificationName = "VisualBasicScript__Identifier";
					    classificationTypeIdentifier = registry.GetClassificationType(classificationName);
					    if (classificationTypeIdentifier == null) {
						    classificationTypeIdentifier = new ClassificationType(classificationName, classificationName);
						    // A style with no brush leaves identifiers in the editor's default
						    // colours.
						    registry.Register(classificationTypeIdentifier, new HighlightingStyle());
					    }
				    }
				return classificationTypeIdentifier;
			}
		}
		
		/// <summary>
		/// Gets a classification type that identifies operator tokens.
		/// </summary>
		/// <value>An <see cref="IClassificationType"/> instance.</value>
		public IClassificationType Operator {
			get  {
				if (classificationTypeOperator == null) {
					    var classificationName = "VisualBasicScript__Operator";
					    classificationTypeOperator = registry.GetClassificationType(classificationName);
					    if (classificationTypeOperator == null) {
						    classificationTypeOperator = new ClassificationType(classificationName, classificationName);
						    registry.Register(classificationTypeOperator, new HighlightingStyle());
					    }
				    }
				return classificationTypeOperator;
			}
		}
		
		/// <summary>
		/// Gets a classification type that identifies real or integer number tokens.
		/// </summary>
		/// <value>An <see cref="IClassificationType"/> instance.</value>
		public IClassificationType Number {
			get  {
				if (classificationTypeNumber == null) {
					    var classificationName = "VisualBasicScript__Number";
					    classificationTypeNumber = registry.GetClassificationType(classificationName);
					    if (classificationTypeNumber == null) {
						    classificationTypeNumber = new ClassificationType(classificationName, classificationName);
						    registry.Register(classificationTypeNumber, new HighlightingStyle());
					    }
				    }
				return classificationTypeNumber;
			}
		}
		
		/// <summary>
		/// Gets a classification type that identifies string tokens.
		/// </summary>
		/// <value>An <see cref="IClassificationType"/> instance.</value>
		public IClassificationType String {
			get  {
				if (classificationTypeString == null) {
					    var classificationName = "VisualBasicScript__String";
					    classificationTypeString = registry.GetClassificationType(classificationName);
					    if (classificationTypeString == null) {
						    classificationTypeString = new ClassificationType(classificationName, classificationName);
						    // Opaque dark red, RGB 128, 0, 0.
						    registry.Register(classificationTypeString, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 128, 0, 0))));
					    }
				    }
				return classificationTypeString;
			}
		}
		
		/// <summary>
		/// Gets a classification type that identifies comment tokens.
		/// </summary>
		/// <value>An <see cref="IClassificationType"/> instance.</value>
		public IClassificationType Comment {
			get  {
				if (classificationTypeComment == null) {
					    var classificationName = "VisualBasicScript__Comment";
					    classificationTypeComment = registry.GetClassificationType(classificationName);
					    if (classificationTypeComment == null) {
						    classificationTypeComment = new ClassificationType(classificationName, classificationName);
						    // Opaque dark green, RGB 0, 128, 0.
						    registry.Register(classificationTypeComment, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0, 128, 0))));
					    }
				    }
				return classificationTypeComment;
			}
		}
		
		/// <summary>
		/// Gets a classification type that identifies preprocessor keyword tokens.
		/// </summary>
		/// <value>An <see cref="IClassificationType"/> instance.</value>
		public IClassificationType PreprocessorKeyword {
			get  {
				if (classificationTypePreprocessorKeyword == null) {
					    var classificationName = "VisualBasicScript__PreprocessorKeyword";
					    classificationTypePreprocessorKeyword = registry.GetClassificationType(classificationName);
					    if (classificationTypePreprocessorKeyword == null) {
						    // This is the only type whose description differs from its key name;
						    // the key still follows the VisualBasicScript__ prefix pattern.
						    classificationTypePreprocessorKeyword = new ClassificationType(classificationName, "Visual Basic Script Preprocessor Keyword");
						    // Uses the same blue as Keyword, so directives and keywords look
						    // alike.
						    registry.Register(classificationTypePreprocessorKeyword, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0, 0, 255))));
					    }
				    }
				return classificationTypePreprocessorKeyword;
			}
		}
		
		#endregion

		/// <summary>
		/// Gets the registry against which this instance was registered.
		/// </summary>
		/// <value>An <see cref="IHighlightingStyleRegistry"/> instance.</value>
		public IHighlightingStyleRegistry Registry {
			get { return registry; }
		}

		/// <summary>
		/// Registers all known <see cref="IClassificationType"/> instances in the provider.
		/// </summary>
		public IEnumerable<IClassificationType> RegisterAll() {
			// Register all known classification types in the current provider
			return new IClassificationType[] {
				this.Keyword,
				this.Identifier,
				this.Operator,
				this.Number,
				this.String,
				this.Comment,
				this.PreprocessorKeyword
			};
		}

	#endregion
		
	}

}
