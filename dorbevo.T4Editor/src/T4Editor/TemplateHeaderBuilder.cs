/*
 * Builds the hidden header and footer that wrap a text template's code so the editor's .NET
 * language service can parse the template as an ordinary class. BuildHeaderText strips directives
 * from the snapshot text and parses the directives. It collects include files and passes their
 * errors to the error tagger, then merges imports, directive-processor output, the base class and
 * a boolean flag into document.HeaderText and FooterText. ProcessSourceFiles refreshes a
 * per-document include cache by timestamp and content, and yields the include header text plus one
 * SourceSegment per include. BuildHeaderText then uses those segments to reconcile and reparse the
 * document's source file collection.
 */
namespace T4Editor
{
    using QuaneniaSoftware.Text;
    using QuaneniaSoftware.Text.Languages.DotNet;
    using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
    using QuaneniaSoftware.Text.Parsing.LLParser;
    using QuaneniaSoftware.Windows.Controls;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Threading;
    using Resources;
    using Support;

    internal static partial class TemplateHeaderBuilder
    {
        /// <summary>
        /// Delegates that wrap the private predicates below, created on first use and then reused;
        /// being static, they are shared by every document and call.
        /// </summary>
        private static Func<KeyValuePair<string, TextSegment>, bool> baseClassFilter;
        private static Func<KeyValuePair<string, TextSegment>, bool> firstAttributeFilter;
        private static Func<KeyValuePair<string, TextSegment>, bool> secondAttributeFilter;

