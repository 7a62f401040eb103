using System;
using Support;

namespace CSharpProviders {
	/// <summary>
	/// Represents a content provider that renders HTML for a code snippet.
	/// </summary>
	internal class SnippetContentProvider : QuaneniaSoftware.Text.Languages.CSharp.Implementation.ContentProviders.CSharpContentProviderBase {
	
		/// <summary>
		/// Set once by the constructor and never null afterwards, so GetHtmlSnippet reads Title and
		/// Description without null checks.
		/// </summary>
		private QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.ICodeSnippetMetadata codeSnippetMetadata;

		/// <summary>
		/// Initializes a new instance of the <see cref="SnippetContentProvider" /> class.
		/// </summary>
		/// <param name="codeSnippetMetadata">The <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.ICodeSnippetMetadata" /> instance containing information about the code snippet.</param>
		/// <exception cref="ArgumentNullException">
		///		<para><paramref name="codeSnippetMetadata" /> is <see langword="null" />.</para>
		/// </exception>
		public SnippetContentProvider(QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.ICodeSnippetMetadata codeSnippetMetadata) : base(null) {
			// Validate parameters
			if (codeSnippetMetadata == null) throw new ArgumentNullException(ResourceStrings.LookupString(2357));

			// Set members
			this.codeSnippetMetadata = codeSnippetMetadata;
		}

		/// <summary>
		/// Gets an HTML snippet for display in auto-completion.
		/// </summary>
		/// <returns>An HTML snippet to display.</returns>
		public override string GetHtmlSnippet() {
			// Initialize
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			// If this lookup yields null or an empty string, the whole shortcut segment is left
			// out.
			string shortcut = QuaneniaSoftware.Products.SyntaxEditor.Addons.DotNet.SR.GetString(QuaneniaSoftware.Products.SyntaxEditor.Addons.DotNet.SRName.HtmlContentProviderShortcut);
			
			// Do we have a shortcut?
			if (!String.IsNullOrEmpty(shortcut)) {
				// The shortcut is escaped and wrapped by two looked-up fragments; an empty
				// shortcut writes neither fragment.
				builder.Append(ResourceStrings.LookupString(2386));
				builder.Append(QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation.HtmlContentProvider.Escape(shortcut));
				builder.Append(ResourceStrings.LookupString(2419));
			}

			// Is there a title?
			if (!String.IsNullOrEmpty(this.codeSnippetMetadata.Title)) builder.Append(QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation.HtmlContentProvider.Escape(this.codeSnippetMetadata.Title));

			// Is there a description?
			if (!String.IsNullOrEmpty(this.codeSnippetMetadata.Description)) {
				// The separator goes in only when a title was written, so a description with no
				// title starts the output directly.
				if (!String.IsNullOrEmpty(this.codeSnippetMetadata.Title)) builder.Append(ResourceStrings.LookupString(1285));
				builder.Append(ResourceStrings.LookupString(1294));
				builder.Append(QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation.HtmlContentProvider.Escape(this.codeSnippetMetadata.Description));
				builder.Append(ResourceStrings.LookupString(1335));
			}

			// Return the result
			return builder.ToString();
		}

	}
}
