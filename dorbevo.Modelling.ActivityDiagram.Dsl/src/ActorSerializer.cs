namespace dorbevo.Modelling.ActivityDiagram
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Xml;
    using System.Xml.Serialization;

    using Microsoft.VisualStudio.Modeling;

   using Microsoft.VisualStudio.Modeling.Diagrams.GraphObject;
   using Microsoft.VisualStudio.Modeling.Diagrams;
   
    /// <summary>
    /// Supports serializing instances of the 
    /// <see cref="Actor" /> domain class and its derived classes.
    /// </summary>
    /// <seealso cref="Actor" />
    public class ActorSerializer : NamedElementSerializer
        {
        /// <summary>
        /// Lookup table that maps XML element names to the appropriate domain classes.
        /// </summary>
        /// <remarks>
        /// The lookup table is initialized on demand when the serializer needs to create
        /// an instance.
        /// </remarks>
        private Dictionary<string, DomainClassInfo> derivedClasses;
        
        /// <summary>
        /// Lookup table that maps monikers to the appropriate domain classes during deserialization.
        /// </summary>
        /// <remarks>
        /// The lookup table is initialized on demand when the serializer needs to create
        /// an instance from a moniker.
        /// </remarks>
        private Dictionary<string, DomainClassInfo> derivedClassMonikers;

        private XmlSerializer customExtensiblePropertySerializer = new XmlSerializer(typeof(List<ExtensiblePropertyInstance>), "dorbevo.Modelling.ActivityDiagram.NamedElement");
        
        private XmlSerializer customSerializer = new XmlSerializer(typeof(List<StereoType>), "dorbevo.Modelling.ActivityDiagram.NamedElement");

        #region Serializer overrides
        
        /// <summary>
        /// Frees any dictionaries that are built upon demand by this serializer.
        /// </summary>
        public override void Reset()
        {
            // Clears the base tables first, then both lazily built tables. The next
            // TryCreateInstance or moniker lookup rebuilds them from the current directory.
            base.Reset();
            this.derivedClasses = null;
            this.derivedClassMonikers = null;
        }

        /// <summary>
        /// Gets the name of the XML element to which instances of this domain class are serialized to.
        /// </summary>
        public override string XmlTagName
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return "Actor"; }
        }

        /// <summary>
        /// Gets the name of the XML element to which monikers for instances of this domain class are serialized to.
        /// </summary>
        public override string MonikerTagName 
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return "ActorMoniker"; } 
        }

        /// <summary>
        /// Gets the name of the attribute to which the Moniker will be serialized to.
        /// </summary>
        public override string MonikerAttributeName
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return "Actor"; }
        }

        /// <summary>
        /// Reads the XML serialized form of an element.
        /// </summary>
        /// <param name="serializationContext">
        /// The current serialization context.
        /// </param>
        /// <param name="element">
        /// The element to read.
        /// </param>
        /// <param name="reader">
        /// The input stream from which to read the serialized form.
        /// </param>
        protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            if (!serializationContext.Result.Failed
                && !reader.EOF
                && reader.NodeType == XmlNodeType.Element)
            {
                this.ReadExtensiblePropertyValues(serializationContext, element, reader);
            }
            base.ReadElements(serializationContext, element, reader);
            Actor actorInstance = element as Actor;

            if (!serializationContext.Result.Failed
                && !reader.EOF 
                && reader.NodeType == XmlNodeType.Element)
            {
                ReadChildElements(serializationContext, actorInstance, reader);
            }
        }
            
        /// <summary>
        /// Reads the child elements of the XML serialized form of an element.
        /// </summary>
        /// <param name="serializationContext">
        /// The current serialization context.
        /// </param>
        /// <param name="element">
        /// The element to read.
        /// </param>
        /// <param name="reader">
        /// The input stream from which to read the serialized form.
        /// </param>
        private static void ReadChildElements(SerializationContext serializationContext, Actor element, XmlReader reader)
        {
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                if (string.Compare(reader.LocalName, "ActorHasFlowElementsInstances", StringComparison.CurrentCulture) == 0)
                {
                    // A self-closing ActorHasFlowElementsInstances element has no children.
                    // SkipToFirstChild would move past it into the following content, so it is
                    // skipped as a unit and reading stops here.
                    if (reader.IsEmptyElement)
                    {
                        SerializationUtilities.Skip(reader);
                        return;
                    }
                    SerializationUtilities.SkipToFirstChild(reader);
                    ReadActorHasFlowElementsInstances(serializationContext, element, reader);
                    // Consumes the closing tag of the ActorHasFlowElementsInstances wrapper, so
                    // the reader is left on the next sibling of the wrapper. Only the non-empty
                    // form needs it, because an empty element has no closing tag and is skipped
                    // whole above.
                    SerializationUtilities.Skip(reader);
                }
            }
        }

        /// <summary>
        /// Read support method for the ActorHasFlowElementsInstances child element collection.
        /// </summary>
        /// <param name="serializationContext">
        /// The current serialization context.
        /// </param>
        /// <param name="element">
        /// The element to read.
        /// </param>
        /// <param name="reader">
        /// The input stream from which to read the serialized form.
        /// </param>
        private static void ReadActorHasFlowElementsInstances(SerializationContext serializationContext, Actor element, XmlReader reader)
        {
            // Each pass either reads one child or skips it, so the reader always advances. The
            // loop ends at the first non-element node, which is normally the wrapper's end tag, or
            // at the first failure.
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                DomainClassXmlSerializer newInstanceSerializer = serializationContext.Directory.GetSerializer(FlowElement.DomainClassId);
                // The reader is first offered to the FlowElement serializer, which accepts the
                // short form: a flow element written directly, with no relationship wrapper around
                // it. Adding the new instance to FlowElements creates the ActorHasFlowElements
                // link implicitly.
                FlowElement newInstance = newInstanceSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as FlowElement;
                if (newInstance != null)
                {
                    element.FlowElements.Add(newInstance);
                    DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(newInstance.GetDomainClass().Id);
                    serializer.Read(serializationContext, newInstance, reader);
                }
                else
                {
                    // When the node is not a flow element, it may be the long form, a serialized
                    // ActorHasFlowElements relationship that carries its own properties.
                    Type expectedType = typeof(ActorHasFlowElements);
                    DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(ActorHasFlowElements.DomainClassId) as DomainRelationshipXmlSerializer;
                    ActorHasFlowElements newRelObj = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ActorHasFlowElements;
                    if (newRelObj != null)
                    {
                        // If the exact base relationship type arrives in the long form, a message
                        // is reported, because the writer always emits the short form for that
                        // type. Reading still goes on, so the link is not lost.
                        if (newRelObj.GetType() == expectedType)
                        {
                            ActivitySerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(ActorHasFlowElements));
                        }
                        // The Actor role is set from the enclosing element before the
                        // relationship's own content is read. The element itself does not appear
                        // inside the relationship's XML.
                        DomainRoleInfo.SetRolePlayer(newRelObj, ActorHasFlowElements.ActorDomainRoleId, element);
                        DomainClassXmlSerializer relObjSerializer = serializationContext.Directory.GetSerializer(newRelObj.GetDomainClass().Id);
                        relObjSerializer.Read(serializationContext, newRelObj, reader);
                    }
                    else
                    {
                        // A child that no serializer recognises is skipped, so the loop moves past
                        // it instead of stopping on it.
                        SerializationUtilities.Skip(reader);
                    }
                }
            }
        }

        /// <summary>
        /// Factory method supporting the deserialization process.
        /// </summary>
        /// <param name="serializationContext">
        /// The current serialization context.
        /// </param>
        /// <param name="reader">
        /// The input stream from which to read the serialized form.
        /// </param>
        /// <param name="partition">
        /// Where the new instance will live.
        /// </param>
        /// <returns>
        /// A new instance of an <see cref="dorbevo.Modelling.ActivityDiagram.Actor" qualifier="/ActivityDiagram/" /> domain class
        /// or one of its descendants.
        /// </returns>
        public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            if (serializationContext is null)
            {
                throw new ArgumentNullException("serializationContext");
            }
            if (reader is null)
            {
                throw new ArgumentNullException("reader");
            }
            if (partition is null)
            {
                throw new ArgumentNullException("partition");
            }
            ModelElement instance = null;
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                string localName = reader.LocalName;
                // The tag names are compared ordinally under the current culture. The exact Actor
                // tag is created here; any other tag is looked up among the derived classes.
                if (string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
                {
                    instance = this.CreateInstance(serializationContext, reader, partition);
                }
                else
                {
                    // Lazily initialize the lookup table for instantiating derived classes
                    if (this.derivedClasses == null)
                    {
                        // The table is built on first use and kept until Reset clears it. Reset
                        // must drop it whenever the set of domain classes or serializers can
                        // change.
                        this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
                    }

                    // Retrieve classInfo based on element name
                    DomainClassInfo derivedClassInfo = null;
                    // A tag that matches neither Actor nor a registered descendant leaves the
                    // instance null. That null tells the caller that this serializer does not own
                    // the node.
                    if (this.derivedClasses.TryGetValue(localName, out derivedClassInfo) && derivedClassInfo != null)
                    {
                        ActorSerializer instanceSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as ActorSerializer;
                        instance = instanceSerializer.CreateInstance(serializationContext, reader, partition);
                    }
                }
            }
            return instance;
        }

        #endregion

        #region Methods supporting instance serialization

        /// <summary>
        /// Factory method supporting the deserialization process.
        /// </summary>
        /// <param name="serializationContext">
        /// The current serialization context.
        /// </param>
        /// <param name="reader">
        /// The input stream from which to read the serialized form.
        /// </param>
        /// <param name="partition">
        /// Where the new instance will live.
        /// </param>
        /// <returns>
        /// A new instance of an <see cref="dorbevo.Modelling.ActivityDiagram.Actor" qualifier="/ActivityDiagram/" /> domain class.
        /// </returns>
        protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            // Creates the actor with no property assignments. Attributes and child elements are
            // filled in by the Read call that follows.
            Actor newElement = new Actor(partition, new PropertyAssignment[]{});
            return newElement;
        }
        #endregion

        #region Methods supporting moniker serialization
        /// <summary>
        /// Constructs a lookup table needed for instantiating derived classes.
        /// </summary>
        /// <param name="serializationContext">
        /// The current serialization context.
        /// </param>
        /// <param name="domainDataDirectory">
        /// DomainDataDirectory containing meta information about the domain classes.
        /// </param>
        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
            DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(Actor.DomainClassId);
            System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedClassInfos = domainClassInfo.AllDescendants;
            if (derivedClassInfos != null)
            {
                foreach (DomainClassInfo derivedClassInfo in derivedClassInfos)
                {
                    #pragma warning disable 219
                    Type implType = derivedClassInfo.ImplementationClass;
                    // Abstract descendants cannot be instantiated, so they are never entered in
                    // the tag table.
                    if (!implType.IsAbstract)
                    {
                        DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
                        if (derivedSerializer != null)
                        {
                            string xmlTagName = derivedSerializer.XmlTagName;
                            if (!string.IsNullOrEmpty(xmlTagName))
                            {
                                // Dictionary.Add throws if two non-abstract descendants share an
                                // XML tag name. Tag names must therefore be unique within the
                                // Actor hierarchy.
                                this.derivedClasses.Add(xmlTagName, derivedClassInfo);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates the correct object instance for the incoming Moniker value.
        /// </summary>
        /// <param name="serializationContext">
        /// The current serialization context.
        /// </param>
        /// <param name="reader">
        /// The input stream from which to read the serialized form.
        /// </param>
        /// <param name="relationshipSerializer">
        /// The serializer for the relationship.
        /// </param>
        /// <param name="sourceRolePlayer">
        /// The role player that moinker will be created for.
        /// </param>
        /// <returns>
        /// The correct Moniker object created.
        /// </returns>
        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId,  Partition partition)
        {
            string monikerValue = ActivitySerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
            // A missing or empty moniker attribute is reported, and null is returned, so the
            // reference is dropped rather than resolved against an empty key.
            if (string.IsNullOrEmpty(monikerValue))
            {
                ActivitySerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
                return null;
            }
            DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
            Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, Actor.DomainClassId, monikerValue, partition.Store);
            // The moniker keeps the file location and, when the reader can supply them, the line
            // and column. This lets a later failure to resolve it point at the source position.
            moniker.Location = serializationContext.Location;
            if (reader is IXmlLineInfo lineInfo)
            {
                moniker.Line = lineInfo.LineNumber;
                moniker.Column = lineInfo.LinePosition;
            }
            return moniker;
        }

        /// <summary>
        /// Constructs a lookup table needed for instantiating derived classes from monikers.
        /// </summary>
        /// <param name="serializationContext">
        /// The current serialization context.
        /// </param>
        /// <param name="domainDataDirectory">
        /// DomainDataDirectory containing meta information about the domain classes.
        /// </param>
        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            // Unlike the tag table, this one also includes abstract descendants, since a moniker
            // only refers to an element that exists and does not create one. Duplicate moniker tag
            // names make Add throw.
            this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
            DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(Actor.DomainClassId);
            System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedClassInfos = domainClassInfo.AllDescendants;
            if (derivedClassInfos != null)
            {
                foreach (DomainClassInfo derivedClassInfo in derivedClassInfos)
                {
                    DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
                    if (derivedSerializer != null)
                    {
                        string monikerTagName = derivedSerializer.MonikerTagName;
                        if (!string.IsNullOrEmpty(monikerTagName))
                        {
                            this.derivedClassMonikers.Add(monikerTagName, derivedClassInfo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the Moniker form for this element.
        /// </summary>
        /// <param name="serializationContext">
        /// The current serialization context.
        /// </param>
        /// <param name="element">
        /// The element to Monikerize.
        /// </param>
        /// <param name="writer">
        /// The output stream to which to write the serialized form.
        /// </param>
        /// <param name="sourceRolePlayer">
        /// The role player that the moniker will be created for.
        /// </param>
        /// <param name="relSerializer">
        /// The serializer for the relationship.
        /// </param>
        public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
        {
            if (serializationContext is null)
            {
                throw new ArgumentNullException("serializationContext");
            }
            if (element is null)
            {
                throw new ArgumentNullException("element");
            }
            if (writer is null)
            {
                throw new ArgumentNullException("writer");
            }
            if (sourceRolePlayer is null)
            {
                throw new ArgumentNullException("sourceRolePlayer");
            }
            if (relSerializer is null)
            {
                throw new ArgumentNullException("relSerializer");
            }
            string monikerValue = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
            writer.WriteStartElement(MonikerTagName);
            ActivitySerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, monikerValue);
            writer.WriteEndElement();
        }
        #endregion

        /// <summary>
        /// Writes the XML serialized form of an element.
        /// </summary>
        /// <param name="serializationContext">
        /// The current serialization context.
        /// </param>
        /// <param name="element">
        /// The element to write.
        /// </param>
        /// <param name="writer">
        /// The output stream to which to write the serialized form.
        /// </param>
        /// <param name="rootElementSettings">
        /// Settings related to root element serialization.
        /// </param>
        public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            if (serializationContext is null)
            {
                throw new ArgumentNullException("serializationContext");
            }
            if (element is null)
            {
                throw new ArgumentNullException("element");
            }
            if (writer is null)
            {
                throw new ArgumentNullException("writer");
            }

            // A namespaced start element and the domain model namespace declarations are written
            // only when a target namespace is given, which is the root-element case.
            if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
            {
                writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
                SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
            }
            else
            {
                writer.WriteStartElement(XmlTagName);
            }
            if (rootElementSettings != null && rootElementSettings.Version != null)
            {
                writer.WriteAttributeString("schemaVersion", rootElementSettings.Version.ToString(4));
            }
            base.WritePropertiesAsAttributes(serializationContext, element, writer);
            // Extensions are written only for a root element, that is, when root settings are
            // supplied.
            if (rootElementSettings != null && !serializationContext.Result.Failed)
            {
                ActivitySerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
            }
            // The extensible property list goes between the attributes and the child elements. Its
            // serializer is built with the NamedElement default namespace, so the same list shape
            // is used when writing and reading.
            this.WriteExtensiblePropertyValues(serializationContext, element, writer, rootElementSettings);
            if (!serializationContext.Result.Failed)
            {
                WriteElements(serializationContext, element, writer);
            }
            writer.WriteEndElement();
        }

        private void WriteExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            IExtensiblePropertiesObject ep = element as IExtensiblePropertiesObject;
            // The cast to IExtensiblePropertiesObject is not checked, so every element that
            // reaches here must implement that interface.
            customExtensiblePropertySerializer.Serialize(writer, ep.GetExtensiblePropertyInstanceValues());
        }

        private void ReadExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            List<ExtensiblePropertyInstance> eps = null;
            // Any exception during deserialization is swallowed, and the method then returns
            // without changing the element's properties.
            try
            {
                eps = (List<ExtensiblePropertyInstance>)customExtensiblePropertySerializer.Deserialize(reader);
                // Skips whitespace after the list, which Deserialize has moved past.
                reader.MoveToContent();
            }
            catch {}
            if (eps is null) return;
            (element as IExtensiblePropertiesObject).SetExtensiblePropertyInstanceValues(eps);
        }
        
        #region Methods supporting standard serialization

        /// <summary>
        /// Method used to Serialize the children of the given element
        /// </summary>
        /// <param name="serializationContext">
        /// The current serialization context.
        /// </param>
        /// <param name="element">
        /// The element to write.
        /// </param>
        /// <param name="writer">
        /// The output stream to which to write the serialized form.
        /// </param>
        protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            base.WriteElements(serializationContext, element, writer);
            Actor actorInstance = element as Actor;
            if (!serializationContext.Result.Failed)
            {
                WriteChildElements(serializationContext, actorInstance, writer);
            }
        }

        /// <summary>
        /// Writes the child XML serialized form of an element.
        /// </summary>
        /// <param name="serializationContext">
        /// The current serialization context.
        /// </param>
        /// <param name="element">
        /// The element to write.
        /// </param>
        /// <param name="writer">
        /// The output stream to which to write the serialized form.
        /// </param>
        private static void WriteChildElements(SerializationContext serializationContext, Actor element, XmlWriter writer)
        {
            System.Collections.ObjectModel.ReadOnlyCollection<ActorHasFlowElements> links = ActorHasFlowElements.GetLinksToFlowElements(element);
            // No wrapper element is written when there are no links. On read, an absent wrapper
            // and an empty one both give an actor with no flow elements.
            if (!serializationContext.Result.Failed && links.Count > 0)
            {
                writer.WriteStartElement("ActorHasFlowElementsInstances");
                Type expectedType = typeof(ActorHasFlowElements);
                foreach (ActorHasFlowElements target in links)
                {
                    // Stops at the first failure but still falls through to WriteEndElement, so
                    // the start and end tags stay balanced.
                    if (serializationContext.Result.Failed) break;
                    // Derived relationship types are written in full, through their own
                    // serializer, so their extra data survives. The exact ActorHasFlowElements
                    // type is written only as the target flow element, which is the short form
                    // that ReadActorHasFlowElementsInstances expects.
                    if (target.GetType() != expectedType)
                    {
                        DomainClassXmlSerializer derivedTypeSerializer = serializationContext.Directory.GetSerializer(target.GetDomainClass().Id);
                        derivedTypeSerializer.Write(serializationContext, target, writer);
                    }
                    else
                    {
                        ModelElement linkedElement = target.FlowElement;
                        DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(linkedElement.GetDomainClass().Id);
                        targetSerializer.Write(serializationContext, linkedElement, writer);
                    }
                }
                writer.WriteEndElement();
            }
        }

        #endregion

        #region Methods supporting Qualifier and qualified name retrieval
        
        /// <summary>
        /// Gets the Moniker qualifier of the file on which the element is defined.
        /// </summary>
        /// <param name="directory">
        /// The DomainXmlSerializerDirectory object.
        /// </param>
        /// <param name="element">
        /// The element whose qualified name is to be calculated.
        /// </param>
        /// <returns>
        /// The qualifier of the file the element is defined in.
        /// </returns>
        public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            if (directory is null)
            {
                throw new ArgumentNullException("directory");
            }
            if (element is null)
            {
                throw new ArgumentNullException("element");
            }
            Actor typedElement = element as Actor;
            // The qualifier comes from the owning FlowGraph's serializer. An actor without a
            // FlowGraph gets the empty qualifier.
            ModelElement parent = typedElement.FlowGraph;
            if(parent != null)
            {
                DomainClassXmlSerializer serializer = directory.GetSerializer(parent.GetDomainClass().Id);
                return serializer.GetMonikerQualifier(directory, parent);
            }
            return string.Empty;
        }
        /// <summary>
        /// Calculates the qualified name of the element.
        /// </summary>
        /// <param name="directory">
        /// The DomainXmlSerializerDirectory object.
        /// </param>
        /// <param name="element">
        /// The element whose qualified name is to be calculated.
        /// </param>
        /// <returns>
        /// The qualified name of the element.
        /// </returns>
        public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            if (directory is null)
            {
                throw new ArgumentNullException("directory");
            }
            if (element is null)
            {
                throw new ArgumentNullException("element");
            }
            Actor typedElement = element as Actor;
            string name = typedElement.Name;
            string parentQName = null;
            ModelElement parent = typedElement.FlowGraph;
            if(parent != null)
            {
                DomainClassXmlSerializer serializer = directory.GetSerializer(parent.GetDomainClass().Id);
                parentQName = serializer.CalculateQualifiedName(directory, parent);
            }
            // Without a parent name, the qualified name is just the actor's name. For example, the
            // name "Clerk" gives "Clerk".
            if(string.IsNullOrEmpty(parentQName))
            {
                return string.Format(CultureInfo.CurrentCulture, "{0}", name);
            }
            // Both branches give the same result. For example, a parent name of "Graph1" and a
            // name of "Clerk" give "Graph1/Clerk".
            if (SimpleMonikerResolver.IsFullyQualified(parentQName))
            {
                return string.Format(CultureInfo.CurrentCulture, "{0}/{1}", parentQName, name);
            }
            return string.Format(CultureInfo.CurrentCulture, "{0}/{1}", parentQName, name);
        }
        #endregion
    }
}
