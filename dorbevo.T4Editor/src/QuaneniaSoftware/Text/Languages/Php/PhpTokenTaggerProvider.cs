using System;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;

namespace QuaneniaSoftware.Text.Languages.Php
{
	/// <summary>
	/// Provides a <see cref="PhpTokenTagger"/> instance for documents.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "11.2.550.0")]
	public class PhpTokenTaggerProvider : global::QuaneniaSoftware.Text.Tagging.Implementation.TaggerProviderBase<PhpTokenTagger>, ICodeDocumentTaggerProvider
	{

		// Declarations (fields not properties)
		IPhpClassificationTypeProvider classificationTypeProvider;

		/// <summary>
		/// Initializes a new instance of the <see cref="PhpTokenTaggerProvider"/> class.
		/// </summary>
		/// <param name="classificationTypeProvider">A <see cref="IPhpClassificationTypeProvider"/> instance.</param>
		/// <exception cref="ArgumentNullException"><paramref name="classificationTypeProvider"/> is a <see langword="null"/> reference (<c>Nothing</c> in Visual Basic).</exception>
		public PhpTokenTaggerProvider(IPhpClassificationTypeProvider classificationTypeProvider) 
		{
			// Checked here so a null provider fails when the provider is built, not later when the
			// first tagger is created.
			if (classificationTypeProvider == null)
				throw new global::System.ArgumentNullException("classificationTypeProvider");

			this.classificationTypeProvider = classificationTypeProvider;
		}

		public ITagger<T> GetTagger<T>(ICodeDocument document) where T : ITag 
		{
			// A tagger is given only when the requested tag type is one that PhpTokenTagger can
			// serve. Any other T gets null, so callers must handle that case.
			if (typeof(ITagger<T>).IsAssignableFrom(typeof(PhpTokenTagger)))
			{
				PhpTokenTaggerProvider.TaggerFactory factory = new PhpTokenTaggerProvider.TaggerFactory(this, document);
				// The singleton is keyed on ITagger<ITokenTag> whatever T is. Repeated requests
				// for the same document therefore share one tagger, and the factory runs only when
				// none exists yet.
				return (ITagger<T>)document.Properties.GetOrCreateSingleton<PhpTokenTagger>(typeof(ITagger<ITokenTag>), new global::QuaneniaSoftware.Text.Utility.PropertyDictionary.Creator<PhpTokenTagger>(factory.CreateTagger));
			}
			
			return null;
		}

		/// <summary>
		/// Provides a factory for creating taggers.
		/// </summary>
		public class TaggerFactory
		{
			private ICodeDocument document;
			private PhpTokenTaggerProvider provider;

			internal TaggerFactory(PhpTokenTaggerProvider provider, ICodeDocument document)
			{
				this.provider = provider;
				this.document = document;
			}

			public PhpTokenTagger CreateTagger()
			{
				// Each tagger receives the classification type provider that was given to the
				// provider that made it.
				return new PhpTokenTagger(this.document, this.provider.classificationTypeProvider);
			}

		}
	}
}
