using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace QuaneniaSoftware.Windows.Controls.Automation.Peers {

	/// <summary>
	/// Exposes <see cref="AnimatedProgressBar"/> types to UI Automation.
	/// </summary>
	public class AnimatedProgressBarAutomationPeer : RangeBaseAutomationPeer, IRangeValueProvider, IValueProvider {
		/// <summary>
		/// Initializes a new instance of the <see cref="AnimatedProgressBarAutomationPeer"/> class.
		/// </summary>
		/// <param name="owner">The element associated with this automation peer.</param>
		public AnimatedProgressBarAutomationPeer(AnimatedProgressBar owner) : base(owner) { }

		/// <summary>
		/// Raises a Property Changed Automation Event if there are any listeners on the client.
		/// </summary>
		/// <param name="previousState">Previous state of the <see cref="AnimatedProgressBar"/>.</param>
		/// <param name="newState">New state of the <see cref="AnimatedProgressBar"/></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void AnimatedProgressBarStatusChanged(OperationState previousState, OperationState newState) {
			// Nothing is raised when the state is unchanged, so clients only hear about real
			// transitions.
			if (previousState != newState) {
				AutomationProperty property = ValuePatternIdentifiers.ValueProperty;
				// The state is reported through the Value pattern as its enum name, matching what
				// IValueProvider.Value returns, so the event's old and new values read the same as
				// a later Value query.
				string previousValue = previousState.ToString();
				string newValue = newState.ToString();
				this.RaisePropertyChangedEvent(property, previousValue, newValue);
			}
		}

		/// <summary>
		/// Returns the control pattern for the specified pattern.
		/// </summary>
		/// <param name="patternInterface">The pattern interface to return.</param>
		/// <returns>An <see cref="object"/> that supports the pattern.</returns>
		public override object GetPattern(PatternInterface patternInterface) {
			// Value is always offered, but RangeValue is withheld while the bar is indeterminate,
			// because it has no meaningful position then. Every other pattern returns null.
			switch (patternInterface) {
				case PatternInterface.Value:
					return this;
				case PatternInterface.RangeValue:
					if (((AnimatedProgressBar)this.Owner).IsIndeterminate)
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
			return AutomationControlType.ProgressBar;
		}

		/// <summary>
		/// Gets the name of the control that is associated with this UI Automation peer.
		/// </summary>
		/// <returns>A string that contains an unlocalized name of the control associated with this automation peer.</returns>
		protected override string GetClassNameCore() {
			return this.Owner.GetType().Name;
		}

		#region IRangeValueProvider Members

		/// <summary>
		/// Gets a value that specifies whether the value of a control is read-only.
		/// </summary>
		/// <returns>true if the value is read-only; false if it can be modified.</returns>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		bool IRangeValueProvider.IsReadOnly {
			// Progress is driven by the control itself, so automation clients can read the range
			// but never change it.
			get {
				return true;
			}
		}

		/// <summary>
		/// Gets a value that specifies the value that is added to or subtracted from the <see cref="AnimatedProgressBar"/> value when a large change is made.
		/// </summary>
		/// <returns>The value that is added or subtracted.</returns>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		double IRangeValueProvider.LargeChange {
			get {
				// NaN signals that the bar has no step size, because it cannot be moved by large
				// or small changes.
				return double.NaN;
			}
		}

		/// <summary>
		/// Sets the value of the control.
		/// </summary>
		/// <param name="value">The value to set.</param>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		void IRangeValueProvider.SetValue(double value) {
			// Both IsReadOnly getters return true, so clients should not call the setters. If one
			// does anyway, it gets an exception rather than a silent no-op.
			throw new System.InvalidOperationException("The control is not settable.");
		}

		/// <summary>
		/// Gets a value that specifies the value that is added to or subtracted from the <see cref="AnimatedProgressBar"/> value when a small change is made, such as when the arrow keys are used to move the control.
		/// </summary>
		/// <returns>The value that is added or subtracted.</returns>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		double IRangeValueProvider.SmallChange {
			get {
				return double.NaN;
			}
		}

		#endregion

		#region IValueProvider Members

		/// <summary>
		/// Gets a value that specifies whether the value of a control is read-only.
		/// </summary>
		/// <returns>true if the value is read-only; false if it can be modified.</returns>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		bool IValueProvider.IsReadOnly {
			get {
				return true;
			}
		}

		/// <summary>
		/// Sets the value of a control.
		/// </summary>
		/// <param name="value">The value to set.</param>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		void IValueProvider.SetValue(string value) {
			throw new System.InvalidOperationException("The control is not settable.");
		}

		/// <summary>
		/// Gets the value of the control.
		/// </summary>
		/// <returns>The value of the control.</returns>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		string IValueProvider.Value {
			get {
				// The value is the State enum name, not the numeric progress. Numeric progress is
				// exposed only through the RangeValue pattern.
				AnimatedProgressBar progressBar = (AnimatedProgressBar)this.Owner;
				return progressBar.State.ToString();
			}
		}

		#endregion
	}

} 
