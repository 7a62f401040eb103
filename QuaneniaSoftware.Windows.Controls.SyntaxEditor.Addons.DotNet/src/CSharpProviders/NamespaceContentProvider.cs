namespace CSharpProviders {
	using System;
	using System.Text;
	using QuaneniaSoftware.Text.Languages.CSharp.Implementation.ContentProviders;
	using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
	using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
	using QuaneniaSoftware.Text.Languages.DotNet.Resolution;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

	/// <summary>
	/// Provides popup tips for namespace items.
	/// </summary>
	internal class NamespaceContentProvider : CSharpContentProviderBase {

		/// <summary>
		/// When true an icon and a space come before the namespace text.
		/// </summary>
		private bool includeImage;
		private INamespaceResolverResult result;

		/// <summary>
		/// Initializes a new instance of the <see cref="NamespaceContentProvider"/> class.
		/// </summary>
		/// <param name="projectAssembly">The <see cref="IProjectAssembly"/> associated with the provider.</param>
		/// <param name="result">A <see cref="INamespaceResolverResult"/> that is the resolved result.</param>
		/// <param name="includeImage">Category images are included for completion lists.</param>
		public NamespaceContentProvider(IProjectAssembly projectAssembly, INamespaceResolverResult result, bool includeImage) : base(projectAssembly) {

			// GetHtmlSnippet reads the full name from the result without a check, so null is
			// rejected here.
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
		public override string GetHtmlSnippet() {
			// Unlike the type member provider, this always returns text and never null.
			StringBuilder builder = new StringBuilder();
			if (this.includeImage == true) {
				DotNetContentProviderBase.AppendIcon(builder, Support.ResourceStrings.LookupString(5252));
				builder.Append(" ");
			}
			builder.Append(@"Namespace ");
			// The full name is escaped before it goes into HTML.
			builder.Append(HtmlContentProvider.Escape(this.result.FullName));
			return builder.ToString();
		}
	
	}

}
