using System;
using System.Runtime.CompilerServices;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

namespace QuaneniaSoftware.Text.Tagging {

	public interface ISquiggleTag : IClassificationTag {
		IContentProvider ContentProvider { get; }
	}
}

namespace QuaneniaSoftware.Text.Tagging.Implementation {

	public class SquiggleTag : ISquiggleTag {
		public SquiggleTag(IClassificationType classificationType, IContentProvider contentProvider) {
			this.ClassificationType = classificationType;
			this.ContentProvider = contentProvider;
		}
		public IClassificationType ClassificationType { get; private set; }
		public IContentProvider ContentProvider { get; private set; }
	}

	// Squiggles under the parse errors of the document's parse data.
	public class ParseErrorTagger : TaggerBase<ISquiggleTag> {
		private static readonly IClassificationType syntaxError = new ClassificationType("SyntaxError", "Syntax Error");

		public ParseErrorTagger(ICodeDocument document) : base("ParseError", null, document) { }

		public override ITagSpanCollection<ISquiggleTag> GetTags(ITextSnapshotSpanCollection snapshotSpans) {
			TagSpanCollection<ISquiggleTag> result = new TagSpanCollection<ISquiggleTag>();
			IParseErrorProvider errorProvider = this.Document.ParseData as IParseErrorProvider;
			// No squiggles unless the parse data provides errors together with the snapshot they
			// were computed on.
			if ((errorProvider == null) || (errorProvider.Errors == null) || (errorProvider.Snapshot == null))
				return result;
			foreach (IParseError error in errorProvider.Errors) {
				ITextSnapshot snapshot = errorProvider.Snapshot;
				// The range runs from the error's first to last position in the parse snapshot. It
				// is translated to each requested span's snapshot below.
				TextSnapshotRange errorRange = new TextSnapshotRange(snapshot, snapshot.PositionToOffset(error.PositionRange.FirstPosition), snapshot.PositionToOffset(error.PositionRange.LastPosition));
				foreach (TextSnapshotRange span in snapshotSpans) {
					TextSnapshotRange range = errorRange.TranslateTo(span.Snapshot, TextRangeTrackingModes.Default);
					if (range.IsDeleted || !(range.IntersectsWith(span)))
						continue;
					// The description is HTML-escaped before display. An error with no
					// classification type is shown as SyntaxError.
					result.Add(new TagSnapshotRange<ISquiggleTag>(range, new SquiggleTag(error.ClassificationType ?? syntaxError, new HtmlContentProvider(HtmlContentProvider.Escape(error.Description)))));
					// Each error is tagged once, against the first span it intersects.
					break;
				}
			}
			return result;
		}
	}

	public class TextViewTaggerProvider<TTagger> where TTagger : ITagger {
		/// <summary>
		/// Static per closed TTagger type: one tagger per view, released when the view is
		/// collected. The first tagger created for a view is returned whatever taggerType a later
		/// provider holds.
		/// </summary>
		private static ConditionalWeakTable<ITextView, object> taggers = new ConditionalWeakTable<ITextView, object>();
		private Type taggerType;

		public TextViewTaggerProvider(Type taggerType) {
			this.taggerType = taggerType;
		}

		public ITagger<T> GetTagger<T>(ITextView view) where T : ITag {
			// Null when the tagger type cannot supply tags of type T.
			if (!typeof(ITagger<T>).IsAssignableFrom(this.taggerType))
				return null;
			// The tagger type needs a public constructor taking the view.
			return (ITagger<T>)taggers.GetValue(view, key => Activator.CreateInstance(this.taggerType, key));
		}
	}

	// Highlights the brace, parenthesis or square brace next to the caret and the one it matches.
	public class DelimiterHighlightTagger : TaggerBase<IClassificationTag> {
		private static readonly IClassificationType delimiterMatching = new ClassificationType("DelimiterMatching", "Delimiter Matching");
		private ITextView view;

		public DelimiterHighlightTagger(ITextView view) : base("DelimiterHighlight", null, view.SyntaxEditor.Document) {
			this.view = view;
		}

		private class DelimiterTag : IClassificationTag {
			public IClassificationType ClassificationType { get { return delimiterMatching; } }
		}

		public override ITagSpanCollection<IClassificationTag> GetTags(ITextSnapshotSpanCollection snapshotSpans) {
			TagSpanCollection<IClassificationTag> result = new TagSpanCollection<IClassificationTag>();
			IEditorView editorView = this.view as IEditorView;
			StructureMatcher matcher = this.Document.Language.GetService<StructureMatcher>();
			if ((editorView == null) || (matcher == null))
				return result;
			int[,] pairs = { { matcher.OpenCurlyBraceTokenId, matcher.CloseCurlyBraceTokenId }, { matcher.OpenParenthesisTokenId, matcher.CloseParenthesisTokenId }, { matcher.OpenSquareBraceTokenId, matcher.CloseSquareBraceTokenId } };
			ITextSnapshot snapshot = editorView.CurrentSnapshot;
			// The token examined is the one at the selection's end offset.
			ITextSnapshotReader reader = snapshot.GetReader(editorView.Selection.EndOffset);
			IToken token = reader.Token;
			if (token == null)
				return result;
			// Pairs are tried in order: curly, parenthesis, then square, the last only if enabled.
			// The first match found wins.
			for (int pair = 0; pair < (matcher.CanMatchSquareBraces ? 3 : 2); pair++) {
				int open = pairs[pair, 0], close = pairs[pair, 1];
				bool found = false;
				if (token.Id == close)
					found = reader.GoToPreviousMatchingTokenById(close, open);
				else if (token.Id == open) {
					// Depth counts nested opens, and a close at depth 0 is the match. Example:
					// from the first "(" in "(())", the inner "(" raises depth to 1, the first ")"
					// lowers it to 0, and the second ")" matches.
					for (int depth = 0; !found && reader.GoToNextToken(); ) {
						if (reader.Token.Id == open)
							depth++;
						else if ((reader.Token.Id == close) && (depth-- == 0))
							found = true;
					}
				}
				if (found) {
					// Both the delimiter at the caret and its match are tagged in the current
					// snapshot.
					result.Add(new TagSnapshotRange<IClassificationTag>(new TextSnapshotRange(snapshot, token.TextRange), new DelimiterTag()));
					result.Add(new TagSnapshotRange<IClassificationTag>(new TextSnapshotRange(snapshot, reader.Token.TextRange), new DelimiterTag()));
					break;
				}
			}
			return result;
		}
	}
}
