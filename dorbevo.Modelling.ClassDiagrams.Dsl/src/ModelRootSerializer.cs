using System.Collections.Generic;

namespace dorbevo.Modelling.ClassDiagrams
{
  
  /// <summary>
  /// Provides functionality for serializing instances of the <see cref="ModelRoot"/> domain class.
  /// </summary>
  public class ModelRootSerializer : NamedElementSerializer
  {
    // Serializers for extensible properties and extensions
    private System.Xml.Serialization.XmlSerializer customExtensiblePropertySerializer = new System.Xml.Serialization.XmlSerializer(typeof(List<ExtensiblePropertyInstance>), "ExtensibleProperty");
    /// <summary>
    /// Both serializers are created once per ModelRoot serializer and reused for every write and
    /// read. The second constructor argument is the default XML namespace for the list they
    /// produce.
    /// </summary>
    private System.Xml.Serialization.XmlSerializer customSerializer = new System.Xml.Serialization.XmlSerializer(typeof(List<StereoType>), "StereoType");

    // Table mapping element tag names to DomainClass metadata instances
    private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;

    /// <summary>
    /// Initializes a new instance of the <see cref="ModelRootSerializer" /> class.
    /// </summary>
    public ModelRootSerializer()
    {
    }

    /// <summary>
    /// Resets this instance for reuse.
    /// </summary>
    public override void Reset()
    {
        // Clean up lookup tables
        this.derivedClasses = null;
        // Both tables are cleared so that a reused serializer rebuilds them against the next
        // context's directory.
        this.derivedClassMonikers = null;
        base.Reset();
    }
    
    /// <summary>
    /// Gets the name of the XML tag that corresponds to the name of the element.
    /// </summary>
    /// <value>The name of the XML tag.</value>
    public override string XmlTagName
    {
      [System.Diagnostics.DebuggerStepThrough()]
      get { return "ModelRoot"; }
    }
    
    /// <summary>
    /// Gets the name of the monikerized element tag.
    /// </summary>
    /// <value>The name of the XML tag.</value>
    public override string MonikerTagName
    {
      [System.Diagnostics.DebuggerStepThrough()]
      get { return "ModelRootMoniker"; }
    }
    
    /// <summary>
    /// Gets the name of the moniker attribute.
    /// </summary>
    /// <value></value>
    public override string MonikerAttributeName
    {
      [System.Diagnostics.DebuggerStepThrough()]
      get { return "Moniker"; }
    }

        /// <summary>
        /// Reads the extensions and child elements for reinitializing the specified instance.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="element">The element to be initialized.</param>
        /// <param name="reader">XmlReader positioned just before the child elements.</param>
    protected override void ReadElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
    {
      ReadExtensiblePropertyValues(serializationContext, element, reader);

      base.ReadElements(serializationContext, element, reader);

      ModelRoot instance = element as ModelRoot;
            ReadChildElements(serializationContext, instance, reader);
    }

