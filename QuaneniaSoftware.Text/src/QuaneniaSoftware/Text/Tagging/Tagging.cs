using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Tagging {

	public interface ITag {
	}

	public interface IClassificationTag : ITag {
		IClassificationType ClassificationType { get; }
	}

	public interface ITokenTag : ITag {
		IToken Token { get; }
	}

	public interface ITagger {
	}

	public interface ITagger<T> : ITagger where T : ITag {
		ITagSpanCollection<T> GetTags(ITextSnapshotSpanCollection snapshotSpans);
	}

	/// <summary>
	/// Represents a tag over a snapshot range.
	/// </summary>
	public class TagSnapshotRange<T> where T : ITag {
		public TagSnapshotRange(TextSnapshotRange snapshotRange, T tag) {
			this.SnapshotRange = snapshotRange;
			this.Tag = tag;
		}
		public TextSnapshotRange SnapshotRange { get; private set; }
		public T Tag { get; private set; }
		public int StartOffset { get { return this.SnapshotRange.StartOffset; } }
		public int Length { get { return this.SnapshotRange.Length; } }
	}

	public interface ITagSpanCollection<T> : IEnumerable<TagSnapshotRange<T>> where T : ITag {
	}

	public class TagSpanCollection<T> : List<TagSnapshotRange<T>>, ITagSpanCollection<T> where T : ITag {
	}

	[Flags]
	public enum TaggerFlags { None = 0, IsClosed = 1 }

	public interface ICodeDocumentTaggerProvider {
		ITagger<T> GetTagger<T>(ICodeDocument document) where T : ITag;
	}
}

namespace QuaneniaSoftware.Text.Collections.Generic.Implementation {
	[Flags]
	public enum TagFlag { None = 0 }
}

namespace QuaneniaSoftware.Text.Tagging.Implementation {

	public class TokenTag : ITokenTag, IClassificationTag {
		public TokenTag(IToken token, IClassificationType classificationType) {
			this.Token = token;
			this.ClassificationType = classificationType;
		}
		public IToken Token { get; private set; }
		public IClassificationType ClassificationType { get; private set; }
	}

	public abstract partial class TaggerBase<T> {
		private partial class TaggerFlagsHolder {
			private TaggerFlags flags;
		}

		private List<Ordering> orderings;

		protected TaggerBase(string key, IEnumerable<Ordering> orderings, ICodeDocument document) {
			this.KeyCore = key;
			// The orderings are copied, so later changes to the caller's sequence have no effect
			// here. A null sequence gives an empty list.
			this.orderings = (orderings != null) ? new List<Ordering>(orderings) : new List<Ordering>();
			this.Document = document;
		}

		private string KeyCore { get; set; }
		string IKeyedObject.Key { get { return this.KeyCore; } }
		public IEnumerable<Ordering> Orderings { get { return orderings; } }
		public ICodeDocument Document { get; private set; }
	}

	/// <summary>
	/// Tags the tokens of the document's current text, as its language's lexer reads them.
	/// </summary>
	public partial class TokenTagger {
		/// <summary>
		/// The type name serves as the tagger's key, and no orderings are given.
		/// </summary>
		public TokenTagger(ICodeDocument document) : base(typeof(TokenTagger).Name, null, document) { }

		public virtual IClassificationType ClassifyToken(IToken token) {
			IMergableToken mergableToken = token as IMergableToken;
			// Only tokens that implement IMergableToken get a classification. All other tokens
			// give null.
			return (mergableToken != null) ? mergableToken.ClassificationType : null;
		}

		public override ITagSpanCollection<ITokenTag> GetTags(ITextSnapshotSpanCollection snapshotSpans) {
			TagSpanCollection<ITokenTag> result = new TagSpanCollection<ITokenTag>();
			foreach (TextSnapshotRange range in snapshotSpans) {
				ITextSnapshotReader reader = range.Snapshot.GetReader(range.StartOffset);
				// Moving back to the start of the current token includes a token that begins
				// before the range but runs into it.
				reader.GoToCurrentTokenStart();
				// The Math.Max bound lets a zero-length range still yield the token at its offset.
				// For example, a range of 5-5 takes tokens that start before 6.
				while (reader.Token != null && reader.Token.StartOffset < Math.Max(range.EndOffset, range.StartOffset + 1)) {
					IToken token = reader.Token;
					result.Add(new TagSnapshotRange<ITokenTag>(new TextSnapshotRange(range.Snapshot, token.TextRange), new TokenTag(token, this.ClassifyToken(token))));
					// The loop stops when there is no next token, so the last token is not added
					// twice.
					if (!reader.GoToNextToken())
						break;
				}
			}
			return result;
		}

		ITagSpanCollection<IClassificationTag> ITagger<IClassificationTag>.GetTags(ITextSnapshotSpanCollection snapshotSpans) {
			TagSpanCollection<IClassificationTag> result = new TagSpanCollection<IClassificationTag>();
			foreach (TagSnapshotRange<ITokenTag> tagRange in this.GetTags(snapshotSpans)) {
				// This cast holds because GetTags builds every tag as a TokenTag. An override that
				// returns other ITokenTag types would make it throw.
				TokenTag tag = (TokenTag)tagRange.Tag;
				// Tokens with no classification still appear as token tags but are left out of the
				// classification tags.
				if (tag.ClassificationType != null)
					result.Add(new TagSnapshotRange<IClassificationTag>(tagRange.SnapshotRange, tag));
			}
			return result;
		}
	}

	public abstract class TaggerProviderBase<T> where T : ITagger {
		protected TaggerProviderBase() { }
	}

	/// <summary>
	/// Provides one tagger of a type per document, created with the document as its argument.
	/// </summary>
	public class CodeDocumentTaggerProvider<TTagger> : TaggerProviderBase<TTagger>, ICodeDocumentTaggerProvider where TTagger : ITagger {
		private Type taggerType;

		public CodeDocumentTaggerProvider(Type taggerType) {
			this.taggerType = taggerType;
		}

		public ITagger<T> GetTagger<T>(ICodeDocument document) where T : ITag {
			// A tagger type that does not implement ITagger<T> gives null rather than an
			// exception.
			if (!typeof(ITagger<T>).IsAssignableFrom(taggerType))
				return null;
			// The tagger type is the property key, so a document holds one instance, shared by
			// every tag type it implements. The type needs a constructor that takes only the
			// document.
			return (ITagger<T>)document.Properties.GetOrCreateSingleton<object>(taggerType, () => Activator.CreateInstance(taggerType, document));
		}
	}
}
