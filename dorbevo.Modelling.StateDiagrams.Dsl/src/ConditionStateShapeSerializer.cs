using System;
using System.Xml;
using System.Globalization;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
namespace dorbevo.Modelling.StateDiagrams
{
	#region ConditionStateShape XML Serializer

	/// <summary>
	/// The DomainXmlSerializer for ConditionStateShape.
	/// </summary>
	public class ConditionStateShapeSerializer : AbstractImageShapeSerializer
	{
		#region Private Lookup Table Dictionaries for Derived Class Construction

		/// <summary>
		/// Dictionary to hold the shape lookups.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;

		/// <summary>
		/// Dictionary to hold the moniker lookups.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#endregion // Private Lookup Table Dictionaries for Derived Class Construction
		#region Public Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public ConditionStateShapeSerializer()
		{
		}

		#endregion // Public Constructors

		#region Reset Helper Method

		/// <summary>
		/// Resets derived serializer lookup structures if any.
		/// </summary>
		public override void Reset()
		{
			// Both lookup tables are dropped so that they are rebuilt from the directory in use on
			// the next read.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
			base.Reset();
		}

		#endregion // Reset Helper Method
		#region Static XML Metadata Properties

		/// <summary>
		/// The XML name of the element.
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return "condition"; }
		}

		/// <summary>
		/// The XML name of the moniker element (reference to an existing ModelElement).
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return "conditionMoniker"; }
		}

		/// <summary>
		/// The XML name of the Id of the Moniker attribute.
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return "conditionId"; }
		}

		#endregion // Static XML Metadata Properties

		#region XmlSerializer Sequence Methods (override if needed)

		/// <summary>
		/// Reads an instance of ConditionStateShape and subtree from XML.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext.</param>
		/// <param name="element">ModelElement instance to populate with attribute values</param>
		/// <param name="reader">XmlReader to read from.  The reader should be positioned
		/// on the root tag of this object.  The reader will be positioned on the first
		/// tag following this object's tag after this call.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region DSL Tool generated serialization code for ConditionStateShape

			if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			if (element == null) { throw new ArgumentNullException("element"); }
			if (reader == null) { throw new ArgumentNullException("reader"); }
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// Child elements are read only when the attributes parsed without failure and the
			// element has content. The trailing Skip always runs, so the reader finishes just past
			// this element in every case.
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader); // #DSLTOOLXMLSERIALIZER#
				// Extension data is read before the regular children, which matches Write, where
				// extensions are written before the elements.
				StateDiagramsSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader); // #EXTENSIONS#

				// Read in relationships and elements, including roles.
				while (!serializationContext.Result.Failed && (!reader.EOF && reader.NodeType == XmlNodeType.Element)) // #CUSTOM# #ELEMENT#
				{
					base.ReadElements(serializationContext, element, reader);
					// An element that the base class did not consume is reported and skipped
					// rather than failing the load. Without the Skip, the loop would see the same
					// element again on every pass and never end.
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						StateDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
			SerializationUtilities.Skip(reader);

			#endregion // DSL Tool generated serialization code for ConditionStateShape
		}

		/// <summary>
		/// Attempts to create an instance of ConditionStateShape from the XML name.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext.</param>
		/// <param name="reader">XmlReader to read from.  The reader will be positioned
		/// on the root tag of this object.</param>
		/// <param name="partition">Partition in which to create this object</param>
		/// <returns>The create instance of ConditionStateShape.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region DSL Tool generated serialization code for ConditionStateShape

			if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			if (reader == null) { throw new ArgumentNullException("reader"); }
			if (partition == null) { throw new ArgumentNullException("partition"); }

			ModelElement result = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string LocalName = reader.LocalName;
				// Only an exact match on the element name creates this class directly. Any other
				// name is looked up among the derived classes and yields null when nothing
				// matches, which tells the caller the element is not one of these shapes.
				if (string.Compare(LocalName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					result = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Check for derived types to create.
					if (this.derivedClasses == null) { this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory); }
					DomainClassInfo derivedClass = null;
					if ((this.derivedClasses.TryGetValue(LocalName, out derivedClass)) && (derivedClass != null))
					{
						// This cast assumes every concrete descendant's serializer derives from
						// ConditionStateShapeSerializer, because CreateInstance is called on the
						// result.
						ConditionStateShapeSerializer serializerForClass = serializationContext.Directory.GetSerializer(derivedClass.Id) as ConditionStateShapeSerializer;
						result = serializerForClass.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return result;

			#endregion // DSL Tool generated serialization code for ConditionStateShape
		}

		/// <summary>
		/// Creates an instance of ConditionStateShape.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext.</param>
		/// <param name="reader">XmlReader to read from.  The reader should be positioned
		/// on the tag of this object.</param>
		/// <param name="partition">Partition in which to create this object</param>
		/// <returns>The create instance of ConditionStateShape.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region DSL Tool generated serialization code for ConditionStateShape

			// The id attribute is read as the tag name plus "Id", so "condition" gives
			// "conditionId", the same name Write emits and the messages below report. Renaming
			// XmlTagName changes the attribute name and breaks loading of files saved before the
			// change.
			string idSerializationData = reader.GetAttribute(this.XmlTagName + "Id");
			Guid id;
			try
			{
				if (string.IsNullOrEmpty(idSerializationData))
				{
					// A missing or empty id does not fail the load. A fresh Guid is generated so
					// the shape can still be created, and the message reports that id so the
					// substitution can be traced. References saved against the old shape cannot
					// resolve to the new id.
					id = Guid.NewGuid();
					StateDiagramsSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
				}
				else
				{
					// Any Guid format that the Guid string constructor accepts is allowed here. An
					// unparsable value is caught below, reported as an invalid property, and makes
					// this method return null, so no shape is created.
					id = new Guid(idSerializationData);
				}
			}
			catch (ArgumentNullException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "conditionId", typeof(Guid), idSerializationData);
				return null;
			}
			catch (FormatException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "conditionId", typeof(Guid), idSerializationData);
				return null;
			}
			catch (OverflowException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "conditionId", typeof(Guid), idSerializationData);
				return null;
			}
			// The parsed id is assigned through ElementFactory.IdPropertyAssignment at
			// construction, which keeps the shape's identity stable across a save and load.
			ModelElement result = new ConditionStateShape(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, id));
			return result;

			#endregion // DSL Tool generated serialization code for ConditionStateShape
		}

		#endregion // XmlSerializer Sequence Methods (override if needed)
		#region Custom Code for Derived Classes

		/// <summary>
		/// Constructs a lookup table of XmlTagName taken from TryCreateInstance on an element that represents a derived class.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory to work from.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Only non-abstract descendants with a serializer and a non-empty tag name are added.
			// Dictionary.Add throws if two descendants share a tag name, so tag names must be
			// unique within the hierarchy.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			// Get our class
			DomainClassInfo ourClass = domainDataDirectory.GetDomainClass(ConditionStateShape.DomainClassId);
			// Look for classes that derive from this one.
			foreach (DomainClassInfo derivedInfo in ourClass.AllDescendants)
			{
				Type implementationClass = derivedInfo.ImplementationClass;
				if (!implementationClass.IsAbstract)
				{
					// Cannot call with a silent assert even though DomainClassXmlSerializer is not nullable,
					// because GetSerializer can return null if a finalized serialization directory implementation is missing a serializer.
					DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedInfo.Id);
					if (null != derivedSerializer)
					{
						string TagName = derivedSerializer.XmlTagName;
						if (!string.IsNullOrEmpty(TagName))
						{
							this.derivedClasses.Add(TagName, derivedInfo);
						}
					}
				}
			}
		}

		/// <summary>
        /// Creates a Moniker instance to add to the deserialization results 
		/// </summary>
		/// <param name="serializationContext">The SerializationContext.</param>
		/// <param name="reader">The XmlReader, already positioned on the proper element.</param>
		/// <param name="sourceRolePlayer">Source ModelElement</param>
		/// <param name="relDomainClassId">Relationship ID serialized.</param>
		/// <param name="partition">The owning Partition.</param>
		/// <returns>Moniker object to add to the PartitionDeserializationResults.</returns>
        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// An empty or missing moniker id is reported and yields null, so the reference is
			// dropped instead of pointing at nothing.
			string id = StateDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
			if (string.IsNullOrEmpty(id))
			{
				StateDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}

			try
			{
				Guid idValue = new Guid(id);
				// The id is normalised to the "D" form, for example 32 hex digits in 8-4-4-4-12
				// groups, so that references written in other Guid formats produce the same
				// MonikerKey as the element's own id.
				id = idValue.ToString("D", CultureInfo.CurrentCulture);
				Moniker moniker = new Moniker(new MonikerKey(id, relDomainClassId, ConditionStateShape.DomainClassId, partition.Store), partition.Store);
				// Location, line and column are recorded so that an unresolved reference can be
				// reported at its place in the file. Line information is added only when the
				// reader supports IXmlLineInfo.
				moniker.Location = serializationContext.Location;
				// Possibly add extra location properties
				IXmlLineInfo xmlLineInfo = reader as IXmlLineInfo;
				if (null != xmlLineInfo)
				{
					moniker.Line = xmlLineInfo.LineNumber;
					moniker.Column = xmlLineInfo.LinePosition;
				}

				return moniker;
			}
			catch (FormatException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), id);
				return null;
			}
			catch (OverflowException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), id);
				return null;
			}
		}

		/// <summary>
		/// Constructs a lookup table of MonikerTagName taken from TryCreateInstance on an element that represents a derived class.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory to work from.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Unlike the element table, abstract descendants are included here, since a moniker
			// can refer to a shape through any class in the hierarchy.
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			// Get our class
			DomainClassInfo ourClass = domainDataDirectory.GetDomainClass(ConditionStateShape.DomainClassId);
			// Look for classes that derive from this one.
			foreach (DomainClassInfo derivedInfo in ourClass.AllDescendants)
			{
				DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedInfo.Id);
				if (null != derivedSerializer)
				{
					string TagName = derivedSerializer.MonikerTagName;
					if (!string.IsNullOrEmpty(TagName))
					{
						this.derivedClassMonikers.Add(TagName, derivedInfo);
					}
				}
			}
		}

		/// <summary>
		/// Writes a moniker element to the output.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext.</param>
		/// <param name="element">ModelElement instance to write</param>
		/// <param name="writer">XmlWriter to use for writing.</param>
		/// <param name="sourceRolePlayer">The side containing the serialized role (containment generally).</param>
		/// <param name="relSerializer">Relationship serializer for the relationship.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			#region DSL Tool generated serialization code for write ConditionStateShapeMoniker

			if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			if (element == null) { throw new ArgumentNullException("element"); }
			if (writer == null) { throw new ArgumentNullException("writer"); }
			if (sourceRolePlayer == null) { throw new ArgumentNullException("sourceRolePlayer"); }
			if (relSerializer == null) { throw new ArgumentNullException("relSerializer"); }

			// A moniker stores the referenced shape's Id in "D" form, which is the same form
			// CreateMonikerInstance normalises to when reading.
			string qualifiedName = CalculateQualifiedName(serializationContext.Directory, element);
			writer.WriteStartElement(MonikerTagName);
			StateDiagramsSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, qualifiedName);
			writer.WriteEndElement();

			#endregion // DSL Tool generated serialization code for write ConditionStateShapeMoniker
		}

		#endregion // Custom Code for Derived Classes
		#region Root Serialization

		/// <summary>
		/// Writes an instance of ConditionStateShape to XML.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext.</param>
		/// <param name="element">ModelElement instance to serialize</param>
		/// <param name="writer">XmlWriter to use for writing.</param>
		/// <param name="rootElementSettings">Contains namespace and version
		/// information for the root element of the document</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			#region DSL Tool generated serialization code for ConditionStateShape

			if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			if (element == null) { throw new ArgumentNullException("element"); }
			if (writer == null) { throw new ArgumentNullException("writer"); }

			// A namespace and the domain model namespace declarations are written only when this
			// shape is the document root and a target namespace is given. Otherwise the element
			// takes the namespace of its parent.
			if ((rootElementSettings != null) && (!string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace)))
			{
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(XmlTagName);
			}

			// Optionally write out the version info
			if ((null != rootElementSettings) && (null != rootElementSettings.Version))
			{
				writer.WriteAttributeString(DomainXmlSerializer.XmlVersionAttributeName, rootElementSettings.Version.ToString(4));
			}

			// Always write out Id
			writer.WriteAttributeString(XmlTagName + "Id", element.Id.ToString("D", CultureInfo.CurrentCulture));
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			// Extensions are written only when rootElementSettings is present, so a shape nested
			// inside another element carries no extension data.
			if ((rootElementSettings != null) && (!serializationContext.Result.Failed)) { StateDiagramsSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer); } // #EXTENSIONS#
			if (!serializationContext.Result.Failed)
			{
				// Child elements are skipped once the result has failed, but the end element is
				// still written so the XML stays well formed.
				base.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();

			#endregion // DSL Tool generated serialization code for ConditionStateShape
		}
		#endregion // Root Serialization
		#region Serialization Behavior Methods
		#region ConditionStateShape QualifiedName

		/// <summary>
		/// Calculates compartment item qualifier if applicable.
		/// </summary>
		/// <param name="directory">Directory to use for serialization factory lookup.</param>
		/// <param name="element">Instance to retrieve qualifier for.</param>
		/// <returns>The qualifier for the ConditionStateShape instance.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region DSL Tool generated serialization code for ConditionStateShape

			if (directory == null) { throw new ArgumentNullException("directory"); }
			if (element == null) { throw new ArgumentNullException("element"); }

			// A cast failure leaves the instance null and the Id access throws, so callers must
			// pass a ConditionStateShape.
			ConditionStateShape instanceOfConditionStateShape = element as ConditionStateShape;
			return instanceOfConditionStateShape.Id.ToString("D", CultureInfo.CurrentCulture);

			#endregion // DSL Tool generated serialization code for ConditionStateShape
		}

		/// <summary>
		/// Calculates the Moniker qualifier if applicable.  Defaults to name.
		/// </summary>
		/// <param name="directory">Directory to use for serialization factory lookup.</param>
		/// <param name="element">The instance the moniker is to reference.</param>
		/// <returns>Qualifier string.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region DSL Tool generated serialization code for ConditionStateShape

			if (directory == null) { throw new ArgumentNullException("directory"); }
			if (element == null) { throw new ArgumentNullException("element"); }

			// The qualifier is empty because monikers for this shape are keyed by Id alone.
			return string.Empty;

			#endregion // DSL Tool generated serialization code for ConditionStateShape
		}
		#endregion // ConditionStateShape QualifiedName
		#endregion // Serialization Behavior Methods
	}
	#endregion // ConditionStateShape XML Serializer
}
