using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Lexing.Implementation;

using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Tagging;
using Microsoft.VisualStudio.Utilities;

using Controls;
using Support;

namespace T4Editor
{

    #region Tagging provider and tagger

    /// <summary>
    /// Provides tag information to editor clients.
    /// This is declared as a MEF exported type.
    /// </summary>
    [Export(typeof(ITaggerProvider))]
    [ContentType("dorbevoT4")]
    [TagType(typeof(T4Tag))]
    internal sealed class T4TaggerProvider : ITaggerProvider
    {
        #region ITaggerProvider Members

        /// <summary>
        /// Creates a tagger for the given buffer.
        /// </summary>
        /// <typeparam name="T">Type of tagger requested.</typeparam>
        /// <param name="buffer">Buffer to create tagger on.</param>
        /// <returns>Tagger instance.</returns>
        public ITagger<T> CreateTagger<T>(ITextBuffer buffer) where T : ITag
        {
            // The cast yields null when T is not T4Tag or when no tagger is made for this buffer,
            // so callers receive no tagger rather than an exception.
            return GetOrCreateTagger(buffer) as ITagger<T>;
        }
        #endregion

        internal static T4Tagger GetOrCreateTagger(ITextBuffer buffer)
        {
            // Only buffers whose content type matches the resolved name get a tagger; a null
            // buffer or any other content type returns null.
            if (buffer != null && buffer.ContentType.TypeName == StringResolver.ResolveString(1596))
            {
                // Locking on the buffer keeps two concurrent requests from each building a tagger
                // before one is stored in the property bag.
                lock (buffer)
                {
                    // One tagger per buffer is kept under the T4Tagger type key, which Dispose
                    // removes again.
                    return buffer.Properties.GetOrCreateSingletonProperty<T4Tagger>(delegate { return new T4Tagger(buffer); });
                }
            }
            return null;
        }
    }

    /// <summary>
    /// The object that associates the tagger with the buffer.
    /// </summary>
    internal sealed class T4Tagger : ITagger<T4Tag>, IDisposable
    {
        #region Instance Members
        /// <summary>
        /// The buffer the tagger will be applied to.
        /// </summary>
        private ITextBuffer buffer;
        /// <summary>
        /// The Quanenia lexer used by the tagger when parsing the buffer.
        /// </summary>
        private ILexer syntaxHighlightingLexer;
        /// <summary>
        /// The Lexical Context used by the tagger when parsing the data.
        /// </summary>
        private LexerContextProvider lexicalContext;
        /// <summary>
        /// The state that is stored before the current parse context.
        /// </summary>
        private object initialState;
        private bool hasDisposed;
        #endregion

