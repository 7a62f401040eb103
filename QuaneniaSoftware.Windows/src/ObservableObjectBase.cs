using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace QuaneniaSoftware.Windows {
	/// <summary>
	/// Represents a type with an event which is raised when property values have changed.
	/// </summary>
	public abstract class ObservableObjectBase : INotifyPropertyChanged {

		private PropertyChangedEventHandler propertyChanged;

		/// <summary>
		/// Raised when a property has changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged {
			add {
				// Lock-free subscribe: the list is combined and swapped in only if no other thread
				// changed the field since it was read, otherwise it retries.
				PropertyChangedEventHandler expected, current = this.propertyChanged;
				do {
					expected = current;
					PropertyChangedEventHandler updated = (PropertyChangedEventHandler)Delegate.Combine(expected, value);
					current = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, updated, expected);
				}
				while (current != expected);
			}
			remove {
				PropertyChangedEventHandler expected, current = this.propertyChanged;
				do {
					expected = current;
					// Removing a handler that is not subscribed leaves the list unchanged, so the
					// swap succeeds and the loop ends.
					PropertyChangedEventHandler updated = (PropertyChangedEventHandler)Delegate.Remove(expected, value);
					current = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, updated, expected);
				}
				while (current != expected);
			}
		}

		/// <summary>
		/// Raises the <see cref="PropertyChanged"/> event with the provided arguments.
		/// </summary>
		/// <param name="propertyName">The name of the property that changed.</param>
		protected void NotifyPropertyChanged(string propertyName) {
			this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Raises the <see cref="PropertyChanged"/> event with the provided arguments.
		/// </summary>
		/// <param name="e">A <see cref="PropertyChangedEventArgs"/> that contains event data.</param>
		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e) {
			// The field is copied first so a concurrent unsubscribe that clears it between the
			// check and the call cannot cause a null reference.
			PropertyChangedEventHandler propertyChangedEvent = this.propertyChanged;
			if (propertyChangedEvent != null) {
				propertyChangedEvent(this, e);
			}
		}
	}
}
