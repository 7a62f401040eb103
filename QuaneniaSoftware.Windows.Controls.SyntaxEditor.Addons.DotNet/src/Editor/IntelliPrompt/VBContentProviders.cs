using System;
using System.Windows.Controls;
using QuaneniaSoftware.Products.SyntaxEditor.Addons.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Resolution;
using QuaneniaSoftware.Text.Languages.VB.Implementation.ContentProviders;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using System.Text;
using Support;

namespace Editor.IntelliPrompt {

	#region CodeSnippetContentProvider

	/// <summary>
	/// Represents a content provider for a code snippet.
	/// </summary>
	internal class CodeSnippetContentProvider : VBContentProviderBase {

		/// <summary>
		/// Never null once constructed, because the constructor rejects null.
		/// </summary>
		private ICodeSnippetMetadata codeSnippetMetadata;

		/// <summary>
		/// Initializes a new instance of the <see cref="CodeSnippetContentProvider"/> class.
		/// </summary>
		/// <param name="codeSnippetMetadata">The <see cref="ICodeSnippetMetadata"/> instance to analyze for the <see cref="IContentProvider"/>.</param>
		public CodeSnippetContentProvider(ICodeSnippetMetadata codeSnippetMetadata) : base(null) {
			// The base gets no project assembly, so this tooltip is built only from the snippet
			// metadata and resource strings.
			if (codeSnippetMetadata == null) throw new ArgumentNullException("codeSnippetMetadata");
			this.codeSnippetMetadata = codeSnippetMetadata;
		}

		/// <summary>
		/// Returns the HTML displayed by this content provider.
		/// </summary>
		/// <returns>The HTML displayed by this provider.</returns>
		public override string GetHtmlSnippet() {
			StringBuilder builder = new StringBuilder();

			// Add the argument name
			string argumentName = SR.GetString(SRName.IntelliPromptCapsule_SurroundableArgument_DisplayName);
			// When the resource string is empty or missing, the label and its line break are both
			// left out and the title starts the tooltip.
			if (!string.IsNullOrEmpty(argumentName)) {
				builder.Append(ResourceStrings.LookupString(2386));
				builder.Append(HtmlContentProvider.Escape(argumentName));
				builder.Append("<br />");
			}

			// Add the title or description
			if (!string.IsNullOrEmpty(this.codeSnippetMetadata.Title)) builder.Append(HtmlContentProvider.Escape(this.codeSnippetMetadata.Title));
			// The output is the title only, the description only, or both joined by " - ". The
			// title and the description are escaped; the description sits inside the smaller font.
			if (!string.IsNullOrEmpty(this.codeSnippetMetadata.Description)) {

				// Add a separator if there is both a title and description
				if (!string.IsNullOrEmpty(this.codeSnippetMetadata.Title)) builder.Append(" - ");
				builder.Append("<font size=\"" + HtmlContentProvider.ToolTipMinorTextSize + "\">");
				builder.Append(HtmlContentProvider.Escape(this.codeSnippetMetadata.Description));
				builder.Append("</font>");
			}

			// Empty metadata and an empty label give an empty string.
			return builder.ToString();
		}

	}

	#endregion

	#region TypeContentProviderBase

	/// <summary>
	/// Represents a base content provider for a type.
	/// </summary>
	internal partial class TypeContentProviderBase : VBContentProviderBase {

		private bool includeImage;
		private ITypeResolverResult resolverResult;

		/// <summary>
		/// Initializes a new instance of the <see cref="TypeContentProviderBase"/> class.
		/// </summary>
		/// <param name="projectAssembly">The <see cref="IProjectAssembly"/> to use for the view.</param>
		/// <param name="result">An <see cref="ITypeResolverResult"/> that represents the result.</param>
		/// <param name="includeImage">Whether to include the <see cref="Image"/>.</param>
		public TypeContentProviderBase(IProjectAssembly projectAssembly, ITypeResolverResult result, bool includeImage) : base(projectAssembly) {
			if (result == null) throw new ArgumentNullException("result");

			this.resolverResult = result;
			this.includeImage = includeImage;
		}

