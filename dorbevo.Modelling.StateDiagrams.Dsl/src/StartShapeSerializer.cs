namespace dorbevo.Modelling.StateDiagrams
{
	using System;
	using System.Diagnostics;
	using System.Diagnostics.CodeAnalysis;
	using System.Globalization;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Diagrams;

/// <summary>
/// Serializer for StartShape elements, which sit in the file under the StartShape tag and carry
/// their id in the moniker attribute. The two lookup tables below are built lazily, at most once
/// per instance until Reset is called.
/// </summary>
public class StartShapeSerializer : AbstractImageShapeSerializer
    {
		#region Fields
		
		private System.Collections.Generic.Dictionary<string, DomainClassInfo> derivedClasses;
        private System.Collections.Generic.Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion
		#region Constructor/Reset
		/// <summary>
		/// Constructor.
		/// </summary>
		public StartShapeSerializer()
		{
		}
		
		/// <summary>
		///  The Reset method is used to make the DomainXMLSerializer class reusable.
		///  All classes designed to be reusable must support a Reset() method.
		/// </summary>
		public override void Reset()
		{
			// Clear cached lookup tables.
            this.derivedClasses = null;
            // Both caches are dropped so the next use rebuilds them from the directory it is
            // given.
            this.derivedClassMonikers = null;
			base.Reset();
		}
		#endregion
		#region Public properties
		
		/// <summary>
		/// The XML tag name corresponding to this class.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return Microsoft.VisualStudio.Modeling.Diagrams.DslDiagrams.Constants.StartShapeTagName; }
		}
        	/// <summary>
		/// The <Moniker> name, as per the domain class' serializer.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return Microsoft.VisualStudio.Modeling.Diagrams.DslDiagrams.Constants.StartShapeMonikerTag; }
		}
        	/// <summary>
		/// The <Moniker> name, as per the domain class' serializer.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return Microsoft.VisualStudio.Modeling.Diagrams.DslDiagrams.Constants.StartShapeMonikerAttribute; }
		}
		#endregion
		/// <summary>
		/// Reads a model element from an XML data stream.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">StartShape instance to be deserialized.</param>
		/// <param name="reader">XmlReader to read data from.</param>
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
			
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// Child elements are read only when the attributes were read without failure and the
			// element has content. An empty element such as <startShape Id="..."/> has nothing to
			// descend into.
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement == true)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				
				// Read model extensions
				StateDiagramsSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
				// ReadElements consumes the children it recognises. Anything still positioned on
				// an element after it returns is unknown, so it is reported and skipped. Without
				// the skip the loop would never advance past that element.
				while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
				{
					this.ReadElements(serializationContext, element, reader);
					if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
					{
						StateDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
			// This always runs, even after a failure or on an empty element, so the reader is left
			// past this element's end and the caller can continue with the next sibling.
			SerializationUtilities.Skip(reader);
		}
		/// <summary>
		/// Create an instance of a specific model element type.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Reader positioned at the beginning of the element.</param>
		/// <param name="partition">Partition to create the new instance in.</param>
		/// <returns>A model element instance deserialized from the XML data stream.</returns>
		public override ModelElement TryCreateInstance(
			SerializationContext serializationContext,
			XmlReader reader,
			Partition partition)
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
			
			ModelElement element = null;
			
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string name = reader.LocalName;
				// An exact tag match creates a StartShape directly. Any other tag can only be a
				// concrete derived class, which is found through the lookup table.
				if (string.Compare(name, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built on first use and kept until Reset. Later calls reuse it,
					// even if they pass a different partition.
					if (this.derivedClasses == null)
					{
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClassInfo = null;
					// A tag that belongs to no known descendant leaves element null. Null tells
					// the caller that this serializer did not handle the element.
					if (this.derivedClasses.TryGetValue(name, out derivedClassInfo) && derivedClassInfo != null)
					{
						StartShapeSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as StartShapeSerializer;
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			
			return element;
		}
		/// <summary>
		/// Create an instance of a specific model element type.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Reader positioned at the beginning of the element.</param>
		/// <param name="partition">Partition to create the new instance in.</param>
		/// <returns>A model element instance deserialized from the XML data stream.</returns>
		protected override ModelElement CreateInstance(
			SerializationContext serializationContext,
			XmlReader reader,
			Partition partition)
		{
			string sId = reader.GetAttribute(Microsoft.VisualStudio.Modeling.Diagrams.DslDiagrams.Constants.StartShapeMonikerAttribute);
			try
			{
				Guid id;
				// A missing id does not stop loading. The shape gets a fresh Guid, and a MissingId
				// message records which one was assigned.
				if (string.IsNullOrEmpty(sId))
				{
					id = Guid.NewGuid();
					StateDiagramsSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
				}
				else
				{
					// The Guid constructor throws FormatException for malformed text. It is caught
					// below, so a bad id produces an InvalidPropertyValue message and a null
					// result instead of an exception.
					id = new Guid(sId);
				}
				
				return new StartShape(
					partition,
					new PropertyAssignment(ElementFactory.IdPropertyAssignment, id)
				);
			}
			catch (ArgumentNullException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, Microsoft.VisualStudio.Modeling.Diagrams.DslDiagrams.Constants.StartShapeMonikerAttribute, typeof(Guid), sId);
			}
			catch (FormatException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, Microsoft.VisualStudio.Modeling.Diagrams.DslDiagrams.Constants.StartShapeMonikerAttribute, typeof(Guid), sId);
			}
			catch (OverflowException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, Microsoft.VisualStudio.Modeling.Diagrams.DslDiagrams.Constants.StartShapeMonikerAttribute, typeof(Guid), sId);
			}
			// Reached only after one of the catches above, so null always means the id could not
			// be parsed.
			return null;
		}
		/// <summary>
		/// Cache a dictionary of all the concrete classes which derive from this element.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Keys are XML tag names. Dictionary.Add throws if two descendants report the same tag
			// name, so tag names must be unique among the descendants.
			this.derivedClasses = new System.Collections.Generic.Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			
			DomainClassInfo baseClassInfo = domainDataDirectory.GetDomainClass(StartShape.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = baseClassInfo.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo domainClassInfo in allDescendants)
				{
					Type implClass = domainClassInfo.ImplementationClass;
					// Abstract classes cannot be instantiated, so they get no entry, and
					// TryCreateInstance can never resolve a tag to one of them.
					if (!implClass.IsAbstract)
					{
                        DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id);
						if (serializer != null)
						{
							string xmlTagName = serializer.XmlTagName;
							// Classes whose serializer has no tag name are left out and cannot be
							// created from XML through this table.
							if (!string.IsNullOrEmpty(xmlTagName))
							{
								this.derivedClasses.Add(xmlTagName, domainClassInfo);
							}
						}
					}
				}
			}
		}
		#region Moniker read/write methods
        /// <summary>
		/// Deserialize a <Moniker/> element into a new Moniker instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Reader positioned at the <Moniker/> element of an instance.</param>
		/// <param name="sourceRolePlayer">ModelElement whose serializer encountered the Moniker.</param>
		/// <param name="relDomainClassId">Id of the relationship class containing the source rolePlayer of the moniker.</param>
		/// <param name="partition">Partition in which to create the Moniker.</param>
		/// <returns>The newly constructed Moniker, or null if the attributes were not valid.</returns>
		protected override Moniker CreateMonikerInstance(
			SerializationContext serializationContext,
			XmlReader reader,
			ModelElement sourceRolePlayer,
			Guid relDomainClassId,
			Partition partition)
		{
			StateDiagramsSerializationHelper helper = StateDiagramsSerializationHelper.Instance;
			
			// Read the id of the moniker.
            string sMonikerRef = helper.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
			// Empty and absent attributes are both treated as a missing reference. The message is
			// reported and no moniker is created.
			if (string.IsNullOrEmpty(sMonikerRef))
			{
				StateDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			
			try
			{
				// Create the moniker.
				Guid monikerRef = new Guid(sMonikerRef);
				// The text is rewritten in the "D" form so that equal ids always give the same
				// key. For example, "{0F8FAD5B-D9CB-469F-A165-70867728950E}" becomes
				// "0f8fad5b-d9cb-469f-a165-70867728950e", which is the same form Write and
				// CalculateQualifiedName produce.
				sMonikerRef = monikerRef.ToString("D", CultureInfo.CurrentCulture);
				// The key combines the id, the relationship class and StartShape as the target
				// class, so only a StartShape with that id can resolve the moniker.
				Moniker moniker = new Moniker(new MonikerKey(sMonikerRef, relDomainClassId, StartShape.DomainClassId, partition.Store), partition.Store);
				
				// File, line and column are recorded so that a moniker which later fails to
				// resolve can be reported at its place in the source.
				moniker.Location = serializationContext.Location;
				
				// Set Line and Column information when the reader provides it.
				IXmlLineInfo lineInfo = reader as IXmlLineInfo;
				if (lineInfo != null)
				{
					moniker.Line = lineInfo.LineNumber;
					moniker.Column = lineInfo.LinePosition;
				}
				return moniker;
			}
			catch (FormatException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), sMonikerRef);
			}
			catch (OverflowException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), sMonikerRef);
			}
			return null;
		}
		/// <summary>
		/// Cache a dictionary of all the concrete classes which derive from this element.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Unlike the creation table, this one has no IsAbstract check, so abstract descendants
			// with a moniker tag are included. Duplicate moniker tag names would make Add throw.
			this.derivedClassMonikers = new System.Collections.Generic.Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			
			DomainClassInfo baseClassInfo = domainDataDirectory.GetDomainClass(StartShape.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = baseClassInfo.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo domainClassInfo in allDescendants)
				{
                    DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id);
					if (serializer != null)
					{
						string monikerTagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							this.derivedClassMonikers.Add(monikerTagName, domainClassInfo);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Serialize a Moniker that references a ShapeElement as an XML element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ModelElement real instance.</param>
		/// <param name="writer">XmlWriter to write Moniker to.</param>
		/// <param name="sourceRolePlayer">ModelElement to return the moniker of.</param>
		/// <param name="relSerializer">RelationshipXmlSerializer which called into this serializer.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2141:TransparentMethodsMustNotDemandFxCopRule", Justification = "Code based on existing templates and conventions.")]
        public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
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
			if (sourceRolePlayer == null)
			{
				throw new ArgumentNullException("sourceRolePlayer");
			}
			if (relSerializer == null)
			{
				throw new ArgumentNullException("relSerializer");
			}
			// The reference text is the target's id in "D" form. This matches what
			// CreateMonikerInstance produces after normalising, so a written reference reads back
			// to the same key.
			string monikerRef = CalculateQualifiedName(serializationContext.Directory, element);
			
			// Writes a single empty element of the form <MonikerTag MonikerAttribute="id"/>, with
			// no children.
			writer.WriteStartElement(this.MonikerTagName);
			
			StateDiagramsSerializationHelper helper = StateDiagramsSerializationHelper.Instance;
			helper.WriteAttributeString(
				serializationContext,
				element,
				writer,
                this.MonikerAttributeName,
                monikerRef);
			writer.WriteEndElement();
		}
		#endregion
		#region XML Write API
		/// <summary>
		/// Writes out the contents of this and all child ModelElements as XML.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">StartShape instance to be serialized.</param>
		/// <param name="writer">XmlWriter to write serialized data to.</param>
		/// <param name="rootElementSettings">Settings for the root element.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2141:TransparentMethodsMustNotDemandFxCopRule", Justification = "Code based on existing templates and conventions.")]
        public override void Write(
			SerializationContext serializationContext,
			ModelElement element,
			XmlWriter writer,
			RootElementSettings rootElementSettings)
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
			
			// Write out the root element supplied and default namespace
			// (starting tag has been written by the root class).
			// Also write out required domain model namespace declarations.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				// Only a root element carries the target namespace and the domain model namespace
				// declarations. Nested shapes inherit them from the enclosing element.
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(XmlTagName);
			}
			
			if (rootElementSettings != null)
			{
				if (rootElementSettings.Version != null)
				{
					writer.WriteAttributeString(Microsoft.VisualStudio.Modeling.Constants.FileFormatVersion, rootElementSettings.Version.ToString(4));
				}
			}
			
			// The id is written in "D" form under the same attribute that CreateInstance reads, so
			// a saved shape keeps its id when it is loaded again.
			writer.WriteAttributeString(Microsoft.VisualStudio.Modeling.Diagrams.DslDiagrams.Constants.StartShapeMonikerAttribute, element.Id.ToString("D", CultureInfo.CurrentCulture));
			
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			// Extensions are written only for a root element and only if nothing has failed so
			// far. Read always tries to read them after the attributes.
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				StateDiagramsSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}
			
			// Once a failure has been recorded, child elements are not written, but the end tag
			// below is still written so the XML stays well formed.
			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}
			
			writer.WriteEndElement();
		}
		/// <summary>
		/// Query a ModelElement to see if it has a MonikerName property
		/// referencing another ModelElement. If so, calculate a string which
		/// can be used to create a moniker referring to the specified ModelElement.
		/// </summary>
		/// <param name="directory">Domain file context.</param>
		/// <param name="element">Element to calculate the moniker value of.</param>
		/// <returns>String used to create moniker.</returns>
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
			// The id alone identifies the shape, so the qualified name is just its Guid text.
			StartShape localElement = element as StartShape;
			{
				return localElement.Id.ToString("D", CultureInfo.CurrentCulture);
			}
		}
		
		/// <summary>
		/// Calculate qualifier for a specified ModelElement.
		/// </summary>
		/// <param name="directory">Domain file context.</param>
		/// <param name="element">Element to calculate the moniker value of.</param>
		/// <returns>String representing the qualifier.</returns>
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
			// The qualifier is always empty because the Guid id already identifies the shape
			// without further scoping.
			return string.Empty;
		}
		#endregion
    }
}
