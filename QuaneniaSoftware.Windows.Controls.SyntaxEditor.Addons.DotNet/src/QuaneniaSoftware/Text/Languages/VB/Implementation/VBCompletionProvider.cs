using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Resolution;
using QuaneniaSoftware.Text.Languages.DotNet.Resolution.Implementation;
using QuaneniaSoftware.Text.Languages.VB;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using Editor.IntelliPrompt;
using Support;

namespace QuaneniaSoftware.Text.Languages.VB.Implementation {
	/// <summary>
	/// Represents a VB code completion provider.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public partial class VBCompletionProvider: DotNetCompletionProviderBase, IEditorDocumentTextChangeEventSink {

		/// <summary>
		/// Gets/creates (if necessary) the context for the specified context type.
		/// </summary>
		/// <param name="offset">The offset in which to create the context.</param>
		/// <returns>A reference to a context at an offset.</returns>
		protected IDotNetContext CreateContext(TextSnapshotOffset offset) {
			// Builds a new context for an arbitrary snapshot offset, using the same conditional
			// kind as the view-based overload.
			return new VBContextFactory().CreateContext(offset, DotNetContextKind.Self);
		}

		/// <summary>
		/// Initializes a new instance of the VBCompletionProvider class.
		/// </summary>
		public VBCompletionProvider() : base("VB") {}

