using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Globalization;
using System.IO;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Diagrams.GraphObject;
using Microsoft.VisualStudio.Modeling.Validation;

namespace dorbevo.Modelling.Components
{
	public partial class ComponentModelSerializer : NamedElementSerializer
	{
        #region Constructor, domain class info

        /// <summary>
		/// ComponentModelSerializer Constructor
		/// </summary>
		public ComponentModelSerializer()
		{
		}

        #endregion

		#region Cache maintenance

		/// <summary>
		/// Reset cached information.
		/// </summary>
		public override void Reset()
		{
			// Clears the base caches and drops both lookup tables. They are rebuilt lazily from
			// the current DomainDataDirectory the next time a tag or moniker needs resolving.
			base.Reset();

			derivedClasses = null;
			derivedClassMonikers = null;

		}

		#endregion

		/// <summary>
		/// Gets the XML tag name used for serializing and deserializing 
		/// <see cref="ComponentModel"/> instances.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "componentModel"; }
		}

		/// <summary>
		/// Gets the XML tag name used for serializing and deserializing 
		/// monikers to <see cref="ComponentModel"/> instances.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return ("componentModelMoniker"); }
		}

		/// <summary>
		/// Gets the name of the attribute used for serializing and deserializing 
		/// the logical moniker to <see cref="ComponentModel"/> instances. This is used 
		/// only if the instance is serialized as a moniker.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return "name"; }
		}


		/// <summary>
		/// XmlSerializer for the stereotype list, created once per serializer instance and reused
		/// for every write and read.
		/// </summary>
		private XmlSerializer customSerializer = new XmlSerializer(typeof(List<StereoType>), "dorbevo.Modelling.Components");

		/// <summary>
		/// Writes the stereotype list first and then the extensible property list, both as
		/// XmlSerializer fragments inside the model element. ReadExtensiblePropertyValues reads
		/// them back in this same order, so the two methods must change together.
		/// </summary>
		private void WriteExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			XmlSerializer serializer = this.customSerializer;

			ComponentModel componentModel = element as ComponentModel;
			List<StereoType> colors = componentModel.DefinedStereoTypesAsList;
			serializer.Serialize(writer, colors);


			serializer = this.customExtensiblePropertySerializer;

			IExtensiblePropertiesObject obj = element as IExtensiblePropertiesObject;

			List<ExtensiblePropertyInstance> extensiblePropertyInstanceValues = obj.GetExtensiblePropertyInstanceValues();
			serializer.Serialize(writer, extensiblePropertyInstanceValues);
		}

		/// <summary>
		/// Reads the two XmlSerializer fragments in the order WriteExtensiblePropertyValues wrote
		/// them. If a fragment cannot be deserialized, the exception is caught, the value stays
		/// null and the model keeps what it already had for that part.
		/// </summary>
		private void ReadExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			List<StereoType> stereotype = null;

			try
			{
				XmlSerializer serializer = this.customSerializer;

				List<StereoType> objectValue = (List<StereoType>)serializer.Deserialize(reader);
					stereotype = objectValue;
			}
			catch { }

			// The stereotypes are assigned only when deserialization produced a list; otherwise
			// DefinedStereoTypesAsList is left untouched.
			if (stereotype != null)
			{
				ComponentModel componentModel = element as ComponentModel;
					componentModel.DefinedStereoTypesAsList = stereotype;
			}




			List<ExtensiblePropertyInstance> extensibleProperties = null;
			try
			{

                // This runs on the reader position left by the stereotype read, so it depends on
                // that fragment having been consumed first.
                extensibleProperties = (List<ExtensiblePropertyInstance>)customExtensiblePropertySerializer.Deserialize(reader);
				// Deserialize already moves past the property list; only whitespace is skipped
				// before ReadElements looks for child elements.
				reader.MoveToContent();
			}
			catch { }
			if (extensibleProperties != null)
			{
				(element as IExtensiblePropertiesObject).SetExtensiblePropertyInstanceValues(extensibleProperties);
			}
		}

		/// <summary>
		/// XmlSerializer for the extensible property list, created once and reused. It uses the
		/// same default namespace as the stereotype serializer.
		/// </summary>
		private XmlSerializer customExtensiblePropertySerializer = new XmlSerializer(typeof(List<ExtensiblePropertyInstance>), "dorbevo.Modelling.Components");

        /// <summary>
		/// Reads elements off the current element that are non-deletable aggregated insofar as the 
		/// serialization context is concerned.
		/// </summary>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
			ComponentModel componentModel = element as ComponentModel;
			// Child containers are read only while no error has been reported and the reader sits
			// on an element start.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				ReadChildElements(serializationContext, componentModel, reader);
		}

        /// <summary>
		/// Reads child elements inside a non-delete aggregated element container.
		/// </summary>
		private static void ReadChildElements(SerializationContext serializationContext, ComponentModel element, System.Xml.XmlReader reader)
		{
			// Loops over the known container elements in any order. The first unrecognised element
			// ends the loop and leaves the reader on it, so the caller can deal with it.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string readerName = reader.LocalName;
				if (readerName == "comments")
				{
					// An empty container such as <comments/> has no children. It is skipped whole,
					// and continue re-checks the next sibling.
					if (reader.IsEmptyElement)
					{
						SerializationUtilities.Skip(reader);
						continue;
					}
					// Steps inside the container to its first child, reads all children, then
					// skips the container's end tag.
					SerializationUtilities.SkipToFirstChild(reader);
					ReadComponentModelHasCommentsInstances(serializationContext, element, reader);
					SerializationUtilities.Skip(reader);
				}
				else if (readerName == "components")
				{
					if (reader.IsEmptyElement)
					{
						SerializationUtilities.Skip(reader);
						continue;
					}
					SerializationUtilities.SkipToFirstChild(reader);
					ReadComponentModelHasComponentsInstances(serializationContext, element, reader);
					SerializationUtilities.Skip(reader);
				}
				else
				{
					return;
				}
			}
		}
		#region Read children methods for ComponentModel
		/// <summary>
		/// Reads child elements of a given type. Based on the type, a call to the appropriate reader 
		/// instance will be made.
		/// </summary>
		private static void ReadComponentModelHasCommentsInstances(SerializationContext serializationContext, ComponentModel element, System.Xml.XmlReader reader)
		{
			// Comments are expected in short form, meaning the Comment element appears directly in
			// the container. That element is added through element.Comments, which creates the
			// embedding link.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(Comment.DomainClassId);
				Comment instance = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as Comment;
				if (instance != null)
				{
					element.Comments.Add(instance);
					DomainClassXmlSerializer serializerForInstance = serializationContext.Directory.GetSerializer(instance.GetDomainClass().Id);
					serializerForInstance.Read(serializationContext, instance, reader);
				}
				else
				{
					// Fallback when the child is not a Comment: it is tried as a full-form
					// ComponentModelHasComments link. A link of exactly this type is reported as a
					// message because the writer uses short form for it, but it is still read.
					// Links of derived types are expected in full form.
					Type expectedType = typeof(ComponentModelHasComments);
					DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(ComponentModelHasComments.DomainClassId) as DomainRelationshipXmlSerializer;
					ComponentModelHasComments newInstance = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ComponentModelHasComments;

					if (newInstance != null)
					{
						if (newInstance.GetType() == expectedType)
						{
							ComponentsDesignerSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(ComponentModelHasComments));
						}
						// The model must be set as the source role player before the link's own
						// serializer reads the rest of it.
						DomainRoleInfo.SetRolePlayer(newInstance, ComponentModelHasComments.ComponentModelDomainRoleId, element);
						DomainClassXmlSerializer newInstanceXmlSerializer = serializationContext.Directory.GetSerializer(newInstance.GetDomainClass().Id);
						newInstanceXmlSerializer.Read(serializationContext, newInstance, reader);
					}
					else
					{
                        // An element that is neither a comment nor a link is skipped, so the loop
                        // always moves forward.
                        SerializationUtilities.Skip(reader);
					}
				}
			}
		}
		/// <summary>
		/// Reads child elements of a given type. Based on the type, a call to the appropriate reader 
		/// instance will be made.
		/// </summary>
		private static void ReadComponentModelHasComponentsInstances(SerializationContext serializationContext, ComponentModel element, System.Xml.XmlReader reader)
		{
			// Components are expected in full form, meaning each child is a
			// ComponentModelHasComponents link element. This matches WriteChildElements, which
			// always writes the link.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(ComponentModelHasComponents.DomainClassId);
				ComponentModelHasComponents instance = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as ComponentModelHasComponents;
				if (instance != null)
				{
					DomainRoleInfo.SetRolePlayer(instance, ComponentModelHasComponents.ComponentModelDomainRoleId, element);
					DomainClassXmlSerializer serializerForInstance = serializationContext.Directory.GetSerializer(instance.GetDomainClass().Id);
					serializerForInstance.Read(serializationContext, instance, reader);
				}
				else
				{
					// Fallback for a bare Component element. A message is reported that full form
					// was expected, but the component is still added and read.
					DomainClassXmlSerializer componentSerializer = serializationContext.Directory.GetSerializer(Component.DomainClassId);
					Component newInstance = componentSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as Component;

					if (newInstance != null)
					{
						ComponentsDesignerSerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(ComponentModelHasComponents));

						element.Components.Add(newInstance);
						// Read properties of the aggregated element
						DomainClassXmlSerializer newInstanceXmlSerializer = serializationContext.Directory.GetSerializer(newInstance.GetDomainClass().Id);
						newInstanceXmlSerializer.Read(serializationContext, newInstance, reader);
					}
					else
					{
                        SerializationUtilities.Skip(reader);
					}
				}
			}
		}
		#endregion // Read children methods for ComponentModel

		/// <summary>
		/// Attempts to create an instance of the element being serialized. The beginning of the element to be deserialized 
		/// is at the position of <paramref name="reader"/> and the deserialized element belongs to <paramref name="partition"/>.
		/// If the <see cref="XmlReader"/> cannot deserialize this file then return null.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> for reporting any errors.</param>
		/// <param name="reader">Reader from which to deserialize.</param>
		/// <param name="partition">Partition in which the deserialized instance belongs.</param>
		/// <returns>New instance of the element being serialized</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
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
			ModelElement createdInstance = null;
			// Returns null without reading when an error is already reported, at end of file, or
			// when the reader is not on an element start.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string elementName = reader.LocalName;
				// Tag names are compared with current-culture ordinal rules, and the lookup tables
				// use the same comparer.
				if (String.Compare(elementName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					createdInstance = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// This code path is for deserialization of abstract domain classes.
					// The tagName matches the xmlTagName(s) for the descendants of this domain class.
					if (derivedClasses == null)
					{
						// The derived-class table is built on first use and cached until Reset.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					DomainClassInfo concreteClass = null;
					// A tag that matches neither this class nor any concrete descendant yields
					// null, and no error is reported here.
					if (derivedClasses.TryGetValue(elementName, out concreteClass) && concreteClass != null)
					{
						ComponentModelSerializer derivedSerializer = serializationContext.Directory.GetSerializer(concreteClass.Id) as ComponentModelSerializer;
						createdInstance = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			} // if !serializationContext.Result.Failed etc.
			return createdInstance;
		}


		/// <summary>
		/// Creates the instance of the element.
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="reader">reader</param>
		/// <param name="partition">partition to create element in</param>
		/// <returns>created instance</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			// Created with no property assignments; attribute values are filled in afterwards by
			// Read.
			PropertyAssignment[] assignments = new PropertyAssignment[0];
			ComponentModel created = new ComponentModel(partition, assignments);
			return created;
		}

		#region Methods for efficient deserialization of derived classes based on the xmlTagName

		/// <summary>
		/// The first time through, we need to create a table of derived classes and their corresponding XmlTagNames.
		/// This table is then used to serialize in the derived class based on the XmlTagName seen in the file.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Maps each concrete descendant's XmlTagName to its class. Dictionary.Add throws if
			// two descendants share a tag name. Abstract classes and serializers with empty tags
			// are left out.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(ComponentModel.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo descendantClass in allDescendants)
				{
					Type type = descendantClass.ImplementationClass;
					if (!type.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendantClass.Id);
						if (serializer != null)
						{
							string s = serializer.XmlTagName;
							if (!String.IsNullOrEmpty(s))
							{
								derivedClasses.Add(s, descendantClass);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The first time through, we need to create a table of derived classes and their corresponding Monikers.
		/// This table is then used to serialize in the derived class based on the Monikers seen in the file.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Maps each descendant's MonikerTagName to its class. Unlike the tag table, abstract
			// descendants are included here. Duplicate names throw from Add.
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(ComponentModel.DomainClassId);

			ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;

			if (allDescendants != null)
			{
				foreach (DomainClassInfo descendantClass in allDescendants)
				{
					DomainClassXmlSerializer descendantSerializer = serializationContext.Directory.GetSerializer(descendantClass.Id);
					if (descendantSerializer != null)
					{
						String monikerTagName = descendantSerializer.MonikerTagName;
						if (!String.IsNullOrEmpty(monikerTagName))
						{
							derivedClassMonikers.Add(monikerTagName, descendantClass);
						}
					}
				}
			}
		}

		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#endregion //Methods for efficient deserialization of derived classes based on the xmlTagName


		#region Moniker Serialization Related Methods
		/// <summary>
		/// Attempts to create an instance of the Moniker element being serialized assuming that it belongs to the
		/// partition <paramref name="partition"/>. The beginning of the element to be deserialized is at the 
		/// position of <paramref name="reader"/>. If the <see cref="XmlReader"/> cannot deserialize this file 
		/// then return null. 
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> for reporting any errors.</param>
		/// <param name="reader">Reader from which to deserialize.</param>
		/// <param name="sourceRolePlayer">This moniker may exist in another partition and might have the source
		/// deserialized already</param>
		/// <param name="relDomainClassId">The id, if known, of relationship type that is being resolved.</param>
		/// <param name="partition">Owning partition for the ModelElement.</param>
		/// <returns>Moniker instance of the element being serialized.</returns>
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// A missing or empty name attribute cannot be resolved. It is reported and null is
			// returned, so the reference is dropped.
			string qualifiedName = ComponentsDesignerSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
			if (string.IsNullOrEmpty(qualifiedName))
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				// Cannot serialize the moniker correctly
				return null;
			}
			// The relationship's serializer turns the qualified name into a moniker that is
			// resolved later against the store.
			DomainRelationshipXmlSerializer relationshipSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			Microsoft.VisualStudio.Modeling.Moniker moniker = relationshipSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, ComponentModel.DomainClassId, qualifiedName, partition.Store);
			// The file location, line and column are kept so that unresolved references can be
			// reported at their source. Line data exists only when the reader implements
			// IXmlLineInfo.
			moniker.Location = serializationContext.Location;
			System.Xml.IXmlLineInfo xmlInfo = reader as System.Xml.IXmlLineInfo;
			if (xmlInfo != null)
			{
				moniker.Line = xmlInfo.LineNumber;
				moniker.Column = xmlInfo.LinePosition;
			}
			return moniker;
		}
		#endregion

		#region Moniker serialization creation

		/// <summary>
		/// Serialize the moniker of the element <paramref name="element"/> into the writer stream. The 
		/// serialization of a moniker begins at <paramref name="writer"/>.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> for reporting any errors.</param>
		/// <param name="element">Element to serialize.</param>
		/// <param name="writer">Writer to write serialized xml fragment into.</param>
		/// <param name="sourceRolePlayer">Source role player of the relationship containing the target of the moniker reference.</param>
		/// <param name="relSerializer"> Serializer for the relationship containing the target of the moniker reference.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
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
			// The written name comes from the relationship serializer, so it matches what
			// MonikerizeReference expects on read.
			string referencedName = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			writer.WriteStartElement(MonikerTagName);
			ComponentsDesignerSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, referencedName);
			writer.WriteEndElement();
		}
		#endregion

		#region Element serialization methods

		/// <summary>
		/// Write the domain-specific XML starting with the current element in the XML fragment.
		/// This method should write a complete fragment.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> for reporting any errors.</param>
		/// <param name="element">The domain-specific model element to write.</param>
		/// <param name="writer">Writer to write serialized xml fragment into.</param>
		/// <param name="rootElementSettings">If the element being serialized is a root element, then this provides 
		/// a place for setting the Version string, the XmlSchemaNamespace, and XmlSchemaLocation. For non-root elements, this 
		/// parameter should be null.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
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

			// The namespace and the domain model namespace declarations are written only for a
			// root element that has a target namespace. Nested instances inherit it.
			if (rootElementSettings != null && !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(XmlTagName);
			}
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}

			// Write the properties as attributes
			base.WritePropertiesAsAttributes(serializationContext, element, writer);

            // Custom extensions are written only for the root element and only while no error has
            // been reported.
            if (rootElementSettings != null)
            {
                if (!serializationContext.Result.Failed)
                {
                    //serialize custom properties
                    ComponentsDesignerSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
                }
            }

			// Write the extensible properties
			WriteExtensiblePropertyValues(serializationContext, element, writer, rootElementSettings);

			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Serializes all non-deletable aggregated ModelElement instances based on the serialization context.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> for reporting any errors.</param>
		/// <param name="element">Element to serialize.</param>
		/// <param name="writer">XmlWriter to write serialized information into.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
			ComponentModel componentModel = element as ComponentModel;
			if (!serializationContext.Result.Failed)
			{
				WriteChildElements(serializationContext, componentModel, writer);
			}
		}

		/// <summary>
		/// Serializes child instances.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> for reporting any errors.</param>
		/// <param name="element">Element that owns the child instances.</param>
		/// <param name="writer">XmlWriter to write serialized information into.</param>
		private static void WriteChildElements(SerializationContext serializationContext, ComponentModel element, System.Xml.XmlWriter writer)
		{
			#region Write children methods for ComponentModel
			// Links of exactly ComponentModelHasComments are written in short form, as the Comment
			// element alone. Links of derived types keep full form so that their type survives.
			// ReadComponentModelHasCommentsInstances accepts both forms.
			ReadOnlyCollection<ComponentModelHasComments> targetItems = ComponentModelHasComments.GetLinksToComments(element);
			if (!serializationContext.Result.Failed)
			{
				// An empty container is not written at all. On read, an absent container simply
				// leaves the collection empty.
				if (targetItems.Count > 0)
				{
					writer.WriteStartElement("comments"); // No i18n

					Type exactType = typeof(ComponentModelHasComments);
					foreach (ComponentModelHasComments item in targetItems)
					{
						// Writing stops at the first reported error, but the container's end tag
						// is still written so the XML stays well formed.
						if (serializationContext.Result.Failed)
						{
							break;
						}
						if (item.GetType() != exactType)
						{
							DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(item.GetDomainClass().Id);
							serializer.Write(serializationContext, item, writer);
						}
						else
						{
							ModelElement rolePlayer = item.Comment;
							DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(rolePlayer.GetDomainClass().Id);
							serializer.Write(serializationContext, rolePlayer, writer);
						}
					}
					writer.WriteEndElement();
				}
			}
			// Component links are always written in full form, with no short-form branch.
			ReadOnlyCollection<ComponentModelHasComponents> componentItems = ComponentModelHasComponents.GetLinksToComponents(element);
			if (!serializationContext.Result.Failed)
			{
				if (componentItems.Count > 0)
				{
					writer.WriteStartElement("components"); // No i18n

					foreach (ComponentModelHasComponents item in componentItems)
					{
						if (serializationContext.Result.Failed)
						{
							break;
						}
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(item.GetDomainClass().Id);
						serializer.Write(serializationContext, item, writer);
					}
					writer.WriteEndElement();
				}
			}
			#endregion
		}
		#endregion

		#region Serializer callbacks for getting a qualified name for an element

		/// <summary>
		/// Called by serializers to determine what kind of identifier to create for this element
		/// in a moniker.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory in charge of the serialization.</param>
		/// <param name="element">Element requesting identifier.</param>
		/// <returns>String id.</returns>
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
			// Builds the moniker name from the embedder's name. Without an embedder it is
			// "<Model1>". With an embedder whose name is fully qualified, such as "A.B", it is
			// "A.B.Model1". Otherwise, for an embedder named "X", it is "<X>.Model1".
			ComponentModel item = element as ComponentModel;
			string elementName = item.Name;

			string myName = null;
			ModelElement embedder = DomainClassInfo.FindEmbeddingElement(item);

			if (embedder != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(embedder.GetDomainClass().Id);
				myName = serializer.CalculateQualifiedName(directory, embedder);
			}

			if (string.IsNullOrEmpty(myName))
			{
				return string.Format(CultureInfo.CurrentCulture, "<{0}>", elementName);
			}

			if (SimpleMonikerResolver.IsFullyQualified(myName))
			{
				return string.Format(CultureInfo.CurrentCulture, "{0}.{1}", myName, elementName);
			}
			else
			{
				return string.Format(CultureInfo.CurrentCulture, "<{0}>.{1}", myName, elementName);
			}
		}

		/// <summary>
		/// Called by serializers to determine what the qualifier should be for serialized 
		/// monikers.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory in charge of the serialization.</param>
		/// <param name="element">Element requesting identifier.</param>
		/// <returns>String qualifier id.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			// A model that is not embedded has an empty qualifier. An embedded one defers to its
			// embedder's serializer.
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}

			ComponentModel item = element as ComponentModel;
			ModelElement embedder = DomainClassInfo.FindEmbeddingElement(item);

			if (embedder != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(embedder.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, embedder);
			}
			return String.Empty;
		}

		#endregion //Moniker serialization creation methods

	}

}
