/*
 * Reads and writes InterfaceOperation model elements as XML, on top of the general operation
 * serializer. On read, TryCreateInstance matches the current element tag against this class's tag,
 * or against a table of tags for non-abstract descendant classes that is built on first use.
 * ReadElements then takes the extensible property list before the base reads the nested elements.
 * Write emits the start tag, the root-only namespace, version and extensions, the attributes, the
 * extensible property list and then the nested elements, so the list sits where ReadElements looks
 * for it. References are written and read as moniker elements carrying a name attribute, and
 * qualified names come from the serializer of the embedding element. Both lookup tables are cached
 * on the instance and cleared by Reset.
 */
namespace dorbevo.Modelling.ClassDiagrams
{
	/// <summary>
	/// Custom serializer for InterfaceOperation.
	/// </summary>
	public class InterfaceOperationSerializer : global::dorbevo.Modelling.ClassDiagrams.OperationSerializer
	{
		/// <summary>
		/// Shared by WriteExtensiblePropertyValues and ReadExtensiblePropertyValues, so the list
		/// element that is written has the same name and shape as the one read back; the empty
		/// default namespace keeps it out of the model's target namespace.
		/// </summary>
		private System.Xml.Serialization.XmlSerializer customExtensiblePropertySerializer = new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Generic.List<ExtensiblePropertyInstance>), "");
		private System.Xml.Serialization.XmlSerializer customSerializer = new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Generic.List<StereoType>), "");
		/// <summary>
		/// Maps the XML tag name of each non-abstract descendant class to its domain class info.
		/// Keys compare case-sensitively under the current culture, TryCreateInstance fills the
		/// table on first need, and Reset discards it.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps the moniker tag name of each descendant to its domain class info; unlike
		/// derivedClasses, abstract descendants are included. Reset discards it.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

		private void WriteExtensiblePropertyValues(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::Microsoft.VisualStudio.Modeling.ModelElement element,
			global::System.Xml.XmlWriter writer,
			global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			// The element must implement IExtensiblePropertiesObject, or the call on the null cast
			// result throws. The whole list is written as one XML element at the writer's current
			// position.
			var extensibleObject = element as IExtensiblePropertiesObject;
			this.customExtensiblePropertySerializer.Serialize(writer, extensibleObject.GetExtensiblePropertyInstanceValues());
		}

		private void ReadExtensiblePropertyValues(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::Microsoft.VisualStudio.Modeling.ModelElement element,
			global::System.Xml.XmlReader reader)
		{
			// Stays null if Deserialize throws, so the element's existing extensible property
			// values are left unchanged.
			System.Collections.Generic.List<ExtensiblePropertyInstance> properties = null;
			try
			{
				// Reads one XML-serialized list of extensible property instances at the current
				// reader position, then skips whitespace to the next node.
				properties = (System.Collections.Generic.List<ExtensiblePropertyInstance>)this.customExtensiblePropertySerializer.Deserialize(reader);
				reader.MoveToContent();
			}
			catch
			{
			}
			// The empty catch swallows any deserialization failure, for example when the element
			// holds no such list, so loading carries on with the remaining nested elements.
			if (properties != null)
			{
				(element as IExtensiblePropertiesObject).SetExtensiblePropertyInstanceValues(properties);
			}
		}


		/// <summary>
		/// Class Constructor
		/// </summary>
		public InterfaceOperationSerializer()
			: base()
		{
		}

		/// <summary>
		/// Dropping both tables makes them rebuild from the domain data directory of the next
		/// serialization context, instead of reusing lookups from an earlier one.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}

		#pragma warning disable 1591		
		#region Base method overrides

		/// <summary>
		/// TryCreateInstance compares incoming tags against this value, Write emits it as the
		/// element name, and ConstructDerivedClassesLookupTable uses it as the key when a base
		/// serializer indexes this class.
		/// </summary>
		public override string XmlTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return ("InterfaceOperation");
			}
		}

		/// <summary>
		/// WriteMoniker emits this as the reference element name, and
		/// ConstructDerivedClassMonikersLookupTable uses it as the key when this class is indexed
		/// as a descendant.
		/// </summary>
		public override string MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return ("interfaceOperationMoniker");
			}
		}

		/// <summary>
		/// The attribute that holds the serialized reference, both when WriteMoniker writes it and
		/// when CreateMonikerInstance reads it.
		/// </summary>
		public override string MonikerAttributeName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return ("name");
			}
		}

		#endregion

		#pragma warning restore 1591

		#region InterfaceOperationspecific method overrides

		#region TryCreateInstance method overrides
		/// <summary />
		public override global::Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			System.Xml.XmlReader reader,
			global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new System.ArgumentNullException("reader");
			}
			if (partition == null)
			{
				throw new System.ArgumentNullException("partition");
			}
			global::Microsoft.VisualStudio.Modeling.ModelElement element = null;
			// Returns null without touching the reader once the context has failed, at end of
			// input, or when the reader is not on an element node; the caller then sees no match.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;

				// Compare under the current culture is case-sensitive, so only the exact tag
				// "InterfaceOperation" creates this class directly; "interfaceoperation" falls
				// through to the descendant lookup and, unless a descendant uses that tag, yields
				// null.
				if (string.Compare(localName, this.XmlTagName, System.StringComparison.CurrentCulture) == 0)
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Class names are case sensitive
					if (derivedClasses == null)
					{
						// Built once per serializer until Reset, because scanning every
						// descendant's serializer on each read would repeat the same work.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
					if (derivedClasses.TryGetValue(localName, out derivedClass) &&
						derivedClass != null)
					{
						// The cast lets this code call the protected CreateInstance on another
						// instance, so the descendant's registered serializer has to derive from
						// InterfaceOperationSerializer. The descendant serializer's own override
						// picks the concrete class to create.
						var serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as InterfaceOperationSerializer;
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}
		#endregion
		#region CreateInstance method overrides

		/// <summary />
		protected override global::Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::System.Xml.XmlReader reader,
			global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// The element starts with no property assignments; the attribute and nested element
			// reads that follow fill in its values.
			return new global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation(partition, new global::Microsoft.VisualStudio.Modeling.PropertyAssignment[0]);
		}
		#endregion
		/// <summary>Reads the extensible property list that Write puts before the nested elements.</summary>
		protected override void ReadElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			// Order matters: Write puts the extensible property list before WriteElements output,
			// so it has to be read first, while the reader still sits on it.
			ReadExtensiblePropertyValues(serializationContext, element, reader);
			base.ReadElements(serializationContext, element, reader);
		}
		#region ResolveReferences method overrides

		/// <summary>
		/// Each non-abstract descendant whose serializer exists and reports a non-empty XmlTagName
		/// gets one entry. Dictionary.Add throws ArgumentException if two descendants report the
		/// same tag.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			derivedClasses = new System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			var domainClass = domainDataDirectory.GetDomainClass(global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> descendants = domainClass.AllDescendants;
			if (descendants != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo descendantDomainClass in descendants)
				{
					System.Type type = descendantDomainClass.ImplementationClass;
					// Abstract descendants are skipped because a tag must lead to a class whose
					// serializer can create an instance.
					if (!type.IsAbstract)
					{
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializerForDescendantClass = serializationContext.Directory.GetSerializer(descendantDomainClass.Id);
						if (serializerForDescendantClass != null)
						{
							string tagName = serializerForDescendantClass.XmlTagName;
							if (!string.IsNullOrEmpty(tagName))
							{
								derivedClasses.Add(tagName, descendantDomainClass);
							}
						}
					}
				}
			}
		}
		#endregion
		#region Monikers

		/// <summary />
		protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			System.Xml.XmlReader reader,
			global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer,
			System.Guid relDomainClassId,
			global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Read the moniker from the serializationContext
			string monikerSerializedValue = ClassDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
			// A missing or empty name attribute is reported through the serialization messages,
			// and no moniker is created for this reference.
			if (string.IsNullOrEmpty(monikerSerializedValue))
			{
				ClassDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}

			// Get the serializer for the relationship
			global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer;

			// Create the moniker
			global::Microsoft.VisualStudio.Modeling.Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation.DomainClassId, monikerSerializedValue, partition.Store);
			// Recording the file location, line and column keeps the place where the reference
			// appeared attached to the moniker, which is resolved later.
			moniker.Location = serializationContext.Location;
			global::System.Xml.IXmlLineInfo xmlLineInfo = reader as global::System.Xml.IXmlLineInfo;
			if (xmlLineInfo != null)
			{
				moniker.Line = xmlLineInfo.LineNumber;
				moniker.Column = xmlLineInfo.LinePosition;
			}
			return moniker;
		}

		private void ConstructDerivedClassMonikersLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// Same scan as the tag table, but abstract descendants are kept and MonikerTagName is
			// the key; a duplicate moniker tag makes Add throw.
			derivedClassMonikers = new System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			var domainClass = domainDataDirectory.GetDomainClass(global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> descendants = domainClass.AllDescendants;
			if (descendants != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo descendantDomainClass in descendants)
				{
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializerForDescendantClass = serializationContext.Directory.GetSerializer(descendantDomainClass.Id);
					if (serializerForDescendantClass != null)
					{
						string tagName = serializerForDescendantClass.MonikerTagName;
						if (!string.IsNullOrEmpty(tagName))
						{
							derivedClassMonikers.Add(tagName, descendantDomainClass);
						}
					}
				}
			}
		}
		#endregion
		#region Write methods

		/// <summary />
		public override void WriteMoniker(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new System.ArgumentNullException("element");
			}
			if (writer == null)
			{
				throw new System.ArgumentNullException("writer");
			}
			if (sourceRolePlayer == null)
			{
				throw new System.ArgumentNullException("sourceRolePlayer");
			}
			if (relSerializer == null)
			{
				throw new System.ArgumentNullException("relSerializer");
			}
			// Create a serialized value for the moniker
			string monikerSerializedValue = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);

			// Write the moniker for the element that we want to serialize
			writer.WriteStartElement(this.MonikerTagName);
			ClassDiagramsSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, monikerSerializedValue);
			writer.WriteEndElement();
		}


		/// <summary />
		public override void Write(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::Microsoft.VisualStudio.Modeling.ModelElement element,
			System.Xml.XmlWriter writer,
			global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new System.ArgumentNullException("element");
			}
			if (writer == null)
			{
				throw new System.ArgumentNullException("writer");
			}

			// Only a root element with a target namespace is written in that namespace and
			// declares the domain model namespaces; nested elements use the plain tag.
			if (rootElementSettings != null &&
				!string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				// Write domain model namespaces
				global::Microsoft.VisualStudio.Modeling.SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				// Emit the element tag for this element
				writer.WriteStartElement(this.XmlTagName);
			}

			if (rootElementSettings != null)
			{
				if (rootElementSettings.Version != null)
				{
					writer.WriteAttributeString("version", rootElementSettings.Version.ToString(4));
				}
			}

			// Write attributes that are serialized as attributes
			this.WritePropertiesAsAttributes(serializationContext, element, writer);

			if (rootElementSettings != null)
			{
				if (!serializationContext.Result.Failed)
				{
					// Extensions are written only for a root element, and only while no earlier
					// step has failed.
					ClassDiagramsSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
				}
			}

			// The extensible property list is written even when the result has already failed, and
			// always ahead of the nested elements, which is where ReadElements expects it.
			WriteExtensiblePropertyValues(serializationContext, element, writer, rootElementSettings);
			if (!serializationContext.Result.Failed)
			{
				// Write nested elements for properties that are serialized as elements
				this.WriteElements(serializationContext, element, writer);
			}

			// Write element end tag
			writer.WriteEndElement();
		}


		/// <summary />
		public override string CalculateQualifiedName(
			global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory,
			global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			if (directory == null)
			{
				throw new System.ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new System.ArgumentNullException("element");
			}
			// The element must be an InterfaceOperation; any other type gives a null instance and
			// fails on Name.
			var instance = element as global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation;
			var name = instance.Name;
			string resourceName = null;
			// The qualifier comes recursively from the chain of embedding elements, each one
			// asking the serializer registered for its own domain class.
			global::Microsoft.VisualStudio.Modeling.ModelElement containingElement = global::Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(instance);
			if (containingElement != null)
			{
				var serializer = directory.GetSerializer(containingElement.GetDomainClass().Id);
				resourceName = serializer.CalculateQualifiedName(directory, containingElement);
			}
			// Worked cases for Name "Bar": no container or an empty qualifier gives "Bar"; a
			// container qualified as "Pkg.IFoo" that IsFullyQualified accepts gives
			// "Pkg.IFoo.Bar"; an unaccepted "IFoo" gives "extension.extendsIFoo.Bar".
			if (string.IsNullOrEmpty(resourceName))
			{
				// No qualifier expected for this element.
				return string.Format(global::System.Globalization.CultureInfo.CurrentCulture, "{0}", name);
			}
			if (global::Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.IsFullyQualified(resourceName))
			{
				return string.Format(global::System.Globalization.CultureInfo.CurrentCulture, "{0}.{1}", resourceName, name);
			}
			else
			{
				return string.Format(global::System.Globalization.CultureInfo.CurrentCulture, "extension.extends{0}.{1}", resourceName, name);
			}
		}


		/// <summary />
		public override string GetMonikerQualifier(
			global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory,
			global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			if (directory == null)
			{
				throw new System.ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new System.ArgumentNullException("element");
			}
			var instance = element as global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation;
			// The qualifier is whatever the embedding element's serializer returns, and it is
			// empty for an operation that is not embedded in anything.
			global::Microsoft.VisualStudio.Modeling.ModelElement containingElement = global::Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(instance);
			if (containingElement != null)
			{
				var serializer = directory.GetSerializer(containingElement.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, containingElement);
			}
			return string.Empty;
		}
		#endregion
		#endregion
	}
}
#pragma warning restore 1591
