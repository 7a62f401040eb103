/*
 * Highlights the matching partner of a bracket-like token at the caret in a T4 editor view. Caret
 * moves, and layout changes that bring a new snapshot, store the caret's buffer point and raise
 * TagsChanged for the whole buffer. The editor then calls GetTags, which asks the buffer's
 * T4Tagger for the tokens touching that point. A token that opens a pair and starts at the caret,
 * or closes one and ends at it, is passed to GetMatch, which walks tokens line by line while
 * keeping a nesting count. The static table of pair ids for each lexer type decides which tokens
 * count as pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Tagging;
using Microsoft.VisualStudio.Utilities;

using QuaneniaSoftware.Text.Lexing.Implementation;

using Support;

namespace T4Editor
{
	/// <summary>
	/// Serves one view and subscribes to its caret and layout events in the constructor, so Dispose
	/// must run to unhook them.
	/// </summary>
	class BraceHighlighter : IDisposable, ITagger<TextMarkerTag>
	{
		// global map of token types and their matches
		static Dictionary<Type, Dictionary<int, int>> matchingTokens;

		/// <summary>
		/// The view whose caret drives the highlight; its TextBuffer also holds the T4Tagger this
		/// class reads tokens from.
		/// </summary>
		ITextView view;
		/// <summary>
		/// Backing delegate for TagsChanged, replaced as a whole by the lock-free accessors below
		/// and read without a lock when raised.
		/// </summary>
		EventHandler<SnapshotSpanEventArgs> tagsChanged;
		/// <summary>
		/// One marker tag shared by both ends of every matched pair.
		/// </summary>
		TextMarkerTag start_tag = new TextMarkerTag(StringResolver.ResolveString(24546));
		/// <summary>
		/// Makes Dispose idempotent, so a second call leaves the handlers alone.
		/// </summary>
		bool disposed;
		/// <summary>
		/// Last caret position mapped into view.TextBuffer, or null if the caret could not be
		/// mapped; GetTags yields nothing until this has a value.
		/// </summary>
		SnapshotPoint? startPoint;

		static BraceHighlighter()
		{
			// Keys are exact lexer runtime types and values map an opener token id to its closer
			// id. A lexer subclass gets no entry, and a duplicate key makes Add throw here, which
			// leaves the whole class unusable.
			matchingTokens = new Dictionary<Type, Dictionary<int, int>>();

			// Both the Implementation and the non-Implementation C# and VB lexers get entries,
			// because lookup is by exact type and each is a distinct type.
			matchingTokens.Add(typeof(QuaneniaSoftware.Text.Languages.CSharp.Implementation.CSharpLexer),
				new Dictionary<int, int>() { { QuaneniaSoftware.Text.Languages.CSharp.Implementation.CSharpTokenId.OpenCurlyBrace, QuaneniaSoftware.Text.Languages.CSharp.Implementation.CSharpTokenId.CloseCurlyBrace }, 
				{ QuaneniaSoftware.Text.Languages.CSharp.Implementation.CSharpTokenId.OpenSquareBrace, QuaneniaSoftware.Text.Languages.CSharp.Implementation.CSharpTokenId.CloseSquareBrace }, 
				{ QuaneniaSoftware.Text.Languages.CSharp.Implementation.CSharpTokenId.OpenParenthesis, QuaneniaSoftware.Text.Languages.CSharp.Implementation.CSharpTokenId.CloseParenthesis } 
			});
			matchingTokens.Add(typeof(QuaneniaSoftware.Text.Languages.VB.Implementation.VBLexer),
				new Dictionary<int, int>() { { QuaneniaSoftware.Text.Languages.VB.Implementation.VBTokenId.OpenCurlyBrace, QuaneniaSoftware.Text.Languages.VB.Implementation.VBTokenId.CloseCurlyBrace }, 
				{ QuaneniaSoftware.Text.Languages.VB.Implementation.VBTokenId.OpenSquareBrace, QuaneniaSoftware.Text.Languages.VB.Implementation.VBTokenId.CloseSquareBrace }, 
				{ QuaneniaSoftware.Text.Languages.VB.Implementation.VBTokenId.OpenParenthesis, QuaneniaSoftware.Text.Languages.VB.Implementation.VBTokenId.CloseParenthesis } 
			});
			// For XML the pairs are tag delimiters and attribute-value quotes rather than braces.
			matchingTokens.Add(typeof(QuaneniaSoftware.Text.Languages.Xml.Implementation.XmlLexer),
				new Dictionary<int, int>() { { QuaneniaSoftware.Text.Languages.Xml.Implementation.XmlTokenId.StartTagStartDelimiter, QuaneniaSoftware.Text.Languages.Xml.Implementation.XmlTokenId.StartTagEndDelimiter }, 
				{ QuaneniaSoftware.Text.Languages.Xml.Implementation.XmlTokenId.EndTagStartDelimiter, QuaneniaSoftware.Text.Languages.Xml.Implementation.XmlTokenId.EndTagEndDelimiter }, 
				{ QuaneniaSoftware.Text.Languages.Xml.Implementation.XmlTokenId.StartTagAttributeValueStartDelimiter, QuaneniaSoftware.Text.Languages.Xml.Implementation.XmlTokenId.StartTagAttributeValueEndDelimiter } 
			});
			matchingTokens.Add(typeof(QuaneniaSoftware.Text.Languages.CSharp.CSharpLexer),
				new Dictionary<int, int>() { { QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.OpenCurlyBrace, QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.CloseCurlyBrace }, 
				{ QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.OpenSquareBrace, QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.CloseSquareBrace }, 
				{ QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.OpenParenthesis, QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenId.CloseParenthesis } 
			});
			// This VB lexer pairs only parentheses, as do the SQL lexer and the Pascal lexer's
			// parenthesis entry.
			matchingTokens.Add(typeof(QuaneniaSoftware.Text.Languages.VB.VBLexer),
				new Dictionary<int, int>() { { QuaneniaSoftware.Text.Languages.VB.VBTokenId.OpenParenthesis, QuaneniaSoftware.Text.Languages.VB.VBTokenId.CloseParenthesis } 
			});
			matchingTokens.Add(typeof(QuaneniaSoftware.Text.Languages.Javascript.JScriptLexer),
				new Dictionary<int, int>() { { 5, 6 }, 
				{ 7, 8 }, 
				{ 3, 4 } 
			});
			matchingTokens.Add(typeof(QuaneniaSoftware.Text.Languages.Java.JavaLexer),
				new Dictionary<int, int>() { { QuaneniaSoftware.Text.Languages.Java.JavaTokenId.OpenCurlyBrace, QuaneniaSoftware.Text.Languages.Java.JavaTokenId.CloseCurlyBrace }, 
				{ QuaneniaSoftware.Text.Languages.Java.JavaTokenId.OpenSquareBrace, QuaneniaSoftware.Text.Languages.Java.JavaTokenId.CloseSquareBrace }, 
				{ QuaneniaSoftware.Text.Languages.Java.JavaTokenId.OpenParenthesis, QuaneniaSoftware.Text.Languages.Java.JavaTokenId.CloseParenthesis } 
			});
			matchingTokens.Add(typeof(QuaneniaSoftware.Text.Languages.Cpp.CppLexer),
				new Dictionary<int, int>() { { QuaneniaSoftware.Text.Languages.Cpp.CppTokenId.OpenCurlyBrace, QuaneniaSoftware.Text.Languages.Cpp.CppTokenId.CloseCurlyBrace }, 
				{ QuaneniaSoftware.Text.Languages.Cpp.CppTokenId.OpenSquareBrace, QuaneniaSoftware.Text.Languages.Cpp.CppTokenId.CloseSquareBrace }, 
				{ QuaneniaSoftware.Text.Languages.Cpp.CppTokenId.OpenParenthesis, QuaneniaSoftware.Text.Languages.Cpp.CppTokenId.CloseParenthesis } 
			});
			matchingTokens.Add(typeof(QuaneniaSoftware.Text.Languages.C.CLexer),
				new Dictionary<int, int>() { { QuaneniaSoftware.Text.Languages.C.CTokenId.OpenCurlyBrace, QuaneniaSoftware.Text.Languages.C.CTokenId.CloseCurlyBrace }, 
				{ QuaneniaSoftware.Text.Languages.C.CTokenId.OpenSquareBrace, QuaneniaSoftware.Text.Languages.C.CTokenId.CloseSquareBrace }, 
				{ QuaneniaSoftware.Text.Languages.C.CTokenId.OpenParenthesis, QuaneniaSoftware.Text.Languages.C.CTokenId.CloseParenthesis } 
			});
			matchingTokens.Add(typeof(QuaneniaSoftware.Text.Languages.Pascal.PascalLexer),
				new Dictionary<int, int>() { { QuaneniaSoftware.Text.Languages.Pascal.PascalTokenId.OpenSquareBrace, QuaneniaSoftware.Text.Languages.Pascal.PascalTokenId.CloseSquareBrace }, 
				{ QuaneniaSoftware.Text.Languages.Pascal.PascalTokenId.OpenParenthesis, QuaneniaSoftware.Text.Languages.Pascal.PascalTokenId.CloseParenthesis } 
			});
			matchingTokens.Add(typeof(QuaneniaSoftware.Text.Languages.Perl.PerlLexer),
				new Dictionary<int, int>() { { QuaneniaSoftware.Text.Languages.Perl.PerlTokenId.OpenCurlyBrace, QuaneniaSoftware.Text.Languages.Perl.PerlTokenId.CloseCurlyBrace }, 
				{ QuaneniaSoftware.Text.Languages.Perl.PerlTokenId.OpenSquareBrace, QuaneniaSoftware.Text.Languages.Perl.PerlTokenId.CloseSquareBrace },
				{ QuaneniaSoftware.Text.Languages.Perl.PerlTokenId.OpenParenthesis, QuaneniaSoftware.Text.Languages.Perl.PerlTokenId.CloseParenthesis } 
			});
			matchingTokens.Add(typeof(QuaneniaSoftware.Text.Languages.Php.PhpLexer),
				new Dictionary<int, int>() { { QuaneniaSoftware.Text.Languages.Php.PhpTokenId.OpenCurlyBrace, QuaneniaSoftware.Text.Languages.Php.PhpTokenId.CloseCurlyBrace }, 
				{ QuaneniaSoftware.Text.Languages.Php.PhpTokenId.OpenSquareBrace, QuaneniaSoftware.Text.Languages.Php.PhpTokenId.CloseSquareBrace }, 
				{ QuaneniaSoftware.Text.Languages.Php.PhpTokenId.OpenParenthesis, QuaneniaSoftware.Text.Languages.Php.PhpTokenId.CloseParenthesis } 
			});
			matchingTokens.Add(typeof(QuaneniaSoftware.Text.Languages.Python.PythonLexer),
				new Dictionary<int, int>() { { QuaneniaSoftware.Text.Languages.Python.PythonTokenId.OpenCurlyBrace, QuaneniaSoftware.Text.Languages.Python.PythonTokenId.CloseCurlyBrace }, 
				{ QuaneniaSoftware.Text.Languages.Python.PythonTokenId.OpenSquareBrace, QuaneniaSoftware.Text.Languages.Python.PythonTokenId.CloseSquareBrace }, 
				{ QuaneniaSoftware.Text.Languages.Python.PythonTokenId.OpenParenthesis, QuaneniaSoftware.Text.Languages.Python.PythonTokenId.CloseParenthesis } 
			});
			matchingTokens.Add(typeof(QuaneniaSoftware.Text.Languages.Ruby.RubyLexer),
				new Dictionary<int, int>() { { QuaneniaSoftware.Text.Languages.Ruby.RubyTokenId.OpenCurlyBrace, QuaneniaSoftware.Text.Languages.Ruby.RubyTokenId.CloseCurlyBrace }, 
				{ QuaneniaSoftware.Text.Languages.Ruby.RubyTokenId.OpenSquareBrace, QuaneniaSoftware.Text.Languages.Ruby.RubyTokenId.CloseSquareBrace }, 
				{ QuaneniaSoftware.Text.Languages.Ruby.RubyTokenId.OpenParenthesis, QuaneniaSoftware.Text.Languages.Ruby.RubyTokenId.CloseParenthesis } 
			});
			matchingTokens.Add(typeof(QuaneniaSoftware.Text.Languages.Sql.SqlLexer),
				new Dictionary<int, int>() { { QuaneniaSoftware.Text.Languages.Sql.SqlTokenId.OpenParenthesis, QuaneniaSoftware.Text.Languages.Sql.SqlTokenId.CloseParenthesis } 
			});
			// Template directive and block delimiters pair through the block and scope ids defined
			// in SyntaxLanguages.
			matchingTokens.Add(typeof(QuaneniaSoftware.Text.Languages.T4Pragma.T4PragmaLexer),
				new Dictionary<int, int>() { { SyntaxLanguages.BlockStartTokenId, SyntaxLanguages.BlockEndTokenId }, 
				{ SyntaxLanguages.ScopeStartTokenId, SyntaxLanguages.ScopeEndTokenId } 
			});
		}

		internal BraceHighlighter(ITextView view)
		{
			// Records the view in the shared registry before wiring up its events.
			TextViewRegistry.OpenTextViews.Add(view);
			this.view = view;
			this.view.Caret.PositionChanged += new EventHandler<CaretPositionChangedEventArgs>(this.OnCaretPositionChanged);
			this.view.LayoutChanged += new EventHandler<TextViewLayoutChangedEventArgs>(this.OnLayoutChanged);
		}


		event EventHandler<SnapshotSpanEventArgs> ITagger<TextMarkerTag>.TagsChanged
		{
			// Combines the handler into a local copy and publishes it with CompareExchange,
			// retrying if another thread replaced the delegate in between, so concurrent
			// subscriptions are not lost. Remove works the same way.
			add { EventHandler<SnapshotSpanEventArgs> prev = this.tagsChanged, cur, check; do { check = prev; cur = Delegate.Combine(check, value) as EventHandler<SnapshotSpanEventArgs>; } while ((prev = Interlocked.CompareExchange(ref this.tagsChanged, cur, check)) != check); }
			remove { EventHandler<SnapshotSpanEventArgs> prev = this.tagsChanged, cur, check; do { check = prev; cur = Delegate.Remove(check, value) as EventHandler<SnapshotSpanEventArgs>; } while ((prev = Interlocked.CompareExchange(ref this.tagsChanged, cur, check)) != check); }
		}
		void OnLayoutChanged(object sender, TextViewLayoutChangedEventArgs e)
		{
			if (e.NewSnapshot != e.OldSnapshot) //make sure that there has really been a change
				UpdateAtCaretPosition(view.Caret.Position);
		}

		void OnCaretPositionChanged(object sender, CaretPositionChangedEventArgs e)
		{
			UpdateAtCaretPosition(e.NewPosition);
		}

		void UpdateAtCaretPosition(CaretPosition caretPosition)
		{
			// Maps the caret into the view's top-level buffer with the caret's affinity; the
			// result is null when the caret position does not exist in that buffer.
			startPoint = caretPosition.Point.GetPoint(view.TextBuffer, caretPosition.Affinity);

			if (!startPoint.HasValue)
				return;

			// Invalidates the whole current snapshot, because the previous highlight could be
			// anywhere and the editor must ask for tags again.
			if (tagsChanged != null)
				tagsChanged(this, new SnapshotSpanEventArgs(new SnapshotSpan(view.TextBuffer.CurrentSnapshot, 0, view.TextBuffer.CurrentSnapshot.Length)));
		}

		public IEnumerable<ITagSpan<TextMarkerTag>> GetTags(NormalizedSnapshotSpanCollection spans)
		{
			if (spans.Count == 0 || !this.startPoint.HasValue)
				yield break;

			// Positive tracking keeps the point after any text inserted exactly at it when moving
			// to the requested snapshot.
			SnapshotPoint startPoint = this.startPoint.Value.TranslateTo(spans[0].Snapshot, PointTrackingMode.Positive);

			T4Tagger context;
			// Without a T4Tagger in the buffer's properties there are no tokens to inspect.
			if (!view.TextBuffer.Properties.TryGetProperty(typeof(T4Tagger), out context))
				yield break;

			// Queries one character on each side of the caret, clamped to the snapshot. At caret
			// 10 the span is 9..11, which catches both a token starting at 10 and one ending at
			// 10. At caret 0 it is 0..1.
			int from = Math.Max(0, startPoint.Position - 1);
			int to = Math.Min(startPoint.Snapshot.Length, startPoint.Position + 1);
			IEnumerable<ITagSpan<T4Tag>> tagSpans = context.GetTags(new NormalizedSnapshotSpanCollection(new SnapshotSpan(startPoint.Snapshot, from, to - from)));

			foreach (ITagSpan<T4Tag> pairedSpan in tagSpans)
			{
				MergableToken token = pairedSpan.Tag.token as MergableToken;
				if (token == null || token.Lexer == null)
					continue;

				// Looks up the concrete lexer type, so tokens from an embedded language get that
				// language's pairs.
				Type lexerType = token.Lexer.GetType();
				Dictionary<int, int> pairMap = null;

				if (matchingTokens.TryGetValue(lexerType, out pairMap) == false)
					continue;

				foreach (KeyValuePair<int, int> pairEntry in pairMap)
				{
					SnapshotSpan? matchSpan = null;

					// An opener counts only if it starts at the caret and is searched forward; a
					// closer counts only if it ends at the caret and is searched backward. A caret
					// between ")(" can therefore match both tokens.
					if (token.Id == pairEntry.Key && pairedSpan.Span.Start == startPoint)
						matchSpan = GetMatch(context, pairedSpan, pairEntry.Value, 1);
					else if (token.Id == pairEntry.Value && pairedSpan.Span.End == startPoint)
						matchSpan = GetMatch(context, pairedSpan, pairEntry.Key, -1);

					if (matchSpan.HasValue)
					{
						// Each match yields two tags with the same marker: the token at the caret
						// and its partner.
						yield return new TagSpan<TextMarkerTag>(pairedSpan.Span, start_tag);
						yield return new TagSpan<TextMarkerTag>(matchSpan.Value, start_tag);
					}
				}
			}
		}

		/// <summary>
		/// Returns the span of the token with id target that balances source, scanning forward when
		/// dir is 1 and backward when it is -1, or null if none is found.
		/// </summary>
		static SnapshotSpan? GetMatch(ITagger<T4Tag> tagger, ITagSpan<T4Tag> source, int target, int dir)
		{
			int count = 0;

			ITextSnapshotLine line = source.Span.Start.GetContainingLine();
			int lineNum = line.LineNumber;

			// The first scan includes the source token itself, which raises count to 1 before any
			// other token is seen.
			SnapshotPoint point = (dir == -1 ? source.Span.End : source.Span.Start);

			while (true)
			{
				// Scans forward from the point to the end of the line, or backward from the start
				// of the line to the point. The reversed list puts the tokens nearest the source
				// first.
				IEnumerable<ITagSpan<T4Tag>> tokens = (dir == 1 ? tagger.GetTags(new NormalizedSnapshotSpanCollection(new SnapshotSpan(point, line.End))) : tagger.GetTags(new NormalizedSnapshotSpanCollection(new SnapshotSpan(line.Start, point))).Reverse());

				foreach (ITagSpan<T4Tag> currToken in tokens)
				{
					// Tokens from a different lexer instance, such as another embedded code block,
					// are left out of the nesting count.
					if (((MergableToken)currToken.Tag.token).Lexer != ((MergableToken)source.Tag.token).Lexer)
						continue;

					// Counting "( a ( b ) )" forward from the first "(": 1, 2, 1, 0, so the last
					// ")" is returned. A repeated source id nests one level deeper and each target
					// closes one.
					if (currToken.Tag.token.Id == target)
					{
						count--;
						if (count == 0)
							return currToken.Span;
					}
					else if (currToken.Tag.token.Id == source.Tag.token.Id)
						count++;
				}

				// After finishing a line, moves to the next line (forward) or the previous one
				// (backward), taking it from source.Tag.vsSnapshot.
				lineNum += dir;

				// Gives up at either end of the snapshot, or when a target appeared before the
				// source was counted and left count negative.
				if (count < 0 || lineNum < 0 || lineNum >= source.Tag.vsSnapshot.LineCount)
					return null;

				line = source.Tag.vsSnapshot.GetLineFromLineNumber(lineNum);
				// Later lines are scanned whole: from their start when going forward, and up to
				// their end when going backward.
				point = (dir == 1 ? line.Start : line.End);
			}
		}

		public void Dispose()
		{
			if (!disposed)
			{
				GC.SuppressFinalize(this);

				disposed = true;

				if (this.view != null)
				{
					if (this.view.Caret != null)
						this.view.Caret.PositionChanged -= new EventHandler<CaretPositionChangedEventArgs>(this.OnCaretPositionChanged);

					this.view.LayoutChanged -= new EventHandler<TextViewLayoutChangedEventArgs>(this.OnLayoutChanged);
					// Drops this type's entry from the view's property bag.
					this.view.Properties.RemoveProperty(typeof(BraceHighlighter));
				}
			}
		}
	}
}
