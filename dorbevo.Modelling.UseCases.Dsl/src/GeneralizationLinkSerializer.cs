using System;
using System.Collections.Generic;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.Modeling.Diagrams.GraphObject;
using System.Collections.ObjectModel;

namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// Reads and writes the connector shape for a generalization between use-case elements and
	/// picks the concrete subtype from the XML tag name.
	/// </summary>
	public class GeneralizationLinkSerializer : BinaryLinkShapeSerializer
	{

		#region Fields
		/// <summary>
		/// Maps an XML tag name to the concrete descendant class that owns it; null until first
		/// needed and cleared by Reset.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses = null;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers = null;
		#endregion

		#region Constructors
		/// <summary>
		/// GeneralizationLinkSerializer Constructor
		/// </summary>
        public GeneralizationLinkSerializer()
        {
        }

		#endregion
		#region Reset override
		/// <summary>
		/// Cleans up all the state associated with the serializer
		/// so that it is ready to be reused for another element
		/// </summary>
		public override void Reset()
		{
			// The cached tables depend on the directory of the context they were built from, so
			// they are dropped before the serializer is reused.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
			base.Reset();
		}

		#endregion
		#region XmlTagName override
		/// <summary>
		/// The XML tag name used to serialize an instance of the element
		/// </summary>
		public override string XmlTagName
		{
			get
			{
				return "generalizationLink";
			}
		}

		#endregion
		#region MonikerTagName override
		/// <summary>
		/// The XML tag used to serialize a moniker to an instance of the element
		/// </summary>
		public override string MonikerTagName
		{
			get
			{
				// An empty moniker tag means this link is never written as a reference by moniker.
				return string.Empty;
			}
		}

		#endregion
		#region MonikerAttributeName override
		/// <summary>
		/// The name of the XML attribute used to serialize an element
		/// reference as a moniker
		/// </summary>
		public override string MonikerAttributeName
		{
			get
			{
				return string.Empty;
			}
		}

		#endregion
		#region Read override
		/// <summary>
		/// Read the element
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Element to serialize</param>
		/// <param name="reader">XmlReader</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			// Read attributes
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			// An empty element has no children to read, and after a failure nothing further is
			// read; both cases fall through to the final skip.
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				// Extension data is read first because it sits ahead of the regular child
				// elements.
				UseCasesSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
				while (
				   !serializationContext.Result.Failed &&
				   !reader.EOF &&
				   reader.NodeType == XmlNodeType.Element)
				{
					// Read elements
					base.ReadElements(serializationContext, element, reader);
					// Anything still positioned on an element after the base read is not part of
					// the link's content; it is reported and skipped so the loop moves forward
					// instead of spinning on the same node.
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						UseCasesSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
			// This runs even when reading failed or the element was empty, so the reader always
			// ends up past this element's end tag and the parent can carry on.
			SerializationUtilities.Skip(reader);
		}
		#endregion
		#region TryCreateInstance override
		/// <summary>
		/// Creates a new instance of the element from XML
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XmlReader positioned at the element to deserialize</param>
		/// <param name="partition">Partition into which to deserialize the element</param>
		/// <returns>ModelElement</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if (partition == null)
			{
				throw new ArgumentNullException("partition");
			}
			ModelElement element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// An exact culture-aware match on the local name picks the base class; any other
				// tag is looked up among the concrete descendants.
				if (string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The tag table is built once, on the first tag that is not this class's own,
					// and stays cached until Reset clears it.
					if (this.derivedClasses == null)
					{
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedType = null;
					// A tag with no match in the table, or one mapped to null, leaves the element
					// null, so the caller sees that this serializer did not recognise the node.
					if (this.derivedClasses.TryGetValue(localName, out derivedType) && derivedType != null)
					{
						// The derived type's own serializer builds the instance, so the new
						// element gets the subtype named by the tag rather than the base link.
						GeneralizationLinkSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedType.Id) as GeneralizationLinkSerializer;
						element = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}

		/// <summary>
		/// Creates a new instance of a GeneralizationLink
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XmlReader positioned at the element to deserialize</param>
		/// <param name="partition">Partition into which to deserialize the element</param>
		/// <returns>ModelElement</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// No property values are set at creation; they are filled in from the XML attributes
			// afterwards.
			PropertyAssignment[] propertyAssignments = new PropertyAssignment[0];
			return new GeneralizationLink(
				partition,
				propertyAssignments);
		}

		#endregion
		#region Private Methods
		/// <summary>
		/// Constructs a mapping for all derived classes of
		/// GeneralizationLink to identify the correct derived class
		/// based on the XML tag name when reading the XML model
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="domainDataDirectory">Directory for finding DSL definitions</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// The comparer matches the culture-aware comparison used for the base tag, so the
			// lookup and the direct check agree on which names are equal.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			Guid classId = GeneralizationLink.DomainClassId;
			DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(classId);
			ReadOnlyCollection<DomainClassInfo> allDescendants = classInfo.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo descendant in allDescendants)
				{
					// Abstract descendants cannot be instantiated from a tag, so they are left out
					// of the table.
					Type implementationClass = descendant.ImplementationClass;
					// Consider only concrete types
					if (!implementationClass.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendant.Id);
						if (serializer != null)
						{
							string tagName = serializer.XmlTagName;
							// Descendants whose serializer has no tag name cannot appear in the
							// file and get no entry.
							if (!string.IsNullOrEmpty(tagName))
							{
								// Two descendants with the same tag name would make Add throw, so
								// tag names must be unique across the hierarchy.
								this.derivedClasses.Add(tagName, descendant);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Creates a new instance of the element from a string
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XmlReader positioned at a string containing the moniker to deserialize</param>
		/// <param name="sourceRolePlayer">The object where this relationship started</param>
		/// <param name="relDomainClassId">The role player's relationship type</param>
		/// <param name="partition">Partition into which to deserialize the element</param>
		/// <returns>Moniker</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Creating a link from a moniker string is not supported, in line with the empty
			// moniker tag and attribute names.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Constructs a mapping for all derived monikers of
		/// GeneralizationLink to identify the correct derived moniker
		/// based on the XML tag name when reading the XML model
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="domainDataDirectory">Directory for finding DSL definitions</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Built the same way as the class table, but keyed on moniker tag names and including
			// abstract descendants.
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			Guid classId = GeneralizationLink.DomainClassId;
			DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(classId);
			ReadOnlyCollection<DomainClassInfo> allDescendants = classInfo.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo descendant in allDescendants)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendant.Id);
					if (serializer != null)
					{
						string tagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tagName))
						{
							this.derivedClassMonikers.Add(tagName, descendant);
						}
					}
				}
			}
		}
		#endregion
		#region WriteMoniker override
		/// <summary>
		/// Writes an element reference to XML
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Element whose reference will be serialized</param>
		/// <param name="writer">XmlWriter</param>
		/// <param name="sourceRolePlayer">The object where this relationship started</param>
		/// <param name="relSerializer">The relationship serializer</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Writing a reference to a link is refused: an error is logged on the context and no
			// XML is written.
			UseCasesSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, Resources.GetString(Resources.StringId.CannotWriteMonikerForGeneralizationLink));
		}

		#endregion
		#region Write override
		/// <summary>
		/// Writes the element to XML
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Element to serialize</param>
		/// <param name="writer">XmlWriter</param>
		/// <param name="rootElementSettings">Root element settings</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			if (writer == null)
			{
				throw new ArgumentNullException("writer");
			}

			// The namespace and the domain model namespace declarations are only written when this
			// link is the root of the file and a target namespace is set.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				// The version is written with four components, for example 1.0.0.0.
				writer.WriteAttributeString(Resources.GetString(Resources.StringId.SerializerVersionAttributeName), rootElementSettings.Version.ToString(4));
			}
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			// Extensions are only written when root settings are present, which is the same case
			// in which the version attribute can be written.
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				UseCasesSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}
			// After a failure the child elements are not written, but the element is still closed
			// below so the XML stays well formed.
			if (!serializationContext.Result.Failed)
			{
				base.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}

		#endregion
		#region CalculateQualifiedName override
		/// <summary>
		/// Calculates the qualified name of the provided element
		/// </summary>
		/// <param name="directory">XML serializer directory</param>
		/// <param name="element">Model element</param>
		/// <returns>String</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			GeneralizationLink link = element as GeneralizationLink;
			// The qualified name is taken from the element that embeds the link; the link
			// contributes no name part of its own.
			ModelElement owner = DomainClassInfo.FindEmbeddingElement(link);
			if (owner != null)
			{
				DomainClassXmlSerializer ownerSerializer = directory.GetSerializer(owner.GetDomainClass().Id);
				return ownerSerializer.CalculateQualifiedName(directory, owner);
			}
			// A link with no embedding element has an empty qualified name.
			return string.Empty;
		}

		#endregion
		#region GetMonikerQualifier override
		/// <summary>
		/// Gets the qualifier part of an element reference
		/// </summary>
		/// <param name="directory">XML serializer directory</param>
		/// <param name="element">Model element</param>
		/// <returns>String</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			GeneralizationLink link = element as GeneralizationLink;
			// The qualifier also comes from the embedding element, and is empty when there is
			// none.
			ModelElement owner = DomainClassInfo.FindEmbeddingElement(link);
			if (owner != null)
			{
				DomainClassXmlSerializer ownerSerializer = directory.GetSerializer(owner.GetDomainClass().Id);
				return ownerSerializer.GetMonikerQualifier(directory, owner);
			}
			return string.Empty;
		}

		#endregion
	}
}
