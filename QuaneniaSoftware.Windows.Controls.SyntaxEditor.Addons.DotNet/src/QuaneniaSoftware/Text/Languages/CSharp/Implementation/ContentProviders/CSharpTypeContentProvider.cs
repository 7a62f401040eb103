using System;
using System.Text;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Resolution;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation.ContentProviders {
	/// <summary>
	/// Represents a class that handles the rendering of content for resolved type results.
	/// </summary>
	public class CSharpTypeContentProvider : CSharpContentProviderBase {

		/// <summary>
		/// The result's type is what the tooltip describes; includeImage decides whether an icon
		/// precedes it.
		/// </summary>
		private bool includeImage;
		private ITypeResolverResult result;

		/// <summary>
		/// Initializes a new instance of the <c>CSharpTypeContentProvider</c> class.
		/// </summary>
		/// <param name="projectAssembly">The <see cref="IProjectAssembly" /> containing the result.</param>
		/// <param name="result">The <see cref="ITypeResolverResult" />.</param>
		/// <param name="includeImage">Whether to include the image.</param>
		/// <exception cref="ArgumentNullException"><i>projectAssembly</i> is <see langword="null" />. -or-<i>result</i> is <see langword="null" />.</exception>
		public CSharpTypeContentProvider(IProjectAssembly projectAssembly, ITypeResolverResult result, bool includeImage)
			: base(projectAssembly) {
			// Validate the arguments
			if (result == null)
				throw new ArgumentNullException("result");

			// Cache
			this.result = result;
			// Only the result is null-checked here; the project assembly is passed straight to the
			// base constructor.
			this.includeImage = includeImage;
		}

		public override string GetHtmlSnippet() {
			ITypeDefinition typeDefinition = this.result.Type as ITypeDefinition;
			if (typeDefinition == null)
				return null;

			StringBuilder htmlSnippet = new StringBuilder();
			if (this.includeImage) {
				DotNetContentProviderBase.AppendIcon(htmlSnippet, GetCommonImageKey(typeDefinition));
				htmlSnippet.Append(" ");
			}
			string kindKeyword = null;
			switch (typeDefinition.Kind) {
				case TypeDefinitionKind.Class:
					kindKeyword = "class";
					break;
				case TypeDefinitionKind.Delegate:
					kindKeyword = "delegate";
					break;
				case TypeDefinitionKind.Enumeration:
					kindKeyword = "enum";
					break;
				case TypeDefinitionKind.Interface:
					kindKeyword = "interface";
					break;
				case TypeDefinitionKind.Structure:
					kindKeyword = "struct";
					break;
			}
			if ((kindKeyword != null) && !typeDefinition.IsTypeParameter)
				htmlSnippet.Append("<b>" + kindKeyword + "</b> ");
			CSharpContentProviderBase.AppendTypeReference(htmlSnippet, typeDefinition, TypeReferenceDisplayOptions.FullName | TypeReferenceDisplayOptions.CanHighlightTypeNames, "<span class='nameColor'>");
			this.AppendInitializer(htmlSnippet);
			this.AppendDocumentationComment(htmlSnippet, typeDefinition);
			return htmlSnippet.ToString();
		}

		/// <summary>
		/// Appends the initializer portion of the HTML snippet.
		/// </summary>
		/// <param name="htmlSnippet">A <see cref="StringBuilder" /> containing the HTML snippet.</param>
		protected virtual void AppendInitializer(StringBuilder htmlSnippet) {
		}

	}

}
