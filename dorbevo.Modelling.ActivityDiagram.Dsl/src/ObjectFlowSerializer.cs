using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.ActivityDiagram
{
    /// <summary>
    /// ObjectFlowSerializer serializer class.
    /// </summary>
	public class ObjectFlowSerializer : DomainRelationshipXmlSerializer
	{
        /// <summary>
        /// Maps an element's XML tag name to the domain class it creates, for classes derived from
        /// ObjectFlow. Built lazily by ConstructDerivedClassesLookupTable and cleared by Reset so
        /// it is rebuilt against the current serializer directory.
        /// </summary>
        private Dictionary<string, DomainClassInfo> derivedClasses;
        private Dictionary<string, DomainClassInfo> derivedClassMonikers;

        #region User extensible properties serialization / deserialization

        XmlSerializer customExtensiblePropertySerializer = new XmlSerializer(typeof(List<ExtensiblePropertyInstance>), "dorbevo.Modelling.ActivityDiagram");
        private void WriteExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            customExtensiblePropertySerializer.Serialize(writer, ((IExtensiblePropertiesObject)element).GetExtensiblePropertyInstanceValues());
        }

        private void ReadExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            List<ExtensiblePropertyInstance> instances = null;
            try
            {
                // The extensible-property block is optional. If the next child is not that list,
                // or it cannot be parsed, the exception is swallowed and instances stays null, so
                // the element keeps its current values. MoveToContent skips whitespace after
                // the list only when deserialization succeeded.
                instances = (List<ExtensiblePropertyInstance>)customExtensiblePropertySerializer.Deserialize(reader);
                reader.MoveToContent();
            }
            catch
            {
            }
            if (instances != null)
            {
                ((IExtensiblePropertiesObject)element).SetExtensiblePropertyInstanceValues(instances);
            }
        }
