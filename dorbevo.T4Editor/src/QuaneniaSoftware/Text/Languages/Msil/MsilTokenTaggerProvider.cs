using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;

namespace QuaneniaSoftware.Text.Languages.Msil
{
	/// <summary>
	/// Represents a tagger provider that supports MSIL syntax classifications.
	/// </summary>
	public class MsilTokenTaggerProvider : TaggerProviderBase<MsilTokenTagger>, ICodeDocumentTaggerProvider
	{
		/// <summary>
		/// Never null, because the constructor rejects null.
		/// </summary>
		private IMsilClassificationTypeProvider classificationTypeProvider;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="MsilTokenTaggerProvider"/> class.
		/// </summary>
		/// <param name="classificationTypeProvider">An <see cref="IMsilClassificationTypeProvider"/>.</param>
		/// <exception cref="System.ArgumentNullException"><paramref name="classificationTypeProvider"/> is <see langword="null"/>.</exception>
		public MsilTokenTaggerProvider(IMsilClassificationTypeProvider classificationTypeProvider)
		{
			// Validate the parameters
			if (classificationTypeProvider == null)
				throw new ArgumentNullException("classificationTypeProvider");

			// Set the member fields
			this.classificationTypeProvider = classificationTypeProvider;
		}

		/// <summary>
		/// Gets a tagger based on the specified arguments.
		/// </summary>
		/// <typeparam name="T">The specific type of <see cref="ITag"/>.</typeparam>
		/// <param name="document">The <see cref="ICodeDocument"/> requesting the tagger.</param>
		/// <returns>An <see cref="ITagger{T}"/> based on the specified arguments.</returns>
		public ITagger<T> GetTagger<T>(ICodeDocument document) where T : ITag
		{
			// Return the classification tagger
			if (typeof(ITagger<T>).IsAssignableFrom(typeof(MsilTokenTagger)))
			{
				// The factory captures the document so that a parameterless method can be handed
				// to GetOrCreateSingleton. It is built on every call, even when the tagger already
				// exists.
				TaggerFactory factory = new TaggerFactory(this, document);
				// The key is always typeof(ITagger<ITokenTag>), whatever T is, so every request
				// for any compatible tag type gets the same single tagger stored in the document's
				// properties. The cast cannot fail because the check above guarantees
				// MsilTokenTagger is assignable to ITagger<T>.
				return (ITagger<T>)document.Properties.GetOrCreateSingleton(typeof(ITagger<ITokenTag>), factory.CreateTagger);
			}

			// Return nothing
			return null;
		}

		/// <summary>
		/// Provides a factory for creating a <see cref="MsilTokenTagger"/>.
		/// </summary>
		public class TaggerFactory
		{
			private ICodeDocument document;
			private MsilTokenTaggerProvider owner;
			
			/// <summary>
			/// Initializes a new instance of the TaggerFactory class.
			/// </summary>
			internal TaggerFactory(MsilTokenTaggerProvider provider, ICodeDocument document)
			{
				this.owner = provider;
				this.document = document;
			}

			/// <summary>
			/// Gets a new <see cref="MsilTokenTagger"/>.
			/// </summary>
			/// <returns>A <see cref="MsilTokenTagger"/>.</returns>
			public MsilTokenTagger CreateTagger()
			{
				// This runs only the first time a document asks, so all later requests reuse this
				// tagger and its classification source.
				return new MsilTokenTagger(document, owner.classificationTypeProvider);
			}
		}
	}
}
