using GeneratedCode = global::System.CodeDom.Compiler.GeneratedCodeAttribute;

namespace QuaneniaSoftware.Text.Languages.C
{
	/// <summary>
	/// Represents a provider of <see cref="T:CTokenTagger" /> instances.
	/// </summary>
	[GeneratedCode("LanguageDesigner", "11.2.550.0")]
	public class CTokenTaggerProvider : QuaneniaSoftware.Text.Tagging.Implementation.TaggerProviderBase<CTokenTagger>, QuaneniaSoftware.Text.Tagging.ICodeDocumentTaggerProvider
	{
		/// <summary>
		/// Represents a factory that creates <see cref="CTokenTagger" /> instances for a document.
		/// </summary>
		public class TaggerFactory
		{
			private ICodeDocument _document;
			private CTokenTaggerProvider _provider;

			internal TaggerFactory(CTokenTaggerProvider provider, ICodeDocument document)
			{
				_provider = provider;
				_document = document;
			}
			
			/// <summary>
			/// The method that performs as a <see cref="QuaneniaSoftware.Text.Utility.PropertyDictionary.Creator{T}" /> for the specified document.
			/// </summary>
			/// <returns>
			/// A <see cref="CTokenTagger" /> instance.
			/// </returns>
			public CTokenTagger CreateTagger()
			{
				return new CTokenTagger(_document, _provider._classificationTypeProvider);
			}
		}

		private ICClassificationTypeProvider _classificationTypeProvider;

		/// <summary>
		/// Initializes a new instance of the <see cref="CTokenTaggerProvider" /> class.
		/// </summary>
		/// <param name="classificationTypeProvider">The <see cref="ICClassificationTypeProvider" /> instance that provides classification type information for text.</param>
		/// <exception cref="ArgumentNullException">
		/// The specified classification type provider is a null reference (Nothing in Visual Basic).
		/// </exception>
		public CTokenTaggerProvider(ICClassificationTypeProvider classificationTypeProvider)
		{
			if (classificationTypeProvider == null)
				throw new System.ArgumentNullException("classificationTypeProvider");
			
			_classificationTypeProvider = classificationTypeProvider;
		}
		
		/// <summary>
		/// Returns a tagger of the requested type that tags <see cref="ICodeDocument" /> nodes.
		/// </summary>
		/// <param name="document">The code document instance.</param>
		/// <typeparam name="T">The type of tagger requested.</typeparam>
		/// <returns>
		/// The tagger instance;  or <c>null</c> (<c>Nothing</c> in Visual Basic) if the tagger type is not supported.
		/// </returns>
		public new QuaneniaSoftware.Text.Tagging.ITagger<T> GetTagger<T>(ICodeDocument document) where T : QuaneniaSoftware.Text.Tagging.ITag
		{
			if (typeof(QuaneniaSoftware.Text.Tagging.ITagger<T>).IsAssignableFrom(typeof(QuaneniaSoftware.Text.Languages.C.CTokenTagger)))
			{
				TaggerFactory factory = new TaggerFactory(this, document);
				return (QuaneniaSoftware.Text.Tagging.ITagger<T>)document.Properties.GetOrCreateSingleton(typeof(QuaneniaSoftware.Text.Tagging.ITagger<QuaneniaSoftware.Text.Tagging.ITokenTag>), new QuaneniaSoftware.Text.Utility.PropertyDictionary.Creator<CTokenTagger>(factory.CreateTagger));
			}
			
			return null;

		}
	}
}
