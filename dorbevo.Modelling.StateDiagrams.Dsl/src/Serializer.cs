#pragma warning disable 1591

namespace dorbevo.Modelling.StateDiagrams
{
	#region EndPointSerializer
	/// <summary>
	/// EndPoint serializer
	/// </summary>
	public class EndPointSerializer : global::dorbevo.Modelling.StateDiagrams.FlowElementSerializer
	{
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;
		
		private void WriteExtensiblePropertyValues(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			customExtensiblePropertySerializer.Serialize(writer, ((global::dorbevo.Modelling.StateDiagrams.IExtensiblePropertiesObject)element).GetExtensiblePropertyInstanceValues());
		}
		
		private void ReadExtensiblePropertyValues(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			global::System.Collections.Generic.List<global::dorbevo.Modelling.StateDiagrams.ExtensiblePropertyInstance> extensiblePropertyInstances = null;
			try
			{
				// Only a list that deserializes completely is applied. If the XML is missing or
				// malformed, the exception is swallowed and the element keeps its current
				// extensible property values.
				extensiblePropertyInstances = (global::System.Collections.Generic.List<global::dorbevo.Modelling.StateDiagrams.ExtensiblePropertyInstance>)customExtensiblePropertySerializer.Deserialize(reader);
				// This skips whitespace after the deserialized block, so that reading of
				// the remaining content resumes at the next element.
				reader.MoveToContent();
			}
			catch
			{
				// Ignore the exception, so we don't fail on missing ExtensiblePropertyInstance xml
			}
			finally
			{
				// This runs in finally so that values already read are applied on the success
				// path. After a failure the list is still null, so nothing is set.
				if (extensiblePropertyInstances != null)
				{
					((global::dorbevo.Modelling.StateDiagrams.IExtensiblePropertiesObject)element).SetExtensiblePropertyInstanceValues(extensiblePropertyInstances);
				}
			}
		}
		
		/// <summary>
		/// Implements XmlSerializer for ExtensiblePropertyInstance.
		/// </summary>
		private global::System.Xml.Serialization.XmlSerializer customExtensiblePropertySerializer =
			new global::System.Xml.Serialization.XmlSerializer(
				typeof(global::System.Collections.Generic.List<global::dorbevo.Modelling.StateDiagrams.ExtensiblePropertyInstance>),
				"http://schemas.microsoft.com/VisualStudio/2005/DomainBoundCustomProperty");
		/// <summary>
		/// Implements XmlSerializer for StereoType.
		/// </summary>
		private global::System.Xml.Serialization.XmlSerializer customSerializer =
			new global::System.Xml.Serialization.XmlSerializer(
				typeof(global::System.Collections.Generic.List<global::dorbevo.Modelling.StateDiagrams.StereoType>),
				"http://schemas.microsoft.com/VisualStudio/2005/DomainBoundCustomProperty");		/// <summary>
		/// EndPointSerializer Constructor
		/// </summary>
		public EndPointSerializer() : 
				base()
		{
		}
		#region Overrides
		/// <summary>
		/// Resets cached fields from previous execution.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			// The derived-class tables are cached per run. Clearing them forces a rebuild against
			// the next run's directory.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}
		
		
		/// <summary>
		/// Xml Tag Name used to read and write this element.
		/// </summary>
		public override string XmlTagName {[global::System.Diagnostics.DebuggerStepThrough] get { return "endPoint"; } }
		
		
		/// <summary>
		/// Xml Tag Name used to read and write the moniker for this element.
		/// </summary>
		public override string MonikerTagName {[global::System.Diagnostics.DebuggerStepThrough] get { return "endPointMoniker"; } }
		
