using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Resources;
using System.Xml;
using Microsoft.VisualStudio.Modeling;

namespace dratenix.Dsl
{
	/// <summary>
	/// The SerializationBehavior class for 'dratenix'.
	/// </summary>
	public sealed class dratenixSerializationBehavior : dratenixSerializationBehaviorBase
	{
		/// <summary>
		/// Created on the first read of Instance. The private constructor means this is the only
		/// instance, and it is the one InitializeSerialization adds to the directory.
		/// </summary>
		private static dratenixSerializationBehavior instance;

		public static dratenixSerializationBehavior Instance
		{
			// The null check and the assignment are separate steps with no lock.
			get { return instance ?? (instance = new dratenixSerializationBehavior()); }
		}

		private dratenixSerializationBehavior()
		{
		}
	}

	public abstract class dratenixSerializationBehaviorBase : DomainXmlSerializationBehavior
	{
		/// <summary>
		/// Written as the schema target namespace of model files by WriteRootElement; diagrams are
		/// written without it. AllNamespaces maps this string to dratenixDomainModel.
		/// </summary>
		public const string DomainModelXmlNamespace = "http://schemas.microsoft.com/dsltools/Dratenix.Dsl";

		private static List<DomainXmlSerializerDirectoryEntry> serializerTypes;
		private static List<DomainXmlSerializerNamespaceEntry> namespaceEntries;

		public override ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> AllSerializers
		{
			get
			{
				if (serializerTypes == null)
				{
					// Built once on first access and kept in a static field, so all instances
					// share it. A domain class, relationship, shape or connector with no entry
					// here gets no serializer from this behavior.
					serializerTypes = new List<DomainXmlSerializerDirectoryEntry>
					{
						new DomainXmlSerializerDirectoryEntry(NamedElement.DomainClassId, typeof(NamedElementSerializer)),
						new DomainXmlSerializerDirectoryEntry(PersistentObjectModel.DomainClassId, typeof(PersistentObjectModelSerializer)),
						new DomainXmlSerializerDirectoryEntry(PersistentObjectBase.DomainClassId, typeof(PersistentObjectBaseSerializer)),
						new DomainXmlSerializerDirectoryEntry(PersistentObject.DomainClassId, typeof(PersistentObjectSerializer)),
						new DomainXmlSerializerDirectoryEntry(PersistentRootObject.DomainClassId, typeof(PersistentRootObjectSerializer)),
						new DomainXmlSerializerDirectoryEntry(Property.DomainClassId, typeof(PropertySerializer)),
						new DomainXmlSerializerDirectoryEntry(Method.DomainClassId, typeof(MethodSerializer)),
						new DomainXmlSerializerDirectoryEntry(Comment.DomainClassId, typeof(CommentSerializer)),
						new DomainXmlSerializerDirectoryEntry(PersistentRelation.DomainClassId, typeof(PersistentRelationSerializer)),
						new DomainXmlSerializerDirectoryEntry(Association.DomainClassId, typeof(AssociationSerializer)),
						new DomainXmlSerializerDirectoryEntry(Containment.DomainClassId, typeof(ContainmentSerializer)),
						new DomainXmlSerializerDirectoryEntry(Generalization.DomainClassId, typeof(GeneralizationSerializer)),
						new DomainXmlSerializerDirectoryEntry(CommentsReferencePersistentObjectBases.DomainClassId, typeof(CommentsReferencePersistentObjectBasesSerializer)),
						new DomainXmlSerializerDirectoryEntry(PersistentObjectModelHasComments.DomainClassId, typeof(PersistentObjectModelHasCommentsSerializer)),
						new DomainXmlSerializerDirectoryEntry(PersistentObjectModelHasPersistentObjects.DomainClassId, typeof(PersistentObjectModelHasPersistentObjectsSerializer)),
						new DomainXmlSerializerDirectoryEntry(PersistentObjectModelHasPersistentRootObject.DomainClassId, typeof(PersistentObjectModelHasPersistentRootObjectSerializer)),
						new DomainXmlSerializerDirectoryEntry(PersistentObjectBaseHasProperties.DomainClassId, typeof(PersistentObjectBaseHasPropertiesSerializer)),
						new DomainXmlSerializerDirectoryEntry(PersistentObjectBaseHasMethods.DomainClassId, typeof(PersistentObjectBaseHasMethodsSerializer)),
						new DomainXmlSerializerDirectoryEntry(dratenixDiagram.DomainClassId, typeof(dratenixDiagramSerializer)),
						new DomainXmlSerializerDirectoryEntry(PersistentObjectShape.DomainClassId, typeof(PersistentObjectShapeSerializer)),
						new DomainXmlSerializerDirectoryEntry(PersistentRootObjectShape.DomainClassId, typeof(PersistentRootObjectShapeSerializer)),
						new DomainXmlSerializerDirectoryEntry(CommentBoxShape.DomainClassId, typeof(CommentBoxShapeSerializer)),
						new DomainXmlSerializerDirectoryEntry(AssociationConnector.DomainClassId, typeof(AssociationConnectorSerializer)),
						new DomainXmlSerializerDirectoryEntry(ContainmentConnector.DomainClassId, typeof(ContainmentConnectorSerializer)),
						new DomainXmlSerializerDirectoryEntry(GeneralizationConnector.DomainClassId, typeof(GeneralizationConnectorSerializer)),
						new DomainXmlSerializerDirectoryEntry(CommentConnector.DomainClassId, typeof(CommentConnectorSerializer)),
					};
				}
				// AsReadOnly wraps the same list without copying it, so callers can read the
				// entries but cannot add or remove any.
				return serializerTypes.AsReadOnly();
			}
		}

