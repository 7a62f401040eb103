using System;
using System.Globalization;
using System.Resources;
using System.Xml;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// Turns each load or save problem into a message from the domain model's resources and adds it to the
	/// serialization result. Warnings let loading go on; errors mark the result as failed.
	/// </summary>
	public static class ComponentsDesignerSerializationBehaviorSerializationMessages
	{
		// Names of the serializers' arguments, for ArgumentNullException.
		public const string SerializationContextCannotBeNull = "serializationContext";
		public const string ElementCannotBeNull = "element";
		public const string ReaderCannotBeNull = "reader";
		public const string PartitionCannotBeNull = "partition";
		public const string DirectoryCannotBeNull = "directory";

		public static ResourceManager ResourceManager
		{
			get { return ComponentsDesignerDomainModel.SingletonResourceManager; }
		}

		private static string Format(string key, params object[] args)
		{
			// The format is applied in the current culture. A key missing from the resources makes
			// GetString return null, and string.Format then throws.
			return string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString(key), args);
		}

		private static void Add(SerializationContext serializationContext, XmlReader reader, SerializationMessageKind kind, string message)
		{
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			// Only serializationContext is checked. The position comes from the reader only when
			// it implements IXmlLineInfo; a null reader gives no position.
			SerializationUtilities.AddMessage(serializationContext, kind, message, reader as IXmlLineInfo);
		}

		/// <summary>
		/// reader and relationshipType are read before Add runs, so here and in the other
		/// reader-based messages they must not be null.
		/// </summary>
		public static void ExpectingFullFormRelationship(SerializationContext serializationContext, XmlReader reader, Type relationshipType)
		{
			Add(serializationContext, reader, SerializationMessageKind.Warning, Format("ExpectingFullFormRelationship", reader.Name, relationshipType.Name));
		}

		public static void ExpectingShortFormRelationship(SerializationContext serializationContext, XmlReader reader, Type relationshipType)
		{
			Add(serializationContext, reader, SerializationMessageKind.Warning, Format("ExpectingShortFormRelationship", reader.Name, relationshipType.Name));
		}

		public static void IgnoredPropertyValue(SerializationContext serializationContext, XmlReader reader, string propertyName, Type propertyType, string value)
		{
			// A null value is shown as "<null>". This only warns, while InvalidPropertyValue is an
			// error and fails the load.
			Add(serializationContext, reader, SerializationMessageKind.Warning, Format("IgnoredPropertyValue", value ?? "<null>", propertyName, propertyType.Name));
		}

		public static void InvalidPropertyValue(SerializationContext serializationContext, XmlReader reader, string propertyName, Type propertyType, string value)
		{
			Add(serializationContext, reader, SerializationMessageKind.Error, Format("InvalidPropertyValue", value ?? "<null>", propertyName, propertyType.Name));
		}

		public static void MissingId(SerializationContext serializationContext, XmlReader reader, Guid newId)
		{
			// "D" writes 32 hex digits split by hyphens.
			Add(serializationContext, reader, SerializationMessageKind.Warning, Format("MissingId", newId.ToString("D", CultureInfo.CurrentCulture)));
		}

		public static void MissingMoniker(SerializationContext serializationContext, XmlReader reader, string monikerAttributeName)
		{
			Add(serializationContext, reader, SerializationMessageKind.Error, Format("MissingMoniker", reader.Name, monikerAttributeName));
		}

		public static void UnexpectedXmlElement(SerializationContext serializationContext, XmlReader reader)
		{
			Add(serializationContext, reader, SerializationMessageKind.Warning, Format("UnexpectedXmlElement", reader.Name));
		}

		public static void DanglingRelationship(SerializationContext serializationContext, XmlReader reader, string relationshipName)
		{
			Add(serializationContext, reader, SerializationMessageKind.Warning, Format("DanglingRelationship", relationshipName));
		}

		public static void VersionMismatch(SerializationContext serializationContext, XmlReader reader, Version expectedVersion, Version actualVersion)
		{
			// The actual version comes first in the message. ToString(4) throws unless both
			// versions define all four components.
			Add(serializationContext, reader, SerializationMessageKind.Error, Format("VersionMismatch", actualVersion.ToString(4), expectedVersion.ToString(4)));
		}

		public static void SchemaValidationError(SerializationContext serializationContext, XmlReader reader, string message)
		{
			// The schema validator's text is added as it is, without a resource lookup, and only
			// as a warning.
			Add(serializationContext, reader, SerializationMessageKind.Warning, message);
		}

		public static void NoSchema(SerializationContext serializationContext, XmlReader reader, string targetNamespace)
		{
			Add(serializationContext, reader, SerializationMessageKind.Warning, Format("NoSchema", targetNamespace));
		}

		public static void AmbiguousSchema(SerializationContext serializationContext, XmlReader reader, string targetNamespace, string schemaUri)
		{
			Add(serializationContext, reader, SerializationMessageKind.Warning, Format("AmbiguousSchema", targetNamespace, schemaUri));
		}

		public static void AmbiguousMoniker(SerializationContext serializationContext, string moniker, ModelElement element1, ModelElement element2)
		{
			// No reader is given, so the message has no position.
			Add(serializationContext, null, SerializationMessageKind.Error, Format("AmbiguousMoniker", moniker, SerializationUtilities.GetElementName(element1), SerializationUtilities.GetElementName(element2)));
		}

		public static void CannotMonikerizeElement(SerializationContext serializationContext, string domainClassName)
		{
			Add(serializationContext, null, SerializationMessageKind.Error, Format("CannotMonikerizeElement", domainClassName));
		}

		public static void UnresolvedMoniker(SerializationResult serializationResult, Moniker moniker)
		{
			// This goes straight to the result, located by the moniker's own file, line and
			// column, because resolution happens after the reader is gone.
			SerializationUtilities.AddMessage(serializationResult, moniker.Location, SerializationMessageKind.Error, Format("UnresolvedMoniker", moniker.MonikerName), moniker.Line, moniker.Column);
		}

		public static void MonikerResolvedToDuplicateLink(SerializationResult serializationResult, Moniker moniker)
		{
			// A moniker that resolves to a duplicate link only warns, while an unresolved one is
			// an error.
			SerializationUtilities.AddMessage(serializationResult, moniker.Location, SerializationMessageKind.Warning, Format("MonikerResolvedToDuplicateLink", moniker.MonikerName), moniker.Line, moniker.Column);
		}
	}
}
