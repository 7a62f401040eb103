using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Drawing.Design;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement;

namespace dorbevo.Modelling.ClassDiagrams
{
	#region ModelInterfaceSerializer class
	/// <summary>
	/// Serializer for ModelInterface.
	/// </summary>
	public class ModelInterfaceSerializer : ModelTypeSerializer
	{
		// Extensible Properties
		private XmlSerializer customExtensiblePropertySerializer = new XmlSerializer(typeof(List<ExtensiblePropertyInstance>), "AdvancedClassDiagram:http://dorbevo-concepts.com/Schemas/AdvancedClassDiagram/2.0");

		/// <summary>
		/// Writes all extensible property values of the element as one serialized list inside the
		/// current element, after the attributes and extensions and before the child containers, so
		/// the reader must find the list at this same position.
		/// </summary>
		private void WriteExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// The element is cast without a check, so an element that does not implement
			// IExtensiblePropertiesObject fails here on the null result.
			IExtensiblePropertiesObject customSerializableElement = element as IExtensiblePropertiesObject;
			List<ExtensiblePropertyInstance> extensiblePropertyInstanceValues = customSerializableElement.GetExtensiblePropertyInstanceValues();

			customExtensiblePropertySerializer.Serialize(writer, extensiblePropertyInstanceValues);
		}

