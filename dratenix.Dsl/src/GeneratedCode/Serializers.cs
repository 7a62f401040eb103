using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dratenix.Dsl
{
	/// <summary>
	/// What the serializers of links and shapes share: the Id attribute and the target role player's moniker.
	/// </summary>
	internal static class dratenixSerialization
	{
		/// <summary>
		/// Names the attribute on links and shapes, and serves as Comment's moniker attribute.
		/// </summary>
		internal const string IdAttribute = "Id";

		internal static PropertyAssignment[] IdAssignment(SerializationContext serializationContext, XmlReader reader)
		{
			// A missing Id gets a new Guid and a message, so the element is still created. An
			// unparseable Id gets a message and no assignment.
			string xmlId = reader.GetAttribute(IdAttribute);
			Guid id;
			if (string.IsNullOrEmpty(xmlId))
			{
				id = Guid.NewGuid();
				dratenixSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
			}
			else if (!Guid.TryParse(xmlId, out id))
			{
				dratenixSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, IdAttribute, typeof(Guid), xmlId);
				// An empty array means the value read is not used as the element's id.
				return new PropertyAssignment[0];
			}
			return new[] { new PropertyAssignment(ElementFactory.IdPropertyAssignment, id) };
		}

		internal static RoleAssignment[] Placeholders(params Guid[] domainRoleIds)
		{
			// One placeholder per role, in the order given. The role players are set later, from
			// monikers or by the caller.
			return Array.ConvertAll(domainRoleIds, RoleAssignment.CreatePlaceholderRoleAssignment);
		}

		internal static void WriteId(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// "D" writes 32 hex digits in 8-4-4-4-12 groups without braces, a form Guid.TryParse
			// reads back.
			dratenixSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, IdAttribute, element.Id.ToString("D", CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Reads the link's children, the first of which is the moniker of its target role player.
		/// </summary>
		internal static void ReadTarget(SerializationContext serializationContext, ElementLink link, ModelElement source, XmlReader reader, Guid targetDomainClassId, Guid targetDomainRoleId)
		{
			Moniker moniker = null;
			// An empty element holds no moniker, so it is reported as dangling below.
			if (!reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				// The target class's serializer decides how a moniker is read.
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(targetDomainClassId);
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					// Only the first child that yields a moniker is used. Later children are not
					// read as monikers.
					if (moniker == null)
						moniker = serializer.TryCreateMonikerInstance(serializationContext, reader, source, link.GetDomainClass().Id, link.Partition);
					// A child that is not a moniker is reported and skipped, and reading goes on.
					if (moniker == null)
						dratenixSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					else if (DomainRoleInfo.GetRolePlayer(link, targetDomainRoleId) == null)
						DomainRoleInfo.SetRolePlayerMoniker(link, targetDomainRoleId, moniker);
					// Advances past the child so the loop always makes progress.
					SerializationUtilities.Skip(reader);
				}
			}
			if (moniker == null)
				dratenixSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, link.GetDomainClass().Name);
			// Consumes the link's end tag, or the empty element itself.
			SerializationUtilities.Skip(reader);
		}

		internal static void WriteTarget(SerializationContext serializationContext, DomainRelationshipXmlSerializer linkSerializer, ModelElement source, ModelElement target, XmlWriter writer)
		{
			// The target's own serializer writes the moniker, so its format follows the target
			// class.
			serializationContext.Directory.GetSerializer(target.GetDomainClass().Id).WriteMoniker(serializationContext, target, writer, source, linkSerializer);
		}
	}

	#region Domain class serializers
	/// <summary>
	/// Serializer of the abstract NamedElement: its Name and Description attributes.
	/// </summary>
	public class NamedElementSerializer : DomainClassXmlSerializer
	{
		/// <summary>
		/// Reads an element written as its attributes, its extensible property values and its child elements (the
		/// order its serializer's Write uses).
		/// </summary>
		protected void ReadWithExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlReader reader, Action<SerializationContext, ModelElement, XmlReader> readExtensiblePropertyValues)
		{
			// Attributes are read first, then extensible property values, then children, which is
			// the write order.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				readExtensiblePropertyValues(serializationContext, element, reader);
				// Skips whitespace and comments left after the extensible values so the loop sees
				// the next element.
				reader.MoveToContent();
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					ReadElements(serializationContext, element, reader);
					// ReadElements leaves an element it does not know. Reporting and skipping it
					// keeps the loop from stopping on the same node.
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						dratenixSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
			// Consumes the end tag, or the empty element.
			SerializationUtilities.Skip(reader);
		}

		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			NamedElement instance = (NamedElement)element;
			string name = dratenixSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "name");
			// An absent attribute leaves the property unchanged.
			if (name != null)
				instance.Name = name;
			string description = dratenixSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "description");
			if (description != null)
				instance.Description = description;
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			NamedElement instance = (NamedElement)element;
			// Name is always written, with null written as an empty string.
			dratenixSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "name", instance.Name ?? string.Empty);
			// Description is written only when set, unless the context asks for defaults. On read,
			// an absent description leaves the property unchanged.
			if (!string.IsNullOrEmpty(instance.Description) || serializationContext.WriteOptionalPropertiesWithDefaultValue)
				dratenixSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "description", instance.Description ?? string.Empty);
		}
	}

	/// <summary>
	/// Serializer of Comment: its Text, its Id (shapes refer to it by Id) and its links to its subjects.
	/// </summary>
	public class CommentSerializer : DomainClassXmlSerializer
	{
		public override string XmlTagName { get { return "comment"; } }
		public override string MonikerTagName { get { return "commentMoniker"; } }
		/// <summary>
		/// Monikers carry the Id attribute, so a comment is found by its Guid.
		/// </summary>
		public override string MonikerAttributeName { get { return dratenixSerialization.IdAttribute; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new Comment(partition, dratenixSerialization.IdAssignment(serializationContext, reader));
		}

		/// <summary>
		/// This method does not call the base, so only text is read here. The Id is read by
		/// CreateInstance.
		/// </summary>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			string text = dratenixSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "text");
			if (text != null)
				((Comment)element).Text = text;
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// The Id comes first, as on the shapes.
			dratenixSerialization.WriteId(serializationContext, element, writer);
			dratenixSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "text", ((Comment)element).Text ?? string.Empty);
		}

		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Any other element is left unconsumed for the caller.
			if (serializationContext.Result.Failed || reader.LocalName != "subjects")
				return;
			// An empty subjects element holds no links, so it is only skipped.
			if (reader.IsEmptyElement)
			{
				SerializationUtilities.Skip(reader);
				return;
			}
			SerializationUtilities.SkipToFirstChild(reader);
			DomainClassXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer(CommentsReferencePersistentObjectBases.DomainClassId);
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				ElementLink link = linkSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ElementLink;
				if (link == null)
				{
					dratenixSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					SerializationUtilities.Skip(reader);
					continue;
				}
				// The comment role is set before the link's Read, which takes link.MyComment as
				// the moniker's source.
				DomainRoleInfo.SetRolePlayer(link, CommentsReferencePersistentObjectBases.MyCommentDomainRoleId, element);
				serializationContext.Directory.GetSerializer(link.GetDomainClass().Id).Read(serializationContext, link, reader);
			}
			// Consumes the end tag of subjects.
			SerializationUtilities.Skip(reader);
		}

		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			ReadOnlyCollection<CommentsReferencePersistentObjectBases> links = CommentsReferencePersistentObjectBases.GetLinksToSubjects((Comment)element);
			// No links means no subjects element is written. ReadElements then has nothing to
			// read.
			if (serializationContext.Result.Failed || links.Count == 0)
				return;
			writer.WriteStartElement("subjects");
			foreach (CommentsReferencePersistentObjectBases link in links)
				serializationContext.Directory.GetSerializer(link.GetDomainClass().Id).Write(serializationContext, link, writer);
			writer.WriteEndElement();
		}

		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string id = dratenixSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
			// Without an Id no moniker is made. ReadTarget then reports the child as unexpected
			// and the link as dangling.
			if (string.IsNullOrEmpty(id))
			{
				dratenixSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			// The key is the Id string, the same one CalculateQualifiedName gives, so a moniker
			// matches its comment by Id.
			return new Moniker(new MonikerKey(id, relDomainClassId, Comment.DomainClassId, partition.Store), partition.Store);
		}

		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			writer.WriteStartElement(MonikerTagName);
			// Writes a moniker element holding only the Id.
			dratenixSerialization.WriteId(serializationContext, element, writer);
			writer.WriteEndElement();
		}

		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			// Uses the "D" format, the same form WriteId writes.
			return element.Id.ToString("D", CultureInfo.InvariantCulture);
		}
	}
	#endregion

	#region Relationship serializers
	/// <summary>
	/// Serializer of Association: the relation's properties and the moniker of its target persistent object.
	/// </summary>
	public class AssociationSerializer : PersistentRelationSerializer
	{
		public override string XmlTagName { get { return "association"; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Both roles start as placeholders. The target is filled from the moniker that Read
			// finds.
			return new Association(partition, dratenixSerialization.Placeholders(Association.SourceDomainRoleId, Association.TargetDomainRoleId), dratenixSerialization.IdAssignment(serializationContext, reader));
		}

		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			Association link = (Association)element;
			// Attributes are read first, then the moniker, matching Write.
			dratenixSerialization.ReadTarget(serializationContext, link, link.Source, reader, PersistentObject.DomainClassId, Association.TargetDomainRoleId);
		}

		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			Association link = (Association)element;
			writer.WriteStartElement(XmlTagName);
			WritePropertiesAsAttributes(serializationContext, element, writer);
			dratenixSerialization.WriteTarget(serializationContext, this, link.Source, link.Target, writer);
			writer.WriteEndElement();
		}
	}

	/// <summary>
	/// Serializer of Containment: the relation's properties and the moniker of its contained persistent object.
	/// </summary>
	public class ContainmentSerializer : PersistentRelationSerializer
	{
		public override string XmlTagName { get { return "containment"; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new Containment(partition, dratenixSerialization.Placeholders(Containment.SourceDomainRoleId, Containment.TargetDomainRoleId), dratenixSerialization.IdAssignment(serializationContext, reader));
		}

		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			Containment link = (Containment)element;
			dratenixSerialization.ReadTarget(serializationContext, link, link.Source, reader, PersistentObject.DomainClassId, Containment.TargetDomainRoleId);
		}

		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			Containment link = (Containment)element;
			writer.WriteStartElement(XmlTagName);
			WritePropertiesAsAttributes(serializationContext, element, writer);
			dratenixSerialization.WriteTarget(serializationContext, this, link.Source, link.Target, writer);
			writer.WriteEndElement();
		}
	}

	/// <summary>
	/// Serializer of Generalization, written under its superclass: the moniker of the subclass.
	/// </summary>
	public class GeneralizationSerializer : DomainRelationshipXmlSerializer
	{
		public override string XmlTagName { get { return "generalization"; } }
		/// <summary>
		/// Makes the base serializer write and read the link's Id.
		/// </summary>
		public override bool SerializesId { get { return true; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new Generalization(partition, dratenixSerialization.Placeholders(Generalization.SuperclassDomainRoleId, Generalization.SubclassDomainRoleId), dratenixSerialization.IdAssignment(serializationContext, reader));
		}

		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Generalization link = (Generalization)element;
			// The link is read under its superclass, which is already the source role player, so
			// only the subclass moniker is read.
			dratenixSerialization.ReadTarget(serializationContext, link, DomainRoleInfo.GetRolePlayer(link, Generalization.SuperclassDomainRoleId), reader, PersistentObject.DomainClassId, Generalization.SubclassDomainRoleId);
		}
	}

	/// <summary>
	/// Serializer of a comment's link to a subject: the moniker of the persistent object it refers to.
	/// </summary>
	public class CommentsReferencePersistentObjectBasesSerializer : DomainRelationshipXmlSerializer
	{
		public override string XmlTagName { get { return "commentsReferencePersistentObjectBases"; } }
		public override bool SerializesId { get { return true; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new CommentsReferencePersistentObjectBases(partition, dratenixSerialization.Placeholders(CommentsReferencePersistentObjectBases.MyCommentDomainRoleId, CommentsReferencePersistentObjectBases.SubjectDomainRoleId), dratenixSerialization.IdAssignment(serializationContext, reader));
		}

		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			CommentsReferencePersistentObjectBases link = (CommentsReferencePersistentObjectBases)element;
			// MyComment was set by CommentSerializer.ReadElements before this Read.
			dratenixSerialization.ReadTarget(serializationContext, link, link.MyComment, reader, PersistentObjectBase.DomainClassId, CommentsReferencePersistentObjectBases.SubjectDomainRoleId);
		}
	}
	#endregion

	#region Diagram and shape serializers
	/// <summary>
	/// The diagram and shape serializers write the Id themselves and read it back through
	/// IdAssignment when the element is created.
	/// </summary>
	public class dratenixDiagramSerializer : DiagramSerializer
	{
		public override string XmlTagName { get { return "dratenixDiagram"; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new dratenixDiagram(partition, dratenixSerialization.IdAssignment(serializationContext, reader));
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// The Id is written before the base attributes, so it comes first on the element.
			dratenixSerialization.WriteId(serializationContext, element, writer);
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}
	}

	public class PersistentObjectShapeSerializer : NodeShapeSerializer
	{
		public override string XmlTagName { get { return "persistentObjectShape"; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new PersistentObjectShape(partition, dratenixSerialization.IdAssignment(serializationContext, reader));
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			dratenixSerialization.WriteId(serializationContext, element, writer);
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}
	}

	public class PersistentRootObjectShapeSerializer : NodeShapeSerializer
	{
		public override string XmlTagName { get { return "persistentRootObjectShape"; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new PersistentRootObjectShape(partition, dratenixSerialization.IdAssignment(serializationContext, reader));
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			dratenixSerialization.WriteId(serializationContext, element, writer);
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}
	}

	public class CommentBoxShapeSerializer : NodeShapeSerializer
	{
		public override string XmlTagName { get { return "commentBoxShape"; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new CommentBoxShape(partition, dratenixSerialization.IdAssignment(serializationContext, reader));
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			dratenixSerialization.WriteId(serializationContext, element, writer);
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}
	}

	public class AssociationConnectorSerializer : BinaryLinkShapeSerializer
	{
		public override string XmlTagName { get { return "associationConnector"; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new AssociationConnector(partition, dratenixSerialization.IdAssignment(serializationContext, reader));
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			dratenixSerialization.WriteId(serializationContext, element, writer);
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}
	}

	public class ContainmentConnectorSerializer : BinaryLinkShapeSerializer
	{
		public override string XmlTagName { get { return "containmentConnector"; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new ContainmentConnector(partition, dratenixSerialization.IdAssignment(serializationContext, reader));
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			dratenixSerialization.WriteId(serializationContext, element, writer);
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}
	}

	public class GeneralizationConnectorSerializer : BinaryLinkShapeSerializer
	{
		public override string XmlTagName { get { return "generalizationConnector"; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new GeneralizationConnector(partition, dratenixSerialization.IdAssignment(serializationContext, reader));
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			dratenixSerialization.WriteId(serializationContext, element, writer);
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}
	}

	public class CommentConnectorSerializer : BinaryLinkShapeSerializer
	{
		public override string XmlTagName { get { return "commentConnector"; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new CommentConnector(partition, dratenixSerialization.IdAssignment(serializationContext, reader));
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			dratenixSerialization.WriteId(serializationContext, element, writer);
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}
	}
	#endregion
}
