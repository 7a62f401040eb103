using System;
using System.Diagnostics;
using System.Globalization;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Xml.Schema;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement;
using Microsoft.VisualStudio.Modeling.Validation;
using DslModeling = global::Microsoft.VisualStudio.Modeling;
using DslDiagrams = global::Microsoft.VisualStudio.Modeling.Diagrams;
namespace dratenix.Dsl
{
	/// <summary>
	/// Serializer for PersistentRootObject
	/// </summary>
	public class PersistentRootObjectSerializer : PersistentObjectBaseSerializer
	{
		/// <summary>
		/// These are filled on first use and cleared by Reset, so a reset serializer rebuilds them
		/// against the current domain directory.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Keyed by the moniker tag name of each derived class that has one.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		private void WriteExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
		    XmlSerializer serializer = customExtensiblePropertySerializer;
		    IExtensiblePropertiesObject extensibleElement = element as IExtensiblePropertiesObject;
		    // Both methods cast the element to IExtensiblePropertiesObject, so the element must
		    // implement it.
		    System.Collections.Generic.List< ExtensiblePropertyInstance > extensibleEntries = extensibleElement.GetExtensiblePropertyInstanceValues();
		    serializer.Serialize(writer, extensibleEntries);
		}

		private void ReadExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		    System.Collections.Generic.List< ExtensiblePropertyInstance > extensibleEntries = null;
		    try
		    {
		        XmlSerializer serializer = customExtensiblePropertySerializer;
		        object value = serializer.Deserialize(reader);
		        extensibleEntries = (System.Collections.Generic.List< ExtensiblePropertyInstance >)value;
		        
		        // After the list is deserialized, whitespace is skipped before the
		        // caller continues reading.
		        reader.MoveToContent();
		    }
		    catch
		    {
		    }
		    // The list stays null if deserialization threw or produced nothing, so the element's
		    // extensible values are then left untouched.
		    if (extensibleEntries != null)
		    {
		        (element as IExtensiblePropertiesObject).SetExtensiblePropertyInstanceValues(extensibleEntries);
		    }
		}

		/// <summary>
		/// Both serializers use an empty default namespace, so the list is written and read without
		/// a target namespace.
		/// </summary>
		private XmlSerializer customExtensiblePropertySerializer = new XmlSerializer(typeof(System.Collections.Generic.List<ExtensiblePropertyInstance>), "");
		private XmlSerializer customSerializer = new XmlSerializer(typeof(System.Collections.Generic.List<StereoType>), "");

		#region Constructors
		/// <summary>
		/// Default constructor
		/// </summary>
		public PersistentRootObjectSerializer() : 
				base()
		{
		}
		#endregion

		/// <summary>
		/// Serializer initialization
		/// </summary>
		public override void Reset()
		{
			// Dropping the cached tables makes the next TryCreateInstance rebuild the derived
			// class lookup.
			base.Reset();
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}
	
		#region ModelChildSerializer Implementation
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ReadWithExtensiblePropertyValues(serializationContext, element, reader, ReadExtensiblePropertyValues);
		}

		/// <summary>
		/// Gets the Xml tag name suggestion for the specified element.
		/// </summary>
		/// <returns>Returns a suggestion for an appropriate Xml tag name.</returns>
		public override string XmlTagName
		{
			[DebuggerStepThrough] get { return Resources.PersistentRootObjectTagName; }
		}

		/// <summary>
		/// Gets the Xml tag name suggestion for the specified monikerized content.
		/// </summary>
		/// <returns>Returns a suggestion for an appropriate Xml tag name.</returns>
		public override string MonikerTagName
		{
			[DebuggerStepThrough] get { return Resources.PersistentRootObjectMonikerTagName; }
		}

		/// <summary>
		/// Determines the prefered name for the attribute name which will be used to hold the specified monikered content within the containing element.
		/// </summary>
		/// <returns>The attribute name for the specified monikerized content.</returns>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough] get { return Resources.PersistentRootObjectMonikerAttributeName; }
		}

		/// <summary>
		/// Creates a new Instance
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The reader from which to read the element.</param>
		/// <param name="partition">The Partition in which to create the new instance.</param>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException(Resources.ArgumentContextMissing);
			}
			if (reader == null)
			{
				throw new ArgumentNullException(Resources.ArgumentReaderMissing);
			}
			if (partition == null)
			{
				throw new ArgumentNullException(Resources.ArgumentPartitionMissing);
			}


			ModelElement element = null;
			// Once the result has failed, no further instances are created and null is returned.
			if (!serializationContext.Result.Failed)
			{
				// Only an element node can be matched by tag name; any other node or end of file
				// yields null.
				if (!reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					string name = reader.LocalName;

					// Sniff the element. First, check if the element matches the
					// root tag name. If it doesn't match on this, check the names
					// of all of the derived objects.
					if (string.Compare(name, this.XmlTagName, System.StringComparison.CurrentCulture) == 0)
					{
						element = this.CreateInstance(serializationContext, reader, partition);
					}
					else
					{
						// Construct the table of derived classes the first time we
						// need to look.
						if (this.derivedClasses == null)
						{
							// The table is built once and reused for every later tag that is not
							// this class's own tag.
							this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
						}

						DomainClassInfo derivedClass = null;
						// A tag that is neither this class's nor any registered derived class's
						// tag yields null, so the caller can try other serializers.
						if (this.derivedClasses.TryGetValue(name, out derivedClass) && null != derivedClass)
						{
							// The element was found. We'll create the element
							// by  getting the appropriate serializer and deserializing
							// the object. The serializer doe not have the "CreateInstance"
							// function on the non-root serializers, so we downcast.
							PersistentRootObjectSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as PersistentRootObjectSerializer;
							// The cast assumes every derived class's serializer derives from this
							// serializer; any other serializer type makes this a null dereference.
							element = serializer.CreateInstance(serializationContext, reader, partition);
						}
					}
				}
			}

			return element;
		}
		#endregion

		#region IModelInstanceSerializer Implementation
		/// <summary>
		/// Helper function to handle creating an instance and injecting the Id,
		/// if any, of the element from the xmlReader.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Xml reader to pull serialized data from.</param>
		/// <param name="partition">Partition in which the element is being created.</param>
		/// <returns>ModelElement instance associated with the serialized element in the reader.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// We treat a missing ID attribute during deserialize as a new ID.
			// If we don't have an id in the attribute list, then report it
			// and create the instance with a new one.
			string idAttribute = reader.GetAttribute(Resources.PersistentRootObjectIdAttributeName);
			// Guid parsing failures are reported as an invalid property value and null is returned
			// instead of an element.
			try
			{
				Guid id;
				// A missing or empty id is not an error: a fresh Guid is used and a message is
				// recorded, so the element still loads.
				if (string.IsNullOrEmpty(idAttribute))
				{
					id = Guid.NewGuid();
					dratenixSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
				}
				else
				{
					// This accepts the standard Guid text forms; other text throws
					// FormatException, which is caught below.
					id = new Guid(idAttribute);
				}
				// Pass the id to the element factory.
				return new PersistentRootObject(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, id));
			}
			catch (ArgumentNullException)
			{
				dratenixSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, Resources.PersistentRootObjectIdAttributeName, typeof(Guid), idAttribute);
			}
			catch (FormatException)
			{
				dratenixSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, Resources.PersistentRootObjectIdAttributeName, typeof(Guid), idAttribute);
			}
			catch (OverflowException)
			{
				dratenixSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, Resources.PersistentRootObjectIdAttributeName, typeof(Guid), idAttribute);
			}
			return null;
		}

		/// <summary>
		/// Gets the derived classes, if any.
		/// </summary>
		/// <param name="serializationContext">The serialization context used for serialization.</param>
		/// <param name="domainDataDirectory">The DomainDataDirectory for the store.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Tag names are compared with the current culture, matching the comparison in
			// TryCreateInstance.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(System.StringComparer.CurrentCulture);
			DomainClassInfo rootClass = domainDataDirectory.GetDomainClass(PersistentRootObject.DomainClassId);
			DomainClassInfo actualRootClass = (null != rootClass) ? rootClass : rootClass;
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedClasses = actualRootClass.AllDescendants;
			if (null != derivedClasses)
			{
				foreach (DomainClassInfo derivedClass in derivedClasses)
				{
					Type type = derivedClass.ImplementationClass;
					// Abstract classes cannot be instantiated, so they are never put in the table.
					if (type.IsAbstract)
					{
						// Abstract classes will never match.
						continue;
					}
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (null != serializer)
					{
						string rootTagName = serializer.XmlTagName;
						// Classes whose serializer has no tag name cannot be found by tag and are
						// left out.
						if (!string.IsNullOrEmpty(rootTagName))
						{
							// Add throws if two derived classes share a tag name, so tag names
							// must be unique within the hierarchy.
							this.derivedClasses.Add( rootTagName, derivedClass);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Creates the serializable equivalent for the specified element.
		/// </summary>
		/// <param name="serializationContext">The serialization context used for serialization.</param>
		/// <param name="reader">The element from which to read the serializable data.</param>
		/// <param name="sourceRolePlayer">The source of the referenced element.</param>
		/// <param name="relDomainClassId">The relationship between the source and monikerizable element.</param>
		/// <param name="partition">The Partition in which to create the new instance.</param>
		/// <returns>DomainClassXmlSerializable that should be serialized to provide a moniker.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			dratenixSerializationHelper helper = dratenixSerializationHelper.Instance;
						string qualifiedName = helper.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);

			// An absent or empty reference attribute is reported and yields no moniker rather than
			// an unresolved one.
			if (string.IsNullOrEmpty(qualifiedName))
			{
				dratenixSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			
			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;	
			// The relationship serializer turns the short name into a moniker; it is resolved
			// later against the store.
			Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, PersistentRootObject.DomainClassId, qualifiedName, partition.Store);
			// Location, line and column are recorded so unresolved references can be reported at
			// their position in the file.
			moniker.Location = serializationContext.Location;
			// Line info is set only when the reader tracks positions.
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			if (lineInfo != null)
			{
				moniker.Line = lineInfo.LineNumber;
				moniker.Column = lineInfo.LinePosition;
			}
			return moniker;
		}
		
		/// <summary>
		/// Gets the derived monikerized classes, if any.
		/// </summary>
		/// <param name="serializationContext">The serialization context used for serialization.</param>
		/// <param name="domainDataDirectory">The DomainDataDirectory for the store.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(System.StringComparer.CurrentCulture);
			DomainClassInfo rootClass = domainDataDirectory.GetDomainClass(PersistentRootObject.DomainClassId);
			DomainClassInfo actualRootClass = (null != rootClass) ? rootClass : rootClass;
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedClasses = actualRootClass.AllDescendants;
			if (null != derivedClasses)
			{
				foreach (DomainClassInfo derivedClass in derivedClasses)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (null != serializer)
					{
						string monikerTagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							this.derivedClassMonikers.Add( monikerTagName, derivedClass);
						}
					}
				}
			}
		}
		#endregion
		
		#region DomainClassXmlSerializer Implementation
		/// <summary>
		/// Handles serializing the element monikerized.
		/// </summary>
		/// <param name="serializationContext">The serialization context used for serialization.</param>
		/// <param name="element">The element to serialize.</param>
		/// <param name="writer">The writer to use.</param>
		/// <param name="sourceRolePlayer">The ModelElement which is to be the source.</param>
		/// <param name="relSerializer">XmlSerializer for the relationship from RolePlayer to this element.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException(Resources.ArgumentContextMissing);
			}
			if (element == null)
			{
				throw new ArgumentNullException(Resources.ArgumentElementMissing);
			}
			if (writer == null)
			{
				throw new ArgumentNullException(Resources.ArgumentWriterMissing);
			}
			if (sourceRolePlayer == null)
			{
				throw new ArgumentNullException("sourceRolePlayer");
			}
			if (relSerializer == null)
			{
				throw new ArgumentNullException("relSerializer");
			}
			// The relationship serializer decides the short form of the reference written into the
			// moniker attribute.
			string monikerizedName = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);

			writer.WriteStartElement(this.MonikerTagName);
			dratenixSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, monikerizedName);
			writer.WriteEndElement();
		}
		/// <summary>
		/// Writes all corresponding ModelElement data for the specified element.
		/// </summary>
		/// <param name="serializationContext">The serialization context used for serialization.</param>
		/// <param name="element">The element to serialize.</param>
		/// <param name="writer">The writer to use.</param>
		/// <param name="rootElementSettings">Accumulated models for the root element</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException(Resources.ArgumentContextMissing);
			}
			if (element == null)
			{
				throw new ArgumentNullException(Resources.ArgumentElementMissing);
			}
			if (writer == null)
			{
				throw new ArgumentNullException(Resources.ArgumentWriterMissing);
			}

			// With a schema target namespace, the root element is written in it along with the
			// domain model namespace declarations; otherwise it has no namespace.
			if (null != rootElementSettings && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}

			if (null != rootElementSettings && rootElementSettings.Version != null)
			{
				// ToString(4) writes all four version parts, for example 1.0.0.0.
				writer.WriteAttributeString(Resources.XmlVersionAttribute, rootElementSettings.Version.ToString(4));
			}

			// The id is written before other attributes so CreateInstance can read it back and
			// keep the same element identity.
			writer.WriteAttributeString(Resources.PersistentRootObjectIdAttributeName, element.Id.ToString(Resources.GuidFormat, CultureInfo.CurrentCulture));

			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			// Extensions are written only for a root element with settings, and only while the
			// result has not failed.
			if (null != rootElementSettings && !serializationContext.Result.Failed)
			{
				dratenixSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}
			
			// Extensible property values are written as child content before the nested elements.
			this.WriteExtensiblePropertyValues(serializationContext, element, writer, rootElementSettings);

			// Child elements are skipped if writing attributes or extensions already failed, but
			// the element is still closed below.
			if (!serializationContext.Result.Failed)
			{
				base.WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement();
		}
		/// <summary>
		/// Provides a name to be used as the value in a root moniker or as the root element name in a full serialization.
		/// </summary>
		/// <returns>String representing the qualified model element name</returns>
		/// <param name="directory">DomainXmlSerializerDirectory to be used when serializing parent types</param>
		/// <param name="element">Element to be qualified</param>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new ArgumentNullException(Resources.ArgumentDirectoryMissing);
			}
			if (element == null)
			{
				throw new ArgumentNullException(Resources.ArgumentElementMissing);
			}
			// The element is assumed to be a PersistentRootObject; any other type makes this a
			// null dereference.
			PersistentRootObject targetElement = element as PersistentRootObject;
					string name = targetElement.Name;
			string parentQualifier = null;
			// The owning model contributes the prefix; without an owner, or with an empty owner
			// qualifier, only the local name is used.
			ModelElement owner = targetElement.PersistentObjectModel;
			if (owner != null)
			{
				DomainClassXmlSerializer ownerSerializer = directory.GetSerializer(owner.GetDomainClass().Id);
				parentQualifier = ownerSerializer.CalculateQualifiedName(directory, owner);
			}
			if (String.IsNullOrEmpty(parentQualifier))
			{
				// No parent qualifier, return the local name as
				// the full qualified name
				return String.Format(CultureInfo.CurrentCulture, Resources.QualifiedReferenceNoParent, name);
			}
			else if (SimpleMonikerResolver.IsFullyQualified(parentQualifier))
			{
				// Parent qualifier is fully qualified, don't separate with a .
				return String.Format(CultureInfo.CurrentCulture, Resources.QualifiedReferenceFullyQualifiedParent, parentQualifier, name);
			}
			else
			{
				// Parent qualitifier is sequentially qualified, separate with a period
				return String.Format(CultureInfo.CurrentCulture, Resources.QualifiedReferenceSequentialParent, parentQualifier, name);
			}
		}

		/// <summary>
		/// Default GetMonikerQualifier call.
		/// </summary>
		/// <returns>String qualifier, or <see cref="String.Empty"/> if additional qualifiers are not necessary.</returns>
		/// <param name="directory">DomainXmlSerializerDirectory to be used when serializing parent types.</param>
		/// <param name="element">Root element being monikerized</param>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new ArgumentNullException(Resources.ArgumentDirectoryMissing);
			}
			if (element == null)
			{
				throw new ArgumentNullException(Resources.ArgumentElementMissing);
			}
			PersistentRootObject rootElement = element as PersistentRootObject;
					// The qualifier is delegated up the ownership chain; an element with no owner
					// has no extra qualifier.
					ModelElement owner = rootElement.PersistentObjectModel;
			if (owner != null)
			{
				DomainClassXmlSerializer ownerSerializer = directory.GetSerializer(owner.GetDomainClass().Id);
				return ownerSerializer.GetMonikerQualifier(directory, owner);
			}
			return String.Empty;
		}
		#endregion
	}
}
