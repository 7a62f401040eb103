/*
 * Keeps a code document paired with each Visual Studio text buffer and with a linked mirror
 * document. The code document is stored in the buffer's property bag, and the mirror and the
 * buffer are stored in the code document's properties. AttachDocument creates or reuses these
 * links, assigns project hierarchy and build macro data, then copies the buffer text in. Every
 * later buffer change repeats that copy through OnTextBufferChanged. The lookup helpers follow the
 * chain from buffer to document to mirror, and DetachDocument removes it in reverse.
 */
using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using EnvDTE;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.TextTemplating.VSHost;
using Support;
using dorbevo.T4Editor.VSPackage;
using ITextDocument = Microsoft.VisualStudio.Text.ITextDocument;
using ITextSnapshot = Microsoft.VisualStudio.Text.ITextSnapshot;

namespace T4Editor
{
    internal static partial class DocumentUtilities
    {
        #region SetCodeDocumentAndAddDServiceAndLanguagesToPropertyForTextBuffer
        internal static void AttachDocument(ITextBuffer textBuffer)
        {
            // Removing the handler before adding it leaves a single subscription when the same
            // buffer is attached again, because delegates over the same static method compare
            // equal.
            textBuffer.Changed -= new EventHandler<TextContentChangedEventArgs>(OnTextBufferChanged);
            textBuffer.Changed += new EventHandler<TextContentChangedEventArgs>(OnTextBufferChanged);

            // A buffer that already has a document keeps it, and its existing mirror is kept
            // as well.
            ICodeDocument codeDocument = textBuffer.Properties.GetOrCreateSingletonProperty<ICodeDocument>(StringResolver.ResolveString(35), () => new CodeDocument());

            // FileName must be set before StoreBuildMacroInfo and AssignHierarchy, since both look
            // up the project item by this file name; GetProperty throws if the buffer carries no
            // ITextDocument.
            codeDocument.FileName = textBuffer.Properties.GetProperty<ITextDocument>(typeof(ITextDocument)).FilePath;
            StoreBuildMacroInfo(codeDocument);

            // An existing mirror is reused, so repeated attaches keep one mirror; the keys written
            // here are the ones FindLinkedDocument and GetTextBuffer read back.
            ICodeDocument documentMirror = FindLinkedDocument(codeDocument) ?? new CodeDocument();
            codeDocument.Properties[StringResolver.ResolveString(56)] = documentMirror;
            codeDocument.Properties[StringResolver.ResolveString(77)] = textBuffer;

            // Runs after the mirror is stored so that both documents receive the same hierarchy
            // value.
            AssignHierarchy(codeDocument, documentMirror);

            ParserEnvironment.InitializeParsing();

            // Initial copy of the buffer text, so the document matches the buffer before any
            // Changed event fires.
            SynchronizeDocument(textBuffer);
        }

        /// <summary>
        /// Looks up the project item for the document's file through DTE and asks IVsSolution for
        /// that project's hierarchy; for a file outside any project, both documents end up holding
        /// null.
        /// </summary>
        private static void AssignHierarchy(ICodeDocument codeDocument, ICodeDocument mirrorCodeDocument)
        {
            IVsHierarchy projectHierarchy = null;
            IVsSolution solution = Package.GetGlobalService(typeof(IVsSolution)) as IVsSolution;
            DTE dte = EditorPackage.Dte;
            Solution loadedSolution = dte.Solution;
            ProjectItem projItem = loadedSolution.FindProjectItem(codeDocument.FileName);
            if (projItem != null)
            {
                solution.GetProjectOfUniqueName(projItem.ContainingProject.UniqueName, out projectHierarchy);
            }
            else
            {
                codeDocument.Properties[typeof(IVsHierarchy)] = null;
                mirrorCodeDocument.Properties[typeof(IVsHierarchy)] = null;
            }

            codeDocument.Properties[typeof(IVsHierarchy)] = projectHierarchy;
            mirrorCodeDocument.Properties[typeof(IVsHierarchy)] = projectHierarchy;
        }
        #endregion
        
        #region DServiceAndMirrordocumentsAnd...
        /// <summary>
        /// Returns the package-wide components object after pointing its Hierarchy at this
        /// document's hierarchy. Any exception thrown along the way is ignored and the object is
        /// still returned, which may be null.
        /// </summary>
        internal static ITextTemplatingComponents GetTemplatingComponents(ICodeDocument codeDocument)
        {
            ITextTemplatingComponents r = EditorPackage.TextTemplatingComponents;
            try
            {
                ITextTemplatingComponents textTemplatingService = r;

                if (textTemplatingService != null)
                {
                    object hierarchy = codeDocument.Properties[typeof(IVsHierarchy)];
                    if (hierarchy != textTemplatingService.Hierarchy)
                        textTemplatingService.Hierarchy = hierarchy;
                }  
            }
            catch (Exception) { }

            return r;
        }

