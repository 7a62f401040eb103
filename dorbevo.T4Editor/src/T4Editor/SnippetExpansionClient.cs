/*
 * Connects a Visual Studio text view to the snippet expansion manager, and also supplies context
 * help and go-to-definition for the symbol at the caret. The constructor records the editor
 * services and hooks the view's close and content-type events. It then adds this object to the
 * view's command filter chain, and on first use fills two static snippet lists from the expansion
 * manager, one per language GUID. When the user picks a snippet, OnItemChosen inserts it through
 * the _expansion field at _startPosition, and the manager calls FormatSpan to re-indent the
 * inserted lines. The help and definition lookups map the caret into the parsed document, resolve
 * the symbol there, and act on the first result only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using QuaneniaSoftware.Text.Languages.CSharp.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Resolution;
using QuaneniaSoftware.Text.Languages.T4Pragma;
using QuaneniaSoftware.Text.Languages.VB.Implementation;
using QuaneniaSoftware.Text.Lexing;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Editor;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Outlining;
using Microsoft.VisualStudio.Text.Tagging;
using Microsoft.VisualStudio.TextManager.Interop;
using Controls;
using Support;

namespace T4Editor
{
    /// <summary>
    /// code snippets
    /// 
    /// http://msdn.microsoft.com/en-us/library/guze3x7h(VS.80).aspx
    /// http://msdn.microsoft.com/en-us/library/microsoft.visualstudio.textmanager.interop.ivsexpansion.ivsexpansion.aspx
    /// </summary>
    internal partial class SnippetExpansionClient : IOleCommandTarget, IVsExpansionClient
    {
        /// <summary>
        /// Language GUIDs whose snippets fill PrimaryExpansions and SecondaryExpansions
        /// respectively; GetSnippets parses each one with new Guid, so each must stay a well-formed
        /// GUID string.
        /// </summary>
        internal const string PrimaryExpansionGuid = "{3A12D0B8-C26C-11D0-B442-00A0244A1DD2}";
        internal const string SecondaryExpansionGuid = "{694dd9b6-b865-4c5b-ad85-86356e9c88dc}";
        /// <summary>
        /// Represents the current start position for the expansion.
        /// </summary>
        private TextSpan _startPosition;
        /// <summary>
        /// Holds the view for the editor that is to display code snippets.
        /// </summary>
        private IWpfTextView _textView;
        /// <summary>
        /// Next command handler in the chain.
        /// </summary>
        private IOleCommandTarget _nextCommandHandler;
        /// <summary>
        /// Holds the editor view adapter instance.
        /// </summary>
        private IVsTextView _textViewAdapter;
        /// <summary>
        /// Holds the editor adapter factory instance.
        /// </summary>
        private IVsEditorAdaptersFactoryService _editorAdaptersFactoryService;
        /// <summary>
        /// An instance of the outlining manager service.
        /// We use this to get an outlining manager for a view when we need it.
        /// </summary>
        private IOutliningManagerService _outliningManagerService;
        /// <summary>
        /// The service used to align code.
        /// </summary>
        private ISmartIndentationService _indentationService;
        /// <summary>
        /// The service provider of the view adapter.
        /// </summary>
        private Microsoft.VisualStudio.OLE.Interop.IServiceProvider _serviceProvider;
        /// <summary>
        /// Holds the expansion manager instance.
        /// </summary>
        private IVsExpansionManager _expansionManager;
        /// <summary>
        /// Holds the expansion instance.
        /// </summary>
        private IVsExpansion _expansion;
        /// <summary>
        /// Holds the expansion session instance.
        /// </summary>
        private IVsExpansionSession _expansionSession;
        /// <summary>
        /// Language context.
        /// </summary>
        private Guid _langguid;

        /// <summary>
        /// Shared by every instance and filled by the first constructor that finds either list
        /// null; later instances reuse them. Each list holds only snippets that have a non-empty
        /// shortcut.
        /// </summary>
        internal static List<VsExpansion> PrimaryExpansions;
        internal static List<VsExpansion> SecondaryExpansions;


        /// <summary>
        /// Every step runs inside one try block, so a failure at any step is logged and the fields
        /// after it keep their defaults; for example, if GetViewAdapter throws, no command filter
        /// is added and the snippet lists stay as they were.
        /// </summary>
        public SnippetExpansionClient(IWpfTextView textView, IVsEditorAdaptersFactoryService _editorFactory, ISmartIndentationService smartIndentationService, IOutliningManagerService outliningService)
        {
            try
            {
                _indentationService = smartIndentationService;
                _outliningManagerService = outliningService;
                _editorAdaptersFactoryService = _editorFactory;
                _textView = textView;

                // Both handlers are attached before any adapter call, so they remain attached even
                // when a later step throws and is logged.
                _textView.Closed += _textView_Closed;
                _textView.TextBuffer.ContentTypeChanged += TextBuffer_ContentTypeChanged;

                _textViewAdapter = _editorAdaptersFactoryService.GetViewAdapter(textView);
                // AddCommandFilter inserts this object into the view's command chain and returns,
                // through the out parameter, the handler that commands are to be passed on to.
                _textViewAdapter.AddCommandFilter(this, out _nextCommandHandler);
                _serviceProvider = GetServiceProvider(_textViewAdapter);

                // Because the lists are static, enumeration runs only while one of them is null;
                // if either is missing, both are rebuilt from the same expansion manager.
                if (PrimaryExpansions == null || SecondaryExpansions == null)
                {
                    // reading the code snippet manager
                    var nextExpansionManager = GetVsExpansionManager(_serviceProvider);
                    PrimaryExpansions = GetSnippets(nextExpansionManager, PrimaryExpansionGuid);
                    SecondaryExpansions = GetSnippets(nextExpansionManager, SecondaryExpansionGuid);
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged; construction still completes, so the
                // object exists even when it is not wired into the view.
                AppDataLocation.Log("Error initializing Expansion Manager: {0}", new object[] { ex.Message });
            }
        }

        /// <summary>
        /// Calls the same handler used for the view's Closed event when the buffer switches to any
        /// content type other than C#; a null new type is ignored, and a switch to C# keeps the
        /// client attached.
        /// </summary>
        private void TextBuffer_ContentTypeChanged(object sender, ContentTypeChangedEventArgs e)
        {
            if (e.AfterContentType != null && e.AfterContentType.TypeName != "C#")
                _textView_Closed(this, EventArgs.Empty);
        }

        /// <summary>
        /// Ends the current expansion.
        /// </summary>
        /// <returns></returns>
        public int EndExpansion()
        {
            return VSConstants.S_OK;
        }

        /// <summary>
        /// Re-indents the lines covered by the inserted snippet.
        /// </summary>
        /// <param name="textLines"></param>
        /// <param name="outlineSpan"></param>
        /// <returns></returns>
        public int FormatSpan(IVsTextLines textLines, TextSpan[] outlineSpan)
        {
            // obtains a minimum start line number
            int iMinStartLine = outlineSpan.Min(span => span.iStartLine);

            // obtains a maximum end line number
            int iMaxEndLine = outlineSpan.Max(span => span.iEndLine);

            // One SmartIndenter is kept per view in its property bag, so the factory runs only on
            // the first call for this view. outlineSpan must hold at least one span, because Min
            // and Max throw on an empty sequence.
            var viewProperties = _textView.Properties;
            var indenter = viewProperties.GetOrCreateSingletonProperty(() => new SmartIndenter(_textView));
            indenter.ReindentLines(iMinStartLine, iMaxEndLine);

            return VSConstants.S_OK;
        }

        /// <summary>
        /// No expansion functions are provided.
        /// </summary>
        /// <param name="xmlFunctionNode"></param>
        /// <param name="bstrFieldName"></param>
        /// <param name="func"></param>
        /// <returns></returns>
        public int GetExpansionFunction(MSXML.IXMLDOMNode xmlFunctionNode, string bstrFieldName, out IVsExpansionFunction func)
        {
            // A null function with S_OK means snippet fields that name a function get none from
            // this client.
            func = null;
            return VSConstants.S_OK;
        }

        /// <summary>
        /// Every snippet kind is accepted.
        /// </summary>
        /// <returns></returns>
        public int IsValidKind(IVsTextLines pBuffer, TextSpan[] outlineSpan, string bstrKind, out int validKind)
        {
            // A value of 1 reports the kind as valid for any buffer, span and kind string.
            validKind = 1;
            return VSConstants.S_OK;
        }

        /// <summary>
        /// Every expansion type is accepted, regardless of the span location.
        /// </summary>
        /// <param name="pBuffer"></param>
        /// <param name="outlineSpan"></param>
        /// <param name="bstrTypes"></param>
        /// <param name="countTypes"></param>
        /// <param name="validType"></param>
        /// <returns></returns>
        public int IsValidType(IVsTextLines pBuffer, TextSpan[] outlineSpan, string[] bstrTypes, int countTypes, out int validType)
        {
            // A value of 1 reports the types as valid whatever the span location and type list.
            validType = 1;
            return VSConstants.S_OK;
        }

        /// <summary>
        /// The method is called from the Expansion Manager when a snippet expansion event occurs.
        /// </summary>
        /// <param name="pSession"></param>
        /// <returns></returns>
        public int OnAfterInsertion(IVsExpansionSession pSession)
        {
            return VSConstants.S_OK;

        }

        public int OnBeforeInsertion(IVsExpansionSession pSession)
        {
            return VSConstants.S_OK;
        }

        /// <summary>
        /// Is called every time the user chooses an item from the intellisense expansion snippet list
        /// </summary>
        /// <param name="pszTitle"></param>
        /// <param name="pszPath"></param>
        /// <returns></returns>
        public int OnItemChosen(string pszTitle, string pszPath)
        {
            // Inserts the chosen snippet at _startPosition through _expansion, which must be
            // non-null here. This client receives the session callbacks, the new session is stored
            // in _expansionSession, and the HRESULT from the insertion is returned unchanged.
            int hrr = _expansion.InsertNamedExpansion(pszTitle, pszPath, _startPosition, this, _langguid, 1, out _expansionSession);

            return hrr;
        }

        /// <summary>
        /// Positions the caret;empty implementation
        /// </summary>
        /// <param name="pBuffer"></param>
        /// <param name="outlineSpan"></param>
        /// <returns></returns>
        public int PositionCaretForEditing(IVsTextLines pBuffer, TextSpan[] outlineSpan)
        {
            return VSConstants.S_OK;
        }

        /// <summary>
        /// Shows the help topic for the token at the caret.
        /// </summary>
        private void ShowContextHelp()
        {
            // Asks the tagger for tags touching a zero-length span at the caret and keeps the last
            // one returned; no tag means no help.
            T4Tagger tagger = T4TaggerProvider.GetOrCreateTagger(_textView.TextBuffer);
            var caret = _textView.Caret;
            var tagSpan = tagger.GetTags(new NormalizedSnapshotSpanCollection(new SnapshotSpan(_textView.TextSnapshot, caret.Position.BufferPosition.Position, 0))).LastOrDefault();
            if (tagSpan == null)
                return;

            var helpService = Package.GetGlobalService(typeof(IVsHelpSystem)) as IVsHelpSystem;
            if (helpService == null)
                return;

            // The token's lexer selects the branch below; a null token ends the lookup without
            // showing help.
            var token = (IMergableToken)tagSpan.Tag.token;
            if (token == null)
                return;

            // A C# keyword is searched as its upper-cased text followed by a resource suffix. Any
            // other C# token is searched by the keyword from GetHelpKeyword, and nothing is shown
            // when that keyword is null or empty.
            if (token.Lexer is CSharpLexer)
            {
                if (CSharpTokenId.IsKeywordClassificationType(tagSpan.Tag.token.Id))
                {
                    helpService.ALinkSearch(tagSpan.Span.GetText().ToUpper() + StringResolver.ResolveString(22565), IntPtr.Zero, IntPtr.Zero);
                    return;
                }
                string keyword = GetHelpKeyword(tagSpan);
                if (!string.IsNullOrEmpty(keyword))
                {
                    helpService.ALinkSearch(keyword.ToUpper(), IntPtr.Zero, IntPtr.Zero);
                    return;
                }
            }
            else if (token.Lexer is VBLexer)
            {
                // VB follows the C# pattern, except that the resource string is placed before the
                // upper-cased keyword instead of after it.
                if (VBTokenId.IsKeywordClassificationType(tagSpan.Tag.token.Id))
                {
                    helpService.ALinkSearch(StringResolver.ResolveString(22586) + tagSpan.Span.GetText().ToUpper(), IntPtr.Zero, IntPtr.Zero);
                    return;
                }
                string keyword = GetHelpKeyword(tagSpan);
                if (!string.IsNullOrEmpty(keyword))
                {
                    helpService.ALinkSearch(keyword.ToUpper(), IntPtr.Zero, IntPtr.Zero);
                    return;
                }
            }
            else if (token.Lexer is T4PragmaLexer)
            {
                if (tagSpan.Tag.token.Id == T4PragmaTokenId.NativeType)
                {
                    string name = tagSpan.Span.GetText().ToLower();
                    T4CompletionEntry entry = null;
                    if (T4CompletionEntry.Entries.TryGetValue(name, out entry) && !string.IsNullOrEmpty(entry.HelpLink))
                    {
                        helpService.DisplayTopicFromURL(entry.HelpLink, IntPtr.Zero);
                        return;
                    }
                }
                helpService.DisplayTopicFromURL(StringResolver.ResolveString(22591), IntPtr.Zero);
                return;
            }
            else if (token.ClassificationType != null && token.ClassificationType.Key == StringResolver.ResolveString(1326))
            {
                helpService.DisplayTopicFromURL(StringResolver.ResolveString(22591), IntPtr.Zero);
            }
        }

        /// <summary>
        /// Resolves the symbol in the middle of the tagged span to a help keyword.
        /// </summary>
        /// <param name="tagSpan"></param>
        /// <returns></returns>
        private string GetHelpKeyword(ITagSpan<T4Tag> tagSpan)
        {
            // Takes the middle of the span with integer division; for example, a span starting at
            // 40 with length 7 gives 40 + 3 = 43, which falls inside the token rather than on its
            // edge.
            var point = new SnapshotPoint(tagSpan.Tag.vsSnapshot, tagSpan.Span.Start.Position + tagSpan.Span.Length / 2);
            QuaneniaSoftware.Text.ICodeDocument document = DocumentUtilities.ResolveDocumentForSnapshot(_textView.TextSnapshot);
            QuaneniaSoftware.Text.ITextSnapshot snapshot = DocumentUtilities.ResolveDocumentForSnapshot(_textView.TextSnapshot).CurrentSnapshot;
            int line = point.GetContainingLine().LineNumber;
            int column = point.Position - point.GetContainingLine().Start.Position;
            // Line and column come from the editor snapshot. The line is shifted by the document's
            // header line count, and on the first line the column by its column count, to reach
            // the matching offset in the parsed document.
            int offset = snapshot.PositionToOffset(new QuaneniaSoftware.Text.TextPosition(line + document.HeaderTextLines, column + (line == 0 ? document.HeaderTextColumns : 0)));
            var snapshotOffset = new QuaneniaSoftware.Text.TextSnapshotOffset(snapshot, offset);
            // The context is built with the C# factory at the mapped offset; without a target
            // expression there is nothing to resolve, and null is returned.
            IDotNetContext context = new CSharpContextFactory().CreateContext(snapshotOffset, DotNetContextKind.Self);

            if (context.TargetExpression != null)
            {
                var resultSet = context.Resolve();
                if (resultSet != null && resultSet.Results != null && resultSet.Results.Count > 0)
                {
                    // Only the first result is used. It is tested against each result kind in
                    // turn, and the first kind that matches decides the keyword.
                    var result = resultSet.Results[0];

                    var namespaceResult = result as INamespaceResolverResult;
                    if (namespaceResult != null)
                        return namespaceResult.FullName;

                    var typeResult = result as ITypeResolverResult;
                    if (typeResult != null)
                    {
                        // When the target is a literal that resolves to a type, a fixed resource
                        // keyword is returned instead of the type's name.
                        if (context.TargetExpression is LiteralExpression)
                            return StringResolver.ResolveString(107);
                        return GetTypeFullName(typeResult.Type);
                    }

                    var memberResult = result as ITypeMemberResolverResult;
                    // A member gives its declaring type's full name, then a resource separator,
                    // then the member name.
                    if (memberResult != null)
                        return memberResult.Member.DeclaringType.FullName + StringResolver.ResolveString(1691) + memberResult.Member.Name;

                    var parameterResult = result as IParameterResolverResult;
                    // A parameter or a variable gives the full name of its type, which is null
                    // when GetTypeFullName cannot name that type.
                    if (parameterResult != null)
                        return GetTypeFullName(parameterResult.Parameter.Type);

                    var variableResult = result as IVariableResolverResult;
                    if (variableResult != null)
                        return GetTypeFullName(variableResult.Variable.Type);
                }
            }
            return null;
        }

        /// <summary>
        /// Yields a name only for type definitions; a type parameter or any other reference kind
        /// gives null, which the callers pass on as no keyword.
        /// </summary>
        private string GetTypeFullName(ITypeReference type)
        {
            if (type is ITypeParameter)
                return null;

            var typeDefinition = type as ITypeDefinition;
            if (typeDefinition == null)
                return null;

            return typeDefinition.FullName;
        }

        /// <summary>
        /// Moves the caret to the declaration of the symbol at the caret, opening its file if needed.
        /// </summary>
        private void GotoDefinition()
        {
            // Stops when the caret position cannot be mapped to a snapshot offset.
            var caretOffset = DocumentUtilities.ToSnapshotOffset(_textView.Caret.Position.BufferPosition);
            if (!caretOffset.HasValue)
                return;

            IDotNetContext context = null;
            // The document's language key selects the VB or the C# context factory; any other key
            // leaves the context null and ends the lookup.
            string languageKey = DocumentUtilities.ResolveDocumentForBuffer(_textView.TextBuffer).Language.Key;
            if (languageKey == StringResolver.ResolveString(983))
                context = new VBContextFactory().CreateContext(caretOffset.Value, DotNetContextKind.Self);
            else if (languageKey == StringResolver.ResolveString(820))
                context = new CSharpContextFactory().CreateContext(caretOffset.Value, DotNetContextKind.Self);

            if (context == null)
                return;

            var resultSet = context.Resolve();
            if (resultSet == null || resultSet.Results == null || !resultSet.Results.Any())
                return;

            var document = DocumentUtilities.ResolveDocumentForBuffer(_textView.TextBuffer);
            var parseData = document.ParseData as IDotNetParseData;
            ITextView targetView = _textView;
            ITypeDefinition typeDefinition = null;
            ITypeMemberDefinition memberDefinition = null;
            IVariableDefinition variableDefinition = null;
            IParameterDefinition parameterDefinition = null;

            // The first result is tested against each kind in order, and each match overwrites the
            // definitions set before it. Member, variable and parameter results also fill in their
            // declaring member and declaring type.
            var typeResult = resultSet.Results[0] as ITypeResolverResult;
            if (typeResult != null)
                typeDefinition = typeResult.Type as ITypeDefinition;

            var memberResult = resultSet.Results[0] as ITypeMemberResolverResult;
            if (memberResult != null)
            {
                typeDefinition = memberResult.Member.DeclaringType;
                memberDefinition = memberResult.Member;
            }

            var variableResult = resultSet.Results[0] as IVariableResolverResult;
            if (variableResult != null)
            {
                typeDefinition = variableResult.Variable.DeclaringMember.DeclaringType;
                memberDefinition = variableResult.Variable.DeclaringMember;
                variableDefinition = variableResult.Variable;
            }

            var parameterResult = resultSet.Results[0] as IParameterResolverResult;
            if (parameterResult != null)
            {
                typeDefinition = parameterResult.Parameter.DeclaringMember.DeclaringType;
                memberDefinition = parameterResult.Parameter.DeclaringMember;
                parameterDefinition = parameterResult.Parameter;
            }

            // When the type's source file is not the current document, that file is opened and its
            // parse data is used. If the opened view's document has parse data of its own, that
            // parse data replaces the file's.
            var sourceFile = DropdownBarClient.FindSourceFile(document, typeDefinition);
            if (sourceFile != null && sourceFile.Key != document.FileName)
            {
                targetView = DropdownBarClient.OpenTextView(sourceFile.Key, _editorAdaptersFactoryService);
                parseData = (sourceFile as QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.SourceFile).ParseData;
                if (targetView != null)
                {
                    var targetDocument = DocumentUtilities.ResolveDocumentForBuffer(targetView.TextBuffer);
                    if (targetDocument != null && targetDocument.ParseData != null)
                        parseData = targetDocument.ParseData as IDotNetParseData;
                }
            }

            // The offset starts at -1 and is filled by reference; the caret moves only when the
            // returned offset is greater than zero and a target view exists.
            int declarationOffset = -1;
            DropdownBarClient.FindDeclarationOffset(parseData.Ast, ref declarationOffset, typeDefinition, memberDefinition, variableDefinition, parameterDefinition);
            if (declarationOffset > 0 && targetView != null)
            {
                // The offset belongs to the snapshot that was parsed, so it is translated to the
                // target buffer's current snapshot before any positioning.
                int position = PositionMapper.TranslateOffset(parseData.Snapshot, declarationOffset, targetView.TextBuffer.CurrentSnapshot);
                if (_outliningManagerService != null)
                {
                    var outliningManager = _outliningManagerService.GetOutliningManager(targetView);
                    if (outliningManager != null)
                    {
                        // Collapsed regions touching the one-character span at the target are
                        // expanded, so the caret is not placed inside hidden text.
                        var collapsedRegions = outliningManager.GetCollapsedRegions(new SnapshotSpan(targetView.TextBuffer.CurrentSnapshot, position, 1));
                        foreach (ICollapsed collapsed in collapsedRegions)
                        {
                            outliningManager.Expand(collapsed);
                        }
                    }
                }
                // The selection is cleared first, then the caret is moved to the declaration and
                // scrolled into view.
                targetView.Selection.Clear();
                targetView.Caret.MoveTo(new SnapshotPoint(targetView.TextBuffer.CurrentSnapshot, position));
                targetView.Caret.EnsureVisible();
            }
        }

        #region Helper functions

        /// <summary>
        /// Enumerates the expansions of the given language.
        /// </summary>
        /// <param name="expansionManager"></param>
        /// <param name="lang"></param>
        /// <returns></returns>
        private static List<VsExpansion> GetSnippets(IVsExpansionManager expansionManager, string lang)
        {
            // Copies every snippet of one language from the expansion manager into a managed list;
            // when the enumeration call fails or returns no enumerator, the list comes back empty.
            var expansions = new List<VsExpansion>();
            var guid = new Guid(lang);
            // obtain the expansion enumerator
            IVsExpansionEnumeration expansionEnumeration = null;
            // Requests the enumerator for the given language GUID, passing no type list.
            int hresult = expansionManager.EnumerateExpansions(guid, 0, null, 0, 0, 0, out expansionEnumeration);

            if (hresult == VSConstants.S_OK && null != expansionEnumeration)
            {
                uint celtFetched = 0;
                uint count = 0;
                var expansion = default(VsExpansion);
                // allocate the array that will be used to store the returned data
                var expansionArray = new IntPtr[1];
                // One unmanaged buffer sized for a single VsExpansion is reused on every Next call
                // and freed once after the loop.
                expansionArray[0] = Marshal.AllocCoTaskMem(Marshal.SizeOf(expansion));

                expansionEnumeration.GetCount(out count);

                // obtain the info for the next snippet
                for (uint i = 0; i < count; i++)
                {
                    // Fetches one entry per pass; a pass that fetches nothing adds nothing.
                    expansionEnumeration.Next(1, expansionArray, out celtFetched);

                    if (celtFetched > 0)
                    {
                        // PtrToStructure copies the buffer into a new managed struct, so the
                        // buffer can be overwritten on the next pass without changing entries
                        // already in the list.
                        expansion = (VsExpansion)Marshal.PtrToStructure(expansionArray[0], typeof(VsExpansion));
                        // Snippets without a shortcut are left out of the list.
                        if (!string.IsNullOrEmpty(expansion.shortcut))
                        {
                            expansions.Add(expansion);
                        }
                    }
                }

                // Freed only inside the success branch, which is the only branch where the buffer
                // was allocated.
                Marshal.FreeCoTaskMem(expansionArray[0]);
            }
            return expansions;
        }

        #endregion
    }
}
