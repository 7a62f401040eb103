/*
 * Reads and writes OutPortShape elements as XML for a modeling store, and builds and writes
 * GUID-based monikers that refer to them. When loading, TryCreateInstance matches the current
 * element's tag. A tag equal to XmlTagName creates an OutPortShape here. A tag belonging to a
 * non-abstract descendant class is handed to that class's serializer through a lookup table, which
 * is built on first need. Read then fills the new element from its attributes and child elements.
 * When saving, Write emits the Id, properties, extensions and children, and WriteMoniker emits a
 * reference whose GUID CreateMonikerInstance later parses back. Reset clears both cached lookup
 * tables.
 */
namespace dorbevo.Modelling.Components
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Globalization;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;


	/// <summary>
	/// Custom serialization is enabled for OutPortShape.
	/// </summary>
	public class OutPortShapeSerializer : ComponentPortShapeSerializer
	{
		/// <summary>
		/// Maps the XML tag names of non-abstract descendant classes to their domain class info.
		/// Null means the table has not been built; TryCreateInstance builds it on the first tag
		/// that is not this class's own. Keys are compared with current-culture rules.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;

		/// <summary>
		/// Maps moniker tag names of descendant classes to their domain class info;
		/// ConstructDerivedClassMonikersLookupTable fills it and Reset sets it back to null.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

		
		/// <summary>
		/// Serializer constructor.
		/// </summary>
		public OutPortShapeSerializer()
			: base()
		{
		}


		/// <summary>
		/// See base class.
		/// </summary>
		public override void Reset()
		{
			// The base state is reset first; nulling both tables then forces them to be rebuilt
			// from whatever serializer directory is in use on the next lookup.
			base.Reset();

			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}


		/// <summary>
		/// XML element name.
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Write uses this name for the start tag, and TryCreateInstance compares incoming
				// tags against it with a case-sensitive current-culture comparison.
				return "ModelingComponents.OutPortShape";
			}
		}


		/// <summary>
		/// XML element name corresponding to a moniker.
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// WriteMoniker writes references under this element name.
				return "ModelingComponents.OutPortShapeMoniker";
			}
		}


		/// <summary>
		/// XML element name corresponding to a moniker attribute.
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This attribute carries the referenced element's GUID inside a moniker element;
				// it is also the property name reported when an id cannot be parsed.
				return "OutPortShapeId";
			}
		}


		/// See base class.
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// These argument checks throw immediately, unlike parse problems further down, which
			// are logged to the context result and let reading go on.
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

			// Attributes are read while the reader still sits on the start tag, before
			// SkipToFirstChild moves it into the content.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Only try to read from the children if the Xml element has children.
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				// Skip to the first Xml node which is either the end of the current element (e.g. close tag) or
				// extension data or relationships or roles
				SerializationUtilities.SkipToFirstChild(reader);
				// Extension data is read before the regular child elements, so it must come first
				// inside the element.
				ComponentsDesignerSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);

				// In each pass, base.ReadElements consumes the children it recognizes. If the
				// reader is still on an element afterwards, that element is unknown. The loop
				// stops on failure, at end of file, or on a non-element node such as the closing
				// tag.
				while (!serializationContext.Result.Failed &&
					!reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					base.ReadElements(serializationContext, element, reader);

					// continue until end of this element 
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						// An unknown child is reported and skipped rather than failing the load,
						// so the next pass can carry on with the following sibling.
						ComponentsDesignerSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}

			// Runs for empty elements too, so that reading moves past the whole OutPortShape
			// element before control returns to the caller.
			SerializationUtilities.Skip(reader);
		}


		/// See base class.
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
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

			// Null is returned when the context has already failed, the reader is not on an
			// element, or the tag matches neither this class nor a registered descendant.
			ModelElement result = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;

				// An exact tag match means the element is an OutPortShape itself rather than a
				// derived class.
				if (string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					result = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					if (this.derivedClasses == null)
					{
						// Built once per serializer instance and reused until Reset clears it.
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					DomainClassInfo info = null;

					// For a descendant tag, creation goes to the serializer registered for that
					// descendant's class id, so the new element gets the descendant's type.
					if (this.derivedClasses.TryGetValue(localName, out info) && info != null)
					{
						OutPortShapeSerializer serializer = serializationContext.Directory.GetSerializer(info.Id) as OutPortShapeSerializer;
						result = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return result;
		}


		/// <summary>
		/// Create a new element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader"><see cref="XmlReader"/>Xml input stream.</param>
		/// <param name="partition">The partition in which the new element is to be created.</param>
		/// <returns>The newly created element.</returns>
		/// <remarks>This should be overridden in derived classes with a call to the respective sibblings partial method.</remarks>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// The element's identity comes from the Id attribute, which is the same attribute
			// Write emits.
			string idString = reader.GetAttribute("Id");
			try
			{
				Guid idValue;
				// A missing or empty Id does not stop loading. A fresh GUID is generated, a
				// MissingId message is logged, and the element is still created with the new id.
				if (string.IsNullOrEmpty(idString))
				{
					idValue = Guid.NewGuid();
					ComponentsDesignerSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, idValue);
				}
				else
				{
					// The Guid constructor throws FormatException for malformed text such as
					// "abc". The catch blocks below turn that into an InvalidPropertyValue message
					// and a null result.
					idValue = new Guid(idString);
				}
				// The id is assigned through a property assignment at construction, so the element
				// carries the parsed or generated GUID.
				return new OutPortShape(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, idValue));
			}
			catch (ArgumentNullException)
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), idString);
				return null;
			}
			catch (FormatException)
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), idString);
				return null;
			}
			catch (OverflowException)
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), idString);
				return null;
			}
		}


		/// <summary>
		/// Only descendants whose implementation class is not abstract, that have a registered
		/// serializer, and that have a non-empty tag name are entered. Add throws ArgumentException
		/// if two of them share a tag name.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClasses = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			DomainClassInfo domainInfo = domainDataDirectory.GetDomainClass(OutPortShape.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> descendants = domainInfo.AllDescendants;

			if (descendants != null)
			{
				foreach (DomainClassInfo descendant in descendants)
				{
					Type implementationClass = descendant.ImplementationClass;

					if (!implementationClass.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendant.Id);

						if (serializer != null)
						{
							string xmlTagName = serializer.XmlTagName;

							if (!string.IsNullOrEmpty(xmlTagName))
							{
								this.derivedClasses.Add(xmlTagName, descendant);
							}
						}
					}
				}
			}
		}


		/// <summary>
		/// Create a new moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader"><see cref="XmlReader"/>Xml input stream.</param>
		/// <param name="sourceRolePlayer">The source role of the relationship.</param>
		/// <param name="relDomainClassId">The domain class id of the relationship.</param>
		/// <param name="partition">The partition in which the moniker element is to be created.</param>
		/// <returns>The created moniker.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// The GUID text is read from the OutPortShapeId attribute through the designer helper.
			string idString = ComponentsDesignerSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);

			// A reference without an id cannot be resolved, so MissingMoniker is logged and no
			// moniker is created.
			if (string.IsNullOrEmpty(idString))
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}

			try
			{
				Guid idValue = new Guid(idString);
				// Round-tripping through Guid normalizes the text to the "D" form that
				// CalculateQualifiedName writes. For example, a braced or upper-case GUID becomes
				// lower-case hyphenated digits without braces, so keys written and read in
				// different forms still match.
				idString = idValue.ToString("D", CultureInfo.CurrentCulture);
				// The key combines the id, the relationship class and OutPortShape's class id, so
				// the reference resolves against this class.
				Moniker moniker = new Moniker(new MonikerKey(idString, relDomainClassId, OutPortShape.DomainClassId, partition.Store), partition.Store);
				moniker.Location = serializationContext.Location;
				// The source position is copied onto the moniker only when the reader can supply
				// line information.
				IXmlLineInfo xmlInfo = reader as IXmlLineInfo;

				if (xmlInfo != null)
				{
					moniker.Line = xmlInfo.LineNumber;
					moniker.Column = xmlInfo.LinePosition;
				}

				return moniker;
			}
			catch (FormatException)
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), idString);
				return null;
			}
			catch (OverflowException)
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), idString);
				return null;
			}
		}


		/// <summary>
		/// Unlike the creation table, this one also includes abstract descendants and keys on
		/// MonikerTagName. Duplicate moniker tag names would make Add throw.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			DomainClassInfo domainInfo = domainDataDirectory.GetDomainClass(OutPortShape.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> descendants = domainInfo.AllDescendants;

			if (descendants != null)
			{
				foreach (DomainClassInfo descendant in descendants)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendant.Id);

					if (serializer != null)
					{
						string xmlTagName = serializer.MonikerTagName;

						if (!string.IsNullOrEmpty(xmlTagName))
						{
							this.derivedClassMonikers.Add(xmlTagName, descendant);
						}
					}
				}
			}
		}


		/// See base class.
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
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

			// The written id is the element's GUID in "D" form, which CreateMonikerInstance later
			// parses and normalizes back into a moniker key.
			string idValue = this.CalculateQualifiedName(serializationContext.Directory, element);
			writer.WriteStartElement(this.MonikerTagName);
			ComponentsDesignerSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, idValue);

			// The moniker element holds only the id attribute and no children.
			writer.WriteEndElement();
		}

		
		/// See base class.
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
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

			// The target namespace and the domain model namespace declarations are written only
			// when root settings supply a namespace.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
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
				// Version.ToString(4) needs all four version components to be defined; otherwise
				// it throws ArgumentException.
				writer.WriteAttributeString("version", rootElementSettings.Version.ToString(4));
			}

			// The Id attribute is written in "D" form, the same form CreateInstance reads back on
			// load.
			writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.CurrentCulture));
			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			// Extensions are written only when root settings are given and nothing has failed so
			// far.
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				ComponentsDesignerSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}

			// After a failure, child elements are left out, but the end tag below is still written
			// so the XML stays balanced.
			if (!serializationContext.Result.Failed)
			{
				base.WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement();
		}


		/// <summary>
		/// Calculate a qualified name for a given element so that it can be resolved later
		/// </summary>
		/// <param name="directory">Domain xml serialization directory</param>
		/// <param name="element">Element to be resolved</param>
		/// <returns>The qualifier string</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new System.ArgumentNullException("directory");
			}

			if (element == null)
			{
				throw new System.ArgumentNullException("element");
			}

			OutPortShape e = element as OutPortShape;

			// The qualified name is just the element's GUID.
			return e.Id.ToString("D", CultureInfo.CurrentCulture);
		}


		/// <summary>
		/// Get default moniker qualifier
		/// </summary>
		/// <param name="directory">Domain xml serialization directory</param>
		/// <param name="element">An element</param>
		/// <returns>Qualifier string</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new System.ArgumentNullException("directory");
			}

			if (element == null)
			{
				throw new System.ArgumentNullException("element");
			}

			// Every element gets an empty qualifier.
			return string.Empty;
		}
	}
}
