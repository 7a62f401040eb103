namespace dorbevo.Modelling.ActivityDiagram
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.Xml;
    using Microsoft.VisualStudio.Modeling;
    using Microsoft.VisualStudio.Modeling.Diagrams;

    /// <summary>
    /// Serializes instances of the MergeBranchShape class.
    /// </summary>
    public class MergeBranchShapeSerializer : ImageShapeSerializer
    {
        /// <summary>
        /// A lookup table with DomainClassInfo instances as values and their corresponding XML tag names as keys.
        /// </summary>
        private Dictionary<string, DomainClassInfo> derivedClasses;

        /// <summary>
        /// A lookup table with DomainClassInfo instances as values and their corresponding XML moniker tag names as keys.
        /// </summary>
        private Dictionary<string, DomainClassInfo> derivedClassMonikers;

        /// <summary>
        /// Initializes a new instance of the <see cref="MergeBranchShapeSerializer"/> class.
        /// </summary>
        public MergeBranchShapeSerializer()
        {
        }

        /// <summary>
        /// Gets the name of the XML tag name.
        /// </summary>
        public override string XmlTagName
        {
            [DebuggerStepThrough]
            get
            {
                return "mergeBranchShape";
            }
        }

        /// <summary>
        /// Gets the name of the moniker tag.
        /// </summary>
        public override string MonikerTagName
        {
            [DebuggerStepThrough]
            get
            {
                return "mergeBranchShapeMoniker";
            }
        }

        /// <summary>
        /// Gets the name of the moniker attribute name.
        /// </summary>
        public override string MonikerAttributeName
        {
            [DebuggerStepThrough]
            get
            {
                return "dslMoniker";
            }
        }

        /// <summary>
        /// Reinitializes this serializer instance so that it can be reused for another serialization or deserialization action.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            // Clearing the tables makes the next use rebuild them from the current domain data
            // directory.
            this.derivedClasses = null;
            this.derivedClassMonikers = null;
        }

        /// <summary>
        /// Reads the specified XML data into the given model element.
        /// </summary>
        /// <param name="serializationContext">A serialization context.</param>
        /// <param name="element">The model element to read data into.</param>
        /// <param name="reader">An XmlReader.</param>
        public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            if (serializationContext == null)
            {
                throw new System.ArgumentNullException("serializationContext");
            }

            if (element == null)
            {
                throw new System.ArgumentNullException("element");
            }

            if (reader == null)
            {
                throw new System.ArgumentNullException("reader");
            }

            // Attributes are read before any child element, while the reader is still on the start
            // tag, because SkipToFirstChild moves it off the element.
            base.ReadPropertiesFromAttributes(serializationContext, element, reader);

            // Read sub-elements
            if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
            {
                SerializationUtilities.SkipToFirstChild(reader);

                // read any extensions
                ActivitySerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);

                while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                {
                    this.ReadElements(serializationContext, element, reader);

                    // Anything ReadElements left on an element node is unknown to it; it is
                    // reported and skipped so the loop moves on instead of stopping on the same
                    // node.
                    if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                    {
                        ActivitySerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                        SerializationUtilities.Skip(reader);
                    }
                }
            }

            // Leaves the reader past this element's end tag, which the caller expects whether or
            // not reading succeeded.
            SerializationUtilities.Skip(reader);
        }

        #region Create Instances methods

        /// <summary>
        /// Attempts to create an instance for the specified XML tag name.
        /// The current XML element has no name qualifier.
        /// Derived classes are checked using lookup tables derived from the model.
        /// </summary>
        /// <param name="serializationContext">A serialization context.</param>
        /// <param name="reader">An XmlReader.</param>
        /// <param name="partition">The partition the instance will be part of.</param>
        /// <returns>The new instance, or null if an instance could not be created.</returns>
        public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            if (serializationContext == null)
            {
                throw new System.ArgumentNullException("serializationContext");
            }

            if (reader == null)
            {
                throw new System.ArgumentNullException("reader");
            }

            if (partition == null)
            {
                throw new System.ArgumentNullException("partition");
            }

            ModelElement result = null;
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                string elementName = reader.LocalName;
                // The element's own tag is checked first, so derived lookups are only needed for
                // other tag names.
                if (string.Compare(elementName, this.XmlTagName, System.StringComparison.CurrentCulture) == 0)
                {   // The most common case, no need to check derived serializers
                    result = this.CreateInstance(serializationContext, reader, partition);
                }
                else
                {   // Check derived serializers
                    // The table is built on first use and kept until Reset clears it, so it
                    // reflects the domain classes and serializers known when the first unknown tag
                    // was seen.
                    if (this.derivedClasses == null)
                    {
                        this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
                    }

                    DomainClassInfo derivedDomainClass = null;
                    // A tag that is neither this serializer's own name nor a derived class's name
                    // leaves the result null, so the caller decides how to treat the element.
                    if (this.derivedClasses.TryGetValue(elementName, out derivedDomainClass) && derivedDomainClass != null)
                    {
                        // The serializer found for the derived class must itself be a
                        // MergeBranchShapeSerializer; if the directory returns another type, the
                        // cast yields null and the next line throws NullReferenceException.
                        MergeBranchShapeSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id) as MergeBranchShapeSerializer;
                        result = derivedSerializer.CreateInstance(serializationContext, reader, partition);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Constructs a lookup table of classes derived from this one.
        /// Derived classes use this collection of derived classes' info to determine additional element names that can be serialized.
        /// </summary>
        /// <param name="serializationContext">A serialization context.</param>
        /// <param name="domainDataDirectory">The domain data directory containing information about all the classes in the domain.</param>
        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            this.derivedClasses = new Dictionary<string, DomainClassInfo>(System.StringComparer.CurrentCulture);

            // Construct a list of all the descendants of this serializer in depth-first order
            // The ordering of the list will ensure that, for each element name used in the grammar, the first encountered DomainClassInfo in the list will be that of the class that should be serialized for the element
            DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(MergeBranchShape.DomainClassId);
            System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> descendants = domainClass.AllDescendants;
            if (descendants != null)
            {
                foreach (DomainClassInfo descendantClass in descendants)
                {
                    Type implClass = descendantClass.ImplementationClass;
                    // Abstract descendants are left out because no instance of them can be created
                    // from an element.
                    if (!implClass.IsAbstract)
                    {
                        DomainClassXmlSerializer descendantSerializer = serializationContext.Directory.GetSerializer(descendantClass.Id);
                        if (descendantSerializer != null)
                        {
                            string elementName = descendantSerializer.XmlTagName;
                            if (!string.IsNullOrEmpty(elementName))
                            {
                                // Dictionary.Add throws ArgumentException on a duplicate key, so
                                // two concrete descendants whose serializers report the same XML
                                // tag name stop the table from being built.
                                this.derivedClasses.Add(elementName, descendantClass);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates an instance of MergeBranchShape in the specified partition, having the given Id.
        /// </summary>
        /// <param name="serializationContext">A serialization context.</param>
        /// <param name="reader">An XmlReader.</param>
        /// <param name="partition">The partition the instance will be part of.</param>
        /// <returns>The new instance, or null if an instance could not be created.</returns>
        protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            string idString = reader.GetAttribute(this.MonikerAttributeName);
            Guid id;
            try
            {
                // A missing or empty identifier is not an error here: a fresh Guid is generated
                // and only a message is logged, so the shape still loads but gets a new identity
                // that earlier references cannot match.
                if (string.IsNullOrEmpty(idString))
                {
                    id = Guid.NewGuid();
                    ActivitySerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
                }
                else
                {
                    // The Guid constructor throws FormatException or OverflowException for text
                    // that is not a valid Guid; the handlers below turn those into a logged
                    // invalid-value message and a null result.
                    id = new Guid(idString);
                }
                ModelElement newMergeBranchShape = new MergeBranchShape(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, id));
                return newMergeBranchShape;
            }
            catch (System.ArgumentNullException)
            {
                ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), idString);
            }
            catch (System.FormatException)
            {
                ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), idString);
            }
            catch (System.OverflowException)
            {
                ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), idString);
            }

            // Null here means the identifier could not be parsed, and no element has been added to
            // the partition.
            return null;
        }

        #endregion

        #region Create Instance for Monikers methods

        /// <summary>
        /// Creates a moniker instance.
        /// </summary>
        /// <param name="serializationContext">A serialization context.</param>
        /// <param name="reader">An XmlReader.</param>
        /// <param name="sourceRolePlayer">The source role player of the relationship that will be formed between this instance and the role player.</param>
        /// <param name="relDomainClassId">The Id of the relationship that will be formed between this instance and the role player.</param>
        /// <param name="partition">The partition the moniker belongs to.</param>
        /// <returns>The new instance or null if an instance could not be created.</returns>
        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            ActivitySerializationHelper helper = ActivitySerializationHelper.Instance;

            string monikerString = helper.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
            // An absent moniker attribute is reported and yields null rather than creating a
            // moniker with an empty key.
            if (string.IsNullOrEmpty(monikerString))
            {
                ActivitySerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
                return null;
            }

            try
            {
                // The text is parsed and rewritten in the "D" format (hyphenated, no braces) so
                // the key matches the form Write and CalculateQualifiedName use, whatever Guid
                // form appeared in the file; for example "{…}" with braces becomes the bare
                // hyphenated string.
                Guid monikerIdValue = new Guid(monikerString);
                monikerString = monikerIdValue.ToString("D", CultureInfo.CurrentCulture);

                // The key ties the identifier to the relationship and to the MergeBranchShape
                // class, so the same Guid used under another relationship gives a separate
                // moniker.
                Moniker moniker = new Moniker(new MonikerKey(monikerString, relDomainClassId, MergeBranchShape.DomainClassId, partition.Store), partition.Store);
                moniker.Location = serializationContext.Location;
                // Line and column are only recorded when the reader exposes IXmlLineInfo;
                // otherwise they keep their defaults and only the location is known.
                System.Xml.IXmlLineInfo lineInfo = reader as System.Xml.IXmlLineInfo;
                if (lineInfo != null)
                {
                    moniker.Line = lineInfo.LineNumber;
                    moniker.Column = lineInfo.LinePosition;
                }

                return moniker;
            }
            catch (System.FormatException)
            {
                ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), monikerString);
            }
            catch (System.OverflowException)
            {
                ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), monikerString);
            }

            return null;
        }

        /// <summary>
        /// Builds a lookup table of moniker classes derived from this one.
        /// Derived classes use this collection of derived classes' info to determine additional element names that can be serialized.
        /// </summary>
        /// <param name="serializationContext">A serialization context.</param>
        /// <param name="domainDataDirectory">The domain data directory containing information about all the monikers in the domain.</param>
        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            // Unlike the instance table, abstract descendants are kept here, because a moniker may
            // refer to an element through an abstract class's tag name. Duplicate moniker tag
            // names make Add throw.
            this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(System.StringComparer.CurrentCulture);

            // Construct a list of all the descendants of this serializer in depth-first order
            // The ordering of the list will ensure that, for each element name used in the grammar, the first encountered DomainClassInfo in the list will be that of the class that should be serialized for the element
            DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(MergeBranchShape.DomainClassId);
            System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> descendants = domainClass.AllDescendants;
            if (descendants != null)
            {
                foreach (DomainClassInfo descendantClass in descendants)
                {
                    DomainClassXmlSerializer descendantSerializer = serializationContext.Directory.GetSerializer(descendantClass.Id);
                    if (descendantSerializer != null)
                    {
                        string monikerName = descendantSerializer.MonikerTagName;
                        if (string.IsNullOrEmpty(monikerName) == false)
                        {
                            this.derivedClassMonikers.Add(monikerName, descendantClass);
                        }
                    }
                }
            }
        }

        #endregion

        #region Write methods

        /// <summary>
        /// Writes a moniker element to XML.
        /// </summary>
        /// <param name="serializationContext">A serialization context.</param>
        /// <param name="element">The model element being serialized.</param>
        /// <param name="writer">An XmlWriter.</param>
        /// <param name="sourceRolePlayer">The source role player of the relationship to be formed between the contained element and the role player represented by this moniker.</param>
        /// <param name="relSerializer">A DomainRelationshipXmlSerializer.</param>
        public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
        {
            if (serializationContext == null)
            {
                throw new System.ArgumentNullException("serializationContext");
            }

            if (element == null)
            {
                throw new System.ArgumentNullException("element");
            }

            if (writer == null)
            {
                throw new System.ArgumentNullException("writer");
            }

            if (sourceRolePlayer == null)
            {
                throw new System.ArgumentNullException("sourceRolePlayer");
            }

            if (relSerializer == null)
            {
                throw new System.ArgumentNullException("relSerializer");
            }

            ActivitySerializationHelper helper = ActivitySerializationHelper.Instance;

            string qualifiedName = this.CalculateQualifiedName(serializationContext.Directory, element);

            // A moniker is an empty element holding only the referenced shape's identifier
            // attribute.
            writer.WriteStartElement(this.MonikerTagName);
            helper.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, qualifiedName);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the element to XML.
        /// </summary>
        /// <param name="serializationContext">A serialization context.</param>
        /// <param name="element">The model element being serialized.</param>
        /// <param name="writer">An XmlWriter.</param>
        /// <param name="rootElementSettings">The root element startup settings. If null, this instance is not a root element.</param>
        public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            if (serializationContext == null)
            {
                throw new System.ArgumentNullException("serializationContext");
            }

            if (element == null)
            {
                throw new System.ArgumentNullException("element");
            }

            if (writer == null)
            {
                throw new System.ArgumentNullException("writer");
            }

            // A namespace is only written for a root element that has a target namespace; a root
            // without one is written like a nested element.
            if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
            {   // Root element.
                writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);

                // Every root element must be the first to add xml namespace definitions to the document.
                SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
            }
            else
            {   // Not a root element.
                writer.WriteStartElement(this.XmlTagName);
            }

            // Write the root element version
            if (rootElementSettings != null && rootElementSettings.Version != null)
            {
                writer.WriteAttributeString("version", rootElementSettings.Version.ToString(4));
            }

            // The identifier is written in "D" format so it matches the text that
            // CalculateQualifiedName writes into monikers pointing at this shape.
            writer.WriteAttributeString(this.MonikerAttributeName, element.Id.ToString("D", CultureInfo.CurrentCulture));

            this.WritePropertiesAsAttributes(serializationContext, element, writer);

            // Write Extensions
            if (rootElementSettings != null && !serializationContext.Result.Failed)
            {
                ActivitySerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
            }

            if (!serializationContext.Result.Failed)
            {
                this.WriteElements(serializationContext, element, writer);
            }

            // The end tag is always written, even after a failure, so the writer's element nesting
            // stays balanced.
            writer.WriteEndElement();
        }

        /// <summary>
        /// Gets the string to use as the value of the Name attribute of monikers to represent the specified instance.
        /// </summary>
        /// <param name="directory">A serializer directory.</param>
        /// <param name="element">The element whose moniker qualifier to get.</param>
        /// <returns>The moniker qualifier.</returns>
        public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            if (directory == null)
            {
                throw new System.ArgumentNullException("directory");
            }

            if (element == null)
            {
                throw new System.ArgumentNullException("element");
            }

            // The element is expected to be a MergeBranchShape; any other type makes the as-cast
            // null and the next line throw NullReferenceException.
            MergeBranchShape mergeBranchShape = element as MergeBranchShape;
            return mergeBranchShape.Id.ToString("D", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Gets the string to use as the qualifier for monikers to represent the specified instance within the current partition.
        /// </summary>
        /// <param name="directory">A serializer directory.</param>
        /// <param name="element">The model element whose moniker qualifier to get.</param>
        /// <returns>The moniker qualifier.</returns>
        public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            if (directory == null)
            {
                throw new System.ArgumentNullException("directory");
            }

            if (element == null)
            {
                throw new System.ArgumentNullException("element");
            }

            // Shapes are referred to only by their Guid, so no qualifier is added within the
            // partition.
            return string.Empty;
        }
        #endregion
    }
}
