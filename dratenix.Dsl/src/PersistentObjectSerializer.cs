/*
 * Reads and writes PersistentObject model elements as XML for a Visual Studio Modeling store.
 * Write emits the element under XmlTagName, adding namespace and dslVersion data when it is the
 * root, then the Id, the attribute properties, the extensible property values through an
 * XmlSerializer, and finally the Association and Generalization links, each written by the
 * serializer registered for its own domain class. Reading runs the other way: TryCreateInstance
 * matches the tag against this class or a lazily built table of concrete descendants,
 * CreateInstance builds the element from its Id, and ReadElements walks the link collections.
 * Moniker methods write and resolve a "MonikerAttribute" reference that is built from the
 * containing model's qualified name. Most steps stop as soon as serializationContext.Result
 * records a failure.
 */
namespace dratenix.Dsl
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Globalization;
	using System.Xml;

	using Microsoft.VisualStudio.Modeling;

	/// <summary>
	/// The two tag lookup tables are per-instance caches that stay null until first needed and go
	/// back to null on Reset.
	/// </summary>
	public class PersistentObjectSerializer : PersistentObjectBaseSerializer
	{
		/// <summary>
		/// Name of the attribute holding the element id
		/// </summary>
		private const string IdAttributeName = "Id";

		/// <summary>
		/// Cache derived classes - key is XmlTagName, value is DomainClassInfo
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;

		/// <summary>
		/// Cache derived moniker classes - key MonikerTagName, value is DomainClassInfo
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Custom serializer for lists of StereoType
		/// </summary>
		private System.Xml.Serialization.XmlSerializer customSerializer =
			new System.Xml.Serialization.XmlSerializer(
				typeof(List<StereoType>),
				"http://schemas.microsoft.com/dsltools/Dratenix.Dsl"
			);

		/// <summary>
		/// Serializes the whole list of extensible property instances as child content of the open
		/// element, using the serializer bound to the Dratenix.Dsl namespace; the element must
		/// implement IExtensiblePropertiesObject, because the cast result is dereferenced without a
		/// check.
		/// </summary>
		private void WriteExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			customExtensiblePropertySerializer.Serialize(writer, (element as IExtensiblePropertiesObject).GetExtensiblePropertyInstanceValues());
		}

		/// <summary>
		/// Handed to ReadWithExtensiblePropertyValues as a callback by Read, so the base class
		/// decides when the reader sits on the serialized list.
		/// </summary>
		private void ReadExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			List<ExtensiblePropertyInstance> extensibleProperties = null;
			try
			{
				// The list is parsed with the XmlSerializer configured for the Dratenix.Dsl schema
				// namespace. Any exception raised here is caught below, which leaves the list
				// null.
				extensibleProperties = (List<ExtensiblePropertyInstance>)(customExtensiblePropertySerializer.Deserialize(reader));
				// Skips whitespace once the list has been deserialized.
				reader.MoveToContent();
			}
			catch
			{
			}

			// When deserialization fails or yields nothing, the element keeps whatever extensible
			// values it already had instead of being cleared.
			if (extensibleProperties != null)
			{
				(element as IExtensiblePropertiesObject).SetExtensiblePropertyInstanceValues(extensibleProperties);
			}
		}
		/// <summary>
		/// Custom serializer for lists of ExtensiblePropertyInstance
		/// </summary>
		private System.Xml.Serialization.XmlSerializer customExtensiblePropertySerializer =
			new System.Xml.Serialization.XmlSerializer(
				typeof(List<ExtensiblePropertyInstance>),
				"http://schemas.microsoft.com/dsltools/Dratenix.Dsl"
			);

		/// <summary>
		/// Clearing both caches forces TryCreateInstance to rebuild the descendant table from the
		/// current domain data directory on next use.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}

		/// <summary>
		/// All element reading goes through the base helper; this override only supplies how
		/// extensible property values are parsed.
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ReadWithExtensiblePropertyValues(serializationContext, element, reader, ReadExtensiblePropertyValues);
		}

		/// <summary>
		/// The same tag is written by Write and compared, culture-sensitively, by TryCreateInstance
		/// when deciding whether this class or a descendant owns an element.
		/// </summary>
		public override string XmlTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return "PersistentObject"; }
		}

		/// <summary>
		/// Element name of the short-form reference written by WriteMoniker.
		/// </summary>
		public override string MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return "PersistentObjectMoniker"; }
		}

		/// <summary>
		/// Attribute on the moniker element that holds the reference string, read back by
		/// CreateMonikerInstance.
		/// </summary>
		public override string MonikerAttributeName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return "MonikerAttribute"; }
		}

		/// <summary>
		/// The base class consumes its own child content first, so the link collections are only
		/// looked for after it, and only if it did not record a failure.
		/// </summary>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);

			PersistentObject persistentObject = element as PersistentObject;
			if (serializationContext.Result.Failed)
				return;

			if (reader.EOF == false && reader.NodeType == XmlNodeType.Element)
				ReadChildElements(serializationContext, persistentObject, reader);
		}

		/// <summary>
		/// Accepts the two wrapper elements in any order and any number of times, and stops at the
		/// first other element without consuming it, leaving the reader there for the caller. An
		/// empty wrapper such as &lt;PersistentObjectAssociationInstances/&gt; is skipped without
		/// reading links.
		/// </summary>
		private static void ReadChildElements(SerializationContext serializationContext, PersistentObject element, XmlReader reader)
		{
			while (!serializationContext.Result.Failed && reader.EOF == false && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				if (localName == "PersistentObjectAssociationInstances")
				{
					if (reader.IsEmptyElement)
					{
						SerializationUtilities.Skip(reader); // Go on to process the next element
						continue; // continue while loop
					}
					// Steps inside the wrapper so the inner loop sees the link elements; the
					// following Skip then moves past the wrapper's end tag.
					SerializationUtilities.SkipToFirstChild(reader);
					ReadAssociationInstances(serializationContext, element, reader);
					SerializationUtilities.Skip(reader); // Go on to process the next element
				}
				else if (localName == "PersistentObjectGeneralizationInstances")
				{
					if (reader.IsEmptyElement)
					{
						SerializationUtilities.Skip(reader); // Go on to process the next element
						continue; // continue while loop
					}
					SerializationUtilities.SkipToFirstChild(reader);
					ReadGeneralizationInstances(serializationContext, element, reader);
					SerializationUtilities.Skip(reader); // Go on to process the next element
				}
				else
					break;
			}
		}

		/// <summary>
		/// Each child is first tried as a full-form Association. If that fails, it is tried as a
		/// short-form moniker, which is reported but still turned into a link. Anything else is
		/// skipped. The loop ends at the first non-element node or when a failure is recorded.
		/// </summary>
		private static void ReadAssociationInstances(SerializationContext serializationContext, PersistentObject element, XmlReader reader)
		{
			while (!serializationContext.Result.Failed && reader.EOF == false && reader.NodeType == XmlNodeType.Element)
			{
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(Association.DomainClassId);
				Association instance = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as Association;
				if (instance != null)
				{
					// We've got the relationship's domain class on XML, so
					// we expect the source end to be the element from which
					// we are reading. Set it artifically.
					DomainRoleInfo.SetRolePlayer(instance, Association.SourceDomainRoleId, element);
					// The serializer is looked up by the link's actual domain class, which may be
					// a descendant of Association, so that class's own properties are read.
					DomainClassXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(instance.GetDomainClass().Id);
					relSerializer.Read(serializationContext, instance, reader);
				}
				else
				{
					// The moniker is built by the PersistentObject serializer, so the target of
					// the implied link is resolved as a PersistentObject.
					DomainClassXmlSerializer monikerSerializer = serializationContext.Directory.GetSerializer(PersistentObject.DomainClassId);

					// Check to see if we need to support implied relationships
					Moniker monikerInstance = monikerSerializer.TryCreateMonikerInstance(serializationContext, reader, element, Association.DomainClassId, element.Partition);
					if (monikerInstance != null)
					{
						// The moniker is present, report the issue and skip
						dratenixSerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(Association));

						// Add the relationship because the end points are known
						instance = new Association(
							element.Partition,
							new RoleAssignment(Association.SourceDomainRoleId, element),
							new RoleAssignment(Association.TargetDomainRoleId, monikerInstance));

						// The moniker element carries only an attribute, so skipping it moves to
						// the next sibling; continue avoids a second Skip.
						SerializationUtilities.Skip(reader);
						continue;
					}

					// Nothing we know about, skip
					SerializationUtilities.Skip(reader);
				}
			}
		}

		/// <summary>
		/// Same scheme as ReadAssociationInstances, but the element being read takes the Superclass
		/// role, and a short-form moniker becomes the Subclass end of a new Generalization.
		/// </summary>
		private static void ReadGeneralizationInstances(SerializationContext serializationContext, PersistentObject element, XmlReader reader)
		{
			while (!serializationContext.Result.Failed && reader.EOF == false && reader.NodeType == XmlNodeType.Element)
			{
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(Generalization.DomainClassId);
				Generalization instance = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as Generalization;
				if (instance != null)
				{
					// We've got the relationship's domain class on XML, so
					// we expect the source end to be the element from which
					// we are reading. Set it artifically.
					DomainRoleInfo.SetRolePlayer(instance, Generalization.SuperclassDomainRoleId, element);
					DomainClassXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(instance.GetDomainClass().Id);
					relSerializer.Read(serializationContext, instance, reader);
				}
				else
				{
					DomainClassXmlSerializer monikerSerializer = serializationContext.Directory.GetSerializer(PersistentObject.DomainClassId);

					// Check to see if we need to support implied relationships
					Moniker monikerInstance = monikerSerializer.TryCreateMonikerInstance(serializationContext, reader, element, Generalization.DomainClassId, element.Partition);
					if (monikerInstance != null)
					{
						// The moniker is present, report the issue and skip
						dratenixSerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(Generalization));

						// Add the relationship because the end points are known
						instance = new Generalization(
							element.Partition,
							new RoleAssignment(Generalization.SuperclassDomainRoleId, element),
							new RoleAssignment(Generalization.SubclassDomainRoleId, monikerInstance));

						SerializationUtilities.Skip(reader);
						continue;
					}

					// Nothing we know about, skip
					SerializationUtilities.Skip(reader);
				}
			}
		}

		/// <summary>
		/// Returns null when the context has failed, the reader is at EOF or not on an element, or
		/// the tag names neither this class nor a known descendant. An exact match builds a
		/// PersistentObject here; any other tag is looked up in the descendant table, which is
		/// built on first miss.
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (reader == null) throw new ArgumentNullException("reader");
			if (partition == null) throw new ArgumentNullException("partition");

			ModelElement modelElement = null;
			if (!(serializationContext.Result.Failed || reader.EOF || reader.NodeType != XmlNodeType.Element))
			{
				string localname = reader.LocalName;
				int nComparison = string.Compare(localname, XmlTagName, StringComparison.CurrentCulture);
				if (nComparison == 0)
					modelElement = CreateInstance(serializationContext, reader, partition);
				else
				{
					// check lookup of all possible derived classes, 
					// if no possibles then return null
					if (derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);

					DomainClassInfo derivedClassInfo = null;

					// Null table entries are treated like unknown tags, so the method returns
					// null.
					if (derivedClasses.TryGetValue(localname, out derivedClassInfo) &&
						derivedClassInfo != null)
					{
						// call CreateInstance on base serializer for the derived class
						PersistentObjectSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as PersistentObjectSerializer;
						// The descendant's serializer builds the element, so the concrete type
						// comes from that serializer's CreateInstance.
						modelElement = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return modelElement;
		}

		/// <summary>
		/// A missing or empty Id is not fatal: a fresh Guid is generated, MissingId is reported,
		/// and the element is still created. A malformed value such as "not-a-guid" makes the Guid
		/// constructor throw FormatException, which is reported as InvalidPropertyValue, and the
		/// method returns null. Reading the attribute does not move the reader.
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// read the Id attribute, error on parsing of the Guid	
			string guidAttribute = reader.GetAttribute(IdAttributeName);
			try
			{
				Guid id;
				if (string.IsNullOrEmpty(guidAttribute))
				{
					id = Guid.NewGuid();
					dratenixSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
				}
				else
					id = new Guid(guidAttribute);

				ModelElement modelElement = new PersistentObject(
										partition, 									   
										new PropertyAssignment(ElementFactory.IdPropertyAssignment, id));
				return modelElement;
			}
			catch (Exception ex) when ((ex is ArgumentNullException) || (ex is FormatException) || (ex is OverflowException))
			{
				dratenixSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, IdAttributeName, typeof(Guid), guidAttribute);
			}

			return null;
		}

		/// <summary>
		/// Maps each non-abstract descendant's XmlTagName to its class info, leaving out
		/// descendants that have no serializer or no tag. Dictionary.Add throws ArgumentException
		/// if two descendants share a tag name.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(PersistentObject.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> allDerivedClassInfos = domainClassInfo.AllDescendants;
			if (allDerivedClassInfos != null)
			{
				foreach (DomainClassInfo derivedClassInfo in allDerivedClassInfos)
				{
					Type elementType = derivedClassInfo.ImplementationClass;
					if (!elementType.IsAbstract)
					{
						DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
						if (derivedSerializer != null)
						{
							string derivedXmlTagName = derivedSerializer.XmlTagName;
							if (false == string.IsNullOrEmpty(derivedXmlTagName))
							{
								derivedClasses.Add(derivedXmlTagName, derivedClassInfo);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Reads the reference string. When it is missing, MissingMoniker is reported and null is
		/// returned, which the link readers treat as "skip this element". Otherwise the
		/// relationship's serializer turns the string into a moniker whose target class is
		/// PersistentObject, stamped with the context location and, when the reader exposes
		/// IXmlLineInfo, the line and column.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string qualifiedName = dratenixSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
			if (string.IsNullOrEmpty(qualifiedName))
			{
				dratenixSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			DomainRelationshipXmlSerializer relationshipSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			Moniker moniker = relationshipSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, PersistentObject.DomainClassId, qualifiedName, partition.Store);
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
		/// Cache derived moniker classes - key MonikerTagName, value is DomainClassInfo
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Unlike the XmlTagName table, this one keeps abstract descendants too, keyed by
			// MonikerTagName; a duplicate moniker tag makes Add throw.
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(PersistentObject.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> allDerivedClassInfos = domainClassInfo.AllDescendants;
			if (allDerivedClassInfos != null)
			{
				foreach (DomainClassInfo derivedClassInfo in allDerivedClassInfos)
				{
					DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (derivedSerializer != null)
					{
						string derivedMonikerTagName = derivedSerializer.MonikerTagName;
						if (false == string.IsNullOrEmpty(derivedMonikerTagName))
						{
							derivedClassMonikers.Add(derivedMonikerTagName, derivedClassInfo);
						}
					}
				}
			}
		}

		/// <summary>
		/// Write a moniker
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Root element to serialize</param>
		/// <param name="writer">Xml writer to write serialized instance into</param>
		/// <param name="sourceRolePlayer">The rolePlayer containing the link to be serialized</param>
		/// <param name="relSerializer">The serializer responsible for serializing the relationship</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Produces <PersistentObjectMoniker MonikerAttribute="..."/>, where the value is the
			// reference string the relationship serializer computes from the source role player
			// and this element.
			if (null == serializationContext) throw new ArgumentNullException("serializationContext");
			if (null == element) throw new ArgumentNullException("element");
			if (null == writer) throw new ArgumentNullException("writer");
			if (null == sourceRolePlayer) throw new ArgumentNullException("sourceRolePlayer");
			if (null == relSerializer) throw new ArgumentNullException("relSerializer");

			// create the moniker
			string monikerRef = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			writer.WriteStartElement(MonikerTagName);

			// write back the attribute
			dratenixSerializationHelper.Instance.WriteAttributeString(serializationContext,element, writer, MonikerAttributeName, monikerRef);

			writer.WriteEndElement();
		}

		/// <summary>
		/// The order is fixed by XmlWriter: the Id and property attributes must be written before
		/// any child content, because attributes cannot be added once content has started. The
		/// extensible list, written by an XmlSerializer as a child element, and then the link
		/// collections follow. Root-only data (namespace, dslVersion, extensions) depends on
		/// rootElementSettings being non-null.
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if (null == serializationContext) throw new ArgumentNullException("serializationContext");
			if (null == element) throw new ArgumentNullException("element");
			if (null == writer) throw new ArgumentNullException("writer");

			// start serialization of the element and its child elements
			if (null != rootElementSettings && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
            {
                // we are the root element, need to include the domain model schema and namespace information if any
                writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);

				// We have the target namespace, use it when adding in model namespaces and
				// schema locations
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
            else
            {
                writer.WriteStartElement(XmlTagName);
            }

            if (null != rootElementSettings && null != rootElementSettings.Version)
            {
                writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
            }

            // write the Id attribute
			writer.WriteAttributeString(IdAttributeName, element.Id.ToString("D", CultureInfo.CurrentCulture));

            // now write the other properties as attributes
            WritePropertiesAsAttributes(serializationContext, element, writer);
            // Extensions are written only for root serialization, and only if nothing has failed
            // so far.
            if (null != rootElementSettings)
            {
				if (!serializationContext.Result.Failed)
				{
					dratenixSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
				}
			}

            // Written before WriteElements, so on reading the extensible list comes before the
            // link collections.
            WriteExtensiblePropertyValues(serializationContext, element, writer, rootElementSettings);

			if (!serializationContext.Result.Failed)
				WriteElements(serializationContext, element, writer);

			// end serialization, end of element and all child elements 
			writer.WriteEndElement();
		}

		/// <summary>
		/// Base content first, then links, which matches ReadElements reading the base content
		/// before it looks for the link wrappers.
		/// </summary>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			PersistentObject persistentObject = element as PersistentObject;
			base.WriteElements(serializationContext, element, writer);
			if (!serializationContext.Result.Failed)
				WriteChildElements(serializationContext, persistentObject, writer);
		}

		/// <summary>
		/// A wrapper is written only when there is at least one link, so an element with no links
		/// has no wrapper at all, which the reader accepts. Associations are those where this
		/// element is the source, and Generalizations those where it is the superclass, matching
		/// the roles the readers assign.
		/// </summary>
		private static void WriteChildElements(SerializationContext serializationContext, PersistentObject element, XmlWriter writer)
		{
			ReadOnlyCollection<Association> linksTo = Association.GetLinksToAssociatedTargets(element);
			if (!serializationContext.Result.Failed)
			{
				if (false == serializationContext.Result.Failed && linksTo.Count > 0)
				{
					writer.WriteStartElement("PersistentObjectAssociationInstances");
					foreach (Association link in linksTo)
					{
						if (serializationContext.Result.Failed)
						{
							break;
						}
						// Each link goes through the serializer of its own domain class, so
						// derived link types keep their extra data.
						DomainClassXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(link.GetDomainClass().Id);
						relSerializer.Write(serializationContext, link, writer);
					}
					writer.WriteEndElement();
				}
			}

			ReadOnlyCollection<Generalization> generalizationLinkInstances = Generalization.GetLinksToSubclasses(element);
			if (false == serializationContext.Result.Failed && generalizationLinkInstances.Count > 0)
			{
				writer.WriteStartElement("PersistentObjectGeneralizationInstances");
				foreach (Generalization localLink in generalizationLinkInstances)
				{
					if (serializationContext.Result.Failed)
					{
						break;
					}
					DomainClassXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(localLink.GetDomainClass().Id);
					relSerializer.Write(serializationContext, localLink, writer);
				}
				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// With no containing model, or an empty qualified name for it, the result is just the
		/// element's Name; a null Name formats as an empty string. When the container's name is
		/// fully qualified, the result is the container name, MonikerNameDelimiter, then the
		/// element name.
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null) throw new ArgumentNullException("directory");
			if (element == null) throw new ArgumentNullException("element");

			PersistentObject instance = element as PersistentObject;
			string elementName = instance.Name;
			string containingScopeMonikerQualifiedName = null;
			ModelElement containingModelElement = instance.PersistentObjectModel;
			if (containingModelElement != null)
			{
				DomainClassXmlSerializer containingScopeSerializer = directory.GetSerializer(containingModelElement.GetDomainClass().Id);
				containingScopeMonikerQualifiedName = containingScopeSerializer.CalculateQualifiedName(directory, containingModelElement);
			}

			if (string.IsNullOrEmpty(containingScopeMonikerQualifiedName))
			{
				return string.Format(CultureInfo.CurrentCulture, "{0}", elementName);
			}
			else if (SimpleMonikerResolver.IsFullyQualified(containingScopeMonikerQualifiedName))
			{
				return string.Format(CultureInfo.CurrentCulture, "{0}" + SimpleMonikerResolver.MonikerNameDelimiter + "{1}", containingScopeMonikerQualifiedName, elementName);
			}
			return string.Format(CultureInfo.CurrentCulture, "element {0}" + SimpleMonikerResolver.MonikerNameDelimiter + "{1}", containingScopeMonikerQualifiedName, elementName);
		}

		/// <summary>
		/// The qualifier comes entirely from the containing PersistentObjectModel, found
		/// recursively through its serializer; an element with no container yields an empty string.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null) throw new ArgumentNullException("directory");
			if (element == null) throw new ArgumentNullException("element");

			// note that because this element could contain scope for other "scopees", we don't just want our name
			PersistentObject instance = element as PersistentObject;
			ModelElement containingElement = instance.PersistentObjectModel;
			if (containingElement != null)
			{
				DomainClassXmlSerializer containingScopeSerializer = directory.GetSerializer(containingElement.GetDomainClass().Id);
				return containingScopeSerializer.GetMonikerQualifier(directory, containingElement);
			}

			return string.Empty;
		}
	}
}
