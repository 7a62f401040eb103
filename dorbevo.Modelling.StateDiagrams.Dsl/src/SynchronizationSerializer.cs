namespace dorbevo.Modelling.StateDiagrams
{
	using System;
	using System.Diagnostics;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	
	
	/// <summary>
	/// Serializer for Synchronization elements, including their extensible property values.
	/// </summary>
	public class SynchronizationSerializer : FlowElementSerializer
	{
		/// <summary>
		/// Lookup table of XML tag names to DomainClassInfos for child types of Synchronization.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, DomainClassInfo> derivedClasses;

		/// <summary>
		/// Lookup table of moniker tag names to DomainClassInfos for child types of Synchronization.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Links XML tags to ExtensiblePropertyInstance types.
		/// </summary>
		private System.Xml.Serialization.XmlSerializer customExtensiblePropertySerializer = new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Generic.List<ExtensiblePropertyInstance>));

		/// <summary>
		/// Links XML tags to StereoType types.
		/// </summary>
		private System.Xml.Serialization.XmlSerializer customSerializer = new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Generic.List<StereoType>));

        /// <summary>
        /// Use xml serialization to serialize and write the new guy.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="element"><see cref="ModelElement" /> that this serializer is responsible for.</param>
        /// <param name="writer"><see cref="XmlWriter" /> to write the serialized XML to.</param>
        /// <param name="rootElementSettings">Can be <see langword="null"/> for embedded elements.</param>
        private void WriteExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            // The element is assumed to implement IExtensiblePropertiesObject; any other element
            // makes the following call throw.
            IExtensiblePropertiesObject extendable = element as IExtensiblePropertiesObject;
            System.Collections.Generic.List<ExtensiblePropertyInstance> extendableProperties =
                                                                     extendable.GetExtensiblePropertyInstanceValues();
            // The whole list is written as one nested XML element by the XmlSerializer, and
            // ReadExtensiblePropertyValues expects to find it in that form.
            this.customExtensiblePropertySerializer.Serialize(writer, extendableProperties);

        }

        /// <summary>
        /// Use xml deserialization to deserialize the custom serialized values.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="element"><see cref="ModelElement" /> that this serializer is responsible for.</param>
        /// <param name="reader"><see cref="XmlReader" /> being used to read the serialized data.</param>
        private void ReadExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            System.Collections.Generic.List<ExtensiblePropertyInstance> extendableProperties = null;
            try
            {
                // Any failure while deserializing is swallowed, so an element saved without
                // extensible values, or with unreadable ones, still loads with its existing values
                // left untouched.
                extendableProperties = (System.Collections.Generic.List<ExtensiblePropertyInstance>)this.customExtensiblePropertySerializer.Deserialize(reader);
                // Deserialize stops past the list; this skips whitespace so the following
                // read starts at the next sibling.
                reader.MoveToContent();
            }
            catch
            {
            }
            // Values are assigned only when deserialization succeeded; an element that is not an
            // IExtensiblePropertiesObject makes this assignment throw.
            if (null != extendableProperties)
            {
                (element as IExtensiblePropertiesObject).SetExtensiblePropertyInstanceValues(extendableProperties);
            }
            return;
        }
        public override void Reset()
		{
			base.Reset();
            // Clearing both lookup tables forces them to be rebuilt from the current serializer
            // directory on next use.
            this.derivedClasses = null;
            this.derivedClassMonikers = null;
        }

        /// <summary>
        /// Returns the name of the XML tag used to represent domain class instances.
        /// The tag name returned here is used to match XmlReader tag names read from XML files
        /// being deserialized.
        /// </summary>
        /// <value>The name of the XML tag used to represent domain class instances.</value>
        public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "dorbevo.Modelling.StateDiagrams.Synchronization";
			}
		}
		
		/// <summary>
		/// Returns the name of the tag used to represent monikers to elements of this type. Derived classes may override to return element specific names.
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "SynchronizationMoniker";
			}
		}
		
		/// <summary>
		/// Returns the name of the attribute used to represent monikers to elements of this type.
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "monikerString";
			}
		}
		
		/// <summary>
		/// Check if reader is an instance of the class served by this serializer and return an created and
		/// automatically added instance of that class if it is.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Xml reader to use to attempt to create instance.</param>
		/// <param name="partition">Partition into which new element should be added.</param>
		/// <returns>New domain class instance of appropriate data class if reader is of appropriate type, null otherwise.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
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
			// Standard code to instantiate an instance of the check for the tag for the base class.
			ModelElement element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// Tag if read as xsd:NCName could contain exactly one colon to indicate a prefix
				// we will be matching just the 'local name' of the tag after any prefix
				string qualifiedName = reader.LocalName;
				// The local name is compared against this serializer's own tag first; only a
				// mismatch falls through to the derived-class table, so a Synchronization tag
				// never triggers building that table.
				if (string.Compare(qualifiedName, this.XmlTagName, System.StringComparison.CurrentCulture) == 0)
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The derived-class table is built lazily on the first unmatched tag and kept
					// until Reset clears it, so it reflects the serializer directory as it was at
					// that first use.
					if(this.derivedClasses == null)
					{
					   this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory); 
					}
					DomainClassInfo xmlClassInfo = null;
					// A tag missing from the table leaves element null, which tells the caller
					// this serializer does not handle the node.
					if(this.derivedClasses.TryGetValue(qualifiedName, out xmlClassInfo) && xmlClassInfo != null)
					{
						// The derived serializer is cast to SynchronizationSerializer so that its
						// own protected CreateInstance can be called; a tag registered by a
						// serializer of another type yields null here and the next call throws.
						SynchronizationSerializer xmlSerializer = serializationContext.Directory.GetSerializer(xmlClassInfo.Id) as SynchronizationSerializer;
						element = xmlSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}

		/// <summary>
		/// Creates an instance of the Synchronization class. This method should not be called 
		/// directly. Use a <see cref="DomainClassXmlSerializerDirectory"/> to obtain the serializer 
		/// for a Synchronization DomainClassInfo and then call TryCreateInstance.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Xml reader used to create instance.</param>
		/// <param name="partition">Partition for new element.</param>
		/// <returns>The created instance.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			return new Synchronization(partition);
		}
		
        /// <summary>
		/// Used to create dictionary of element/relationship XML element names to DomainClassInfos
		/// for child types of Synchronization.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Store domain data directory to access DomainClassInfos.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Keys use current-culture comparison to match the string.Compare in
			// TryCreateInstance, so a lookup succeeds exactly when a direct tag comparison would.
			this.derivedClasses = new System.Collections.Generic.Dictionary<string, DomainClassInfo>(System.StringComparer.CurrentCulture);;
			DomainClassInfo parentClassInfo = domainDataDirectory.GetDomainClass(Synchronization.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedClassesInfo = parentClassInfo.AllDescendants;
            if (derivedClassesInfo != null)
            {
                foreach (DomainClassInfo derivedClass in derivedClassesInfo)
                {
                    System.Type domainImplClassType = derivedClass.ImplementationClass;
                    // Abstract descendants are skipped because no instance of them can be created
                    // from a tag; the moniker table below keeps them, since a reference may be
                    // typed by an abstract class.
                    if (!domainImplClassType.IsAbstract)
                    {					
	                    DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
	                    if (derivedSerializer != null)
	                    {
		                    string tag = derivedSerializer.XmlTagName;
		                    if(!string.IsNullOrEmpty(tag))
		                    {
			                    // Add throws on a duplicate key, so two concrete descendants whose
			                    // serializers report the same tag make the table construction
			                    // fail.
			                    this.derivedClasses.Add(tag, derivedClass);
		                    }
	                    }
                    }
                }
            }
            return;
        }

		/// <summary>
		/// Obtain a Moniker instance based upon an XML moniker string and referenced by a source ModelElement instance
		/// </summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="reader">XmlReader used to retrieve moniker string.</param>
		/// <param name="sourceRolePlayer">ModelElement with reference to this element.</param>
		/// <param name="relDomainClassId">Relationship Id for the moniker type.</param>
		/// <param name="partition">Partition in which to centre element resolution and where the moniker instance should be created.</param>
		/// <returns>The new Moniker instance if a suitable monikerized representation was found, otherwise <see langword="null" />.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, System.Guid relDomainClassId, Partition partition)
		{
			string monikerString = StateDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
			// An empty or absent attribute is reported through the serialization messages and null
			// is returned, so the reference is left unresolved rather than pointing at an element
			// with no name.
			if(string.IsNullOrEmpty(monikerString))
			{
				// an element should never be monikerized as an empty string, so output a missing reference error
				StateDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			DomainRelationshipXmlSerializer relationshipSerializer = (serializationContext.Directory.GetSerializer(relDomainClassId)) as DomainRelationshipXmlSerializer;
			// The relationship serializer turns the string into a moniker resolved later against
			// the store; the cast assumes relDomainClassId names a relationship, otherwise this
			// line throws on null.
			Moniker moniker = relationshipSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, Synchronization.DomainClassId, monikerString, partition.Store);
			// The file location and, where the reader can supply them, the line and column are
			// kept on the moniker so an unresolved reference can be reported at the place it was
			// read.
			moniker.Location = serializationContext.Location;
			System.Xml.IXmlLineInfo lineInfo = reader as System.Xml.IXmlLineInfo;
			if(lineInfo != null)
			{
				moniker.Line = lineInfo.LineNumber;
				moniker.Column = lineInfo.LinePosition;				
			}
			return moniker;
		}

		/// <summary>
		/// Used to create dictionary of monikerized XML element names to DomainClassInfos
		/// for child types of Synchronization.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Store domain data directory to access DomainClassInfos.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new System.Collections.Generic.Dictionary<string, DomainClassInfo>(System.StringComparer.CurrentCulture);;
			DomainClassInfo parentClassInfo = domainDataDirectory.GetDomainClass(Synchronization.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedClassesInfo = parentClassInfo.AllDescendants;
            if (derivedClassesInfo != null)
            {
                foreach (DomainClassInfo derivedClass in derivedClassesInfo)
                {
	                DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
	                if (derivedSerializer != null)
	                {
		                string tag = derivedSerializer.MonikerTagName;
		                if(!string.IsNullOrEmpty(tag))
		                {
			                // Add throws if two descendants share a moniker tag name.
			                this.derivedClassMonikers.Add(tag, derivedClass);
		                }
	                }
                }
            }
            return;
        }
		/// <summary>
		/// Write a moniker for a derived type
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element"><see cref="ModelElement" /> that this serializer uses to find the corresponding serializer.</param>
		/// <param name="writer"><see cref="XmlWriter" /> to write the serialized XML to.</param>
		/// <param name="sourceRolePlayer">The ModelElement that is the target by monikerization.</param>
		/// <param name="relSerializer">Relationship XMLSerializer.</param>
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

			// The string is produced by the relationship serializer and so mirrors what
			// CreateMonikerInstance hands back to MonikerizeReference when reading.
			string monikerString = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			writer.WriteStartElement(this.MonikerTagName);
			StateDiagramsSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, monikerString);
			writer.WriteEndElement();
			return;

		}

		/// <summary>
		/// Writes the XML representation of the domain class instance that is this serializer's responsibility and its children.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element"><see cref="ModelElement" /> that this serializer is responsible for.</param>
		/// <param name="writer"><see cref="XmlWriter" /> to write the serialized XML to.</param>
		/// <param name="rootElementSettings">Can be <see langword="null"/> for embedded elements.</param>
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
			// Only a root element with a target namespace declares the namespace and the domain
			// model namespaces; embedded elements inherit them from the enclosing element.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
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
				writer.WriteAttributeString("version", rootElementSettings.Version.ToString(4));
			}
			// Properties go out as attributes first, because attributes must be written before any
			// child content of the element.
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				// Needs to be written out before elements in case of monikers referencing elements higher up the tree.
				StateDiagramsSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}
			// Standard code to write out the xml
			this.WriteExtensiblePropertyValues(serializationContext, element, writer, rootElementSettings);
			// Child elements are skipped once the result has failed, but the end tag is still
			// written so the XML stays well formed.
			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
			return;			
		}

		/// <summary>
		/// Calculates the fully-qualified name for the element
		/// </summary>
		/// <param name="directory">A DomainXmlSerializerDirectory.</param>
		/// <param name="element">A ModelElement.</param>
		/// <returns>Fully-qualified name for the model element.</returns>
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

			// The element is assumed to be a Synchronization; any other type makes the Name access
			// throw.
			Synchronization monikerableChildType = element as Synchronization;
			string elementName = monikerableChildType.Name;

			string parentQualifier = null;
			ModelElement parentInstance = monikerableChildType.StateGraph;
			if (parentInstance != null)
			{
				DomainClassXmlSerializer parentSerializer = directory.GetSerializer(parentInstance.GetDomainClass().Id);
				parentQualifier = parentSerializer.CalculateQualifiedName(directory, parentInstance);
			}

			// With no parent qualifier the name becomes a root path, for example "/Sync1".
			if (string.IsNullOrEmpty(parentQualifier))
			{
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, "/{0}", new object[] { elementName});
			}

			// A fully qualified parent gets "/@" before the child name, for example
			// "/Graph/@Sync1"; otherwise "Graph/Sync1" is returned.
			if (SimpleMonikerResolver.IsFullyQualified(parentQualifier))
			{
				// Absolute path because parent is absolute. No need to add a prefix
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}/@{1}", new object[] {parentQualifier, elementName});
			}

			// Relative path because parent is relative
			return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}/{1}", new object[] {parentQualifier, elementName});
		}

		/// <summary>
		/// Calculates the monikerizable qualifier for the element
		/// </summary>
		/// <param name="directory">A DomainXmlSerializerDirectory.</param>
		/// <param name="element">A ModelElement.</param>
		/// <returns>Fully-qualified name for the model element.</returns>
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
			Synchronization monikerableChildType = element as Synchronization;
			ModelElement parentInstance = monikerableChildType.StateGraph;
			if (parentInstance != null)
			{
				DomainClassXmlSerializer parentSerializer = directory.GetSerializer(parentInstance.GetDomainClass().Id);
				return parentSerializer.GetMonikerQualifier(directory, parentInstance);
			}
			// An element without a StateGraph has no qualifier, so its moniker is resolved
			// relative to the whole store.
			return string.Empty;
		}
	}
}
