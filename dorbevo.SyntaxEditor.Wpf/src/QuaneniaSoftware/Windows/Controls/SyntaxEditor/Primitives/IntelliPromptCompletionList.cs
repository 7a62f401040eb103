/*
 * Nested handlers carry state into deferred callbacks of the form object(object). One selects the
 * first item when nothing is selected. The other brings a given item into view, moving the list as
 * little as it can.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Windows.Media;
using QuaneniaSoftware.Windows;
using System.Linq;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {
	/// <summary>
	/// Represents the completion list for dynamic code completion (IntelliPrompt).
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Intelli")]
	[DesignTimeVisible(false)]
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[TemplatePart(Name = "PART_ItemListBox", Type = typeof(ListBox))]
	public partial class IntelliPromptCompletionList : Control {

		private sealed class SelectionResetHandler {
			public ListBox ListBox;

			public object SelectFirstIfNoneSelected(object arg) {
				// A SelectedIndex of -1 means no selection. Any existing selection is left as it
				// is.
				if (this.ListBox.SelectedIndex == -1)
					this.ListBox.SelectedIndex = 0;
				return null;
			}
		}

		private sealed class ScrollToItemHandler {
			public IntelliPromptCompletionList Owner;
			public ICompletionItem Item;

			public object ScrollSelectedItemIntoView(object arg) {
				// The offsets below are read as item positions only once the item containers
				// exist. Otherwise the code skips straight to ScrollIntoView.
				if (this.Owner.itemListBox.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated) {
					int index = this.Owner.itemListBox.Items.IndexOf(this.Item);
					ScrollViewer scrollViewer = VisualTreeHelperExtended.GetDescendant(this.Owner.itemListBox, typeof(ScrollViewer), 0) as ScrollViewer;
					if (scrollViewer != null) {
						// VerticalOffset and ViewportHeight are treated as item counts, as with
						// item-based scrolling, so the offset is the index of the top visible row.
						int firstVisibleIndex = (int)scrollViewer.VerticalOffset;
						if ((firstVisibleIndex >= 0) && (firstVisibleIndex < this.Owner.itemListBox.Items.Count)) {
							// For an item above the view, the view scrolls so that the item
							// becomes the top row.
							if (index < firstVisibleIndex) {
								scrollViewer.ScrollToVerticalOffset(index);
								return null;
							}
							int visibleCount = (int)scrollViewer.ViewportHeight;
							if (index >= firstVisibleIndex + visibleCount) {
								// Makes the item the bottom visible row. For example, with the
								// first visible item at 10 and 8 items visible, index 20 gives an
								// offset of 20 - 7 = 13, which shows rows 13 to 20.
								scrollViewer.ScrollToVerticalOffset(Math.Max(0, index - Math.Max(0, visibleCount - 1)));
								return null;
							}
						}
					}
				}
				// This runs when the containers are not ready, no ScrollViewer is found, the
				// offset is out of range, or the item is already visible.
				this.Owner.itemListBox.ScrollIntoView(this.Item);
				return null;
			}
		}
	}
}
