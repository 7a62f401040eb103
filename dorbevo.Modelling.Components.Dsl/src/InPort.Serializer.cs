/*
 * Reads and writes InPort model elements as XML for the Visual Studio Modeling (DSL) serialization
 * framework. On load, TryCreateInstance checks the current tag: an "InPort" tag builds an InPort,
 * and any other tag is looked up in a lazily built table of non-abstract descendants' tags, with
 * creation handed to that descendant's serializer. CreateMonikerInstance turns a "name" attribute
 * into a moniker through the relationship serializer. On save, Write emits the element's
 * attributes, extensions, extensible property values and child elements in that order, and
 * WriteMoniker emits an InPortMoniker reference. Qualified names and moniker qualifiers are
 * computed recursively through the embedding parent's serializer, and Reset clears both cached
 * lookup tables.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.Components
{
	public partial class InPortSerializer : ComponentPortSerializer
	{
		#region Constructor
		public InPortSerializer()
		{
		}
		#endregion
		#region Private Members
		/// <summary>
		/// Maps the XML tag name of each non-abstract InPort descendant to its domain class. It
		/// stays null until TryCreateInstance meets a tag other than "InPort", and Reset sets it
		/// back to null.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps moniker tag names of InPort descendants, abstract ones included, to their domain
		/// class. It is filled by ConstructDerivedClassMonikersLookupTable and cleared by Reset.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		/// <summary>
		/// Serializes the element's list of ExtensiblePropertyInstance values under the
		/// "urn:extensible-properties" default namespace, both when writing and when reading them
		/// back.
		/// </summary>
		private XmlSerializer customExtensiblePropertySerializer = new XmlSerializer(typeof(List<ExtensiblePropertyInstance>), "urn:extensible-properties");
		/// <summary>
		/// An XmlSerializer for a list of StereoType that uses the same default namespace as the
		/// extensible property serializer.
		/// </summary>
		private XmlSerializer customSerializer = new XmlSerializer(typeof(List<StereoType>), "urn:extensible-properties");
		#endregion
		#region Protected Members
		/// <summary>
		/// Dropping both tables makes the next lookup rebuild them from whatever serializer
		/// directory is in use at that point.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}

		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "InPort"; }
		}

		/// <summary>
		/// The XML tag name to use when serializing a moniker to this class type.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return "InPortMoniker"; }
		}

		/// <summary>
		/// The Name of the XML attribute to use to serialize the moniker of a domain model element
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return "name"; }
		}
		
		/// <summary>
		/// Returns null without moving the reader in three cases: the context already records a
		/// failure, the reader is at EOF, or it is not positioned on an element.
		/// </summary>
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
				string tagName = reader.LocalName;
				// The comparison is exact and case-sensitive, so "inport" matches neither this
				// class nor, through the lookup table, any descendant.
				if (string.Compare(tagName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// It is not our tag name, see if this tag name belongs to one of our descendants
					if (this.derivedClasses == null)
					{
						// The table is built only once, on the first tag that does not match, and
						// is then reused until Reset.
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					DomainClassInfo implicitClass = null;
					// A tag that is unknown here, or that maps to a null class, leaves the result
					// null.
					if (this.derivedClasses.TryGetValue(tagName, out implicitClass) && implicitClass != null)
					{
						// The descendant's serializer is cast to InPortSerializer so that its own
						// CreateInstance override builds the more specific element type.
						InPortSerializer serializer = serializationContext.Directory.GetSerializer(implicitClass.Id) as InPortSerializer;
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}

		/// <summary>
		/// Builds a bare InPort in the given partition and does not read anything from the reader.
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new InPort(partition);
		}

        /// <summary>
        /// Abstract descendants are skipped because they cannot be instantiated. Descendants with
        /// no serializer or an empty tag are also skipped. If two descendants share a tag name,
        /// Dictionary.Add throws an ArgumentException.
        /// </summary>
        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
            DomainClassInfo info = domainDataDirectory.GetDomainClass(InPort.DomainClassId);
            ReadOnlyCollection<DomainClassInfo> descendants = info.AllDescendants;
            if (descendants != null)
            {
                foreach (DomainClassInfo descendant in descendants)
                {
                    Type type = descendant.ImplementationClass;
                    if (type.IsAbstract)
                    {
                        continue;
                    }
                    DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendant.Id);
                    if (serializer != null)
                    {
                        string tagName = serializer.XmlTagName;
                        if (!string.IsNullOrEmpty(tagName))
                        {
                            this.derivedClasses.Add(tagName, descendant);
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Reads the "name" attribute. If it is missing or empty, a MissingMoniker message is
		/// reported and null is returned. Otherwise the relationship serializer turns the name into
		/// a moniker that targets the InPort class in the store.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string domainModelName = ComponentsDesignerSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
			if (string.IsNullOrEmpty(domainModelName))
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}

			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, InPort.DomainClassId, domainModelName, partition.Store);
			moniker.Location = serializationContext.Location;
			// When the reader exposes line information, the moniker records where the reference
			// appeared in the file.
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			if (lineInfo != null)
			{
				moniker.Line = lineInfo.LineNumber;
				moniker.Column = lineInfo.LinePosition;
			}
			return moniker;
		}

		/// <summary>
		/// Unlike the tag table, this one keeps abstract descendants, keyed by moniker tag. A
		/// duplicate moniker tag makes Add throw.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
            this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
            DomainClassInfo info = domainDataDirectory.GetDomainClass(InPort.DomainClassId);
            ReadOnlyCollection<DomainClassInfo> descendants = info.AllDescendants;
            if (descendants != null)
            {
                foreach (DomainClassInfo descendant in descendants)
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

		/// <summary>
		/// All five arguments are required. The relationship serializer produces the reference
		/// text, which is then written as an InPortMoniker element carrying it in its "name"
		/// attribute.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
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
			if (sourceRolePlayer == null)
			{
				throw new ArgumentNullException("sourceRolePlayer");
			}
			if (relSerializer == null)
			{
				throw new ArgumentNullException("relSerializer");
			}

			string monikerValue = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);

			writer.WriteStartElement(this.MonikerTagName);
			ComponentsDesignerSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, monikerValue);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes an XML serialization of the supplied ModelElement instance.
		/// </summary>
		/// <param name="serializationContext">SerializationContext to use while serializing.</param>
		/// <param name="element">DSL Model element to serialize.</param>
		/// <param name="writer">XmlWriter to use while serializing.</param>
		/// <param name="rootElementSettings">RootElementSettings to use while serializing.</param>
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

			// A target namespace, together with the domain model namespace declarations, is
			// written only when root settings supply one.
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
				// ToString(4) writes all four version parts, for example 1.2.0.0. It throws an
				// ArgumentException if the Version lacks build or revision parts.
				writer.WriteAttributeString("version", rootElementSettings.Version.ToString(4));
			}
			
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			// Extensions are written only for a root element and only while no earlier failure is
			// recorded.
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				ComponentsDesignerSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}

			// Extensible property values are written even after a failure, and always before any
			// child elements.
			this.WriteExtensiblePropertyValues(serializationContext, element, writer, rootElementSettings);
			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Calculates a fully qualified name for the specified model element. The name must be unique across the set of
		/// all DSL model elements within a single store/pre-resolved model context.
		/// </summary>
		/// <param name="directory">The DomainXmlSerializerDirectory containing all serializers.</param>
		/// <param name="element">The model element whose qualified name is to be determined.</param>
		/// <returns>The fully qualified name.</returns>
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

			// The element's own Name is appended to whatever the embedding chain yields.
			InPort modelElement = element as InPort;
			string myName = modelElement.Name;
			string parentQualifiedName = null;
			
			// The parent's serializer computes the parent's qualified name, so the name is built
			// recursively up through every embedding level.
			ModelElement embeddingParent = DomainClassInfo.FindEmbeddingElement(modelElement);
			if (embeddingParent != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(embeddingParent.GetDomainClass().Id);
				parentQualifiedName = serializer.CalculateQualifiedName(directory, embeddingParent);
			}
			
			// With no parent, or a parent whose qualified name is empty, a port named P1 becomes
			// "::P1".
			if (string.IsNullOrEmpty(parentQualifiedName))
			{
				return string.Format(CultureInfo.CurrentCulture, "::{0}", new object[] { myName });
			}

			// If SimpleMonikerResolver accepts the parent name "X" as fully qualified, the result
			// is "X.P1". Otherwise it is "X::P1".
			if (SimpleMonikerResolver.IsFullyQualified(parentQualifiedName))
			{
				return string.Format(CultureInfo.CurrentCulture, "{0}.{1}", new object[] { parentQualifiedName, myName });
			}
						
			return string.Format(CultureInfo.CurrentCulture, "{0}::{1}", new object[] { parentQualifiedName, myName }); 
		}

		/// <summary>
		/// Returns the fully qualified name of the model element that contains the supplied model element.
		/// </summary>
		/// <param name="directory">The DomainXmlSerializerDirectory containing all serializers.</param>
		/// <param name="element">The element whose parent's fully qualified name is required.</param>
		/// <returns>The Fully Qualified name of the model element that "owns" the specified model element (via any model relationship), or an empty string if there is no such owner.</returns>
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

			InPort modelElement = element as InPort;			
			// The call passes up through each embedding parent until a serializer returns its own
			// qualifier. An element with no parent yields an empty string.
			ModelElement embeddingParent = DomainClassInfo.FindEmbeddingElement(modelElement);
			if (embeddingParent != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(embeddingParent.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, embeddingParent);
			}

			return string.Empty;
		}
		
		/// <summary>
		/// The element is expected to implement IExtensiblePropertiesObject, and its values are
		/// serialized into the currently open XML element.
		/// </summary>
		private void WriteExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			IExtensiblePropertiesObject extensibleObject = element as IExtensiblePropertiesObject;
			this.customExtensiblePropertySerializer.Serialize(writer, extensibleObject.GetExtensiblePropertyInstanceValues());
		}

		private void ReadExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			List<ExtensiblePropertyInstance> valueList = null;
			// Deserialize needs the reader positioned on the list's root element. Any exception is
			// swallowed, so a missing or malformed list leaves the element's values unchanged.
			try
			{
				object tmp = this.customExtensiblePropertySerializer.Deserialize(reader);
				valueList = (List<ExtensiblePropertyInstance>)tmp;
				// MoveToContent skips whitespace so the reader rests on the node that follows the
				// deserialized list.
				reader.MoveToContent();
			}
			catch
			{
				// Nothing to do in case of failure.
			}

			// The values are applied only when deserialization produced a list.
			if (valueList != null)
			{
				(element as IExtensiblePropertiesObject).SetExtensiblePropertyInstanceValues(valueList);
			}
		}

		#endregion
	}
}
