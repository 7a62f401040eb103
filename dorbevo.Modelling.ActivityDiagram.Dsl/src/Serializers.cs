namespace dorbevo.Modelling.ActivityDiagram
{
	using System;
	using System.Collections.Generic;
	using System.Xml;
	using System.Xml.Serialization;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	/// <summary>
	/// Tag names shared by the serializers.
	/// </summary>
	internal static class Tags
	{
		internal const string FlowInstances = "FlowInstances";
		internal const string Subjects = "Subjects";
	}

	/// <summary>
	/// Writes and reads the extensible property values of an element as one child element.
	/// </summary>
	internal static class ExtensiblePropertyValues
	{
		/// <summary>
		/// Built once and shared, because creating an XmlSerializer is costly. The namespace must
		/// match on both sides: Write emits it, and CanDeserialize only accepts an element in it.
		/// </summary>
		private static readonly XmlSerializer serializer = new XmlSerializer(typeof(List<ExtensiblePropertyInstance>), "http://schemas.example/ExtensibleProperties");

		internal static void Write(ModelElement element, XmlWriter writer)
		{
			// The element must implement IExtensiblePropertiesObject, or the cast throws
			// InvalidCastException.
			serializer.Serialize(writer, ((IExtensiblePropertiesObject)element).GetExtensiblePropertyInstanceValues());
		}

		/// <summary>
		/// Reads the values when the reader stands on them; returns whether it did.
		/// </summary>
		internal static bool TryRead(ModelElement element, XmlReader reader)
		{
			// Any other node leaves the reader where it was, so the caller can read that same node
			// next.
			if (reader.NodeType != XmlNodeType.Element || !serializer.CanDeserialize(reader))
			{
				return false;
			}
			((IExtensiblePropertiesObject)element).SetExtensiblePropertyInstanceValues((List<ExtensiblePropertyInstance>)serializer.Deserialize(reader));
			// Moves past whitespace and comments so the next check sees the following element.
			reader.MoveToContent();
			return true;
		}
	}

	/// <summary>
	/// Serializer of the concrete flow elements that carry no properties of their own besides the
	/// name and description: StartPoint, EndPoint and Synchronization.
	/// </summary>
	public abstract class SimpleFlowElementSerializer : FlowElementSerializer
	{
		private readonly string tagName;

		protected SimpleFlowElementSerializer(string tagName)
		{
			this.tagName = tagName;
		}

		public override string XmlTagName { get { return tagName; } }
		public override string MonikerTagName { get { return tagName + "Moniker"; } }
		public override string MonikerAttributeName { get { return "name"; } }

		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Returns null for any node that is not an element with this serializer's tag.
			return reader.NodeType == XmlNodeType.Element && reader.LocalName == XmlTagName ? CreateInstance(serializationContext, reader, partition) : null;
		}

		protected abstract override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition);

		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// The values are read first because Write puts them directly after the attributes and
			// before the other child elements.
			ExtensiblePropertyValues.TryRead(element, reader);
			base.ReadElements(serializationContext, element, reader);
		}

		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			writer.WriteStartElement(this.MonikerTagName);
			// The reference is computed by the relationship serializer, relative to
			// sourceRolePlayer.
			ActivitySerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element));
			writer.WriteEndElement();
		}

		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			writer.WriteStartElement(this.XmlTagName);
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			ExtensiblePropertyValues.Write(element, writer);
			// Once the result has failed, the children are left out. The end tag is still written
			// so the XML stays well-formed.
			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}
	}

	public class StartPointSerializer : SimpleFlowElementSerializer
	{
		public StartPointSerializer() : base("StartPoint") { }
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return new StartPoint(partition); }
	}

	public class EndPointSerializer : SimpleFlowElementSerializer
	{
		public EndPointSerializer() : base("EndPoint") { }
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return new EndPoint(partition); }
	}

	public class SynchronizationSerializer : SimpleFlowElementSerializer
	{
		public SynchronizationSerializer() : base("Synchronization") { }
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return new Synchronization(partition); }
	}

	/// <summary>
	/// Serializes a comment with its name, description, extensible values and the references to its subjects.
	/// </summary>
	public class CommentSerializer : NamedElementSerializer
	{
		public override string XmlTagName { get { return "Comment"; } }
		public override string MonikerTagName { get { return "CommentMoniker"; } }
		public override string MonikerAttributeName { get { return "name"; } }

		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return reader.NodeType == XmlNodeType.Element && reader.LocalName == XmlTagName ? new Comment(partition) : null;
		}

		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// The Subjects element must follow the values. If the next node is anything else,
			// reading ends without a message.
			ExtensiblePropertyValues.TryRead(element, reader);
			if (reader.NodeType != XmlNodeType.Element || reader.LocalName != Tags.Subjects)
			{
				return;
			}
			// An empty <Subjects/> has no children, so it is only skipped past.
			if (reader.IsEmptyElement)
			{
				SerializationUtilities.Skip(reader);
				return;
			}
			SerializationUtilities.SkipToFirstChild(reader);
			// Every subject moniker is read through the FlowElement serializer, so its tag must be
			// one that serializer recognises.
			DomainClassXmlSerializer subjectSerializer = serializationContext.Directory.GetSerializer(FlowElement.DomainClassId);
			// Stops at the Subjects end tag, at end of file, or once the result has failed.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// A null moniker means the tag was not recognised. The element is still skipped,
				// and no link is made for it.
				Moniker moniker = subjectSerializer.TryCreateMonikerInstance(serializationContext, reader, element, CommentReferencesSubjects.DomainClassId, element.Partition);
				if (moniker != null)
				{
					// The subject end holds a moniker until references are resolved, so it may
					// name an element that is read later in the file.
					new CommentReferencesSubjects(element.Partition, new RoleAssignment(CommentReferencesSubjects.CommentDomainRoleId, element), new RoleAssignment(CommentReferencesSubjects.SubjectDomainRoleId, moniker));
				}
				SerializationUtilities.Skip(reader);
			}
			// Moves past the Subjects end tag.
			SerializationUtilities.Skip(reader);
		}

		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			writer.WriteStartElement(this.XmlTagName);
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			ExtensiblePropertyValues.Write(element, writer);
			Comment comment = (Comment)element;
			IList<CommentReferencesSubjects> links = CommentReferencesSubjects.GetLinksToSubjects(comment);
			// With no links the Subjects element is left out, and reading then stops after the
			// values.
			if (links.Count > 0)
			{
				writer.WriteStartElement(Tags.Subjects);
				DomainRelationshipXmlSerializer relSerializer = (DomainRelationshipXmlSerializer)serializationContext.Directory.GetSerializer(CommentReferencesSubjects.DomainClassId);
				foreach (CommentReferencesSubjects link in links)
				{
					// Each subject is written by the serializer of its own domain class, so its
					// moniker tag shows its type.
					serializationContext.Directory.GetSerializer(link.Subject.GetDomainClass().Id).WriteMoniker(serializationContext, link.Subject, writer, comment, relSerializer);
				}
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(this.MonikerAttributeName, relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element));
			writer.WriteEndElement();
		}
	}

	/// <summary>
	/// Serializes a Flow in full form below its source element: the guard, the extensible values and a
	/// moniker of its target.
	/// </summary>
	public class FlowSerializer : DomainRelationshipXmlSerializer
	{
		public override string XmlTagName { get { return "flow"; } }
		/// <summary>
		/// Full form: the link is written as its own element holding the guard, the values and the
		/// target moniker.
		/// </summary>
		public override bool UsesFullForm { get { return true; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Both ends start as placeholders. FlowTo is set from the target moniker in
			// ReadElements.
			return new Flow(partition, RoleAssignment.CreatePlaceholderRoleAssignment(Flow.FlowFromDomainRoleId), RoleAssignment.CreatePlaceholderRoleAssignment(Flow.FlowToDomainRoleId));
		}

		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			string guard = ActivitySerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "guard");
			// A missing guard attribute leaves Guard at its default.
			if (guard != null)
			{
				((Flow)element).Guard = guard;
			}
		}

		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (ExtensiblePropertyValues.TryRead(element, reader))
			{
				return;
			}
			Moniker target = serializationContext.Directory.GetSerializer(FlowElement.DomainClassId).TryCreateMonikerInstance(serializationContext, reader, ((Flow)element).FlowFrom, Flow.DomainClassId, element.Partition);
			if (target != null)
			{
				// The target end stays a moniker until references are resolved.
				DomainRoleInfo.SetRolePlayerMoniker((ElementLink)element, Flow.FlowToDomainRoleId, target);
				SerializationUtilities.Skip(reader);
			}
		}

		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			Flow flow = (Flow)element;
			writer.WriteStartElement(this.XmlTagName);
			// An empty guard is not written, so reading it back leaves Guard at its default.
			if (!string.IsNullOrEmpty(flow.Guard))
			{
				writer.WriteAttributeString("guard", flow.Guard);
			}
			ExtensiblePropertyValues.Write(element, writer);
			// The target is written by the serializer of its own class. The reference is computed
			// relative to FlowFrom.
			serializationContext.Directory.GetSerializer(flow.FlowTo.GetDomainClass().Id).WriteMoniker(serializationContext, flow.FlowTo, writer, flow.FlowFrom, this);
			writer.WriteEndElement();
		}
	}

	/// <summary>
	/// The graph writes its actors in short form; this serializer gives the relationship its tag.
	/// </summary>
	public class FlowGraphHasActorsSerializer : DomainRelationshipXmlSerializer
	{
		public override string XmlTagName { get { return "flowGraphHasActors"; } }
	}

	/// <summary>
	/// Comments write their subjects as monikers; this serializer builds and resolves those references.
	/// </summary>
	public class CommentReferencesSubjectsSerializer : DomainRelationshipXmlSerializer
	{
		public override string XmlTagName { get { return "commentReferencesSubjects"; } }
	}

	/// <summary>
	/// Serializer of the node shapes that have no properties of their own: the shape keeps its Id, which
	/// the connectors joining it name.
	/// </summary>
	public abstract class ActivityNodeShapeSerializer : NodeShapeSerializer
	{
		private readonly string tagName;
		private readonly Guid domainClassId;

		protected ActivityNodeShapeSerializer(string tagName, Guid domainClassId)
		{
			this.tagName = tagName;
			this.domainClassId = domainClassId;
		}

		public override string XmlTagName { get { return tagName; } }
		public override string MonikerTagName { get { return tagName + "Moniker"; } }
		public override string MonikerAttributeName { get { return "Id"; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Guid id;
			// When the Id is missing or unparsable, a fresh id is generated and reported. No
			// connector in the file names that id.
			if (!Guid.TryParse(reader.GetAttribute("Id"), out id))
			{
				id = Guid.NewGuid();
				ActivitySerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
			}
			// The element is created with the id read from the file, so connectors naming it by Id
			// still match.
			return partition.Store.ElementFactory.CreateElement(domainClassId, new PropertyAssignment(ElementFactory.IdPropertyAssignment, id));
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// The Id is written in "D" form, 32 hex digits in 8-4-4-4-12 groups, which
			// Guid.TryParse reads back.
			writer.WriteAttributeString("Id", element.Id.ToString("D"));
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}
	}

	public class CommentBoxShapeSerializer : ActivityNodeShapeSerializer
	{
		public CommentBoxShapeSerializer() : base("commentBoxShape", CommentBoxShape.DomainClassId) { }
	}

	public class ObjectShapeSerializer : ActivityNodeShapeSerializer
	{
		public ObjectShapeSerializer() : base("objectShape", ObjectShape.DomainClassId) { }
	}

	public class SyncBarShapeSerializer : ActivityNodeShapeSerializer
	{
		public SyncBarShapeSerializer() : base("syncBarShape", SyncBarShape.DomainClassId) { }
	}

	public class StartShapeSerializer : ActivityNodeShapeSerializer
	{
		public StartShapeSerializer() : base("startShape", StartShape.DomainClassId) { }
	}

	public class EndShapeSerializer : ActivityNodeShapeSerializer
	{
		public EndShapeSerializer() : base("endShape", EndShape.DomainClassId) { }
	}

	public class ActorSwimLaneSerializer : ActivityNodeShapeSerializer
	{
		public ActorSwimLaneSerializer() : base("actorSwimLane", ActorSwimLane.DomainClassId) { }
	}

	public class CommentConnectorSerializer : BinaryLinkShapeSerializer
	{
		public override string XmlTagName { get { return "commentConnector"; } }
		public override string MonikerTagName { get { return "commentConnectorMoniker"; } }
		public override string MonikerAttributeName { get { return "Id"; } }
	}
}
