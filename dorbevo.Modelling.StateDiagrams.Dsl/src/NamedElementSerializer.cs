namespace dorbevo.Modelling.StateDiagrams
{
	using System;
	using System.Globalization;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;

	/// <summary>
	/// Serializer for NamedElement: reads and writes the name and description of the derived classes.
	/// </summary>
	public class NamedElementSerializer : DomainClassXmlSerializer
	{
		/// <summary>
		/// NamedElement is abstract and has no XML element of its own, so its tag and moniker names
		/// are empty. Only derived serializers supply real names.
		/// </summary>
		public override string XmlTagName
		{
			get { return string.Empty; }
		}

		public override string MonikerTagName
		{
			get { return string.Empty; }
		}

		public override string MonikerAttributeName
		{
			get { return string.Empty; }
		}

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// An abstract class cannot be instantiated; derived serializers create the elements.
			throw new NotSupportedException();
		}

		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Base properties are read first. Each later attribute is skipped once the result has
			// failed.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// The element must be a NamedElement; otherwise instance is null and setting Name
			// throws.
			NamedElement instance = element as NamedElement;
			string value;
			if (!serializationContext.Result.Failed)
			{
				string attribute = StateDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "name");
				// A missing attribute keeps the current value. An unparsable one is reported as a
				// warning and ignored.
				if (attribute != null)
				{
					if (SerializationUtilities.TryGetValue<string>(serializationContext, attribute, out value))
						instance.Name = value;
					else
						StateDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "name", typeof(string), attribute);
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string attribute = StateDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "description");
				if (attribute != null)
				{
					if (SerializationUtilities.TryGetValue<string>(serializationContext, attribute, out value))
						instance.Description = value;
					else
						StateDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "description", typeof(string), attribute);
				}
			}
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			NamedElement instance = element as NamedElement;
			if (!serializationContext.Result.Failed)
			{
				// Name is always written, even when empty. Description is written only when
				// non-empty and reads back as the default empty string.
				StateDiagramsSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "name", instance.Name);
			}
			if (!serializationContext.Result.Failed && !string.IsNullOrEmpty(instance.Description))
			{
				StateDiagramsSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "description", instance.Description);
			}
		}

		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null) throw new ArgumentNullException("directory");
			if (element == null) throw new ArgumentNullException("element");
			// Built recursively up the embedding chain from each parent's qualified name. A root,
			// or a parent with an empty name, gives the unresolved local-name form.
			string name = ((NamedElement)element).Name;
			ModelElement parent = DomainClassInfo.FindEmbeddingElement(element);
			string parentName = parent == null ? null : directory.GetSerializer(parent.GetDomainClass().Id).CalculateQualifiedName(directory, parent);
			if (string.IsNullOrEmpty(parentName))
				return string.Format(CultureInfo.CurrentCulture, StateDiagramsSerializationBehaviorSerializationMessages.UnresolvedReferenceLocalName, name);
			if (SimpleMonikerResolver.IsFullyQualified(parentName))
				return string.Format(CultureInfo.CurrentCulture, StateDiagramsSerializationBehaviorSerializationMessages.FullyQualifiedScope, parentName, name);
			return string.Format(CultureInfo.CurrentCulture, StateDiagramsSerializationBehaviorSerializationMessages.ScopeNotFullyQualified, parentName, name);
		}

		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null) throw new ArgumentNullException("directory");
			if (element == null) throw new ArgumentNullException("element");
			ModelElement parent = DomainClassInfo.FindEmbeddingElement(element);
			// The qualifier comes from the embedding parent; an element with no parent gets an
			// empty qualifier.
			return parent == null ? string.Empty : directory.GetSerializer(parent.GetDomainClass().Id).GetMonikerQualifier(directory, parent);
		}
	}
}
