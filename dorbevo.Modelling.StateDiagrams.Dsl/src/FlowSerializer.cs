using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using Microsoft.VisualStudio.Modeling;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling.Diagrams;
using System.Diagnostics.CodeAnalysis;

namespace dorbevo.Modelling.StateDiagrams
{
    /// <summary> 
	/// Serializer for the Flow relationship.
	/// </summary>
    public class FlowSerializer : DomainRelationshipXmlSerializer
	{
        private Dictionary<string, DomainClassInfo> derivedClasses;
        private Dictionary<string, DomainClassInfo> derivedClassMonikers;

        #region Extensible properties

        /// <summary> 
        /// Write ExtensiblePropertyInstance objects in the XML
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "domain-specific code")]
        private void WriteExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            //Follow the CAX representation of ExtensiblePropertyInstance objects
            XmlSerializer serializer = customExtensiblePropertySerializer;
                        
            // As on the read side, the element must implement IExtensiblePropertiesObject, or
            // extObj is null and the next line throws.
            IExtensiblePropertiesObject extObj = element as IExtensiblePropertiesObject;
            List<ExtensiblePropertyInstance> extendedPropertyInstances = extObj.GetExtensiblePropertyInstanceValues();
            // The list is written as a nested element of the Flow element, after the attributes
            // and any extensions. ReadExtensiblePropertyValues depends on that position.
            serializer.Serialize(writer, extendedPropertyInstances);                                
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "designer generated code")]
        private void ReadExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            List<ExtensiblePropertyInstance> extendedPropertyInstances = null;
                         
            try
            {
                //Follow the CAX representation of ExtensiblePropertyInstance objects
                XmlSerializer serializer = customExtensiblePropertySerializer;
                // The serializer is built with an empty default namespace, so the list element it
                // reads must match how WriteExtensiblePropertyValues wrote it. If the shape
                // differs, the exception is caught and nothing is applied.
                extendedPropertyInstances = (List<ExtensiblePropertyInstance>)serializer.Deserialize(reader);
                // Deserialize leaves the reader just past the list, and MoveToContent skips
                // whitespace to the next sibling. It runs only when Deserialize did
                // not throw.
                reader.MoveToContent();
            }
            catch
            {
            }

            // The list stays null when deserialization threw. The element's current values are
            // then left unchanged rather than cleared.
            if (extendedPropertyInstances != null)
            {
                // This assumes every element passed here implements IExtensiblePropertiesObject.
                // Any other type makes extObj null, and the next call throws
                // NullReferenceException.
                IExtensiblePropertiesObject extObj = element as IExtensiblePropertiesObject;
                extObj.SetExtensiblePropertyInstanceValues(extendedPropertyInstances);
            }
        }
        /// <summary>
        /// One instance per serializer object, shared by every read and write, so building an
        /// XmlSerializer is not repeated for each Flow.
        /// </summary>
        XmlSerializer customExtensiblePropertySerializer = new XmlSerializer(typeof(System.Collections.Generic.List<ExtensiblePropertyInstance>), String.Empty);

        XmlSerializer customSerializer = new XmlSerializer(typeof(System.Collections.Generic.List<StereoType>), 
            string.Empty);

        #endregion              
                
        /// <summary>
        /// Constructor
        /// </summary>
        public FlowSerializer()
        {
        }

		/// <summary>
        /// Reset the derived class caches. These are invalidated when any serialization begins or ends.
        /// </summary>
        public override void Reset()
        {
            // Both caches are cleared together so that the next lookup rebuilds them from the
            // directory as it stands at that time.
            base.Reset();
            this.derivedClasses = null;
            this.derivedClassMonikers = null;
        }

		/// <summary>
		/// Get the XmlTagName property
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "Flow"; }
		}

        /// <summary>
        /// Get the MonikerTagName property
        /// </summary>
        public override string MonikerTagName
        {
            // An empty moniker tag name means Flow links are never referenced by moniker. They are
            // written only inline under their source element.
            [DebuggerStepThrough]
            get { return string.Empty; }
        }

        /// <summary>
        /// Get the MonikerAttributeName property
        /// </summary>
        public override string MonikerAttributeName
        {
            [DebuggerStepThrough]
            get { return string.Empty;  }
        }

		/// <summary>
		/// Deserialize the contents of a <see cref="T:Flow" /> element.
		/// </summary>
		/// <param name="serializationContext">The <see cref="T:SerializationContext" /> to use to report problems.</param>
		/// <param name="element">The ModelElement into which the contents are deserialized.</param>
		/// <param name="reader">The XmlReader to use. The Reader must be positioned on the opening tag of the parent of the contents.</param>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="serializationContext" />, <paramref name="element" /> or <paramref name="reader" /> is a null reference (Nothing in Visual Basic).</exception>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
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
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (serializationContext.Result.Failed == false)
			{
				// An empty Flow element has no target moniker child, so the link would have no
				// FlowTo end. It is reported as a dangling relationship rather than read.
				if (!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);
					// The extensible property list must be read right after stepping to the first
					// child and before the extensions and the target moniker, because Write puts
					// it in that place, just after the attributes and extensions. Any failure
					// inside is swallowed, and the element keeps whatever extensible values it
					// had.
					ReadExtensiblePropertyValues(serializationContext, element, reader);
					StateDiagramsSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
					ReadTargetRolePlayer(serializationContext, element, reader);
					// After the target moniker has been consumed, any remaining child elements are
					// given to ReadElements. Anything it leaves at an Element node is reported and
					// skipped one sibling at a time, and the loop stops at the first failure, at
					// end of file, or at the parent's end tag.
					while (serializationContext.Result.Failed == false && reader.EOF == false && reader.NodeType == XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						if (serializationContext.Result.Failed == false && reader.EOF == false && reader.NodeType == XmlNodeType.Element)
						{
							StateDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader); // Skip to the end of this nested element to prevent this message from being generated for each child node in this branch until we terminatethe while loop.
						}
					}
				}
				else StateDiagramsSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "FlowTo");
			} 
			// This runs whether or not reading succeeded, so the reader always ends just past this
			// Flow element and the caller can go on with the next sibling.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Deserialization for relationship roles 'FlowTo'. Derived serializer classes should override
		/// this method if any customizations to deserialization are needed.
		/// </summary>
		/// <param name="serializationContext">The <see cref="T:SerializationContext" /> to use to report problems.</param>
		/// <param name="element">The ModelElement to deserialize into.</param>
		/// <param name="reader">The Xml reader used for deserialization</param>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="serializationContext" />, <paramref name="element" /> or <paramref name="reader" /> is a null reference (Nothing in Visual Basic).</exception>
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
			Moniker target = null;
			DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(FlowElement.DomainClassId);
			// Child elements are tried one at a time until one can be turned into a target
			// moniker. Each element that cannot is reported and skipped, so the moniker need not
			// be the first child that follows.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// The moniker is created by the FlowElement serializer and resolved relative to
				// FlowFrom. The source role player must therefore already be set on the link when
				// this runs.
				target = serializer.TryCreateMonikerInstance(serializationContext, reader, ((Flow)element).FlowFrom, Flow.DomainClassId, element.Partition);
				if (target != null)
				{
					// Only a moniker is stored here. The real FlowTo element is bound later, when
					// the store resolves monikers after the whole file is read.
					DomainRoleInfo.SetRolePlayerMoniker(element as ElementLink, Flow.FlowToDomainRoleId, target);
					// The moniker element is skipped so that the reader sits on the next sibling
					// for the ReadElements loop in Read. The break keeps any later elements from
					// being taken as a second target.
					SerializationUtilities.Skip(reader);
					break;
				}
				StateDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				SerializationUtilities.Skip(reader);
			}
			// This is reached when no child produced a moniker, including when the loop ended at
			// the parent's end tag or after a failure.
			if (target == null)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "FlowTo");
			}
		}

        /// <summary>
        /// Deserialization for the properties of Flow that are persisted as XmlAttributes. Derived serializer classes should override
        /// this method if any customizations to deserialization are needed.
        /// </summary>
        /// <param name="serializationContext">The <see cref="T:SerializationContext" /> to use to report problems.</param>
        /// <param name="element">The ModelElement into which the properties are deserialized.</param>
        /// <param name="reader">The XmlReader to use to deserialize into. The Reader must be positioned such that it is ready to read the XmlAttributes for this element.</param>
        protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
            base.ReadPropertiesFromAttributes(serializationContext, element, reader);
            Flow flow = element as Flow;

            // Each attribute is read only while the context has not failed. After the first
            // failure the remaining attributes are left untouched.
            if (!serializationContext.Result.Failed)
            {
                // ReadAttribute returns null when the attribute is absent. The property then keeps
                // the value it had when the element was created.
                string stringValue = StateDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "Guard");

                if (stringValue != null)
                {
                    string valuecheck;
                    // TryGetValue converts the raw attribute text into the string value. If it
                    // cannot, the attribute is reported as ignored and the property keeps its
                    // current value.
                    if (SerializationUtilities.TryGetValue(serializationContext, stringValue, out valuecheck))
                    {
                        {
                            {
                                flow.Guard = valuecheck;
                            }
                        }
                    }
                    else
                    {
                        StateDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "Guard", (typeof(string)), stringValue);
                    }
                }
            }
            if (!serializationContext.Result.Failed)
            {
                string stringValue = StateDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "Effect");

                if (stringValue != null)
                {
                    string valuecheck;
                    if (SerializationUtilities.TryGetValue(serializationContext, stringValue, out valuecheck))
                    {
                        {
                            {
                                flow.Effect = valuecheck;
                            }
                        }
                    }
                    else
                    {
                        StateDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "Effect", (typeof(string)), stringValue);
                    }
                }
            }
            if (!serializationContext.Result.Failed)
            {
                string stringValue = StateDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "EventAndGuardLabel");

                if (stringValue != null)
                {
                    string valuecheck;
                    if (SerializationUtilities.TryGetValue(serializationContext, stringValue, out valuecheck))
                    {
                        {
                            {
                                flow.EventAndGuardLabel = valuecheck;
                            }
                        }
                    }
                    else
                    {
                        StateDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "EventAndGuardLabel", (typeof(string)), stringValue);
                    }
                }
            }
            if (!serializationContext.Result.Failed)
            {
                string stringValue = StateDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "EffectLabel");

                if (stringValue != null)
                {
                    string valuecheck;
                    if (SerializationUtilities.TryGetValue(serializationContext, stringValue, out valuecheck))
                    {
                        {
                            {
                                flow.EffectLabel = valuecheck;
                            }
                        }
                    }
                    else
                    {
                        StateDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "EffectLabel", (typeof(string)), stringValue);
                    }
                }
            }
            if (!serializationContext.Result.Failed)
            {
                string stringValue = StateDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "EventGuardEffectLabel");

                if (stringValue != null)
                {
                    string valuecheck;
                    if (SerializationUtilities.TryGetValue(serializationContext, stringValue, out valuecheck))
                    {
                        {
                            {
                                flow.EventGuardEffectLabel = valuecheck;
                            }
                        }
                    }
                    else
                    {
                        StateDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "EventGuardEffectLabel", (typeof(string)), stringValue);
                    }
                }
            }
		}

		/// <summary>
		/// Deserialization for the contents of Flow. Derived serializer classes should override
		/// this method if any customizations to deserialization are needed.
		/// </summary>
		/// <param name="serializationContext">The <see cref="T:SerializationContext" /> to use to report problems.</param>
		/// <param name="element">The ModelElement into which the contents are deserialized.</param>
		/// <param name="reader">The XmlReader to use. The Reader must be positioned on the opening tag of the parent of the contents.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
		}

	
        #region Else
        #region Serializer support methods

        /// <summary>
        /// Tries to create an instance of the specified XmlNode. If the XmlNode does not map to this serializer, returns a null reference.
        /// </summary>
        /// <param name="serializationContext">The <see cref="T:SerializationContext" /> to use to report problems.</param>
        /// <param name="reader">An XmlReader positioned at the opening tag of the element to create; The position of the reader after the call
        /// returns to the instance depends on the return value: If an element was created, the reader is positioned
        /// immediately following the closing tag for this element. Otherwise, the reader is positioned at the original opening tag, but
        /// the ReadState of the reader is Error.
        /// </param>
        /// <param name="partition"><see cref="T:Partition" /> used to create the element.</param>
        /// <returns><see cref="T:ModelElement" /> to use for the given Xml Element.</returns>
        /// <exception cref="T:System.ArgumentNullException"><paramref name="serializationContext" />, <paramref name="reader" /> or <paramref name="partition" /> is a null reference (Nothing in Visual Basic).</exception>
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
        /// Tries to create an instance of a derived class specified by  the given XmlNode. If the XmlNode does not map to this or any derived serializer, returns a null reference.
        /// </summary>
        /// <param name="serializationContext">The <see cref="T:SerializationContext" /> to use to report problems.</param>
        /// <param name="reader">An XmlReader positioned at the opening tag of the element to create; The position of the reader after the call
        /// returns to the instance depends on the return value: If an element was created, the reader is positioned
        /// immediately following the closing tag for this element. Otherwise, the reader is positioned at the original opening tag, but
        /// the ReadState of the reader is Error.
        /// </param>
        /// <param name="partition"><see cref="T:Partition" /> used to create the element.</param>
        /// <returns><see cref="T:ModelElement" /> to use for the given Xml Element.</returns>
        /// <exception cref="T:System.ArgumentNullException"><paramref name="serializationContext" />, <paramref name="reader" /> or <paramref name="partition" /> is a null reference (Nothing in Visual Basic).</exception>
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
            return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
        }

        private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
        {
            ModelElement retVal = null;
            if (serializationContext.Result.Failed == false && reader.EOF == false && reader.NodeType == XmlNodeType.Element)
            {
                string localName = reader.LocalName;
                // The comparison is culture-sensitive. With derivedTypesOnly set, an exact match
                // on "Flow" is never created here, and only registered derived tag names are
                // accepted.
                if (!derivedTypesOnly && string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
                {
                    retVal = CreateInstance(serializationContext, reader, partition);
                }
                else
                {
                    // The table is built on first use and cached until Reset clears it, so it
                    // reflects the classes registered in the directory when it was first built.
                    if (derivedClasses == null)
                    {
                        // Construct the dictionary on demand
                        ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
                    }

                    DomainClassInfo derivedClass = null;
                    // A tag that is neither "Flow" nor a known derived tag gives null. The reader
                    // is then left where it was, so the caller can try another serializer.
                    if (derivedClasses.TryGetValue(localName, out derivedClass) && derivedClass != null)
                    {
                        // Derived classes are expected to register a FlowSerializer or a subclass
                        // of it. Any other serializer type makes the as-cast null, and the next
                        // line throws.
                        FlowSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as FlowSerializer;
                        retVal = derivedSerializer.CreateInstance(serializationContext, reader, partition);
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Creates a <see cref="T:ModelElement" /> of the appropriate type for the specified <see cref="T:Partition" />. 
        /// </summary>
        /// <remarks>
        /// Called by TryCreateInstance and TryCreateDerivedInstance when a new element is to be created. This happens
        /// when the specified reader is positioned at an element that matches the XmlTagName for this serializer or 
        /// any serializer derived from this one. Derived serializer classes should override this
        /// method if creation of an element requires any customization.
        /// </remarks>
        /// <param name="serializationContext">The <see cref="T:SerializationContext" /> to use to report problems.</param>
        /// <param name="reader">An XmlReader positioned at the opening tag of the element to create.</param>
        /// <param name="partition">The <see cref="T:Partition" /> in which the new <see cref="T:ModelElement" /> will be created.</param>
        /// <returns> The newly created <see cref="T:ModelElement" /></returns>
        protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            // Both role ends start as placeholders. FlowFrom is filled in by the parent that
            // contains this element, and FlowTo by ReadTargetRolePlayer through a moniker.
            return new Flow(partition, new RoleAssignment[] { RoleAssignment.CreatePlaceholderRoleAssignment(Flow.FlowFromDomainRoleId), RoleAssignment.CreatePlaceholderRoleAssignment(Flow.FlowToDomainRoleId) });
        }

        /// <summary>
        /// Analyze the registered subclasses data descriptor objects to find all descendant classes that provide an XmlTagName.
        /// Add these to a lookup table keyed on the XmlTagName value.
        /// </summary>
        /// <param name="serializationContext">The <see cref="T:SerializationContext" /> to use to report problems.</param>
        /// <param name="domainDataDirectory"><see cref="T:DomainDataDirectory" /> of the current <see cref="T:Store" /> that is used to query the directory for descendants of this serializer's class.</param>
        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            // This uses the same culture-sensitive comparer as the tag test in
            // InternalTryCreateInstance, so both lookups treat tag names the same way.
            this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture); ;

            DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(Flow.DomainClassId);
            ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;

            if (allDescendants != null)
            {
                // For each descendant class, go look up its serializer and add it to the list
                foreach (DomainClassInfo descendent in allDescendants)
                {
                    Type implementationClass = descendent.ImplementationClass;
                    // Abstract classes cannot be instantiated, so they are never given a tag
                    // entry.
                    if (!implementationClass.IsAbstract)
                    {
                        // Only non-abstract classes can exist as XML tags
                        DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendent.Id);
                        if (serializer != null)
                        {
                            string xmlTagName = serializer.XmlTagName;
                            // Add throws ArgumentException if two descendants share a tag name, so
                            // tag names must be unique among the non-abstract descendants.
                            if (! string.IsNullOrEmpty(xmlTagName))
                            {
                                // Drop the entry in the dictionary
                                derivedClasses.Add(xmlTagName, descendent);
                            }
                        }
                    }
                }
            }
        }
 

        /// <summary>
        /// Creates a <see cref="T:Moniker" /> of the appropriate type for the given Xml Element.
        /// DomainRelationship Serializers do not support creating monikers for themselves. This
        /// method is not implemented by DomainRelationship Serializers and always throws a NotSupportedException.        
        /// </summary>
        /// <param name="serializationContext">The <see cref="T:SerializationContext" /> to use to report errors.</param>
        /// <param name="reader">XmlReader positioned at the opening tag of the url element to create the Moniker from.</param>
        /// <param name="sourceRolePlayer">The ModelElement to the source role for this relationship.</param>
        /// <param name="relDomainClassId">The Guid representing the DomainClass for which we are monikerizing.</param>
        /// <param name="partition">The <see cref="T:Partition" /> in which the source Element of the Moniker resides.</param>
        /// <returns>null (Nothing in Visual Basic). </returns>
        /// <exception cref="T:System.NotSupportedException">Always thrown, since DomainRelationship Serializers do not directly monikerize.</exception>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Parameter validation intentionally skipped. This method is not called for relationships.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Parameter validation intentionally skipped. This method is not called for relationships.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "4", Justification = "Parameter validation intentionally skipped. This method is not called for relationships.")]
        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            // Monikerization should have been taken care of by the DomainClass Serializers, namely, FlowTo.            
            throw new NotSupportedException();
        }

        /// <summary>
        /// Construct the derived class monikers lookup table. A relationship serializer is guaranteed not to
        /// be the host for a moniker represented by the classes in the lookup table but derivations of its
        /// KeyRoleDomainClasses.
        /// </summary>
        /// <param name="serializationContext">The <see cref="T:SerializationContext" /> to use to report problems.</param>
        /// <param name="domainDataDirectory"><see cref="T:DomainDataDirectory" /> of the current Store that is used to query the directory for all DomainClasses.</param>
        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture); ;

            DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(Flow.DomainClassId);
            ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;

            if (allDescendants != null)
            {
                foreach (DomainClassInfo descendent in allDescendants)
                {
                    // For each descendent class, go look up its serializer and add it to the list.
                    // Always go through the serializers. The registry does not have information about
                    // monikers for classes introduced in this DomainModel.
                    DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendent.Id);
                    if (serializer != null)
                    {
                        string monikerTagName = serializer.MonikerTagName;
                        // As above, a moniker tag name shared by two descendants makes Add throw.
                        // Descendants without a moniker tag name are left out.
                        if (!string.IsNullOrEmpty(monikerTagName))
                        {
                            // drop the entry in the dictionary
                            derivedClassMonikers.Add(monikerTagName, descendent);
                        }
                    }
                }
            }
        }
        #endregion Serializer support methods
        #region Writing
		/// <summary>
		/// Writes a moniker to a target XML element.  This method is not supported by DomainRelationshipSerializer since the role
		/// player moniker will be written out by the DomainClassSerializer for the element.
		/// </summary>
		/// <remarks>
		/// Since this is not the standard serializer for the relationship, it cannot write a moniker.  The moniker
		/// should be written by the standard serializer.</remarks>
		/// <param name="serializationContext">The <see cref="T:SerializationContext" /> to use to report problems.</param>
		/// <param name="element">The element whose moniker we wish to write.</param>
		/// <param name="writer">
		/// The XmlWriter to write to. The writer must be positioned so that it is immediately possible to write an XmlElement for the moniker.
		/// </param>
		/// <param name="sourceRolePlayer">The ModelElement to the source role for this relationship.</param>
		/// <param name="relSerializer">The DomainRelationshipXmlSerializer calling this method.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// A Flow link cannot be the target of a moniker, so any attempt is reported through
			// the context instead of writing anything.
			StateDiagramsSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "FlowTo");
		}

		/// <summary>
		/// Serialization for the domain relationship and all of the child elements relationships. Derived serialization
		/// classes should override this method if any customizations to serialization are required.
		/// </summary>
		/// <param name="serializationContext">The <see cref="T:SerializationContext" /> to use to report problems.</param>
		/// <param name="element">The ModelElement to be serialized into the given XML.</param>
		/// <param name="writer">
		/// The XmlWriter to write to. The writer must be positioned so that it is immediately possible to write an XmlElement that describes this element.
		/// </param>
		/// <param name="rootElementSettings">Optional <see cref="T:RootElementSettings" />. This will be supplied when ModelElement
		/// is serialized to the root element, and will be null for non-root elements.</param>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="serializationContext" />, <paramref name="element" /> or <paramref name="writer" /> is a null reference (Nothing in Visual Basic).</exception>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "domain-specific code")]
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			if (writer == null)
			{
				throw new ArgumentNullException("writer");
			}
			// Namespace declarations are written only on the root element. Nested Flow elements
			// take their namespace from the enclosing element.
			if (rootElementSettings != null && !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				//Write out the start of the XML element with namespace information available only at the root.
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString("xmlSchemaVersion", rootElementSettings.Version.ToString(4));
			}
			WritePropertiesAsAttributes(serializationContext, element, writer);
			// Extensions are written only for the root element. Read, however, always calls
			// ReadExtensions, so the reader has to cope when no extension data is present.
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				StateDiagramsSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}
            // This runs even if writing the attributes has already failed, so the extensible list
            // may still be written after a failure.
            WriteExtensiblePropertyValues(serializationContext, element, writer, rootElementSettings);        		
			//Internal relationship TargetRolePlayer
			Flow flow = element as Flow;
			// FlowTo must be set. A link whose target is null throws here, because GetDomainClass
			// is called on it just below.
			ModelElement targetRolePlayer = flow.FlowTo;
			{
				// Write the target rolePlayer
				DomainClassXmlSerializer propertySerializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
                // The target is written as a moniker through the target's own serializer, relative
                // to FlowFrom. That is the same base that ReadTargetRolePlayer uses to resolve it.
                propertySerializer.WriteMoniker(serializationContext, targetRolePlayer, writer, flow.FlowFrom, this);			
			}
			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}

		/// <summary>Serialization for the properties of Flow that are persisted as XmlAttributes. Derived serializer classes should override
		/// this method if any customizations to serialization are needed.</summary>
		/// <param name="serializationContext">The <see cref="T:SerializationContext" /> to use to report problems.</param>
		/// <param name="element">The ModelElement to be serialized into the given XML.</param>
		/// <param name="writer">The XmlWriter to write to. The writer must be positioned so that it is immediately possible to write an XmlAttribute.</param>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "domain-specific code")]
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			Flow flow = element as Flow;
			if (!serializationContext.Result.Failed)
			{
				{
					string propertyValue = flow.Guard;
					if (!serializationContext.Result.Failed && propertyValue != null)
					{
						// An empty Guard is left out unless the context asks for defaults to be
						// written. On reading, a missing attribute leaves Guard at its default, so
						// the two forms load the same way as long as that default is empty.
						if (serializationContext.WriteOptionalPropertiesWithDefaultValue || String.CompareOrdinal(propertyValue, String.Empty) != 0)
						{
							StateDiagramsSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "Guard", propertyValue);
						}
					}
				}
			}
            if (!serializationContext.Result.Failed)
            {
                {
                    {
                        string propertyValue = flow.Effect;
                        // Effect is written only when it is non-empty, whatever
                        // WriteOptionalPropertiesWithDefaultValue says. An empty Effect therefore
                        // never appears in the file.
                        if (!serializationContext.Result.Failed && !string.IsNullOrEmpty(propertyValue))
                        {
                            StateDiagramsSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "Effect", propertyValue);
                        }
                    }
                }
            }
            if (!serializationContext.Result.Failed)
            {
                {
                    {
                        string propertyValue = flow.EventAndGuardLabel;
                        // The label attributes are written whenever they are not null, even when
                        // empty, so an empty label is written back as an empty attribute.
                        if (!serializationContext.Result.Failed && propertyValue != null)
                        {
                            StateDiagramsSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "EventAndGuardLabel", propertyValue);
                        }
                    }
                }
            }
            if (!serializationContext.Result.Failed)
            {
                {
                    {
                        string propertyValue = flow.EffectLabel;
                        if (!serializationContext.Result.Failed && propertyValue != null)
                        {
                            StateDiagramsSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "EffectLabel", propertyValue);
                        }
                    }
                }
            }
            if (!serializationContext.Result.Failed)
            {
                {
                    {
                        string propertyValue = flow.EventGuardEffectLabel;
                        if (!serializationContext.Result.Failed && propertyValue != null)
                        {
                            StateDiagramsSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "EventGuardEffectLabel", propertyValue);
                        }
                    }
                }
            }
		}

		/// <summary>
		/// Serialization for child elements and relationships of Flow. Derived serializer classes should override
		/// this method if any customizations to serialization are needed.
		/// </summary>
		/// <param name="serializationContext">The <see cref="T:SerializationContext" /> to use to report problems.</param>
		/// <param name="element">The ModelElement to be serialized into the given XML.</param>
		/// <param name="writer">The XmlWriter to write to. The writer must be positioned so that it is immediately possible to write an XmlElement.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
		}

		/// <summary>
		/// Calculate the fully qualified name for this relationship from the qualified name of its source role player.
		/// </summary>
		/// <param name="directory"> The <see cref="T:DomainXmlSerializerDirectory" /> containing the Serializers for this <see cref="T:Store" />. Used to access XmlSerializers for other Domain Classes within this <see cref="T:Store" />.</param>
		/// <param name="element">The ModelElement to get the qualifier for.</param>
		/// <returns>The qualified name of the source role player, or an empty string if there is none.</returns>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="directory" /> or <paramref name="element" /> is a null reference (Nothing in Visual Basic).</exception>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Parameters are validated in this method.")]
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
			Flow flow = element as Flow;
			ModelElement sourceRolePlayer = flow.FlowFrom;
            // A link whose FlowFrom is not yet set, for example during loading, gets an empty
            // qualifier instead of an exception.
            if (sourceRolePlayer != null)
			{
                DomainClassXmlSerializer serializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				return serializer.CalculateQualifiedName(directory, sourceRolePlayer);
			}
			else
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Get the monikerQualifier for this <see cref="T:ModelRelationship" /> from the moniker qualifier of its source role player.
		/// </summary>
		/// <param name="directory"> The <see cref="T:DomainXmlSerializerDirectory" /> containing the Serializers for this <see cref="T:Store" />. 
		/// Used to access XmlSerializers for other Domain Classes within this <see cref="T:Store" />.</param>
		/// <param name="element">The ModelElement to get the qualifier for.</param>
		/// <returns>The moniker qualifier of the source role player, or an empty string if there is none.</returns>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="directory" /> or <paramref name="element" /> is a null reference (Nothing in Visual Basic).</exception>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Publicly visible methods that actually need to be validated for this are also validated in thier caller methods.")]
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
			Flow flow = element as Flow;
			ModelElement sourceRolePlayer = flow.FlowFrom;
            if (sourceRolePlayer != null)
			{
                DomainClassXmlSerializer serializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, sourceRolePlayer);
			}
			else
			{
				return string.Empty;
			}
		}
        #endregion
        #region Monikerize

        /// <summary>
        /// Creates a moniker from the provided monikerString. A fully qualified moniker string is used as it is;
        /// otherwise the moniker qualifier of sourceElement is prefixed to the monikerString.
        /// </summary>
        /// <param name="serializationContext">The <see cref="T:SerializationContext" /> to use to report problems.</param>
        /// <param name="sourceElement"> <see cref="T:ModelElement" /> that is the source of the moniker.</param>
        /// <param name="domainClassId"> <see cref="E:Microsoft.VisualStudio.Modeling.DomainModelInfo.DomainClassId" /> of the return type of the Moniker.</param>
        /// <param name="monikerString">Url attribute of the Xml element that is to be monikerized.May be a relative or absolute(fully qualified) moniker String.</param>
        /// <param name="store">The <see cref="T:Store" /> that is containing the moniker.</param>
        /// <returns>A Moniker pointing to the reference.</returns>
        /// <exception cref="T:System.ArgumentNullException"><paramref name="serializationContext" />, <paramref name="sourceElement" />, <paramref name="monikerString" /> or <paramref name="store" /> is a null reference (Nothing in Visual Basic).</exception>
        public override Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
        {
            if (serializationContext == null)
            {
                throw new ArgumentNullException("serializationContext");
            }
            if (sourceElement == null)
            {
                throw new ArgumentNullException("sourceElement");
            }
            // An empty moniker string is rejected as well as a null one, because it could not
            // identify any element.
            if (string.IsNullOrEmpty(monikerString))
            {
                throw new ArgumentNullException("monikerString");
            }
            if (store == null)
            {
                throw new ArgumentNullException("store");
            }
            MonikerKey monikerKey = null;
            // A fully qualified string is used as it stands. A relative string is prefixed with
            // the source's qualifier, so "Idle" under qualifier "Model" becomes "Model/Idle".
            if (SimpleMonikerResolver.IsFullyQualified(monikerString))
            {
                // Form the key  with all info
                monikerKey = new MonikerKey(monikerString, Flow.DomainClassId, domainClassId, store);
            }
            else
            {
                // The monikerQualifier should be made to correspond to the monikerized element domainclass
                DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
                // The qualifier comes from the source element's own serializer, so relative names
                // resolve within the source's scope.
                string monikerQualifier = serializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
                monikerKey = new MonikerKey(string.Format(CultureInfo.CurrentCulture, "{0}/{1}", monikerQualifier, monikerString), Flow.DomainClassId, domainClassId, store);
            }
            return new Moniker(monikerKey, store);
        }
        #endregion
		/// <summary>
		/// Returns false: this serializer does not write an Id for the relationship.
		/// </summary>
		public override bool SerializesId
		{
			// No Id attribute is written, so a Flow is identified on reload only by its position
			// under its source and by its target moniker.
			get { return false; }
		}

		/// <summary>
		/// Return true if this serializer writes out the full form of the url for each existing moniker. This instructs
		/// the directory code to generate partial monikers even if full resolvers are detected. Returns true when
		/// such full forms must be written out. Will return false if a resolver provides an external full form moniker
		/// instead
		/// </summary>
		public override bool UsesFullForm
		{
			// Full-form monikers are written, so targets are stored with their complete qualified
			// path rather than a shortened form.
			get { return true; }
		}
	}
        #endregion

}
