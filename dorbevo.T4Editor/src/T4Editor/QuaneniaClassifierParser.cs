/*
 * Keeps a linked code document in step with a template snapshot. Parse hands the request's
 * snapshot to ParseSnapshot. ParseSnapshot uses the second '|' field of the lexer key to choose
 * the secondary or primary language, builds header text through TemplateHeaderBuilder, refreshes
 * reference errors through ProjectReferenceUpdater, and replaces the linked text. ApplyTextChange
 * takes a different route and copies one incremental edit across, shifted past the header.
 * ParserEnvironment owns the process-wide parse dispatcher and assembly repository, and
 * SourceSegment holds a piece of code with its offset and file.
 */
using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;
using Support;
using Controls;

namespace T4Editor
{
    internal class SnapshotParser : IParser, IKeyedObject
    {
        /// <summary>
        /// The parse result is whatever ParseSnapshot returns, and that is null on every path; the
        /// real effect is the update of the linked document.
        /// </summary>
        public IParseData Parse(IParseRequest e)
        {
            var snapshot = e.Snapshot;

            return ParseSnapshot(snapshot);
        }

        /// <summary>
        /// The key is resolved from the string table on every read and is not stored.
        /// </summary>
        string IKeyedObject.Key
        {
            get { return StringResolver.ResolveString(3606); }
        }

        /// <summary>
        /// Only the first operation of the change is copied across, and the method returns null on
        /// every path.
        /// </summary>
        internal static IParseData ApplyTextChange(ITextSnapshot snapshot, ITextChange change)
        {
            ICodeDocument cDoc = DocumentUtilities.FindLinkedDocument(snapshot.Document as ICodeDocument);

            // The new change keeps the type of the incoming change, so the linked document's
            // history sees the same kind of edit.
            var textChange = cDoc.CreateTextChange(change.Type);
            var operation = (ITextChangeOperation)change.Operations[0];
            var start = change.Snapshot.OffsetToPosition(operation.StartOffset);
            // The generated document starts with a header, so the template position is shifted by
            // the header's line count, and on the first line also by its column count. For example, line 2 column 4 with a 10-line,
            // 0-column header maps to line 12 column 4.
            var position = new TextPosition(start.Line + cDoc.HeaderTextLines, start.Character + (start.Line == 0 ? cDoc.HeaderTextColumns : 0));

            // The deletion length and inserted text pass through unchanged; only the start offset
            // is moved into linked-document coordinates.
            textChange.ReplaceText(cDoc.CurrentSnapshot.PositionToOffset(position), operation.DeletionLength, change.Operations[0].InsertedText);
            // The version stamp is copied after Apply so that it lands on the snapshot this edit
            // produced.
            textChange.Apply();

            (cDoc.CurrentSnapshot as TextSnapshot).AccordingVSSnapShotVersion = (snapshot as TextSnapshot).AccordingVSSnapShotVersion;

            return null;
        }

        /// <summary>
        /// Every failure inside the try is logged and swallowed, so callers never see an exception;
        /// the finally block still runs.
        /// </summary>
        internal static IParseData ParseSnapshot(ITextSnapshot snapshot)
        {
            try
            {
                ICodeDocument cDoc = DocumentUtilities.FindLinkedDocument(snapshot.Document as ICodeDocument);

                // The lexer key must contain a '|'; without one, the [1] index throws and the
                // failure goes to the log below.
                var lexerKey = (snapshot.Document as ICodeDocument).Language.GetLexer().Key;

                var headerTextLanguage = lexerKey.Split(new char[] { '|' })[1];
                if (headerTextLanguage == StringResolver.ResolveString(983))
                {
                    var nl = SyntaxLanguages.GetSecondaryLanguage(cDoc, false);
                    // The language is only reassigned when it differs, and the CacheEntry and a
                    // second property are removed first. The next UpdateReferenceTags call then
                    // starts a fresh cache instead of reusing one built for the other language.
                    if (cDoc.Language != nl)
                    {
                        cDoc.Properties.Remove(typeof(CacheEntry));
                        cDoc.Properties.Remove(StringResolver.ResolveString(1000));
                        cDoc.Language = nl;
                    }

                    List<string> errors = null;
                    Dictionary<string, List<LabelList>> hostContexts = null;

                    // BuildHeaderText fills errors and hostContexts as out values, and the next
                    // call uses them as its assembly names and directive contexts.
                    var processedTxt = TemplateHeaderBuilder.BuildHeaderText(cDoc, snapshot, out hostContexts, out errors);

                    ProjectReferenceUpdater.UpdateReferenceTags(snapshot, cDoc, hostContexts, errors);

                    // SetText replaces the whole linked text. Copying the version stamp afterwards
                    // tags the new linked snapshot with the template version it came from.
                    cDoc.SetText(processedTxt);
                    (cDoc.CurrentSnapshot as TextSnapshot).AccordingVSSnapShotVersion = (snapshot as TextSnapshot).AccordingVSSnapShotVersion;
                }
                else
                {
                    // This branch takes the same steps with the primary language, but a different
                    // property key is cleared.
                    var nl = SyntaxLanguages.GetPrimaryLanguage(cDoc, false);

                    if (cDoc.Language != nl)
                    {
                        cDoc.Properties.Remove(typeof(CacheEntry));
                        cDoc.Properties.Remove(StringResolver.ResolveString(1033));
                        cDoc.Language = nl;
                    }

                    List<string> errors = null;
                    Dictionary<string, List<LabelList>> hostContexts = null;

                    var processedTxt = TemplateHeaderBuilder.BuildHeaderText(cDoc, snapshot, out hostContexts, out errors);

                    ProjectReferenceUpdater.UpdateReferenceTags(snapshot, cDoc, hostContexts, errors);

                    cDoc.SetText(processedTxt);
                    (cDoc.CurrentSnapshot as TextSnapshot).AccordingVSSnapShotVersion = (snapshot as TextSnapshot).AccordingVSSnapShotVersion;
                }
            }
            catch (Exception ex)
            {
                // The exception message is the only detail passed to the log.
                AppDataLocation.Log(StringResolver.ResolveString(3631), new object[] { ex.Message });
            }
            finally
            {
                // This runs after both success and failure, so T4Regions is never left null. It
                // relies on the snapshot being a TextSnapshot.
                if ((snapshot as TextSnapshot).T4Regions == null)
                    (snapshot as TextSnapshot).T4Regions = new List<Tuple<string, string, int, int>>();
            }

            return null;
        }
    }

