using System;
using System.Collections.Generic;
using System.Xml;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// The XML serializer class for the 'UseCaseDiagram'.
	/// </summary>
	public class UseCaseDiagramSerializer : DiagramSerializer
	{
		/// <summary>
		/// Built lazily on the first TryCreateInstance call that meets a tag other than XmlTagName,
		/// and cleared by Reset so a later load rebuilds it from the current directory.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Public zero-argument constructor for the class.
		/// </summary>
		public UseCaseDiagramSerializer()
		{
		}

		/// <summary>
		/// Resets the serializer to its initial state.
		/// </summary>
		public override void Reset()
		{
			// Clearing both tables forces them to be rebuilt, so serializers registered after a
			// previous load are picked up.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
			base.Reset();
		}

		/// <summary>
		/// Has the name of the element that will be produced.
		/// </summary>
		public override String XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This tag is what TryCreateInstance compares against, and subclasses are found by
				// their own XmlTagName, so changing it stops older files from loading.
				return "UseCaseDiagram";
			}
		}

		/// <summary>
		/// Returns an empty string.
		/// </summary>
		public override String MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The diagram is never referenced by moniker, so no moniker tag is written or
				// matched; the moniker lookup table also skips empty names.
				return string.Empty;
			}
		}

		/// <summary>
		/// Returns an empty string.
		/// </summary>
		public override String MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Reads the 'UseCaseDiagram' from XML.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element being read.</param>
		/// <param name="reader">XmlReader that reads the XML.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region PreConditions
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (element == null)
				throw new ArgumentNullException("element");
			if (reader == null)
				throw new ArgumentNullException("reader");
			#endregion
			// Attributes are read before moving to the children, because the reader is still on
			// the start tag only at this point.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				// An empty element has no children, and SkipToFirstChild would move past the
				// element's end.
				if (!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);
					// Extensions are read before the regular child elements, mirroring Write,
					// where WriteExtensions runs before WriteElements.
					UseCasesSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						base.ReadElements(serializationContext, element, reader);
						// Whatever ReadElements leaves on an element was not recognised; it is
						// reported and skipped so that the loop always advances and cannot spin on
						// the same node.
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							UseCasesSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
			}
			// This runs even after a failure, so the reader always ends up past this element and
			// the caller continues with the next sibling.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Tries to create an element from the XML that is given to the
		/// method, and then returns it. If this serializer does not support
		/// the element, this method should return null.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">The input <see cref="XmlReader"/>.</param>
		/// <param name="partition">Target partition of the container.</param>
		/// <returns>A new ModelElement, or null.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region PreConditions
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (reader == null)
				throw new ArgumentNullException("reader");
			if (partition == null)
				throw new ArgumentNullException("partition");
			#endregion
			ModelElement result = null;
			// Null is returned when a previous step failed, at end of input, or when the reader is
			// not on an element, so callers can try other serializers.
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string elementName = reader.LocalName;
				// The comparison is culture sensitive and case sensitive, so "usecasediagram" does
				// not match.
				if (string.Compare(elementName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					result = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Initialize the lookup table the first time this gets called.
					if (this.derivedClasses == null)
					{
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClass = null;
					// Unknown tags give null rather than an exception. A subclass's serializer
					// must derive from UseCaseDiagramSerializer, or the cast returns null and
					// CreateInstance throws.
					if (this.derivedClasses.TryGetValue(elementName, out derivedClass) && derivedClass != null)
					{
						UseCaseDiagramSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as UseCaseDiagramSerializer;
						result = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// CreateInstance method for the DomainClassXmlSerializer.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">The input <see cref="XmlReader"/>.</param>
		/// <param name="partition">Target partition of the container.</param>
		/// <returns>Created ModelElement.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// The diagram is created with no property values; attributes are applied later by
			// Read.
			return new UseCaseDiagram(partition, new PropertyAssignment[0]);
		}

		/// <summary>
		/// Maps each concrete descendant's custom XML tag to its class. Add throws if two
		/// descendants report the same tag name, and classes with no serializer or an empty tag are
		/// left out.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			// AllDescendants excludes UseCaseDiagram itself, which is matched directly by
			// XmlTagName.
			ICollection<DomainClassInfo> subclasses = domainDataDirectory.GetDomainClass(UseCaseDiagram.DomainClassId).AllDescendants;
			if (subclasses != null)
			{
				foreach (DomainClassInfo subclass in subclasses)
				{
					// Ignore abstract classes.
					Type classType = subclass.ImplementationClass;
					if (!classType.IsAbstract)
					{
						// find the serializer for this class and ask for its custom xml name
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(subclass.Id);
						if (serializer != null)
						{
							string customName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(customName))
							{
								this.derivedClasses.Add(customName, subclass);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// CreateMonikerInstance method for the DomainClassXmlSerializer.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">The input <see cref="XmlReader"/>.</param>
		/// <param name="sourceRolePlayer">The element on which this moniker is based.</param>
		/// <param name="relDomainClassId">Type of relationship to resolve.</param>
		/// <param name="partition">Target partition of the container.</param>
		/// <returns>Created Moniker.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Diagrams cannot be referenced by moniker, which is consistent with the empty moniker
			// tag names above.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Same pattern as the class lookup, but keyed by moniker tag; unlike that table, abstract
		/// classes are not filtered out here.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			ICollection<DomainClassInfo> subclasses = domainDataDirectory.GetDomainClass(UseCaseDiagram.DomainClassId).AllDescendants;
			if (subclasses != null)
			{
				foreach (DomainClassInfo subclass in subclasses)
				{
					// Find the serializer for this class and ask for its moniker name.
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(subclass.Id);
					if (serializer != null)
					{
						string monikerName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerName))
						{
							this.derivedClassMonikers.Add(monikerName, subclass);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes a 'Moniker' for the 'UseCaseDiagram'.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element being written.</param>
		/// <param name="writer">XmlWriter for output.</param>
		/// <param name="sourceRolePlayer">The element on which this moniker is based.</param>
		/// <param name="relSerializer">The DomainRelationshipXmlSerializer in the role of relationship.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Only an error is reported and nothing is written, so any relationship that tries to
			// reference a diagram fails serialization instead of producing a dangling moniker.
			UseCasesSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "UseCaseDiagram");
		}

		/// <summary>
		/// Writes the XML for the 'UseCaseDiagram'.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element being written.</param>
		/// <param name="writer">XmlWriter for output.</param>
		/// <param name="rootElementSettings">RootElementSettings to write.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			#region PreConditions
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (element == null)
				throw new ArgumentNullException("element");
			if (writer == null)
				throw new ArgumentNullException("writer");
			#endregion
			// The namespace and its prefix declarations are only written when this element is the
			// file root with a target namespace; nested diagrams inherit the namespace.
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
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			// Extensions are only written for the root element, since rootElementSettings is null
			// for nested writes.
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				UseCasesSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}
			if (!serializationContext.Result.Failed)
			{
				base.WriteElements(serializationContext, element, writer);
			}
			// The end tag is always written, even after a failure, so the XmlWriter stays
			// balanced.
			writer.WriteEndElement();
		}

		/// <summary>
		/// Calculate the qualified name
		/// </summary>
		/// <param name="directory">XmlSerializerDirectory to use for serializing.</param>
		/// <param name="element">Element to be serialized.</param>
		/// <returns>The qualified name as a string or null or empty string if no name.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Preconditions
			if (directory == null)
				throw new ArgumentNullException("directory");
			if (element == null)
				throw new ArgumentNullException("element");
			#endregion
			// A non-diagram element makes use null, and the name then comes from whatever
			// FindEmbeddingElement returns for null.
			UseCaseDiagram use = element as UseCaseDiagram;
			// The diagram has no name of its own and borrows the qualified name of its embedding
			// parent; an unembedded diagram gives an empty string.
			ModelElement embedding = DomainClassInfo.FindEmbeddingElement(use);
			if (embedding != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(embedding.GetDomainClass().Id);
				return serializer.CalculateQualifiedName(directory, embedding);
			}
			return string.Empty;
		}

		/// <summary>
		/// Calculate the moniker qualifier
		/// </summary>
		/// <param name="directory">XmlSerializerDirectory to use for serializing.</param>
		/// <param name="element">Element to be serialized.</param>
		/// <returns>The qualifier as a string or null if no qualifier.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Preconditions
			if (directory == null)
				throw new ArgumentNullException("directory");
			if (element == null)
				throw new ArgumentNullException("element");
			#endregion
			UseCaseDiagram use = element as UseCaseDiagram;
			ModelElement embedding = DomainClassInfo.FindEmbeddingElement(use);
			if (embedding != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(embedding.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, embedding);
			}
			return string.Empty;
		}
	}
}
