using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace T4Editor
{
    internal static partial class T4Patterns
    {
        private static readonly Regex AttributeRegex = new Regex(@"(?<key>[\w.]+)\s*=\s*""(?<value>[^""]*)""", RegexOptions.CultureInvariant);

        /// <summary>
        /// Adds one label list per directive of the text (a match of <see cref="TagRegex"/>, its
        /// first group the directive name, its second the attributes) to the list of its directive
        /// name (lower case). The list is labelled with the file path and holds each attribute
        /// (lower case) with the offset, length and text of its value.
        /// </summary>
        internal static void ParseDirectives(string filePath, string text, Dictionary<string, List<LabelList>> directives)
        {
            foreach (Match directive in TagRegex.Matches(text))
            {
                var labels = new LabelList { Label = filePath };
                Group attributes = directive.Groups[2];
                foreach (Match attribute in AttributeRegex.Matches(attributes.Value))
                {
                    Group value = attribute.Groups["value"];
                    labels.Add(new KeyValuePair<string, TextSegment>(attribute.Groups["key"].Value.ToLowerInvariant(),
                        new TextSegment { Offset = attributes.Index + value.Index, Length = value.Length, Text = value.Value }));
                }
                string name = directive.Groups[1].Value.ToLowerInvariant();
                List<LabelList> list;
                if (!directives.TryGetValue(name, out list))
                    directives[name] = list = new List<LabelList>();
                list.Add(labels);
            }
        }

        /// <summary>
        /// Appends the directives of the source to the lists of the same names in the target.
        /// </summary>
        internal static void MergeDirectives(Dictionary<string, List<LabelList>> target, Dictionary<string, List<LabelList>> source)
        {
            if (source == null)
                return;
            foreach (KeyValuePair<string, List<LabelList>> entry in source)
            {
                List<LabelList> list;
                if (!target.TryGetValue(entry.Key, out list))
                    target[entry.Key] = list = new List<LabelList>();
                list.AddRange(entry.Value);
            }
        }
    }
}
