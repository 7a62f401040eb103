using System;
using System.Globalization;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.ClassDiagrams
{
	#region Domain class serializers
	/// <summary>
	/// Serializer of NamedElement: its Name and Description attributes, and references by name within the embedding element.
	/// </summary>
	public class NamedElementSerializer : DomainClassXmlSerializer
	{
		/// <summary>
		/// References to named elements carry the target's name in the "Name" attribute.
		/// </summary>
		public override string MonikerAttributeName { get { return "Name"; } }

		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ClassDiagramsSerializationHelper.Instance.ReadProperties(serializationContext, element, reader, NamedElement.NameDomainPropertyId, NamedElement.DescriptionDomainPropertyId);
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			ClassDiagramsSerializationHelper.Instance.WriteProperties(serializationContext, element, writer, NamedElement.NameDomainPropertyId, NamedElement.DescriptionDomainPropertyId);
		}

		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string monikerString = ClassDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
			// A missing or empty name is reported, and the caller gets no moniker.
			if (string.IsNullOrEmpty(monikerString))
			{
				ClassDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			DomainRelationshipXmlSerializer relSerializer = (DomainRelationshipXmlSerializer)serializationContext.Directory.GetSerializer(relDomainClassId);
			// The name is made into a moniker key qualified from sourceRolePlayer. The resolver
			// matches it against qualified names.
			Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, NamedElement.DomainClassId, monikerString, partition.Store);
			// File location and position let an unresolved reference be reported at its place in
			// the file. Line and column are set only when the reader provides them.
			moniker.Location = serializationContext.Location;
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			if (lineInfo != null)
			{
				moniker.Line = lineInfo.LineNumber;
				moniker.Column = lineInfo.LinePosition;
			}
			return moniker;
		}

		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			writer.WriteStartElement(MonikerTagName);
			ClassDiagramsSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element));
			writer.WriteEndElement();
		}

		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			// The path follows the embedding chain. For example, if the embedding element
			// qualifies as "/Model", a class named "Order" gives "/Model/Order"; with no embedding
			// it gives "/Order".
			ModelElement embedding = DomainClassInfo.FindEmbeddingElement(element);
			string qualifier = embedding == null ? string.Empty : directory.GetSerializer(embedding.GetDomainClass().Id).CalculateQualifiedName(directory, embedding);
			return string.Format(CultureInfo.CurrentCulture, "{0}/{1}", qualifier, ((NamedElement)element).Name);
		}

		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			ModelElement embedding = DomainClassInfo.FindEmbeddingElement(element);
			// Delegates to the embedding element's serializer. An element with no embedding has an
			// empty qualifier.
			return embedding == null ? string.Empty : directory.GetSerializer(embedding.GetDomainClass().Id).GetMonikerQualifier(directory, embedding);
		}
	}

	/// <summary>
	/// Serializer of the abstract ClassModelElement; its descendants' serializers read and write the instances.
	/// </summary>
	public class ClassModelElementSerializer : NamedElementSerializer
	{
	}

	public class ModelAttributeSerializer : ClassModelElementSerializer
	{
		public override string XmlTagName { get { return "ModelAttribute"; } }
		public override string MonikerTagName { get { return "ModelAttributeMoniker"; } }

		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			ClassDiagramsSerializationHelper.Instance.ReadProperties(serializationContext, element, reader, ModelAttribute.TypeDomainPropertyId, ModelAttribute.InitialValueDomainPropertyId, ModelAttribute.MultiplicityDomainPropertyId);
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// The base call comes first, so Name and Description precede the attribute's own
			// properties in the file.
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			ClassDiagramsSerializationHelper.Instance.WriteProperties(serializationContext, element, writer, ModelAttribute.TypeDomainPropertyId, ModelAttribute.InitialValueDomainPropertyId, ModelAttribute.MultiplicityDomainPropertyId);
		}
	}

	public class ClassOperationSerializer : OperationSerializer
	{
		public override string XmlTagName { get { return "ClassOperation"; } }
		public override string MonikerTagName { get { return "ClassOperationMoniker"; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new ClassOperation(partition);
		}

		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// A non-boolean IsAbstract value is reported and ignored, leaving the property
			// unchanged.
			ClassDiagramsSerializationHelper.Instance.ReadProperties(serializationContext, element, reader, ClassOperation.IsAbstractDomainPropertyId);
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			ClassDiagramsSerializationHelper.Instance.WriteProperties(serializationContext, element, writer, ClassOperation.IsAbstractDomainPropertyId);
		}

		/// <summary>
		/// An operation is written as one element carrying only its attributes. Nothing is nested
		/// in it.
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			writer.WriteStartElement(XmlTagName);
			WritePropertiesAsAttributes(serializationContext, element, writer);
			writer.WriteEndElement();
		}
	}

	/// <summary>
	/// Serializer of Comment: its Id and Text, and its references to the types it comments.
	/// </summary>
	public class CommentSerializer : DomainClassXmlSerializer
	{
		public override string XmlTagName { get { return "Comment"; } }
		public override string MonikerTagName { get { return "CommentMoniker"; } }
		/// <summary>
		/// Comments are referenced by id, not by name.
		/// </summary>
		public override string MonikerAttributeName { get { return ElementFactory.IdAttributeFixedName; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Guid id;
			// The id from the file is kept so that CommentMonikers naming it still resolve. A
			// comment with a missing or malformed id gets a new one, which no moniker in the file
			// names.
			if (!Guid.TryParse(reader.GetAttribute(ElementFactory.IdAttributeFixedName), out id))
				id = Guid.NewGuid();
			return new Comment(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, id));
		}

		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ClassDiagramsSerializationHelper.Instance.ReadProperties(serializationContext, element, reader, Comment.TextDomainPropertyId);
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// The id is always written in "D" form (32 hex digits in groups 8-4-4-4-12). This is
			// the same text CreateInstance parses and CalculateQualifiedName returns.
			writer.WriteAttributeString(ElementFactory.IdAttributeFixedName, element.Id.ToString("D", CultureInfo.InvariantCulture));
			ClassDiagramsSerializationHelper.Instance.WriteProperties(serializationContext, element, writer, Comment.TextDomainPropertyId);
		}

		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ClassDiagramsSerializers.ReadLinks(serializationContext, element, reader, "Subjects", CommentsReferenceTypes.DomainClassId, CommentsReferenceTypes.CommentDomainRoleId);
		}

		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			ClassDiagramsSerializers.WriteLinks(serializationContext, element, writer, "Subjects", CommentsReferenceTypes.CommentDomainRoleId);
		}

		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Reads the attribute directly, bypassing the helper's ReadAttribute.
			string id = reader.GetAttribute(MonikerAttributeName);
			if (string.IsNullOrEmpty(id))
			{
				ClassDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			// The key is the raw id text with no qualifier, so it matches CalculateQualifiedName
			// below.
			return new Moniker(new MonikerKey(id, relDomainClassId, Comment.DomainClassId, partition.Store), partition.Store) { Location = serializationContext.Location };
		}

		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			writer.WriteStartElement(MonikerTagName);
			writer.WriteAttributeString(MonikerAttributeName, CalculateQualifiedName(serializationContext.Directory, element));
			writer.WriteEndElement();
		}

		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			return element.Id.ToString("D", CultureInfo.InvariantCulture);
		}
	}

	/// <summary>
	/// Serializer of MultipleAssociation: its roles and its association class.
	/// </summary>
	public class MultipleAssociationSerializer : ModelTypeSerializer
	{
		public override string XmlTagName { get { return "MultipleAssociation"; } }
		public override string MonikerTagName { get { return "MultipleAssociationMoniker"; } }
		/// <summary>
		/// Monikers of multiple associations use a "path" attribute; the inherited
		/// CreateMonikerInstance reads it through this property.
		/// </summary>
		public override string MonikerAttributeName { get { return "path"; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new MultipleAssociation(partition);
		}

		/// <summary>
		/// ReadLinks reads a group only when the reader is on an element with that name. Roles must
		/// therefore come before AssociationClass; in the other order, Roles is left unread here.
		/// Write keeps this order.
		/// </summary>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ClassDiagramsSerializers.ReadLinks(serializationContext, element, reader, "Roles", MultipleAssociationRole.DomainClassId, MultipleAssociationRole.AssociationDomainRoleId);
			ClassDiagramsSerializers.ReadLinks(serializationContext, element, reader, "AssociationClass", AssociationClassRelationship.DomainClassId, AssociationClassRelationship.MultipleAssociationDomainRoleId);
		}

		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			writer.WriteStartElement(XmlTagName);
			WritePropertiesAsAttributes(serializationContext, element, writer);
			ClassDiagramsSerializers.WriteLinks(serializationContext, element, writer, "Roles", MultipleAssociationRole.AssociationDomainRoleId);
			ClassDiagramsSerializers.WriteLinks(serializationContext, element, writer, "AssociationClass", AssociationClassRelationship.MultipleAssociationDomainRoleId);
			writer.WriteEndElement();
		}

		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			writer.WriteStartElement(MonikerTagName);
			ClassDiagramsSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element));
			writer.WriteEndElement();
		}

		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			ModelElement embedding = DomainClassInfo.FindEmbeddingElement(element);
			string qualifier = embedding == null ? string.Empty : directory.GetSerializer(embedding.GetDomainClass().Id).CalculateQualifiedName(directory, embedding);
			// The "~" segment keeps this key apart from a named element of the same name in the
			// same container. For example, "/Model/~/Link" versus "/Model/Link".
			return string.Format(CultureInfo.CurrentCulture, "{0}/~/{1}", qualifier, ((NamedElement)element).Name);
		}
	}

	/// <summary>
	/// Reading and writing of the links an element holds as source, grouped under one XML element.
	/// </summary>
	internal static class ClassDiagramsSerializers
	{
		internal static void ReadLinks(SerializationContext serializationContext, ModelElement element, XmlReader reader, string groupName, Guid relationshipId, Guid sourceRoleId)
		{
			// When the reader is not on an element named groupName, it is left where it is, so the
			// caller can try the next group.
			if (serializationContext.Result.Failed || reader.EOF || reader.NodeType != XmlNodeType.Element || reader.LocalName != groupName)
				return;
			if (reader.IsEmptyElement)
			{
				SerializationUtilities.Skip(reader);
				return;
			}
			SerializationUtilities.SkipToFirstChild(reader);
			DomainClassXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer(relationshipId);
			// Stops on failure or at the group's end tag, which is not an element node.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// A child that the relationship serializer does not recognize is reported and
				// skipped. Reading continues with the next child.
				ElementLink link = linkSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ElementLink;
				if (link == null)
				{
					ClassDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					SerializationUtilities.Skip(reader);
					continue;
				}
				// The source is set before Read, since the reference relationship serializer takes
				// LinkedElements[0] as the source for the target moniker.
				DomainRoleInfo.SetRolePlayer(link, sourceRoleId, element);
				// The link's actual class picks its serializer, so derived link types read with
				// their own.
				serializationContext.Directory.GetSerializer(link.GetDomainClass().Id).Read(serializationContext, link, reader);
			}
			SerializationUtilities.Skip(reader);
		}

		internal static void WriteLinks(SerializationContext serializationContext, ModelElement element, XmlWriter writer, string groupName, Guid sourceRoleId)
		{
			var links = DomainRoleInfo.GetElementLinks<ElementLink>(element, sourceRoleId);
			// An empty group element is never written. After a failure, nothing is written.
			if (serializationContext.Result.Failed || links.Count == 0)
				return;
			writer.WriteStartElement(groupName);
			foreach (ElementLink link in links)
				serializationContext.Directory.GetSerializer(link.GetDomainClass().Id).Write(serializationContext, link, writer);
			writer.WriteEndElement();
		}
	}
	#endregion

	#region Domain relationship serializers
	/// <summary>
	/// A reference relationship in its full form: the link's element with its properties as attributes, holding a
	/// moniker of its target; the element holding the link is its source.
	/// </summary>
	public abstract class ClassDiagramsReferenceRelationshipSerializer : DomainRelationshipXmlSerializer
	{
		protected abstract Guid TargetDomainRoleId { get; }
		protected abstract Guid TargetDomainClassId { get; }
		/// <summary>
		/// No properties by default. A new empty array is returned on each call.
		/// </summary>
		protected virtual Guid[] PropertyIds { get { return new Guid[0]; } }

		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ClassDiagramsSerializationHelper.Instance.ReadProperties(serializationContext, element, reader, PropertyIds);
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			ClassDiagramsSerializationHelper.Instance.WriteProperties(serializationContext, element, writer, PropertyIds);
		}

		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ElementLink link = (ElementLink)element;
			// Attributes must be read while the reader is still on the link element, before moving
			// to its children.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(TargetDomainClassId);
				// Only the first moniker is used. Elements before it that are not monikers of the
				// target class are reported and skipped.
				while (moniker == null && !serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					// LinkedElements[0] is the source already set by ReadLinks.
					moniker = targetSerializer.TryCreateMonikerInstance(serializationContext, reader, link.LinkedElements[0], link.GetDomainClass().Id, link.Partition);
					if (moniker == null)
						ClassDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					else
						DomainRoleInfo.SetRolePlayerMoniker(link, TargetDomainRoleId, moniker);
					SerializationUtilities.Skip(reader);
				}
			}
			// An empty link element, or one without a usable moniker, is reported as dangling.
			if (moniker == null)
				ClassDiagramsSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, XmlTagName);
			// Moves past the rest of the link element, including any children after the moniker.
			SerializationUtilities.Skip(reader);
		}

		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// These links cannot be referenced; a request to do so is reported as an error.
			ClassDiagramsSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, XmlTagName);
		}
	}

	public class AssociationSerializer : ClassDiagramsReferenceRelationshipSerializer
	{
		public override string XmlTagName { get { return "Association"; } }
		protected override Guid TargetDomainRoleId { get { return Association.TargetDomainRoleId; } }
		protected override Guid TargetDomainClassId { get { return ModelClass.DomainClassId; } }
		protected override Guid[] PropertyIds { get { return new[] { Association.SortDomainPropertyId, Association.SourceMultiplicityDomainPropertyId, Association.SourceRoleNameDomainPropertyId, Association.TargetMultiplicityDomainPropertyId, Association.TargetRoleNameDomainPropertyId }; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Both roles start as placeholders. ReadLinks sets the source, and the moniker in Read
			// sets the target.
			return new Association(partition, RoleAssignment.CreatePlaceholderRoleAssignment(Association.SourceDomainRoleId), RoleAssignment.CreatePlaceholderRoleAssignment(Association.TargetDomainRoleId));
		}
	}

	public class GeneralizationSerializer : ClassDiagramsReferenceRelationshipSerializer
	{
		public override string XmlTagName { get { return "Generalization"; } }
		/// <summary>
		/// The moniker names the subclass. The superclass comes from the element holding the link.
		/// </summary>
		protected override Guid TargetDomainRoleId { get { return Generalization.SubclassDomainRoleId; } }
		protected override Guid TargetDomainClassId { get { return ModelClass.DomainClassId; } }
		protected override Guid[] PropertyIds { get { return new[] { Generalization.DiscriminatorDomainPropertyId }; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new Generalization(partition, RoleAssignment.CreatePlaceholderRoleAssignment(Generalization.SuperclassDomainRoleId), RoleAssignment.CreatePlaceholderRoleAssignment(Generalization.SubclassDomainRoleId));
		}
	}

	public class ImplementationSerializer : ClassDiagramsReferenceRelationshipSerializer
	{
		public override string XmlTagName { get { return "Implementation"; } }
		/// <summary>
		/// The moniker names the implementor, which may be any model type.
		/// </summary>
		protected override Guid TargetDomainRoleId { get { return Implementation.ImplementorDomainRoleId; } }
		protected override Guid TargetDomainClassId { get { return ModelType.DomainClassId; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new Implementation(partition, RoleAssignment.CreatePlaceholderRoleAssignment(Implementation.ImplementDomainRoleId), RoleAssignment.CreatePlaceholderRoleAssignment(Implementation.ImplementorDomainRoleId));
		}
	}

	public class MultipleAssociationRoleSerializer : ClassDiagramsReferenceRelationshipSerializer
	{
		public override string XmlTagName { get { return "MultipleAssociationRole"; } }
		protected override Guid TargetDomainRoleId { get { return MultipleAssociationRole.TypeDomainRoleId; } }
		protected override Guid TargetDomainClassId { get { return ModelClass.DomainClassId; } }
		protected override Guid[] PropertyIds { get { return new[] { MultipleAssociationRole.MultiplicityDomainPropertyId, MultipleAssociationRole.RoleNameDomainPropertyId }; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new MultipleAssociationRole(partition, RoleAssignment.CreatePlaceholderRoleAssignment(MultipleAssociationRole.AssociationDomainRoleId), RoleAssignment.CreatePlaceholderRoleAssignment(MultipleAssociationRole.TypeDomainRoleId));
		}
	}

	public class AssociationClassRelationshipSerializer : ClassDiagramsReferenceRelationshipSerializer
	{
		public override string XmlTagName { get { return "AssociationClassRelationship"; } }
		protected override Guid TargetDomainRoleId { get { return AssociationClassRelationship.AssociationClassDomainRoleId; } }
		protected override Guid TargetDomainClassId { get { return ModelClass.DomainClassId; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new AssociationClassRelationship(partition, RoleAssignment.CreatePlaceholderRoleAssignment(AssociationClassRelationship.MultipleAssociationDomainRoleId), RoleAssignment.CreatePlaceholderRoleAssignment(AssociationClassRelationship.AssociationClassDomainRoleId));
		}
	}

	public class CommentsReferenceTypesSerializer : ClassDiagramsReferenceRelationshipSerializer
	{
		public override string XmlTagName { get { return "CommentsReferenceTypes"; } }
		/// <summary>
		/// The subject may be any model type, not only a class.
		/// </summary>
		protected override Guid TargetDomainRoleId { get { return CommentsReferenceTypes.SubjectDomainRoleId; } }
		protected override Guid TargetDomainClassId { get { return ModelType.DomainClassId; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new CommentsReferenceTypes(partition, RoleAssignment.CreatePlaceholderRoleAssignment(CommentsReferenceTypes.CommentDomainRoleId), RoleAssignment.CreatePlaceholderRoleAssignment(CommentsReferenceTypes.SubjectDomainRoleId));
		}
	}

	/// <summary>
	/// ClassHasAttributes is written in its short form (the attribute within its class); this serializer only
	/// recognizes a full-form element.
	/// </summary>
	public class ClassHasAttributesSerializer : DomainRelationshipXmlSerializer
	{
		public override string XmlTagName { get { return "ClassHasAttributes"; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new ClassHasAttributes(partition, RoleAssignment.CreatePlaceholderRoleAssignment(ClassHasAttributes.ModelClassDomainRoleId), RoleAssignment.CreatePlaceholderRoleAssignment(ClassHasAttributes.AttributeDomainRoleId));
		}
	}

	/// <summary>
	/// InterfaceHasOperation is written in its short form (the operation within its interface); this serializer only
	/// recognizes a full-form element.
	/// </summary>
	public class InterfaceHasOperationSerializer : DomainRelationshipXmlSerializer
	{
		public override string XmlTagName { get { return "InterfaceHasOperation"; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new InterfaceHasOperation(partition, RoleAssignment.CreatePlaceholderRoleAssignment(InterfaceHasOperation.InterfaceDomainRoleId), RoleAssignment.CreatePlaceholderRoleAssignment(InterfaceHasOperation.OperationDomainRoleId));
		}
	}
	#endregion

	#region Diagram, shape and connector serializers
	public class ClassDiagramsDiagramSerializer : DiagramSerializer
	{
		public override string XmlTagName { get { return "ClassDiagramsDiagram"; } }
	}

	/// <summary>
	/// A node shape keeps its id in the file, so that the connectors naming their end shapes by id find them again.
	/// </summary>
	public abstract class ClassDiagramsNodeShapeSerializer : NodeShapeSerializer
	{
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// The id is written first, ahead of the base attributes.
			writer.WriteAttributeString(ElementFactory.IdAttributeFixedName, element.Id.ToString("D", CultureInfo.InvariantCulture));
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}

		protected static PropertyAssignment ReadId(XmlReader reader)
		{
			Guid id;
			// A missing or malformed id gets a new Guid, so connectors naming the old id will not
			// find this shape.
			return new PropertyAssignment(ElementFactory.IdPropertyAssignment, Guid.TryParse(reader.GetAttribute(ElementFactory.IdAttributeFixedName), out id) ? id : Guid.NewGuid());
		}
	}

	public class ClassShapeSerializer : ClassDiagramsNodeShapeSerializer
	{
		public override string XmlTagName { get { return "ClassShape"; } }
		/// <summary>
		/// The id is passed at construction because an element's Id cannot change once it is
		/// created.
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return new ClassShape(partition, ReadId(reader)); }
	}

	public class InterfaceShapeSerializer : ClassDiagramsNodeShapeSerializer
	{
		public override string XmlTagName { get { return "InterfaceShape"; } }
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return new InterfaceShape(partition, ReadId(reader)); }
	}

	public class CommentBoxShapeSerializer : ClassDiagramsNodeShapeSerializer
	{
		public override string XmlTagName { get { return "CommentBoxShape"; } }
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return new CommentBoxShape(partition, ReadId(reader)); }
	}

	public class MultipleAssociationShapeSerializer : ClassDiagramsNodeShapeSerializer
	{
		public override string XmlTagName { get { return "MultipleAssociationShape"; } }
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return new MultipleAssociationShape(partition, ReadId(reader)); }
	}

	public class AssociationConnectorSerializer : BinaryLinkShapeSerializer
	{
		public override string XmlTagName { get { return "AssociationConnector"; } }
	}

	public class MultipleAssociationRoleConnectorSerializer : BinaryLinkShapeSerializer
	{
		public override string XmlTagName { get { return "MultipleAssociationRoleConnector"; } }
	}

	public class AssociationClassConnectorSerializer : BinaryLinkShapeSerializer
	{
		public override string XmlTagName { get { return "AssociationClassConnector"; } }
	}

	public class GeneralizationConnectorSerializer : BinaryLinkShapeSerializer
	{
		public override string XmlTagName { get { return "GeneralizationConnector"; } }
	}

	public class ImplementationConnectorSerializer : BinaryLinkShapeSerializer
	{
		public override string XmlTagName { get { return "ImplementationConnector"; } }
	}

	public class CommentConnectorSerializer : BinaryLinkShapeSerializer
	{
		public override string XmlTagName { get { return "CommentConnector"; } }
	}
	#endregion
}
