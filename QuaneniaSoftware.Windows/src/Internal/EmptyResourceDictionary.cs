using System.Windows;

namespace QuaneniaSoftware.Windows.Internal {

	/// <summary>
	/// Represents an empty resource dictionary.
	/// </summary>
	internal class EmptyResourceDictionary : ResourceDictionary {

		/// <summary>
		/// Initializes a new instance of the <see cref="EmptyResourceDictionary"/> class.
		/// </summary>
		public EmptyResourceDictionary() {
		}
	}
}
