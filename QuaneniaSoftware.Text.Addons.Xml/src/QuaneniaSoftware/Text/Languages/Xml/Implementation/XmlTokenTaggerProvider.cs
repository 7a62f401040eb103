namespace QuaneniaSoftware.Text.Languages.Xml.Implementation
{
	using QuaneniaSoftware.Text.Tagging;
	using QuaneniaSoftware.Text.Tagging.Implementation;
	using QuaneniaSoftware.Text.Utility;
	using System;

	/// <summary>
	/// Provides <see cref="ITagger{T}"/> instances that scan a document for Xml tokens.
	/// </summary>
	public class XmlTokenTaggerProvider : TaggerProviderBase<XmlTokenTagger>, ICodeDocumentTaggerProvider
	{

		/// <summary>
		/// Kept so every tagger this provider creates shares the same classification types.
		/// </summary>
		private IXmlClassificationTypeProvider classificationTypeProvider;

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlTokenTaggerProvider"/> class.
		/// </summary>
		/// <param name="classificationTypeProvider">An <see cref="IXmlClassificationTypeProvider"/> that provides the classification types for tokens.</param>
		public XmlTokenTaggerProvider(IXmlClassificationTypeProvider classificationTypeProvider)
		{
			// Failing here, not when a tagger is first built, ties the error to the bad provider
			// argument.
			if (classificationTypeProvider == null)
				throw new ArgumentNullException(Localization.StringLookup.GetString(2451));

			this.classificationTypeProvider = classificationTypeProvider;
		}
		/// <summary>
		/// Gets an <see cref="ITagger{T}"/> instance that is appropriate for the specified document.
		/// </summary>
		/// <param name="document">The <see cref="ICodeDocument"/> for which a tagger instance is being requested.</param>
		/// <typeparam name="T">The <see cref="Type"/> of tags managed by the tagger.</typeparam>
		/// <returns>
		/// An <see cref="ITagger{T}"/> instance if the document is appropriate; otherwise, <see langword="null"/>.
		/// </returns>
		public ITagger<T> GetTagger<T>(ICodeDocument document)
			where T : ITag
		{
			// The check runs before any tagger is made, so any T that XmlTokenTagger cannot serve
			// gets null and never touches the document's properties.
			if (typeof(ITagger<T>).IsAssignableFrom(typeof(XmlTokenTagger)))
			{
				// Since TaggerProviderBase supports only one tagger per document, we'll define a separate
				// callback able to create a tagger for this document.  We've defined a safe TaggerFactory
				// class to do this, though evil anonymous methods can be created...
				TaggerFactory taggerFactory = new TaggerFactory(this, document);

				// Returning the singleton creator will automatically cache the tagger until the document is destroyed
				return (ITagger<T>)document.Properties.GetOrCreateSingleton(typeof(ITagger<ITokenTag>), new QuaneniaSoftware.Text.Utility.PropertyDictionary.Creator<XmlTokenTagger>(taggerFactory.CreateTagger));
			}

			// Null tells the caller this provider has no tagger for the requested tag type.
			return null;
		}

		/// <summary>
		/// A class that allows the <see cref="XmlTokenTaggerProvider.GetTagger{T}"/> method to use a singleton member to create a new tagger instance.
		/// </summary>
		public class TaggerFactory
		{

			/// <summary>
			/// The document and provider are held so that CreateTagger needs no arguments and can
			/// serve as the creator the singleton store calls.
			/// </summary>
			private ICodeDocument document;
			private XmlTokenTaggerProvider provider;

			/// <summary>
			/// Initializes a new instance of the TaggerFactory class.
			/// </summary>
			/// <param name="provider">The parent <see cref="XmlTokenTaggerProvider"/>.</param>
			/// <param name="document">The <see cref="ICodeDocument"/> for which this factory is supporting.</param>
			internal TaggerFactory(XmlTokenTaggerProvider provider, ICodeDocument document)
			{
				this.provider = provider;
				this.document = document;
			}

			/// <summary>
			/// Creates the tagger for the parent document.
			/// </summary>
			/// <returns>An <see cref="XmlTokenTagger"/> for the document.</returns>
			public XmlTokenTagger CreateTagger()
			{
				// Proceed to create the tagger
				return new XmlTokenTagger(document, provider.classificationTypeProvider);
			}
		}
	}
}
