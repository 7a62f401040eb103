namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation  {
	
	using System;
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives;
	using System.Collections.Generic;
	using System.Windows;
	
	#region EditorViewManager

	/// <summary>
	/// Represents an editor view manager.
	/// </summary>
	/// <remarks>This class supports internal infrastructure and should never be used from your own code.</remarks>
	internal class EditorViewManager {

		private EditorView primaryView;
		private EditorView viewLeft;
		private EditorView viewStandard;
		private EditorView viewUpperLeft;
		private EditorView viewUpper;
		
		/// <summary>
		/// Gets or sets the active view.
		/// </summary>
		/// <value>The active <see cref="EditorView"/> instance.</value>
		/// <remarks>This property supports internal infrastructure and should never be used from your own code.</remarks>
		internal EditorView ActiveView {
			get {
				// When nothing is active yet, the standard view becomes active on first read, so a
				// getter call can change IsActive as a side effect. It stays null if no standard
				// view exists.
				if (this.primaryView == null) {
					this.primaryView = this.viewStandard;
					if (this.primaryView != null)
						this.primaryView.IsActive = true;
				}
				return this.primaryView;
			}
			set {
				// A null assignment is ignored rather than clearing the active view; only
				// RemoveViewPlacement clears it, and only when the standard view itself is
				// removed.
				if (value == null)
					return;
				
				// The focus check runs against the view being deactivated, so keyboard focus
				// follows the active view only when it was already inside the old pane; activating
				// a pane never steals focus from elsewhere in the window.
				EditorView oldView = this.primaryView;
				if (oldView == value)
					return;
				
				if (oldView != null)
					oldView.IsActive = false;
				
				this.primaryView = value;
				this.primaryView.IsActive = true;
				
				if ((oldView != null) && (oldView.IsKeyboardFocusWithin))
					this.primaryView.Focus();
			}
		}
		
		/// <summary>
		/// Adds the specified view placement.
		/// </summary>
		/// <param name="e">The <see cref="SyntaxEditor"/> object to which to add the views.</param>
		/// <param name="placement">The placement to add.</param>
		private void AddViewPlacement(SyntaxEditor e, EditorViewPlacement placement) {
			
			// Verify that there isn't already a view in that spot
			if (this.HasViewAtPlacement(placement))
				return;
			
			EditorView view = new EditorView(e, placement);
			switch (placement) {
				case EditorViewPlacement.Left:
					this.viewLeft = view;
					break;
				case EditorViewPlacement.UpperLeft:
					this.viewUpperLeft = view;
					break;
				case EditorViewPlacement.Default:
					this.viewStandard = view;
					break;
				case EditorViewPlacement.Upper:
					this.viewUpper = view;
					break;
			}
			
			// The editor is told about the new view before split capabilities are recomputed and
			// before ViewOpenedEvent is raised, so handlers of that event see an up-to-date view
			// set.
			e.NotifyViewsChanged(view, null);
			this.UpdateSplitCapabilities(e);
			TextViewEventArgs eventArgs = new TextViewEventArgs(view);
			eventArgs.RoutedEvent = SyntaxEditor.ViewOpenedEvent;
			eventArgs.Source = e;
			e.RaiseEvent(eventArgs);
			e.InvalidateArrange();
		}
		
		/// <summary>
		/// Gets a value indicating whether a horizontal split exists.
		/// </summary>
		/// <value><c>true</c> if a horizontal split exists; otherwise, <c>false</c>.</value>
		private bool HasHorizontalSplit {
			get {
				return (this.HasViewAtPlacement(EditorViewPlacement.Upper));
			}
		}
		
		/// <summary>
		/// Gets a value indicating whether a vertical split exists.
		/// </summary>
		/// <value><c>true</c> if a there are multiple columns; otherwise, <c>false</c>.</value>
		private bool HasVerticalSplit {
			get {
				return (this.HasViewAtPlacement(EditorViewPlacement.Left));
			}
		}
		
		/// <summary>
		/// Gets a value indicating whether a view exists.
		/// </summary>
		/// <value><c>true</c> if a view exists; otherwise, <c>false</c>.</value>
		private bool HasViews {
			get {
				return ((this.viewStandard != null) || (this.viewUpper != null) || (this.viewLeft != null) || (this.viewUpperLeft != null));
			}
		}
		
		/// <summary>
		/// Reinitializes the views.
		/// </summary>
		/// <param name="e">The <see cref="SyntaxEditor"/> to initialize.</param>
		/// <remarks>This method supports internal infrastructure and should never be used from your own code.</remarks>
		internal void ReinitializeViews(SyntaxEditor e) {
			this.ResetViews(e);
		}
		
		/// <summary>
		/// Invalidates the specified range of text in all registered views.
		/// </summary>
		/// <param name="r">The range of text to invalidate.</param>
		internal void InvalidateTextRange(TextSnapshotRange r) {
			// Notify all views
			IEditorView view = this.ActiveView;
			if ((view != null) && (view.SyntaxEditor != null)) {
				SyntaxEditor syntaxEditor = view.SyntaxEditor;
				// The per-view calls are wrapped and handed to BrushFactory.InvokeOnDispatcher with the editor;
				// the active view is used only to reach the editor, and nothing happens when there
				// is no active view or editor.
				BrushFactory.InvokeOnDispatcher<object>(syntaxEditor, new Action<object>(delegate(object input) {
					if (this.viewLeft != null)
						this.viewLeft.InvalidateTextRange(r);
					if (this.viewUpperLeft != null)
						this.viewUpperLeft.InvalidateTextRange(r);
					if (this.viewStandard != null)
						this.viewStandard.InvalidateTextRange(r);
					if (this.viewUpper != null)
						this.viewUpper.InvalidateTextRange(r);
				}), null);
			}
		}
		
		/// <summary>
		/// Invalidates the layout in each registered view.
		/// </summary>
		internal void InvalidateViews() {
			// TextSnapshotRange.Deleted is passed to invalidate every view as a whole rather than
			// a specific range.
			this.InvalidateTextRange(TextSnapshotRange.Deleted);
		}

		/// <summary>
		/// Notifies all views that the specified text has changed.
		/// </summary>
		/// <param name="e">A <see cref="TextSnapshotChangedEventArgs"/> that contains event arguments.</param>
		internal void NotifyDocumentTextChanged(TextSnapshotChangedEventArgs e) {
			// Notify all views
			IEditorView view = this.ActiveView;
			if ((view != null) && (view.SyntaxEditor != null)) {
				SyntaxEditor syntaxEditor = view.SyntaxEditor;
				BrushFactory.InvokeOnDispatcher<object>(syntaxEditor, new Action<object>(delegate(object input) {
					if (this.viewUpperLeft != null)
						this.viewUpperLeft.NotifyDocumentTextChanged(e.NewSnapshot, e.TextChange);
					if (this.viewUpper != null)
						this.viewUpper.NotifyDocumentTextChanged(e.NewSnapshot, e.TextChange);
					if (this.viewLeft != null)
						this.viewLeft.NotifyDocumentTextChanged(e.NewSnapshot, e.TextChange);
					if (this.viewStandard != null)
						this.viewStandard.NotifyDocumentTextChanged(e.NewSnapshot, e.TextChange);
				}), null);
			}
		}

		/// <summary>
		/// Updates whether the standard view can split, and removes splits that are no longer allowed.
		/// </summary>
		/// <param name="e">The <see cref="SyntaxEditor"/> object to be modified.</param>
		/// <remarks>This method supports internal infrastructure and should never be used from your own code.</remarks>
		internal void UpdateSplitCapabilities(SyntaxEditor e) {
			EditorView view = this.viewStandard;
			if (view != null) {
				// The standard view offers a split only while none exists on that axis (percentage
				// 0) and the editor is multi-line; once split, it offers no second split on the
				// same axis.
				view.CanSplitHorizontally = (e.CanSplitHorizontally && (e.HorizontalSplitPercentage == 0) && (e.IsMultiLine));
				view.CanSplitVertically = (e.CanSplitVertically && (e.VerticalSplitPercentage == 0) && (e.IsMultiLine));
			}
			
			// Turning off a split capability while that split is shown forces the percentage back
			// to 0, which presumably drives UpdateHorizontalSplit or UpdateVerticalSplit to remove
			// the panes.
			if (!e.CanSplitHorizontally && this.HasHorizontalSplit)
				e.HorizontalSplitPercentage = 0;
			
			if (!e.CanSplitVertically && this.HasVerticalSplit)
				e.VerticalSplitPercentage = 0;
		}
		
		/// <summary>
		/// Updates the scroll bars in response to an editor property change.
		/// </summary>
		/// <remarks>This method supports internal infrastructure and should never be used from your own code.</remarks>
		internal void NotifyScrollBarsChanged() {
			foreach (EditorView view in this.Views)
				view.NotifyScrollBarUIChanged();
		}
		
		/// <summary>
		/// Initializes the margins of all views.
		/// </summary>
		/// <remarks>This method supports internal infrastructure and should never be used from your own code.</remarks>
		internal void InitializeViewMargins() {
			foreach (EditorView view in this.Views)
				view.InitializeMargins();
		}
		
		/// <summary>
		/// Notifies all views that the word wrap mode has changed.
		/// </summary>
		/// <remarks>This method supports internal infrastructure and should never be used from your own code.</remarks>
		internal void NotifyWordWrapModeChanged() {
			foreach (EditorView view in this.Views)
				view.NotifyWordWrapModeChanged();
			// The views are told about the wrap mode change first and then all invalidated, so
			// they redraw with the new mode.
			this.InvalidateViews();
		}
		
		/// <summary>
		/// Resets the views.
		/// </summary>
		/// <param name="e">The <see cref="SyntaxEditor"/> object to be modified.</param>
		internal void ResetViews(SyntaxEditor e) {
			// With any view present this only removes split panes, keeping the standard view; with
			// none present it creates the standard view. It never leaves the manager empty, and it
			// never removes the standard view.
			if (this.HasViews) {
				if (this.HasViewAtPlacement(EditorViewPlacement.Upper))
					this.RemoveViewPlacement(e, EditorViewPlacement.Upper);
			
				if (this.HasViewAtPlacement(EditorViewPlacement.UpperLeft))
					this.RemoveViewPlacement(e, EditorViewPlacement.UpperLeft);
				
				if (this.HasViewAtPlacement(EditorViewPlacement.Left))
					this.RemoveViewPlacement(e, EditorViewPlacement.Left);
			}
			else
				this.AddViewPlacement(e, EditorViewPlacement.Default);
		}
		
		/// <summary>
		/// Updates the scroll bar ranges of all views.
		/// </summary>
		/// <param name="horizontal">The first flag to forward to each view.</param>
		/// <param name="vertical">The second flag to forward to each view.</param>
		/// <remarks>This method supports internal infrastructure and should never be used from your own code.</remarks>
		internal void UpdateScrollBarRanges(bool horizontal, bool vertical) {
			foreach (EditorView view in this.Views)
				view.UpdateScrollBarRanges(horizontal, vertical);
		}

		/// <summary>
		/// Updates the caret positions of all views.
		/// </summary>
		/// <remarks>This method supports internal infrastructure and should never be used from your own code.</remarks>
		internal void UpdateCaretPositions() {
			foreach (EditorView view in this.Views)
				view.UpdateCaretPosition();
		}
		
		/// <summary>
		/// Returns a value indicating if there is a view at the specified placement.
		/// </summary>
		/// <param name="placement">The placement of the view.</param>
		/// <returns>
		/// If <c>true</c>, a view exists at the specified placement.
		/// </returns>
		private bool HasViewAtPlacement(EditorViewPlacement placement) {
			return (this.GetView(placement) != null);	
		}

		/// <summary>
		/// Returns the view at the specified placement.
		/// </summary>
		/// <param name="placement">The placement of the view.</param>
		/// <returns>The view if it exists.  Otherwise, <c>null</c>.</returns>
		internal EditorView GetView(EditorViewPlacement placement) {
			switch (placement) {
				case EditorViewPlacement.Default:
					return this.viewStandard;
				case EditorViewPlacement.Upper:
					return this.viewUpper;
				case EditorViewPlacement.Left:
					return this.viewLeft;
				case EditorViewPlacement.UpperLeft:
					return this.viewUpperLeft;
			}
			// Placements other than the four known ones have no view.
			return null;
		}
		
		/// <summary>
		/// Removes the specified view placement.
		/// </summary>
		/// <param name="e">The <see cref="SyntaxEditor"/> from which to remove the views.</param>
		/// <param name="placement">The placement to remove.</param>
		private void RemoveViewPlacement(SyntaxEditor e, EditorViewPlacement placement) {
			if (!this.HasViewAtPlacement(placement))
				return;
			
			EditorView view = this.GetView(placement);
			// The closing view is deactivated first. If it is a split pane, the standard view is
			// activated before Close so the active view never points at a closed pane; removing
			// the standard view clears it instead and lets the getter pick again.
			view.IsActive = false;
			
			if (view.Placement == EditorViewPlacement.Default)
				this.primaryView = null;
			else
				e.ActivateView(this.viewStandard);
			// The field is cleared only after Close, so the view is still reachable through
			// GetView and Views while it closes.
			view.Close();
			
			switch (placement) {
				case EditorViewPlacement.Left:
					this.viewLeft = null;
					break;
				case EditorViewPlacement.UpperLeft:
					this.viewUpperLeft = null;
					break;
				case EditorViewPlacement.Default:
					this.viewStandard = null;
					break;
				case EditorViewPlacement.Upper:
					this.viewUpper = null;
					break;
			}
			
			// Listeners are told about the removed view before split capabilities are recomputed,
			// mirroring the add order in AddViewPlacement.
			e.NotifyViewsChanged(null, view);
			this.UpdateSplitCapabilities(e);
			e.InvalidateArrange();
		}
		
		/// <summary>
		/// Gets a collection of <see cref="EditorView"/> objects that represent all views this manager manages.
		/// </summary>
		/// <remarks>This property supports internal infrastructure and should never be used from your own code.</remarks>
		internal ICollection<EditorView> Views {
			get {
				// A new list is built on each read, so callers can enumerate it while views are
				// added or removed without affecting the fields.
				List<EditorView> views = new List<EditorView>();
				
				if (this.viewUpperLeft != null)
					views.Add(this.viewUpperLeft);
				if (this.viewUpper != null)
					views.Add(this.viewUpper);
				if (this.viewLeft != null)
					views.Add(this.viewLeft);
				if (this.viewStandard != null)
					views.Add(this.viewStandard);
				
				return views;
			}
		}
		
		/// <summary>
		/// Updates the display in response to an update in the <see cref="SyntaxEditor.HorizontalSplitPercentage"/> property value.
		/// </summary>
		/// <param name="e">The editor whose split percentage has been changed.</param>
		/// <remarks>This method supports internal infrastructure and should never be used from your own code.</remarks>
		internal void UpdateHorizontalSplit(SyntaxEditor e) {
			bool splitAdded = false;
			bool splitMoved = false;
			bool splitRemoved = false;
			if (!this.HasViews)
				return;
			
			double percentage = e.HorizontalSplitPercentage;
			if (percentage == 0) {
				splitRemoved = true;
				// With both splits shown, the corner pane must go along with the upper pane, since
				// UpperLeft exists only where both splits meet.
				if (this.HasVerticalSplit) {
					this.RemoveViewPlacement(e, EditorViewPlacement.UpperLeft);
					this.RemoveViewPlacement(e, EditorViewPlacement.Upper);
				}
				else
					this.RemoveViewPlacement(e, EditorViewPlacement.Upper);
			}
			else if (this.HasHorizontalSplit)
				splitMoved = true;
			else {
				splitAdded = true;
				if (this.HasVerticalSplit) {
					// Upper is added before UpperLeft so that the upper row exists when the corner
					// pane is created; the reverse removal order above takes the corner out first
					// only in the removal path of the vertical update.
					this.AddViewPlacement(e, EditorViewPlacement.Upper);
					this.AddViewPlacement(e, EditorViewPlacement.UpperLeft);
				}
				else
					this.AddViewPlacement(e, EditorViewPlacement.Upper);
			}
			
			if (splitAdded) {
				if (this.HasVerticalSplit) {
					// New panes start scrolled to the position of the pane they were split from:
					// Upper from Default, and UpperLeft from Left, so the split shows the same
					// text as before.
					this.GetView(EditorViewPlacement.Upper).FirstVisiblePosition = this.GetView(EditorViewPlacement.Default).FirstVisiblePosition;
					this.GetView(EditorViewPlacement.UpperLeft).FirstVisiblePosition = this.GetView(EditorViewPlacement.Left).FirstVisiblePosition;
				}
				else
					this.GetView(EditorViewPlacement.Upper).FirstVisiblePosition = this.GetView(EditorViewPlacement.Default).FirstVisiblePosition;
				// Exactly one of the three split events is raised per call; a nonzero percentage
				// on an existing split counts as a move even if the value did not change.
				e.RaiseEvent(new RoutedEventArgs(SyntaxEditor.ViewSplitAddedEvent, e));
			}
			else if (splitMoved)
				e.RaiseEvent(new RoutedEventArgs(SyntaxEditor.ViewSplitMovedEvent, e));
			else if (splitRemoved)
				e.RaiseEvent(new RoutedEventArgs(SyntaxEditor.ViewSplitRemovedEvent, e));
		}

		/// <summary>
		/// Updates the display in response to an update in the <see cref="SyntaxEditor.VerticalSplitPercentage"/> property value.
		/// </summary>
		/// <param name="e">The editor whose split percentage has been changed.</param>
		/// <remarks>This method supports internal infrastructure and should never be used from your own code.</remarks>
		internal void UpdateVerticalSplit(SyntaxEditor e) {
			bool splitAdded = false;
			bool splitMoved = false;
			bool splitRemoved = false;
			if (!this.HasViews)
				return;
			
			double percentage = e.VerticalSplitPercentage;
			if (percentage == 0) {
				splitRemoved = true;
				// With both splits shown, the corner pane is removed first, then Left, so no
				// UpperLeft pane is left without its column.
				if (this.HasHorizontalSplit) {
					this.RemoveViewPlacement(e, EditorViewPlacement.UpperLeft);
					this.RemoveViewPlacement(e, EditorViewPlacement.Left);
				}
				else
					this.RemoveViewPlacement(e, EditorViewPlacement.Left);
			}
			else if (this.HasVerticalSplit)
				splitMoved = true;
			else {
				splitAdded = true;
				if (this.HasHorizontalSplit) {
					this.AddViewPlacement(e, EditorViewPlacement.Left);
					this.AddViewPlacement(e, EditorViewPlacement.UpperLeft);
				}
				else
					this.AddViewPlacement(e, EditorViewPlacement.Left);
			}
			
			if (splitAdded) {
				if (this.HasHorizontalSplit) {
					// Left copies Default's position and UpperLeft copies Upper's, so each new
					// left pane matches the pane beside it.
					this.GetView(EditorViewPlacement.Left).FirstVisiblePosition = this.GetView(EditorViewPlacement.Default).FirstVisiblePosition;
					this.GetView(EditorViewPlacement.UpperLeft).FirstVisiblePosition = this.GetView(EditorViewPlacement.Upper).FirstVisiblePosition;
				}
				else
					this.GetView(EditorViewPlacement.Left).FirstVisiblePosition = this.GetView(EditorViewPlacement.Default).FirstVisiblePosition;
				e.RaiseEvent(new RoutedEventArgs(SyntaxEditor.ViewSplitAddedEvent, e));
			}
			else if (splitMoved)
				e.RaiseEvent(new RoutedEventArgs(SyntaxEditor.ViewSplitMovedEvent, e));
			else if (splitRemoved)
				e.RaiseEvent(new RoutedEventArgs(SyntaxEditor.ViewSplitRemovedEvent, e));
		}
	}

	#endregion
}