    private static void ReadChildElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, ModelRoot element, System.Xml.XmlReader reader)
    {
      // All three loops stop on a failed result, at end of file, or on a node that is not an
      // element. The end tag of a group is therefore what ends the inner loop.
      while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
      {
        string elementName = reader.LocalName;
        switch (elementName)
        {
          case "ModelRootHasComments":
            {
              // An empty group such as <ModelRootHasTypes/> has no children and no separate end
              // tag, so one Skip moves past it. Calling SkipToFirstChild here would enter the next
              // sibling.
              if (reader.IsEmptyElement)
              {
                Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
                break;
              }

              Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);

                // The current node is a relationship
              ReadModelRootHasCommentsInstances(serializationContext, 
                element, 
                reader);
                // The current node should be the end of the relationship, so move off of it
                Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
            }
            break;
          case "ModelRootHasTypes":
            {
              if (reader.IsEmptyElement)
              {
                Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
                break;
              }

              Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);

                // The current node is a relationship
              ReadModelRootHasTypesInstances(serializationContext, 
                element, 
                reader);
                // The current node should be the end of the relationship, so move off of it
                Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
            }
            break;
          // The first unknown tag ends the child pass and is left unread for the caller. The
          // groups may appear in either order, but nothing may sit between them.
          default: // stop at unrecognized element
            return;
        }
      }
    }

    private static void ReadModelRootHasCommentsInstances(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, ModelRoot element, System.Xml.XmlReader reader)
    {
      while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
      {
        {
            Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(Comment.DomainClassId);
            Comment newElement = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as Comment;
          if (newElement != null)
          {
            element.Comments.Add(newElement);

            Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer elementSerializer = serializationContext.Directory.GetSerializer(newElement.GetDomainClass().Id);

            elementSerializer.Read(serializationContext, newElement, reader);

            // Short form: the comment element sits directly inside the grouping element. It is
            // added to Comments before it is read, so it already belongs to the partition and the
            // embedding when its own serializer runs.
            continue;
          }
        }

        // Reaching this point means no Comment could be created from the current tag, so it is
        // read as a full relationship element instead. An exact ModelRootHasComments in long form
        // is still accepted, but it is reported because the short form is expected for that exact
        // type.
        System.Type expectedClass = typeof(ModelRootHasComments);
        Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(ModelRootHasComments.DomainClassId) as Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer;
        ModelRootHasComments newLink = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ModelRootHasComments;
        if (newLink != null)
        {
          if (newLink.GetType() == expectedClass)
          {
            ClassDiagramsSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(ModelRootHasComments));
          }
          // The link is created without its source end, so the model root is attached as the role
          // player before the link's own serializer reads the rest of it.
          Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(newLink, ModelRootHasComments.ModelRootDomainRoleId, element);

          Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer elementSerializer = serializationContext.Directory.GetSerializer(newLink.GetDomainClass().Id);

          elementSerializer.Read(serializationContext, newLink, reader);
        }
        else
        {
          // If the tag is neither a Comment nor a link, it is skipped whole. One unknown child
          // does not stop the rest of the group from loading.
          Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
        }
      }
    }
    
    private static void ReadModelRootHasTypesInstances(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, ModelRoot element, System.Xml.XmlReader reader)
    {
      while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
      {
        {
            Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(ModelType.DomainClassId);
            ModelType newElement = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as ModelType;
          if (newElement != null)
          {
            // The type is attached to Types before it is read, so its serializer sees it inside
            // the model root.
            element.Types.Add(newElement);

            Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer elementSerializer = serializationContext.Directory.GetSerializer(newElement.GetDomainClass().Id);

            elementSerializer.Read(serializationContext, newElement, reader);

            continue;
          }
        }

        // This is the same long-form fallback as for comments, applied to the ModelRootHasTypes
        // relationship.
        System.Type expectedClass = typeof(ModelRootHasTypes);
        Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(ModelRootHasTypes.DomainClassId) as Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer;
        ModelRootHasTypes newLink = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ModelRootHasTypes;
        if (newLink != null)
        {
          if (newLink.GetType() == expectedClass)
          {
            ClassDiagramsSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(ModelRootHasTypes));
          }
          // The source end is attached to this root before the link's serializer reads the target
          // and properties.
          Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(newLink, ModelRootHasTypes.ModelRootDomainRoleId, element);

          Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer elementSerializer = serializationContext.Directory.GetSerializer(newLink.GetDomainClass().Id);

          elementSerializer.Read(serializationContext, newLink, reader);
        }
        else
        {
          // Unknown tags inside ModelRootHasTypes are skipped so that the loop can continue with
          // the next sibling.
          Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
        }
      }
    }

        /// <summary>
        /// Creates an instance of the appropriate model element class that corresponds to
        /// the current element by searching all descendants of ModelRoot.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="reader">XmlReader positioned on an element.</param>
        /// <param name="partition">The partition for the new element.</param>
        /// <returns>A new instance of the correct model element class.</returns>
        /// <exception cref="System.ArgumentNullException">Thrown if serializationContext is null</exception>
        /// <exception cref="System.ArgumentNullException">Thrown if reader is null</exception>
        /// <exception cref="System.ArgumentNullException">Thrown if partition is null</exception>
        public override Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
        {
            Microsoft.VisualStudio.Modeling.ModelElement newElement = null;
            if (serializationContext == null)
                throw new System.ArgumentNullException("serializationContext");
            if (reader == null)
                throw new System.ArgumentNullException("reader");
            if (partition == null)
                throw new System.ArgumentNullException("partition");

            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
            {
                string elementLocalName = reader.LocalName;
                // A tag that matches exactly creates a plain ModelRoot. Any other tag is tried
                // against the subclasses, so "ModelRoot" itself never goes through the lookup
                // table.
                if (string.Compare(elementLocalName, this.XmlTagName, System.StringComparison.CurrentCulture) == 0)
                {
                    newElement = CreateInstance(serializationContext, reader, partition);
                }
                else
                {
                    // Construct a table of DomainClass metadata instances for all
                    // classes that inherit from ModelRoot
                    if (this.derivedClasses == null)
                        ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);

                    // Find out if the element's tag name is in the lookup table
                    Microsoft.VisualStudio.Modeling.DomainClassInfo elementDomainClass = null;
                    // A tag that is not in the table leaves newElement null. That null return is
                    // how the reading loops recognise a tag they cannot handle.
                    if (
                        this.derivedClasses.TryGetValue(elementLocalName, out elementDomainClass) &&
                        elementDomainClass != null
                        )
                    {
                        // Get a serializer for the specific class and let it create the element
                        ModelRootSerializer specifichandler = serializationContext.Directory.GetSerializer(elementDomainClass.Id) as ModelRootSerializer;
                        newElement = specifichandler.CreateInstance(serializationContext, reader, partition);
                    }
                }
            }

            return newElement;
        }

    /// <summary>
    /// Creates an instance of the ModelRoot domain class based on the given <see cref="System.Xml.XmlReader"/>.
    /// </summary>
    /// <param name="serializationContext">Serialization context.</param>
    /// <param name="reader">The <see cref="System.Xml.XmlReader"/> that contains the serialized representation of the instance.</param>
    /// <param name="partition">The <see cref="Partition"/> into which the new instance will be placed.</param>
    /// <returns>An instance of the ModelRoot domain class.</returns>
    protected override Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
    {
      // DSL authors can add domain properties to the element here and set their values in the constructor
      // Initial values can be specified in the .dsl file, as well
      ModelRoot newElement = new ModelRoot(partition, new Microsoft.VisualStudio.Modeling.PropertyAssignment[0]);
      return newElement;
    }

        private void ConstructDerivedClassesLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
        {
            // Tags are compared by current-culture rules, the same way TryCreateInstance compares
            // the base tag. The Add throws if two subclasses report the same tag name.
            this.derivedClasses = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);

            Microsoft.VisualStudio.Modeling.DomainClassInfo baseClass = domainDataDirectory.GetDomainClass(ModelRoot.DomainClassId);
            System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> subclasses = baseClass.AllDescendants;
            if (subclasses != null)
            {
                foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo subclass in subclasses)
                {
                    System.Type implementation = subclass.ImplementationClass;
                    // Abstract subclasses are left out because an element cannot be created for
                    // them from a tag.
                    if (!implementation.IsAbstract)
                    {
                        Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(subclass.Id);
                        if (serializer != null)
                        {
                            string elementName = serializer.XmlTagName;
                            if (!string.IsNullOrEmpty(elementName))
                                this.derivedClasses.Add(elementName, subclass);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Takes <paramref name="relDomainClassId"/> and the symbol in <paramref name="reader"/> to create a new moniker referring to a specific element.
        /// The new moniker is created in the specified partition.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="reader">An <see cref="System.Xml.XmlReader"/> that represents a moniker.</param>
        /// <param name="sourceRolePlayer">The instance for which the moniker was recorded.</param>
        /// <param name="relDomainClassId">A <see cref="System.Guid"/> value that identifies the relationship whose serializer creates the <see cref="Microsoft.VisualStudio.Modeling.Moniker"/>.</param>
        /// <param name="partition">The <see cref="Partition"/> in which a new moniker should be created.</param>
        /// <returns>A <see cref="Microsoft.VisualStudio.Modeling.Moniker"/> referring to a ModelRoot element.</returns>
        protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
        {
            string monikerValue = ClassDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
            // A missing or empty Moniker attribute is reported as an error, and null is returned
            // so that no reference is resolved.
            if (string.IsNullOrEmpty(monikerValue))
            {
                ClassDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
                return null;
            }
            Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer;
            // The relationship's serializer turns the stored text into a moniker. The moniker is
            // not resolved here, so the target may still be read later in the file.
            Microsoft.VisualStudio.Modeling.Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, ModelRoot.DomainClassId, monikerValue, partition.Store);
            // The file location and the reader's line and column are stored on the moniker, so
            // that a reference which cannot be resolved can be reported at its place. Line
            // information is kept only when the reader supplies it.
            moniker.Location = serializationContext.Location;
            System.Xml.IXmlLineInfo readerInfo = reader as System.Xml.IXmlLineInfo;
            if (readerInfo != null)
            {
                moniker.Line = readerInfo.LineNumber;
                moniker.Column = readerInfo.LinePosition;
            }
            return moniker;
        }
    
        private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

        private void ConstructDerivedClassMonikersLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
        {
            // This is the moniker tag table. Unlike the class table, it does not filter out
            // abstract classes, because a reference may name any subclass. Nothing in this file
            // calls the builder, but Reset still clears the table.
            this.derivedClassMonikers = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);

            Microsoft.VisualStudio.Modeling.DomainClassInfo baseClass = domainDataDirectory.GetDomainClass(ModelRoot.DomainClassId);
            System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> subclasses = baseClass.AllDescendants;
            if (subclasses != null)
            {
                foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo subclass in subclasses)
                {
                    Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(subclass.Id);
                    if (serializer != null)
                    {
                        string elementName = serializer.MonikerTagName;
                        if (!string.IsNullOrEmpty(elementName))
                            this.derivedClassMonikers.Add(elementName, subclass);
                    }

                }
            }
        }

        /// <summary>
        /// Serializes the specified element.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="element">The element instance to serialize.</param>
        /// <param name="writer">XmlWriter for output.</param>
        /// <param name="sourceRolePlayer">The element referring to this element.</param>
        /// <param name="relSerializer">Relationship serializer</param>
        /// <exception cref="System.ArgumentNullException">Thrown if serializationContext is null</exception>
        /// <exception cref="System.ArgumentNullException">Thrown if element is null</exception>
        /// <exception cref="System.ArgumentNullException">Thrown if <paramref name="sourceRolePlayer"/> is null</exception>
        /// <exception cref="System.ArgumentNullException">Thrown if writer is null</exception>
        public override void WriteMoniker(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
        {
            if (serializationContext == null)
                throw new System.ArgumentNullException("serializationContext");
            if (element == null)
                throw new System.ArgumentNullException("element");
            if (writer == null)
                throw new System.ArgumentNullException("writer");
            if (sourceRolePlayer == null)
                throw new System.ArgumentNullException("sourceRolePlayer");
            if (relSerializer == null)
                throw new System.ArgumentNullException("relSerializer");

            // The relationship serializer produces the reference text, and this text is what
            // CreateMonikerInstance later reads back from the same attribute. Output looks like
            // <ModelRootMoniker Moniker="..."/>.
            string monikerValue = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
            writer.WriteStartElement(MonikerTagName);
            ClassDiagramsSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, monikerValue);
            writer.WriteEndElement();
        }
    
    /// <summary>
    /// Writes an XML representation (including sub-elements) from the specified instance.
    /// </summary>
    /// <param name="serializationContext">Serialization context.</param>
    /// <param name="element">The element to write.</param>
    /// <param name="writer">The <see cref="System.Xml.XmlWriter"/> to write to.</param>
      /// <param name="rootElementSettings">The settings to use for the root element. May be <see langword="null" /> if the context is a nonroot element.</param>
      /// <exception cref="System.ArgumentNullException">Thrown if serializationContext is null</exception>
      /// <exception cref="System.ArgumentNullException">Thrown if element is null</exception>
      /// <exception cref="System.ArgumentNullException">Thrown if writer is null</exception>
      public override void Write(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
    {
      if (serializationContext == null)
        throw new System.ArgumentNullException("serializationContext");
      if (element == null)
        throw new System.ArgumentNullException("element");
      if (writer == null)
        throw new System.ArgumentNullException("writer");

      // The writer will throw an exception if we write a start element with a default namespace.
      if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
      {
        // Write the start element with the target namespace
        writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);

        // Write all of the namespaces with prefixes: <dm0:namespace dm1:location='schemaLocation'/>.
        // N.B. The location attribute is optional and may not appear on all elements.
        Microsoft.VisualStudio.Modeling.SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory,
          writer,
          rootElementSettings.SchemaTargetNamespace);
      }
      else
      {
        // Write the start element TagName
        writer.WriteStartElement(this.XmlTagName);
      }

      if (rootElementSettings != null && rootElementSettings.Version != null)
        writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

      // Write attributes for all serializable domain properties.
      base.WritePropertiesAsAttributes(serializationContext, element, writer);

      // write out any custom extensions
      if (rootElementSettings != null && !serializationContext.Result.Failed)
        ClassDiagramsSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);

      // Extensible properties need special treatment.
      WriteExtensiblePropertyValues(serializationContext, element, writer, rootElementSettings);

      // Next, serializing nested elements.
      if (!serializationContext.Result.Failed)
        WriteElements(serializationContext, element, writer);

      // EndTagName
      writer.WriteEndElement();
    }

    /// <summary>
    /// Serializes the element's nested child elements and links information.
    /// </summary>
    /// <param name="serializationContext">Serialization context.</param>
    /// <param name="element">The element instance to serialize.</param>
    /// <param name="writer">XmlWriter for output.</param>
    protected override void WriteElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
    {
      base.WriteElements(serializationContext, element, writer);

      ModelRoot instance = element as ModelRoot;
      if (!serializationContext.Result.Failed)
        WriteChildElements(serializationContext, instance, writer);
    }

    private static void WriteChildElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, ModelRoot element, System.Xml.XmlWriter writer)
    {
        System.Collections.ObjectModel.ReadOnlyCollection<ModelRootHasComments> modelRootHasCommentsLinksToComments = ModelRootHasComments.GetLinksToComments(element);
      // An empty collection writes no grouping element at all. On reading, a missing group and an
      // empty one have the same effect.
      if (!serializationContext.Result.Failed && modelRootHasCommentsLinksToComments.Count > 0)
      {
        System.Type expectedClass = typeof(ModelRootHasComments);
        
          // Create a grouping element corresponding to the "ModelRootHasComments" domain relationship
          writer.WriteStartElement("ModelRootHasComments");
        
          // Serialize all of the relationship links in this grouping.
          foreach (ModelRootHasComments link in modelRootHasCommentsLinksToComments)
          {
            // If an error occurred in a child, don't start a new element.
            if (serializationContext.Result.Failed)
              break;
            // A link subtype is written in long form by its own serializer, because it may carry
            // extra data. An exact ModelRootHasComments is written in short form as just the
            // target Comment, which is the form ReadModelRootHasCommentsInstances tries first.
            if (link.GetType() != expectedClass)
            {
              Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer elementSerializer = serializationContext.Directory.GetSerializer(link.GetDomainClass().Id);
              elementSerializer.Write(serializationContext, link, writer);
            }
            else
            {
                Comment target = link.Comment;
                // Get the serializer for the element
                Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(target.GetDomainClass().Id);
                targetSerializer.Write(serializationContext, target, writer);
            }
          }
        
          // Close the grouping element.
          writer.WriteEndElement();
      }

      System.Collections.ObjectModel.ReadOnlyCollection<ModelRootHasTypes> modelRootHasTypesLinksToTypes = ModelRootHasTypes.GetLinksToTypes(element);
      if (!serializationContext.Result.Failed && modelRootHasTypesLinksToTypes.Count > 0)
      {
        System.Type expectedClass = typeof(ModelRootHasTypes);
        
          // Create a grouping element corresponding to the "ModelRootHasTypes" domain relationship
          writer.WriteStartElement("ModelRootHasTypes");
        
          // Serialize all of the relationship links in this grouping.
          foreach (ModelRootHasTypes link in modelRootHasTypesLinksToTypes)
          {
            // If an error occurred in a child, don't start a new element.
            if (serializationContext.Result.Failed)
              break;
            // This uses the same short-form and long-form rule as comments: only exact
            // ModelRootHasTypes links collapse to their target ModelType.
            if (link.GetType() != expectedClass)
            {
              Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer elementSerializer = serializationContext.Directory.GetSerializer(link.GetDomainClass().Id);
              elementSerializer.Write(serializationContext, link, writer);
            }
            else
            {
                ModelType target = link.Type;
                // Get the serializer for the element
                Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(target.GetDomainClass().Id);
                targetSerializer.Write(serializationContext, target, writer);
            }
          }
        
          // Close the grouping element.
          writer.WriteEndElement();
      }
    }
    
        /// <summary>
        /// Writes information about the extensible properties of this element.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="element">The element whose extensible properties have to be written.</param>
        /// <param name="writer">The <see cref="System.Xml.XmlWriter">XmlWriter</see> to write to.</param>
        /// <param name="rootElementSettings">The settings to use for the root element. May be <see langword="null" /> if the context is a nonroot element.</param>
        private void WriteExtensiblePropertyValues(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
        {
            // The order here is fixed by the reader. Stereotypes are written before extensible
            // properties, and both come after the attributes and before the child elements.
            // Swapping them would make ReadExtensiblePropertyValues hand each list to the wrong
            // serializer.
            ModelRoot instance = element as ModelRoot;
            customSerializer.Serialize(writer, instance.DefinedStereoTypesAsList);

            customExtensiblePropertySerializer.Serialize(writer, (element as IExtensiblePropertiesObject).GetExtensiblePropertyInstanceValues());
        }
        /// <summary>
        /// Runs the two XmlSerializer reads in the same order Write emits them: the stereotype list
        /// first, then the extensible property list. A read that throws is swallowed, and the
        /// element then keeps its current values for that list.
        /// </summary>
        private void ReadExtensiblePropertyValues(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
        {
            List<StereoType> stereoTypes = null;
            try
            {
                stereoTypes = customSerializer.Deserialize(reader) as List<StereoType>;
            }
            catch { }

            // A null result means the stereotype block was absent or unreadable, so the element's
            // existing stereotypes are left as they are rather than cleared.
            if (stereoTypes != null)
            {
                (element as ModelRoot).DefinedStereoTypesAsList = stereoTypes;
            }
    
            List<ExtensiblePropertyInstance> extensiblePropertyInstanceValues = null;
            try
            {
                extensiblePropertyInstanceValues = customExtensiblePropertySerializer.Deserialize(reader) as List<ExtensiblePropertyInstance>;
                // Deserialize leaves the reader on the node after the property list; MoveToContent
                // skips whitespace so that the next read starts on the next element. If the node
                // order around the property list changes, this step must change with it.
                reader.MoveToContent();
            }
            catch { }
          // This follows the same rule as the stereotypes: extensible properties are replaced only
          // when a list was actually read.
          if (extensiblePropertyInstanceValues != null)
          {
            (element as IExtensiblePropertiesObject).SetExtensiblePropertyInstanceValues(extensiblePropertyInstanceValues);
          }
        }
    
        /// <summary>
        /// Calculates the qualified name.
        /// </summary>
        /// <param name="directory"></param>
        /// <param name="element"></param>
        /// <returns></returns>
        public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
        {
            if (directory == null)
                throw new System.ArgumentNullException("directory");

            if (element == null)
                throw new System.ArgumentNullException("element");

            ModelRoot instance = element as ModelRoot;
            string name = instance.Name;

            string rootQualifier = null;
            Microsoft.VisualStudio.Modeling.ModelElement parentElement = Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(instance);
            if (parentElement != null)
            {
                Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer rootSerializer = directory.GetSerializer(parentElement.GetDomainClass().Id);
                rootQualifier = rootSerializer.CalculateQualifiedName(directory, parentElement);
            }

            // A root that is not embedded uses its bare name. For example, a root named "Shop"
            // under a fully qualified parent "Store" gives "Store.Shop", and under any other
            // parent qualifier it gives "Store/Shop".
            if (string.IsNullOrEmpty(rootQualifier))
                return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", name);

            // A fully qualified parent is extended with '.'. Any other qualifier is treated as a
            // path and is joined with '/'.
            if (Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.IsFullyQualified(rootQualifier))
                return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}.{1}", rootQualifier, name);

            // Note, '/' is the path separator here. See MonikerResolver.QualifierSeparator
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}/{1}", rootQualifier, name);
        }

        /// <summary>
        /// Gets the moniker qualifier.
        /// </summary>
        /// <param name="directory">The directory.</param>
        /// <param name="element">The element.</param>
        /// <returns></returns>
        public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
        {
            if (directory == null)
                throw new System.ArgumentNullException("directory");

            if (element == null)
                throw new System.ArgumentNullException("element");

            ModelRoot instance = element as ModelRoot;
            // The qualifier is always inherited from the nearest embedding element. An unembedded
            // root has an empty qualifier, never null.
            Microsoft.VisualStudio.Modeling.ModelElement parentElement = Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(instance);
            if (parentElement != null)
            {
                Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer rootSerializer = directory.GetSerializer(parentElement.GetDomainClass().Id);
                return rootSerializer.GetMonikerQualifier(directory, parentElement);
            }
            return string.Empty;
        }
  }
}
