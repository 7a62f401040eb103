namespace dorbevo.Modelling.Components
{
	using Microsoft.VisualStudio.Modeling;
	using System;
	using System.IO;
	using System.ComponentModel;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Diagnostics.CodeAnalysis;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using Microsoft.VisualStudio.Modeling.Validation;
	using System.Xml;

	// *** Begin diagram serialization behavior class ComponentDiagram ***
	/// <summary>
	/// Serializer class for diagram ComponentDiagram
	/// </summary>
	public class ComponentDiagramSerializer : DiagramSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// ComponentDiagram serialization behavior class, constructor
		/// </summary>
		public ComponentDiagramSerializer()
		{
		}

		public override void Reset()
		{
			// Both lookup tables are built lazily from the serializer directory, so they are
			// cleared here and rebuilt on next use against the current directory.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
			base.Reset();
		}

		/// <summary>The name of the serialized root element for this diagram.</summary>
		/// <value>A string containing the name.</value>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This tag is matched exactly when reading, and derived diagram types must use
				// different tags to be found through the lookup table.
				return "componentdiagram";
			}
		}

		/// <summary>The name of the root element ("Class") containing monikers for this relationship.</summary>
		/// <value>A string containing the name.</value>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// We don't support monikerization of 'ComponentDiagram'
				return string.Empty;
			}
		}

		/// <summary>The name of the id or ref attribute whose value is a unique moniker for this element.</summary>
		/// <value>A string containing the name.</value>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// We don't support monikerization of 'ComponentDiagram'
				return string.Empty;
			}
		}

		/// <summary>Loads a model or diagram element from serialized state.</summary>
		/// <param name="serializationContext">The current serialization context for this element.</param>
		/// <param name="element">The model element that is to be saved.</param>
		/// <param name="reader">The reader to load from.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (serializationContext == null) {
				#pragma warning disable 618
				throw new ArgumentNullException("serializationContext");
				#pragma warning restore 618
			}
			if (element == null) {
				#pragma warning disable 618
				throw new ArgumentNullException("element");
				#pragma warning restore 618
			}
			if (reader == null) {
				#pragma warning disable 618
				throw new ArgumentNullException("reader");
				#pragma warning restore 618
			}
			
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// An empty element has no children to skip to, and a failure while reading attributes
			// stops all further reading of this element.
			if ((!serializationContext.Result.Failed && !reader.IsEmptyElement))
			{
				// Extensions are read before the regular child elements, so they must appear first
				// inside the root element.
				SerializationUtilities.SkipToFirstChild(reader);
				ComponentsDesignerSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
				
				// Each pass lets the base read the child elements it knows. Anything still
				// positioned on an element afterwards is unknown; it is reported and skipped so
				// the loop always advances and cannot spin on the same node.
				while ((!((SerializationResult)serializationContext.Result).Failed && (!reader.EOF && (reader.NodeType == XmlNodeType.Element))))
				{
					base.ReadElements(serializationContext, element, reader);
					if ((!serializationContext.Result.Failed && (!reader.EOF && (reader.NodeType == XmlNodeType.Element))))
					{
						ComponentsDesignerSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
			// This runs whether or not the body was read, moving the reader past this element's
			// end so the caller continues at the next sibling.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>Creates an instance from the data in an XML element.</summary>
		/// <param name="serializationContext">The current serialization context for this element.</param>
		/// <param name="reader">The reader to load from.</param>
		/// <param name="partition">The partition into which the new element is to be loaded.</param>
		/// <returns>An instance of this model element, or null if deserialization was aborted.</returns>
		public override ModelElement
			TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
			{
				#pragma warning disable 618
				throw
					#pragma warning restore 618
					new ArgumentNullException("serializationContext");
				#pragma warning disable 618
			}
			#pragma warning restore 618
			if (reader == null)
			{
				#pragma warning disable 618
				throw
					#pragma warning restore 618
					new ArgumentNullException("reader");
				#pragma warning disable 618
			}
			#pragma warning restore 618
			if (partition == null)
			{
				#pragma warning disable 618
				throw
					#pragma warning restore 618
					new ArgumentNullException("partition");
				#pragma warning disable 618
			}
			#pragma warning restore 618
			ModelElement element = null;
			if ((!serializationContext.Result.Failed && (!reader.EOF && (reader.NodeType == XmlNodeType.Element))))
			{
				string readerLocalName = reader.LocalName;
				// An exact culture-sensitive match on the tag creates this diagram type directly,
				// without building the derived-class table.
				if ((String.Compare(readerLocalName, XmlTagName, StringComparison.CurrentCulture) == 0))
				{
					// This is my tag, my diagram. Go for it.
					element = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// This might not be my tag. It could be derived from my type. Find out.
					if (derivedClasses == null)
					{
						// The table is built on first need and kept until Reset.
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo domainClass = null;
							// A null entry is skipped here, so a tag that is not this diagram's
							// and not a known derived tag leaves the result null. The cast below
							// assumes every derived diagram class registers a
							// ComponentDiagramSerializer or subclass; any other serializer type
							// would make the call throw.
							if (derivedClasses.TryGetValue(readerLocalName, out domainClass) && domainClass != null)
					{
						ComponentDiagramSerializer serializer = serializationContext.Directory.GetSerializer(domainClass.Id) as ComponentDiagramSerializer;
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}

		/// <summary>Create an instance of the domain class.</summary>
		/// <param name="serializationContext">The current serialization context for this element.</param>
		/// <param name="reader">The reader to load from.</param>
		/// <param name="partition">The partition into which the new element is to be loaded.</param>
		/// <returns>An instance of this model element, or null if deserialization was aborted.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// The diagram is created with no property values; attributes and children are applied
			// afterwards by Read.
			return new ComponentDiagram(partition, new PropertyAssignment[] { });
		}

		/// <summary>Constructs derived classes lookup table for creating the right model element for a given xml tag.</summary>
		/// <remarks>This function is similar to the one generated for relationship serializers.
		///          It is different in that it does not construct monikers lookup table.</remarks>
		/// <param name="serializationContext">The current serialization context for this element.</param>
		/// <param name="domainDataDirectory">The directory to use when looking up meta data about domain classes.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Tags are compared with the current culture, matching the comparison used against
			// XmlTagName when reading. Add throws on a duplicate tag, so two concrete descendants
			// may never share an XML tag name.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo parentClassInfo = domainDataDirectory.GetDomainClass(ComponentDiagram.DomainClassId);

			ReadOnlyCollection<DomainClassInfo> descendants = parentClassInfo.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo concrete in descendants)
				{
					Type implementationClass = concrete.ImplementationClass;
					// Abstract descendants are left out because they cannot be instantiated from a
					// tag; only concrete classes with a serializer and a non-empty tag become
					// lookup entries.
					if (!implementationClass.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(concrete.Id);
						if (serializer != null)
						{
							string tag = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(tag))
							{
								this.derivedClasses.Add(tag, concrete);
							}
						}
					}
				}
			}
		}

		/// <summary>Create an instance of the moniker from the data in an XML element.</summary>
		/// <param name="serializationContext">The current serialization context for this element.</param>
		/// <param name="reader">The reader to load from.</param>
		/// <param name="sourceRolePlayer">The source element.</param>
		/// <param name="relDomainClassId">The source role id.</param>
		/// <param name="partition">The partition into which the new element is to be loaded.</param>
		/// <returns>An instance of a Moniker, or null if deserialization was aborted.</returns>
		protected override Moniker
			CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Diagrams are never referenced by moniker, so no moniker can be created for them.
			throw new NotSupportedException();
		}

		/// <summary>Constructs the derived classes monikers lookup table for creating the right model element for a given moniker xml tag.</summary>
		/// <remarks>This function is similar to the one generated for relationship serializers.</remarks>
		/// <param name="serializationContext">The current serialization context for this element.</param>
		/// <param name="domainDataDirectory">The directory to use when looking up meta data about domain classes.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Unlike the tag table, abstract descendants are included here, since only the moniker
			// tag name matters. Duplicate moniker tags also throw from Add.
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo parentClassInfo = domainDataDirectory.GetDomainClass(ComponentDiagram.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> descendants = parentClassInfo.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo concrete in descendants)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(concrete.Id);
					if (serializer != null)
					{
						string tag = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tag))
						{
							this.derivedClassMonikers.Add(tag, concrete);
						}
					}
				}
			}
		}

		/// <summary>Saves this element to the moniker during transaction commit.</summary>
		/// <param name="serializationContext">The current serialization context for this element.</param>
		/// <param name="element">The element that is to be monikerized.</param>
		/// <param name="writer">The writer to save to.</param>
		/// <param name="sourceRolePlayer">The source element.</param>
		/// <param name="relSerializer">The serializer for the link.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Writing a moniker only reports an error message and writes nothing to the writer.
			ComponentsDesignerSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ComponentDiagram");
		}

		/// <summary>Saves this element to serialized state (attributes and child elements).</summary>
		/// <param name="serializationContext">The current serialization context for this element.</param>
		/// <param name="element">The element that is to be saved.</param>
		/// <param name="writer">The writer to save to.</param>
		/// <param name="rootElementSettings">Settings for the root model element.  All other element pass null for this parameter.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if (serializationContext == null) {
				#pragma warning disable 618
				throw new ArgumentNullException("serializationContext");
				#pragma warning restore 618
			}
			if (element == null) {
				#pragma warning disable 618
				throw new ArgumentNullException("element");
				#pragma warning restore 618
			}
			if (writer == null) {
				#pragma warning disable 618
				throw new ArgumentNullException("writer");
				#pragma warning restore 618
			}
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				// With a target namespace the root element is written in it and the model's
				// namespace declarations are emitted once here, so nested elements can use
				// prefixes instead of repeating URIs.
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(XmlTagName);
			}
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString("domainLanguageVersion", rootElementSettings.Version.ToString(4));
			}
			
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			// Extensions are written only for the root element, which is the only caller that
			// passes settings, and only if attributes were written without failure.
			if (rootElementSettings != null && !((SerializationResult)serializationContext.Result).Failed)
			{
				ComponentsDesignerSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}
			
			if (!((SerializationResult)serializationContext.Result).Failed)
			{
				base.WriteElements(serializationContext, element, writer);
			}
			// The end element is written even after a failure, keeping the XML balanced for the
			// writer.
			writer.WriteEndElement();
		}

		/// <summary>This function returns a qualifier for this object's moniker that defines its scope.
		///          This function returns the qualified name of the embedding object.</summary>
		/// <param name="directory">The directory being used by the model element xml serializer.</param>
		/// <param name="element">The model element to qualify (currently not used).</param>
		/// <returns>The qualifier for this object's moniker.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null) {
				#pragma warning disable 618
				throw new ArgumentNullException("directory");
				#pragma warning restore 618
			}
			if (element == null) {
				#pragma warning disable 618
				throw new ArgumentNullException("element");
				#pragma warning restore 618
			}
			#pragma warning disable 0219
			ComponentDiagram modelElement = element as ComponentDiagram;
			#pragma warning restore 0219
			// The qualifier comes from the embedding element's own serializer; a diagram that is
			// not embedded gets an empty qualifier.
			ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement(modelElement);
			if (embeddingElement != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);

				return serializer.CalculateQualifiedName(directory, embeddingElement);
			}
			return string.Empty;
		}

		/// <summary>This function returns a qualifier for this object's moniker that defines its scope.
		///          This function returns a null string because the root element serializer does not support monikerization.</summary>
		/// <param name="directory">The directory being used by the model element xml serializer.</param>
		/// <param name="element">The model element to qualify (currently not used).</param>
		/// <returns>The qualifier for this object's moniker.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null) {
				#pragma warning disable 618
				throw new ArgumentNullException("directory");
				#pragma warning restore 618
			}
			if (element == null) {
				#pragma warning disable 618
				throw new ArgumentNullException("element");
				#pragma warning restore 618
			}
			#pragma warning disable 0219
			ComponentDiagram modelElement = element as ComponentDiagram;
			#pragma warning restore 0219
			// Same delegation as CalculateQualifiedName: the qualifier comes from the embedding
			// element, or is empty when there is none.
			ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement(modelElement);
			if (embeddingElement != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, embeddingElement);
			}
			return string.Empty;
		}

	}
	// *** End diagram serialization behavior class ComponentDiagram ***

	/// <summary>
	/// Base serialization class to be derived from in partial ComponentsDesignerSerializationBehavior class
	/// </summary>
	public abstract class ComponentsDesignerSerializationBehaviorBase : DomainXmlSerializationBehavior
	{
		/// <summary>
		/// ComponentsDesignerSerializationBehavior domain model XML namespace.
		/// </summary>
		public const string DomainModelXmlNamespace = "http://www.modeltools.example/dsltools/Components";

		private static List<DomainXmlSerializerDirectoryEntry> serializerTypes;
		private static List<DomainXmlSerializerNamespaceEntry> namespaceEntries;

		/// <summary>
		/// ComponentsDesignerSerializationBehavior domain model serialization direcotry
		/// </summary>
		protected ComponentsDesignerSerializationBehaviorBase()
		{
		}

		/// <summary>
		/// Collection of custom of serializer types.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		protected virtual ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> CustomSerializerTypes
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Returns the collection of all serializer classes in the Domain Specific Language
		/// formatted as a DomainXmlSerializerDirectoryEntry.  This was useful when one particular
		/// Serializer was called from a user defined one.  Currently not being used.
		/// </summary>
		/// <value>The collection.</value>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public override ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> AllSerializers
		{
			get
			{
				// The list is built once and kept in a static field, so it is shared by all
				// instances; CustomSerializerTypes is consulted only on the first call, and later
				// overrides or changes are not seen. The build is not guarded against concurrent
				// first calls.
				if (serializerTypes == null)
				{
					ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> customSerializerTypes = this.CustomSerializerTypes;
					int customSerializerTypesCount = (customSerializerTypes != null) ? customSerializerTypes.Count : 0;
					// 24 is the count of built-in entries added below; with 3 custom types the
					// initial capacity is 27. Keep it in step when entries are added or removed.
					int newTablLength = 24 + customSerializerTypesCount;
					serializerTypes = new List<DomainXmlSerializerDirectoryEntry>(newTablLength);
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(NamedElement.DomainClassId, typeof(NamedElementSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ComponentModel.DomainClassId, typeof(ComponentModelSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Component.DomainClassId, typeof(ComponentSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ComponentPort.DomainClassId, typeof(ComponentPortSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(InPort.DomainClassId, typeof(InPortSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(OutPort.DomainClassId, typeof(OutPortSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Comment.DomainClassId, typeof(CommentSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Commentable.DomainClassId, typeof(CommentableSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Connection.DomainClassId, typeof(ConnectionSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ComponentHasPorts.DomainClassId, typeof(ComponentHasPortsSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ComponentModelHasComments.DomainClassId, typeof(ComponentModelHasCommentsSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ComponentModelHasComponents.DomainClassId, typeof(ComponentModelHasComponentsSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Generalization.DomainClassId, typeof(GeneralizationSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(CommentReferencesSubjects.DomainClassId, typeof(CommentReferencesSubjectsSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ComponentReferencesChildren.DomainClassId, typeof(ComponentReferencesChildrenSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(InPortShape.DomainClassId, typeof(InPortShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(OutPortShape.DomainClassId, typeof(OutPortShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ComponentShape.DomainClassId, typeof(ComponentShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(CommentBoxShapeBase.DomainClassId, typeof(CommentBoxShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ComponentPortShape.DomainClassId, typeof(ComponentPortShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(AssociationLink.DomainClassId, typeof(AssociationLinkSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(GeneralizationLink.DomainClassId, typeof(GeneralizationLinkSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(CommentLink.DomainClassId, typeof(CommentLinkSerializer)));
					// Custom serializers are appended after the built-in ones.
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ComponentDiagram.DomainClassId, typeof(ComponentDiagramSerializer)));
					if (customSerializerTypesCount > 0)
					{
						serializerTypes.AddRange(customSerializerTypes);
					}
				}
				// A read-only wrapper is returned so callers cannot change the shared static list.
				return serializerTypes.AsReadOnly();
			}
		}

		/// <summary>
		/// Returns the collection of DomainXmlNamespaceEntry(s) in this assembly.  The PreHandler
		/// function of this serialization behavior class uses this function to generate the
		/// DomainXmlSerializerDirectory.  That object is passed through the entire deserialization
		/// process so that the right class serializer can be chosen when processing each xml tag.
		/// </summary>
		/// <value>The collection.</value>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public override ReadOnlyCollection<DomainXmlSerializerNamespaceEntry> AllNamespaces
		{
			get
			{
				// Built once and cached statically like the serializer list; the single entry maps
				// the "components" prefix to the domain model type.
				if (namespaceEntries == null)
				{
					namespaceEntries = new List<DomainXmlSerializerNamespaceEntry>();
					namespaceEntries.Add(new DomainXmlSerializerNamespaceEntry("components", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel)));
				}

				return namespaceEntries.AsReadOnly();
			}

		}
	}
}
