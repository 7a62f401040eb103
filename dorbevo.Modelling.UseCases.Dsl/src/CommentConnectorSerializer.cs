/*
 * Reads and writes a CommentConnector link shape as an XML element through the modeling
 * framework's serializer directory. Read takes attributes first, then extension data, then the
 * child elements the base class handles, and reports and skips any element left over; Write emits
 * the same parts in the same order. TryCreateInstance picks the concrete class from the element's
 * tag name. On the first tag that is not this serializer's own, it builds and caches a table
 * mapping tag names to non-abstract descendants. The connector has no moniker form: the moniker
 * tag and attribute names are empty, CreateMonikerInstance throws, and WriteMoniker reports an
 * error.
 */
#pragma warning disable 1591

namespace dorbevo.Modelling.UseCases
{
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Diagnostics;
	using System.Xml;
	
	public class CommentConnectorSerializer : BinaryLinkShapeSerializer
	{
		
		/// <summary>
		/// Maps the XML tag names of instantiable descendants of CommentConnector to their domain
		/// classes. It stays null until TryCreateInstance meets a foreign tag, and Reset clears it.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps descendant moniker tag names to domain classes. It is filled only by
		/// ConstructDerivedClassMonikersLookupTable and cleared by Reset.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		
		public CommentConnectorSerializer()
		{
		}
		
