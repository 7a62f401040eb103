using System;
using System.Collections.Generic;
using System.Linq;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using Support;

namespace T4Editor
{
    internal static partial class SyntaxLanguages
    {
        /// <summary>
        /// The output file extensions of the output languages, by the string index of the
        /// language's key in <see cref="CreateLanguage"/>.
        /// </summary>
        private static readonly Dictionary<string, int> OutputLanguageIndexes = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase)
        {
            { ".asm", 780 }, { ".bat", 793 }, { ".cmd", 793 }, { ".c", 810 }, { ".h", 810 }, { ".cpp", 815 }, { ".cxx", 815 }, { ".hpp", 815 },
            { ".cs", 820 }, { ".css", 825 }, { ".htm", 830 }, { ".html", 830 }, { ".ini", 839 }, { ".java", 852 }, { ".js", 861 },
            { ".lua", 874 }, { ".il", 879 }, { ".pas", 888 }, { ".pl", 897 }, { ".php", 906 }, { ".ps1", 911 }, { ".py", 928 },
            { ".rb", 937 }, { ".sql", 946 }, { ".vb", 951 }, { ".vbs", 956 }, { ".xaml", 969 }, { ".xml", 978 }, { ".config", 978 }
        };

        /// <summary>
        /// Reads the template's output language (from its output extension) and host language
        /// (from its language attribute) as the pair of keys <see cref="CreateLanguage"/> takes.
        /// An extension of no known language is given as it is, which makes the output C#.
        /// </summary>
        internal static KeyValuePair<string, string> GetHostLanguageInfo(string templateText)
        {
            string vbKey = StringResolver.ResolveString(951);
            string hostLanguage = string.Equals(T4Patterns.GetLanguageName(templateText), vbKey, StringComparison.OrdinalIgnoreCase) ? vbKey : StringResolver.ResolveString(820);
            string extension = T4Patterns.GetExtension(templateText);
            int index;
            string outputLanguage = OutputLanguageIndexes.TryGetValue(extension, out index) ? StringResolver.ResolveString(index) : extension;
            return new KeyValuePair<string, string>(outputLanguage, hostLanguage);
        }

        /// <summary>
        /// The pair of language keys the document's combined language was made for, or an empty
        /// pair when it is no combined language.
        /// </summary>
        private static KeyValuePair<string, string> GetCombinedDocumentLanguageKey(ICodeDocument codeDocument)
        {
            foreach (KeyValuePair<string, ISyntaxLanguage> entry in SyntaxLanguages.cachedLanguages.Concat(SyntaxLanguages.resetLanguages))
            {
                if (entry.Value == codeDocument.Language)
                {
                    string[] keys = entry.Key.Split(new[] { StringResolver.ResolveString(1200) }, 2, StringSplitOptions.None);
                    return new KeyValuePair<string, string>(keys[0], keys.Length > 1 ? keys[1] : null);
                }
            }
            return new KeyValuePair<string, string>();
        }

        /// <summary>
        /// The classification of the delimiters of embedded code scopes: the template block
        /// highlighting, registered once in the ambient registry.
        /// </summary>
        private static IClassificationType CreateClassificationTypeForMultilanguageScopes()
        {
            IHighlightingStyleRegistry registry = AmbientHighlightingStyleRegistry.Instance;
            IClassificationType classificationType = registry.GetClassificationType(StringResolver.ResolveString(1326));
            if (classificationType == null)
            {
                classificationType = new QuaneniaSoftware.Text.Implementation.ClassificationType(StringResolver.ResolveString(1326), StringResolver.ResolveString(1351));
                registry.Register(classificationType, new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle(System.Windows.Media.Brushes.Black, new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 238, 98))));
            }
            return classificationType;
        }
    }
}
