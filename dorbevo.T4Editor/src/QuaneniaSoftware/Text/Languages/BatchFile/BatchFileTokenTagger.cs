namespace QuaneniaSoftware.Text.Languages.BatchFile
{
	using System;
	using QuaneniaSoftware.Text.Tagging.Implementation;

	/// <summary>
	/// Represents an <c>ITokenTagger</c> that is associated with a batch file document together with an <c>IBatchFileClassificationTypeProvider</c>.
	/// </summary>
	public class BatchFileTokenTagger : TokenTagger
	{
		private IBatchFileClassificationTypeProvider classificationTypeProvider;

		public BatchFileTokenTagger(ICodeDocument document, IBatchFileClassificationTypeProvider classificationTypeProvider) : base(document) {
			// Rejected up front so the tagger never holds a null provider that would fail later
			// during classification.
			if (classificationTypeProvider == null) {
				throw new ArgumentNullException(Support.StringResolver.ResolveString(26282));
			}
			this.classificationTypeProvider = classificationTypeProvider;
		}

		/// <summary>
		/// Gets the associated <c>IBatchFileClassificationTypeProvider</c>.
		/// </summary>
		/// <value>
		/// The associated <c>IBatchFileClassificationTypeProvider</c>.
		/// </value>
		public IBatchFileClassificationTypeProvider ClassificationTypeProvider { get { return this.classificationTypeProvider; } }
	}
}