        internal static ITextBuffer GetTextBuffer(ICodeDocument codeDocument)
        {
	        // The loop body returns on its first pass, so the loop only acts as a null check; a
	        // missing key also yields null.
	        while (codeDocument != null)
	        {
		        const int i = 77;
		        ITextBuffer result;
		        return codeDocument.Properties.TryGetValue<ITextBuffer>(StringResolver.ResolveString(i), out result) ? result : null;
	        }

	        return null;
        }

        /// <summary>
        /// GetOrCreateTagger is called before the lookup, then the tagger is read from the buffer
        /// properties keyed by typeof(TTagger); when absent, the result is default, which is null
        /// for this class constraint.
        /// </summary>
        internal static TTagger GetTagger<TTagger>(ITextBuffer textBuffer) where TTagger : class
        {
	        while (textBuffer != null)
	        {
	        	TTagger result = default(TTagger);
	        	T4TaggerProvider.GetOrCreateTagger(textBuffer);
	        	if (textBuffer.Properties.TryGetProperty<TTagger>(typeof (TTagger), out result))
	        		return result;
		        return default(TTagger);
	        }
	        return default(TTagger);
        }

        /// <summary>
        /// Reads the mirror stored by AttachDocument; null input or a missing entry gives null.
        /// </summary>
        internal static ICodeDocument FindLinkedDocument(ICodeDocument codeDocument)
        {
	        while (codeDocument != null)
	        {
		        const int i = 56;
		        ICodeDocument result;
		        return codeDocument.Properties.TryGetValue<ICodeDocument>(StringResolver.ResolveString(i), out result) ? result : null;
	        }

	        return null;
        }

        /// <summary>
        /// Uses the same resolved key that AttachDocument creates the document under and
        /// DetachDocument removes.
        /// </summary>
        internal static ICodeDocument FindDocumentForBuffer(ITextBuffer textBuffer)
        {
            while (textBuffer != null)
	        {
		        ICodeDocument result;
		        return textBuffer.Properties.TryGetProperty<ICodeDocument>((object) StringResolver.ResolveString(35), out result) ? result : null;
	        }
	        return null;
        }

        internal static ICodeDocument FindDocumentForSnapshot(ITextSnapshot snapshot)
        {
            while (snapshot != null)
	        {
		        return DocumentUtilities.FindDocumentForBuffer(snapshot.TextBuffer);
	        }

	        return null;
        }

	    /// <summary>
	    /// Returns the mirror rather than the primary document; FindLinkedDocument tolerates a null
	    /// result from the buffer lookup.
	    /// </summary>
	    internal static ICodeDocument ResolveDocumentForBuffer(ITextBuffer textBuffer)
	    {
	        T4TaggerProvider.GetOrCreateTagger(textBuffer);
	        return FindLinkedDocument(FindDocumentForBuffer(textBuffer));
	    }

        /// <summary>
        /// Requires a non-null snapshot, since TextBuffer is read without a guard.
        /// </summary>
        internal static ICodeDocument ResolveDocumentForSnapshot(ITextSnapshot snapshot)
        {
	        return ResolveDocumentForBuffer(snapshot.TextBuffer);
        }

        /// <summary>
        /// Converts a <see cref="SnapshotPoint"/> to a <see cref="TextSnapshotOffset"/>.
        /// </summary>
        /// <param name="location">The <see cref="SnapshotPoint"/>.</param>
        /// <returns>The converted <see cref="TextSnapshotOffset"/>.</returns>
        internal static TextSnapshotOffset? ToSnapshotOffset(SnapshotPoint location)
        {
            try
            {
                int lineNumber = location.GetContainingLine().LineNumber;
                int columnNumber = location.Position - location.GetContainingLine().Start;

                ICodeDocument codeDocument = ResolveDocumentForSnapshot(location.Snapshot);
                QuaneniaSoftware.Text.ITextSnapshot textSnapShot = codeDocument.CurrentSnapshot;

                // Editor lines are shifted down by HeaderTextLines; a result past the document's
                // line count yields null.
                if (lineNumber + codeDocument.HeaderTextLines > textSnapShot.Lines.Count)
                {
                    return null;
                }
                var currentOffset = textSnapShot.PositionToOffset(new TextPosition(lineNumber + codeDocument.HeaderTextLines, columnNumber + (lineNumber == 0 ? codeDocument.HeaderTextColumns : 0)));
                return new TextSnapshotOffset(textSnapShot, currentOffset);
            }
            catch
            {
                // Any failure, including a buffer with no resolvable document, gives null instead
                // of an exception.
                return null;
            }
        }
        #endregion

