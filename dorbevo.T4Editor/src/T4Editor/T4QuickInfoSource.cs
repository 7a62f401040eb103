using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using Microsoft.VisualStudio.Language.Intellisense;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Tagging;
using Microsoft.VisualStudio.Utilities;
using QuaneniaSoftware.Text.Lexing.Implementation;
using QuaneniaSoftware.Text.Languages.CSharp.Implementation;
using QuaneniaSoftware.Text.Languages.VB.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using EnvDTE;
using dorbevo.T4Editor.VSPackage;
using Support;
using Controls;

namespace T4Editor
{
    class AutoSelectCompletionSet : Microsoft.VisualStudio.Language.Intellisense.CompletionSet
    {

        public AutoSelectCompletionSet(string moniker, string displayName, Microsoft.VisualStudio.Text.ITrackingSpan applicableTo, IEnumerable<Microsoft.VisualStudio.Language.Intellisense.Completion> completions, IEnumerable<Microsoft.VisualStudio.Language.Intellisense.Completion> completionBuilders)
            : base(moniker, displayName, applicableTo, completions, completionBuilders)
        {
        }
        /// <summary>
        /// Exposes the base class's protected writable list so outside code can change the items of
        /// an existing set directly.
        /// </summary>
        public Microsoft.VisualStudio.Language.Intellisense.BulkObservableCollection<Microsoft.VisualStudio.Language.Intellisense.Completion> InnerCompletionsList
        {
            get
            {
                return this.WritableCompletions;
            }
        }

        private bool _PreventAutoSelect = false;
        public bool PreventAutoSelect { get { return _PreventAutoSelect; } set { _PreventAutoSelect = value; } }
        /// <summary>
        /// Lets a caller keep the user's current selection by setting PreventAutoSelect before
        /// asking for a best match.
        /// </summary>
        public void SelectBestMatchIfAllowed()
        {
            if (PreventAutoSelect)
            {
                return;
            }
            this.SelectBestMatch();
        }

    }

    [Export(typeof(IQuickInfoSourceProvider))]
    [ContentType("dorbevoT4")]
    [Name("dorbevoT4QuickInfo")]
    internal class T4QuickInfoSourceProvider : IQuickInfoSourceProvider
    {

        [Import]
        internal ITextBufferFactoryService TextBufferFactoryService { get; set; }

        /// <summary>
        /// Returns null when the resolved option is true, which disables Quick Info. Otherwise the
        /// source is stored under its type in the buffer properties, so every call for the same
        /// buffer gets the same instance until Dispose removes it.
        /// </summary>
        public IQuickInfoSource TryCreateQuickInfoSource(ITextBuffer buffer)
        {
            EnvDTE.Properties properties = EditorPackage.Dte.get_Properties(StringResolver.ResolveString(501), StringResolver.ResolveString(526));
            if ((bool)properties.Item(StringResolver.ResolveString(15612)).Value)
            {
                return null;
            }
            return buffer.Properties.GetOrCreateSingletonProperty(() => new T4QuickInfoSource(this, buffer));
        }
    }

    class T4QuickInfoSource : IDisposable, IQuickInfoSource
    {
        private T4QuickInfoSourceProvider m_provider;
        private ITextBuffer m_subjectBuffer;
        /// <summary>
        /// Guards Dispose so the buffer property is removed only once.
        /// </summary>
        private bool m_isDisposed;

        public T4QuickInfoSource(T4QuickInfoSourceProvider provider, ITextBuffer buffer)
        {
            m_provider = provider;
            m_subjectBuffer = buffer;
        }

