using System.Collections.Generic;

#if !IDEPlatform

using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Languages.Xml;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;
using QuaneniaSoftware.Text.Languages.Xml.Implementation;

#if XmlAssistProDLL
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
#endif

#else

using Microsoft.VisualStudio.Text.Tagging;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Utilities;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Language.Intellisense;
using Microsoft.VisualStudio.Language.StandardClassification;
using Microsoft.VisualStudio.Shell;

#endif

namespace QuaneniaSoftware.Text.Languages.Xaml
{
	/// <summary>
	/// Provides the classification types for XAML.
	/// </summary>
	public class XamlClassificationTypeProvider : IXamlClassificationTypeProvider
	{

		// Classification types
		private QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.IHighlightingStyleRegistry registry;
		private IClassificationType entityClassificationType;
		private IClassificationType delimiterClassificationType;
		private IClassificationType nameClassificationType;
		private IClassificationType attributeClassificationType;
		private IClassificationType attributeValueClassificationType;
		private IClassificationType commentClassificationType;
		private IClassificationType processingInstructionClassificationType;
		private IClassificationType DeclarationClassificationType;
		private IClassificationType CDataSectionClassificationType;
		private IClassificationType xamlAttributeValueClassificationType;


		/// <summary>
		/// Initializes a new instance of the XamlClassificationTypeProvider class.
		/// </summary>
		public XamlClassificationTypeProvider() : this(null) {
		}

		/// <summary>
		/// Initializes a new instance of the XamlClassificationTypeProvider class.
		/// </summary>
		/// <param name="targetRegistry">The <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.IHighlightingStyleRegistry"/> to use.</param>
		public XamlClassificationTypeProvider(QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.IHighlightingStyleRegistry targetRegistry) {
			if (targetRegistry != null)
				this.registry = targetRegistry;
			else this.registry = QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.AmbientHighlightingStyleRegistry.Instance;
		}

