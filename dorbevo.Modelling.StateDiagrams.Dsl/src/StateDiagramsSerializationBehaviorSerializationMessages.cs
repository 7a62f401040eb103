namespace dorbevo.Modelling.StateDiagrams
{
	using System;
	using System.Globalization;
	using System.Resources;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;

	/// <summary>
	/// Turns each load or save problem of the state diagram files into a localized message on the serialization result.
	/// </summary>
	public static class StateDiagramsSerializationBehaviorSerializationMessages
	{
		/// <summary>
		/// Getters look strings up on every access, so the current UI culture at call time decides
		/// the text.
		/// </summary>
		public static ResourceManager ResourceManager
		{
			get { return StateDiagramsDomainModel.SingletonResourceManager; }
		}

		public static string UnresolvedReferenceLocalName { get { return ResourceManager.GetString("UnresolvedReferenceLocalName"); } }

		public static string FullyQualifiedScope { get { return ResourceManager.GetString("FullyQualifiedScope"); } }

		public static string ScopeNotFullyQualified { get { return ResourceManager.GetString("ScopeNotFullyQualified"); } }

		/// <summary>
		/// The resource key must exist: GetString returns null for an unknown key, and
		/// string.Format then throws.
		/// </summary>
		private static string Format(string key, params object[] args)
		{
			return string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString(key), args);
		}

		/// <summary>
		/// Line and column are attached only when the reader implements IXmlLineInfo; otherwise the
		/// location is null.
		/// </summary>
		private static void Add(SerializationContext serializationContext, XmlReader reader, SerializationMessageKind kind, string key, params object[] args)
		{
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (reader == null) throw new ArgumentNullException("reader");
			SerializationUtilities.AddMessage(serializationContext, kind, Format(key, args), reader as IXmlLineInfo);
		}

		public static void AmbiguousSchema(SerializationContext serializationContext, XmlReader reader, string targetNamespace, string schemaLocation)
		{
			Add(serializationContext, reader, SerializationMessageKind.Warning, "AmbiguousSchema", targetNamespace, schemaLocation);
		}

		public static void NoSchema(SerializationContext serializationContext, XmlReader reader, string targetNamespace)
		{
			Add(serializationContext, reader, SerializationMessageKind.Warning, "NoSchema", targetNamespace);
		}

		public static void SchemaValidationError(SerializationContext serializationContext, XmlReader reader, string message)
		{
			Add(serializationContext, reader, SerializationMessageKind.Warning, "SchemaValidationError", message);
		}

		public static void ExpectingFullFormRelationship(SerializationContext serializationContext, XmlReader reader, Type relationshipType)
		{
			if (relationshipType == null) throw new ArgumentNullException("relationshipType");
			// reader?.Name is evaluated before Add checks its arguments, so a null reader still
			// ends in ArgumentNullException.
			Add(serializationContext, reader, SerializationMessageKind.Warning, "ExpectingFullFormRelationship", reader?.Name, relationshipType.Name);
		}

		public static void ExpectingShortFormRelationship(SerializationContext serializationContext, XmlReader reader, Type relationshipType)
		{
			if (relationshipType == null) throw new ArgumentNullException("relationshipType");
			Add(serializationContext, reader, SerializationMessageKind.Warning, "ExpectingShortFormRelationship", relationshipType.Name);
		}

		public static void DanglingRelationship(SerializationContext serializationContext, XmlReader reader, string relationshipName)
		{
			Add(serializationContext, reader, SerializationMessageKind.Warning, "DanglingRelationship", relationshipName);
		}

		public static void MissingMoniker(SerializationContext serializationContext, XmlReader reader, string monikerAttributeName)
		{
			// A missing moniker is an Error, while most reader-side problems in this class are
			// Warnings.
			Add(serializationContext, reader, SerializationMessageKind.Error, "MissingMoniker", monikerAttributeName);
		}

		public static void IgnoredPropertyValue(SerializationContext serializationContext, XmlReader reader, string propertyName, Type propertyType, string value)
		{
			if (propertyType == null) throw new ArgumentNullException("propertyType");
			// An empty property name is rejected the same way as a null one.
			if (string.IsNullOrEmpty(propertyName)) throw new ArgumentNullException("propertyName");
			// Argument order is value, property name, type name. A null value is shown as
			// "<null>", so the message always gets all three.
			Add(serializationContext, reader, SerializationMessageKind.Warning, "IgnoredPropertyValue", value ?? "<null>", propertyName, propertyType.Name);
		}

		public static void InvalidPropertyValue(SerializationContext serializationContext, XmlReader reader, string propertyName, Type propertyType, string value)
		{
			if (propertyType == null) throw new ArgumentNullException("propertyType");
			if (string.IsNullOrEmpty(propertyName)) throw new ArgumentNullException("propertyName");
			Add(serializationContext, reader, SerializationMessageKind.Error, "InvalidPropertyValue", value ?? "<null>", propertyName, propertyType.Name);
		}

		public static void MissingId(SerializationContext serializationContext, XmlReader reader, Guid newId)
		{
			// "D" format is 32 hex digits in hyphenated groups of 8-4-4-4-12.
			Add(serializationContext, reader, SerializationMessageKind.Warning, "MissingId", newId.ToString("D", CultureInfo.CurrentCulture));
		}

		public static void UnexpectedXmlElement(SerializationContext serializationContext, XmlReader reader)
		{
			Add(serializationContext, reader, SerializationMessageKind.Warning, "UnexpectedXmlElement", reader?.Name);
		}

		public static void VersionMismatch(SerializationContext serializationContext, XmlReader reader, Version expectedVersion, Version actualVersion)
		{
			if (expectedVersion == null) throw new ArgumentNullException("expectedVersion");
			if (actualVersion == null) throw new ArgumentNullException("actualVersion");
			// Actual version comes first. ToString(4) throws if either version lacks a build or
			// revision part, e.g. a version of 1.0.
			Add(serializationContext, reader, SerializationMessageKind.Error, "VersionMismatch", actualVersion.ToString(4), expectedVersion.ToString(4));
		}

		public static void AmbiguousMoniker(SerializationContext serializationContext, string moniker, ModelElement element1, ModelElement element2)
		{
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (moniker == null) throw new ArgumentNullException("moniker");
			if (element1 == null) throw new ArgumentNullException("element1");
			if (element2 == null) throw new ArgumentNullException("element2");
			// There is no reader here, so the message has no location.
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, Format("AmbiguousMoniker", moniker, SerializationUtilities.GetElementName(element1), SerializationUtilities.GetElementName(element2)), null);
		}

		public static void CannotMonikerizeElement(SerializationContext serializationContext, string domainClassName)
		{
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (string.IsNullOrEmpty(domainClassName)) throw new ArgumentNullException("domainClassName");
			// No file or position is known, so line and column are 0.
			SerializationUtilities.AddMessage(serializationContext.Result, null, SerializationMessageKind.Error, Format("CannotMonikerizeElement", domainClassName), 0, 0);
		}

		public static void UnresolvedMoniker(SerializationResult serializationResult, Moniker moniker)
		{
			if (serializationResult == null) throw new ArgumentNullException("serializationResult");
			if (moniker == null) throw new ArgumentNullException("moniker");
			// Location, line and column come from where the moniker was read, not from a reader.
			SerializationUtilities.AddMessage(serializationResult, moniker.Location, SerializationMessageKind.Error, Format("UnresolvedMoniker", moniker.MonikerName), moniker.Line, moniker.Column);
		}

		public static void MonikerResolvedToDuplicateLink(SerializationResult serializationResult, Moniker moniker)
		{
			if (serializationResult == null) throw new ArgumentNullException("serializationResult");
			if (moniker == null) throw new ArgumentNullException("moniker");
			// A duplicate link is only a Warning, while an unresolved moniker is an Error.
			SerializationUtilities.AddMessage(serializationResult, moniker.Location, SerializationMessageKind.Warning, Format("MonikerResolvedToDuplicateLink", moniker.MonikerName), moniker.Line, moniker.Column);
		}
	}
}
