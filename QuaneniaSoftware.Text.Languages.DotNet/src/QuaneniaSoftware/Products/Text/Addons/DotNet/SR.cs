namespace QuaneniaSoftware.Products.Text.Addons.DotNet {
  using System;
  using System.Resources;
  using QuaneniaSoftware.Text.Resources;

  /// <summary>
  /// Strongly typed resource manager.
  /// </summary>
  public sealed class SR : SRTextBase {

 // Singleton
 #region Fields

    private static volatile SR _instance;

 #endregion

 // Singleton
 #region Instance

    private static SR Instance {
      // The instance is created lazily on first use; the field is volatile so other threads see
      // the assigned reference, though two threads racing here may each construct one.
      get {
        if (_instance == null)
        _instance = new SR();
        return _instance;
      }
    }

 #endregion

 // Singleton
 #region Constructor

    // This is private to prevent constructing additional instances
    SR() {
    }

 #endregion

 #region ClearCustomStrings

    /// <summary>
    /// Clears all custom string overrides from the <see cref="SR"/> instance.
    /// </summary>
    public static void ClearCustomStrings() {
      // Every public static member forwards to the single instance, so custom strings set through
      // one call are seen by all later lookups.
      SR.Instance.ClearCustomStringsCore();
    }

 #endregion

 #region ContainsCustomString

    /// <summary>
    /// Returns whether a custom string is defined for the specified string <paramref name="name"/>.
    /// </summary>
    /// <param name="name">The string name, which must be a property name.</param>
    /// <returns><c>true</c> if the custom string is defined for the specified string <paramref name="name"/>; otherwise, <c>false</c>.</returns>
    public static bool ContainsCustomString(string name) {
      return SR.Instance.ContainsCustomStringCore(name);
    }

 #endregion

 #region GetCustomString

    /// <summary>
    /// Gets a custom string that was previously set for the specified <paramref name="name"/> or <c>null</c>.
    /// </summary>
    /// <param name="name">The name of the string.</param>
    /// <returns>A custom string that was previously set for the specified <paramref name="name"/> or <c>null</c>.</returns>
    public static string GetCustomString(string name) {
      return SR.Instance.GetCustomStringCore(name);
    }

 #endregion

 #region GetString

    /// <summary>
    /// Gets the string with the specified <paramref name="name"/>.
    /// </summary>
    /// <param name="name">The string name, which must be a property name.</param>
    /// <returns>The string, or <c>"[UI String]"</c> if the string is not available.</returns>
    /// <exception cref="System.ArgumentNullException">
    /// The <paramref name="name"/> argument is <c>null</c> or an empty string.
    /// </exception>
    public static string GetString(string name) {
      // Passing null args asks the base lookup for the raw string with no formatting step.
      return SR.Instance.GetStringCore(name, null);
    }

    /// <summary>
    /// Gets the string with the specified <paramref name="name"/>.
    /// </summary>
    /// <returns>The string, or <c>"[UI String]"</c> if the string is not available.</returns>
    public static string GetString(SRName name) {
      // The enum member name is used as the lookup key, so each SRName value must match a resource
      // property name exactly.
      return GetString(name.ToString());
    }

    /// <summary>
    /// Gets the string with the specified <paramref name="name"/> and formats it with the specified
    /// <paramref name="args"/>.
    /// </summary>
    /// <param name="name">The string name, which must be a property name.</param>
    /// <param name="args">The parameters.</param>
    /// <returns>The string, or <c>"[UI String]"</c> if the string is not available.</returns>
    /// <exception cref="System.ArgumentNullException">
    /// The <paramref name="name"/> argument is <c>null</c> or an empty string.
    /// </exception>
    /// <exception cref="System.FormatException">
    /// The formatting did not succeed.
    /// </exception>
    public static string GetString(string name, params object[] args) {
      return SR.Instance.GetStringCore(name, args);
    }

    /// <summary>
    /// Gets the string with the specified <paramref name="name"/> and formats it with the specified
    /// <paramref name="args"/>.
    /// </summary>
    /// <param name="args">The parameters.</param>
    /// <returns>The string, or <c>"[UI String]"</c> if the string is not available.</returns>
    public static string GetString(SRName name, params object[] args) {
      // Same key rule as the single-argument overload: the enum name becomes the string name
      // before formatting.
      return GetString(name.ToString(), args);
    }

 #endregion

 #region RemoveCustomString

    /// <summary>
    /// Removes any custom string that was previously set for the specified <paramref name="name"/>.
    /// </summary>
    /// <param name="name">The name of the string.</param>
    public static void RemoveCustomString(string name) {
      SR.Instance.RemoveCustomStringCore(name);
    }

 #endregion

 #region ResourceManager

    /// <summary>
    /// Gets the current string resource manager.
    /// </summary>
    /// <value>
    /// The current string resource manager.
    /// </value>
    public override ResourceManager ResourceManager {
      // Lookups not overridden by a custom string fall back to this resource manager.
      get { return Resources.ResourceManager; }
    }

 #endregion

 #region SetCustomString

    /// <summary>
    /// Sets a custom string with the specified <paramref name="name"/> and <paramref name="value"/>.
    /// </summary>
    /// <param name="name">The name of the string.</param>
    /// <param name="value">The new string value.</param>
    public static void SetCustomString(string name, string value) {
      // A custom string set here takes the place of the resource value for the same name until it
      // is removed or all are cleared.
      SR.Instance.SetCustomStringCore(name, value);
    }

 #endregion

  }

}
