// Stands in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling.Diagrams): the serializer bases of diagrams and
// shapes. A shape is saved with its bounds, a moniker of its subject and its nested shapes; a connector also names the
// ids of the shapes it joins.
using System;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	public abstract class ShapeElementSerializer : DomainClassXmlSerializer
	{
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			var shape = (ShapeElement)element;
			var bounds = reader.GetAttribute("absoluteBounds");
			if (bounds != null) shape.AbsoluteBounds = RectangleD.Parse(bounds);
			if (shape is Diagram diagram && reader.GetAttribute("name") != null) diagram.Name = reader.GetAttribute("name");
			if (shape is LinkShape link)
			{
				Guid.TryParse(reader.GetAttribute("fromShape"), out link.fromId);
				Guid.TryParse(reader.GetAttribute("toShape"), out link.toId);
			}
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			var shape = (ShapeElement)element;
			writer.WriteAttributeString("absoluteBounds", shape.AbsoluteBounds.ToString());
			if (shape is Diagram diagram && !string.IsNullOrEmpty(diagram.Name)) writer.WriteAttributeString("name", diagram.Name);
			if (shape is LinkShape link)
			{
				if (link.FromShape != null) writer.WriteAttributeString("fromShape", link.FromShape.Id.ToString("D", CultureInfo.InvariantCulture));
				if (link.ToShape != null) writer.WriteAttributeString("toShape", link.ToShape.Id.ToString("D", CultureInfo.InvariantCulture));
			}
		}

		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			var shape = (ShapeElement)element;
			var directory = serializationContext.Directory;
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				bool subject = reader.LocalName == "subject";
				if (!subject && reader.LocalName != "nestedChildShapes") return;
				if (reader.IsEmptyElement) { SerializationUtilities.Skip(reader); continue; }
				SerializationUtilities.SkipToFirstChild(reader);
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					if (subject)
					{
						var moniker = directory.Of(shape.Partition, c => !c.IsDerivedFrom(PresentationElement.DomainClassId)).Where(s => s.MonikerTagName == reader.LocalName)
							.Select(s => s.TryCreateMonikerInstance(serializationContext, reader, shape, PresentationViewsSubject.DomainClassId, shape.Partition))
							.FirstOrDefault(m => m != null);
						if (moniker != null)
							new PresentationViewsSubject(shape.Partition, new[] { new RoleAssignment(PresentationViewsSubject.SubjectDomainRoleId, moniker), new RoleAssignment(PresentationViewsSubject.PresentationDomainRoleId, shape) }, null);
						SerializationUtilities.Skip(reader);
						continue;
					}
					var serializer = directory.Of(shape.Partition, c => c.IsDerivedFrom(ShapeElement.DomainClassId)).FirstOrDefault(s => s.XmlTagName == reader.LocalName);
					var child = serializer?.TryCreateInstance(serializationContext, reader, shape.Partition) as ShapeElement;
					if (child == null) { SerializationUtilities.Skip(reader); continue; }
					new ParentShapeContainsNestedChildShapes(shape.Partition, new[] { new RoleAssignment(ParentShapeContainsNestedChildShapes.ParentShapeDomainRoleId, shape), new RoleAssignment(ParentShapeContainsNestedChildShapes.NestedChildShapesDomainRoleId, child) }, null);
					directory.GetSerializer(child.GetDomainClass().Id).Read(serializationContext, child, reader);
				}
				SerializationUtilities.Skip(reader);
			}
		}

		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			var shape = (ShapeElement)element;
			var directory = serializationContext.Directory;
			var subject = shape.ModelElement;
			var subjectSerializer = subject == null || shape is Diagram ? null : directory.GetSerializer(subject.GetDomainClass().Id);
			if (subjectSerializer != null && !string.IsNullOrEmpty(subjectSerializer.MonikerTagName))
			{
				writer.WriteStartElement("subject");
				subjectSerializer.WriteMoniker(serializationContext, subject, writer, shape, (DomainRelationshipXmlSerializer)directory.GetSerializer(PresentationViewsSubject.DomainClassId));
				writer.WriteEndElement();
			}
			var children = shape.NestedChildShapes.ToList();
			if (children.Count == 0) return;
			writer.WriteStartElement("nestedChildShapes");
			foreach (var child in children) directory.GetSerializer(child.GetDomainClass().Id)?.Write(serializationContext, child, writer);
			writer.WriteEndElement();
		}
	}

	public class NodeShapeSerializer : ShapeElementSerializer
	{
	}

	public class ImageShapeSerializer : NodeShapeSerializer
	{
	}

	public class BinaryLinkShapeSerializer : ShapeElementSerializer
	{
	}

	public class DiagramSerializer : NodeShapeSerializer
	{
	}

	internal sealed class PresentationViewsSubjectSerializer : DomainRelationshipXmlSerializer
	{
		public override string XmlTagName { get { return "presentationViewsSubject"; } }
	}
}