		/// <summary>
		/// Notifies the event sink that the current editor document text has changed.
		/// </summary>
		/// <param name="editor">The owning <see cref="SyntaxEditor"/>.</param>
		/// <param name="e">An <see cref="EditorSnapshotChangedEventArgs"/> that contains the event data.</param>
		void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e) {
			// Forwarded to a protected virtual method so derived providers can override the
			// handling.
			this.OnDocumentTextChanged(editor, e);
		}

		/// <summary>
		/// Notifies the event sink that the current editor document text is about to change.
		/// </summary>
		/// <param name="editor">The owning <see cref="SyntaxEditor"/>.</param>
		/// <param name="e">An <see cref="EditorSnapshotChangingEventArgs"/> that contains the event data.</param>
		void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanging(SyntaxEditor editor, EditorSnapshotChangingEventArgs e) {
			this.OnDocumentTextChanging(editor, e);
		}
		/// <summary>
		/// Populates the specified <see cref="Dictionary&lt;(Of &lt;(TKey, TValue&gt;)&gt;"/> with code snippet completions.
		/// </summary>
		/// <param name="completions">A <see cref="Dictionary&lt;(Of &lt;(TKey, TValue&gt;)&gt;"/> to populate.</param>
		/// <param name="view">The owning <see cref="IEditorView"/>.</param>
		private static void AddCodeSnippetCompletions(Dictionary<string, ICompletionItem> completions, IEditorView view) {
			// With no view, no snippets are added. Keyword items added earlier remain.
			if (view == null) return;

			// Get the snippet providers
			IList<ICodeSnippetProvider> codeSnippetProviders = view.SyntaxEditor.Document.GetServices<ICodeSnippetProvider>();
			// Snippets from every registered provider are merged into the same dictionary.
			if (codeSnippetProviders != null) {
				foreach(ICodeSnippetProvider codeSnippetProvider in codeSnippetProviders)
					AddCodeSnippetCompletions(completions, codeSnippetProvider.RootFolder);
			}
		}

		/// <summary>
		/// Populates the specified <see cref="Dictionary&lt;(Of &lt;(TKey, TValue&gt;)&gt;"/> with code snippet completions.
		/// </summary>
		/// <param name="completions">A <see cref="Dictionary&lt;(Of &lt;(TKey, TValue&gt;)&gt;"/> to populate.</param>
		/// <param name="folder">The <see cref="ICodeSnippetFolder"/> to add completions for.</param>
		private static void AddCodeSnippetCompletions(Dictionary<string, ICompletionItem> completions, ICodeSnippetFolder folder) {
			if (folder == null) return;

			// Add items
			if (folder.Items != null) {
				foreach(ICodeSnippetMetadata codeSnippet in folder.Items) {
					// Make sure the shortcut isn't empty
					if ((codeSnippet != null) && (!string.IsNullOrEmpty(codeSnippet.Shortcut)))
						completions[codeSnippet.Shortcut] = new CompletionItem(codeSnippet.Shortcut, new CommonImageSourceProvider(CommonImage.Snippet), new CodeSnippetContentProvider(codeSnippet), codeSnippet.Shortcut, null, codeSnippet);
				}
			}

			// Process folders
			if (folder.Folders != null) {
				// Recurses through the whole folder tree. Depth is bounded only by the folder
				// structure.
				foreach(ICodeSnippetFolder subFolder in folder.Folders)
					AddCodeSnippetCompletions(completions, subFolder);
			}
		}

		/// <summary>
		/// Populates the specified <see cref="Dictionary&lt;(Of &lt;(TKey, TValue&gt;)&gt;"/> with documentation comment completions.
		/// </summary>
		/// <param name="completions">A <see cref="Dictionary&lt;(Of &lt;(TKey, TValue&gt;)&gt;"/> to populate.</param>
		/// <param name="view">The owning <see cref="IEditorView"/>.</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private static void AddDocumentationCommentCompletions(Dictionary<string, ICompletionItem> completions, IEditorView view) {
			// Works only with auto-completers deriving from DocumentationCommentAutoCompleterBase,
			// because their tag parsing is used. Other auto-completers add nothing.
			DocumentationCommentAutoCompleterBase autoCompleter = view.SyntaxEditor.Document.Language.GetDocumentationCommentAutoCompleter() as DocumentationCommentAutoCompleterBase;
			if (autoCompleter == null) return;

			ITextSnapshotReader reader = view.GetReader();
			IToken token = reader.Token;
			// Only tokens lexed in the XML documentation comment state can start tag completion.
			if ((token == null) || (token.LexicalStateId != VBLexicalStateId.DocumentationComment)) return;

			// See if the token contains "<" as the last character
			bool tokenFound = true;
			// A data token that the caret sits inside only qualifies when its first character is a
			// "<" directly before the caret. Otherwise no tag completion is offered. In that case,
			// and when a "<" directly precedes the caret at a token boundary, tokenFound becomes
			// false to mark that a bare "<" was just typed rather than a complete tag token.
			if ((token.Id == (int)VBTokenId.DocumentationCommentText) && (!reader.IsAtTokenStart)) {
				int tokenStartOffset = token.StartOffset;
				int lessThanOffset = reader.Offset - 1;
				if ((tokenStartOffset != lessThanOffset) || (reader.PeekCharacterReverse() != '<')) return;
				tokenFound = false;
			} else if (reader.PeekCharacterReverse() == '<') {
				tokenFound = false;
			}

			// If the "<" token wasn't found, check for a data token
			string endTagName = null;
			Stack<string> endTagNameStack = new Stack<string>();
			bool endTagsDone = false;
			if (tokenFound == false) {
				// Walks backward from the "<" through XML tokens to find the nearest end tag name
				// that the stack does not account for. Start tags push their name and end tags
				// pop. An end tag that finds the stack empty, or whose name differs from the
				// popped one, becomes endTagName and stops the walk.
				token = reader.ReadTokenReverse();
				if ((token != null) && (token.Id == (int)VBTokenId.DocumentationCommentText)) {
					// This is the last character of the preceding data token. When it is "/" or
					// ">", the token already closes a tag, so the backward walk is skipped and
					// endTagName stays null.
					string data = reader.Snapshot.GetSubstring(token.EndOffset - 1, 1);
					if ((data != "/") && (data != ">")) {
						while (token != null) {
							switch (token.Id) {
								case (int)VBTokenId.DocumentationCommentText:
								case (int)VBTokenId.DocumentationCommentTag: {
									string tokenText = reader.Snapshot.GetSubstring(token.TextRange);
									
									DocumentationCommentAutoCompleterBase.DocTag xmlToken = new DocumentationCommentAutoCompleterBase.DocTag(autoCompleter, tokenText);
									switch(xmlToken.Kind) {
										case DocumentationCommentAutoCompleterBase.TagKind.End:
											if ((endTagNameStack.Count == 0) || (endTagNameStack.Pop() != xmlToken.Name)) {
												endTagName = xmlToken.Name;
												endTagsDone = true;
											}
											break;
										case DocumentationCommentAutoCompleterBase.TagKind.Start:
											endTagNameStack.Push(xmlToken.Name);
											break;
									}
									break;
								}
								// Any token outside the XML documentation set ends the backward
								// walk, so the search never crosses into ordinary code.
								default:
									endTagsDone = true;
									break;
							}
							if (endTagsDone) break;
							token = reader.ReadTokenReverse();
						}
					}
				}
				// Steps forward one token after the reverse reads so the following forward scan
				// starts from a known position.
				reader.ReadToken();
			}

			// Add all valid xml member names as completions
			StringBuilder sb = new StringBuilder();
			// Collects the text of consecutive data and element-name tokens after the caret into
			// sb. The scan stops at the first other token,
			// and the collected text is passed on as the text that follows.
			reader.ReadToken();
			token = reader.ReadToken();
			endTagsDone = false;
			while (token != null) {
				switch (token.Id) {
					case (int)VBTokenId.DocumentationCommentText:
					case (int)VBTokenId.DocumentationCommentTag:
						sb.Append(reader.Snapshot.GetSubstring(token.TextRange));
						break;
					default:
						endTagsDone = true;
						break;
				}
				if (endTagsDone) break;
				token = reader.ReadToken();
			}
			TextSnapshotOffset offset = new TextSnapshotOffset(reader.Snapshot, reader.Offset);
			// The auto-completer decides which member the comment belongs to. Without one, no tag
			// completions are added.
			DocumentationCommentAutoCompleterBase.StubTarget partialText = autoCompleter.FindStubTarget(offset);
			if (partialText == null) return;

			AddCompletionItems(completions, partialText, sb.ToString(), endTagName, tokenFound);
		}

		/// <summary>
		/// Populates the specified <see cref="Dictionary&lt;(Of &lt;(TKey, TValue&gt;)&gt;"/> with a single keyword completion item.
		/// </summary>
		/// <param name="completions">A <see cref="Dictionary&lt;(Of &lt;(TKey, TValue&gt;)&gt;"/> to populate.</param>
		/// <param name="keyword">The keyword to create the completion item for.</param>
		private static void AddKeywordCompletionItem(Dictionary<string, ICompletionItem> completions, string keyword) {
			// Keyword items have no content provider, so no description is shown for them. The
			// dictionary key is the keyword text itself.
			completions[keyword] = new CompletionItem(keyword, new CommonImageSourceProvider(CommonImage.Keyword), null, keyword, null, null);
		}

		/// <summary>
		/// Populates the specified <see cref="Dictionary&lt;(Of &lt;(TKey, TValue&gt;)&gt;"/> with completions that match the specified context.
		/// </summary>
		/// <param name="completions">A <see cref="Dictionary&lt;(Of &lt;(TKey, TValue&gt;)&gt;"/> to populate.</param>
		/// <param name="context">The <see cref="IDotNetContext"/> to add completions for.</param>
		private static void AddKeywordCompletions(Dictionary<string, ICompletionItem> completions, IDotNetContext context) {
			bool isGeneralContext = false;
			bool isTypeContext = false;
			bool isExpressionContext = false;
			// A null context or a null location counts as the general context and receives every
			// keyword group. A known location other than expression start or a type location
			// receives only the unconditional group below.
			if ((context != null) && (context.Location != null)) {
				if (context.Location == VBContextLocations.ExpressionStart)
					isExpressionContext = true;
				else if (context.Location == VBContextLocations.ObjectCreationExpressionType)
					isTypeContext = true;
				else if (context.Location == VBContextLocations.Type)
					isTypeContext = true;
			} else
				isGeneralContext = true;
			
			// Intrinsic type keywords are shown in general, type and expression positions. Each
			// one resolves to its System type for its image and tooltip content when a resolver is
			// available.
			if ((isGeneralContext) || (isTypeContext) || (isExpressionContext)) {
				// Intrinsic types
				AddTypeCompletions(completions, context, ResourceStrings.LookupString(3132), ResourceStrings.LookupString(3132));
				AddTypeCompletions(completions, context, ResourceStrings.LookupString(3145), ResourceStrings.LookupString(3145));
				AddTypeCompletions(completions, context, ResourceStrings.LookupString(3154), ResourceStrings.LookupString(3154));
				AddTypeCompletions(completions, context, ResourceStrings.LookupString(4203), ResourceStrings.LookupString(4212));
				AddTypeCompletions(completions, context, ResourceStrings.LookupString(3163), ResourceStrings.LookupString(3163));
				AddTypeCompletions(completions, context, ResourceStrings.LookupString(3176), ResourceStrings.LookupString(3176));
				AddTypeCompletions(completions, context, ResourceStrings.LookupString(4225), ResourceStrings.LookupString(3185));
				AddTypeCompletions(completions, context, ResourceStrings.LookupString(4234), ResourceStrings.LookupString(3194));
				AddTypeCompletions(completions, context, ResourceStrings.LookupString(4247), ResourceStrings.LookupString(3203));
				AddTypeCompletions(completions, context, ResourceStrings.LookupString(3212), ResourceStrings.LookupString(3212));
				AddTypeCompletions(completions, context, ResourceStrings.LookupString(3221), ResourceStrings.LookupString(3221));
				AddTypeCompletions(completions, context, ResourceStrings.LookupString(3230), ResourceStrings.LookupString(3230));
				AddTypeCompletions(completions, context, ResourceStrings.LookupString(3239), ResourceStrings.LookupString(3239));
				AddTypeCompletions(completions, context, ResourceStrings.LookupString(4256), ResourceStrings.LookupString(3248));
				AddTypeCompletions(completions, context, ResourceStrings.LookupString(4265), ResourceStrings.LookupString(3257));
				AddTypeCompletions(completions, context, ResourceStrings.LookupString(4278), ResourceStrings.LookupString(3266));

				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4287));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4292));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4301));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4287));
			}

			// These keywords are added only where an expression can begin or the location is
			// unknown.
			if (isGeneralContext || isExpressionContext) {
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4310));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4323));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4336));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4345));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4354));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4363));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4372));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4381));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4390));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4399));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4408));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4417));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4426));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4435));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4444));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4453));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4462));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4471));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4480));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4493));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4510));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4519));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4528));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4541));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4554));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4301));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4575));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4580));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4585));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4590));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4599));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4612));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4617));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4630));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4635));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4640));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4649));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4662));
			}

			// These keywords are added in every context. Adding one that already exists overwrites
			// the same key, so repeats do not duplicate items.
			AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4323));
			AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4671));
			AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4684));
			AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4689));
			AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4706));
			AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4719));
			AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4519));
			AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4728));
			AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4737));
			AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4746));
			AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4755));
			AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4764));
			AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4773));
			AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4782));

			// Statement and declaration keywords are offered only when the location is unknown.
			if (isGeneralContext) {
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4791));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4808));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4817));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4822));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4835));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4840));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4849));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4858));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4867));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4876));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4885));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4894));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4903));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4916));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4929));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4942));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4955));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4960));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4965));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4974));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4983));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4992));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(4997));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5006));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5015));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5024));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5033));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5042));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5055));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5060));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5069));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5074));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5083));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5096));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5113));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5126));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5131));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5144));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5157));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5162));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5171));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5176));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5181));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5190));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5199));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5204));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5209));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5218));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5235));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5252));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5265));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5278));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5287));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5308));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5329));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5334));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5339));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5352));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5361));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5374));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5379));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5388));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5393));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5406));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5423));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5436));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5453));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5466));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5479));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5492));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5505));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5514));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5531));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5544));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5553));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5574));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5583));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5592));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5601));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5606));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5619));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5628));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5637));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5646));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5655));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5668));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5681));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5690));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5699));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5704));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5709));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5718));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5727));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5736));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5745));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5758));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5775));
				AddKeywordCompletionItem(completions, ResourceStrings.LookupString(5788));
			}
		}

		/// <summary>
		/// Populates the specified <see cref="Dictionary&lt;(Of &lt;(TKey, TValue&gt;)&gt;"/> with namespace completions.
		/// </summary>
		/// <param name="completions">A <see cref="Dictionary&lt;(Of &lt;(TKey, TValue&gt;)&gt;"/> to populate.</param>
		/// <param name="projectAssembly">The <see cref="IProjectAssembly"/> to use as the root for searching.</param>
		/// <param name="result">The <see cref="INamespaceResolverResult"/> for which to get members.</param>
		private static void AddNamespaceCompletions(Dictionary<string, ICompletionItem> completions, IProjectAssembly projectAssembly, INamespaceResolverResult result) {
			INamespaceDefinitionCollection childNamespaces = result.Definitions;
			if (childNamespaces == null) return;

			string text = result.Name;
			// Namespaces without a name or a definitions collection are skipped.
			if (string.IsNullOrEmpty(text)) return;

			// The namespace name is the key, so it replaces any type or keyword with the same text
			// added earlier.
			completions[text] = new CompletionItem(text, new CommonImageSourceProvider(CommonImage.Namespace), new NamespaceContentProvider(projectAssembly, result, false), text, null, result);
		}

		/// <summary>
		/// Populates the specified <see cref="Dictionary&lt;(Of &lt;(TKey, TValue&gt;)&gt;"/> with a type keyword completion.
		/// </summary>
		/// <param name="completions">A <see cref="Dictionary&lt;(Of &lt;(TKey, TValue&gt;)&gt;"/> to populate.</param>
		/// <param name="context">The <see cref="IDotNetContext"/> whose project assembly is used for resolving.</param>
		/// <param name="text">The text of the completion item.</param>
		/// <param name="typeName">The name of the type in the System namespace that the keyword stands for.</param>
		[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.SimpleName.#ctor(System.String,QuaneniaSoftware.Text.Languages.DotNet.Reflection.IQualifiedName[])")]
		private static void AddTypeCompletions(Dictionary<string, ICompletionItem> completions, IDotNetContext context, string text, string typeName) {
			// Without a context, project assembly or resolver, the item still appears, with the
			// keyword image and no content provider.
			IProjectAssembly projectAssembly = (context == null) ? null : context.ProjectAssembly;
			IResolver resolver = (projectAssembly == null) ? null : projectAssembly.Resolver;
			ITypeReference type = null;
			IContentProvider contentProvider = null;

			if (resolver != null) {
				// Resolves "System." plus typeName through the project resolver. Only the first
				// result is used, and only when it is a type result.
				IResolverResultSet results = resolver.Resolve(new ResolverRequest(new QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.QualifiedName(null, true, new QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.SimpleName("System"), new QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.SimpleName(typeName))));
				
				if ((results != null) && (results.Results.Count > 0)) {
					ITypeResolverResult typeResult = results.Results[0] as ITypeResolverResult;
					if (typeResult != null) {
						type = typeResult.Type;
						contentProvider = new TypeContentProviderBase(projectAssembly, typeResult, false);
					}
				}
			}

			CommonImage commonImage = CommonImage.Keyword;
			// Enum.Parse is case-insensitive here. It throws if the key returned for the type is
			// not a CommonImage name.
			if (type != null) commonImage = (CommonImage)Enum.Parse(typeof(CommonImage), TypeContentProviderBase.GetCommonImageKey(type), true);

			completions[text] = new CompletionItem(text, new CommonImageSourceProvider(commonImage), contentProvider, text, null, null);
		}

		/// <summary>
		/// Populates the specified <see cref="Dictionary&lt;(Of &lt;(TKey, TValue&gt;)&gt;"/> with type completions.
		/// </summary>
		/// <param name="completions">A <see cref="Dictionary&lt;(Of &lt;(TKey, TValue&gt;)&gt;"/> to populate.</param>
		/// <param name="projectAssembly">The <see cref="IProjectAssembly"/> to use as the root for searching.</param>
		/// <param name="result">The <see cref="ITypeResolverResult"/> for which to get members.</param>
		/// <param name="excludeAttributes">Determines whether to exclude types deriving from Attribute that end in "Attribute".</param>
		[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId="QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation.CompletionItem.#ctor(System.String,QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.IImageSourceProvider,QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.IContentProvider,System.String,System.String,System.Object)")]
		private static void AddTypeCompletions(Dictionary<string, ICompletionItem> completions, IProjectAssembly projectAssembly, ITypeResolverResult result, bool excludeAttributes) {
			if (result.Type == null) return;

			// Ignore hidden types
			ITypeDefinition typeDefinition = result.Type as ITypeDefinition;
			if (typeDefinition != null) {
				if (typeDefinition.IsHidden) return;
			}

			string name = result.Name;
			if (string.IsNullOrEmpty(name)) return;

			if (excludeAttributes) {
				// The value 9 is the length of "Attribute". For example, "ObsoleteAttribute"
				// becomes "Obsolete". A name that is exactly "Attribute" becomes empty, yet it is
				// still used as a key.
				if (name.EndsWith("Attribute", StringComparison.Ordinal))
					name = name.Substring(0, name.Length - 9);
			}

			string intelliPromptText = name;
			CommonImageSourceProvider imageSourceProvider;
			// Generic types are keyed by their display text. For example, "List`1" inserts "List"
			// and is listed as "List(Of ...)", so a generic type and a non-generic type sharing a
			// base name stay separate.
			if (result.Type.IsGenericType) {
				int tickCharacterIndex = name.LastIndexOf('`');
				if (tickCharacterIndex != -1) intelliPromptText = name.Substring(0, tickCharacterIndex);
				name = intelliPromptText + "(Of ...)";
			}
			string commonImageName = TypeContentProviderBase.GetCommonImageKey(result.Type);
			// Types without an image key get a null image provider instead of failing.
			if (commonImageName != null)
				imageSourceProvider = new CommonImageSourceProvider((CommonImage)Enum.Parse(typeof(CommonImage), commonImageName, true));
			else
				imageSourceProvider = null;
			completions[name] = new CompletionItem(name, imageSourceProvider, new TypeContentProviderBase(projectAssembly, result, false), intelliPromptText, null, result);
		}

		/// <summary>
		/// Populates the specified <see cref="Dictionary&lt;(Of &lt;(TKey, TValue&gt;)&gt;"/> with member completions.
		/// </summary>
		/// <param name="completions">A <see cref="Dictionary&lt;(Of &lt;(TKey, TValue&gt;)&gt;"/> to populate.</param>
		/// <param name="projectAssembly">The <see cref="IProjectAssembly"/> to use as the root for searching.</param>
		/// <param name="result">The <see cref="ITypeMemberResolverResult"/> for which to get members.</param>
		/// <param name="context">The <see cref="IDotNetContext"/> to add the type members for.</param>
		[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId="QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation.CompletionItem.#ctor(System.String,QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.IImageSourceProvider,QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.IContentProvider,System.String,System.String,System.Object)")]
		private static bool IsEndContext(IDotNetContext context) {
			TextSnapshotOffset offset = context.TargetSnapshotOffset ?? context.SnapshotOffset;
			ITextSnapshotReader reader = offset.Snapshot.GetReader(offset.Offset);
			IToken token = reader.ReadTokenReverse();
			while ((token != null) && (token.Id == VBTokenId.Whitespace))
				token = reader.ReadTokenReverse();
			return (token != null) && (token.Id == VBTokenId.KeywordEnd);
		}

		private static void AddTypeMemberCompletions(Dictionary<string, ICompletionItem> completions, IProjectAssembly projectAssembly, ITypeMemberResolverResult result, IDotNetContext context) {
			if (result.Member == null) return;
			if (result.Member.IsHidden) return;

			string name = result.Name;
			if (string.IsNullOrEmpty(name)) return;
			
			string keyName;
			switch(result.Member.Kind) {
				case TypeMemberDefinitionKind.Method:
					// Methods appear only where IsEndContext holds. All methods share the single
					// key "Sub", so overloads and different methods collapse into one entry, and
					// the last one processed wins.
					if (!IsEndContext(context)) return;
					keyName = "Sub";
					break;
				// Parameters surfacing as type members are skipped here. Parameters are listed
				// through the parameter result path instead.
				case TypeMemberDefinitionKind.Parameter:
					return;
				default:
					keyName = name;
					break;
			}

			string intelliPromptText = keyName;
			// The same backtick trimming as for generic types applies. For example, "Foo`1"
			// inserts "Foo" and is shown as "Foo(Of ...)".
			if ((result.Member != null) && (result.Member.IsGenericMethod) && (!string.IsNullOrEmpty(keyName))) {
				int tickCharacterIndex = keyName.LastIndexOf('`');
				if (tickCharacterIndex != -1) intelliPromptText = keyName.Substring(0, tickCharacterIndex);
				keyName = intelliPromptText + "(Of ...)";
			}
			string commonImageName = MemberHtmlSnippetProvider.GetCommonImageKey(result.Member);
			CommonImageSourceProvider imageSourceProvider;
			if (commonImageName != null)
				imageSourceProvider = new CommonImageSourceProvider((CommonImage)Enum.Parse(typeof(CommonImage), commonImageName, true));
			else
				imageSourceProvider = null;
			completions[keyName] = new CompletionItem(keyName, imageSourceProvider, new MemberHtmlSnippetProvider(projectAssembly, result, false), intelliPromptText, null, result);
		}

		/// <summary>
		/// Populates the specified <see cref="Dictionary&lt;(Of &lt;(TKey, TValue&gt;)&gt;"/> with parameter completions.
		/// </summary>
		/// <param name="completions">A <see cref="Dictionary&lt;(Of &lt;(TKey, TValue&gt;)&gt;"/> to populate.</param>
		/// <param name="projectAssembly">The <see cref="IProjectAssembly"/> to use as the root for searching.</param>
		/// <param name="result">The <see cref="IParameterResolverResult"/> for which to get members.</param>
		private static void AddVariableCompletions(Dictionary<string, ICompletionItem> completions, IProjectAssembly projectAssembly, IParameterResolverResult result) {
			IParameterDefinition parameter = result.Parameter;
			if (parameter == null) return;

			string name = result.Name;
			// An empty name would make a useless key, so such a result is skipped. Parameters and
			// variables with the same name collapse into one entry.
			if (string.IsNullOrEmpty(name)) return;

			completions[name] = new CompletionItem(name, new CommonImageSourceProvider(CommonImage.LocalVariable), new ParameterContentProvider(projectAssembly, result, false), name, null, result);
		}

		/// <summary>
		/// Populates the specified <see cref="Dictionary&lt;(Of &lt;(TKey, TValue&gt;)&gt;"/> with variable completions.
		/// </summary>
		/// <param name="completions">A <see cref="Dictionary&lt;(Of &lt;(TKey, TValue&gt;)&gt;"/> to populate.</param>
		/// <param name="projectAssembly">The <see cref="IProjectAssembly"/> to use as the root for searching.</param>
		/// <param name="result">The <see cref="IVariableResolverResult"/> for which to get members.</param>
		private static void AddVariableCompletions(Dictionary<string, ICompletionItem> completions, IProjectAssembly projectAssembly, IVariableResolverResult result) {
			IVariableDefinition variable = result.Variable;
			if (variable == null) return;

			string name = result.Name;
			if (string.IsNullOrEmpty(name)) return;

			completions[name] = new CompletionItem(name, new CommonImageSourceProvider(CommonImage.LocalVariable), new VariableContentProvider(projectAssembly, result, false), name, null, result);
		}

		/// <summary>
		/// Creates the context for the specified context type.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> to create the context for.</param>
		/// <returns>A reference to a context.</returns>
		protected override IDotNetContext CreateContext(IEditorView view) {
			// The base class calls this with the active view. A null view is rejected with an
			// exception here, while RequestSession checks it first and returns false.
			if (view == null) throw new ArgumentNullException("view");
			// The context is taken at the end of the selection, which is the caret position after
			// typing.
			return new VBContextFactory().CreateContext(view.Selection.EndSnapshotOffset, DotNetContextKind.Self);
		}

		/// <summary>
		/// Called when the document text is changed.
		/// </summary>
		/// <param name="editor">The <see cref="SyntaxEditor"/> that triggered the event.</param>
		/// <param name="e">An <see cref="EditorSnapshotChangedEventArgs"/> that contains the event data.</param>
		protected virtual void OnDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e) {
			// A change that is already handled, or that lacks an editor or event data, is ignored
			// so that no second session is requested.
			if ((editor == null) || (e == null) || (e.Handled)) return;

			// Auto complete when the user enters a period in certain contexts
			if (e.TypedText != null)
			{
				// A period opens the list only when the token at the caret is in the Operator or
				// XmlElement lexical state. Periods typed elsewhere, for example inside a number,
				// do nothing.
				if (e.TypedText == ".")
				{
					ITextSnapshotReader reader = editor.ActiveView.GetReader();
					IToken token = reader.Token;
					if (token != null) 
					{
						switch (token.LexicalStateId) {
							case VBLexicalStateId.DocumentationComment:
								this.RequestSession(editor.ActiveView, false);
								break;
						}
					}
				}
				else if (e.TypedText == "!")
				{
						// Steps back over the "!" just typed so the token read is the one
						// containing it. The list opens only when that token is documentation
						// comment data.
						var docreader = editor.ActiveView.GetReader();
						docreader.ReadCharacterReverse();
						var doctoken = docreader.Token;

						if (doctoken != null)
						{
							switch(doctoken.Id)
							{
								case (int)VBTokenId.DocumentationCommentText:
									this.RequestSession(editor.ActiveView, false);
									break;
								}
						}
				}
				else if ((e.IsTypedWordStart) && (this.ShouldShowForTypedWordStart(editor.ActiveView))) {
					this.RequestSession(editor.ActiveView, false);
				}
			}
		}

		/// <summary>
		/// Called immediately before the document text has changed.
		/// </summary>
		/// <param name="editor">The <see cref="SyntaxEditor"/> that triggered the event.</param>
		/// <param name="e">An <see cref="EditorSnapshotChangingEventArgs"/> that contains the event data.</param>
		protected virtual void OnDocumentTextChanging(SyntaxEditor editor, EditorSnapshotChangingEventArgs e) {
		}

		/// <summary>
		/// Requests a completion session if one doesn't already exist.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> to request a session for.</param>
		/// <param name="canCommitWithoutPopup">Determines whether the provider can attempt to commit the current match
		///		without displaying the completion list popup.</param>
		/// <returns>True if the current match was committed so no display was presented; otherwise, false.</returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public override bool RequestSession(IEditorView view, bool canCommitWithoutPopup) {
			// A null view cannot produce a session, so the method reports that nothing was
			// committed.
			if (view == null) return false;

			// Do not allow in comments, literals or preprocessor directives
			var context = this.CreateContext(view);
			if (context == null) return false;
			// The nested if has no braces, so its return applies only when one of the four listed
			// locations matches. A null Location falls through and completions are still
			// attempted.
			if (context.Location != null)
				if (context.Location == VBContextLocations.Comment
				|| context.Location == VBContextLocations.LiteralCharacter
				|| context.Location == VBContextLocations.LiteralString
				|| context.Location == VBContextLocations.PreprocessorDirective)
				return false;

			Dictionary<string, ICompletionItem> completions = new Dictionary<string, ICompletionItem>();

				// A null Location compares unequal here, so it takes the code path rather than the
				// documentation-comment path.
				if (context.Location == VBContextLocations.DocumentationComment)
				{
					// Completions for documentation comment member name
					AddDocumentationCommentCompletions(completions, view);
				}
				else
				{
					// Even outside the literal locations, the target expression can still be a
					// character or string literal, including an unterminated one. No list is shown
					// there.
					LiteralExpression cSLiteralExpression = context.TargetExpression as LiteralExpression;
					if (cSLiteralExpression != null) {
						switch (cSLiteralExpression.Kind) {
							case LiteralExpressionKind.Character:
							case LiteralExpressionKind.String:
								return false;
						}
					}

					// Get the resolutions
					IResolverResultSet resolutions = context.Resolve();
					// Returns before keywords and snippets are considered, so a context that
					// resolves to nothing never shows a list, even at an expression start.
					if ((resolutions == null) || (resolutions.Results == null) || (resolutions.Results.Count == 0)) return false;

					// Process resolutions
					{
						// In an attribute location the "Attribute" suffix is trimmed from type
						// names, so the list matches the short form used in attribute syntax.
						bool excludeAttributes = (context.Location == VBContextLocations.Attribute);
						// Each result is dispatched by the first interface it implements, checked
						// in this order: namespace, type, member, parameter, variable. A result
						// implementing none of them is ignored.
						foreach(IResolverResult result in resolutions.Results) {
							INamespaceResolverResult namespaceResult = result as INamespaceResolverResult;
							if (namespaceResult != null)
								AddNamespaceCompletions(completions, context.ProjectAssembly, namespaceResult);
							else
							{
								// Check for type
								ITypeResolverResult typeResult = result as ITypeResolverResult;
								if (typeResult != null) {
									AddTypeCompletions(completions, context.ProjectAssembly, typeResult, excludeAttributes);
								} else {		
									// Check for member
									ITypeMemberResolverResult memberResult = result as ITypeMemberResolverResult;
									if (memberResult != null) {
										AddTypeMemberCompletions(completions, context.ProjectAssembly, memberResult, context);
									} else {
										// Check for parameter
										IParameterResolverResult parameterResult = result as IParameterResolverResult;
										if (parameterResult != null) {
											AddVariableCompletions(completions, context.ProjectAssembly, parameterResult);
										} else {
											// Check for variable
											IVariableResolverResult variableResult = result as IVariableResolverResult;
											if (variableResult != null) {
												AddVariableCompletions(completions, context.ProjectAssembly, variableResult);
											}
										}
									}
								}
							}
						}
					}

					// Check for expression start in which to add keywords
					if (context.TargetExpression == null) {
						AddKeywordCompletions(completions, context);
						AddCodeSnippetCompletions(completions, view);
					}
				}

			// Open the session
			if (completions.Count > 0) {
				CompletionSession newSession = new CompletionSession();
				newSession.CanCommitWithoutPopup = canCommitWithoutPopup;
				newSession.Context = context;
				newSession.MatchOptions = CompletionMatchOptions.UseAcronyms | CompletionMatchOptions.UseShorthand;
				// In documentation comments, "!", "[" and "-" are allowed inside the typed text so
				// that tags that begin with those characters after "<" can be typed without ending
				// the session.
				if ((context != null) && (context.Location == VBContextLocations.DocumentationComment)) {
					newSession.AllowedCharacters.Add('!');
					newSession.AllowedCharacters.Add('[');
					newSession.AllowedCharacters.Add('-');
				}
				// Dictionary keys have already collapsed duplicates, and the last writer for a key
				// wins. Null values are skipped here.
				foreach(ICompletionItem completionItem in completions.Values) {
					if (completionItem != null) newSession.Items.Add(completionItem);
				}
				// A derived OnSessionOpening can cancel the session. In that case the method
				// returns false.
				if (this.OnSessionOpening(newSession)) {
					// When the initialization range starts before the caret, the session opens
					// over that range so text already typed is used for matching. Otherwise it
					// opens at the caret.
					if (context.InitializationSnapshotRange != null) {
						if ((context.InitializationSnapshotRange).Value.StartOffset != context.SnapshotOffset.Offset) {
							newSession.Open(view, (context.InitializationSnapshotRange).Value.TextRange);
						} else
							newSession.Open(view);
					} else
						newSession.Open(view);

					// Returns true whenever a session is opened, even when canCommitWithoutPopup
					// is false.
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Determines whether the provider can show for a typed word start.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> that triggered the check.</param>
		/// <returns>
		/// 	<c>true</c> if the provider can show upon typed word start; otherwise, <c>false</c>.
		/// </returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public override bool ShouldShowForTypedWordStart(IEditorView view) {
			// Typed word starts only show the list when the identifier just typed is preceded,
			// after skipping whitespace, line continuations and comment tokens, by an operator
			// token. Any other preceding token, or the document start, returns false.
			if (this.CanShowOnTypedWordStart) {
				if (view != null) {
					ITextSnapshotReader reader = view.GetReader();

					// Check the tokens before the typed identifier
					IToken token = reader.ReadTokenReverse();
					if ((token != null) && (token.Id == (int)VBTokenId.Identifier)) {
						token = reader.ReadTokenReverse();
						for (; token != null; token = reader.ReadTokenReverse()) {
							switch(token.Id) {
								// Skip space and comments
								case (int)VBTokenId.Whitespace:
								case (int)VBTokenId.LineTerminator:
								case (int)VBTokenId.LineContinuation:
								case (int)VBTokenId.CommentSingleLine:
									break;

								// Operator indicates attempt to type an operator followed by any of the characters to autocomplete on
									{
										// Only show where the context has a known location
										IDotNetContext context = this.CreateContext(view);
										if (context != null)
											return (context.Location != null);
										else
											return false;
									}
								default:
									return false;
							}
						}
					}
				}
			}

			return false;
		}
	}
}
