/*
 * Supplies VB parameter-info signatures. It builds a containing-invocation context at a caret
 * position, resolves it, and keeps only constructors, methods, operators and properties that take
 * parameters, wrapping each one as a SignatureItem. RequestSessionResults returns those items and
 * an offset range without opening any UI, while RequestSession opens a ParameterInfoSession in a
 * view. Editor text-change notifications arrive through the explicit sink methods and reach
 * OnDocumentTextChanged, which decides after a typed "(" or space whether to call RequestSession.
 * The class has no fields, and each request creates a new VBContextFactory.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Languages.CSharp.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Resolution;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using Editor.IntelliPrompt;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using Ast = QuaneniaSoftware.Text.Languages.DotNet.Ast;
namespace QuaneniaSoftware.Text.Languages.VB.Implementation
{
    /// <summary>
    /// The constructor passes "VB" to the base class. The sink interface is implemented explicitly,
    /// so editor notifications are routed to the protected virtual handlers instead of being public
    /// members.
    /// </summary>
    public class VBParameterInfoProvider : QuaneniaSoftware.Text.Languages.DotNet.Implementation.DotNetParameterInfoProviderBase, IEditorDocumentTextChangeEventSink
    {
        /// <summary>
        /// This overload works from a raw snapshot offset instead of a view, and
        /// RequestSessionResults uses it. It is not virtual, so overriding the view-based
        /// CreateContext does not change it.
        /// </summary>
        protected IDotNetContext CreateContext(TextSnapshotOffset offset)
        {
            var factory = new VBContextFactory();
            var result = factory.CreateContext(offset, DotNetContextKind.ContainingInvocation);
            return result;
        }

        public List<SignatureItem> RequestSessionResults(TextSnapshotOffset offset, out int? StartOffset, out int? EndOffset)
        {
            // Both out offsets stay null on every early return, so a caller can test them for null
            // to tell that no signatures were found.
            StartOffset = null;
            EndOffset = null;

            List<SignatureItem> result = new List<SignatureItem>();

            IDotNetContext context = this.CreateContext(offset);

            if (context == null)
                return result;

            // When the caret is in a comment, documentation comment, character or string literal,
            // or preprocessor directive, the method returns no items. A null Location goes on to
            // resolution.
            if (context.Location != null && (context.Location == VBContextLocations.Comment || context.Location == VBContextLocations.DocumentationComment || context.Location == VBContextLocations.LiteralCharacter || context.Location == VBContextLocations.LiteralString || context.Location == VBContextLocations.PreprocessorDirective))
                return result;

            IResolverResultSet resultSet = context.Resolve();

            if (resultSet == null || resultSet.Results == null || resultSet.Results.Count == 0)
                return result;

            // The range begins where the target expression's first child ends, or at the caret
            // when the expression has no children, and it ends where the expression ends. For
            // example, if the first child ends at 10 and the expression ends at 18, the range is
            // 10 to 18.
            StartOffset = (context.TargetExpression.Children.Count > 0) ? context.TargetExpression.Children[0].EndOffset : offset.Offset;
            EndOffset = context.TargetExpression.EndOffset;

            // This list is created only when a first member qualifies, so null here means nothing
            // qualified. Unlike RequestSession, this loop does not skip hidden members.
            List<ITypeMemberResolverResult> resultsToAdd = null;
            foreach (IResolverResult iResult in resultSet.Results)
            {
                ITypeMemberResolverResult memberResult = iResult as ITypeMemberResolverResult;
                if (memberResult != null && memberResult.Member != null)
                {
                    switch (memberResult.Member.Kind)
                    {
                        case TypeMemberDefinitionKind.Constructor:
                        case TypeMemberDefinitionKind.Method:
                        case TypeMemberDefinitionKind.Operator:
                            break;
                        case TypeMemberDefinitionKind.Property:
                            // Only properties that take parameters can show a signature. The
                            // continue skips a parameterless property and moves on to the next
                            // resolver result.
                            if (memberResult.Member.Parameters == null || memberResult.Member.Parameters.Count == 0)
                                continue;
                            break;
                        default:
                            // Any other member kind is skipped.
                            continue;
                    }

                    if (resultsToAdd == null)
                        resultsToAdd = new List<ITypeMemberResolverResult>();
                    resultsToAdd.Add(memberResult);
                }
            }

            if (resultsToAdd == null)
                return result;

            foreach (ITypeMemberResolverResult r in resultsToAdd)
            {
                result.Add(new SignatureItem(new MemberHtmlSnippetProvider(context.ProjectAssembly, r, true), r));
            }

            return result;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VBParameterInfoProvider"/> class.
        /// </summary>
        public VBParameterInfoProvider()
            : base("VB")
        {
        }

        /// <summary>
        /// This forwards to the virtual handler so that subclasses can change how typing is
        /// handled.
        /// </summary>
        void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e)
        {
            this.OnDocumentTextChanged(editor, e);
        }

        void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanging(SyntaxEditor editor, EditorSnapshotChangingEventArgs e)
        {
            this.OnDocumentTextChanging(editor, e);
        }

        /// <summary>
        /// The end of the selection is used as the caret position. A null view is rejected here, so
        /// the factory never sees it.
        /// </summary>
        protected override QuaneniaSoftware.Text.Languages.DotNet.IDotNetContext CreateContext(QuaneniaSoftware.Windows.Controls.SyntaxEditor.IEditorView view)
        {
            if (view == null)
                throw new System.ArgumentNullException(nameof(view));
            return (new VBContextFactory()).CreateContext(view.Selection.EndSnapshotOffset, QuaneniaSoftware.Text.Languages.DotNet.DotNetContextKind.ContainingInvocation);
        }

        protected virtual void OnDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e)
        {
            // An event another handler has already marked as handled is ignored, as are null
            // arguments.
            if (editor == null || e == null || e.Handled)
                return;

            switch (e.TypedText)
            {
                case "(":
                case " ":
                    // A "(" always goes on to the token check. A space does so only when no
                    // parameter-info session is open, so typing spaces inside an open session does
                    // not start a new one.
                    if (e.TypedText == "(" || editor.IntelliPrompt.Sessions[IntelliPromptSessionTypes.ParameterInfo] == null)
                    {
                        var reader = editor.ActiveView.GetReader();
                        var token = reader.Token;
                        if (token != null)
                        {
                            // Only tokens in lexical state 11000 can trigger a request. A token in
                            // any other state, or no token at all, does nothing.
                            switch (token.LexicalStateId)
                            {
                                case 11000:
                                    switch (token.Id)
                                    {
                                        case 11017:
                                        case 11018:
                                        case 11019:
                                        case 11026:
                                        case 11027:
                                        case 11028:
                                        case 11029:
                                            // For these token ids, the request goes ahead only
                                            // when the reader is at the start of the token. Other
                                            // ids in the same state request a session straight
                                            // away.
                                            if (!reader.IsAtTokenStart)
                                                return;
                                            break;
                                    }
                                    RequestSession(editor.ActiveView);
                                    break;
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// This empty virtual hook exists so that subclasses can react before a text change
        /// happens.
        /// </summary>
        protected virtual void OnDocumentTextChanging(SyntaxEditor editor, EditorSnapshotChangingEventArgs e)
        {
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public override bool RequestSession(IEditorView view)
        {
            if (view == null)
                return false;

            IDotNetContext context = this.CreateContext(view);
            if (context == null)
                return false;

            IDotNetContextLocation location = context.Location;
            if (location != null)
            {
                // These are the same excluded locations as in RequestSessionResults. Returning
                // false tells the caller that no session was opened.
                if (context.Location == VBContextLocations.Comment || context.Location == VBContextLocations.DocumentationComment || context.Location == VBContextLocations.LiteralCharacter || context.Location == VBContextLocations.LiteralString || context.Location == VBContextLocations.PreprocessorDirective)
                    return false;
            }

            IResolverResultSet resultSet = context.Resolve();

            if (resultSet == null || resultSet.Results == null || resultSet.Results.Count == 0)
                return false;

            bool hasCandidate = false;

            List<ITypeMemberResolverResult> resultsToAdd = null;
            foreach (IResolverResult iResult in resultSet.Results)
            {
                ITypeMemberResolverResult memberResult = iResult as ITypeMemberResolverResult;
                // Hidden members are excluded here, so a call that resolves only to hidden members
                // opens no session.
                if (memberResult != null && memberResult.Member != null && !memberResult.Member.IsHidden)
                {
                    switch (memberResult.Member.Kind)
                    {
                        case TypeMemberDefinitionKind.Constructor:
                        case TypeMemberDefinitionKind.Method:
                        case TypeMemberDefinitionKind.Operator:
                            break;
                        case TypeMemberDefinitionKind.Property:
                            if (memberResult.Member.Parameters == null || memberResult.Member.Parameters.Count == 0)
                                continue;
                            break;
                        default:
                            continue;
                    }

                    if (resultsToAdd == null)
                        resultsToAdd = new List<ITypeMemberResolverResult>();
                    resultsToAdd.Add(memberResult);
                    // This flag becomes true exactly when resultsToAdd is first filled, so past
                    // the check below the list is non-null.
                    hasCandidate = true;
                }
            }

            if (!hasCandidate)
                return false;

            ParameterInfoSession session = new ParameterInfoSession();

            foreach (ITypeMemberResolverResult r in resultsToAdd)
            {
                session.Items.Add(new SignatureItem(new MemberHtmlSnippetProvider(context.ProjectAssembly, r, true), r));
            }

            // The current parameter is set before the session opens, so the first display already
            // highlights the argument at the caret.
            this.UpdateCurrentParameter(session, context);

            // OnSessionOpening can cancel the open. In that case the session is built but never
            // shown, and the method returns false.
            if (this.OnSessionOpening(session))
            {
                // When the context gives an initialization range that starts somewhere other than
                // the caret, the session is anchored to that range, for example a range starting
                // at 40 with the caret at 52. Otherwise it is anchored to the current selection.
                if (context.InitializationSnapshotRange.HasValue && context.InitializationSnapshotRange.Value.StartOffset != context.SnapshotOffset.Offset)
                    session.Open(view, context.InitializationSnapshotRange.Value.TextRange);
                else
                    session.Open(view, view.Selection.TextRange);
                return true;
            }
            return false;
        }
    }
}