		public override ReadOnlyCollection<DomainXmlSerializerNamespaceEntry> AllNamespaces
		{
			get
			{
				// One namespace for the whole domain model, created on first access like the
				// serializer list.
				if (namespaceEntries == null)
					namespaceEntries = new List<DomainXmlSerializerNamespaceEntry> { new DomainXmlSerializerNamespaceEntry(DomainModelXmlNamespace, typeof(dratenixDomainModel)) };
				return namespaceEntries.AsReadOnly();
			}
		}
	}

	public class dratenixSerializationBehaviorMonikerResolver : SimpleMonikerResolver
	{
		private readonly DomainXmlSerializerDirectory directory;

		public dratenixSerializationBehaviorMonikerResolver(Store store, DomainXmlSerializerDirectory directory)
			: base(store)
		{
			if (directory == null) throw new ArgumentNullException("directory");
			this.directory = directory;
		}

		protected override bool CanBeMonikerized(DomainClassInfo domainClassInfo)
		{
			// After disposal, or for a null class, this answers false rather than throwing.
			if (IsDisposed || domainClassInfo == null) return false;
			DomainClassXmlSerializer serializer = directory.GetSerializer(domainClassInfo.Id);
			// A class can be referred to by moniker only when its serializer has a non-empty
			// moniker tag name. A missing serializer counts as "no".
			return serializer != null && !string.IsNullOrEmpty(serializer.MonikerTagName);
		}

		protected override string CalculateQualifiedName(ModelElement mel)
		{
			// Returns an empty string instead of throwing when disposed, given null, or when the
			// element's class has no registered serializer.
			if (IsDisposed || mel == null) return string.Empty;
			DomainClassXmlSerializer serializer = directory.GetSerializer(mel.GetDomainClass().Id);
			return serializer == null ? string.Empty : serializer.CalculateQualifiedName(directory, mel);
		}

		protected override void OnUnresolvedMoniker(SerializationResult serializationResult, Moniker moniker)
		{
			// With no result to report into, an unresolved moniker is dropped without a message.
			if (serializationResult != null)
				dratenixSerializationBehaviorSerializationMessages.UnresolvedMoniker(serializationResult, moniker);
		}

		protected override void OnMonikerResolvedToDuplicateLink(SerializationResult serializationResult, Moniker moniker)
		{
			if (serializationResult != null)
				dratenixSerializationBehaviorSerializationMessages.MonikerResolvedToDuplicateLink(serializationResult, moniker);
		}

		protected override void OnAmbiguousMoniker(SerializationContext context, string moniker, ModelElement element1, ModelElement element2)
		{
			// Without a context there is nowhere to add a message, so the base class handling
			// applies.
			if (context != null)
				dratenixSerializationBehaviorSerializationMessages.AmbiguousMoniker(context, moniker, element1, element2);
			else
				base.OnAmbiguousMoniker(context, moniker, element1, element2);
		}

		protected override string UnresolvedMonikerExceptionMessage
		{
			// Read from the "UnresolvedMonikerException" resource; null if that key is absent.
			get { return dratenixSerializationBehaviorSerializationMessages.ResourceManager.GetString("UnresolvedMonikerException"); }
		}
	}

