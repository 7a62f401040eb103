/*
 * Reads and writes a Comment model element as XML, together with its extensible property values
 * and its links to the elements it comments on. Write emits the start tag, attributes, extensions,
 * the extensible property list and then a CommentSubjectsInstances wrapper, and Read consumes the
 * same parts in the same order, so the two must stay in step. TryCreateInstance picks the concrete
 * class from the element's tag, using a derived-class table that is built lazily and cached in a
 * field until Reset. Links whose type is exactly CommentSubjects are written and read as short
 * monikers, and links of derived types in full form. Qualified names and moniker qualifiers are
 * built by walking up the embedding chain through each owner's serializer.
 */
namespace dorbevo.Modelling.UseCases
{

	public class CommentSerializer : NamedElementSerializer
	{
		/// <summary>
		/// Maps XML tag names of concrete descendant classes to their domain class info; null until
		/// the first TryCreateInstance that meets a tag other than this class's own, and cleared
		/// again by Reset.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps moniker tag names of descendant classes to their domain class info; filled by
		/// ConstructDerivedClassMonikersLookupTable and cleared by Reset.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;
		/// <summary>
		/// One XmlSerializer for the list of extensible property instances, built once per
		/// serializer object and shared by the read and write helpers, so both sides use the same
		/// element layout and default namespace.
		/// </summary>
		private System.Xml.Serialization.XmlSerializer customExtensiblePropertySerializer = new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Generic.List<ExtensiblePropertyInstance>), "dorbevo.Modelling.UseCases.ExtensiblePropertyInstance");
		private System.Xml.Serialization.XmlSerializer customSerializer = new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Generic.List<StereoType>), "dorbevo.Modelling.UseCases.ExtensiblePropertyInstance");
		/// <summary>
		/// Writes the element's extensible property values as one serialized list, at the writer's
		/// current position inside the element's start tag. Read expects this block after the
		/// extensions and before the child elements, so moving this call in Write means moving
		/// ReadExtensiblePropertyValues in Read as well.
		/// </summary>
		private void WriteExtensiblePropertyValues(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			System.Xml.Serialization.XmlSerializer extensiblePropertySerializer = this.customExtensiblePropertySerializer;
			global::dorbevo.Modelling.UseCases.IExtensiblePropertiesObject extensiblePropertiesObjectInstance = element as global::dorbevo.Modelling.UseCases.IExtensiblePropertiesObject;
			// The list comes from the element through the IExtensiblePropertiesObject interface,
			// so the element passed in has to implement it.
			System.Collections.Generic.List<ExtensiblePropertyInstance> extensiblePropertyInstanceValuesClone = extensiblePropertiesObjectInstance.GetExtensiblePropertyInstanceValues();
			extensiblePropertySerializer.Serialize(writer, extensiblePropertyInstanceValuesClone);
		}

		/// <summary>
		/// Reads the list written by WriteExtensiblePropertyValues from the reader's current
		/// position and hands it to the element. If deserializing throws, the exception is caught,
		/// the list stays null and the element keeps the values it already had.
		/// </summary>
		private void ReadExtensiblePropertyValues(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			System.Collections.Generic.List<ExtensiblePropertyInstance> instanceValues = null;
			try
			{
				// Deserialize the content.
				instanceValues = (System.Collections.Generic.List<ExtensiblePropertyInstance>)this.customExtensiblePropertySerializer.Deserialize(reader);
				// After Deserialize the reader can rest on whitespace or other non-content nodes;
				// MoveToContent moves it to the next content node, so the NodeType checks in
				// Read's loop see the following element.
				reader.MoveToContent();
			}
			catch { }
			// The element's values are replaced only when a list was actually read; on a failed
			// read nothing is set.
			if (null != instanceValues) (element as global::dorbevo.Modelling.UseCases.IExtensiblePropertiesObject).SetExtensiblePropertyInstanceValues(instanceValues);
		}


        public CommentSerializer()
        {
        }

        /// <summary>
        /// Clears references and restores them to original state.
        /// </summary>
        public override void Reset()
        {
            // Clearing both lookup tables makes the next TryCreateInstance rebuild them from the
            // current domain data directory instead of reusing tables from an earlier load.
            base.Reset();
            this.derivedClasses = null;
            this.derivedClassMonikers = null;
        }

        /// <summary>
        /// TryCreateInstance compares the current tag against this name to decide whether to create
        /// a plain Comment, and Write opens the element with it, so reading and writing depend on
        /// the same value.
        /// </summary>
        public override string XmlTagName
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return "UseCasesModelComment"; }
        }

        /// <summary>
        /// Written as the tag of moniker elements by WriteMoniker, and used as the key in the
        /// derived moniker lookup table.
        /// </summary>
        public override string MonikerTagName
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return "CommentMoniker"; }
        }

        /// <summary>
        /// Name of the attribute that carries the reference string in a moniker element;
        /// CreateMonikerInstance reads it and WriteMoniker writes it.
        /// </summary>
        public override string MonikerAttributeName
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return "Name"; }
        }

        /// <summary>
        /// Lets the base serializer read its child elements first, then reads the Comment's own
        /// children if the reader still sits on an element and no error has been recorded.
        /// </summary>
        protected override void ReadElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
        {
            base.ReadElements(serializationContext, element, reader);
            Comment typedElement = element as Comment;
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
            {
                // Read any optional child elements.
                ReadChildElements(serializationContext, typedElement, reader);
            }
        }

        /// <summary>
        /// Read model element Comment from XML fragment
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="element">Model element Comment</param>
        /// <param name="reader">Xml reader from which the XML fragment is read from</param>
        private static void ReadChildElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Comment element, System.Xml.XmlReader reader)
        {
            // Reads at most one child: the CommentSubjectsInstances wrapper. Any other element is
            // left in place, and Read's loop then reports it as unexpected and skips it.
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
            {
                string localName = reader.LocalName;

                // The tag comparison is culture-sensitive and case-sensitive; it has to match
                // exactly the wrapper name that WriteChildElements writes.
                if (string.Compare(localName, "CommentSubjectsInstances", System.StringComparison.CurrentCulture) == 0)
                {
                    // An empty wrapper such as <CommentSubjectsInstances/> holds no links, so it
                    // is only stepped over.
                    if (reader.IsEmptyElement)
                    {
                        Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
                    }
                    else
                    {
                        // Moves onto the first link or moniker element, so
                        // ReadCommentSubjectsInstances starts inside the wrapper; the Skip
                        // afterwards consumes the wrapper's end tag.
                        Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
                        ReadCommentSubjectsInstances(serializationContext, element, reader);

                        // Read the ending tag of the wrapper element
                        Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
                    }
                }
            }
        }

        /// <summary>
        /// Read reference elements placed under CommentSubjects wrapper element of UseCasesModelComment model element.
        /// Each reference element is expected to be an element link of model relationship
        /// CommentSubjects which targets or sources UseCasesModelComment model element.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="element">Model element Comment</param>
        /// <param name="reader">Xml reader from which reference elements are read</param>
        private static void ReadCommentSubjectsInstances(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Comment element, System.Xml.XmlReader reader)
        {
            // Moniker elements inside the wrapper are resolved with the serializer of
            // CommentedElement, the class a subject is treated as when a short-form reference is
            // read.
            System.Guid parentDomainClassId;
            parentDomainClassId = CommentedElement.DomainClassId;
            System.Guid relationshipDomainClassId;
            relationshipDomainClassId = CommentSubjects.DomainClassId;
            // Handles one child element per pass until the context records a failure, the reader
            // reaches the end, or the reader stops on a non-element node such as the wrapper's end
            // tag.
            while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == System.Xml.XmlNodeType.Element))
            {
                Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer elementSerializer =
                    serializationContext.Directory.GetSerializer(parentDomainClassId);
                // First tries the short form: a moniker element naming the subject. When it
                // succeeds, the link is created against the moniker, and the real subject is bound
                // when the moniker is resolved later.
                Microsoft.VisualStudio.Modeling.Moniker moniker = elementSerializer.TryCreateMonikerInstance(serializationContext, reader, element, relationshipDomainClassId, element.Partition);

                if ((moniker != null))
                {
						// Creates the CommentSubjects link with the comment in the Comment role
						// and the unresolved moniker in the Subject role; the constructor adds it
						// to the comment's partition.
						new CommentSubjects(element.Partition,
						new Microsoft.VisualStudio.Modeling.RoleAssignment(CommentSubjects.CommentDomainRoleId, element) ,
						new Microsoft.VisualStudio.Modeling.RoleAssignment(CommentSubjects.SubjectDomainRoleId, moniker)
						);
                    // The continue matters: without it a moniker element that was already handled
                    // would also be tried as a full relationship element below.
                    Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
                    continue;
                }

                // Long form: the element is treated as a full relationship instance;
                // TryCreateInstance returns null if the tag names no known CommentSubjects class.
                Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relationshipSerializer = (serializationContext.Directory.GetSerializer(relationshipDomainClassId) as Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer);

                CommentSubjects relationShipInstance =
                    relationshipSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as CommentSubjects;

                if ((relationShipInstance != null))
                {
                    // A link whose type is exactly CommentSubjects is written as a moniker by
                    // WriteChildElements, so finding one in long form raises the
                    // ExpectingShortFormRelationship message; it is still read below.
                    if (relationShipInstance.GetType() == typeof(CommentSubjects))
                    {
                        UseCasesSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(CommentSubjects));
                    }
                    // Set role player if owned by owner.
                    Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(relationShipInstance, CommentSubjects.CommentDomainRoleId, element);
                    // The link is read with the serializer of its concrete class, so properties
                    // added by a derived link type are read as well.
                    System.Guid classId = relationShipInstance.GetDomainClass().Id;
                    Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(classId);
                    serializer.Read(serializationContext, relationShipInstance, reader);
                }
                else
                {
                    // An element that is neither a moniker nor a known relationship is skipped,
                    // which keeps the loop moving instead of stopping on it.
                    Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
                }
            }
        }
        /// <summary>
        /// Reads one Comment element: attributes first, then, for a non-empty element, extensions,
        /// the extensible property list and the child elements, in the order Write produced them.
        /// </summary>
        public override void Read(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
        {
            ReadPropertiesFromAttributes(serializationContext, element, reader);
            if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
            {
                Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
                // Extensions are read before the extensible property values because Write writes
                // them in that order when root element settings are given.
                UseCasesSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
                ReadExtensiblePropertyValues(serializationContext, element, reader);
                // Loops while elements remain; each pass lets ReadElements consume what it knows,
                // and anything still on an element afterwards is reported and skipped, so each
                // pass either reads or skips at least one element.
                while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    ReadElements(serializationContext, element, reader);
                    if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        UseCasesSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                        Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
                    }
                }
            }
            // Consumes the end tag, or the whole element when it is empty, so the caller's reader
            // ends up after this Comment.
            Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
        }


        /// <summary>
        /// Creates model element Comment from XmlReader
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="reader">Xml reader from which the XML fragment is read from</param>
        /// <param name="partition">Partition in which element is created</param>
        public override Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
        {
            // Null arguments throw ArgumentNullException before any reading happens.
            if (serializationContext != null) { } else throw new System.ArgumentNullException("serializationContext");
            if (reader != null) { } else throw new System.ArgumentNullException("reader");
            if (partition != null) { } else throw new System.ArgumentNullException("partition");
            // Stays null and is returned as null when a failure has already been recorded, the
            // reader is at the end or not on an element, or the tag matches neither this class nor
            // a known derived class.
            Microsoft.VisualStudio.Modeling.ModelElement element = null;
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
            {
                string localName = reader.LocalName;
                // Is an instance of the root class being deserialized?
                if (string.Compare(localName, XmlTagName, System.StringComparison.CurrentCulture) == 0)
                {
                    // An exact tag match, "UseCasesModelComment", creates a plain Comment without
                    // consuming any XML; the caller then reads its content.
                    element = CreateInstance(serializationContext, reader, partition);
                }
                else
                {
                    // Is an instance of a derived class being deserialized?
                    if (null == derivedClasses)
                    {
                        // Built on first need and then reused for every later call until Reset
                        // clears it.
                        ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
                    }

                    Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
                    if (derivedClasses.TryGetValue(localName, out derivedClass) && null != derivedClass)
                    {
                        // The derived class's serializer is expected to be a CommentSerializer, so
                        // that its own CreateInstance creates the derived instance.
                        CommentSerializer derivedTypeSerializer = (serializationContext.Directory.GetSerializer(derivedClass.Id) as CommentSerializer);
                        element = derivedTypeSerializer.CreateInstance(serializationContext, reader, partition);
                    }
                }
            }
            return element;
        }

        /// <summary>
        /// Creates model element Comment from XmlReader
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="reader">Xml reader from which the XML fragment is read from</param>
        /// <param name="partition">Partition in which element is created</param>
        protected override Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
        {
            // No property values are set at creation; attribute values are applied later by Read.
            Microsoft.VisualStudio.Modeling.PropertyAssignment[] initProps = new Microsoft.VisualStudio.Modeling.PropertyAssignment[]
			{
				
			};
            return new Comment(partition, initProps);
        }

        /// <summary>
        /// Enumerate derived concrete model classes that may be deserialized instead of this class type
        /// </summary>
        private void ConstructDerivedClassesLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
        {
            // Keyed by XML tag name with culture-sensitive comparison, matching the string.Compare
            // used for the class's own tag in TryCreateInstance.
            this.derivedClasses = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
            Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(Comment.DomainClassId);
            System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> allDescendants = domainClass.AllDescendants;
            if (null != allDescendants)
            {
                foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass in allDescendants)
                {
                    System.Type implClass = derivedClass.ImplementationClass;
                    // Abstract classes are left out because no instance of them can be created
                    // from XML.
                    if (implClass.IsAbstract) continue;
                    Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
                    // Descendants without a registered serializer or without a tag name cannot
                    // appear in the file as elements, so they are not entered.
                    if (null == derivedClassSerializer) continue;
                    string XmlTagName = derivedClassSerializer.XmlTagName;
                    if (string.IsNullOrEmpty(XmlTagName)) continue;
                    // Dictionary.Add throws ArgumentException when two descendants have the same
                    // tag name, so tags must be unique among descendants that have serializers.
                    derivedClasses.Add(XmlTagName, derivedClass);
                }
            }
        }

        /// <summary>
        /// Create a moniker that references a model element Comment
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="reader">Xml reader from which the model element is read</param>
        /// <param name="sourceRolePlayer">Model element playing the source role of the relationship being deserialized.</param>
        protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
        {
			// Builds a moniker from a moniker element's Name attribute. A missing or empty name
			// raises the MissingMoniker message and returns null, so ReadCommentSubjectsInstances
			// falls through to the long-form attempt.
			UseCasesSerializationHelper helper = UseCasesSerializationHelper.Instance;
            string name = helper.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
			if (string.IsNullOrEmpty(name))
			{
				UseCasesSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}


			Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer = (serializationContext.Directory.GetSerializer(relDomainClassId) as Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer);
			// The relationship's serializer turns the name into a moniker for a Comment target in
			// the store; it is resolved to an element later, not here.
			Microsoft.VisualStudio.Modeling.Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, Comment.DomainClassId, name, partition.Store);
			moniker.Location = serializationContext.Location;
			System.Xml.IXmlLineInfo lineInfo = reader as System.Xml.IXmlLineInfo;
			if (lineInfo != null)
			{
				moniker.Line = lineInfo.LineNumber;
				moniker.Column = lineInfo.LinePosition;
			}
			return moniker;
		}

        /// <summary>
        /// Enumerate derived concrete model classes that may be deserialized as moniker instead of this class type
        /// </summary>
        private void ConstructDerivedClassMonikersLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
        {
            // Unlike the tag table, this one also takes in abstract descendants; only a missing
            // serializer or an empty moniker tag name leaves a class out, and a duplicate moniker
            // tag makes Add throw.
            this.derivedClassMonikers = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
            Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(Comment.DomainClassId);
            System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> allDescendants = domainClass.AllDescendants;
            if (null != allDescendants)
            {
                foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass in allDescendants)
                {
                    Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
                    if (null == derivedClassSerializer) continue;
                    string monikerTagName = derivedClassSerializer.MonikerTagName;
                    if (string.IsNullOrEmpty(monikerTagName)) continue;
                    derivedClassMonikers.Add(monikerTagName, derivedClass);
                }
            }
        }

        /// <summary>
        /// Write a model element Comment as a moniker
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="element">Model element to serialize</param>
        /// <param name="writer">Xml writer to which the model element is written</param>
        /// <param name="relSerializer">Serializer of the relationship that references this model element</param>
        public override void WriteMoniker(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
        {
            if (serializationContext != null) { } else throw new System.ArgumentNullException("serializationContext");
            if (element != null) { } else throw new System.ArgumentNullException("element");
            if (writer != null) { } else throw new System.ArgumentNullException("writer");
            if (sourceRolePlayer != null) { } else throw new System.ArgumentNullException("sourceRolePlayer");
            if (relSerializer != null) { } else throw new System.ArgumentNullException("relSerializer");
            // The reference string comes from the relationship serializer, and the result is a
            // single element such as <CommentMoniker Name="..."/> with no children.
            string name = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
            writer.WriteStartElement(MonikerTagName);
            UseCasesSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, name);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Write a model element Comment as an XML fragment
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="element">Model element to serialize</param>
        /// <param name="writer">Xml writer to which the model element is written</param>
        public override void Write(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
        {
            if (serializationContext != null) { } else throw new System.ArgumentNullException("serializationContext");
            if (element != null) { } else throw new System.ArgumentNullException("element");
            if (writer != null) { } else throw new System.ArgumentNullException("writer");
            // A target namespace is written, together with the domain model namespaces, only when
            // root element settings are given and their namespace is not empty; otherwise the tag
            // carries no namespace.
            if ((rootElementSettings != null) && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
            {
                writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
                Microsoft.VisualStudio.Modeling.SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
            }
            else
            {
                writer.WriteStartElement(this.XmlTagName);
            }
            if ((rootElementSettings != null) && (rootElementSettings.Version != null))
            {
                writer.WriteAttributeString("fileVersion", rootElementSettings.Version.ToString(4));
            }
            this.WritePropertiesAsAttributes(serializationContext, element, writer);

            // Extensions are written only when root element settings are given and no error has
            // been recorded.
            if ((rootElementSettings != null) && !serializationContext.Result.Failed)
            {
                UseCasesSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
            }

            // The extensible property block is written without checking for earlier failure,
            // between the extensions and the child elements, matching the order in Read.
            WriteExtensiblePropertyValues(serializationContext, element, writer, rootElementSettings);
            if (!serializationContext.Result.Failed)
            {
                this.WriteElements(serializationContext, element, writer);
            }
            // The end tag is always written, so the output stays balanced even when a failure has
            // stopped the child elements.
            writer.WriteEndElement();
        }

        /// <summary>
        /// Lets the base serializer write its child elements first, then writes the Comment's
        /// subject links, mirroring ReadElements.
        /// </summary>
        protected override void WriteElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
        {
            base.WriteElements(serializationContext, element, writer);
            Comment typedElement = element as Comment;
            if (!serializationContext.Result.Failed)
            {
                // Write out any ELs for child-element relationships including
                // ones with this as the parent or in the future child.
                WriteChildElements(serializationContext, typedElement, writer);
            }
        }

        /// <summary>
        /// Write any instances of child element relationships to the XmlWriter
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="element">Model element instance that includes the child element relationships</param>
        /// <param name="writer">Xml writer to which the model element and any child element relationships are written</param>
        private static void WriteChildElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Comment element, System.Xml.XmlWriter writer)
        {
            {
                // The wrapper is written only when the comment has at least one subject link, so a
                // comment with no links gets no CommentSubjectsInstances element.
                System.Collections.ObjectModel.ReadOnlyCollection<CommentSubjects> elements = CommentSubjects.GetLinksToSubjects(element);
                if ((!serializationContext.Result.Failed) && null != elements && elements.Count > 0)
                {
                    // The relationship serializer is passed to WriteMoniker so it can produce the
                    // reference string for each subject.
                    Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(CommentSubjects.DomainClassId) as Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer;
                    writer.WriteStartElement("CommentSubjectsInstances");
                    System.Type relType = typeof(CommentSubjects);
                    // In short form each child element is serialized in the wrapper element. Instances of the child element might implement the relationship so the concrete class might be different from the base type of the relationship list.
                    foreach (CommentSubjects child in elements)
                    {
                        if (serializationContext.Result.Failed) break;

                        // Derived link types are written in full with their own serializer,
                        // because a moniker could not carry their extra properties.
                        if (child.GetType() != relType)
                        {
                            Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer elementSerializer =
                                serializationContext.Directory.GetSerializer(child.GetDomainClass().Id);
                            elementSerializer.Write(serializationContext, child, writer);
                        }
                        else // Write moniker references because the rel instance does not appear in the long form. It may not have children.
                        {
                            // An exact CommentSubjects link is written as a moniker of its
                            // subject, the short form that ReadCommentSubjectsInstances tries
                            // first.
                            Microsoft.VisualStudio.Modeling.ModelElement childInstance = child.Subject;
                            Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer elementSerializer =
                                serializationContext.Directory.GetSerializer(childInstance.GetDomainClass().Id);
                            elementSerializer.WriteMoniker(serializationContext, childInstance, writer, element, childSerializer);
                        }
                    }
                    // Closes the wrapper whose start tag was written above; it is reached even if
                    // the loop stopped early on a failure.
                    writer.WriteEndElement(); // Write ending tag of the wrapper element
                }
            }
        }

        /// <summary>
        /// Calculate the qualified name for an element Comment, which is dot separated path qualified with the root element name
        /// </summary>
        /// <param name="directory">Directory that contains the domain model's serializers.</param>
        /// <param name="element">Model element whose qualified name is calculated</param>
        public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
        {
            if (directory != null) { } else throw new System.ArgumentNullException("directory");
            if (element != null) { } else throw new System.ArgumentNullException("element");
            Comment typedElement = element as Comment;
            // The element passed in is expected to be a Comment, since its Name is read directly
            // after the cast.
            string name = typedElement.Name;
            string parentQualifiedName = null;
            {
                // The qualified name of the embedding owner is computed first, with that owner's
                // serializer, so the name is built up through every level of embedding.
                Microsoft.VisualStudio.Modeling.ModelElement owner = Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(typedElement);
                if (null != owner)
                {
                    Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer ownerSerializer =
                        directory.GetSerializer(owner.GetDomainClass().Id);
                    parentQualifiedName = ownerSerializer.CalculateQualifiedName(directory, owner);
                }
            }
            // With no owner, or an owner whose qualified name is empty, the result is the
            // element's name formatted with the resource format ModelNodeQualifiedNameFormat.
            if (string.IsNullOrEmpty(parentQualifiedName))
            {
                return string.Format(System.Globalization.CultureInfo.CurrentCulture, global::dorbevo.Modelling.UseCases.Resources.ModelNodeQualifiedNameFormat, name);
            }
            else
            {
                // Check to see if we reached up to the Model.
                if (Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.IsFullyQualified(parentQualifiedName))
                {
                    // When the parent's qualified name already counts as fully qualified, the
                    // result is RootLabel, a separator, the moniker qualifier, a separator and
                    // then the parent's qualified name in the single placeholder.
                    return string.Format(System.Globalization.CultureInfo.CurrentCulture, Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.RootLabel + Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.PathSeparator + this.GetMonikerQualifier(directory, typedElement) + Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.PathSeparator + "{0}", parentQualifiedName, name);
                }
                else
                {
                    // Otherwise the result runs RootLabel, separator, qualifier, separator, parent
                    // name, separator, own name; for qualifier Q, parent P and name N that is
                    // RootLabel, Q, P and N joined by PathSeparator.
                    return string.Format(System.Globalization.CultureInfo.CurrentCulture, Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.RootLabel + Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.PathSeparator + this.GetMonikerQualifier(directory, typedElement) + Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.PathSeparator + "{0}" + Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.PathSeparator + "{1}", parentQualifiedName, name);
                }
            }
        }

        /// <summary>
        /// Calculate the model element qualifier used in qualified names
        /// </summary>
        /// <param name="directory">Directory that contains the domain model's serializers.</param>
        /// <param name="element">Model element whose qualifier is calculated</param>
        public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
        {
            if (directory != null) { } else throw new System.ArgumentNullException("directory");
            if (element != null) { } else throw new System.ArgumentNullException("element");
            Comment typedElement = element as Comment;
            // The qualifier is taken from the embedding container's serializer, so the lookup
            // passes up the embedding chain until some serializer answers without delegating.
            Microsoft.VisualStudio.Modeling.ModelElement containerElement = Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(typedElement);
            if (null != containerElement)
            {
                Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer containerSerializer =
                    directory.GetSerializer(containerElement.GetDomainClass().Id);
                return containerSerializer.GetMonikerQualifier(directory, containerElement);
            }

            // A Comment with no embedding element has an empty qualifier.
            return string.Empty;

        }

    }
}
