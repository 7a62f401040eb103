namespace T4Editor
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using Microsoft.VisualStudio.TextTemplating;
    using Microsoft.VisualStudio.TextTemplating.VSHost;
    using QuaneniaSoftware.Text;

    internal static partial class TemplateHeaderBuilder
    {
        /// <summary>
        /// Turns template text into host code that keeps every line and column: directives, text
        /// blocks and the block delimiters become spaces (line ends stay; a block starts at a match
        /// of <see cref="T4Patterns.BlockStartRegex"/> and runs to the end of the match of
        /// <see cref="T4Patterns.BlockRegex"/> there, else to the end of the text), statement and class
        /// feature code stays, and an expression block becomes a parenthesised statement
        /// ("&lt;#= x #&gt;" gives "  ( x );"). startPosition is the offset of the first class
        /// feature block, or 0. With regions, every block spanning more than one line is listed
        /// (label, text, offset, length) for outlining.
        /// </summary>
        internal static string StripDirectives(string text, out int startPosition, bool collectRegions, out List<Tuple<string, string, int, int>> regions)
        {
            startPosition = 0;
            regions = collectRegions ? new List<Tuple<string, string, int, int>>() : null;
            var code = new StringBuilder(text.Length);
            int offset = 0;
            while (offset < text.Length)
            {
                Match blockStart = T4Patterns.BlockStartRegex.Match(text, offset);
                int start = blockStart.Success ? blockStart.Index : text.Length;
                Blank(code, text, offset, start);
                if (start == text.Length)
                    break;
                Match block = T4Patterns.BlockRegex.Match(text, start);
                bool closed = block.Success && block.Index == start;
                int close = closed ? start + block.Length : text.Length;
                int end = closed ? close - 2 : -1;
                char kind = start + 2 < text.Length ? text[start + 2] : ' ';
                int bodyStart = (kind == '@' || kind == '=' || kind == '+') ? start + 3 : start + 2;
                int bodyEnd = end < 0 ? text.Length : end;
                if (kind == '@')
                    Blank(code, text, start, close);
                else
                {
                    if (kind == '+' && startPosition == 0)
                        startPosition = start;
                    code.Append(' ', bodyStart - start - (kind == '=' ? 1 : 0));
                    if (kind == '=')
                        code.Append('(');
                    code.Append(text, bodyStart, bodyEnd - bodyStart);
                    if (end >= 0)
                        code.Append(kind == '=' ? ");" : "  ");
                }
                if (regions != null && text.IndexOf('\n', start, close - start) >= 0)
                    regions.Add(Tuple.Create(text.Substring(start, bodyStart - start) + "..." + (end >= 0 ? text.Substring(end, close - end) : string.Empty), text.Substring(start, close - start), start, close - start));
                offset = close;
            }
            return code.ToString();
        }

        private static void Blank(StringBuilder code, string text, int start, int end)
        {
            for (int index = start; index < end; index++)
                code.Append(text[index] == '\r' || text[index] == '\n' ? text[index] : ' ');
        }
    }

    internal partial class TemplateProcessor
    {
        /// <summary>
        /// Runs the directive processor named by each directive that names one, through the IDE's
        /// templating host, once for C# and once for Visual Basic, and returns what each gives the
        /// template; the results are kept per processor, directive and arguments.
        /// </summary>
        internal static List<TemplateOutput> RunDirectiveProcessors(Dictionary<string, List<LabelList>> directives, ICodeDocument document, ITextSnapshot snapshot)
        {
            var outputs = new List<TemplateOutput>();
            ITextTemplatingComponents components = DocumentUtilities.GetTemplatingComponents(document);
            if (components == null || components.Host == null)
                return outputs;
            if (keyFilter == null)
                keyFilter = new Func<KeyValuePair<string, TextSegment>, bool>(IsMatchingKey);
            foreach (KeyValuePair<string, List<LabelList>> directive in directives)
            {
                foreach (LabelList labels in directive.Value)
                {
                    TextSegment processorName = labels.FirstOrDefault(keyFilter).Value;
                    if (processorName == null || string.IsNullOrWhiteSpace(processorName.Text))
                        continue;
                    var arguments = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    foreach (KeyValuePair<string, TextSegment> entry in labels)
                        arguments[entry.Key] = entry.Value.Text;
                    string cacheKey = processorName.Text + "|" + directive.Key + "|" + string.Join("|", arguments.Select(a => a.Key + "=" + a.Value).ToArray());
                    List<TemplateOutput> cached;
                    lock (outputCache)
                    {
                        if (!outputCache.TryGetValue(cacheKey, out cached))
                            outputCache[cacheKey] = cached = new List<TemplateOutput> { RunProcessor(components.Host, processorName.Text, directive.Key, arguments) };
                    }
                    outputs.AddRange(cached);
                }
            }
            return outputs;
        }

        private static TemplateOutput RunProcessor(ITextTemplatingEngineHost host, string processorName, string directiveName, Dictionary<string, string> arguments)
        {
            var output = new TemplateOutput { DirectiveName = directiveName, Arguments = arguments };
            Type processorType = host.ResolveDirectiveProcessor(processorName);
            foreach (string language in new[] { "C#", "VB" })
            {
                var processor = (DirectiveProcessor)Activator.CreateInstance(processorType);
                processor.Initialize(host);
                processor.StartProcessingRun(CodeDomProvider.CreateProvider(language), null, new CompilerErrorCollection());
                processor.ProcessDirective(directiveName, arguments);
                processor.FinishProcessingRun();
                if (language == "C#")
                    output.ClassCodeCS = processor.GetClassCodeForProcessingRun();
                else
                    output.ClassCodeVB = processor.GetClassCodeForProcessingRun();
                output.Imports = processor.GetImportsForProcessingRun();
                output.References = processor.GetReferencesForProcessingRun();
            }
            return output;
        }
    }
}
