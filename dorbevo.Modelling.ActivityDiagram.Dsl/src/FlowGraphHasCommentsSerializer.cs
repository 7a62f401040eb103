namespace dorbevo.Modelling.ActivityDiagram
{
    using System;
    using System.Xml;
    using Microsoft.VisualStudio.Modeling;

    public class FlowGraphHasCommentsSerializer : DomainRelationshipXmlSerializer
    {
        #region Member Variables

        private System.Collections.Generic.Dictionary<string, DomainClassInfo> derivedClasses = null;
        private System.Collections.Generic.Dictionary<string, DomainClassInfo> derivedClassMonikers = null;

        #endregion Member Variables

        #region Constructors
        public FlowGraphHasCommentsSerializer() : base() { }
        #endregion Constructors

        #region DomainXmlSerializer Overrides

        /// <summary>
        /// Resets any cached member data.
        /// </summary>
        public override void Reset()
        {
            // Both caches are cleared so that the next read rebuilds the derived-tag tables from
            // the current domain data directory. If they were kept, a serializer reused across
            // stores could map tags to stale class infos.
            derivedClasses = null;
            derivedClassMonikers = null;
            base.Reset();
        }

        /// <summary>
        /// The XML Tag name we use when serializing relationship
        /// instances of this relationship type.
        /// </summary>
        public override string XmlTagName
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return Resources.FlowGraphHasCommentsXmlTag;
            }
        }

        /// <summary>
        /// The XmlTagName used for elements that are monikerized for this relationship type.
        /// This relationship type has no monikerized elements.
        /// </summary>
        public override string MonikerTagName
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                // An empty moniker tag means this relationship never appears in reference form.
                // The derived moniker table skips any serializer that returns an empty tag, so
                // this type itself is never added to that table.
                return string.Empty;
            }
        }

        /// <summary>
        /// The name of the attribute used for fixing up derivation of monikerized elements
        /// when this relationship type is deserialized in full form.
        /// This relationship type has no monikerized roles.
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
        /// Reads the nested target role player (the comment) and attaches it to the link.
        /// </summary>
        protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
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

            // The loop consumes and reports every unrecognised sibling element until the first
            // comment is found, so at most one comment is ever attached to the link; any later
            // siblings stay unread by this method.
            ModelElement nestedModelElement = null;
            DomainClassXmlSerializer nestedSerializer = serializationContext.Directory.GetSerializer(Comment.DomainClassId);
            // Loop around until the reader reaches its next element in the stream
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                // Check whether we have a serializer for element.LocalTagName
                nestedModelElement = nestedSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
                if (nestedModelElement != null)
                {
                    // The link was created with placeholder role assignments in CreateInstance.
                    // This call fills the comment role before the comment's own contents are read,
                    // so the comment is already attached when its serializer runs.
                    DomainRoleInfo.SetRolePlayer(element as ElementLink, FlowGraphHasComments.CommentDomainRoleId, nestedModelElement);
                    // Get a serializer for this element
                    DomainClassXmlSerializer modelElementSerializer = serializationContext.Directory.GetSerializer(nestedModelElement.GetDomainClass().Id);
                    // Deserialize the child element
                    modelElementSerializer.Read(serializationContext, nestedModelElement, reader);
                    // In this case, we only have 1 target for this link, so exit out of the loop
                    break;
                }
                else
                {
                    // Report the unrecognized element as an error
                    ActivitySerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                    // Skip to the next element
                    SerializationUtilities.Skip(reader);
                }
            }

            // This is reached both when no element matched and when the loop stopped early because
            // the result had already failed or the reader hit EOF or a non-element node. In every
            // such case the link is reported as dangling, with no comment role player.
            if (nestedModelElement == null)
            {
                ActivitySerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, Resources.ElementComment);
            }
        }

        /// <summary>
        /// Reads properties that persist as XML attributes.
        /// </summary>
        protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            base.ReadPropertiesFromAttributes(serializationContext, element, reader);
        }

        /// <summary>
        /// Reads properties that persist as nested elements.
        /// </summary>
        protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            base.ReadElements(serializationContext, element, reader);
        }

        /// <summary>
        /// Attempts to create an instance of the relationship from the reader,
        /// from the element named XmlTagName.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="reader">XmlReader positioned on the start tag for this serializer's element, <see cref="DomainXmlSerializer.XmlTagName"/></param>
        /// <param name="partition">Partition in which to create the instance</param>
        /// <returns>New instance of the relationship, or null if no instance could be created from the XML</returns>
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
            return InternalTryCreateInstance(serializationContext, reader, partition, false);
        }

        /// <summary>
        /// Attempts to create an instance of a class derived from the relationship,
        /// from the current element in the Xml stream.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="reader">XmlReader positioned on the start tag for this serializer's element, <see cref="DomainXmlSerializer.XmlTagName"/></param>
        /// <param name="partition">Partition in which to create the instance</param>
        /// <returns>New instance of the relationship (or some derived class of it) if one could be created, or null if no instance could be created</returns>
        public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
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
            // The derived-only path never matches this type's own tag. A plain link element
            // therefore yields null here even though TryCreateInstance would create it.
            return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
        }

        /// <summary>
        /// Internal helper method for creating an instance of the relationship or of one of
        /// its derived classes from the current element in the Xml stream.
        /// </summary>
        private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
        {
            ModelElement instance = null;

            // Attempt to create the instance
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                string readerLocalName = reader.LocalName;

                // Check the XML tag to see if it corresponds to the DomainClassXmlSerializer
                if (!derivedTypesOnly && string.Compare(readerLocalName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
                {
                    instance = CreateInstance(serializationContext, reader, partition);
                }
                else
                {
                    // The table is built lazily on the first tag that is not this type's own tag,
                    // then cached until Reset clears it. The cache assumes the directory's set of
                    // descendants does not change between Reset calls.
                    if (null == this.derivedClasses)
                    {
                        ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
                    }

                    DomainClassInfo derivedClassInfo = null;
                    // The lookup table maps tag names of concrete descendants only. A tag that
                    // matches none of them yields null, and the caller treats null as "no instance
                    // could be created", not as an error.
                    if (this.derivedClasses.TryGetValue(readerLocalName, out derivedClassInfo) && derivedClassInfo != null)
                    {
                        // The table holds only descendants whose registered serializer is a
                        // DomainClassXmlSerializer. If that serializer is not a
                        // FlowGraphHasCommentsSerializer, the cast gives null and the next line
                        // throws NullReferenceException.
                        FlowGraphHasCommentsSerializer derivedTypeXmlSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as FlowGraphHasCommentsSerializer;
                        instance = derivedTypeXmlSerializer.CreateInstance(serializationContext, reader, partition);
                    }
                }
            }

            return instance;
        }

        /// <summary>
        /// Creates an instance of the class, this serializer supports.
        /// </summary>
        protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            FlowGraphHasComments modelElement = null;
            // Initialize role array. Can't use ElementFactory.CreateRoleArray
            // since it requires a fully constructed ModelElement instance.
            RoleAssignment[] roleAssignments =
            (
                new RoleAssignment[]
                {
                    // Placeholder role assignments are special - they are replaced at instance creation
                    // time with the proper role assignment handler. We use them
                    // whenever we don't have the implementation of the class yet.
                    RoleAssignment.CreatePlaceholderRoleAssignment(FlowGraphHasComments.FlowGraphDomainRoleId),
                    RoleAssignment.CreatePlaceholderRoleAssignment(FlowGraphHasComments.CommentDomainRoleId),
                }
            );
            modelElement = new FlowGraphHasComments(partition, roleAssignments);

            return modelElement;
        }

        /// <summary>
        /// Creates the derived classes lookup table.
        /// </summary>
        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            derivedClasses = new System.Collections.Generic.Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
            DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(FlowGraphHasComments.DomainClassId);
            // AllDescendants includes indirect subclasses. A tag from any level of the hierarchy
            // is resolved directly here, not by chaining through intermediate serializers.
            var derivedTypes = domainClassInfo.AllDescendants;
            if (null != derivedTypes)
            {
                foreach (DomainClassInfo derivedDomainClassInfo in derivedTypes)
                {
                    Type derivedClassType = derivedDomainClassInfo.ImplementationClass;

                    // Skip abstract types.
                    if (derivedClassType.IsAbstract)
                    {
                        continue;
                    }
                    DomainClassXmlSerializer derivedTypeXmlSerializer = serializationContext.Directory.GetSerializer(derivedDomainClassInfo.Id) as DomainClassXmlSerializer;
                    if (null != derivedTypeXmlSerializer)
                    {
                        string derivedTypeXmlTagName = derivedTypeXmlSerializer.XmlTagName;
                        if (!string.IsNullOrEmpty(derivedTypeXmlTagName))
                        {
                            // Dictionary.Add throws ArgumentException if two concrete descendants
                            // share a tag name under the current culture. Derived tag names must
                            // therefore be distinct.
                            this.derivedClasses.Add(derivedTypeXmlTagName, derivedDomainClassInfo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates a moniker from the reader. If there is no moniker support, default implementation throws NotSupportedException.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="reader">Xml reader</param>
        /// <param name="sourceRolePlayer">We are trying to create a moniker for a target of a relationship. The sourceRolePlayer is the role player in the other role</param>
        /// <param name="relDomainClassId">Domain Class id of the relationship</param>
        /// <param name="partition">Partition in which the moniker will be created</param>
        /// <returns>An instance of a moniker.</returns>
        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            // This relationship has no reference form (see MonikerTagName), so a request to build
            // a moniker from XML is rejected outright.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Creates the derived class monikers lookup table.
        /// </summary>
        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            derivedClassMonikers = new System.Collections.Generic.Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
            DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(FlowGraphHasComments.DomainClassId);
            var derivedTypes = domainClassInfo.AllDescendants;
            if (null != derivedTypes)
            {
                foreach (DomainClassInfo derivedDomainClassInfo in derivedTypes)
                {
                    DomainClassXmlSerializer derivedTypeXmlSerializer = serializationContext.Directory.GetSerializer(derivedDomainClassInfo.Id) as DomainClassXmlSerializer;
                    if (null != derivedTypeXmlSerializer)
                    {
                        string derivedTypeMonikerTagName = derivedTypeXmlSerializer.MonikerTagName;
                        if (!string.IsNullOrEmpty(derivedTypeMonikerTagName))
                        {
                            this.derivedClassMonikers.Add(derivedTypeMonikerTagName, derivedDomainClassInfo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes a moniker for the element. Elements of this relationship cannot be monikerized,
        /// so this only reports that to the serialization context.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="element">Element to write a moniker for</param>
        /// <param name="writer">Xml writer</param>
        /// <param name="sourceRolePlayer">The role player in the other role</param>
        /// <param name="relSerializer">Serializer of the relationship</param>
        public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
        {
            // No moniker is written at all. The context only receives a message naming the comment
            // role, and the writer is left untouched.
            string monikerUniqueString = Resources.ElementComment;
            ActivitySerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, monikerUniqueString);
        }

        /// <summary>
        /// Public entry point for serializing our element to an Xml stream
        /// </summary>
        /// <param name="serializationContext">Serialization context of the serialization process</param>
        /// <param name="element">The root element itself</param>
        /// <param name="writer">The Xml writer</param>
        /// <param name="rootElementSettings">Root serialization settings</param>
        public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            // A link is only written nested inside its flow graph, never as a root element.
            // Writing it as a root is rejected.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Writes properties to the open XML tag as Xml attributes.
        /// </summary>
        protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            base.WritePropertiesAsAttributes(serializationContext, element, writer);
        }

        /// <summary>
        /// Writes elements to the open XML tag as child Xml elements.
        /// </summary>
        protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {

            base.WriteElements(serializationContext, element, writer);
        }

        /// <summary>
        /// Returns the fully qualified type name of the specified element as used
        /// in the Xml serialized-form file. The qualifier is used by automatic
        /// element type resolution.
        /// </summary>
        /// <param name="directory">The DomainXmlSerializerDirectory to use to resolve serializers and QNames</param>
        /// <param name="element">The model element instance we need to write out</param>
        /// <returns>The qualified type name of the flow graph role player, or an empty string</returns>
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

            // The cast yields null for any element that is not a FlowGraphHasComments, and the
            // next line would then throw NullReferenceException. Callers must pass only links of
            // this type.
            FlowGraphHasComments flowGraphHasComments = element as FlowGraphHasComments;
            ModelElement targetMoniker = flowGraphHasComments.FlowGraph;
            // The qualified name is taken from the flow graph role player's serializer, not from
            // the link itself. A link whose flow graph is not set yet produces an empty string.
            if (targetMoniker != null)
            {
                DomainClassXmlSerializer serializer = directory.GetSerializer(targetMoniker.GetDomainClass().Id);
                return serializer.CalculateQualifiedName(directory, targetMoniker);
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the counterpart of CalculateQualifiedName that specifies the type name of the MonikerElementName.
        /// </summary>
        /// <param name="directory">The DomainXmlSerializerDirectory to use to resolve serializers and QNames</param>
        /// <param name="element">The model element instance we need to write out</param>
        /// <returns>The moniker qualifier of the flow graph role player, or an empty string</returns>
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

            FlowGraphHasComments flowGraphHasComments = element as FlowGraphHasComments;
            ModelElement targetMoniker = flowGraphHasComments.FlowGraph;
            // As in CalculateQualifiedName, the qualifier comes from the flow graph role player.
            // It is empty while that role is unset.
            if (targetMoniker != null)
            {
                DomainClassXmlSerializer serializer = directory.GetSerializer(targetMoniker.GetDomainClass().Id);
                return serializer.GetMonikerQualifier(directory, targetMoniker);
            }
            return string.Empty;
        }

        /// <summary>
        /// True means that the Serializer pulls in data for DomainProperties with the IsId=true on the DomainClass
        /// pointed at by this relationship serializer, during relationship deserialization.
        /// </summary>
        public override bool SerializesId
        {
            get
            {
                // No IsId properties of the role players are read while this relationship is
                // deserialized.
                return false;
            }
        }

        /// <summary>
        /// True means that the relationship is serialized in full form.
        /// </summary>
        public override bool UsesFullForm
        {
            get
            {
                // False means the link is written in short form, with the nested comment only and
                // no link element of its own carrying properties.
                return false;
            }
        }
        #endregion DomainXmlSerializer Overrides


    }
}
