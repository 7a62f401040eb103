using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Themes {
	/// <summary>
	/// Represents a collection of tint groups.
	/// </summary>
	public class TintGroupCollection : DeferrableObservableCollection<TintGroup> {
		
		/// <summary>
		/// Adds tint groups from a collection of tint group names.
		/// </summary>
		/// <param name="names">A collection of names that should be added as tint groups.</param>
		/// <param name="tintColor">The tint <see cref="Color"/>.</param>
		public void AddRange(IEnumerable<string> names, Color tintColor) {
			// A null collection adds nothing instead of throwing. Duplicate names are not
			// filtered, so each name yields its own group, all with the same tint color.
			if (names != null) AddRange(names.Select(p => new TintGroup(p, tintColor)));
		}

	}

}
