using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using Microsoft.VisualStudio.Text.Classification;

using Support;

namespace T4Editor
{
    /// <summary>
    /// Contains regular expressions that will be used to find something in
    ///     template text.
    /// </summary>
    internal static partial class T4Patterns
    {
        internal static Regex TagRegex;
        internal static Regex LanguageRegex;
        internal static Regex ExtensionRegex;
        internal static Regex BlockStartRegex;
        internal static Regex BlockRegex;
        internal static Regex IncludeRegex;

        /// <summary>
        /// The patterns are built once per process; Compiled trades a slower first use for faster
        /// matching.
        /// </summary>
        static T4Patterns()
        {
            TagRegex = new Regex(StringResolver.ResolveString(1709),
                RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant);
            LanguageRegex = new Regex(StringResolver.ResolveString(1971),
                RegexOptions.IgnoreCase | RegexOptions.Compiled);
            ExtensionRegex = new Regex(StringResolver.ResolveString(2141),
                RegexOptions.IgnoreCase | RegexOptions.Compiled);
            BlockStartRegex = new Regex(StringResolver.ResolveString(2214),
                RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant);
            BlockRegex = new Regex(StringResolver.ResolveString(2696),
                RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant);
            IncludeRegex = new Regex(StringResolver.ResolveString(2914),
                RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant);
        }

        /// <summary>
        /// Gets the output file extension declared in the template text.
        /// </summary>
        internal static string GetExtension(string text)
        {
            // The resolved default is returned unchanged when the text declares no extension.
            string extension = StringResolver.ResolveString(597);
            Match match = ExtensionRegex.Match(text);
            if (match.Success)
            {
                // An empty captured value keeps the default but still goes through the dot
                // handling below.
                string value = match.Groups[StringResolver.ResolveString(1678)].Value;
                if (!string.IsNullOrEmpty(value))
                    extension = value.ToLower();

                // Only the part from the last dot on is kept, e.g. "out.cs" becomes ".cs".
                int dot = extension.LastIndexOf('.');
                if (dot >= 0)
                    extension = extension.Substring(dot);

                // The resolved prefix is added when missing, so a bare value such as "cs" also
                // ends up prefixed.
                if (!extension.StartsWith(StringResolver.ResolveString(1691)))
                    extension = StringResolver.ResolveString(1691) + extension;
            }
            return extension;
        }

        /// <summary>
        /// Gets the template language declared in the template text.
        /// </summary>
        internal static string GetLanguageName(string text)
        {
            // The resolved default language is returned when the text declares none.
            string language = StringResolver.ResolveString(820);
            Match match = LanguageRegex.Match(text);
            if (match.Success)
            {
                string value = match.Groups[StringResolver.ResolveString(1696)].Value;
                // Any value starting with the resolved prefix collapses to that prefix; every
                // other value maps to the default, so only two results are possible.
                if (value.ToUpper().StartsWith(StringResolver.ResolveString(951)))
                    value = StringResolver.ResolveString(951);
                else
                    value = StringResolver.ResolveString(820);

                // The value is never empty after the mapping above, so the result is always
                // upper-cased when the match succeeds.
                if (!string.IsNullOrEmpty(value))
                    language = value.ToUpper();
            }
            return language;
        }
    }

    internal class LabelList : List<KeyValuePair<string, TextSegment>>
    {
        internal string Label;
    }

    internal class TextSegment
    {
        internal int Offset;
        internal int Length;
        internal string Text;
    }

    /// <summary>
    /// Caches the known classification types in a single shared instance.
    /// </summary>
    partial class ClassificationTypeCache
    {
        /// <summary>
        /// The object locked on while the shared instance is created.
        /// </summary>
        private static object syncRoot = new Object();
        /// <summary>
        /// The single shared instance, created lazily under syncRoot.
        /// </summary>
        private static ClassificationTypeCache _classificationPack = null;
        /// <summary>
        /// The classification types by their classification name.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, IClassificationType> _classDictionary =
            new System.Collections.Generic.Dictionary<string, IClassificationType>();

        /// <summary>
        /// Private constructor sets up the initial classification dictionary.
        /// </summary>
        /// <param name="typeService">Our known type registry</param>
        private ClassificationTypeCache(IClassificationTypeRegistryService typeService)
        {
            // Get the category service so we have a list of
            // all the category names which we can use to load the
            // complete classification types
            var cs = typeService.GetType().GetProperty(StringResolver.ResolveString(2963),
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.NonPublic |
                    System.Reflection.BindingFlags.GetProperty).GetValue(typeService, null);

            // Internal registry members are read by reflection, so a change to the registry's
            // implementation can make these lookups return null and throw.
            System.Collections.Generic.IEnumerable<string> ss =
                cs.GetType().GetProperty(StringResolver.ResolveString(2992)).GetValue(cs, null) as System.Collections.Generic.IEnumerable<string>;

            // Iterate through the category names and load them into our
            // _classDictionary item
            foreach (string name in ss)
            {
                var cType = typeService.GetClassificationType(name);
                // Add throws on a duplicate classification name, which would abort building the
                // cache.
                _classDictionary.Add(cType.Classification, cType);
            }
        }

        /// <summary>
        /// Gets the shared instance, creating it on the first call.
        /// </summary>
        /// <param name="typeService">The containing typeService</param>
        /// <returns>new or existing ClassificationTypeCache</returns>
        internal static ClassificationTypeCache DataCache(IClassificationTypeRegistryService typeService)
        {
            // Only the first caller's registry service is used; later arguments are ignored once
            // the instance exists.
            lock (syncRoot)
            {
                if (_classificationPack == null)
                    _classificationPack = new ClassificationTypeCache(typeService);
            }
            return _classificationPack;
        }
    }

}
