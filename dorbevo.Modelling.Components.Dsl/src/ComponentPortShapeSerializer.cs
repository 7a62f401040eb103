#pragma warning disable 1591

namespace dorbevo.Modelling.Components
{
	#region ComponentPortShapeSerializer

	/// <summary>
	/// Serializer ComponentPortShapeSerializer for DomainClass ComponentPortShape.
	/// </summary>
	public class ComponentPortShapeSerializer : global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShapeSerializer
	{
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps a moniker tag name to a descendant class of ComponentPortShape. It stays null until
		/// the first TryCreateMonikerInstance call needs it.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

		#region Constructor, Reset
		
		/// <summary>
		/// Initializes a new instance of the <see cref="ComponentPortShapeSerializer"/> class.
		/// </summary>
		public ComponentPortShapeSerializer()
			: base()
		{
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}

		/// <summary>
		/// Resets state data so the same serializer instance can be reused.
		/// </summary>
		public override void Reset()
		{
			// The base state is reset first, then both tables are dropped so the next use rebuilds
			// them from the current directory.
			base.Reset();
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}
		#endregion // Constructor, Reset

		#region Serializer properties
		/// <summary>
		/// Gets the name of XML tag for the ClassElement: dorbevo.Modelling.Components.ComponentPortShape.
		/// </summary>
		public override string XmlTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return string.Empty;;
			}
		}

		/// <summary>
		/// Gets the name of Moniker tag for the ClassElement: dorbevo.Modelling.Components.ComponentPortShape.
		/// </summary>
		public override string MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// An empty moniker tag name keeps any class served by this serializer out of
				// derivedClassMonikers, which skips empty names. TryCreateMonikerInstance then
				// returns null for that element name.
				return string.Empty;;
			}
		}	

		/// <summary>
		/// Gets the name of Moniker attribute for the ClassElement: dorbevo.Modelling.Components.ComponentPortShape.
		/// </summary>
		public override string MonikerAttributeName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return string.Empty;;
			}
		}

		#endregion // Serializer properties

		#region Deserialization

		/// <summary>
		/// The method deserializes only the data that is persisted as XML attributes on the current ClassElement: dorbevo.Modelling.Components.ComponentPortShape.
		/// The overload should not read anything from inside of the element XML boundaries.
		/// The method also deserializes all XML attributes that determine references to other objects.
		/// The deserialization of such properties should be Q-Name based.
		/// That is, the references should be recorded as string values and references to the real ModelElements should be resolved in the next pass end time.
		/// </summary>
		/// <param name="serializationContext">An object that contains information about what is being serialized and the collection of errors to augment with any error found during reading the model file.</param>
        /// <param name="element">ModelElement being created.</param>
		/// <param name="reader">An XmlReader, which is positioned at the start of the XML element that represents current ModelElement that should be deserialized.</param>
		/// <remarks>The reader is set back to the element start XML element if a moniker is deserialized.</remarks>
		public override void Read(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			// Port shapes are never read as whole elements, only referenced by moniker, so any
			// call fails at once.
			throw new global::System.NotSupportedException();
		}

		/// <summary>
		/// This method creates an instance of ComponentPortShape class.
		/// </summary>
		/// <param name="serializationContext">An object that contains information about what is being serialized and the collection of errors to augment with any error found during reading the model file.</param>
		/// <param name="reader">An XmlReader, which is positioned at the start of XML element that represents the instance that is being created.</param>
		/// <param name="partition">The partition into which the created instance should be read.</param>
		/// <returns>New instance of a domain class.</returns>
		protected override Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// No instance is ever created from XML for this class; see Read.
			throw new global::System.NotSupportedException();
		}

		private void ConstructDerivedClassesLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			this.derivedClasses = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);

			// Get all derived classes for current domain class.
			Microsoft.VisualStudio.Modeling.DomainClassInfo currentDomainClass = domainDataDirectory.GetDomainClass(ComponentPortShape.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedDomainClassInfos = currentDomainClass.AllDescendants;
			
			if (derivedDomainClassInfos != null)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedDomainClassInfo in derivedDomainClassInfos)
				{
					global::System.Type classType = derivedDomainClassInfo.ImplementationClass as global::System.Type;

					if (!classType.IsAbstract)
					{
						// If DomainClass is not abstract add it to the dictionary.
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedDomainClassInfo.Id);

						if (serializer != null)
						{
							string name = serializer.XmlTagName;

							if (false == string.IsNullOrEmpty(name))
							{
								this.derivedClasses.Add(name, derivedDomainClassInfo);
							}
						}
					}
				}
			}
		}
		#endregion // Deserialization

		#region Moniker read/write serialization

		/// <summary>
		/// Tries to deserialize only the data that is persisted as XML attributes on a moniker that represents the domain class ComponentPortShape.
		/// The overload should not read anything from inside of the element XML boundaries.
		/// The overload should never handle a case when the model element "sourceRolePlayer" is a null reference.
		/// The overload does nothing if <paramref name="relDomainClassId" /> and <paramref name="reader" /> XML element name, made a part of Q-Name do not match elements that represent domain classes that are serialized with this serializer.
		/// In such cases, an overload finds a serializer matching the Q-Name from the XML and calls the TryCreateMonikerInstance() method on it.
		/// </summary>
		/// <param name="serializationContext">An object that contains information about what is being serialized and the collection of errors to augment with any error found during reading the model file.</param>
		/// <param name="reader">An XmlReader, which is positioned at the start of the XML element.</param>
		/// <param name="sourceRolePlayer">A ModelElement, which represents the instance of the RoleSourceClass the relationship that we use moniker for.</param>
		/// <param name="relDomainClassId">The domain class ID of the relationship.</param>
		/// <param name="partition">The partition into which the created instance should be read.</param>
		/// <returns>Returns a new instance of a moniker as a Moniker object or null reference if the XML element name does not match any of the ComponentPortShape derived domain classes.</returns>
		public override Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			#region Validate parameters
    		// sourceRolePlayer is required here even though it is only passed on to
    		// CreateMonikerInstance.
    		if (serializationContext == null)
    		{
				throw new global::System.ArgumentNullException("serializationContext");
			}
    		if (reader == null)
    		{
    			throw new global::System.ArgumentNullException("reader");
			}
			if (sourceRolePlayer == null)
			{
				throw new global::System.ArgumentNullException("sourceRolePlayer");
			}
    		if (partition == null)
    		{
    			throw new global::System.ArgumentNullException("partition");
			}
			#endregion // Validate parameters

			// Null is returned when an earlier error is already recorded in the context, when the
			// reader is at EOF or not on an element, or when the element name is not in the table.
			// None of these cases logs an error here.
			Microsoft.VisualStudio.Modeling.Moniker moniker = null;

			// Only create moniker if a deserialization was successful.
			if (false == serializationContext.Result.Failed)
			{
				// The reader is not advanced here, so the caller still owns its position.
				if (false == reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
				{
					// Read local name from "MonikerName(of MonikerBaseName)" element.
					string elementName = reader.LocalName;

					// Construct lookup table for this domain class
					if (this.derivedClassMonikers == null)
					{
						// The table is built once, from the directory of the first partition seen,
						// and reused for later calls until Reset clears it.
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					// A key mapped to a null value is treated the same as a missing key.
					Microsoft.VisualStudio.Modeling.DomainClassInfo typeToDeserialize = null;
					// Check if derived classes contains derived domain class attached to derived element name.
					if (false == this.derivedClassMonikers.TryGetValue(elementName, out typeToDeserialize) || typeToDeserialize == null)
					{
						// Mark current as not resolvable and return.
						moniker = null;
					}
					else
					{
						// Found appropriate type, create serializer for it and call read method.
						dorbevo.Modelling.Components.ComponentPortShapeSerializer serializer = serializationContext.Directory.GetSerializer(typeToDeserialize.Id) as dorbevo.Modelling.Components.ComponentPortShapeSerializer;
						// Every class in the moniker table must be served by this serializer class
						// or a subclass, because the "as" cast gives null otherwise. Dispatching
						// to that instance means its own MonikerAttributeName is used for the
						// read.
						Microsoft.VisualStudio.Modeling.Moniker createdMoniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);

						moniker = createdMoniker;
					}
				}
			}

			return moniker;
		}

		/// <summary>
		/// This method deserializes only the data that is persisted as XML attributes on a moniker that represents the domain class ComponentPortShape.
		/// The overload should not read anything from inside of the element XML boundaries.
		/// The overload should never handle a case when the model element "sourceRolePlayer" is a null reference.
		/// The deserialization of such properties should be Q-Name based.
		/// That is, the references should be recorded as string values and references to the real ModelElements should be resolved in the next pass end time.
		/// </summary>
		/// <param name="serializationContext">An object that contains information about what is being serialized and the collection of errors to augment with any error found during reading the model file.</param>
		/// <param name="reader">An XmlReader, which is positioned at the start of the XML element.</param>
		/// <param name="sourceRolePlayer">A ModelElement, which represents the instance of the RoleSourceClass the relationship that we use moniker for.</param>
		/// <param name="relDomainClassId">The domain class ID of the relationship.</param>
		/// <param name="partition">The partition into which the created instance should be read.</param>
		/// <returns>Returns a new instance of a moniker as a Moniker object.</returns>
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			global::dorbevo.Modelling.Components.ComponentsDesignerSerializationHelper helper = global::dorbevo.Modelling.Components.ComponentsDesignerSerializationHelper.Instance;
			// The attribute name is MonikerAttributeName of this serializer instance, and the same
			// name appears in any error logged below.
			string qualifier = helper.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);

			// A missing or empty attribute is logged as MissingMoniker and gives null, not an
			// exception, so reading can go on and collect further errors.
			if (string.IsNullOrEmpty(qualifier))
			{
				// The attribute that represents the Id was not found, bail out
				global::dorbevo.Modelling.Components.ComponentsDesignerSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}

			Microsoft.VisualStudio.Modeling.Moniker moniker;
			// A bad Id is reported through the context rather than thrown. FormatException covers
			// text that is not a Guid, and OverflowException covers hex fields too large for their
			// slot. Both are handled the same way.
			try
			{
				// Create moniker for the element only when Id could be deserialized.
				global::System.Guid elementId = new global::System.Guid(qualifier);
				
				// Make sure the GUID is formatted in such a way that round trips will not fail.
				qualifier = elementId.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture);
				// The key always uses the ComponentPortShape class id, even when a descendant's
				// serializer was chosen in TryCreateMonikerInstance, so all port-shape monikers
				// share one class id for a given relationship.
				moniker = new Microsoft.VisualStudio.Modeling.Moniker(new Microsoft.VisualStudio.Modeling.MonikerKey(qualifier, relDomainClassId, global::dorbevo.Modelling.Components.ComponentPortShape.DomainClassId, partition.Store), partition.Store);
				moniker.Location = serializationContext.Location;

				// Line and column are kept on the moniker so a later failure to resolve it can
				// point to the file position. Readers without IXmlLineInfo leave them at their
				// defaults.
				global::System.Xml.IXmlLineInfo xmlLineInfo = reader as global::System.Xml.IXmlLineInfo;
				if (xmlLineInfo != null)
				{
					moniker.Line = xmlLineInfo.LineNumber;
					moniker.Column = xmlLineInfo.LinePosition;
				}
			}
			catch (global::System.FormatException)
			{
				// Report error for the attribute because its format is not valid.
				global::dorbevo.Modelling.Components.ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(global::System.Guid), qualifier);
				// qualifier still holds the text as read, because it is only reformatted after
				// parsing succeeds, so the message shows what the file contained.
				moniker = null;
			}
			catch (global::System.OverflowException)
			{
				// Report error for the attribute because its format is not valid.
				global::dorbevo.Modelling.Components.ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(global::System.Guid), qualifier);
				moniker = null;
			}
			
			return moniker;
		}

		/// <summary>
		/// Fills derivedClassMonikers with every descendant, abstract or not, that has a serializer
		/// and a non-empty moniker tag name. Keys are compared case-sensitively under
		/// current-culture rules, and two descendants with the same moniker tag name make Add throw
		/// ArgumentException.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);

			// Get all derived classes for current domain class.
			Microsoft.VisualStudio.Modeling.DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(ComponentPortShape.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedDomainClassInfos = classInfo.AllDescendants;
			if (derivedDomainClassInfos != null)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedDomainClassInfo in derivedDomainClassInfos)
				{
					// Add the derived class to the dictionary
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedDomainClassInfo.Id);

					if (serializer != null)
					{
						string moniker = serializer.MonikerTagName;

						if (false == string.IsNullOrEmpty(moniker))
						{
							this.derivedClassMonikers.Add(moniker, derivedDomainClassInfo);
						}
					}
				}
			}
		}

		/// <summary>
		/// This method serializes only the data that represents a moniker that identifies the domain class ComponentPortShape instance as the reference into XML attributes.
		/// The overload is a log operation and never fails.
		/// The overload is always called.
		/// Overload checks if the serialized element is persistent, if it is not then it isn't serialized.
		/// It is not allowed to serialize non persistent element as a reference into the model XML body.
		/// </summary>
		/// <param name="serializationContext">An object that contains information about what is being serialized and the collection of errors to augment with any error found during reading the model file.</param>
		/// <param name="element">ModelElement being serialized.</param>
		/// <param name="writer">An XmlWriter which the serialized data should be written to.</param>
		/// <param name="sourceRolePlayer">A ModelElement which represents the instance on source role of the relationship that we use moniker for.</param>
		/// <param name="relSerializer">An object serializer that serializes the relationship.</param>
		public override void WriteMoniker(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			// Nothing is ever written to the writer. Every call logs CannotMonikerizeElement with
			// the not-persistent message, which matches port shapes being left out of the file.
			global::dorbevo.Modelling.Components.ComponentsDesignerSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, global::dorbevo.Modelling.Components.ComponentsDesignerHasMetadataResources.RuleExceptionElementNotPersistent);
		}
		#endregion // Moniker read/write serialization
		#region Serialization for regular references

		/// <summary>
		/// This method serializes all properties that represent references to the ComponentPortShape instance into the XML attribute(s).
		/// The serialization of inlined references is not applicable as the reference always must have an associated moniker that is used instead.
		/// </summary>
		/// <param name="serializationContext">An object that contains information about what is being serialized and the collection of errors to augment with any error found during reading the model file.</param>
		/// <param name="element">The element being serialized.</param>
		/// <param name="writer">An XmlWriter which the serialized data should be written to.</param>
		/// <param name="rootElementSettings">An instance of RootElementSettings class, which defines root XML elements attributes and inlining related information.</param>
		public override void Write(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			// Port shapes are never written as elements; any call fails at once.
			throw new global::System.NotSupportedException();
		}

		#endregion // Serialization for regular references

		#region CalculateQualifiedName

		/// <summary>
		/// Calculates qualified name for the element, using directory's logic for XML namespaces and formatting Id based qualified names.
		/// </summary>
		/// <param name="directory">An moniker directory that contains all namespaces and serializers that should be used to calcualte the correct qualifier</param>
		/// <param name="element">A model element for which a Q-Name should be computed.</param>
		/// <returns>Returns a string representing qualified name for serialized element. </returns>
		public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			#region Validate parameters
    		if (directory == null)
    		{
    			throw new global::System.ArgumentNullException("directory");
			}
    		if (element == null)
    		{
    			throw new global::System.ArgumentNullException("element");
			}
			#endregion // Validate parameters

			// element must be a ComponentPortShape. Any other type leaves domainElement null and
			// the next line throws NullReferenceException. The culture argument has no effect on
			// the "D" output.
			dorbevo.Modelling.Components.ComponentPortShape domainElement = element as dorbevo.Modelling.Components.ComponentPortShape;

			// Format for Id is "D" which represents GUID digits separated with dashes.
			return domainElement.Id.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Returns an empty string for any element.
		/// </summary>
		/// <param name="directory">A domain data directory for this domain model.</param>
		/// <param name="element">Instance of a model element for which a qualifier should be generated.</param>
		/// <returns>Returns a qualifier for a moniker as a System.String.</returns>
		public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			#region Validate parameters
    		// The arguments are checked even though the result never depends on them, so null
    		// input fails the same way as in CalculateQualifiedName.
    		if (directory == null)
    		{
    			throw new global::System.ArgumentNullException("directory");
			}
    		if (element == null)
    		{
    			throw new global::System.ArgumentNullException("element");
			}
			#endregion // Validate parameters

			// No need to qualify ComponentPortShape, return it blank.
			return string.Empty;
		}
		#endregion // CalculateQualifiedName
	}
	#endregion // ComponentPortShapeSerializer
}
#pragma warning restore 1591
