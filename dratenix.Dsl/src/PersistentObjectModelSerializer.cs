using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Xml;
using Microsoft.VisualStudio.Modeling;

namespace dratenix.Dsl
{
	/// <summary>
	/// Serializer for PersistentObjectModel instances.
	/// </summary>
	public class PersistentObjectModelSerializer : NamedElementSerializer
	{
		/// <summary>
		/// Caches the derived class whose tag matches the tag of the element being read. <see cref="PersistentObjectModelSerializer.ConstructDerivedClassesLookupTable"/>
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Caches a domain class whose moniker matches the moniker of the element being read. <see cref="PersistentObjectModelSerializer.ConstructDerivedClassMonikersLookupTable"/>
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Resets the serializer to reuse the same instance for another xml stream or to allow garbage collection
		/// clear out any per use caches or custom serializers.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}

		#region Helpers
		/// <summary>
		/// Processes IExtensiblePropertiesObject.
		/// </summary>
		private void WriteExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Stereotypes are written before extensible property values, and
			// ReadExtensiblePropertyValues reads them in that same order, so the two calls must
			// stay in step with each other.
			customSerializer.Serialize(writer, (element as PersistentObjectModel).DefinedStereoTypesAsList);
			customExtensiblePropertySerializer.Serialize(writer, ((IExtensiblePropertiesObject)element).GetExtensiblePropertyInstanceValues());
		}
		/// <summary>
		/// Processes IExtensiblePropertiesObject.
		/// </summary>
		private void ReadExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			List<StereoType> customValue = null;
			try
			{
				// Any exception from Deserialize is swallowed, so a file without a stereotype list
				// keeps the element's current stereotypes instead of failing the load; a null
				// result likewise leaves them untouched.
				customValue = (List<StereoType>)customSerializer.Deserialize(reader);
			}
			catch { }
			if (customValue != null)
				((PersistentObjectModel)element).DefinedStereoTypesAsList = customValue;

