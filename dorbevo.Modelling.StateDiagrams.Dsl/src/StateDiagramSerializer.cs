using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.StateDiagrams
{
    /// <summary>
    /// DomainClassXmlSerializer provides methods for serialization and deserialization
    /// as well as monikerization and demonikerization. Monikerization is the process of
    /// serializing a object reference - when an element is not serialized where its
    /// reference is being serialized.
    /// </summary>
    public class StateDiagramSerializer : DiagramSerializer
    {
        private Dictionary<string, DomainClassInfo> derivedClasses;
        private Dictionary<string, DomainClassInfo> derivedClassMonikers;

        /// <summary>
        /// Resets the specified domain class serializer.
        /// </summary>
        /// <remarks>This is for the transactions we do in serialization when we are adding elements and links to the store and we've
        /// checked what has been placed on the store based on these transaction requests. I these transaction
        /// we need to use a new domain class serializer as it should not hold the state from a previous transaation.</remarks>
        public override void Reset()
        {
            base.Reset();
            // Cleared so a later call rebuilds the lookup tables from the current directory rather
            // than reusing those from an earlier transaction.
            this.derivedClasses = null;
            this.derivedClassMonikers = null;
        }

        /// <summary>
        /// Gets the name of the probable XML element containing the serialization data for this
        /// class, if the element is written directly in the file (e.g. a root element).
        /// </summary>
        public override string XmlTagName
        {
            [DebuggerStepThrough]
            get { return global::dorbevo.Modelling.StateDiagrams.SerializationResources.StateDiagramXmlTag; }
        }

        /// <summary>
        /// Gets the name of the probable XML element containing the moniker data for this
        /// class, if the element is written directly in the file (directly under the root or
        /// within an element colleciton).
        /// </summary>
        public override string MonikerTagName
        {
            [DebuggerStepThrough]
            get
            {
                // Empty because this class is never written as a moniker; an empty name also keeps
                // it out of the derived moniker table.
                return String.Empty;
            }
        }

        /// <summary>
        /// Gets the name of the attribute containing the moniker data in a moniker. This is the format
        /// used for monikers when this instance already exists in the file (not yet serialized).
        /// </summary>
        public override string MonikerAttributeName
        {
            [DebuggerStepThrough]
            get
            {
                return String.Empty;
            }
        }
        /// <summary>
        /// Deserializes and populates the supplied element with data.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="element">Element to be deserialized.</param>
        /// <param name="reader">Reader to deserialize the data from.</param>
        public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
            if (element == null) throw new ArgumentNullException("element");
            if (reader == null) throw new ArgumentNullException("reader");

            // Read over the "attributes"
            base.ReadPropertiesFromAttributes(serializationContext, element, reader);
            // An empty element has no children, so the reader must not step into it; only the
            // final skip runs.
            if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
            {
                // Extensions are read straight after the first child is reached, before the domain
                // elements, so extension nodes must precede the elements in the file.
                SerializationUtilities.SkipToFirstChild(reader);

                // STATE DIAGRAM EXTENSION: collect any custom extension nodes
                StateDiagramsSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);

                // Read over the "elements"
                while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                {
                    base.ReadElements(serializationContext, element, reader);
                    if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                    {
                        // DSL GENERATOR: Skip unexpected element?
                        StateDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                        SerializationUtilities.Skip(reader);
                        continue;
                    }
                }
            }
            // Always run, even after a failure, so the reader ends past this element's end tag and
            // the caller can continue with siblings.
            SerializationUtilities.Skip(reader);
        }

        /// <summary>
        /// Attempts to create an instance from the current node, if the current node represents an element
        /// of this formatter's type.
        /// </summary>
        /// <param name="serializationContext">The serialization context.</param>
        /// <param name="reader">The XML reader.</param>
        /// <param name="partition">The partition within which to make the element.</param>
        /// <returns>The created ModelElement, or <c>null</c> if the element could not be created due to the data
        /// found in the XML.</returns>
        public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
            if (reader == null) throw new ArgumentNullException("reader");
            if (partition == null) throw new ArgumentNullException("partition");
            ModelElement createdElement = null;
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                string elementTypeDesired = reader.LocalName;
                // Compared with current culture rules rather than ordinal, matching the comparer
                // used by the derived class table.
                if (String.Compare(elementTypeDesired, this.XmlTagName, StringComparison.CurrentCulture) == 0)
                {
                    createdElement = this.CreateInstance(serializationContext, reader, partition);
                }
                else
                {
				    // If I dont own the element tag, maybe one of my children owns it.
					if (derivedClasses == null)
					{
						// Built lazily on the first tag that is not this class's own, because the
						// serializer directory and domain data directory are only reachable
						// through the context and partition passed in.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClass = null;
					// The table is built once per serializer instance and kept until Reset;
					// element names are matched with the current culture's ordinal rules, so a tag
					// that differs only by case finds no derived class and null is returned.
					if (derivedClasses.TryGetValue(elementTypeDesired, out derivedClass) && derivedClass != null)
					{
						// The derived class's serializer is cast to StateDiagramSerializer; a
						// derived class registered with a serializer of another type gives null
						// here and the following call throws NullReferenceException.
						StateDiagramSerializer serializerForDerivedClass = serializationContext.Directory.GetSerializer(derivedClass.Id) as StateDiagramSerializer;
						createdElement = serializerForDerivedClass.CreateInstance(serializationContext, reader, partition);
					}
                }
            }
            return createdElement;
        }

        /// <summary>
        /// Create instance of element and populate it with data.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="reader">Reader to deserialize data from.</param>
        /// <param name="partition">Partition to create the element in.</param>
        /// <returns>Element that was created.</returns>
        protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            // An empty property array is passed; property values are filled in afterwards by Read
            // from the attributes.
            return new StateDiagram(partition, new PropertyAssignment[0]);
        }
        
        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            // Adding a second derived class with the same tag throws ArgumentException, so each
            // non-abstract descendant must have a distinct tag name.
            this.derivedClasses = new Dictionary<string, DomainClassInfo>((IEqualityComparer<string>)StringComparer.CurrentCulture);
            DomainClassInfo baseDomainClass = domainDataDirectory.GetDomainClass(StateDiagram.DomainClassId);
            ReadOnlyCollection<DomainClassInfo> derivedDomainClasses = baseDomainClass.AllDescendants;
            if (derivedDomainClasses != null)
            {
                foreach (DomainClassInfo derivedDomainClass in derivedDomainClasses)
                {
                    Type implementationType = derivedDomainClass.ImplementationClass;
                    // Abstract descendants are left out because they can never be instantiated
                    // from XML.
                    if (!implementationType.IsAbstract)
                    {
                        DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
                        if (derivedSerializer != null)
                        {
                            string xmlTagName = derivedSerializer.XmlTagName;
                            // Descendants whose serializer has no tag name cannot appear as their
                            // own element and are left out.
                            if (!String.IsNullOrEmpty(xmlTagName))
                            {
                                derivedClasses.Add(xmlTagName, derivedDomainClass);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Create a reference to an instance of element and populate it with data.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="reader">Reader to deserialize data from.</param>
        /// <param name="sourceRolePlayer">Element that plays the source role for the relationship.</param>
        /// <param name="relDomainClassId">DomainRelationship ID of the relationship being stored in the source role player.</param>
        /// <param name="partition">Partition to create the element moniker in.</param>
        /// <returns>Element Moniker</returns>
        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            // References to this class are never read from XML, in line with WriteMoniker
            // reporting that it cannot be monikerized.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Unlike the element table, abstract descendants are included here; empty moniker tag
        /// names are still left out, and duplicate names throw ArgumentException.
        /// </summary>
        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>((IEqualityComparer<string>)StringComparer.CurrentCulture);
            DomainClassInfo baseDomainClass = domainDataDirectory.GetDomainClass(StateDiagram.DomainClassId);
            ReadOnlyCollection<DomainClassInfo> derivedDomainClasses = baseDomainClass.AllDescendants;
            if (derivedDomainClasses != null)
            {
                foreach (DomainClassInfo derivedDomainClass in derivedDomainClasses)
                {
                    DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
                    if (derivedSerializer != null)
                    {
                        string monikerTagName = derivedSerializer.MonikerTagName;
                        if (!String.IsNullOrEmpty(monikerTagName))
                        {
                            this.derivedClassMonikers.Add(monikerTagName, derivedDomainClass);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Creates a moniker for the element and writes it out to the XmlWriter provided. This
        /// function must also create a moniker for any elements embedded under this element
        /// (children, grand-children).
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="element">Model element to moniker.</param>
        /// <param name="writer">Writer to serialize moniker data to.</param>
        /// <param name="sourceRolePlayer">Element that plays the source role for the relationship.</param>
        /// <param name="relSerializer">Serializer being used to write out the relationship data that has the m_instanceReference as its target.</param>
        public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
        {
            // Only a serialization message is recorded; nothing is written to the writer, so the
            // output has no moniker for this element.
            StateDiagramsSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, global::dorbevo.Modelling.StateDiagrams.SerializationResources.StateDiagramId);
        }

        /// <summary>
        /// Serializes the provided element.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="element">Element to serialize.</param>
        /// <param name="writer">Xml Writer to serialize to.</param>
        /// <param name="rootElementSettings">Settings for root element. This is null unless IsUsedAsRoot for DomainClassXmlSerialzierExtensionAttribute is true.</param>
        public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
            if (element == null) throw new ArgumentNullException("element");
            if (writer == null) throw new ArgumentNullException("writer");

            // respect custom XML root name
            if (rootElementSettings != null && !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
            {
                writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
                SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
            }
            else
            {
                writer.WriteStartElement(XmlTagName);
            }

            // Add Xml Schema specific xml attributes to the document element tag
            if (rootElementSettings != null && rootElementSettings.Version != null)
            {
                writer.WriteAttributeString(global::dorbevo.Modelling.StateDiagrams.SerializationResources.FileVersionXmlAttributeName, rootElementSettings.Version.ToString(4));
            }

            // Write properties as attributes
            base.WritePropertiesAsAttributes(serializationContext, element, writer);
            // Extension nodes are written only when writing as root, and after the attributes,
            // since attributes must be written before any child node.
            if (rootElementSettings != null && !serializationContext.Result.Failed)
            {
                // STATE DIAGRAM EXTENSION: write out any custom extension nodes (normally inserted on load)
                StateDiagramsSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
            }

            if (!serializationContext.Result.Failed)
            {
                // Write "elements"
                base.WriteElements(serializationContext, element, writer);
            }

            // Called even when serialization failed, so the start element written above is always
            // closed and the document stays well formed.
            writer.WriteEndElement();
        }

        /// <summary>
        /// Calculates the full (relative) name of the object, not including the _root_ qualifier.
        /// </summary>
        /// <param name="directory">Directory of class serializers.</param>
        /// <param name="element">Element to calculate the qualified name for.</param>
        /// <returns>Qualified name for the element.</returns>
        public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            if (directory == null) throw new ArgumentNullException("directory");
            if (element == null) throw new ArgumentNullException("element");

            // A non-StateDiagram element gives null here, and the qualified name then depends on
            // how FindEmbeddingElement treats null.
            StateDiagram parent = element as StateDiagram;
            ModelElement embeddingParent;
            // The loop runs at most once: the first embedding parent found hands the whole
            // calculation to that parent's serializer.
            while ((embeddingParent = DomainClassInfo.FindEmbeddingElement(parent)) != null)
            {
                DomainClassXmlSerializer parentSerializer = directory.GetSerializer(embeddingParent.GetDomainClass().Id);
                return parentSerializer.CalculateQualifiedName(directory, embeddingParent);
            }
            // A diagram with no embedding parent adds nothing to the qualified name.
            return string.Empty;
        }

        /// <summary>
        /// Returns a string for representing the _root_ qualifer for the element reference.
        /// </summary>
        /// <param name="directory">Directory of class serializers.</param>
        /// <param name="element">Element to resolve the root having.</param>
        /// <returns>Root qualifier for the element.</returns>
        public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            if (directory == null) throw new ArgumentNullException("directory");
            if (element == null) throw new ArgumentNullException("element");

            StateDiagram parent = element as StateDiagram;
            ModelElement embeddingParent;
            // As in CalculateQualifiedName, the qualifier comes from the nearest embedding
            // parent's serializer, and is empty at the top level.
            while ((embeddingParent = DomainClassInfo.FindEmbeddingElement(parent)) != null)
            {
                DomainClassXmlSerializer parentSerializer = directory.GetSerializer(embeddingParent.GetDomainClass().Id);
                return parentSerializer.GetMonikerQualifier(directory, embeddingParent);
            }
            return string.Empty;
        }
    }
}