		/// <summary>
		/// Builds an image key from a kind word plus an access suffix. For example, a public class
		/// gives "ClassPublic" and an internal structure gives "StructureFriend". Returns null for
		/// a null reference, a type definition that is not an ITypeDefinition, a kind not listed
		/// below, or an access value not listed below.
		/// </summary>
		internal static string GetCommonImageKey(ITypeReference typeReference) {
			
			if (typeReference != null) {
				// Type parameters are checked first, so they always get this key whatever else the
				// reference reports.
				if (typeReference.IsTypeParameter)
					return "TypeParameterInstance";
				
				else if (typeReference.IsTypeDefinition) {

					ITypeDefinition d = typeReference as ITypeDefinition;

					if (d != null) {
						bool isModule = false;
						string kindString = null;

						switch (d.Kind) {
							case TypeDefinitionKind.Class:
								// Standard modules are classes in the type model. This flag is
								// what separates "Module" keys from "Class" keys, and it stays
								// false for every other kind.
								isModule = d.IsStandardModule;
								if (isModule)
									kindString = "Module";
								else
									kindString = "Class";
								break;
							case TypeDefinitionKind.Delegate:
								kindString = "Delegate";
								break;
							case TypeDefinitionKind.Enumeration:
								kindString = "Enumeration";
								break;
							case TypeDefinitionKind.Structure:
								kindString = "Structure";
								break;
							case TypeDefinitionKind.Interface:
								kindString = "Interface";
								break;
						}

						if (kindString != null) {

							// Modules only have Protected and Public keys. Private maps to
							// Protected, and Internal, ProtectedInternal and Public all map to
							// Public, so a Friend module gives "ModulePublic".
							if (isModule) {
								switch (d.Access) {
									case TypeAccess.Private:
									case TypeAccess.Family:
										return kindString + "Protected";
									case TypeAccess.Assembly:
									case TypeAccess.FamilyOrAssembly:
									case TypeAccess.Public:
										return kindString + "Public";
								}
							} else {
								switch (d.Access) {
									case TypeAccess.Private:
										return kindString + "Private";
									case TypeAccess.Family:
										return kindString + "Protected";
									// Internal and ProtectedInternal share the VB "Friend" suffix.
									// For example, a protected internal enum gives
									// "EnumerationFriend".
									case TypeAccess.Assembly:
									case TypeAccess.FamilyOrAssembly:
										return kindString + "Friend";
									case TypeAccess.Public:
										return kindString + "Public";
								}
							}
						} // if (kindString != null
					} // if (d != null)
				} // else if (typeReference.IsTypeDefinition
			} // if (typeReference != null)

			return null;
		}

		/// <summary>
		/// Appends the snippet initializer to a <see cref="StringBuilder"/>.
		/// </summary>
		/// <param name="builder">The <see cref="StringBuilder"/> to append to.</param>
		protected virtual void AppendInitializer(StringBuilder builder) {
		}

	}

	#endregion

	#region LiteralContentProvider

	/// <summary>
	/// Represents a reflection content provider for an integer literal.
	/// </summary>
	internal partial class LiteralContentProvider : TypeContentProviderBase {

		private LiteralExpression literalExpression;
		private Type literalType;

		/// <summary>
		/// Initializes a new instance of the <see cref="LiteralContentProvider"/> class.
		/// </summary>
		/// <param name="projectAssembly">The <see cref="IProjectAssembly"/> to use for the view.</param>
		/// <param name="expression">A <see cref="LiteralExpression"/> that represents a literal expression.</param>
		/// <param name="result">An <see cref="ITypeResolverResult"/> that represents the result.</param>
		/// <param name="includeImage">Whether to include the <see cref="Image"/>.</param>
		public LiteralContentProvider(IProjectAssembly projectAssembly, LiteralExpression expression, ITypeResolverResult result, bool includeImage) : base(projectAssembly, result, includeImage) {
			if (expression == null) throw new ArgumentNullException("expression");

			this.literalExpression = expression;

			// literalType stays null when the resolved type is missing, has no qualified name, or
			// is not one of the six integer types.
			if (result.Type != null) {
				IQualifiedName qualifiedName = result.Type.QualifiedName;
				// The count check keeps the index Count - 1 from being -1 on an empty identifier
				// list.
				if ((qualifiedName != null) && (qualifiedName.Identifiers.Count > 0)) {
					// Only the last identifier is compared, so the namespace is ignored. A name
					// ending in "Int32" maps to Int32 whatever namespace comes before it.
					switch (qualifiedName.Identifiers[qualifiedName.Identifiers.Count - 1].Text) {
						case "Int16":
							this.literalType = typeof(Int16);
							break;
						case "Int32":
							this.literalType = typeof(Int32);
							break;
						case "Int64":
							this.literalType = typeof(Int64);
							break;
						case "UInt16":
							this.literalType = typeof(UInt16);
							break;
						case "UInt32":
							this.literalType = typeof(UInt32);
							break;
						case "UInt64":
							this.literalType = typeof(UInt64);
							break;
					}
				}
			}
		}
	}

