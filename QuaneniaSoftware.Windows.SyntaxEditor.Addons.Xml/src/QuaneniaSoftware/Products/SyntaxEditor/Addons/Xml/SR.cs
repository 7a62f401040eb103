namespace QuaneniaSoftware.Products.SyntaxEditor.Addons.Xml {

	/// <summary>
	/// Retrieves and formats localized string resources.
	/// </summary>
	public sealed class SR : SRBase {
		
		// Singleton instance
		private static volatile SR s;

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <b>SR</b> class.
		/// </summary>
		private SR() {
		}

		#endregion

		#region Instance

		/// <summary>
		/// Gets the static, singleton instance of the <see cref="SR" /> class.
		/// </summary>
		/// <value>The static, singleton instance of the <see cref="SR" /> class.</value>
		private static SR Instance {
			get {
				// The check and assignment are not locked, so two threads arriving together may
				// each create an instance and the last write wins; this is harmless only while SR
				// holds no per-instance state beyond what SRBase keeps.
				if (s == null) s = new SR();
				return s;
			}
		}

		#endregion

		#region ClearCustomStrings

		/// <summary>
		/// Clears the list of custom strings.
		/// </summary>
		public static void ClearCustomStrings() { 
			// Every public member goes through Instance, so the singleton is created lazily on
			// first use rather than at type load.
			SR instance = Instance;
			instance.ClearCustomStringsCore();
		}

		#endregion
		
		#region ContainsCustomString

		/// <summary>
		/// Determines whether a string has been customized.
		/// </summary>
		/// <param name="name">A <see cref="String"/>.</param>
		/// <returns>
		/// A <see cref="bool"/> indicating the result of the comparison.
		/// </returns>
		public static bool ContainsCustomString(string name) {
			SR instance = Instance;
			return instance.ContainsCustomStringCore(name);
		}

		#endregion
		
		#region GetCustomString

		/// <summary>
		/// Returns the custom string value for a string.
		/// </summary>
		/// <param name="name">A <see cref="String"/>.</param>
		/// <returns>
		/// A <see cref="System.String"/>.
		/// </returns>
		public static string GetCustomString(string name) {
			SR instance = Instance;
			return instance.GetCustomStringCore(name);
		}

		#endregion

		#region GetString

		/// <summary>
		/// Formats the string of the provided name using the provided arguments.
		/// </summary>
		/// <param name="name">A <see cref="String" /> that represents the name of the string to retrieve.</param>
		/// <returns>
		/// A <see cref="System.String" /> that is the formatted output string.
		/// </returns>
		public static string GetString(string name) {
			SR instance = Instance;
			// A null argument array means the resource text is returned without composite
			// formatting, so braces in it are not treated as placeholders.
			return instance.GetStringCore(name, null);
		}

		/// <summary>
		/// Formats the string specified by the provided name using the provided arguments.
		/// </summary>
		/// <param name="name">A <see cref="SRName" /> enumeration that represents the name of the string to retrieve.</param>
		/// <returns>
		/// A <see cref="System.String" /> that is the formatted output string.
		/// </returns>
		public static string GetString(SRName name) {
			// The enumeration member name is the resource key, so renaming an SRName member
			// changes which string is looked up.
			return GetString(name.ToString());
		}

		/// <summary>
		/// Formats the string of the provided name using the provided arguments.
		/// </summary>
		/// <param name="name">A <see cref="String" /> that represents the name of the string to retrieve.</param>
		/// <param name="args">An array of objects to format.</param>
		/// <returns>
		/// A <see cref="System.String" /> that is the formatted output string.
		/// </returns>
		public static string GetString(string name, params object[] args) {
			SR instance = Instance;
			// With params, a call with no extra arguments passes an empty array rather than null,
			// which still goes through formatting.
			return instance.GetStringCore(name, args);
		}

		/// <summary>
		/// Formats the string specified by the provided name using the provided arguments.
		/// </summary>
		/// <param name="name">A <see cref="SRName" /> enumeration that represents the name of the string to retrieve.</param>
		/// <param name="args">An array of objects to format.</param>
		/// <returns>
		/// A <see cref="System.String" /> that is the formatted output string.
		/// </returns>
		public static string GetString(SRName name, params object[] args) {
			return GetString(name.ToString(), args);
		}

		#endregion

		#region RemoveCustomString

		/// <summary>
		/// Removes a custom string.
		/// </summary>
		/// <param name="name">A <see cref="String"/>.</param>
		public static void RemoveCustomString(string name) {
			SR instance = Instance;
			instance.RemoveCustomStringCore(name);
		}

		#endregion

		#region ResourceManager

		/// <summary>
		/// Gets the <see cref="ResourceManager" /> object.
		/// </summary>
		/// <value>The <see cref="ResourceManager" /> object.</value>
		public override System.Resources.ResourceManager ResourceManager {
			get {
				// Lookups that are not customized fall back to this add-on's own resource set, not
				// the base one.
				return Resources.ResourceManager;
			}
		}

		#endregion

		#region SetCustomString

		/// <summary>
		/// Sets the custom string for a specific name.
		/// </summary>
		/// <param name="name">A <see cref="String"/>.</param>
		/// <param name="value">A <see cref="String"/> specifying the custom value.</param>
		public static void SetCustomString(string name, string value) {
			SR instance = Instance;
			// Custom strings live on the shared instance, so a value set here affects every caller
			// in the process until it is removed or cleared.
			instance.SetCustomStringCore(name, value);
		}

		#endregion

	}

}
