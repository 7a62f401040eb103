namespace dorbevo.Modelling.UseCases
{
	#region Using directives

using System;
using System.Diagnostics;
using System.Globalization;
using System.Xml;

using Microsoft.VisualStudio.Modeling;

	#endregion

	/// <summary>
	/// Class representing the Serializer for the Include class.
	/// </summary>
	public partial class IncludeSerializer : DomainRelationshipXmlSerializer
	{
		private System.Collections.Generic.Dictionary<string, DomainClassInfo> derivedClasses;
		private System.Collections.Generic.Dictionary<string, DomainClassInfo> derivedClassMonikers;

		private System.Xml.Serialization.XmlSerializer customExtensiblePropertySerializer = new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Generic.List<ExtensiblePropertyInstance>), "ArrayOfExtensiblePropertyInstance");
		private System.Xml.Serialization.XmlSerializer customSerializer = new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Generic.List<StereoType>), "ArrayOfStereoType");
		
		#region Extensible Properties
		private void WriteExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// The element must implement IExtensiblePropertiesObject. The cast yields null
			// otherwise, and the next line then throws.
			IExtensiblePropertiesObject extensiblePropertiesObjectElement = element as IExtensiblePropertiesObject;
			System.Collections.Generic.List<ExtensiblePropertyInstance> extensiblePropertyList = extensiblePropertiesObjectElement.GetExtensiblePropertyInstanceValues();
			customExtensiblePropertySerializer.Serialize(writer, extensiblePropertyList);
		}
		
		private void ReadExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Stays null if deserialization throws, because the empty catch swallows the
			// exception. In that case the element's existing values are left untouched and no
			// warning is posted.
			System.Collections.Generic.List<ExtensiblePropertyInstance> extensiblePropertyList = null;
			try
			{
				object deserializedObj = customExtensiblePropertySerializer.Deserialize(reader);
				extensiblePropertyList = (System.Collections.Generic.List<ExtensiblePropertyInstance>)deserializedObj;
				// Deserialize stops past the list; this skips whitespace so the next
				// step starts at the following sibling.
				reader.MoveToContent();
			}
			catch
			{
			}
			
			// The cast is not checked for null here. The element must implement
			// IExtensiblePropertiesObject, or this line throws.
			if (extensiblePropertyList != null)
			 (element as IExtensiblePropertiesObject).SetExtensiblePropertyInstanceValues(extensiblePropertyList);
		}
		
		#endregion
		
		/// <summary>
		/// Resets the serializer. The serializer will be asked to start a new load or merge.
		/// </summary>
		public override void Reset()
		{
			// This clears the cached lookup tables so a new load or merge rebuilds them against
			// its own directory.
			base.Reset();
			
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}

		/// <summary>
		/// Get the XmlTagName for the element handled by this serializer type for deserialization.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return XmlTagNameTypeResolver.IncludeSerializer; }
		}

		/// <summary>
		/// Get the Moniker tag name for this element.
		/// </summary>
		/// <value>The moniker reference tag name.</value>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return XmlTagNameTypeResolver.IncludeSerializer; }
		}

		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { 
				// This attribute name is shared by WriteMoniker and CreateMonikerInstance.
				// Changing it breaks reading of existing files.
				return "ref";			
			}
		}

		/// <summary>
		/// Read the serialized data associated with this element and create a corresponding model element.
		/// Populate the model element based on serialized data.
		/// This method consumes all the xml associated with this element including that associated with child elements.
		/// </summary>
		/// <param name="serializationContext">Serialization Context. Gives access to the directory, results collection, log location etc.</param>
		/// <param name="element">The model element created from the xml data using TryCreateInstance.</param>
		/// <param name="reader">XmlReader positioned at the beginning of this element.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (null == element)
				throw new ArgumentNullException("element");
			if (null == reader)
				throw new ArgumentNullException("reader");

			// Read Attributes 
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			
			if (!serializationContext.Result.Failed)
			{
				// If the element is not an empty element, look for child elements of the XML element and call ReadElements() for each.
				if (!reader.IsEmptyElement)
				{
					// skip to the first child node
					SerializationUtilities.SkipToFirstChild(reader);
					
					// Read order is fixed: extensible property values first, then extensions, then
					// the target role player. Each step consumes its own XML, so swapping them
					// feeds one reader's content to another.
					ReadExtensiblePropertyValues(serializationContext, element, reader);
					UseCasesSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
					ReadTargetRolePlayer(serializationContext, element, reader);
					
					// Read any other elements
					while (!serializationContext.Result.Failed && !reader.EOF
						&& reader.NodeType == XmlNodeType.Element)
					{
						this.ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed
							&& !reader.EOF
							&& reader.NodeType == XmlNodeType.Element)
						{
							// This may indicate an unknown element, but there could also be an exlusion
							// in the serialization logic. Post a warning.
							UseCasesSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}

				}
				else
				{
					// An empty Include element has no target child, so the link cannot be
					// completed and is reported as dangling.
					UseCasesSerializationBehaviorSerializationMessages.DanglingRelationship(
						serializationContext, reader, "Operation");
					}
			  }
			// skip the xml after we've processed the element
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Read a reference to the target RolePlayer and construct a moniker to it.
		/// </summary>
		/// <param name="serializationContext">Serialization Context. Gives access to the directory, results collection, log location etc.</param>
		/// <param name="element">The model element created from the xml data using TryCreateInstance.</param>
		/// <param name="reader">XmlReader positioned at the beginning of this element.</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (null == serializationContext)
				throw new ArgumentNullException("serializationContext");
			if (null == element)
				throw new ArgumentNullException("element");
			if (null == reader)
				throw new ArgumentNullException("reader");

			Moniker moniker = null;
			DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(UseCase.DomainClassId);
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Only the first child element that yields a moniker is taken as the included use
				// case. Elements before it are reported as unexpected and skipped.
				moniker = targetSerializer.TryCreateMonikerInstance(serializationContext, reader, ((Include)element).Including, Include.DomainClassId, element.Partition);

				if (moniker != null)
				{
					// Only the Included role is set from XML here. The Including role keeps the
					// placeholder created in CreateInstance, to be filled by the owner.
					DomainRoleInfo.SetRolePlayerMoniker(element as ElementLink, Include.IncludedDomainRoleId, moniker);
					SerializationUtilities.Skip(reader);
					break;
				}
				UseCasesSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				SerializationUtilities.Skip(reader);
			}
			// This also fires when the loop never runs, for example at EOF or on a non-element
			// node. That case is reported the same way as a reference that failed to resolve.
			if (moniker == null)
				UseCasesSerializationBehaviorSerializationMessages.DanglingRelationship(
					serializationContext, reader, "Operation");
		}

		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
				base.ReadPropertiesFromAttributes(serializationContext, element, reader);
		}

		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
				base.ReadElements(serializationContext, element, reader);
		}

		/// <summary>
		/// Try to create an element instance that corresponds to the XML element that can be
		/// <paramref name="reader"/>. This instance will not be initialized with all the 
		/// serialized data about the element. It just gets the element to the point
		/// where all the links to it can be correctly set up.
		/// </summary>
		/// <param name="serializationContext">Serialization Context. Gives access to the directory, results collection, log location etc.</param>
		/// <param name="reader">XmlReader positioned at the xml element that need to be instantiated.</param>
		/// <param name="partition">Element is to be created in this partition.</param>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (null == serializationContext)
				throw new ArgumentNullException("serializationContext");
			if (null == reader)
				throw new ArgumentNullException("reader");
			if (null == partition)
				throw new ArgumentNullException("partition");
			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Try to create an instance of a derived element.
		/// </summary>
		/// <param name="serializationContext">The current serialization context.</param>
		/// <param name="reader">The XmlReader for the current element.</param>
		/// <param name="partition">Element is to be created in this partition.</param>
		/// <returns>The created element, or null.</returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (null == serializationContext)
				throw new ArgumentNullException("serializationContext");
			if (null == reader)
				throw new ArgumentNullException("reader");
			if (null == partition)
				throw new ArgumentNullException("partition");
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}

		/// <summary>
		/// Create an element of the given name.
		/// </summary>
		/// <param name="serializationContext">The current serialization context.</param>
		/// <param name="reader">The XmlReader for the current element.</param>
		/// <param name="derivedTypesOnly">True to only create derived classes, false to include the deserializer's implementation class.</param>
		/// <param name="partition">Element is to be created in this partition.</param>
		/// <returns>The created element, or null.</returns>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement element = null;
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// This compares with the current culture, not ordinally, so tag matching depends
				// on the culture the load runs in.
				if (!derivedTypesOnly && string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// build and set up the derived class names lookup table
					if (this.derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo info = null;
					if (this.derivedClasses.TryGetValue(localName, out info) &&
						info != null)
					{
						// The derived serializer is assumed to be an IncludeSerializer. A
						// different type gives null here and throws on the next line.
						IncludeSerializer deserializer = serializationContext.Directory.GetSerializer(info.Id) as IncludeSerializer;
						element = deserializer.CreateInstance(serializationContext, reader, partition);
						
					}
				}
				// The loop body always runs at most once. The while only guards the reader state
				// before the single attempt.
				break;
			}
			return element;
		}

		/// <summary>
		/// Create a new instance of Include.
		/// </summary>
		/// <param name="serializationContext">The serialization context. Gives access to the directory,
		///		results collection, log location etc</param>
		/// <param name="reader">The XmlReader for the current element.</param>
		/// <param name="partition">Element is to be created in this partition.</param>
		/// <returns>Instance of Include created, or null if the id in the xml is invalid.</returns>

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			string idValue = reader.GetAttribute(Microsoft.VisualStudio.Modeling.ElementFactory.IdAttributeFixedName);				
			try
			{
				Guid id;
				// A missing id is not fatal. A new Guid is generated and a warning records it, so
				// references to the old element cannot resolve to this one.
				if (string.IsNullOrEmpty(idValue))
				{
					id = Guid.NewGuid();
					//missing id
					UseCasesSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
				}
				else
				{
					// The Guid constructor throws FormatException for malformed text and
					// OverflowException for out-of-range parts. Both are caught below and turned
					// into a warning with a null result.
					id = new Guid(idValue);
				}
				// Both roles get placeholders so the link can exist before its role players are
				// resolved through monikers.
				return new Include(partition, new RoleAssignment[] { RoleAssignment.CreatePlaceholderRoleAssignment(Include.IncludingDomainRoleId), RoleAssignment.CreatePlaceholderRoleAssignment(Include.IncludedDomainRoleId) }, new PropertyAssignment[] { new PropertyAssignment(ElementFactory.IdPropertyAssignment, id) });
			}
			catch (ArgumentNullException)
			{
				UseCasesSerializationBehaviorSerializationMessages.InvalidPropertyValue(
					serializationContext, reader,
					Microsoft.VisualStudio.Modeling.ElementFactory.IdAttributeFixedName,
					typeof(Guid),
					idValue);
			}
			catch (FormatException)
			{
				UseCasesSerializationBehaviorSerializationMessages.InvalidPropertyValue(
					serializationContext, reader,
					Microsoft.VisualStudio.Modeling.ElementFactory.IdAttributeFixedName,
					typeof(Guid),
					idValue);
			}
			catch (OverflowException)
			{
				UseCasesSerializationBehaviorSerializationMessages.InvalidPropertyValue(
					serializationContext, reader,
					Microsoft.VisualStudio.Modeling.ElementFactory.IdAttributeFixedName,
					typeof(Guid),
					idValue);
			}
			// A null result means the element was not created. The caller receives null instead of
			// an exception.
			return null;
		}

		/// <summary>
		/// Construct the derived class lookup table if it hasn't been done already.
		/// </summary>
		/// <param name="serializationContext">The current serialization context.</param>
		/// <param name="domainDataDirectory">The domainDataDirectory containing the derived classes.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClasses = new System.Collections.Generic.Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(
				Include.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> list = 
				domainClassInfo.AllDescendants;
			if (list != null)
			{
				foreach (DomainClassInfo child in list)
				{
					Type t = child.ImplementationClass;
					// Abstract descendants are left out because no instance of them can be created
					// from XML.
					if (!t.IsAbstract) // we can only create non-abstract ones!
					{
						DomainClassXmlSerializer childDeserializer = serializationContext.Directory.GetSerializer(child.Id);
						if (childDeserializer != null)
						{
							string name = childDeserializer.XmlTagName;
							if (!string.IsNullOrEmpty(name))
							{
								// Add throws if two derived serializers share a tag name.
								derivedClasses.Add(name, child);
							}
						}
					}
				}
			}
		}

		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			string idString = UseCasesSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
			// A null or empty ref attribute posts a warning and returns null, so
			// ReadTargetRolePlayer reports the element as unexpected.
			if (String.IsNullOrEmpty(idString))
			{
				UseCasesSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			else
			{
				Moniker result = null;
				try
				{
					Guid id = new Guid(idString);
					// Round-tripping through Guid normalises the text to the "D" format, for
					// example "{A...}" becomes "a...-...". This matches keys written by
					// CalculateQualifiedName.
					idString = id.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
					// The moniker's class ids are ordered as (relationship, Include), the reverse
					// of MonikerizeReference, which passes (Include, domainClassId).
					result = new Moniker(new MonikerKey(idString, relDomainClassId, Include.DomainClassId, partition.Store), partition.Store);

					// store original line number
					result.Location = serializationContext.Location;
					// add line number/pos info
					System.Xml.IXmlLineInfo xmlLineInfo = reader as System.Xml.IXmlLineInfo;
					if (xmlLineInfo != null)
					{
						result.Line = xmlLineInfo.LineNumber;
						result.Column = xmlLineInfo.LinePosition;
					}
				}
				catch (FormatException)
				{
					UseCasesSerializationBehaviorSerializationMessages.InvalidPropertyValue(
					serializationContext, reader,
					MonikerAttributeName,
					typeof(Guid),
					idString);
					result = null;
				}
				catch (OverflowException)
				{
					UseCasesSerializationBehaviorSerializationMessages.InvalidPropertyValue(
					serializationContext, reader,
					MonikerAttributeName,
					typeof(Guid),
					idString);
					result = null;
				}
				return result;
			}
		}
		/// <summary>
		/// Construct the derived class monikers lookup table.
		/// </summary>
		/// <param name="serializationContext">The current serialization context.</param>
		/// <param name="domainDataDirectory">The domainDataDirectory containing the derived classes.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new System.Collections.Generic.Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(
				Include.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> list =
				domainClassInfo.AllDescendants;
			if (list != null)
			{
				foreach (DomainClassInfo child in list)
				{
					DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(child.Id);
					if (childSerializer != null)
					{
						string name = childSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(name))
						{
							// Add throws if two descendants share a moniker tag name.
							derivedClassMonikers.Add(name, child);
						}
					}
				}
			}
		}

		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			if (null == serializationContext)
				throw new ArgumentNullException("serializationContext");
			if (null == element)
				throw new ArgumentNullException("element");
			if (null == writer)
				throw new ArgumentNullException("writer");
			if (null == sourceRolePlayer)
				throw new ArgumentNullException("sourceRolePlayer");
			if (null == relSerializer)
				throw new ArgumentNullException("relSerializer");
			
			//try to calculate the name
			string monikerString = CalculateQualifiedName(serializationContext.Directory, element);

			// now write it out
			writer.WriteStartElement(MonikerTagName);			
			UseCasesSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, monikerString);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes the link as the base does, with the extensible property values between the
		/// attributes and the target moniker, where Read looks for them.
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			Include include = (Include)element;
			writer.WriteStartElement(XmlTagName);
			WritePropertiesAsAttributes(serializationContext, element, writer);
			WriteExtensiblePropertyValues(serializationContext, element, writer, rootElementSettings);
			if (include.Included != null)
				serializationContext.Directory.GetSerializer(include.Included.GetDomainClass().Id).WriteMoniker(serializationContext, include.Included, writer, include.Including, this);
			WriteElements(serializationContext, element, writer);
			writer.WriteEndElement();
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
				base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}

		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
				base.WriteElements(serializationContext, element, writer);
		}

		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (null == directory)
				throw new ArgumentNullException("directory");
			if (null == element)
				throw new ArgumentNullException("element");
			Include c = element as Include;
			// A non-Include element makes c null, and this line throws NullReferenceException.
			return c.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture);

		}

		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element) 
		{
			if (null == directory)
				throw new ArgumentNullException("directory");
			if (null == element)
				throw new ArgumentNullException("element");
			// The qualifier is always empty, so references are never scoped by a parent name.
			return string.Empty;
		}

		public override Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
		{
			if (null == serializationContext)
				throw new ArgumentNullException("serializationContext");
			if (null == sourceElement)
				throw new ArgumentNullException("sourceElement");
			// A null or empty string is rejected with ArgumentNullException.
			if (string.IsNullOrEmpty(monikerString))
				throw new ArgumentNullException("monikerString");
			if (store == null)
				throw new ArgumentNullException("store");

			// Get the moniker key to the referenced element
			MonikerKey monikerKey = null;
			// A fully qualified string is used as it is. Otherwise the source serializer's
			// qualifier is prefixed, as in "Q//name", or "//name" when the qualifier is empty.
			if (Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.IsFullyQualified(monikerString))
			{
				monikerKey = new MonikerKey(monikerString, Include.DomainClassId, domainClassId, store);
			}
			else
			{
				DomainClassXmlSerializer sourceSerializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				string qualifier = sourceSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				monikerKey = new MonikerKey(string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}//{1}", new Object[] {qualifier, monikerString }), Include.DomainClassId, domainClassId, store);
			}
			return new Moniker(monikerKey, store);
		}

		#region Public Properties
		/// <summary>
		/// Whether this serializer serializes the model element's ID. If false, ModelElement.Id will
		/// be a new, read/write property.
		/// </summary>
		public override bool SerializesId
		{
			// Ids are read from and written to the XML, so they stay stable across save and load.
			get { return true; }
		}

		/// <summary>
		/// Whether this serializer uses the full serialization and deserialization of elements and relationships.
		/// If false, this serializer will only use serialization methods that use monikers.
		/// </summary>
		public override bool UsesFullForm
		{
			get { return true; }
		}
		#endregion




	}
}
