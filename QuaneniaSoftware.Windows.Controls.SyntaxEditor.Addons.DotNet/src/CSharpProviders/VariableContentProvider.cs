using System;
using System.Text;
using QuaneniaSoftware.Products.SyntaxEditor.Addons.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Resolution;
using QuaneniaSoftware.Text.Languages.CSharp.Implementation.ContentProviders;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

namespace CSharpProviders {

	/// <summary>
	/// Represents a class that handles the rendering of content for resolved local variable results.
	/// </summary>
	internal class VariableContentProvider : CSharpContentProviderBase {

		/// <summary>
		/// With includeImage false the snippet has no icon and no extra space before the type.
		/// </summary>
		private bool includeImage;
		private IVariableResolverResult result;

		/// <summary>
		/// Initializes a new instance of the <c>VariableContentProvider</c> class.
		/// </summary>
		/// <param name="projectAssembly">The <see cref="IProjectAssembly" /> containing the result.</param>
		/// <param name="result">The <see cref="IVariableResolverResult" />.</param>
		/// <param name="includeImage">Whether to include the image.</param>
		/// <exception cref="ArgumentNullException"><i>projectAssembly</i> is <see langword="null" />. -or-<i>result</i> is <see langword="null" />.</exception>
		public VariableContentProvider(IProjectAssembly projectAssembly, IVariableResolverResult result, bool includeImage)
			: base(projectAssembly) {
			// Validate the arguments
			if (result == null)
				throw new ArgumentNullException("result");

			// Cache
			this.includeImage = includeImage;
			this.result = result;
		}

		/// <summary>
		/// Appends the main content of the HTML snippet.
		/// </summary>
		/// <remarks>
		/// This is commonly overridden in derived classes to provide unique content for a <see cref="ISyntaxLanguage" />.
		/// </remarks>
		public override string GetHtmlSnippet() {
			// Same order as the parameter tooltip: kind label, optional icon, type, name,
			// documentation.
			StringBuilder htmlSnippet = new StringBuilder();

			// Append the kind label
			string resolvingText = SR.GetString(this.result.Variable.IsRangeVariable ? SRName.QuickInfoRangeVariable : SRName.QuickInfoLocalVariable);
			// An empty or missing resource string drops the label and its span.
			if (!string.IsNullOrEmpty(resolvingText)) {
				htmlSnippet.Append("<span class=\"k\">");
				htmlSnippet.Append(HtmlContentProvider.Escape(resolvingText));
				htmlSnippet.Append("</span>");
			}

			// Append the icon
			if (includeImage) {
				DotNetContentProviderBase.AppendIcon(htmlSnippet, "Variable");
				htmlSnippet.Append(" ");
			}

			// Append the type
			CSharpContentProviderBase.AppendTypeReference(htmlSnippet, result.Variable.Type
				, DotNetContentProviderBase.TypeReferenceDisplayOptions.FullName
				| DotNetContentProviderBase.TypeReferenceDisplayOptions.UseNativeTypeKeywords
				| DotNetContentProviderBase.TypeReferenceDisplayOptions.CanHighlightTypeNames, "color: #2B91AF");
			htmlSnippet.Append(" ");

			// Append the name
			htmlSnippet.Append(HtmlContentProvider.Escape(((IResolverResult)this.result).Name));

			// Unlike the parameter tooltip, Variable is not null-checked here or above, so a null
			// Variable throws.
			AppendDocumentationComment(htmlSnippet, this.result.Variable.Type as ITypeDefinition);
			return htmlSnippet.ToString();
		}

	}

}
