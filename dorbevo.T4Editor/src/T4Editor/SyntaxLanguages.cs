using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Lexing.Implementation;
using QuaneniaSoftware.Text.Languages.CSharp.Implementation;
using QuaneniaSoftware.Text.Languages.VB.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using Support;
using System;
using System.Collections.Generic;
using System.Linq;


namespace T4Editor
{
    /// <summary>
    /// Creates and caches the combined syntax languages of text template documents.
    /// </summary>
    internal static partial class SyntaxLanguages
    {
        /// <summary>
        /// The token id of the start of an embedded code scope.
        /// </summary>
        internal const int ScopeStartTokenId = 990001;

        /// <summary>
        /// The token id of the end of an embedded code scope.
        /// </summary>
        internal const int ScopeEndTokenId = 990002;

        /// <summary>
        /// The token id of the start of a template block.
        /// </summary>
        internal const int BlockStartTokenId = 990003;

        /// <summary>
        /// The token id of the end of a template block.
        /// </summary>
        internal const int BlockEndTokenId = 990004;

        /// <summary>
        /// The cached combined languages, by combined language key.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, ISyntaxLanguage> cachedLanguages;

        /// <summary>
        /// The cached combined languages that were created on a reset, by combined language key.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, ISyntaxLanguage> resetLanguages;

        /// <summary>
        /// The creator of the primary host language.
        /// </summary>
        private static QuaneniaSoftware.Text.Utility.PropertyDictionary.Creator<ISyntaxLanguage> primaryLanguageCreator;

        /// <summary>
        /// The creator of the secondary host language.
        /// </summary>
        private static QuaneniaSoftware.Text.Utility.PropertyDictionary.Creator<ISyntaxLanguage> secondaryLanguageCreator;

        /// <summary>
        /// Initializes the <see cref="SyntaxLanguages"/> class.
        /// </summary>
        static SyntaxLanguages()
        {
            // The static constructor creates both dictionaries before any extension method can
            // run. This file only adds entries and looks them up, so a combined language built
            // here stays cached for the life of the process.
            SyntaxLanguages.cachedLanguages = new System.Collections.Generic.Dictionary<string, ISyntaxLanguage>();
            SyntaxLanguages.resetLanguages = new System.Collections.Generic.Dictionary<string, ISyntaxLanguage>();
        }

        /// <summary>
        /// Returns the primary host language of the document, creating it once per document.
        /// </summary>
        /// <param name="codeDocument">The <see cref="ICodeDocument" />.</param>
        /// <param name="createNew">Whether to create a new instance even if an existing one is found.</param>
        /// <returns>The <see cref="ISyntaxLanguage" /></returns>
        internal static ISyntaxLanguage GetPrimaryLanguage(this ICodeDocument codeDocument, bool createNew)
        {
            // The resolved string is used only as the property key in the document's property bag,
            // so this language is stored per document, not in the static caches.
            string key = StringResolver.ResolveString(1000);

            // The creator delegate is built lazily on the first call and then reused for every
            // later document.
            if ((SyntaxLanguages.primaryLanguageCreator == null))
            {
                // For performance, the creator is created once and cached afterwards
                SyntaxLanguages.primaryLanguageCreator = new QuaneniaSoftware.Text.Utility.PropertyDictionary.Creator<ISyntaxLanguage>(SyntaxLanguages.CreateCsharpHostLanguage);
            }

            // The creator runs only when the document has no value under the key yet. Later calls
            // on the same document get the stored instance back, so each document ends up with
            // exactly one primary host language, and that instance keeps its parser services.
            return codeDocument.Properties.GetOrCreateSingleton<ISyntaxLanguage>(key, SyntaxLanguages.primaryLanguageCreator);
        }

        /// <summary>
        /// Returns the secondary host language of the document, creating it once per document.
        /// </summary>
        /// <param name="codeDocument">The <see cref="ICodeDocument" />.</param>
        /// <param name="createNew">Whether to create a new instance even if an existing one is found.</param>
        /// <returns>The <see cref="ISyntaxLanguage" /></returns>
        internal static ISyntaxLanguage GetSecondaryLanguage(this ICodeDocument codeDocument, bool createNew)
        {
            // Works like GetPrimaryLanguage but uses a different property key, so a document can
            // hold a primary and a secondary host language side by side.
            string key = StringResolver.ResolveString(1033);

            // As with the primary creator, the delegate is built once and then shared across all
            // documents.
            if ((SyntaxLanguages.secondaryLanguageCreator == null))
            {
                // For performance, the creator is created once and cached afterwards
                SyntaxLanguages.secondaryLanguageCreator = new QuaneniaSoftware.Text.Utility.PropertyDictionary.Creator<ISyntaxLanguage>(SyntaxLanguages.CreateVBHostLanguage);
            }

            // CreateVBHostLanguage runs at most once per document; later calls return the same
            // stored instance.
            return codeDocument.Properties.GetOrCreateSingleton<ISyntaxLanguage>(key, SyntaxLanguages.secondaryLanguageCreator);
        }

