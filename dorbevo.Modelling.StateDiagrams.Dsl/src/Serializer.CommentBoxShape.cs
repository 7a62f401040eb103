namespace dorbevo.Modelling.StateDiagrams
{
	using System;
	using System.Collections.Generic;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;

	/// <summary>
	/// Saves and reads  <see cref="T:dorbevo.Modelling.StateDiagrams.CommentBoxShapeBase"/>.
	/// This code must be part of generated code. For simplicity, manual serialization is being used.
	/// </summary>
	public abstract class CommentBoxShapeSerializerBase : AbstractGeometryShapeSerializer
	{
		#region Type specific

		/// <summary>
		/// Dictionary of derived classes
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;

		/// <summary>
		/// Dictionary of derived class monikers
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#endregion // Type specific

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="CommentBoxShapeSerializerBase"/> class.
		/// </summary>
		protected CommentBoxShapeSerializerBase()
		{
		}

		#endregion Constructors

		#region DomainClassXmlSerializer Members

		/// <summary>
		/// Resets the code generation related members.
		/// </summary>
		/// <devdoc>The default does not allow overriding any existing serializer.</devdoc>
		public override void Reset()
		{
			// Both lookup tables are dropped so they are rebuilt against the current domain
			// directory on next use.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;

			base.Reset();
		}

		#region Type Specific

		/// <summary>
		/// A non-localizable tag name for element serialization.
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "CommentBoxShape";
			}
		}

		/// <summary>
		/// A non-localizable moniker tag name for element serialization.
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "CommentBoxShapeMoniker";
			}
		}

		/// <summary>
		/// A non-localizable attribute name that is used inside moniker tag to specify source.
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "Id";
			}
		}

		/// <summary>
		/// Override to create an instance of the correct type.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The XmlReader to read serialized element data from.</param>
		/// <param name="partition">The partition to create the element in.</param>
		/// <returns>ModelElement, or null if the serialized data was malformed.</returns>
		/// <devdoc>
		/// <para>For the following scenario: Model -> ChildX -> ChildY -> ChildZ
		/// The first argument can be ChildZ when deserializing the XmlRootElement.
		/// Default implementation creates the one which was requested from from this serializer.
		/// Derived serializer should override typeof in the constructor to reflect its own type.</para>
		/// <para>This is a good place to read type-specific attributes that should be passed to the constructor.</para>
		/// </devdoc>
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
			ModelElement modelElement = null;

			if (!serializationContext.Result.Failed
				&& !reader.EOF
				&& reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				if (string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					modelElement = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built once per serializer instance on the first unknown tag and
					// reused until Reset clears it, so descendants registered after that first
					// lookup are not seen.
					if (this.derivedClasses == null)
					{
						// we only create it on demand and cache it
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					DomainClassInfo domainClassInfo = null;
					// A tag that no concrete descendant registered is left unmatched, so the
					// method returns null and the caller decides how to report the unknown
					// element.
					if (this.derivedClasses.TryGetValue(localName, out domainClassInfo)
						&& domainClassInfo != null)
					{
						// The cast assumes every serializer registered for a descendant of
						// CommentBoxShapeBase derives from this base; if one does not, the cast
						// yields null and the next call throws NullReferenceException.
						var derivedSerializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as CommentBoxShapeSerializerBase;
						modelElement = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return modelElement;
		}

		/// <summary>
		/// Creates an instance of CommentBoxShape.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The XmlReader to read serialized element data from.</param>
		/// <param name="partition">The partition to create the element in.</param>
		/// <returns>ModelElement, or null if the serialized data was malformed.</returns>
		/// <devdoc>Override this to resolve inheritance levels issues.</devdoc>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			string id = reader.GetAttribute(this.MonikerAttributeName);

			try
			{
				Guid guid;
				// A missing or empty Id still yields an element: a fresh Guid is assigned and a
				// message is logged, so references to the old id from elsewhere in the file will
				// not resolve to it.
				if (string.IsNullOrEmpty(id))
				{
					guid = Guid.NewGuid();
					StateDiagramsSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, guid);
				}
				else
				{
					// Any text that does not parse as a Guid throws FormatException or
					// OverflowException, which are caught below, reported as an invalid Id and
					// turned into a null result.
					guid = new Guid(id);
				}

				return new CommentBoxShape(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, guid));
			}
			catch (ArgumentNullException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), id);
			}
			catch (FormatException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), id);
			}
			catch (OverflowException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), id);
			}

			return null;
		}

		/// <summary>
		/// Constructs a dictionary of derived classes.
		/// </summary>
		/// <param name="serializationContext">The current serialization context.</param>
		/// <param name="domainDataDirectory">The domain data directory to work with.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// CurrentCulture comparison keeps lookups consistent with the culture-sensitive tag
			// match in TryCreateInstance.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// Get the DomainClassInfo for this serializer's domain class (CommentBoxShapeBase) from the directory.
			var domainClass = domainDataDirectory.GetDomainClass(CommentBoxShapeBase.DomainClassId);

			// Get all the descendants of the domain class.
			var allDerivedTypes = domainClass.AllDescendants;

			if (allDerivedTypes != null)
			{
				// For each derived type ...
				foreach (var derivedType in allDerivedTypes)
				{
					// Only for non-abstract classes.
					var implementationClass = derivedType.ImplementationClass;
					// Abstract descendants are skipped because no element of them can be
					// instantiated from a tag.
					if (!implementationClass.IsAbstract)
					{
						// Get the serializer for the derived type from the serialization context.
						DomainClassXmlSerializer xmlSerializer = serializationContext.Directory.GetSerializer(derivedType.Id);
						if (xmlSerializer != null)
						{
							// Get the XmlTagName from the serializer.
							var xmlTagName = xmlSerializer.XmlTagName;

							// It's not required but if the type is not marked as abstract, it must have an XmlTagName specified.
							if (!string.IsNullOrEmpty(xmlTagName))
							{
								// Both the name and type are externally visible. Add them to the XmlTypeMap.
								this.derivedClasses.Add(xmlTagName, derivedType);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Serializes a moniker referencing the element.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The XmlReader to read serialized element moniker data from.</param>
		/// <param name="sourceRolePlayer">Related element in the relationship.</param>
		/// <param name="relDomainClassId">The relationship class id for the source role player.</param>
		/// <param name="partition">The partition to create the moniker in.</param>
		/// <returns>Moniker if it could be created, null otherwise.</returns>
		/// <devdoc>Can be a useful helper for created Create[X]Moniker type overrides of the serializer class, if the serialization of moniker is not simple.</devdoc>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			var qualifier = StateDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
			if (string.IsNullOrEmpty(qualifier))
			{
				StateDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}

			string id = qualifier;
			try
			{
				var guid = new Guid(qualifier);
				// Normalizing to the "D" form (32 hex digits in hyphenated groups, e.g.
				// 00000000-0000-0000-0000-000000000000) makes "{...}" or unhyphenated ids in the
				// file resolve to the same key as the one written by CalculateQualifiedName.
				qualifier = guid.ToString("D", System.Globalization.CultureInfo.CurrentCulture);

				// The moniker is keyed by the normalized id, the relationship and
				// CommentBoxShapeBase.DomainClassId, so it resolves only against comment box
				// shapes.
				var moniker = new Moniker(new MonikerKey(qualifier, relDomainClassId, CommentBoxShapeBase.DomainClassId, partition.Store), partition.Store);
				moniker.Location = serializationContext.Location;
				// Line and column are recorded only when the reader supplies them, so resolution
				// errors can point back into the file.
				var lineInfo = reader as System.Xml.IXmlLineInfo;
				if (lineInfo != null)
				{
					moniker.Line = lineInfo.LineNumber;
					moniker.Column = lineInfo.LinePosition;
				}

				return moniker;
			}
			catch (FormatException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), id);
				return null;
			}
			catch (OverflowException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), id);
				return null;
			}
		}

		/// <summary>
		/// Constructs a dictionary of derived classes.
		/// </summary>
		/// <param name="serializationContext">The current serialization context.</param>
		/// <param name="domainDataDirectory">The domain data directory to work with.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Builds a moniker-tag lookup analogous to the tag lookup; unlike that one it does not
			// skip abstract descendants.
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// Get the DomainClassInfo for this serializer's domain class (CommentBoxShapeBase) from the directory.
			var domainClass = domainDataDirectory.GetDomainClass(CommentBoxShapeBase.DomainClassId);

			// Get all the descendants of the domain class.
			var allDerivedTypes = domainClass.AllDescendants;

			if (allDerivedTypes != null)
			{
				// For each derived type ...
				foreach (var derivedType in allDerivedTypes)
				{
					// Get the serializer for the derived type from the serialization context.
					DomainClassXmlSerializer xmlSerializer = serializationContext.Directory.GetSerializer(derivedType.Id);

					if (xmlSerializer != null)
					{
						// Get the MonikerTagName from the serializer.
						var monikerTagName = xmlSerializer.MonikerTagName;

						if (!string.IsNullOrEmpty(monikerTagName))
						{
							// Both the name and type are externally visible. Add them to the XmlTypeMap.
							this.derivedClassMonikers.Add(monikerTagName, derivedType);
						}
					}
				}
			}
		}

		/// <summary>
		/// Serializes a moniker referencing the element.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element to serialize data from.</param>
		/// <param name="writer">The XmlWriter used to serialize the data into.</param>
		/// <param name="sourceRolePlayer">Related element in the relationship.</param>
		/// <param name="relSerializer">The relationship serializer for the relationship being traversed to serialize this moniker.</param>
		/// <devdoc>Can be a useful helper for Write[X]Moniker type overrides of the serializer class, if the serialization of moniker is not simple.</devdoc>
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

			// The moniker stores the element's id, which CreateMonikerInstance later parses back
			// as a Guid, so the two formats must stay in step.
			var sourceElementName = this.CalculateQualifiedName(serializationContext.Directory, element);

			writer.WriteStartElement(this.MonikerTagName);
			StateDiagramsSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, sourceElementName);
			writer.WriteEndElement();
		}
		#endregion // Type Specific

		#region IDomainModelXmlSerializer Members

		/// <summary>
		/// Write the element and its properties and relationships.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element to serialize data from.</param>
		/// <param name="writer">The XmlWriter used to serialize the data into.</param>
		/// <param name="rootElementSettings">Optional settings for root element.  Specify null to write the element without the root element.</param>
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

			// A namespace is written only for a root element with a target namespace; embedded
			// elements inherit their parent's.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}

			// The version will be null when this is being inlined/embedded in another DF.
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}

			// Write the unique identifier.
			writer.WriteAttributeString("Id", element.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture));

			this.WritePropertiesAsAttributes(serializationContext, element, writer);

			// Serialize any extensions (direct and inlined).
			// These must be written because they might need to be resurrected later when the element is saved again, even if this serializer
			// doesn't know how to resurrect/rehydrate them.
			//
			// If we're not processing rootElementSettings (so we're writing an embedded element)
			// then don't write extensions, because someone up-level is responsible for handling the extensions.
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				StateDiagramsSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}

			// Children are skipped once an earlier step has failed, but the end tag below is still
			// written so the XML stays well formed.
			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement();
		}

		/// <summary>
		/// Write child elements.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element to serialize data from.</param>
		/// <param name="writer">The XmlWriter used to serialize the data into.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// Update this if we subclass something.
			base.WriteElements(serializationContext, element, writer);
		}

		/// <summary>
		/// Read from XmlReader into the serialization context.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element to serialize.</param>
		/// <param name="reader">The XmlReader to read the serialized data from.</param>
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

			// Has processing failed... if so there is not point in reading.
			// Are we still on a parent element as opposed to an empty element.
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				// Process all child elements.
				SerializationUtilities.SkipToFirstChild(reader);

				// Resurrect any extensions first, in case some child elements need those extensions while being resurrected.
				StateDiagramsSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);

				// Each pass must either consume children through ReadElements or skip one
				// unexpected element, otherwise the loop would not advance.
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					this.ReadElements(serializationContext, element, reader);

					// Are we still on an element.
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						StateDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);

						// Skip this element and move to the next one.
						SerializationUtilities.Skip(reader);
					}
				}
			}
			// Moves the reader past the end of this element so the caller continues at the next
			// sibling.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Read additional child elements.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element to serialize data from.</param>
		/// <param name="reader">The XmlReader to read the serialized data from.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
		}

		/// <summary>
		/// Given an element, construct a qualifier.
		/// </summary>
		/// <param name="directory">The directory to lookup serializers from.</param>
		/// <param name="element">The element to serialize data from.</param>
		/// <returns>A string representing the element.</returns>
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

			// Throws NullReferenceException if the element is not a CommentBoxShape, since the
			// cast yields null.
			return (element as CommentBoxShape).Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Given an element, construct a qualifier that is specific to all elements with the same MonikerTagName.
		/// </summary>
		/// <param name="directory">The directory to lookup serializers from.</param>
		/// <param name="element">The element to serialize data from.</param>
		/// <returns>A string representing the element.</returns>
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

			// The empty qualifier means all comment box monikers share one scope and are told
			// apart by id alone.
			return string.Empty;
		}
		#endregion // IDomainModelXmlSerializer Members

		#endregion // DomainClassXmlSerializer Members
	}
}
