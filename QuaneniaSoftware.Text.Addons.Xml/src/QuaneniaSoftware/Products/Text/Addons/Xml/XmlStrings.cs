namespace QuaneniaSoftware.Products.Text.Addons.Xml {
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.CodeDom.Compiler;
    using System.Resources;

    /// <summary>
    /// Singleton access to the strings of the resource file.
    /// </summary>
    public sealed class XmlStrings : QuaneniaSoftware.Text.Resources.SRTextBase {
        
        /// <summary>
        /// Volatile makes the instance assigned on one thread visible to readers on other threads,
        /// but it does not make creation atomic.
        /// </summary>
        private static volatile XmlStrings instance;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="XmlStrings"/> class.
        /// </summary>
        private XmlStrings() {
        }
        
        /// <summary>
        /// Gets the singleton global instance.
        /// </summary>
        /// <value>The singleton global instance.</value>
        private static XmlStrings Instance {
            get {
                // The check and assignment are not locked, so two threads arriving together may
                // each build an instance; the last write wins and both copies behave the same
                // because they hold no per-instance setup here.
                if (object.ReferenceEquals(instance, null))
                    instance = new XmlStrings();
                // Returns the field rather than a local, so a caller racing with another first
                // access may receive the other thread's instance.
                return instance;
            }
        }

        /// <summary>
        /// Clears all custom strings from the collection.
        /// </summary>
        public static void ClearCustomStrings() {
            // Every public member forwards to the single instance, so custom strings set through
            // one call are seen by all later lookups in the process.
            XmlStrings.Instance.ClearCustomStringsCore();
        }

        /// <summary>
        /// Gets a value indicating whether a custom string with a specific <c>name</c> exists in the collection.
        /// </summary>
        /// <param name="name">The name to use to locate the string.</param>
        /// <returns>
        /// <c>true</c> if a string with the <c>name</c> exists in the collection; otherwise, <c>false</c>.
        /// </returns>
        public static bool ContainsCustomString(string name) {
            // The lookup rules for the name, including null or empty, are those of the base class
            // method.
            return XmlStrings.Instance.ContainsCustomStringCore(name);
        }
        
        /// <summary>
        /// Gets a custom string with a specific name.
        /// </summary>
        /// <param name="name">The name to use to locate the string.</param>
        /// <returns>
        /// The string value if it was located; otherwise, <c>null</c>.
        /// </returns>
        /// <remarks>
        /// Retrieves a custom string for a specific name.
        /// </remarks>
        public static string GetCustomString(string name) {
            // Returns null when no custom string has that name, so callers must test the result
            // rather than expect a resource fallback.
            return XmlStrings.Instance.GetCustomStringCore(name);
        }
        
        /// <summary>
        /// Gets the localized string value.
        /// </summary>
        /// <param name="name">The name of the string.</param>
        /// <returns>The localized string value.</returns>
        public static string GetString(string name) {
            // Passing null arguments marks this as a plain lookup with no formatting step.
            return XmlStrings.Instance.GetStringCore(name, null);
        }

        /// <summary>
        /// Gets the localized string value.
        /// </summary>
        /// <param name="name">The name of the string.</param>
        /// <returns>The localized string value.</returns>
        public static string GetString(SRName name) {
            // The enum member name is used as the resource key, so renaming a member without
            // renaming its resource breaks the lookup.
            var nameString = name.ToString();
            return GetString(nameString);
        }
        
        /// <summary>
        /// Gets the localized string value.
        /// </summary>
        /// <param name="name">The name of the string.</param>
        /// <param name="args">The arguments that will be used to construct the string.</param>
        /// <returns>The localized string value.</returns>
        /// <remarks>
        /// The values provided in <c>args</c> are used to construct the string using a formatting similar to String.Format.
        /// </remarks>
        public static string GetString(string name, params object[] args) {
            return XmlStrings.Instance.GetStringCore(name, args);
        }
        
        /// <summary>
        /// Gets the localized string value.
        /// </summary>
        /// <param name="name">The name of the string.</param>
        /// <param name="args">The arguments that will be used to construct the string.</param>
        /// <returns>The localized string value.</returns>
        /// <remarks>
        /// The values provided in <c>args</c> are used to construct the string using a formatting similar to String.Format.
        /// </remarks>
        public static string GetString(SRName name, params object[] args) {
            // As in the argument-free overload, the enum name becomes the key before formatting.
            var nameString = name.ToString();
            return GetString(nameString, args);
        }
        
        /// <summary>
        /// Removes a custom string with a specific name.
        /// </summary>
        /// <param name="name">The name of the string.</param>
        /// <remarks>
        /// If the string does not exist, no exception will be thrown.
        /// </remarks>
        public static void RemoveCustomString(string name) {
            // Removing a name that was never set is allowed and leaves the collection unchanged.
            XmlStrings.Instance.RemoveCustomStringCore(name);
        }

        /// <summary>
        /// Gets the resource manager.
        /// </summary>
        /// <value>The resource manager.</value>
        public override ResourceManager ResourceManager {
            // Lookups that find no custom string fall back to this manager, which reads the
            // resources built into this assembly.
            get { 
                return Resources.ResourceManager;
            }
        }

        /// <summary>
        /// Sets a custom string with a specific name.
        /// </summary>
        /// <param name="name">The name of the string.</param>
        /// <param name="value">The value of the string.</param>
        public static void SetCustomString(string name, string value) {
            // Setting a name that already exists is expected to replace its value, so the latest
            // call wins.
            XmlStrings.Instance.SetCustomStringCore(name, value);
        }
    }
}