        /// <summary>
        /// Updates the language of the document for the host language.
        /// </summary>
        /// <param name="codeDocument">The <see cref="ICodeDocument" />.</param>
        /// <param name="csHostLanguage">The host language.</param>
        /// <param name="createNew">Whether to create a new instance even if an existing one is found.</param>
        /// <param name="reset">Whether to reset language (to force re-register everything)</param>
        internal static void AssignLanguage(this ICodeDocument codeDocument, string csHostLanguage, bool createNew = true, bool reset = false)
        {
            // GetCombinedCustomLanguageForHostLanguage reads the pair's Key as the output language
            // and its Value as the host language. The comparison further down builds a fresh pair
            // from the same two strings.
            System.Collections.Generic.KeyValuePair<string, string> hostLanguage = GetHostLanguageInfo(csHostLanguage);

            ISyntaxLanguage currentLanguage = codeDocument.Language;
            // The language is replaced when the document has none yet, or when the current
            // language's type name matches the resolved name. In every other case the else-if
            // branch decides.
            if ((currentLanguage == null) || (codeDocument.Language.GetType().Name == StringResolver.ResolveString(1066)))
            {
                // When reset is true, the lookup goes to the separate reset cache, so the normally
                // cached instance for this pair is left untouched.
                ISyntaxLanguage vBSyntaxLanguage = hostLanguage.GetCombinedCustomLanguageForHostLanguage(reset);

                // UnregisterParser runs on the returned instance before it is assigned, so the
                // document gets the language in that state. With reset, a cached instance is
                // returned again on later calls and gets the same call again.
                if (reset) vBSyntaxLanguage.UnregisterParser();

                codeDocument.Language = vBSyntaxLanguage;
            }

            else if (!GetCombinedDocumentLanguageKey(codeDocument).Equals(new System.Collections.Generic.KeyValuePair<string, string>(hostLanguage.Key, hostLanguage.Value)))
            {
                // This does the same as the first branch; it runs only when the document already
                // has a language built for a different pair.
                ISyntaxLanguage vBSyntaxLanguage = hostLanguage.GetCombinedCustomLanguageForHostLanguage(reset);

                if (reset) vBSyntaxLanguage.UnregisterParser();

                // Assigning the shared cached instance means every document using this pair shares
                // one lexer and one set of services.
                codeDocument.Language = vBSyntaxLanguage;
            }
        }

