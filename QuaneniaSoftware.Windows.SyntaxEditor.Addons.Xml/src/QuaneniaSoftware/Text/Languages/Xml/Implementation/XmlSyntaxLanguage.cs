using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Languages.Xml;
using QuaneniaSoftware.Text.Analysis;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

namespace QuaneniaSoftware.Text.Languages.Xml.Implementation
{
    /// <summary>
    /// Represents a syntax language that defines an XML language.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
    public class XmlSyntaxLanguage : SyntaxLanguage, IEditorDocumentTextChangeEventSink
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="XmlSyntaxLanguage"/> class.
        /// </summary>
        public XmlSyntaxLanguage() : 
            base(@"XML")
        {
            // Create and register a classification type provider
            XmlClassificationTypeProvider classificationTypeProvider = new XmlClassificationTypeProvider();
            // Every classification type must be registered before the lexer and token tagger
            // provider below receive this provider, since both are built from it.
            classificationTypeProvider.RegisterAll();

            // Create and register a lexer
            this.RegisterLexer(new XmlLexer(classificationTypeProvider));

            // Create and register a token tagger provider
            this.RegisterService(new XmlTokenTaggerProvider(classificationTypeProvider));

            // Create and register a commenter
            RangeLineCommenter commenter = new RangeLineCommenter();
            // Commenting wraps the selected range in one XML comment block, because XML has no
            // single-line comment form.
            commenter.StartDelimiter = @"<!--";
            commenter.EndDelimiter = @"-->";
            this.RegisterService<ILineCommenter>(commenter);

            // Create and register an example text provider
            this.RegisterService<IExampleTextProvider>(new XmlExampleTextProvider());

            // Create and register a parser
            this.RegisterParser(new XmlParser());
            // Parse error tags are built from the parser's results, so this provider does nothing
            // unless a parser is registered first.
            this.RegisterService(new CodeDocumentTaggerProvider<ParseErrorTagger>(typeof(ParseErrorTagger)));

            // Create and register a validator
            this.RegisterXmlValidator(new XmlValidator());

            // Create and register an outliner
            this.RegisterOutliner(new XmlOutliner());

            // Create and register services that provide completion and quick info
            this.RegisterService<CollapsedRegionQuickInfoProvider>(new CollapsedRegionQuickInfoProvider());
            this.RegisterService(new XmlCompletionProvider());
            this.RegisterService(new XmlQuickInfoProvider());
            this.RegisterService(new SquiggleTagQuickInfoProvider());

            // Create and register services that provide auto-complete of end tags
            this.RegisterXmlEndTagAutoCompleter(new XmlEndTagAutoCompleter());

            // Create and register a text formatter
            this.RegisterTextFormatter(new XmlTextFormatter());

            // Create and register an indent provider
            this.RegisterIndentProvider(new XmlIndentProvider());

            // Create and register a code block finder
            this.RegisterCodeBlockFinder(new XmlCodeBlockFinder());

            // Register the IEditorDocumentTextChangeEventSink service
            this.RegisterService<IEditorDocumentTextChangeEventSink>(this);
        }

        #region IEditorDocumentTextChangeEventSink Interface Implementation