	/// <summary>
	/// The messages the serializers add to a serialization result.
	/// </summary>
	public static class dratenixSerializationBehaviorSerializationMessages
	{
		public static ResourceManager ResourceManager
		{
			get { return dratenixDomainModel.SingletonResourceManager; }
		}

		/// <summary>
		/// Formatted with the current culture. The argument order must match the placeholders of
		/// each resource string. If a key is missing, GetString returns null and string.Format
		/// throws ArgumentNullException.
		/// </summary>
		private static string Format(string name, params object[] args)
		{
			return string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString(name), args);
		}

		public static void ExpectingFullFormRelationship(SerializationContext serializationContext, XmlReader reader, Type relationshipType)
		{
			// The element name fills the first placeholder and the relationship type name the
			// second. The short-form message passes only the type name.
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, Format("ExpectingFullFormRelationship", reader.Name, relationshipType.Name), reader as IXmlLineInfo);
		}

		public static void ExpectingShortFormRelationship(SerializationContext serializationContext, XmlReader reader, Type relationshipType)
		{
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, Format("ExpectingShortFormRelationship", relationshipType.Name), reader as IXmlLineInfo);
		}

		public static void IgnoredPropertyValue(SerializationContext serializationContext, XmlReader reader, string propertyName, Type propertyType, string value)
		{
			// A null value is shown as "<null>" so the message still names something.
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, Format("IgnoredPropertyValue", value ?? "<null>", propertyName, propertyType.Name), reader as IXmlLineInfo);
		}

		public static void InvalidPropertyValue(SerializationContext serializationContext, XmlReader reader, string propertyName, Type propertyType, string value)
		{
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, Format("InvalidPropertyValue", value ?? "<null>", propertyName, propertyType.Name), reader as IXmlLineInfo);
		}

		public static void MissingId(SerializationContext serializationContext, XmlReader reader, Guid newId)
		{
			// The generated id is shown in "D" form: 32 hex digits in 8-4-4-4-12 groups.
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, Format("MissingId", newId.ToString("D", CultureInfo.CurrentCulture)), reader as IXmlLineInfo);
		}

		public static void MissingMoniker(SerializationContext serializationContext, XmlReader reader, string monikerAttributeName)
		{
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, Format("MissingMoniker", reader.Name, monikerAttributeName), reader as IXmlLineInfo);
		}

		public static void DanglingRelationship(SerializationContext serializationContext, XmlReader reader, string relationshipName)
		{
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, Format("DanglingRelationship", relationshipName), reader as IXmlLineInfo);
		}

		public static void UnexpectedXmlElement(SerializationContext serializationContext, XmlReader reader)
		{
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, Format("UnexpectedXmlElement", reader.Name), reader as IXmlLineInfo);
		}

		public static void CannotMonikerizeElement(SerializationContext serializationContext, string domainClassName)
		{
			// No reader is available here, so the message has no file and position 0,0.
			SerializationUtilities.AddMessage(serializationContext.Result, null, SerializationMessageKind.Error, Format("CannotMonikerizeElement", domainClassName), 0, 0);
		}

		public static void AmbiguousMoniker(SerializationContext serializationContext, string moniker, ModelElement element1, ModelElement element2)
		{
			// Reported without line information.
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, Format("AmbiguousMoniker", moniker, SerializationUtilities.GetElementName(element1), SerializationUtilities.GetElementName(element2)), null);
		}

		public static void UnresolvedMoniker(SerializationResult serializationResult, Moniker moniker)
		{
			// The position comes from the moniker itself, because monikers are resolved after the
			// reader has moved past them.
			SerializationUtilities.AddMessage(serializationResult, moniker.Location, SerializationMessageKind.Error, Format("UnresolvedMoniker", moniker.MonikerName), moniker.Line, moniker.Column);
		}

		public static void MonikerResolvedToDuplicateLink(SerializationResult serializationResult, Moniker moniker)
		{
			SerializationUtilities.AddMessage(serializationResult, moniker.Location, SerializationMessageKind.Warning, Format("MonikerResolvedToDuplicateLink", moniker.MonikerName), moniker.Line, moniker.Column);
		}

		public static void VersionMismatch(SerializationContext serializationContext, XmlReader reader, Version expectedVersion, Version actualVersion)
		{
			// The actual version comes first and the expected version second, both in four-part
			// form such as 1.0.0.0.
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, Format("VersionMismatch", actualVersion.ToString(4), expectedVersion.ToString(4)), reader as IXmlLineInfo);
		}
	}
}
