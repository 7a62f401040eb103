namespace QuaneniaSoftware.Text.Languages.Cpp
{
	using System;
	using System.Reflection;
	using System.CodeDom.Compiler;
	using QuaneniaSoftware.Text.Implementation;
	using QuaneniaSoftware.Text.Tagging;
	using QuaneniaSoftware.Text.Tagging.Implementation;
	using QuaneniaSoftware.Text.Utility;

	[GeneratedCode("LanguageDesigner", "11.2.550.0")]
	public class CppTokenTaggerProvider : TaggerProviderBase<CppTokenTagger>, ICodeDocumentTaggerProvider {
		private ICppClassificationTypeProvider classificationTypeProvider;
		
		#region TaggerFactory
		
		/// <summary>
		/// A factory class for creating <see cref="CppTokenTagger"/> instances.
		/// </summary>
		public class TaggerFactory {
			private ICodeDocument document;
			private CppTokenTaggerProvider provider;
			
			/// <summary>
			/// Initializes a new instance of the TaggerFactory class.
			/// </summary>
			/// <param name="provider">The <see cref="CppTokenTaggerProvider"/> that owns the factory.</param>
			internal TaggerFactory(CppTokenTaggerProvider provider, ICodeDocument document) {
				this.provider = provider;
				this.document = document;
			}
			
			/// <summary>
			/// Creates a new <see cref="CppTokenTagger"/>.
			/// </summary>
			public CppTokenTagger CreateTagger() {
				return new CppTokenTagger(document, provider.classificationTypeProvider);
			}
		}
		
		#endregion
		
		/// <summary>
		/// Initializes a new instance of the CppTokenTaggerProvider class.
		/// </summary>
		/// <param name="classificationTypeProvider">An <see cref="ICppClassificationTypeProvider"/>.</param>
		public CppTokenTaggerProvider(ICppClassificationTypeProvider classificationTypeProvider) { 
			if (classificationTypeProvider == null)
				throw new ArgumentNullException("classificationTypeProvider");
				
			this.classificationTypeProvider = classificationTypeProvider;
		}
		
		/// <summary>
		/// Returns the tagger for the specified code document.
		/// </summary>
		/// <typeparam name="T">The type of <see cref="ITag"/> to obtain.</typeparam>
		/// <param name="document">The code document for which to retrieve a tagger.</param>
		/// <returns>An <see cref="ITagger{T}"/> instance; or <see langword="null"/> if a tagger does not exist.</returns>
		public ITagger<T> GetTagger<T>(ICodeDocument document) where T : ITag {
			// Get an ITokenTagger tagger
			if (typeof(ITagger<T>).IsAssignableFrom(typeof(CppTokenTagger))) {
				TaggerFactory factory = new TaggerFactory(this, document);

				// IMPORTANT: Do not include the tagger type name key to maximize sharing
				return (ITagger<T>)(object)document.Properties.GetOrCreateSingleton(typeof(ITagger<ITokenTag>), new PropertyDictionary.Creator<CppTokenTagger>(factory.CreateTagger));
			}
			return null;
		}
	}
}
