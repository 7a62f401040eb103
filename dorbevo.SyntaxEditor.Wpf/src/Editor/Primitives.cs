using System.Windows;
using System.Windows.Controls;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {

	// The list a completion session shows: its items in a list box that follows the session's selection.
	public partial class IntelliPromptCompletionList {
		private ListBox itemListBox;

		public IntelliPromptCompletionList(CompletionSession session) {
			// The name must match the GetTemplateChild lookup in OnApplyTemplate.
			FrameworkElementFactory listBox = new FrameworkElementFactory(typeof(ListBox), "PART_ItemListBox");
			listBox.SetValue(ListBox.MaxHeightProperty, 200.0);
			listBox.SetValue(ListBox.MinWidthProperty, 150.0);
			this.Template = new ControlTemplate(typeof(IntelliPromptCompletionList)) { VisualTree = listBox };
			// ApplyTemplate must run first, since itemListBox is only assigned in OnApplyTemplate.
			// Without it, the next line would dereference null.
			this.ApplyTemplate();
			this.itemListBox.ItemsSource = session.Items;
			this.itemListBox.MouseDoubleClick += (sender, e) => session.Commit();
			// Queued at Loaded priority, so the first item is selected only after the list box has
			// loaded its items. It is not selected during construction.
			this.Dispatcher.BeginInvoke(new System.Func<object, object>(new SelectionResetHandler { ListBox = this.itemListBox }.SelectFirstIfNoneSelected), System.Windows.Threading.DispatcherPriority.Loaded, (object)null);
		}

		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			// Stays null if the template has no ListBox under that name.
			this.itemListBox = this.GetTemplateChild("PART_ItemListBox") as ListBox;
		}

		internal void SelectItem(ICompletionItem item) {
			// A null item clears the selection. Only a non-null item is scrolled into view.
			this.itemListBox.SelectedItem = item;
			if (item != null)
				new ScrollToItemHandler { Owner = this, Item = item }.ScrollSelectedItemIntoView(null);
		}
	}
}

namespace ImeSupport {

	// Input method composition is left to WPF's default text input; the helper only holds its view.
	internal partial class ImeHelper {
		private EditorView editorView;

		private ImeHelper(EditorView editorView) {
			this.editorView = editorView;
		}
	}
}
