using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using System.Diagnostics.CodeAnalysis;
using System.Xml;

namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// Serializer for BinaryLinkShape represented by a ObjectFlowConnector domain class
	/// </summary>
	
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public class ObjectFlowConnectorSerializer : BinaryLinkShapeSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		
		#region OVERRIDE
		/// <summary>
		/// Both lookup tables are dropped so the next read rebuilds them from the directory then in
		/// use.
		/// </summary>
		public override void Reset()
		{
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
			base.Reset();
		}

		/// <summary>
		/// Xml tag name used to serialize the element instance
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get 
			{ 
				return Resources.GetString("dspSerializerXmlTag_ObjectFlowConnector"); 
			}
		}

		/// <summary>
		/// An empty tag means no moniker element is written or recognised for this class;
		/// references to it go through WriteMoniker, which reports an error.
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Derived classes do not have unique monikers
				return string.Empty;
			}
		}

		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get 
			{
				// Derived classes do not have unique monikers
				return string.Empty; 
			}
		}

		/// <summary>
		/// The Read method is used deserialize the element from the Xml file.
		/// </summary>
		/// <param name="serializationContext">The location to report non-fatal deserialization problems.</param>
		/// <param name="element">The element instance to serialize the deserialized data into.</param>
		/// <param name="reader">The input stream to read the serialized form from.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if(serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			if(element == null) { throw new ArgumentNullException("element"); }
			if(reader == null) { throw new ArgumentNullException("reader"); }

			// At entry, reader should be positioned at the opening tag of <ObjectFlowConnector>.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// Read element members
			if ((!serializationContext.Result.Failed) && (!reader.IsEmptyElement))
			{
				// Move to first child
				SerializationUtilities.SkipToFirstChild(reader);

				// Handle element extensions
				ActivitySerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);

				// Each pass hands the current child to the base reader; anything it leaves unread
				// is reported and skipped, so the loop always moves on instead of stopping at one
				// bad element.
				while ((!serializationContext.Result.Failed) && (!reader.EOF && reader.NodeType == XmlNodeType.Element))
				{
					base.ReadElements(serializationContext, element, reader);
					if ((!serializationContext.Result.Failed) && (!reader.EOF && reader.NodeType == XmlNodeType.Element))
					{
						// An unknown child is a non-fatal problem: it is recorded in the context
						// and reading goes on with the next sibling.
						ActivitySerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
			
			// Skip to next sibling
			SerializationUtilities.Skip(reader);
		}

		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if(serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			if(reader == null) { throw new ArgumentNullException("reader"); }
			if(partition == null) { throw new ArgumentNullException("partition"); }

			ModelElement createdInstance = null;
			if ((!serializationContext.Result.Failed) && (!reader.EOF && reader.NodeType == XmlNodeType.Element))
			{
				string nodeName = reader.LocalName;
				if (string.Compare(nodeName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					// We are this element serializer so go ahead and create the instance
					createdInstance = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Make sure we have captured all of the derived classes
					if (derivedClasses == null)
					{
						// The table is built once, on first need, and kept until Reset clears it;
						// the directory passed in on that first call decides its contents for
						// later reads.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					// Check if this node belongs to derived class
					DomainClassInfo domainInfo = null;
					// Only concrete descendants whose serializer reports a non-empty XML tag are
					// in the table, so an unknown tag falls through and null is returned; the
					// caller decides what to do with an unrecognised element.
					if (derivedClasses.TryGetValue(nodeName, out domainInfo) && domainInfo != null)
					{
						// The element found in the xml belongs to one of the derived class of ObjectFlowConnector. Get the 
						// serializer of that derived class and then create an instance of the corresponding class.
						ObjectFlowConnectorSerializer serializer = serializationContext.Directory.GetSerializer(domainInfo.Id) as ObjectFlowConnectorSerializer;
						// The derived serializer is called directly through CreateInstance rather
						// than TryCreateInstance, so it builds its own class without repeating the
						// tag match.
						createdInstance = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return createdInstance;
		}

		/// <summary>
		/// CreateInstance(SerializationContext, XmlReader, Partition) methods are used to create an instance of the element during deserialization.
		/// </summary>
		/// <param name="serializationContext">The location to report non-fatal deserialization problems.</param>
		/// <param name="reader">The input stream to read the serialized form from.</param>
		/// <param name="partition">The partition to store the created sentry object in.</param>
		/// <returns>The instance that was created</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new ObjectFlowConnector(partition);
		}
		
		/// <summary>
		/// Constructs the lookup table to find serializer type associated with the xml tag of the derived class.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Tags compare with the current culture, the same rule TryCreateInstance uses against
			// XmlTagName, so a tag matching here also matches there.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
				DomainClassInfo thisClassInfo = domainDataDirectory.GetDomainClass(ObjectFlowConnector.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> allDescendants = thisClassInfo.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo classInfo in allDescendants)
				{
					// Add only non abstract names
					Type implementationClass = classInfo.ImplementationClass;
					// Abstract descendants cannot be instantiated, so their tags are left out and
					// such elements are never created from XML.
					if (!implementationClass.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(classInfo.Id);
						if (serializer != null)
						{
							string xmlTagName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(xmlTagName))
							{
								// Add the derived class types to the lookup table
								this.derivedClasses.Add(xmlTagName, classInfo);
							}
						}
					}
				}
			}
		}
		#endregion		
		/// <summary>
		/// Monikers are not supported for this element; always throws.
		/// </summary>
		/// <param name="serializationContext">The location to report non-fatal deserialization problems.</param>
		/// <param name="reader">The input stream to read the moniker from.</param>
		/// <param name="sourceRolePlayer">The source role player for the relationship being de-serialized.</param>
		/// <param name="relDomainClassId">Relationship domain class id.</param>
		/// <param name="partition">The partition to store the created sentry object in.</param>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Never reached on a sound load, since the moniker tag name is empty and no moniker
			// element maps to this serializer.
			throw new NotSupportedException();
		}
		
		/// <summary>
		/// Constructs the lookup table to find serializer type associated with the moniker tag of the derived class.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Moniker tags are keyed with the same current-culture comparer as element tags.
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
				DomainClassInfo thisClassInfo = domainDataDirectory.GetDomainClass(ObjectFlowConnector.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> allDescendants = thisClassInfo.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo classInfo in allDescendants)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(classInfo.Id);
					if (serializer != null)
					{
						string monikerTagName = serializer.MonikerTagName;
						// Descendants that inherit this class's empty moniker tag are skipped, so
						// the table holds only classes that define their own moniker tag.
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							// Add the derived class types to the lookup table
							this.derivedClassMonikers.Add(monikerTagName, classInfo);
						}
					}
				}
			}
		}

		/// <summary>
		/// Since our embedding relationships do not have moniker and instead the source role player embeds this element we cannot allow
		/// serialization by moniker
		/// </summary>
		/// <param name="serializationContext"></param>
		/// <param name="element"></param>
		/// <param name="writer"></param>
		/// <param name="sourceRolePlayer"></param>
		/// <param name="relSerializer"></param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			string name = Resources.GetString("dspSerializerElement_ObjectFlowConnector");
			// An error is recorded in the context instead of writing anything, so a relationship
			// that refers to this shape by moniker ends the save as failed.
			ActivitySerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, name);
		}

		/// <summary>
		/// The Write method is used to serialize the element into an Xml file.
		/// </summary>
		/// <param name="serializationContext">The location to report non-fatal deserialization problems.</param>
		/// <param name="element">The element instance to serialize.</param>
		/// <param name="writer">The output stream to write the serialized form to.</param>
		/// <param name="rootElementSettings">Serialization settings for a root model element, or null if the element is being serialized within another element.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if(serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			if(element == null) { throw new ArgumentNullException("element"); }
			if(writer == null) { throw new ArgumentNullException("writer"); }

			// Write the opening tag
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				// If this is a root element, include the namespace ID's for each model in the XML
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				// The domain model namespaces are declared only on the root element, so nested
				// elements can use prefixes without declaring them again.
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}
			// Version if root
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString("version", rootElementSettings.Version.ToString(4));
			}

			// Write properties
			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			// Extensions are written only for a root element, whereas Read handles them at any
			// depth.
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				// Handle element extensions
				ActivitySerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}
			// Write children elements, if any are defined
			if (!serializationContext.Result.Failed)
			{
				// Children are skipped once the context has failed, but the closing tag below is
				// still written so the XML stays well formed.
				base.WriteElements(serializationContext, element, writer);
			}

			// Write closing tag
			writer.WriteEndElement();
		}

		/// <summary>
		/// Gets the name of this instance of the XmlSerializer.
		/// </summary>
		/// <param name="directory">Directory.</param>
		/// <param name="element">The element instance.</param>
		/// <returns>The qualified name of the given element instance.</returns>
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
			ObjectFlowConnector ident = element as ObjectFlowConnector;
			// The name is taken from the embedding element, since this shape has no name of its
			// own; an element that is not an ObjectFlowConnector passes null here.
			ModelElement embeddedBy = DomainClassInfo.FindEmbeddingElement(ident);
			if (embeddedBy != null)
			{
				// okay found the parent serializer
				DomainClassXmlSerializer parentSerializer = directory.GetSerializer(embeddedBy.GetDomainClass().Id);
				// The qualified name comes from the chain of parents, ending at the first element
				// whose serializer gives its own.
				return parentSerializer.CalculateQualifiedName(directory, embeddedBy);
			}
			// NOTE: Must not return null.
			return string.Empty;
		}

		/// <summary>
		/// Returned by/from <see cref="GetMonikerQualifier"/>    
		/// </summary> 
		/// <param name="directory">Active XmlSerializerDirectory instance</param>
		/// <param name="element">The element to search from</param> 
		/// <returns>The moniker qualifier of the embedding element, or an empty string if there is none.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null) { throw new ArgumentNullException("directory"); }
			if (element == null) { throw new ArgumentNullException("element"); }

			ObjectFlowConnector ident = element as ObjectFlowConnector;
			ModelElement embeddedBy = DomainClassInfo.FindEmbeddingElement(ident);
			if (embeddedBy != null)
			{
				// okay found the parent serializer
				DomainClassXmlSerializer parentSerializer = directory.GetSerializer(embeddedBy.GetDomainClass().Id);
				// The qualifier is taken from the parent in the same way as the qualified name, so
				// both follow the same chain of embedding elements.
				return parentSerializer.GetMonikerQualifier(directory, embeddedBy);
			}
			// NOTE: Must not return null.
			return string.Empty;
		}
		#region Custom Code
		#endregion
	}
}