		public override void Reset()
		{
			base.Reset();
			  // Nulling both tables makes them be rebuilt on next use against the directory of
			  // that later call, rather than keeping entries from an earlier one.
			  derivedClasses = null; 
			  derivedClassMonikers = null; 
		}
		
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				return dorbevo.Modelling.UseCases.Resources.CommentConnectorSerializerXmlTag;
			}
		}
		
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				// Because this name is empty, ConstructDerivedClassMonikersLookupTable adds no
				// entry for a class using this serializer, since it keeps only non-empty tags.
				return string.Empty;
			}
		}
		
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}
		
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if ((serializationContext == null))
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			if ((element == null))
			{
				throw new System.ArgumentNullException("element");
			}
			if ((reader == null))
			{
				throw new System.ArgumentNullException("reader");
			}
			// read attributes 
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// read elements 
			if ((serializationContext.Result.Failed == false))
			{
				// A self-closing element such as <tag/> has no children, so only its attributes
				// are read.
				if ((reader.IsEmptyElement == false))
				{
					// move to first child
					SerializationUtilities.SkipToFirstChild(reader);
					// Extension data is read at the first child, before the base class reads its
					// own elements.
					UseCasesSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
					while (((serializationContext.Result.Failed == false) 
								&& ((reader.EOF == false) 
								&& (reader.NodeType == XmlNodeType.Element))))
					{
						// The base class consumes the child elements it recognizes. If the reader
						// still sits on an element afterward, that element is unknown, so it is
						// reported and skipped, and the loop goes on until end of input, a
						// non-element node or a failure.
						base.ReadElements(serializationContext, element, reader);
						// Skip unknown elements 
						if (((serializationContext.Result.Failed == false) 
									&& ((reader.EOF == false) 
									&& (reader.NodeType == XmlNodeType.Element))))
						{
							UseCasesSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
			}
			// This final Skip runs on every path, including failed reads and empty elements, so
			// the reader is moved on before control returns.
			SerializationUtilities.Skip(reader);
		}
		
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if ((serializationContext == null))
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			if ((reader == null))
			{
				throw new System.ArgumentNullException("reader");
			}
			if ((partition == null))
			{
				throw new System.ArgumentNullException("partition");
			}
			ModelElement retVal = null;
			// If the context has already failed, or the reader is not on an element, the method
			// returns null without creating anything.
			if (((serializationContext.Result.Failed == false) 
						&& ((reader.EOF == false) 
						&& (reader.NodeType == XmlNodeType.Element))))
			{
				String xmlTagName = reader.LocalName;
				// This uses the same current-culture comparison as the lookup table's comparer, so
				// both matches follow one rule.
				if ((string.Compare(xmlTagName, this.XmlTagName, System.StringComparison.CurrentCulture) == 0))
				{
					// if (xmlTagName == this.XmlTagName), no need to go through the derived classes check, we are done
					retVal = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					if ((this.derivedClasses == null))
					{
						// The table is built lazily, and only when the tag is not this
						// serializer's own. A tag matching no descendant also yields null.
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo domainClass = null;
					if ((this.derivedClasses.TryGetValue(xmlTagName, out domainClass) 
								&& (domainClass != null)))
					{
						// The descendant's own serializer creates the instance, so its
						// CreateInstance override decides the concrete type.
						CommentConnectorSerializer derivedSerializer = (serializationContext.Directory.GetSerializer(domainClass.Id) as CommentConnectorSerializer);
						retVal = derivedSerializer.CreateInstance(serializationContext, reader, partition);
						// we don't do any error reporting here because the CreateInstance method is expected to 
						// report any errors and this method returns null anyway when serializationContext.Result.Failed == true
						// this will be false when the provided reader's element  name does not point to a serializer for a derived class of CommentConnector we know what to do with
					}
				}
			}
			return retVal;
		}
		
		/// <summary>
		/// Creates an instance of <see cref="CommentConnector"/> in the given <paramref name="partition"/>. 
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read from.</param>
		/// <param name="partition">Partition to create element in.</param>
		/// <returns>New instance of <see cref="CommentConnector"/>.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// The element is created with no property assignments, so its properties hold their
			// defaults until something assigns them.
			return new CommentConnector(partition, new PropertyAssignment[0]);
		}
		
		/// <summary>
		/// Adds only descendants that are non-abstract, have a registered serializer and have a
		/// non-empty tag. Dictionary.Add throws ArgumentException if two descendants share a tag.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(System.StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(CommentConnector.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;
			if ((allDescendants != null))
			{
				foreach (DomainClassInfo derivedDomainClass in allDescendants)
				{
					// Skip abstract classes, they cannot be instantiated during deserialization
					System.Type implType = derivedDomainClass.ImplementationClass;
					if ((implType.IsAbstract == false))
					{
						DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
						if ((derivedSerializer != null))
						{
							String derivedTagName = derivedSerializer.XmlTagName;
							if ((string.IsNullOrEmpty(derivedTagName) == false))
							{
								this.derivedClasses.Add(derivedTagName, derivedDomainClass);
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// This always throws, matching the empty moniker tag and attribute names.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
				throw new NotSupportedException();
		}
		
		/// <summary>
		/// Unlike the class table, this one includes abstract descendants, and it keys on
		/// MonikerTagName. Here too a duplicate tag makes Add throw.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(System.StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(CommentConnector.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;
			if ((allDescendants != null))
			{
				foreach (DomainClassInfo derivedDomainClass in allDescendants)
				{
					DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
					if ((derivedSerializer != null))
					{
						String derivedTagName = derivedSerializer.MonikerTagName;
						if ((string.IsNullOrEmpty(derivedTagName) == false))
						{
							this.derivedClassMonikers.Add(derivedTagName, derivedDomainClass);
						}
					}
				}
			}
		}
		
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// The error goes into the context's messages instead of being thrown, and no XML is
			// written.
			UseCasesSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, Resources.CommentConnectorSerializerXmlTag);
			return;
		}
		
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if ((serializationContext == null))
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			if ((element == null))
			{
				throw new System.ArgumentNullException("element");
			}
			if ((writer == null))
			{
				throw new System.ArgumentNullException("writer");
			}
			// A namespaced start element and the domain-model namespace declarations are written
			// only when root settings carry a non-empty target namespace; otherwise the start
			// element is unqualified.
			if (((rootElementSettings != null) 
						&& (string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace) == false)))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}
			if (((rootElementSettings != null) 
						&& (rootElementSettings.Version != null)))
			{
				// ToString(4) writes all four parts, for example 1.0.0.0. It throws
				// ArgumentException if the Version lacks build or revision components.
				writer.WriteAttributeString(Microsoft.VisualStudio.Modeling.Diagrams.SerializationConstants.VersionAttribute, rootElementSettings.Version.ToString(4));
			}
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			if (((rootElementSettings != null) 
						&& (serializationContext.Result.Failed == false)))
			{
				// Extensions are written only when root settings are supplied, while Read tries to
				// read them for every non-empty element.
				UseCasesSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}
			if ((serializationContext.Result.Failed == false))
			{
				base.WriteElements(serializationContext, element, writer);
			}
			// The end element is written even after a failure, so every start element written
			// above is closed.
			writer.WriteEndElement();
		}
		
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if ((directory == null))
			{
				throw new System.ArgumentNullException("directory");
			}
			if ((element == null))
			{
				throw new System.ArgumentNullException("element");
			}
			// The qualified name comes from the serializer of the element that embeds this
			// connector. With no embedding element, the result is an empty string.
			CommentConnector instance = (element as CommentConnector);
			ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement(instance);
			if ((embeddingElement != null))
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				return serializer.CalculateQualifiedName(directory, embeddingElement);
			}
			else
			{
				return string.Empty;
			}
		}
		
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if ((directory == null))
			{
				throw new System.ArgumentNullException("directory");
			}
			if ((element == null))
			{
				throw new System.ArgumentNullException("element");
			}
			CommentConnector instance = (element as CommentConnector);
			ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement(instance);
			if ((embeddingElement != null))
			{
				// The qualifier is taken from the embedding element's serializer, the same way
				// CalculateQualifiedName builds its name.
				DomainClassXmlSerializer serializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, embeddingElement);
			}
			else
			{
				return string.Empty;
			}
		}
	}
}
#pragma warning restore 1591
