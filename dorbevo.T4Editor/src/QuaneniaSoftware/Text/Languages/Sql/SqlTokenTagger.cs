/*
 * Ties a SQL token tagger to a code document and a classification type provider, which must be
 * non-null at construction and is then exposed read-only.
 */
using System;
namespace QuaneniaSoftware.Text.Languages.Sql {

	public class SqlTokenTagger : QuaneniaSoftware.Text.Tagging.Implementation.TokenTagger {
	
		private ISqlClassificationTypeProvider classificationTypeProvider;

		public SqlTokenTagger(ICodeDocument document, ISqlClassificationTypeProvider classificationTypeProvider) : base(document) {
			if (classificationTypeProvider == null)
				throw new ArgumentNullException(Support.StringResolver.ResolveString(26282));
			this.classificationTypeProvider = classificationTypeProvider;
		}

		/// <summary>
		/// The field behind this is set only in the constructor.
		/// </summary>
		public ISqlClassificationTypeProvider ClassificationTypeProvider { get { return classificationTypeProvider; } }

	}

}
