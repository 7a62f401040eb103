using System.Resources;
using QuaneniaSoftware.Text.Resources;

namespace QuaneniaSoftware.Products.Text.LLParser
{
    /// <summary>
    /// Provides strongly typed wrappers for accessing string resources.
    /// </summary>
    public sealed class SR : SRTextBase
    {
        #region Private Fields

        /// <summary>
        /// Volatile so a thread that sees a non-null instance also sees it fully constructed.
        /// </summary>
        private static volatile SR instance;
        #endregion

        #region Private Constructors

        /// <summary>
        /// Private so every caller goes through the shared Instance and its one set of custom
        /// strings.
        /// </summary>
        private SR()
        {
        }
        #endregion

        #region Private Properties

        private static SR Instance
        {
            // The null-coalescing assignment is not locked, so two threads may each create an SR
            // on first use; the last write wins, and the two instances can briefly hold separate
            // custom strings.
            get { return instance ?? (instance = new SR()); }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Clears any custom strings that were added at runtime.
        /// </summary>
        public static void ClearCustomStrings()
        {
            Instance.ClearCustomStringsCore();
        }
        /// <summary>
        /// Returns a value indicating whether a string exists with the specified name.
        /// </summary>
        /// <param name="name">The name of the string to check for.</param>
        public static bool ContainsCustomString(string name)
        {
            return Instance.ContainsCustomStringCore(name);
        }
        /// <summary>
        /// Returns a custom string looked up by the specified name.  Returns <see langword="null"/> if no custom string has been assigned with the specified name.
        /// </summary>
        /// <param name="name">The name of the string to lookup.</param>
        public static string GetCustomString(string name)
        {
            return Instance.GetCustomStringCore(name);
        }
        /// <summary>
        /// Returns the string looked up by the specified name.
        /// </summary>
        /// <param name="name">The name of the string to lookup.</param>
        public static string GetString(string name)
        {
            // A null argument list asks the base class for the string without formatting.
            return Instance.GetStringCore(name, null);
        }
        /// <summary>
        /// Returns the string looked up by the specified name.
        /// </summary>
        /// <param name="name">The name of the string to lookup.</param>
        public static string GetString(SRName name)
        {
            // The enum member's name is the resource key, so renaming an SRName member changes
            // which string is looked up.
            return GetString(name.ToString());
        }
        /// <summary>
        /// Returns the string formatted with the supplied arguments and looked up by the specified name.
        /// </summary>
        /// <param name="name">The name of the string to lookup.</param>
        /// <param name="args">The list of arguments.</param>
        public static string GetString(string name, params object[] args)
        {
            return Instance.GetStringCore(name, args);
        }

        /// <summary>
        /// Returns the string looked up by the specified name.
        /// </summary>
        /// <param name="name">The name of the string to lookup.</param>
        /// <param name="args">The list of arguments.</param>
        public static string GetString(SRName name, params object[] args)
        {
            // Forwards the args array unchanged; the SRName is turned into its key name first, as
            // in the single-argument overload.
            return GetString(name.ToString(), args);
        }

        /// <summary>
        /// Removes the custom string with the specified name.  If the {name} path refers to an existing default string, the default may be restored.
        /// </summary>
        /// <param name="name">The name of the string to remove.</param>
        public static void RemoveCustomString(string name)
        {
            Instance.RemoveCustomStringCore(name);
        }
        /// <summary>
        /// Sets the value for a string at a specified name.
        /// </summary>
        /// <param name="name">The name of the string to assign.</param>
        /// <param name="value">The value to assign to the string.</param>
        public static void SetCustomString(string name, string value)
        {
            Instance.SetCustomStringCore(name, value);
        }
        #endregion

        #region Overridden Public Properties

        /// <summary>
        /// Returns the resource manager to use for default strings.
        /// </summary>
        public override ResourceManager ResourceManager
        {
            // Default strings come from the generated Resources class, so its Culture setting also
            // affects these lookups.
            get { return Resources.ResourceManager; }
        }

        #endregion
    }
}