        /// <summary>
        /// Notifies that the document text has changed.
        /// </summary>
        /// <param name="e">An <see cref="EditorSnapshotChangedEventArgs"/> that contains the event data.</param>
        /// <param name="editor">The <see cref="SyntaxEditor"/>.</param>
        void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e)
        {
            // The explicit interface members only forward to the protected virtual methods, so
            // subclasses override those methods rather than reimplementing the interface.
            this.OnDocumentTextChanged(editor, e);
        }

        /// <summary>
        /// Notifies that the document text is changing.
        /// </summary>
        /// <param name="e">An <see cref="EditorSnapshotChangingEventArgs"/> that contains the event data.</param>
        /// <param name="editor">The <see cref="SyntaxEditor"/>.</param>
        void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanging(SyntaxEditor editor, EditorSnapshotChangingEventArgs e)
        {
            this.OnDocumentTextChanging(editor, e);
        }

        /// <summary>
        /// Returns the <see cref="IXmlContext"/> at the specified offset of a view.
        /// </summary>
        internal static IXmlContext GetContext(IEditorView view, int offset)
        {
            return new XmlContextFactory().CreateContext(new TextSnapshotOffset(view.CurrentSnapshot, offset));
        }

        /// <summary>
        /// The check stops a second completion session from being requested while one is already
        /// open.
        /// </summary>
        internal static void ShowCompletionIfNeeded(IEditorView view)
        {
            if (!view.SyntaxEditor.IntelliPrompt.Sessions.Contains(IntelliPromptSessionTypes.Completion))
                view.IntelliPrompt.RequestCompletionSession();
        }

        /// <summary>
        /// Raises the DocumentTextChanged event.
        /// </summary>
        /// <param name="e">An <see cref="EditorSnapshotChangedEventArgs"/> that contains the event data.</param>
        /// <param name="editor">The <see cref="SyntaxEditor"/>.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        protected virtual void OnDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e)
        {
            // With a null editor or null event data there is nothing to inspect, so the change is
            // ignored.
            if ((editor == null) || (e == null)) return;

            string typedText = e.TypedText;
            // A null typed text means the change was not plain typing, for example a paste or
            // programmatic edit, and it never opens a prompt.
            if (typedText == null) return;

            switch (typedText)
            {
                case "<":
                    // Completion after "<" only opens when the token at the caret is in lexical
                    // state 2. Typing "<" in other states does not prompt.
                    if ((editor.ActiveView.GetReader().Token != null) &&
                        (editor.ActiveView.GetReader().Token.LexicalStateId == 2))
                        ShowCompletionIfNeeded(editor.ActiveView);
                    break;
                case "/":
                    // After "/" completion opens in lexical state 1 or 2, which also covers an end
                    // tag started with "</".
                    if ((editor.ActiveView.GetReader().Token != null) &&
                        ((editor.ActiveView.GetReader().Token.LexicalStateId == 1) ||
                            (editor.ActiveView.GetReader().Token.LexicalStateId == 2)))
                        ShowCompletionIfNeeded(editor.ActiveView);
                    break;
                case ">":
                    // Check if the tag should be entirely closed
                    IXmlEndTagAutoCompleter autoCompleter = this.GetXmlEndTagAutoCompleter();
                    // When no end tag auto-completer is registered, typing ">" does nothing more.
                    if (autoCompleter != null)
                        autoCompleter.AutoComplete(editor.ActiveView);
                    break;
                default:
                    ITextSnapshotReader reader = editor.ActiveView.GetReader();
                    // The character just after the caret decides the path: a quote suggests an
                    // attribute value, while ">" or white space suggests the end of a tag.
                    char attributeQuoteChar = reader.PeekCharacter();
                    switch (attributeQuoteChar)
                    {
                        case '"':
                        case '\'':
                            // Check if it's an attribute value element
                            IToken token = reader.Token;
                            // The prompt only applies when the token at the caret has id 12012.
                            if ((token != null) && (token.Id == XmlTokenId.StartTagAttributeValueEndDelimiter))
                            {
                                // Stepping back one character makes the reverse peek return the
                                // character before the one just typed. If that also matches the
                                // quote, the value between the two quotes is empty.
                                reader.ReadCharacterReverse();
                                if (reader.PeekCharacterReverse() == attributeQuoteChar)
                                {
                                    // Check for an empty attribute value
                                    ShowCompletionIfNeeded(editor.ActiveView);
                                }
                            }
                            break;
                        default:
                            // Only a single typed letter counts, so pasted text or a digit never
                            // opens the prompt.
                            if ((e.TypedText.Length == 1) && char.IsLetter(e.TypedText[0]))
                            {
                                if ((attributeQuoteChar == '>') || char.IsWhiteSpace(attributeQuoteChar))
                                {
                                    token = reader.Token;
                                    if ((token != null) && ((token.Id == XmlTokenId.StartTagText) || (token.Id == XmlTokenId.StartTagEndDelimiter)))
                                    {
                                        // This walks back over the token before the caret. It must
                                        // have id 12008 and length 1, and the token before it must
                                        // have id 12004, before the reader moves forward again.
                                        token = reader.ReadTokenReverse();
                                        if ((token != null) && (token.Id == XmlTokenId.StartTagAttributeName) && (token.Length == 1))
                                        {
                                            token = reader.PeekTokenReverse();
                                            if ((token != null) && (token.Id == XmlTokenId.StartTagText))
                                            {
                                                // The reader moves forward once, and a second time
                                                // when white space follows the caret, so that the
                                                // peek below looks at the token after the word being
                                                // typed.
                                                reader.ReadToken();
                                                if (char.IsWhiteSpace(attributeQuoteChar))
                                                    reader.ReadToken();

                                                token = reader.PeekToken();
                                                // Completion opens only when the next token has id
                                                // 12006 or 12008.
                                                if ((token != null) && ((token.Id == XmlTokenId.StartTagEndDelimiter) || (token.Id == XmlTokenId.StartTagAttributeName)))
                                                    ShowCompletionIfNeeded(editor.ActiveView);
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Raises the DocumentTextChanging event.
        /// </summary>
        /// <param name="e">An <see cref="EditorSnapshotChangingEventArgs"/> that contains the event data.</param>
        /// <param name="editor">The <see cref="SyntaxEditor"/>.</param>
        protected virtual void OnDocumentTextChanging(SyntaxEditor editor, EditorSnapshotChangingEventArgs e)
        {
        }

        #endregion
        
        public void ShowAboutWindow()
        {
        }
    }
}