        /// <summary>
        /// Returns header + template code + footer, the full text handed to the parser. The out
        /// directives ends up holding the template's own directives merged with those of its
        /// includes, and assemblyReferences holds what directive processors report. As side effects
        /// it sets the document's header and footer, the snapshot's regions, the tagger's errors
        /// and the source file collection.
        /// </summary>
        internal static string BuildHeaderText(ICodeDocument document, ITextSnapshot snapshot, out Dictionary<string, List<LabelList>> directives, out List<string> assemblyReferences)
        {
            // The same CRLF-terminated text feeds stripping, directive parsing and include
            // collection, so all three see identical content.
            string documentText = snapshot.GetText(LineTerminator.CarriageReturnNewline);
            string filePath = (snapshot.Document as ICodeDocument).FileName;
            int startPos = 0;
            List<Tuple<string, string, int, int>> t4Regions = null;
            // The template itself is stripped with the flag true, while ProcessSourceFiles strips
            // each include with false.
            string templateCode = StripDirectives(documentText, out startPos, true, out t4Regions);
            (snapshot as QuaneniaSoftware.Text.Implementation.TextSnapshot).T4Regions = t4Regions;
            directives = new Dictionary<string, List<LabelList>>();
            // Directives are parsed from the full unstripped text; each key holds one LabelList
            // per occurrence, a list of attribute name/value pairs.
            T4Patterns.ParseDirectives(filePath, documentText, directives);
            Dictionary<string, IncludeData> includeFiles = new Dictionary<string, IncludeData>();
            List<ErrorEntry> t4Errors = new List<ErrorEntry>();
            // Include problems are gathered into t4Errors instead of being thrown; they replace
            // the tagger's errors only when a tagger exists.
            PropertyCreators.CollectIncludes(filePath, documentText, includeFiles, document, t4Errors, snapshot);
            ErrorTagger2 tagger = DocumentUtilities.GetTagger<ErrorTagger2>(DocumentUtilities.GetTextBuffer(snapshot.Document as ICodeDocument));
            if (tagger != null)
            {
                tagger.UpdateErrors(t4Errors);
            }
            bool includesChanged = false;
            StringBuilder includeHeader = new StringBuilder();
            List<SourceSegment> sourceSegments = new List<SourceSegment>();
            // Besides filling the include header and segments, this merges each include's
            // directives into directives, so it must run before the import and template lookups
            // below; processedCode comes back equal to templateCode.
            string processedCode = ProcessSourceFiles(templateCode, includeFiles, out includeHeader, out sourceSegments, directives, out includesChanged, document, snapshot);
            ImportCollector importCollector = new ImportCollector();
            // A HashSet, so an import named both by a directive and by a processor appears only
            // once in the joined header.
            importCollector.ImportSet = new HashSet<string>();
            importCollector.ImportSet.Add(StringResolver.ResolveString(6030));
            List<LabelList> importDirectives = null;
            if (directives.TryGetValue(StringResolver.ResolveString(5202), out importDirectives))
            {
                // The collecting delegate is built once, on the first LabelList, and reused for
                // every later one.
                Action<KeyValuePair<string, TextSegment>> collectAction = null;
                foreach (LabelList labels in importDirectives)
                {
                    if (collectAction == null)
                    {
                        collectAction = new Action<KeyValuePair<string, TextSegment>>(importCollector.CollectImports);
                    }
                    labels.ForEach(collectAction);
                }
            }
            assemblyReferences = new List<string>();
            StringBuilder classCode = new StringBuilder();
            // Each processor output may add imports, VB class code and references, and null or
            // blank parts are skipped; ClassCodeCS is not read here.
            foreach (TemplateOutput output in TemplateProcessor.RunDirectiveProcessors(directives, document, snapshot))
            {
                if (output.Imports != null)
                {
                    foreach (string import in output.Imports)
                    {
                        // Processor imports use the same format string as imports from directives,
                        // so identical names collapse in the set.
                        importCollector.ImportSet.Add(string.Format(StringResolver.ResolveString(6051), import));
                    }
                }
                if (!string.IsNullOrWhiteSpace(output.ClassCodeVB))
                {
                    classCode.Append(output.ClassCodeVB);
                }
                if (output.References != null)
                {
                    assemblyReferences.AddRange(output.References);
                }
            }
            StringBuilder header = new StringBuilder();
            header.Append(string.Join(StringResolver.ResolveString(107), importCollector.ImportSet.ToArray<string>()));
            // Default base class, kept when no template directive supplies a non-blank value.
            string baseClass = StringResolver.ResolveString(5228);
            bool classFlag = false;
            List<LabelList> templateDirectives = null;
            if (directives.TryGetValue(StringResolver.ResolveString(5305), out templateDirectives))
            {
                // With several occurrences of this directive, later ones override earlier ones;
                // within one occurrence LastOrDefault picks the last matching attribute, so of two
                // base-class attributes the second wins.
                foreach (LabelList labels in templateDirectives)
                {
                    ClassFlagScanner scanner = new ClassFlagScanner();
                    scanner.Collector = importCollector;
                    if (baseClassFilter == null)
                    {
                        baseClassFilter = new Func<KeyValuePair<string, TextSegment>, bool>(IsBaseClassAttribute);
                    }
                    KeyValuePair<string, TextSegment> pair = labels.LastOrDefault<KeyValuePair<string, TextSegment>>(baseClassFilter);
                    // LastOrDefault on no match returns a default pair whose Value is null, which
                    // this check detects.
                    if (pair.Value != null)
                    {
                        baseClass = pair.Value.Text;
                    }
                    // flagPair has a value only when some attribute with the flag key parses as a
                    // boolean, such as "true" or "False"; text like "yes" fails TryParse, so
                    // classFlag keeps its earlier value.
                    scanner.FlagValue = false;
                    KeyValuePair<string, TextSegment> flagPair = labels.LastOrDefault<KeyValuePair<string, TextSegment>>(new Func<KeyValuePair<string, TextSegment>, bool>(scanner.TryReadFlag));
                    if (flagPair.Value != null)
                    {
                        classFlag = scanner.FlagValue;
                    }
                }
            }
            // Header order: joined imports, a line formatted with the base class, fixed text,
            // optional flag text, directive-derived text, processor class code, fixed closing
            // text, then the include header.
            header.AppendLine(string.Format(StringResolver.ResolveString(6068), baseClass));
            header.Append(StringResolver.ResolveString(6145));
            if (classFlag)
            {
                header.Append(StringResolver.ResolveString(6307));
            }
            header.Append(BuildDirectiveText(directives));
            header.Append(classCode.ToString());
            header.Append(StringResolver.ResolveString(6601));
            // A separator follows the include header only when that header is non-empty.
            header.Append((includeHeader.Length > 0) ? (includeHeader.ToString() + StringResolver.ResolveString(5736)) : StringResolver.ResolveString(107));
            document.HeaderText = header.ToString();
            document.FooterText = StringResolver.ResolveString(6654);
            ISourceFileCollection sourceFiles = PropertyCreators.GetSourceFiles(document);
            // When the template text contains a certain marker, a host source file parsed from an
            // embedded VB resource is registered under a fixed key; the loop only checks whether
            // that key is already present, so it is added once.
            if (documentText.Contains(StringResolver.ResolveString(5746)))
            {
                bool hostFileFound = false;
                foreach (ISourceFile file in sourceFiles)
                {
                    if (file.Key != StringResolver.ResolveString(6671))
                    {
                        continue;
                    }
                    hostFileFound = true;
                    break;
                }
                if (!hostFileFound)
                {
                    IDotNetParseData parseData = PropertyCreators.ParseSourceCode(LocalizedResources.mvctexttemplatehost_4_0_vb, StringResolver.ResolveString(6671), document.Language, document);
                    (sourceFiles.Add(StringResolver.ResolveString(6671), (parseData as ILLParseData).Ast as QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.CompilationUnit) as QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.SourceFile).ParseData = parseData;
                }
            }
            // Reconciles registered source files with the current includes. The template's own
            // entry (file path plus suffix), the host entry and entries matching a segment path
            // are kept; others are removed and their include cache entries dropped.
            if (sourceFiles != null)
            {
                if (sourceSegments != null)
                {
                    List<string> staleKeys = new List<string>();
                    foreach (ISourceFile sourceFile in sourceFiles)
                    {
                        bool isKnown = false;
                        if (sourceFile.Key == (filePath + StringResolver.ResolveString(94)))
                        {
                            isKnown = true;
                        }
                        else
                        {
                            foreach (SourceSegment segment in sourceSegments)
                            {
                                if (segment.FilePath != sourceFile.Key)
                                {
                                    continue;
                                }
                                isKnown = true;
                            }
                        }
                        if (!isKnown && (sourceFile.Key != StringResolver.ResolveString(6671)))
                        {
                            staleKeys.Add(sourceFile.Key);
                            PropertyCreators.GetIncludeCache(document).Remove(sourceFile.Key);
                        }
                    }
                    // Removal runs after the enumeration so the collection is not changed while it
                    // is being iterated.
                    foreach (string key in staleKeys)
                    {
                        sourceFiles.Remove(key);
                    }
                }
                // Includes are reparsed only when the cache reported a change or there are more
                // segments than registered files; for example, 3 segments against 2 registered
                // files (template and host) forces a reparse.
                if (includesChanged || (sourceSegments.Count > sourceFiles.Count))
                {
                    foreach (SourceSegment segment in sourceSegments)
                    {
                        // Each include's code is wrapped in fixed prefix and suffix text so it
                        // parses as a standalone unit, registered under the include's path.
                        StringBuilder sourceText = new StringBuilder(StringResolver.ResolveString(6704));
                        sourceText.Append(segment.Code);
                        sourceText.Append(StringResolver.ResolveString(6765));
                        IDotNetParseData segmentParseData = PropertyCreators.ParseSourceCode(sourceText.ToString(), segment.FilePath, document.Language, document);
                        (sourceFiles.Add(segment.FilePath, (segmentParseData as ILLParseData).Ast as QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.CompilationUnit) as QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.SourceFile).ParseData = segmentParseData;
                    }
                }
            }
            // The template code sits after the header in the parsed text, so any change in header
            // length shifts where the template code lands in the parsed text.
            return (document.HeaderText + processedCode + document.FooterText);
        }