		private void ReadExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Null stays the marker for "nothing was read", which the check below relies on to
			// avoid overwriting values with an empty result.
			List<ExtensiblePropertyInstance> extensionPropertyValues = null;
			try
			{
				// Any failure to deserialize is swallowed and leaves the list null, so a file
				// without the extensible property block still loads and the element keeps its
				// current values.
				extensionPropertyValues = (List<ExtensiblePropertyInstance>) customExtensiblePropertySerializer.Deserialize(reader);
				// Skips whitespace after the list so that ReadElements starts on the
				// next element; this only runs when deserialization succeeded.
				reader.MoveToContent();
			}
			catch { }
			// Opt-Out Behavior
			if(extensionPropertyValues != null)
			{
				(element as IExtensiblePropertiesObject).SetExtensiblePropertyInstanceValues(extensionPropertyValues);
			}
		}

        // Custom Serializer

        private XmlSerializer customSerializer = new XmlSerializer(typeof(List<StereoType>), "AdvancedClassDiagram:http://dorbevo-concepts.com/Schemas/AdvancedClassDiagram/2.0");

		/// <summary>
		/// Reset the memoized values.
		/// </summary>
		public override void Reset()
		{
			// Both lookup tables are built lazily from the domain directory, so clearing them
			// forces a rebuild on the next read that needs them.
			base.Reset();
			derivedClasses = null;
			this.derivedClassMonikers = null;
		}

        #region Convenience private methods for Read

        /// <summary>
        /// The XML tag name for this type.
        /// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return "Interface"; }
		}

		/// <summary>
		/// The XML tag name for the singular monikerized instance of this type.
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return "InterfaceMoniker"; }
		}

		/// <summary>
		/// The XML attribute name for a moniker attribute to the singular of this type.
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return "ref"; }
		}

		/// <summary>
		/// Read the elements encapsulated by this element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element being read.</param>
		/// <param name="reader">The XmlReader to read data from.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
            // The base type reads its own children first, so Operations and Implementations must
            // follow them in the file.
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                ReadExtensiblePropertyValues(serializationContext, element, reader);
            base.ReadElements(serializationContext, element, reader);
            ModelInterface popHere = element as ModelInterface;
            // Now find the child element(s).
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
                // Only called when the base read left the reader on an element; on failure, end of
                // file or a non-element node there is nothing more to read.
                ReadChildElements(serializationContext, popHere, reader);
            }
		}

        #region Convenience methods for ReadElements

        /// <summary>
        /// Reads the Operations and Implementations containers in any order and any number of
        /// times, and stops at the first element with another name, leaving the reader on it for
        /// the caller.
        /// </summary>
        private static void ReadChildElements(SerializationContext serializationContext, ModelInterface element, XmlReader reader)
		{
			Contract.Requires(serializationContext != null);
			Contract.Requires(element != null);
			Contract.Requires(reader != null);

			// Now find the child element(s).
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string _localName = reader.LocalName;
				if (_localName == "Operations")
				{
                    // Caller is positioned on the container element. Move the reader to
					// the next element (which could be another container), or just read
					// the container if empty; read past the container element;
					// verify that the caller is positioned at the content element now.
					if (reader.IsEmptyElement)
					{
						// An empty container such as <Operations/> has no children, so it is
						// skipped whole instead of stepping into it.
						SerializationUtilities.Skip(reader);
						continue;
					}
					SerializationUtilities.SkipToFirstChild(reader);

					ReadInterfaceHasOperationInstances(serializationContext, element, reader);
					// Skips the container's end tag once its children have been read.
					SerializationUtilities.Skip(reader);
					continue;
				}
				if (_localName == "Implementations")
				{
                    // Caller is positioned on the container element. Move the reader to
					// the next element (which could be another container), or just read
					// the container if empty; read past the container element;
					// verify that the caller is positioned at the content element now.
					if (reader.IsEmptyElement)
					{
						SerializationUtilities.Skip(reader);
						continue;
					}
					SerializationUtilities.SkipToFirstChild(reader);

					ReadImplementationInstances(serializationContext, element, reader);
					SerializationUtilities.Skip(reader);
					continue;
				}
				// Any other tag ends this element's children; it is left for the caller rather
				// than consumed.
				break;
			}
		}
		/// <summary>
		/// Each child is tried first as a bare operation (short form) and then as a full
		/// InterfaceHasOperation link; anything else is skipped so one unknown tag does not stop
		/// the load.
		/// </summary>
		private static void ReadInterfaceHasOperationInstances(SerializationContext serializationContext, ModelInterface element, XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				InterfaceOperation newElement = serializationContext.Directory.GetSerializer(InterfaceOperation.DomainClassId).TryCreateInstance(serializationContext, reader, element.Partition) as InterfaceOperation;
				if (newElement != null)
				{
					// Adding to Operations creates the embedding link, so the operation is owned
					// by this interface before its own content is read.
					element.Operations.Add(newElement);

					// Delegate the child object creation to the serializer of the correct type.
					DomainClassXmlSerializer serializerForChild = serializationContext.Directory.GetSerializer(newElement.GetDomainClass().Id);
					serializerForChild.Read(serializationContext, newElement, reader);
					continue;
				}
				Type relationshipType = typeof(InterfaceHasOperation);
				DomainRelationshipXmlSerializer relationshipSerializer = serializationContext.Directory.GetSerializer(InterfaceHasOperation.DomainClassId) as DomainRelationshipXmlSerializer;
				InterfaceHasOperation newRelationship = relationshipSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as InterfaceHasOperation;
				if (newRelationship != null)
				{
					// Only the exact InterfaceHasOperation type warns; a subclass link has extra
					// data and legitimately needs the full form.
					if (newRelationship.GetType() == relationshipType)
					{
						// Put out a short-form messsage.
						ClassDiagramsSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(InterfaceHasOperation));
					}

					// This is an embedding relationship; set the role player.
					DomainRoleInfo.SetRolePlayer(newRelationship, InterfaceHasOperation.InterfaceDomainRoleId, element);

					// Delegate the relationship & children creation to the serializer of the correct type.
					DomainClassXmlSerializer serializerForNewRelationship = serializationContext.Directory.GetSerializer(newRelationship.GetDomainClass().Id);
					serializerForNewRelationship.Read(serializationContext, newRelationship, reader);
					continue;
				}
				// Unknown element, skip past it.
				SerializationUtilities.Skip(reader);
			}
		}
        /// <summary>
        /// Implementations are reference links; each child is either a full Implementation element
        /// or just a moniker to the implementing type.
        /// </summary>
        private static void ReadImplementationInstances(SerializationContext serializationContext, ModelInterface element, XmlReader reader)
        {
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                Implementation newRelationship = serializationContext.Directory.GetSerializer(Implementation.DomainClassId).TryCreateInstance(serializationContext, reader, element.Partition) as Implementation;
                if (newRelationship != null)
                {
                    // This is an reference relationship; set the role player.
                    DomainRoleInfo.SetRolePlayer(newRelationship, Implementation.ImplementDomainRoleId, element);

                    // full element serialize is never used, but implemented for completeness
                    DomainClassXmlSerializer serializerForNewElement = serializationContext.Directory.GetSerializer(newRelationship.GetDomainClass().Id);
                    serializerForNewElement.Read(serializationContext, newRelationship, reader);
                    continue;
                }
                DomainClassXmlSerializer serializerForClass = serializationContext.Directory.GetSerializer(ModelType.DomainClassId);
                // The ModelType serializer is used so that a moniker to any type derived from
                // ModelType can be read as the implementor.
                Moniker m = serializerForClass.TryCreateMonikerInstance(serializationContext, reader, element, Implementation.DomainClassId, element.Partition);
                if (m != null)
                {
                    // Put out a long-form messsage.
                    ClassDiagramsSerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(Implementation));
                    // The link is created against an unresolved moniker; it is resolved to the
                    // real element later, so forward references in the file are allowed.
                    new Implementation(element.Partition,
                        new RoleAssignment(Implementation.ImplementDomainRoleId, element),
                        new RoleAssignment(Implementation.ImplementorDomainRoleId, m));

                    // The moniker element carries only an attribute, so the whole element is
                    // skipped after creating the link.
                    SerializationUtilities.Skip(reader);
                    continue;
                }
                // Unknown element, skip past it.
                SerializationUtilities.Skip(reader);
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// This serializer can handle reading the derived classes.
        /// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (null == serializationContext)
				throw new ArgumentNullException("serializationContext");
			if (null == reader)
				throw new ArgumentNullException("reader");
			if (null == partition)
				throw new ArgumentNullException("partition");
			ModelElement newElement = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// A tag equal to "Interface" creates this exact type; other tags are looked up
				// among the concrete derived classes.
				if (string.Compare(localName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					newElement = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					if (derivedClasses == null)
					{
						// Built on first use and kept until Reset clears it.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo elementClassInfo = null;
					// An unknown tag leaves newElement null, which callers use to try other
					// element types.
					if (derivedClasses.TryGetValue(localName, out elementClassInfo) && elementClassInfo != null)
					{
						// Creation is delegated to the derived class's own serializer so that the
						// right subclass is constructed.
						ModelInterfaceSerializer tempSerializer = serializationContext.Directory.GetSerializer(elementClassInfo.Id) as ModelInterfaceSerializer;
						newElement = tempSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return newElement;
		}

        /// <summary>
        /// Create the ModelInterface
        /// </summary>
        protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
            return new ModelInterface(partition);
		}

        #region Fields for processing derived classes
        // Derived class lookup table for the element tag names
        private Dictionary<string, DomainClassInfo> derivedClasses;

        /// <summary>
        /// Maps each concrete descendant's XML tag to its domain class; abstract classes are left
        /// out because they cannot be instantiated from a tag.
        /// </summary>
        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			ReadOnlyCollection<DomainClassInfo> allDescendants = domainDataDirectory.GetDomainClass(ModelInterface.DomainClassId).AllDescendants;
			if (allDescendants != null)
			{
				using (IEnumerator<DomainClassInfo> descendants = allDescendants.GetEnumerator())
				{
					while (descendants.MoveNext())
					{
						DomainClassInfo d = descendants.Current;
						if (!d.ImplementationClass.IsAbstract)
						{
							DomainClassXmlSerializer dSerializer = serializationContext.Directory.GetSerializer(d.Id);
							if (dSerializer != null)
							{
								string tag = dSerializer.XmlTagName;
								if (!string.IsNullOrEmpty(tag))
								{
									// Dictionary.Add throws if two descendants share a tag name,
									// so derived tags must be unique.
									derivedClasses.Add(tag, d);
								}
							}
						}
					}
				}
			}
		}
        // Derived class lookup table for the monikerized reference elements
        private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Create the appropriate moniker for the given element.
		/// </summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="reader">The XmlReader.</param>
		/// <param name="sourceRolePlayer">The source role player for this moniker.</param>
		/// <param name="relDomainClassId">The domain class of the incoming reference relationship.</param>
		/// <param name="partition">The partition.</param>
		/// <returns>A Moniker representing the monikerized element.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// The attribute is read as "ref"; a missing or empty value is reported and returns
			// null rather than a moniker.
			string monikerString = ClassDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
			if (String.IsNullOrEmpty(monikerString))
			{
				ClassDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			// The relationship serializer decides how the reference string maps to a moniker, so
			// the same string can mean different things per relationship.
			Moniker myMoniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, ModelInterface.DomainClassId, monikerString, partition.Store);
			// Location, line and column are recorded so that a reference that later fails to
			// resolve can be reported at its place in the file.
			myMoniker.Location = serializationContext.Location;

			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			if (lineInfo != null)
			{
				myMoniker.Line = lineInfo.LineNumber;
				myMoniker.Column = lineInfo.LinePosition;
			}

			return myMoniker;
		}
		/// <summary>
		/// Create lookup tables that map locally defined monikerized elements
		/// to the correct ModelInterfaceSerializer.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">The domain data directory.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Unlike the tag table this one includes abstract descendants, since a moniker can
			// name an element by any type it has.
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			ReadOnlyCollection<DomainClassInfo> allDescendants = domainDataDirectory.GetDomainClass(ModelInterface.DomainClassId).AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo d in allDescendants)
				{
					DomainClassXmlSerializer dSerializer = serializationContext.Directory.GetSerializer(d.Id);

					if (dSerializer != null)
					{
						string monikerTag = dSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTag))
						{
							// As with the tag table, duplicate moniker tag names among descendants
							// make Add throw.
							derivedClassMonikers.Add(monikerTag, d);
						}
					}
				}
			}
		}
		#endregion Serializing Monikers

		/// <summary>
		/// Serialize out the Moniker element for ModelInterface.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element <see cref="ModelInterface"/> being serialized out.</param>
		/// <param name="writer">XmlWriter to write data to.</param>
		/// <param name="sourceRolePlayer">The monikerized element's role player opposite of the source role.</param>
		/// <param name="relSerializer">The serializer for the incoming relationship.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			if (null == serializationContext)
				throw new ArgumentNullException("serializationContext");
			if (null == element)
				throw new ArgumentNullException("element");
			if (null == writer)
				throw new ArgumentNullException("writer");
			if (null == sourceRolePlayer)
				throw new ArgumentNullException("sourceRolePlayer");
			if (null == relSerializer)
				throw new ArgumentNullException("relSerializer");

			// The reference string is computed relative to the source role player, so the same
			// element can be written differently from different referrers.
			string monikerId = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);

			writer.WriteStartElement(MonikerTagName);
			ClassDiagramsSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, monikerId);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Serialize out the ModelInterface.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element <see cref="ModelInterface"/> being serialized out.</param>
		/// <param name="writer">XmlWriter to write data to.</param>
		/// <param name="rootElementSettings">Add OO DSL setting into the default implementation.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if (null == serializationContext)
				throw new ArgumentNullException("serializationContext");
			if (null == element)
				throw new ArgumentNullException("element");
			if (null == writer)
				throw new ArgumentNullException("writer");

			// Write the root XML tag
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				// Only the root element gets the namespace declarations; nested elements inherit
				// them.
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			} else {
				writer.WriteStartElement(this.XmlTagName);
			}

			// Is model version serialization turned on from the command-line?
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}

			WritePropertiesAsAttributes(serializationContext, element, writer);

			// Don't bother looking for extensions if we're already done
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				// Extensions are written only with root settings, that is, when this interface is
				// the root of the file.
				ClassDiagramsSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}

			// Serializing Extensible Properties
			WriteExtensiblePropertyValues(serializationContext, element, writer, rootElementSettings);

			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}

			// The end tag is written even after a failure so the XML stays well formed.
			writer.WriteEndElement();
		}

        #region Convenience private methods for Write
        /// <summary>
        /// Write out the elements encapsulated by this element.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="element">Element being written.</param>
        /// <param name="writer">The XmlWriter to write data to.</param>
        protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
            base.WriteElements(serializationContext, element, writer);
            ModelInterface popHere = element as ModelInterface;
            // Now find the child element(s).
            if (!serializationContext.Result.Failed)
			{
                WriteChildElements(serializationContext, popHere, writer);
            }
		}

        #region Convenience methods for WriteElements

        /// <summary>
        /// Writes Operations then Implementations; a container is written only when it has at least
        /// one link, so an empty one never appears in output.
        /// </summary>
        private static void WriteChildElements(SerializationContext serializationContext, ModelInterface element, XmlWriter writer)
		{
			Contract.Requires(serializationContext != null);
			Contract.Requires(element != null);
			Contract.Requires(writer != null);

            ReadOnlyCollection<InterfaceHasOperation> hasOperationsVar = InterfaceHasOperation.GetLinksToOperations(element);
            if(!serializationContext.Result.Failed)
			if (hasOperationsVar.Count > 0)
			{
				// Write out the containing element.
				writer.WriteStartElement("Operations");
				Type interfaceHasOperationSubclass = typeof(InterfaceHasOperation);

				foreach (InterfaceHasOperation childElement in hasOperationsVar)
				{
					if (serializationContext.Result.Failed) break;
					// A plain InterfaceHasOperation is written in short form as just the
					// operation; only derived link types are written as full links, matching what
					// the reader accepts.
					if (childElement.GetType() != interfaceHasOperationSubclass)
					{
						DomainClassXmlSerializer serializerForChild = serializationContext.Directory.GetSerializer(childElement.GetDomainClass().Id);
						serializerForChild.Write(serializationContext, childElement, writer);
					}
					else
					{
						ModelElement inner = childElement.Operation;
						DomainClassXmlSerializer serializerForChild = serializationContext.Directory.GetSerializer(inner.GetDomainClass().Id);
						serializerForChild.Write(serializationContext, inner, writer);
					}
				}
				writer.WriteEndElement();
			}
			ReadOnlyCollection<Implementation> implementorsVar = Implementation.GetLinksToImplementors(element);
            if(!serializationContext.Result.Failed)
			if (implementorsVar.Count > 0)
			{
				// Write out the containing element.
				writer.WriteStartElement("Implementations");

				// Each link is written in full form by its own serializer, although the reader
				// also accepts a bare moniker.
				foreach (Implementation childElement in implementorsVar)
				{
					if (serializationContext.Result.Failed) break;

					DomainClassXmlSerializer serializerForChild = serializationContext.Directory.GetSerializer(childElement.GetDomainClass().Id);
					serializerForChild.Write(serializationContext, childElement, writer);
				}
				writer.WriteEndElement();
			}
		}
        #endregion
        #endregion

        /// <summary>
        /// Calculate the qualified name. (This is so other domain models can find it by name.)
        /// </summary>
        /// <param name="directory">The DomainXmlSerializerDirectory.</param>
        /// <param name="element">Element to calculate the qualified name for.</param>
        public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (null == directory)
				throw new ArgumentNullException("directory");
			if (null == element)
				throw new ArgumentNullException("element");

            ModelInterface popHere = element as ModelInterface;
            // A cast of a non-ModelInterface element gives null and fails here.
            string name = popHere.Name;
			string qualifier = null;
			ModelElement associatedElement = DomainClassInfo.FindEmbeddingElement(element);
			if (associatedElement != null)
			{
				DomainClassXmlSerializer associatedSerializer = directory.GetSerializer(associatedElement.GetDomainClass().Id);
				qualifier = associatedSerializer.CalculateQualifiedName(directory, associatedElement);
			}
			if (string.IsNullOrEmpty(qualifier))
			{
				// With no qualifier, e.g. name "IFoo" gives "IFoo/".
				return string.Format(CultureInfo.CurrentCulture, "{0}/", name);
			}
			else if (SimpleMonikerResolver.IsFullyQualified(qualifier))
			{
				// A fully qualified parent gets a single slash, e.g. "Model/IFoo"; otherwise a
				// double slash, e.g. "Model//IFoo".
				return string.Format(CultureInfo.CurrentCulture, "{0}/{1}", qualifier, name);
			}
			else
			{
				return string.Format(CultureInfo.CurrentCulture, "{0}//{1}", qualifier, name);
			}
		}
        /// <summary>
		/// Calculates the qualifier we can use for a Moniker. Typically the ":" followed by the containing element is returned.
		/// </summary>
		/// <param name="directory">The DomainXmlSerializerDirectory.</param>
		/// <param name="element">Element to calculate the moniker qualifier for.</param>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (null == directory)
				throw new ArgumentNullException("directory");
			if (null == element)
				throw new ArgumentNullException("element");

            ModelInterface popHere = element as ModelInterface;
            // The qualifier comes from the embedding parent, so all interfaces in one container
            // share it.
            ModelElement relatedElement = DomainClassInfo.FindEmbeddingElement(popHere);
			if (relatedElement != null)
			{
				DomainClassXmlSerializer relatedSerializer = directory.GetSerializer(relatedElement.GetDomainClass().Id);

				return relatedSerializer.GetMonikerQualifier(directory, relatedElement);
			}

			// A top-level interface with no embedding parent has an empty qualifier.
			return string.Empty;
		}
    }
    #endregion //ModelInterfaceSerializer class

}
