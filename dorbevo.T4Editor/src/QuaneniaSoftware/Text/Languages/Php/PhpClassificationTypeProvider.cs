using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Windows.Media;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;

namespace QuaneniaSoftware.Text.Languages.Php {

	///  <summary>Manages the syntax highlighting styles used by the <see cref="PhpSyntaxLanguage" />.</summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "11.2.550.0")]
	public class PhpClassificationTypeProvider : IPhpClassificationTypeProvider {
		
		private IHighlightingStyleRegistry registry;
							
		private IClassificationType phpKeyword;
		private IClassificationType phpFunction;
		private IClassificationType phpConstant;
		private IClassificationType phpVariable;
		private IClassificationType phpOperator;
		private IClassificationType phpNumber;
		private IClassificationType phpString;
		private IClassificationType phpComment;
		private IClassificationType identifier;
		
		/// <summary>Initializes a new instance of the <see cref="PhpClassificationTypeProvider" /> class.</summary>
		public PhpClassificationTypeProvider() 
			: this(null) { }

		/// <summary>Initializes a new instance of the <see cref="PhpClassificationTypeProvider" /> class.</summary>
		/// <param name="targetRegistry">An optional target highlighting style registry. If <see langword="null" />, the <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.AmbientHighlightingStyleRegistry.Instance" /> will be used.</param>
		public PhpClassificationTypeProvider(IHighlightingStyleRegistry targetRegistry) {
			if (targetRegistry != null) this.registry = targetRegistry;
			else this.registry = AmbientHighlightingStyleRegistry.Instance;
		}

		/// <summary>Gets the <see cref="IClassificationType" /> indicating keywords in the &lt;see cref="PhpSyntaxLanguage" /&gt;.</summary>
		public IClassificationType PhpKeyword {
			get {
				if (this.phpKeyword == null) {
					string key = "PhpKeyword";
					this.phpKeyword = registry.GetClassificationType(key);
					if (this.phpKeyword == null) {
						this.phpKeyword = new ClassificationType(key, "PHP Keyword");
						registry.Register(this.phpKeyword, new HighlightingStyle(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb((byte)255, (byte)0, (byte)0, (byte)255)), null, null, null, HighlightingStyleLineStyle.None));
					}
				}
				return this.phpKeyword;
			}
		}

