namespace QuaneniaSoftware.Text.Tagging.Implementation {

	/// <summary>
	/// Provides one token tagger of a type per document.
	/// </summary>
	public class TokenTaggerProvider<T> : CodeDocumentTaggerProvider<T> where T : TokenTagger {
		public TokenTaggerProvider() : base(typeof(T)) { }
	}
}