        /// <summary>
        /// Creates an optimized language for the specified language key.
        /// </summary>
        /// <param name="language">The language key.</param>
        /// <param name="isHostLanguage">if set to <c>true</c> a host (C# or VB) language is created.</param>
        /// <param name="keepParser">if set to <c>true</c> the parser services of a host language are kept.</param>
        /// <returns>The <see cref="ISyntaxLanguage" />.</returns>
        internal static ISyntaxLanguage CreateLanguage(this string language, bool isHostLanguage, bool keepParser)
        {
            // Each path assigns this before using it. The host path returns early, while every
            // non-host path falls through to the shared SnapshotParser registration at the end.
            ISyntaxLanguage optimizedLanguage;

            // Host languages are built from only two choices and never get the SnapshotParser that
            // output languages receive.
            if (isHostLanguage)
            {
                // Only the key that matches the resolved VB name selects VB. Any other value, null
                // included, falls through to the C# host below.
                if (language != null && language == StringResolver.ResolveString(951))
                {
                    optimizedLanguage = new VBSyntaxLanguage();

                    // The combined build passes keepParser false, so the host inside a merged
                    // language loses its parser, project assembly and completion provider.
                    // CreateCsharpHostLanguage and CreateVBHostLanguage pass true, so only the
                    // per-document host languages keep them.
                    if (!keepParser)
                    {
                        optimizedLanguage.UnregisterService(typeof(IParser));
                        optimizedLanguage.UnregisterService(typeof(QuaneniaSoftware.Text.Languages.DotNet.Reflection.IProjectAssembly));
                        optimizedLanguage.UnregisterService(typeof(VBCompletionProvider));
                    }

                    // These editor services are removed whatever keepParser is: example text,
                    // parse-error tagging, quick info for collapsed regions and squiggles, and the
                    // documentation-comment auto completer.
                    optimizedLanguage.UnregisterService(typeof(IExampleTextProvider));
                    optimizedLanguage.UnregisterService(typeof(QuaneniaSoftware.Text.Tagging.Implementation.CodeDocumentTaggerProvider<QuaneniaSoftware.Text.Tagging.Implementation.ParseErrorTagger>));

                    optimizedLanguage.UnregisterService(typeof(QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation.CollapsedRegionQuickInfoProvider));
                    optimizedLanguage.UnregisterService(typeof(QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation.SquiggleTagQuickInfoProvider));

                    optimizedLanguage.UnregisterService(typeof(QuaneniaSoftware.Text.Languages.DotNet.IDocumentationCommentAutoCompleter));

                    // This returns before the SnapshotParser registration at the end of the
                    // method.
                    return optimizedLanguage;
                }

                // This is the host fallback for every key that is not VB, so an unrecognised host
                // key quietly gives C#.
                optimizedLanguage = new CSharpSyntaxLanguage();

                if (!keepParser)
                {
                    optimizedLanguage.UnregisterService(typeof(IParser));
                    optimizedLanguage.UnregisterService(typeof(QuaneniaSoftware.Text.Languages.DotNet.Reflection.IProjectAssembly));
                    optimizedLanguage.UnregisterService(typeof(CSharpCompletionProvider));
                }

                optimizedLanguage.UnregisterService(typeof(IExampleTextProvider));
                optimizedLanguage.UnregisterService(typeof(QuaneniaSoftware.Text.Tagging.Implementation.CodeDocumentTaggerProvider<QuaneniaSoftware.Text.Tagging.Implementation.ParseErrorTagger>));

                optimizedLanguage.UnregisterService(typeof(QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation.CollapsedRegionQuickInfoProvider));
                optimizedLanguage.UnregisterService(typeof(QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation.SquiggleTagQuickInfoProvider));

                optimizedLanguage.UnregisterService(typeof(QuaneniaSoftware.Text.Languages.DotNet.IDocumentationCommentAutoCompleter));

                return optimizedLanguage;
            }

            // For output languages, each key picks one language type, and that language's own
            // token tagger provider is removed while its lexer is kept for merging.
            if (language == StringResolver.ResolveString(780))
            {
                optimizedLanguage = new QuaneniaSoftware.Text.Languages.Assembly.AssemblySyntaxLanguage();
                optimizedLanguage.UnregisterService<QuaneniaSoftware.Text.Languages.Assembly.AssemblyTokenTaggerProvider>();
            }
            else if (language == StringResolver.ResolveString(793))
            {
                optimizedLanguage = new QuaneniaSoftware.Text.Languages.BatchFile.BatchFileSyntaxLanguage();
                optimizedLanguage.UnregisterService<QuaneniaSoftware.Text.Languages.BatchFile.BatchFileTokenTaggerProvider>();
            }
            else if (language == StringResolver.ResolveString(810))
            {
                optimizedLanguage = new QuaneniaSoftware.Text.Languages.C.CSyntaxLanguage();
                optimizedLanguage.UnregisterService<QuaneniaSoftware.Text.Languages.C.CTokenTaggerProvider>();
            }
            else if (language == StringResolver.ResolveString(815))
            {
                optimizedLanguage = new QuaneniaSoftware.Text.Languages.Cpp.CppSyntaxLanguage();
                optimizedLanguage.UnregisterService<QuaneniaSoftware.Text.Languages.Cpp.CppTokenTaggerProvider>();
            }
            else if (language == StringResolver.ResolveString(820))
            {
                // The same resolved key is passed as a host key by CreateCsharpHostLanguage. In
                // the host path, though, it only matters that the key is not the VB one.
                optimizedLanguage = new QuaneniaSoftware.Text.Languages.CSharp.CSharpSyntaxLanguage();
                optimizedLanguage.UnregisterService<QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenTaggerProvider>();
            }
            else if (language == StringResolver.ResolveString(825))
            {
                optimizedLanguage = new QuaneniaSoftware.Text.Languages.Css.CssSyntaxLanguage();
                optimizedLanguage.UnregisterService<QuaneniaSoftware.Text.Languages.Css.CssTokenTaggerProvider>();
            }
            else if (language == StringResolver.ResolveString(830))
            {
                // This language is loaded from a language definition embedded in the running
                // assembly, so the resolved resource name must match an embedded resource there.
                optimizedLanguage = new QuaneniaSoftware.Text.Implementation.SyntaxLanguageDefinitionSerializer().LoadFromStream(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(StringResolver.ResolveString(1099)));
                // A definition-loaded language uses the generic token tagger provider, so that
                // generic type is the one removed here.
                optimizedLanguage.UnregisterService<QuaneniaSoftware.Text.Tagging.Implementation.TokenTaggerProvider<QuaneniaSoftware.Text.Tagging.Implementation.TokenTagger>>();
            }
            else if (language == StringResolver.ResolveString(839))
            {
                optimizedLanguage = new QuaneniaSoftware.Text.Languages.IniFile.IniFileSyntaxLanguage();
                optimizedLanguage.UnregisterService<QuaneniaSoftware.Text.Languages.IniFile.IniFileTokenTaggerProvider>();
            }
            else if (language == StringResolver.ResolveString(852))
            {
                optimizedLanguage = new QuaneniaSoftware.Text.Languages.Java.JavaSyntaxLanguage();
                optimizedLanguage.UnregisterService<QuaneniaSoftware.Text.Languages.Java.JavaTokenTaggerProvider>();
            }
            else if (language == StringResolver.ResolveString(861))
            {
                optimizedLanguage = new QuaneniaSoftware.Text.Languages.Javascript.JScriptSyntaxLanguage();
                optimizedLanguage.UnregisterService<QuaneniaSoftware.Text.Languages.Javascript.JScriptTokenTaggerProvider>();
            }
            else if (language == StringResolver.ResolveString(874))
            {
                optimizedLanguage = new QuaneniaSoftware.Text.Languages.Lua.LuaSyntaxLanguage();
                optimizedLanguage.UnregisterService<QuaneniaSoftware.Text.Languages.Lua.LuaTokenTaggerProvider>();
            }
            else if (language == StringResolver.ResolveString(879))
            {
                optimizedLanguage = new QuaneniaSoftware.Text.Languages.Msil.MsilSyntaxLanguage();
                optimizedLanguage.UnregisterService<QuaneniaSoftware.Text.Languages.Msil.MsilTokenTaggerProvider>();
            }
            else if (language == StringResolver.ResolveString(888))
            {
                optimizedLanguage = new QuaneniaSoftware.Text.Languages.Pascal.PascalSyntaxLanguage();
                optimizedLanguage.UnregisterService<QuaneniaSoftware.Text.Languages.Pascal.PascalTokenTaggerProvider>();
            }
            else if (language == StringResolver.ResolveString(897))
            {
                optimizedLanguage = new QuaneniaSoftware.Text.Languages.Perl.PerlSyntaxLanguage();
                optimizedLanguage.UnregisterService<QuaneniaSoftware.Text.Languages.Perl.PerlTokenTaggerProvider>();
            }
            else if (language == StringResolver.ResolveString(906))
            {
                optimizedLanguage = new QuaneniaSoftware.Text.Languages.Php.PhpSyntaxLanguage();
                optimizedLanguage.UnregisterService<QuaneniaSoftware.Text.Languages.Php.PhpTokenTaggerProvider>();
            }
            else if (language == StringResolver.ResolveString(911))
            {
                optimizedLanguage = new QuaneniaSoftware.Text.Languages.PowerShell.PowerShellSyntaxLanguage();
                optimizedLanguage.UnregisterService<QuaneniaSoftware.Text.Languages.PowerShell.PowerShellTokenTaggerProvider>();
            }
            else if (language == StringResolver.ResolveString(928))
            {
                optimizedLanguage = new QuaneniaSoftware.Text.Languages.Python.PythonSyntaxLanguage();
                optimizedLanguage.UnregisterService<QuaneniaSoftware.Text.Languages.Python.PythonTokenTaggerProvider>();
            }
            else if (language == StringResolver.ResolveString(937))
            {
                optimizedLanguage = new QuaneniaSoftware.Text.Languages.Ruby.RubySyntaxLanguage();
                optimizedLanguage.UnregisterService<QuaneniaSoftware.Text.Languages.Ruby.RubyTokenTaggerProvider>();
            }
            else if (language == StringResolver.ResolveString(946))
            {
                optimizedLanguage = new QuaneniaSoftware.Text.Languages.Sql.SqlSyntaxLanguage();
                optimizedLanguage.UnregisterService<QuaneniaSoftware.Text.Languages.Sql.SqlTokenTaggerProvider>();
            }
            else if (language == StringResolver.ResolveString(951))
            {
                optimizedLanguage = new QuaneniaSoftware.Text.Languages.VB.VBSyntaxLanguage();
                optimizedLanguage.UnregisterService<QuaneniaSoftware.Text.Languages.VB.VBTokenTaggerProvider>();
            }
            else if (language == StringResolver.ResolveString(956))
            {
                optimizedLanguage = new QuaneniaSoftware.Text.Languages.VBScript.VBScriptSyntaxLanguage();
                optimizedLanguage.UnregisterService<QuaneniaSoftware.Text.Languages.VBScript.VBScriptTokenTaggerProvider>();
            }
            else if (language == StringResolver.ResolveString(969))
            {
                optimizedLanguage = new QuaneniaSoftware.Text.Languages.Xaml.XamlSyntaxLanguage();
                optimizedLanguage.UnregisterService<QuaneniaSoftware.Text.Languages.Xaml.XamlTokenTaggerProvider>();
            }
            else if (language == StringResolver.ResolveString(978))
            {
                optimizedLanguage = new QuaneniaSoftware.Text.Languages.Xml.Implementation.XmlSyntaxLanguage();
                optimizedLanguage.UnregisterService<QuaneniaSoftware.Text.Languages.Xml.Implementation.XmlTokenTaggerProvider>();
            }
            else
            {
                // Any key not matched above, including null, falls back to C# as the output
                // language, so a misspelled key gives C# highlighting with no error.
                optimizedLanguage = new QuaneniaSoftware.Text.Languages.CSharp.CSharpSyntaxLanguage();
                optimizedLanguage.UnregisterService<QuaneniaSoftware.Text.Languages.CSharp.CSharpTokenTaggerProvider>();
            }

            // Add an optimized parser regardless
            optimizedLanguage.RegisterService<IParser>(new SnapshotParser());

            // Every output language leaves here with a SnapshotParser registered as its IParser.
            return optimizedLanguage;
        }

