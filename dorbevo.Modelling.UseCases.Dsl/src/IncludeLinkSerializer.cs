using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Xml;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// Provides Xml serialization services for dorbevo.Modelling.UseCases.IncludeLink domain class.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
	                 Justification = "Generated code.")]
	public class IncludeLinkSerializer : BinaryLinkShapeSerializer
	{
		#region Constructor
		/// <summary>
		/// IncludeLinkSerializer Constructor
		/// </summary>
		public IncludeLinkSerializer()
			: base()
		{
		}
		#endregion

		#region DomainXmlSerializer overrides
		/// <summary>
		/// Overridden. DO NOT CALL.Clears serializer state, such as hashtables built up over the course of serialization.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			// Both lookup tables depend on the directory and partition of one pass. Clearing them
			// forces a rebuild on the next read.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}

		/// <summary>
		/// Overridden. Returns the Xml TagName for the 'IncludeLink' domain class's XmlSerializer.
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "Include";
			}
		}

		/// <summary>
		/// Overridden. Not called. MonikerTagName is not defined for this class.
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Overridden. Not called. MonikerAttributeName is not defined for this class.
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Overridden. Reads in attributes and nested elements belonging to 'IncludeLink' domain class data in Xml.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">IncludeLink type element instance</param>
		/// <param name="reader">XmlReader to read Xml instance data from</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			if (element == null) { throw new ArgumentNullException("element"); }
			if (reader == null) { throw new ArgumentNullException("reader"); }

			// Attributes are read before any child element, because the reader must still be
			// positioned on the start tag.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			// An empty element such as <Include/> has no children to walk. A failure during the
			// attribute read also stops here, before any nested content is consumed.
			if(!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);

				// Extensions, when present, come first among the children, so they must be read
				// before ReadElements.
				UseCasesSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);

				while(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					ReadElements(serializationContext, element, reader);

					// ReadElements returns when it meets a tag it does not own. That element is
					// reported and skipped so the loop can continue with the next sibling instead
					// of spinning.
					if(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
					{
						UseCasesSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
				}
			}
			// This moves the reader past the end tag, or past the whole empty element, so the
			// caller resumes at the next sibling.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Overridden. Create an instance of 'IncludeLink' domain class given its Xml context.
		/// This method assumes that the caller has checked to make sure that the caller is reading in the right type (via Xml TagName).
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader for reading instance descriptions.</param>
		/// <param name="partition">Partition in which the new element will reside.</param>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			if (reader == null) { throw new ArgumentNullException("reader"); }
			if (partition == null) { throw new ArgumentNullException("partition"); }

			ModelElement element = null;

			if(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string tagName = reader.LocalName;
				// The tag is compared with the current culture, and the lookup table uses the same
				// comparer, so the direct match and the derived lookup agree on what counts as
				// equal.
				if (string.Compare(tagName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					if(derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo classInfo = null;
					// An unknown tag, or a tag from a class whose serializer has no tag name,
					// leaves the element null. The caller then sees a null instance rather than an
					// exception.
					if (derivedClasses.TryGetValue(tagName, out classInfo) && classInfo != null)
					{
						// The tag came from this hierarchy's descendants, so the serializer found
						// here is expected to derive from IncludeLinkSerializer. If it does not,
						// the cast yields null and the next call throws.
						IncludeLinkSerializer serializer = serializationContext.Directory.GetSerializer(classInfo.Id) as IncludeLinkSerializer;
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return element;
		}

		/// <summary>
		/// Create an instance of 'IncludeLink' domain class given its Xml context.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader for reading instance descriptions.</param>
		/// <param name="partition">Partition in which the new element will reside.</param>
		/// <returns>ModelElement of 'IncludeLink' type.</returns>
        protected override ModelElement CreateInstance( Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,  System.Xml.XmlReader reader,  Microsoft.VisualStudio.Modeling.Partition partition )
		{
			// An empty assignment array gives default property values. The values read from XML
			// are applied later by Read.
			return new IncludeLink( partition, new PropertyAssignment[0]);
		}

		/// <summary>
		/// Maps an XML tag name to the concrete class derived from 'IncludeLink'. It is built on
		/// first use in TryCreateInstance and cleared by Reset, so each serialization pass starts
		/// with a fresh table.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses = null;

		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			ReadOnlyCollection<DomainClassInfo> derivedClassInfos = domainDataDirectory.GetDomainClass(IncludeLink.DomainClassId).AllDescendants;
			if (derivedClassInfos != null)
			{
				foreach (DomainClassInfo info in derivedClassInfos)
				{
					Type type = info.ImplementationClass;
					// Abstract descendants are skipped because they cannot be instantiated from a
					// tag. Two concrete descendants with the same tag make Add throw
					// ArgumentException.
					if (!type.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(info.Id);
						if (serializer != null)
						{
							string xmlTagName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(xmlTagName))
							{
								derivedClasses.Add(xmlTagName, info);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Overridden. Not supported: 'IncludeLink' instances cannot be created from a moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader for reading instance descriptions.</param>
		/// <param name="sourceRolePlayer">Source role player of the relationship.</param>
		/// <param name="relDomainClassId">Id of the relationship domain class.</param>
		/// <param name="partition">Partition in which the new moniker will reside.</param>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Links of this class are never written as monikers (see WriteMoniker), so there is
			// nothing a moniker could be created from.
			throw new NotSupportedException();
		}

		private Dictionary<string, DomainClassInfo> derivedClassMonikers = null;

		/// <summary>
		/// Built the same way as derivedClasses, except that abstract classes are kept and
		/// MonikerTagName is used. MonikerTagName is empty for 'IncludeLink' itself, so that class
		/// never enters this table.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			ReadOnlyCollection<DomainClassInfo> derivedClassInfos = domainDataDirectory.GetDomainClass(IncludeLink.DomainClassId).AllDescendants;
			if (derivedClassInfos != null)
			{
				foreach (DomainClassInfo info in derivedClassInfos)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(info.Id);
					if (serializer != null)
					{
						string xmlTagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(xmlTagName))
						{
							derivedClassMonikers.Add(xmlTagName, info);
						}
					}
				}
			}
		}

		/// <summary>
		/// Overridden. Reports that 'IncludeLink' instances cannot be written as monikers.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// This reports the problem through the serialization context instead of throwing. The
			// rest of the document can still be written, but the result is marked with the
			// message.
			UseCasesSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "IncludeLink");
		}

		/// <summary>
		/// Overridden. Writes 'IncludeLink' domain class data, its attributes and nested elements, into Xml.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">IncludeLink instance to be serialized.</param>
		/// <param name="writer">XmlWriter to write serialized data to.</param>
		/// <param name="rootElementSettings">Root element settings, or null if the element is not the root element.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			if (element == null) { throw new ArgumentNullException("element"); }
			if (writer == null) { throw new ArgumentNullException("writer"); }

			// A namespace is attached only when this link is the root element and a target
			// namespace is set. Nested links inherit the namespace of their parent.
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
				// ToString(4) requires all four version parts. A Version built with only major and
				// minor makes this call throw.
				writer.WriteAttributeString("version", rootElementSettings.Version.ToString(4));
			}

			WritePropertiesAsAttributes(serializationContext, element, writer);

			// Extensions are written only for the root element, which matches Read expecting them
			// as the first children.
			if(rootElementSettings != null && !serializationContext.Result.Failed)
			{
				UseCasesSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}

			// Child elements are skipped after a failure, but the end tag is still written so the
			// XML stays well formed.
			if(!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement();
		}

		/// <summary>
		/// Overridden. Given an instance of element being serialized, return the qualified name to be used in serialization.
		/// <para>Returns the qualified name of the embedding element, or an empty string if there is none.</para>
		/// </summary>
		/// <param name="directory">Instance of DomainXmlSerializerDirectory that contains invocation context.</param>
		/// <param name="element">Instance of an element for which to make a qualified name.</param>
		/// <returns>string XML qualified name of the element to be serialized.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null) { throw new ArgumentNullException("directory"); }
			if (element == null) { throw new ArgumentNullException("element"); }

			IncludeLink instance = element as IncludeLink;
			// The qualified name is delegated to the embedding element. A link with no embedder
			// gets an empty name. If element is not an IncludeLink, instance is null and is passed
			// on as such.
			ModelElement embeddingElement = Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(instance);
			if(embeddingElement != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				return serializer.CalculateQualifiedName(directory, embeddingElement);
			}

			return string.Empty;
		}

		/// <summary>
		/// Overridden. Given an instance of element being moniker serialized, return the moniker qualifier to be used in serialization.
		/// <para>Returns the moniker qualifier of the embedding element, or an empty string if there is none.</para>
		/// </summary>
		/// <param name="directory">Instance of DomainXmlSerializerDirectory that contains invocation context.</param>
		/// <param name="element">Instance of an element for which to make a moniker qualifier.</param>
		/// <returns>string moniker qualifier of the element to be serialized.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null) { throw new ArgumentNullException("directory"); }
			if (element == null) { throw new ArgumentNullException("element"); }

			IncludeLink instance = element as IncludeLink;
			ModelElement embeddingElement = Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(instance);
			if(embeddingElement != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, embeddingElement);
			}

			return string.Empty;
		}
		#endregion
	}
}
