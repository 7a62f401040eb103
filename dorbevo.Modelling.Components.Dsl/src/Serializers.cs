using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.Components
{
	#region Domain class serializers
	public partial class ComponentModelSerializer
	{
		/// <summary>
		/// The component model is read in the same order as Component, InPort and OutPort:
		/// attributes, extensions, its extensible property values, then child elements.
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ReadWithExtensiblePropertyValues(serializationContext, element, reader, ReadExtensiblePropertyValues);
		}
	}

	public partial class ComponentSerializer
	{
		// Default XML namespace of the extensible property values the serializer writes.
		private const string Title = "dorbevo.Modelling.Components";

		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ReadWithExtensiblePropertyValues(serializationContext, element, reader, ReadExtensiblePropertyValues);
		}
	}

	public partial class InPortSerializer
	{
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ReadWithExtensiblePropertyValues(serializationContext, element, reader, ReadExtensiblePropertyValues);
		}
	}

	public partial class OutPortSerializer
	{
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ReadWithExtensiblePropertyValues(serializationContext, element, reader, ReadExtensiblePropertyValues);
		}
	}

	/// <summary>
	/// Serializer of NamedElement: its Name and Description attributes, and monikers by name.
	/// </summary>
	public class NamedElementSerializer : DomainClassXmlSerializer
	{
		public override string XmlTagName { get { return "namedElement"; } }
		public override string MonikerTagName { get { return "namedElementMoniker"; } }
		public override string MonikerAttributeName { get { return "name"; } }

		/// <summary>
		/// Reads an element written as its attributes, the model's extensions, its extensible property values and its
		/// child elements (the order its serializer's Write uses).
		/// </summary>
		protected void ReadWithExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlReader reader, Action<SerializationContext, ModelElement, XmlReader> readExtensiblePropertyValues)
		{
			// Attributes come first because a failure there, or an empty element, means no child
			// content is read at all.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				// Extensions precede the extensible property values here, so swapping these two
				// calls would misread files this serializer writes.
				ComponentsDesignerSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
				readExtensiblePropertyValues(serializationContext, element, reader);
				// Moves past whitespace and comments left by the previous readers, so the loop
				// test sees the next element.
				reader.MoveToContent();
				// ReadElements returns on the first element it does not know. That element is
				// reported and skipped, and reading resumes with the next sibling instead of
				// stopping there.
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					ReadElements(serializationContext, element, reader);
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						ComponentsDesignerSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
			// Consumes the end tag, or the whole empty element, so the caller's loop resumes on
			// the following sibling.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// An absent attribute yields null and leaves the property at its default. A present but
		/// empty attribute sets the property to "".
		/// </summary>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			NamedElement instance = (NamedElement)element;
			string name = ComponentsDesignerSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "name");
			if (name != null) instance.Name = name;
			string description = ComponentsDesignerSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "description");
			if (description != null) instance.Description = description;
		}

		/// <summary>
		/// An empty or null Name or Description is omitted unless optional defaults are requested.
		/// In that case a null is written as "", so it reads back as "" rather than null.
		/// </summary>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			NamedElement instance = (NamedElement)element;
			if (!string.IsNullOrEmpty(instance.Name) || serializationContext.WriteOptionalPropertiesWithDefaultValue)
				ComponentsDesignerSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "name", instance.Name ?? string.Empty);
			if (!string.IsNullOrEmpty(instance.Description) || serializationContext.WriteOptionalPropertiesWithDefaultValue)
				ComponentsDesignerSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "description", instance.Description ?? string.Empty);
		}

		/// <summary>
		/// A missing or empty name attribute is reported and gives null, so no moniker is created
		/// for this element.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string monikerString = ComponentsDesignerSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
			if (string.IsNullOrEmpty(monikerString))
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			// The relationship's serializer turns the name into a moniker, so it must be
			// registered in the directory under relDomainClassId.
			DomainRelationshipXmlSerializer relSerializer = (DomainRelationshipXmlSerializer)serializationContext.Directory.GetSerializer(relDomainClassId);
			Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, NamedElement.DomainClassId, monikerString, partition.Store);
			// Location, line and column let a later message about an unresolved moniker point at
			// its place in the file. Line and column are only set when the reader implements
			// IXmlLineInfo.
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
			ComponentsDesignerSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element));
			writer.WriteEndElement();
		}

		/// <summary>
		/// The qualified name is built recursively up the embedding chain. For example, qualifier
		/// "Engine" and name "In1" give "Engine.In1". An element whose qualifier is null or empty
		/// gives just its name.
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			ModelElement embedding = DomainClassInfo.FindEmbeddingElement(element);
			string qualifier = embedding == null ? null : directory.GetSerializer(embedding.GetDomainClass().Id).CalculateQualifiedName(directory, embedding);
			string name = ((NamedElement)element).Name;
			return string.IsNullOrEmpty(qualifier) ? name : string.Format(CultureInfo.CurrentCulture, "{0}.{1}", qualifier, name);
		}

		/// <summary>
		/// Passes the question up to the root of the embedding chain. An element with no embedding
		/// gives "".
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			ModelElement embedding = DomainClassInfo.FindEmbeddingElement(element);
			return embedding == null ? string.Empty : directory.GetSerializer(embedding.GetDomainClass().Id).GetMonikerQualifier(directory, embedding);
		}
	}

	/// <summary>
	/// Serializer of the abstract Commentable: its descendants' serializers read and write the instances and monikers.
	/// </summary>
	public class CommentableSerializer : NamedElementSerializer
	{
		public override string XmlTagName { get { return "commentable"; } }
		public override string MonikerTagName { get { return "commentableMoniker"; } }
	}

	/// <summary>
	/// Serializer of Comment: a comment element holding its references to its subjects.
	/// </summary>
	public class CommentSerializer : NamedElementSerializer
	{
		public override string XmlTagName { get { return "comment"; } }
		public override string MonikerTagName { get { return "commentMoniker"; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new Comment(partition);
		}

		/// <summary>
		/// After the base elements comes an optional "subjects" element. Any other element is left
		/// in place for the caller, which reports it as unexpected.
		/// </summary>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
			if (serializationContext.Result.Failed || reader.EOF || reader.NodeType != XmlNodeType.Element || reader.LocalName != "subjects") return;
			// An empty subjects element is consumed and creates no links.
			if (reader.IsEmptyElement)
			{
				SerializationUtilities.Skip(reader);
				return;
			}
			SerializationUtilities.SkipToFirstChild(reader);
			DomainClassXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer(CommentReferencesSubjects.DomainClassId);
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				ElementLink link = linkSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ElementLink;
				if (link == null)
				{
					ComponentsDesignerSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					SerializationUtilities.Skip(reader);
					continue;
				}
				// The comment must be set as the link's source before the link is read.
				// ReadTargetRolePlayer uses LinkedElements[0] as the moniker's source role player.
				DomainRoleInfo.SetRolePlayer(link, CommentReferencesSubjects.CommentDomainRoleId, element);
				serializationContext.Directory.GetSerializer(link.GetDomainClass().Id).Read(serializationContext, link, reader);
			}
			// Consumes the closing subjects tag.
			SerializationUtilities.Skip(reader);
		}

		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
			ReadOnlyCollection<CommentReferencesSubjects> links = CommentReferencesSubjects.GetLinksToSubjects((Comment)element);
			// A comment without links writes no subjects element, which the reader accepts as
			// optional.
			if (serializationContext.Result.Failed || links.Count == 0) return;
			writer.WriteStartElement("subjects");
			foreach (CommentReferencesSubjects link in links)
				serializationContext.Directory.GetSerializer(link.GetDomainClass().Id).Write(serializationContext, link, writer);
			writer.WriteEndElement();
		}
	}
	#endregion

	#region Domain relationship serializers
	/// <summary>
	/// Reads a relationship written in its full form: the link's element holding a moniker of its target, whose
	/// source is set by the element that holds the link.
	/// </summary>
	public abstract class ComponentsDesignerReferenceRelationshipSerializer : DomainRelationshipXmlSerializer
	{
		/// <summary>
		/// The role filled from the moniker, and the class whose serializer creates that moniker.
		/// </summary>
		protected abstract Guid TargetDomainRoleId { get; }
		protected abstract Guid TargetDomainClassId { get; }

		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			// An empty link element cannot carry its target moniker, so it is reported as
			// dangling.
			if (!serializationContext.Result.Failed && reader.IsEmptyElement)
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, XmlTagName);
			}
			else if (!serializationContext.Result.Failed)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				ReadTargetRolePlayer(serializationContext, element, reader);
				// Only the first moniker counts. Any elements after it are reported and skipped.
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					ComponentsDesignerSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					SerializationUtilities.Skip(reader);
				}
			}
			SerializationUtilities.Skip(reader);
		}

		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ElementLink link = (ElementLink)element;
			DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(TargetDomainClassId);
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// LinkedElements[0] must already have been set by the element that holds this
				// link.
				Moniker moniker = targetSerializer.TryCreateMonikerInstance(serializationContext, reader, link.LinkedElements[0], link.GetDomainClass().Id, link.Partition);
				if (moniker != null)
				{
					DomainRoleInfo.SetRolePlayerMoniker(link, TargetDomainRoleId, moniker);
					// Steps past the moniker element; the first one found ends the search.
					SerializationUtilities.Skip(reader);
					return;
				}
				ComponentsDesignerSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				SerializationUtilities.Skip(reader);
			}
			// Reached only when no child element yielded a moniker.
			ComponentsDesignerSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, XmlTagName);
		}

		/// <summary>
		/// Links of this kind are never referenced by moniker. Asking for one only reports an
		/// error.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			ComponentsDesignerSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, XmlTagName);
		}

		/// <summary>
		/// A link takes its source's qualified name and qualifier, so it is placed where its source
		/// is.
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			ModelElement source = ((ElementLink)element).LinkedElements[0];
			return directory.GetSerializer(source.GetDomainClass().Id).CalculateQualifiedName(directory, source);
		}

		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			ModelElement source = ((ElementLink)element).LinkedElements[0];
			return directory.GetSerializer(source.GetDomainClass().Id).GetMonikerQualifier(directory, source);
		}
	}

	public class GeneralizationSerializer : ComponentsDesignerReferenceRelationshipSerializer
	{
		public override string XmlTagName { get { return "generalization"; } }
		/// <summary>
		/// The moniker fills the Subclass role; the other role comes from the element that holds
		/// the link.
		/// </summary>
		protected override Guid TargetDomainRoleId { get { return Generalization.SubclassDomainRoleId; } }
		protected override Guid TargetDomainClassId { get { return Component.DomainClassId; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Placeholder role assignments let the link exist before either role player is known;
			// reading fills them in.
			return new Generalization(partition, RoleAssignment.CreatePlaceholderRoleAssignment(Generalization.SuperclassDomainRoleId), RoleAssignment.CreatePlaceholderRoleAssignment(Generalization.SubclassDomainRoleId));
		}
	}

	public class CommentReferencesSubjectsSerializer : ComponentsDesignerReferenceRelationshipSerializer
	{
		public override string XmlTagName { get { return "commentReferencesSubjects"; } }
		protected override Guid TargetDomainRoleId { get { return CommentReferencesSubjects.SubjectDomainRoleId; } }
		protected override Guid TargetDomainClassId { get { return Commentable.DomainClassId; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new CommentReferencesSubjects(partition, RoleAssignment.CreatePlaceholderRoleAssignment(CommentReferencesSubjects.CommentDomainRoleId), RoleAssignment.CreatePlaceholderRoleAssignment(CommentReferencesSubjects.SubjectDomainRoleId));
		}
	}

	public class ComponentReferencesChildrenSerializer : ComponentsDesignerReferenceRelationshipSerializer
	{
		public override string XmlTagName { get { return "componentReferencesChildren"; } }
		protected override Guid TargetDomainRoleId { get { return ComponentReferencesChildren.ChildDomainRoleId; } }
		protected override Guid TargetDomainClassId { get { return Component.DomainClassId; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new ComponentReferencesChildren(partition, RoleAssignment.CreatePlaceholderRoleAssignment(ComponentReferencesChildren.ParentDomainRoleId), RoleAssignment.CreatePlaceholderRoleAssignment(ComponentReferencesChildren.ChildDomainRoleId));
		}
	}

	/// <summary>
	/// Serializer of ComponentModelHasComponents in its full form: the link's element holding the component.
	/// </summary>
	public class ComponentModelHasComponentsSerializer : DomainRelationshipXmlSerializer
	{
		public override string XmlTagName { get { return "componentModelHasComponents"; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new ComponentModelHasComponents(partition, RoleAssignment.CreatePlaceholderRoleAssignment(ComponentModelHasComponents.ComponentModelDomainRoleId), RoleAssignment.CreatePlaceholderRoleAssignment(ComponentModelHasComponents.ComponentDomainRoleId));
		}

		/// <summary>
		/// The component is embedded in full inside the link element, not referenced by moniker.
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			ModelElement component = null;
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				DomainClassXmlSerializer componentSerializer = serializationContext.Directory.GetSerializer(Component.DomainClassId);
				// The loop ends once one component is created. Elements before it are reported and
				// skipped.
				while (component == null && !serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					component = componentSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
					if (component == null)
					{
						ComponentsDesignerSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
						continue;
					}
					// The role is set before the component is read, so the component is already
					// embedded while its own content is read.
					DomainRoleInfo.SetRolePlayer((ElementLink)element, ComponentModelHasComponents.ComponentDomainRoleId, component);
					serializationContext.Directory.GetSerializer(component.GetDomainClass().Id).Read(serializationContext, component, reader);
				}
			}
			// An empty link element, or one holding no component, is reported as dangling.
			if (component == null)
				ComponentsDesignerSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, XmlTagName);
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Always writes the component nested inside the link element, matching Read.
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			Component component = ((ComponentModelHasComponents)element).Component;
			writer.WriteStartElement(XmlTagName);
			WritePropertiesAsAttributes(serializationContext, element, writer);
			serializationContext.Directory.GetSerializer(component.GetDomainClass().Id).Write(serializationContext, component, writer);
			writer.WriteEndElement();
		}

		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			ComponentsDesignerSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, XmlTagName);
		}
	}
	#endregion

	#region Shape and connector serializers
	public class CommentBoxShapeSerializer : NodeShapeSerializer
	{
		public override string XmlTagName { get { return "commentBoxShape"; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new CommentBoxShape(partition);
		}
	}

	public class AssociationLinkSerializer : BinaryLinkShapeSerializer
	{
		public override string XmlTagName { get { return "associationLink"; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new AssociationLink(partition);
		}
	}

	public class GeneralizationLinkSerializer : BinaryLinkShapeSerializer
	{
		public override string XmlTagName { get { return "generalizationLink"; } }

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new GeneralizationLink(partition);
		}
	}
	#endregion
}
