namespace QuaneniaSoftware.Text.Languages.CSharp {
    using System;
    using System.Collections.Generic; 
    using QuaneniaSoftware.Text.Implementation;   
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;   
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
    using System.Windows.Media;
    

	/// <summary>
	/// A class that provides CSharp language classification types.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner","11.2.550.0")]
	public class CSharpClassificationTypeProvider : ICSharpClassificationTypeProvider {
		
		private IHighlightingStyleRegistry registry;
		private IClassificationType keywordClassificationType;
		private IClassificationType identifierClassificationType;
		private IClassificationType operatorClassificationType;
		private IClassificationType numberClassificationType;
		private IClassificationType stringClassificationType;
		private IClassificationType sCSharpVerbatimStringClassificationType;
		private IClassificationType sCommentClassificationType;
		private IClassificationType xmlDocumentationTagClassificationType;
		private IClassificationType xmlDocumentationCommentClassificationType;
		private IClassificationType preprocessorKeywordClassificationType;
		
		/// <summary>
		/// Creates an instance of a CSharpClassificationTypeProvider class.
		/// </summary>
		public CSharpClassificationTypeProvider() : this(null) { }
		
		/// <summary>
		/// Creates a new instance of the CSharpClassificationTypeProvider class with the specified target highlighting style registry.
		/// </summary>
		/// <param name="targetRegistry">The target highlighting style registry.</param>
		public CSharpClassificationTypeProvider(IHighlightingStyleRegistry targetRegistry) {
			if (targetRegistry != null) this.registry = targetRegistry;
			else this.registry = AmbientHighlightingStyleRegistry.Instance;
		}