	#endregion

	#region NamespaceContentProvider

	/// <summary>
	/// Represents a reflection content provider for a namespace.
	/// </summary>
	internal class NamespaceContentProvider : VBContentProviderBase {

		private bool includeImage;
		private INamespaceResolverResult result;

		/// <summary>
		/// Initializes a new instance of the <see cref="NamespaceContentProvider"/> class.
		/// </summary>
		/// <param name="projectAssembly">The <see cref="IProjectAssembly"/> to use for the view.</param>
		/// <param name="result">An <see cref="INamespaceResolverResult"/> that represents the result.</param>
		/// <param name="includeImage">Whether to include the <see cref="Image"/>.</param>
		public NamespaceContentProvider(IProjectAssembly projectAssembly, INamespaceResolverResult result, bool includeImage) : base(projectAssembly) {
			if (result == null) throw new ArgumentNullException("result");

			this.result = result;
			this.includeImage = includeImage;
		}

		/// <summary>
		/// Returns the HTML displayed by this content provider.
		/// </summary>
		/// <returns>The HTML displayed by this provider.</returns>
		public override string GetHtmlSnippet() {
			StringBuilder builder = new StringBuilder();

			// Add an indent image
			if (this.includeImage) {
				DotNetContentProviderBase.AppendIcon(builder, ResourceStrings.LookupString(5252));
				builder.Append(" ");
			}

			// Add the fully qualified name
			builder.Append(ResourceStrings.LookupString(8067));
			// The full name is escaped, so characters in it are shown as text and not read as
			// markup.
			builder.Append(HtmlContentProvider.Escape(this.result.FullName));

			return builder.ToString();
		}
	}

	#endregion

	#region ParameterContentProvider

	/// <summary>
	/// Represents a reflection content provider for a parameter.
	/// </summary>
	internal class ParameterContentProvider : VBContentProviderBase {

		private bool includeImage;
		private IParameterResolverResult result;

		/// <summary>
		/// Initializes a new instance of the <see cref="ParameterContentProvider"/> class.
		/// </summary>
		/// <param name="projectAssembly">The <see cref="IProjectAssembly"/> to use for the view.</param>
		/// <param name="result">An <see cref="IParameterResolverResult"/> that represents the result.</param>
		/// <param name="includeImage">Whether to include the <see cref="Image"/>.</param>
		public ParameterContentProvider(IProjectAssembly projectAssembly, IParameterResolverResult result, bool includeImage) : base(projectAssembly) {
			if (result == null) throw new ArgumentNullException("result");

			this.result = result;
			this.includeImage = includeImage;
		}

		/// <summary>
		/// Returns the HTML displayed by this content provider.
		/// </summary>
		/// <returns>The HTML displayed by this provider.</returns>
		public override string GetHtmlSnippet() {
			StringBuilder builder = new StringBuilder();

			// Add the argument name
			string kindText = SR.GetString(SRName.IntelliPromptView_ParameterInfo_Tip_Provider);
			// The heading and its line break are skipped when the resource string is empty or
			// missing.
			if (!string.IsNullOrEmpty(kindText)) {
				builder.Append(ResourceStrings.LookupString(2386));
				builder.Append(HtmlContentProvider.Escape(kindText));
				builder.Append("<br />");
			}

			// Add an indent image
			if (this.includeImage) {
				DotNetContentProviderBase.AppendIcon(builder, ResourceStrings.LookupString(6017));
				builder.Append(" ");
			}

			// Add the member name
			builder.Append(HtmlContentProvider.Escape(this.result.Name));
			builder.Append(ResourceStrings.LookupString(8128));

			// Add the type
			VBContentProviderBase.AppendTypeReference(builder, (this.result.Parameter != null) ? this.result.Parameter.Type : null, DotNetContentProviderBase.TypeReferenceDisplayOptions.FullName | DotNetContentProviderBase.TypeReferenceDisplayOptions.UseNativeTypeKeywords | DotNetContentProviderBase.TypeReferenceDisplayOptions.CanHighlightTypeNames, "Blue");

			// Add the documentation comment
			this.AppendDocumentationComment(builder, (this.result.Parameter != null) ? this.result.Parameter.Type as ITypeDefinition : null);

			return builder.ToString();
		}
	}

