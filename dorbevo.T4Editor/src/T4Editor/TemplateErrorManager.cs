/*
 * Shows the parse errors of a template's linked code document in Visual Studio, as squiggles and
 * Error List tasks, for one text view. The constructor finds the linked document and subscribes to
 * its parse-data event and to the view's close and content-type events. Each parse change starts a
 * background thread. UpdateTasks then asks GetErrors to map error positions onto the buffer's
 * current snapshot and rebuilds the tasks and tag spans. ClearTasks undoes both, using the
 * errorTasks and trackingTagSpans lists as the record of what was added. Closing the view, or
 * switching the buffer to a content type with another name, unsubscribes every handler and clears
 * everything.
 */
namespace T4Editor
{
  using QuaneniaSoftware.Text;
  using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
  using QuaneniaSoftware.Text.Parsing;
  using Controls;
  using Microsoft.VisualStudio;
  using Microsoft.VisualStudio.Editor;
  using Microsoft.VisualStudio.Shell;
  using Microsoft.VisualStudio.Text;
  using Microsoft.VisualStudio.Text.Adornments;
  using Microsoft.VisualStudio.Text.Editor;
  using Microsoft.VisualStudio.Text.Outlining;
  using Microsoft.VisualStudio.Text.Tagging;
  using Microsoft.VisualStudio.TextManager.Interop;
  using Support;
  using System;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using System.Threading;
  using IServiceProvider = System.IServiceProvider;