		/// <summary>
		/// Gets the <see cref="IClassificationType"/> for "Keyword".
		/// </summary>
		public IClassificationType Keyword {
			get {
				if (this.keywordClassificationType == null) {
					String name = "Keyword";
					this.keywordClassificationType = registry.GetClassificationType(name);
					if (this.keywordClassificationType == null) {
						this.keywordClassificationType = new ClassificationType(name, "Keyword");
						registry.Register(this.keywordClassificationType, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0, 0, 255)) , null, null, null, HighlightingStyleLineStyle.Default));
					}
				}
				return this.keywordClassificationType;
			}
		}
		
		/// <summary>
		/// Gets the <see cref="IClassificationType"/> for "Identifier".
		/// </summary>
		public IClassificationType Identifier {
			get {
				if (this.identifierClassificationType == null) {
					String name = "Identifier";
					this.identifierClassificationType = registry.GetClassificationType(name);
					if (this.identifierClassificationType == null) {
						this.identifierClassificationType = new ClassificationType(name, "Identifier");
						registry.Register(this.identifierClassificationType, new HighlightingStyle());
					}
				}
				return this.identifierClassificationType;
			}
		}
		
		/// <summary>
		/// Gets the <see cref="IClassificationType"/> for "Operator".
		/// </summary>
		public IClassificationType Operator {
			get {
				if (this.operatorClassificationType == null) {
					String name = "Operator";
					this.operatorClassificationType = registry.GetClassificationType(name);
					if (this.operatorClassificationType == null) {
						this.operatorClassificationType = new ClassificationType(name, "Operator");
						registry.Register(this.operatorClassificationType, new HighlightingStyle());
					}
				}
				return this.operatorClassificationType;
			}
		}
		
		/// <summary>
		/// Gets the <see cref="IClassificationType"/> for "Number".
		/// </summary>
		public IClassificationType Number {
			get {
				if (this.numberClassificationType == null) {
					String name = "Number";
					this.numberClassificationType = registry.GetClassificationType(name);
					if (this.numberClassificationType == null) {
						this.numberClassificationType = new ClassificationType(name, "Number");
						registry.Register(this.numberClassificationType, new HighlightingStyle());
					}
				}
				return this.numberClassificationType;
			}
		}
		
		/// <summary>
		/// Gets the <see cref="IClassificationType"/> for "String".
		/// </summary>
		public IClassificationType String {
			get {
				if (this.stringClassificationType == null) {
					String name = "String";
					this.stringClassificationType = registry.GetClassificationType(name);
					if (this.stringClassificationType == null) {
						this.stringClassificationType = new ClassificationType(name, "String");
						registry.Register(this.stringClassificationType, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 128, 0, 0)) , null, null, null, HighlightingStyleLineStyle.Default));
					}
				}
				return this.stringClassificationType;
			}
		}
		
		/// <summary>
		/// Gets the <see cref="IClassificationType"/> for "CSharpVerbatimString".
		/// </summary>
		public IClassificationType CSharpVerbatimString {
			get {
				if (this.sCSharpVerbatimStringClassificationType == null) {
					String name = "CSharp.VerbatimString";
					this.sCSharpVerbatimStringClassificationType = registry.GetClassificationType(name);
					if (this.sCSharpVerbatimStringClassificationType == null) {
						this.sCSharpVerbatimStringClassificationType = new ClassificationType(name, "Verbatim String");
						registry.Register(this.sCSharpVerbatimStringClassificationType, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 128, 0, 0)) , null, null, null, HighlightingStyleLineStyle.Default));
					}
				}
				return this.sCSharpVerbatimStringClassificationType;
			}
		}
		
		/// <summary>
		/// Gets the <see cref="IClassificationType"/> for "Comment".
		/// </summary>
		public IClassificationType Comment {
			get {
				if (this.sCommentClassificationType == null) {
					String name = "Comment";
					this.sCommentClassificationType = registry.GetClassificationType(name);
					if (this.sCommentClassificationType == null) {
						this.sCommentClassificationType = new ClassificationType(name, "Comment");
						registry.Register(this.sCommentClassificationType, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0, 128, 0)) , null, null, null, HighlightingStyleLineStyle.Default));
					}
				}
				return this.sCommentClassificationType;
			}
		}
		
		/// <summary>
		/// Gets the <see cref="IClassificationType"/> for "XmlDocumentationTag".
		/// </summary>
		public IClassificationType XmlDocumentationTag {
			get {
				if (this.xmlDocumentationTagClassificationType == null) {
					String name = "CSharp.XmlDocumentationTag";
					this.xmlDocumentationTagClassificationType = registry.GetClassificationType(name);
					if (this.xmlDocumentationTagClassificationType == null) {
						this.xmlDocumentationTagClassificationType = new ClassificationType(name, "XML Documentation Tag");
						registry.Register(this.xmlDocumentationTagClassificationType, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 128, 128, 128)) , null, null, null, HighlightingStyleLineStyle.Default));
					}
				}
				return this.xmlDocumentationTagClassificationType;
			}
		}
		
		/// <summary>
		/// Gets the <see cref="IClassificationType"/> for "XmlDocumentationComment".
		/// </summary>
		public IClassificationType XmlDocumentationComment {
			get {
				if (this.xmlDocumentationCommentClassificationType == null) {
					String name = "CSharp.XmlDocumentationComment";
					this.xmlDocumentationCommentClassificationType = registry.GetClassificationType(name);
					if (this.xmlDocumentationCommentClassificationType == null) {
						this.xmlDocumentationCommentClassificationType = new ClassificationType(name, "XML Documentation Comment");
						registry.Register(this.xmlDocumentationCommentClassificationType, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0, 128, 0)) , null, null, null, HighlightingStyleLineStyle.Default));
					}
				}
				return this.xmlDocumentationCommentClassificationType;
			}
		}
		
		/// <summary>
		/// Gets the <see cref="IClassificationType"/> for "PreprocessorKeyword".
		/// </summary>
		public IClassificationType PreprocessorKeyword {
			get {
				if (this.preprocessorKeywordClassificationType == null) {
					String name = "CSharp.PreprocessorKeyword";
					this.preprocessorKeywordClassificationType = registry.GetClassificationType(name);
					if (this.preprocessorKeywordClassificationType == null) {
						this.preprocessorKeywordClassificationType = new ClassificationType(name, "Preprocessor Keyword");
						registry.Register(this.preprocessorKeywordClassificationType, new HighlightingStyle(new SolidColorBrush(Color.FromArgb(255, 0, 0, 255)) , null, null, null, HighlightingStyleLineStyle.Default));
					}
				}
				return this.preprocessorKeywordClassificationType;
			}
		}
		
		/// <summary>
		/// Gets the associated highlighting style registry.
		/// </summary>
		public IHighlightingStyleRegistry Registry { get { return registry; } }

		/// <summary>
		/// Forces all of the <see cref="IClassificationType"/> values to be registered with the <see cref="Registry"/>.
		/// </summary>
		public IEnumerable<IClassificationType> RegisterAll() {
			IClassificationType[] items = new IClassificationType[10];
			items[0] = this.Keyword;
			items[1] = this.Identifier;
			items[2] = this.Operator;
			items[3] = this.Number;
			items[4] = this.String;
			items[5] = this.CSharpVerbatimString;
			items[6] = this.Comment;
			items[7] = this.XmlDocumentationTag;
			items[8] = this.XmlDocumentationComment;
			items[9] = this.PreprocessorKeyword;
			return items;
		}
	}
}
namespace QuaneniaSoftware.Text.Languages.CSharp {
	using System;
	using System.CodeDom.Compiler;
	using System.Collections.Generic;
	/// <summary>
	/// A class that provides a CSharp language example text.
	/// </summary>
	[GeneratedCode("LanguageDesigner", "11.2.550.0")]
	public class CSharpExampleTextProvider : IExampleTextProvider {
		public String ExampleText { get {
			#region ExampleText
			return @"// Sample class with a full XML documentation comment
namespace Vendor.Application.UI {
    /// <summary>
    /// Represents a custom combobox.
    /// </summary>
    public partial class CustomComboBox {
        /// <summary>
        /// Returns the bounding rectangle for the item at the specified zero-based index.
        /// </summary>
        /// <param name=""index"">The zero-based index of the item.</param>
        /// <returns>A <see cref=""Rect""/> that contains the bounds of the item at the specified zero-based index.</returns>
        /// <exception cref=""ArgumentOutOfRangeException"">
        /// The <paramref name=""index""/> value is less than zero or greater than the number of items in the collection.
        /// </exception>
        public Rect GetItemRect(int index) {
            // Process:List
            (from field in DataContext.Fields
             where field.Column == lastEvent.Column
             && field.Row == lastEvent.Row
             select field).SingleOrDefault().Owner += 1;
            return GetItemRect(index, true);
        }
    }

    public struct CustomComboBoxOptions{

        #region Windows Form Designer generated code

        /// <summary>
        /// Returns the bounding rectangle for the item at the specified zero-based index.
        /// </summary>
        /// <param name=""index"">The zero-based index of the item.</param>
        /// <returns>A <see cref=""Rect""/> that contains the bounds of the item at the specified zero-based index.</returns>
        /// <exception cref=""ArgumentOutOfRangeException"">
        /// The <paramref name=""index""/> value is less than zero or greater than the number of items in the collection.
        /// </exception>
        public Rect GetItemRect(int index) {
            // Process:List
            (from field in DataContext.Fields
             where field.Column == lastEvent.Column
             && field.Row == lastEvent.Row
             select field).SingleOrDefault().Owner += 1;
            return GetItemRect(index, true);
        }

        #endregion
    }
}";
			#endregion
		} }
		
		/// <summary>
		/// Creates a new instance of the CSharpExampleTextProvider class.
		/// </summary>
		public CSharpExampleTextProvider() { }
	}
}
