namespace dorbevo.Modelling.ClassDiagrams
{
    /// <summary>
    /// Serializer for DomainRelationship ClassHasOperations.
    /// </summary>
    public class ClassHasOperationsSerializer : Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer
    {
        public ClassHasOperationsSerializer() { }
        #region Lookup Tables
        private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
        private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;
        #endregion
        #region Reset Lookup Tables
        /// <summary>
        /// Resets any lookup tables that this serializer class has constructed and is
        /// caching.
        /// </summary>
        public override void Reset()
        {
            this.derivedClasses = null;
            this.derivedClassMonikers = null;
            base.Reset();
        }
        #endregion
        #region Custom Serialization/Deserialization methods
        protected virtual void ReadTargetRolePlayer(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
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
            // BEGIN CUSTOMIZEABLE- You should review the code in this block carefully
#region Attempt to get the attribute for the target role player.
            // BEGIN Target Role Player Verbose
            // Target: ClassOperation
            // END Target Role Player Verbose
            Microsoft.VisualStudio.Modeling.ModelElement modelElement = null;
            Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(ClassOperation.DomainClassId);
            // We allow derived elements to ambiguously link to the role player
            while ((serializationContext.Result.Failed == false) && ((reader.EOF == false) && (reader.NodeType == System.Xml.XmlNodeType.Element)))
            {
                // TryCreateInstance leaves the reader on the element when it returns null; the
                // else branch must then Skip it, or the loop would see the same element again and
                // never end.
                modelElement = serializer.TryCreateInstance(serializationContext, reader, element.Partition);
                if (modelElement != null)
                {
                    // The role player is set before its own serializer reads it, so the link is
                    // complete by the time the operation's nested content is read.
                    Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(element as Microsoft.VisualStudio.Modeling.ElementLink, ClassHasOperations.OperationDomainRoleId, modelElement);
                    // The serializer is looked up again by the created element's actual domain
                    // class, because TryCreateInstance may have built a derived type whose
                    // properties the base serializer would not read.
                    Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(modelElement.GetDomainClass().Id);
                    derivedSerializer.Read(serializationContext, modelElement, reader);
                    // Success, break the loop
                    break;
                }
                else
                {
                    // Unexpected Xml element.
                    ClassDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                    Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
                }
            }
            // modelElement is still null here if no candidate element matched or the loop never
            // ran. Either way the link is reported as dangling instead of throwing, so loading can
            // continue.
            if (modelElement == null)
            {
                // Didn't find the correct xml element; it's dangling.
                ClassDiagramsSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ClassHasOperations");
            }
#endregion
            // END CUSTOMIZEABLE
        }
        /// <summary>
        /// Read the properties of the specified element from its attributes.
        /// </summary>
        protected override void ReadPropertiesFromAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
        {
            base.ReadPropertiesFromAttributes(serializationContext, element, reader);
        }
        /// <summary>
        /// Read the elements that are subordinate to the specified element.
        /// </summary>
        protected override void ReadElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
        {
            base.ReadElements(serializationContext, element, reader);
        }
        #endregion
        #region ElementSerializer Members
        /// <summary>
        /// Name of the XML element of this type.
        /// </summary>
        public override string XmlTagName
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return "ClassHasOperations"; }
        }
        /// <summary>
        /// Name of the XML element containing the Moniker of this type.
        /// </summary>
        public override string MonikerTagName
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                // This relationship is not monikerizable.
                return string.Empty;
            }
        }
        /// <summary>
        /// Name of the XML attribute containing the Moniker of this type.
        /// </summary>
        public override string MonikerAttributeName
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                // This relationship is not monikerizable.
                return string.Empty;
            }
        }
        /// <summary>
        /// Create an instance of this class.
        /// </summary>
        public override Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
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
            // BEGIN Verbose: TryCreateInstance
            return this.InternalTryCreateInstance(serializationContext, reader, partition, false);
            // END Verbose: TryCreateInstance
        }
        /// <summary>
        /// Called to try to create an instance of a derived class whose serialization behavior is being handled by this serializer.
        /// Otherwise, returns null.
        /// </summary>
        public override Microsoft.VisualStudio.Modeling.ElementLink TryCreateDerivedInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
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
            // BEGIN Verbose: TryCreateDerivedInstance
            return this.InternalTryCreateInstance(serializationContext, reader, partition, true) as Microsoft.VisualStudio.Modeling.ElementLink;
            // END Verbose: TryCreateDerivedInstance
        }
        /// <summary>
        /// Internal version of TryCreateInstance that can create either exact instances of the class
        /// implemented by this serializer, or instances of derived classes that are implemented by this
        /// serializer, but not instances of derived classes who have their own serializers.
        /// </summary>
        /// <param name="serializationContext">The serialization context.</param>
        /// <param name="reader">The XmlReader to read data from.</param>
        /// <param name="partition">The partition to create the newly created instance in.</param>
        /// <param name="derivedTypesOnly">True to prevent creation of instances of the class implemented by this serializer and only create derived instances.</param>
        /// <returns>The new instance.</returns>
        private Microsoft.VisualStudio.Modeling.ModelElement InternalTryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition, bool derivedTypesOnly)
        {
            Microsoft.VisualStudio.Modeling.ModelElement instance = null;
            // The loop body always ends at the break below, so at most one element is examined.
            // The while form only supplies the failure, EOF and element guards.
            while ((serializationContext.Result.Failed == false) && ((reader.EOF == false) && (reader.NodeType == System.Xml.XmlNodeType.Element)))
            {
                string tagName = reader.LocalName;
                // The tag compare uses the current culture, and so does the lookup table built
                // below. Changing one without the other can make the same tag match on one path
                // and miss on the other.
                if ((derivedTypesOnly == false) && (string.Compare(tagName, this.XmlTagName, System.StringComparison.CurrentCulture) == 0))
                {
                    // Find instances of the classes in this serializer
                    instance = this.CreateInstance(serializationContext, reader, partition);
                }
                else
                {
                    // The table is built lazily on first use and cleared by Reset, so a new domain
                    // model loaded after Reset is picked up.
                    if (derivedClasses == null)
                    {
                        this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
                    }
                    // Find instances of the derived classes in this serializer
                    Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo = null;
                    // A tag that is neither this class's tag nor in the table leaves instance null
                    // without moving the reader. The caller then decides whether to skip it.
                    if ((derivedClasses.TryGetValue(tagName, out derivedClassInfo) != false) && (derivedClassInfo != null))
                    {
                        // This is an element of a derived class
                        ClassHasOperationsSerializer derivedSerializer = (serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as ClassHasOperationsSerializer);
                        instance = derivedSerializer.CreateInstance(serializationContext, reader, partition);
                    }
                }
                break;
            }
            return instance;
        }
        /// <summary>
        /// Non-overridable instance creation (overridable by default external serializers)
        /// No member value initialization will occur (XXXPropertyAssignment.SetValue)
        /// No subordinate element deserialization will occur (XXXXmlSerializer.Read)
        /// This method assertes that the current position of the reader is not on an Xml element
        /// whose LocalName matches the class identifier for the class being created.
        /// </summary>
        /// <param name="serializationContext">The serialization context.</param>
        /// <param name="reader">The XmlReader to read data.</param>
        /// <param name="partition">The partition to create the newly created instance in.</param>
        /// <returns>The new instance.</returns>
        protected override Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
        {
            // BEGIN Verbose: CreateInstance
            return new ClassHasOperations(partition, new Microsoft.VisualStudio.Modeling.RoleAssignment[]
        {Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(ClassHasOperations.ModelClassDomainRoleId),
        Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(ClassHasOperations.OperationDomainRoleId)});
            // END Verbose: CreateInstance
        }
        /// <summary>
        /// Construct a cache of the mapping between XmlTagNames and
        /// DomainClassInfos that derive from the class implemented by this serializer.
        /// </summary>
        /// <param name="serializationContext">The serialization context.</param>
        /// <param name="domainDataDirectory">The DomainDataDirectory to pull DomainClassInfos from.</param>
        private void ConstructDerivedClassesLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
        {
            this.derivedClasses = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
            Microsoft.VisualStudio.Modeling.DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(ClassHasOperations.DomainClassId);
            System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> allDerivedClasses = domainClassInfo.AllDescendants;
            if (allDerivedClasses != null)
            {
                // For each derived class, put its XmlTagName into the derivedClasses table
                foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass in allDerivedClasses)
                {
                    System.Type derivedImplementationClass = derivedClass.ImplementationClass;
                    // Abstract classes are left out because they can never be instantiated from a
                    // tag.
                    if (derivedImplementationClass.IsAbstract == false)
                    {
                        Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
                        if (derivedSerializer != null)
                        {
                            string derivedXmlTagName = derivedSerializer.XmlTagName;
                            // Serializers with an empty tag name are skipped so that no entry is
                            // keyed by an empty tag.
                            if (string.IsNullOrEmpty(derivedXmlTagName) == false)
                            {
                                // Dictionary.Add throws if two concrete descendants share a tag
                                // name, so derived XmlTagNames must be unique.
                                this.derivedClasses.Add(derivedXmlTagName, derivedClass);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// No moniker logic is generated for this relationship (not marked as Monikerizable).
        /// </summary>
        protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
        {
            // BEGIN Verbose: CreateMonikerInstance
            // This relationship is not serialized as a moniker.
            // END Verbose: CreateMonikerInstance
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// Construct a cache of the mapping between MonikerTagNames and
        /// monikerizable DomainClassInfos that derive from the class implemented by this serializer.
        /// </summary>
        /// <param name="serializationContext">The serialization context.</param>
        /// <param name="domainDataDirectory">The DomainDataDirectory to pull DomainClassInfos from.</param>
        private void ConstructDerivedClassMonikersLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
        {
            this.derivedClassMonikers = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
            Microsoft.VisualStudio.Modeling.DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(ClassHasOperations.DomainClassId);
            System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> allDerivedClasses = domainClassInfo.AllDescendants;
            if (allDerivedClasses != null)
            {
                // For each derived class, put its MonikerTagName into the derivedClassMonikers table
                foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass in allDerivedClasses)
                {
                    Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
                    if (derivedSerializer != null)
                    {
                        string derivedMonikerTagName = derivedSerializer.MonikerTagName;
                        if (string.IsNullOrEmpty(derivedMonikerTagName) == false)
                        {
                            // Add throws on a duplicate moniker tag name in the same way.
                            // Descendants with an empty MonikerTagName are skipped by the check
                            // above.
                            this.derivedClassMonikers.Add(derivedMonikerTagName, derivedClass);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// This relationship will not be serialized, so no monikerization logic is required for it.
        /// MonikerMode is currently set to Inline in the DSL Definition.
        /// </summary>
        public override void WriteMoniker(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
        {
            // BEGIN CUSTOMIZEABLE
            string xmlTagName = this.XmlTagName;
            // This only reports a serialization message and writes nothing, because a link that is
            // written inline cannot be referenced by moniker.
            ClassDiagramsSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, xmlTagName);
            // END CUSTOMIZEABLE
        }
        /// <summary>
        /// Write the specified element to the Xml stream.
        /// MonikerMode is currently set to Inline in the DSL Definition.
        /// </summary>
        public override void Write(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
        {
            // This relationship is serialized inline only.
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// Write the properties of the specified element as attributes.
        /// </summary>
        protected override void WritePropertiesAsAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
        {
            // BEGIN Verbose: WritePropertiesAsAttributes
            base.WritePropertiesAsAttributes(serializationContext, element, writer);
            // END Verbose: WritePropertiesAsAttributes
        }
        /// <summary>
        /// Write elements that are subordinate to the specified element.
        /// </summary>
        protected override void WriteElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
        {
            // BEGIN Verbose: WriteElements
            base.WriteElements(serializationContext, element, writer);
            // END Verbose: WriteElements
        }
        #region Qualification methods
        /// <summary>
        /// Returns a qualified name for this element as used in the Xml document.
        /// The serializer uses this to resolve a use of this element from elsewhere.
        /// </summary>
        public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
        {
            // BEGIN CUSTOMIZEABLE- You should review the code in this block carefully
            if (directory == null)
            {
                throw new System.ArgumentNullException("directory");
            }
            if (element == null)
            {
                throw new System.ArgumentNullException("element");
            }
            // The as cast gives null for a non-ClassHasOperations element, and the next line would
            // then throw NullReferenceException. Callers must pass this relationship type.
            ClassHasOperations typedElement = element as ClassHasOperations;
            Microsoft.VisualStudio.Modeling.ModelElement targetRolePlayer = typedElement.ModelClass;
            // The link has no name of its own, so its qualified name is the one its owning class
            // reports. With no owning class the result is an empty string.
            if (targetRolePlayer != null)
            {
                // The class's actual domain class picks the serializer, so a derived class's own
                // naming rules apply.
                Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedSerializer = directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
                return derivedSerializer.CalculateQualifiedName(directory, targetRolePlayer);
            }
            else
            {
                return string.Empty;
            }
            // END CUSTOMIZEABLE
        }
        public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
        {
            if (directory == null)
            {
                throw new System.ArgumentNullException("directory");
            }
            if (element == null)
            {
                throw new System.ArgumentNullException("element");
            }
            // BEGIN CUSTOMIZEABLE- You should review the code in this block carefully
            ClassHasOperations typedElement = element as ClassHasOperations;
            // The qualifier comes from the owning class in the same way as the qualified name, and
            // is empty when there is none.
            Microsoft.VisualStudio.Modeling.ModelElement targetRolePlayer = typedElement.ModelClass;
            if (targetRolePlayer != null)
            {
                Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedSerializer = directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
                return derivedSerializer.GetMonikerQualifier(directory, targetRolePlayer);
            }
            else
            {
                return string.Empty;
            }
            // END CUSTOMIZEABLE
        }
        #endregion
        #region ElementSerializer Flags
        /// <summary>
        /// False - ClassHasOperations always serializes itself inline
        /// </summary>
        public override bool SerializesId
        {
            // No Id attribute is written, which matches the rule that nothing refers to this link
            // from elsewhere.
            get
            {
                return false;
            }
        }
        /// <summary>
        /// False - ClassHasOperations is always serialized inline
        /// </summary>
        public override bool UsesFullForm
        {
            // The short form is used, so the link does not get a wrapper element of its own in the
            // XML.
            get
            {
                return false;
            }
        }
        #endregion
        #endregion
    }
}
