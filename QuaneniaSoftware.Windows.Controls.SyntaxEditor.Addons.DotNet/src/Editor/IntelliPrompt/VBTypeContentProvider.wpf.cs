/*
 * Builds the HTML quick-info snippet for a VB type, following one of two paths. A generic type
 * parameter is shown with the member or type that declares it. A type definition is shown with its
 * kind keyword, full name, the initializer from the AppendInitializer hook, and its documentation
 * comment. The resolver result decides which path runs, and includeImage decides whether an icon
 * leads the text. A resolved type that is neither kind yields null.
 */
using System;
using System.Text;
using QuaneniaSoftware.Products.SyntaxEditor.Addons.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.VB.Implementation.ContentProviders;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using System.Diagnostics.CodeAnalysis;

namespace Editor.IntelliPrompt {

	/// <summary>
	/// Represents a <see cref="DotNetContentProviderBase"/> for a type in VB.
	/// </summary>
	internal partial class TypeContentProviderBase : VBContentProviderBase {

		/// <summary>
		/// Each piece is appended to one StringBuilder in display order, so moving a block changes
		/// where it appears in the popup.
		/// </summary>
		[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation.HtmlContentProvider.Escape(System.String)")]
		public override string GetHtmlSnippet() {
			StringBuilder result = new StringBuilder();
			
			if (this.resolverResult.Type is ITypeParameter typeParameter) {
				// Add icon
				if (this.includeImage) {
					// Two non-breaking spaces follow the icon, and they are written only when the
					// icon itself is.
					DotNetContentProviderBase.AppendIcon(result, GetCommonImageKey(typeParameter));

					// Add the space
					result.Append("&nbsp;&nbsp;");
				}

				// Add the name
				result.Append(HtmlContentProvider.Escape(this.resolverResult.Name));

				// Add reference to declaring member
				if (typeParameter.DeclaringMember != null) {
					result.Append(" <strong>");
					// The "in" label comes from the string resources and is HTML-escaped before
					// being wrapped in strong tags.
					result.Append(HtmlContentProvider.Escape(SR.GetString(SRName.IntelliPromptPopupContentVBIn)));
					result.Append("</strong> ");
					// If a type parameter has both a declaring member and a declaring type, only
					// the member is shown, because this branch is tested first.
					VBContentProviderBase.AppendMethodDefinition(result, typeParameter.DeclaringMember,
						DotNetContentProviderBase.TypeReferenceDisplayOptions.UseNativeTypeKeywords | DotNetContentProviderBase.TypeReferenceDisplayOptions.CanHighlightTypeNames,
						"DeclaringMemberHighlighted");
				}
				else if (typeParameter.DeclaringType != null) {
					result.Append(" <strong>");
					result.Append(HtmlContentProvider.Escape(SR.GetString(SRName.IntelliPromptPopupContentVBIn)));
					result.Append("</strong> ");
					VBContentProviderBase.AppendTypeReference(result, typeParameter.DeclaringType,
						DotNetContentProviderBase.TypeReferenceDisplayOptions.UseNativeTypeKeywords | DotNetContentProviderBase.TypeReferenceDisplayOptions.CanHighlightTypeNames,
						"DeclaringMemberHighlighted");
				}

				// Add the documentation
				this.AppendDocumentationComment(result, typeParameter);
			}
			else {
				// Returning null rather than an empty string tells the caller there is no snippet
				// at all for this kind of type.
				if (!(this.resolverResult.Type is ITypeDefinition typeDefinition))
					return null;

				// Add icon
				if (this.includeImage) {
					DotNetContentProviderBase.AppendIcon(result, GetCommonImageKey(typeDefinition));

					// Add the space
					result.Append("&nbsp;&nbsp;");
				}

				// Add the kind
				bool isStandardModule = false;
				string kindDescription = String.Empty;
				// A kind that is not listed leaves kindDescription empty, so an empty Keyword span
				// is still written before the type name.
				switch (typeDefinition.Kind) {
					case TypeDefinitionKind.Class:
						// A VB standard module has the Class kind with IsStandardModule set, so it
						// is labelled "Module" instead of "Class".
						isStandardModule = typeDefinition.IsStandardModule;
						if (isStandardModule)
							kindDescription = "Module";
						else
							kindDescription = "Class";
						break;
					case TypeDefinitionKind.Delegate:
						kindDescription = "Delegate";
						break;
					case TypeDefinitionKind.Enumeration:
						kindDescription = "Enum";
						break;
					case TypeDefinitionKind.Interface:
						kindDescription = "Interface";
						break;
					case TypeDefinitionKind.Structure:
						kindDescription = "Structure";
						break;
				}

				// The keyword is followed by the full type name and then the initializer from
				// AppendInitializer, which derived providers override. Type parameters never get
				// an initializer.
				result.Append("<span class=\"Keyword\">");
				result.Append(HtmlContentProvider.Escape(kindDescription));
				result.Append("</span> ");

				// Add the type definition
				VBContentProviderBase.AppendTypeReference(result, typeDefinition,
					DotNetContentProviderBase.TypeReferenceDisplayOptions.FullName | DotNetContentProviderBase.TypeReferenceDisplayOptions.CanHighlightTypeNames,
					"DeclaringMemberHighlighted");

				// Add the initializer
				this.AppendInitializer(result);

				// Add the documentation
				this.AppendDocumentationComment(result, typeDefinition);
			}

			return result.ToString();
		}
	}
}