        /// <summary>
        /// First pass: a cached path is re-read only when its last write time differs, and changed
        /// is set only if the content also differs; an uncached path is added and sets changed.
        /// Exceptions are caught per path, so one unreadable include does not stop the others.
        /// Because changed is a single flag, one changed include makes every include get restripped
        /// below.
        /// </summary>
        internal static string ProcessSourceFiles(string code, Dictionary<string, IncludeData> includeFiles, out StringBuilder includeHeader, out List<SourceSegment> sourceSegments, Dictionary<string, List<LabelList>> directives, out bool changed, ICodeDocument document, ITextSnapshot snapshot)
        {
            changed = false;
            foreach (string path in includeFiles.Keys)
            {
                try
                {
                    IncludeData include = null;
                    if (PropertyCreators.GetIncludeCache(document).TryGetValue(path, out include))
                    {
                        DateTime lastWriteTime = new FileInfo(path).LastWriteTime;
                        if (lastWriteTime != include.LastModified)
                        {
                            include.LastModified = lastWriteTime;
                            string content = File.ReadAllText(path);
                            if (content != include.FileContent)
                            {
                                include.FileContent = content;
                                changed = true;
                            }
                            PropertyCreators.GetIncludeCache(document)[path] = include;
                        }
                        continue;
                    }
                    PropertyCreators.GetIncludeCache(document).Add(path, includeFiles[path]);
                    changed = true;
                }
                catch (Exception exception)
                {
                    exception.ToString();
                }
            }
            // Each include contributes the stripped text before its strip index, or all of it when
            // the index is 0. When nothing changed, the stripped text and index come from
            // per-document caches filled on an earlier changed run; the dictionary indexer
            // requires the path to be present there.
            includeHeader = new StringBuilder(StringResolver.ResolveString(107));
            sourceSegments = new List<SourceSegment>();
            foreach (string path in includeFiles.Keys)
            {
                string fileContent = includeFiles[path].FileContent;
                int startPos = 0;
                string extracted = StringResolver.ResolveString(107);
                if (changed)
                {
                    List<Tuple<string, string, int, int>> t4Regions = null;
                    extracted = StripDirectives(fileContent, out startPos, false, out t4Regions);
                    PropertyCreators.GetStrippedContents(document)[path] = extracted;
                    PropertyCreators.GetStripIndexes(document)[path] = startPos;
                }
                else
                {
                    extracted = PropertyCreators.GetStrippedContents(document)[path];
                    startPos = PropertyCreators.GetStripIndexes(document)[path];
                }
                if (startPos > 0)
                {
                    includeHeader.Append(extracted.Substring(0, startPos));
                }
                else
                {
                    includeHeader.Append(extracted);
                }
            }
            // Second pass: builds one SourceSegment per include, in the same key order, and merges
            // each include's directives into the caller's dictionary, parsing and caching them on
            // change or reading them from the cache otherwise.
            StringBuilder segmentText = new StringBuilder(StringResolver.ResolveString(107));
            foreach (string path in includeFiles.Keys)
            {
                string fileContent = includeFiles[path].FileContent;
                int index = 0;
                string extracted = StringResolver.ResolveString(107);
                Dictionary<string, List<LabelList>> includeDirectives = new Dictionary<string, List<LabelList>>();
                if (changed)
                {
                    T4Patterns.ParseDirectives(path, fileContent, includeDirectives);
                    PropertyCreators.GetIncludeCache(document)[path].Directives = includeDirectives;
                    List<Tuple<string, string, int, int>> t4Regions = null;
                    extracted = StripDirectives(fileContent, out index, false, out t4Regions);
                }
                else
                {
                    extracted = StringResolver.ResolveString(107);
                    includeDirectives = PropertyCreators.GetIncludeCache(document)[path].Directives;
                }
                T4Patterns.MergeDirectives(directives, includeDirectives);
                if (index > 0)
                {
                    // The segment offset is the template code length plus the text of earlier
                    // segments, both measured after one resolved string is replaced by another;
                    // for example, 100 and 40 give 140. StringBuilder.Replace changes segmentText
                    // itself, so the accumulated text stays in the replaced form.
                    sourceSegments.Add(new SourceSegment(extracted.Substring(index), (code.Replace(StringResolver.ResolveString(5736), StringResolver.ResolveString(5961)).Length + segmentText.Replace(StringResolver.ResolveString(5736), StringResolver.ResolveString(5961)).Length), path));
                    segmentText.Append(extracted.Substring(index));
                }
                else
                {
                    sourceSegments.Add(new SourceSegment(StringResolver.ResolveString(107), (code.Replace(StringResolver.ResolveString(5736), StringResolver.ResolveString(5961)).Length + segmentText.Replace(StringResolver.ResolveString(5736), StringResolver.ResolveString(5961)).Length), path));
                    segmentText.Append(StringResolver.ResolveString(107));
                }
            }
            // The code is returned untouched; all other results travel through out parameters and
            // the document caches.
            return code;
        }