			List<ExtensiblePropertyInstance> customExtensiblePropertyValue = null;
			try
			{
				customExtensiblePropertyValue = (List<ExtensiblePropertyInstance>)customExtensiblePropertySerializer.Deserialize(reader);
				// MoveToContent skips whitespace after the values list so the element loop
				// in ReadElements resumes on the next sibling; it only runs when Deserialize
				// succeeded, because an exception skips it.
				reader.MoveToContent();
			}
			catch { }
			if (customExtensiblePropertyValue != null)
				((IExtensiblePropertiesObject)element).SetExtensiblePropertyInstanceValues(customExtensiblePropertyValue);
		}
		/// <summary>
		/// Both serializers use the same XML namespace as their default; changing it here without
		/// changing files already on disk would make Deserialize fail, and those failures are
		/// silently ignored on read.
		/// </summary>
		private System.Xml.Serialization.XmlSerializer customExtensiblePropertySerializer = new System.Xml.Serialization.XmlSerializer(typeof(List<ExtensiblePropertyInstance>), "http://schemas.microsoft.com/VisualStudio/2008/DslTools/Values");
		private System.Xml.Serialization.XmlSerializer customSerializer = new System.Xml.Serialization.XmlSerializer(typeof(List<StereoType>), "http://schemas.microsoft.com/VisualStudio/2008/DslTools/Values");
		#endregion


		#region Element Serialization
		#region General
		/// <summary>
		/// This method is overridden to serialize embedding relationships, embedded elements, and secondarily linked elements.
		/// </summary>
		/// <param name="serializationContext"></param>
		/// <param name="element"></param>
		/// <param name="reader"></param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			PersistentObjectModel artElement = element as PersistentObjectModel;
			ReadExtensiblePropertyValues(serializationContext, element, reader);
			base.ReadElements(serializationContext, element, reader);
			// Child sections are read only when the base class read its elements without failing
			// and left the reader on an element.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				ReadChildElements(serializationContext, artElement, reader);
		}

		/// <summary>
		/// Helper method to deserialize the first level of child elements of <paramref name="element"/>.
		/// </summary>
		private static void ReadChildElements(SerializationContext serializationContext, PersistentObjectModel element, XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				if (localName != null)
				{
					if (localName == "Comments") // For partition Comments
					{
								// An empty section element has no children to descend into, so it
								// is skipped as a whole and the loop carries on with the next
								// sibling.
								if (reader.IsEmptyElement)
								{
									SerializationUtilities.Skip(reader);
									continue;
								}

								SerializationUtilities.SkipToFirstChild(reader);
								ReadPersistentObjectModelHasCommentsInstances(serializationContext, element, reader);
						// After the children are read, this moves past the section's end element
						// to its next sibling.
						SerializationUtilities.Skip(reader);
					}
					else if (localName == "PersistentObjects") // For partition PersistentObjects
					{
								if (reader.IsEmptyElement)
								{
									SerializationUtilities.Skip(reader);
									continue;
								}

								SerializationUtilities.SkipToFirstChild(reader);
								ReadPersistentObjectModelHasPersistentObjectsInstances(serializationContext, element, reader);
						SerializationUtilities.Skip(reader);
					}
					else if (localName == "PersistentRootObject") // For partition PersistentRootObject
					{
								if (reader.IsEmptyElement)
								{
									SerializationUtilities.Skip(reader);
									continue;
								}

								SerializationUtilities.SkipToFirstChild(reader);
								ReadPersistentObjectModelHasPersistentRootObjectInstance(serializationContext, element, reader);
						SerializationUtilities.Skip(reader);
					}
					else // We have an unknown xml element.
						return;
				}
				else
					return;
			}
		}
		#endregion // General
		#region Custom Read Methods
		/// <summary>
		/// Helper method for the serialization of domain relationship and domain class embedding elements.
		/// It finds the serializer for the <paramref name="element"/> and calls <see cref="DomainClassXmlSerializer.Read"/> on it.
		/// </summary>
		private static void ReadPersistentObjectModelHasCommentsInstances(SerializationContext serializationContext, PersistentObjectModel element, XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(Comment.DomainClassId);
				Comment modelElement = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as Comment;
				if (modelElement != null)	// it is a domain class instance
				{
					// The comment is added to the model before it is read, so it is already
					// embedded in the model while its own serializer reads it.
					element.Comments.Add(modelElement);
					DomainClassXmlSerializer modelElementSerializer = serializationContext.Directory.GetSerializer(modelElement.GetDomainClass().Id);
					modelElementSerializer.Read(serializationContext, modelElement, reader);
				}
				else // try if it is a relationship
				{
					Type expectedType = typeof(PersistentObjectModelHasComments);
					DomainRelationshipXmlSerializer relationSerializer = serializationContext.Directory.GetSerializer(PersistentObjectModelHasComments.DomainClassId) as DomainRelationshipXmlSerializer;
					PersistentObjectModelHasComments linkInstance = relationSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as PersistentObjectModelHasComments;
					if (linkInstance != null)	// it is a relationship instance
					{
						// The exact base link type carries no data beyond its two ends, so reading
						// it in long form produces a warning that the short form would have done;
						// derived link types are read without a warning.
						if (linkInstance.GetType() == expectedType)
						{
							dratenixSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(PersistentObjectModelHasComments));
						}
						// The link's source role is set to the owning model before its own
						// serializer reads it, because the file holds only the embedded end.
						DomainRoleInfo.SetRolePlayer(linkInstance, PersistentObjectModelHasComments.PersistentObjectModelDomainRoleId, element);
						DomainClassXmlSerializer modelElementSerializer = serializationContext.Directory.GetSerializer(linkInstance.GetDomainClass().Id);
						modelElementSerializer.Read(serializationContext, linkInstance, reader);
					}
					else // This is some element we don't know about so we skip over it.
					{
						// Unknown elements are skipped rather than failing, which lets files with
						// extra content still load.
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		/// <summary>
		/// Helper method for the serialization of domain relationship and domain class embedding elements.
		/// It finds the serializer for the <paramref name="element"/> and calls <see cref="DomainClassXmlSerializer.Read"/> on it.
		/// </summary>
		private static void ReadPersistentObjectModelHasPersistentObjectsInstances(SerializationContext serializationContext, PersistentObjectModel element, XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(PersistentObject.DomainClassId);
				PersistentObject modelElement = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as PersistentObject;
				if (modelElement != null)	// it is a domain class instance
				{
					element.PersistentObjects.Add(modelElement);
					DomainClassXmlSerializer modelElementSerializer = serializationContext.Directory.GetSerializer(modelElement.GetDomainClass().Id);
					modelElementSerializer.Read(serializationContext, modelElement, reader);
				}
				else // try if it is a relationship
				{
					Type expectedType = typeof(PersistentObjectModelHasPersistentObjects);
					DomainRelationshipXmlSerializer relationSerializer = serializationContext.Directory.GetSerializer(PersistentObjectModelHasPersistentObjects.DomainClassId) as DomainRelationshipXmlSerializer;
					PersistentObjectModelHasPersistentObjects linkInstance = relationSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as PersistentObjectModelHasPersistentObjects;
					if (linkInstance != null)	// it is a relationship instance
					{
						if (linkInstance.GetType() == expectedType)
						{
							dratenixSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(PersistentObjectModelHasPersistentObjects));
						}
						DomainRoleInfo.SetRolePlayer(linkInstance, PersistentObjectModelHasPersistentObjects.PersistentObjectModelDomainRoleId, element);
						DomainClassXmlSerializer modelElementSerializer = serializationContext.Directory.GetSerializer(linkInstance.GetDomainClass().Id);
						modelElementSerializer.Read(serializationContext, linkInstance, reader);
					}
					else // This is some element we don't know about so we skip over it.
					{
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		/// <summary>
		/// Helper method for the serialization of domain relationship and domain class embedding elements.
		/// It finds the serializer for the <paramref name="element"/> and calls <see cref="DomainClassXmlSerializer.Read"/> on it.
		/// </summary>
		private static void ReadPersistentObjectModelHasPersistentRootObjectInstance(SerializationContext serializationContext, PersistentObjectModel element, XmlReader reader)
		{
			// Only one root object link is allowed, so a second PersistentRootObject section is
			// skipped whole once the first has made a link.
			if (DomainRoleInfo.GetElementLinks<PersistentObjectModelHasPersistentRootObject>(element, PersistentObjectModelHasPersistentRootObject.PersistentObjectModelDomainRoleId).Count > 0) // We already serialized it so we skip over this copy
			{
				SerializationUtilities.Skip(reader);
				return;
			}
			// Elements that are neither a root object nor a link are skipped one by one until a
			// match is found or the section runs out.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(PersistentRootObject.DomainClassId);
				PersistentRootObject modelElement = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as PersistentRootObject;
				if (modelElement != null)	// it is a domain class instance
				{
					element.PersistentRootObject = modelElement;
					DomainClassXmlSerializer modelElementSerializer = serializationContext.Directory.GetSerializer(modelElement.GetDomainClass().Id);
					modelElementSerializer.Read(serializationContext, modelElement, reader);
					// Returns after the first element it accepts, so any later siblings in the
					// section are left unread; the caller then skips to the end of the section.
					return;
				}
				else // try if it is a relationship
				{
					Type expectedType = typeof(PersistentObjectModelHasPersistentRootObject);
					DomainRelationshipXmlSerializer relationSerializer = serializationContext.Directory.GetSerializer(PersistentObjectModelHasPersistentRootObject.DomainClassId) as DomainRelationshipXmlSerializer;
					PersistentObjectModelHasPersistentRootObject linkInstance = relationSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as PersistentObjectModelHasPersistentRootObject;
					if (linkInstance != null)	// it is a relationship instance
					{
						if (linkInstance.GetType() == expectedType)
						{
							dratenixSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(PersistentObjectModelHasPersistentRootObject));
						}
						DomainRoleInfo.SetRolePlayer(linkInstance, PersistentObjectModelHasPersistentRootObject.PersistentObjectModelDomainRoleId, element);
						DomainClassXmlSerializer modelElementSerializer = serializationContext.Directory.GetSerializer(linkInstance.GetDomainClass().Id);
						modelElementSerializer.Read(serializationContext, linkInstance, reader);
						return;
					}
					else // This is some element we don't know about so we skip over it.
					{
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}
		#endregion // Custom Read Methods

		#region XmlTagName/TryCreateInstance
		/// <summary>
		/// Returns the XmlTag that this Serializer handles.
		/// </summary>
		/// <value>Returns XmlTag that this Serializer handles.</value>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return PersistentObjectModel.XmlTag; }
		}

		/// <summary>
		/// Attempts to create an instance of this class.  Will fail if the current element is not
		/// a (shorthand or full) XML serialization of an object of this class.  Verifies that the
		/// properties there (if any) are present and correct.  Advances XmlReader to correct position
		/// next (usually the end of the current element).
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (reader == null) throw new ArgumentNullException("reader");
			if (partition == null) throw new ArgumentNullException("partition");
			ModelElement createdElement = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// An exact tag match creates this class directly; other tags are looked up among
				// the derived classes.
				if (String.Compare(localName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					createdElement = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built lazily on the first mismatch and kept until Reset, so
					// serializers registered later in the same use are not seen.
					if (derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					DomainClassInfo domainClassInfo = null;
					if (derivedClasses.TryGetValue(localName, out domainClassInfo) && domainClassInfo != null)
					{
						PersistentObjectModelSerializer serializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as PersistentObjectModelSerializer;
						// The cast assumes every derived class uses a serializer that derives from
						// this one; a tag mapped to any other serializer would make this call
						// throw.
						createdElement = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return createdElement;
		}
		#endregion
		#region CreateInstance
		/// <summary>
		/// Called by tryCreateInstance method. Builds instance based on XmlReader input.
		/// Can be overridden in a subclass in order to provide additional initialization parameters or
		/// replace the returned instance with one of an appropriate subclass.
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// An empty property list is passed; properties are filled in later by Read from the
			// attributes.
			return new PersistentObjectModel(partition, new PropertyAssignment[]{}
);
		}
		/// <summary>
		/// Create a list of non-abstract DomainClassInfo instances deriving from PersistentObjectModel
		/// whose tag matches the tag of the element being read.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(PersistentObjectModel.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> domainClasses = domainClassInfo.AllDescendants;
			if (domainClasses != null)
			{
				foreach (DomainClassInfo dci in domainClasses)
				{
					Type t = dci.ImplementationClass;
					// Abstract classes are left out because no instance of them can be created
					// from a tag.
					if (!t.IsAbstract)
					{
						// Find its serializer
						DomainClassXmlSerializer elementSerializer = serializationContext.Directory.GetSerializer(dci.Id);
						if (elementSerializer != null)
						{
							string handledXmlTagName = elementSerializer.XmlTagName;
							if (!String.IsNullOrEmpty(handledXmlTagName))
							{
								// Add throws on a duplicate tag, so two concrete derived classes
								// sharing one tag break the first lookup.
								derivedClasses.Add(handledXmlTagName, dci);
							}
						}
					}
				}
			}
		}
		#endregion
		#endregion

		#region WriteMoniker
		/// <summary>
		/// Write e.g. ThisOtherProject/Element1 to a Moniker attribute
		/// </summary>
		/// <param name="serializationContext">An object containing state data about the whole serialization process.</param>
		/// <param name="element">A ModelElement that is being referenced by an Xml attribute.</param>
		/// <param name="writer">an XmlWriter that has already written out the parent element, and can then write its own start elements (e.g. Moniker).</param>
		/// <param name="sourceRolePlayer">The element that is the role player on the other end
		/// of the relationship.</param>
		/// <param name="relSerializer">The serializer of the relationship joining this
		/// element to its source role player.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (element == null) throw new ArgumentNullException("element");
			if (writer == null) throw new ArgumentNullException("writer");
			if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
			if (relSerializer == null) throw new ArgumentNullException("relSerializer");
			// Write out e.g. ThisOtherProject/Element1
			string monikerValue = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			writer.WriteStartElement(MonikerTagName);
			dratenixSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, monikerValue);
			writer.WriteEndElement();
		}
		/// <summary>
		/// Try to create a monikerized reference from a (shorthand or full) XML serialization of a target.
		/// Returns a ModelElementMoniker that can unambiguously identify the referenced object.  This is
		/// typically created by finding a serializer for the given class and calling
		/// CreateMonikerInstance on it.
		/// </summary>
		/// <param name="serializationContext">An object containing state data about the whole deserialization process.</param>
		/// <param name="reader">An XmlReader that is positioned either at the start of the object being
		/// referenced, or in the start of the attribute that has this serializer.</param>
		/// <param name="sourceRolePlayer">The element that is the role player on the other end
		/// of the relationship.</param>
		/// <param name="relDomainClassId">The domain class of the relationship joining this
		/// element to its source role player.</param>
		/// <param name="partition">The partition in which new elements will be created
		/// if the reference is for an implied extension.</param>
		/// <returns>A new moniker, in no particular stores.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// A moniker attribute was found, so attempt to use it to identify the referenced object.
			string monikerValue = dratenixSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
			if (string.IsNullOrEmpty(monikerValue))
			{
				// If the moniker is missing, then this is an unrecoverable error
				dratenixSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				// A null moniker means the reference is dropped after the error has been logged.
				return null;
			}
			else
			{
				DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
				Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, PersistentObjectModel.DomainClassId, monikerValue, partition.Store);
				// Location, line and column are stored on the moniker so that a reference which
				// later fails to resolve can be reported at its place in the file.
				moniker.Location = serializationContext.Location;
				IXmlLineInfo lineInfo = reader as IXmlLineInfo;
				if (lineInfo != null)
				{
					moniker.Line = lineInfo.LineNumber;
					moniker.Column = lineInfo.LinePosition;
				}
				return moniker;
			}
		}
		/// <summary>
		/// Returns the XmlTag that this Serializer handles as a moniker.
		/// </summary>
		/// <value>Returns the XmlTag that this Serializer handles as a moniker.</value>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return PersistentObjectModel.XmlTag; }
		}
		/// <summary>
		/// Returns the name of the attribute that holds the moniker value.
		/// </summary>
		/// <value>Returns the name of the attribute that holds the moniker value.</value>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return  PersistentObjectModel.XmlTag; }
		}
		/// <summary>
		/// Create a list of DomainClassInfo instances for classes deriving from PersistentObjectModel
		/// whose moniker matches the tag of the element being read.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(PersistentObjectModel.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> domainClasses = domainClassInfo.AllDescendants;
			if (domainClasses != null)
			{
				foreach (DomainClassInfo dci in domainClasses)
				{
					// Find its serializer
					DomainClassXmlSerializer elementSerializer = serializationContext.Directory.GetSerializer(dci.Id);
					if (elementSerializer != null)
					{
						string handledXmlTag = elementSerializer.MonikerTagName;
						if (!String.IsNullOrEmpty(handledXmlTag))
						{
							// Moniker tags are gathered for every descendant, abstract ones
							// included, since a reference can point at any subclass.
							derivedClassMonikers.Add(handledXmlTag, dci);
						}
					}
				}
			}
		}
		#endregion

		#region Write
		#region General
		/// <summary>
		/// Serializes an instance of PersistentObjectModel given a serialization context, an instance, an XmlWriter
		/// and RootElementSettings information.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">PersistentObjectModel instance</param>
		/// <param name="writer">XmlWriter into which the xml should be written.</param>
		/// <param name="rootElementSettings">Defines the XML Schema Target Namespace and the Version that should be used when writing the root element.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (element == null) throw new ArgumentNullException("element");
			if (writer == null) throw new ArgumentNullException("writer");
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				// Namespace declarations are written only on a root element with a target
				// namespace; nested writes use the plain tag.
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
				writer.WriteStartElement(XmlTagName);

			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				// The version is written with four parts; for example 1.0 becomes 1.0.0.0.
				writer.WriteAttributeString("version", rootElementSettings.Version.ToString(4));
			}
			// Write all of the simple data element properties.
			WritePropertiesAsAttributes(serializationContext, element, writer);

			// add extension attributes first
			if (rootElementSettings != null && !serializationContext.Result.Failed)
				dratenixSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			// Extensible values go after the attributes and before child sections, which is the
			// order ReadExtensiblePropertyValues expects.
			WriteExtensiblePropertyValues(serializationContext, element, writer, rootElementSettings);

			if (!serializationContext.Result.Failed)
				WriteElements(serializationContext, element, writer);
			writer.WriteEndElement();
		}

		/// <summary>
		/// This method is overridden to serialize embedding relationships, embedded elements, and secondarily linked elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">This element is PersistentObjectModel</param>
		/// <param name="writer">XmlWriter into which the xml should be written.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			PersistentObjectModel artElement = element as PersistentObjectModel;
			base.WriteElements(serializationContext, element, writer);
			if (!serializationContext.Result.Failed)
				WriteChildElements(serializationContext, artElement, writer);
		}
		/// <summary>
		/// Helper method to serialize the first level of child elements of <paramref name="element"/>.
		/// </summary>
		private static void WriteChildElements(SerializationContext serializationContext, PersistentObjectModel element, XmlWriter writer)
		{
			// All embedding relationships and embedded elements
			#region Write instances of embedding PersistentObjectModelHasComments relationship for partition Comments
			ReadOnlyCollection<PersistentObjectModelHasComments> embeddingRelationshipsCollection = PersistentObjectModelHasComments.GetLinksToComments(element);
			if (!serializationContext.Result.Failed && embeddingRelationshipsCollection.Count > 0)
			{
				writer.WriteStartElement("Comments");
				Type referenceType_0 = typeof(PersistentObjectModelHasComments);
				foreach (PersistentObjectModelHasComments linkInstance in embeddingRelationshipsCollection)
				{
					// Writing stops at the first failure, but the section's end element is still
					// written so the XML stays well formed.
					if (serializationContext.Result.Failed)
						break;
					// A derived link type may hold its own data, so the whole link is written; the
					// exact base type writes only the child, which is the short form.
					if (linkInstance.GetType() != referenceType_0) // Serialization of both the elements and the relationships is needed
					{
						DomainClassXmlSerializer serialize = serializationContext.Directory.GetSerializer(linkInstance.GetDomainClass().Id);
						serialize.Write(serializationContext, linkInstance, writer);
					}
					else // Serialization of the child PersistentObjectModelHasComments.Comment only is sufficient (short form can be used)
					{
						Comment childElement = linkInstance.Comment;
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(childElement.GetDomainClass().Id);
						serializer.Write(serializationContext, childElement, writer);
					}
				}
				writer.WriteEndElement();
			}
			#endregion
			#region Write instances of embedding PersistentObjectModelHasPersistentObjects relationship for partition PersistentObjects
			ReadOnlyCollection<PersistentObjectModelHasPersistentObjects> persistentObjectsRelationshipsCollection = PersistentObjectModelHasPersistentObjects.GetLinksToPersistentObjects(element);
			if (!serializationContext.Result.Failed && persistentObjectsRelationshipsCollection.Count > 0)
			{
				writer.WriteStartElement("PersistentObjects");
				Type referenceType_0 = typeof(PersistentObjectModelHasPersistentObjects);
				foreach (PersistentObjectModelHasPersistentObjects linkInstance in persistentObjectsRelationshipsCollection)
				{
					if (serializationContext.Result.Failed)
						break;
					if (linkInstance.GetType() != referenceType_0) // Serialization of both the elements and the relationships is needed
					{
						DomainClassXmlSerializer serialize = serializationContext.Directory.GetSerializer(linkInstance.GetDomainClass().Id);
						serialize.Write(serializationContext, linkInstance, writer);
					}
					else // Serialization of the child PersistentObjectModelHasPersistentObjects.PersistentObject only is sufficient (short form can be used)
					{
						PersistentObject childElement = linkInstance.PersistentObject;
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(childElement.GetDomainClass().Id);
						serializer.Write(serializationContext, childElement, writer);
					}
				}
				writer.WriteEndElement();
			}
			#endregion
			#region Write instance of embedding PersistentObjectModelHasPersistentRootObject relationship for partition PersistentRootObject
			PersistentObjectModelHasPersistentRootObject embeddingRelationship = PersistentObjectModelHasPersistentRootObject.GetLinkToPersistentRootObject(element);
			if (!serializationContext.Result.Failed && embeddingRelationship != null)
			{
				writer.WriteStartElement("PersistentRootObject");
				Type referenceType_0 = typeof(PersistentObjectModelHasPersistentRootObject);
				// The root object is handled like the collections above, except that there is at
				// most one link and so no loop.
				if (embeddingRelationship.GetType() != referenceType_0) // Serialization of both the elements and the relationships is needed
				{
					DomainClassXmlSerializer serialize = serializationContext.Directory.GetSerializer(embeddingRelationship.GetDomainClass().Id);
					serialize.Write(serializationContext, embeddingRelationship, writer);
				}
				else // Serialization of the child PersistentObjectModelHasPersistentRootObject.PersistentRootObject only is sufficient (short form can be used)
				{
					PersistentRootObject childElement = embeddingRelationship.PersistentRootObject;
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(childElement.GetDomainClass().Id);
					serializer.Write(serializationContext, childElement, writer);
				}
				writer.WriteEndElement();
			}
			#endregion

		}
		#endregion // General
		#region CalculateQualifiedName
		/// <summary>
		/// Return a qualified name by calling the serializer for the owner of the
		/// element. Return just the Name if no owner exists. Returns a relative qualfied
		/// name if the owner is not at the top level.
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null) throw new ArgumentNullException("directory");
			if (element == null) throw new ArgumentNullException("element");
			string name = ((PersistentObjectModel)element).Name;
			string ownerName = null;
			ModelElement embedingParent = DomainClassInfo.FindEmbeddingElement(element);
			if (embedingParent != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(embedingParent.GetDomainClass().Id);
				ownerName = serializer.CalculateQualifiedName(directory, embedingParent);
			}
			if (string.IsNullOrEmpty(ownerName))
			{
				// With no owner, or an owner with an empty name, the qualified name is just the
				// element's Name.
				return string.Format(CultureInfo.CurrentCulture, @"{0}", name);
			}
			else if (SimpleMonikerResolver.IsFullyQualified(ownerName))
			{
				// Example: an owner "A" that is fully qualified gives "A/B" for the name "B".
				return string.Format(CultureInfo.CurrentCulture, @"{0}/{1}", ownerName, name);
			}
			else
			{
				// Otherwise the separator is written as a backslash then a slash, so the owner "A"
				// and the name "B" give A\/B, marking the name as relative.
				return string.Format(CultureInfo.CurrentCulture, @"{0}\/{1}", ownerName, name);
			}
		}
		/// <summary>
		///	Get the moniker qualifier by calling the serializer for the owner of the
		/// element. Return an empty name if no owner exists. Returns a relative qualfied
		/// name if the owner is not at the top level.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null) throw new ArgumentNullException("directory");
			if (element == null) throw new ArgumentNullException("element");
			PersistentObjectModel xmlModel = element as PersistentObjectModel;
			ModelElement embedingParent = DomainClassInfo.FindEmbeddingElement(xmlModel);
			if (embedingParent != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(embedingParent.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, embedingParent);
			}
			// A model with no embedding parent is top level and gets no qualifier.
			return string.Empty;
		}
		#endregion
		#endregion

	}
}
