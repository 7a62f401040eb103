using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Languages.Lua
{
	/// <summary>
	/// Represents the provider of <see cref="LuaTokenTagger"/> instances.
	/// </summary>
	public class LuaTokenTaggerProvider : TaggerProviderBase<LuaTokenTagger>, ICodeDocumentTaggerProvider
	{

		private ILuaClassificationTypeProvider classificationTypeProvider;


		/// <summary>
		/// Initializes a new instance of the <see cref="LuaTokenTaggerProvider"/> class.
		/// </summary>
		/// <param name="classificationTypeProvider">The provider for accessing classification types.</param>
		/// <exception cref="ArgumentNullException">The classification type provider is a required dependency.</exception>
		public LuaTokenTaggerProvider(ILuaClassificationTypeProvider classificationTypeProvider) {
			// The provider is checked once here, so every tagger the factory creates receives a
			// non-null provider.
			if (classificationTypeProvider == null)
				throw new ArgumentNullException("classificationTypeProvider");
			this.classificationTypeProvider = classificationTypeProvider;
		}

		/// <summary>
		/// Returns an appropriate tagger for the specified document.
		/// </summary>
		/// <param name="document">The <see cref="ICodeDocument"/> the provider is returning a tagger for.</param>
		/// <typeparam name="T">The type of tag to return a tagger for.</typeparam>
		/// <returns>An appropriate tagger for the specified document; otherwise <b>null</b>.</returns>
		public ITagger<T> GetTagger<T>(ICodeDocument document) where T : ITag {
			// Returns a tagger only when the requested tag type is one LuaTokenTagger can serve;
			// any other T gets null.
			if (typeof(ITagger<T>).IsAssignableFrom(typeof(LuaTokenTagger))) {
				TaggerFactory factory = new TaggerFactory(this, document);
				// The singleton key is always ITagger<ITokenTag>, whatever T is, so each document
				// shares one LuaTokenTagger across all matching requests; the factory runs only
				// when none is stored yet.
				return (ITagger<T>)(object)document.Properties.GetOrCreateSingleton(typeof(ITagger<ITokenTag>), new PropertyDictionary.Creator<LuaTokenTagger>(factory.CreateTagger));
			}
			return null;
		}


		/// <summary>
		/// A <see cref="TaggerBase"/> instance factory.
		/// </summary>
		public class TaggerFactory
		{

			private ICodeDocument document;
			private LuaTokenTaggerProvider provider;


			/// <summary>
			/// Initializes a new instance of the <see cref="TaggerFactory"/> class.
			/// </summary>
			/// <param name="provider">The <see cref="TaggerProviderBase"/> that owns this instance.</param>
			/// <param name="document">The <see cref="ICodeDocument"/> the <see cref="ITagger{ITag}"/> is being created for.</param>
			internal TaggerFactory(LuaTokenTaggerProvider provider, ICodeDocument document) {
				this.provider = provider;
				this.document = document;
			}

			/// <summary>
			/// Creates the <see cref="LuaTokenTagger"/>.
			/// </summary>
			/// <returns>The <see cref="LuaTokenTagger"/>.</returns>
			public LuaTokenTagger CreateTagger() {
				// Passes the provider's classification type provider so every tagger classifies
				// with the same instance.
				return new LuaTokenTagger(document, provider.classificationTypeProvider);
			}

		}

	}

}