		/// <summary>
		/// Xml Attribute Name used to read and write the Name of the Moniker for this element.
		/// </summary>
		public override string MonikerAttributeName {[global::System.Diagnostics.DebuggerStepThrough] get { return "name"; } }
		
		
		/// <summary>
		/// Called by serializer to generate the ModelElement corresponding to the specified xml element.
		/// This method should be overridden in only when it is possible for this xml element to
		/// represent more than one domain class as in the case of custom derivations.
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="reader">Xml reader for reading data from serialized model.</param>
		/// <param name="partition">Partition in which the new element is to be created.</param>
		public override global::Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(
				global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
				global::System.Xml.XmlReader reader,
				global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new global::System.ArgumentNullException("reader");
			}
			if (partition == null)
			{
				throw new global::System.ArgumentNullException("partition");
			}
			global::Microsoft.VisualStudio.Modeling.ModelElement element = null;
			// A failed context, end of input, or a non-element node (such as whitespace or a
			// comment) produces null rather than an exception.
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == global::System.Xml.XmlNodeType.Element))
			{
				string elementName = reader.LocalName;
				// The tag is compared by exact, culture-sensitive string comparison. Case or
				// namespace-prefix variants fall through to the derived-class lookup.
				if (string.Compare(elementName, this.XmlTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built lazily on the first tag that is not "endPoint" and is
					// reused until Reset clears it. It depends on the partition's
					// DomainDataDirectory from that first call.
					if (this.derivedClasses == null)
					{
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
					// A tag that no concrete descendant claims leaves element null. Returning null
					// lets the caller treat the node as not an EndPoint instead of failing.
					if (this.derivedClasses.TryGetValue(elementName, out derivedClass) && derivedClass != null)
					{
						// The cast assumes every serializer for a descendant of EndPoint derives
						// from EndPointSerializer. If one does not, serializer is null and the
						// next line throws.
						global::dorbevo.Modelling.StateDiagrams.EndPointSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as global::dorbevo.Modelling.StateDiagrams.EndPointSerializer;
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}
		
		
		/// <summary>
		/// Create a new object of our type using our custom properties to inform initial values.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XmlReader</param>
		/// <param name="partition">Partition in which to create instance.</param>
		protected override global::Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			return new global::dorbevo.Modelling.StateDiagrams.EndPoint(partition, new global::Microsoft.VisualStudio.Modeling.PropertyAssignment[0]);
		}
		#region Derivation Support
		/// <summary>
		/// Constructs the Lookup table for Derived Classes (Derivation support)
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="domainDataDirectory">DomainDataDirectory for the model being serialized in.</param>
		private void ConstructDerivedClassesLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			this.derivedClasses = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo info = domainDataDirectory.GetDomainClass(global::dorbevo.Modelling.StateDiagrams.EndPoint.DomainClassId);
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> allDescendants = info.AllDescendants;
			if (allDescendants != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass in allDescendants)
				{
					global::System.Type domainClass = derivedClass.ImplementationClass;
					// Abstract descendants are skipped because no instance of them can be created
					// from a tag.
					if (!domainClass.IsAbstract) // Actual classes only
					{
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id); // serializer for this derived class.
						if (serializer != null)
						{
							string elementName = serializer.XmlTagName; // This derived class serializer's XmlTag name
							if(!string.IsNullOrEmpty(elementName))
							{
								// Dictionary.Add throws if two concrete descendants share a tag
								// name. Tag names must therefore be unique across the hierarchy.
								this.derivedClasses.Add(elementName, derivedClass);
							}
						}
					}
				}
			}
		}
		#endregion
		/// <summary>
		/// Called by Serializer to create a Moniker for the serialized element.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="reader">Current xml reader</param>
		/// <param name="sourceRolePlayer">The element from which we want to resolve the moniker to get an element.</param>
		/// <param name="relDomainClassId">Relationship between the Sourcer RolePlayer and the Element whose moniker 
		/// we are trying to resolve.</param>
		/// <param name="partition">The partition to which the new element currently belongs.</param>
		protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			string name = global::dorbevo.Modelling.StateDiagrams.StateDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
			// A missing or empty name attribute is reported through the serialization messages.
			// Returning null leaves this reference unresolved without aborting the whole load.
			if (string.IsNullOrEmpty(name))
			{
				global::dorbevo.Modelling.StateDiagrams.StateDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			// The relationship serializer is assumed to exist for relDomainClassId. A null result
			// here would cause a NullReferenceException on the next line.
			global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer;
			global::Microsoft.VisualStudio.Modeling.Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, global::dorbevo.Modelling.StateDiagrams.EndPoint.DomainClassId, name, partition.Store);
			// The file location is recorded, along with the line and column when the reader
			// exposes them, so that later resolution errors can point at the reference.
			moniker.Location = serializationContext.Location;
			global::System.Xml.IXmlLineInfo lineInfo = reader as global::System.Xml.IXmlLineInfo;
			if (lineInfo != null)
			{
				moniker.Line = lineInfo.LineNumber;
				moniker.Column = lineInfo.LinePosition;
			}
			return moniker;
		}
		#region Derivation Support
		/// <summary>
		/// Constructs the Lookup table for Derived Classes Monikers (Derivation support)
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="domainDataDirectory">DomainDataDirectory for the model being serialized in.</param>
		private void ConstructDerivedClassMonikersLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo info = domainDataDirectory.GetDomainClass(global::dorbevo.Modelling.StateDiagrams.EndPoint.DomainClassId);
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> allDescendants = info.AllDescendants;
			if (allDescendants != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass in allDescendants)
				{
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id); // serializer for this derived class.
					if (serializer != null)
					{
						string monikerName = serializer.MonikerTagName; // This derived class serializer's XmlMonikerTag.
						if (!string.IsNullOrEmpty(monikerName))
						{
							// Unlike the element table, this table also includes abstract
							// descendants. Duplicate moniker tag names throw here as well.
							this.derivedClassMonikers.Add(monikerName, derivedClass);
						}
					}
				}
			}
		}
		#endregion
		/// <summary>
		/// Write a reference to the specified element. This method should be used when we are serializing
		/// the relationship from the non-dominant side where we do not write out the containing element.
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="element">The element for whom we need to write out the reference.</param>
		/// <param name="writer">Xml writer for writing data for serialized model.</param>
		/// <param name="sourceRolePlayer">The element in the relationship other than element for whom we need to write the reference.</param>
		/// <param name="relSerializer">The serializer for relationship between this element and sourceRolePlayer.</param>
		public override void WriteMoniker(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}
			if (writer == null)
			{
				throw new global::System.ArgumentNullException("writer");
			}
			if (sourceRolePlayer == null)
			{
				throw new global::System.ArgumentNullException("sourceRolePlayer");
			}
			if (relSerializer == null)
			{
				throw new global::System.ArgumentNullException("relSerializer");
			}
			
			// The relationship serializer decides the text of the reference, for example a
			// qualified name produced by CalculateQualifiedName.
			string monikerName = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element); // Name of the moniker.
            writer.WriteStartElement(this.MonikerTagName);
            global::dorbevo.Modelling.StateDiagrams.StateDiagramsSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, monikerName);
            writer.WriteEndElement();
		}
		/// <summary>
		/// Write one Domain Element to one Ximl Element.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">Element to write.</param>
		/// <param name="writer">Xml writer for writing data for serialized model.</param>
		/// <param name="rootElementSettings">RootElementSettings for serialized model.</param>
		public override void Write(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}
			if (writer == null)
			{
				throw new global::System.ArgumentNullException("writer");
			}
			
            // The schema namespace and the domain model namespace declarations are written only
            // when settings carry a target namespace. Nested elements are written with no
            // namespace.
            if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
            {
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				global::Microsoft.VisualStudio.Modeling.SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
				}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}
						if (rootElementSettings != null && rootElementSettings.Version != null)
		{
			writer.WriteAttributeString("version", rootElementSettings.Version.ToString(4));//The Ximl Serializer uses the major.minor.build.revision format to serialize version numbers.
		}
			WritePropertiesAsAttributes(serializationContext, element, writer);
			// Extensions are written only for root-level writes, which is when rootElementSettings
			// is non-null, and only while no earlier error has occurred.
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				global::dorbevo.Modelling.StateDiagrams.StateDiagramsSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}
			// Extensible property values are written on every write, after the attributes and
			// before the child elements. The reader expects that same order.
			WriteExtensiblePropertyValues(serializationContext, element, writer, rootElementSettings);
	if (!serializationContext.Result.Failed)
	{
		// Child elements are skipped once the context has failed, but the end tag is still written
		// so that the XML stays well formed.
		WriteElements(serializationContext, element, writer);
	}
			// This closes the start element opened above, whichever namespace branch was taken.
			writer.WriteEndElement();
		}
		#endregion
		#region FixupReferences Support
		/// <summary>
		/// Calculates the qualified name of the current element
		/// </summary>
		/// <param name="directory">Xml Serializers Directory..</param>
		/// <param name="element">Element whose qualified name is being resolved.</param>
		public override string CalculateQualifiedName(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			if (directory == null)
			{
				throw new global::System.ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}
			// This assumes the element is an EndPoint. Any other type makes typedElement null, and
			// the next line throws.
			global::dorbevo.Modelling.StateDiagrams.EndPoint typedElement = element as global::dorbevo.Modelling.StateDiagrams.EndPoint;
			string elementName = typedElement.Name;
			string containerMonikerResolver = null;
			// The container's own qualified name prefixes this one, so names are unique only
			// within a StateGraph.
			global::Microsoft.VisualStudio.Modeling.ModelElement container = typedElement.StateGraph;
			if (container != null)
			{
				// avoid non-generated references by looking up exact serializer type
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer containerSerializer = directory.GetSerializer(container.GetDomainClass().Id);
				containerMonikerResolver = containerSerializer.CalculateQualifiedName(directory, container);
			}
			// With no container, or a container that yields no name, the result stands alone, for
			// example EndPoint('Done').
			if (string.IsNullOrEmpty(containerMonikerResolver))
			{
				return string.Format(global::System.Globalization.CultureInfo.CurrentCulture, "EndPoint('{0}')", elementName);
			}
			else
			{
				// A fully qualified container name is joined with "::", otherwise with ".". For
				// example, a container name G gives G.EndPoint('Done').
				if (global::Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.IsFullyQualified(containerMonikerResolver))
				{
					return string.Format(global::System.Globalization.CultureInfo.CurrentCulture, "{0}::EndPoint('{1}')", containerMonikerResolver, elementName);
				}
				else
				{
					return string.Format(global::System.Globalization.CultureInfo.CurrentCulture, "{0}.EndPoint('{1}')", containerMonikerResolver, elementName);
				}
			}
		}
		/// <summary>
		/// Get the qualifier container for the moniker for this element
		/// </summary>
		/// <param name="directory">Xml Serializers Directory.</param>
		/// <param name="element">Element whose qualified name is being resolved.</param>
		public override string GetMonikerQualifier(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			if (directory == null)
			{
				throw new global::System.ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}
			global::dorbevo.Modelling.StateDiagrams.EndPoint typedElement = element as global::dorbevo.Modelling.StateDiagrams.EndPoint;
			global::Microsoft.VisualStudio.Modeling.ModelElement container = typedElement.StateGraph;
			// The qualifier comes entirely from the container. An EndPoint without a StateGraph
			// has an empty qualifier.
			if (container != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer containerSerializer = directory.GetSerializer(container.GetDomainClass().Id);
				return containerSerializer.GetMonikerQualifier(directory, container);
			}
			return string.Empty;
		}
		#endregion
	}
	#endregion
}
#pragma warning restore 1591