        /// <summary>
        /// Returns the cached combined language for the language pair, creating it when missing.
        /// </summary>
        /// <param name="defaultLanguageKey">The output language key and the host language key.</param>
        /// <param name="reset">Whether the language should be reset</param>
        /// <returns>The <see cref="ISyntaxLanguage" />.</returns>
        private static ISyntaxLanguage GetCombinedCustomLanguageForHostLanguage(this System.Collections.Generic.KeyValuePair<string, string> defaultLanguageKey, bool reset)
        {
            // Generate combined language key from both language keys
            string combinedLanguageKey = defaultLanguageKey.Key + StringResolver.ResolveString(1200) + defaultLanguageKey.Value;

            // The cache key joins the output key and the host key with a resolved separator. For a
            // pair ("X", "Y") it becomes X, then the separator, then Y, so each ordered pair gets
            // its own entry.
            ISyntaxLanguage customLanguage = null;

            // Reset builds and normal builds live in separate dictionaries, because a reset build
            // also moves the host's token tagger onto the merged language; the two instances are
            // never mixed.
            if (reset)
            {
                SyntaxLanguages.resetLanguages.TryGetValue(combinedLanguageKey, out customLanguage);
            }
            else
            {
                SyntaxLanguages.cachedLanguages.TryGetValue(combinedLanguageKey, out customLanguage);
            }

            // On a cache miss, a new output language and a new host language are created and
            // merged; nothing is shared with any earlier build.
            if (customLanguage == null)
            {
                // Create new language from both optimized languages
                ISyntaxLanguage mergedLanguage = defaultLanguageKey.Key.CreateLanguage(false, false);
                // The host is built without its parser because here it supplies only its lexer
                // and, on reset, its token tagger provider.
                ISyntaxLanguage hostLanguage = defaultLanguageKey.Value.CreateLanguage(true, false);

                // Merge the lexers
                mergedLanguage.MergeLanguage(hostLanguage, reset);
                // The order matters. MergeLanguage puts the host-scope state at index 0 of the
                // default state's children, then MergeT4Language inserts the block state at index
                // 0. For example, children [a, b] become [host, a, b] and then [block, host, a,
                // b], so the block state ends up ahead of the host-scope state.
                mergedLanguage.MergeT4Language();

                if (reset)
                {
                    // Dictionary.Add throws if the key already exists. It is reached only after
                    // TryGetValue missed for the same key in the same dictionary.
                    SyntaxLanguages.resetLanguages.Add(combinedLanguageKey, mergedLanguage);
                }
                else
                {
                    SyntaxLanguages.cachedLanguages.Add(combinedLanguageKey, mergedLanguage);
                }

                customLanguage = mergedLanguage;
            }

            // Callers get either the cached instance or the one just stored, so later calls with
            // the same key and reset flag return this same object.
            return customLanguage;
        }

