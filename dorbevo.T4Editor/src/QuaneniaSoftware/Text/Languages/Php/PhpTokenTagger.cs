using System;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;

namespace QuaneniaSoftware.Text.Languages.Php
{
	/// <summary>
	/// Provides the tagger for the Php language.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "11.2.550.0")]
	public class PhpTokenTagger : global::QuaneniaSoftware.Text.Tagging.Implementation.TokenTagger
	{

		// Declarations (fields not properties)
		IPhpClassificationTypeProvider classificationTypeProvider;

		/// <summary>
		/// Initializes a new instance of the <see cref="PhpTokenTagger"/> class.
		/// </summary>
		/// <param name="document">The document to which the tagger is bound.</param>
		/// <param name="classificationTypeProvider">A <see cref="IPhpClassificationTypeProvider"/> instance.</param>
		/// <exception cref="ArgumentNullException"><paramref name="document"/> is a <see langword="null"/> reference (<c>Nothing</c> in Visual Basic).</exception>
		/// <exception cref="ArgumentNullException"><paramref name="classificationTypeProvider"/> is a <see langword="null"/> reference (<c>Nothing</c> in Visual Basic).</exception>
		public PhpTokenTagger(ICodeDocument document, IPhpClassificationTypeProvider classificationTypeProvider) : base(document) 
		{
			// The document argument is checked by the base constructor; this checks the provider
			// the tagger depends on.
			if (classificationTypeProvider == null)
				throw new global::System.ArgumentNullException("classificationTypeProvider");
			// The provider is stored once and exposed read-only, so one tagger keeps the same
			// classification types for its whole lifetime.
			this.classificationTypeProvider = classificationTypeProvider;
		}

		/// <summary>
		/// Gets the classification type provider.
		/// </summary>
		public IPhpClassificationTypeProvider ClassificationTypeProvider {
			get { return classificationTypeProvider; }
		}
	}
}
