#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Security.Permissions;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// Serializer class for the ExtendLink domain class.
	/// </summary>
	public class ExtendLinkSerializer : BinaryLinkShapeSerializer 
	{
		#region Constructor, State
		/// <summary>
		/// This is the cache of all derived classes of ExtendLink, keyed by their xml tag name.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;

		/// <summary>
		/// This is the cache of all derived classes of ExtendLink, keyed by their moniker tag name.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// ExtendLinkSerializer Constructor
		/// </summary>
		public ExtendLinkSerializer()
			: base()
		{
		}

		/// <summary>
		/// Reset method for transaction rollback support.
		/// </summary>
		public override void Reset()
		{
			// Both caches are dropped so that a rolled-back transaction cannot leave tag-to-class
			// entries pointing at stale domain data. They are rebuilt on the next lookup.
			derivedClasses = null;
			derivedClassMonikers = null;

			// The base state is reset after the local caches so that the whole serializer returns
			// to its initial state together.
			base.Reset();
		}
		#endregion //Constructor, State

		#region Xml tagname and Moniker helpers
		/// <summary>
		/// Xml tag name associated with ExtendLink
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return modAssy.strExtendLink;
			}
		}

		/// <summary>
		/// Tag name to use for the Moniker element.
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return String.Empty; }
		}

		/// <summary>
		/// Name of the moniker attribute.
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return String.Empty; }
		}
		#endregion //Xml tagname and Moniker helpers

		#region Read methods
		/// <summary>
		/// Read properties and child elements of ExtendLink instance
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">ExtendLink instance to be serialized</param>
		/// <param name="reader">XmlReader to use to read the instance in</param>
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

			// Attributes must be read while the reader is still positioned on the start tag. Child
			// elements are only visited when that step did not fail and the element has content.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				// Extension data is read before the regular child elements, which matches the
				// order in which Write emits them for root elements.
				UseCasesSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
				while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
				{
					ReadElements(serializationContext, element, reader);

					if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
					{
						// Any element that ReadElements leaves unconsumed is reported and skipped,
						// so one unknown child does not end the loop or stall the reader on the
						// same node.
						UseCasesSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
			// This always moves past the current element, whether or not it was empty or reading
			// failed, so the caller's reader ends up on the following sibling.
			SerializationUtilities.Skip(reader);
		}
		#endregion //Read methods

		#region TryCreateInstance methods
		/// <summary>
		/// If this instance serializer can handle the specified reader, creates a new instance of the handled ModelElement.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XmlReader to read instance element data</param>
		/// <param name="partition">Partition in which to create ModelElement</param>
		/// <returns>Model element instance if created; null otherwise.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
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

			ModelElement createdElement = null;
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string localName = reader.LocalName;
				// The comparison is case-sensitive, so a tag differing from XmlTagName only in
				// case falls through to the derived-class lookup. It uses the current culture
				// rather than ordinal rules.
				if (0 == string.Compare(localName, XmlTagName, StringComparison.CurrentCulture))
				{
					createdElement = CreateInstance(serializationContext, reader, partition);
				}
				else
				{	// We are trying to deserialize an element of kind other than ExtendLink

					// The table is built lazily on first use and cached until Reset clears it. It
					// is filled from whatever serializers the context's directory holds at that
					// moment.
					if (null == derivedClasses) // If lookup table has not been constructed yet, construct it
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo implClassInfo = null;
					// A tag that is neither ExtendLink nor a known concrete descendant leaves
					// createdElement null, which tells the caller this serializer cannot handle
					// the element. The reader is not advanced in that case.
					if (derivedClasses.TryGetValue(localName, out implClassInfo) && implClassInfo != null)
					{ // create instance and deserialize using Xml Serializer of kind that supplied tag
						// The cast yields null if the registered serializer for the derived kind
						// is not an ExtendLinkSerializer, and the next line would then throw
						// NullReferenceException. Derived kinds are therefore expected to register
						// serializers that inherit from this class.
						ExtendLinkSerializer serializer = serializationContext.Directory.GetSerializer(implClassInfo.Id) as ExtendLinkSerializer;
						createdElement = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return createdElement;
		}

		/// <summary>
		/// Create an instance of ExtendLink to deserialize the specified xml.
		/// Call this overload when the serializer has already been initialized with context, reader
		/// </summary>
		/// <remarks>
		/// This is a convenience / consistency overload; this class cannot create instances of types other than ExtendLink.
		/// </remarks>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XmlReader to use to read the instance in</param>
		/// <param name="partition">Partition in which to create ExtendLink instance</param>
		/// <returns></returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// The instance is created with no property assignments. Property values are applied
			// afterwards by Read from the element's attributes.
			PropertyAssignment[] propertyAssignments = new PropertyAssignment[0];
			return new ExtendLink(partition, propertyAssignments);
		}
		#endregion //TryCreateInstance methods

		#region ConstructDerivedClassesLookupTable
		/// <summary>
		/// Construct the lookup table mapping element name to DomainClassInfo for all derived classes
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="domainDataDirectory">Domain Data Directory</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Dictionary.Add throws ArgumentException if two concrete descendants report the same
			// tag name, so tag names must be unique across the hierarchy.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture); // case-sensitive
			DomainClassInfo parentDomainClassInfo = domainDataDirectory.GetDomainClass(ExtendLink.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> derivedDomainClasses = parentDomainClassInfo.AllDescendants;
			if (null != derivedDomainClasses)
			{
				foreach (DomainClassInfo domainClass in derivedDomainClasses)
				{
					Type implClass = domainClass.ImplementationClass;
					// Abstract descendants are skipped because they cannot be instantiated.
					// Descendants whose serializer is missing or has an empty tag are also left
					// out, so they can never be matched by tag.
					if (!implClass.IsAbstract)
					{	// Add derived classes to lookup table
						DomainClassXmlSerializer domainClassSerializer = serializationContext.Directory.GetSerializer(domainClass.Id);
						if (null != domainClassSerializer)
						{
							string xmlTagName = domainClassSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(xmlTagName))
							{
								derivedClasses.Add(xmlTagName, domainClass);
							}
						}
					}
				}
			}
		}
		#endregion //ConstructDerivedClassesLookupTable

		#region Moniker Helpers
		/// <summary>
		/// Create a moniker for the specified element.  
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XmlReader to use to read the instance in</param>
		/// <param name="sourceRolePlayer">Source Role player for the link. Might be null.</param>
		/// <param name="relDomainClassId">Id of relationship to be monikerized.</param>
		/// <param name="partition">Partition in which to create the model element</param>
		/// <returns>Moniker instance</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Throw an exception because it should never get here.
			throw new NotSupportedException();
		}

		/// <summary>
		/// This method constructs a lookup table mapping element name to DomainClassInfo for the appropriate kind of Moniker
		/// </summary>
		/// <param name="serializationContext"></param>
		/// <param name="domainDataDirectory"></param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Unlike the XML tag table, this one includes abstract descendants. Because
			// MonikerTagName here is empty, ExtendLink itself would never be added by its own
			// moniker tag.
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture); // case-sensitive
			DomainClassInfo parentDomainClassInfo = domainDataDirectory.GetDomainClass(ExtendLink.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> derivedDomainClasses = parentDomainClassInfo.AllDescendants;
			if (null != derivedDomainClasses)
			{
				foreach (DomainClassInfo domainClass in derivedDomainClasses)
				{
					// Add derived classes to lookup table
					DomainClassXmlSerializer domainClassSerializer = serializationContext.Directory.GetSerializer(domainClass.Id);
					if (null != domainClassSerializer)
					{
						string xmlTagName = domainClassSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(xmlTagName))
						{
							derivedClassMonikers.Add(xmlTagName, domainClass);
						}
					}
				}
			}
		}
		#endregion //Moniker Helpers

		#region Write Methods
		/// <summary>
		/// Write storage for the DomainModel containing ExtendLink instances.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">ExtendLink instance to be serialized</param>
		/// <param name="writer">XmlWriter to write serialized instance to</param>
		/// <param name="sourceRolePlayer">Source role player for this instance</param>
		/// <param name="relSerializer">Serializer for the parent element</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Should never get here because ExtendLink elements are never monikerized.
			// This is a fixed identifier for the error location that is passed through
			// unlocalized. Links of this kind are reported as an error instead of being written by
			// reference.
			string location = "dorbevo.Modelling.UseCases.ExtendLink|UseCasesSerializers|WriteMoniker";
			UseCasesSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, location /*not localizable*/);
		}

		/// <summary>
		/// Write instances of ExtendLink to the specified writer.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">ExtendLink instance to be serialized</param>
		/// <param name="writer">XmlWriter to write serialized instance to</param>
		/// <param name="rootElementSettings">Settings for serializing this element as a root element, or null if not root.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, RootElementSettings rootElementSettings)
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

			// The namespace and its domain-model prefixes are declared only when writing as a root
			// with a target namespace. When embedded, the enclosing document supplies the
			// qualification.
			if (null != rootElementSettings && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
            {
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{	// Just the tag name; embedding elements will add namespace qualification
				writer.WriteStartElement(this.XmlTagName);
			}
			if (null != rootElementSettings && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString(@"dslVersion" /*not localizable*/, rootElementSettings.Version.ToString(4));
			}
			WritePropertiesAsAttributes(serializationContext, element, writer);
			// Extensions are written only for root elements and only if attribute writing
			// succeeded.
			if (null != rootElementSettings && !serializationContext.Result.Failed)
			{	// Only write this for root element; this is the model element
				UseCasesSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}
			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}
			// The end tag is written even after a failure, which keeps the XmlWriter's element
			// nesting balanced.
			writer.WriteEndElement();
		}

		/// <summary>
		/// Calculate the fully qualified name of the specified element.
		/// </summary>
		/// <param name="directory">Directory to use to look up serializer for this element kind</param>
		/// <param name="element">ModelElement for which to calculate the qualified name</param>
		/// <returns>Qualified name</returns>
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

			ExtendLink linkWithAbsolutePath = element as ExtendLink;
			// If the element is not an ExtendLink, the cast yields null and that null is passed
			// straight on. The link's qualified name is borrowed from the element that embeds it;
			// when there is none, an empty string means no qualifier.
			ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement(linkWithAbsolutePath);
			if (null != embeddingElement)
			{	// Embedding element is root, use it to qualify
				DomainClassXmlSerializer embeddingSerializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				return embeddingSerializer.CalculateQualifiedName(directory, embeddingElement);
			}
			return string.Empty;
		}

		/// <summary>
		/// Return the embedding element that should be used to qualify monikers of this element kind
		/// </summary>
		/// <param name="directory">Directory to use to look up serializer for this element kind</param>
		/// <param name="element">ModelElement for which to calculate the qualifier</param>
		/// <returns>Qualifier, Name of the embedding element</returns>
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

			ExtendLink linkWithAbsolutePath = element as ExtendLink;
			// The qualifier is delegated to the embedding element's serializer, so changes to that
			// serializer change how this link is qualified. The result is empty when no embedding
			// element is found.
			ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement(linkWithAbsolutePath);
			if (null != embeddingElement)
			{	// Embedding element is root, use it to qualify
				DomainClassXmlSerializer embeddingSerializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				return embeddingSerializer.GetMonikerQualifier(directory, embeddingElement);
			}
			return string.Empty;
		}
		#endregion //Write Methods
	}
}
#pragma warning restore 1591