        /// <summary>
        /// Merges the lexer of the host language into the lexer of the language.
        /// </summary>
        /// <param name="language">The <see cref="ISyntaxLanguage" />.</param>
        /// <param name="hostLanguage">The host <see cref="ISyntaxLanguage" />.</param>
        /// <param name="reset">Whether the language is reset.</param>
        private static void MergeLanguage(this ISyntaxLanguage language, ISyntaxLanguage hostLanguage, bool reset)
        {
            // On reset, the host's token tagger provider is moved: it is taken from the host,
            // registered on the merged language, and then unregistered from the host. For any host
            // key other than the two checked, nothing moves.
            if (reset)
            {
                // Follow host language rules
                if (hostLanguage.Key == StringResolver.ResolveString(820))
                {
                    language.RegisterService(hostLanguage.GetService<CSharpTokenTaggerProvider>());
                    hostLanguage.UnregisterService(typeof(CSharpTokenTaggerProvider));
                }
                else if (hostLanguage.Key == StringResolver.ResolveString(983))
                {
                    language.RegisterService(hostLanguage.GetService<VBTokenTaggerProvider>());
                    hostLanguage.UnregisterService(typeof(VBTokenTaggerProvider));
                }
            }

            // The output lexer must be an IDynamicLexer and the host lexer an IMergableLexer. The
            // as casts give null otherwise, and the member access that follows would then throw.
            IDynamicLexer csLexer = language.GetService<ILexer>() as IDynamicLexer;
            // The lexer key is renamed to the output key, then the same separator used for the
            // cache key, then the host key.
            csLexer.Key = language.Key + StringResolver.ResolveString(1200) + hostLanguage.Key;
            IMergableLexer hostLexer = hostLanguage.GetService<ILexer>() as IMergableLexer;

            // Keys of all non-default states are collected up front with ToList. That keeps the
            // states added later, the host-scope state and the GUID-keyed states, out of the loop
            // below.
            var getTokenKeysForLanguageTags = csLexer.LexicalStates.Where(p => p != csLexer.DefaultLexicalState).Select(GetTokenKeyForTagName).ToList();
            // All lexer edits below happen inside one change batch on the output lexer.
            using (csLexer.CreateChangeBatch())
            {
                // This adds the state that switches from the default state into the host language.
                MergeWithParserLanguage(csLexer, hostLexer, hostLanguage, csLexer.DefaultLexicalState);

                // One classification type is used for the scope start and end groups of every
                // state added in the loop.
                IClassificationType type = CreateClassificationTypeForMultilanguageScopes();

                // Each original non-default state loses its last pattern group, if it has any, and
                // gains a new child state that switches into the host language.
                foreach (var tokenKey in getTokenKeysForLanguageTags)
                {
                    // The guard keeps RemoveAt from being called on an empty group collection,
                    // which would throw.
                    if (csLexer.LexicalStates[tokenKey].LexicalPatternGroups.Count > 0)
                    {
                        csLexer.LexicalStates[tokenKey].LexicalPatternGroups.RemoveAt(csLexer.LexicalStates[tokenKey].LexicalPatternGroups.Count - 1);
                    }

                    // A new GUID gives each added state a unique key, so adding several of them to
                    // the lexer's states does not clash.
                    var lexicalState = new DynamicLexicalState(Guid.NewGuid().ToString());

                    // The start group is a regular expression and the end group is explicit text.
                    // Both use the same token ids as MergeWithParserLanguage, so code reading
                    // tokens sees the same scope ids whichever state opened the scope.
                    DynamicLexicalPatternGroup dynamicLexicalStartPattern = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.RegularExpression, StringResolver.ResolveString(1205), type);
                    dynamicLexicalStartPattern.TokenId = ScopeStartTokenId;
                    dynamicLexicalStartPattern.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(1242)));
                    dynamicLexicalStartPattern.LookBehindPattern = StringResolver.ResolveString(1275);

