using System;
using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Text.Languages.Xml
{
    /// <summary>
    /// Represents extensions for the <see cref="ISyntaxLanguage"/> interface related to the XML language.
    /// </summary>
    public static class XmlSyntaxLanguageExtensions
	{
        #region IXmlEndTagAutoCompleter

        /// <summary>
        /// Gets the <see cref="IXmlEndTagAutoCompleter"/> service registered with the language.
        /// </summary>
        /// <param name="language">The <see cref="ISyntaxLanguage"/> instance.</param>
        /// <returns>The <see cref="IXmlEndTagAutoCompleter"/> service registered with the language.</returns>
        public static IXmlEndTagAutoCompleter GetXmlEndTagAutoCompleter(this ISyntaxLanguage language)
        {
            // The extension methods use ArgumentNullException rather than letting a null receiver
            // fail with a NullReferenceException.
            if (language == null)
                throw new ArgumentNullException("language");

            // The return is null when no auto-completer is registered, and callers such as
            // OnDocumentTextChanged must check for it.
            return language.GetService<IXmlEndTagAutoCompleter>();
        }

        /// <summary>
        /// Registers an <see cref="IXmlEndTagAutoCompleter"/> service with the language.
        /// </summary>
        /// <param name="language">The <see cref="ISyntaxLanguage"/> instance.</param>
        /// <param name="value">An <see cref="IXmlEndTagAutoCompleter"/> service to register with the language.</param>
        public static void RegisterXmlEndTagAutoCompleter(this ISyntaxLanguage language, IXmlEndTagAutoCompleter value)
        {
            if (language == null)
                throw new ArgumentNullException("language");

            // This registers under the interface type, so a later call replaces the earlier
            // service and a class-typed lookup does not find it.
            language.RegisterService<IXmlEndTagAutoCompleter>(value);
        }

        /// <summary>
        /// Removes the registered <see cref="IXmlEndTagAutoCompleter"/> service from the language.
        /// </summary>
        /// <param name="language">The <see cref="ISyntaxLanguage"/> instance.</param>
        public static void UnregisterXmlEndTagAutoCompleter(this ISyntaxLanguage language)
        {
            if (language == null)
                throw new ArgumentNullException("language");

            // Once this is removed, the getter returns null and typing ">" no longer closes tags.
            language.UnregisterService<IXmlEndTagAutoCompleter>();
        }

        #endregion

        #region IXmlSchemaResolver

        /// <summary>
        /// Gets the <see cref="IXmlSchemaResolver"/> service registered with the language.
        /// </summary>
        /// <param name="language">The <see cref="ISyntaxLanguage"/> instance.</param>
        /// <returns>The <see cref="IXmlSchemaResolver"/> service registered with the language.</returns>
        public static IXmlSchemaResolver GetXmlSchemaResolver(this ISyntaxLanguage language)
        {
            // A null language throws at once rather than reaching the service lookup.
            if (language == null)
                throw new ArgumentNullException("language");

            // The return is null when no schema resolver has been registered.
            return language.GetService<IXmlSchemaResolver>();
        }

        /// <summary>
        /// Registers an <see cref="IXmlSchemaResolver"/> service with the language.
        /// </summary>
        /// <param name="language">The <see cref="ISyntaxLanguage"/> instance.</param>
        /// <param name="value">An <see cref="IXmlSchemaResolver"/> service to register with the language.</param>
        public static void RegisterXmlSchemaResolver(this ISyntaxLanguage language, IXmlSchemaResolver value)
        {
            if (language == null)
                throw new ArgumentNullException("language");

            // The service is keyed by the IXmlSchemaResolver interface, so only one resolver is
            // active at a time.
            language.RegisterService<IXmlSchemaResolver>(value);
        }

        /// <summary>
        /// Removes the registered <see cref="IXmlSchemaResolver"/> service from the language.
        /// </summary>
        /// <param name="language">The <see cref="ISyntaxLanguage"/> instance.</param>
        public static void UnregisterXmlSchemaResolver(this ISyntaxLanguage language)
        {
            if (language == null)
                throw new ArgumentNullException("language");

            // After unregistering, GetXmlSchemaResolver returns null for this language.
            language.UnregisterService<IXmlSchemaResolver>();
        }

        #endregion

        #region IXmlValidator

        /// <summary>
        /// Gets the <see cref="IXmlValidator"/> service registered with the language.
        /// </summary>
        /// <param name="language">The <see cref="ISyntaxLanguage"/> instance.</param>
        /// <returns>The <see cref="IXmlValidator"/> service registered with the language.</returns>
        public static IXmlValidator GetXmlValidator(this ISyntaxLanguage language)
        {
            if (language == null)
                throw new ArgumentNullException("language");

            // The return is null when no validator has been registered, for example after
            // UnregisterXmlValidator.
            return language.GetService<IXmlValidator>();
        }

        /// <summary>
        /// Registers an <see cref="IXmlValidator"/> service with the language.
        /// </summary>
        /// <param name="language">The <see cref="ISyntaxLanguage"/> instance.</param>
        /// <param name="value">An <see cref="IXmlValidator"/> service to register with the language.</param>
        public static void RegisterXmlValidator(this ISyntaxLanguage language, IXmlValidator value)
        {
            if (language == null)
                throw new ArgumentNullException("language");

            // The service is keyed by the IXmlValidator interface, so registering again replaces
            // the validator set in the language constructor.
            language.RegisterService<IXmlValidator>(value);
        }

        /// <summary>
        /// Removes the registered <see cref="IXmlValidator"/> service from the language.
        /// </summary>
        /// <param name="language">The <see cref="ISyntaxLanguage"/> instance.</param>
        public static void UnregisterXmlValidator(this ISyntaxLanguage language)
        {
            if (language == null)
                throw new ArgumentNullException("language");

            language.UnregisterService<IXmlValidator>();
        }

        #endregion
    }
}
