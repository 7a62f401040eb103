/*
 * Reads and writes a Component model element as XML for the modelling designer, including its
 * DesignTimeLevel attribute, its extensible property values and three child groups named Ports,
 * Superclass and Components. On load, TryCreateInstance picks the class to create from the
 * element's tag name. It falls back to a lazily built table of the tag names of derived classes.
 * The base read hooks then call ReadPropertiesFromAttributes and ReadElements, and each child
 * group either embeds a full element or relationship or refers to another component through a
 * moniker. On save, Write emits the start tag, any namespace and version data, the attributes,
 * extensions, extensible values and then the child groups, using the same short or full forms that
 * the reader prefers. Qualified names and moniker qualifiers are built by asking the embedding
 * element's serializer, and Reset discards the cached derived-class tables.
 */
#pragma warning disable 1591

namespace dorbevo.Modelling.Components
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Globalization;
	using System.Resources;
	using System.Xml;
	using System.Xml.Serialization;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	/// <summary>
	/// Serializer class ComponentSerializer.
	/// </summary>
	public partial class ComponentSerializer : CommentableSerializer
	{
		#region Member variables

		/// <summary>
		/// Maps the XML tag name of each non-abstract descendant of Component to its class info,
		/// using current-culture key comparison. It stays null until TryCreateInstance first meets
		/// a tag other than its own, and Reset sets it back to null.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps the moniker tag names of Component descendants to their class info. Unlike
		/// derivedClasses, abstract descendants are included here; it is filled by
		/// ConstructDerivedClassMonikersLookupTable and cleared by Reset.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		private XmlSerializer customSerializer = new XmlSerializer( typeof( System.Collections.Generic.List<StereoType> ), Title );

		/// <summary>
		/// Serializes the element's extensible property list with the XmlSerializer, straight into
		/// the currently open component element. Write calls it after the attributes and extensions
		/// and before WriteElements, so the list appears as the first child content.
		/// </summary>
		private void WriteExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings) {
			// The element must implement IExtensiblePropertiesObject; for any other element the
			// as-cast yields null and the next call dereferences it.
			IExtensiblePropertiesObject obj = element as IExtensiblePropertiesObject;
			System.Collections.Generic.List<ExtensiblePropertyInstance> values = obj.GetExtensiblePropertyInstanceValues();
			customExtensiblePropertySerializer.Serialize(writer, values);
		}
		
		/// <summary>
		/// Deserializes a list of extensible property instances from the reader's current position
		/// and hands it to the element. Any exception thrown during deserialization is caught,
		/// which leaves values null so the element is not changed.
		/// </summary>
		private void ReadExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlReader reader) {
			System.Collections.Generic.List<ExtensiblePropertyInstance> values = null;
			try {
				System.Collections.Generic.List<ExtensiblePropertyInstance> v = (System.Collections.Generic.List<ExtensiblePropertyInstance>)customExtensiblePropertySerializer.Deserialize(reader);
				values = v;
				// Deserialize already moves the reader past the end of the list element, so only
				// whitespace is skipped to reach the next sibling, which the following element
				// readers expect to find.
				reader.MoveToContent();
			}
			catch {}
			// Only a list that was read in full replaces the element's values; after a caught
			// exception the element keeps whatever values it already had.
			if (values != null)
				(element as IExtensiblePropertiesObject).SetExtensiblePropertyInstanceValues(values);
		}
		
		/// <summary>
		/// One serializer instance for List&lt;ExtensiblePropertyInstance&gt; is shared by the read
		/// and write paths, so both use the same root element mapping.
		/// </summary>
		private XmlSerializer customExtensiblePropertySerializer = new XmlSerializer( typeof( System.Collections.Generic.List<ExtensiblePropertyInstance> ), Title );
		#endregion

		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="ComponentSerializer"/> class.
		/// </summary>
		public ComponentSerializer()
			: base()
		{
		}

		/// <summary>
		/// Resets the serializer.
		/// </summary>
		public override void Reset()
		{
			// After the base state is reset, clearing both tables makes TryCreateInstance rebuild
			// derivedClasses from the current domain data directory on its next unmatched tag,
			// instead of reusing a mapping built for an earlier context.
			base.Reset();
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}

		#endregion // Construction

		#region Reading

		/// <summary>
		/// Gets the name of the XML tag.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				// Write uses this tag for the element, and TryCreateInstance compares incoming
				// tags against it before it consults derivedClasses; derived serializers supply
				// their own tag, and that tag becomes a key in that table.
				return "component";
			}
		}

		/// <summary>
		/// Gets the name of the moniker tag.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				// WriteMoniker writes this element name, and
				// ConstructDerivedClassMonikersLookupTable uses it as a key for each descendant.
				return "componentMoniker";
			}
		}

		/// <summary>
		/// Gets the name of the moniker.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				// This attribute holds the reference text on moniker elements: WriteMoniker writes
				// it and CreateMonikerInstance reads it back.
				return "name";
			}
		}

		/// <summary>
		/// Read properties from attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element.</param>
		/// <param name="reader">Reader.</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// The base class reads inherited attributes first; if it sets Result.Failed, the guard
			// below skips the component's own attribute entirely.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			Component instance = element as Component;
			if (!serializationContext.Result.Failed)
			{
				// The attribute in the XML is named DesignTimeLevel, but its value is stored in
				// Kind; WritePropertiesAsAttributes uses the same attribute name, so both sides
				// must change together.
				string serializedValue = ComponentsDesignerSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "DesignTimeLevel");
				if (serializedValue != null)
				{
					string resultValue;
					// If the text cannot be converted, IgnoredPropertyValue records a message,
					// Kind keeps its default and reading continues without failing the load.
					if (SerializationUtilities.TryGetValue<string>(serializationContext, serializedValue, out resultValue))
					{
						instance.Kind = resultValue;
					}
					else
					{
						ComponentsDesignerSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "DesignTimeLevel", typeof(string), serializedValue);
					}
				}
			}
		}

		/// <summary>
		/// Read elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element.</param>
		/// <param name="reader">Reader.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// The base class consumes its own child elements first and leaves the reader on the
			// first element it did not handle, which must then be one of this class's groups.
			base.ReadElements(serializationContext, element, reader);
			Component instance = element as Component;
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				ReadChildElements(serializationContext, instance, reader);
			}
		}

		/// <summary>
		/// Loops over sibling elements, comparing names ordinally and case-sensitively. Ports,
		/// Superclass and Components may appear in any order and may repeat. The first unrecognised
		/// name returns with the reader still on it, so an outer reader can handle it.
		/// </summary>
		private static void ReadChildElements(SerializationContext serializationContext, Component element, XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string name = reader.LocalName;
				if (String.CompareOrdinal(name, "Ports") == 0)
				{
					if (!reader.IsEmptyElement)
					{
						// SkipToFirstChild enters the group, and the Read*Instances loop consumes
						// children until a non-element node such as the end tag. Skip then moves
						// past the group's end. An empty element like <Ports/> has no children and
						// is only skipped.
						SerializationUtilities.SkipToFirstChild(reader);
						ReadComponentHasPortsInstances(serializationContext, element, reader);
						SerializationUtilities.Skip(reader);
					}
					else
					{
						SerializationUtilities.Skip(reader);
					}
				}
				else if (String.CompareOrdinal(name, "Superclass") == 0)
				{
					if (!reader.IsEmptyElement)
					{
						SerializationUtilities.SkipToFirstChild(reader);
						ReadGeneralizationInstances(serializationContext, element, reader);
						SerializationUtilities.Skip(reader);
					}
					else
					{
						SerializationUtilities.Skip(reader);
					}
				}
				else if (String.CompareOrdinal(name, "Components") == 0)
				{
					if (!reader.IsEmptyElement)
					{
						SerializationUtilities.SkipToFirstChild(reader);
						ReadComponentReferencesChildrenInstances(serializationContext, element, reader);
						SerializationUtilities.Skip(reader);
					}
					else
					{
						SerializationUtilities.Skip(reader);
					}
				}
				else
				{
					return;
				}
			}
		}

		/// <summary>
		/// Each child is first tried as an embedded port, which is the short form. If
		/// TryCreateInstance does not recognise it as a port, it is tried as a full
		/// ComponentHasPorts relationship element. If neither works, the element is skipped.
		/// </summary>
		private static void ReadComponentHasPortsInstances(SerializationContext serializationContext, Component element, XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				DomainXmlSerializerDirectory directory = serializationContext.Directory;
				// The serializer for the ComponentPort base class may create a derived port type,
				// so the serializer for the instance's actual class is fetched again before its
				// content is read.
				DomainClassXmlSerializer childSerializer = directory.GetSerializer(ComponentPort.DomainClassId);
				ComponentPort childInstance = childSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ComponentPort;
				if (childInstance != null)
				{
					// Adding the port to Ports creates the embedding link before the port's own
					// content is read.
					element.Ports.Add(childInstance);
					DomainClassXmlSerializer serializer = directory.GetSerializer(childInstance.GetDomainClass().Id);
					serializer.Read(serializationContext, childInstance, reader);
				}
				else
				{
					Type knownDerivedType = typeof(ComponentHasPorts);
					DomainRelationshipXmlSerializer knownRelationshipSerializer = directory.GetSerializer( ComponentHasPorts.DomainClassId ) as DomainRelationshipXmlSerializer;
					ComponentHasPorts relationship = knownRelationshipSerializer.TryCreateInstance( serializationContext, reader, element.Partition ) as ComponentHasPorts;
					if (relationship != null)
					{
						// A full-form element of exactly ComponentHasPorts causes an
						// ExpectingShortFormRelationship message, because the writer emits that
						// exact type in short form. It is still read. Derived relationship types
						// are accepted without a message.
						if (relationship.GetType() == knownDerivedType)
						{
							ComponentsDesignerSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(ComponentHasPorts));
						}
						// Only the component end of the relationship is set here; the
						// relationship's own serializer reads the rest of the element.
						DomainRoleInfo.SetRolePlayer(relationship, ComponentHasPorts.ComponentDomainRoleId, element);
						DomainClassXmlSerializer serializer = directory.GetSerializer(relationship.GetDomainClass().Id);
						serializer.Read(serializationContext, relationship, reader);
					}
					else
					{
						// An element that is neither a port nor a relationship is skipped as a
						// whole, and the loop goes on with the next sibling instead of stopping.
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		/// <summary>
		/// Reads the Superclass group, where the full Generalization element is the expected form
		/// and this component is bound as the Superclass role player. A bare moniker is still
		/// accepted, but it causes an ExpectingFullFormRelationship message.
		/// </summary>
		private static void ReadGeneralizationInstances(SerializationContext serializationContext, Component element, XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				DomainXmlSerializerDirectory directory = serializationContext.Directory;
				DomainClassXmlSerializer childSerializer = directory.GetSerializer(Generalization.DomainClassId);
				Generalization childInstance = childSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as Generalization;
				if (childInstance != null)
				{
					DomainRoleInfo.SetRolePlayer(childInstance, Generalization.SuperclassDomainRoleId, element);
					DomainClassXmlSerializer serializer = directory.GetSerializer(childInstance.GetDomainClass().Id);
					serializer.Read(serializationContext, childInstance, reader);
				}
				else
				{
					// The fallback uses the Component serializer to try the element as a moniker.
					// A null moniker means the element is skipped with no link created.
					DomainClassXmlSerializer customSerializer = directory.GetSerializer(Component.DomainClassId);
					Moniker moniker = customSerializer.TryCreateMonikerInstance(serializationContext, reader, element, Generalization.DomainClassId, element.Partition);
					if (moniker != null)
					{
						ComponentsDesignerSerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(Generalization));
						// The link is created with this component as superclass and the moniker
						// assigned as the subclass role player.
						Generalization relationship = new Generalization(element.Partition, new RoleAssignment(Generalization.SuperclassDomainRoleId, element), new RoleAssignment(Generalization.SubclassDomainRoleId, moniker));
						// The moniker element carries nothing more to read, so the whole element
						// is skipped to reach the next sibling.
						SerializationUtilities.Skip(reader);
					}
					else
					{
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		/// <summary>
		/// Reads the Components group in the reverse order of preference from ports. A moniker
		/// reference is tried first, because the writer emits referenced children as monikers. A
		/// full ComponentReferencesChildren element is the fallback, and anything else is skipped.
		/// </summary>
		private static void ReadComponentReferencesChildrenInstances(SerializationContext serializationContext, Component element, XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				DomainXmlSerializerDirectory directory = serializationContext.Directory;
				DomainClassXmlSerializer customSerializer = directory.GetSerializer(Component.DomainClassId);
				Moniker moniker = customSerializer.TryCreateMonikerInstance(serializationContext, reader, element, ComponentReferencesChildren.DomainClassId, element.Partition);
				if (moniker != null)
				{
					// The new link makes this component the parent and the moniker the child; the
					// moniker element itself is then skipped.
					ComponentReferencesChildren relationship = new ComponentReferencesChildren(element.Partition, new RoleAssignment(ComponentReferencesChildren.ParentDomainRoleId, element), new RoleAssignment(ComponentReferencesChildren.ChildDomainRoleId, moniker));
					SerializationUtilities.Skip(reader);
				}
				else
				{
					Type knownDerivedType = typeof(ComponentReferencesChildren);
					DomainRelationshipXmlSerializer knownRelationshipSerializer = directory.GetSerializer( ComponentReferencesChildren.DomainClassId ) as DomainRelationshipXmlSerializer;
					ComponentReferencesChildren relationship = knownRelationshipSerializer.TryCreateInstance( serializationContext, reader, element.Partition ) as ComponentReferencesChildren;
					if (relationship != null)
					{
						if (relationship.GetType() == knownDerivedType)
						{
							// As with ports, the exact relationship type is expected in short
							// moniker form, so a full element of that type is reported but still
							// read. Derived types are read silently.
							ComponentsDesignerSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(ComponentReferencesChildren));
						}
						DomainRoleInfo.SetRolePlayer(relationship, ComponentReferencesChildren.ParentDomainRoleId, element);
						DomainClassXmlSerializer serializer = directory.GetSerializer(relationship.GetDomainClass().Id);
						serializer.Read(serializationContext, relationship, reader);
					}
					else
					{
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		/// <summary>
		/// Create instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Reader.</param>
		/// <param name="partition">Partition.</param>
		/// <returns>Instance of model element or null.</returns>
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
			// Returns null without moving the reader when a failure is already recorded, at end of
			// input, or when the reader is not on an element. Callers such as the child readers
			// take null to mean they should try another form.
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string name = reader.LocalName;
				// For example, tag "component" creates a plain Component. A tag registered by a
				// descendant's serializer goes to that serializer's CreateInstance. Any other tag
				// gives null.
				if (string.Compare(name, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					// Create element of the same type as serializer.
					modelElement = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Look up derived class in domain model.
					if (this.derivedClasses == null)
					{
						// The table is built only once per serializer, on the first unmatched tag,
						// and rebuilt only after Reset.
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClass = null;
					if (this.derivedClasses.TryGetValue(name, out derivedClass) &&
						derivedClass != null)
					{
						// This relies on each descendant's serializer deriving from
						// ComponentSerializer, so that the as-cast yields an object whose
						// CreateInstance can be called.
						ComponentSerializer customSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ComponentSerializer;
						modelElement = customSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return modelElement;
		}

		/// <summary>
		/// Create instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Reader.</param>
		/// <param name="partition">Partition.</param>
		/// <returns>Instance of model element.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// The element is created with default property values and without reading from the
			// reader, so the reader stays on the start tag for the Read call that follows and
			// fills the properties.
			PropertyAssignment[] propertyAssignments = new PropertyAssignment[] {};
			Component instance = new Component(partition, propertyAssignments);
			return instance;
		}

		/// <summary>
		/// Builds derivedClasses from all descendants of Component; Component itself is not added,
		/// since its tag is matched directly in TryCreateInstance. Abstract classes are left out
		/// because they cannot be instantiated, and so are classes with no serializer or an empty
		/// tag. Dictionary.Add throws ArgumentException if two descendants report the same tag
		/// name.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(System.StringComparer.CurrentCulture);
			DomainClassInfo info = domainDataDirectory.GetDomainClass(Component.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> derived = info.AllDescendants;
			if (derived != null)
			{
				foreach (DomainClassInfo derivedClass in derived)
				{
					Type derivedType = derivedClass.ImplementationClass;
					if (derivedType.IsAbstract)
					{
						continue;
					}
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (serializer != null )
					{
						string tagName = serializer.XmlTagName;
						if (!string.IsNullOrEmpty(tagName))
						{
							derivedClasses.Add(tagName, derivedClass);
						}
					}
				}
			}
		}

		/// <summary>
		/// Read activator for moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Reader.</param>
		/// <param name="sourceRolePlayer">Source role player.</param>
		/// <param name="relDomainClassId">Relationship DomainClassId.</param>
		/// <param name="partition">Partition.</param>
		/// <returns>Moniker or null.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// A missing or empty name attribute records a MissingMoniker message and returns null,
			// so the caller treats the element as something other than a moniker.
			string monikerValue = ComponentsDesignerSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
			if (string.IsNullOrEmpty(monikerValue)) {
				ComponentsDesignerSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			// The relationship serializer turns the reference text into a moniker for a Component
			// target. It passes sourceRolePlayer, so the text is interpreted relative to the
			// referring element.
			Moniker moniker =  relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, Component.DomainClassId, monikerValue, partition.Store);
			// The source location, and the line and column when the reader implements
			// IXmlLineInfo, are stored on the moniker so that messages about it can point back
			// into the file.
			moniker.Location = serializationContext.Location;
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			if (lineInfo != null)
			{
				moniker.Line = lineInfo.LineNumber;
				moniker.Column = lineInfo.LinePosition;
			}
			return moniker;
		}

		/// <summary>
		/// Works like ConstructDerivedClassesLookupTable but is keyed on MonikerTagName and does
		/// not skip abstract classes. Add throws on duplicate moniker tag names.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(System.StringComparer.CurrentCulture);
			DomainClassInfo info = domainDataDirectory.GetDomainClass(Component.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> derived = info.AllDescendants;
			if (derived != null)
			{
				foreach (DomainClassInfo derivedClass in derived)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (serializer != null )
					{
						string tagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tagName))
						{
							derivedClassMonikers.Add(tagName, derivedClass);
						}
					}
				}
			}
		}

		#endregion // Reading

		#region Writing

		/// <summary>
		/// Write moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element.</param>
		/// <param name="writer">Writer.</param>
		/// <param name="sourceRolePlayer">Source role player.</param>
		/// <param name="relSerializer">Relationship serializer.</param>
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
				throw new ArgumentNullException(Resources.MissingSourceRolePlayerException);
			}
			if (relSerializer == null)
			{
				throw new ArgumentNullException(Resources.MissingRelSerializerException);
			}
			// The relationship serializer produces the reference text from both ends of the link;
			// CreateMonikerInstance turns that text back into a moniker through
			// MonikerizeReference on load.
			string moniker = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			// The output is a componentMoniker element whose name attribute holds the reference
			// text, which is the shape CreateMonikerInstance expects.
			writer.WriteStartElement(MonikerTagName);
			ComponentsDesignerSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, moniker);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Write.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The instance of ModelElement to serialize.</param>
		/// <param name="writer">Writer.</param>
		/// <param name="rootElementSettings">Settings used to indicate that this element is a root XML element.</param>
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
			// Only a root element with a target namespace gets a namespace-qualified tag and the
			// domain model namespace declarations; nested components are written without a
			// namespace.
			if ((rootElementSettings != null) && !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}
			
			if(rootElementSettings != null && rootElementSettings.Version != null) {
				writer.WriteAttributeString("modelVersion",rootElementSettings.Version.ToString(4));
			}
			
			// Attributes must be written before any child content, because XmlWriter cannot add
			// attributes to an element once a child has been started.
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			// Extensions are written only for a root element, meaning one with settings, and only
			// when no failure has been recorded so far.
			if ((rootElementSettings != null) && !serializationContext.Result.Failed)
			{
				ComponentsDesignerSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}
			
			// The extensible property list is written whether or not a failure has been recorded,
			// and it always comes ahead of the child groups.
			this.WriteExtensiblePropertyValues(serializationContext, element, writer, rootElementSettings);
			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}
			// The end tag is written even after a failure, so the writer's element nesting stays
			// balanced.
			writer.WriteEndElement();
		}

		/// <summary>
		/// Write properties as attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element.</param>
		/// <param name="writer">Writer.</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			Component instance = element as Component;
			if (!serializationContext.Result.Failed)
			{
				string value = instance.Kind;
				// A null Kind is never written. An empty Kind is omitted unless
				// WriteOptionalPropertiesWithDefaultValue is set. For example, Kind "" writes
				// nothing by default, while Kind "Runtime" writes DesignTimeLevel="Runtime".
				if (!serializationContext.Result.Failed && value != null && (serializationContext.WriteOptionalPropertiesWithDefaultValue || (String.CompareOrdinal(value, string.Empty) != 0)))
				{
					ComponentsDesignerSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "DesignTimeLevel", value);
				}
			}
		}

		/// <summary>
		/// Write elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element.</param>
		/// <param name="writer">Writer.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// Base-class child elements are written first, in the same order that ReadElements
			// expects to consume them.
			base.WriteElements(serializationContext, element, writer);
			Component instance = element as Component;
			if (!serializationContext.Result.Failed)
			{
				WriteChildElements(serializationContext, instance, writer);
			}
		}
		
		/// <summary>
		/// Writes the three groups in the order Ports, Superclass, Components. A group is written
		/// only when it has at least one link, so empty groups never appear. Each loop stops at the
		/// first recorded failure but still closes its group element.
		/// </summary>
		private static void WriteChildElements(SerializationContext serializationContext, Component element, XmlWriter writer)
		{
			ReadOnlyCollection<ComponentHasPorts> portLinks = ComponentHasPorts.GetLinksToPorts(element);
			if (!serializationContext.Result.Failed && portLinks.Count > 0)
			{
				writer.WriteStartElement("Ports");
				System.Type knownType = typeof(ComponentHasPorts);
				foreach (ComponentHasPorts relInst in portLinks)
				{
					if (serializationContext.Result.Failed)
					{
						break;
					}
					// Links of exactly ComponentHasPorts are written in short form, as the
					// embedded port element itself, which is the form the reader tries first.
					// Derived link types go through their relationship serializer in full form, so
					// their extra data is kept.
					if (relInst.GetType() != knownType)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(relInst.GetDomainClass().Id);
						serializer.Write(serializationContext, relInst, writer);
					}
					else
					{
						ModelElement childInst = relInst.Port;
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(childInst.GetDomainClass().Id);
						serializer.Write(serializationContext, childInst, writer);
					}
				}
				writer.WriteEndElement();
			}
			// The component's links to its subclasses are written under Superclass, matching the
			// reader, which binds this component as the Superclass role player. Every link is
			// written in full form by its relationship serializer.
			ReadOnlyCollection<Generalization> generalizationLinks = Generalization.GetLinksToSubclasses(element);
			if (!serializationContext.Result.Failed && generalizationLinks.Count > 0)
			{
				writer.WriteStartElement("Superclass");
				foreach (Generalization relInst in generalizationLinks)
				{
					if (serializationContext.Result.Failed)
					{
						break;
					}
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(relInst.GetDomainClass().Id);
					serializer.Write(serializationContext, relInst, writer);
				}
				writer.WriteEndElement();
			}
			ReadOnlyCollection<ComponentReferencesChildren> childLinks = ComponentReferencesChildren.GetLinksToChildren(element);
			if (!serializationContext.Result.Failed && childLinks.Count > 0)
			{
				// The serializer for the exact relationship type is fetched once and passed to
				// WriteMoniker, which uses it to build the reference text for each short-form
				// child.
				DomainRelationshipXmlSerializer knownRelationshipSerializer = serializationContext.Directory.GetSerializer(ComponentReferencesChildren.DomainClassId) as DomainRelationshipXmlSerializer;
				writer.WriteStartElement("Components");
				System.Type knownType = typeof(ComponentReferencesChildren);
				foreach (ComponentReferencesChildren relInst in childLinks)
				{
					if (serializationContext.Result.Failed)
					{
						break;
					}
					if (relInst.GetType() != knownType)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(relInst.GetDomainClass().Id);
						serializer.Write(serializationContext, relInst, writer);
					}
					else
					{
						// Children are referenced rather than embedded, so links of exactly this
						// type write only a moniker to the child, and the reader tries a moniker
						// first. Derived link types are written in full form.
						ModelElement childInst = relInst.Child;
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(childInst.GetDomainClass().Id);
						serializer.WriteMoniker(serializationContext, childInst, writer, element, knownRelationshipSerializer);
					}
				}
				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// Calculate qualified name.
		/// </summary>
		/// <param name="directory">Directory.</param>
		/// <param name="element">Model element.</param>
		/// <returns>String.</returns>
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
			// The qualified name is the component's Name, prefixed by the embedding element's
			// qualified name, which is worked out recursively by that element's serializer. With
			// no embedding element or an empty qualifier, Name "B" gives "B". With qualifier "A",
			// it gives "A.B" if SimpleMonikerResolver.IsFullyQualified("A") is true, otherwise
			// "A::B".
			Component instance = element as Component;
			string name =  instance.Name;
			string embeddingQualifier = null;
			ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement(instance);
			if (embeddingElement != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				embeddingQualifier = serializer.CalculateQualifiedName(directory, embeddingElement);
			}
			if (string.IsNullOrEmpty(embeddingQualifier))
			{
				return string.Format(CultureInfo.CurrentCulture, "{0}", new object[] { name });
			}
			else if (SimpleMonikerResolver.IsFullyQualified(embeddingQualifier))
			{
				return string.Format(CultureInfo.CurrentCulture, "{0}.{1}", new object[] { embeddingQualifier, name });
			}
			else
			{
				return string.Format(CultureInfo.CurrentCulture, "{0}::{1}", new object[] { embeddingQualifier, name });
			}
		}

		/// <summary>
		/// Get moniker qualifier.
		/// </summary>
		/// <param name="directory">Namespace directory.</param>
		/// <param name="element">Model element.</param>
		/// <returns>String.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			// The qualifier is taken from the embedding element's serializer, so components under
			// the same parent share that parent's qualifier. A component with no embedding element
			// gets an empty string.
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			Component instance = element as Component;
			ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement(instance);
			if (embeddingElement != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, embeddingElement);
			}
			return string.Empty;
		}

		#endregion // Writing
	}
}

#pragma warning restore 1591