                    DynamicLexicalPatternGroup dynamicLexicalEndPattern = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(1288), type);
                    dynamicLexicalEndPattern.TokenId = ScopeEndTokenId;
                    dynamicLexicalEndPattern.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(1321)));
                    dynamicLexicalEndPattern.LookBehindPattern = StringResolver.ResolveString(1275);

                    // The scope is built from the two groups, with the ancestor end-scope check
                    // turned off.
                    DynamicLexicalScope dynamicLexicalScope = new DynamicLexicalScope()
                    {
                        StartLexicalPatternGroup = dynamicLexicalStartPattern,
                        EndLexicalPatternGroup = dynamicLexicalEndPattern,
                        IsAncestorEndScopeCheckEnabled = false,
                    };

                    lexicalState.LexicalScopes.Add(dynamicLexicalScope);
                    // Inside this state the host lexer takes over from its default state.
                    lexicalState.Transition = new LexicalStateTransition(hostLanguage, hostLexer.DefaultLexicalState, null);
                    // The state is first added to the lexer itself and then appended as a child of
                    // the original state. It is appended at the end here, unlike the index-0
                    // insert used for the default state.
                    csLexer.LexicalStates.Add(lexicalState);
                    csLexer.LexicalStates[tokenKey].ChildLexicalStates.Add(lexicalState);
                }
            }
        }

        /// <summary>
        /// Adds a lexical state that transitions into the host language and makes it the first child of the parent state.
        /// </summary>
        /// <param name="lexer">The lexer the state is added to.</param>
        /// <param name="hostLexer">The lexer of the host language.</param>
        /// <param name="hostLanguage">The host language.</param>
        /// <param name="parentState">The parent state.</param>
        /// <returns>The added <see cref="DynamicLexicalState" />.</returns>
        private static DynamicLexicalState MergeWithParserLanguage(IDynamicLexer lexer, IMergableLexer hostLexer, ISyntaxLanguage hostLanguage, DynamicLexicalState parentState)
        {
            // The state id is 0, the same id MergeT4Language gives its block state.
            int countInt = 0;
            // The key is a fixed resolved string, so this method can add only one such state to a
            // given lexer.
            DynamicLexicalState mergeTokenState = new DynamicLexicalState(countInt, StringResolver.ResolveString(1376));
            // The default token key applies to text inside this state that matches no other
            // pattern.
            mergeTokenState.DefaultTokenKey = StringResolver.ResolveString(1393);

            // The scope start and end groups below share this classification type.
            IClassificationType type = CreateClassificationTypeForMultilanguageScopes();

            DynamicLexicalScope dynamicScope = new DynamicLexicalScope();
            mergeTokenState.LexicalScopes.Add(dynamicScope);

            // The start pattern here is a different resolved pattern from the one used for the
            // per-state scopes in MergeLanguage. The end pattern and both token ids are the same.
            dynamicScope.StartLexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.RegularExpression, StringResolver.ResolveString(1205), type);
            dynamicScope.StartLexicalPatternGroup.TokenId = ScopeStartTokenId;
            dynamicScope.StartLexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(1414)));
            dynamicScope.StartLexicalPatternGroup.LookBehindPattern = StringResolver.ResolveString(1275);

            dynamicScope.EndLexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(1288), type);
            dynamicScope.EndLexicalPatternGroup.TokenId = ScopeEndTokenId;
            dynamicScope.EndLexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(1321)));
            dynamicScope.EndLexicalPatternGroup.LookBehindPattern = StringResolver.ResolveString(1275);

            // Text inside the scope is lexed by the host language, starting from its default
            // state.
            mergeTokenState.Transition = new LexicalStateTransition(hostLanguage, hostLexer.DefaultLexicalState, null);

            // Add a new state for the host language
            lexer.LexicalStates.Add(mergeTokenState);

            // Inserting at index 0 places this state before the parent's existing children, until
            // MergeT4Language inserts its own state ahead of it.
            parentState.ChildLexicalStates.Insert(0, mergeTokenState);

            return mergeTokenState;
        }

        /// <summary>
        /// Registers the highlighting of template blocks and merges the template block lexer into the language.
        /// </summary>
        /// <param name="language">The <see cref="ISyntaxLanguage" />.</param>
        private static void MergeT4Language(this ISyntaxLanguage language)
        {
            QuaneniaSoftware.Text.Languages.T4Pragma.T4PragmaSyntaxLanguage t4Language = new QuaneniaSoftware.Text.Languages.T4Pragma.T4PragmaSyntaxLanguage();
            IHighlightingStyleRegistry registry = QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.AmbientHighlightingStyleRegistry.Instance;
            // The highlighting style registry is ambient and shared across the process, so the
            // classification type is looked up by key before it is created.
            IClassificationType classificationType = registry.GetClassificationType(StringResolver.ResolveString(1326));

            if (classificationType == null)
            {
                // Register a yellow highlight once
                classificationType = new QuaneniaSoftware.Text.Implementation.ClassificationType(StringResolver.ResolveString(1326), StringResolver.ResolveString(1351));
                // The style uses a black foreground on an opaque background with RGB components
                // 255, 238 and 98. Later merges find it in the registry and reuse it.
                registry.Register(classificationType, new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle(System.Windows.Media.Brushes.Black, new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 238, 98))));
            }

            IDynamicLexer lexer = language.GetService<ILexer>() as IDynamicLexer;
            DynamicLexer t4Lexer = t4Language.GetService<ILexer>() as DynamicLexer;

            using (lexer.CreateChangeBatch())
            {
                // The block state is added to the lexer and then inserted first among the default
                // state's children, ahead of the host-scope state.
                DynamicLexicalState blockState = new DynamicLexicalState(0, StringResolver.ResolveString(1451));
                blockState.DefaultTokenKey = StringResolver.ResolveString(1476);
                lexer.LexicalStates.Add(blockState);
                lexer.DefaultLexicalState.ChildLexicalStates.Insert(0, blockState);

                DynamicLexicalScope blockScope = new DynamicLexicalScope();
                blockState.LexicalScopes.Add(blockScope);

                // Block start and end carry their own token ids, BlockStartTokenId and
                // BlockEndTokenId, and use the registered highlight classification. The end group
                // reuses the same end pattern as the host scopes.
                blockScope.StartLexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.RegularExpression, StringResolver.ResolveString(1505), classificationType);
                blockScope.StartLexicalPatternGroup.TokenId = BlockStartTokenId;
                blockScope.StartLexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(1550)));
                blockScope.StartLexicalPatternGroup.LookBehindPattern = StringResolver.ResolveString(1275);

                blockScope.EndLexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(1555), classificationType);
                blockScope.EndLexicalPatternGroup.TokenId = BlockEndTokenId;
                blockScope.EndLexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(1321)));
                blockScope.EndLexicalPatternGroup.LookBehindPattern = StringResolver.ResolveString(1275);

                blockState.Transition = new LexicalStateTransition(t4Language, t4Lexer.DefaultLexicalState, null);
            }
        }

        /// <summary>
        /// Creates the primary host language with its parser.
        /// </summary>
        /// <returns>The <see cref="ISyntaxLanguage" />.</returns>
        private static ISyntaxLanguage CreateCsharpHostLanguage()
        {
            // This is used only as the creator in GetPrimaryLanguage. With keepParser set to true,
            // the primary host keeps its parser, project assembly and completion provider.
            bool isHostLanguage = true;
            bool keepParser = true;

            // In the host path, CreateLanguage only tests for the VB key, so this key always
            // yields the C# host.
            return StringResolver.ResolveString(820).CreateLanguage(isHostLanguage, keepParser);
        }

        /// <summary>
        /// Creates the secondary host language with its parser.
        /// </summary>
        /// <returns>The <see cref="ISyntaxLanguage" />.</returns>
        private static ISyntaxLanguage CreateVBHostLanguage()
        {
            // This is used only as the creator in GetSecondaryLanguage, and it keeps the parser
            // services.
            bool isHostLanguage = true;
            bool keepParser = true;

            // This key matches the VB test in CreateLanguage's host path.
            return StringResolver.ResolveString(951).CreateLanguage(isHostLanguage, keepParser);
        }

        /// <summary>
        /// Returns the key of the lexical state.
        /// </summary>
        /// <param name="state">The DynamicLexicalState.</param>
        /// <returns>The key of the state.</returns>
        private static string GetTokenKeyForTagName(DynamicLexicalState state)
        {
            // The method is used as the Select selector in MergeLanguage when it collects the keys
            // of the original states.
            DynamicLexicalState lexicalState = state;
            return lexicalState.Key;
        }
    }
}
