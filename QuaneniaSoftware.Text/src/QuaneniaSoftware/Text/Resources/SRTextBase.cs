using System.Collections.Generic;
using System.Globalization;
using System.Resources;

namespace QuaneniaSoftware.Text.Resources {

	/// <summary>
	/// Provides strings from a resource manager, which custom strings set by name override.
	/// </summary>
	public abstract class SRTextBase {
		/// <summary>
		/// Every read and write of this dictionary locks on the dictionary itself, so custom
		/// strings can be set and read from several threads.
		/// </summary>
		private Dictionary<string, string> customStrings = new Dictionary<string, string>();

		public abstract ResourceManager ResourceManager { get; }

		protected void ClearCustomStringsCore() {
			lock (customStrings)
				customStrings.Clear();
		}

		protected bool ContainsCustomStringCore(string name) {
			lock (customStrings)
				return customStrings.ContainsKey(name);
		}

		protected string GetCustomStringCore(string name) {
			string value;
			lock (customStrings)
				return customStrings.TryGetValue(name, out value) ? value : null;
		}

		protected string GetStringCore(string name, params object[] args) {
			// A custom string always wins over the resource manager. The lookup uses the current
			// UI culture, and a name found in neither source gives null.
			string value = this.GetCustomStringCore(name) ?? this.ResourceManager.GetString(name, CultureInfo.CurrentUICulture);
			// Formatting runs only when arguments are given, so braces in a string fetched without
			// arguments are returned as they stand. Formatting uses the current culture, not the
			// UI culture.
			return (value != null && args != null && args.Length > 0) ? string.Format(CultureInfo.CurrentCulture, value, args) : value;
		}

		protected void RemoveCustomStringCore(string name) {
			lock (customStrings)
				customStrings.Remove(name);
		}

		protected void SetCustomStringCore(string name, string value) {
			lock (customStrings)
				customStrings[name] = value;
		}
	}
}

namespace QuaneniaSoftware.Products {
	public abstract class SRBase : QuaneniaSoftware.Text.Resources.SRTextBase {
	}
}
