namespace QuaneniaSoftware.Products.SyntaxEditor.Addons.DotNet {
	/// <summary>
	/// Provides access to the assembly's localizable strings.
	/// </summary>
	public sealed class SR : SRBase {

		/// <summary>
		/// Volatile makes a published instance visible to other threads, but it does not stop two
		/// threads from creating two instances at the same time.
		/// </summary>
		private static volatile SR instance;

		/// <summary>
		/// Initializes a new instance of the SR class.
		/// </summary>
		private SR() : base() { }

		/// <summary>
		/// Gets a singleton instance.
		/// </summary>
		private static SR Instance {
			get {
				// If two threads race, both may construct an instance and one replaces the other;
				// custom strings set on the discarded instance during that window are lost.
				if (instance == null)
					instance = new SR();
				return instance;
			}
		}

		/// <summary>
		/// Clears the custom strings.
		/// </summary>
		public static void ClearCustomStrings() {
			// Every static member goes through the shared instance, so custom strings set here are
			// seen process-wide by all later lookups.
			SR instance = SR.Instance;
			instance.ClearCustomStringsCore();
		}
		
		/// <summary>
		/// Indicates whether the specified custom string key is present.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <returns>Whether the custom string is present.</returns>
		public static bool ContainsCustomString(string name) {
			SR instance = SR.Instance;
			return instance.ContainsCustomStringCore(name);
		}
		
		/// <summary>
		/// Gets the custom string corresponding to the specified name.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <returns>The custom string or null if it doesn't exist.</returns>
		public static string GetCustomString(string name) {
			SR instance = SR.Instance;
			return instance.GetCustomStringCore(name);
		}

		/// <summary>
		/// Gets the string corresponding to the specified name.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <returns>The string.</returns>
		public static string GetString(string name) { 
			SR instance = SR.Instance;
			// A null argument list asks the base class for the string with no format step, so
			// braces in the text stay as they are.
			return instance.GetStringCore(name, null); 
		}

		/// <summary>
		/// Gets the string corresponding to the specified name.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <returns>The string.</returns>
		public static string GetString(SRName name) { return GetString(name.ToString()); }

		/// <summary>
		/// Gets the string corresponding to the specified name and replaces any format items in the string with the string representation of the corresponding objects in args.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="args">An object array that contains zero or more objects to format.</param>
		/// <returns>The string after replacing format items.</returns>
		public static string GetString(string name, params object[] args) { 
			SR instance = SR.Instance;
			// The args are applied as format items, so the stored string's placeholders must match
			// the number of arguments passed.
			return instance.GetStringCore(name, args); 
		}

		/// <summary>
		/// Gets the string corresponding to the specified name and replaces any format items in the string with the string representation of the corresponding objects in args.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="args">An object array that contains zero or more objects to format.</param>
		/// <returns>The string after replacing format items.</returns>
		public static string GetString(SRName name, params object[] args) { return GetString(name.ToString(), args); }

		/// <summary>
		/// Removes a custom string with the specified name if it exists.
		/// </summary>
		/// <param name="name">The name.</param>
		public static void RemoveCustomString(string name) {
			SR instance = SR.Instance;
			instance.RemoveCustomStringCore(name);
		}
		
		/// <summary>
		/// Gets the assembly's resource manager.
		/// </summary>
		public override System.Resources.ResourceManager ResourceManager { get { return Resources.ResourceManager; } }

		/// <summary>
		/// Sets a custom string corresponding to the specified name.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</param>
		public static void SetCustomString(string name, string value) {
			SR instance = SR.Instance;
			instance.SetCustomStringCore(name, value);
		}

	}

}