  /// <summary>The class to generate squiggles based on errors in the document.</summary>
  [SuppressMessage("Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "The one and only point of integration with Visual Studio")]
  internal partial class TemplateErrorManager {
    
    /// <summary>The maximum number of task list errors.</summary>
    internal const int MaxErrorCount = 50;

    /// <summary>The code document currently active in the view.</summary>
    private ICodeDocument codeDocument;

    /// <summary>The Visual Studio editor adapter.</summary>
    private IVsEditorAdaptersFactoryService editorAdapterService;
    
    /// <summary>A collection of recent errors that have been added to the error list.</summary>
    private List<ErrorTask> errorTasks;

    /// <summary>The collection of squiggles.</summary>
    private SimpleTagger<ErrorTag> errorTagger;

    /// <summary>The error list provider.</summary>
    private ErrorListProvider errorListProvider;

    /// <summary>The current text view.</summary>
    private IWpfTextView textView;

    /// <summary>The current outlining manager service.</summary>
    private IOutliningManagerService outliningManagerService;
    
    /// <summary>The items that have been tagged for display.</summary>
    private List<TrackingTagSpan<IErrorTag>> trackingTagSpans;

    #region TemplateErrorManager
    /// <summary>Initializes a new instance of the <see cref="TemplateErrorManager"/> class.</summary>
    /// <param name="textView">The text view.</param>
    /// <param name="squiggleProviderFactory">The squiggle factory.</param>
    /// <param name="serviceProvider">The current service provider.</param>
    /// <param name="outliningService">The outlining service.</param>
    /// <param name="adapterService">The adapter service.</param>
    public TemplateErrorManager(IWpfTextView textView, IErrorProviderFactory squiggleProviderFactory, IServiceProvider serviceProvider, IOutliningManagerService outliningService, IVsEditorAdaptersFactoryService adapterService) {
      // If any step throws, only the message is logged, and fields not yet assigned keep their
      // default null.
      try {
        // Setup the variables
        this.editorAdapterService = adapterService;
        this.textView = textView;
        this.outliningManagerService = outliningService;

        var textBuffer = textView.TextBuffer;

        // The document is looked up from the buffer's current snapshot, but errors come from its
        // linked document. Only that linked document's ParseDataChanged is subscribed, and only
        // when it exists.
        ICodeDocument newDocument = DocumentUtilities.FindDocumentForSnapshot(textBuffer.CurrentSnapshot);
        if (newDocument != null) {
          this.codeDocument = DocumentUtilities.FindLinkedDocument(newDocument);
          if (this.codeDocument != null) {
            this.codeDocument.ParseDataChanged += this.WeakOnParseDataChanged;
          }
        }

        // These two subscriptions let the manager detach itself; WeakOnTextViewClosed removes both
        // again.
        this.textView.Closed += this.WeakOnTextViewClosed;
        ((ITextView)this.textView).TextBuffer.ContentTypeChanged += this.WeakOnTextViewAfterContentTypeChanged;

        // The squiggles go into the factory's shared tagger for this buffer. The error list
        // provider and the two tracking lists start empty, ready for the first UpdateTasks.
        this.errorTagger = squiggleProviderFactory.GetErrorTagger(textView.TextBuffer);
        this.errorListProvider = new ErrorListProvider(serviceProvider);
        this.errorTasks = new List<ErrorTask>();
        this.trackingTagSpans = new List<TrackingTagSpan<IErrorTag>>();
      } 
      catch (Exception e) {
        AppDataLocation.Log("Error: {0}", new object[] { e.Message });
      }
    }
    #endregion TemplateErrorManager

    #region WeakOnParseDataChanged
    [SuppressMessage("Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Cannot allow an exception to propagate to the main thread and kill the Visual Studio application")]
    private void WeakOnParseDataChanged(object sender, ParseDataPropertyChangedEventArgs e) {
      // Each parse-data change gets its own background thread, which is handed the event's new
      // value. The raising thread returns at once, and a background thread does not keep the
      // process alive on exit.
      var threadStart = new Thread(this.DoUpdateTasks);
      threadStart.IsBackground = true;
      threadStart.Start(e.NewValue);
    }
    #endregion WeakOnParseDataChanged

    #region WeakOnTextViewAfterContentTypeChanged
    private void WeakOnTextViewAfterContentTypeChanged(object sender, ContentTypeChangedEventArgs e) {
      // A null new content type is ignored. Any named type other than the one resolved here is
      // treated like a closed view, so errors stop being tracked.
      if ((e.AfterContentType != null) && (e.AfterContentType.TypeName != StringResolver.ResolveString(1596))) {
        this.WeakOnTextViewClosed(this, EventArgs.Empty);
      }
    }
    #endregion WeakOnTextViewAfterContentTypeChanged

    #region WeakOnTextViewClosed
    /// <summary>
    /// Removing the view property that is keyed by this type detaches the manager from the view, so
    /// a later lookup under that key no longer finds it.
    /// </summary>
    [SuppressMessage("Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Cannot allow an exception to propagate to the main thread and kill the Visual Studio application")]
    private void WeakOnTextViewClosed(object sender, EventArgs e) {
      // Detach this manager from the view
      ((ITextView)this.textView).Properties.RemoveProperty(typeof(TemplateErrorManager));
      this.textView.Closed -= this.WeakOnTextViewClosed;
      ((ITextView)this.textView).TextBuffer.ContentTypeChanged -= this.WeakOnTextViewAfterContentTypeChanged;

      // The buffer object serves as the lock. Unsubscribing from parse changes and clearing tasks
      // cannot interleave with other code that locks the same buffer.
      lock (((ITextView)this.textView).TextBuffer) {
        if (this.codeDocument != null) {
          this.codeDocument.ParseDataChanged -= this.WeakOnParseDataChanged;
        }
        this.ClearTasks();
      }
    }
    #endregion WeakOnTextViewClosed

    #region ClearTasks
    /// <summary>
    /// Squiggles are removed first, then Error List entries. The error task list is replaced with a
    /// fresh list instead of being cleared.
    /// </summary>
    private void ClearTasks() {
      this.trackingTagSpans.ForEach(delegate (TrackingTagSpan<IErrorTag> tagSpan) {
        // UpdateTasks hands the same ITrackingSpan instance to both the tagger and the recorded
        // list. '==' on the interface therefore compares references, which removes exactly the
        // tagger entries created with it.
        this.errorTagger.RemoveTagSpans(match => match.Span == tagSpan.Span);
      });
      this.trackingTagSpans.Clear();

      foreach (var task in this.errorTasks) {
        this.errorListProvider.Tasks.Remove(task);
        // Unhooking Navigate keeps a removed task from calling back into this manager.
        task.Navigate -= this.WeakOnErrorTaskNavigate;
      }
      this.errorTasks = new List<ErrorTask>();
    }
    #endregion ClearTasks
    
    #region UpdateTasks
    /// <summary>
    /// The method works against the view buffer's current snapshot, while the snapshot argument is
    /// the one the parse positions refer to; GetErrors translates between them.
    /// </summary>
    private void UpdateTasks(QuaneniaSoftware.Text.ITextSnapshot snapshot) {
      if (this.textView.IsClosed) {
        return;
      }

      // Retrieve the errors from the current code document
      var viewSnapshot = ((ITextView)this.textView).TextBuffer.CurrentSnapshot;
      IList<ParseErrorInfo> errors = this.GetErrors(((ITextView)this.textView).TextBuffer, snapshot);
      // Offsets are only valid for the snapshot they were mapped onto; a newer edit brings its
      // own parse update.
      if (((ITextView)this.textView).TextBuffer.CurrentSnapshot != viewSnapshot) {
        return;
      }
      // Tasks are rebuilt whenever there are old or new errors, so moved or reworded errors
      // replace the old entries.
      if (errors.Count > 0 || this.errorTasks.Count > 0) {
        this.ClearTasks();
        // Without an ITextDocument on the buffer, no file path is known. In that case old tasks
        // are still cleared, but no new tasks or squiggles are added.
        if (((ITextView)this.textView).TextBuffer.Properties.ContainsProperty(typeof(Microsoft.VisualStudio.Text.ITextDocument))) {
          string fileName = ((ITextView)this.textView).TextBuffer.Properties.GetProperty<Microsoft.VisualStudio.Text.ITextDocument>(typeof(Microsoft.VisualStudio.Text.ITextDocument)).FilePath;
          foreach (ParseErrorInfo error in errors) {
            ErrorTask newTask = new ErrorTask();
            // Each error becomes one Error List task. The document, text and category come from
            // the error, and the category is converted from the error's severity.
            newTask.Category = TaskCategory.CodeSense;
            newTask.Priority = TaskPriority.Normal;
            newTask.Document = fileName;
            newTask.ErrorCategory = this.ConvertErrorLevel(error.Severity);
            newTask.Text = error.Description;
            // Line and column are zero-based and taken from the snapshot the errors were mapped
            // onto; for example, offset 57 on a line starting at 50 gives column 7.
            newTask.Line = viewSnapshot.GetLineNumberFromPosition(error.Span.Start);
            newTask.Column = error.Span.Start - viewSnapshot.GetLineFromLineNumber(newTask.Line).Start;
            newTask.Navigate += this.WeakOnErrorTaskNavigate;
            this.errorListProvider.Tasks.Add(newTask);
            this.errorTasks.Add(newTask);

            // EdgeNegative tracking means text inserted at the span's start falls inside the
            // squiggle, while text inserted at its end falls outside.
            ITrackingSpan trackingSpan = viewSnapshot.CreateTrackingSpan(error.Span, SpanTrackingMode.EdgeNegative);
            this.errorTagger.CreateTagSpan(trackingSpan, new ErrorTag("syntax error", error.Description));
            // The same tracking span is recorded here so that ClearTasks can find and remove this
            // squiggle later.
            this.trackingTagSpans.Add(new TrackingTagSpan<IErrorTag>(trackingSpan, new ErrorTag("syntax error", error.Description)));
          }
        }
      }
    }
    #endregion UpdateTasks

    #region GetErrors
    /// <summary>
    /// The linked document is found again from the buffer's current snapshot. At most MaxErrorCount
    /// errors are returned, and an empty list is returned when there is no document or no parse
    /// data.
    /// </summary>
    private IList<ParseErrorInfo> GetErrors(ITextBuffer textBuffer, QuaneniaSoftware.Text.ITextSnapshot snapshot) {
      var document = DocumentUtilities.FindDocumentForSnapshot(textBuffer.CurrentSnapshot);
      var errors = new List<ParseErrorInfo>();

      if (document != null) {
        var linkedDocument = DocumentUtilities.FindLinkedDocument(document);
        if (linkedDocument != null && linkedDocument.ParseData != null) {
          var pd = linkedDocument.ParseData as DotNetParseData;
          foreach (var error in pd.Errors) {
            // Any exception while mapping a single error is swallowed, so only that error is
            // dropped and the loop moves on to the next one.
            try {
              var startPos = error.PositionRange.StartPosition;
              var endPos = error.PositionRange.EndPosition;

              // Errors with a negative start or end line carry no usable position and are skipped.
              if (startPos.Line < 0 || endPos.Line < 0) {
                continue;
              }
              if (endPos.Line > pd.Snapshot.Lines.Count - 1 - linkedDocument.FooterTextLines || (endPos.Line == pd.Snapshot.Lines.Count - 1 - linkedDocument.FooterTextLines && endPos.Character > pd.Snapshot.Lines[pd.Snapshot.Lines.Count - 1 - linkedDocument.FooterTextLines].Length)) {
                continue;
              }

              // Positions are first turned into offsets in the parsed snapshot and then translated
              // into offsets in the buffer's current snapshot.
              var startOffset = PositionMapper.TranslateOffset(snapshot, snapshot.PositionToOffset(startPos), textBuffer.CurrentSnapshot);
              var endOffset = PositionMapper.TranslateOffset(snapshot, snapshot.PositionToOffset(endPos), textBuffer.CurrentSnapshot);
              // Offsets past the end are clamped. For a length of 100, a start of 120 becomes 98
              // and an end of 130 becomes 99, giving a one-character span.
              if (startOffset >= textBuffer.CurrentSnapshot.Length) {
                startOffset = textBuffer.CurrentSnapshot.Length - 2;
              }
              if (endOffset >= textBuffer.CurrentSnapshot.Length) {
                endOffset = textBuffer.CurrentSnapshot.Length - 1;
              }

              // Create the span with its issues
              var span = new Span(startOffset, endOffset - startOffset);
              // Errors found here are typed as semantic errors, and their severity is converted
              // from the parser's error level.
              errors.Add(new ParseErrorInfo(span, error.Description, ParseErrorInfo.ConvertLevel(error.Level), ScanMode.SemanticError));

              // MaxErrorCount caps the list, so a badly broken file fills the Error List with no
              // more than 50 entries.
              if (errors.Count >= MaxErrorCount) {
                break;
              }
            } catch {
            }
          }
        }
      }
      return errors;
    }
    #endregion GetErrors

    #region WeakOnErrorTaskNavigate
    private void WeakOnErrorTaskNavigate(object sender, EventArgs e) {
      var task = sender as ErrorTask;
      if (task == null) {
        return;
      }

      // A task whose line no longer exists in the current view snapshot is ignored, so a stale
      // task does nothing.
      if (task.Line < this.textView.TextSnapshot.LineCount) {
        // Retrieve the outlining manager
        if (this.outliningManagerService != null) {
          IOutliningManager outliningManager = this.outliningManagerService.GetOutliningManager(this.textView);
          if (outliningManager != null) {
            // Expand any outlining regions at the point within the document
            IEnumerable<ICollapsed> collapsedRegions = outliningManager.GetCollapsedRegions(new SnapshotSpan(this.textView.TextSnapshot, this.textView.TextSnapshot.GetLineFromLineNumber(task.Line).Start + task.Column, 1));
            foreach (ICollapsed collapsedRegion in collapsedRegions) {
              outliningManager.Expand(collapsedRegion);
            }
          }
        }

        // Scroll the view to the desired line
        IVsTextManager textManager = (IVsTextManager)Package.GetGlobalService(typeof(SVsTextManager));
        Guid logicalView = VSConstants.LOGVIEWID_TextView;
        // Start and end are both set to the task's line and column, so the caret moves there
        // without selecting any text.
        textManager.NavigateToLineAndColumn(this.editorAdapterService.GetBufferAdapter(this.textView.TextBuffer), ref logicalView, task.Line, task.Column, task.Line, task.Column);
      }
    }
    #endregion WeakOnErrorTaskNavigate

    #region ConvertErrorLevel
    /// <summary>
    /// Message, Error and Warning map one to one, and any other level falls back to Error.
    /// </summary>
    private TaskErrorCategory ConvertErrorLevel(RenderMode level) {
      switch (level) {  
        case RenderMode.Message:
          return TaskErrorCategory.Message; 

        case RenderMode.Error:
          return TaskErrorCategory.Error;

        case RenderMode.Warning:
          return TaskErrorCategory.Warning;
      }
      return TaskErrorCategory.Error;
    }
    #endregion ConvertErrorLevel
  }
}
