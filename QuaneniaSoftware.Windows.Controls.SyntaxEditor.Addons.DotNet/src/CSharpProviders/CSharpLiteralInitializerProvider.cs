using System;
using QuaneniaSoftware.Products.SyntaxEditor.Addons.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Resolution;
using QuaneniaSoftware.Text.Languages.CSharp.Implementation.ContentProviders;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

namespace CSharpProviders {
	/// <summary>
	/// Represents a class that handles the rendering of content for <see cref="LiteralExpression" /> typed resolved results.
	/// </summary>
	internal partial class CSharpLiteralInitializerProvider : CSharpTypeContentProvider {

		/// <summary>
		/// Kept so the literal's own text can be shown alongside the resolved type.
		/// </summary>
		private LiteralExpression literalExpression;
		/// <summary>
		/// Stays null unless the resolved type ends in one of the six integer names below; any
		/// other type, including Byte or SByte, leaves it unset.
		/// </summary>
		private Type resolvedType = null;

		/// <summary>
		/// Initializes a new instance of the <c>CSharpLiteralInitializerProvider</c> class.
		/// </summary>
		/// <param name="projectAssembly">The <see cref="IProjectAssembly" /> containing the result.</param>
		/// <param name="expression">A <see cref="LiteralExpression" /> instance.</param>
		/// <param name="result">The <see cref="ITypeResolverResult" />.</param>
		/// <param name="includeImage">Whether to include the image.</param>
		/// <exception cref="ArgumentNullException"><i>projectAssembly</i> is <see langword="null" />. -or-<i>expression</i> is <see langword="null" />. -or-<i>result</i> is <see langword="null" />.</exception>
		public CSharpLiteralInitializerProvider(IProjectAssembly projectAssembly, LiteralExpression expression, ITypeResolverResult result, bool includeImage)
			: base(projectAssembly, result, includeImage) {
			// Validate the arguments
			if (expression == null)
				throw new ArgumentNullException("expression");

			// Cache
			this.literalExpression = expression;

			// Use the literal as a hint for the CLR type
			if ((result.Type != null) && (result.Type.QualifiedName != null) && (result.Type.QualifiedName.Identifiers.Count > 0)) {
				// Only the last identifier of the qualified name is compared, so any namespace
				// prefix is ignored; "System.Int32" matches "Int32".
				switch (result.Type.QualifiedName.Identifiers[result.Type.QualifiedName.Identifiers.Count - 1].Text) {
					case "Int16":
						this.resolvedType = typeof(Int16);
						break;

					case "Int32":
						this.resolvedType = typeof(Int32);
						break;

					case "Int64":
						this.resolvedType = typeof(Int64);
						break;

					case "UInt16":
						this.resolvedType = typeof(UInt16);
						break;

					case "UInt32":
						this.resolvedType = typeof(UInt32);
						break;

					case "UInt64":
						this.resolvedType = typeof(UInt64);
						break;
				}
			}
		}

	}

}
