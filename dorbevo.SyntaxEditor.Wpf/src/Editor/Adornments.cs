using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments {

	/// <summary>
	/// Names a layer by key and places it relative to other layers through orderings that refer to
	/// their keys.
	/// </summary>
	public class AdornmentLayerDefinition : IKeyedObject, IOrderable {
		public AdornmentLayerDefinition(string key, params Ordering[] orderings) {
			this.Key = key;
			this.Orderings = orderings;
		}
		public string Key { get; private set; }
		public IEnumerable<Ordering> Orderings { get; private set; }
	}

	public static class AdornmentLayerDefinitions {
		/// <summary>
		/// Layers stack as background, then foreground, then collapsed regions. Each Ordering names
		/// another definition's key as a string, so renaming a key means changing every ordering
		/// that points at it.
		/// </summary>
		public static readonly AdornmentLayerDefinition TextBackground = new AdornmentLayerDefinition("TextBackground");
		public static readonly AdornmentLayerDefinition TextForeground = new AdornmentLayerDefinition("TextForeground", new Ordering("TextBackground", OrderPlacement.After));
		public static readonly AdornmentLayerDefinition CollapsedRegion = new AdornmentLayerDefinition("CollapsedRegion", new Ordering("TextForeground", OrderPlacement.After));
	}

	public interface IAdornmentLayer {
		void AddAdornment(UIElement element, Point location, object tag);
		void RemoveAllAdornments();
	}

	public interface ITextViewLayer {
		UIElement VisualElement { get; }
	}

	public class LayerItem {
		public Visual VisualBackground { get; set; }
		public Visual VisualForeground { get; set; }
	}

	public class LayerItemCollection : List<LayerItem> { }

	// A layer of elements placed over a view's text area.
	public class AdornmentLayer : Canvas, IAdornmentLayer, ITextViewLayer {
		public AdornmentLayer(AdornmentLayerDefinition definition) {
			this.Definition = definition;
		}

		public AdornmentLayerDefinition Definition { get; private set; }
		public UIElement VisualElement { get { return this; } }

		/// <summary>
		/// The location is set through Canvas attached properties, so it is relative to this
		/// layer's top left corner. The tag is kept only on a FrameworkElement; any other element
		/// drops it.
		/// </summary>
		public void AddAdornment(UIElement element, Point location, object tag) {
			Canvas.SetLeft(element, location.X);
			Canvas.SetTop(element, location.Y);
			if (element is FrameworkElement)
				((FrameworkElement)element).Tag = tag;
			this.Children.Add(element);
		}

		public void RemoveAllAdornments() {
			this.Children.Clear();
		}
	}

	// Places an adornment for each tag of a view; one manager per view, kept with the view.
	public abstract class IntraTextAdornmentManagerBase<TView, TTag> where TView : class, ITextView where TTag : ITag {
		/// <summary>
		/// Weak keys let a view be collected while it still has a manager registered. The table is
		/// static in a generic class, so there is one table per TView and TTag pair.
		/// </summary>
		private static ConditionalWeakTable<TView, object> managers = new ConditionalWeakTable<TView, object>();

		protected IntraTextAdornmentManagerBase(TView view, AdornmentLayerDefinition layerDefinition, bool isForInteractiveAdornments) {
			this.View = view;
			this.AdornmentLayer = new AdornmentLayer(layerDefinition);
		}

		public TView View { get; private set; }
		public IAdornmentLayer AdornmentLayer { get; private set; }

		protected static object GetInternal(TView view) {
			object manager;
			return managers.TryGetValue(view, out manager) ? manager : null;
		}

		/// <summary>
		/// Remove comes first because ConditionalWeakTable.Add throws when the view already has an
		/// entry. A null manager just clears the entry.
		/// </summary>
		protected static void SetInternal(TView view, object manager) {
			managers.Remove(view);
			if (manager != null)
				managers.Add(view, manager);
		}

		protected abstract void AddAdornment(ITextViewLine line, TagSnapshotRange<TTag> tagRange, TextBounds lineTextBounds);

		/// <summary>
		/// This unregisters whatever manager the view has before OnClosed runs, so an override
		/// already sees the view without one.
		/// </summary>
		public void Close() {
			SetInternal(this.View, null);
			this.OnClosed();
		}

		protected virtual void OnClosed() { }
	}
}

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments.Implementation {

	public class CollapsedRegionAdornment : ContentControl {
		public CollapsedRegionAdornment(TagSnapshotRange<OutliningManager.CollapsedRegionTag> tagRange) {
			this.TagRange = tagRange;
			this.BorderThickness = new Thickness(1);
			this.Cursor = System.Windows.Input.Cursors.Arrow;
		}
		public TagSnapshotRange<OutliningManager.CollapsedRegionTag> TagRange { get; private set; }
	}
}
