using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Utility {

	public partial class PropertyDictionary {
		/// <summary>
		/// Gets the value under the key when there is one of the type asked for.
		/// </summary>
		public bool TryGetValue<T>(object key, out T value) {
			object found;
			if (base.TryGetValue(key, out found) && found is T) {
				value = (T)found;
				return true;
			}
			value = default(T);
			return false;
		}

		/// <summary>
		/// Gets or creates the single value kept under its type.
		/// </summary>
		public T GetOrCreateSingleton<T>(Creator<T> creator) {
			return this.GetOrCreateSingleton<T>(typeof(T), creator);
		}
	}
}
