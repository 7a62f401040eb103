using QuaneniaSoftware.Windows.Media;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Themes {

	/// <summary>
	/// Represents a tinted reference to a dictionary of resources based on source URI.
	/// </summary>
	public class TintedResourceDictionaryReference : ThemedResourceDictionaryReference {

		private Color tintColor;
		private TintGroupCollection tintGroups;

		/// <summary>
		/// Initializes a new instance of the <see cref="TintedResourceDictionaryReference"/> class.
		/// </summary>
		public TintedResourceDictionaryReference() : this((ThemedResourceDictionaryReference)null) {
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="TintedResourceDictionaryReference"/> class.
		/// </summary>
		/// <param name="sourceReference">The source reference.</param>
		public TintedResourceDictionaryReference(ThemedResourceDictionaryReference sourceReference) : this(sourceReference, Colors.Transparent, null, true) {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TintedResourceDictionaryReference"/> class.
		/// </summary>
		/// <param name="sourceReference">The source reference.</param>
		/// <param name="tintColor">Color of the tint.</param>
		/// <param name="tintGroups">The tint groups.</param>
		/// <param name="addNoTintGroup">
		///		If <c>true</c>, the no tint group, containing a single <see cref="TintGroup.NoTint"/>
		///		entry, will also be added to the enumeration of available tint groups.
		/// </param>
		internal TintedResourceDictionaryReference(ThemedResourceDictionaryReference sourceReference, Color tintColor, ICollection<TintGroup> tintGroups, bool addNoTintGroup) {
			if (sourceReference != null) {
				// Set initializers
				this.AreThemesExclusive = sourceReference.AreThemesExclusive;
				this.LocationUri = sourceReference.LocationUri;

				IEnumerable<string> themes = sourceReference.Themes;
				if (themes != null)
					this.Themes = themes.ToList();
			}
			this.TintColor = tintColor;
			this.TintGroups = new TintGroupCollection();
			this.TintGroups.AddRange(tintGroups);
			if (addNoTintGroup && !this.TintGroups.Contains(TintGroup.NoTint))
				this.TintGroups.Add(TintGroup.NoTint);
		}

		/// <summary>
		/// Creates and returns a new <see cref="ResourceDictionary"/> instance loaded with the URI.
		/// </summary>
		/// <returns>The resource dictionary.</returns>
#if DEBUG
		[System.Diagnostics.DebuggerHidden]
#endif
		internal override ResourceDictionary CreateResourceDictionary() {
			ResourceDictionary result = new ResourceDictionary();
			result.Source = this.LocationUri;
			return new TintedResourceDictionary(result, this.TintColor, this.TintGroups, false);
		}

		/// <summary>
		/// Gets or sets the tint color.
		/// </summary>
		/// <value>The color of the tint.</value>
		public Color TintColor {
			get { return this.tintColor; }
			set { this.tintColor = value; }
		}

		/// <summary>
		/// Gets or sets the tint groups.
		/// </summary>
		/// <value>The tint groups.</value>
		public TintGroupCollection TintGroups {
			get { return this.tintGroups; }
			private set { this.tintGroups = value; }
		}
	}
}