        internal static void DetachDocument(ITextBuffer textBuffer)
        {
            // Unsubscribing first stops change events from synchronizing a document that is being
            // taken apart.
            textBuffer.Changed -= new EventHandler<TextContentChangedEventArgs>(OnTextBufferChanged);

            ICodeDocument codeDocument = DocumentUtilities.FindDocumentForBuffer(textBuffer);

            if (codeDocument != null)
            {
                // The mirror must be looked up here, before its link is removed below.
                ParserEnvironment.RemovePendingRequestsFor(codeDocument, DocumentUtilities.FindLinkedDocument(codeDocument));
                if (DocumentUtilities.FindLinkedDocument(codeDocument) != null)
                {
                    DocumentUtilities.FindLinkedDocument(codeDocument).Properties.Remove(typeof(IVsHierarchy));
                }
                bool mirrorRemoved = codeDocument.Properties.Remove(StringResolver.ResolveString(56));
                codeDocument.Properties.Remove(StringResolver.ResolveString(77));
                codeDocument.Properties.Remove(typeof(IVsHierarchy));
            }
            // Removing the buffer entry means a later AttachDocument creates a fresh CodeDocument
            // instead of reusing this one.
            textBuffer.Properties.RemoveProperty(StringResolver.ResolveString(35));
        }

        private static void OnTextBufferChanged(object sender, TextContentChangedEventArgs e)
        {
            // The buffer is taken from the event's AfterVersion, so the untyped sender is not
            // needed.
            ITextBuffer textBuffer = e.AfterVersion.TextBuffer;
            SynchronizeDocument(textBuffer);
        }

        private static void SynchronizeDocument(ITextBuffer textBuffer)
        {
            // Requires an attached document and mirror, since neither lookup result is
            // null-checked below.
            var codeDocument = FindDocumentForBuffer(textBuffer);

            #region refreshing mirror's text

            string text;
            ITextSnapshot currentSnapshot = textBuffer.CurrentSnapshot;
            text = currentSnapshot.GetText();

            codeDocument.FileName = textBuffer.Properties.GetProperty<ITextDocument>(typeof(ITextDocument)).FilePath;
            StoreBuildMacros( codeDocument );

            // The mirror's name is always the primary name plus a resolved suffix, refreshed on
            // every change.
            DocumentUtilities.FindLinkedDocument(codeDocument).FileName = codeDocument.FileName + StringResolver.ResolveString(94);

            // The language is assigned from the new text before that text is placed into the
            // document.
            SyntaxLanguages.AssignLanguage(codeDocument, text, true, false);

            codeDocument.SetText(text);

            (codeDocument.CurrentSnapshot as TextSnapshot).AccordingVSSnapShotVersion = currentSnapshot.Version.VersionNumber;

            #endregion
        }

        /// <summary>
        /// Stores the project hierarchy as IVsBuildMacroInfo, or null if it does not implement that
        /// interface; a missing project item or unavailable DTE also leads to null through the
        /// catch.
        /// </summary>
        private static void StoreBuildMacroInfo(ICodeDocument codeDocument)
        {
            try
            {
                IVsHierarchy projectHierarchy = null;
                IVsSolution solution = Package.GetGlobalService(typeof(IVsSolution)) as IVsSolution;
                DTE dte = EditorPackage.Dte;
                Solution loadedSolution = dte.Solution;
                ProjectItem projItem = loadedSolution.FindProjectItem(codeDocument.FileName);

                solution.GetProjectOfUniqueName(projItem.ContainingProject.UniqueName, out projectHierarchy);

                codeDocument.Properties[typeof(IVsBuildMacroInfo)] = projectHierarchy as IVsBuildMacroInfo;
            }
            catch(Exception) // dte not ready
            {
                codeDocument.Properties[typeof(IVsBuildMacroInfo)] = null;
            }
        }

        private static IVsBuildMacroInfo GetBuildMacroInfo(ICodeDocument codeDocument)
        {
            // Returns null both when the key is missing and when the stored value is null.
            if (!codeDocument.Properties.ContainsKey(typeof(IVsBuildMacroInfo)))
            {
                return null;
            }

            return codeDocument.Properties[typeof(IVsBuildMacroInfo)] as IVsBuildMacroInfo;
        }

        private static void AddBuildMacro(string key, IVsBuildMacroInfo val, Dictionary<string, string> buildMacros)
        {
            string macroVal;
            int flags;
            flags = val.GetBuildMacroValue(key, out macroVal);
            // The indexer overwrites any earlier value for the same key rather than throwing, as
            // Add would.
            buildMacros[key] = macroVal;
        }
    }
}