		/// <summary>Gets the <see cref="IClassificationType" /> indicating functions in the &lt;see cref="PhpSyntaxLanguage" /&gt;.</summary>
		public IClassificationType PhpFunction {
			get {
				if (this.phpFunction == null) {
					string key = "PhpFunction";
					this.phpFunction = registry.GetClassificationType(key);
					if (this.phpFunction == null) {
						this.phpFunction = new ClassificationType(key, "PHP Function");
						registry.Register(this.phpFunction, new HighlightingStyle(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb((byte)255, (byte)0, (byte)128, (byte)128)), null, null, null, HighlightingStyleLineStyle.None));
					}
				}
				return this.phpFunction;
			}
		}

		/// <summary>Gets the <see cref="IClassificationType" /> indicating constants in the &lt;see cref="PhpSyntaxLanguage" /&gt;.</summary>
		public IClassificationType PhpConstant {
			get {
				if (this.phpConstant == null) {
					string key = "PhpConstant";
					this.phpConstant = registry.GetClassificationType(key);
					if (this.phpConstant == null) {
						this.phpConstant = new ClassificationType(key, "PHP Constant");
						registry.Register(this.phpConstant, new HighlightingStyle(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb((byte)255, (byte)255, (byte)0, (byte)255)), null, null, null, HighlightingStyleLineStyle.None));
					}
				}
				return this.phpConstant;
			}
		}

		/// <summary>Gets the <see cref="IClassificationType" /> indicating variables in the &lt;see cref="PhpSyntaxLanguage" /&gt;.</summary>
		public IClassificationType PhpVariable {
			get {
				if (this.phpVariable == null) {
					string key = "PhpVariable";
					this.phpVariable = registry.GetClassificationType(key);
					if (this.phpVariable == null) {
						this.phpVariable = new ClassificationType(key, "PHP Variable");
						registry.Register(this.phpVariable, new HighlightingStyle(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb((byte)255, (byte)128, (byte)0, (byte)128)), null, null, null, HighlightingStyleLineStyle.None));
					}
				}
				return this.phpVariable;
			}
		}

		/// <summary>Gets the <see cref="IClassificationType" /> indicating operators in the &lt;see cref="PhpSyntaxLanguage" /&gt;.</summary>
		public IClassificationType PhpOperator {
			get {
				if (this.phpOperator == null) {
					string key = "PhpOperator";
					this.phpOperator = registry.GetClassificationType(key);
					if (this.phpOperator == null) {
						this.phpOperator = new ClassificationType(key, "PHP Operator");
						registry.Register(this.phpOperator, new HighlightingStyle());
					}
				}
				return this.phpOperator;
			}
		}

		/// <summary>Gets the <see cref="IClassificationType" /> indicating numbers in the &lt;see cref="PhpSyntaxLanguage" /&gt;.</summary>
		public IClassificationType PhpNumber {
			get {
				if (this.phpNumber == null) {
					string key = "PhpNumber";
					this.phpNumber = registry.GetClassificationType(key);
					if (this.phpNumber == null) {
						this.phpNumber = new ClassificationType(key, "PHP Number");
						registry.Register(this.phpNumber, new HighlightingStyle());
					}
				}
				return this.phpNumber;
			}
		}

		/// <summary>Gets the <see cref="IClassificationType" /> indicating strings in the &lt;see cref="PhpSyntaxLanguage" /&gt;.</summary>
		public IClassificationType PhpString {
			get {
				if (this.phpString == null) {
					string key = "PhpString";
					this.phpString = registry.GetClassificationType(key);
					if (this.phpString == null) {
						this.phpString = new ClassificationType(key, "PHP String");
						registry.Register(this.phpString, new HighlightingStyle(null, null, true, null, HighlightingStyleLineStyle.None));
					}
				}
				return this.phpString;
			}
		}

		/// <summary>Gets the <see cref="IClassificationType" /> indicating comments in the &lt;see cref="PhpSyntaxLanguage" /&gt;.</summary>
		public IClassificationType PhpComment {
			get {
				if (this.phpComment == null) {
					string key = "PhpComment";
					this.phpComment = registry.GetClassificationType(key);
					if (this.phpComment == null) {
						this.phpComment = new ClassificationType(key, "PHP Comment");
						registry.Register(this.phpComment, new HighlightingStyle(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb((byte)255, (byte)0, (byte)128, (byte)0)), null, null, null, HighlightingStyleLineStyle.None));
					}
				}
				return this.phpComment;
			}
		}

		/// <summary>Gets the <see cref="IClassificationType" /> indicating identifiers in the &lt;see cref="PhpSyntaxLanguage" /&gt;.</summary>
		public IClassificationType Identifier {
			get {
				if (this.identifier == null)
				{
					string key = "Identifier";
					this.identifier = registry.GetClassificationType(key);
					if (this.identifier == null)
					{
						this.identifier = new ClassificationType(key, "Identifier");
						registry.Register(this.identifier, new HighlightingStyle());
					}
				}
				return this.identifier;
			}
		}

		/// <summary>Gets the <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.IHighlightingStyleRegistry" />.</summary>
		public IHighlightingStyleRegistry Registry {
			get {
				return this.registry;
			}
		}
		
		/// <summary>Registers all <see cref="IClassificationType" /> instances with the <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.IHighlightingStyleRegistry" />.</summary>
		/// <returns>An <see cref="System.Collections.Generic.IEnumerable&lt;IClassificationType&gt;" /> containing the <see cref="IClassificationType" /> instances registered.</returns>
		public IEnumerable<IClassificationType> RegisterAll() {
			return new IClassificationType[] {
				this.PhpKeyword, 
				this.PhpFunction, 
				this.PhpConstant, 
				this.PhpVariable, 
				this.PhpOperator, 
				this.PhpNumber, 
				this.PhpString, 
				this.PhpComment, 
				this.Identifier};
		}
	}
}
