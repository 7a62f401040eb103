namespace dorbevo.Modelling.UseCases
{
    using System;
    using System.Xml;
    using System.Collections.Generic;
    using System.Globalization;
    
    using Microsoft.VisualStudio.Modeling;
    using dorbevo.Modelling.UseCases;
    
    
    /// <summary>
    /// Serializer for UseCaseElement
    /// </summary>
    public class UseCaseElementSerializer : CommentedElementSerializer
    {
        
        private Dictionary<string, DomainClassInfo> derivedClasses;
        
        private Dictionary<string, DomainClassInfo> derivedClassMonikers;
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public UseCaseElementSerializer()
        {
        }
        
        /// <summary>
        /// Resets the cached lookup tables.
        /// </summary>
          
        public override void Reset()
        {
            // Both lookup tables are dropped, so the next lookup rebuilds them against the
            // directory in use at that time.
            base.Reset();
            this.derivedClasses = null;
            this.derivedClassMonikers = null;
        }
        
        /// <summary>
        /// This serializer's XML element tag name.
        /// </summary>
        public override string XmlTagName
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                // The empty tag name keeps this class out of the tag lookup tables that the base
                // classes build. Only descendants with their own tag names are created from XML.
                return string.Empty;
            }
        }
        
        /// <summary>
        /// This serializer's XML tag name for Monikers.
        /// </summary>
        public override string MonikerTagName
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                // The empty moniker tag means a reference can name a descendant but never this
                // class itself.
                return string.Empty;
            }
        }
        
        public override string MonikerAttributeName
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                // An empty attribute name means CreateMonikerInstance on this class reads no
                // usable attribute. Descendants supply the real name.
                return string.Empty;
            }
        }
        
        /// <summary>
        /// Reads the xml into the instance of a model elemnet.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="element">Model element instance</param>
        /// <param name="reader">Caller should set the XmlReader at the start of the element whose content to read from.</param>
        public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            // Full elements of this class are never read directly. Only the property and child
            // hooks below are reached, through descendant serializers.
            throw new NotSupportedException();
        }
        
        /// <summary>
        /// Reads the XML content of attribute based properties. 
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="element">Model element instance</param>
        /// <param name="reader">Caller should set the XmlReader at the start of the element whose content to read from.</param>
        protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            base.ReadPropertiesFromAttributes(serializationContext, element, reader);
            UseCaseElement instance = element as UseCaseElement;
            
            if (!serializationContext.Result.Failed)
            {
                // A null result means the attribute is absent, and Kind is then left as it is.
                string attribute = UseCasesSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "KindDomainProperty");
                if (attribute != null)
                {
                    string typedValue;
                    // A value that cannot be converted is reported and ignored, so Kind keeps
                    // whatever value it had before.
                    if (SerializationUtilities.TryGetValue(serializationContext, attribute, out typedValue))
                    {
                        instance.Kind = typedValue;
                    }
                    else
                    {
                        UseCasesSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "KindDomainProperty", typeof(string), attribute);
                    }
                }
            }
        }
        
        /// <summary>
        /// Reads the XML content of element based properties, embedded model element children and element links. 
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="element">Model element instance</param>
        /// <param name="reader">Caller should set the XmlReader at the start of the element whose content to read from.</param>
        protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            base.ReadElements(serializationContext, element, reader);
            UseCaseElement instance = element as UseCaseElement;
            
            if (!serializationContext.Result.Failed)
            {
                if (!reader.EOF && (XmlNodeType.Element == reader.NodeType))
                {
                    UseCaseElementSerializer.ReadChildElements(serializationContext, instance, reader);
                }
            }
        }
        
        private static void ReadChildElements(SerializationContext serializationContext, UseCaseElement element, XmlReader reader)
        {
            // Each pass must consume one element, otherwise the loop would not advance. Every
            // branch either skips or reads its element. Any failure recorded in the context stops
            // reading at once.
            while (!serializationContext.Result.Failed && !reader.EOF && (XmlNodeType.Element == reader.NodeType))
            {
                switch (reader.LocalName)
                {
                    case "Generalization":
                        if (reader.IsEmptyElement)
                        {
                            SerializationUtilities.Skip(reader);
                        }
                        else
                        {
                            // For a non-empty wrapper, the reader steps into its first child,
                            // reads every link, and then Skip moves past the wrapper's end tag. An
                            // empty wrapper is skipped whole, because it has no children and no
                            // end tag.
                            SerializationUtilities.SkipToFirstChild(reader);
                            ReadGeneralizationInstances(serializationContext, element, reader);
                            SerializationUtilities.Skip(reader);
                        }
                        break;
                    case "Association":
                        if (reader.IsEmptyElement)
                        {
                            SerializationUtilities.Skip(reader);
                        }
                        else
                        {
                            // The same wrapper handling as for Generalization applies here.
                            SerializationUtilities.SkipToFirstChild(reader);
                            ReadAssociationInstances(serializationContext, element, reader);
                            SerializationUtilities.Skip(reader);
                        }
                        break;
                    default:
                        // An unknown tag ends this loop without consuming it, leaving the reader
                        // there for whatever reads after this serializer.
                        return;
                }
            }
        }
        
        private static void ReadGeneralizationInstances(SerializationContext serializationContext, UseCaseElement element, XmlReader reader)
        {
            while (!serializationContext.Result.Failed && !reader.EOF && (XmlNodeType.Element == reader.NodeType))
            {
                DomainClassXmlSerializer domainSerializer = serializationContext.Directory.GetSerializer(Generalization.DomainClassId);
                // The serializer decides from the current tag whether this is a full
                // Generalization element. When it is, the reader is left at that element for the
                // Read call below.
                Generalization instance = domainSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as Generalization;
                if (instance != null)
                {
                    // The subtype role is set before the link is read, so this element is already
                    // attached when the link's own content, such as the supertype reference, is
                    // filled in.
                    DomainRoleInfo.SetRolePlayer(instance, Generalization.SubtypeDomainRoleId, element);
                    DomainClassXmlSerializer serializerForClass = serializationContext.Directory.GetSerializer(instance.GetDomainClass().Id);
                    serializerForClass.Read(serializationContext, instance, reader);
                }
                else
                {
                    DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(UseCaseElement.DomainClassId);
                    // TryCreateInstance gives null when the child tag is not a full link form. The
                    // child is then read as a short reference to another use-case element. If that
                    // also gives null, the child is skipped so the loop can move on.
                    Moniker moniker = serializer.TryCreateMonikerInstance(serializationContext, reader, element, Generalization.DomainClassId, element.Partition);
                    if (moniker != null)
                    {
                        // Create the relationship.
                        UseCasesSerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(Generalization));
                        // A short reference instead of a full link element still yields a
                        // Generalization link: this element plays the subtype role and the moniker
                        // stands in for the supertype until references are resolved. A warning is
                        // reported first, but reading goes on.
                        new Generalization(element.Partition, new RoleAssignment(Generalization.SubtypeDomainRoleId, element), new RoleAssignment(Generalization.SuperTypeDomainRoleId, moniker));
                        SerializationUtilities.Skip(reader);
                    }
                    else
                    {
                        SerializationUtilities.Skip(reader);
                    }
                }
            }
        }
        
        private static void ReadAssociationInstances(SerializationContext serializationContext, UseCaseElement element, XmlReader reader)
        {
            while (!serializationContext.Result.Failed && !reader.EOF && (XmlNodeType.Element == reader.NodeType))
            {
                DomainClassXmlSerializer domainSerializer = serializationContext.Directory.GetSerializer(Association.DomainClassId);
                Association instance = domainSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as Association;
                if (instance != null)
                {
                    // This element is set as the "from" end before the link's content is read. The
                    // "to" end comes from the link's own XML.
                    DomainRoleInfo.SetRolePlayer(instance, Association.AssociationFromDomainRoleId, element);
                    DomainClassXmlSerializer serializerForClass = serializationContext.Directory.GetSerializer(instance.GetDomainClass().Id);
                    serializerForClass.Read(serializationContext, instance, reader);
                }
                else
                {
                    DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(UseCaseElement.DomainClassId);
                    Moniker moniker = serializer.TryCreateMonikerInstance(serializationContext, reader, element, Association.DomainClassId, element.Partition);
                    if (moniker != null)
                    {
                        // Create the relationship.
                        UseCasesSerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(Association));
                        // As with Generalization, a short reference turns into an Association from
                        // this element to the moniker's target, after a warning.
                        new Association(element.Partition, new RoleAssignment(Association.AssociationFromDomainRoleId, element), new RoleAssignment(Association.AssociationToDomainRoleId, moniker));
                        SerializationUtilities.Skip(reader);
                    }
                    else
                    {
                        SerializationUtilities.Skip(reader);
                    }
                }
            }
        }
        
        /// <summary>
        /// Default instance factory- return an instance for partition.
        /// </summary>
        /// <param name="serializationContext">Serialization Context</param>
        /// <param name="reader">Reader to read the instance descriptor from.</param>
        /// <param name="partition">Partition into which the instance is to be deserialized.</param>
        /// <returns>ModelElement</returns>
        /// <remarks>This will be invoked from the DeserializerLink.Read\DeserializerElement.Read methods only if the serialized element
        /// is not a plain reference i.e. it is a( nested) element or the moniker wrapper element.
        /// The implementation is required to NOT call Read- this is already scheduled for deserialization.</remarks>
        protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            // Instances are created only through descendant serializers.
            throw new NotSupportedException();
        }
        
        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            // Keys are compared with the current culture, so tag matching follows the culture the
            // process runs under.
            this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
            DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(UseCaseElement.DomainClassId);
            System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;
            if (allDescendants != null)
            {
                foreach (DomainClassInfo descendant in allDescendants)
                {
                    // Only classes that can be instantiated are listed. A descendant with no
                    // serializer or no tag name is left out.
                    if (!descendant.ImplementationClass.IsAbstract)
                    {
                        DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendant.Id);
                        if (serializer != null)
                        {
                            string xmlTagName = serializer.XmlTagName;
                            if (!string.IsNullOrEmpty(xmlTagName))
                            {
                                // Two descendants with the same tag name make Add throw while the
                                // table is being built.
                                this.derivedClasses.Add(xmlTagName, descendant);
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Serializes the instance according to the moniker provided as monikerizedRolePlayer.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="reader">XmlReader to read from.</param>
        /// <param name="sourceRolePlayer">Instance playing the opposite role for monikerizedRolePlayer and providing the qualifier name.</param>
        /// <param name="relDomainClassId">relDomainClassId for the relationship containing the monikerizedRolePlayer.</param>
        /// <param name="partition">Partition into which the instance is to be deserialized.</param>
        /// <remarks>The caller is resposible for disposing the returned instance</remarks>
        /// <returns>ModelElement; null if reader does not point to a valid monikerized element.</returns>
        public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            if (serializationContext == null)
            {
                throw new ArgumentNullException("serializationContext");
            }
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            if (sourceRolePlayer == null)
            {
                throw new ArgumentNullException("element");
            }
            if (partition == null)
            {
                throw new ArgumentNullException("partition");
            }
            Moniker result = null;
            if (!serializationContext.Result.Failed && !reader.EOF && (XmlNodeType.Element == reader.NodeType))
            {
                string name = reader.LocalName;
                // The table is built lazily on first use and kept until Reset clears it. It
                // depends on the serializer directory of the first context that reaches this
                // point.
                if (this.derivedClassMonikers == null)
                {
                    this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
                }
                DomainClassInfo derivedMonikerInfo = null;
                // The lookup key is the local tag name, so two descendant classes cannot share a
                // moniker tag. Add would throw while the table is being built. A tag that matches
                // no descendant leaves the result null, and callers then skip the element.
                if (this.derivedClassMonikers.TryGetValue(name, out derivedMonikerInfo) && (derivedMonikerInfo != null))
                {
                    // The serializer registered for the descendant builds the moniker, so the
                    // subclass supplies its own attribute name.
                    UseCaseElementSerializer serializer = serializationContext.Directory.GetSerializer(derivedMonikerInfo.Id) as UseCaseElementSerializer;
                    result = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                }
            }
            return result;
        }
        
        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            UseCasesSerializationHelper helper = UseCasesSerializationHelper.Instance;
            string monikerString = helper.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
            // An empty attribute counts the same as a missing one. It is reported, and null makes
            // the caller skip the element.
            if (string.IsNullOrEmpty(monikerString))
            {
                UseCasesSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
                return null;
            }
            DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
            // The moniker string is only stored here, not resolved. The relationship serializer
            // qualifies it against sourceRolePlayer, so the same name can point to different
            // targets under different models.
            Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, UseCaseElement.DomainClassId, monikerString, partition.Store);
            // Location, line and column are stored so that an unresolved reference can be reported
            // at its place in the file. Line data exists only when the reader implements
            // IXmlLineInfo.
            moniker.Location = serializationContext.Location;
            System.Xml.IXmlLineInfo xmlLineInfo = reader as System.Xml.IXmlLineInfo;
            if (xmlLineInfo != null)
            {
                moniker.Line = xmlLineInfo.LineNumber;
                moniker.Column = xmlLineInfo.LinePosition;
            }
            return moniker;
        }
        
        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
            DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(UseCaseElement.DomainClassId);
            System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;
            if (allDescendants != null)
            {
                foreach (DomainClassInfo descendant in allDescendants)
                {
                    DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendant.Id);
                    if (serializer != null)
                    {
                        string monikerTag = serializer.MonikerTagName;
                        if (!string.IsNullOrEmpty(monikerTag))
                        {
                            this.derivedClassMonikers.Add(monikerTag, descendant);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Writes the moniker for specified model element to the supplied Xml writer.
        /// </summary>
        /// <param name="serializationContext">Serialization Context</param>
        /// <param name="element">Model element instance for which to write the Moniker</param>
        /// <param name="writer">Xml writer</param>
        /// <param name="sourceRolePlayer">Model element instance playing the opposite role to <paramref name="element"/></param>
        /// <param name="relSerializer">RelSerializer providing context in which the moniker writing is occurring.</param>
        public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
        {
            // A reference to this element cannot be written in short form. An error is reported
            // instead and nothing is written, so links to it must be written in full.
            UseCasesSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "UseCaseElement");
        }
        
        /// <summary>
        /// Serialize the instance.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="element">Model element instance to be serialized.</param>
        /// <param name="writer">Xml Writer to serialize to.</param>
        /// <param name="rootElementSettings">RootElementSettings.</param>
        public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            // Only the attribute and element hooks below take part in writing, called from
            // descendant serializers.
            throw new NotSupportedException();
        }
        
        /// <summary>
        /// Writes attribute based XML properties.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="element">Model element instance to be serialized.</param>
        /// <param name="writer">Xml Writer to serialize to.</param>
        protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            base.WritePropertiesAsAttributes(serializationContext, element, writer);
            UseCaseElement loc_instance = element as UseCaseElement;
            if (!serializationContext.Result.Failed)
            {
                string loc_kind = loc_instance.Kind;
                if (!serializationContext.Result.Failed && loc_kind != null)
                {
                    // The Kind attribute is left out when it equals the default "String", unless
                    // optional defaults are requested. Reading relies on the absent attribute
                    // leaving Kind at that default. A null Kind is never written.
                    if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(loc_kind, "String") != 0)
                    {
                        UseCasesSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "KindDomainProperty", loc_kind);
                    }
                }
            }
        }
        
        /// <summary>
        /// Writes element based XML properties, embedded model element children and element links. 
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="element">Model element instance to be serialized.</param>
        /// <param name="writer">Xml Writer to serialize to.</param>
        protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            base.WriteElements(serializationContext, element, writer);
            UseCaseElement instance = element as UseCaseElement;
            
            if (!serializationContext.Result.Failed)
            {
                UseCaseElementSerializer.WriteChildElements(serializationContext, instance, writer);
            }
        }
        
        private static void WriteChildElements(SerializationContext serializationContext, UseCaseElement element, XmlWriter writer)
        {
            {
                System.Collections.ObjectModel.ReadOnlyCollection<Generalization> relatedLinks = Generalization.GetLinksToSuperTypes(element);
                // The wrapper is written only when at least one link exists, which matches the
                // reader treating a missing wrapper as no links.
                if (!serializationContext.Result.Failed && relatedLinks.Count > 0)
                {
                    writer.WriteStartElement("Generalization");
                    foreach (Generalization domainInstance in relatedLinks)
                    {
                        // After a failure no further links are written, but the wrapper is still
                        // closed, so the XML stays well formed.
                        if (serializationContext.Result.Failed)
                        {
                            break;
                        }
                        DomainClassXmlSerializer serializerForClass = serializationContext.Directory.GetSerializer(domainInstance.GetDomainClass().Id);
                        // Each link is written by the serializer for its own class, so links of a
                        // derived relationship class keep their tag and properties.
                        serializerForClass.Write(serializationContext, domainInstance, writer);
                    }
                    writer.WriteEndElement();
                }
            }
            {
                System.Collections.ObjectModel.ReadOnlyCollection<Association> relatedLinks = Association.GetLinksToAssociationTo(element);
                // Only Association links where this element is the "from" end are written here.
                // The other end writes nothing for this link, so each link is stored once.
                if (!serializationContext.Result.Failed && relatedLinks.Count > 0)
                {
                    writer.WriteStartElement("Association");
                    foreach (Association domainInstance in relatedLinks)
                    {
                        if (serializationContext.Result.Failed)
                        {
                            break;
                        }
                        DomainClassXmlSerializer serializerForClass = serializationContext.Directory.GetSerializer(domainInstance.GetDomainClass().Id);
                        serializerForClass.Write(serializationContext, domainInstance, writer);
                    }
                    writer.WriteEndElement();
                }
            }
        }
        
        /// <summary>
        /// Generates a qualifiable name for model element.
        /// </summary>
        /// <param name="directory">XmlSerializer directory.</param>
        /// <param name="element">Model element instance for which to generate the qualified name.</param>
        /// <returns></returns>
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
            UseCaseElement instance = element as UseCaseElement;
            string name = instance.Name;
            string parentName = null;
            // The qualified name is built recursively through the owning model's serializer, so
            // the format of the parent name depends on that serializer.
            ModelElement parent = instance.UseCaseModel;
            
            if (parent != null)
            {
                DomainClassXmlSerializer serializer = directory.GetSerializer(parent.GetDomainClass().Id);
                parentName = serializer.CalculateQualifiedName(directory, parent);
            }
            
            if (String.IsNullOrEmpty(parentName))
            {
                // An element with no model, or whose model has an empty qualified name, gets a
                // rooted name. For example, "Login" becomes "/Login". A null Name gives "/".
                return String.Format(CultureInfo.CurrentCulture, "/{0}", name);
            }
            else
            {
                if (SimpleMonikerResolver.IsFullyQualified(parentName))
                {
                    // A fully qualified parent name already ends in a way that lets the child name
                    // be appended directly. A relative one needs a separator. For example, parent
                    // "M" and name "Login" give "M/Login".
                    return String.Format(CultureInfo.CurrentCulture, "{0}{1}", parentName, name);
                }
                else
                {
                    return String.Format(CultureInfo.CurrentCulture, "{0}/{1}", parentName, name);
                }
            }
        }
        
        /// <summary>
        /// Gets the Moniker qualifier.
        /// </summary>
        /// <param name="directory">Serialization directory.</param>
        /// <param name="element">Model element instance to use for determining the moniker qualifier.</param>
        /// <returns>The moniker qualifier. Can be empty string but should not be null.</returns>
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
            UseCaseElement instance = element as UseCaseElement;
            // The qualifier is taken from the owning model, so elements of one model share a
            // qualifier. An element with no model gets an empty string, never null.
            ModelElement model = instance.UseCaseModel;
            
            if (model != null)
            {
                DomainClassXmlSerializer serializer = directory.GetSerializer(model.GetDomainClass().Id);
                return serializer.GetMonikerQualifier(directory, model);
            }
            
            return string.Empty;
        }
    }
}
