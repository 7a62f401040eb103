namespace QuaneniaSoftware.Text.Languages.Xml.Implementation
{
	using QuaneniaSoftware.Text.Tagging;
	using QuaneniaSoftware.Text.Tagging.Implementation;
	using QuaneniaSoftware.Text.Utility;
	using System;

	/// <summary>
	/// A <see cref="TokenTagger"/> that scans a document for XML tokens.
	/// </summary>
	public class XmlTokenTagger : TokenTagger
	{

		/// <summary>
		/// Set once in the constructor and never changed afterwards.
		/// </summary>
		private IXmlClassificationTypeProvider classificationTypeProvider;

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlTokenTagger"/> class.
		/// </summary>
		/// <param name="document">The parent document.</param>
		/// <param name="classificationTypeProvider">An <see cref="IXmlClassificationTypeProvider"/> that provides the classification types for tokens.</param>
		/// <exception cref="ArgumentNullException"><paramref name="classificationTypeProvider"/> is <see langword="null"/>.</exception>
		public XmlTokenTagger(ICodeDocument document, IXmlClassificationTypeProvider classificationTypeProvider)
			: base(document)
		{
			// A null provider is rejected at construction, so ClassificationTypeProvider never
			// returns null.
			if (classificationTypeProvider == null)
				throw new ArgumentNullException(Localization.StringLookup.GetString(2451));
			
			this.classificationTypeProvider = classificationTypeProvider;
		}

		/// <summary>
		/// Gets the classification type provider.
		/// </summary>
		/// <value>An <see cref="IXmlClassificationTypeProvider"/> instance.</value>
		public IXmlClassificationTypeProvider ClassificationTypeProvider
		{
			get { return classificationTypeProvider; }
		}

	}
}
