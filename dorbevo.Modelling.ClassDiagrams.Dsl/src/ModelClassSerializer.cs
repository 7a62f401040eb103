using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.ClassDiagrams
{
	#region ClassDiagramSerializer

	/// <summary>
	/// Serializer for ModelClass elements.
	/// </summary>
	public class ModelClassSerializer : ModelTypeSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		private XmlSerializer customExtensiblePropertySerializer = new XmlSerializer(typeof(List<ExtensiblePropertyInstance>), "urn:dorbevo/ClassDiagrams");
		private XmlSerializer customSerializer = new XmlSerializer(typeof(List<StereoType>), "urn:dorbevo/ClassDiagrams");

        private void WriteExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            // Writes the extensible property values as one XML-serialized list at the writer's
            // current position, under the "urn:dorbevo/ClassDiagrams" namespace. The cast with
            // "as" gives null when the element does not implement IExtensiblePropertiesObject, and
            // the call on it then throws a NullReferenceException.
            customExtensiblePropertySerializer.Serialize(writer, (element as IExtensiblePropertiesObject).GetExtensiblePropertyInstanceValues());
        }

        private void ReadExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            List<ExtensiblePropertyInstance> metadataObject = null;
            // Any failure while deserializing the extensible properties is swallowed on purpose,
            // so a missing or malformed block leaves the element's values unchanged instead of
            // stopping the load. MoveToContent skips whitespace after the list,
            // and it is skipped as well when deserialization throws.
            try
            {
                metadataObject = (List<ExtensiblePropertyInstance>)customExtensiblePropertySerializer.Deserialize(reader);
                reader.MoveToContent();
            }
            catch
            {
            }

            // The element's values are replaced only when a list was actually read, so a failed
            // read never clears values that are already set.
            if (metadataObject != null)
            {
                (element as IExtensiblePropertiesObject).SetExtensiblePropertyInstanceValues(metadataObject);
            }
        }

		#region Construction
		/// <summary>
		/// Default constructor.
		/// </summary>
		public ModelClassSerializer()
		{
		}
        /// <summary>
        /// [DSL Tools] Clear any cached information.
        /// </summary>
        public override void Reset()
        {
            // Both lookup tables are built lazily from the serializer directory, so they are
            // dropped here and rebuilt on the next use, after the domain model or directory has
            // changed.
            base.Reset();
            derivedClasses = null;
            derivedClassMonikers = null;
        }
		#endregion

		#region Class Properties

		/// <summary>
		/// Gets the tag name that will mark the beginning of this element.
		/// </summary>
		public override string XmlTagName 
		{ 
			[System.Diagnostics.DebuggerStepThrough]
			get { return "ModelClass"; }
		}

		/// <summary>
		/// Gets the name of the XML tag that will hold the moniker path, if needed for this element.
		/// Returns <see langword="null"/> if this type of element is never used in a moniker context.
		/// (That is, this element never acts as a source element in relationship links in the context of another element, 
		/// or as an embedded element within another element.)
		/// </summary>
		public override string MonikerTagName 
		{ 
			[System.Diagnostics.DebuggerStepThrough]
			get 
			{ 
				return "ModelClassMoniker";
			}
		}

		/// <summary>
		/// Gets the name of the attribute that will hold the moniker path, if needed for this element.
		/// Returns <see langword="null"/> if this type of element is never serialized using moniker syntax.
		/// (That is, this element never acts as an embedded element within another, and never plays the
		/// source role of a relationship.)
		/// </summary>
		public override string MonikerAttributeName 
		{ 
			[System.Diagnostics.DebuggerStepThrough]
			get 
			{ 
				return "path";
			}
		}
		#endregion
		#region Serialization

		#region ReadXml

		/// <summary>
		/// Resolves the properties on the given domain class element that are serialized as attributes of the XML element.
		/// </summary>
		/// <param name="serializationContext">
		/// The context within which the XML document instance is being serialized.
		/// </param>
		/// <param name="element">
		/// The <see cref="ModelElement"/> instance that should have its properties initialized.
		/// </param>
		/// <param name="reader">
		/// An <see cref="XmlReader"/> that allows reading the XML from a file or other source.
		/// </param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes (serializationContext, element, reader);
			ModelClass modelClassInstance = (ModelClass)element;

			// attribute: Kind
			if (!serializationContext.Result.Failed)
			{
				// A missing Kind attribute leaves the property at its current value. A value that
				// cannot be converted is reported as ignored and does not fail the load.
				String attributeValue = ClassDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "Kind");
				if (attributeValue != null)
				{
					string valueAsString;
					if (SerializationUtilities.TryGetValue(serializationContext, attributeValue, out valueAsString))
					{
						modelClassInstance.Kind = valueAsString;
					}
					else
					{
						ClassDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "Kind", typeof(string), attributeValue);
					}
				}
			}

			// attribute: IsAbstract
			if (!serializationContext.Result.Failed)
			{
				// The attribute is named IsAbstract but holds an InheritanceModifier enum value,
				// not a boolean. An unparsable value is reported and skipped, and the property
				// keeps its default.
				String attributeValue = ClassDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "IsAbstract");
				if (attributeValue != null)
				{
					InheritanceModifier valueAsString;
					if (SerializationUtilities.TryGetValue(serializationContext, attributeValue, out valueAsString))
					{
						modelClassInstance.IsAbstract = valueAsString;
					}
					else
					{
						ClassDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "IsAbstract", typeof(InheritanceModifier), attributeValue);
					}
				}
			}
		}

		/// <summary>
		/// Resolves the properties on the given domain class element that are serialized as elements in the XML.
		/// </summary>
		/// <param name="serializationContext">
		/// The context within which the XML document instance is being serialized.
		/// </param>
		/// <param name="element">
		/// The <see cref="ModelElement"/> instance that should have its properties initialized.
		/// </param>
		/// <param name="reader">
		/// An <see cref="XmlReader"/> that allows reading the XML from a file or other source.
		/// </param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				ReadExtensiblePropertyValues(serializationContext, element, reader);
			}
			base.ReadElements (serializationContext, element, reader);
			ModelClass modelClassInstance = (ModelClass) element;

			// Child elements are read only while the reader sits on a start element. An empty
			// ModelClass, or a reader at EOF, leaves the links unset.
			if ( !serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element )
			{
				ReadChildElements(serializationContext, modelClassInstance, reader);
			}
		}

		/// <summary>
		/// Reads all relationships embedded in the given domain element.
		/// </summary>
		/// <param name="serializationContext">
		/// The context within which the XML document instance is being serialized.
		/// </param>
		/// <param name="element">
		/// The <see cref="ModelClass"/> instance that should have its properties initialized.
		/// </param>
		/// <param name="reader">
		/// An <see cref="XmlReader"/> that allows reading the XML from a file or other source.
		/// </param>
		private static void ReadChildElements(SerializationContext serializationContext, ModelClass element, XmlReader reader)
		{
			// The order of the child collections does not matter, because each pass dispatches on
			// the tag name. The first unknown tag ends the loop and leaves the reader on that tag
			// for the caller, so unknown content is never consumed here.
			do
			{
				string localName = reader.LocalName;

				switch (localName)
				{
					case "AssociationInstances":
					{
						// An empty collection tag such as <AssociationInstances/> has no children,
						// so it is skipped whole. Calling SkipToFirstChild on it would move the
						// reader past its sibling.
						if (reader.IsEmptyElement)
						{
							SerializationUtilities.Skip(reader);
						}
						else
						{
							// Descend into the collection, read its entries, then skip the closing
							// tag so the reader lands on the next sibling collection.
							SerializationUtilities.SkipToFirstChild(reader);
							if (!reader.EOF && reader.NodeType == XmlNodeType.Element) ReadAssociationInstances(serializationContext, element, reader);
							SerializationUtilities.Skip(reader);
						}
					}
					break;
					case "ClassHasAttributesInstances":
					{
						if (reader.IsEmptyElement)
						{
							SerializationUtilities.Skip(reader);
						}
						else
						{
							SerializationUtilities.SkipToFirstChild(reader);
							if (!reader.EOF && reader.NodeType == XmlNodeType.Element) ReadClassHasAttributesInstances(serializationContext, element, reader);
							SerializationUtilities.Skip(reader);
						}
					}
					break;
					case "ClassHasOperationsInstances":
					{
						if (reader.IsEmptyElement)
						{
							SerializationUtilities.Skip(reader);
						}
						else
						{
							SerializationUtilities.SkipToFirstChild(reader);
							if (!reader.EOF && reader.NodeType == XmlNodeType.Element) ReadClassHasOperationsInstances(serializationContext, element, reader);
							SerializationUtilities.Skip(reader);
						}
					}
					break;
					case "GeneralizationInstances":
					{
						if (reader.IsEmptyElement)
						{
							SerializationUtilities.Skip(reader);
						}
						else
						{
							SerializationUtilities.SkipToFirstChild(reader);
							if (!reader.EOF && reader.NodeType == XmlNodeType.Element) ReadGeneralizationInstances(serializationContext, element, reader);
							SerializationUtilities.Skip(reader);
						}
					}
					break;
					default:
					{
						return;
					}
				}
			}
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element);
		}

		/// <summary>
		/// Reads relationships instances from the given reader.
		/// </summary>
		/// <remarks>
		/// Called from ReadChildElements.
		/// </remarks>
		/// <param name="serializationContext">
		/// The context within which the XML document instance is being serialized.
		/// </param>
		/// <param name="element">
		/// The <see cref="ModelClass"/> instance that should have its properties initialized.
		/// </param>
		/// <param name="reader">
		/// An <see cref="XmlReader"/> that allows reading the XML from a file or other source.
		/// </param>
		private static void ReadAssociationInstances(SerializationContext serializationContext, ModelClass element, XmlReader reader)
		{
			do
			{
				// Each entry is first tried as a full-form Association element, in which this
				// class becomes the source role player and the relationship serializer reads the
				// rest, including the target.
				DomainClassXmlSerializer tmpSerializer = serializationContext.Directory.GetSerializer(Association.DomainClassId);
				Association instance = tmpSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as Association;
				if(instance != null)
				{
					DomainRoleInfo.SetRolePlayer(instance, Association.SourceDomainRoleId, element);
					DomainClassXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(instance.GetDomainClass().Id);
					relSerializer.Read(serializationContext, instance, reader);
				}
				else
				{
					DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(ModelClass.DomainClassId);
					// Fallback: the entry is tried as a bare ModelClass moniker, which is a
					// short-form link. The short form is still accepted, but a warning is logged
					// because the full form is expected.
					Moniker targetMoniker = targetSerializer.TryCreateMonikerInstance(serializationContext, reader, element, Association.DomainClassId, element.Partition);
					if(targetMoniker != null)
					{
						ClassDiagramsSerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(Association));
						// The link is created with the target as an unresolved moniker, which is
						// resolved later against the store. The variable is not used afterwards
						// because the constructor adds the link to the partition.
						Association newLink = new Association(element.Partition, new[] {new RoleAssignment(Association.SourceDomainRoleId, element), new RoleAssignment(Association.TargetDomainRoleId, targetMoniker)});
						SerializationUtilities.Skip(reader);
					}
					else
					{
						// An entry that is neither a full-form link nor a moniker is skipped
						// silently, so one bad entry does not stop the rest of the list.
						SerializationUtilities.Skip(reader);
					}
				}
			}
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element);
		}

		/// <summary>
		/// Reads relationships instances from the given reader.
		/// </summary>
		/// <remarks>
		/// Called from ReadChildElements.
		/// </remarks>
		/// <param name="serializationContext">
		/// The context within which the XML document instance is being serialized.
		/// </param>
		/// <param name="element">
		/// The <see cref="ModelClass"/> instance that should have its properties initialized.
		/// </param>
		/// <param name="reader">
		/// An <see cref="XmlReader"/> that allows reading the XML from a file or other source.
		/// </param>
		private static void ReadClassHasAttributesInstances(SerializationContext serializationContext, ModelClass element, XmlReader reader)
		{
			do
			{
				// The attributes are embedded. The normal form is the bare ModelAttribute element,
				// which is added to Attributes before its contents are read, so the embedding link
				// already exists while the child is read.
				DomainClassXmlSerializer tmpSerializer = serializationContext.Directory.GetSerializer(ModelAttribute.DomainClassId);
				ModelAttribute instance = tmpSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ModelAttribute;
				if(instance != null)
				{
					element.Attributes.Add(instance);
					DomainClassXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(instance.GetDomainClass().Id);
					relSerializer.Read(serializationContext, instance, reader);
				}
				else
				{
					Type expectedShortFormRelInstance = typeof(ClassHasAttributes);
					DomainRelationshipXmlSerializer tmpRelSerializer = (serializationContext.Directory.GetSerializer(ClassHasAttributes.DomainClassId) as DomainRelationshipXmlSerializer);
					// Fallback: the entry is tried as an explicit ClassHasAttributes link element.
					// The plain ClassHasAttributes type should have been written in short form, so
					// it gets a warning. A derived link type is expected to appear in full form,
					// because the writer emits it that way.
					ClassHasAttributes link = tmpRelSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ClassHasAttributes;
					if(link != null)
					{
						if(link.GetType() == expectedShortFormRelInstance)
						{
							ClassDiagramsSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(ClassHasAttributes));
						}
						// Only the ModelClass role is assigned here. The link's serializer reads
						// the attribute end from the element's content.
						DomainRoleInfo.SetRolePlayer(link, ClassHasAttributes.ModelClassDomainRoleId, element);
						DomainClassXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(link.GetDomainClass().Id);
						relSerializer.Read(serializationContext, link, reader);
					}
					else
					{
						SerializationUtilities.Skip(reader);
					}
				}
			}
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element);
		}

		/// <summary>
		/// Reads relationships instances from the given reader.
		/// </summary>
		/// <remarks>
		/// Called from ReadChildElements.
		/// </remarks>
		/// <param name="serializationContext">
		/// The context within which the XML document instance is being serialized.
		/// </param>
		/// <param name="element">
		/// The <see cref="ModelClass"/> instance that should have its properties initialized.
		/// </param>
		/// <param name="reader">
		/// An <see cref="XmlReader"/> that allows reading the XML from a file or other source.
		/// </param>
		private static void ReadClassHasOperationsInstances(SerializationContext serializationContext, ModelClass element, XmlReader reader)
		{
			do
			{
				// Same two-step scheme as for the attributes: the short-form ClassOperation
				// element is tried first, then a full ClassHasOperations link element.
				DomainClassXmlSerializer tmpSerializer = serializationContext.Directory.GetSerializer(ClassOperation.DomainClassId);
				ClassOperation instance = tmpSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ClassOperation;
				if(instance != null)
				{
					element.Operations.Add(instance);
					DomainClassXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(instance.GetDomainClass().Id);
					relSerializer.Read(serializationContext, instance, reader);
				}
				else
				{
					Type expectedShortFormRelInstance = typeof(ClassHasOperations);
					DomainRelationshipXmlSerializer tmpRelSerializer = (serializationContext.Directory.GetSerializer(ClassHasOperations.DomainClassId) as DomainRelationshipXmlSerializer);
					ClassHasOperations link = tmpRelSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ClassHasOperations;
					if(link != null)
					{
						// A warning is given only for the exact base link type, which the writer
						// always emits in short form. Subclassed links are legitimately written in
						// full form.
						if(link.GetType() == expectedShortFormRelInstance)
						{
							ClassDiagramsSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(ClassHasOperations));
						}
						DomainRoleInfo.SetRolePlayer(link, ClassHasOperations.ModelClassDomainRoleId, element);
						DomainClassXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(link.GetDomainClass().Id);
						relSerializer.Read(serializationContext, link, reader);
					}
					else
					{
						SerializationUtilities.Skip(reader);
					}
				}
			}
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element);
		}

		/// <summary>
		/// Reads relationships instances from the given reader.
		/// </summary>
		/// <remarks>
		/// Called from ReadChildElements.
		/// </remarks>
		/// <param name="serializationContext">
		/// The context within which the XML document instance is being serialized.
		/// </param>
		/// <param name="element">
		/// The <see cref="ModelClass"/> instance that should have its properties initialized.
		/// </param>
		/// <param name="reader">
		/// An <see cref="XmlReader"/> that allows reading the XML from a file or other source.
		/// </param>
		private static void ReadGeneralizationInstances(SerializationContext serializationContext, ModelClass element, XmlReader reader)
		{
			do
			{
				DomainClassXmlSerializer tmpSerializer = serializationContext.Directory.GetSerializer(Generalization.DomainClassId);
				// In a Generalization entry this class fills the Superclass role, so the nested
				// element or moniker names the subclass.
				Generalization instance = tmpSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as Generalization;
				if(instance != null)
				{
					DomainRoleInfo.SetRolePlayer(instance, Generalization.SuperclassDomainRoleId, element);
					DomainClassXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(instance.GetDomainClass().Id);
					relSerializer.Read(serializationContext, instance, reader);
				}
				else
				{
					DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(ModelClass.DomainClassId);
					// A bare moniker here names the subclass. As with associations, it is turned
					// into a link with a warning that the full form was expected.
					Moniker targetMoniker = targetSerializer.TryCreateMonikerInstance(serializationContext, reader, element, Generalization.DomainClassId, element.Partition);
					if(targetMoniker != null)
					{
						ClassDiagramsSerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(Generalization));
						Generalization newLink = new Generalization(element.Partition, new[] {new RoleAssignment(Generalization.SuperclassDomainRoleId, element), new RoleAssignment(Generalization.SubclassDomainRoleId, targetMoniker)});
						SerializationUtilities.Skip(reader);
					}
					else
					{
						SerializationUtilities.Skip(reader);
					}
				}
			}
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element);
		}

		#region Factory for specific elements

		/// <summary>
		/// Tries to create an instance of the class this serializer serializes.
		/// </summary>
		/// <param name="serializationContext">
		/// The context within which the XML document instance is being serialized.
		/// </param>
		/// <param name="reader">
		/// An <see cref="XmlReader"/> that allows reading the XML from a file or other source.
		/// </param>
		/// <param name="partition">
		/// The <see cref="Partition"/> where the newly created type should be placed.
		/// </param>
		/// <returns>
		/// A <see cref="ModelElement"/>, or null if the correct type can't be determined.
		/// </returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if( serializationContext == null ) throw new ArgumentNullException("serializationContext");
			if( reader               == null ) throw new ArgumentNullException("reader");
			if( partition            == null ) throw new ArgumentNullException("partition");

			ModelElement instance = null;
			if(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				String xmlTagName = reader.LocalName; // Optimization, so we don't query this repeatedly below.
				// The tag comparison uses the current culture rather than ordinal comparison. The
				// lookup table uses the same comparer, so the two stay consistent.
				if(String.Compare(xmlTagName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					instance = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Cache the XML tagnames for derived characteristics
					if(derivedClasses == null)
					{
						// The table of derived tags is built on the first tag that does not match
						// and is cached until Reset.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
	
					// Look for derived classes that this XML tag may refer to.
					DomainClassInfo derivedClassInfo = null;
					// An unknown tag gives null, which callers treat as "not a ModelClass" and
					// then try other forms or skip the entry.
					if(derivedClasses.TryGetValue(xmlTagName, out derivedClassInfo) && derivedClassInfo != null)
					{
						// Find the serializer for this derived class.
						ModelClassSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as ModelClassSerializer;
						// Try to create an instance of this serializer type.
						instance = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return instance;
		}

		/// <summary>
		/// Creates an instance of the class this serializer serializes, without parsing any XML.
		/// </summary>
		/// <param name="serializationContext">
		/// The context within which the XML document instance is being serialized.
		/// </param>
		/// <param name="reader">
		/// An <see cref="XmlReader"/> that allows reading the XML from a file or other source.
		/// </param>
		/// <param name="partition">
		/// The <see cref="Partition"/> where the newly created type should be placed.
		/// </param>
		/// <returns>
		/// A <see cref="ModelElement"/>, or null if the correct type can't be determined.
		/// </returns>
		/// <remarks>
		///	This method should only be overridden in classes that serialize abstract types, or in which
		///	the extension class overrides CanCreateInstance in order to prevent the creation of a specific concrete
		///	type. The overridden methods by the extension class should call CreateInstance when it is determined that
		///	a type should be instantiated. 
		/// </remarks>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Only the bare instance is created here. Properties and children are filled in later
			// by Read.
			return new ModelClass(partition);
		}

		#endregion
		#region Helpers
        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            // Only concrete descendants are entered, because abstract types cannot be
            // instantiated. Dictionary.Add throws if two derived serializers report the same tag
            // name.
            derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
            DomainClassInfo domClass = domainDataDirectory.GetDomainClass(ModelClass.DomainClassId);
            ReadOnlyCollection<DomainClassInfo> derived = domClass.AllDescendants;
            if (derived != null)
            {
                foreach (DomainClassInfo derivedDomClass in derived)
                {
                    Type domainType = derivedDomClass.ImplementationClass;
                    // ImplementationClass is dereferenced without a null check, so every
                    // descendant is assumed to have an implementation type.
                    if (!domainType.IsAbstract)
                    {
                        DomainClassXmlSerializer tmpSerializer = serializationContext.Directory.GetSerializer(derivedDomClass.Id);
                        if (tmpSerializer != null)
                        {
                            String xmlTagName = tmpSerializer.XmlTagName;
                            if (!String.IsNullOrEmpty(xmlTagName))
                            {
                                derivedClasses.Add(xmlTagName, derivedDomClass);
                            }
                        }
                    }
                }
            }
        }
		#endregion
		#endregion
		#region Monikers

        #region ReadXml
        /// <summary>
        /// Creates a <see cref="Moniker"/> element for the element described in the given <paramref name="reader"/>.
        /// </summary>
        /// <param name="serializationContext">
        /// The context within which the XML document instance is being serialized.
        /// </param>
        /// <param name="reader">
        /// An <see cref="XmlReader"/> that allows reading the XML from a file or other source.
        /// </param>
        /// <param name="sourceRolePlayer">
        /// The element which triggered deserialization of this element. This parameter is useful to determine
        /// the context in which this element is serialized.
        /// </param>
        /// <param name="relDomainClassId">
        /// The <see cref="Guid"/> of the <see cref="DomainClassInfo"/> that references this element.
        /// </param>
        /// <param name="partition">
        /// The <see cref="Partition"/> where the Moniker should be placed, and ultimately resolved.
        /// </param>
        /// <returns>
        /// Returns <see langword="null"/> if an error occurred and no <see cref="Moniker"/> would be appropriate.
        /// Otherwise, returns the <see cref="Moniker"/>.
        /// </returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			ClassDiagramsSerializationHelper SerializationHelper = ClassDiagramsSerializationHelper.Instance;
			// The moniker path is read from the "path" attribute. An empty or missing value is
			// reported, and null tells the caller that no reference could be formed.
			String monikerAttributeValue = SerializationHelper.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
			if (string.IsNullOrEmpty(monikerAttributeValue))
			{
				ClassDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}

			DomainRelationshipXmlSerializer tmpRelSerializer = (serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer);
			// The relationship serializer turns the path into a moniker in the store's moniker
			// space. The result is used without a null check.
			Moniker monikerInstance = tmpRelSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, ModelClass.DomainClassId, monikerAttributeValue, partition.Store);
			// The file location and line and column are recorded so that resolution errors
			// reported later can point back to the source text.
			monikerInstance.Location = serializationContext.Location;
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			if (lineInfo != null)
			{
				monikerInstance.Line = lineInfo.LineNumber;
				monikerInstance.Column = lineInfo.LinePosition;
			}
			return monikerInstance;
		}
        #endregion
        #region XmlReadHelpers
        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            // Unlike the instance table, this one also includes abstract descendants, since
            // monikers may name abstract types. Duplicate moniker tags make Add throw.
            derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
            DomainClassInfo domClass = domainDataDirectory.GetDomainClass(ModelClass.DomainClassId);
            ReadOnlyCollection<DomainClassInfo> derived = domClass.AllDescendants;
            if (derived != null)
            {
                foreach (DomainClassInfo derivedDomClass in derived)
                {
                    DomainClassXmlSerializer tmpSerializer = serializationContext.Directory.GetSerializer(derivedDomClass.Id);
                    if (tmpSerializer != null)
                    {
                        String xmlMonikerTag = tmpSerializer.MonikerTagName;
                        if (!String.IsNullOrEmpty(xmlMonikerTag))
                        {
                            derivedClassMonikers.Add(xmlMonikerTag, derivedDomClass);
                        }
                    }
                }
            }
        }
        #endregion
        #region XmlWrite
        /// <summary>
        /// Write a moniker <c>XmlElement</c> in the current position for the specified object (which is
        /// the source of a relationship or embedded in another element).
        /// </summary>
        /// <param name="serializationContext">
        /// The context within which the XML document instance is being serialized.
        /// </param>
        /// <param name="element">
        /// The element to be monikerized.
        /// </param>
        /// <param name="writer">
        /// An <see cref="XmlWriter"/> that allows writing the XML to a file or other output stream.
        /// </param>
        /// <param name="sourceRolePlayer">
        /// The <see cref="ModelElement"/> that references this <paramref name="element"/>.  
        /// </param>
        /// <param name="relSerializer">
        /// The serializer for the type of a relationship that references the <paramref name="element"/> being monikerized.
        /// </param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			if( serializationContext == null ) throw new ArgumentNullException("serializationContext");
			if( element              == null ) throw new ArgumentNullException("element");
			if( writer               == null ) throw new ArgumentNullException("writer");
			if( sourceRolePlayer     == null ) throw new ArgumentNullException("sourceRolePlayer");
			if( relSerializer        == null ) throw new ArgumentNullException("relSerializer");

			// The reference path is computed by the relationship serializer from the source role
			// player, so the same element can get different paths in different contexts.
			String path = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);

			// Emits <ModelClassMoniker path="..."/>. CreateMonikerInstance reads back exactly this
			// attribute name.
			writer.WriteStartElement(MonikerTagName);
			ClassDiagramsSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, path);
			writer.WriteEndElement();
		}
        #endregion
		#endregion
        #region Root Methods
        #region WriteRootXml
        /// <summary>
        /// Write this element as the root element in the supplied XML writer.
        /// </summary>
        /// <param name="serializationContext">
        /// The context within which the XML document instance is being serialized.
        /// </param>
        /// <param name="element">
        /// The element to be written.
        /// </param>
        /// <param name="writer">
        /// An <see cref="XmlWriter"/> that allows writing the XML to a file or other output stream.
        /// </param>
        /// <param name="rootElementSettings">
        /// Settings to use in generate the root XML element, usually including a registered namespace prefix to use.
        /// Can be <see langword="null"/>.
        /// </param>
        public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if( serializationContext == null ) throw new ArgumentNullException("serializationContext");
			if( element              == null ) throw new ArgumentNullException("element");
			if( writer               == null ) throw new ArgumentNullException("writer");

            // The namespace declarations must be written right after the start tag and before any
            // attribute or content, or the writer rejects them.
            if ( ( rootElementSettings != null ) && ( !String.IsNullOrEmpty( rootElementSettings.SchemaTargetNamespace ) ) )
            {
                // Tell the writer about the mapping between the URI of the namespace that this module lives
                // in, and the XML namespace prefix to use. The XmlTextWriter will raise an InvalidOperationException
                // if we try to do this in the context of a node that has been serialized.
                writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
                SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
            }
            else
            {
                // Now write the element's start tag, and start writing content (attributes and child elements).
                writer.WriteStartElement(this.XmlTagName);
            }

			// Write the standard schema reference attribute.
			if ((rootElementSettings != null) && (rootElementSettings.Version != null))
			{
				writer.WriteAttributeString("schemaVersion", rootElementSettings.Version.ToString(4));
			}

            WritePropertiesAsAttributes(serializationContext, element, writer);

            // Extensions are written only for a root element, which is the case when settings are
            // supplied.
            if ((rootElementSettings != null) && !serializationContext.Result.Failed)
            {
                ClassDiagramsSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
            }

            // The extensible property block comes after the attributes and before the child
            // collections. ReadExtensiblePropertyValues must find it at that same position in the
            // stream.
            WriteExtensiblePropertyValues(serializationContext, element, writer, rootElementSettings);

            if (!serializationContext.Result.Failed)
            {
                WriteElements(serializationContext, element, writer);
            }

            writer.WriteEndElement();
        }
        #endregion
        #endregion
        #region WriteXml
        /// <summary>
        /// Written properties of the element instance as attributes.
        /// </summary>
        /// <param name="serializationContext">
        /// The context within which the XML document instance is being serialized.
        /// </param>
        /// <param name="element">
        /// The <see cref="ModelElement"/> whose properties should be written as attributes.
        /// </param>
        /// <param name="writer">
        /// An <see cref="XmlWriter"/> that allows writing the XML to a file or other output stream.
        /// </param>
        protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			ModelClass modelClassInstance = (ModelClass) element;

			// attribute: Kind
			if (!serializationContext.Result.Failed)
			{
				// A null Kind writes nothing. An empty Kind is treated as the default and is
				// omitted unless defaults are forced.
				String value = modelClassInstance.Kind;
				if (!serializationContext.Result.Failed && value != null)
				{
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || (String.CompareOrdinal(value, String.Empty ) != 0))
					{
					        ClassDiagramsSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "Kind", value);
					}
				}
			}

			// attribute: IsAbstract
			if (!serializationContext.Result.Failed)
			{
				InheritanceModifier valueAsEnum = modelClassInstance.IsAbstract;
				string value = SerializationUtilities.GetString(serializationContext, valueAsEnum);
				if (!serializationContext.Result.Failed)
				{
					// "None" is taken as the default string form of the enum, so an omitted
					// attribute reads back as the default value.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || (String.CompareOrdinal(value, "None" ) != 0))
					{
						ClassDiagramsSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "IsAbstract", value);
					}
				}
			}
		}

        /// <summary>
        /// Write properties of a domain element as child elements.
        /// </summary>
		/// <param name="serializationContext">
		/// The context within which the XML document instance is being serialized.
		/// </param>
		/// <param name="element">
		/// The <see cref="ModelElement"/> instance to be persisted.
		/// </param>
		/// <param name="writer">
		/// An <see cref="XmlWriter"/> that allows writing the XML to a file or other output stream.
		/// </param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
			ModelClass modelClassInstance = (ModelClass) element;

			// Write child relationships
			if (!serializationContext.Result.Failed)
			{
				WriteChildElements(serializationContext, modelClassInstance, writer);
			}
		}

		/// <summary>
		/// Writes the child elements associated with the <see cref="ModelElement"/> instance <paramref name="element"/>.
		/// </summary>
		/// <param name="serializationContext">
		/// The context within which the XML document instance is being serialized.
		/// </param>
		/// <param name="element">
		/// The <see cref="ModelClass"/> instance to be persisted.
		/// </param>
		/// <param name="writer">
		/// An <see cref="XmlWriter"/> that allows writing the XML to a file or other output stream.
		/// </param>
		private static void WriteChildElements(SerializationContext serializationContext, ModelClass element, XmlWriter writer)
		{
			{
				// The collections are written in this order: associations, attributes, operations,
				// generalizations. The reader accepts any order, but keeping this one makes files
				// stable across saves.
				ReadOnlyCollection<Association> relationships = Association.GetLinksToTargets(element);
				if (!serializationContext.Result.Failed && relationships.Count > 0)
				{
					writer.WriteStartElement("AssociationInstances");
					foreach (Association tmpElement in relationships)
					{
						if(serializationContext.Result.Failed)
							break;

						DomainClassXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(tmpElement.GetDomainClass().Id);
						relSerializer.Write(serializationContext, tmpElement, writer);
					}
					writer.WriteEndElement();
				}
			}
			{
				ReadOnlyCollection<ClassHasAttributes> linksToAttributes = ClassHasAttributes.GetLinksToAttributes(element);
				if (!serializationContext.Result.Failed && linksToAttributes.Count > 0)
				{
					writer.WriteStartElement("ClassHasAttributesInstances");
					Type expectedShortFormRelInstance = typeof(ClassHasAttributes);
					foreach (ClassHasAttributes link in linksToAttributes)
					{
						if(serializationContext.Result.Failed)
							break;

						// Links of a derived type are written in full so that their own data
						// survives. Plain links are written as just the embedded child, which is
						// the short form the reader expects first.
						if(link.GetType() != expectedShortFormRelInstance)
						{
							DomainClassXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(link.GetDomainClass().Id);
							relSerializer.Write(serializationContext, link, writer);
						}
						else
						{
							ModelAttribute tmpElement = link.Attribute;
							DomainClassXmlSerializer tmpSerializer = serializationContext.Directory.GetSerializer(tmpElement.GetDomainClass().Id);
							tmpSerializer.Write(serializationContext, tmpElement, writer);
						}
					}
					writer.WriteEndElement();
				}
			}
			{
				ReadOnlyCollection<ClassHasOperations> linksToOperations = ClassHasOperations.GetLinksToOperations(element);
				if (!serializationContext.Result.Failed && linksToOperations.Count > 0)
				{
					writer.WriteStartElement("ClassHasOperationsInstances");
					Type expectedShortFormRelInstance = typeof(ClassHasOperations);
					foreach (ClassHasOperations link in linksToOperations)
					{
						if(serializationContext.Result.Failed)
							break;

						if(link.GetType() != expectedShortFormRelInstance)
						{
							DomainClassXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(link.GetDomainClass().Id);
							relSerializer.Write(serializationContext, link, writer);
						}
						else
						{
							ClassOperation tmpElement = link.Operation;
							DomainClassXmlSerializer tmpSerializer = serializationContext.Directory.GetSerializer(tmpElement.GetDomainClass().Id);
							tmpSerializer.Write(serializationContext, tmpElement, writer);
						}
					}
					writer.WriteEndElement();
				}
			}
			{
				// This writes links in which this class is the superclass. That matches the
				// reader, which assigns this class the Superclass role.
				ReadOnlyCollection<Generalization> relationships = Generalization.GetLinksToSubtacls(element);
				if (!serializationContext.Result.Failed && relationships.Count > 0)
				{
					writer.WriteStartElement("GeneralizationInstances");
					foreach (Generalization tmpElement in relationships)
					{
						if(serializationContext.Result.Failed)
							break;

						DomainClassXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(tmpElement.GetDomainClass().Id);
						relSerializer.Write(serializationContext, tmpElement, writer);
					}
					writer.WriteEndElement();
				}
			}
		}

		#endregion

		#region Helpers

		/// <summary>
		/// Determines the name used to refer to <paramref name="element"/> in a qualified path.
		/// </summary>
		/// <param name="directory">
		/// A <see cref="DomainXmlSerializerDirectory"/> which provides <see cref="DomainClassXmlSerializer"/> instances.
		/// </param>
		/// <param name="element">
		/// The referenced element.
		/// </param>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if( directory == null ) throw new ArgumentNullException("directory");
			if( element   == null ) throw new ArgumentNullException("element");

			ModelClass referencedInstance = (ModelClass) element;
			String referencedInstanceName = referencedInstance.Name;

			// The element qualified path is resolved recursively through the embedding element.
			String containingPath = null;
			// The name is prefixed with the embedding parent's qualified path, built recursively,
			// so names only need to be unique within their parent.
			ModelElement embeddingElement = Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(referencedInstance);
			if (embeddingElement != null)
			{
				DomainClassXmlSerializer fullyQualifiedNameProvider = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				containingPath = fullyQualifiedNameProvider.CalculateQualifiedName(directory, embeddingElement);
			}

			// Example: an orphan class Order gives "/Order".
			if (string.IsNullOrEmpty(containingPath))
			{
				// If the instance is an orphan (not embedded in another element), then we use an absolute instance path.
				return String.Format(System.Globalization.CultureInfo.CurrentCulture, @"/{0}", referencedInstanceName);
			}

			// If the child element is requesting a fully qualified name from its parent element, then it is because the child
			// is embedded in the parent element.
			// Compose the containing path with the separator token:
			if (SimpleMonikerResolver.IsFullyQualified(containingPath))
			{
				// Containing path was a full path (started with one or more '/' characters), compose using just a simple separator:
				return String.Format(System.Globalization.CultureInfo.CurrentCulture, @"{0}/~/{1}", containingPath, referencedInstanceName);
			}
			// Containing path was relative, compose using the relative path indicator:
			return String.Format(System.Globalization.CultureInfo.CurrentCulture, @"{0}//~/{1}", containingPath, referencedInstanceName);
		}

		/// <summary>
		/// Calculates the MonikerQualifier value associated with an XML serialized element
		/// </summary>
		/// <param name="directory">
		/// A <see cref="DomainXmlSerializerDirectory"/> which provides <see cref="DomainClassXmlSerializer"/> instances.
		/// </param>
		/// <param name="element">
		/// The <see cref="ModelElement"/> instance that needs to be checked for an embedded element.
		/// </param>
		/// <returns>
		/// The Qualifier associated with the embedding element.
		/// </returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if( directory == null ) throw new ArgumentNullException("directory");
			if( element   == null ) throw new ArgumentNullException("element");

			ModelClass referencedInstance = (ModelClass) element;

			// The qualifier is inherited from the topmost embedding element. An element that is
			// not embedded has an empty qualifier.
			ModelElement embeddingElement = Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(referencedInstance);
			if (embeddingElement != null)
			{
				DomainClassXmlSerializer fullyQualifiedNameProvider = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				return fullyQualifiedNameProvider.GetMonikerQualifier(directory, embeddingElement);
			}

			return String.Empty;
		}
		#endregion
		#endregion
	}
	#endregion
}