	#endregion

	#region MemberHtmlSnippetProvider

	/// <summary>
	/// Represents a reflection content provider for a type member.
	/// </summary>
	internal partial class MemberHtmlSnippetProvider : VBContentProviderBase, IContentProvider, IParameterizedContentProvider {

		/// <summary>
		/// Null means no parameter is selected. Any value is stored as given, without a range
		/// check.
		/// </summary>
		private int? selectedParameterIndex;
		private bool includeImage;
		private ITypeMemberResolverResult memberResult;

		/// <summary>
		/// Initializes a new instance of the <see cref="MemberHtmlSnippetProvider"/> class.
		/// </summary>
		/// <param name="projectAssembly">The <see cref="IProjectAssembly"/> to use for the view.</param>
		/// <param name="result">An <see cref="ITypeMemberResolverResult"/> that represents the result.</param>
		/// <param name="includeImage">Whether to include the <see cref="Image"/>.</param>
		public MemberHtmlSnippetProvider(IProjectAssembly projectAssembly, ITypeMemberResolverResult result, bool includeImage) : base(projectAssembly) {
			// Rejecting null here means memberResult is never null afterwards.
			if (result == null) throw new ArgumentNullException("result");

			this.memberResult = result;
			this.includeImage = includeImage;
		}

		/// <summary>
		/// Gets or sets the parameter index.
		/// </summary>
		public int? ParameterIndex {
			get { return this.selectedParameterIndex; }
			set { this.selectedParameterIndex = value; }
		}
	}

	#endregion

	#region VariableContentProvider

	/// <summary>
	/// Represents a reflection content provider for a variable name.
	/// </summary>
	internal class VariableContentProvider : VBContentProviderBase {

		private bool includeImage;
		private IVariableResolverResult result;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="VariableContentProvider"/> class.
		/// </summary>
		/// <param name="projectAssembly">The <see cref="IProjectAssembly"/> to use for the view.</param>
		/// <param name="result">An <see cref="IVariableResolverResult"/> that represents the result.</param>
		/// <param name="includeImage">Whether to include the <see cref="Image"/>.</param>
		public VariableContentProvider(IProjectAssembly projectAssembly, IVariableResolverResult result, bool includeImage) : base(projectAssembly) {
			if (result == null) throw new ArgumentNullException("result");

			this.result = result;
			this.includeImage = includeImage;
		}

		/// <summary>
		/// Returns the HTML displayed by this content provider.
		/// </summary>
		/// <returns>The HTML displayed by this provider.</returns>
		public override string GetHtmlSnippet() {
			StringBuilder builder = new StringBuilder();

			// Add the range or local variable text
			string kindText = SR.GetString(this.result.Variable.IsRangeVariable ? SRName.IntelliPromptView_VariableInfo_Tip_RangeVariable : SRName.IntelliPromptView_VariableInfo_Tip_LocalVariable);
			if (!string.IsNullOrEmpty(kindText)) {
				builder.Append(ResourceStrings.LookupString(2386));
				builder.Append(HtmlContentProvider.Escape(kindText));
				builder.Append("<br />");
			}

			// Add an indent image
			if (this.includeImage) {
				// This uses the same icon lookup as the parameter tooltip, so variables and
				// parameters show the same image.
				DotNetContentProviderBase.AppendIcon(builder, ResourceStrings.LookupString(6017));
				builder.Append(" ");
			}

			// Add the member name
			builder.Append(HtmlContentProvider.Escape(this.result.Name));
			// The same separator follows the name as in the parameter tooltip, so both tooltips
			// read "name, separator, type".
			builder.Append(ResourceStrings.LookupString(8128));

			// Add the type
			VBContentProviderBase.AppendTypeReference(builder, this.result.Variable.Type, DotNetContentProviderBase.TypeReferenceDisplayOptions.FullName | DotNetContentProviderBase.TypeReferenceDisplayOptions.UseNativeTypeKeywords | DotNetContentProviderBase.TypeReferenceDisplayOptions.CanHighlightTypeNames, "Blue");

			// Add the documentation comment
			this.AppendDocumentationComment(builder, this.result.Variable.Type as ITypeDefinition);

			// With the image off and an empty heading, the result starts directly with the escaped
			// variable name.
			return builder.ToString();
		}
	}

	#endregion

}