        #region ITagger<T4Tag> Members
        /// <summary>
        /// Tags are never announced as changed; handlers added here are dropped, so editors only
        /// learn of new tags when they ask again.
        /// </summary>
        event EventHandler<SnapshotSpanEventArgs> ITagger<T4Tag>.TagsChanged
        {
            add { }
            remove { }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="T4Tagger"/> class.
        /// </summary>
        internal T4Tagger(ITextBuffer buffer)
        {
            // A failure to attach the document is logged and swallowed, leaving a tagger whose
            // later lookups may find no document.
            try
            {
                this.buffer = buffer;
                DocumentUtilities.AttachDocument(buffer);
            }
            catch (Exception e)
            {
                AppDataLocation.Log(StringResolver.ResolveString(1613), new object[] { e.Message });
            }
        }

        #region Parsing Members
        /// <summary>
        /// Lexing starts at the document start with no carried parse state, so results do not depend
        /// on the order in which ranges are requested.
        /// </summary>
        private IEnumerable<IToken> GetTokens(int startOffset, int endOffset)
        {
            // Get the Quanenia document of the current snapshot
            ITextSnapshot snapshot = buffer.CurrentSnapshot;
            // This result is used without a null check, unlike in GetTags, so it relies on the
            // caller having found the document for the same snapshot.
            QuaneniaSoftware.Text.ICodeDocument codeDocument = DocumentUtilities.FindDocumentForSnapshot(snapshot);

            // Determine the proper lexer for this type of document
            if (this.syntaxHighlightingLexer == null)
                this.syntaxHighlightingLexer = codeDocument.Language.GetService<ILexer>();

            // If we found a lexer,
            // use the lexer to parse the current snapshot
            if (this.syntaxHighlightingLexer != null)
            {
                // Make sure we have a lexical parsing context for this lexer
                if (this.lexicalContext == null)
                    this.lexicalContext = new LexerContextProvider(codeDocument, false);

                // This will store the state
                // from the current parsing context
                int initialState = 0;

                // Parse the range and get the state value
                ITokenSet lineTokens = this.lexicalContext.GetTokens(this.syntaxHighlightingLexer,
                    new QuaneniaSoftware.Text.TextSnapshotRange(codeDocument.CurrentSnapshot, new QuaneniaSoftware.Text.TextRange(0, endOffset)),
                    null, true, ref initialState);

                // Keep the new initial state
                this.initialState = lineTokens.ParseContext;

                // Return the tokens
                return lineTokens;
            }
            // No lexer - return an empty list
            return new List<IToken>();
        }
        #endregion

        #region Tagging Members
        /// <summary>
        /// Gets the tags for the supplied range of text.
        /// </summary>
        /// <param name="spans">Range of text to get tags for.</param>
        /// <returns>The tags for that range.</returns>
        public IEnumerable<ITagSpan<T4Tag>> GetTags(NormalizedSnapshotSpanCollection spans)
        {
            // With no document for the current snapshot, no tags are produced at all.
            QuaneniaSoftware.Text.ICodeDocument codeDocument = DocumentUtilities.FindDocumentForSnapshot(this.buffer.CurrentSnapshot);
            if (codeDocument == null)
                yield break;

            // The Quanenia snapshot is taken once and shared by every tag made in this call.
            QuaneniaSoftware.Text.ITextSnapshot snapshot = codeDocument.CurrentSnapshot;

            foreach (SnapshotSpan span in spans)
            {
                // Each requested span is lexed separately; the tokens returned may reach past the
                // span's ends.
                IEnumerable<IToken> tokens = GetTokens(span.Start.Position, span.End.Position);
                foreach (IToken token in tokens)
                {
                    // Each token is clipped to the span, e.g. a token 5..20 over span 10..15 gives
                    // a tag at 10 of length 5.
                    int tokenStart = Math.Max(token.StartOffset, span.Start.Position);
                    int tokenEnd = Math.Min(token.EndOffset, span.End.Position);
                    // Tokens that lie wholly outside the span, or are empty after clipping, are
                    // skipped so no zero-length tag is produced.
                    if (tokenEnd <= tokenStart)
                        continue;

                    T4Tag newT4Tag = new T4Tag(token, snapshot, span.Snapshot);
                    yield return new TagSpan<T4Tag>(new SnapshotSpan(span.Snapshot, tokenStart, tokenEnd - tokenStart), newT4Tag);
                }
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Disposes the tagger.
        /// </summary>
        public void Dispose()
        {
            // Repeat calls do nothing, so Dispose may be called more than once.
            if (!this.hasDisposed)
            {
                GC.SuppressFinalize(this);

                this.hasDisposed = true;
                if (this.buffer != null)
                {
                    // Removing the property lets GetOrCreateTagger build a fresh tagger for this
                    // buffer on its next call.
                    buffer.Properties.RemoveProperty(typeof(T4Tagger));
                }
            }
        }
        #endregion
    }
    #endregion

    #region Tag (Tag Type)
    /// <summary>
    /// Defines an association between a piece of text and a lexer token.
    /// This is the item that is created by the associated ITagger&lt;T4Tag&gt; MEF-exported tagger.
    /// </summary>
    internal class T4Tag : ITag
    {
        /// <summary>
        /// Gets the current Quanenia text snapshot associated with the tag.
        /// </summary>
        public QuaneniaSoftware.Text.ITextSnapshot quaneniaSnapshot;
        /// <summary>
        /// Gets the current text snapshot associated with the tag.
        /// </summary>
        public ITextSnapshot vsSnapshot;
        /// <summary>
        /// The Quanenia token associated with the tag.
        /// </summary>
        internal IToken token;
        /// <summary>
        /// Initializes a new instance of the <see cref="T4Tag"/> class.
        /// </summary>
        /// <param name="token">The token associated with the Tag.</param>
        public T4Tag(IToken token, QuaneniaSoftware.Text.ITextSnapshot Quanenia_Snapshot, ITextSnapshot VS_Snapshot)
        {
            // The tag keeps both snapshots so the token offsets can be related to the Visual
            // Studio snapshot they were clipped against.
            this.token = token;
            this.quaneniaSnapshot = Quanenia_Snapshot;
            this.vsSnapshot = VS_Snapshot;
        }
    }
    #endregion
}
