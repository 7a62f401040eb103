using System;
using System.Collections.Generic;
using System.Windows;

namespace QuaneniaSoftware.Windows.Themes {

	/// <summary>
	/// Represents a reference to a dictionary of resources based on source URI.
	/// </summary>
	public class ThemedResourceDictionaryReference {

		private bool areThemesExclusive;
		private Uri sourceUri;
		private IEnumerable<string> themes;

		/// <summary>
		/// Creates and returns a new <see cref="ResourceDictionary"/> instance loaded with the URI.
		/// </summary>
		/// <returns>The resource dictionary.</returns>
#if DEBUG
		[System.Diagnostics.DebuggerHidden]
#endif
		internal virtual ResourceDictionary CreateResourceDictionary() {
			ResourceDictionary result = new ResourceDictionary();
			result.Source = this.LocationUri;
			
			return result;
		}

		/// <summary>
		/// Gets or sets a value indicating whether the themes are mutually exclusive.
		/// </summary>
		/// <value>
		/// <c>true</c> if themes are mutually exclusive; otherwise, <c>false</c>.
		/// </value>
		public bool AreThemesExclusive {
			get { return this.areThemesExclusive; }
			set { this.areThemesExclusive = value; }
		}

		/// <summary>
		/// Gets or sets the location URI.
		/// </summary>
		/// <value>The location URI.</value>
		public Uri LocationUri {
			get { return this.sourceUri; }
			set { this.sourceUri = value; }
		}
		
		/// <summary>
		/// Gets or sets a set of one or more themes to which this resource dictionary reference applies.
		/// </summary>
		/// <value>A set of one or more themes to which this resource dictionary reference applies.</value>
		public IEnumerable<string> Themes {
			get { return this.themes; }
			set { this.themes = value; }
		}
	}
}
