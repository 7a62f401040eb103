#pragma warning disable 1591

namespace dorbevo.Modelling.StateDiagrams {
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;


	/// <summary>
	/// Serializes elements of domain class FlowConnector.
	/// </summary>
	[CLSCompliant(false)]
	public abstract class FlowConnectorSerializerBase : BinaryLinkShapeSerializer 
	{
		#region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		protected FlowConnectorSerializerBase()
		{
		}
		#endregion

		#region Methods

		/// <summary>
		/// Resets the serializer and discards the cached lookup tables.
		/// </summary>
		public override void Reset()
		{
			// Both tables are rebuilt lazily on the next lookup, so clearing them here lets a
			// reset serializer see a changed domain directory.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
			base.Reset();
		}
		#endregion

		#region Methods overridden from DomainXmlSerializer

		/// <summary>
		/// Gets the XmlTagName property.
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get 
			{
				return Res.GetString( Microsoft.VisualStudio.Modeling.Diagrams.DiagramsUISR.CodeGenFlowConnectorXmlTag);
			}
		}

		/// <summary>
		/// Gets the MonikerTagName property.
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get 
			{
				// An empty moniker tag and attribute mean connectors are never written or read by
				// reference; the moniker lookup table also ignores classes with an empty tag.
				return string.Empty;
			}
		}

		/// <summary>
		/// Gets the MonikerAttributeName property.
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get 
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Read internal domain properties, relationships and extensions.
		/// </summary>
		/// <param name="serializationContext">The serialization context associated with this operation.</param>
		/// <param name="element">The in-memory model element to read to.</param>
		/// <param name="reader">The XmlReader that contains the xml.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException(Res.GetString(DomainModelingSerializationResources.ErrorSerializationContext));
			}
			if (element == null)
			{
				throw new System.ArgumentNullException(Res.GetString(DomainModelingSerializationResources.ErrorElement));
			}
			if (reader == null)
			{
				throw new System.ArgumentNullException(Res.GetString(DomainModelingSerializationResources.ErrorReader));
			}

			// Attributes are read first; if that reports failure, child content is not parsed, but
			// the element is still skipped below so the reader ends past it.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					// Move to the first child element if any
					SerializationUtilities.SkipToFirstChild(reader);

					// Read the extensions
					StateDiagramsSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);

					// Each pass lets ReadElements consume what it recognises; anything still
					// positioned on an element afterwards is reported as unexpected and skipped,
					// so the loop always advances and cannot spin on an unknown child.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						this.ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							StateDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
			}
			// Leaves the reader after the end of this element whether reading succeeded, failed or
			// the element was empty.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Returns an uninitialized element of the same type as this serializer.
		/// </summary>
		/// <param name="serializationContext">The serialization context associated with this operation.</param>
		/// <param name="reader">The XmlReader that contains the xml.</param>
		/// <param name="partition">The partition that should contain the new element.</param>
		/// <returns>A new instance of this serializer.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException(Res.GetString(DomainModelingSerializationResources.ErrorSerializationContext));
			}
			if (reader == null)
			{
				throw new System.ArgumentNullException(Res.GetString(DomainModelingSerializationResources.ErrorReader));
			}
			if (partition == null)
			{
				throw new System.ArgumentNullException(Res.GetString(DomainModelingSerializationResources.ErrorPartition));
			}

			ModelElement element = null;
			// Nothing is created when an earlier step failed or the reader is not on an element
			// start.
			if (!serializationContext.Result.Failed && !(reader.EOF || reader.NodeType != XmlNodeType.Element))
			{
				string xmlName = reader.LocalName;
				// The exact tag creates a FlowConnector here; any other tag is looked up among the
				// concrete descendants, and an unknown tag leaves the result null so the caller
				// can try another serializer.
				if (string.Compare(xmlName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Find the element's actual class - ie one of the derived classes
					if (this.derivedClasses == null)
					{
						// We defer constructing the lookup table until we need it
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					DomainClassInfo elementClass = null;
					// A tag missing from the table yields null rather than an exception. The cast
					// below assumes every registered descendant serializer derives from this base;
					// a serializer of another type would give null and fail on the call.
					if (this.derivedClasses.TryGetValue(xmlName, out elementClass) && elementClass != null)
					{
						FlowConnectorSerializerBase serializer = serializationContext.Directory.GetSerializer(elementClass.Id) as FlowConnectorSerializerBase;
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return element;
		}
		#endregion

		#region Methods overridden from DomainClassXmlSerializer

		/// <summary>
		/// Override <see cref="ReadElements"/>
		/// </summary>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
		}
		/// <summary>
		/// Creates a new instance of the XML serializer's domain class and ties it in to the specified partition.
		/// </summary>
		/// <param name='serializationContext'>The serialization context associated with this operation.</param>
		/// <param name='reader'>The XmlReader that contains the xml.</param>
		/// <param name='partition'>The partition to tie the created instance into.</param>
		protected override ModelElement CreateInstance(SerializationContext /*!*/serializationContext, XmlReader /*!*/reader, Partition /*!*/partition)
		{
			return new FlowConnector(partition);
		}

		#endregion
		#region Helper methods

		#region Derived Classes lookup table methods

		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
            // Keys are tag names compared with the current culture, matching the comparison used
            // in TryCreateInstance. Two descendants with the same tag make Add throw.
            this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo item = domainDataDirectory.GetDomainClass(FlowConnectorBase.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> descendants = item.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo derivedClassInfo in descendants)
				{
					// We have to filter out derived classes that are abstract.
					Type derivedClassType = derivedClassInfo.ImplementationClass;
					// Abstract descendants are skipped because they cannot be instantiated from a
					// tag.
					if (!derivedClassType.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
						if (serializer != null)
						{
							string xmlTagName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(xmlTagName))
							{
								// Only serializers that report a non-empty tag are registered, so
								// a class with an empty tag can never be created by lookup.
								this.derivedClasses.Add(xmlTagName, derivedClassInfo);
							}
						}
					}
				}
			}
		}
		#endregion
		#region Monikers methods

		/// <summary>
		/// Creates a new instance of the element handled by this serializer, and returns a Moniker to it.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Connectors cannot be created from a moniker, matching the empty moniker tag name.
			throw new NotSupportedException();
		}

		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Unlike the tag table, this one keeps abstract descendants, since a moniker names an
			// existing element and creates nothing.
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo item = domainDataDirectory.GetDomainClass(FlowConnectorBase.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> descendants = item.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo derivedClassInfo in descendants)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (serializer != null)
					{
						string monikerTagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							this.derivedClassMonikers.Add(monikerTagName, derivedClassInfo);
						}
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Serializes a moniker.
		/// Derived classes that need a Moniker should override this method.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Writing a moniker only records an error in the context; no XML is emitted.
			StateDiagramsSerializationBehaviorSerializationMessages.CannotMonikerizeElement( serializationContext, Res.GetString( Microsoft.VisualStudio.Modeling.Diagrams.DiagramsUISR.CodeGenFlowConnectorXmlTag ) );
		}

		/// <summary>
		/// Serializes this element using the defined schema.
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException(Res.GetString(DomainModelingSerializationResources.ErrorSerializationContext));
			}
			if (element == null)
			{
				throw new System.ArgumentNullException(Res.GetString(DomainModelingSerializationResources.ErrorElement));
			}
			if (writer == null)
			{
				throw new System.ArgumentNullException(Res.GetString(DomainModelingSerializationResources.ErrorWriter));
			}

			// A target namespace is written only for a root element, together with the model
			// namespace declarations.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}

			// Write the version
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				// ToString(4) writes all four version parts, for example 1.0.0.0.
				writer.WriteAttributeString("Version", rootElementSettings.Version.ToString(4));
			}
        
			this.WritePropertiesAsAttributes(serializationContext, element, writer);

			// Extensions are written only when root settings are supplied, so nested connectors
			// carry none.
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				StateDiagramsSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}

			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}
			// The end element is written even after a failure, keeping the XML balanced.
			writer.WriteEndElement();
		}
		/// <summary>
		/// Serializes properties and relationships as elements for domain class FlowConnector.
		/// </summary>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
		}

		#endregion

		#region Embedding methods

		/// <summary>
		/// Returns the qualified name for element, which is its full hierarchy
		/// </summary>
		/// <param name="directory">The DomainXmlSerializerDirectory to use while trying to compute the qualified name</param>
		/// <param name="element">The element</param>
		/// <returns>The qualified name</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new System.ArgumentNullException(Res.GetString(DomainModelingSerializationResources.ErrorSerializationContext));
			}
			if (element == null)
			{
				throw new System.ArgumentNullException(Res.GetString(DomainModelingSerializationResources.ErrorElement));
			}
			FlowConnector relationship = element as FlowConnector;
			// The qualified name is the owner's, since a connector has no name of its own; with no
			// embedding owner the result is an empty string.
			ModelElement owner = DomainClassInfo.FindEmbeddingElement(relationship);
			if (owner != null)
			{
				// Assumes a serializer is registered for the owner's class; otherwise the next
				// call fails on null.
				DomainClassXmlSerializer serializer = directory.GetSerializer(owner.GetDomainClass().Id);
				return serializer.CalculateQualifiedName(directory, owner);
			}
			return string.Empty;
		}

		/// <summary>
		/// Returns the codegen qualifier for element, which is its containing element's moniker 
		/// </summary>
		/// <param name="directory">The DomainXmlSerializerDirectory to use while trying to compute the qualified name</param>
		/// <param name="element">The element</param>
		/// <returns>The qualified name</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new System.ArgumentNullException(Res.GetString(DomainModelingSerializationResources.ErrorSerializationContext));
			}
			if (element == null)
			{
				throw new System.ArgumentNullException(Res.GetString(DomainModelingSerializationResources.ErrorElement));
			}
			FlowConnector relationship = element as FlowConnector;
			// The moniker qualifier is likewise delegated to the embedding owner, and is empty
			// when there is none.
			ModelElement owner = DomainClassInfo.FindEmbeddingElement(relationship);
			if (owner != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(owner.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, owner);
			}
			return string.Empty;
		}
		#endregion

		#region Private fields

		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion
	}
}

#pragma warning restore 1591
