namespace dratenix.Dsl
{
	/// <summary>
	/// Serializer PropertySerializer for DomainClass Property.
	/// </summary>
	public class PropertySerializer : NamedElementSerializer
	{
		#region extensible properties constants

		/// <summary>
		/// The serializer for extensible property values.
		/// </summary>
		private System.Xml.Serialization.XmlSerializer customExtensiblePropertySerializer = new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Generic.List<ExtensiblePropertyInstance>), "customExtensiblePropertySerializer");

		/// <summary>
		/// The serializer for stereotype lists.
		/// </summary>
		private System.Xml.Serialization.XmlSerializer customSerializer = new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Generic.List<StereoType>), "customExtensiblePropertySerializer");

		#region WritePropertyValues
		private void WriteExtensiblePropertyValues(Microsoft.VisualStudio.Modeling.SerializationContext
		                                           serializationContext
		                                           , Microsoft.VisualStudio.Modeling.ModelElement element
		                                           , System.Xml.XmlWriter writer
		                                           , Microsoft.VisualStudio.Modeling.RootElementSettings
		                                           rootElementSettings)
		{
			// The element is assumed to implement IExtensiblePropertiesObject. If it does not, the
			// cast yields null and the next line throws a NullReferenceException.
			dratenix.Dsl.IExtensiblePropertiesObject extensiblePropertiesObject = element as
			                                                                  dratenix.Dsl.IExtensiblePropertiesObject;
			System.Collections.Generic.List<ExtensiblePropertyInstance> propertyValues =
				extensiblePropertiesObject.GetExtensiblePropertyInstanceValues();
			// The list is written inline after the attributes and extensions and before the child
			// elements, so the reader must meet it at that same position.
			customExtensiblePropertySerializer.Serialize(writer, propertyValues);
		}
		#endregion

		#region ReadPropertyValues.OnCustomReadPropertyValues
		private void ReadExtensiblePropertyValues(Microsoft.VisualStudio.Modeling.SerializationContext
		                                          serializationContext
		                                          , Microsoft.VisualStudio.Modeling.ModelElement element
		                                          , System.Xml.XmlReader reader)
		{
			System.Collections.Generic.List<ExtensiblePropertyInstance> propertyValues = null;
			try
			{
				// Deserialize consumes the serialized list element, and MoveToContent then skips
				// whitespace. Any exception from either step is swallowed, so a
				// malformed or missing list leaves propertyValues null and the element's
				// extensible values unchanged.
				object extensiblePropertyValues = customExtensiblePropertySerializer.Deserialize(reader);
				propertyValues = (System.Collections.Generic.List<ExtensiblePropertyInstance>)extensiblePropertyValues;
				reader.MoveToContent();
			}
			catch
			{
			}
			// Values are applied only when deserialization succeeded, so a failed read never
			// clears values that were already on the element.
			if (propertyValues != null)
			{
				(element as dratenix.Dsl.IExtensiblePropertiesObject).SetExtensiblePropertyInstanceValues(propertyValues);
			}
		}
		#endregion

		#region ReadElements
		/// <summary>
		/// Reads the extensible property list, which is written before the child elements, and then the child elements.
		/// </summary>
		protected override void ReadElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			this.ReadExtensiblePropertyValues(serializationContext, element, reader);
			base.ReadElements(serializationContext, element, reader);
		}
		#endregion
		#endregion
		/// <summary>
		/// Constructor
		/// </summary>
		public PropertySerializer()
			: base()
		{
		}

		#region Reset
		/// <summary>
		/// Instruct the serializer to release resources used for XML serialization.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			// The derived-class tables depend on the serializer directory. Clearing them forces
			// the next use to rebuild them.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}
		#endregion

		#region Tag Properties
		/// <summary>
		/// The XML tag used to serialized instances of the DomainClass being serialized
		/// by XmlPropertySerializer.
		/// </summary>
		/// <remarks>
		/// The schema specifies the XML tag used for serialization.
		/// </remarks>
		public override string XmlTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "Property";
			}
		}

		/// <summary>
		/// The XML tag used to serialize monikerized instances of the DomainClass being serialized
		/// by XmlPropertySerializer.
		/// </summary>
		/// <remarks>
		/// The schema specifies the XML tag used for serialization.
		/// </remarks>
		public override string MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "propertyMoniker";
			}
		}

		/// <summary>
		/// The name of the XML attribute used to serialized the name of a
		/// referenced instance of the DomainClass being serialized by XmlPropertySerializer.
		/// </summary>
		/// <remarks>
		/// The schema specifies the XML attribute name used for the serialization of
		/// monikerized references.
		/// </remarks>
		public override string MonikerAttributeName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "propertyName";
			}
		}
		#endregion

		#region ReadPropertiesFromAttributes
		/// <summary>
		/// Read DomainProperties from XML attributes.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The model element into which properties are deserialized.</param>
		/// <param name="reader">The XML serialized form.</param>
		protected override void ReadPropertiesFromAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			// The element is assumed to be a Property. Any other type would make the assignments
			// below throw a NullReferenceException.
			dratenix.Dsl.Property semanticElement = element as dratenix.Dsl.Property;

			// deserialize DomainProperty 'Type'
			if (!serializationContext.Result.Failed)
			{
				dratenixSerializationHelper serializationHelper = dratenixSerializationHelper.Instance;
				string typeAttributeValue = serializationHelper.ReadAttribute(serializationContext, element, reader, "type");
				if (typeAttributeValue != null)
				{
					dratenix.Dsl.SupportedType typeDomainPropertyValue;
					if (Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue(serializationContext, typeAttributeValue, out typeDomainPropertyValue))
					{
						semanticElement.Type = typeDomainPropertyValue;
					}
					else
					{
						// report the issue
						dratenixSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "type", typeof(dratenix.Dsl.SupportedType), typeAttributeValue);
					}
				}
			}

			// deserialize DomainProperty 'DefaultValue'
			if (!serializationContext.Result.Failed)
			{
				dratenixSerializationHelper serializationHelper = dratenixSerializationHelper.Instance;
				string defaultValueAttributeValue = serializationHelper.ReadAttribute(serializationContext, element, reader, "defaultValue");
				if (defaultValueAttributeValue != null)
				{
					System.String defaultValueDomainPropertyValue;
					if (Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue(serializationContext, defaultValueAttributeValue, out defaultValueDomainPropertyValue))
					{
						semanticElement.DefaultValue = defaultValueDomainPropertyValue;
					}
					else
					{
						// report the issue
						dratenixSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "defaultValue", typeof(System.String), defaultValueAttributeValue);
					}
				}
			}

			// deserialize DomainProperty 'NameAndType'
			if (!serializationContext.Result.Failed)
			{
				dratenixSerializationHelper serializationHelper = dratenixSerializationHelper.Instance;
				string nameAndTypeAttributeValue = serializationHelper.ReadAttribute(serializationContext, element, reader, "nameAndType");
				if (nameAndTypeAttributeValue != null)
				{
					System.String nameAndTypeDomainPropertyValue;
					if (Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue(serializationContext, nameAndTypeAttributeValue, out nameAndTypeDomainPropertyValue))
					{
						semanticElement.NameAndType = nameAndTypeDomainPropertyValue;
					}
					else
					{
						// report the issue
						dratenixSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "nameAndType", typeof(System.String), nameAndTypeAttributeValue);
					}
				}
			}

			// deserialize DomainProperty 'ObjectName'
			if (!serializationContext.Result.Failed)
			{
				dratenixSerializationHelper serializationHelper = dratenixSerializationHelper.Instance;
				string objectNameAttributeValue = serializationHelper.ReadAttribute(serializationContext, element, reader, "objectName");
				if (objectNameAttributeValue != null)
				{
					System.Boolean objectNameDomainPropertyValue;
					if (Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue(serializationContext, objectNameAttributeValue, out objectNameDomainPropertyValue))
					{
						semanticElement.ObjectName = objectNameDomainPropertyValue;
					}
					else
					{
						// report the issue
						dratenixSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "objectName", typeof(System.Boolean), objectNameAttributeValue);
					}
				}
			}

			// deserialize DomainProperty 'Size'
			if (!serializationContext.Result.Failed)
			{
				dratenixSerializationHelper serializationHelper = dratenixSerializationHelper.Instance;
				string sizeAttributeValue = serializationHelper.ReadAttribute(serializationContext, element, reader, "size");
				// Size is read as a nullable unsigned 32-bit value, so negative text or anything
				// above 4294967295 is reported and ignored.
				if (sizeAttributeValue != null)
				{
					System.Nullable<System.UInt32> sizeDomainPropertyValue;
					if (Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue(serializationContext, sizeAttributeValue, out sizeDomainPropertyValue))
					{
						semanticElement.Size = sizeDomainPropertyValue;
					}
					else
					{
						// report the issue
						dratenixSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "size", typeof(System.Nullable<System.UInt32>), sizeAttributeValue);
					}
				}
			}

			// deserialize DomainProperty 'CachedBLOB'
			if (!serializationContext.Result.Failed)
			{
				dratenixSerializationHelper serializationHelper = dratenixSerializationHelper.Instance;
				string cachedBLOBAttributeValue = serializationHelper.ReadAttribute(serializationContext, element, reader, "cachedBLOB");
				if (cachedBLOBAttributeValue != null)
				{
					System.Boolean cachedBLOBDomainPropertyValue;
					if (Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue(serializationContext, cachedBLOBAttributeValue, out cachedBLOBDomainPropertyValue))
					{
						semanticElement.CachedBLOB = cachedBLOBDomainPropertyValue;
					}
					else
					{
						// report the issue
						dratenixSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "cachedBLOB", typeof(System.Boolean), cachedBLOBAttributeValue);
					}
				}
			}
		}
		#endregion

		#region TryCreateInstance
		/// <summary>
		/// Create an appropriate instance, based on element being deserialized;
		/// delayed until we read the beginning element tag since we don't know to look
		/// up the element in the XXXSerializer map until we do that.
		/// </summary>
		public override Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			if (reader == null) throw new System.ArgumentNullException("reader");
			if (partition == null) throw new System.ArgumentNullException("partition");

			dratenix.Dsl.Property createdElement = null;

			// Get the next open element tag if we don't have one. Avoid continuing
			// to read if we have an error, or if we don't have any more elements
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// Check the xml tag name and instantiate appropriate class
				string elementName = reader.LocalName;
				// An exact tag match creates a plain Property. Any other tag is looked up among
				// the concrete descendant classes, and an unknown tag returns null.
				if (string.Compare(elementName, XmlTagName, System.StringComparison.CurrentCulture) == 0)
				{
					// Serialize our class
					createdElement = this.CreateInstance(serializationContext, reader, partition) as dratenix.Dsl.Property;
				}
				else
				{
					// check to see if the tag name matches on of our derived classes
					if (this.derivedClasses == null)
					{
						// The lookup table is built lazily on first use and cleared by Reset, so
						// it is rebuilt against the current domain data directory.
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					Microsoft.VisualStudio.Modeling.DomainClassInfo createdElementClass = null;
					if (this.derivedClasses.TryGetValue(elementName, out createdElementClass) && createdElementClass != null)
					{
						// call the correct CreateInstance method
						PropertySerializer serializer = serializationContext.Directory.GetSerializer(((Microsoft.VisualStudio.Modeling.DomainObjectInfo)createdElementClass).Id) as PropertySerializer;
						// The descendant's own serializer is cast to PropertySerializer. If it is
						// not one, the cast yields null and this call throws.
						createdElement = serializer.CreateInstance(serializationContext, reader, partition) as dratenix.Dsl.Property;
					}
				}
			}

			return createdElement;
		}

		/// <summary>
		/// Actually create the instance based on the current element we are serializing
		/// </summary>
		protected override Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Id
			System.String idAsString = reader.GetAttribute("id");
			System.Guid id;
			try
			{
				// A missing or empty id is replaced by a fresh Guid and reported, so the element
				// is still created. A malformed id is only reported, and null is returned.
				if (string.IsNullOrEmpty(idAsString))
				{
					id = System.Guid.NewGuid();
					dratenixSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
				}
				else
				{
					// FormatException and OverflowException from the Guid parse are caught below.
					// The element is then not created and the caller gets null.
					id = new System.Guid(idAsString);
				}
				return new dratenix.Dsl.Property(partition,
					new Microsoft.VisualStudio.Modeling.PropertyAssignment(Microsoft.VisualStudio.Modeling.ElementFactory.IdPropertyAssignment, id));
			}
			catch (System.ArgumentNullException)
			{
				dratenixSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "id", typeof(System.Guid), idAsString);
			}
			catch (System.FormatException)
			{
				dratenixSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "id", typeof(System.Guid), idAsString);
			}
			catch (System.OverflowException)
			{
				dratenixSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "id", typeof(System.Guid), idAsString);
			}

			return null;
		}
		#endregion

		#region Routines to support serializing derived types
		/// <summary>
		/// Construct a lookup table that we can use to determine which class to instatiate
		/// when we encounter an XML element and need to determine the proper class to
		/// create an instance of
		/// </summary>
		private void ConstructDerivedClassesLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			this.derivedClasses = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);

			// get all of the derived classes
			Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(dratenix.Dsl.Property.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> allDescendants = domainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass in allDescendants)
				{
					// make sure that the class can be instantiated
					System.Type implementationType = derivedClass.ImplementationClass;
					// Abstract classes are left out because they cannot be instantiated from a
					// tag.
					if (!implementationType.IsAbstract)
					{
						// add the entry to our lookup table
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (serializer != null)
						{
							string xmlTagName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(xmlTagName))
							{
								// Dictionary.Add throws if two concrete descendants share the same
								// XML tag name.
								this.derivedClasses.Add(xmlTagName, derivedClass);
							}
						}
					}
				}
			}
		}
		#endregion

		#region Monikerization Support

		#region Creation
		/// <summary>
		/// Create a moniker instance; for the moment, we default to the hardcoded metaserializertool;
		/// in the future, we'll consult the views we have next and use those serializers if possible
		/// </summary>
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// get the name of the referenced element
			dratenixSerializationHelper serializationHelper = dratenixSerializationHelper.Instance;
			string qualifiedName = serializationHelper.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
			// A reference without a name cannot be resolved, so it is reported and no moniker is
			// produced.
			if (string.IsNullOrEmpty(qualifiedName))
			{
				dratenixSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}

			Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer;
			// The relationship serializer turns the qualified name into a moniker for later
			// resolution against the store. It is assumed to be a DomainRelationshipXmlSerializer.
			Microsoft.VisualStudio.Modeling.Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, dratenix.Dsl.Property.DomainClassId, qualifiedName, partition.Store);
			moniker.Location = serializationContext.Location;

			// keep file position
			System.Xml.IXmlLineInfo monikerNode = reader as System.Xml.IXmlLineInfo;
			// Line and column are kept only when the reader exposes line info, so resolution
			// errors can point back into the file.
			if (monikerNode != null)
			{
				moniker.Line = monikerNode.LineNumber;
				moniker.Column = monikerNode.LinePosition;
			}
			return moniker;
		}

		#region Routines to support deserializing monikers with derived types
		/// <summary>
		/// Construct a lookup table that we can use to determine which class to instatiate
		/// when we encounter an XML element and need to determine the proper class to
		/// create an instance of
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);

			// get all of the derived classes
			Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(dratenix.Dsl.Property.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> allDescendants = domainClass.AllDescendants;
			if (allDescendants != null)
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer;
				string xmlTagName;
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass in allDescendants)
				{
					// add the entry to our lookup table
					serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (serializer != null)
					{
						xmlTagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(xmlTagName))
						{
							// Abstract descendants are included here, unlike in the creation
							// table, because a moniker only names an element and never creates
							// one. Duplicate moniker tag names make Add throw.
							this.derivedClassMonikers.Add(xmlTagName, derivedClass);
						}
					}
				}
			}
		}
		#endregion

		#endregion

		#region WriteMoniker, CalculateQualifiedName
		/// <summary>
		/// Write a moniker reference for 'element' inside 'sourceRolePlayer'
		/// </summary>
		/// <param name="serializationContext">Serialization context for XSD version supported, file positions etc.</param>
		/// <param name="element">The element we are serializing a reference for; must extend dratenix.Dsl.Property</param>
		/// <param name="writer">XmlWriter to use for serialization.</param>
		/// <param name="sourceRolePlayer">The role player that contains this element.</param>
		/// <param name="relSerializer">A DomainRelationshipSerializer that can tell us how to serialize
		/// this reference. This class should override DomainRelationshipXmlSerializer and use the
		/// protected ValidSourceDomainClasses to map a particular model to an appropriate
		/// element reference</param>
		public override void WriteMoniker(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			if (element == null) throw new System.ArgumentNullException("element");
			if (writer == null) throw new System.ArgumentNullException("writer");
			if (sourceRolePlayer == null) throw new System.ArgumentNullException("sourceRolePlayer");
			if (relSerializer == null) throw new System.ArgumentNullException("relSerializer");

			// Get the moniker
			string qualifiedName = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			writer.WriteStartElement(MonikerTagName);
			dratenixSerializationHelper serializationHelper = dratenixSerializationHelper.Instance;
			// The qualified name is produced by the relationship serializer, so the reader's
			// CreateMonikerInstance has to be able to resolve the same form.
			serializationHelper.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, qualifiedName);
			writer.WriteEndElement();
		}
		#endregion
		#endregion

		#region Write
		/// <summary>
		/// Called when this class implements an element in the DSL definition. Writes the root
		/// element, the identity of the DSL and the domain model containing the domain class
		/// serialized by this serializer.
		/// </summary>
		/// <param name="serializationContext">Serialization context for XSD version supported, file positions etc.</param>
		/// <param name="element">The element we are serializing; must extend dratenix.Dsl.Property</param>
		/// <param name="writer">XmlWriter to use for serialization.</param>
		/// <param name="rootElementSettings">Information about the placement of this domain model within the DSL identity hierarchy.</param>
		public override void Write(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			if (element == null) throw new System.ArgumentNullException("element");
			if (writer == null) throw new System.ArgumentNullException("writer");

			// Open root tag (probably ROOT) for our class
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
				// Write any xml namespaces for reference domain models with a specified schema target namespace.
				Microsoft.VisualStudio.Modeling.SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(XmlTagName);
			}

			// Write root attributes like DSL version and XML schema
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				// ToString(4) needs all four version components. A Version built with fewer
				// components makes it throw an ArgumentException.
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4)); // Assumes Major.Minor.Build.Revision
			}

			// Write 'this' to the root object's tag as properties.
			writer.WriteAttributeString("id", element.Id.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture));
			this.WritePropertiesAsAttributes(serializationContext, element, writer);

			// Skip writing extensions if this is a embedded element.
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				dratenixSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}

			// Unlike the extensions above, the extensible property list is written for embedded
			// elements too, and even when the result has already failed. It always sits between
			// the attributes and the contained elements.
			this.WriteExtensiblePropertyValues(serializationContext, element, writer, rootElementSettings);

			// Serialize roles that this class plays as xml elements,
			// in other words, serialize the contained elements, etc.
			if (!serializationContext.Result.Failed)
			{
				// Contained elements are skipped once an error is recorded, but the end tag below
				// is still written so the XML stays well formed.
				base.WriteElements(serializationContext, element, writer);
			}

			// Close root tag
			writer.WriteEndElement();
		}
		#endregion

		#region WritePropertiesAsAttributes
		/// <summary>
		/// Write 'this' DomainClass's DomainProperties as XML attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context for XSD version supported, file positions etc.</param>
		/// <param name="element">The element we are serializing; must extend dratenix.Dsl.Property</param>
		/// <param name="writer">XmlWriter to use for serialization.</param>
		protected override void WritePropertiesAsAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			dratenix.Dsl.Property semanticElement = element as dratenix.Dsl.Property;
			dratenixSerializationHelper serializationHelper = dratenixSerializationHelper.Instance;

			// serialize DomainProperty 'Type'
			if (!serializationContext.Result.Failed)
			{
				dratenix.Dsl.SupportedType typeDomainPropertyValue = semanticElement.Type;
				string typeAttributeValue = Microsoft.VisualStudio.Modeling.SerializationUtilities.GetString(serializationContext, typeDomainPropertyValue);
				if (!serializationContext.Result.Failed)
				{
					// Write the attribute value if one of the following are true:
					// 1. We're told to write optional properties; OR
					// 2. The element's property value does not equal its default value.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue
						|| !string.Equals(typeAttributeValue, "String", System.StringComparison.Ordinal))
					{
						serializationHelper.WriteAttributeString(serializationContext, element, writer, "type", typeAttributeValue);
					}
				}
			}

			// serialize DomainProperty 'DefaultValue'
			if (!serializationContext.Result.Failed)
			{
				System.String defaultValueDomainPropertyValue = semanticElement.DefaultValue;
				// A null DefaultValue is never written. An empty one is written only when optional
				// properties are requested, so on reading null and empty both fall back to the
				// property's initial value.
				if (!serializationContext.Result.Failed && defaultValueDomainPropertyValue != null)
				{
					// Write the attribute value only if any one of the following are true:
					// 1. We're told to write optional properties; OR
					// 2. The element's property value does not equal its default value.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue
						|| !string.Equals(defaultValueDomainPropertyValue, string.Empty, System.StringComparison.Ordinal))
					{
						serializationHelper.WriteAttributeString(serializationContext, element, writer, "defaultValue", defaultValueDomainPropertyValue);
					}
				}
			}

			// serialize DomainProperty 'NameAndType'
			if (!serializationContext.Result.Failed)
			{
				System.String nameAndTypeDomainPropertyValue = semanticElement.NameAndType;
				// NameAndType has no default check: it is written whenever it is non-null, even
				// when empty.
				if (!serializationContext.Result.Failed && nameAndTypeDomainPropertyValue != null)
				{
					serializationHelper.WriteAttributeString(serializationContext, element, writer, "nameAndType", nameAndTypeDomainPropertyValue);
				}
			}

			// serialize DomainProperty 'ObjectName'
			if (!serializationContext.Result.Failed)
			{
				System.Boolean objectNameDomainPropertyValue = semanticElement.ObjectName;
				string objectNameAttributeValue = Microsoft.VisualStudio.Modeling.SerializationUtilities.GetString(serializationContext, objectNameDomainPropertyValue);
				if (!serializationContext.Result.Failed)
				{
					// Write the attribute value if one of the following are true:
					// 1. We're told to write optional properties; OR
					// 2. The element's property value does not equal its default value.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue
						|| !string.Equals(objectNameAttributeValue, "False", System.StringComparison.Ordinal))
					{
						serializationHelper.WriteAttributeString(serializationContext, element, writer, "objectName", objectNameAttributeValue);
					}
				}
			}

			// serialize DomainProperty 'Size'
			if (!serializationContext.Result.Failed)
			{
				System.Nullable<System.UInt32> sizeDomainPropertyValue = semanticElement.Size;
				string sizeAttributeValue = Microsoft.VisualStudio.Modeling.SerializationUtilities.GetString(serializationContext, sizeDomainPropertyValue);
				if (!serializationContext.Result.Failed)
				{
					// Write the attribute value if one of the following are true:
					// 1. We're told to write optional properties; OR
					// 2. The element's property value does not equal its default value.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue
						|| !string.Equals(sizeAttributeValue, string.Empty, System.StringComparison.Ordinal))
					{
						serializationHelper.WriteAttributeString(serializationContext, element, writer, "size", sizeAttributeValue);
					}
				}
			}

			// serialize DomainProperty 'CachedBLOB'
			if (!serializationContext.Result.Failed)
			{
				System.Boolean cachedBLOBDomainPropertyValue = semanticElement.CachedBLOB;
				string cachedBLOBAttributeValue = Microsoft.VisualStudio.Modeling.SerializationUtilities.GetString(serializationContext, cachedBLOBDomainPropertyValue);
				if (!serializationContext.Result.Failed)
				{
					// Write the attribute value if one of the following are true:
					// 1. We're told to write optional properties; OR
					// 2. The element's property value does not equal its default value.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue
						|| !string.Equals(cachedBLOBAttributeValue, "False", System.StringComparison.Ordinal))
					{
						serializationHelper.WriteAttributeString(serializationContext, element, writer, "cachedBLOB", cachedBLOBAttributeValue);
					}
				}
			}
		}
		#endregion

		#region CalculateQualifiedName, GetMonikerQualifier
		/// <summary>
		/// Calculates the qualified name of the element.
		/// </summary>
		/// <param name="directory">The DomainXmlSerializerDirectory.</param>
		/// <param name="element">The ModelElement to calculate the name for; must extend dratenix.Dsl.Property.</param>
		/// <returns>The qualified name of the element.</returns>
		public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			if (directory == null) throw new System.ArgumentNullException("directory");
			if (element == null) throw new System.ArgumentNullException("element");

			dratenix.Dsl.Property currentElement = element as dratenix.Dsl.Property;
			string thisName = currentElement.Name;

			// Retrieve parent's fully qualified name.
			string parentName = null;
			Microsoft.VisualStudio.Modeling.ModelElement monikerResolver = Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(currentElement);
			if (monikerResolver != null)
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(monikerResolver.GetDomainClass().Id);
				// The qualified name is built recursively through each embedding ancestor's own
				// serializer.
				parentName = serializer.CalculateQualifiedName(directory, monikerResolver);
			}

			// If there is no embedding parent, or its name is empty, the result is just the quoted
			// name. For example, an element named Size gives "Size" with the quotes.
			if (string.IsNullOrEmpty(parentName))
			{
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, "\"{0}\"", thisName);
			}
			// Under a fully qualified parent the name is joined with a dot, as in Parent."Size".
			// Otherwise it is joined with ::, as in Parent::"Size".
			if (Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.IsFullyQualified(parentName))
			{
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}.\"{1}\"", parentName, thisName);
			}
			return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}::\"{1}\"", parentName, thisName);
		}

		/// <summary>
		/// Gets the moniker qualifier.
		/// </summary>
		/// <returns>The moniker qualifier.</returns>
		public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			if (directory == null) throw new System.ArgumentNullException("directory");
			if (element == null) throw new System.ArgumentNullException("element");

			dratenix.Dsl.Property currentElement = element as dratenix.Dsl.Property;

			// Retrieve parent's fully qualified name.
			Microsoft.VisualStudio.Modeling.ModelElement parentElement = Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(currentElement);
			// A Property with no embedding parent has an empty qualifier. Otherwise the parent's
			// serializer decides the qualifier.
			if (parentElement == null)
			{
				return string.Empty;
			}
			Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(parentElement.GetDomainClass().Id);
			return serializer.GetMonikerQualifier(directory, parentElement);
		}
		#endregion

		#region Private data

		/// <summary>
		/// Hash-table of the derived classes, based on the XML tag name, so we can quickly
		/// deserialize the derived types.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;

		/// <summary>
		/// Hash-table of the derived classes, based on the XML tag name, so we can quickly
		/// deserialize the derived types from monikers.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;
		#endregion
	}
}
