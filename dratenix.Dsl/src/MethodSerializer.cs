namespace dratenix.Dsl
{
	#region Imports

	using System;
	using System.Diagnostics;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Globalization;
	using System.Xml;
	using System.Xml.XPath;
	using System.Xml.Schema;
	using System.Xml.Serialization;

	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	#endregion Imports

	/// <summary>
	/// MethodSerializer handles Xml serialization for the Method domain class.
	/// <para>Serializes an instance of the Method domain class to an Xml file.</para>
	/// <para>Deserializes an Xml file to an instance of the Method domain class.</para>
	/// </summary>
	public class MethodSerializer : NamedElementSerializer
	{
		/// <summary>
		/// Lookup table of derived domain classes by Xml element name.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;

		/// <summary>
		/// Lookup table of derived domain classes by Xml moniker element name.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// The XmlSerializer instance used to serialize and deserialize custom extensible properties.
		/// </summary>
		private XmlSerializer customExtensiblePropertySerializer = new XmlSerializer(typeof (List<ExtensiblePropertyInstance> ), @"extensibleProperties");

		/// <summary>
		/// The XmlSerializer instance used to serialize and deserialize custom metadata.
		/// Primarily intended to be used to serialize and deserialize custom metadata like Stereotypes represented as collections.
		/// </summary>
		private XmlSerializer customSerializer = new XmlSerializer(typeof (List<StereoType> ), @"extensibleProperties");

		/// <summary>
		/// Helper method to write the values of properties on the element with extensible property support.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ModelElement whose properties are written.</param>
		/// <param name="writer">XmlWriter used for writing the starting point of the properties.</param>
		/// <param name="rootElementSettings">settings of the root element being written.</param>
		private void WriteExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element,
			XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Only elements that implement IExtensiblePropertiesObject can pass through here,
			// because the cast result is used without a null check.
			IExtensiblePropertiesObject extensibleElement = element as IExtensiblePropertiesObject;
			List<ExtensiblePropertyInstance> extensiblePropertyInstances = extensibleElement.
				GetExtensiblePropertyInstanceValues();
			customExtensiblePropertySerializer.Serialize(writer, extensiblePropertyInstances);
		}

		/// <summary>
		/// Helper method to read the values of properties on the element with extensible property support.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ModelElement whose properties are read.</param>
		/// <param name="reader">XmlReader used for reading the properties.</param>
		private void ReadExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element,
			XmlReader reader)
		{
			// Staying null means the read failed or found nothing; the element then keeps its
			// current extensible property values and loading carries on.
			List<ExtensiblePropertyInstance> extensiblePropertyInstances = null;
			try
			{
				// The payload is read as an "extensibleProperties" element, which must be the same
				// root name the write side uses, or a saved file will not load back.
				extensiblePropertyInstances = (List<ExtensiblePropertyInstance> )customExtensiblePropertySerializer.
					Deserialize(reader);
				// The XmlSerializer stops past the block; this skips whitespace so the caller's
				// read position continues at the next element.
				reader.MoveToContent();
			}
			catch
			{
			}

			// Values are applied only after a whole list was read, so a partial read never
			// replaces the element's values.
			if (extensiblePropertyInstances != null)
			{
				(element as IExtensiblePropertiesObject).SetExtensiblePropertyInstanceValues(
					extensiblePropertyInstances);
			}
		}

		/// <summary>
		/// Resets the serializer
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			// Clearing both tables makes them rebuild from the current domain data directory the
			// next time a derived element or moniker is met.
			derivedClasses = null;
			derivedClassMonikers = null;
		}

		/// <summary>
		/// Reads the element with its extensible property list, which Write puts before the child elements.
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ReadWithExtensiblePropertyValues(serializationContext, element, reader, ReadExtensiblePropertyValues);
		}

		/// <summary>
		/// Gets Xml name of Method element.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "method"; }
		}

		/// <summary>
		/// Gets Xml moniker name of Method element.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return "methodMoniker"; }
		}

		/// <summary>
		/// Gets Xml moniker attribute name of Method element's surrogate reference.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return "name"; }
		}

		/// <summary>
		/// Called by the serialization framework to create a ModelElement instance for the current element upon deserialization.
		/// </summary>
		/// <param name="serializationContext">This context object provides access to the services which allow for error reporting, as well as safe default implementations of the serializers.</param>
		/// <param name="reader">XmlReader to deserialize from.</param>
		/// <param name="partition">Partition where ModelElement instance will be placed.</param>
		/// <returns>ModelElement instance of newly created element.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException(@"serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException(@"reader");
			}
			if (partition == null)
			{
				throw new ArgumentNullException(@"partition");
			}

			ModelElement newElement = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// Tag names are compared under the current culture, the same comparer the
				// derived-class table uses, so a name matches the same way on both paths.
				if (string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					// It is a Method element so create it.
					newElement = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Otherwise check if it is a derived class. We do this by creating a LookupTable the first time we deserialize a derived class.
					if (derivedClasses == null)
					{
						// The table is built lazily, once per reset, and only when a non-"method"
						// tag first appears.
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					DomainClassInfo derivedDomainClass = null;
					// An unknown tag leaves newElement null, so the caller skips that element.
					if (derivedClasses.TryGetValue(localName, out derivedDomainClass) && derivedDomainClass != null)
					{
						// We found a match in the lookup table, so create an instance of the derived class 
						MethodSerializer GeneratedMethodSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id) as MethodSerializer;
						// This serializer must be a MethodSerializer, since the lookup is only
						// filled from descendants of Method and a null cast would throw here.
						newElement = GeneratedMethodSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}

				// If we could not find a match, DslModeling will quietly ignore the element.
			}

			return newElement;
		}

		/// <summary>
		/// Returns new instance of class Method. This is a helper method called from TryCreateInstance.
		/// </summary>
		/// <param name="serializationContext">SerializationContext can be used to access directory, to report errors that won't interrupt serialization, or to retrieve a logger.</param>
		/// <param name="reader">XmlReader used for deserialization.</param>
		/// <param name="partition">Partition where the new instance is to be placed.</param>
		/// <returns>ModelElement representing new instance of Method.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// No properties are set at creation; attributes and child elements are read into the
			// element afterwards.
			PropertyAssignment[] initialAssignments = new PropertyAssignment[]{};

			Method element = new Method(partition, initialAssignments);
			return element;
		}

		/// <summary>
		/// Constructs a case-sensitive lookup table of implementation classes for domain classes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory that can be used to access domain class information.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Add throws on a duplicate key, so two derived classes that share an Xml tag name
			// will make building this table fail.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(Method.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;

			if (allDescendants != null)
			{
				foreach (DomainClassInfo derivedDomainClass in allDescendants)
				{
					// Go over all the classes that derive from this class and look up the Xml element name for the serializers.
					Type implClass = derivedDomainClass.ImplementationClass;
					// Abstract classes are skipped because no instance can be created for their
					// tag.
					if (!implClass.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
						if (serializer != null)
						{
							string xmlTagName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(xmlTagName))
							{
								derivedClasses.Add(xmlTagName, derivedDomainClass);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Called by the serialization framework to create a Moniker instance for a reference to an instance of Method upon deserialization.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to deserialize from.</param>
		/// <param name="sourceRolePlayer">ModelElement that is the source of the relationship.</param>
		/// <param name="relDomainClassId">The Guid of the DomainRelationship.</param>
		/// <param name="partition">Partition where the relationship instance will be placed.</param>
		/// <returns>Moniker instance referring to a Method instance.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// A reference is stored as a single "name" attribute on a "methodMoniker" element.
			string name = dratenixSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
			if (string.IsNullOrEmpty(name))
			{
				// A missing or empty name is reported through the context and the reference is
				// dropped, so loading can go on.
				dratenixSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}

			DomainRelationshipXmlSerializer relationshipSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			// The relationship serializer turns the name into a moniker, which is resolved later
			// against elements of the Method class.
			Moniker moniker = relationshipSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, Method.DomainClassId, name, partition.Store);

			// Location, line and column let a reference that cannot be resolved be reported at its
			// place in the file; line data exists only when the reader supplies it.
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
		/// Constructs a case-sensitive lookup table of domain classes for moniker elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory that can be used to access domain class information.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Unlike the element table, abstract descendants are kept here, because a reference
			// can name a class that is never created directly.
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(Method.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;

			if (allDescendants != null)
			{
				foreach (DomainClassInfo derivedDomainClass in allDescendants)
				{
					// Go over all the classes that derive from this class and look up the Xml moniker element name for the serializers.
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
					if (serializer != null)
					{
						string monikerTagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							derivedClassMonikers.Add(monikerTagName, derivedDomainClass);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes a moniker to the specified writer for a reference to an instance of Method.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ModelElement for which to write a reference.</param>
		/// <param name="writer">XmlWriter to write to.</param>
		/// <param name="sourceRolePlayer">ModelElement that is the source of the relationship.</param>
		/// <param name="relSerializer">DomainRelationshipXmlSerializer that will be used to monikerize this reference.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException(@"serializationContext");
			}
			if (element == null)
			{
				throw new ArgumentNullException(@"element");
			}
			if (writer == null)
			{
				throw new ArgumentNullException(@"writer");
			}
			if (sourceRolePlayer == null)
			{
				throw new ArgumentNullException(@"sourceRolePlayer");
			}
			if (relSerializer == null)
			{
				throw new ArgumentNullException(@"relSerializer");
			}

			// This must stay the same format that CreateMonikerInstance passes to
			// MonikerizeReference, or saved references will not resolve when read back.
			string name = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			writer.WriteStartElement(this.MonikerTagName);
			dratenixSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, name);
			writer.WriteEndElement();
		}

		#region Write Method

		/// <summary>
		/// Write an instance of a generated ModelElement subclass.
		/// </summary>
		/// <param name="element">Instance to convert to Xml.</param>
		/// <param name="writer">Xml Writer to write to.</param>
		/// <param name="serializationContext">This context object provides access to the services which allow for error reporting, as well as safe default implementations of the serializers.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException(@"serializationContext");
			}
			if (element == null)
			{
				throw new ArgumentNullException(@"element");
			}
			if (writer == null)
			{
				throw new ArgumentNullException(@"writer");
			}
			// Only the root element carries a schema namespace, and the domain model namespace
			// declarations are written there once.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				// we only set the default namespace on the root element
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString(@"dslVersion", rootElementSettings.Version.ToString(4));
			}
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			// Extensions are written only for the root element, that is when settings are passed
			// in.
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				dratenixSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}
			// The extensible properties block comes after the attributes and before the child
			// elements, and it is written even after an earlier failure;
			// ReadExtensiblePropertyValues expects it in this place.
			this.WriteExtensiblePropertyValues(serializationContext, element, writer, rootElementSettings);
			// Child elements are not written once the result has failed, but the end tag is still
			// written so the Xml stays well formed.
			if (!serializationContext.Result.Failed)
			{
				base.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}

		#endregion

		#region Calculate Qualifier Methods For Write Moniker Methods

		/// <summary>
		/// Calculates the fully qualified name for a an element based on an IDDD.
		/// </summary>
		/// <param name="directory">Directory to retrieve additional serializers.</param>
		/// <param name="element">Element for which to calculate fully qualified name.</param>
		/// <returns>calculated name for element.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new ArgumentNullException(@"directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException(@"element");
			}

			// A non-Method element gives null here and throws on the next line.
			Method monikerInstance = element as Method;
			string nameString = monikerInstance. Name;
			ModelElement qualifierElement = null;
			string qualifier = null;

			// The qualifier comes from the embedding parent's own qualified name, built
			// recursively up the embedding chain.
			qualifierElement = DomainClassInfo.FindEmbeddingElement(monikerInstance);

			if (qualifierElement != null)
			{
				DomainClassXmlSerializer qualifierSerializer = directory.GetSerializer(qualifierElement.GetDomainClass().Id);
				qualifier = qualifierSerializer.CalculateQualifiedName(directory, qualifierElement);
			}

			// With no parent, or an empty qualifier, the qualified name is just the method's name.
			if (string.IsNullOrEmpty(qualifier))
			{
				return string.Format(CultureInfo.CurrentCulture, @"{0}", nameString);
			}
			else
			{
				// A qualifier that is already fully qualified is joined with "!", and any other
				// with "."; for example parent "Order" and method "Save" give "Order.Save".
				string fmt = SimpleMonikerResolver.IsFullyQualified(qualifier) ? @"{0}!{1}" : @"{0}.{1}";
				return string.Format(CultureInfo.CurrentCulture, fmt, qualifier, nameString);
			}
		}

		/// <summary>
		/// Calculates the qualifier part of the fully qualified name based on IDDD.
		/// </summary>
		/// <param name="directory">Directory to retrieve additional serializers.</param>
		/// <param name="element">Element for which to return moniker qualifier.</param>
		/// <returns>Qualifier part of monikerized name.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new ArgumentNullException(@"directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException(@"element");
			}

			Method monikerInstance = element as Method;
			// The qualifier is taken from the embedding chain, so a method with no embedding
			// parent returns an empty qualifier.
			ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement(monikerInstance);
			if (embeddingElement != null)
			{
				DomainClassXmlSerializer embeddingSerializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				return embeddingSerializer.GetMonikerQualifier(directory, embeddingElement);
			}

			return string.Empty;
		}

		#endregion
	}
}
