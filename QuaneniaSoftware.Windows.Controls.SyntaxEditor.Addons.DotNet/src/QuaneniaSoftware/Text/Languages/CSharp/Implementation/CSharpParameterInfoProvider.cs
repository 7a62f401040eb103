using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Languages.CSharp;
using QuaneniaSoftware.Text.Languages.CSharp.Implementation.ContentProviders;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Resolution;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using Support;

namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation {

  /// <summary>
  /// Represents the C# parameter info (method tip) provider.
  /// </summary>
  public class CSharpParameterInfoProvider : DotNetParameterInfoProviderBase, IEditorDocumentTextChangeEventSink {

    /// <summary>
    /// Initializes a new instance of the <see cref="CSharpParameterInfoProvider"/> class.
    /// </summary>
    public CSharpParameterInfoProvider()
      : base(ResourceStrings.LookupString(3122)) {
    }

    /// <summary>
    /// Creates an <see cref="IDotNetContext"/> for the specified <see cref="TextSnapshotOffset"/>.
    /// </summary>
    /// <param name="offset">A <see cref="TextSnapshotOffset"/>.</param>
    /// <returns>An <see cref="IDotNetContext"/>.</returns>
    protected IDotNetContext CreateContext(TextSnapshotOffset offset) {
      CSharpContextFactory factory = new CSharpContextFactory();

      return factory.CreateContext(offset, DotNetContextKind.ContainingInvocation);
    }

    /// <summary>
    /// Returns a collection of signature items for a method info session.
    /// </summary>
    /// <param name="offset">The <see cref="TextSnapshotOffset"/> to display the session at.</param>
    /// <param name="StartOffset">Returns the start offset of the session range.</param>
    /// <param name="EndOffset">Returns the end offset of the target expression.</param>
    /// <returns>A <see cref="List{T}"/> of <see cref="SignatureItem"/> instances.</returns>
    public List<SignatureItem> RequestSessionResults(TextSnapshotOffset offset, out int? StartOffset, out int? EndOffset) {
      StartOffset = null;
      EndOffset = null;

      List<SignatureItem> items = new List<SignatureItem>();

      IDotNetContext context = this.CreateContext(offset);
      if (context == null)
        return items;

      // Check to see if this is a language service constrained location
      if ((context.Location != null) && ((context.Location == CSharpContextLocations.Comment) || (context.Location == CSharpContextLocations.DocumentationComment) || (context.Location == CSharpContextLocations.LiteralCharacter) || (context.Location == CSharpContextLocations.LiteralString) || (context.Location == CSharpContextLocations.PreprocessorDirective)))
        return items;

      IResolverResultSet resultSet = context.Resolve();
      if ((resultSet == null) || (resultSet.Results == null) || (resultSet.Results.Count == 0))
        return items;

      // The session range starts after the first child of the target expression, which for a call
      // is the part naming the member, so the range begins at the argument list; with no children
      // it falls back to the caret offset.
      StartOffset = (context.TargetExpression.Children.Count > 0 ? context.TargetExpression.Children[0].EndOffset : offset.Offset);
      // Set only once resolution produced results, so an early return leaves both outputs null.
      EndOffset = context.TargetExpression.EndOffset;

      // Created lazily, so a null list means no member qualified and the returned list stays
      // empty.
      List<ITypeMemberResolverResult> validResults = null;
      ITypeMemberResolverResult typeMemberResult;
      foreach (IResolverResult result in resultSet.Results) {
        typeMemberResult = result as ITypeMemberResolverResult;
        if ((typeMemberResult != null) && (typeMemberResult.Member != null)) {
          switch (typeMemberResult.Member.Kind) {
            case TypeMemberDefinitionKind.Constructor:
            case TypeMemberDefinitionKind.Method:
            case TypeMemberDefinitionKind.Operator:
              break;
            case TypeMemberDefinitionKind.Property:
              // Only include properties with parameters
              if ((typeMemberResult.Member.Parameters == null) || (typeMemberResult.Member.Parameters.Count == 0))
                continue;
              break;
            default:
              // Skip other member kinds
              continue;
          }

          // Add the match to the valid results list
          if (validResults == null)
            validResults = new List<ITypeMemberResolverResult>();
          validResults.Add(typeMemberResult);
        }
      }

      // Unlike RequestSession, hidden members are not filtered out here, so this list may hold
      // overloads the editor session would omit.
      if (validResults != null) {
        // Calibrate the session with the valid list of overloads
        foreach (ITypeMemberResolverResult matchItem in validResults)
          items.Add(new SignatureItem(new CSharpTypeMemberContentProvider(context.ProjectAssembly, matchItem, true), matchItem));
      }

      return items;
    }

    /// <summary>
    /// Raised by an editor when its document has changed.
    /// </summary>
    /// <param name="e">The <see cref="SyntaxEditor"/> raising the event.</param>
    /// <param name="args">The event args.</param>
    void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanged(SyntaxEditor e, EditorSnapshotChangedEventArgs args) {
      this.OnDocumentTextChanged(e, args);
    }

    /// <summary>
    /// Raised by an editor when its document text is changing.
    /// </summary>
    /// <param name="e">The <see cref="SyntaxEditor"/> raising the event.</param>
    /// <param name="args">The event args.</param>
    void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanging(SyntaxEditor e, EditorSnapshotChangingEventArgs args) {
      this.OnDocumentTextChanging(e, args);
    }

    /// <summary>
    /// Creates an <see cref="IDotNetContext"/> for the specified <see cref="IEditorView"/>.
    /// </summary>
    /// <param name="view">The <see cref="IEditorView"/> against which to create the <see cref="IDotNetContext"/>.</param>
    /// <returns>An <see cref="IDotNetContext"/>.</returns>
    protected override IDotNetContext CreateContext(IEditorView view) {
      if (view == null)
        throw new ArgumentNullException("view");

      CSharpContextFactory factory = new CSharpContextFactory();

      // The selection end is used so that with a forward selection the context follows the caret
      // position.
      return factory.CreateContext(view.Selection.EndSnapshotOffset, DotNetContextKind.ContainingInvocation);
    }

    /// <summary>
    /// Called when an editor's document's text has changed.
    /// </summary>
    /// <param name="editor">The <see cref="SyntaxEditor"/> raising the event.</param>
    /// <param name="e">The event args.</param>
    protected virtual void OnDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e) {
      if ((editor != null) && (e != null) && !e.Handled) {
        // Only typed text is considered; pastes or deletions are expected to carry no matching
        // TypedText and so never open a session.
        string typedText = e.TypedText;

        // Continue if a comma was typed or a parameter info session is not active
        if ((typedText == ",") || (editor.IntelliPrompt.Sessions[IntelliPromptSessionTypes.ParameterInfo] == null)) {
          // Only request a session if the typed text is one of these strings
          switch (typedText) {
            case "(":
            case " ":
            case ",":
              // The reader is positioned at the caret after the change, so the token inspected is
              // the one following the typed character.
              ITextSnapshotReader reader = editor.ActiveView.GetReader();
              IToken token = reader.Token;
              // The session is requested only when the token is in the default lexical state.
              if ((token != null) && (token.LexicalStateId == CSharpLexicalStateId.Default)) {
                switch (token.Id) {
                  // For these token ids a session opens only when the caret sits exactly at the
                  // token start, not inside the token.
                  case CSharpTokenId.CommentSingleLine:
                  case CSharpTokenId.CommentMultiLine:
                  case CSharpTokenId.DocumentationCommentDelimiter:
                  case CSharpTokenId.LiteralCharacter:
                  case CSharpTokenId.LiteralString:
                  case CSharpTokenId.LiteralVerbatimString:
                    // Show session only if at token start
                    if (!reader.IsAtTokenStart)
                      return;
                    break;
                }

                // A comma re-requests even while a session is open so the overload list and
                // highlighted argument are recalculated for the new position.
                this.RequestSession(editor.ActiveView);
              }
              break;
          }
        }
      }
    }

    /// <summary>
    /// Called before an editor's document's text has changed.
    /// </summary>
    /// <param name="editor">The <see cref="SyntaxEditor"/> raising the event.</param>
    /// <param name="e">The event args.</param>
    protected virtual void OnDocumentTextChanging(SyntaxEditor editor, EditorSnapshotChangingEventArgs e) {
    }

    /// <summary>
    /// Attempts to request an <see cref="IIntelliPromptSession"/> for the specified view.
    /// </summary>
    /// <param name="view">The <see cref="IEditorView"/> requesting an <see cref="IIntelliPromptSession"/>.</param>
    /// <returns>
    /// <c>true</c> if a session will be opened for the specified view; otherwise, <c>false</c>.
    /// </returns>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    public override bool RequestSession(IEditorView view) {
      if (view == null)
        return false;

      IDotNetContext context = this.CreateContext(view);

      // Validate that it is actually valid to invoke a session
      if (context == null)
        return false;

      // Check to see if this is a language service constrained location
      if ((context.Location != null) && ((context.Location == CSharpContextLocations.Comment) || (context.Location == CSharpContextLocations.DocumentationComment) || (context.Location == CSharpContextLocations.LiteralCharacter) || (context.Location == CSharpContextLocations.LiteralString) || (context.Location == CSharpContextLocations.PreprocessorDirective)))
        return false;

      IResolverResultSet resultSet = context.Resolve();
      if ((resultSet == null) || (resultSet.Results == null) || (resultSet.Results.Count == 0))
        return false;

      List<ITypeMemberResolverResult> validResults = null;
      ITypeMemberResolverResult typeMemberResult;
      foreach (IResolverResult result in resultSet.Results) {
        typeMemberResult = result as ITypeMemberResolverResult;
        if ((typeMemberResult != null) && (typeMemberResult.Member != null)) {
          // Hidden members are excluded from the editor popup, so a call whose overloads are all
          // hidden opens no session.
          if (typeMemberResult.Member.IsHidden)
            continue;

          switch (typeMemberResult.Member.Kind) {
            case TypeMemberDefinitionKind.Constructor:
            case TypeMemberDefinitionKind.Method:
            case TypeMemberDefinitionKind.Operator:
              break;
            case TypeMemberDefinitionKind.Property:
              // Only include properties with parameters
              if ((typeMemberResult.Member.Parameters == null) || (typeMemberResult.Member.Parameters.Count == 0))
                continue;
              break;
            default:
              // Skip other member kinds
              continue;
          }

          // Add the match to the valid results list
          if (validResults == null)
            validResults = new List<ITypeMemberResolverResult>();
          validResults.Add(typeMemberResult);
        }
      }

      if ((validResults != null) && (validResults.Count > 0)) {
        ParameterInfoSession session = new ParameterInfoSession();

        // Calibrate the session with the valid list of overloads
        foreach (ITypeMemberResolverResult matchItem in validResults)
          session.Items.Add(new SignatureItem(new CSharpTypeMemberContentProvider(context.ProjectAssembly, matchItem, true), matchItem));

        // Update the current parameter based on context
        UpdateCurrentParameter(session, context);

        // Derived classes can veto the session here after it is fully populated but before it
        // appears.
        if (OnSessionOpening(session)) {
          // Open the session at the target expression start
          if (context.InitializationSnapshotRange.HasValue && (context.InitializationSnapshotRange.Value.StartOffset != context.SnapshotOffset.Offset))
            session.Open(view, context.InitializationSnapshotRange.Value.TextRange);
          else
            session.Open(view, view.Selection.TextRange);
          // Returns false whenever no qualifying overload exists or OnSessionOpening cancels.
          return true;
        }
      }
      return false;
    }
  }
}
