/*
 * Supplies Visual Studio outlining regions for a T4 text buffer. Parse-data change events from the
 * code document push jobs onto a locked stack. A background thread takes the newest job and drops
 * the older ones, then turns the outliner's node actions into region tags mapped onto the job's
 * buffer snapshot and appends the T4 regions. It stores the resulting list and raises TagsChanged
 * for the whole snapshot once no newer job is waiting. GetTags returns the stored list, or builds
 * T4 regions on the spot when none exists yet, and it can start a pass that collapses
 * default-collapsed regions on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Outlining;
using Microsoft.VisualStudio.Text.Tagging;
using Microsoft.VisualStudio.TextManager.Interop;
using Microsoft.VisualStudio.Utilities;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;
using QuaneniaSoftware.Text.Parsing;
using System.Linq;
using Microsoft.VisualStudio.Shell;
using Controls;

namespace T4Editor
{

    /// <summary>
    /// Tags the regions for outlining for the host.
    /// </summary>
    internal sealed class OutliningTagger : ITagger<OutliningRegionTag>, IDisposable
    {
        private ITextBuffer textBuffer;
        private IOutliningManagerService outliningManagerService;
        private object syncObject = new object();
        private Thread parserThread;
        /// <summary>
        /// Pending jobs, each pairing parse data with the buffer snapshot it matched; it is read
        /// and changed under syncObject, and only the top (newest) entry is ever processed.
        /// </summary>
        private Stack<Tuple<DotNetParseData, ITextSnapshot>> parseJobQueue = new Stack<Tuple<DotNetParseData, ITextSnapshot>>();
        /// <summary>
        /// Last built region list; it is replaced as a whole, never edited in place, and GetTags
        /// hands it out directly.
        /// </summary>
        private List<ITagSpan<OutliningRegionTag>> currentTaggingSpans;
        /// <summary>
        /// Set when T4 regions were not ready at build time; GetTags uses it to start one collapse
        /// pass later.
        /// </summary>
        private bool vsProjectFileNotSynced;
        /// <summary>
        /// True when the last stored list was built with T4 regions available.
        /// </summary>
        private bool currentTaggingSpansContainT4Layout;
        private QuaneniaSoftware.Text.ICodeDocument codeDocument;
        private EventHandler<SnapshotSpanEventArgs> m_TagsChanged;
        private bool disposed;

        /// <summary>
        /// Lock-free add and remove: read the delegate, build the combined or reduced one, and swap
        /// it in only if no other thread changed the field meanwhile, otherwise retry.
        /// </summary>
        event EventHandler<SnapshotSpanEventArgs> ITagger<OutliningRegionTag>.TagsChanged
        {
            add
            {
                while (true)
                {
                    EventHandler<SnapshotSpanEventArgs> prev = m_TagsChanged;

                    EventHandler<SnapshotSpanEventArgs> next = (EventHandler<SnapshotSpanEventArgs>)Delegate.Combine(prev, value);
                    // CompareExchange returns the value it found; that equals prev only when the
                    // swap actually happened.
                    if (Interlocked.CompareExchange<EventHandler<SnapshotSpanEventArgs>>(ref m_TagsChanged, next, prev) == prev) return;
                }
            }
            remove
            {
                while (true)
                {
                    EventHandler<SnapshotSpanEventArgs> prev = m_TagsChanged;

                    EventHandler<SnapshotSpanEventArgs> next = (EventHandler<SnapshotSpanEventArgs>)Delegate.Remove(prev, value);
                    if (Interlocked.CompareExchange(ref m_TagsChanged, next, prev) == prev) return;
                }
            }
        }

        /// <summary>
        /// Creates a tagger.
        /// </summary>
        /// <param name="buffer">The buffer to tag.</param>
        /// <param name="outliningManagerService">The <see cref="IOutliningManagerService"/> instance.</param>
        internal OutliningTagger(ITextBuffer buffer, IOutliningManagerService outliningManagerService)
        {
            this.outliningManagerService = outliningManagerService;
            this.textBuffer = buffer;
            // The resolved code document is the source of parse results; its ParseDataChanged
            // event feeds the job stack.
            this.codeDocument     = DocumentUtilities.ResolveDocumentForSnapshot(textBuffer.CurrentSnapshot);
            codeDocument.ParseDataChanged += this.codeDocument_ParseDataChanged;

            // A background thread does not keep the process alive; it runs until Dispose clears
            // codeDocument.
            var parserThread = new Thread(parserThreadProc);
            parserThread.Name = "T4Editor OutliningTagger";
            parserThread.IsBackground = true;
            this.parserThread = parserThread;
            this.parserThread.Start();
        }

        private void parserThreadProc()
        {
            try
            {
                // The loop exits once Dispose sets codeDocument to null; while idle it polls every
                // 10 ms.
                while (codeDocument != null)
                {
                    Tuple<DotNetParseData, ITextSnapshot> job = null;
                    // Pops the newest job and discards the rest, so if jobs A, B and C arrive
                    // before a pass, only C is processed.
                    if (parseJobQueue.Count > 0)
                    {
                        lock (syncObject)
                        {
                            job = parseJobQueue.Pop();
                            parseJobQueue.Clear();
                        }
                        // Runs outside the lock so the event handler can keep pushing newer jobs
                        // during the build.
                        updateTagsFromOutliningSource(job);

                        bool parseJobQueueHasValues = false;
                        lock (syncObject)
                        {
                            parseJobQueueHasValues = parseJobQueue.Count > 0;
                        }

                        // A newer job arrived during the build, so the event is skipped and the
                        // newer job is built first; listeners hear only about the last job of a
                        // burst.
                        if (parseJobQueueHasValues) continue;
                        if (m_TagsChanged == null) continue;

                        // The change covers the whole snapshot of the job, since the entire list
                        // was rebuilt.
                        var ss = new SnapshotSpan(job.Item2, 0, job.Item2.Length);
                        m_TagsChanged(this, new SnapshotSpanEventArgs(ss));
                    }
                    else
                        Thread.Sleep(10);
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the background thread; only the message is logged.
                AppDataLocation.Log("Exception in T4Editor OutliningTagger.parserThreadProc:", new object[] { ex.Message });
            }
        }

        private void codeDocument_ParseDataChanged(object sender, QuaneniaSoftware.Text.ParseDataPropertyChangedEventArgs e)
        {
            try
            {
                // Jobs are only queued while someone listens for TagsChanged.
                if (m_TagsChanged != null)
                {
                    var parseData = e.NewValue as DotNetParseData;
                    var textSnapshot = parseData.Snapshot as QuaneniaSoftware.Text.Implementation.TextSnapshot;
                    var currentSnapshot = this.textBuffer.CurrentSnapshot;

                    // Parse data is queued only when it was produced for the buffer's current
                    // version, so results for already-edited text are dropped.
                    if (textSnapshot != null && textSnapshot.AccordingVSSnapShotVersion == currentSnapshot.Version.VersionNumber)
                    {
                        lock (syncObject)
                        {
                            parseJobQueue.Push(new Tuple<DotNetParseData, ITextSnapshot>(parseData, currentSnapshot));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppDataLocation.Log("Exception in T4Editor OutliningTagger.codeDocument_ParseDataChanged:", new object[] { ex.Message });
            }
        }

        /// <summary>
        /// Builds regions from the outliner by matching Start and End actions like brackets, then
        /// appends the T4 regions and publishes the list.
        /// </summary>
        private void updateTagsFromOutliningSource(Tuple<DotNetParseData, ITextSnapshot> job)
        {
            var textSnapshot = job.Item1.Snapshot as QuaneniaSoftware.Text.Implementation.TextSnapshot;
            var currentSnapshot = job.Item2;
            var currentTaggingSpans = new List<ITagSpan<OutliningRegionTag>>();

            var outliner = (textSnapshot.Document as QuaneniaSoftware.Text.ICodeDocument).GetServices<IOutliner>().FirstOrDefault();
            if (outliner != null)
            {
                var outliningSource = outliner.GetOutliningSource(textSnapshot);

                if (outliningSource != null)
                {
                    // Each entry holds a region's start offset and definition; nested regions pop
                    // in reverse order, pairing the innermost Start with the next End.
                    var outliningNodeDefinitionStack = new Stack<KeyValuePair<int, IOutliningNodeDefinition>>();
                    var lastOffset = 0;
                    var nodeOffset = 0;
                    IOutliningNodeDefinition nodeDefinition = null;

                    // GetNodeAction advances lastOffset and sets nodeDefinition; nodeOffset keeps
                    // the offset from before the call and is what gets recorded for Start and End.
                    while (lastOffset < textSnapshot.Length)
                    {
                        var action = outliningSource.GetNodeAction(ref lastOffset, ref nodeDefinition);

                        if (action == OutliningNodeAction.Start)
                        {
                            outliningNodeDefinitionStack.Push(new KeyValuePair<int, IOutliningNodeDefinition>(nodeOffset, nodeDefinition));
                        }
                        else if (action == OutliningNodeAction.End)
                        {
                            // An End with no open Start stops the walk and keeps the regions found
                            // so far.
                            if (outliningNodeDefinitionStack.Count == 0)
                                break;

                            var outliningNodeDefinitionKeyValuePair = outliningNodeDefinitionStack.Pop();
                            // Offsets belong to the parsed snapshot and are translated onto the VS
                            // snapshot stored with the job.
                            var start = PositionMapper.TranslateOffset(textSnapshot, outliningNodeDefinitionKeyValuePair.Key, currentSnapshot);
                            var end = PositionMapper.TranslateOffset(textSnapshot, nodeOffset, currentSnapshot);
                            string labelText = null;
                            // Template-language nodes get a label from their start line: text from
                            // 7 characters after where "<#@" begins, trimmed, with "?xml" shown as
                            // "xml".
                            if (nodeDefinition.Key == TemplateLanguage.Key)
                            {
                                var lineText = textSnapshot.Lines[textSnapshot.OffsetToPosition(outliningNodeDefinitionKeyValuePair.Key).Line].Text;
                                var startDirectiveName = lineText.Substring(lineText.IndexOf("<#@") + 7).Trim();
                                if (startDirectiveName == "?xml") startDirectiveName = "xml";
                                labelText = startDirectiveName;
                            }
                            
                            // Keeps only non-empty regions whose end lies inside the snapshot; the
                            // length includes the end character, so start 10 and end 20 give an
                            // 11-character span.
                            if (end > start && end < currentSnapshot.Length)
                            {
                                var snapSpan = new SnapshotSpan(currentSnapshot, start, end - start + 1);
                                // The region's own text becomes the collapsed hint.
                                var text = currentSnapshot.GetText(snapSpan);

                                currentTaggingSpans.Add(new TagSpan<OutliningRegionTag>(
                                    snapSpan,
                                    new OutliningRegionTag(
                                        outliningNodeDefinitionKeyValuePair.Value.IsDefaultCollapsed,
                                        outliningNodeDefinitionKeyValuePair.Value.IsImplementation,
                                        labelText,
                                        text)));
                            }
                        }
                        else
                        {
                            // Any other action that did not move the offset stops the walk, so it
                            // cannot spin forever at one position.
                            if (nodeOffset == lastOffset)
                                break;
                        }
                        nodeOffset = lastOffset;
                    }
                }
            }

            addT4OutliningTags(currentTaggingSpans);
            this.currentTaggingSpans = currentTaggingSpans;
        }

        /// <summary>
        /// Appends one region per T4 region of the document snapshot and stores the list along with
        /// whether T4 regions were present.
        /// </summary>
        private void addT4OutliningTags(List<ITagSpan<OutliningRegionTag>> currentTaggingSpans)
        {
            var dte = dorbevo.T4Editor.VSPackage.EditorPackage.Dte;

            // When the editor's BasicFileView ShowBraces option is true, nothing is added and the
            // stored list is left as it was.
            if ((bool)dte.get_Properties( "TextEditor", @"BasicFileView").Item("ShowBraces").Value) return;

            string filePath = null;
            ITextDocument textDocument;
            if (textBuffer.Properties.TryGetProperty(typeof(ITextDocument), out textDocument))
            {
                filePath = textDocument.FilePath;
            }

            List<int> knownPositions = null;
            if (!string.IsNullOrEmpty(filePath))
            {
                // Positions recorded for this file mark regions that start expanded instead of
                // collapsed.
                TextViewRegistry.BufferLineMap.TryGetValue(filePath, out knownPositions);
            }

            var ss = textBuffer.CurrentSnapshot;
            var t4Document = DocumentUtilities.FindDocumentForSnapshot(ss);
            if (t4Document != null)
            {
                var ssT4 = t4Document.CurrentSnapshot as QuaneniaSoftware.Text.Implementation.TextSnapshot;
                // The background thread waits as long as needed for T4 regions; any other caller,
                // such as GetTags, waits at most 20 × 10 ms = 200 ms.
                var remainingWaits = Thread.CurrentThread.Name == "T4Editor OutliningTagger" ? int.MaxValue : 20;
                while (ssT4.T4Regions == null && remainingWaits > 0)
                {
                    remainingWaits--;
                    Thread.Sleep(10);
                }
                if (ssT4.T4Regions != null)
                {
                    foreach (var t4Region in ssT4.T4Regions)
                    {
                        bool isDefaultCollapsed = true;
                        var span = new SnapshotSpan(
                            new SnapshotPoint(ss, PositionMapper.TranslateOffset(ssT4, t4Region.Item3, ss)),
                            new SnapshotPoint(ss, PositionMapper.TranslateOffset(ssT4, t4Region.Item3 + t4Region.Item4, ss)));

                        // A region whose start is one of the recorded positions opens expanded.
                        if (knownPositions != null && knownPositions.Contains(span.Start.Position)) isDefaultCollapsed = false;

                        // Item3 and Item4 give the region's offset and length, translated onto the
                        // buffer snapshot; Item1 becomes the label and Item2 the hint.
                        currentTaggingSpans.Add(new TagSpan<OutliningRegionTag>(
                                span,
                                new OutliningRegionTag(
                                    isDefaultCollapsed,
                                    false,
                                    t4Region.Item1,
                                    t4Region.Item2)));
                    }
                }
                else
                {
                    // Regions were not ready; GetTags starts a collapse pass later so
                    // default-collapsed regions still close.
                    this.vsProjectFileNotSynced = true;
                }

                var versionNumber = ss.Version.VersionNumber;
                // Once the buffer has been edited past version 1, the recorded positions are
                // discarded and later builds use default collapsing.
                if (versionNumber > 1)
                {
                    if (!string.IsNullOrEmpty(filePath))
                    {
                        TextViewRegistry.BufferLineMap.Remove(filePath);
                    }
                }

                this.currentTaggingSpans = currentTaggingSpans;
                this.currentTaggingSpansContainT4Layout = ssT4.T4Regions != null;
            }
        }

        /// <summary>
        /// Clears the flag before starting, so each missing-regions event triggers one collapse
        /// pass.
        /// </summary>
        private void syncVSProjectFile()
        {
            this.vsProjectFileNotSynced = false;

            var thread = new Thread(syncSyncVSProjectFile);

            thread.IsBackground = true;
            thread.Name = "T4Editor VS Proj File Sync";
            thread.Start();
        }

        #region ITagger<OutliningRegionTag> Members

        /// <summary>
        /// Ignores the requested spans and returns the whole stored list; on an exception it logs
        /// and returns null.
        /// </summary>
        public IEnumerable<ITagSpan<OutliningRegionTag>> GetTags(NormalizedSnapshotSpanCollection spans)
        {
            try
            {
                // No list has been stored yet; the T4 regions are built synchronously, with a wait
                // of up to 200 ms.
                if (currentTaggingSpans == null)
                {
                    var newTaggingSpans = new List<ITagSpan<OutliningRegionTag>>();
                    addT4OutliningTags(newTaggingSpans);
                    return newTaggingSpans;
                }
                
                if (this.currentTaggingSpansContainT4Layout && vsProjectFileNotSynced) this.syncVSProjectFile();

                return currentTaggingSpans;
            }
            catch (Exception ex)
            {
                AppDataLocation.Log("Exception in T4Editor OutliningTagger.GetTags:", new object[] { ex.Message });
                return null;
            }
        }

        /// <summary>
        /// Disposes an instance of <see cref="OutliningTagger"/> class.
        /// </summary>
        public void Dispose()
        {
            // These early returns leave the instance undisposed and still subscribed to the code
            // document.
            if (disposed) return;
            if (this.textBuffer == null) return;
            if (!textBuffer.Properties.ContainsProperty(typeof(ITextDocument))) return;

            GC.SuppressFinalize(this);

            disposed = true;

            // Unsubscribe from parse data change event
            if (this.codeDocument != null)
            {
                this.codeDocument.ParseDataChanged -= this.codeDocument_ParseDataChanged;
            } //if
            // Clearing the document also makes the background loop exit at its next check.
            this.codeDocument = null;

            // Remove associated property
            textBuffer.Properties.RemoveProperty(typeof(OutliningTagger));

            textBuffer = null;
        } //Dispose

        private void syncSyncVSProjectFile()
        {
            // Outlining-manager calls run on the UI thread, so this background thread only
            // marshals the work there.
            ThreadHelper.Generic.Invoke(() => sync_SyncVSProjectFile());
        }

        /// <summary>
        /// Finds the open view on this buffer and collapses every collapsible region that is
        /// expanded though its tag asks to be collapsed by default.
        /// </summary>
        private void sync_SyncVSProjectFile()
        {
            var textViews = TextViewRegistry.OpenTextViews;

            var textView = textViews.FirstOrDefault(tv => tv.TextBuffer == textBuffer);
            if (textView != null)
            {
                var outliningManager = outliningManagerService.GetOutliningManager(textView);
                if (outliningManager != null)
                {
                    var span = new SnapshotSpan(textBuffer.CurrentSnapshot, 0, textBuffer.CurrentSnapshot.Length);
                    foreach (var region in outliningManager.GetAllRegions(span))
                    {
                        if (region.IsCollapsible)
                        {
                            if (!region.IsCollapsed)
                                if (region.Tag.IsDefaultCollapsed)
                                    outliningManager.TryCollapse(region);
                        }
                    }
                }
            }
        } //sync_SyncVSProjectFile
        #endregion //ITagger<OutliningRegionTag> Members

    } //class OutliningTagger

} //namespace T4Editor
