/*
 * Hands out SQL token taggers for code documents, each given the classification type provider
 * passed to this provider's constructor. GetTagger checks the requested tag type, then fetches or
 * creates the tagger through the document's properties with a nested factory.
 */
using System;
namespace QuaneniaSoftware.Text.Languages.Sql {

	public class SqlTokenTaggerProvider : QuaneniaSoftware.Text.Tagging.Implementation.TaggerProviderBase<SqlTokenTagger>, QuaneniaSoftware.Text.Tagging.ICodeDocumentTaggerProvider {
	
		private ISqlClassificationTypeProvider classificationTypeProvider;

		public SqlTokenTaggerProvider(ISqlClassificationTypeProvider classificationTypeProvider) {
			if (classificationTypeProvider == null)
				throw new ArgumentNullException(Support.StringResolver.ResolveString(26282));
			this.classificationTypeProvider = classificationTypeProvider;
		}

		public QuaneniaSoftware.Text.Tagging.ITagger<T> GetTagger<T>(ICodeDocument document) where T : QuaneniaSoftware.Text.Tagging.ITag {

			// Only tag types T for which SqlTokenTagger is an ITagger<T> get a tagger; any other T
			// falls through to null.
			if (typeof(QuaneniaSoftware.Text.Tagging.ITagger<T>).IsAssignableFrom(typeof(SqlTokenTagger))) {
				TaggerFactory factory = new TaggerFactory(this, document);
				// The key is always ITagger<ITokenTag>, whatever T is, so every matching T looks
				// up the same entry.
				return(QuaneniaSoftware.Text.Tagging.ITagger<T>)document.Properties.GetOrCreateSingleton<SqlTokenTagger>(typeof(QuaneniaSoftware.Text.Tagging.ITagger<QuaneniaSoftware.Text.Tagging.ITokenTag>), new QuaneniaSoftware.Text.Utility.PropertyDictionary.Creator<SqlTokenTagger>(factory.CreateTagger));
			}

			return null;
		}

		public class TaggerFactory {
		
			private ICodeDocument document;
			private SqlTokenTaggerProvider provider;

			internal TaggerFactory(SqlTokenTaggerProvider provider, ICodeDocument document) {
				this.provider = provider;
				this.document = document;
			}

			/// <summary>
			/// Being nested, the factory can read the provider's private field.
			/// </summary>
			public SqlTokenTagger CreateTagger() {
				return new SqlTokenTagger(document, provider.classificationTypeProvider);
			}
		}
	}

}
