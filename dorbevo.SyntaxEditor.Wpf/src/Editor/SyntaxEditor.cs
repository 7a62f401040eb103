using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives;

[assembly: XmlnsDefinition("http://schemas.quaneniasoftware.com/winfx/xaml/syntaxeditor", "QuaneniaSoftware.Windows.Controls.SyntaxEditor")]

namespace QuaneniaSoftware.Text {

	public interface IEditorDocument : ICodeDocument {
		IList<T> GetServices<T>();
	}
}

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	public enum CaretStyle { Line, Block }

	public enum EditorViewPlacement { Default, Upper, Left, UpperLeft }

	[Flags]
	public enum ViewFlags { None = 0, IsActive = 1, CanSplitHorizontally = 2, CanSplitVertically = 4 }

	public enum ViewSelectionState { None, Character, Word, Line, Block }

	public interface ICaret {
		int Offset { get; set; }
		TextPosition Position { get; set; }
		bool IsVisible { get; }
	}

	public class EditorDocument : CodeDocument, IEditorDocument {
		public IList<T> GetServices<T>() {
			// A new list on each call.
			return new List<T>(this.Language.GetServices<T>());
		}
	}

	public class EditorSnapshotChangedEventArgs : TextSnapshotChangedEventArgs {
		public EditorSnapshotChangedEventArgs(TextSnapshotChangedEventArgs e, string typedText)
			: base(e.OldSnapshot, e.NewSnapshot, e.TextChange) {
			this.TypedText = typedText;
			// True only for a single letter typed at offset 0, after a change with no operations,
			// or after a character that is neither a letter nor a digit. Example: "b" typed after
			// "a " gives true; after "a" it gives false.
			this.IsTypedWordStart = (typedText != null) && (typedText.Length == 1) && char.IsLetter(typedText[0])
				&& ((e.TextChange.Operations.Count == 0) || (e.TextChange.Operations[0].StartOffset == 0) || !char.IsLetterOrDigit(e.OldSnapshot[e.TextChange.Operations[0].StartOffset - 1]));
		}
		public string TypedText { get; private set; }
		public bool IsTypedWordStart { get; private set; }
		public bool Handled { get; set; }
	}

	public class EditorSnapshotChangingEventArgs : EventArgs {
		public EditorSnapshotChangingEventArgs(ITextSnapshot snapshot, string typedText) {
			this.Snapshot = snapshot;
			this.TypedText = typedText;
		}
		public ITextSnapshot Snapshot { get; private set; }
		public string TypedText { get; private set; }
		public bool Cancel { get; set; }
	}

	public class EditorViewSelectionEventArgs : EventArgs {
		public EditorViewSelectionEventArgs(IEditorView view) {
			this.View = view;
		}
		public IEditorView View { get; private set; }
	}

	public class TextViewEventArgs : RoutedEventArgs {
		public TextViewEventArgs(ITextView view) {
			this.View = view;
		}
		public ITextView View { get; private set; }
	}

	public interface IEditorDocumentTextChangeEventSink {
		void NotifyDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e);
		void NotifyDocumentTextChanging(SyntaxEditor editor, EditorSnapshotChangingEventArgs e);
	}

	public interface IEditorViewSelectionChangeEventSink {
		void NotifySelectionChanged(IEditorView view, EditorViewSelectionEventArgs e);
	}

	public interface IEditorViewKeyInputEventSink {
		void NotifyKeyDown(IEditorView view, KeyEventArgs e);
		void NotifyKeyUp(IEditorView view, KeyEventArgs e);
	}

	public interface IEditorViewTextInputEventSink {
		void NotifyTextInput(IEditorView view, TextCompositionEventArgs e);
	}

	// The editor control: a document shown through up to four split views (EditorViewManager).
	public class SyntaxEditor : ContentControl {
		public static readonly RoutedEvent ViewOpenedEvent = EventManager.RegisterRoutedEvent("ViewOpened", RoutingStrategy.Bubble, typeof(EventHandler<TextViewEventArgs>), typeof(SyntaxEditor));
		public static readonly RoutedEvent ViewSplitAddedEvent = EventManager.RegisterRoutedEvent("ViewSplitAdded", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SyntaxEditor));
		public static readonly RoutedEvent ViewSplitMovedEvent = EventManager.RegisterRoutedEvent("ViewSplitMoved", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SyntaxEditor));
		public static readonly RoutedEvent ViewSplitRemovedEvent = EventManager.RegisterRoutedEvent("ViewSplitRemoved", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SyntaxEditor));

		private EditorViewManager viewManager = new EditorViewManager();
		private IEditorDocument document;
		private double horizontalSplitPercentage;
		private double verticalSplitPercentage;
		private bool isWordWrapEnabled;
		private string pendingTypedText;
		private Caret caret;
		private UniversalTimer caretTimer;

		public SyntaxEditor() {
			this.CanSplitHorizontally = true;
			this.CanSplitVertically = true;
			this.IsMultiLine = true;
			this.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
			this.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
			this.ScrollBarAccelerationMaximum = 1;
			this.ScrollBarAccelerationInterval = TimeSpan.FromMilliseconds(500);
			this.IntelliPrompt = new IntelliPromptManager(this);
			this.RenderingCache = new RenderingCache(this);
			// The rendering cache is set up before the caret, timer and views are created.
			// CharacterWidth and LineHeight read it.
			this.RenderingCache.UpdateFromStyles(this.HighlightingStyleRegistryResolved);
			this.RenderingCache.InitializeDefaults(this);
			this.caret = new Caret(this);
			// Every blink uses timer id 0, and the id passed to the callback is ignored.
			this.caretTimer = new UniversalTimer((timer, id) => this.caret.OnBlinkTimerTick(timer));
			// Each restart request rearms the one-shot timer with the caret's current
			// BlinkInterval.
			this.caret.TimerRestartRequested += (sender, e) => this.caretTimer.SetTimer(0, this.caret.BlinkInterval);
			this.caret.IsVisibleChanged += (sender, e) => { if (this.ActiveView != null) this.ActiveView.InvalidateVisual(); };
			// Document must be set before ReinitializeViews so the views see a document with
			// TextChanged already subscribed.
			this.Document = new EditorDocument();
			this.viewManager.ReinitializeViews(this);
			this.caret.ResumeBlinking();
		}

		public IEditorDocument Document {
			get { return this.document; }
			set {
				// Unsubscribing keeps a replaced document from calling into this editor.
				if (this.document != null)
					this.document.TextChanged -= this.OnDocumentTextChanged;
				// Null is replaced with an empty EditorDocument, so Document is never null and
				// Text can read it directly.
				this.document = value ?? new EditorDocument();
				this.document.TextChanged += this.OnDocumentTextChanged;
				this.viewManager.InvalidateViews();
			}
		}

		public string Text {
			get { return this.document.CurrentSnapshot.Text; }
			// Null becomes empty text.
			set { this.document.SetText(value ?? string.Empty); }
		}

		public EditorView ActiveView {
			get { return this.viewManager.ActiveView; }
		}

		public ICaret Caret {
			get { return this.caret; }
		}

		public IntelliPromptManager IntelliPrompt { get; private set; }

		internal RenderingCache RenderingCache { get; private set; }

		public IHighlightingStyleRegistry HighlightingStyleRegistry { get; set; }

		public IHighlightingStyleRegistry HighlightingStyleRegistryResolved {
			get { return this.HighlightingStyleRegistry ?? AmbientHighlightingStyleRegistry.Instance; }
		}

		public bool CanSplitHorizontally { get; set; }
		public bool CanSplitVertically { get; set; }
		public bool IsMultiLine { get; set; }
		public bool CanScrollPastDocumentEnd { get; set; }
		public ScrollBarVisibility HorizontalScrollBarVisibility { get; set; }
		public ScrollBarVisibility VerticalScrollBarVisibility { get; set; }
		public DataTemplate ScrollBarTrayLeftTemplate { get; set; }
		public DataTemplate ScrollBarTrayRightTemplate { get; set; }
		public int ScrollBarAccelerationMaximum { get; set; }
		public TimeSpan ScrollBarAccelerationInterval { get; set; }

		public double CharacterWidth {
			get { return this.RenderingCache.DefaultTextRunProperties.CharacterSize.Width; }
		}

		internal double LineHeight {
			// Never below 1, even when the measured character height is 0.
			get { return Math.Max(1, this.RenderingCache.DefaultTextRunProperties.CharacterSize.Height); }
		}

		public double HorizontalSplitPercentage {
			get { return this.horizontalSplitPercentage; }
			set {
				this.horizontalSplitPercentage = value;
				this.viewManager.UpdateHorizontalSplit(this);
			}
		}

		public double VerticalSplitPercentage {
			get { return this.verticalSplitPercentage; }
			set {
				this.verticalSplitPercentage = value;
				this.viewManager.UpdateVerticalSplit(this);
			}
		}

		public bool IsWordWrapEnabled {
			get { return this.isWordWrapEnabled; }
			set {
				this.isWordWrapEnabled = value;
				this.viewManager.NotifyWordWrapModeChanged();
			}
		}

		public void ActivateView(IEditorView view) {
			// A view that is not an EditorView sets the active view to null.
			this.viewManager.ActiveView = view as EditorView;
		}

		internal void NotifyViewsChanged(EditorView addedView, EditorView removedView) {
			// Only a default-placement view becomes Content. Other placements and removed views
			// are ignored here.
			if ((addedView != null) && (addedView.Placement == EditorViewPlacement.Default))
				this.Content = addedView;
		}

		// Typed text is applied as a change whose text is remembered, so the sinks can tell typing from other edits.
		internal void ApplyTypedText(EditorView view, string text) {
			// Only a TextChanged raised while ReplaceSelectedText runs sees the typed text. The
			// finally block keeps later edits, and edits after an exception, from being reported
			// as typing.
			this.pendingTypedText = text;
			try {
				view.ReplaceSelectedText(TextChangeTypes.Typing, text);
			}
			finally {
				this.pendingTypedText = null;
			}
		}

		private void OnDocumentTextChanged(object sender, TextSnapshotChangedEventArgs e) {
			// Views are updated before any sink is notified.
			this.viewManager.NotifyDocumentTextChanged(e);
			EditorSnapshotChangedEventArgs args = new EditorSnapshotChangedEventArgs(e, this.pendingTypedText);
			foreach (IEditorDocumentTextChangeEventSink sink in this.document.GetServices<IEditorDocumentTextChangeEventSink>())
				sink.NotifyDocumentTextChanged(this, args);
			// Iterates a copy, so sessions opened or closed by a handler do not disturb the loop.
			foreach (IIntelliPromptSession session in new List<IIntelliPromptSession>(this.IntelliPrompt.Sessions)) {
				IEditorDocumentTextChangeEventSink sink = session as IEditorDocumentTextChangeEventSink;
				if (sink != null)
					sink.NotifyDocumentTextChanged(this, args);
			}
		}
	}
}
