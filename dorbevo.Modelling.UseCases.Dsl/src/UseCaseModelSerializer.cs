namespace dorbevo.Modelling.UseCases
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Xml;
    using Microsoft.VisualStudio.Modeling;
    
    #region UseCaseModelSerializer
    /// <summary>
    /// Serializer for UseCaseModel.
    /// </summary>
    public class UseCaseModelSerializer : NamedElementSerializer
    {
        private Dictionary<string, DomainClassInfo> derivedClasses;
        private Dictionary<string, DomainClassInfo> derivedClassMonikers;

        private System.Xml.Serialization.XmlSerializer customExtensiblePropertySerializer = new System.Xml.Serialization.XmlSerializer(typeof(List<ExtensiblePropertyInstance>), UseCasesSerializationHelper.ExtensiblePropertyXmlTypeName);
        /// <summary>
        /// Both serializers use the same root name, so the two blocks written one after another
        /// share a tag name and only their order tells them apart.
        /// </summary>
        private System.Xml.Serialization.XmlSerializer customSerializer = new System.Xml.Serialization.XmlSerializer(typeof(List<StereoType>), UseCasesSerializationHelper.ExtensiblePropertyXmlTypeName);

        private void WriteExtensiblePropertyValues(
            SerializationContext serializationContext,
            ModelElement element,
            XmlWriter writer,
            RootElementSettings rootElementSettings)

        {
            UseCaseModel definedStereoTypes = element as UseCaseModel;
            // Assumes element is a UseCaseModel; any other ModelElement gives a null here and the
            // call throws NullReferenceException.
            this.customSerializer.Serialize(writer, definedStereoTypes.DefinedStereoTypesAsList);
            IExtensiblePropertiesObject objectWithExtensibleProperies = element as IExtensiblePropertiesObject;
            // Written after the stereotypes and before the child elements, matching the order
            // ReadElements expects.
            this.customExtensiblePropertySerializer.Serialize(writer, objectWithExtensibleProperies.GetExtensiblePropertyInstanceValues());
        }

        private void ReadExtensiblePropertyValues(
           SerializationContext serializationContext,
           ModelElement element,
           XmlReader reader)
        {
            List<StereoType> definedStereoTypes = null;
            // Both lists are read in the same order Write emits them: stereotypes first, then
            // extensible properties. Swapping either side without the other makes each serializer
            // meet the wrong root element.
            try
            {
                definedStereoTypes = (List<StereoType>)this.customSerializer.Deserialize(reader);
            }
            catch { }
            if (definedStereoTypes != null)
            {
                UseCaseModel useCaseModel = element as UseCaseModel;
                useCaseModel.DefinedStereoTypesAsList = definedStereoTypes;
            }
            List<ExtensiblePropertyInstance> extensiblePropertyInstances = null;
            try
            {
                // Deserialize leaves the reader on the node after the list; MoveToContent skips
                // whitespace so the child-element loop below starts on the next element.
                // It runs only when deserialization did not throw, so a failed read leaves the
                // reader where the exception left it.
                extensiblePropertyInstances = (List<ExtensiblePropertyInstance>)this.customExtensiblePropertySerializer.Deserialize(reader);
                reader.MoveToContent();
            }
            catch { }
            if (extensiblePropertyInstances != null)
            {
                (element as IExtensiblePropertiesObject).SetExtensiblePropertyInstanceValues(extensiblePropertyInstances);
            }
        }

        /// <summary>
        /// UseCaseModelSerializer constructor
        /// </summary>
        public UseCaseModelSerializer() { }

        #region IDomainXmlSerializer Members

        /// <summary>
        /// Resets the serializer to its initial state
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            this.derivedClasses = null;
            this.derivedClassMonikers = null;
        }

        /// <summary>
        /// The xml tag name of the root element that is of this domain type.
        /// </summary>
        public override string XmlTagName
        {
            [DebuggerStepThrough]
            get { return "useCaseModel"; }
        }

        /// <summary>
        /// Xml tag name used to serialize the moniker.
        /// </summary>
        public override string MonikerTagName
        {
            [DebuggerStepThrough]
            get { return "useCaseModelMoniker"; }
        }

        /// <summary>
        /// The name of the Xml attribute that is used to serialize the moniker value.
        /// </summary>
        public override string MonikerAttributeName
        {
            [DebuggerStepThrough]
            get { return "monikerName"; }
        }

        #endregion IDomainXmlSerializer Members

        #region IXmlSerializer Members
        public override void Read(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
        {
            ReadPropertiesFromAttributes(serializationContext, element, reader);
            if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
            {
                SerializationUtilities.SkipToFirstChild(reader);
                while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    ReadElements(serializationContext, element, reader);
                    if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        UseCasesSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                        SerializationUtilities.Skip(reader);
                    }
                }
            }
            SerializationUtilities.Skip(reader);
        }


        /// <summary>
        /// Read child elements/ instances from the serialized content.
        /// </summary>
        /// <remarks>
        /// This method is where any custom serialization of child elements can occur.
        /// </remarks>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="element">Deserialized element</param>
        /// <param name="reader">reader</param>
        protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            UseCaseModel useCaseModel = element as UseCaseModel;
            base.ReadElements(serializationContext, element, reader);

            // Must run after base.ReadElements and before ReadChildElements, because the
            // extensible-property blocks sit between the base content and the "elements" and
            // "comments" collections in the file.
            ReadExtensiblePropertyValues(serializationContext, element, reader);
            
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                ReadChildElements(serializationContext, useCaseModel, reader);
            }
        }

        /// <summary>
        /// Precondition: the reader is positioned on an element node; callers check this before
        /// entering the do loop, which runs its body once unchecked.
        /// </summary>
        private static void ReadChildElements(SerializationContext serializationContext, UseCaseModel element, XmlReader reader)
        {
            // Handles consecutive "elements" and "comments" wrappers in either order; the first
            // element with any other name ends the loop and leaves the reader on it for the
            // caller.
            do
            {
                string localName = reader.LocalName;
                if (localName == "elements")
                {
                    // An empty wrapper such as <elements/> has no children, so SkipToFirstChild
                    // must not be called on it.
                    if (reader.IsEmptyElement)
                    {
                        SerializationUtilities.Skip(reader);
                        continue; // Skip to the next enclosing element in the Do loop
                    }
                    // Move to first child
                    SerializationUtilities.SkipToFirstChild(reader);
                    // Read the child elements
                    if (!reader.EOF && reader.NodeType == XmlNodeType.Element)
                    {
                        ReadModelHasElementsInstances(serializationContext, element, reader);
                    }

                    // We expect it to move to the next element for us
                    SerializationUtilities.Skip(reader);
                    continue; // Skip to the next enclosing element in the Do loop
                }
                if (localName == "comments")
                {
                    if (reader.IsEmptyElement)
                    {
                        SerializationUtilities.Skip(reader);
                        continue; // Skip to the next enclosing element in the Do loop
                    }
                    // Move to first child
                    SerializationUtilities.SkipToFirstChild(reader);
                    // Read the child elements
                    if (!reader.EOF && reader.NodeType == XmlNodeType.Element)
                    {
                        ReadModelHasCommentsInstances(serializationContext, element, reader);
                    }

                    // We expect it to move to the next element for us
                    SerializationUtilities.Skip(reader);
                    continue; // Skip to the next enclosing element in the Do loop
                }
                return;
            }
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element);
        }

        private static void ReadModelHasElementsInstances(SerializationContext serializationContext, UseCaseModel element, XmlReader reader)
        {
            // Each child is tried first as a UseCaseElement (short form). If that fails it is
            // tried as a ModelHasElements link (long form); anything else is skipped with no
            // error.
            do
            {
                DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(UseCaseElement.DomainClassId);
                UseCaseElement createdElement = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as UseCaseElement;
                if (null != createdElement)
                {
                    element.UseCaseElements.Add(createdElement);
                    // The serializer is looked up by the created instance's actual domain class,
                    // so a derived element is read by its own serializer rather than the base one.
                    DomainClassXmlSerializer personSerializer = serializationContext.Directory.GetSerializer(createdElement.GetDomainClass().Id);
                    personSerializer.Read(serializationContext, createdElement, reader);
                }
                else
                {
                    Type generatedType = typeof(ModelHasElements);
                    DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(ModelHasElements.DomainClassId) as DomainRelationshipXmlSerializer;
                    ModelHasElements relInst = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ModelHasElements;
                    if (null != relInst)
                    {
                        // Only the exact generated relationship type is expected in short form, so
                        // meeting it in long form is reported. Derived relationship types may
                        // legitimately appear as links.
                        if (relInst.GetType() == generatedType)
                        {
                            UseCasesSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(ModelHasElements));
                        }
                        // The model end of the link is set here because the XML nesting, not an
                        // attribute, says which model owns the link.
                        DomainRoleInfo.SetRolePlayer(relInst, ModelHasElements.UseCaseModelDomainRoleId, element);
                        DomainClassXmlSerializer personSerializer = serializationContext.Directory.GetSerializer(relInst.GetDomainClass().Id);
                        personSerializer.Read(serializationContext, relInst, reader);
                    }
                    else
                    {
                        SerializationUtilities.Skip(reader);
                        // In a do-while, continue jumps to the loop condition, so an unrecognised
                        // element is skipped and reading goes on with its next sibling.
                        continue;
                    }
                }
            }
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element);
        }

        private static void ReadModelHasCommentsInstances(SerializationContext serializationContext, UseCaseModel element, XmlReader reader)
        {
            // Mirrors ReadModelHasElementsInstances for Comment and ModelHasComments: short form
            // first, long-form link second, otherwise skip.
            do
            {
                DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(Comment.DomainClassId);
                Comment createdElement = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as Comment;
                if (null != createdElement)
                {
                    element.Comments.Add(createdElement);
                    DomainClassXmlSerializer personSerializer = serializationContext.Directory.GetSerializer(createdElement.GetDomainClass().Id);
                    personSerializer.Read(serializationContext, createdElement, reader);
                }
                else
                {
                    Type generatedType = typeof(ModelHasComments);
                    DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(ModelHasComments.DomainClassId) as DomainRelationshipXmlSerializer;
                    ModelHasComments relInst = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ModelHasComments;
                    if (null != relInst)
                    {
                        if (relInst.GetType() == generatedType)
                        {
                            UseCasesSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(ModelHasComments));
                        }
                        DomainRoleInfo.SetRolePlayer(relInst, ModelHasComments.UseCaseModelDomainRoleId, element);
                        DomainClassXmlSerializer personSerializer = serializationContext.Directory.GetSerializer(relInst.GetDomainClass().Id);
                        personSerializer.Read(serializationContext, relInst, reader);
                    }
                    else
                    {
                        SerializationUtilities.Skip(reader);
                        continue;
                    }
                }
            }
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element);
        }

        #region IDomainXmlSerializer Members

        /// <summary>
        /// Instantiate a new instance of this element. This is called before Read()
        /// function is called on the instance.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="reader">reader</param>
        /// <param name="partition">Partition hosting the root element container for this instance.</param>
        public override ModelElement TryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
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
                // Tag names are matched with current-culture comparison, the same comparer the
                // derived-class table uses. The exact tag picks this class; any other tag is
                // looked up among the derived classes.
                if (string.Compare(localName, XmlTagName, StringComparison.CurrentCulture) == 0)
                {
                    // We are the right serializer for the type.
                    element = CreateInstance(serializationContext, reader, partition);
                }
                else
                {
                    // We need to make sure that the derived class map is constructed to handle
                    // more information.
                    if (derivedClasses == null)
                    {
                        this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
                    }
                    DomainClassInfo foundDomainClass = null;
                    if (derivedClasses.TryGetValue(localName, out foundDomainClass))
                    {
                        if (foundDomainClass != null)
                        {
                            // Call the correct serializer for the derived class
                            UseCaseModelSerializer customSerializer = serializationContext.Directory.GetSerializer(foundDomainClass.Id) as UseCaseModelSerializer;
                            // CreateInstance is called on the derived serializer directly, which
                            // skips its own tag check. An unknown tag returns null so the caller
                            // can try another type.
                            element = customSerializer.CreateInstance(serializationContext, reader, partition);
                        }
                    }
                }
            }
            return element;
        }

        /// <summary>
        /// Create an instance of the current element we are serializing.
        /// </summary>
        protected override ModelElement CreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
        {
            return new UseCaseModel(partition);
        }

        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
            DomainClassInfo baseDomainClass = domainDataDirectory.GetDomainClass(UseCaseModel.DomainClassId);
            ReadOnlyCollection<DomainClassInfo> derivedClassCollection = baseDomainClass.AllDescendants;
            if (derivedClassCollection != null)
            {
                foreach (DomainClassInfo derivedClass in derivedClassCollection)
                {
                    Type implementationType = derivedClass.ImplementationClass;
                    // Abstract descendants are left out because CreateInstance could not make
                    // them. Two descendants with the same tag name would make Add throw
                    // ArgumentException.
                    if (!implementationType.IsAbstract)
                    {
                        DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
                        if (serializer != null)
                        {
                            string tagName = serializer.XmlTagName;
                            if (!string.IsNullOrEmpty(tagName))
                            {
                                derivedClasses.Add(tagName, derivedClass);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This function creates a moniker by reading all the information from the reader content which
        /// is referenced by the relationship.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="reader">reader</param>
        /// <param name="sourceRolePlayer">Source role player element that forms the relationship</param>
        /// <param name="relDomainClassId">Domain class id of the relationship</param>
        /// <param name="partition">Partition</param>
        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            string value = UseCasesSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
            // A missing or empty monikerName attribute is reported and null is returned, so the
            // reference is dropped rather than resolved.
            if (string.IsNullOrEmpty(value))
            {
                UseCasesSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
                return null;
            }
            DomainRelationshipXmlSerializer monikerSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
            // Location, line and column are recorded so a moniker that later fails to resolve can
            // be reported at its place in the file.
            Moniker moniker = monikerSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, UseCaseModel.DomainClassId, value, partition.Store);
            moniker.Location = serializationContext.Location;
            if (reader is IXmlLineInfo info)
            {
                moniker.Line = info.LineNumber;
                moniker.Column = info.LinePosition;
            }
            return moniker;
        }

        /// <summary>
        /// Construct lookup table for serialization
        /// </summary>
        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
            DomainClassInfo baseClass = domainDataDirectory.GetDomainClass(UseCaseModel.DomainClassId);

            ReadOnlyCollection<DomainClassInfo> derivedClassCollection = baseClass.AllDescendants;
            if (derivedClassCollection != null)
            {
                foreach (DomainClassInfo derivedClass in derivedClassCollection)
                {
                    DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
                    if (serializer != null)
                    {
                        string moniker = serializer.MonikerTagName;
                        if (!string.IsNullOrEmpty(moniker))
                        {
                            derivedClassMonikers.Add(moniker, derivedClass);
                        }
                    }
                }
            }
        }
        #endregion IDomainXmlSerializer Members

        #endregion IXmlSerializer Members

        #region IMonikerXmlSerializer Members
        /// <summary>
        /// Create a moniker to this root element
        /// </summary>
        /// <param name="serializationContext">serialization context</param>
        /// <param name="element">element to be monikerized</param>
        /// <param name="writer">writer</param>
        /// <param name="sourceRolePlayer">source role player that forms this relationship</param>
        /// <param name="relSerializer">relationship serializer</param>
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
                throw new ArgumentNullException(nameof(relSerializer));
            }

            // Calculate the moniker, the only unique identifier for the root element type.
            string moniker = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
            writer.WriteStartElement(MonikerTagName);
            UseCasesSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, moniker);
            writer.WriteEndElement();
        }
        #endregion IMonikerXmlSerializer Members

        #region IXmlSerializer Members

        /// <summary>
        /// Serializes the element as the given element.
        /// </summary>
        /// <param name="serializationContext">SerializationContext</param>
        /// <param name="element">Element to serialize</param>
        /// <param name="writer">Writer to write out the serialized data</param>
        /// <param name="rootElementSettings">Optional non-default serialization settings that will be applied if the element specified is intended to be serialized as a root element. Note, implementers should be careful NOT to use this parameter directly to produce document/model wide behavior. Because the same serialization behavior may be reused for a partial serialization, the rootElementSettings are only valid when a full model save operation is performed and this one model element as its root. So you may only apply model wide behaviors within the context of this single root element serializer. The methods you are given through overrides of this implementation are only valid within the scope of this one serializer.</param>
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
            // With no target namespace the root is written unqualified; otherwise the namespace
            // and the domain model namespace declarations are written on the root element.
            if (rootElementSettings == null || string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
            {
                writer.WriteStartElement(XmlTagName);
            }
            else
            {
                writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
                SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
            }
            if (rootElementSettings != null && rootElementSettings.Version != null)
            {
                // ToString(4) writes all four version parts, for example 1.0.0.0.
                writer.WriteAttributeString("serializationVersion", rootElementSettings.Version.ToString(4));
            }
            // PropertiesAsAttributes
            WritePropertiesAsAttributes(serializationContext, element, writer);
            // Extensions are written only when saving as a root, which is signalled by non-null
            // rootElementSettings.
            if (rootElementSettings != null && !serializationContext.Result.Failed)
            {
                UseCasesSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
            }
            // The extensible blocks are written even if the result has already failed, which keeps
            // the element layout the reader expects between the attributes and the child
            // collections.
            WriteExtensiblePropertyValues(serializationContext, element, writer, rootElementSettings);

            if (!serializationContext.Result.Failed)
            {
                // Element as children
                WriteElements(serializationContext, element, writer);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Write custom serialized content.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="element">Element to serialize</param>
        /// <param name="writer">Writer to write out the serialized data</param>
        protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            UseCaseModel useCaseModel = element as UseCaseModel;
            base.WriteElements(serializationContext, element, writer);
            if (!serializationContext.Result.Failed)
            {
                WriteChildElements(serializationContext, useCaseModel, writer);
            }
        }

        /// <summary>
        /// Used to calculate a qualified name for an element in a serialized file. The moniker resolver will be
        /// able to resolve the element using the qualified name.
        /// </summary>
        /// <param name="directory">XmlSerializer directory</param>
        /// <param name="element">The element for which a qualified name is requested.</param>
        /// <returns>Will not return the empty string</returns>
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
            UseCaseModel subject = element as UseCaseModel;
            // The name must be unique within its container, or two models would get the same
            // qualified name.
            String subjectElementName = subject.Name; // Must be unique within the container domain class.
            String containerQualifier = null;
            ModelElement containerOfContainerElement = DomainClassInfo.FindEmbeddingElement(subject);
            if (containerOfContainerElement != null)
            {
                DomainClassXmlSerializer containerClassSerializer = directory.GetSerializer(containerOfContainerElement.GetDomainClass().Id);
                containerQualifier = containerClassSerializer.CalculateQualifiedName(directory, containerOfContainerElement);
            }
            // With no container, or a container that has an empty qualifier, the bare name is
            // returned. For example "Orders" stays "Orders".
            if (string.IsNullOrEmpty(containerQualifier))
            {
                return string.Format(CultureInfo.CurrentCulture, "{0}", subjectElementName);
            }
            // A fully qualified container is joined with a backslash and any other with a slash.
            // For example "A" plus "Orders" gives "A/Orders".
            if (SimpleMonikerResolver.IsFullyQualified(containerQualifier))
            {
                return string.Format(CultureInfo.CurrentCulture, @"{0}\{1}", containerQualifier, subjectElementName);
            }
            return string.Format(CultureInfo.CurrentCulture, @"{0}/{1}", containerQualifier, subjectElementName);
        }

        /// <summary>
        /// This function returns the qualifier (monikerized name) for the element passed in.
        /// </summary>
        /// <param name="directory">XmlSerializer directory</param>
        /// <param name="element">Element whose name is to be obtained</param>
        /// <returns>Name of the element that is usable as a moniker</returns>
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
            UseCaseModel domainElement = element as UseCaseModel;
            // Handle the source elements
            ModelElement containerElement = DomainClassInfo.FindEmbeddingElement(domainElement);
            if (containerElement != null)
            {
                // Look for the role player information embedded in the source element.
                DomainClassXmlSerializer serializer = directory.GetSerializer(containerElement.GetDomainClass().Id);
                return serializer.GetMonikerQualifier(directory, containerElement);
            }
            // An empty qualifier marks an element at the root, and in that case
            // CalculateQualifiedName returns the bare name.
            return string.Empty; // String empty means that the element lives in the root
        }

        /// <summary>Write the children of this element</summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="element">Element whose children is to be written out</param>
        /// <param name="writer">Writer</param>
        private static void WriteChildElements(SerializationContext serializationContext, UseCaseModel element, XmlWriter writer)
        {
            ReadOnlyCollection<ModelHasElements> relLinks = ModelHasElements.GetLinksToUseCaseElements(element);
            SerializationResult result = serializationContext.Result;
            // A wrapper element is written only when there is at least one link, so an empty
            // collection leaves no "elements" tag. The reader also accepts an empty wrapper.
            if (!result.Failed && relLinks.Count > 0)
            {
                // Children
                writer.WriteStartElement("elements");
                Type generatedType = typeof(ModelHasElements);
                foreach (ModelHasElements relLink in relLinks)
                {
                    if (serializationContext.Result.Failed)
                    {
                        break;
                    }
                    // Derived link types are written in long form by their own serializer; the
                    // exact generated type is written in short form as just the child element,
                    // which is what the reader expects.
                    if (relLink.GetType() != generatedType)
                    {
                        // Need to use the serializer for this instance of the relationship.
                        DomainClassXmlSerializer personSerializer = serializationContext.Directory.GetSerializer(relLink.GetDomainClass().Id);
                        personSerializer.Write(serializationContext, relLink, writer);
                    }
                    else
                    {
                        UseCaseElement createdElement = relLink.UseCaseElement;
                        DomainClassXmlSerializer childElementSerializer = serializationContext.Directory.GetSerializer(createdElement.GetDomainClass().Id);
                        childElementSerializer.Write(serializationContext, createdElement, writer);
                    }
                }
                writer.WriteEndElement();
            }
            ReadOnlyCollection<ModelHasComments> relLinks1 = ModelHasComments.GetLinksToComments(element);
            // Uses the result captured before the elements loop; since it is the same
            // SerializationResult object, a failure raised while writing elements still stops the
            // comments.
            if (!result.Failed && relLinks1.Count > 0)
            {
                // Children
                writer.WriteStartElement("comments");
                Type generatedType = typeof(ModelHasComments);
                foreach (ModelHasComments relLink in relLinks1)
                {
                    if (serializationContext.Result.Failed)
                    {
                        break;
                    }
                    if (relLink.GetType() != generatedType)
                    {
                        // Need to use the serializer for this instance of the relationship.
                        DomainClassXmlSerializer personSerializer = serializationContext.Directory.GetSerializer(relLink.GetDomainClass().Id);
                        personSerializer.Write(serializationContext, relLink, writer);
                    }
                    else
                    {
                        Comment createdElement = relLink.Comment;
                        DomainClassXmlSerializer childElementSerializer = serializationContext.Directory.GetSerializer(createdElement.GetDomainClass().Id);
                        childElementSerializer.Write(serializationContext, createdElement, writer);
                    }
                }
                writer.WriteEndElement();
            }
        }
        #endregion IXmlSerializer Members
    }
    #endregion UseCaseModelSerializer
}
