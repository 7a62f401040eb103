namespace dorbevo.Modelling.UseCases
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Collections.ObjectModel;
	using Microsoft.VisualStudio.Modeling;

    /// <summary>
    /// Domain-specific serializer for domain relationship "Association", and all derived relationships.
    /// </summary>
	/// <remarks>
	/// This is based on the XML Serializer framework, which has a fairly limited set of features 
	/// compared to the Domain XML Serializer framework. Understanding of the serializer framework
	/// is not required to author a domain-specific serializer. The domain specific serializer can 
	/// overrides all the virtual methods to have complete control over the XML format.
	/// 
	/// ELEMENT FORMAT
	/// The format of XML used for serializing a element of this type is 
	/// [Element Start Tag][Extensible Properties][base element][nested elements|end tag]
	///		[Element Start Tag] - Element tag. This tag can be customized through tagName attribute in custom serializer settings.
	///		[Extensible Properties] - Custom serialization of Extensible properties. Write method implements this.
	///		[base element elements] - Serialization format is same as what base element (<see cref="Microsoft.VisualStudio.Modeling.DomainModelXmlSerializer">DomainModelXmlSerializer</see>) serializer specifies
	///		[nested elements] - All elements whose serializers are registered with this element can be embedded
	///		[end tag] - All serializers must provide an end tag (comes for free when you write out "empty" XML element isa </>
	///		
	/// RELATIONSHIP FORMAT
	/// All relationship serializers need to implement the following abstract virtual methods
	///		<see cref="Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer.CalculateQualifiedName"/>
	///		<see cref="Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer.GetMonikerQualifier"/>
	/// 
	/// The following methods are overridden to handle custom serialization of derived relationships described by this serializer
	///		<see cref="Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer.TryCreateDerivedInstance"/>
	/// 
	/// The following methods are overridden to handle custom serialization of extensible properties
	///		<see cref="Microsoft.VisualStudio.Modeling.DomainObjectXmlSerializer.ReadExtensibleProperties"/>
	///		<see cref="Microsoft.VisualStudio.Modeling.DomainObjectXmlSerializer.WriteExtensibleProperties"/>
	///		
	///	RELATIONSHIP FORMAT - <u>Independent Relationship</u>
	/// The format of XML used for serializing an independent element of this type is 
	/// [Element Start Tag][Extensible Properties][Attributes for local properties][nested elements|end tag]
	///		[Element Start Tag] - Element tag. This tag can be customized through tagName attribute in custom serializer settings.
	///		[Extensible Properties] - Custom serialization of Extensible properties. Write method implements this.
	///		[Attributes for local properties] -  Serialization format is same as what base element (<see cref="Microsoft.VisualStudio.Modeling.DomainModelXmlSerializer">DomainModelXmlSerializer</see>) serializer specifies
	///		[nested elements] - All relationship types that are declared "Independent" within the context of this embedding relationship. Derived and non-derived relationship types can be further customized - e.g. <c>EmbeddedRelationshipXmlSerializer</c>.
	///		[end tag] - All serializers must provide an end tag (comes for free when you write out "empty" XML element isa </>
    /// </remarks>
    /// <seealso cref="DomainModel"/>
    /// <seealso cref="Tool"/>
    public class AssociationSerializer : DomainRelationshipXmlSerializer
    {

		/// <summary>
		/// XMLSerializer object. This is used to serialize Extensible property values.
		/// </summary>
		private XmlSerializer customExtensiblePropertySerializer = new XmlSerializer(typeof(List<ExtensiblePropertyInstance>), "");

		/// <summary>
		/// Write serialization format for all Extensible Properties. To take control of serializing all Extensible Property 
		/// values, override this method. To customize serialization of a single Extensible Property the appropriate
		/// methods on PropertyDescriptor must be overridden
		/// Format:
		/// ---------------------------------------
		/// <ExtensibleProperties>
		///		<ExtensiblePropertyInstance propName"" value="">
		///		<ExtensiblePropertyInstance propName"" value="@#$%&^!~\2kj232-">
		///		<ExtensiblePropertyInstance propName"" value="&lt;abcd&gt;&lt;abcd/&gt;">
		/// </ExtensibleProperties>
		/// ---------------------------------------
		/// </summary>
		private void WriteExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			XmlSerializer serializer = customExtensiblePropertySerializer;
			IExtensiblePropertiesObject propobj = element as IExtensiblePropertiesObject;
			List<ExtensiblePropertyInstance> values = propobj.GetExtensiblePropertyInstanceValues();
			serializer.Serialize(writer, values);
		}

		/// <summary>
		/// Read serialization format for all Extensible Properties. To take control of deserializing all Extensible  
		/// Property values, override this method. To customize serialization of a single Extensible Property the appropriate
		/// methods on PropertyDescriptor must be overridden
		/// Format:
		/// ---------------------------------------
		/// <ExtensibleProperties>
		///		<ExtensiblePropertyInstance propName"" value="">
		///		<ExtensiblePropertyInstance propName"" value="@#$%&^!~\2kj232-">
		///		<ExtensiblePropertyInstance propName"" value="&lt;abcd&gt;&lt;abcd/&gt;">
		/// </ExtensibleProperties>
		/// ---------------------------------------
		/// </summary>
		private void ReadExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Stays null when deserialization throws, so the assignment below is skipped and the
			// load carries on.
			List<ExtensiblePropertyInstance> extensibleProperties = null;
			try
			{

				XmlSerializer serializer = customExtensiblePropertySerializer;

				extensibleProperties = serializer.Deserialize(reader) as List<ExtensiblePropertyInstance>;
				// Deserialize stops past the list; MoveToContent skips whitespace, so the extension
				// elements and the target role player are read from the next sibling. If
				// Deserialize throws, this step is not reached.
				reader.MoveToContent();
			}
			// Ignore if Extensible properties could not be succesfully deserialized
			catch
			{
				// Fall thru as a failure in deserializing extensible properties is not treated as fatal
				// The deserializer will skip all elements until endtag.
			}

			// A list that failed to deserialize, or that was not a List of
			// ExtensiblePropertyInstance, leaves the element's existing values untouched rather
			// than clearing them.
			if (extensibleProperties != null)
			{
				IExtensiblePropertiesObject propobj = element as IExtensiblePropertiesObject;
				propobj.SetExtensiblePropertyInstanceValues(extensibleProperties);
			}

		}


		/// <summary>
		/// Custom serializer for stereotypes
		/// </summary>
        private XmlSerializer customSerializer = new XmlSerializer(typeof(List<StereoType>), "");

		#region Reset method
		/// <summary>
		/// Reset any per-root serializer cached state within this serializer and its 
		/// element serializers.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			// Cached per root: clearing them here forces the lookup tables to be rebuilt for the
			// next root.
			derivedClasses = null;
			derivedClassMonikers = null;
		}
		#endregion
		/// <summary>
		/// Xml tag name to be used for serializing the element
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				string str = "Association";
				return str;
			}
		}

		/// <summary>
		/// Xml tag name to be used for serializing a moniker for this element
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// Xml attribute name to be used for serializing the moniker attribute for this element
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// Deserialize the XML to the given Element.
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Arg Validation
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			if (element == null) throw new System.ArgumentNullException("element");
			if (reader == null) throw new System.ArgumentNullException("reader");

			// Read properties from attributes first. This is a domain-specific serializer + custom serialization behavior, hence we override
			// ReadPropertiesFromAttributes. Custom serialization behavior implements any custom attributes.
			ReadPropertiesFromAttributes(serializationContext, element, reader);

			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					// Each step below needs the reader on the first child. Extensions are read
					// first, then extensible properties, then the target role player, matching
					// the order that Write emits them.
					SerializationUtilities.SkipToFirstChild(reader);

					// Read extension elements
					UseCasesSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);

					// Read any extensible property values before reading all child elements  
					ReadExtensiblePropertyValues(serializationContext, element, reader);

					// Read "TargetRolePlayer" on the current element before reading custom serialization. Once again, custom serialization should do the lookup of the target role player
					this.ReadTargetRolePlayer(serializationContext, element, reader); 
                
					// Domain specific elements custom serialization
					while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
					{
						// Read again in a loop because ReadElements can stop on an element it does
						// not recognise without consuming it. Without the skip below, the same
						// element would be met again and the loop would never end.
						ReadElements(serializationContext, element, reader);
						// read elements can fail with a warning. this results in an unexpected element that has not been read
						if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
						{
							UseCasesSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					// An empty element does not contain target role information for a Direct association, which is mandatory
					// raise an error --
					UseCasesSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "Association");
				}
			}

			// Runs on every path, including after a failed attribute read or an empty element, so
			// the reader always leaves this Association element and the caller resumes at the next
			// sibling.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Read "TargetRolePlayer" on the relationship. 
		///		For "Independent" Direct embedding best practice is to nest the target role player as a nested element within the relationship
		/// </summary>
		/// <param name="serializationContext"></param>
		/// <param name="element"></param>
		/// <param name="reader"></param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Arg Validation
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			if (element == null) throw new System.ArgumentNullException("element");
			if (reader == null) throw new System.ArgumentNullException("reader");
			Moniker target = null;
			// nested child elements must not be empty
			DomainClassXmlSerializer targetRolePlayerSerializer = serializationContext.Directory.GetSerializer(UseCases.UseCaseElement.DomainClassId);
			// Reading stops when the load has failed, at end of file, or at the first node that is
			// not an element, such as the parent's end tag.
			while (!serializationContext.Result.Failed && (!reader.EOF && reader.NodeType == XmlNodeType.Element))
			{
				// The source role player is passed in so the target serializer can resolve the
				// moniker relative to it. AssociationFrom must already be set before this call.
				target = targetRolePlayerSerializer.TryCreateMonikerInstance(serializationContext, reader, ((Association)element).AssociationFrom, UseCases.Association.DomainClassId, element.Partition);
				if (target != null)
				{
					// Replaces the placeholder AssociationTo role set up by CreateInstance. Only
					// the first child that yields a moniker is used, and the loop stops here.
					DomainRoleInfo.SetRolePlayerMoniker(element as ElementLink, UseCases.Association.AssociationToDomainRoleId, target);
					SerializationUtilities.Skip(reader);
					break;
				}
				else
				{
					// looks to be an unexpected xml element. Hence skip over it
					UseCasesSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					// Each child that is not a moniker for the target is reported and skipped one
					// at a time until a moniker is found or the children run out.
					SerializationUtilities.Skip(reader);
				}
			}
			// Role player in this case is mandatory to formulate a valid relationship, hence deserializer should generate
			// needed warning / error
			if (target == null)
			{
				// Raise error for dangling relationship - created in resolve references phase
				UseCasesSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "Association");
			}
			// A missing target is reported as a dangling relationship instead of throwing, so the
			// rest of the model still loads.
			return;
		}

		/// <summary>
		/// Deserialize the XML to properties on the element. 
		///		Please note any "attribute" writing behavior is considered, as a form of
		///		custom serialization and is handled here.
		/// </summary>
		/// <param name="serializationContext"></param>
		/// <param name="element"></param>
		/// <param name="reader"></param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			Association assoc = element as Association;
			SerializationResult result = serializationContext.Result;
   
			if (!result.Failed)
			{
    
				// A missing attribute returns null and leaves the model's default value in place.
				// Each attribute is checked only while the result has not failed, so a failure in
				// the first one stops the second.
				string sourceMultiplicity = UseCasesSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "SourceMultiplicity");
				if (sourceMultiplicity != null)
				{
					// Set value if can successfully convert
					string typedValue;
					// Converting string to string is expected to succeed. A failed conversion is
					// reported as an ignored value and the load keeps going.
					if (SerializationUtilities.TryGetValue<string>(serializationContext, sourceMultiplicity, out typedValue))
					{
						assoc.SourceMultiplicity = typedValue;
					}
					// Ignore invalid value
					else
					{
                        UseCasesSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "SourceMultiplicity", typeof(string), sourceMultiplicity);
					}
				}
				// else nothing on attribute, use default value
			}
			if (!serializationContext.Result.Failed)
			{
    
				string targetMultiplicity = UseCasesSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "TargetMultiplicity");
				if (targetMultiplicity != null)
				{
					// Set value if can successfully convert
					string typedValue;
					if (SerializationUtilities.TryGetValue<string>(serializationContext, targetMultiplicity, out typedValue))
					{
						assoc.TargetMultiplicity = typedValue;
					}
					// Ignore invalid value
					else
					{
                        UseCasesSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "TargetMultiplicity", typeof(string), targetMultiplicity);
					}
				}
				// else nothing on attribute, use default value
			}
		}

		/// <summary>
		/// Deserialize all child elements
		/// </summary>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{

		    base.ReadElements(serializationContext, element, reader);

		}

		/// <summary>
		/// Factory method to instantiate non abstract, concrete, instances of this element and any derived element.
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Arg Validation
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			if (reader == null) throw new System.ArgumentNullException("reader");
			if (partition == null) throw new System.ArgumentNullException("partition");

			return InternalTryCreateInstance(serializationContext, reader, partition, /*derivedTypesOnly*/false);
		}

		/// <summary>
		/// Factory method to instantiate non abstract, concrete, instances of a derived relationship.
		/// </summary>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Arg Validation
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			if (reader == null) throw new System.ArgumentNullException("reader");
			if (partition == null) throw new System.ArgumentNullException("partition");

			return InternalTryCreateInstance(serializationContext, reader, partition, /*derivedTypesOnly*/true) as ElementLink;
		}


		/// <summary>
		/// Creates an instance of this relationship or of a derived relationship for the current XML element
		/// </summary>
		/// <param name="serializationContext"></param>
		/// <param name="reader"></param>
		/// <param name="partition"></param>
		/// <param name="derivedTypesOnly"></param>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement modelElement = null;
			while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				// Find out which element we're looking at
				string localName = reader.LocalName;
				// The tag is matched culture-sensitively, the same way the derived-class table is
				// keyed. derivedTypesOnly stops the base "Association" tag from creating an
				// instance when only derived links are wanted.
				if (!derivedTypesOnly && (string.Compare(localName, XmlTagName, StringComparison.CurrentCulture) == 0))
				{
					modelElement = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// build our derived class lookup table, if we haven't done so for this root, yet
					if (derivedClasses == null)
					{
						// The table is built lazily once per root and cleared by Reset, so the
						// derived classes are looked up again for each new root.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					// find the appropriate class from the lookup table
					DomainClassInfo derivedClassInfo = null;
					if (derivedClasses.TryGetValue(localName, out derivedClassInfo))
					{
						// A tag that has no entry in the table, or that maps to null, yields no
						// instance, and the caller gets null.
						if (derivedClassInfo != null)
						{
							AssociationSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as AssociationSerializer;
							modelElement = derivedSerializer.CreateInstance(serializationContext, reader, partition);
						}
					}

				}
				// At most one element is examined, and the reader is not advanced. The loop only
				// guards against a failed result, end of file, or a non-element node.
				break;
			}

			return modelElement;						
		}

		/// <summary>
		/// Given the current element being read using this serializer, create a appropriate model element using the custom serializer
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Both roles start as placeholders. AssociationTo is resolved later from the nested
			// moniker in ReadTargetRolePlayer, and AssociationFrom is supplied by the parent that
			// reads the link.
			return new Association(partition, new RoleAssignment[]{
				// Place holder role assignments as we dont know the roles witout accessing the target role player
                RoleAssignment.CreatePlaceholderRoleAssignment(Association.AssociationFromDomainRoleId),
                RoleAssignment.CreatePlaceholderRoleAssignment(Association.AssociationToDomainRoleId),
				});
		}

		/// <summary>
		/// Dictionary to hold the element name and corresponding instance of the
		/// concrete type derived from Association, so that we can
		/// know, at runtime or at serialization time, the type of the
		/// element that represents or has been serialized to the current or next XML 
		/// relationship element.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;

		/// <summary>
		/// Constructs the lookup table for derived classes
		/// </summary>
		/// <param name="serializationContext"></param>
		/// <param name="domainDataDirectory"></param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Keys are compared with the current culture, which matches the comparison used in
			// InternalTryCreateInstance.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// let's get hold of domain class info for Association
			DomainClassInfo thisDomainClass = domainDataDirectory.GetDomainClass(UseCases.Association.DomainClassId);
			// have we got all derived classes available to us, now ?
			ReadOnlyCollection<DomainClassInfo> allDerivedDomainClasses = thisDomainClass.AllDescendants; 
			if (allDerivedDomainClasses != null)
			{
				foreach (DomainClassInfo derivedDomainClass in allDerivedDomainClasses)
				{
					// skip an abstract class as we cannot instantiate that type and hence 
					// need not build an inverse lookup table element name ==> domain class type
					Type derivedDomainClassType = derivedDomainClass.ImplementationClass;
					// Abstract descendants are left out because they cannot be created. Two
					// derived classes with the same tag would make Add throw.
					if (!derivedDomainClassType.IsAbstract)
					{
						// Find out the XML tag of the element serializer associated with the domain class
						// Get and cache the serializer for the type in the lookup table
						DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
						if (derivedSerializer != null)
						{
							string localName = derivedSerializer.XmlTagName;
							// A serializer with an empty tag name is left out because no XML
							// element could ever match it.
							if (!string.IsNullOrEmpty(localName))
							{
								derivedClasses.Add(localName, derivedDomainClass);
							}
						}
					}
				}
			}
		}

		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// This relationship is read through TryCreateInstance and its nested target moniker,
			// never through this moniker path.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Dictionary to hold the element name (as a moniker) and corresponding instance of the
		/// concrete type derived from Association, so that we can
		/// know, at runtime or at serialization time, the type of the
		/// element that represents or has been serialized to the current or next XML 
		/// relationship element.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		///  Constructs the lookup table for derived classes
		/// </summary>
		/// <param name="serializationContext"></param>
		/// <param name="domainDataDirectory"></param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// let's get hold of domain class info for Association
			DomainClassInfo thisDomainClass = domainDataDirectory.GetDomainClass(UseCases.Association.DomainClassId);
			// have we got all derived classes available to us, now ?
			ReadOnlyCollection<DomainClassInfo> allDerivedDomainClasses = thisDomainClass.AllDescendants;
			if (allDerivedDomainClasses != null)
			{
				foreach (DomainClassInfo derivedDomainClass in allDerivedDomainClasses)
				{
					// Find out the monikerTagname of the element serializer associated with the domain class
					// Get and cache the serializer for the type in lookup table
					DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id); 
					if (derivedSerializer != null)
					{
						string monikerTagname = derivedSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagname))
						{
							// Only descendants with a non-empty moniker tag are added. A duplicate
							// tag would make Add throw.
							derivedClassMonikers.Add(monikerTagname, derivedDomainClass);
						}
					}
				}
			}
		}

		/// <summary>
		/// Write out the moniker for this element using custom serialization, if supported. By default only non-independent elements support the moniker
		/// attribute.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Association is an independent relationship, so it cannot be written as a moniker.
			// Only an error is reported, and nothing is written.
			UseCasesSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "Association");
			return;
		}

		/// <summary>
		/// This method is responsible for serializing this element and its children (if any) 
		/// as an XML element using the specified parameters in the given SerializationContext and XmlWriter.
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Arg validation
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			if (element == null) throw new System.ArgumentNullException("element");
			if (writer == null) throw new System.ArgumentNullException("writer");

			// Write the Root element
			if(rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(XmlTagName);
			}

			// Version information on root
			if(rootElementSettings != null && rootElementSettings.Version != null)
			{
				// ToString(4) writes all four parts of the version, for example 1.0.0.0.
				writer.WriteAttributeString("version", rootElementSettings.Version.ToString(4));
			}

			// Write any non default relationship properties as attributes as the first few child elements, before serializing
			// extensions and base element
			this.WritePropertiesAsAttributes(serializationContext, element, writer);

			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				// Extensions are written only when root settings are present. Read, however,
				// always tries to read them.
				UseCasesSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}

			// Serialize any extensible property values
			this.WriteExtensiblePropertyValues(serializationContext, element, writer, rootElementSettings);

            // Serialize Target Role Player as a nested element
            Association assoc = element as Association;
            // AssociationTo must be set: a dangling link with a null target would throw here when
            // its domain class is looked up.
            ModelElement targetRolePlayer = assoc.AssociationTo; 
            DomainClassXmlSerializer targetRolePlayerSerializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
            // The source role player and this serializer are passed along so the moniker can be
            // written relative to AssociationFrom. This is the same context ReadTargetRolePlayer
            // resolves against.
            targetRolePlayerSerializer.WriteMoniker(serializationContext, targetRolePlayer, writer, assoc.AssociationFrom, (DomainRelationshipXmlSerializer)this /* serializer for this relationship */); 
			if (!serializationContext.Result.Failed)
            {
				this.WriteElements(serializationContext, element, writer);
            }
                        
			// The element is closed even when writing failed, so the XML stays well formed.
			writer.WriteEndElement();

		}

		/// <summary>
		/// Write properties
		/// Please note any "attribute" writing behavior is considered, as a form of
		///		custom serialization and is handled here.
		/// </summary>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			Association assoc = element as Association;
			SerializationResult result = serializationContext.Result;
			if (!result.Failed)
			{
                string _rpSourceMultiplicity = assoc.SourceMultiplicity;
				if (!serializationContext.Result.Failed && _rpSourceMultiplicity != null)
				{
					// The empty string counts as the default. Such a value is left out unless
					// optional properties are to be written with their default values, and a null
					// value is never written.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || (string.CompareOrdinal(_rpSourceMultiplicity, string.Empty) != 0))
					{
						UseCasesSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "SourceMultiplicity", _rpSourceMultiplicity);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
                string _rpTargetMultiplicity = assoc.TargetMultiplicity;
				if (!serializationContext.Result.Failed && _rpTargetMultiplicity != null)
				{
					// Same rule as SourceMultiplicity: an empty value is written only when
					// defaults are requested.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || (string.CompareOrdinal(_rpTargetMultiplicity, string.Empty) != 0))
					{
						UseCasesSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "TargetMultiplicity", _rpTargetMultiplicity);
					}
				}
			}
		}

		/// <summary>
		/// Serialize all child elements
		/// </summary>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{

			base.WriteElements(serializationContext, element, writer);

		}

		/// <summary>
		/// By default the elements will use a fully qualified name for the relationship such as root.relName. This can 
		/// be overriden . DSL writers will know best how the relationship was mapped for serialization.
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if(directory == null) throw new System.ArgumentNullException("directory");
			if(element == null) throw new System.ArgumentNullException("element");

			Association relElement = element as Association;
			ModelElement source = relElement.AssociationFrom;
			// A link whose source is not set gets an empty qualified name instead of an exception.
			if(source != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(source.GetDomainClass().Id);
				// The qualified name is taken from the source role player's serializer, so the
				// link is named under its source.
				return serializer.CalculateQualifiedName(directory, source);
			}
			// if we cannot serialize it (no valid source) - we will have nothing to specify as the qualified name
			return string.Empty;
		}

		/// <summary>
		/// By default the elements will use a fully qualified name for the relationship such as root.relName. This can 
		/// be overriden . DSL writers will know best how the relationship was mapped for serialization.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if(directory == null) throw new System.ArgumentNullException("directory");
			if(element == null) throw new System.ArgumentNullException("element");

			Association relElement = element as Association;
			ModelElement source = relElement.AssociationFrom;
			if(source != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(source.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, source);
			}
			// if we cannot serialize it (no valid source) - we will have nothing to specify as the qualified name
			return string.Empty;
		}

		/// <summary>
		/// Creates a moniker for a reference given by the moniker string.
		/// </summary>
		public override Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
		{
			// Arg Validations
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			if (sourceElement == null) throw new System.ArgumentNullException("sourceElement");
			// An empty moniker string is rejected as well as a null one, because it cannot be
			// qualified.
			if (string.IsNullOrEmpty(monikerString)) throw new ArgumentNullException("monikerString");
			if (store == null) throw new System.ArgumentNullException("store");

			// Simple monikerization - sufficient in most cases

			MonikerKey relationship = null;
			// if +monikerString is fqn (say, like in a x-store reference <element name="Model#Moniker string"> - parse the given fqn
			if (SimpleMonikerResolver.IsFullyQualified(monikerString))
			{
				// A fully qualified string is used as it stands, without adding the source
				// qualifier.
				relationship = new MonikerKey(monikerString, UseCases.Association.DomainClassId, domainClassId, store);
			}
			// say "MonikerString" is SomeRel5123999 
			// construct the fqn root.rel + "." + element.moniker - fqn attribute string
			else
			{
				DomainClassXmlSerializer sourceSerializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				string qualifier = sourceSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);

				// For example, a qualifier of "root" and a moniker string of "Rel5" give the key
				// "root.Rel5". The format uses the current culture.
				relationship = new MonikerKey(String.Format(CultureInfo.CurrentCulture, "{0}.{1}", qualifier, monikerString), UseCases.Association.DomainClassId, domainClassId, store); 
			}
			return new Moniker(relationship, store);
		}
		/// <summary>
		/// Always serialized the unqualified Id
		/// </summary>
		public override bool SerializesId
		{
			get
			{
				// Returning false means no Id is written for a link.
				return false;
			}
		}

		/// <summary>
		/// Always use fully qualifed form.
		/// </summary>
		public override bool UsesFullForm
		{
			get
			{
				return true;
			}
		}
	}
}
