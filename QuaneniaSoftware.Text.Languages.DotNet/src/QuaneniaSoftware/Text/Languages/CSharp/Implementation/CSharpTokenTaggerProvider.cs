using System;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;

namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation
{
	/// <summary>
	/// Represents a tagger provider that returns taggers for C# token matches.
	/// </summary>
	public class CSharpTokenTaggerProvider : TaggerProviderBase<CSharpTokenTagger>, ICodeDocumentTaggerProvider
	{
		private IDotNetClassificationTypeProvider classificationTypeProvider;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="CSharpTokenTaggerProvider"/> class.
		/// </summary>
		/// <param name="classificationTypeProvider">The <see cref="IClassificationTypeProvider"/> that provides <see cref="ClassificationType"/> instances.</param>
		public CSharpTokenTaggerProvider(IDotNetClassificationTypeProvider classificationTypeProvider) : base() {
			// A provider is required because every tagger it creates is given this same
			// classification source.
			if (classificationTypeProvider == null) throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(15101));
			
			this.classificationTypeProvider = classificationTypeProvider;
		}

		/// <summary>
		/// Returns a tagger of a certain type for the specified code document.
		/// </summary>
		/// <typeparam name="T">The type of tagger to retrieve.</typeparam>
		/// <param name="document">The <see cref="ICodeDocument"/> to return the tagger for.</param>
		/// <returns>
		/// An <see cref="ITagger"/> for the specified code document or <see langword="null"/> if none is available.
		/// </returns>
		public ITagger<T> GetTagger<T>(ICodeDocument document) where T : ITag {
			// Returns null unless the requested tagger type can hold a CSharpTokenTagger.
			if ((document != null) && (typeof(ITagger<T>).IsAssignableFrom(typeof(CSharpTokenTagger)))) {
				// The key is the ITokenTag tagger type whatever T is, so each document gets a
				// single shared tagger for all requests.
				CSharpTokenTagger tagger = document.Properties.GetOrCreateSingleton<CSharpTokenTagger>(typeof(ITagger<ITokenTag>), delegate() {
					return new CSharpTokenTagger(document, this.classificationTypeProvider);
				});
				return (tagger as ITagger<T>);
			}
			return null;
		}
	}
}