        /// <summary>
        /// Emits one formatted entry per occurrence of one directive kind, built from two
        /// attributes; an occurrence missing a non-blank value for either is skipped.
        /// FirstOrDefault means the first matching attribute wins, unlike the LastOrDefault lookups
        /// in BuildHeaderText.
        /// </summary>
        internal static string BuildDirectiveText(Dictionary<string, List<LabelList>> directives)
        {
            StringBuilder builder = new StringBuilder();
            List<LabelList> list = null;
            if (directives.TryGetValue(StringResolver.ResolveString(5966), out list))
            {
                foreach (LabelList labels in list)
                {
                    if (firstAttributeFilter == null)
                    {
                        firstAttributeFilter = new Func<KeyValuePair<string, TextSegment>, bool>(IsFirstAttribute);
                    }
                    TextSegment firstValue = labels.FirstOrDefault<KeyValuePair<string, TextSegment>>(firstAttributeFilter).Value;
                    string first = (firstValue != null) ? firstValue.Text : null;
                    if (secondAttributeFilter == null)
                    {
                        secondAttributeFilter = new Func<KeyValuePair<string, TextSegment>, bool>(IsSecondAttribute);
                    }
                    TextSegment secondValue = labels.FirstOrDefault<KeyValuePair<string, TextSegment>>(secondAttributeFilter).Value;
                    string second = (secondValue != null) ? secondValue.Text : null;
                    if (!string.IsNullOrWhiteSpace(first) && !string.IsNullOrWhiteSpace(second))
                    {
                        builder.Append(string.Format(StringResolver.ResolveString(6800), first, second));
                    }
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Each predicate matches one key and requires non-blank text; it reads e.Value.Text, so a
        /// pair with a null Value would throw.
        /// </summary>
        private static bool IsBaseClassAttribute(KeyValuePair<string, TextSegment> e)
        {
            return ((e.Key == StringResolver.ResolveString(6008)) && !string.IsNullOrWhiteSpace(e.Value.Text));
        }

        private static bool IsFirstAttribute(KeyValuePair<string, TextSegment> e)
        {
            return ((e.Key == StringResolver.ResolveString(4782)) && !string.IsNullOrWhiteSpace(e.Value.Text));
        }

        private static bool IsSecondAttribute(KeyValuePair<string, TextSegment> e)
        {
            return ((e.Key == StringResolver.ResolveString(6021)) && !string.IsNullOrWhiteSpace(e.Value.Text));
        }

        /// <summary>
        /// Holds the import set shared with BuildHeaderText; CollectImports adds a formatted import
        /// only for one attribute key and ignores all others.
        /// </summary>
        private sealed class ImportCollector
        {
            public HashSet<string> ImportSet;

            public void CollectImports(KeyValuePair<string, TextSegment> e)
            {
                if (e.Key == StringResolver.ResolveString(10818))
                {
                    this.ImportSet.Add(string.Format(StringResolver.ResolveString(6051), e.Value.Text));
                }
            }
        }

        /// <summary>
        /// Supplies a LastOrDefault predicate that is true only when the key matches and the text
        /// parses as a boolean, leaving the parsed value in FlagValue.
        /// </summary>
        private sealed class ClassFlagScanner
        {
            public ImportCollector Collector;
            public bool FlagValue;

            public bool TryReadFlag(KeyValuePair<string, TextSegment> e)
            {
                if (e.Key != StringResolver.ResolveString(25158))
                {
                    return false;
                }
                return bool.TryParse(e.Value.Text, out this.FlagValue);
            }
        }
    }

    /// <summary>
    /// Property bag for one directive processor's result; BuildHeaderText skips null Imports and
    /// References and blank ClassCodeVB.
    /// </summary>
    internal class TemplateOutput
    {
        private string directiveName;
        private Dictionary<string, string> arguments;
        private string[] imports;
        private string[] references;
        private string classCodeCS;
        private string classCodeVB;

        internal string DirectiveName
        {
            get
            {
                return this.directiveName;
            }
            set
            {
                this.directiveName = value;
            }
        }

        internal Dictionary<string, string> Arguments
        {
            get
            {
                return this.arguments;
            }
            set
            {
                this.arguments = value;
            }
        }

        internal string[] Imports
        {
            get
            {
                return this.imports;
            }
            set
            {
                this.imports = value;
            }
        }

        internal string[] References
        {
            get
            {
                return this.references;
            }
            set
            {
                this.references = value;
            }
        }

        internal string ClassCodeCS
        {
            get
            {
                return this.classCodeCS;
            }
            set
            {
                this.classCodeCS = value;
            }
        }

        internal string ClassCodeVB
        {
            get
            {
                return this.classCodeVB;
            }
            set
            {
                this.classCodeVB = value;
            }
        }
    }

    internal partial class TemplateProcessor
    {
        /// <summary>
        /// Static, so cached outputs are shared by all documents for the life of the process.
        /// </summary>
        private static Dictionary<string, List<TemplateOutput>> outputCache = new Dictionary<string, List<TemplateOutput>>();
        private static Func<KeyValuePair<string, TextSegment>, bool> keyFilter;
        private static Func<KeyValuePair<string, TextSegment>, bool> secondKeyFilter;

        /// <summary>
        /// Compares the key only; unlike the attribute predicates above, it does not check the
        /// value's text.
        /// </summary>
        private static bool IsMatchingKey(KeyValuePair<string, TextSegment> e)
        {
            return (e.Key == StringResolver.ResolveString(6854));
        }
    }
}