#endregion

        #region User serialization / deserialization

        XmlSerializer customSerializer = new XmlSerializer(typeof(List<StereoType>), "dorbevo.Modelling.ActivityDiagram");

        #endregion //User serialization / deserialization

        /// <summary>
        /// Reads a single instance of the relationship from xml.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="element">Element to read into</param>
        /// <param name="reader">Xml reader</param>
        public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            if (serializationContext == null)
                throw new ArgumentNullException("serializationContext");
            if (element == null)
                throw new ArgumentNullException("element");
            if (reader == null)
                throw new ArgumentNullException("reader");
            ReadPropertiesFromAttributes(serializationContext, element, reader);
            if (!serializationContext.Result.Failed)
            {
                if (!reader.IsEmptyElement)
                {
                    SerializationUtilities.SkipToFirstChild(reader);
                    ReadExtensiblePropertyValues(serializationContext, element, reader);
                    ActivitySerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
                    // Role players are read after the extensible properties and extensions, so the
                    // file must keep that child order: a role-player element that comes earlier is
                    // not found here.
                    ReadTargetRolePlayer(serializationContext, element, reader);
                    // Each pass lets the base class consume the child elements it recognizes.
                    // Anything still sitting on an element afterwards is reported once and
                    // skipped, so an unknown child cannot stop the loop from advancing.
                    while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                    {
                        ReadElements(serializationContext, element, reader);
                        if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                        {
                            ActivitySerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                            SerializationUtilities.Skip(reader);
                        }
                    }
                }
                else
                {
                    // A link element with no children has no role player, so it is reported as a
                    // dangling relationship rather than being created half-connected.
                    ActivitySerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "Activity diagram designer hasn't generated this object's serializer properly.");
                }
            }
            // This always consumes the rest of the link element, including any trailing children,
            // so the caller's reader is left positioned after this element even on failure.
            SerializationUtilities.Skip(reader);
        }

        /// <summary>
        /// Reads the moniker of the role player on the other end of the relationship.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="element">Relationship element</param>
        /// <param name="reader">Xml reader</param>
        protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            if (serializationContext == null)
                throw new ArgumentNullException("serializationContext");
            if (element == null)
                throw new ArgumentNullException("element");
            if (reader == null)
                throw new ArgumentNullException("reader");
            Moniker targetRoleMoniker = null;
            DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(ObjectFlowElement.DomainClassId);
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                // The moniker found in the element is stored under the ObjectFlowFrom role, so
                // this reads the same end that Write serializes from ObjectFlowFrom. Elements that
                // do not produce a moniker are reported as unexpected and skipped until one does.
                targetRoleMoniker = targetSerializer.TryCreateMonikerInstance(serializationContext, reader, ((ObjectFlow)element).ObjectFlowTo, ObjectFlow.DomainClassId, element.Partition);
                if (targetRoleMoniker != null)
                {
                    DomainRoleInfo.SetRolePlayerMoniker(element as ElementLink, ObjectFlow.ObjectFlowFromDomainRoleId, targetRoleMoniker);
                    SerializationUtilities.Skip(reader);
                    break;
                }
                ActivitySerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                SerializationUtilities.Skip(reader);
            }
            if (targetRoleMoniker == null)
            {
                ActivitySerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "Activity diagram designer hasn't generated this object's serializer properly.");
            }
        }

        /// <summary>
        /// Reads properties of the element from the attributes of xml tag.
        /// </summary>
        protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            base.ReadPropertiesFromAttributes(serializationContext, element, reader);
        }

        /// <summary>
        /// Reads elements, those are child of this element.
        /// </summary>
        protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            base.ReadElements(serializationContext, element, reader);
        }

        /// <summary>
        /// Determines whether an instance of the original class was successfully created.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="reader">Xml reader</param>
        /// <param name="partition">The partition with which the element is to be associated.</param>
        public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            if (serializationContext == null)
                throw new ArgumentNullException("serializationContext");
            if(reader == null)
                throw new ArgumentNullException("reader");
            if(partition == null)
                throw new ArgumentNullException("partition");
            return InternalTryCreateInstance(serializationContext, reader, partition, false);
        }

        /// <summary>
        /// Determines whether an instance of the derived class was successfully created.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="reader">Xml reader</param>
        /// <param name="partition">The partition with which the new element is to be associated.</param>
        public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            if (serializationContext == null)
                throw new ArgumentNullException("serializationContext");
            if(reader == null)
                throw new ArgumentNullException("reader");
            if(partition == null)
                throw new ArgumentNullException("partition");
            return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
        }

        /// <summary>
        /// Creates an instance of the specified class and adds it to the specified partition.
        /// </summary>
        private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
        {
            ModelElement result = null;
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                String elementName = reader.LocalName;
                // Tag names are compared with the current culture, and the derived-class table
                // uses the same comparer, so both lookups match the same names. When
                // derivedTypesOnly is true the base tag is never accepted, even if it matches.
                if (!derivedTypesOnly && String.Compare(elementName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
                {
                    result = this.CreateInstance(serializationContext, reader, partition);
                }
                else
                {
                    if (this.derivedClasses == null)
                        ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
                    DomainClassInfo derivedClass = null;
                    // An unknown tag name leaves result null. Callers treat that as "not an
                    // ObjectFlow element" rather than as an error.
                    if (this.derivedClasses.TryGetValue(elementName, out derivedClass))
                    {
                        if (derivedClass != null)
                        {
                            // The serializer registered for the derived class is expected to be an
                            // ObjectFlowSerializer or a subclass. A different serializer type
                            // gives null here.
                            ObjectFlowSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ObjectFlowSerializer;
                            result = serializer.CreateInstance(serializationContext, reader, partition);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Creates an instance of the original class.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="reader">Xml reader</param>
        /// <param name="partition">The partition with which the new element is to be associated.</param>
        protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            // Both ends start as placeholders. They are resolved later from the monikers set in
            // ReadTargetRolePlayer, after the elements they point to exist.
            RoleAssignment[] roleAssignments = new RoleAssignment[]{
                RoleAssignment.CreatePlaceholderRoleAssignment(ObjectFlow.ObjectFlowToDomainRoleId),
                RoleAssignment.CreatePlaceholderRoleAssignment(ObjectFlow.ObjectFlowFromDomainRoleId),
            };
            return new ObjectFlow(partition, roleAssignments);
        }

        /// <summary>
        /// Constructs hashtable of derived classes.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="domainDataDirectory">Domain data directory.</param>
        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
            DomainClassInfo relInfo = domainDataDirectory.GetDomainClass(ObjectFlow.DomainClassId);
            ReadOnlyCollection<DomainClassInfo> descendantCollection = relInfo.AllDescendants;
            if (descendantCollection != null)
            {
                foreach (DomainClassInfo element in descendantCollection)
                {

                    Type elementType = element.ImplementationClass;
                    // Abstract classes cannot be instantiated, and classes without a serializer or
                    // tag name cannot be matched from XML, so none of them are entered in the
                    // table. Two descendants with the same tag name make Add throw.
                    if (elementType.IsAbstract)
                        continue;
                    DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(element.Id);
                    if (serializer == null)
                        continue;
                    String xmlTagName = serializer.XmlTagName;
                    if (String.IsNullOrEmpty(xmlTagName))
                        continue;
                    derivedClasses.Add(xmlTagName, element);
                }
            }
        }

        /// <summary>
        /// Creates instance of the original target moniker class. This method serves as a factory method for the relationship.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="reader">Xml reader</param>
        /// <param name="sourceRolePlayer">Source role player of the relationship.</param>
        /// <param name="relDomainClassId">Domain class id of the relationship.</param>
        /// <param name="partition">Target partition</param>
        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            // Links of this kind are never referenced by moniker, so this factory must not be
            // reached.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Constructs hashtable of derived moniker classes.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="domainDataDirectory">Domain data directory.</param>
        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
            DomainClassInfo relInfo = domainDataDirectory.GetDomainClass(ObjectFlow.DomainClassId);
            ReadOnlyCollection<DomainClassInfo> descendantCollection = relInfo.AllDescendants;
            if (descendantCollection != null)
            {
                foreach (DomainClassInfo element in descendantCollection)
                {
                    DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(element.Id);
                    if (serializer == null)
                        continue;
                    String monikerTagName = serializer.MonikerTagName;
                    // MonikerTagName is empty for this class, so only descendants that declare
                    // their own moniker tag end up in this table.
                    if (String.IsNullOrEmpty(monikerTagName))
                        continue;
                    derivedClassMonikers.Add(monikerTagName, element);
                }
            }
        }

        /// <summary>
        /// Writes unqualified moniker for a given element.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="element">Element</param>
        /// <param name="writer">Xml writer.</param>
        /// <param name="sourceRolePlayer">Source role player</param>
        /// <param name="relSerializer">Relationship serializer</param>
        public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
        {
            // Writing a moniker for this link is not supported. The call reports a serialization
            // message instead of writing anything.
            ActivitySerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "Activity diagram designer hasn't generated this object's serializer properly.");
        }

        /// <summary>
        /// Writes out a single instance of the element.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="element">Element</param>
        /// <param name="writer">Xml writer.</param>
        /// <param name="rootElementSettings">Root element settings.</param>
        public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            if (serializationContext == null)
                throw new ArgumentNullException("serializationContext");
            if(element == null)
                throw new ArgumentNullException("element");
            if(writer == null)
                throw new ArgumentNullException("writer");
            // If the rootElementSettings is non-null, it means we are serializing the root version of the element.
            if (rootElementSettings != null && !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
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
                // ToString(4) always writes all four version parts, for example 1.0.0.0.
                writer.WriteAttributeString("ModelDiagramMappingVersion", rootElementSettings.Version.ToString(4));
            }
            WritePropertiesAsAttributes(serializationContext, element, writer);

            // Extensions are written only for a root element, but Read always tries to read them.
            // That is why the reader tolerates their absence.
            if ((rootElementSettings != null) && !serializationContext.Result.Failed)
            {
                ActivitySerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
            }
            // The write order here, attributes, extensions, extensible properties, role-player
            // moniker, then child elements, has to match the order Read expects.
            WriteExtensiblePropertyValues(serializationContext, element, writer, rootElementSettings);

            ObjectFlow link = element as ObjectFlow;
            // Only the ObjectFlowFrom end is written. Its moniker is written by that element's own
            // serializer, with ObjectFlowTo passed as the element it is written from.
            ModelElement sourceRolePlayer = link.ObjectFlowFrom;
            DomainClassXmlSerializer serializerFor_PluginS = serializationContext.Directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
            serializerFor_PluginS.WriteMoniker(serializationContext, sourceRolePlayer, writer, link.ObjectFlowTo, this);
            if (!serializationContext.Result.Failed)
                WriteElements(serializationContext, element, writer);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes properties of the element as the attributes of xml tag. Element name has
        /// already been written. Tag is still open.
        /// </summary>
        protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            base.WritePropertiesAsAttributes(serializationContext, element, writer);
        }

        /// <summary>
        /// Write elements, those are child of this element. Element name has
        /// already been written. Tag is still open.
        /// </summary>
        protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            base.WriteElements(serializationContext, element, writer);
        }

        /// <summary>
        /// Calculated qualified name for given element.
        /// </summary>
        /// <param name="directory">Xml serializer directory.</param>
        /// <param name="element">Element to qualify.</param>
        /// <returns>element's moniker</returns>
        public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            if (directory == null)
                throw new ArgumentNullException("directory");
            if(element == null)
                throw new ArgumentNullException("element");
            ObjectFlow link = element as ObjectFlow;
            // The qualified name is borrowed from the ObjectFlowTo element, so a link with no
            // target has an empty name.
            ModelElement targetRolePlayer = link.ObjectFlowTo;
            if (targetRolePlayer != null)
            {
                DomainClassXmlSerializer serializer = directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
                return serializer.CalculateQualifiedName(directory, targetRolePlayer);
            }
            return string.Empty;
        }

        /// <summary>
        /// Gets qualifier part of a moniker, that is provided with monikers from inside of serializer of
        /// the specified element.
        /// </summary>
        /// <param name="directory">Xml serializer directory.</param>
        /// <param name="element">Element, to calculate qualifier for.</param>
        /// <returns></returns>
        public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            if (directory == null)
                throw new ArgumentNullException("directory");
            if (element == null)
                throw new ArgumentNullException("element");
            ObjectFlow link = element as ObjectFlow;
            ModelElement targetRolePlayer = link.ObjectFlowTo;
            if (targetRolePlayer != null)
            {
                DomainClassXmlSerializer serializer = directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
                return serializer.GetMonikerQualifier(directory, targetRolePlayer);
            }
            return string.Empty;
        }

        /// <summary>
        /// Creates moniker instance from string monikerString.
        /// and adds it to store. monikerString could be qualified or non-qualified.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="sourceElement">Source element</param>
        /// <param name="domainClassId">Class id of reference</param>
        /// <param name="monikerString">String to read moniker from</param>
        /// <param name="store">Store to add moniker to.</param>
        /// <returns>New instance of moniker.</returns>
        public override Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, String monikerString, Store store)
        {
            if (serializationContext == null)
                throw new ArgumentNullException("serializationContext");
            if (sourceElement == null)
                throw new ArgumentNullException("sourceElement");
            // An empty moniker string is rejected with the same exception as null.
            if (string.IsNullOrEmpty(monikerString))
                throw new ArgumentNullException("monikerString");
            if (store == null)
                throw new ArgumentNullException("store");
            MonikerKey monikerKey = null;
            // A relative moniker is prefixed with the source element's qualifier. For example,
            // qualifier "A" and moniker "b" become "A.b". A fully qualified string is used
            // unchanged.
            if (SimpleMonikerResolver.IsFullyQualified(monikerString))
            {
                monikerKey = new MonikerKey(monikerString, ObjectFlow.DomainClassId, domainClassId, store);
            }
            else
            {
                DomainClassXmlSerializer sourceSerializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
                String qualifier = sourceSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
                monikerKey = new MonikerKey(String.Format(CultureInfo.CurrentCulture, "{0}.{1}", qualifier, monikerString), ObjectFlow.DomainClassId, domainClassId, store);
            }
            return new Moniker(monikerKey, store);
        }

        /// <summary>
        /// Xml tag name of root element.
        /// </summary>
        public override string XmlTagName
        {
            [DebuggerStepThrough]
            get
            {
                return "objectFlow";
            }
        }

        /// <summary>
        /// Xml tag name of moniker element.
        /// </summary>
        public override string MonikerTagName
        {
            [DebuggerStepThrough]
            get
            {
                // Empty because this relationship is never written as a moniker element.
                // ConstructDerivedClassMonikersLookupTable skips classes that have an empty tag
                // here.
                return String.Empty;
            }
        }

        /// <summary>
        /// Attribute name in moniker element, that points to the main part of moniker.
        /// </summary>
        public override string MonikerAttributeName
        {
            [DebuggerStepThrough]
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// True, if serializer needs id to be serialized.
        /// </summary>
        public override bool SerializesId
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// True, if serializer should to write full form of moniker elements, even in case of empty qualifiers.
        /// </summary>
        public override bool UsesFullForm
        {
            get
            {
                // Even when the qualifier is empty, moniker elements are written in their full
                // form.
                return true;
            }
        }


        /// <summary>
        /// Reset serializer.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            // Both lookup tables are dropped so the next read rebuilds them from the current
            // directory.
            this.derivedClasses = null;
            this.derivedClassMonikers = null;
        }
    }
}