			/// <summary>
	/// Gets the <see cref="IClassificationType"/> for entity text.
	/// </summary>
	/// <returns>An <see cref="IClassificationType"/>.</returns>
	public IClassificationType XmlEntity {
		get {
				if (this.entityClassificationType == null) {
					var name = Support.StringResolver.ResolveString(3372);
					this.entityClassificationType = this.registry.GetClassificationType(name);
					if (this.entityClassificationType == null) {
						this.entityClassificationType = new QuaneniaSoftware.Text.Implementation.ClassificationType(name, Support.StringResolver.ResolveString(92935));

						// Add default highlighting style
						this.registry.Register(this.entityClassificationType, new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(0xff, 0xff, 0, 0)), null));
					}
				}
				return this.entityClassificationType;
			}
	}
		/// <summary>
	/// Gets the <see cref="IClassificationType"/> for a delimiter.
	/// </summary>
	/// <returns>An <see cref="IClassificationType"/>.</returns>
	public IClassificationType XmlDelimiter {
		get {
				if (this.delimiterClassificationType == null) {
					var name = Support.StringResolver.ResolveString(3283);
					this.delimiterClassificationType = this.registry.GetClassificationType(name);
					if (this.delimiterClassificationType == null) {
						this.delimiterClassificationType = new QuaneniaSoftware.Text.Implementation.ClassificationType(name, Support.StringResolver.ResolveString(92952));
						// Add default highlighting style
						this.registry.Register(this.delimiterClassificationType, new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(0xff, 0, 0, 0xff)), null));
					}
				}
				return this.delimiterClassificationType;
			}
	}
		/// <summary>
	/// Gets the <see cref="IClassificationType"/> for a name.
	/// </summary>
	/// <returns>An <see cref="IClassificationType"/>.</returns>
	public IClassificationType XmlName {
		get {
				if (this.nameClassificationType == null) {
					var name = Support.StringResolver.ResolveString(3300);
					this.nameClassificationType = this.registry.GetClassificationType(name);
					if (this.nameClassificationType == null) {
						this.nameClassificationType = new QuaneniaSoftware.Text.Implementation.ClassificationType(name, Support.StringResolver.ResolveString(92973));
						// Add default highlighting style
						this.registry.Register(this.nameClassificationType, new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(0xff, 0x80, 0, 0)), null));
					}
				}
				return this.nameClassificationType;
			}
	}
		/// <summary>
	/// Gets the <see cref="IClassificationType"/> for an attribute name.
	/// </summary>
	/// <returns>An <see cref="IClassificationType"/>.</returns>
	public IClassificationType XmlAttribute {
		get {
				if (this.attributeClassificationType == null) {
					var name = Support.StringResolver.ResolveString(3313);
					this.attributeClassificationType = this.registry.GetClassificationType(name);
					if (this.attributeClassificationType == null) {
						this.attributeClassificationType = new QuaneniaSoftware.Text.Implementation.ClassificationType(name, Support.StringResolver.ResolveString(92986));
						// Add default highlighting style
						this.registry.Register(this.attributeClassificationType, new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(0xff, 0xff, 0, 0)), null));
					}
				}
				return this.attributeClassificationType;
			}
	}
		/// <summary>
	/// Gets the <see cref="IClassificationType"/> for an attribute value.
	/// </summary>
	/// <returns>An <see cref="IClassificationType"/>.</returns>
	public IClassificationType XmlAttributeValue {
		get {
				if (this.attributeValueClassificationType == null) {
					var name = Support.StringResolver.ResolveString(3330);
					this.attributeValueClassificationType = this.registry.GetClassificationType(name);
					if (this.attributeValueClassificationType == null) {
						this.attributeValueClassificationType = new QuaneniaSoftware.Text.Implementation.ClassificationType(name, Support.StringResolver.ResolveString(93007));
						// Add default highlighting style
						this.registry.Register(this.attributeValueClassificationType, new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(0xff, 0, 0, 0xff)), null));
					}
				}
				return this.attributeValueClassificationType;
			}
	}
		/// <summary>
	/// Gets the <see cref="IClassificationType"/> for comment text.
	/// </summary>
	/// <returns>An <see cref="IClassificationType"/>.</returns>
	public IClassificationType XmlComment {
		get {
				if (this.commentClassificationType == null) {
					var name = Support.StringResolver.ResolveString(3355);
					this.commentClassificationType = this.registry.GetClassificationType(name);
					if (this.commentClassificationType == null) {
						this.commentClassificationType = new QuaneniaSoftware.Text.Implementation.ClassificationType(name, Support.StringResolver.ResolveString(93036));
						// Add default highlighting style
						this.registry.Register(this.commentClassificationType, new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(0xff, 0, 0x80, 0)), null));
					}
				}
				return this.commentClassificationType;
			}
	}
		/// <summary>
	/// Gets the <see cref="IClassificationType"/> for a processing instruction.
	/// </summary>
	/// <returns>An <see cref="IClassificationType"/>.</returns>
	public IClassificationType XmlProcessingInstruction {
		get {
				if (this.processingInstructionClassificationType == null) {
					var name = Support.StringResolver.ResolveString(93053);
					this.processingInstructionClassificationType = this.registry.GetClassificationType(name);
					if (this.processingInstructionClassificationType == null) {
						this.processingInstructionClassificationType = new QuaneniaSoftware.Text.Implementation.ClassificationType(name, Support.StringResolver.ResolveString(93086));
						// Add default highlighting style
						this.registry.Register(this.processingInstructionClassificationType, new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(0xff, 0xff, 0, 0xff)), null));
					}
				}
				return this.processingInstructionClassificationType;
			}
	}
		/// <summary>
	/// Gets the <see cref="IClassificationType"/> for a declaration.
	/// </summary>
	/// <returns>An <see cref="IClassificationType"/>.</returns>
	public IClassificationType XmlDeclaration {
		get {
				if (this.DeclarationClassificationType == null) {
					var name = Support.StringResolver.ResolveString(93123);
					this.DeclarationClassificationType = this.registry.GetClassificationType(name);
					if (this.DeclarationClassificationType == null) {
						this.DeclarationClassificationType = new QuaneniaSoftware.Text.Implementation.ClassificationType(name, Support.StringResolver.ResolveString(93144));
						// Add default highlighting style
						this.registry.Register(this.DeclarationClassificationType, new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(0xff, 0xff, 0, 0xff)), null));
					}
				}
				return this.DeclarationClassificationType;
			}
	}
		/// <summary>
	/// Gets the <see cref="IClassificationType"/> for a CDataSection.
	/// </summary>
	/// <returns>An <see cref="IClassificationType"/>.</returns>
	public IClassificationType XmlCDataSection {
		get {
				if (this.CDataSectionClassificationType == null) {
					var name = Support.StringResolver.ResolveString(93165);
					this.CDataSectionClassificationType = this.registry.GetClassificationType(name);
					if (this.CDataSectionClassificationType == null) {
						this.CDataSectionClassificationType = new QuaneniaSoftware.Text.Implementation.ClassificationType(name, Support.StringResolver.ResolveString(93186));
						// Add default highlighting style
						this.registry.Register(this.CDataSectionClassificationType, new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(0xff, 0x80, 0x80, 0x80)), null));
					}
				}
				return this.CDataSectionClassificationType;
			}
	}
		/// <summary>
	/// Gets the <see cref="IClassificationType"/> for a XAML attribute markup extension value.
	/// </summary>
	/// <returns>An <see cref="IClassificationType"/>.</returns>
	public IClassificationType XamlAttributeMarkupExtensionValue {
		get {
				if (this.xamlAttributeValueClassificationType == null) {
					var name = Support.StringResolver.ResolveString(93211);
					this.xamlAttributeValueClassificationType = this.registry.GetClassificationType(name);
					if (this.xamlAttributeValueClassificationType == null) {
						this.xamlAttributeValueClassificationType = new QuaneniaSoftware.Text.Implementation.ClassificationType(name, Support.StringResolver.ResolveString(93256));
						// Add default highlighting style
						this.registry.Register(this.xamlAttributeValueClassificationType, new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(0xff, 0x80, 0x80, 0)), null));
					}
				}
				return this.xamlAttributeValueClassificationType;
			}
	}
		/// <summary>
	/// Gets the <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.IHighlightingStyleRegistry"/> used for registered styles.
	/// </summary>
	/// <value>The <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.IHighlightingStyleRegistry"/> used for registered styles.</value>
	public QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.IHighlightingStyleRegistry Registry { 
		get { return this.registry; }
	}
		/// <summary>
	/// Registers all of the <see cref="IClassificationType">IClassificationTypes</see> for the language.
	/// </summary>
	public System.Collections.Generic.IEnumerable<IClassificationType> RegisterAll() {
		return new IClassificationType[] { this.XmlEntity, this.XmlDelimiter, this.XmlName, this.XmlAttribute, this.XmlAttributeValue, this.XmlComment, this.XmlProcessingInstruction, this.XmlDeclaration, this.XmlCDataSection, this.XamlAttributeMarkupExtensionValue };
	}
	}
}
#pragma warning restore 108, 1591
