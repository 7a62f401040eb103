using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace QuaneniaSoftware.Windows.Controls.Automation.Peers {

	/// <summary>
	/// Exposes <see cref="PopupButton"/> types to UI Automation.
	/// </summary>
	public class PopupButtonAutomationPeer : ButtonAutomationPeer, IExpandCollapseProvider {

		/// <summary>
		/// Initializes a new instance of the <see cref="PopupButtonAutomationPeer"/> class.
		/// </summary>
		/// <param name="owner">The element associated with this automation peer.</param>
		public PopupButtonAutomationPeer(PopupButton owner) : base(owner) { }

		/// <summary>
		/// Raises a Property Changed Automation Event if there are any listeners on the client.
		/// </summary>
		/// <param name="oldValue">The old value.</param>
		/// <param name="newValue">The new value.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void IsPopupOpenChanged(bool oldValue, bool newValue) {
			// Only a real open/closed change raises ExpandCollapseStateProperty. The booleans are
			// mapped to the same Expanded/Collapsed states that the ExpandCollapseState getter
			// reports.
			if (oldValue != newValue) {
				AutomationProperty property = ExpandCollapsePatternIdentifiers.ExpandCollapseStateProperty;
				ExpandCollapseState oldState = oldValue ? ExpandCollapseState.Expanded : ExpandCollapseState.Collapsed;
				ExpandCollapseState newState = newValue ? ExpandCollapseState.Expanded : ExpandCollapseState.Collapsed;
				this.RaisePropertyChangedEvent(property, oldState, newState);
			}
		}

		/// <summary>
		/// Returns the control pattern for the specified pattern interface.
		/// </summary>
		/// <param name="patternInterface">A value in the enumeration.</param>
		/// <returns>An <see cref="object"/> that supports the pattern.</returns>
		public override object GetPattern(PatternInterface patternInterface) {
			// The display mode decides which patterns are offered. Merged has no separate action,
			// so Invoke is hidden. ButtonOnly has no popup, so ExpandCollapse is hidden. Split
			// offers both, and any other pattern returns null.
			switch (patternInterface) {
				case PatternInterface.Invoke:
					if (((PopupButton)this.Owner).DisplayMode == PopupButtonDisplayMode.Merged)
						return null;
					return this;
				case PatternInterface.ExpandCollapse:
					if (((PopupButton)this.Owner).DisplayMode == PopupButtonDisplayMode.ButtonOnly)
						return null;
					return this;
				default:
					return null;
			}
		}

		/// <summary>
		/// Gets the control type for the element that is associated with the UI Automation peer.
		/// </summary>
		/// <returns>The control type.</returns>
		protected override AutomationControlType GetAutomationControlTypeCore() {
			PopupButtonDisplayMode displayMode = ((PopupButton)this.Owner).DisplayMode;
			// Only Split is reported as a SplitButton. Every other mode keeps the base button
			// control type.
			if (displayMode == PopupButtonDisplayMode.Split)
				return AutomationControlType.SplitButton;
			return base.GetAutomationControlTypeCore();
		}

		/// <summary>
		/// Gets the name of the control that is associated with this UI Automation peer.
		/// </summary>
		/// <returns>A string that contains an unlocalized name of the control associated with this automation peer.</returns>
		protected override string GetClassNameCore() {
			return this.Owner.GetType().Name;
		}

		#region IExpandCollapseProvider Members

		/// <summary>
		/// Hides all nodes, controls, or content that are descendants of the control.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		void IExpandCollapseProvider.Collapse() {
			((PopupButton)this.Owner).IsPopupOpen = false;
		}

		/// <summary>
		/// Displays all child nodes, controls, or content of the control.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		void IExpandCollapseProvider.Expand() {
			((PopupButton)this.Owner).IsPopupOpen = true;
		}

		/// <summary>
		/// Gets a value that specifies whether the element is expanded, collapsed, or has no expandable children.
		/// </summary>
		/// <returns>The element is expanded, collapsed, or has no expandable children.</returns>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		ExpandCollapseState IExpandCollapseProvider.ExpandCollapseState {
			get {
				PopupButton popupButton = (PopupButton)this.Owner;
				// ButtonOnly reports LeafNode even if IsPopupOpen is set, which keeps it
				// consistent with GetPattern withholding ExpandCollapse in that mode.
				if (popupButton.DisplayMode == PopupButtonDisplayMode.ButtonOnly)
					return ExpandCollapseState.LeafNode;
				return popupButton.IsPopupOpen ? ExpandCollapseState.Expanded : ExpandCollapseState.Collapsed;
			}
		}

		#endregion
	}

} 
