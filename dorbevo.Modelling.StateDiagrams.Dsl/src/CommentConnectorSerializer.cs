namespace dorbevo.Modelling.StateDiagrams
{
	using System;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	/// <summary>
	/// Serializes the connectors between a comment and its subjects.
	/// </summary>
	public class CommentConnectorSerializer : BinaryLinkShapeSerializer
	{
		public override string XmlTagName
		{
			get { return "commentConnector"; }
		}

		/// <summary>
		/// Connectors are never referenced by moniker: CreateMonikerInstance throws and
		/// WriteMoniker only reports.
		/// </summary>
		public override string MonikerTagName
		{
			get { return string.Empty; }
		}

		public override string MonikerAttributeName
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// Same order as the domain element readers (attributes, extensions, then child elements),
		/// but without extensible property values.
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (element == null) throw new ArgumentNullException("element");
			if (reader == null) throw new ArgumentNullException("reader");
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				StateDiagramsSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					this.ReadElements(serializationContext, element, reader);
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						StateDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
			// Consumes the end tag, or the empty element, so the caller resumes on the next
			// sibling.
			SerializationUtilities.Skip(reader);
		}

		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (reader == null) throw new ArgumentNullException("reader");
			if (partition == null) throw new ArgumentNullException("partition");
			// A failed context, end of input, a non-element node or a different tag gives null, so
			// the caller can try another serializer.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element
				&& string.Compare(reader.LocalName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
			{
				return this.CreateInstance(serializationContext, reader, partition);
			}
			return null;
		}

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new CommentConnector(partition);
		}

		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Reached only if a file refers to a connector by moniker, which these files never do.
			throw new NotSupportedException();
		}

		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			StateDiagramsSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "CommentConnector");
		}

		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (element == null) throw new ArgumentNullException("element");
			if (writer == null) throw new ArgumentNullException("writer");
			writer.WriteStartElement(this.XmlTagName);
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			// Child elements are skipped after a failure. The end element is still written so the
			// XML stays well formed.
			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// A connector takes its owner's qualified name and qualifier; with no owner both are "".
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			ModelElement owner = DomainClassInfo.FindEmbeddingElement(element);
			return owner == null ? string.Empty : directory.GetSerializer(owner.GetDomainClass().Id).CalculateQualifiedName(directory, owner);
		}

		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			ModelElement owner = DomainClassInfo.FindEmbeddingElement(element);
			return owner == null ? string.Empty : directory.GetSerializer(owner.GetDomainClass().Id).GetMonikerQualifier(directory, owner);
		}
	}
}
