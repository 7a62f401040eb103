using System;

namespace dorbevo.Modelling.StateDiagrams
{
	#region Domain-specific serializer class

	#region SyncBarShapeSerializer Class

	/// <summary>
	/// XmlSerializer for DomainClass SyncBarShape.
	/// <para>
	/// AbstractGeometryShape derived class that draws the syncbar diagram symbol.
	/// </para>
	/// </summary>
	public class SyncBarShapeSerializer : AbstractGeometryShapeSerializer
	{
		#region Methods

		#region Reset
		/// <summary>
		/// Called when this instance of the serializer is reset.
		/// </summary>
		public override void Reset()
		{
			// Clearing both lookup tables forces them to be rebuilt from the current domain data
			// directory on next use, so a reused serializer never resolves tags against a stale
			// model.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
			base.Reset();
		}
		#endregion 

		#region XmlTagName
		/// <summary>
		/// Gets the XML element name for elements of this type.
		/// </summary>
		public override string XmlTagName 
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "syncBarShape";
			}
		}
		#endregion

		#region MonikerTagName
		/// <summary>
		/// Gets the XML element name for the moniker element of this type.
		/// </summary>
		public override string MonikerTagName 
		{
			[System.Diagnostics.DebuggerStepThrough]
			get 
			{
				return "syncBarShapeMoniker";
			}
		}
		#endregion

		#region MonikerAttributeName
		/// <summary>
		/// Gets the name of the XML attribute used to reference this element from another.
		/// </summary>
		public override string MonikerAttributeName 
		{
			[System.Diagnostics.DebuggerStepThrough]
			get 
			{
				return "ref";
			}
		}
		#endregion

		#region Read
		/// <summary>
		/// Reads the XML representation.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element to deserialize into.</param>
		/// <param name="reader">XmlReader to read from.</param>
		/// <exception cref="System.ArgumentNullException">
		/// <paramref name="serializationContext"/> is a null reference (Nothing in Visual Basic).
		/// <para>-or-</para>
		/// <paramref name="element"/> is a null reference (Nothing in Visual Basic).
		/// <para>-or-</para>
		/// <paramref name="reader"/> is a null reference (Nothing in Visual Basic).
		/// </exception>
		public override void Read(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new System.ArgumentNullException("element");
			}
			if (reader == null)
			{
				throw new System.ArgumentNullException("reader");
			}

			// Attributes are read first; a failure there skips all child elements, but the final
			// Skip still moves the reader past this element.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				// An empty element has no children, so SkipToFirstChild must not run on it.
				if (!reader.IsEmptyElement)
				{
					Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
					// Extension data is read before the domain children, matching Write, which
					// writes extensions before WriteElements.
					StateDiagramsSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
					// The loop stops at the first failure, end of input, or a non-element node
					// such as the end tag.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						// Any element left after ReadElements is not recognised here; it is
						// reported and skipped so the remaining children can still be read.
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
						{
							StateDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
					}
				}
			}
			// Always runs, so the reader ends past this element whether reading succeeded, failed,
			// or the element was empty.
			Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}
		#endregion

		#region TryCreateInstance
		/// <summary>
		/// Returns a newly instantiated class instance to be deserialized based on the XML element name.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read from.</param>
		/// <param name="partition">Partition in which the instance should be created.</param>
		/// <returns>A newly created instance that the framework can deserialize into, or <see langword="null"/> if this instance cannot deserialize the element.</returns>
		/// <exception cref="System.ArgumentNullException">
		/// <paramref name="serializationContext"/> is a null reference (Nothing in Visual Basic).
		/// <para>-or-</para>
		/// <paramref name="reader"/> is a null reference (Nothing in Visual Basic).
		/// <para>-or-</para>
		/// <paramref name="partition"/> is a null reference (Nothing in Visual Basic).
		/// </exception>
		public override Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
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

			Microsoft.VisualStudio.Modeling.ModelElement instance = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string elementName = reader.LocalName;
				// Matching uses the current culture, the same comparer used for the derived-class
				// table.
				if (0 == string.Compare(elementName, XmlTagName, System.StringComparison.CurrentCulture))
				{
					instance = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Built lazily on the first element whose name differs from XmlTagName, and
					// kept until Reset sets it back to null so it is rebuilt against the next
					// domain data directory.
					if (derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
					// An element name that matches neither this tag nor a derived tag leaves
					// instance null, which tells the caller this serializer cannot deserialize the
					// element.
					if (derivedClasses.TryGetValue(elementName, out derivedClass))
					{
						if (derivedClass != null)
						{
							// The serializer registered for a derived class must itself derive
							// from SyncBarShapeSerializer, because the cast uses "as" and the next
							// call goes straight through it; any other serializer type leaves it
							// null.
							dorbevo.Modelling.StateDiagrams.SyncBarShapeSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as dorbevo.Modelling.StateDiagrams.SyncBarShapeSerializer;
							instance = serializer.CreateInstance(serializationContext, reader, partition);
						}
					}
				}
			}
			return instance;
		}
		#endregion

		#region CreateInstance

		/// <summary>
		/// Creates a new instance of the model element this serializer is responsible for deserializing.
		/// </summary>
		/// <param name="serializationContext">
		/// Serialization context.
		/// </param>
		/// <param name="reader">
		/// <see cref="System.Xml.XmlReader"/> with the current node positioned on a serializer element responsible for this type.
		/// </param>
		/// <param name="partition">
		/// Partition to create the new instance in.
		/// </param>
		/// <returns>
		/// A newly created instance that the framework can deserialize into.
		/// </returns>
		protected override Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// A missing or empty Id is not fatal: a fresh Guid is made and a MissingId message is
			// logged, so the shape loads with a new identity and references to its old one will
			// not resolve.
			String id = reader.GetAttribute("Id");
			System.Guid guid;
			try
			{
				if (String.IsNullOrEmpty(id))
				{
					guid = System.Guid.NewGuid();
					StateDiagramsSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, guid);
				}
				else
				{
					// The Guid constructor throws FormatException or OverflowException on a
					// malformed Id; each is caught below, reported as an invalid Id value, and the
					// method returns null instead of a shape.
					guid = new System.Guid(id);
				}

				// Passing the Guid through IdPropertyAssignment makes the new shape keep the
				// identifier read from the file, which is what monikers written by
				// CalculateQualifiedName refer to.
				dorbevo.Modelling.StateDiagrams.SyncBarShape element = new dorbevo.Modelling.StateDiagrams.SyncBarShape(partition,
					new Microsoft.VisualStudio.Modeling.PropertyAssignment(Microsoft.VisualStudio.Modeling.ElementFactory.IdPropertyAssignment, guid));

				return element;
			}
			catch (System.ArgumentNullException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(System.Guid), id);
			}
			catch (System.FormatException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(System.Guid), id);
			}
			catch (System.OverflowException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(System.Guid), id);
			}

			return null;
		}
		#endregion

		#region ConstructDerivedClassesLookupTable
		/// <summary>
		/// This method constructs lookup table containing all the derived classes of this element  in the DomainModel.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Domain data directory.</param>
		private void ConstructDerivedClassesLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			derivedClasses = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);

			Microsoft.VisualStudio.Modeling.DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(dorbevo.Modelling.StateDiagrams.SyncBarShape.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> derived = classInfo.AllDescendants;
			if (derived != null)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo in derived)
				{
					System.Type classType = derivedClassInfo.ImplementationClass;
					// Abstract descendants are skipped because no instance of them can be created
					// from a stored element.
					if (classType.IsAbstract == false)
					{
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
						if (derivedClassSerializer != null)
						{
							string derivedClassXmlTag = derivedClassSerializer.XmlTagName;
							// A serializer with a null or empty tag is left out, so its elements
							// can never be matched by name.
							if (!String.IsNullOrEmpty(derivedClassXmlTag))
							{
								// Dictionary.Add throws if two non-abstract descendants report the
								// same XmlTagName, so every derived tag must be unique among them.
								derivedClasses.Add(derivedClassXmlTag, derivedClassInfo);
							}
						}
					}
				}
			}
		}
		#endregion

		#region CreateMonikerInstance
		/// <summary>
		/// Creates an instance that represents the data in an XML Moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Xml Reader.</param>
		/// <param name="sourceRolePlayer">Source element the moniker is being deserialized for.</param>
		/// <param name="relDomainClassId">DomainRelationship Id.</param>
		/// <param name="partition">Partition in which the  instance should be created.</param>
		/// <returns>A newly created moniker instance that the framework can deserialize into.</returns>
		/// <exception cref="System.ArgumentNullException">
		/// <paramref name="serializationContext"/> is a null reference (Nothing in Visual Basic).
		/// <para>-or-</para>
		/// <paramref name="reader"/> is a null reference (Nothing in Visual Basic).
		/// <para>-or-</para>
		/// <paramref name="sourceRolePlayer"/> is a null reference (Nothing in Visual Basic).
		/// <para>-or-</para>
		/// <paramref name="partition"/> is a null reference (Nothing in Visual Basic).
		/// </exception>
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			string referenceString = StateDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
			// A null or empty ref attribute is reported as a missing moniker and no moniker is
			// made.
			if (string.IsNullOrEmpty(referenceString))
			{
				//Parsing of the attributes has failed.
				StateDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}

			// Kept as the raw attribute text until the Guid parses, so a parse failure reports the
			// value exactly as written in the file.
			string idString = referenceString;
			try
			{
				// Parse the ref string and normalize it
				System.Guid refAsGuid = new System.Guid(idString);
				//String to be used as the id of the target in the moniker.
				idString = refAsGuid.ToString(Microsoft.VisualStudio.Modeling.ElementFactory.IdFormatString, System.Globalization.CultureInfo.CurrentCulture);
				// Create the moniker
				Microsoft.VisualStudio.Modeling.Moniker monikerInstance = new Microsoft.VisualStudio.Modeling.Moniker(
										new Microsoft.VisualStudio.Modeling.MonikerKey(idString, relDomainClassId, dorbevo.Modelling.StateDiagrams.SyncBarShape.DomainClassId, partition.Store), partition.Store);
				// Set the line information
				monikerInstance.Location = serializationContext.Location;
				// Line and column are set only when the reader tracks positions; otherwise the
				// moniker carries just the location.
				System.Xml.IXmlLineInfo xmlLineInfo = reader as System.Xml.IXmlLineInfo;
				if (xmlLineInfo != null)
				{
					monikerInstance.Line = xmlLineInfo.LineNumber;
					monikerInstance.Column = xmlLineInfo.LinePosition;
				}
				return monikerInstance;
			}
			catch (System.FormatException)
			{
				// ---------------------------------
				//   GUID parsing/System.Guid ctor
				// ---------------------------------
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(System.Guid), idString);
			}
			catch (System.OverflowException)
			{
				// ---------------------------------
				//   GUID parsing/System.Guid ctor
				// ---------------------------------
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(System.Guid), idString);
			}

			return null;

		}

		/// <summary>
		/// This method constructs lookup table containing all derived monikers.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Domain data directory.</param>
		private void ConstructDerivedClassMonikersLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);

			Microsoft.VisualStudio.Modeling.DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(dorbevo.Modelling.StateDiagrams.SyncBarShape.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> derived = classInfo.AllDescendants;
			if (derived != null)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo in derived)
				{
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (derivedClassSerializer != null)
					{
						string derivedClassMonikerTagName = derivedClassSerializer.MonikerTagName;
						if (!String.IsNullOrEmpty(derivedClassMonikerTagName))
						{
							// Unlike the class table, abstract descendants are kept here, and Add
							// throws on a moniker tag name shared by two descendants.
							derivedClassMonikers.Add(derivedClassMonikerTagName, derivedClassInfo);
						}
					}
				}
			}
		}
		#endregion

		#region CalculateQualifiedName

		/// <summary>
		/// For the given element returns calculated qualified name  generated by making it unique within the document.
		/// <para>
		/// Unique name is generated by concatenating the element's Guid with its type name.
		/// </para>
		/// </summary>
		/// <param name="directory">Serializer directory the recursion began with. May be used to extend serialization of subsidiary files.</param>
		/// <param name="element">Model element to elts qualified name for.</param>
		/// <returns>Qualified name for the given element.</returns>
		/// <exception cref="System.ArgumentNullException">
		/// <paramref name="directory"/> is a null reference (Nothing in Visual Basic).
		/// <para>-or-</para>
		/// <paramref name="element"/> is a null reference (Nothing in Visual Basic).
		/// </exception>
		public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			if (directory == null)
			{
				throw new System.ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new System.ArgumentNullException("element");
			}

			// Only SyncBarShape and its descendants are expected here; any other element makes elt
			// null and the Id access throws.
			dorbevo.Modelling.StateDiagrams.SyncBarShape elt = element as dorbevo.Modelling.StateDiagrams.SyncBarShape;

			// The qualified name is just the formatted Id, so it is unique only because element
			// Ids are.
			return elt.Id.ToString(Microsoft.VisualStudio.Modeling.ElementFactory.IdFormatString, System.Globalization.CultureInfo.CurrentCulture);
		}
		#endregion

		#region GetMonikerQualifier

		/// <summary>
		/// Returns the qualifier portion of the moniker.
		/// </summary>
		/// <param name="directory">Serializer directory the recursion began with. May be used to extend serialization of subsidiary files.</param>
		/// <param name="element">Referenced element.</param>
		/// <returns>The qualifier portion of the moniker or an empty string if there is no qualifier.</returns>
		/// <exception cref="System.ArgumentNullException">
		/// <paramref name="directory"/> is a null reference (Nothing in Visual Basic).
		/// <para>-or-</para>
		/// <paramref name="element"/> is a null reference (Nothing in Visual Basic).
		/// </exception>
		public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			if (directory == null)
			{
				throw new System.ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new System.ArgumentNullException("element");
			}

			// Shapes of this type use no qualifier; references are resolved by Id alone.
			return String.Empty;
		}
		#endregion

		#region WriteMoniker

		/// <summary>
		/// Write the moniker that represents a forward reference to an element, in an context not covered by the parent model.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to be written.</param>
		/// <param name="writer">Relationship xml writer.</param>
		/// <param name="sourceRolePlayer">Relationship source.</param>
		/// <param name="relSerializer">Relationship serializer.</param>
		/// <exception cref="System.ArgumentNullException">
		/// <paramref name="serializationContext"/> is a null reference (Nothing in Visual Basic).
		/// <para>-or-</para>
		/// <paramref name="element"/> is a null reference (Nothing in Visual Basic).
		/// <para>-or-</para>
		/// <paramref name="writer"/> is a null reference (Nothing in Visual Basic).
		/// <para>-or-</para>
		/// <paramref name="sourceRolePlayer"/> is a null reference (Nothing in Visual Basic).
		/// <para>-or-</para>
		/// <paramref name="relSerializer"/> is a null reference (Nothing in Visual Basic).
		/// </exception>
		public override void WriteMoniker(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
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

			// The written ref value is the same string CreateMonikerInstance rebuilds from the
			// attribute, so writing and reading round-trip.
			string qualifiedName = CalculateQualifiedName(serializationContext.Directory, element);
			writer.WriteStartElement(MonikerTagName);
			StateDiagramsSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, qualifiedName);
			writer.WriteEndElement();
		}
		#endregion

		#region Write

		/// <summary>
		/// Writes the XML representation.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element to be written.</param>
		/// <param name="writer">XmlWriter to write to.</param>
		/// <param name="rootElementSettings">Value object representing the current element's relationship to its parent, or null if the current element is a root element.</param>
		/// <exception cref="System.ArgumentNullException">
		/// <paramref name="serializationContext"/> is a null reference (Nothing in Visual Basic).
		/// <para>-or-</para>
		/// <paramref name="element"/> is a null reference (Nothing in Visual Basic).
		/// <para>-or-</para>
		/// <paramref name="writer"/> is a null reference (Nothing in Visual Basic).
		/// </exception>
		public override void Write(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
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

			// A namespace is written only for a root element that has a non-empty schema target
			// namespace; nested shapes inherit their parent's.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
				Microsoft.VisualStudio.Modeling.SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(XmlTagName);
			}
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				// The version is written with four components, for example 1.0.0.0.
				writer.WriteAttributeString("DslVersion", rootElementSettings.Version.ToString(4));
			}
			// The Id is written before any other properties so CreateInstance can read it while
			// the reader is still on the start tag.
			writer.WriteAttributeString("Id", element.Id.ToString(Microsoft.VisualStudio.Modeling.ElementFactory.IdFormatString, System.Globalization.CultureInfo.CurrentCulture));
			WritePropertiesAsAttributes(serializationContext, element, writer);
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				// Extensions are written only for root elements, while Read looks for them on
				// every element.
				StateDiagramsSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}
			// Child elements are skipped once any earlier step has failed, but the end tag is
			// still written so the XML stays well formed.
			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}

		#endregion

		#endregion

		#region Fields
		/// <summary>
		/// Lookup table containing all derived classes
		/// </summary>
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		/// <summary>
		/// Lookup table containing all derived monikers
		/// </summary>
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;
		#endregion
	}
	#endregion
	#endregion Domain-specific serializer class

}