    /// <summary>
    /// A plain holder: the constructor stores its three arguments as they are.
    /// </summary>
    internal class SourceSegment
    {
        internal string Code;
        internal int Offset;
        internal string FilePath;

        internal SourceSegment(string cSharpcode, int offset, string file)
        {
            Code = cSharpcode;
            Offset = offset;
            FilePath = file;
        }
    }

    internal static class ParserEnvironment
    {
        /// <summary>
        /// The static constructor sets this once, to the local application data folder followed by
        /// a resolved suffix.
        /// </summary>
        internal static string AssemblyCacheFolder;

        static ParserEnvironment()
        {
            AssemblyCacheFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + StringResolver.ResolveString(3672);
        }

        /// <summary>
        /// Calling this again does nothing while a dispatcher exists, so the repository is only
        /// created together with a new dispatcher.
        /// </summary>
        internal static void InitializeParsing()
        {
            if (AmbientParseRequestDispatcherProvider.Dispatcher != null)
                return;

            // The thread count is the processor count minus one, but never below two: 8 processors
            // give 7 threads, and 2 processors give 2.
            AmbientParseRequestDispatcherProvider.Dispatcher = new ThreadedParseRequestDispatcher(Math.Max(2, Environment.ProcessorCount - 1));
            AmbientAssemblyRepositoryProvider.Repository = new FileBasedAssemblyRepository(AssemblyCacheFolder);
        }

        /// <summary>
        /// The call locks on the dispatcher, disposes it and clears both ambient providers, so a
        /// later InitializeParsing builds new ones. It returns at once when no dispatcher exists.
        /// </summary>
        internal static void ReleaseDispatcher()
        {
            if (AmbientParseRequestDispatcherProvider.Dispatcher == null)
                return;

            lock (AmbientParseRequestDispatcherProvider.Dispatcher)
            {
                ((IDisposable)AmbientParseRequestDispatcherProvider.Dispatcher).Dispose();
                AmbientParseRequestDispatcherProvider.Dispatcher = null;

                if (AmbientAssemblyRepositoryProvider.Repository != null)
                    AmbientAssemblyRepositoryProvider.Repository = null;
            }
        }

        /// <summary>
        /// This only acts when the ambient dispatcher is a ThreadedParseRequestDispatcher. It works
        /// on an array of pending requests taken up front.
        /// </summary>
        internal static void RemovePendingRequestsFor(ICodeDocument document, ICodeDocument linkedDocument)
        {
            var dispatcher = AmbientParseRequestDispatcherProvider.Dispatcher as ThreadedParseRequestDispatcher;
            if (dispatcher == null)
                return;

            IParseRequest[] pendingRequests = dispatcher.GetPendingRequests();
            foreach (var request in pendingRequests)
            {
                // Requests without a snapshot or document are skipped, not matched.
                if (request.Snapshot != null && request.Snapshot.Document != null)
                {
                    // Removal goes by SourceKey, so every pending request with that key is
                    // dropped, not just the one matched here.
                    if (request.Snapshot.Document == document || request.Snapshot.Document == linkedDocument)
                        dispatcher.RemovePendingRequests(request.SourceKey);
                }
            }
        }
    }
}
