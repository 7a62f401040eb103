using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {

	/// <summary>
	/// Base for sessions. It tracks the view, a range in the snapshot the session was opened on,
	/// and a popup for its content.
	/// </summary>
	public abstract class IntelliPromptSessionBase : IIntelliPromptSession {
		private Popup popup;

		public virtual object SessionType { get { return null; } }
		public bool IsOpen { get; private set; }
		public IEditorView View { get; private set; }
		public TextSnapshotRange SnapshotRange { get; private set; }
		public object Context { get; set; }

		/// <summary>
		/// Opens on an empty range at the caret.
		/// </summary>
		public void Open(IEditorView view) {
			this.Open(view, new TextRange(view.Selection.EndOffset));
		}

		public virtual void Open(IEditorView view, TextRange textRange) {
			IntelliPromptSessionCollection sessions = view.SyntaxEditor.IntelliPrompt.Sessions;
			// Only one session of each type is open per editor, so a different session of the same
			// type is first closed as cancelled. A null type skips this.
			IIntelliPromptSession existing = (this.SessionType != null) ? sessions[this.SessionType] : null;
			if ((existing != null) && (existing != this))
				existing.Close(true);
			// View and range are set before OnOpened, which places the popup from them. The range
			// stays on the opening snapshot, so readers translate it to the current one.
			this.View = view;
			this.SnapshotRange = new TextSnapshotRange(view.CurrentSnapshot, textRange);
			this.IsOpen = true;
			if (!sessions.Contains(this))
				sessions.Add(this);
			this.OnOpened(EventArgs.Empty);
		}

		public void Close(bool cancelled) {
			if (!this.IsOpen)
				return;
			// IsOpen is cleared first, so a Close reached again from OnClosed or a handler returns
			// at once. A session that was never opened also returns before View is used.
			this.IsOpen = false;
			this.View.SyntaxEditor.IntelliPrompt.Sessions.Remove(this);
			if (this.popup != null)
				this.popup.IsOpen = false;
			this.popup = null;
			this.OnClosed(cancelled);
		}

		public virtual void Refresh() {
			// Only a showing popup gets new content, and null content leaves it empty.
			if (this.popup != null)
				this.popup.Child = this.CreatePopupContent() as UIElement;
		}

		protected virtual object CreatePopupContent() {
			return null;
		}

		// Shows the session's content in a popup below the start of its range.
		protected virtual void OnOpened(EventArgs e) {
			// There is no popup when there is no content or the view is not a TextView. The popup
			// sits just below the line at the range start, and StaysOpen keeps it up through
			// outside clicks until Close.
			UIElement content = this.CreatePopupContent() as UIElement;
			TextView textView = this.View as TextView;
			if ((content == null) || (textView == null))
				return;
			TextBounds bounds = textView.GetViewLine(this.SnapshotRange.StartOffset).GetOverallBounds(this.SnapshotRange.StartOffset, 0);
			this.popup = new Popup { PlacementTarget = textView, Placement = PlacementMode.Relative, HorizontalOffset = bounds.Left, VerticalOffset = bounds.Top + bounds.Height, Child = content, StaysOpen = true, IsOpen = true };
		}

		protected virtual void OnClosed(bool cancelled) { }
	}

	public class CompletionItem : ICompletionItem {
		public CompletionItem(string text, IImageSourceProvider imageSourceProvider) : this(text, imageSourceProvider, null, null, null, null) { }

		public CompletionItem(string text, IImageSourceProvider imageSourceProvider, IContentProvider descriptionProvider, string autoCompletePreText, string autoCompletePostText)
			: this(text, imageSourceProvider, descriptionProvider, autoCompletePreText, autoCompletePostText, null) { }

		public CompletionItem(string text, IImageSourceProvider imageSourceProvider, IContentProvider descriptionProvider, string autoCompletePreText, string autoCompletePostText, object tag) {
			this.Text = text;
			this.ImageSourceProvider = imageSourceProvider;
			this.DescriptionProvider = descriptionProvider;
			// Pre text defaults to the item text, so committing inserts the text when no pre text
			// is given.
			this.AutoCompletePreText = autoCompletePreText ?? text;
			this.AutoCompletePostText = autoCompletePostText;
			this.Tag = tag;
		}

		public string Text { get; set; }
		public IImageSourceProvider ImageSourceProvider { get; set; }
		public IContentProvider DescriptionProvider { get; set; }
		public string AutoCompletePreText { get; set; }
		public string AutoCompletePostText { get; set; }
		public object Tag { get; set; }

		public override string ToString() { return this.Text; }
	}

	public class SignatureItem : ISignatureItem {
		public SignatureItem(IContentProvider contentProvider, object tag) {
			this.ContentProvider = contentProvider;
			this.Tag = tag;
		}
		public IContentProvider ContentProvider { get; set; }
		public object Tag { get; set; }
	}

	public class QuickInfoSession : IntelliPromptSessionBase {
		public override object SessionType { get { return IntelliPromptSessionTypes.QuickInfo; } }
		public object Content { get; set; }

		protected override object CreatePopupContent() {
			// A UIElement is shown as it is; anything else is shown as its string, and null as an
			// empty string.
			return new Border { Background = SystemColors.InfoBrush, BorderBrush = SystemColors.InfoTextBrush, BorderThickness = new Thickness(1), Padding = new Thickness(3), Child = (this.Content as UIElement) ?? new TextBlock { Text = Convert.ToString(this.Content) } };
		}
	}

	public class ParameterInfoSession : IntelliPromptSessionBase, IParameterInfoSession {
		private List<ISignatureItem> items = new List<ISignatureItem>();

		public override object SessionType { get { return IntelliPromptSessionTypes.ParameterInfo; } }
		public IList<ISignatureItem> Items { get { return this.items; } }
		public ISignatureItem Selection { get; set; }

		protected override object CreatePopupContent() {
			// Falls back to the first signature. With no item, or no content provider, there is no
			// popup.
			ISignatureItem item = this.Selection ?? ((this.items.Count > 0) ? this.items[0] : null);
			if ((item == null) || (item.ContentProvider == null))
				return null;
			object content = item.ContentProvider.GetContent();
			return new Border { Background = SystemColors.InfoBrush, BorderBrush = SystemColors.InfoTextBrush, BorderThickness = new Thickness(1), Padding = new Thickness(3), Child = (content as UIElement) ?? new TextBlock { Text = Convert.ToString(content) } };
		}
	}

	public abstract class CompletionProviderBase : ICompletionProvider, IKeyedObject {
		protected CompletionProviderBase(string key) {
			this.Key = key;
		}
		public string Key { get; private set; }
		public abstract bool RequestSession(IEditorView view, bool canCommitWithoutPopup);
	}

	public abstract class ParameterInfoProviderBase : IParameterInfoProvider, IKeyedObject {
		protected ParameterInfoProviderBase(string key) {
			this.Key = key;
		}
		public string Key { get; private set; }
		public abstract bool RequestSession(IEditorView view);
	}

	public abstract class QuickInfoProviderBase : IQuickInfoProvider, IKeyedObject, IOrderable {
		protected QuickInfoProviderBase(string key) : this(key, null) { }

		protected QuickInfoProviderBase(string key, IEnumerable<Ordering> orderings) {
			this.Key = key;
			// Null orderings become an empty array, so Orderings can be enumerated without a null
			// check.
			this.Orderings = orderings ?? new Ordering[0];
		}

		public string Key { get; private set; }
		public IEnumerable<Ordering> Orderings { get; private set; }
		protected abstract IEnumerable<Type> ContextTypes { get; }
		public abstract object GetContext(IEditorView view, int offset);
		protected abstract bool RequestSession(IEditorView view, object context);

		public bool RequestSession(IEditorView view, int offset) {
			object context = this.GetContext(view, offset);
			// With no context, the abstract RequestSession is not called.
			return (context != null) && this.RequestSession(view, context);
		}
	}

	// Quick info over collapsed outlining regions and squiggles needs the view's outlining and squiggle taggers, which this editor does not show.
	public class CollapsedRegionQuickInfoProvider : QuickInfoProviderBase {
		public CollapsedRegionQuickInfoProvider() : base("CollapsedRegion") { }
		protected override IEnumerable<Type> ContextTypes { get { return new Type[0]; } }
		public override object GetContext(IEditorView view, int offset) { return null; }
		protected override bool RequestSession(IEditorView view, object context) { return false; }
	}

	public class SquiggleTagQuickInfoProvider : QuickInfoProviderBase {
		public SquiggleTagQuickInfoProvider() : base("SquiggleTag") { }
		protected override IEnumerable<Type> ContextTypes { get { return new Type[0]; } }
		public override object GetContext(IEditorView view, int offset) { return null; }
		protected override bool RequestSession(IEditorView view, object context) { return false; }
	}

	// Content written as a small HTML subset; it is shown as its plain text.
	public class HtmlContentProvider : IContentProvider {
		public const string ToolTipMinorTextSize = "-1";

		public HtmlContentProvider(string htmlSnippet) {
			this.HtmlSnippet = htmlSnippet;
		}

		public string HtmlSnippet { get; private set; }

		public static string Escape(string text) {
			if (text == null)
				return null;
			// Ampersands are replaced first so the entities added after them are not escaped
			// again: "a<b" becomes "a&lt;b".
			return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
		}

		public virtual object GetContent() {
			// Line breaks become newlines before the other tags are stripped.
			string text = Regex.Replace(this.HtmlSnippet ?? string.Empty, "<br\\s*/?>", "\n", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, "<[^>]*>", string.Empty);
			// &amp; is decoded last, so "&amp;lt;" yields the literal "&lt;" rather than "<".
			text = text.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&nbsp;", " ").Replace("&amp;", "&");
			return new TextBlock { Text = text, TextWrapping = TextWrapping.Wrap, MaxWidth = 500 };
		}
	}

	// The common images are not part of the project, so no image is given.
	public class CommonImageSourceProvider : IImageSourceProvider {
		public CommonImageSourceProvider(CommonImage image) {
			this.Image = image;
		}
		public CommonImage Image { get; private set; }
		public ImageSource GetImageSource() { return null; }
	}

	public class CodeSnippetFolder : ICodeSnippetFolder {
		public CodeSnippetFolder(string name) {
			this.Name = name;
			this.Folders = new List<ICodeSnippetFolder>();
			this.Items = new List<ICodeSnippetMetadata>();
		}
		public string Name { get; private set; }
		public IList<ICodeSnippetFolder> Folders { get; private set; }
		public IList<ICodeSnippetMetadata> Items { get; private set; }
	}

	public abstract class CodeSnippetProvider : ICodeSnippetProvider {
		protected CodeSnippetProvider(string rootFolderName) {
			this.RootFolder = new CodeSnippetFolder(rootFolderName);
		}

		public ICodeSnippetFolder RootFolder { get; private set; }

		// The word (letters, digits, underscores) that ends at the offset.
		protected virtual TextSnapshotRange GetPossibleShortcutSnapshotRange(TextSnapshotOffset snapshotOffset) {
			ITextSnapshot snapshot = snapshotOffset.Snapshot;
			int start = snapshotOffset.Offset;
			// The scan stops at the snapshot start or at the first non-word character, and the
			// range is empty when no word character precedes the offset. "x foo" with the offset
			// at the end gives "foo".
			while ((start > 0) && (char.IsLetterOrDigit(snapshot[start - 1]) || (snapshot[start - 1] == '_')))
				start--;
			return new TextSnapshotRange(snapshot, start, snapshotOffset.Offset);
		}
	}

	public class NavigableSymbol : INavigableSymbol {
		public IContentProvider ContentProvider { get; set; }
		public TextSnapshotOffset? NavigationSnapshotOffset { get; set; }
		public TextSnapshotRange SnapshotRange { get; set; }
	}

	public static class NavigableRequestContexts {
		private class RequestContext : INavigableRequestContext { }
		/// <summary>
		/// This is a private type with no Equals override, so this instance is the only one and is
		/// matched by reference.
		/// </summary>
		public static readonly INavigableRequestContext NavigableSymbolSelector = new RequestContext();
	}
}
