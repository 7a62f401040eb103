/*
 * Builds the HTML popup tip for a resolved type member, producing something that reads like a C#
 * signature followed by its documentation. The text is assembled in order: extension prefix,
 * optional icon, const marker, return type, declaring type, member name, generic parameters or
 * arguments, and a parameter list chosen by member kind. After the signature come the member's
 * documentation comment and, if ParameterIndex is set and in range, the documentation for that
 * parameter. ParameterIndex must therefore be assigned before GetHtmlSnippet is called for the
 * active parameter to affect the output.
 */
namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation.ContentProviders {
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Text;
	using QuaneniaSoftware.Products.SyntaxEditor.Addons.DotNet;
	using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
	using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
	using QuaneniaSoftware.Text.Languages.DotNet.Resolution;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

	/// <summary>
	/// Provides popup tips for type member result.
	/// </summary>
	public class CSharpTypeMemberContentProvider : CSharpContentProviderBase, IContentProvider, IParameterizedContentProvider {

		private bool includeImage;
		private ITypeMemberResolverResult result;
		/// <summary>
		/// Null means there is no active parameter; it is read from GetHtmlSnippet through the
		/// ParameterIndex property.
		/// </summary>
		private int? parameterIndex;

		/// <summary>
		/// Initializes a new instance of the <see cref="CSharpTypeMemberContentProvider"/> class.
		/// </summary>
		/// <param name="projectAssembly">The <see cref="IProjectAssembly"/> associated with the provider.</param>
		/// <param name="result">A <see cref="ITypeMemberResolverResult"/> that is the resolved result.</param>
		/// <param name="includeImage">Category images are included for completion lists.</param>
		public CSharpTypeMemberContentProvider(IProjectAssembly projectAssembly, ITypeMemberResolverResult result, bool includeImage) : base(projectAssembly) {

			if (result == null) throw new ArgumentNullException(nameof(result));

			this.result = result;
			this.includeImage = includeImage;
		}
	
		/// <summary>
		/// Gets the HTML snippet for the provider or null if the provider has nothing to provide.
		/// </summary>
		/// <returns>
		/// A string containing an HTML snippet.
		/// </returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public override string GetHtmlSnippet() {
			ITypeMemberDefinition member = this.result.Member;
			// A result with no member yields null, meaning the provider has nothing to show.
			if (member == null) return null;
			StringBuilder builder = new StringBuilder();

			// The prefix is used only when the member is flagged as an extension and also has an
			// extension type; an empty resource string adds no bold tag.
			if ((member.IsExtension == true) && (member.ExtensionType != null)) {
				string text = SR.GetString(SRName.IntelliPromptPopupContentCSharpExtensionPrefix);
				if (!string.IsNullOrEmpty(text)) {
					builder.Append(@"<b>");
					builder.Append(HtmlContentProvider.Escape(text));
					builder.Append(@"</b> ");
				}
			}
			if (this.includeImage == true) {
				DotNetContentProviderBase.AppendIcon(builder, GetCommonImageKey(member));
				builder.Append(" ");
			}
			// Only literal fields get the const marker, so a static readonly field shows without
			// it.
			if ((member.Kind == TypeMemberDefinitionKind.Field) && (member.IsLiteral == true))
				builder.Append(@"<b>const</b> ");
			if (member.ReturnType != null) {
				CSharpContentProviderBase.AppendTypeReference(builder, member.ReturnType, TypeReferenceDisplayOptions.UseNativeTypeKeywords | TypeReferenceDisplayOptions.CanHighlightTypeNames, "<span class='nameColor'>");
				builder.Append(" ");
			}
			if (member.DeclaringType != null) {
				CSharpContentProviderBase.AppendTypeReference(builder, member.DeclaringType, TypeReferenceDisplayOptions.UseNativeTypeKeywords | TypeReferenceDisplayOptions.CanHighlightTypeNames, "<span class='nameColor'>");
				// For constructors the declaring type stands in as the name, so no dot follows it
				// and no member name is added below.
				if (member.Kind != TypeMemberDefinitionKind.Constructor)
					builder.Append(".");
			}

			if (member.Kind != TypeMemberDefinitionKind.Constructor) {
				// A property that has parameters is an indexer, so it is shown as "this" rather
				// than by its name.
				if ((member.Kind == TypeMemberDefinitionKind.Property) && (member.Parameters.Count > 0))
					builder.Append(@"<b>this</b>");
				else
					builder.Append(HtmlContentProvider.Escape(member.Name));
			}

			// A generic method with an empty argument list is shown with its declared type
			// parameters; otherwise the bound arguments are listed, for example two arguments give
			// "&lt;int, string&gt;".
			if (member.IsGenericMethod && (member.TypeArguments != null)) {
				if (member.TypeArguments.Count == 0) {
					CSharpContentProviderBase.AppendTypeParameters(builder, member.TypeParameters, TypeReferenceDisplayOptions.UseNativeTypeKeywords | TypeReferenceDisplayOptions.CanHighlightTypeNames, "<span class='nameColor'>");
				}
				else {
					// The angle brackets are written as HTML entities so they display instead of
					// being read as markup.
					builder.Append("&lt;");
					for (int i = 0; i < member.TypeArguments.Count; i++) {
						if (i > 0)
							builder.Append(", ");
						CSharpContentProviderBase.AppendTypeReference(builder, member.TypeArguments[i], TypeReferenceDisplayOptions.UseNativeTypeKeywords | TypeReferenceDisplayOptions.CanHighlightTypeNames, "<span class='nameColor'>");
					}
					builder.Append("&gt;");
				}
			}

			switch (member.Kind) {

				case TypeMemberDefinitionKind.Constructor:
				case TypeMemberDefinitionKind.Method:
				case TypeMemberDefinitionKind.Operator:
					builder.Append(@"(");
					// The active parameter index is passed along so the parameter list can take it
					// into account.
					CSharpContentProviderBase.AppendParameters(builder, member, TypeReferenceDisplayOptions.UseNativeTypeKeywords | TypeReferenceDisplayOptions.CanHighlightTypeNames, "<span class='nameColor'>", this.ParameterIndex);
					builder.Append(@")</span>");
					break;

				case TypeMemberDefinitionKind.Property:
					if (member.Parameters.Count > 0) {
						// Non-breaking spaces surround the indexer parameters; non-indexer
						// properties, fields and other kinds get no parameter list.
						builder.Append(@"&#160;");
						CSharpContentProviderBase.AppendParameters(builder, member, TypeReferenceDisplayOptions.UseNativeTypeKeywords | TypeReferenceDisplayOptions.CanHighlightTypeNames, "<span class='nameColor'>", this.ParameterIndex);
						builder.Append(@"&#160;");
					}
					break;

			}

			// Append DocumentationCommentText
			this.AppendDocumentationComment(builder, member);

			if (this.ParameterIndex.HasValue) {
				// Out-of-range indexes are skipped rather than thrown; with three parameters,
				// index 3 or -1 adds no parameter documentation.
				if ((this.ParameterIndex.Value >= 0) && (this.ParameterIndex.Value < member.Parameters.Count)) {
					IParameterDefinition parameter = member.Parameters[this.ParameterIndex.Value];
					// A null or unnamed parameter is skipped because the lookup is done by
					// parameter name.
					if ((parameter != null) && (!string.IsNullOrEmpty(parameter.Name))) {
						this.AppendDocumentationComment(builder, member, parameter.Name);
					}
				}
			}

			return builder.ToString();
		}

		/// <summary>
		/// Gets or sets the active parameter index.
		/// </summary>
		public int? ParameterIndex {
			get { return this.parameterIndex; }
			set { this.parameterIndex = value; }
		}

	}

}
