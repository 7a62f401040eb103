using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Xml;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.ClassDiagrams
{
	/// <summary>
	/// The serializers of the domain classes of the class diagrams and the XML namespace of the model.
	/// </summary>
	public sealed class ClassDiagramsSerializationBehavior : DomainXmlSerializationBehavior
	{
		public static readonly ClassDiagramsSerializationBehavior Instance = new ClassDiagramsSerializationBehavior();

		private static DomainXmlSerializerDirectoryEntry Entry(Guid domainClassId, Type serializerType)
		{
			return new DomainXmlSerializerDirectoryEntry(domainClassId, serializerType);
		}

		public override ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> AllSerializers
		{
			get
			{
				// Maps each domain class id to the serializer type used for it. A new array is
				// built on every read.
				return Array.AsReadOnly(new[]
				{
					Entry(NamedElement.DomainClassId, typeof(NamedElementSerializer)),
					Entry(ModelRoot.DomainClassId, typeof(ModelRootSerializer)),
					Entry(ClassModelElement.DomainClassId, typeof(ClassModelElementSerializer)),
					Entry(ModelType.DomainClassId, typeof(ModelTypeSerializer)),
					Entry(ModelClass.DomainClassId, typeof(ModelClassSerializer)),
					Entry(ModelInterface.DomainClassId, typeof(ModelInterfaceSerializer)),
					Entry(MultipleAssociation.DomainClassId, typeof(MultipleAssociationSerializer)),
					Entry(ModelAttribute.DomainClassId, typeof(ModelAttributeSerializer)),
					Entry(Operation.DomainClassId, typeof(OperationSerializer)),
					Entry(ClassOperation.DomainClassId, typeof(ClassOperationSerializer)),
					Entry(InterfaceOperation.DomainClassId, typeof(InterfaceOperationSerializer)),
					Entry(Comment.DomainClassId, typeof(CommentSerializer)),
					Entry(Association.DomainClassId, typeof(AssociationSerializer)),
					Entry(ClassHasAttributes.DomainClassId, typeof(ClassHasAttributesSerializer)),
					Entry(ModelRootHasComments.DomainClassId, typeof(ModelRootHasCommentsSerializer)),
					Entry(ClassHasOperations.DomainClassId, typeof(ClassHasOperationsSerializer)),
					Entry(Generalization.DomainClassId, typeof(GeneralizationSerializer)),
					Entry(InterfaceHasOperation.DomainClassId, typeof(InterfaceHasOperationSerializer)),
					Entry(MultipleAssociationRole.DomainClassId, typeof(MultipleAssociationRoleSerializer)),
					Entry(AssociationClassRelationship.DomainClassId, typeof(AssociationClassRelationshipSerializer)),
					Entry(ModelRootHasTypes.DomainClassId, typeof(ModelRootHasTypesSerializer)),
					Entry(CommentsReferenceTypes.DomainClassId, typeof(CommentsReferenceTypesSerializer)),
					Entry(Implementation.DomainClassId, typeof(ImplementationSerializer)),
					Entry(ClassDiagramsDiagram.DomainClassId, typeof(ClassDiagramsDiagramSerializer)),
					Entry(ClassShape.DomainClassId, typeof(ClassShapeSerializer)),
					Entry(InterfaceShape.DomainClassId, typeof(InterfaceShapeSerializer)),
					Entry(CommentBoxShape.DomainClassId, typeof(CommentBoxShapeSerializer)),
					Entry(MultipleAssociationShape.DomainClassId, typeof(MultipleAssociationShapeSerializer)),
					Entry(AssociationConnector.DomainClassId, typeof(AssociationConnectorSerializer)),
					Entry(MultipleAssociationRoleConnector.DomainClassId, typeof(MultipleAssociationRoleConnectorSerializer)),
					Entry(AssociationClassConnector.DomainClassId, typeof(AssociationClassConnectorSerializer)),
					Entry(GeneralizationConnector.DomainClassId, typeof(GeneralizationConnectorSerializer)),
					Entry(ImplementationConnector.DomainClassId, typeof(ImplementationConnectorSerializer)),
					Entry(CommentConnector.DomainClassId, typeof(CommentConnectorSerializer)),
				});
			}
		}

		public override ReadOnlyCollection<DomainXmlSerializerNamespaceEntry> AllNamespaces
		{
			// Model files must use this namespace to be read as this domain model.
			get { return Array.AsReadOnly(new[] { new DomainXmlSerializerNamespaceEntry("http://schemas.dorbevo.com/dsltools/ClassDiagrams", typeof(ClassDiagramsDomainModel)) }); }
		}
	}

	/// <summary>
	/// Resolves references read from a file by the qualified names the serializers give the elements.
	/// </summary>
	public class ClassDiagramsSerializationBehaviorMonikerResolver : SimpleMonikerResolver
	{
		private readonly DomainXmlSerializerDirectory directory;

		public ClassDiagramsSerializationBehaviorMonikerResolver(Store store, DomainXmlSerializerDirectory directory)
			: base(store)
		{
			this.directory = directory;
		}

		/// <summary>
		/// An element can be referenced by moniker only when its class has a serializer with a
		/// non-empty MonikerTagName.
		/// </summary>
		protected override bool CanBeMonikerized(DomainClassInfo domainClassInfo)
		{
			DomainClassXmlSerializer serializer = directory.GetSerializer(domainClassInfo.Id);
			return serializer != null && !string.IsNullOrEmpty(serializer.MonikerTagName);
		}

		protected override string CalculateQualifiedName(ModelElement element)
		{
			DomainClassXmlSerializer serializer = directory.GetSerializer(element.GetDomainClass().Id);
			// A class with no serializer gets an empty qualified name.
			return serializer == null ? string.Empty : serializer.CalculateQualifiedName(directory, element);
		}

		protected override void OnUnresolvedMoniker(SerializationResult serializationResult, Moniker moniker)
		{
			// An unresolved reference is only a warning, so loading goes on without that link end.
			SerializationUtilities.AddMessage(serializationResult, moniker.Location, SerializationMessageKind.Warning, ClassDiagramsSerializationBehaviorSerializationMessages.Format("UnresolvedMoniker", moniker.MonikerName), moniker.Line, moniker.Column);
		}
	}

	/// <summary>
	/// Adds the load and save problems to the serialization result, worded from the domain model's resources.
	/// </summary>
	public static class ClassDiagramsSerializationBehaviorSerializationMessages
	{
		internal static string Format(string key, params object[] args)
		{
			// For a key missing from the resources GetString returns null, and string.Format then
			// throws ArgumentNullException.
			return string.Format(CultureInfo.CurrentCulture, ClassDiagramsDomainModel.SingletonResourceManager.GetString(key), args);
		}

		private static void Add(SerializationContext serializationContext, XmlReader reader, SerializationMessageKind kind, string message)
		{
			// No line information is attached when the reader is null or does not implement
			// IXmlLineInfo.
			SerializationUtilities.AddMessage(serializationContext, kind, message, reader as IXmlLineInfo);
		}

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
			Add(serializationContext, reader, SerializationMessageKind.Warning, Format("IgnoredPropertyValue", value, propertyName, propertyType.Name));
		}

		public static void MissingMoniker(SerializationContext serializationContext, XmlReader reader, string monikerAttributeName)
		{
			// Reported as an error, unlike the warnings above.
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

		public static void CannotMonikerizeElement(SerializationContext serializationContext, string domainClassName)
		{
			// There is no reader here, so the message carries no line position.
			Add(serializationContext, null, SerializationMessageKind.Error, Format("CannotMonikerizeElement", domainClassName));
		}
	}
}
