using System;
using System.Text;
using QuaneniaSoftware.Text.Languages.CSharp.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Intrinsics;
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

		/// <summary>
		/// Appends the initializer portion of the HTML snippet.
		/// </summary>
		/// <param name="htmlSnippet">A <see cref="StringBuilder" /> containing the HTML snippet.</param>
		protected virtual void AppendInitializer(StringBuilder htmlSnippet) {
		}

	}

}
