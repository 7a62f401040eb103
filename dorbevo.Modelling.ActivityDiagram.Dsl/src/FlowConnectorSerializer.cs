/*
 * Reads and writes FlowConnector link shapes as XML elements, leaning on the base binary link
 * shape serializer for attributes and recognised child elements. On load, TryCreateInstance
 * matches the current element's tag against this class's tag or, through a lazily built table, a
 * non-abstract subclass's tag, and Read then consumes that element's attributes, extensions and
 * children. On save, Write emits the start tag with an optional namespace and schema version, then
 * attributes, extensions when root settings are given, and children. Moniker references are not
 * supported for this link, and qualified names are taken from whatever element embeds the
 * instance. Reset clears the cached lookup tables so a reused serializer rebuilds them.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Xml;
using System.Collections.ObjectModel;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.Modeling.Diagrams;



namespace dorbevo.Modelling.ActivityDiagram
{
	#region FlowConnectorSerializer

	/// <summary>
	/// Holds two lookup tables that are null until first needed and are cleared again by Reset.
	/// </summary>
	public class FlowConnectorSerializer : Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShapeSerializer
	{
		#region State
		#endregion
		
		#region Constructor
		public FlowConnectorSerializer()
		{
		}
		#endregion
	
		#region Reset
		/// <summary>
		/// Reset state to allow serializer reuse
		/// </summary>
		public override void Reset()
		{
			// Nulling the table makes the next TryCreateInstance rebuild it from the directory it
			// is then given, instead of reusing tag mappings from an earlier run.
			derivedClasses = null;
			derivedClassMonikers = null;
			
			base.Reset();
		}
		#endregion
		
		#region XmlTagName
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				// Read side compares this against reader.LocalName in TryCreateInstance; write
				// side uses it as the element name in Write.
				return "FlowConnector";
			}
		}
		#endregion
		
		#region MonikerTagName
		/// <summary>
		/// Not Used - target domainclass is not usable as a parent element of a serialized schema file
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				// An empty tag name is exactly what the moniker lookup table's IsNullOrEmpty check
				// filters out.
				return string.Empty;
			}
		}
		#endregion
		
		#region MonikerAttributeName
		/// <summary>
		/// Not Used - target domainclass is not usable as a parent element of a serialized schema file
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}
		#endregion

		#region Read methods
	
		/// <summary>
		/// Reads an XML element into a FlowConnector instance.
		/// </summary>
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

			// read in all attributes (including those for base classes)
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
	
			// read in child elements
			if (!serializationContext.Result.Failed)
			{
				// A self-closing element such as <FlowConnector ... /> has no children and no end
				// tag, so reading jumps straight to the final Skip.
				if (!reader.IsEmptyElement)
				{
					// Moves the reader onto the first child so the extension reader and the
					// element loop both start at child content.
					SerializationUtilities.SkipToFirstChild(reader);

					// CodeGen: serialize model extension (if any)
					ActivitySerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);

					// CodeGen: read elements
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						// The base reads the child elements it recognises and stops on the first
						// one it does not.
						base.ReadElements(serializationContext, element, reader);

						// Anything still sitting on an element here is unknown: it is reported and
						// skipped, and the loop keeps going so one stray element does not hide the
						// ones after it.
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							ActivitySerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
			}
			// Runs even after a failure, consuming the end tag or the empty element so the
			// caller's reader sits just past this FlowConnector.
			SerializationUtilities.Skip(reader);
		}
		
		/// <summary>
		/// Determine whether serializer can deserialize XML element; if so return a new instance of the element.
		/// </summary>
		public override Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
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
	
			// Returns null when the reader is not on an element or the load has already failed,
			// which lets the caller try other serializers.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// Exact, culture-sensitive match; for example a tag "FlowConnector" yields a plain
				// FlowConnector.
				if (string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					// Primary DomainClass
					element = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Primary DomainClass is subclassable, maybe localName matches a subclass
					if (this.derivedClasses == null)
					{
						// Built once per serializer lifetime and reused for every later lookup
						// until Reset.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					
					DomainClassInfo derivedClass = null;
					// A tag belonging to a registered subclass is handed to that subclass's
					// serializer, so the created element has the subclass's type; an unmatched tag
					// leaves element null.
					if (this.derivedClasses.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						FlowConnectorSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as FlowConnectorSerializer;
						element = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			
			return element;
		}
		
		#region DerivedClasses Dictionary
	
		/// <summary>
		/// Populates a Dictionary with the tag names of the derived classes
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Dictionary.Add throws ArgumentException if two descendants report the same tag name.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo thisDomainClass = domainDataDirectory.GetDomainClass(FlowConnector.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> descendants = thisDomainClass.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo dc in descendants)
				{
					Type implementationClass = dc.ImplementationClass;
					// Abstract classes cannot be instantiated from XML, so their tags are never
					// registered.
					if (!implementationClass.IsAbstract)
					{
						DomainClassXmlSerializer dcSerializer = serializationContext.Directory.GetSerializer(dc.Id);
						if (dcSerializer != null)
						{
							string dcTagName = dcSerializer.XmlTagName;
							// Descendants whose serializer gives no tag name cannot be matched
							// against an element and are left out.
							if (!string.IsNullOrEmpty(dcTagName))
							{
								this.derivedClasses.Add(dcTagName, dc); 
							}
						}
					}
				}
			}
		}
		#endregion
	
		/// <summary>
		/// CreateInstance - Instantiate the new instance of FlowConnector.
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Created with no property values; Read fills them in afterwards from the attributes
			// and children.
			return new FlowConnector(partition, new PropertyAssignment[]{});
		}
		
		/// <summary>
		/// Not used for link elements
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// This link is never written as a moniker, so there is nothing to rebuild one from.
			throw new NotSupportedException();
		}
		
		#region DerivedClassMonikers Dictionary
		
		/// <summary>
		/// Populates a Dictionary with the moniker tag names of the derived classes
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Same construction as the derived class table, but keyed on each descendant
			// serializer's moniker tag name, with abstract classes included.
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			
			DomainClassInfo thisDomainClass = domainDataDirectory.GetDomainClass(FlowConnector.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> descendants = thisDomainClass.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo dc in descendants)
				{
					DomainClassXmlSerializer dcSerializer = serializationContext.Directory.GetSerializer(dc.Id);
					if (dcSerializer != null)
					{
						string dcMonikerTagName = dcSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(dcMonikerTagName))
						{
							this.derivedClassMonikers.Add(dcMonikerTagName, dc);
						}
					}
				}
			}
		}
		#endregion

		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion

		#region Write methods

		/// <summary>
		/// Write an instance of FlowConnector as a serialized Moniker.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Reports the problem through the serialization context's messages and writes nothing.
			ActivitySerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "FlowConnector");
		}

		/// <summary>
		/// Write an instance of FlowConnector out as XML.
		/// </summary>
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

			// Without root settings or with an empty target namespace, the element is written
			// unqualified.
			if (rootElementSettings == null || String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				// Namespace declarations are added only when a target namespace is supplied.
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			
			
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				// CodeGen: write schema version
				writer.WriteAttributeString("schemaVersion", rootElementSettings.Version.ToString(4));
			}
			
			// Write attributes (in any order)
			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			// Extensions are written only when root settings are passed in and no error has been
			// recorded.
			if (rootElementSettings != null)
			{
				if (!serializationContext.Result.Failed)
				{
					// CodeGen: serialize model extension (if any)
					ActivitySerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
				}
			}

			// Write child elements
			if (!serializationContext.Result.Failed)
			{
				// Children are skipped after a failure, but the end element below is still
				// written, so the start and end tags stay balanced.
				base.WriteElements(serializationContext, element, writer);
			}
			
			writer.WriteEndElement();
		}
		#endregion
		
		
		#region Calculate Qualified Name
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
			
			// Walks up the embedding chain, each level asking its own serializer, until an element
			// with no embedding parent is reached.
			FlowConnector instance = element as FlowConnector;
			ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement((ModelElement)instance);
			if (embeddingElement != null)
			{
				DomainClassXmlSerializer embeddingSerializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				return embeddingSerializer.CalculateQualifiedName(directory, embeddingElement);
			}
			// A connector with no embedding element gets an empty qualified name.
			return string.Empty;
		}
		
		/// <summary>
		/// The Qualifier for the Id in the serialized XML file.
		/// </summary>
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
	
			FlowConnector instance = element as FlowConnector;
			ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement((ModelElement)instance);
			if (embeddingElement != null)
			{
				DomainClassXmlSerializer embeddingSerializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				// Uses the same delegation as CalculateQualifiedName, so an unembedded connector
				// gets an empty qualifier.
				return embeddingSerializer.GetMonikerQualifier(directory, embeddingElement);
			}
			return string.Empty;
		}
		#endregion
	}
	#endregion
}
