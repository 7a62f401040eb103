/*
 * Reads and writes the shared XML layout of flow elements. After the base named-element content,
 * each element's outgoing Flow links are nested inside a FlowInstances wrapper. This serializer
 * has no tag of its own, so creating instances and monikers is handed to the serializer of a
 * concrete descendant class. That serializer is found through two tag-to-class tables, which are
 * built on first use and cleared by Reset. Writing a whole element and writing a moniker are
 * refused, while qualified names and moniker qualifiers come from the element's Actor through the
 * actor's own serializer.
 */
namespace dorbevo.Modelling.ActivityDiagram
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Xml;
	using Microsoft.VisualStudio.Modeling;
    using Microsoft.VisualStudio.Modeling.Diagrams;
	
    public class FlowElementSerializer : NamedElementSerializer
    {
		/// <summary>
		/// Maps a concrete descendant's XmlTagName to its class info. It stays null until the first
		/// TryCreateInstance call, so after a Reset the next read builds it again.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps a descendant's MonikerTagName to its class info and is built on first use by
		/// TryCreateMonikerInstance. Unlike derivedClasses, abstract descendants are also entered
		/// here.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
	
        public FlowElementSerializer()
        {
        }

        public override void Reset()
        {
			// Dropping both tables makes the next read rebuild them from whatever directory that
			// read supplies.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
            base.Reset();
        }
        /// <summary>
        /// An empty tag name means no XML element maps to this class directly. Reading reaches
        /// concrete descendants through the lookup tables instead.
        /// </summary>
        public override string XmlTagName { get { return string.Empty; } }
        public override string MonikerTagName { get { return string.Empty; } }
        public override string MonikerAttributeName { get { return string.Empty; } }
        //---------------------------------------------------
        // Read
        //---------------------------------------------------
        public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            base.Read(serializationContext, element, reader);
        }
        /// <summary>
        /// Reads FlowElement element child instances and relinquish links
        /// </summary>
        protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            // The base reads the named-element content first, so a FlowInstances wrapper is
            // expected after it. The wrapper is only tried if the base left the reader on an
            // element without failing.
            base.ReadElements(serializationContext, element, reader);
            FlowElement flowElement = element as FlowElement;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                FlowElementSerializer.ReadChildElements(serializationContext, flowElement, reader);
            }
        }
        static private void ReadChildElements(SerializationContext serializationContext, FlowElement element, XmlReader reader)
        {
            if ((!serializationContext.Result.Failed) && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
            {
                string localName = reader.LocalName;
                // Only a FlowInstances tag is handled here, compared case-sensitively under the
                // current culture; any other element is left unread for the caller.
                if (string.Compare(localName, Tags.FlowInstances,
                    StringComparison.CurrentCulture) == 0)
                {
                    // An empty wrapper has no children to step into, so it is skipped whole and no
                    // flows are read.
                    if (reader.IsEmptyElement)
                    {
                        // not expected
                        SerializationUtilities.Skip(reader);
                        return;
                    }
                    // Stepping into the wrapper leaves the reader on its first child, which is
                    // where ReadFlowInstances expects to start.
                    SerializationUtilities.SkipToFirstChild(reader);
                    FlowElementSerializer.ReadFlowInstances(serializationContext, element, reader);
                    // When the loop ends the reader is no longer on an element, normally at the
                    // wrapper's end tag. This Skip moves past it so the caller sees the next
                    // sibling.
                    SerializationUtilities.Skip(reader);
                }
            }
        }
        /// <summary>
        /// Reads all Outgoing flow instances
        /// </summary>
        static private void ReadFlowInstances(SerializationContext serializationContext, FlowElement element, XmlReader reader)
        {
            DomainXmlSerializerDirectory directory = serializationContext.Directory;
            // Each pass either reads or skips one child element. The loop stops at a non-element
            // node, at EOF, or as soon as the context records a failure.
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                Guid domainClassId = Flow.DomainClassId;
			    DomainClassXmlSerializer serializer = directory.GetSerializer(domainClassId);
                // The Flow serializer decides from the current tag whether it can build a Flow. A
                // null result means the tag is not a full Flow element.
                Flow newInstance = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as Flow;
                if (newInstance != null)
                {
                    // The owning element becomes the FlowFrom role player before the body is read,
                    // so the link's source is in place while its content is deserialized.
                    DomainRoleInfo.SetRolePlayer(newInstance, Flow.FlowFromDomainRoleId, element);
                    // The serializer is looked up again by the created instance's actual class, so
                    // a subclass of Flow is read by its own serializer rather than the generic
                    // one.
                    DomainClassXmlSerializer instanceSerializer = serializationContext.Directory.GetSerializer(newInstance.GetDomainClass().Id);
                    instanceSerializer.Read(serializationContext, newInstance, reader);
                }
                else
                {
                    // Fallback: the tag may be a bare moniker reference to the target element. The
                    // serializer registered for FlowElement maps moniker tags to concrete classes.
                    DomainClassXmlSerializer monikerSerializer = serializationContext.Directory.GetSerializer(FlowElement.DomainClassId);
                    Moniker moniker = monikerSerializer.TryCreateMonikerInstance(serializationContext, reader, element, Flow.DomainClassId, element.Partition);
                    if (moniker != null)
                    {
                        // Incorrect format, full form (i.e with Id and description fields) of relationship is expected.
                        ActivitySerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(Flow));
                        // The short form is reported but still recovered. A Flow is created in the
                        // same partition from this element, with the moniker as its FlowTo role
                        // player.
                        Flow flow = new Flow(element.Partition,
                            new RoleAssignment(Flow.FlowFromDomainRoleId, element), new RoleAssignment(Flow.FlowToDomainRoleId, moniker));
                        // Skip consumes the moniker element so the loop moves on to the next
                        // child.
                        SerializationUtilities.Skip(reader);
                    }
                    else
                    {
                        // unknown child node
                        SerializationUtilities.Skip(reader);
                    }
                }
            }
        }

        /// <summary>
        /// Creates an models instance corresponding for one of the derived types.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="reader">Xml reader.</param>
        /// <param name="partition">Partition to create instance in.</param>
        /// <returns>An instance of a subtype of FlowElement.</returns>
        protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            // Direct creation is refused because this class has no tag; TryCreateInstance picks a
            // descendant's serializer instead.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Creates the element of the concrete FlowElement class whose serializer owns the reader's tag.
        /// </summary>
        public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            DomainClassInfo derivedClass;
            // Returning null rather than throwing leaves the reader in place and lets callers try
            // other interpretations of the tag.
            if (serializationContext.Result.Failed || reader.EOF || reader.NodeType != XmlNodeType.Element)
            {
                return null;
            }
            // The table is built on the first call, from the partition's domain data directory,
            // and kept until Reset.
            if (this.derivedClasses == null)
            {
                this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
            }
            // Example: if a concrete descendant's serializer reports XmlTagName "x", a reader on
            // an <x> element is handed to that serializer. An unknown tag yields null, and the
            // reader is not moved.
            return this.derivedClasses.TryGetValue(reader.LocalName, out derivedClass)
                ? serializationContext.Directory.GetSerializer(derivedClass.Id).TryCreateInstance(serializationContext, reader, partition)
                : null;
        }
        /// <summary>
        /// Constructs a lookup table mapping derived class xml tag names to derived class infos.
        /// </summary>
        /// <param name="serializationContext">Serialization Context.</param>
        /// <param name="domainDataDirectory">Domain Data directory.</param>
        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            // Keys compare under the current culture, the same comparison used for the
            // FlowInstances tag.
            this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);


            DomainClassInfo modelElementDomainClass = domainDataDirectory.GetDomainClass(FlowElement.DomainClassId);
            // AllDescendants covers every level of subclassing, not only direct subclasses.
            ReadOnlyCollection<DomainClassInfo> derivedElements = modelElementDomainClass.AllDescendants;

            if (derivedElements != null)
            {
                foreach (DomainClassInfo descendantClassInfo in derivedElements)
                {
                    System.Type descendantClassType = descendantClassInfo.ImplementationClass;
                    // Abstract classes cannot be instantiated, so they get no entry even if their
                    // serializer has a tag.
                    if (!descendantClassType.IsAbstract)
                    {
                        DomainClassXmlSerializer nodeSerializer = serializationContext.Directory.GetSerializer(descendantClassInfo.Id);

                        if (nodeSerializer != null)
                        {
                            string xmlTagName = nodeSerializer.XmlTagName;
                            if (!string.IsNullOrEmpty(xmlTagName))
                            {
                                // Dictionary.Add throws on a duplicate key, so two concrete
                                // descendants must not share an XmlTagName.
                                this.derivedClasses.Add(xmlTagName, descendantClassInfo);
                            }
                        }
                    }
                }
            }

        }
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "The serialization services pass the correct value for sourceRolePlayer")]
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
				throw new ArgumentNullException("sourceRolePlayer");
			}

			if (partition == null)
            {
                throw new ArgumentNullException("partition");
            }

            Moniker moniker = null;

            // As in TryCreateInstance, a failed context, EOF or a non-element node yields null
            // instead of an error.
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                string localName = reader.LocalName;

                // Built on first use like derivedClasses, and cleared by Reset.
                if (this.derivedClassMonikers == null)
                {
                    ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
                }

                DomainClassInfo domainClass = null;

                // An unmapped tag leaves the moniker null, which ReadFlowInstances treats as an
                // unknown child and skips.
                if (this.derivedClassMonikers.TryGetValue(localName, out domainClass) && domainClass != null)
                {
                    // The descendant's serializer is expected to be a FlowElementSerializer. That
                    // lets its protected CreateMonikerInstance run with that descendant's
                    // MonikerAttributeName.
                    FlowElementSerializer serializerInstance =
                        serializationContext.Directory.GetSerializer(domainClass.Id) as FlowElementSerializer;
                    moniker = serializerInstance.CreateMonikerInstance(serializationContext, reader,
                        sourceRolePlayer, relDomainClassId, partition);
                }
            }

            return moniker;
        }
        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader,
            ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            ActivitySerializationHelper helper = ActivitySerializationHelper.Instance;
            // The attribute name comes from the virtual MonikerAttributeName, so on a descendant's
            // serializer it is that class's attribute.
            string monikerValue = helper.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
            // A missing or empty attribute is reported as a message and null is returned, so the
            // caller skips the tag instead of creating a link.
            if (string.IsNullOrEmpty(monikerValue))
            {
                // A necessary attribute is missing
                ActivitySerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
                return null;
            }

            // The relationship's serializer turns the raw attribute text into a moniker for a
            // FlowElement in the store, with the source role player as context.
            DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
            Moniker moniker = relSerializer.MonikerizeReference(serializationContext, 
				sourceRolePlayer, FlowElement.DomainClassId, monikerValue, partition.Store);
            // Recording the file location, line and column lets messages about this moniker point
            // at the reference in the XML.
            moniker.Location = serializationContext.Location;

            // Only readers that implement IXmlLineInfo carry positions; otherwise line and column
            // keep their defaults.
            IXmlLineInfo lineInfo = reader as IXmlLineInfo;
            if (lineInfo != null)
            {
                moniker.Line = lineInfo.LineNumber;
                moniker.Column = lineInfo.LinePosition;
            }

            return moniker;
        }
        /// <summary>
        /// Constructs a lookup table mapping derived class xml monikers to derived class infos.
        /// </summary>
        /// <param name="serializationContext">Serialization Context.</param>
        /// <param name="domainDataDirectory">Domain Data directory.</param>
        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

            DomainClassInfo modelElementDomainClass = domainDataDirectory.GetDomainClass(FlowElement.DomainClassId);
            ReadOnlyCollection<DomainClassInfo> derivedElements = modelElementDomainClass.AllDescendants;

            if (derivedElements != null)
            {
                foreach (DomainClassInfo descendantClassInfo in derivedElements)
                {
                    DomainClassXmlSerializer nodeSerializer = serializationContext.Directory.GetSerializer(descendantClassInfo.Id);

                    if (nodeSerializer != null)
                    {
                        string monikerTagName = nodeSerializer.MonikerTagName;
                        if (!string.IsNullOrEmpty(monikerTagName))
                        {
                            this.derivedClassMonikers.Add(monikerTagName, descendantClassInfo);
                        }
                    }
                }
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "The serialization services pass the correct values")]
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
		    // Custom serialization behaviors for relationship cannot stop
            // relationship usage as monikers, but we can replace element
            // with a custom moniker, like null moniker, in model
            // serialization behavior.
            // Custom serialization behavior for elements can stop moniker
            // serialization. For this element, we only support moniker 
            // serialization throug serialization behavior.

            string serializationMessage = Resources.UnexpectedMonikerSerializationMessage;
            // Nothing is written to the writer here; the only effect is the message added to the
            // context.
            ActivitySerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, serializationMessage);
		}
        //------------------------------------------------------
        // Write
        //------------------------------------------------------
        public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            // Writing a whole element is refused; this class only supplies the nested content
            // through WriteElements.
            throw new NotSupportedException();
        }
        /// <summary>
        /// Writes the model element child instances and relationship child elements for a ModelElement
        /// </summary>
        protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            FlowElement flowElement = element as FlowElement;
            // Base content is written first, matching ReadElements, which expects FlowInstances
            // after it.
            base.WriteElements(serializationContext, element, writer);
            if (!serializationContext.Result.Failed)
            {
                WriteChildElements(serializationContext, flowElement, writer);
            }
        }
        /// <summary>
        /// Writes the nested child elements
        /// </summary>
        private static void WriteChildElements(SerializationContext serializationContext, FlowElement element, XmlWriter writer)
        {
            // Flow Instances
            ReadOnlyCollection<Flow> outgoingFlows = Flow.GetLinksToFlowTo(element);
            // No wrapper is written when there are no outgoing flows. An element without flows
            // then has no FlowInstances tag, and the reader accepts its absence.
            if (!serializationContext.Result.Failed && (outgoingFlows.Count > 0))
            {
                writer.WriteStartElement(Tags.FlowInstances);
                foreach (Flow flow in outgoingFlows)
                {
                    // If a failure occurs partway through the list, the loop stops, but the end
                    // tag below is still written so the XML stays balanced.
                    if (serializationContext.Result.Failed)
                    {
                        break;
                    }
                    // Each flow is written by the serializer for its actual class, mirroring how
                    // ReadFlowInstances reads it back.
                    DomainClassXmlSerializer instanceSerializer = serializationContext.Directory.GetSerializer(flow.GetDomainClass().Id);
                    instanceSerializer.Write(serializationContext, flow, writer);
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Calculates a qualified name for the specified FlowElement instance.
        /// </summary>
        /// <param name="directory">Used to find other serializers.</param>
        /// <param name="element">Element needing a qualified name.</param>
		/// <returns>Qualified name for Element instance.</returns>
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
			FlowElement nodeElement = element as FlowElement;

            string elementName = nodeElement.Name;
            
            string qualifier = null;
            // Only an Actor, when set, qualifies the name. Its serializer computes the actor's own
            // qualified name, which can in turn depend on that actor's context.
            ModelElement actor = nodeElement.Actor;
            if (actor != null)
            {
                DomainClassXmlSerializer actorSerializer = directory.GetSerializer(actor.GetDomainClass().Id);
                qualifier = actorSerializer.CalculateQualifiedName(directory, actor);
            }
            // With no actor, or when the actor's qualified name is empty, only the element name is
            // formatted.
            if (string.IsNullOrEmpty(qualifier))
            {
                return string.Format(CultureInfo.CurrentCulture,
                    Resources.ElementNameFormatString, elementName);
            }
            else
            {
                // Example: if the actor's name is already fully qualified, it is combined with the
                // element name as a complete path; otherwise it forms a relative path. Both format
                // strings come from resources.
                if (Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.IsFullyQualified(qualifier))
                {
                    // if it starts with alias it itself is qualified name
                    return string.Format(CultureInfo.CurrentCulture,
                        Resources.RelativePathCompleteNameFormatString, qualifier, elementName);
                }
                else
                {
                    return string.Format(CultureInfo.CurrentCulture,
                       Resources.RelativePathNameFormatString, qualifier, elementName);
                }
            }
        }
        /// <summary>
        /// Calculates and returns the qualifier for a moniker.
        /// </summary>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Checks if the parameter is null")]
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
			FlowElement nodeElement = element as FlowElement;
			// The qualifier is taken from the actor, so elements under the same actor share one
			// qualifier.
			ModelElement actor = nodeElement.Actor;
            if (actor != null)
            {
                DomainClassXmlSerializer actorSerializer = directory.GetSerializer(actor.GetDomainClass().Id);
                return actorSerializer.GetMonikerQualifier(directory, actor);
            }
            // An element without an actor has an empty qualifier.
            return string.Empty;
        }
    }
}
