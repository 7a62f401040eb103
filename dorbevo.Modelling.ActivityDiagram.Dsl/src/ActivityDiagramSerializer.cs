namespace dorbevo.Modelling.ActivityDiagram
{
	using System;
	using System.Xml;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	/// <summary>
	/// Domain-specific serializer class for ActivityDiagram.
	/// </summary>
	public class ActivityDiagramSerializer : DiagramSerializer
	{
		#region Private data
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion // Private data

		#region Constructor, Reset
		/// <summary>
		/// Default constructor.
		/// </summary>
		public ActivityDiagramSerializer()
		{
		}

		/// <summary>
		/// Override to initialize cache.
		/// </summary>
		public override void Reset()
		{
			// Clearing both caches forces them to be rebuilt against the next context's directory,
			// so stale class-to-tag mappings from an earlier domain model are not reused.
			base.Reset();

			derivedClasses = null;
			derivedClassMonikers = null;
		}
		#endregion // Constructor, Reset

		#region Helper properties
		/// <summary>
		/// This is the default XML tag used to identify instances of the ActivityDiagram class.
		/// If this XML tag is not used within an XML file, reading that file will cause a
		/// call to the <see cref="ActivityDiagramSerializer.TryCreateInstance"/> method,
		/// which will attempt to identify the correct subclass to instantiate.
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return Resources.ActivityDiagramXmlTagName;
			}
		}

		/// <summary>
		/// There is currently no support for monikers for this serializer.
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The empty moniker tag and attribute names mark this class as not referenceable
				// by moniker. They also keep the class out of any moniker lookup built from tag
				// names.
				return string.Empty;
			}
		}

		/// <summary>
		/// There is currently no support for monikers for this serializer.
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}
		#endregion

		#region Read
		/// <summary>
		/// Deserializes the specified reader, and builds a model from the contents.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Parent element.</param>
		/// <param name="reader">XmlReader to deserialize from.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region Check inputs
			if (serializationContext == null)
			{
				throw new ArgumentNullException(Resources.SerializationContextCannotBeNull);
			}
			if (element == null)
			{
				throw new ArgumentNullException(Resources.ElementCannotBeNull);
			}
			if (reader == null)
			{
				throw new ArgumentNullException(Resources.ReaderCannotBeNull);
			}
			#endregion // Check inputs

			// Get property attributes
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			// A failed attribute read stops child parsing. An empty element such as <tag/> has no
			// children and no separate end tag. In both cases control goes straight to the final
			// Skip, which consumes the current node.
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);

				ActivitySerializationHelper serHelper = ActivitySerializationHelper.Instance;
				// Extension data must be the first child, because it is read before the model's
				// own child elements are parsed.
				serHelper.ReadExtensions(serializationContext, element, reader);

				// The loop repeats until a non-element node, normally the end tag, is reached.
				// Each unrecognised element is reported and skipped so the next pass can resume.
				while (!serializationContext.Result.Failed &&
					  !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					// read all child nodes defined by the model that are connected to this element
					ReadElements(serializationContext, element, reader);

					// else report error if unrecognized XML elements are not ignored
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						ActivitySerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						// Skipping the unexpected element is what guarantees progress; without it
						// the loop would see the same element again and never end.
						SerializationUtilities.Skip(reader);
					}
				}
			}

			// Skip end tag
			SerializationUtilities.Skip(reader);
		}
		#endregion // Read

		#region TryCreateInstance
		/// <summary>
		/// <para>Tries to create an instance of a class that could derive from the 
		/// <see cref="ActivityDiagram"/> class.</para>
		/// <para>If the specified reader is on an element whose tag name matches 
		/// <see cref="ActivityDiagramSerializer.XmlTagName"/>, then an instance of the base class 
		/// is created by DSL Tools.</para>
		/// <para>If the specified <paramref name="reader"/> is on a tag that corresponds to
		/// a derived class, then the <see cref="ActivityDiagramSerializer"/> class for that derived
		/// class is used to deserialize the specified <paramref name="reader"/> and create an
		/// instance of that derived class.</para>
		/// </summary>
		/// <param name="serializationContext">The context of the serialization operation.</param>
		/// <param name="reader">XmlReader to deserialize from.</param>
		/// <param name="partition">The partition that the newly created instance will belong to.</param>
		/// <returns>Newly created instance, which could be of a class deriving from the 
		/// <see cref="ActivityDiagram"/> class, or <see langword="null"/> if the 
		/// <paramref name="reader"/> is on an unrecognized XML tag name that does not correspond 
		/// to a domain class deriving from <see cref="ActivityDiagram"/>.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Check inputs
			if (serializationContext == null)
			{
				throw new ArgumentNullException(Resources.SerializationContextCannotBeNull);
			}
			if (reader == null)
			{
				throw new ArgumentNullException(Resources.ReaderCannotBeNull);
			}
			if (partition == null)
			{
				throw new ArgumentNullException(Resources.PartitionCannotBeNull);
			}
			#endregion // Check inputs

			ModelElement newInstance = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string tagName = reader.LocalName;
				// Tag matching uses current-culture comparison, and the lookup table uses the same
				// comparer, so both paths agree on which tags match.
				if (String.Compare(tagName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					newInstance = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built lazily on the first tag that is not the base tag, and it
					// is cached until Reset clears it. It is built from this call's context and
					// partition, so later reads reuse it even if they pass a different directory.
					if (derivedClasses == null)
					{
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					DomainClassInfo derivedClass = null;
					// The lookup value is checked for null as well as the key, so a tag that maps
					// to no class falls through and the method returns null. A recognised derived
					// tag is handed to that class's own serializer, so its CreateInstance builds
					// the subclass rather than an ActivityDiagram.
					if (derivedClasses.TryGetValue(tagName, out derivedClass) &&
						derivedClass != null)
					{
						ActivityDiagramSerializer ser =
							serializationContext.Directory.GetSerializer(derivedClass.Id) as ActivityDiagramSerializer;
						// The cast yields null if the registered serializer for the derived class
						// does not derive from ActivityDiagramSerializer, and this call would then
						// throw NullReferenceException.
						newInstance = ser.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return newInstance;
		}

		/// <summary>
		/// Creates an instance of the <see cref="ActivityDiagram"/> class.
		/// </summary>
		/// <param name="serializationContext">The context of the serialization operation.</param>
		/// <param name="reader">XmlReader to deserialize from.</param>
		/// <param name="partition">The partition that the newly created instance will belong to.</param>
		/// <returns>Newly created instance.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// No property initialisers are needed because the properties are filled afterwards
			// from the element's attributes by Read.
			PropertyAssignment[] newInstanceInitializers = new PropertyAssignment[] { };
			return new ActivityDiagram(partition, newInstanceInitializers);
		}

		/// <summary>
		/// Constructs the <see cref="Dictionary&lt;K,V&gt;"/> object to look up derived classes.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="domainDataDirectory">The <see cref="DomainDataDirectory"/> that contains
		/// the domain classes.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext,
			DomainDataDirectory domainDataDirectory)
		{
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			Guid domainClassId = ActivityDiagram.DomainClassId;
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(domainClassId);
			ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo derivedClass in allDescendants)
				{
					Type implClass = derivedClass.ImplementationClass;
					// Abstract descendants are left out because no instance of them can be created
					// from a tag.
					if (!implClass.IsAbstract)
					{
						DomainClassXmlSerializer ser = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (ser != null)
						{
							string xmlTagName = ser.XmlTagName;
							// A descendant whose serializer has no tag name cannot be reached by
							// tag, so it is not registered.
							if (!String.IsNullOrEmpty(xmlTagName))
							{
								// Add throws ArgumentException if two concrete descendants share
								// an XML tag name, so tag names must be unique across the
								// hierarchy.
								this.derivedClasses.Add(xmlTagName, derivedClass);
							}
						}
					}
				}
			}
		}
		#endregion // TryCreateInstance

		#region Monikers
		/// <summary>
		/// Creates an instance of the <see cref="ActivityDiagram"/> class. 
		/// Overridden to throw a <see cref="NotSupportedException"/>, since monikers are not
		/// supported for this class.
		/// </summary>
		/// <param name="serializationContext">The context of the serialization operation.</param>
		/// <param name="reader">XmlReader to deserialize from.</param>
		/// <param name="sourceRolePlayer">Not used.</param>
		/// <param name="relDomainClassId">Not used.</param>
		/// <param name="partition">Not used.</param>
		/// <returns>Not used.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Monikers are not supported for diagrams, so any attempt to resolve one by moniker
			// fails here.
			throw new NotSupportedException();
		}

		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// This table is never populated by a caller in this class. MonikerTagName is empty
			// here, so subclasses that keep that value would contribute no entries.
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			Guid domainClassId = ActivityDiagram.DomainClassId;
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(domainClassId);
			ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo derivedClass in allDescendants)
				{
					DomainClassXmlSerializer ser = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (ser != null)
					{
						string monikerTagName = ser.MonikerTagName;
						if (!String.IsNullOrEmpty(monikerTagName))
						{
							this.derivedClassMonikers.Add(monikerTagName, derivedClass);
						}
					}
				}
			}
		}
		#endregion // Monikers

		#region Write
		/// <summary>
		/// Writes information about a ModelElement to a monikerized XML fragment. Not supported for
		/// ActivityDiagram instances; this method simply calls CannotMonikerizeElement
		/// serialization message and returns.
		/// <seealso cref="XmlMonikerSerialization.CannotMonikerizeElement"/>
		/// </summary>
		/// <param name="serializationContext">The context of the serialization operation.</param>
		/// <param name="element">ModelElement to be serialized.</param>
		/// <param name="writer">Writer to be serialized to.</param>
		/// <param name="sourceRolePlayer">Not used.</param>
		/// <param name="relSerializer">Not used.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// This reports a serialization message instead of throwing, so writing a reference to
			// a diagram records an error while the write continues.
			ActivitySerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, Resources.ElementString);
			return;
		}

		/// <summary>
		/// Writes ActivityDiagram instance to specified <paramref name="writer"/>.
		/// </summary>
		/// <param name="serializationContext">The context of the serialization operation.</param>
		/// <param name="element">ModelElement to be serialized.</param>
		/// <param name="writer">Writer to be serialized to.</param>
		/// <param name="rootElementSettings">Object containing settings for the root element
		/// that would be generated when this <see cref="ActivityDiagram"/> is generated
		/// as top-level element. This parameter can be passed as <see langword="null"/>
		/// if the <see cref="ActivityDiagram"/> instance is expected to be serialized 
		/// as a non-root element; that is, the serializer generated for the 
		/// <see cref="ActivityDiagram"/> instance should not
		/// place any restrictions on its parent element.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			#region Check inputs
			if (serializationContext == null)
			{
				throw new ArgumentNullException(Resources.SerializationContextCannotBeNull);
			}
			if (element == null)
			{
				throw new ArgumentNullException(Resources.ElementCannotBeNull);
			}
			if (writer == null)
			{
				throw new ArgumentNullException(Resources.WriterCannotBeNull);
			}
			#endregion // Check inputs

			// The namespace and the domain model namespace declarations are written only for a
			// root element with a non-empty target namespace. Otherwise the element is written
			// unqualified.
			if (rootElementSettings != null && !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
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
				writer.WriteAttributeString("schemaVersion", rootElementSettings.Version.ToString(4));
			}

			// Write property attributes for this class
			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			// Extensions are written only when root settings are supplied. A non-root diagram
			// therefore carries no extension block, even though Read will still try to read one.
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				// write child elements
				ActivitySerializationHelper serHelper = ActivitySerializationHelper.Instance;
				serHelper.WriteExtensions(serializationContext, element, writer);
			}

			if (!serializationContext.Result.Failed)
			{
				// Write child elements
				base.WriteElements(serializationContext, element, writer);
			}

			// End start element of the specified element
			writer.WriteEndElement();
		}

		/// <summary>
		/// Calculates the fully qualified name of this element, used as a reference from customized XmlMappings files.
		/// This is the qualified name from this merged model including the name of this element's location, as it relates
		/// to its role as an embedded element of its owner. Overridden to return the monikerized name of the owner of
		/// the element.
		/// </summary>
		/// <param name="directory">Reference to the containing <see cref="DomainXmlSerializerDirectory"/>.</param>
		/// <param name="element">Target <see cref="ModelElement"/>. Must be an ActivityDiagram.</param>
		/// <returns>Qualified name of the owner of the target element.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Check inputs
			if (directory == null)
			{
				throw new ArgumentNullException(Resources.DirectoryCannotBeNull);
			}
			if (element == null)
			{
				throw new ArgumentNullException(Resources.ElementCannotBeNull);
			}
			#endregion // Check inputs

			ActivityDiagram elem = element as ActivityDiagram;
			// If element is not an ActivityDiagram, the as-cast gives null and that null is passed
			// on here.
			ModelElement owner = DomainClassInfo.FindEmbeddingElement(elem);
			// A diagram has no name of its own here, so its qualified name is its embedding
			// owner's name. An unembedded diagram yields an empty string.
			if (owner != null)
			{
				DomainClassXmlSerializer ser = directory.GetSerializer(owner.GetDomainClass().Id);
				return ser.CalculateQualifiedName(directory, owner);
			}
			return string.Empty;
		}

		/// <summary>
		/// Calculates the monikerized qualifier name of ther specified element, used as a reference from customized XmlMappings files.
		/// This is the qualifier name from this merged model including the name of this element's location, as it relates
		/// to its roles to its parent elements via embedding relationships. Overridden to return
		/// the monikerized qualifier name of ther owner of the element.
		/// </summary>
		/// <param name="directory">Reference to the containing <see cref="DomainXmlSerializerDirectory"/>.</param>
		/// <param name="element">Target <see cref="ModelElement"/>. Must be an ActivityDiagram.</param>
		/// <returns>Qualified name of the owner of the target element.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Check inputs
			if (directory == null)
			{
				throw new ArgumentNullException(Resources.DirectoryCannotBeNull);
			}
			if (element == null)
			{
				throw new ArgumentNullException(Resources.ElementCannotBeNull);
			}
			#endregion // Check inputs

			ActivityDiagram elem = element as ActivityDiagram;
			// Like CalculateQualifiedName, this delegates to the owner's serializer and returns an
			// empty string when there is no embedding owner.
			ModelElement owner = DomainClassInfo.FindEmbeddingElement(elem);
			if (owner != null)
			{
				DomainClassXmlSerializer ser = directory.GetSerializer(owner.GetDomainClass().Id);
				return ser.GetMonikerQualifier(directory, owner);
			}
			return string.Empty;
		}
		#endregion // Write
	}

}
