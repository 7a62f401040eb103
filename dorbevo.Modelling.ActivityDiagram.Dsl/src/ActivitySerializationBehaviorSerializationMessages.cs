namespace dorbevo.Modelling.ActivityDiagram
{
	using System;
	using System.Globalization;
	using System.Resources;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;

	/// <summary>
	/// Turns each load or save problem into a message from the domain model's resources and adds it to
	/// the serialization result. Warnings let loading go on; errors mark the result as failed.
	/// </summary>
	public static class ActivitySerializationBehaviorSerializationMessages
	{
		public static ResourceManager ResourceManager
		{
			get { return ActivityDomainModel.SingletonResourceManager; }
		}

		/// <summary>
		/// The text comes from resources in the UI culture, while arguments are formatted in the
		/// current culture. A missing key gives a null format, and string.Format throws
		/// ArgumentNullException on it.
		/// </summary>
		private static string Format(string key, params object[] args)
		{
			return string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString(key, CultureInfo.CurrentUICulture), args);
		}

		private static void Add(SerializationContext context, XmlReader reader, SerializationMessageKind kind, string key, params object[] args)
		{
			// When the reader is null or lacks IXmlLineInfo, null is passed as the position
			// source.
			SerializationUtilities.AddMessage(context, kind, Format(key, args), reader as IXmlLineInfo);
		}

		public static void AmbiguousMoniker(SerializationContext serializationContext, string moniker, ModelElement element1, ModelElement element2)
		{
			// Passes no reader, so the message has no line information.
			Add(serializationContext, null, SerializationMessageKind.Error, "AmbiguousMoniker", moniker, SerializationUtilities.GetElementName(element1), SerializationUtilities.GetElementName(element2));
		}

		public static void AmbiguousSchema(SerializationContext serializationContext, XmlReader reader, string targetNamespace, string schemaLocation)
		{
			Add(serializationContext, reader, SerializationMessageKind.Warning, "AmbiguousSchema", targetNamespace, schemaLocation);
		}

		public static void CannotMonikerizeElement(SerializationContext serializationContext, string domainClassName)
		{
			// Goes straight to the result, with line and column 0.
			SerializationUtilities.AddMessage(serializationContext.Result, null, SerializationMessageKind.Error, Format("CannotMonikerizeElement", domainClassName), 0, 0);
		}

		public static void DanglingRelationship(SerializationContext serializationContext, XmlReader reader, string relationshipName)
		{
			Add(serializationContext, reader, SerializationMessageKind.Warning, "DanglingRelationship", relationshipName);
		}

		public static void ExpectingFullFormRelationship(SerializationContext serializationContext, XmlReader reader, Type relationshipType)
		{
			// reader.Name is the element the reader stands on, so call this before the reader
			// moves. The reader must not be null here.
			Add(serializationContext, reader, SerializationMessageKind.Warning, "ExpectingFullFormRelationship", reader.Name, relationshipType.Name);
		}

		public static void ExpectingShortFormRelationship(SerializationContext serializationContext, XmlReader reader, Type relationshipType)
		{
			Add(serializationContext, reader, SerializationMessageKind.Warning, "ExpectingShortFormRelationship", relationshipType.Name);
		}

		public static void IgnoredPropertyValue(SerializationContext serializationContext, XmlReader reader, string propertyName, Type propertyType, string value)
		{
			// A null value shows as <null>. Only a warning, so the value is dropped and loading
			// continues, unlike InvalidPropertyValue.
			Add(serializationContext, reader, SerializationMessageKind.Warning, "IgnoredPropertyValue", value ?? "<null>", propertyName, propertyType.Name);
		}

		public static void InvalidPropertyValue(SerializationContext serializationContext, XmlReader reader, string propertyName, Type propertyType, string value)
		{
			Add(serializationContext, reader, SerializationMessageKind.Error, "InvalidPropertyValue", value ?? "<null>", propertyName, propertyType.Name);
		}

		public static void MissingId(SerializationContext serializationContext, XmlReader reader, Guid newId)
		{
			// The D format gives 32 hex digits separated by hyphens.
			Add(serializationContext, reader, SerializationMessageKind.Warning, "MissingId", newId.ToString("D", CultureInfo.CurrentCulture));
		}

		public static void MissingMoniker(SerializationContext serializationContext, XmlReader reader, string monikerAttributeName)
		{
			Add(serializationContext, reader, SerializationMessageKind.Error, "MissingMoniker", monikerAttributeName);
		}

		public static void MonikerResolvedToDuplicateLink(SerializationResult serializationResult, Moniker moniker)
		{
			// The file and position come from the moniker itself, not from a reader.
			SerializationUtilities.AddMessage(serializationResult, moniker.Location, SerializationMessageKind.Warning, Format("MonikerResolvedToDuplicateLink", moniker.MonikerName), moniker.Line, moniker.Column);
		}

		public static void NoSchema(SerializationContext serializationContext, XmlReader reader, string targetNamespace)
		{
			Add(serializationContext, reader, SerializationMessageKind.Warning, "NoSchema", targetNamespace);
		}

		public static void SchemaValidationError(SerializationContext serializationContext, XmlReader reader, string message)
		{
			// Schema problems are warnings only, so a document that fails validation still loads.
			Add(serializationContext, reader, SerializationMessageKind.Warning, "SchemaValidationError", message);
		}

		public static void UnexpectedXmlElement(SerializationContext serializationContext, XmlReader reader)
		{
			Add(serializationContext, reader, SerializationMessageKind.Warning, "UnexpectedXmlElement", reader.Name);
		}

		public static void UnresolvedMoniker(SerializationResult serializationResult, Moniker moniker)
		{
			SerializationUtilities.AddMessage(serializationResult, moniker.Location, SerializationMessageKind.Error, Format("UnresolvedMoniker", moniker.MonikerName), moniker.Line, moniker.Column);
		}

		public static void VersionMismatch(SerializationContext serializationContext, XmlReader reader, Version expectedVersion, Version actualVersion)
		{
			// The actual version comes first. ToString(4) throws ArgumentException if either
			// version lacks a build or revision number.
			Add(serializationContext, reader, SerializationMessageKind.Error, "VersionMismatch", actualVersion.ToString(4), expectedVersion.ToString(4));
		}
	}
}
