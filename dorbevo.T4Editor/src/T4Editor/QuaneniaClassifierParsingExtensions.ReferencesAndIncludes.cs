using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.VisualStudio.Text.Adornments;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;

namespace T4Editor
{
    internal partial class ProjectReferenceUpdater
    {
        /// <summary>
        /// Brings the document's project assembly references in line with the names: references no
        /// longer named are removed, new names are added (a path from its file, else by name) and
        /// a name that cannot be loaded is kept as failed with the reason.
        /// </summary>
        private static void MergeReferences(ICodeDocument document, CacheEntry cacheEntry, List<AssemblyReferenceInfo> references)
        {
            IProjectAssembly projectAssembly = document.Language.GetService<IProjectAssembly>();
            foreach (AssemblyReferenceInfo old in cacheEntry.References.Where(r => !references.Any(n => n.Name == r.Name)).ToList())
            {
                if (old.ProjectReference != null && projectAssembly != null)
                    projectAssembly.AssemblyReferences.Remove(old.ProjectReference);
                cacheEntry.References.Remove(old);
            }
            foreach (AssemblyReferenceInfo reference in references)
            {
                AssemblyReferenceInfo known = cacheEntry.References.FirstOrDefault(r => r.Name == reference.Name);
                if (known != null)
                {
                    known.StartOffset = reference.StartOffset;
                    known.Length = reference.Length;
                    continue;
                }
                try
                {
                    if (projectAssembly != null)
                        reference.ProjectReference = File.Exists(reference.Name) ? projectAssembly.AssemblyReferences.AddFrom(reference.Name) : projectAssembly.AssemblyReferences.Add(reference.Name);
                    reference.LoadedAt = DateTime.Now;
                }
                catch (Exception ex)
                {
                    reference.FailedToLoad = true;
                    reference.ErrorMessage = ex.Message;
                }
                cacheEntry.References.Add(reference);
            }
            cacheEntry.LastUpdated = DateTime.Now;
        }

        private static ErrorItem CreateErrorItem(ITextSnapshot snapshot, AssemblyReferenceInfo reference)
        {
            int start = Math.Min(reference.StartOffset, snapshot.Length);
            return new ErrorItem
            {
                TextSnapshotRange = new TextSnapshotRange(snapshot, start, Math.Min(start + reference.Length, snapshot.Length)),
                ErrorType = PredefinedErrorTypeNames.CompilerError,
                QuickInfo = reference.ErrorMessage ?? reference.Name
            };
        }

        /// <summary>
        /// The name attribute of an assembly directive.
        /// </summary>
        private static bool IsNameEntry(KeyValuePair<string, TextSegment> entry)
        {
            return entry.Key == "name";
        }
    }

    internal partial class IncludeData
    {
        internal string FileContent
        {
            get { return templateText; }
            set { templateText = value; }
        }

        internal DateTime LastModified
        {
            get { return timeStamp; }
            set { timeStamp = value; }
        }

        internal Dictionary<string, List<LabelList>> Directives
        {
            get { return hostContexts; }
            set { hostContexts = value; }
        }
    }

    /// <summary>
    /// The per-document caches of the header builder and its parsing helpers.
    /// </summary>
    internal partial class PropertyCreators
    {
        internal static Dictionary<string, IncludeData> GetIncludeCache(ICodeDocument document)
        {
            return document.Properties.GetOrCreateSingleton<Dictionary<string, IncludeData>>("IncludeCache", () => new Dictionary<string, IncludeData>());
        }

        internal static Dictionary<string, string> GetStrippedContents(ICodeDocument document)
        {
            return document.Properties.GetOrCreateSingleton<Dictionary<string, string>>("StrippedContents", () => new Dictionary<string, string>());
        }

        internal static Dictionary<string, int> GetStripIndexes(ICodeDocument document)
        {
            return document.Properties.GetOrCreateSingleton<Dictionary<string, int>>("StripIndexes", () => new Dictionary<string, int>());
        }

        /// <summary>
        /// The source files of the project assembly of the document's language, or null.
        /// </summary>
        internal static ISourceFileCollection GetSourceFiles(ICodeDocument document)
        {
            IProjectAssembly projectAssembly = document.Language.GetService<IProjectAssembly>();
            return projectAssembly != null ? projectAssembly.SourceFiles : null;
        }

        /// <summary>
        /// Parses code with the language's parser at once.
        /// </summary>
        internal static IDotNetParseData ParseSourceCode(string code, string sourceKey, ISyntaxLanguage language, ICodeDocument document)
        {
            var request = new ParseRequest(sourceKey, new StringTextBufferReader(code), language, null);
            return language.GetParser().Parse(request) as IDotNetParseData;
        }

        /// <summary>
        /// Adds every file the text includes (the first group of each match of
        /// <see cref="T4Patterns.IncludeRegex"/>), and the files those include, with its content and
        /// write time. A path is taken relative to the including file and may name the project's
        /// build macros as $(Name); a file that does not exist is reported as an error at its name.
        /// </summary>
        internal static void CollectIncludes(string filePath, string text, Dictionary<string, IncludeData> includeFiles, ICodeDocument document, List<ErrorEntry> errors, ITextSnapshot snapshot)
        {
            var macros = (snapshot.Document as ICodeDocument).Properties.ContainsKey(typeof(Dictionary<string, string>))
                ? (Dictionary<string, string>)(snapshot.Document as ICodeDocument).Properties[typeof(Dictionary<string, string>)] : new Dictionary<string, string>();
            foreach (Match include in T4Patterns.IncludeRegex.Matches(text))
            {
                Group file = include.Groups[1];
                string name = Regex.Replace(file.Value, @"\$\((\w+)\)", m => macros.ContainsKey(m.Groups[1].Value) ? macros[m.Groups[1].Value] : m.Value);
                string path = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(filePath) ?? string.Empty, name));
                if (includeFiles.ContainsKey(path))
                    continue;
                if (!File.Exists(path))
                {
                    // Only a missing file of the template itself has a place in the snapshot.
                    if (filePath == (snapshot.Document as ICodeDocument).FileName)
                        errors.Add(new ErrorEntry { TextSnapshotRange = new TextSnapshotRange(snapshot, file.Index, file.Index + file.Length), ErrorType = PredefinedErrorTypeNames.CompilerError, QuickInfo = "The include file " + path + " does not exist." });
                    continue;
                }
                var data = new IncludeData { FileContent = File.ReadAllText(path), LastModified = File.GetLastWriteTime(path) };
                includeFiles.Add(path, data);
                CollectIncludes(path, data.FileContent, includeFiles, document, errors, snapshot);
            }
        }
    }
}
