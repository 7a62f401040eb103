using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.StateDiagrams
{
    /// <summary>
    /// This custom serializer overrides some methods in the auto-generated serializer to provide custom serialization behavior.
    /// </summary>
    public class StateSerializer : FlowElementSerializer
    {
        #region Special code for BPML extensible properties and stereotypes.

        /// <summary>
        /// Writes the state's extra property values as a nested list element. The element must
        /// implement IExtensiblePropertiesObject; the cast is not checked, so any other element
        /// fails at the call. rootElementSettings is accepted but not used here.
        /// </summary>
        private void WriteExtensiblePropertyValues(SerializationContext serializationContext
            , ModelElement element
            , XmlWriter writer
            , RootElementSettings rootElementSettings)
        {
            var serializer
                = customExtensiblePropertySerializer;
            serializer.Serialize(writer
                , (element as IExtensiblePropertiesObject).GetExtensiblePropertyInstanceValues());
        }

        /// <summary>
        /// Reads the list written by WriteExtensiblePropertyValues. It expects the reader to be
        /// positioned on that list's element.
        /// </summary>
        private void ReadExtensiblePropertyValues(SerializationContext serializationContext
            , ModelElement element
            , XmlReader reader)
        {
            List<ExtensiblePropertyInstance>
                extensiblePropertyInstanceValues = null;

            // Any failure to read the extra property values is swallowed, so a file without them,
            // or with a different element in this position, still loads and the state simply keeps
            // its current values.
            try
            {
                var serializer
                    = customExtensiblePropertySerializer;
                extensiblePropertyInstanceValues =
                    (List<ExtensiblePropertyInstance>)serializer.Deserialize(reader);
                // Deserialize already leaves the reader after the end of the property list; this
                // only skips any whitespace so the caller resumes at the next sibling element.
                reader.MoveToContent();
            }
            catch
            {
            }

            // Stays null when deserialization threw, so existing values are only replaced when a
            // list was actually read.
            if (extensiblePropertyInstanceValues != null)
                (element as IExtensiblePropertiesObject)
                    .SetExtensiblePropertyInstanceValues(
                        extensiblePropertyInstanceValues);
        }
        /// <summary>
        /// Both serializers use an empty default namespace, so the list elements are read and
        /// written without a namespace of their own. They are built once per serializer instance
        /// and are not reset by Reset.
        /// </summary>
        XmlSerializer
            customExtensiblePropertySerializer =
            new XmlSerializer(typeof(List<ExtensiblePropertyInstance>), "");
        XmlSerializer
            customSerializer =
            new XmlSerializer(typeof(List<StereoType>), "");

        #endregion Special code for BPML extensible properties and stereotypes.

        #region Default code

        /// <summary>
        /// Maps the XML tag of each concrete descendant of State to its class info. Built lazily on
        /// the first tag that is not "State" and cleared by Reset.
        /// </summary>
        private Dictionary<string, DomainClassInfo> derivedClasses;
        /// <summary>
        /// Maps moniker tag names of descendants to their class info. Built by
        /// ConstructDerivedClassMonikersLookupTable and cleared by Reset.
        /// </summary>
        private Dictionary<string, DomainClassInfo> derivedClassMonikers;

        public StateSerializer()
        {
			// The serializer implementation must be able to support any element that is 
			// valid according to the schema, even if this particular DSL instance doesn't 
			// produce all elements supported by the schema.

            this.derivedClasses = null;

			// The serializer implementation must be able to support any element that is 
			// valid according to the schema, even if this particular DSL instance doesn't 
			// produce all elements supported by the schema.
            this.derivedClassMonikers = null;

        }
        #region Overriden methods

        #region Properties
        /// <summary>
        /// Reset cached properties. We should never reuse serializer instances unless they all have the exact same parent context, 
        /// but if that isn't the case, we need to be sure that everything is cleaned out of all cached info
        /// </summary>
        public override void Reset()
        {
            // Both lookup tables depend on the serialization directory of the current context, so
            // they are dropped here and rebuilt on next use.
            base.Reset();
            this.derivedClasses = null;
            this.derivedClassMonikers = null;
        }
        /// <summary>
        /// Name of tag used to delimit serialization elements of this type when appearing as an independent element (root, child, linked, etc)
        /// </summary>
        public override string XmlTagName { get { return "State"; } }

        /// <summary>
        /// Name of tag used to delimit serialization elements of this type when serialized inside a moniker.
        /// </summary>
        public override string MonikerTagName { get { return "StateMoniker"; } }

        /// <summary>
        /// Name of attribute (or other tag within moniker) holding the serialized moniker of an element of this type.
        /// </summary>
        public override string MonikerAttributeName { get { return "Name"; } }
        #endregion
        #region Serialization Methods

        /// <summary>
        /// Attributes are read in a fixed order: Sort, EntryAction, ExitAction, EntryActionLabel
        /// and ExitActionLabel, then the base class attributes. Once the context reports failure,
        /// the remaining attributes are skipped.
        /// </summary>
        protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            State instanceOfState = element as State;
            // Deserialize all properties from an attribute
            if (!serializationContext.Result.Failed)
            {
                // TaskSort
                string valueOfSort = StateDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "Sort");
                // A missing attribute leaves the property at its current value, which is the
                // default for a newly created State.
                if (valueOfSort != null)
                {
                    TaskSort parsedValueOfSort;
                    if (SerializationUtilities.TryGetValue(serializationContext, valueOfSort, out parsedValueOfSort))
                    {
                        instanceOfState.Sort = parsedValueOfSort;
                    }
                    else
                    {
                        // A value that cannot be parsed as TaskSort is reported as ignored rather
                        // than failing the load.
                        StateDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "Sort", typeof(TaskSort), valueOfSort);
                    }
                }
            }
            if (!serializationContext.Result.Failed)
            {
                // System.String
                string valueOfEntryAction = StateDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "EntryAction");
                if (valueOfEntryAction != null)
                {
                    string parsedValueOfEntryAction;
                    if (SerializationUtilities.TryGetValue(serializationContext, valueOfEntryAction, out parsedValueOfEntryAction))
                    {
                        instanceOfState.EntryAction = parsedValueOfEntryAction;
                    }
                    else
                    {
                        StateDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "EntryAction", typeof(string), valueOfEntryAction);
                    }
                }
            }
            if (!serializationContext.Result.Failed)
            {
                // System.String
                string valueOfExitAction = StateDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "ExitAction");
                if (valueOfExitAction != null)
                {
                    string parsedValueOfExitAction;
                    if (SerializationUtilities.TryGetValue(serializationContext, valueOfExitAction, out parsedValueOfExitAction))
                    {
                        instanceOfState.ExitAction = parsedValueOfExitAction;
                    }
                    else
                    {
                        StateDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "ExitAction", typeof(string), valueOfExitAction);
                    }
                }
            }
            if (!serializationContext.Result.Failed)
            {
                // System.String
                string valueOfEntryActionLabel = StateDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "EntryActionLabel");
                if (valueOfEntryActionLabel != null)
                {
                    string parsedValueOfEntryActionLabel;
                    if (SerializationUtilities.TryGetValue(serializationContext, valueOfEntryActionLabel, out parsedValueOfEntryActionLabel))
                    {
                        instanceOfState.EntryActionLabel = parsedValueOfEntryActionLabel;
                    }
                    else
                    {
                        StateDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "EntryActionLabel", typeof(string), valueOfEntryActionLabel);
                    }
                }
            }
            if (!serializationContext.Result.Failed)
            {
                // System.String
                string valueOfExitActionLabel = StateDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "ExitActionLabel");
                if (valueOfExitActionLabel != null)
                {
                    string parsedValueOfExitActionLabel;
                    if (SerializationUtilities.TryGetValue(serializationContext, valueOfExitActionLabel, out parsedValueOfExitActionLabel))
                    {
                        instanceOfState.ExitActionLabel = parsedValueOfExitActionLabel;
                    }
                    else
                    {
                        StateDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "ExitActionLabel", typeof(string), valueOfExitActionLabel);
                    }
                }
            }
            // Inherited attributes are read after this type's own attributes, matching the order
            // used in WritePropertiesAsAttributes.
            base.ReadPropertiesFromAttributes(serializationContext, element, reader);
        }

        /// <summary>
        /// The base class child elements come first, then the StateContainsFlowElementsInstances
        /// list. The order must match WriteElements, or the list is not recognised.
        /// </summary>
        protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            State instanceOfState = element as State;
            base.ReadElements(serializationContext, element, reader);
            // Only continues if the base class left the reader on an element, not on the state's
            // end tag.
            if (!serializationContext.Result.Failed && reader.NodeType == XmlNodeType.Element)
            {
        		// State Contains Flow Elements (State Contains Flow Elements)
        		ReadChildElements(serializationContext, instanceOfState, reader);
            }
        }
        /// <summary>
        /// Reads the optional StateContainsFlowElementsInstances list. Any other element is left
        /// unread for the caller.
        /// </summary>
        private static void ReadChildElements(SerializationContext serializationContext, State element, XmlReader reader)
        {
		    if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
		    {
		        if (string.Compare(reader.LocalName, "StateContainsFlowElementsInstances", StringComparison.CurrentCulture) == 0)
		        {
		            // An empty list element has no children, so SkipToFirstChild must not be used
		            // on it.
		            if (reader.IsEmptyElement) // Skip empty Plural element
		            {
		                SerializationUtilities.Skip(reader); // Exits with reader at first element after StateContainsFlowElements children.
		            }
		            else
		            {
		                SerializationUtilities.SkipToFirstChild(reader);
		                ReadStateContainsFlowElementsInstances(serializationContext, element, reader);
		                SerializationUtilities.Skip(reader); // Exits with reader at first element after StateContainsFlowElements children.
		            }
		        }
		    }
        }
        /// <summary>
        /// Reads one link per child element until the end of the list. Each child is either a
        /// short-form moniker to a flow element or a full relationship element.
        /// </summary>
        private static void ReadStateContainsFlowElementsInstances(SerializationContext serializationContext, State element, XmlReader reader)
        {
		    while(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
		    {
                DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(FlowElement.DomainClassId);
                // First tries the short form: a moniker to a flow element, which creates a link
                // resolved later against the flow element's moniker.
                Moniker mks = targetSerializer.TryCreateMonikerInstance(serializationContext, reader, element, StateContainsFlowElements.DomainClassId, element.Partition);
                if (mks !=null)
                {
					new StateContainsFlowElements(element.Partition, 
						new RoleAssignment(StateContainsFlowElements.StateDomainRoleId, element),
						new RoleAssignment( StateContainsFlowElements.FlowElementDomainRoleId, mks));
					SerializationUtilities.Skip(reader); // exits with reader at first element in relationship
				}
				else
				{
					Type shortFormRelInstanceType = typeof(StateContainsFlowElements);
					targetSerializer = serializationContext.Directory.GetSerializer(StateContainsFlowElements.DomainClassId);
					DomainRelationshipXmlSerializer relSerializer = targetSerializer as DomainRelationshipXmlSerializer;
					StateContainsFlowElements relInstance = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as StateContainsFlowElements;
					if(relInstance != null)
					{
						// A full element of exactly this relationship type is reported, because
						// that type is expected in the short form. The instance is still read.
						if (relInstance.GetType() == shortFormRelInstanceType)
						{
							StateDiagramsSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(StateContainsFlowElements));
						}
						#region Fixup target role players
							// Sets this state as the source role player, since the full
							// relationship element does not carry it.
							DomainRoleInfo.SetRolePlayer(relInstance, StateContainsFlowElements.StateDomainRoleId, element);
						#endregion Fixup target role players
						// Read the RelationshipInstance again - this time read the properties
						targetSerializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);
						// Read for the current element
						targetSerializer.Read(serializationContext, relInstance, reader);
					}
					else
					{
						SerializationUtilities.Skip(reader);
					}
				}
            }
        }
        #endregion
        #region Instance Creation
        /// <summary>
        /// Create an instance in the given partition if any only if the current element represents an instance of State
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="reader">Xml reader from which to read the next element to be deserialized</param>
        /// <param name="partition">Partition in which to create our instance</param>
        /// <returns>The instance created; null if the current element doesn't represent an instance of State</returns>
        public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            // All three arguments are required; a null one throws before any XML is examined.
            if (serializationContext == null)
                throw new ArgumentNullException("serializationContext");
            if (reader == null)
                throw new ArgumentNullException("reader");
            if (partition == null)
                throw new ArgumentNullException("partition");

            ModelElement instance = null;
			// Returns null, not an exception, when the reader is not on an element or earlier
			// steps failed. Callers use null to try another serializer.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
	            string currentXmlTag = reader.LocalName;

	            // first check whether this exact type applies
	            if (String.Compare(currentXmlTag, this.XmlTagName, StringComparison.CurrentCulture) == 0)
	            {
			        instance = CreateInstance(serializationContext, reader, partition);
	            }
	            else // otherwise, check whether it's any of our derived types
	            {
					// Built lazily because the serializer directory is only available through the
					// context.
					if (this.derivedClasses == null)
                        this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
    
	                DomainClassInfo derivedClassInfo = null;
	                if (this.derivedClasses.TryGetValue(currentXmlTag, out derivedClassInfo)
	                    && derivedClassInfo != null)
	                {
						// The derived class's serializer is expected to derive from
						// StateSerializer; the result of the cast is not checked for null.
						StateSerializer serializerInstance = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as StateSerializer;
                        instance = serializerInstance.CreateInstance(serializationContext, reader, partition);
	                }        
	            }
            }
            return instance;
        }

		/// <summary>
		/// Create an instance of State with all properties set from attributes. 
		/// Note that properties are set directly, without running any rules.
		/// </summary>
		/// <param name="serializationContext"></param>
		/// <param name="reader"></param>
		/// <param name="partition"></param>
		/// <returns></returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Properties are left at their defaults here; attribute values are applied later by
			// ReadPropertiesFromAttributes.
			PropertyAssignment[] attributes = new PropertyAssignment[0];
			return new State(partition, attributes);
		}

        /// <summary>
        /// Only non-abstract descendants whose serializers have a non-empty XmlTagName are
        /// included. Two descendants with the same tag make Add throw.
        /// </summary>
        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

            IList<DomainClassInfo> derivedClassesList = domainDataDirectory.GetDomainClass(State.DomainClassId).AllDescendants;

            if (derivedClassesList != null)
            {
                foreach (DomainClassInfo derivedClass in derivedClassesList)
                {
                    Type classType = derivedClass.ImplementationClass;
                    // Abstract classes cannot be instantiated, so there is no point in matching
                    // their tags.
                    if (!classType.IsAbstract)
                    {
                        DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
                        if (serializer != null)
                        {
                            string elementTagName = serializer.XmlTagName;
                            if (!String.IsNullOrEmpty(elementTagName))
                            {
                                this.derivedClasses.Add(elementTagName, derivedClass);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a reference from the Name attribute on a StateMoniker element. A missing or empty
        /// name is reported and gives null.
        /// </summary>
        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer /* Element that plays the targetRole */, Guid relDomainClassId, Partition partition)
        {
            string name = StateDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
            if (string.IsNullOrEmpty(name))
            {
                StateDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
                return null;
            }
            DomainRelationshipXmlSerializer serializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
            Moniker moniker  = serializer.MonikerizeReference(serializationContext, sourceRolePlayer, State.DomainClassId, name, partition.Store);
            // The file location and, where available, the line and column are recorded so that a
            // moniker that cannot be resolved can be reported at its source position.
            moniker.Location = serializationContext.Location;
            IXmlLineInfo lineInfo = reader as IXmlLineInfo;
            if (lineInfo != null)
            {
                moniker.Line   = lineInfo.LineNumber;
                moniker.Column = lineInfo.LinePosition;
            }
            return moniker;
        }
        #endregion

        #region Write methods
        /// <summary>
        /// Like ConstructDerivedClassesLookupTable, but keyed by moniker tag and including abstract
        /// descendants. Duplicate moniker tags make Add throw.
        /// </summary>
        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

            IList<DomainClassInfo> derivedClassesList = domainDataDirectory.GetDomainClass(State.DomainClassId).AllDescendants;

            if (derivedClassesList != null)
            {
                foreach (DomainClassInfo derivedClass in derivedClassesList)
                {
                    DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
                    if (serializer != null)
                    {
                        string monikerTagName = serializer.MonikerTagName;
                        if (!String.IsNullOrEmpty(monikerTagName))
                        {
                            this.derivedClassMonikers.Add(monikerTagName, derivedClass);
                        }
                    }
                }
            }
        }

        public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
        {
            if (serializationContext == null)
                throw new ArgumentNullException("serializationContext");
            if (element == null)
                throw new ArgumentNullException("element");
            if (writer == null)
                throw new ArgumentNullException("writer");
            if (sourceRolePlayer == null)
                throw new ArgumentNullException("sourceRolePlayer");
            if (relSerializer == null)
                throw new ArgumentNullException("relSerializer");
            // The reference text comes from the relationship serializer, so the format of the Name
            // value depends on that relationship, not on this class.
            string name = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
            writer.WriteStartElement(this.MonikerTagName);
            StateDiagramsSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, name);
            writer.WriteEndElement();
        }
        /// <summary>
        /// Writes the start tag, optional namespaces and schemaVersion, the attributes, the
        /// extensions, the extra property values and then the child elements, in that order.
        /// Attributes must all be written before any child element is written.
        /// </summary>
        public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            if (serializationContext == null)
                throw new ArgumentNullException("serializationContext");
            if (element == null)
                throw new ArgumentNullException("element");
            if (writer == null)
                throw new ArgumentNullException("writer");
			// The namespaces for files written with serializers with arbitrary schema namespaces need to be be written in configuration elements
			// rather in the serializers. Here if rootElementSettings is supplied we use explicit configuration, otherwise the namespaces are resolved
			// and mapped to prefixes from the tag names in the serializer. 
			if(rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				// With a configured target namespace, the domain model namespaces are declared on
				// this element so that it can stand as the root of a file.
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				// Write namespaces to the domain models defined in the file. These are normally written using the node() notation in the schema.
                // In addition to the namespaces for the domain models loaded, the namespaces for the extended serializers in the directory must be written also.
                // the SerializeDomainModelNamespaces does this.

                SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}

			// During serializtion the version number may be explicitly set by the tool permitting the version number to be changed on the fly. This will always be
			// written out when supplied.
			if(rootElementSettings != null && rootElementSettings.Version != null)
			{
				// ToString(4) always writes four components, for example 1.2 becomes 1.2.0.0.
				writer.WriteAttributeString("schemaVersion", rootElementSettings.Version.ToString(4));
			}
			
			this.WritePropertiesAsAttributes(serializationContext, element, writer);

			if(rootElementSettings != null && !serializationContext.Result.Failed)
			{
				// Extensions are only written when root settings are supplied.
				StateDiagramsSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}

            // Written even when the context has already failed, unlike the steps around it. Ends
            // up before the child elements, so ReadElements in the base class must consume it
            // first.
            WriteExtensiblePropertyValues(serializationContext, element, writer, rootElementSettings);


            if (!serializationContext.Result.Failed)
            {
                this.WriteElements(serializationContext, element, writer);
            }
            // Always closes the element, even after a failure, so that the document stays well
            // formed.
            writer.WriteEndElement();
        }

        /// <summary>
        /// Write all properties that are supposed to be serialized as XmlAttributes.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="element">State whose properties are to be written out</param>
        /// <param name="writer">XmlWriter to write out the properties of this attribute to</param>
        protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            State instanceOfState = element as State;
            // <Write element properties>
            if (!serializationContext.Result.Failed)
            {
                TaskSort sort = instanceOfState.Sort;
                string valueOfSort = SerializationUtilities.GetString((SerializationContext)serializationContext, (TaskSort)sort);
                if (!serializationContext.Result.Failed)
                {
                    // Sort is left out when it equals "New", unless default values are explicitly
                    // requested. On reading, a missing Sort keeps the property's default.
                    if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(valueOfSort, "New") != 0)
                    {
                        StateDiagramsSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "Sort", valueOfSort);
                    }
                }
            }
            if (!serializationContext.Result.Failed)
            {
                string entryAction = instanceOfState.EntryAction;
                // An empty action is not written, so after a round trip an empty string is read
                // back as the default value.
                if (!serializationContext.Result.Failed && !string.IsNullOrEmpty(entryAction))
                {
                    StateDiagramsSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "EntryAction", entryAction);
                }
            }
            if (!serializationContext.Result.Failed)
            {
                string exitAction = instanceOfState.ExitAction;
                if (!serializationContext.Result.Failed && !string.IsNullOrEmpty(exitAction))
                {
                    StateDiagramsSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "ExitAction", exitAction);
                }
            }
            if (!serializationContext.Result.Failed)
            {
                string entryActionLabel = instanceOfState.EntryActionLabel;
                // Labels are written when they are empty and only left out when null, unlike the
                // action attributes.
                if (!serializationContext.Result.Failed && entryActionLabel != null)
                {
                    StateDiagramsSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "EntryActionLabel", entryActionLabel);
                }
            }
            if (!serializationContext.Result.Failed)
            {
                string exitActionLabel = instanceOfState.ExitActionLabel;
                if (!serializationContext.Result.Failed && exitActionLabel != null)
                {
                    StateDiagramsSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "ExitActionLabel", exitActionLabel);
                }
            }
            base.WritePropertiesAsAttributes(serializationContext, element, writer);
        }
        /// <summary>
        /// Write out all child elements of the given element
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="element">The element whose child elements have to be written out</param>
        /// <param name="writer">XmlWriter to write the child elements to</param>
        protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            State instanceOfState = element as State;
            base.WriteElements(serializationContext, element, writer);
            if (!serializationContext.Result.Failed)
            {
				// State Contains Flow Elements (State Contains Flow Elements)
				WriteChildElements(serializationContext, instanceOfState, writer);
            }
        }
        /// <summary>
        /// Writes the StateContainsFlowElementsInstances list only if there is at least one link,
        /// so no empty list element is written.
        /// </summary>
        private static void WriteChildElements(SerializationContext serializationContext, State element, XmlWriter writer)
        {
		    ReadOnlyCollection<StateContainsFlowElements> elements = StateContainsFlowElements.GetLinksToChildren(element);
            if (!serializationContext.Result.Failed && elements.Count > 0)
            {
                DomainRelationshipXmlSerializer relationshipSerializer = serializationContext.Directory.GetSerializer(StateContainsFlowElements.DomainClassId) as DomainRelationshipXmlSerializer;

                writer.WriteStartElement("StateContainsFlowElementsInstances");
                Type relType = typeof(StateContainsFlowElements);
                foreach(StateContainsFlowElements linkInstance in elements)
                {
                    // Stops at the first failure. The end of the list is still written after the
                    // loop.
                    if(serializationContext.Result.Failed) break;
					// Links of a derived relationship type are written in full so that their extra
					// data is kept. Links of exactly this type are written in the short form, as a
					// moniker to the flow element.
					if(linkInstance.GetType() != relType)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(linkInstance.GetDomainClass().Id);
						serializer.Write(serializationContext, linkInstance, writer);
					}
					else
					{
						ModelElement targetRolePlayer = linkInstance.FlowElement;
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
						serializer.WriteMoniker(serializationContext, targetRolePlayer, writer /* <parent stream> */, element, relationshipSerializer);
					}
                }
                writer.WriteEndElement();
            }
        }
        #endregion

		/// <summary>
		/// Given an element calculate the qualified name of the element to be used in an inter-model moniker.
		/// </summary>
		/// <param name="directory"></param>
		/// <param name="element"></param>
		/// <returns></returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if(directory == null)
				throw new ArgumentNullException("directory");
			if(element == null)
				throw new ArgumentNullException("element");

			State instanceOfState = element as State;
			string localName = instanceOfState.Name;

            string parentQualifiedName = null;
            // The state's Name is placed under the qualified name of its owning graph, which is
            // computed by that graph's serializer and may recurse further up.
            ModelElement parent = instanceOfState.StateGraph;
            if(parent != null)
            {
                DomainClassXmlSerializer parentSerializer = directory.GetSerializer(parent.GetDomainClass().Id);
                parentQualifiedName = parentSerializer.CalculateQualifiedName(directory, parent);
            }

			if(string.IsNullOrEmpty(parentQualifiedName))
			{
                return string.Format(System.Globalization.CultureInfo.CurrentCulture, SimpleMonikerResolver.QualifiedTagFormat, localName);
			}
			else if(SimpleMonikerResolver.IsFullyQualified(parentQualifiedName))
			{
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, SimpleMonikerResolver.FullyQualifiedTagFormat, parentQualifiedName, localName);
			}
			else
			{
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, SimpleMonikerResolver.PartiallyQualifiedTagFormat, parentQualifiedName, localName);
			}
		}

		/// <summary>
		/// Given the current element return a qualified name that can be used in a Moniker to resolve a reference to the current element.
		/// </summary>
		/// <param name="directory"></param>
		/// <param name="element"></param>
		/// <returns></returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if(directory == null)
				throw new ArgumentNullException("directory");
			if(element == null)
				throw new ArgumentNullException("element");

			State instanceOfState = element as State;
            // A state without a graph has the empty qualifier; otherwise the qualifier is that of
            // its graph.
            ModelElement parent = instanceOfState.StateGraph;
            if (parent != null)
            {
                DomainClassXmlSerializer parentSerializer = directory.GetSerializer(parent.GetDomainClass().Id);
                return parentSerializer.GetMonikerQualifier(directory, parent);
            }
			return string.Empty;
		}
        #endregion
        #endregion Default code
    }
}
