using System;
using System.Xml;
using System.Globalization;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// Serializes and deserializes instances of dorbevo.Modelling.ActivityDiagram.TaskShape.
	/// </summary>
	public class TaskShapeSerializer : global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShapeSerializer
	{
		#region Fields
		/// <summary>
		/// Lookup table of derived classes by XML tag name.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Lookup table of derived classes by moniker XML tag name.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion
		#region Constructor
		/// <summary>
		/// Initializes a new instance of <see cref="TaskShapeSerializer"/>.
		/// </summary>
		public TaskShapeSerializer()
		{
		}
		#endregion
		#region Overrides
		/// <summary>
		/// Resets state on a serializer so that it may be reused to serialize or deserialize a new graph.
		/// </summary>
		public override void Reset()
		{
			// Clearing both lookup tables forces them to be rebuilt against the next graph's
			// directory, so derived classes registered since the last use are picked up.
			derivedClasses = null;
			derivedClassMonikers = null;
			base.Reset();
		}
		#endregion
		#region DomainXmlSerializer Implementation
		/// <summary>
		/// XmlTag of element handled by this serializer.
		/// </summary>
		public override string XmlTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return global::dorbevo.Modelling.ActivityDiagram.Resources.GetString(global::dorbevo.Modelling.ActivityDiagram.Resources.TaskShapeXmlTag); }
		}
		/// <summary>
		/// XmlTag of moniker element handled by this serializer.
		/// </summary>
		public override string MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return global::dorbevo.Modelling.ActivityDiagram.Resources.GetString(global::dorbevo.Modelling.ActivityDiagram.Resources.TaskShapeMonikerTag); }
		}
		/// <summary>
		/// XmlTag of moniker attribute on element handled by this serializer.
		/// </summary>
		public override string MonikerAttributeName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return global::dorbevo.Modelling.ActivityDiagram.Resources.GetString(global::dorbevo.Modelling.ActivityDiagram.Resources.TaskShapeMonikerAttribute); }
		}
		/// <summary>
		/// Reads an XML element and optionally adds to or updates a model,
		/// store or diagram element.
		/// Assumes that there is a derived <see cref="M:TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext,System.Xml.XmlReader,Microsoft.VisualStudio.Modeling.Partition)"/>. 
		/// method for reading the root xml tag for a subtype of this serializer's
		/// class, or it was created for its subtypes, or <see cref="M:WriteExtensions(Microsoft.VisualStudio.Modeling.SerializationContext,Microsoft.VisualStudio.Modeling.ModelElement,System.Xml.XmlWriter)"/> was
		/// written out for its subtypes.
		/// This method is called after the properties attributes are read.
		/// The <see cref="P:Microsoft.VisualStudio.Modeling.SerializationResult.Success"/> 
		/// return value of the <paramref name="serializationContext"/> parameter must be checked
		/// for elements that may have content.
		/// </summary>
		/// <param name="serializationContext">A serialization context for the current operation.</param>
		/// <param name="element">The element to update.</param>
		/// <param name="reader">The input <see cref="T:System.Xml.XmlReader"/> stream from which to deserialize.
		/// The reader must be positioned on the element to read; that is, the method does not move
		/// the reader onto the element to deserialize.
		/// On return this method should leave the reader pointing to the next sibling node (or if there
		/// aren't any more siblings, the end tag of the current parent element node).
		/// If a failure occurs during deserialization, the reader will be left at null, and no additional
		/// deserialization will be performed.</param>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="serializationContext"/> is null.</exception>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="element"/> is null.</exception>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="reader"/> is null.</exception>
		/// <exception cref="T:System.Xml.XmlException">Thrown by <paramref name="reader"/> during deserialization.</exception>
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

			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// Child content is read only if the attributes were read without error and the element
			// is not self-closing; an empty element has no children to skip to.
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				// Extension data is read before the regular child elements, matching the order
				// Write emits them in.
				ActivitySerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
				// Each pass lets the base class consume the child elements it knows; anything
				// still positioned on an element afterwards is unknown, so it is reported and
				// skipped, which keeps the loop advancing.
				while (!serializationContext.Result.Failed && (!reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element))
				{
					base.ReadElements(serializationContext, element, reader);
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
					{
						ActivitySerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
			// This moves the reader past the element's end tag, or past a self-closing element, to
			// the next sibling as the contract above requires.
			SerializationUtilities.Skip(reader);
		}
		/// <summary>
		/// Reads the xml tag and instantiates the element instance.
		/// The properties are set by the framework after instantiation.
		/// This method is only required for root tag handlers and for class
		/// extensions that handle their own creation.
		/// </summary>
		/// <param name="serializationContext">The current serialization context.</param>
		/// <param name="reader">Input parameter that contains the <see cref="T:System.Xml.XmlReader"/> stream to deserialize. The stream can contain an XML representation of a model subtree.</param>
		/// <param name="partition">Input parameter that designates the model <see cref="T:Microsoft.VisualStudio.Modeling.Partition"/> into which to deserialize.</param>
		/// <returns>The <see cref="T:Microsoft.VisualStudio.Modeling.ModelElement"/> instance.</returns>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="serializationContext"/> is null.</exception>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="partition"/> is null.</exception>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="reader"/> is null.</exception>
		/// <exception cref="T:System.Xml.XmlException">Thrown by <paramref name="reader"/> during descrialization.</exception>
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

			ModelElement element = null;
			// Nothing is created when an earlier step failed or the reader is not on an element
			// start, so the caller sees null.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				String localName = reader.LocalName;
				// The tag is compared with the current culture, and the lookup table uses the same
				// comparer, so both paths match tag names the same way.
				if (string.Compare(localName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The derived-class table is built once, on first use, and cached until Reset
					// clears it; it reflects the domain data directory of the first partition seen
					// after a reset.
					if (derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClass = null;
					// A tag that names no concrete derived class yields a null element rather than
					// an error, so the caller decides whether the node is unexpected. Classes are
					// skipped from the table when abstract, without a serializer, or with an empty
					// tag name.
					if (derivedClasses.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						// The cast assumes every derived class's serializer derives from this
						// serializer; a serializer of another type would leave this null and the
						// next line would throw.
						TaskShapeSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as TaskShapeSerializer;
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}

		/// <summary>
		/// Create the instance of dorbevo.Modelling.ActivityDiagram.TaskShape.
		/// </summary>
		/// <param name="serializationContext">The current serialization context.</param>
		/// <param name="reader">Reader to read the serialized state of the element to.</param>
		/// <param name="partition">Partition in which the element is being deserialized.</param>
		/// <returns>The created <see cref="T:Microsoft.VisualStudio.Modeling.ModelElement"/>.</returns>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="serializationContext"/> is null.</exception>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="partition"/> is null.</exception>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="reader"/> is null.</exception>
		/// <exception cref="T:System.Xml.XmlException">Thrown by <paramref name="reader"/> during descrialization.</exception>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			string attribute = reader.GetAttribute(Resources.GetString(Resources.ActivityDiagramDomainModelSchemaIdAttribute));
			Guid id;
			try
			{
				// Assert identifier is specified
				if (string.IsNullOrEmpty(attribute))
				{
					// A missing identifier does not stop loading: a fresh Guid is generated so the
					// shape can still be created, and the generated value is reported so the
					// substitution is visible.
					id = Guid.NewGuid();
					ActivitySerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
				}
				else
				{
					// A value that is not a Guid throws FormatException or OverflowException here;
					// the catches below turn that into an invalid-value message and a null result
					// instead of an exception.
					id = new Guid(attribute);
				}

				// The identifier from the file becomes the element's Id, so references written
				// elsewhere by that Guid resolve to this shape.
				return new TaskShape(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, id));
			}
			catch (ArgumentNullException)
			{
				// No action required here
				// Ignore error
			}
			catch (FormatException)
			{
				// No action required here
				// Ignore error
			}
			catch (OverflowException)
			{
				// No action required here
				// Ignore error
			}
			// Reached only when the identifier could not be parsed or the shape could not be
			// constructed; the caller receives null and the context carries the error.
			ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, Resources.GetString(Resources.ActivityDiagramDomainModelSchemaIdAttribute), typeof(Guid), attribute);
			return null;
		}
		/// <summary>
		/// Constructs the lookup table of dorbevo.Modelling.ActivityDiagram.TaskShape derived classes.
		/// </summary>
		/// <param name="serializationContext">The current serialization context.</param>
		/// <param name="domainDataDirectory">The current domain data directory.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// Get the domain class for the serializer
			DomainClassInfo baseClass = domainDataDirectory.GetDomainClass(TaskShape.DomainClassId);

			// If there are descendant classes then construct the lookup
			ReadOnlyCollection<DomainClassInfo> descendants = baseClass.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo derivedClass in descendants)
				{
					// If the implementation class for the derived class is abstract then skip it
					Type derivedClassType = derivedClass.ImplementationClass;
					if (derivedClassType.IsAbstract == true)
					{
						continue;
					}

					// If a serializer was not found then skip it
					DomainClassXmlSerializer xmlSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (xmlSerializer == null)
					{
						continue;
					}

					// If the XML tag name is empty then skip it
					string xmlTagName = xmlSerializer.XmlTagName;
					if (string.IsNullOrEmpty(xmlTagName))
					{
						continue;
					}

					// Add to the lookup table
					this.derivedClasses.Add(xmlTagName, derivedClass);
				}
			}
		}

		/// <summary>
		/// Create the instance of dorbevo.Modelling.ActivityDiagram.TaskShape.
		/// </summary>
		/// <param name="serializationContext">The current serialization context.</param>
		/// <param name="reader">Reader to read the serialized state of the element to.</param>
		/// <param name="sourceRolePlayer">Instance of moniker source role player.</param>
		/// <param name="relDomainClassId">Id of the moniker dsl relation base class.</param>
		/// <param name="partition">Partition in which the element is being deserialized.</param>
		/// <returns>The created <see cref="T:Microsoft.VisualStudio.Modeling.Moniker"/>.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string monikerAttribute = ActivitySerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
			// An empty or absent reference is reported and yields no moniker, so the relationship
			// that needed it is not created.
			if (string.IsNullOrEmpty(monikerAttribute))
			{
				ActivitySerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}

			// Create moniker not modelElement
			try
			{
				Guid elementGuid = new System.Guid(monikerAttribute);
				// The parsed Guid is re-formatted in "D" form so that the moniker key matches the
				// form written by CalculateQualifiedName, whatever casing or braces the file used.
				// For example "{6F9619FF-8B86-D011-B42D-00C04FC964FF}" becomes
				// "6f9619ff-8b86-d011-b42d-00c04fc964ff".
				monikerAttribute = elementGuid.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
				// The moniker records only the key; the referenced shape is resolved later, so a
				// reference may appear in the file before the shape it names.
				Moniker moniker = new Moniker(new MonikerKey(monikerAttribute, relDomainClassId, TaskShape.DomainClassId, partition.Store), partition.Store);
				moniker.Location = serializationContext.Location;
				// Line and column are recorded only when the reader exposes position information,
				// so later resolution errors can point back into the file.
				System.Xml.IXmlLineInfo lineInfo = reader as System.Xml.IXmlLineInfo;
				if (lineInfo != null)
				{
					moniker.Line = lineInfo.LineNumber;
					moniker.Column = lineInfo.LinePosition;
				}
				return moniker;
			}
			catch (FormatException)
			{
				// No action required here
				// Ignore error
			}
			catch (OverflowException)
			{
				// No action required here
				// Ignore error
			}
			// If the value was not a Guid, the original unparsed text is still in monikerAttribute
			// and is what gets reported.
			ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), monikerAttribute);
			return null;
		}
		/// <summary>
		/// Constructs the lookup table of dorbevo.Modelling.ActivityDiagram.TaskShape derived class monikers.
		/// </summary>
		/// <param name="serializationContext">The current serialization context.</param>
		/// <param name="domainDataDirectory">The current domain data directory.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Built the same way as the element table, except abstract classes are kept, since a
			// reference may name any class in the hierarchy.
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// Get the domain class for the serializer
			DomainClassInfo baseClass = domainDataDirectory.GetDomainClass(TaskShape.DomainClassId);

			// If there are descendant classes then construct the lookup
			ReadOnlyCollection<DomainClassInfo> descendants = baseClass.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo derivedClass in descendants)
				{
					// If a serializer was not found then skip it
					DomainClassXmlSerializer xmlSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (xmlSerializer == null)
					{
						continue;
					}

					// If the Moniker XML tag name is empty then skip it
					string xmlTagName = xmlSerializer.MonikerTagName;
					if (string.IsNullOrEmpty(xmlTagName))
					{
						continue;
					}

					// Add to the lookup table
					this.derivedClassMonikers.Add(xmlTagName, derivedClass);
				}
			}
		}

		/// <summary>
		/// Writes the qualified moniker.
		/// </summary>
		/// <param name="element">The element being serialized.</param>
		/// <param name="serializationContext">The context.</param>
		/// <param name="writer">The XML writer.</param>
		/// <param name="sourceRolePlayer">The moniker's source rolePlayer.</param>
		/// <param name="relSerializer">The specific relationship serializer that will use the information encoded in the moniker.</param>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="serializationContext"/> is null.</exception>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="element"/> or <paramref name="sourceRolePlayer"/> is null.</exception>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="writer"/> is null.</exception>
		/// <exception cref="T:System.Xml.XmlException">Xml Serialization failures.</exception>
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

			// The qualified name is the shape's Guid, which is what CreateMonikerInstance expects
			// to read back.
			string monikerString = CalculateQualifiedName(serializationContext.Directory, element);

			// write out the element tagname
			writer.WriteStartElement(this.MonikerTagName);
			ActivitySerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, monikerString);
			writer.WriteEndElement();
		}
		/// <summary>
		/// Writes the given element to the XmlWriter stream in its entirety.
		/// The passed in writer must correctly position the Stream for the 
		/// current xml object and after we are complete.  
		/// </summary>
		/// <param name="serializationContext">Current serialization context.</param>
		/// <param name="element">element to serialize out.</param>
		/// <param name="writer">writer the xml.</param>
		/// <param name="rootElementSettings">if this is a root level element, this specifies all the namespaces parameters.</param>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="serializationContext"/> is null.</exception>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="element"/> is null.</exception>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="writer"/> is null.</exception>
		/// <exception cref="T:System.Xml.XmlException">Xml serialization failures.</exception>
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

			// Serialize the starting tag for the element
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(XmlTagName);
			}

			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				// The version is written with all four components, for example 1.0.0.0.
				writer.WriteAttributeString("XmlSerializationVersion", rootElementSettings.Version.ToString(4));
			}

			// The Id is always written in "D" form so that references written by WriteMoniker
			// match it exactly.
			writer.WriteAttributeString(Resources.GetString(Resources.ActivityDiagramDomainModelSchemaIdAttribute), element.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture));
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			// Extensions are written only for root-level elements and only while no error has
			// occurred.
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				ActivitySerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}
			if (!serializationContext.Result.Failed)
			{
				base.WriteElements(serializationContext, element, writer);
			}
			// The end tag is always written, even after a failure, so the enclosing document stays
			// well formed.
			writer.WriteEndElement();
		}
		/// <summary>
		/// Calculate the qualified name for this element.
		/// </summary>
		/// <param name="directory">The serialization directory.</param>
		/// <param name="element">The element.</param>
		/// <returns>Qualified name.</returns>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="directory"/> is null.</exception>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="element"/> is null.</exception>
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

			// The cast assumes element is a TaskShape; any other type gives null and the next line
			// throws NullReferenceException.
			TaskShape localElement = element as TaskShape;
			return localElement.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
		}
		/// <summary>
		/// Gets the uniqueness qualifier for the element.
		/// This is invoked when CalculateQualifiedName fails,
		/// and the serializer needs to distinguish two elements
		/// with the same logical qualified name.
		/// </summary>
		/// <param name="directory">Xml serializer context.</param>
		/// <param name="element">The element that we are trying to serialize.</param>
		/// <returns>The qualifier.</returns>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="directory"/> is null.</exception>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="element"/> is null.</exception>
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

			// The qualifier is always empty because the Guid alone already makes the qualified
			// name unique.
			return string.Empty;
		}
		#endregion
	}
}