        /// <summary>
        /// Acts only when the buffer's content type name equals the resolved string. Any exception
        /// is logged with its message and not rethrown, so the session simply shows nothing extra.
        /// </summary>
        public void AugmentQuickInfoSession(Microsoft.VisualStudio.Language.Intellisense.IQuickInfoSession session, IList<object> quickInfoContent, out ITrackingSpan applicableToSpan)
        {
            applicableToSpan = null;
            try
            {
                if (m_subjectBuffer != null)
                {
                    if (m_subjectBuffer.ContentType != null && m_subjectBuffer.ContentType.TypeName == StringResolver.ResolveString(1596))
                    {
                        ReadOnlyCollection<object> quickInfo = GetQuickInfoObjects(session, out applicableToSpan);

                        if (quickInfo != null)
                        {
                            foreach (object o in quickInfo)
                            {
                                quickInfoContent.Add(o);
                            }
                        }
                        else
                        {
                            // A null result only happens when no word span was found, so the
                            // session is left with no span and nothing to show.
                            applicableToSpan = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                AppDataLocation.Log(StringResolver.ResolveString(15637), new object[] { e.Message });
            }
        }

        private ReadOnlyCollection<object> GetQuickInfoObjects(IQuickInfoSession session, out ITrackingSpan applicableToSpan)
        {
            List<object> quickInfo = new List<object>();
            applicableToSpan = null;
            // Value throws if the trigger point cannot be mapped to this buffer's snapshot, and
            // the catch in AugmentQuickInfoSession absorbs that.
            SnapshotPoint triggerPoint = session.GetTriggerPoint(m_subjectBuffer.CurrentSnapshot).Value;

            applicableToSpan = SignatureHelpUtilities.GetWordSpan(session.GetTriggerPoint(m_subjectBuffer), false);
            if (applicableToSpan == null)
            {
                return null;
            }

            T4Tagger tagger = T4TaggerProvider.GetOrCreateTagger(triggerPoint.Snapshot.TextBuffer);
            IEnumerable<ITagSpan<T4Tag>> tags = tagger.GetTags(new NormalizedSnapshotSpanCollection(applicableToSpan.GetSpan(m_subjectBuffer.CurrentSnapshot)));
            ITagSpan<T4Tag> tagSpan = tags.LastOrDefault();
            // Falls back to the two characters just before the trigger point when the word span
            // has no tag. For example, position 10 checks span 8 to 10. Positions below 2 are
            // skipped so the span cannot start before the snapshot.
            if (tagSpan == null && triggerPoint.Position >= 2)
            {
                tagSpan = tagger.GetTags(new NormalizedSnapshotSpanCollection(new SnapshotSpan(triggerPoint.Snapshot, triggerPoint.Position - 2, 2))).LastOrDefault();
            }

            if (tagSpan != null)
            {
                MergableToken token = (MergableToken)(object)tagSpan.Tag.token;
                if (token.Lexer is CSharpLexer || token.Lexer is VBLexer)
                {
                    // Expression values are only requested outside design mode, that is, while a
                    // debugging session exists. Evaluation failures are swallowed so the language
                    // Quick Info below is still added.
                    if (EditorPackage.Dte.Debugger.CurrentMode != dbgDebugMode.dbgDesignMode)
                    {
                        try
                        {
                            Expression expression = EditorPackage.Dte.Debugger.GetExpression(tagSpan.Span.GetText(), false, -1);
                            if (expression != null)
                            {
                                quickInfo.Add(expression.Value);
                            }
                        }
                        catch
                        {
                        }
                    }

                    QuaneniaSoftware.Text.ICodeDocument document = DocumentUtilities.ResolveDocumentForSnapshot(triggerPoint.Snapshot);
                    QuaneniaSoftware.Text.TextSnapshotOffset? offset = DocumentUtilities.ToSnapshotOffset(triggerPoint);
                    if (offset.HasValue)
                    {
                        DotNetContentProviderBase contentProvider = null;
                        string languageKey = document.Language.Key;
                        if (languageKey != null)
                        {
                            // Only the two resolved language keys pick a provider, VB or C#. Any
                            // other key leaves contentProvider null, so no HTML is added.
                            if (languageKey == StringResolver.ResolveString(983))
                            {
                                contentProvider = document.Language.GetService<VBQuickInfoProvider>().RequestSessionResults(offset.Value);
                            }
                            else if (languageKey == StringResolver.ResolveString(820))
                            {
                                contentProvider = document.Language.GetService<CSharpQuickInfoProvider>().RequestSessionResults(offset.Value);
                            }
                        }

                        if (contentProvider != null)
                        {
                            string html = contentProvider.GetHtmlSnippet();
                            if (!string.IsNullOrEmpty(html))
                            {
                                // The HTML snippet is passed through CleanText before it becomes
                                // tooltip content.
                                quickInfo.Add(SignatureHelpUtilities.CleanText(html));
                            }
                        }
                    }
                }
                else if (token.Lexer is QuaneniaSoftware.Text.Languages.T4Pragma.T4PragmaLexer && tagSpan.Tag.token.Id == QuaneniaSoftware.Text.Languages.T4Pragma.T4PragmaTokenId.NativeType)
                {
                    // The token text is lowercased before the lookup, so the case written in the
                    // template does not affect the match.
                    string keyword = tagSpan.Span.GetText().ToLower();
                    T4CompletionEntry entry = null;
                    if (T4CompletionEntry.Entries.TryGetValue(keyword, out entry))
                    {
                        quickInfo.Add(entry.Description);
                    }
                }
            }

            // Returns an empty, non-null collection when nothing matched, so the caller keeps the
            // word span but adds no content.
            return quickInfo.AsReadOnly();
        }

        /// <summary>
        /// Removing the cached property makes the provider build a fresh source for this buffer on
        /// its next call.
        /// </summary>
        public void Dispose()
        {
            if (!m_isDisposed)
            {
                GC.SuppressFinalize(this);
                m_isDisposed = true;
                this.m_subjectBuffer.Properties.RemoveProperty(typeof(T4QuickInfoSource));
            }
        }
    }

}
