/*
 * Reports problems found while reading or writing a use-case model as XML, turning each one into a
 * warning or error on the serialization context or result. Each method fetches a format string by
 * resource key from the domain model's shared resource manager, fills it using the current
 * culture, and passes the text and a location to SerializationUtilities.AddMessage. The location
 * comes from the XmlReader viewed as IXmlLineInfo, from a moniker's own file, line and column, or
 * is left empty. The class keeps no state of its own, so calls can come in any order.
 */
namespace dorbevo.Modelling.UseCases {
    using Microsoft.VisualStudio.Modeling;
    using System;
    using System.Diagnostics;
    using System.Resources;
    using System.Runtime.Versioning;
    using System.Xml;

    /// <summary>
    /// The method name matches the resource key it looks up, so a new message needs a string
    /// resource with the same name and the same number of placeholders.
    /// </summary>
    public static class UseCasesSerializationBehaviorSerializationMessages {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ResourceManager ResourceManager {
            [DebuggerStepThrough]
            get {
                return UseCasesDomainModel.SingletonResourceManager;
            }
        }

        /// <summary>
        /// Warning with two format arguments: the current element name first, then the relationship
        /// type name. If the reader does not implement IXmlLineInfo, the cast yields null and the
        /// message carries no position.
        /// </summary>
        public static void ExpectingFullFormRelationship(SerializationContext serializationContext, XmlReader reader, Type relationshipType) {
            if (serializationContext == null) {
                throw new ArgumentNullException("serializationContext");
            }
            if (reader == null) {
                throw new ArgumentNullException("reader");
            }
            if (relationshipType == null) {
                throw new ArgumentNullException("relationshipType");
            }
            SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("ExpectingFullFormRelationship"), new object[] {
                        reader.Name,
                        relationshipType.Name}), reader as IXmlLineInfo);
        }

        /// <summary>
        /// Only the relationship type name fills the format. The reader is still required, but only
        /// to supply the position through IXmlLineInfo.
        /// </summary>
        public static void ExpectingShortFormRelationship(SerializationContext serializationContext, XmlReader reader, Type relationshipType) {
            if (serializationContext == null) {
                throw new ArgumentNullException("serializationContext");
            }
            if (reader == null) {
                throw new ArgumentNullException("reader");
            }
            if (relationshipType == null) {
                throw new ArgumentNullException("relationshipType");
            }
            SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("ExpectingShortFormRelationship"), new object[] {
                        relationshipType.Name}), reader as IXmlLineInfo);
        }

        /// <summary>
        /// An empty property name is rejected as well as a null one, both with
        /// ArgumentNullException.
        /// </summary>
        public static void IgnoredPropertyValue(SerializationContext serializationContext, XmlReader reader, string propertyName, Type propertyType, string value) {
            if (serializationContext == null) {
                throw new ArgumentNullException("serializationContext");
            }
            if (reader == null) {
                throw new ArgumentNullException("reader");
            }
            if (propertyType == null) {
                throw new ArgumentNullException("propertyType");
            }
            if (String.IsNullOrEmpty(propertyName)) {
                throw new ArgumentNullException("propertyName");
            }
            // A null value becomes the text "<null>" so the message still shows something. For
            // example, a null value for property "Name" of type String formats with the arguments
            // "<null>", "Name", "String".
            if (value == null) {
                value = "<null>";
            }
            // The order of the arguments (value, property, type name) must match the placeholders
            // in the IgnoredPropertyValue resource.
            SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("IgnoredPropertyValue"), new object[] {
                        value,
                        propertyName,
                        propertyType.Name}), reader as IXmlLineInfo);
        }

        /// <summary>
        /// The Guid passed in is only formatted into the warning. This method does not assign it to
        /// any element.
        /// </summary>
        public static void MissingId(SerializationContext serializationContext, XmlReader reader, Guid newId) {
            if (serializationContext == null) {
                throw new ArgumentNullException("serializationContext");
            }
            if (reader == null) {
                throw new ArgumentNullException("reader");
            }
            // The "D" format writes the Guid as 32 hex digits in hyphen-separated groups of
            // 8-4-4-4-12.
            SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("MissingId"), new object[] {
                        newId.ToString("D", System.Globalization.CultureInfo.CurrentCulture)}), reader as IXmlLineInfo);
        }

        /// <summary>
        /// Writes to a SerializationResult, not a context, and needs no reader. The file, line and
        /// column all come from the moniker itself.
        /// </summary>
        public static void MonikerResolvedToDuplicateLink(SerializationResult serializationResult, Moniker moniker) {
            if (serializationResult == null) {
                throw new ArgumentNullException("serializationResult");
            }
            if (moniker == null) {
                throw new ArgumentNullException("moniker");
            }
            SerializationUtilities.AddMessage(serializationResult, moniker.Location, SerializationMessageKind.Warning, string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("MonikerResolvedToDuplicateLink"), new object[] {
                        moniker.MonikerName}), moniker.Line, moniker.Column);
        }

        public static void UnexpectedXmlElement(SerializationContext serializationContext, XmlReader reader) {
            if (serializationContext == null) {
                throw new ArgumentNullException("serializationContext");
            }
            if (reader == null) {
                throw new ArgumentNullException("reader");
            }
            SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("UnexpectedXmlElement"), new object[] {
                        reader.Name}), reader as IXmlLineInfo);
        }

        /// <summary>
        /// Reported as an Error with a null location, so no position is attached. Both elements are
        /// named through SerializationUtilities.GetElementName after the moniker text.
        /// </summary>
        public static void AmbiguousMoniker(SerializationContext serializationContext, string moniker, ModelElement element1, ModelElement element2) {
            if (serializationContext == null) {
                throw new ArgumentNullException("serializationContext");
            }
            if (moniker == null) {
                throw new ArgumentNullException("moniker");
            }
            if (element1 == null) {
                throw new ArgumentNullException("element1");
            }
            if (element2 == null) {
                throw new ArgumentNullException("element2");
            }
            SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("AmbiguousMoniker"), new object[] {
                        moniker,
                        SerializationUtilities.GetElementName(element1),
                        SerializationUtilities.GetElementName(element2)}), null);
        }

        /// <summary>
        /// Goes straight to serializationContext.Result with a null location and line and column 0,
        /// since there is no reader position for this case.
        /// </summary>
        public static void CannotMonikerizeElement(SerializationContext serializationContext, string domainClassName) {
            if (serializationContext == null) {
                throw new ArgumentNullException("serializationContext");
            }
            if (String.IsNullOrEmpty(domainClassName)) {
                throw new ArgumentNullException("domainClassName");
            }
            SerializationUtilities.AddMessage(serializationContext.Result, null, SerializationMessageKind.Error, string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("CannotMonikerizeElement"), new object[] {
                        domainClassName}), 0, 0);
        }

        /// <summary>
        /// Same checks and arguments as IgnoredPropertyValue, but reported as an Error rather than
        /// a Warning.
        /// </summary>
        public static void InvalidPropertyValue(SerializationContext serializationContext, XmlReader reader, string propertyName, Type propertyType, string value) {
            if (serializationContext == null) {
                throw new ArgumentNullException("serializationContext");
            }
            if (reader == null) {
                throw new ArgumentNullException("reader");
            }
            if (propertyType == null) {
                throw new ArgumentNullException("propertyType");
            }
            if (String.IsNullOrEmpty(propertyName)) {
                throw new ArgumentNullException("propertyName");
            }
            if (value == null) {
                value = "<null>";
            }
            SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("InvalidPropertyValue"), new object[] {
                        value,
                        propertyName,
                        propertyType.Name}), reader as IXmlLineInfo);
        }

        /// <summary>
        /// Same shape as MonikerResolvedToDuplicateLink, but reported as an Error because the
        /// reference could not be matched to any element.
        /// </summary>
        public static void UnresolvedMoniker(SerializationResult serializationResult, Moniker moniker) {
            if (serializationResult == null) {
                throw new ArgumentNullException("serializationResult");
            }
            if (moniker == null) {
                throw new ArgumentNullException("moniker");
            }
            SerializationUtilities.AddMessage(serializationResult, moniker.Location, SerializationMessageKind.Error, string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("UnresolvedMoniker"), new object[] {
                        moniker.MonikerName}), moniker.Line, moniker.Column);
        }

        /// <summary>
        /// The actual version is formatted before the expected one, so the VersionMismatch resource
        /// must list its placeholders in that order.
        /// </summary>
        public static void VersionMismatch(SerializationContext serializationContext, XmlReader reader, Version expectedVersion, Version actualVersion) {
            if (serializationContext == null) {
                throw new ArgumentNullException("serializationContext");
            }
            if (reader == null) {
                throw new ArgumentNullException("reader");
            }
            if (expectedVersion == null) {
                throw new ArgumentNullException("expectedVersion");
            }
            if (actualVersion == null) {
                throw new ArgumentNullException("actualVersion");
            }
            // ToString(4) prints all four components, for example 1.0.0.0. It throws
            // ArgumentException if the Version has no build or revision component defined.
            SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("VersionMismatch"), new object[] {
                        actualVersion.ToString(4),
                        expectedVersion.ToString(4)}), reader as IXmlLineInfo);
        }

        /// <summary>
        /// Unlike the earlier methods, this one and those after it do no argument checks. The
        /// element name and the attribute that should hold the moniker fill the format.
        /// </summary>
        public static void MissingMoniker(SerializationContext serializationContext, XmlReader reader, string monikerAttributeName) {
            SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("MissingMoniker"), new object[] {
                        reader.Name,
                        monikerAttributeName}), reader as IXmlLineInfo);
        }

        /// <summary>
        /// A Warning whose only format argument is the relationship name. The reader supplies the
        /// position only.
        /// </summary>
        public static void DanglingRelationship(SerializationContext serializationContext, XmlReader reader, string relationshipName) {
            SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("DanglingRelationship"), new object[] {
                        relationshipName}), reader as IXmlLineInfo);
        }

        /// <summary>
        /// The message text is passed on as given. No resource lookup or formatting is done, so it
        /// stays in whatever language the validator produced it.
        /// </summary>
        public static void SchemaValidationError(SerializationContext serializationContext, XmlReader reader, string message) {
            SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, message, reader as IXmlLineInfo);
        }

        /// <summary>
        /// A Warning that names the target namespace for which no schema was available.
        /// </summary>
        public static void NoSchema(SerializationContext serializationContext, XmlReader reader, string targetNamespace) {
            SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("NoSchema"), new object[] {
                        targetNamespace}), reader as IXmlLineInfo);
        }

        /// <summary>
        /// A Warning with the target namespace first and the schema URI second as format arguments.
        /// </summary>
        public static void AmbiguousSchema(SerializationContext serializationContext, XmlReader reader, string targetNamespace, string schemaUri) {
            SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("AmbiguousSchema"), new object[] {
                        targetNamespace,
                        schemaUri}), reader as IXmlLineInfo);
        }
    }
}
