/*
 * Reads and writes CommentBoxShape diagram shapes as XML elements tagged "CommentBoxShape", and
 * writes references to them as "CommentBoxShapeMoniker" elements that carry the shape's Guid in an
 * "Id" attribute. On reading, TryCreateInstance matches the reader's current tag either to this
 * class or, through a lazily built tag-to-class table, to a descendant class, and hands creation
 * to that class's serializer. Read then fills the new element from attributes and child elements.
 * On writing, Write emits the tag, the Id, the base-class attributes and the child elements, while
 * WriteMoniker emits a reference whose text comes from CalculateQualifiedName. The two lookup
 * tables are cached on the serializer instance and are rebuilt only after Reset clears them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.UseCases
{
    /// <summary>
    /// DomainXmlSerializer for CommentBoxShape.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    public class CommentBoxShapeSerializer : NodeShapeSerializer
    {
        /// <summary>
        /// A dictionary of all the derived classes which this DomainXmlSerializer can deserialize.
        /// Used to improve the deserializtion performace during startup.
        /// </summary>
        private Dictionary<string, DomainClassInfo> derivedClasses;
        
        /// <summary>
        /// A dictionary of all the derived classes' monikers which this DomainXmlSerializer can deserialize.
        /// Used to improve the deserializtion performace during startup.
        /// </summary>
        private Dictionary<string, DomainClassInfo> derivedClassMonikers;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public CommentBoxShapeSerializer()
        {
        }
        
        /// <summary>
        /// Reset the serializer's cached data to a known value before re-initializing(used during initial construction of a serializer or before using a cached serializer).
        /// </summary>
        public override void Reset()
        {
            // Nulling the cached tables makes the next lookup rebuild them from whatever domain
            // directory is then in use, instead of reusing entries from an earlier store.
            derivedClasses = null;
            derivedClassMonikers = null;
            base.Reset();
        }
        
        /// <summary>
        /// Gets the XML element tag name used to serialize and deserialize CommentBoxShape instances.
        /// It corresponds with the name of the DomainClass.
        /// </summary>
        public override string XmlTagName
        {
            [global::System.Diagnostics.DebuggerStepThrough]
            get
            {
                // TryCreateInstance compares the reader's local name against this tag to decide
                // whether this class itself, rather than a descendant, should be created.
                return "CommentBoxShape";
            }
        }
        
        /// <summary>
        /// Gets the XML element tag name for CommentBoxShape monikers.
        /// </summary>
        public override string MonikerTagName
        {
            [global::System.Diagnostics.DebuggerStepThrough]
            get
            {
                return "CommentBoxShapeMoniker";
            }
        }
        
        /// <summary>
        /// Gets the name of the attribute which holds the DomainClass monikers.
        /// </summary>
        public override string MonikerAttributeName
        {
            [global::System.Diagnostics.DebuggerStepThrough]
            get
            {
                // The same attribute name is used for an element's own identity: Write emits "Id"
                // and CreateInstance reads "Id". Moniker reading and writing use it too, so a
                // reference and its target carry the same Guid text.
                return "Id";
            }
        }

        #region Reading
        /// <summary>
        /// Reads the attributes and elements of the specified element from the XmlReader.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "Generated code.")]
        public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
            if (element == null) throw new ArgumentNullException("element");
            if (reader == null) throw new ArgumentNullException("reader");
            // Attributes are read while the reader still sits on the start tag; once
            // SkipToFirstChild moves inward, this element's attributes are no longer current.
            base.ReadPropertiesFromAttributes(serializationContext, element, reader);
            
            // A self-closing element such as an empty CommentBoxShape tag has no children, so
            // child reading is skipped. A failure raised while reading attributes also stops any
            // further reading.
            if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
            {
                SerializationUtilities.SkipToFirstChild(reader);
                // Extensions are read once, right after the reader moves to the first child and
                // before the base class reads its known child elements.
                UseCasesSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
                
                // The loop runs while the reader rests on a child element start. Each pass either
                // lets the base class consume known elements or discards one unknown element.
                while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                {
                    base.ReadElements(serializationContext, element, reader);
                    // If the reader is still on an element after the base call, the base did not
                    // recognise it. Skipping it is what lets the loop advance; without the Skip
                    // the same element would be seen forever.
                    if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                    {
                        // This element has not been handled by the base class.
                        UseCasesSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                        SerializationUtilities.Skip(reader);
                    }
                }
            }
            // Runs whether or not children were read, so the reader is moved past this element
            // before control returns to the caller.
            SerializationUtilities.Skip(reader);
        }

        /// <summary>
        /// Tries to create a new model element instance for the Xml element.
        /// </summary>
        public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
            if (reader == null) throw new ArgumentNullException("reader");
            if (partition == null) throw new ArgumentNullException("partition");
            // Null is returned when the context has already failed, when the reader is not on an
            // element, or when the tag matches neither this class nor any descendant. The caller
            // can treat null as "not mine".
            ModelElement retVal = null;
            
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                string localName = reader.LocalName;
                
                if (string.Compare(localName, XmlTagName, StringComparison.CurrentCulture) == 0)
                {
                    retVal = this.CreateInstance(serializationContext, reader, partition);
                }
                else
                {
                    // The table is built only on the first tag that differs from this class's own
                    // tag, then reused until Reset.
                    if (this.derivedClasses == null)
                    {
                        ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
                    }
                    DomainClassInfo domainClass = null;
                    this.derivedClasses.TryGetValue(localName, out domainClass);
                    if (domainClass != null)
                    {
                        // The descendant's serializer is looked up by its domain class id and cast
                        // to this serializer type, so the descendant's own CreateInstance builds
                        // the element.
                        CommentBoxShapeSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(domainClass.Id) as CommentBoxShapeSerializer;
                        retVal = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
                    }
                }
            }
            return retVal;
        }
        
        /// <summary>
        /// Creates a new instance of CommentBoxShape.
        /// </summary>
        protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            // A missing or empty Id does not stop creation: a fresh Guid is made and a MissingId
            // message is logged. Text that does not parse as a Guid leads to the catch block
            // below.
            string xmlId = reader.GetAttribute("Id");
            Guid id;
            try
            {
                if (String.IsNullOrEmpty(xmlId))
                {
                    id = Guid.NewGuid();
                    UseCasesSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
                }
                else
                {
                    id = new Guid(xmlId);
                }
                // The Id is passed through a PropertyAssignment so the shape is created with the
                // Guid from the file rather than a newly generated one, keeping monikers that
                // point at it resolvable.
                return new global::dorbevo.Modelling.UseCases.CommentBoxShape(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, id));
            }
            catch (Exception e)
            {
                // Parse problems are reported as an invalid "Id" value of type Guid and produce a
                // null element instead of an exception. Every other exception type is rethrown
                // unchanged.
                if (e is ArgumentNullException || e is FormatException  || e is OverflowException)
                {
                    UseCasesSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), xmlId);
                    return null;
                }
                else
                {
                    throw;
                }
            }
        }
        
        /// <summary>
        /// Constructs a lookup table of derived classes.
        /// </summary>
        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            // The table maps each descendant's XML tag to its class info. Dictionary.Add throws if
            // two descendants report the same tag.
            this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
            DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(global::dorbevo.Modelling.UseCases.CommentBoxShape.DomainClassId);
            var allDescendants = domainClass.AllDescendants;
            if (allDescendants != null)
            {
                foreach (DomainClassInfo descendant in allDescendants)
                {
                    Type implementationClass = descendant.ImplementationClass;
                    // Abstract descendants are left out because no instance of them can be created
                    // from XML.
                    if (!implementationClass.IsAbstract)
                    {
                        DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendant.Id);
                        // Descendants with no registered serializer, or whose serializer reports
                        // an empty tag, get no entry, so their tags later fall through to a null
                        // result.
                        if (serializer != null)
                        {
                            string descendantXmlTag = serializer.XmlTagName;
                            if (!String.IsNullOrEmpty(descendantXmlTag))
                            {
                                this.derivedClasses.Add(descendantXmlTag, descendant);
                            }
                        }
                    }
                }
            }
        }

        #endregion // Reading

		#region Monikers

        /// <summary>
        /// Creates a new instance of a moniker.
        /// </summary>
        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            // The moniker's Guid text is read from the "Id" attribute through the helper rather
            // than directly from the reader.
            UseCasesSerializationHelper helper = UseCasesSerializationHelper.Instance;
            string monikerString = helper.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
            
            // An absent reference is logged as a MissingMoniker message and yields null rather
            // than a moniker with empty text.
            if (String.IsNullOrEmpty(monikerString))
            {
                UseCasesSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
                return null;
            }
            
            try
            {
                // Parsing and reformatting normalises the text. A Guid written in braces or upper
                // case becomes the same lowercase, hyphenated 36-character form that
                // CalculateQualifiedName produces, so the reference matches its target.
                string qualifiedMonikerName = new Guid(monikerString).ToString("D", CultureInfo.CurrentCulture);
                // The key combines the normalised name, the relationship's domain class id, this
                // shape's domain class id and the store. The target element is found later by
                // matching this key, not here.
                Moniker monikerForExistingObject = new Moniker(new MonikerKey(qualifiedMonikerName, relDomainClassId, global::dorbevo.Modelling.UseCases.CommentBoxShape.DomainClassId, partition.Store), partition.Store); 
                // Location, line and column let a later failure to resolve the reference point
                // back to the place in the file where it was written. Line and column are set only
                // when the reader can supply line information.
                monikerForExistingObject.Location = serializationContext.Location;
                
                IXmlLineInfo lineInfo = reader as IXmlLineInfo;
                if (lineInfo != null)
                {
                    monikerForExistingObject.Line = lineInfo.LineNumber;
                    monikerForExistingObject.Column = lineInfo.LinePosition;
                }
                
                return monikerForExistingObject;
            }
            catch (Exception e)
            {
                // ArgumentNullException is not handled here because empty text was already
                // rejected above. A badly formed Guid is logged, and control falls through to the
                // final return null.
                if (e is FormatException  || e is OverflowException)
                {
                    UseCasesSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), monikerString);
                }
                else
                {
                    throw;
                }
            }
            return null;
        }
        
        /// <summary>
        /// Constructs a lookup table of derived class monikers.
        /// </summary>
        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            // This table mirrors the derived-class table but is keyed by each descendant's moniker
            // tag. It has no abstract-class filter, since a reference may name any descendant.
            // Duplicate moniker tags make Add throw.
            this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
            DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(global::dorbevo.Modelling.UseCases.CommentBoxShape.DomainClassId);
            var allDescendants = domainClass.AllDescendants;
            if (allDescendants != null)
            {
                DomainClassInfo allDescendantsXtScript0;

                // Each descendant with a registered serializer and a non-empty moniker tag gets
                // one entry.
                foreach (DomainClassInfo descendantXtScript0 in allDescendants)
                {
                    allDescendantsXtScript0 = descendantXtScript0;
                    DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(allDescendantsXtScript0.Id);
                    if (serializer != null)
                    {
                        string descendantMonikerTag = serializer.MonikerTagName;
                        if (!String.IsNullOrEmpty(descendantMonikerTag))
                        {
                            this.derivedClassMonikers.Add(descendantMonikerTag, allDescendantsXtScript0);
                        }
                    }
                }
            }
            
        }
		#endregion // Monikers

		#region Writing

		#region Write Monikers

        /// <param name="serializationContext">serialization context</param>
        /// <param name="element">model element</param>
        /// <param name="writer">Xml writer</param>
        /// <param name="sourceRolePlayer">role player</param>
        /// <param name="relSerializer">related serializer</param>
        [SuppressMessage ("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "Generated code.")]
        public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
        {
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
            if (element == null) throw new ArgumentNullException("element");
            if (writer == null) throw new ArgumentNullException("writer");
            if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
            if (relSerializer == null) throw new ArgumentNullException("relSerializer");
            
            // The written text is the element's Guid in "D" format. The output is a
            // CommentBoxShapeMoniker element whose Id attribute holds that Guid. sourceRolePlayer
            // and relSerializer are only null-checked here.
            string monikerString = this.CalculateQualifiedName(serializationContext.Directory, element);
            writer.WriteStartElement(MonikerTagName);
            UseCasesSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, monikerString);
            writer.WriteEndElement();
        }
		#endregion // Write Monikers

        /// <param name="serializationContext">serialization context</param>
        /// <param name="element">model element</param>
        /// <param name="writer">Xml writer</param>
        /// <param name="rootElementSettings">settings for the root element</param>
        [SuppressMessage ("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "Generated code.")]
        public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
            if (element == null) throw new ArgumentNullException("element");
            if (writer == null) throw new ArgumentNullException("writer");

            // A namespace and the domain model namespace declarations are written only when root
            // settings carry a non-empty target namespace, that is, when the shape is written as a
            // document root.
            if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
            {
                writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
                SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
            }
            else
            {
                writer.WriteStartElement(XmlTagName);
            }

            if (rootElementSettings != null && rootElementSettings.Version != null)
            {
                writer.WriteAttributeString("version", rootElementSettings.Version.ToString(4));
            }
            
            // The Id is written before the base-class attributes in the same "D" format that
            // CreateInstance parses back, so reading restores the same element identity.
            writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.CurrentCulture));
            base.WritePropertiesAsAttributes(serializationContext, element, writer);

            // Extensions are written only when root settings are supplied, and only if nothing has
            // failed so far.
            if (rootElementSettings != null && !serializationContext.Result.Failed)
            {
                UseCasesSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
            }
            if (!serializationContext.Result.Failed)
            {
                // Child elements are skipped after a failure, but the end element below is still
                // written so the XML stays well-formed.
                base.WriteElements(serializationContext, element, writer);
            }
            writer.WriteEndElement();
        }

        #endregion  // Writing

        /// <param name="directory">directory</param>
        /// <param name="element">model element</param>
        public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            if (directory == null) throw new ArgumentNullException("directory");
            if (element == null) throw new ArgumentNullException("element");
            // The element is cast to CommentBoxShape, and its Guid in "D" format becomes the
            // qualified name that WriteMoniker writes and CreateMonikerInstance normalises to.
            CommentBoxShape instance = element as CommentBoxShape;
            return instance.Id.ToString("D", CultureInfo.CurrentCulture);
        }
        
        /// <summary>
        /// Gets the qualifier for a specific moniker of the element.
        /// </summary>
        public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            if (directory == null) throw new ArgumentNullException("directory");
            if (element == null) throw new ArgumentNullException("element");
            // An empty qualifier means a CommentBoxShape reference is identified by its Guid
            // alone, with nothing added in front of it.
            return System.String.Empty;
        }
    }
}
