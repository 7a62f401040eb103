namespace QuaneniaSoftware.Text.Languages.Java 
{
	using System.CodeDom.Compiler;
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;
	using QuaneniaSoftware.Text.Implementation;
	using System.Collections.Generic;
	using System.Windows.Media;

	/// <summary>
	/// Provides classification types for the Java language.
	/// </summary>
	[GeneratedCodeAttribute("LanguageDesigner", "11.2.550.0")]
	public class JavaClassificationTypeProvider : IJavaClassificationTypeProvider {
		
		private IHighlightingStyleRegistry fieldRegistry;
		private IClassificationType fieldComment;
		private IClassificationType fieldJavadocComment;
		private IClassificationType fieldJavadocCommentTag;
		private IClassificationType fieldIdentifier;
		private IClassificationType fieldKeyword;
		private IClassificationType fieldNumber;
		private IClassificationType fieldOperator;
		private IClassificationType fieldString;

		/// <summary>
		/// Provides classification types for the Java language.
		/// </summary>
		public JavaClassificationTypeProvider() : this(null) {}
		
		/// <summary>
		/// Provides classification types for the Java language.
		/// </summary>
		public JavaClassificationTypeProvider(IHighlightingStyleRegistry targetRegistry) {
			if (targetRegistry != null)
				fieldRegistry = (IHighlightingStyleRegistry)targetRegistry;
			else
				fieldRegistry = AmbientHighlightingStyleRegistry.Instance;
		}
		
		/// <summary>
		/// Gets the Comment classification type.
		/// </summary>
		public IClassificationType Comment {
			get {
				if (fieldComment == null) {
					string name = "Comment";
					fieldComment = fieldRegistry.GetClassificationType(name);
					if (fieldComment == null) {
						fieldComment = new ClassificationType(name, "Comment");
						fieldRegistry.Register(fieldComment, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0, 128, 0)), null, null, null, HighlightingStyleLineStyle.None));
					}
				}
				
				return fieldComment;
			}
		}
		
		/// <summary>
		/// Gets the JavadocComment classification type.
		/// </summary>
		public IClassificationType JavadocComment {
			get {
				if (fieldJavadocComment == null) {
					string name = "JavadocComment";
					fieldJavadocComment = fieldRegistry.GetClassificationType(name);
					if (fieldJavadocComment == null) {
						fieldJavadocComment = new ClassificationType(name, dorbevo.Text.TextLocalizer.LanguageTextResources.JavadocCommentClassificationTypeName);
						fieldRegistry.Register(fieldJavadocComment, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0, 128, 0)), null, null, null, HighlightingStyleLineStyle.None));
					}
				}
				
				return fieldJavadocComment;
			}
		}
		
		/// <summary>
		/// Gets the JavadocCommentTag classification type.
		/// </summary>
		public IClassificationType JavadocCommentTag {
			get {
				if (fieldJavadocCommentTag == null) {
					string name = "JavadocCommentTag";
					fieldJavadocCommentTag = fieldRegistry.GetClassificationType(name);
					if (fieldJavadocCommentTag == null) {
						fieldJavadocCommentTag = new ClassificationType(name, dorbevo.Text.TextLocalizer.LanguageTextResources.JavadocCommentTagClassificationTypeName);
						fieldRegistry.Register(fieldJavadocCommentTag, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 128, 128, 128)), null, null, null, HighlightingStyleLineStyle.None));
					}
				}
				
				return fieldJavadocCommentTag;
			}
		}
		
		/// <summary>
		/// Gets the Identifier classification type.
		/// </summary>
		public IClassificationType Identifier {
			get {
				if (fieldIdentifier == null) {
					string name = "Identifier";
					fieldIdentifier = fieldRegistry.GetClassificationType(name);
					if (fieldIdentifier == null) {
						fieldIdentifier = new ClassificationType(name, "Identifier");
						fieldRegistry.Register(fieldIdentifier, new HighlightingStyle());
					}
				}
				
				return fieldIdentifier;
			}
		}
		
		/// <summary>
		/// Gets the Keyword classification type.
		/// </summary>
		public IClassificationType Keyword {
			get {
				if (fieldKeyword == null) {
					string name = "Keyword";
					fieldKeyword = fieldRegistry.GetClassificationType(name);
					if (fieldKeyword == null) {
						fieldKeyword = new ClassificationType(name, "Keyword");
						fieldRegistry.Register(fieldKeyword, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0, 0, 255)), null, null, null, HighlightingStyleLineStyle.None));
					}
				}
				
				return fieldKeyword;
			}
		}
		
		/// <summary>
		/// Gets the Number classification type.
		/// </summary>
		public IClassificationType Number {
			get {
				if (fieldNumber == null) {
					string name = "Number";
					fieldNumber = fieldRegistry.GetClassificationType(name);
					if (fieldNumber == null) {
						fieldNumber = new ClassificationType(name, "Number");
						fieldRegistry.Register(fieldNumber, new HighlightingStyle());
					}
				}
				
				return fieldNumber;
			}
		}
		
		/// <summary>
		/// Gets the Operator classification type.
		/// </summary>
		public IClassificationType Operator {
			get {
				if (fieldOperator == null) {
					string name = "Operator";
					fieldOperator = fieldRegistry.GetClassificationType(name);
					if (fieldOperator == null) {
						fieldOperator = new ClassificationType(name, "Operator");
						fieldRegistry.Register(fieldOperator, new HighlightingStyle());
					}
				}
				
				return fieldOperator;
			}
		}
		
		/// <summary>
		/// Gets the String classification type.
		/// </summary>
		public IClassificationType String {
			get {
				if (fieldString == null) {
					string name = "String";
					fieldString = fieldRegistry.GetClassificationType(name);
					if (fieldString == null) {
						fieldString = new ClassificationType(name, "String");
						fieldRegistry.Register(fieldString, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 128, 0, 0)), null, null, null, HighlightingStyleLineStyle.None));
					}
				}
				
				return fieldString;
			}
		}
		
		/// <summary>
		/// Gets the <see cref="IHighlightingStyleRegistry" /> the classification types belong to.
		/// </summary>
		public IHighlightingStyleRegistry Registry {
			get {
				return fieldRegistry;
			}
		}

		/// <summary>
		/// Registers all the classification types with the registry.
		/// </summary>
		public IEnumerable<IClassificationType> RegisterAll() {
			return new IClassificationType[] { Comment, JavadocComment, JavadocCommentTag, Identifier, Keyword, Number, Operator, String };
		}
	}
}
