using System;
using System.Text;
using QuaneniaSoftware.Products.SyntaxEditor.Addons.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Resolution;
using QuaneniaSoftware.Text.Languages.CSharp.Implementation.ContentProviders;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

namespace CSharpProviders {

	/// <summary>
	/// Represents a class that handles the rendering of content for resolved parameter results.
	/// </summary>
	internal class ParameterContentProvider : CSharpContentProviderBase {

		/// <summary>
		/// With includeImage false the snippet has no icon and no extra space before the type.
		/// </summary>
		private bool includeImage;
		private IParameterResolverResult result;

		/// <summary>
		/// Initializes a new instance of the <c>ParameterContentProvider</c> class.
		/// </summary>
		/// <param name="projectAssembly">The <see cref="IProjectAssembly" /> containing the result.</param>
		/// <param name="result">The <see cref="IParameterResolverResult" />.</param>
		/// <param name="includeImage">Whether to include the image.</param>
		/// <exception cref="ArgumentNullException"><i>projectAssembly</i> is <see langword="null" />. -or-<i>result</i> is <see langword="null" />.</exception>
		public ParameterContentProvider(IProjectAssembly projectAssembly, IParameterResolverResult result, bool includeImage)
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
			// The snippet is built in a fixed order: kind label, optional icon, type, name, then
			// documentation.
			StringBuilder htmlSnippet = new StringBuilder();

			// Append the kind label
			string resolvingText = SR.GetString(SRName.QuickInfoParameter);
			// The label is left out entirely when the resource string is null or empty, so the
			// icon then starts the snippet.
			if (!string.IsNullOrEmpty(resolvingText)) {
				htmlSnippet.Append("<span class=\"k\">");
				htmlSnippet.Append(HtmlContentProvider.Escape(resolvingText));
				htmlSnippet.Append("</span>");
			}

			// Append the icon
			if (includeImage) {
				DotNetContentProviderBase.AppendIcon(htmlSnippet, "Parameter");
				htmlSnippet.Append(" ");
			}

			// Append the type
			CSharpContentProviderBase.AppendTypeReference(htmlSnippet, ((this.result.Parameter != null) ? this.result.Parameter.Type : null)
				, DotNetContentProviderBase.TypeReferenceDisplayOptions.FullName
				| DotNetContentProviderBase.TypeReferenceDisplayOptions.UseNativeTypeKeywords
				| DotNetContentProviderBase.TypeReferenceDisplayOptions.CanHighlightTypeNames, "color: #2B91AF");
			// Separates the type from the parameter name; it is appended even when the type is
			// null.
			htmlSnippet.Append(" ");

			// Append the name
			htmlSnippet.Append(HtmlContentProvider.Escape(((IResolverResult)this.result).Name));

			// Documentation is looked up only when the parameter type is an ITypeDefinition;
			// otherwise null is passed.
			AppendDocumentationComment(htmlSnippet, (this.result.Parameter != null) ? this.result.Parameter.Type as ITypeDefinition : null);
			return htmlSnippet.ToString(); 
		}
	}

}
