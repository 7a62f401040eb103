namespace dorbevo.Modelling.StateDiagrams
{
    #region EndShapeSerializer class
    public class EndShapeSerializer : AbstractImageShapeSerializer
    {

        #region Fields
        private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses = null;
        private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers = null;
        #endregion // Fields

        #region Constructor
        /// <summary>
        /// Initializes an instance of EndShapeSerializer.
        /// </summary>
        public EndShapeSerializer()
        {
        }
        #endregion // Constructor

        /// <summary>
        /// Resets the EndShapeSerializer back to its initial state.
        /// </summary>
        public override void Reset()
        {
            // Both lookup tables are cleared so they are rebuilt from the serializer directory on
            // next use. Otherwise a serializer reused with a different directory would keep stale
            // tag mappings.
            this.derivedClasses = null;
            this.derivedClassMonikers = null;
            base.Reset();
        }

        #region Properties
        /// <summary>
        /// The name of the element that will be used to contain an instance of EndShape in
        /// the XML serialization format for StateDiagrams.
        /// </summary>
        public override string XmlTagName
        {
            [global::System.Diagnostics.DebuggerStepThrough]
            get { return StateDiagramsSerializationHelper.Instance.EndShapeId; }
        }
        /// <summary>
        /// The name of the element that will be used to contain an instance reference
        /// for EndShape in the XML serialization format for StateDiagrams.
        /// </summary>
        public override string MonikerTagName
        {
            [global::System.Diagnostics.DebuggerStepThrough]
            get { return StateDiagramsSerializationHelper.Instance.EndShapeMonikerId; }
        }
        /// <summary>
        /// The name of the attribute that will be used to contain an instance reference to
        /// EndShape in the XML serialization format for StateDiagrams.
        /// </summary>
        public override string MonikerAttributeName
        {
            [global::System.Diagnostics.DebuggerStepThrough]
            get { return StateDiagramsSerializationHelper.Instance.EndShapeMonikerReferenceId; }
        }
        #endregion // Properties

        #region Methods
        /// <summary>
        /// Deserializes XML data into an instance of EndShape.
        /// </summary>
        /// <param name="serializationContext">A serialization context used to record errors that occurred while reading and report
        /// the location of a root element.</param>
        /// <param name="element">An existing instance of EndShape to set the property values on.</param>
        /// <param name="reader">The XML reader providing the serialized property values and child XML elements.</param>
        public override void Read(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
        {
            if (serializationContext == null) { throw new global::System.ArgumentNullException("serializationContext"); }
            if (element == null) { throw new global::System.ArgumentNullException("element"); }
            if (reader == null) { throw new global::System.ArgumentNullException("reader"); }
            base.ReadPropertiesFromAttributes(serializationContext, element, reader);
            // An empty element such as <endShape ... /> has no children, and SkipToFirstChild
            // would move past it into the parent's content. The failure check stops child parsing
            // once attributes already failed, so errors don't cascade.
            if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
            {
                // Extensions are read before domain child elements. They are expected to come
                // first in the body, and this order must match the order used in Write.
                global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
                // Load extensions
                StateDiagramsSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
                // Read child elements
                while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
                {
                    this.ReadElements(serializationContext, element, reader);
                    if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
                    {
                        // ReadElements should have processed the element, but it did not, so we will skip this element instead.
                        // We do not expect the serializer to get hung up on an XML element, so if it does we want to make sure we
                        // don't get stuck in an infite loop.
                        StateDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                        // Skipping an element that ReadElements left in place is what guarantees
                        // progress. Each pass of the loop consumes at least one element, so an
                        // unknown child costs a warning, not a hang.
                        global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
                    }
                }
            }
            // Always runs, even when the body was read or Read stopped early on failure, so the
            // reader leaves this element and its whole subtree behind. The caller relies on the
            // reader being on the next sibling; without this a half-read element would be handed
            // back to the parent's loop.
            global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
        }
        /// <summary>
        /// Creates an instance of EndShape.
        /// </summary>
        /// <param name="serializationContext">A serialization context used to record errors that occurred while reading.</param>
        /// <param name="reader">Xml reader providing the underlying serialized data.</param>
        /// <param name="partition">The partition to be passed to the created instance.</param>
        /// <returns>An instance of EndShape or null if the instance could not be created.</returns>
        public override global::Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
        {
            if (serializationContext == null) { throw new global::System.ArgumentNullException("serializationContext"); }
            if (reader == null) { throw new global::System.ArgumentNullException("reader"); }
            if (partition == null) { throw new global::System.ArgumentNullException("partition"); }
            global::Microsoft.VisualStudio.Modeling.ModelElement instance = null;
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
            {
                string elementName = reader.LocalName;
                if (global::System.String.Compare(elementName, this.XmlTagName, global::System.StringComparison.CurrentCulture) == 0)
                {
                    // The reader is on an element corresponding to this serializer's root element.
                    // Create an instance of EndShape.
                    instance = this.CreateInstance(serializationContext, reader, partition);
                }
                else
                {
                    // The reader is not on an element corresponding to this serializer's root element.
                    // It could be an element corresponding to a derived class's root element. First ensure
                    // that we've built a table map of derived class root elements that maps each root element
                    // to a corresponding derived class info.
                    if (this.derivedClasses == null)
                    {
                        // The table is built once, on the first tag that doesn't match, and is
                        // kept until Reset. Later lookups reuse it, so it reflects the serializer
                        // directory as it stood when it was built.
                        this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
                    }
                    // We've constructed the map, so get the derived class info for the root element.
                    global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo = null;
                    // A tag that matches neither this class nor any concrete derived class leaves
                    // instance null. The caller then treats the element as something this
                    // serializer does not create; no error is recorded here.
                    if (this.derivedClasses.TryGetValue(elementName, out derivedClassInfo) && derivedClassInfo != null)
                    {
                        // Found a derived class info, so get the serializer for the class and then call
                        // CreateInstance on it.
                        EndShapeSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as EndShapeSerializer;
                        // The cast with "as" yields null if the registered serializer is not an
                        // EndShapeSerializer. Only tags gathered in
                        // ConstructDerivedClassesLookupTable reach this point, so the serializer
                        // found there is assumed to derive from this class.
                        instance = derivedSerializer.CreateInstance(serializationContext, reader, partition);
                    }
                }
            }
            return instance;
        }
        /// <summary>
        /// Creates an instance of EndShape.
        /// </summary>
        /// <param name="serializationContext">A serialization context used to record errors that occurred while reading.</param>
        /// <param name="reader">Xml reader providing the underlying serialized data.</param>
        /// <param name="partition">The partition to be passed to the created instance.</param>
        /// <returns>An instance of EndShape.</returns>
        protected override global::Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
        {
            // No type determination is necessary for this class call CreateInstance now
            // Get the ID attribute from the XmlReader and use it for the instance if possible.
            global::System.Guid elementGuid = global::System.Guid.Empty;
            // This reads the same attribute that Write emits as the element's one id. Reading and
            // writing must agree on this name or every loaded shape gets a new id.
            string guidAsString = reader.GetAttribute(StateDiagramsSerializationHelper.Instance.EndShapeMonikerReferenceId);
            try
            {
                // A missing or empty id gets a fresh Guid, so the element still loads; MissingId
                // records the Guid that was assigned. References to the old element in the file
                // can no longer be resolved to it, since they carry a different id.
                if (global::System.String.IsNullOrEmpty(guidAsString))
                {
                    elementGuid = global::System.Guid.NewGuid();
                    StateDiagramsSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, elementGuid);
                }
                else
                {
                    // The Guid constructor accepts the standard textual forms, for example
                    // "3f2504e0-4f89-11d3-9a0c-0305e82c3301" or the same value in braces. Anything
                    // else raises FormatException and is reported below, and the method then
                    // returns null.
                    elementGuid = new global::System.Guid(guidAsString);
                }
                // The shape is created with the id taken from the file rather than a generated
                // one. Monikers written by WriteMoniker hold this same id, which is how references
                // resolve on load.
                return new EndShape(partition, new global::Microsoft.VisualStudio.Modeling.PropertyAssignment(global::Microsoft.VisualStudio.Modeling.ElementFactory.IdPropertyAssignment, elementGuid));
            }
            catch (global::System.ArgumentNullException)
            {
                StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, StateDiagramsSerializationHelper.Instance.EndShapeMonikerReferenceId, typeof(global::System.Guid), guidAsString);
            }
            catch (global::System.FormatException)
            {
                StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, StateDiagramsSerializationHelper.Instance.EndShapeMonikerReferenceId, typeof(global::System.Guid), guidAsString);
            }
            catch (global::System.OverflowException)
            {
                StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, StateDiagramsSerializationHelper.Instance.EndShapeMonikerReferenceId, typeof(global::System.Guid), guidAsString);
            }
            // Reached only after a parse error has been logged. A null return tells the caller
            // that no element was created.
            return null;
        }

        #region Support Methods
        /// <summary>
        /// Constructs a lookup table that maps tag names to DomainClassInfo objects for all classes derived from
        /// EndShape. This lookup table is used to find the appropriate
        /// serializer corresponding to a reader that the main serializer cannot not handle.
        /// </summary>
        private void ConstructDerivedClassesLookupTable(
            global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
            global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
        {
            // The comparer is culture-sensitive to match the String.Compare used in
            // TryCreateInstance. A tag is found by the same rule whether it matches this class
            // directly or a derived class.
            this.derivedClasses = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
            global::Microsoft.VisualStudio.Modeling.DomainClassInfo baseClassInfo = domainDataDirectory.GetDomainClass(EndShape.DomainClassId);
            global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> allDerivedClasses = baseClassInfo.AllDescendants;
            if (allDerivedClasses != null)
            {
                foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo in allDerivedClasses)
                {
                    // Abstract descendants are left out because no instance of them can be
                    // created. Only concrete classes may claim a tag name.
                    if (!derivedClassInfo.ImplementationClass.IsAbstract)
                    {
                        global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
                        if (serializer != null)
                        {
                            string derivedClassTagName = serializer.XmlTagName;
                            if (!global::System.String.IsNullOrEmpty(derivedClassTagName))
                            {
                                // Dictionary.Add throws ArgumentException if two concrete
                                // descendants report the same tag name. Tag names therefore have
                                // to be unique among the descendants of EndShape.
                                this.derivedClasses.Add(derivedClassTagName, derivedClassInfo);
                            }
                        }
                    }
                }
            }
        }
        #endregion // Support Methods

        #region Moniker Support
        /// <summary>
        /// Deserializes a Moniker to an instance of a EndShape. Typically the XML tags
        /// for the instance are contained in the XML stream for the containing class at the
        /// appropriate point. This function overrides the default creation to use our
        /// single-id model.
        /// </summary>
        /// <param name="serializationContext">A serialization context used to record errors that occurred while reading.</param>
        /// <param name="reader">An XmlReader for the file being serialized.</param>
        /// <param name="sourceRolePlayer">The model element being pointed to by the moniker.</param>
        /// <param name="relDomainClassId">The domain relationship class id linking the two objects by the moniker.</param>
        /// <param name="partition">The partition to be used when creating any new element.</param>
        /// <returns>A new moniker for the referenced EndShape.</returns>
        protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
            global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
        {
            string monikerStringValue = StateDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
            // A reference with no id cannot be resolved. The error is recorded and null is
            // returned, so the relationship is dropped rather than left pointing at nothing.
            if (string.IsNullOrEmpty(monikerStringValue))
            {
                StateDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
                return null;
            }
            // The raw text is kept so that error messages show exactly what was in the file, not
            // the variable that is overwritten during normalisation.
            string unparsedMonikerAttributeValue = monikerStringValue;
            try
            {
                // Parsing and then reformatting with "D" normalises the id, so a reference written
                // with braces or in a different case still builds the same MonikerKey as the
                // target element's id string. For example "{3F2504E0-4F89-11D3-9A0C-0305E82C3301}"
                // becomes "3f2504e0-4f89-11d3-9a0c-0305e82c3301".
                global::System.Guid monikerValue = new global::System.Guid(monikerStringValue);
                monikerStringValue = monikerValue.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture);
                global::Microsoft.VisualStudio.Modeling.Moniker newMoniker = new global::Microsoft.VisualStudio.Modeling.Moniker(
                    new global::Microsoft.VisualStudio.Modeling.MonikerKey(monikerStringValue, relDomainClassId, EndShape.DomainClassId, partition.Store), partition.Store);
                // We always use the location corresponding to the monikers start tag, so set the IDeserializedLocation accordingly.
                newMoniker.Location = serializationContext.Location;
                // Readers that don't track lines leave Line and Column at their defaults. Error
                // reporting then falls back to Location alone.
                global::System.Xml.IXmlLineInfo lineInfo = reader as global::System.Xml.IXmlLineInfo;
                if (lineInfo != null)
                {
                    newMoniker.Line = lineInfo.LineNumber;
                    newMoniker.Column = lineInfo.LinePosition;
                }
                return newMoniker;
            }
            catch (global::System.FormatException)
            {
                StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(global::System.Guid), unparsedMonikerAttributeValue);
                return null;
            }
            catch (global::System.OverflowException)
            {
                StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(global::System.Guid), unparsedMonikerAttributeValue);
                return null;
            }
        }

        /// <summary>
        /// Constructs a lookup table that maps moniker tag names to DomainClassInfo objects for all classes derived from
        /// EndShape. This lookup table is used to find the appropriate
        /// serializer corresponding to a reader that the main serializer cannot not handle.
        /// </summary>
        private void ConstructDerivedClassMonikersLookupTable(
            global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
            global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
        {
            this.derivedClassMonikers = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
            global::Microsoft.VisualStudio.Modeling.DomainClassInfo baseClassInfo = domainDataDirectory.GetDomainClass(EndShape.DomainClassId);
            global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> allDerivedClasses = baseClassInfo.AllDescendants;
            if (allDerivedClasses != null)
            {
                foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo in allDerivedClasses)
                {
                    global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
                    if (serializer != null)
                    {
                        string derivedClassMonikerTagName = serializer.MonikerTagName;
                        if (!global::System.String.IsNullOrEmpty(derivedClassMonikerTagName))
                        {
                            // This loop does not filter out abstract classes. Unlike the element
                            // table, moniker tags of abstract descendants are recorded too, and
                            // duplicate moniker tag names make Add throw.
                            this.derivedClassMonikers.Add(derivedClassMonikerTagName, derivedClassInfo);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Serializes an instance reference to another greater object. This overload uses the MonikerTagName and MonikerAttributeName
        /// constants for the appropriate tag and attribute names corresponding to the referenced object.
        /// </summary>
        public override void WriteMoniker(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
        {
            if (serializationContext == null) { throw new global::System.ArgumentNullException("serializationContext"); }
            if (element == null) { throw new global::System.ArgumentNullException("element"); }
            if (writer == null) { throw new global::System.ArgumentNullException("writer"); }
            if (sourceRolePlayer == null) { throw new global::System.ArgumentNullException("sourceRolePlayer"); }
            if (relSerializer == null) { throw new global::System.ArgumentNullException("relSerializer"); }

            // The reference text is the element's Guid in "D" form, the same form
            // CreateMonikerInstance produces after normalising. Writing and resolving therefore
            // compare equal strings.
            string relativeModelReferenceString = this.CalculateQualifiedName(serializationContext.Directory, element);
            writer.WriteStartElement(this.MonikerTagName);
            StateDiagramsSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, relativeModelReferenceString);
            // No need to write diagram moniker, it will not be used because we do not allow
            // embedded diagrams.
            writer.WriteEndElement();
        }
        #endregion // Moniker Support

        #region Writing

        /// <summary>
        /// Serializes an instance of EndShape to Xml.
        /// </summary>
        /// <param name="serializationContext">A serialization context used to record errors that occurred while writing and report
        /// the location of a root element.</param>
        /// <param name="element">The instance of EndShape to serialize.</param>
        /// <param name="writer">The XML writer providing the XML serialization format.</param>
        /// <param name="rootElementSettings">An optional instance of RootElementSettings for use by persistence providers that want to control
        /// namespaces and other information not included in the core data model. If specified, the <paramref name="rootElementSettings"/>
        /// settings are used to customize the XML data that the method serializes.</param>
        public override void Write(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
        {
            if (serializationContext == null) { throw new global::System.ArgumentNullException("serializationContext"); }
            if (element == null) { throw new global::System.ArgumentNullException("element"); }
            if (writer == null) { throw new global::System.ArgumentNullException("writer"); }
            // Note: Even if we are using a reference serializer if we have rootElementSettings then that
            // means this is the root element and we need to first write out the namespaces associated with
            // a root element of this type 
            if (rootElementSettings != null && !global::System.String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
            {
                // Namespaces are written only for a root element that has a target namespace set.
                // Nested shapes inherit the namespace from the enclosing element.
                writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
                global::Microsoft.VisualStudio.Modeling.SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
            }
            else
            {
                writer.WriteStartElement(this.XmlTagName);
            }
            // Write out meta data as attributes on the root
            if (rootElementSettings != null && rootElementSettings.Version != null)
            {
                writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
            }
            // Add our one id
            writer.WriteAttributeString(StateDiagramsSerializationHelper.Instance.EndShapeMonikerReferenceId, element.Id.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture));
            // Write the properties for this instance of EndShape as XML attributes.
            this.WritePropertiesAsAttributes(serializationContext, element, writer);
            // The root element that contains an object should contain all diagram information for that
            // object. If we are writing and we are about to drop down a level, write any cached diagram
            // information.
            if (rootElementSettings != null && !serializationContext.Result.Failed)
            {
                // Write extensions
                StateDiagramsSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
            }
            // Write child elements
            if (!serializationContext.Result.Failed)
            {
                this.WriteElements(serializationContext, element, writer);
            }
            writer.WriteEndElement();
        }
        #endregion // Writing

        #region Calculating Qualified Names

        /// <summary>
        /// Determines the name to be used when writing a qualified reference name to
        /// an instance of EndShape.
        /// </summary>
        public override string CalculateQualifiedName(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
        {
            if (directory == null) { throw new global::System.ArgumentNullException("directory"); }
            if (element == null) { throw new global::System.ArgumentNullException("element"); }
            EndShape instanceOfPreferredProperty = element as EndShape;
            // The cast with "as" gives null for an element that is not an EndShape, and the call
            // on it then throws NullReferenceException. Callers must pass only EndShape instances.
            return instanceOfPreferredProperty.Id.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Determines if a qualifier for a moniker is needed and returns it if so. The qualifier
        /// is used for cases where the name of the instance of EndShape is not unique.
        /// </summary>
        /// <returns>Returns the serialized qualifier value to use with a moniker for the specified
        /// instance of EndShape. This function returns an empty string if it determines that no qualifier
        /// is needed.</returns>
        public override string GetMonikerQualifier(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
        {
            if (directory == null) { throw new global::System.ArgumentNullException("directory"); }
            if (element == null) { throw new global::System.ArgumentNullException("element"); }
            // Do not qualify. The Id is sufficient to identify all instances of this type.
            return string.Empty;
        }

        #endregion // Calculating Qualified Names
        #endregion // Methods
    }
    #endregion
}
