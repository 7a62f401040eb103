/*
 * Builds the assembly reference list for a template and reports references that failed to load.
 * UpdateReferenceTags locks the template document, then gathers names through CollectReferences.
 * The list holds seven fixed names, then the assembly names, then name entries from three kinds of
 * host-context entries. MergeReferences folds these into a CacheEntry stored on the linked
 * document. Error items are built for entries flagged FailedToLoad and sent to the buffer's
 * ErrorTagger. CacheEntry and AssemblyReferenceInfo carry that state, and IncludeData exposes an
 * include map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using Support;

namespace T4Editor
{
    internal partial class ProjectReferenceUpdater
    {
        public static void UpdateReferenceTags(ITextSnapshot snapshot, ICodeDocument document, Dictionary<string, List<LabelList>> hostContexts, List<string> assemblyNames)
        {
            // Locking the template document makes concurrent updates for the same template run one
            // at a time.
            lock (snapshot.Document)
            {
                // The CacheEntry lives in the linked document's properties and survives between
                // calls until ParseSnapshot removes it on a language change.
                var cacheEntry = document.Properties.GetOrCreateSingleton<CacheEntry>(() => new CacheEntry());
                var references = CollectReferences(hostContexts, assemblyNames, (snapshot.Document as ICodeDocument).FileName);

                MergeReferences(document, cacheEntry, references);

                // This LINQ query is deferred: it is built from cacheEntry.References only when
                // enumerated, not here.
                IEnumerable<ErrorItem> errorItems = cacheEntry.References
                    .Where(r => r.FailedToLoad)
                    .Select(r => CreateErrorItem(snapshot, r));

                var buffer = DocumentUtilities.GetTextBuffer(snapshot.Document as ICodeDocument);
                var tagger = DocumentUtilities.GetTagger<ErrorTagger>(buffer);
                // When the buffer has no ErrorTagger, no errors are reported and the query is
                // never run.
                if (tagger != null)
                    tagger.UpdateErrors(errorItems);
            }
        }

        /// <summary>
        /// Duplicates are not removed here. Null assemblyNames or hostContexts would throw in the
        /// foreach loops.
        /// </summary>
        private static List<AssemblyReferenceInfo> CollectReferences(Dictionary<string, List<LabelList>> hostContexts, List<string> assemblyNames, string fileName)
        {
            var references = new List<AssemblyReferenceInfo>();

            references.Add(new AssemblyReferenceInfo { Name = StringResolver.ResolveString(4379) });
            references.Add(new AssemblyReferenceInfo { Name = StringResolver.ResolveString(4388) });
            references.Add(new AssemblyReferenceInfo { Name = StringResolver.ResolveString(4405) });
            references.Add(new AssemblyReferenceInfo { Name = StringResolver.ResolveString(4422) });
            references.Add(new AssemblyReferenceInfo { Name = StringResolver.ResolveString(4479) });
            references.Add(new AssemblyReferenceInfo { Name = StringResolver.ResolveString(4548) });
            references.Add(new AssemblyReferenceInfo { Name = StringResolver.ResolveString(4621) });

            foreach (string assemblyName in assemblyNames)
                references.Add(new AssemblyReferenceInfo { Name = assemblyName });

            foreach (KeyValuePair<string, List<LabelList>> entry in hostContexts)
            {
                // Only entries under three resolved keys provide reference names; all other host
                // contexts are ignored.
                if (entry.Key == StringResolver.ResolveString(4694) || entry.Key == StringResolver.ResolveString(4707) || entry.Key == StringResolver.ResolveString(4732))
                {
                    foreach (LabelList label in entry.Value)
                    {
                        // When no pair matches IsNameEntry, FirstOrDefault yields a default pair
                        // whose Value is null, and the check below skips it.
                        TextSegment segment = label.FirstOrDefault(IsNameEntry).Value;
                        if (segment != null && !string.IsNullOrWhiteSpace(segment.Text))
                        {
                            // Any exception while building one reference silently drops it, and
                            // the loop carries on.
                            try
                            {
                                var reference = new AssemblyReferenceInfo();
                                reference.Name = segment.Text;
                                // The position is only kept when the label equals the template's
                                // own file name. A name from another file gets offset 0 and length
                                // 1, so its error marks the template's first character.
                                reference.StartOffset = fileName == label.Label ? segment.Offset : 0;
                                reference.Length = fileName == label.Label ? segment.Length : 1;
                                references.Add(reference);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }

            return references;
        }
    }

    internal class CacheEntry
    {
        public DateTime LastUpdated;
        /// <summary>
        /// RetryCount starts at 5 and LastUpdated at construction time; References starts empty.
        /// </summary>
        public int RetryCount = 5;
        public List<AssemblyReferenceInfo> References = new List<AssemblyReferenceInfo>();

        public CacheEntry()
        {
            LastUpdated = DateTime.Now;
        }
    }

    internal class AssemblyReferenceInfo
    {
        public IProjectAssemblyReference ProjectReference;
        public string Name;
        public string ErrorMessage;
        public int StartOffset;
        public int Length;
        private bool failedToLoad;
        private bool failedToLoadBecauseOfLicense;
        public bool IsPinned;
        public DateTime LoadedAt;

        /// <summary>
        /// Setting the flag to true clears ErrorMessage, and setting it to false leaves the message
        /// alone, so a message must be assigned after the flag.
        /// </summary>
        public bool FailedToLoad
        {
            get { return failedToLoad; }
            set
            {
                failedToLoad = value;
                if (value)
                    ErrorMessage = null;
            }
        }

        /// <summary>
        /// This follows the same rule: true clears ErrorMessage.
        /// </summary>
        public bool FailedToLoadBecauseOfLicense
        {
            get { return failedToLoadBecauseOfLicense; }
            set
            {
                failedToLoadBecauseOfLicense = value;
                if (value)
                    ErrorMessage = null;
            }
        }

        /// <summary>
        /// Each instance resolves its default label from the string table when it is constructed.
        /// </summary>
        public string DefaultLabel = StringResolver.ResolveString(107);
    }

    internal partial class IncludeData
    {
        private Dictionary<string, string> includeeFullPathIncludeOriginalString;
        private string templateFileName;
        private string templateText;
        private DateTime timeStamp;
        private Dictionary<string, List<LabelList>> hostContexts;

        /// <summary>
        /// The getter returns the stored dictionary itself, so changes made by callers alter this
        /// object's state.
        /// </summary>
        internal Dictionary<string, string> IncludeeFullPath_IncludeOriginalString
        {
            get { return includeeFullPathIncludeOriginalString; }
            set { includeeFullPathIncludeOriginalString = value; }
        }
    }

    internal partial class PropertyCreators
    {
    }
}
