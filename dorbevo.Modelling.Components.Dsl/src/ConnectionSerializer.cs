using System;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using System.Globalization;
namespace dorbevo.Modelling.Components
{
	public class ConnectionSerializer : DomainRelationshipXmlSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
        /// <summary>
        /// These serializers are built per serializer instance, and the namespace given here must
        /// match between the XML that is written and the XML that is read.
        /// </summary>
        XmlSerializer customExtensiblePropertySerializer = new XmlSerializer(typeof(System.Collections.Generic.List<ExtensiblePropertyInstance>), "dorbevo.Modelling.Components");
        XmlSerializer customSerializer = new XmlSerializer(typeof(System.Collections.Generic.List<StereoType>), "dorbevo.Modelling.Components");
        private void WriteExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            customExtensiblePropertySerializer.Serialize(writer, ((IExtensiblePropertiesObject)element).GetExtensiblePropertyInstanceValues());
        }

        private void ReadExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            
            List<ExtensiblePropertyInstance> extensibleProperties = null;
            try
            {
                // Any deserialization failure is swallowed and leaves extensibleProperties null,
                // so a link saved without this block still loads. The element's existing values
                // are then left untouched rather than cleared.
                extensibleProperties = (System.Collections.Generic.List<ExtensiblePropertyInstance>)customExtensiblePropertySerializer.Deserialize(reader);
                // Deserialize stops past the list; whitespace is skipped so that the extensions
                // read and the target moniker read start on the next element.
                reader.MoveToContent();
            }
            catch (Exception)
            {
                //we don't have extensible properties..
            }
            if (extensibleProperties != null)
            {
                ((IExtensiblePropertiesObject)element).SetExtensiblePropertyInstanceValues(extensibleProperties);
            }
        }		
		#region Reset
		public override void Reset()
		{
			base.Reset();
			// The lookup tables depend on the serializer directory of one load, so they are
			// dropped here and rebuilt lazily on the next use.
			derivedClasses = null;
			derivedClassMonikers = null;
		}
		#endregion
		#region XmlTagName
		public override string XmlTagName
		{
			get
			{
                return "Connection";
			}
		}
		#endregion

		#region MonikerTagName
		public override string MonikerTagName
		{
			get
			{
                // The empty moniker tag and attribute mean this link has no moniker form of its
                // own. CreateMonikerInstance and WriteMoniker reject or report any such attempt.
                return string.Empty;
			}
		}
		#endregion

		#region MonikerAttributeName
		public override string MonikerAttributeName
		{
			get
			{
					return string.Empty;
			}
		}
		#endregion
		#region Read Methods
		#region Read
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
			// Only continue reading the element when an errors hasn't occurred.
			if (!serializationContext.Result.Failed)
			{
				// In case the element doesn't have any child element, check for EmptyElement
				// Don't try to parse child element, when the element has none.
				if (reader.IsEmptyElement == false)
				{
					SerializationUtilities.SkipToFirstChild(reader);
                    // Extensible property values must be read right after the first child, because
                    // Write emits them before the target moniker. If this call moves, the
                    // XmlSerializer would meet the moniker element instead and the property values
                    // would be lost.
                    ReadExtensiblePropertyValues(serializationContext, element, reader);
					// Allow behavior classes to read extensions
                    ComponentsDesignerSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
					// The target moniker must be found before the general element loop.
					// ReadTargetRolePlayer skips any element that is not a valid moniker, with a
					// warning, until it finds one.
					ReadTargetRolePlayer(serializationContext, element, reader);
					// Loop until an error occurred or until the EOF
					// This loop shouldn't necessarily stop when EOF is encountered.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						// Issue warning when there is an unrecognized XML element.
						// This implementation allows also element order independence.
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							// An element left unconsumed by ReadElements is unknown. It is
							// reported and skipped as a whole so the loop always makes progress.
							ComponentsDesignerSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							// Skip the whole element.
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
                    // An empty link element cannot carry a target moniker, so the link is reported
                    // as dangling instead of being read.
                    ComponentsDesignerSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ConnectionHasPorts");
				}
			}
			// This runs on every path, including failure, so the reader always ends past this link
			// element and the caller can continue with its siblings.
			SerializationUtilities.Skip(reader);
		}
		#endregion
		#region ReadTargetRolePlayer
		/// <summary>
		/// Attempts to read the TargetRolePlayer element with the specified serialization context, model element and reader.
		/// If the operation fail, the ReadTargetRolePlayer method would issue an error.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The TargetRolePlayer object that would be deserialized from xml.</param>
		/// <param name="reader">The xml reader to be used.</param>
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
			Moniker moniker = null;
			DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(ComponentPort.DomainClassId);
			// Until an error occurs or the required element successfully parsed.
			while(serializationContext.Result.Failed == false && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// The moniker is resolved relative to the link's Source, so the source role player
				// must already be assigned when Read runs.
				moniker = serializer.TryCreateMonikerInstance(serializationContext, reader, ((Connection)element).Source, Connection.DomainClassId, element.Partition);
				if (moniker != null)
				{
					DomainRoleInfo.SetRolePlayerMoniker(element as ElementLink, Connection.TargetDomainRoleId, moniker);
					// Skip the whole element.
					SerializationUtilities.Skip(reader);
					// Only the first valid moniker is taken. Any later elements are left for
					// ReadElements in Read's loop.
					break;
				}
				ComponentsDesignerSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				// Skip the whole element.
				SerializationUtilities.Skip(reader);
			}
			// This is reached when the loop ends without a moniker, because of EOF, a non-element
			// node or an earlier failure. The link is then reported as dangling.
			if (moniker == null)
			{
                ComponentsDesignerSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ConnectionHasPorts");
			}
		}
		#endregion
		#region ReadPropertiesFromAttributes
		/// <summary>
		/// Attempts to read Connection from its attribute based properties.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The Connection object that would be deserialized from xml.</param>
		/// <param name="reader">The xml reader to be used.</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
            base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			Connection connection = element as Connection;
			// Try parsing SourceRoleName attribute, skip when it doesn't exist.
			if (serializationContext.Result.Failed == false)
			{
				// A null result means the attribute is absent. The property keeps its current
				// value and no message is issued.
				string attribSourceRoleName = ComponentsDesignerSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "sourceRoleName");
				if (attribSourceRoleName != null)
				{
					string sourceRoleName;
					// A value that cannot be converted is reported as ignored rather than failing
					// the load.
					if (SerializationUtilities.TryGetValue<string>(serializationContext, attribSourceRoleName, out sourceRoleName))
					{
						connection.SourceRoleName = sourceRoleName;
					}
					else
					{
						ComponentsDesignerSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "sourceRoleName", typeof(string), attribSourceRoleName);
					}
				}
			}
			// Try parsing TargetRoleName attribute, skip when it doesn't exist.
			if (serializationContext.Result.Failed == false)
			{
				string attribTargetRoleName = ComponentsDesignerSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "targetRoleName");
				if (attribTargetRoleName != null)
				{
					string targetRoleName;
					if (SerializationUtilities.TryGetValue<string>(serializationContext, attribTargetRoleName, out targetRoleName))
					{
						connection.TargetRoleName = targetRoleName;
					}
					else
					{
						ComponentsDesignerSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "targetRoleName", typeof(string), attribTargetRoleName);
					}
				}
			}
		}
		#endregion
		#endregion
		#region DeserializationHelperMethods
		#region ReadElements
		/// <summary>
		/// Attempts to read elements of Connection from xml.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The Connection object that would be deserialized from xml.</param>
		/// <param name="reader">The xml reader to be used.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
		}
		#endregion
		#endregion

		#region Derived Type Creation Methods
		#region TryCreateInstance
		/// <summary>
		/// Attempts to create Connection instance from the specified xml.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">The xml reader to be used.</param>
		/// <param name="partition">The target partition where the deserialized element would be placed.</param>
		/// <returns>Instance of deserialized Connection.</returns>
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
		#endregion
		#region TryCreateDerivedInstance
		/// <summary>
		/// Attempts to create derived instance of ElementLink from the specified xml.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">The xml reader to be used.</param>
		/// <param name="partition">The target partition where the deserialized element would be placed.</param>
		/// <returns>Instance of deserialized ElementLink.</returns>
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
		#endregion
        #region InternalTryCreateInstance
        /// <summary>
        /// Attempts to create derived instance of ElementLink from the specified xml.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="reader">The xml reader to be used.</param>
        /// <param name="partition">The target partition where the deserialized element would be placed.</param>
        /// <returns>Instance of deserialized ElementLink.</returns>
        private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
        {
            ModelElement modelElement = null;
            SerializationResult serializationResult = serializationContext.Result;
            // Only continue to read the element when an error has not occurred.
            if ((serializationResult.Failed == false) && (reader.EOF == false) && (reader.NodeType == XmlNodeType.Element))
            {
                string localName = reader.LocalName;
                // The comparison uses the current culture, matching the comparer of
                // derivedClasses. A tag equal to "Connection" creates the base type only when
                // derived types are not requested.
                if (!derivedTypesOnly && (string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0))
                {
                    modelElement = CreateInstance(serializationContext, reader, partition);
                }
                else
                {
                    // Build derived classes lookup table if it was not built before.
                    if (derivedClasses == null)
                    {
                        // This is built once per serializer, until Reset, on the first tag that is
                        // not the base one.
                        ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
                    }
                    DomainClassInfo derivedClass = null;
                    // An unknown tag yields null rather than an error. Callers treat null as "not
                    // this relationship".
                    if (derivedClasses.TryGetValue(localName, out derivedClass) && (derivedClass != null))
                    {
                        // Use derived type serializer to deserialize XML to instance of derived type.
                        ConnectionSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ConnectionSerializer;
                        modelElement = serializer.CreateInstance(serializationContext, reader, partition);
                    }
                }
            }
            return modelElement;
        }
        #endregion												 
		#endregion
		#region CreateInstance
		/// <summary>
		/// Creates instance of Connection from xml.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">The xml reader to be used.</param>
		/// <param name="partition">The target partition where the deserialized element would be placed.</param>
		/// <returns>Instance of Connection that has been deserialized.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Both role players start as placeholders. The target is filled in later by
			// ReadTargetRolePlayer through a moniker, and the source by the caller.
			return new Connection(partition, new RoleAssignment[] { RoleAssignment.CreatePlaceholderRoleAssignment(Connection.SourceDomainRoleId), RoleAssignment.CreatePlaceholderRoleAssignment(Connection.TargetDomainRoleId) });
		}
		#endregion

		#region Derived Class Lookup Tables
		#region ConstructDerivedClassesLookupTable
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(Connection.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> collection = domainClass.AllDescendants;
			if (collection != null)
			{
				foreach (DomainClassInfo derived in collection)
				{
					// Abstract descendants are left out because they cannot be instantiated from
					// XML.
					if (derived.ImplementationClass.IsAbstract == false)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derived.Id);
						if (serializer != null)
						{
							string landmarkTagName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(landmarkTagName))
							{
								// Add throws on a duplicate tag name, so two concrete descendants
								// must not share an XmlTagName.
								derivedClasses.Add(landmarkTagName, derived);
							}
						}
					}
				}
			}
		}
		#endregion
		#region CreateMonikerInstance
		/// <summary>
		/// Create an instance of moniker from the xml.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">The xml reader to be used.</param>
		/// <param name="sourceRolePlayer">
		///    The source role player of the element link that this moniker would be assigned to.
		///    The source role player would be used by the moniker resolver to resolve itself against
		///    the potential targets (role players).
		/// </param>
		/// <param name="relDomainClassId">
		///    The domain class id of the element link that this moniker would be assigned to.
		///    The relationship domain class is required so the custom moniker resolver can 
		///    know how to resolve a moniker that was serialized by a different domain model.
		/// </param>
		/// <param name="partition">The target partition where the deserialized element would be placed.</param>
		/// <returns>Instance of deserialized Connection.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			throw new System.NotSupportedException();
		}
		#endregion
        #region ConstructDerivedClassMonikersLookupTable

        /// <summary>
        /// Unlike the class table, this one also includes abstract descendants and is keyed by
        /// moniker tag name. Entries with an empty moniker tag name are skipped.
        /// </summary>
        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
            DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(Connection.DomainClassId);
            ReadOnlyCollection<DomainClassInfo> collection = domainClass.AllDescendants;
            if (collection != null)
            {
                foreach (DomainClassInfo derived in collection)
                {
                    DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derived.Id);
                    if (serializer != null)
                    {
                        string monikerTagName = serializer.MonikerTagName;
                        if (!string.IsNullOrEmpty(monikerTagName))
                        {
                            derivedClassMonikers.Add(monikerTagName, derived);
                        }
                    }
                }
            }
        }

        #endregion

		#region WriteMoniker
		/// <summary>
		/// Reports that a Connection cannot be written as a moniker.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			ComponentsDesignerSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ConnectionHasPorts");
		}
        #endregion
		#endregion

        #region Write Methods
        #region Write
		/// <summary>
		/// Writes the element and its contents to the specified writer through the use of the specified, directory and serialization context.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">An element to serialize (write to the writer).</param>
		/// <param name="writer">The xml writer to be used.</param>
		/// <param name="rootElementSettings">Handled by the plumbing. While applicable, the instance will receive a non-null value.</param>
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
			// The namespace declarations are written only when a schema namespace is given.
			// Otherwise the element is written without a namespace.
			if (rootElementSettings != null && string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace) == false)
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
				// ToString(4) writes all four version parts, for example 1.0.0.0.
				writer.WriteAttributeString("sdVersion", rootElementSettings.Version.ToString(4));
			}
			WritePropertiesAsAttributes(serializationContext, element, writer);
			// Allow behavior classes to write extensions
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
                ComponentsDesignerSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}
            // This block is written on every save, even when rootElementSettings is null. Read
            // expects it as the first child, before the target moniker.
            WriteExtensiblePropertyValues(serializationContext, element, writer, rootElementSettings);
			Connection associationWithTarget = element as Connection;
			ModelElement targetRolePlayer = associationWithTarget.Target;
			DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
			// Only the target is written, as a moniker, inside the link element. The source is
			// passed for qualification only, and Read later recovers it from the element's Source.
			// The order here (attributes, extensions, extensible properties, moniker, elements)
			// must match the order Read consumes.
			serializer.WriteMoniker(serializationContext, targetRolePlayer, writer, (ModelElement)associationWithTarget.Source, this);
			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}			
			writer.WriteEndElement();
		}
		#endregion
		#region WritePropertiesAsAttributes
		/// <summary>
		/// Attempts to serialize Connection instance as xml attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">An element to serialize (write to the writer).</param>
		/// <param name="writer">The xml writer to be used.</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
            base.WritePropertiesAsAttributes(serializationContext, element, writer);
			Connection connection = element as Connection;
			// Write property 'SourceRoleName' as attribute of the relationship tag.
			if (serializationContext.Result.Failed == false)
			{
				string attribSourceRoleName = connection.SourceRoleName;
				if (!serializationContext.Result.Failed && attribSourceRoleName != null)
				{
					// An empty role name is omitted unless default values are requested. On read,
					// a missing attribute leaves the property unchanged, so an empty name survives
					// the round trip only if that is the property's default.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(attribSourceRoleName, string.Empty) != 0)
					{
						ComponentsDesignerSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "sourceRoleName", attribSourceRoleName);
					}
				}
			}
			// Write property 'TargetRoleName' as attribute of the relationship tag.
			if (serializationContext.Result.Failed == false)
			{
				string attribTargetRoleName = connection.TargetRoleName;
				if (!serializationContext.Result.Failed && attribTargetRoleName != null)
				{
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(attribTargetRoleName, string.Empty) != 0)
					{
						ComponentsDesignerSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "targetRoleName", attribTargetRoleName);
					}
				}
			}
		}
		#endregion
		#endregion
		#region SerializationHelperMethods
		#region WriteElements
		/// <summary>
		/// Attempts to serialize Connection instance into xml elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">An element to serialize (write to the writer).</param>
		/// <param name="writer">The xml writer to be used.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
		}
		#endregion
		#endregion

		#region MonikerResolution
		#region CalculateQualifiedName
		/// <summary>
		/// Calculates the qualification needed by the relationship.
		/// Attempts to write a source role player's moniker.
		/// </summary>
		/// <param name="directory">The serialization directory.</param>
		/// <param name="element">Element that would potentially be moniker qualified.</param>
		/// <returns>Moniker qualifiers.</returns>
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
			Connection connection = element as Connection;
			ModelElement sourceRolePlayer = connection.Source;
			// A link with no source has no qualifier, so the empty string is returned.
			if (sourceRolePlayer != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				return serializer.CalculateQualifiedName(directory, sourceRolePlayer);
			}
			return string.Empty;
		}
		#endregion
		#region GetMonikerQualifier
		/// <summary>
		/// Calculates the qualification needed by the relationship.
		/// Attempts to write target role player's moniker.
		/// </summary>
		/// <param name="directory">The serialization directory.</param>
		/// <param name="element">Element that would potentially be moniker qualified.</param>
		/// <returns>Moniker qualifiers.</returns>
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
			Connection connection = element as Connection;
			ModelElement sourceRolePlayer = connection.Source;
			if (sourceRolePlayer != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, sourceRolePlayer);
			}
			return string.Empty;
		}
		#endregion
		#region MonikerizeReference
		/// <summary>
		/// Generates the moniker for an element based on its moniker string.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="sourceElement">Source element where the moniker string come from.</param>
		/// <param name="domainClassId">Domain class Id.</param>
		/// <param name="monikerString">Moniker string where moniker instance would be created from.</param>
		/// <param name="store">Store.</param>
		/// <returns>The monikerized reference.</returns>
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
			// Empty strings are rejected here as well as null, under the same exception type.
			if (string.IsNullOrEmpty(monikerString))
			{
				throw new ArgumentNullException("monikerString");
			}
			if (store == null)
			{
				throw new ArgumentNullException("store");
			}
			MonikerKey key = null;
			// A fully qualified string is used as is. Otherwise it is prefixed with the source
			// element's qualifier through the engine's format resource, which makes the name
			// relative to the source.
			if (SimpleMonikerResolver.IsFullyQualified(monikerString))
			{
                key = new MonikerKey(monikerString, Connection.DomainClassId, domainClassId, store);
			}
			else
			{
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				string monikerQualifier = serializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				key = new MonikerKey(string.Format(CultureInfo.CurrentCulture, SimpleMonikerResolver.QualifiedTagFormat, monikerQualifier, monikerString), Connection.DomainClassId, domainClassId, store);
			}
			return new Moniker(key, store);
		}
		#endregion
		#endregion		
		#region SerializesId
		/// <summary>
		/// No Id attribute is written, so on load a link is identified only by its source and
		/// target.
		/// </summary>
		public override bool SerializesId
		{
			get	{ return false; }
		}
		#endregion

		#region UsesFullForm
		/// <summary>
		/// UsesFullForm is true, so the link is always written as its own element that contains the
		/// target moniker.
		/// </summary>
		public override bool UsesFullForm
		{
			get	{ return true; }
		}
		#endregion
	}
}
