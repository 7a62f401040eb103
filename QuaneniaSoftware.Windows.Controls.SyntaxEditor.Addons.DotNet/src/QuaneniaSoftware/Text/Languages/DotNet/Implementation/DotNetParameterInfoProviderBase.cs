using System;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Resolution;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

namespace QuaneniaSoftware.Text.Languages.DotNet.Implementation {

  /// <summary>
  /// Represents an implementation of <see cref="IParameterInfoProvider"/> default behavior for a .NET-based language.
  /// </summary>
  public abstract class DotNetParameterInfoProviderBase : ParameterInfoProviderBase, IEditorViewSelectionChangeEventSink {

    #region Constructors/Destructor

    /// <summary>
    /// Initializes a new instance of the <see cref="DotNetParameterInfoProviderBase"/> class.
    /// </summary>
    /// <param name="key">The key.</param>
    protected DotNetParameterInfoProviderBase(string key)
      : base(key) {
    }
    #endregion

    #region Methods

    void IEditorViewSelectionChangeEventSink.NotifySelectionChanged(IEditorView e, EditorViewSelectionEventArgs args) {
      this.OnViewSelectionChanged(e, args);
    }

    /// <summary>
    /// Creates an <see cref="IDotNetContext"/> for the specified <see cref="IEditorView"/>.
    /// </summary>
    /// <param name="view">An <see cref="IEditorView"/>.</param>
    /// <returns>An <see cref="IDotNetContext"/>.</returns>
    protected abstract IDotNetContext CreateContext(IEditorView view);

    /// <summary>
    /// Called before an IntelliPrompt session is opened.
    /// </summary>
    /// <param name="session">The <see cref="IParameterInfoSession"/> that is opening.</param>
    /// <returns>
    /// <c>true</c> if the session should continue opening; otherwise <c>false</c>, if it should abort.
    /// </returns>
    protected virtual bool OnSessionOpening(IParameterInfoSession session) {
      if (session == null)
        throw new ArgumentNullException("session");

      return true;
    }

    /// <summary>
    /// Called when an editor's view's selection changed.
    /// </summary>
    /// <param name="view">The <see cref="IEditorView"/> raising the event.</param>
    /// <param name="e">The event args.</param>
    protected virtual void OnViewSelectionChanged(IEditorView view, EditorViewSelectionEventArgs e) {
      if (view == null)
        throw new ArgumentNullException("view");

      IIntelliPromptSession activeSession = view.SyntaxEditor.IntelliPrompt.Sessions[IntelliPromptSessionTypes.ParameterInfo];
      // Only an open parameter info session in this same view is updated; selection changes in
      // other views leave it untouched.
      if ((activeSession is IParameterInfoSession) && activeSession.IsOpen) {
        if (view == activeSession.View) {
          bool sessionInvalid = false;
          IDotNetContext context = this.CreateContext(view);
          if ((context != null) && context.InitializationSnapshotRange.HasValue) {
            // A differing range means the caret moved into another call, so the session is closed
            // and a fresh one requested for the new target.
            if (context.InitializationSnapshotRange.Value.TextRange != activeSession.SnapshotRange.TextRange) {
              sessionInvalid = true;
            }
            else {
              // Same call: only the highlighted argument is updated, and the popup is refreshed
              // only when some index changed.
              if (this.UpdateCurrentParameter((IParameterInfoSession)activeSession, context))
                activeSession.Refresh();
              return;
            }
          }

          // Reached also when no context or range exists, meaning the caret left any call; the
          // session closes and no new one is requested.
          activeSession.Close(true);
          if (sessionInvalid)
            this.RequestSession(view);
        }
      }
    }

    /// <summary>
    /// Updates which parameter is appropriately selected.
    /// </summary>
    /// <param name="session">The <see cref="IParameterInfoSession"/>.</param>
    /// <param name="context">The current <see cref="IDotNetContext"/>.</param>
    /// <returns><c>true</c> if the current argument changed; otherwise <c>false</c>.</returns>
    protected virtual bool UpdateCurrentParameter(IParameterInfoSession session, IDotNetContext context) {
      if (session == null)
        throw new ArgumentNullException("session");
      if (context == null)
        throw new ArgumentNullException("context");

      bool result = false;
      if (session != null) {
        foreach (ISignatureItem item in session.Items) {
          if (item != null) {
            IParameterizedContentProvider contentProvider = item.ContentProvider as IParameterizedContentProvider;
            if (contentProvider != null) {
              ITypeMemberResolverResult typeMemberResult = item.Tag as ITypeMemberResolverResult;
              if ((typeMemberResult != null) && (typeMemberResult.Member != null)) {
                IParameterDefinitionCollection paramDefinitions = typeMemberResult.Member.Parameters;
                if ((paramDefinitions != null) && (paramDefinitions.Count > 0)) {
                  if (context.ArgumentIndex.HasValue) {
                    // Normalize index of parameter to the array
                    int parameterIndex = context.ArgumentIndex.Value + (typeMemberResult.Member.ExtensionType == null ? 0 : 1);
                    // Arguments past the end of a params array all map to the array parameter;
                    // with three parameters ending in params, argument 5 highlights parameter 2.
                    if ((parameterIndex >= paramDefinitions.Count) && paramDefinitions[paramDefinitions.Count - 1].IsParameterArray)
                      parameterIndex = paramDefinitions.Count - 1;
                    if ((parameterIndex >= 0) && (parameterIndex < paramDefinitions.Count)) {
                      if (contentProvider.ParameterIndex != parameterIndex) {
                        result = true;
                        contentProvider.ParameterIndex = parameterIndex;
                      }
                      // A valid index skips the reset below, so each item keeps either a valid
                      // index or null.
                      continue;
                    }
                  }

                  // Out-of-range arguments, or no known argument index, clear the highlight for
                  // that overload only; other overloads may still highlight a parameter.
                  if (contentProvider.ParameterIndex != null) {
                    result = true;
                    contentProvider.ParameterIndex = null;
                  }
                }
              }
            }
          }
        }
      }
      return result;
    }

    #endregion
  }
}
