using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.UseCases
{
	#region UseCaseSerializer
	/// <summary>
	/// Serializer UseCaseSerializer for DomainClass UseCase.
	/// </summary>
	public class UseCaseSerializer : UseCaseElementSerializer
	{
		/// <summary>
		/// Writes the element's extensible properties as one XmlSerializer list. Write calls this
		/// after the attributes and before the child elements, and reading expects it at the same
		/// place.
		/// </summary>
		private void WriteExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, RootElementSettings rootElementSettings)
		{
			System.Xml.Serialization.XmlSerializer xmlSerializer = this.customExtensiblePropertySerializer;
			System.Collections.Generic.List<ExtensiblePropertyInstance> extensiblePropertiesList = (element as IExtensiblePropertiesObject).GetExtensiblePropertyInstanceValues();
			xmlSerializer.Serialize(writer, extensiblePropertiesList);
		}

		/// <summary>
		/// Reads the list of extensible property values that sits in front of the child elements.
		/// Any failure is swallowed, so a file without this list still loads; in that case the
		/// element keeps its current values.
		/// </summary>
		private void ReadExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			System.Collections.Generic.List<ExtensiblePropertyInstance> extensiblePropertiesList = null;
			try
			{
				System.Xml.Serialization.XmlSerializer xmlSerializer = this.customExtensiblePropertySerializer;
				extensiblePropertiesList = (System.Collections.Generic.List<ExtensiblePropertyInstance>)xmlSerializer.Deserialize(reader);
				// Deserialize stops past the list; MoveToContent skips whitespace so that
				// child-element reading starts on the next element.
				reader.MoveToContent();
			}
			catch { } // This will happen if no extensible properties have been serialized for the DSL instance. We still want to deserialize the remainder of the model.	
			if (extensiblePropertiesList != null)
				(element as IExtensiblePropertiesObject).SetExtensiblePropertyInstanceValues(extensiblePropertiesList);
		}

		/// <summary>
		/// Built once per serializer instance, because creating an XmlSerializer for a type is
		/// costly.
		/// </summary>
		private System.Xml.Serialization.XmlSerializer customExtensiblePropertySerializer = new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Generic.List<ExtensiblePropertyInstance>), @"http://schemas.example/2013/DslDefinition");
		private System.Xml.Serialization.XmlSerializer customSerializer = new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Generic.List<StereoType>), @"http://schemas.example/2013/DslDefinition");

		#region Methods

		/// <summary>
		/// Resets any cached serializer data
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			// Clearing the lookup tables makes them rebuild on next use, so changes in the
			// serializer directory are picked up.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}

		#endregion // Methods
		#region Properties


		/// <summary>
		/// XmlTagName for the UseCase metaclass
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough] get { return @"UseCase"; }
		}

		/// <summary>
		/// XmlTagName for the UseCase metaclass moniker
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough] get { return @"UseCaseMoniker"; }
		}
		/// <summary>
		/// XmlAttributeName for the UseCase metaclass moniker
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough] get { return @"QName"; }
		}

		#endregion // Properties

		#region Reading
		public override void Read(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				UseCasesSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
				ReadExtensiblePropertyValues(serializationContext, element, reader);
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					ReadElements(serializationContext, element, reader);
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
					{
						UseCasesSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
			SerializationUtilities.Skip(reader);
		}


		/// <summary>
		/// Reads properties stored in XmlAttribute instances
		/// </summary>
		/// <param name="serializationContext">Serialization context and result</param>
		/// <param name="element">The current model element being deserialized.</param>
		/// <param name="reader">The current XmlReader that is reading the serialized model.</param>
		/// <remarks>
		/// UseCase
		///
		/// This method reads custom properties of the model element,
		/// this is called before ReadElements, so if any Xml serialized property
		/// will overwrite the value retrieved in this method, it should be avoided in the ReadAttribute.
		///
		/// Read properties: "Precondition" on base element "UseCase".
		/// Read properties: "PostCondition" on base element "UseCase".
		/// </remarks>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			UseCase e = element as UseCase;
			// Each property is read only while no earlier step has failed. A missing attribute
			// leaves the property unchanged, and a value that cannot be converted is reported and
			// ignored.
			if (!serializationContext.Result.Failed)
			{
				string value = UseCasesSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "Precondition");
				if (value != null)
				{
					string readValue;
					if (Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<string>(serializationContext, value, out readValue))
						e.Precondition = readValue;
					else
						UseCasesSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, @"Precondition", typeof(string), value);
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string value = UseCasesSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "PostCondition");
				if (value != null)
				{
					string readValue;
					if (Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<string>(serializationContext, value, out readValue))
						e.PostCondition = readValue;
					else
						UseCasesSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, @"PostCondition", typeof(string), value);
				}
			}
		}

		/// <summary>
		/// Reads child elements. Refers to the content of an XmlElement stored within the current element's encapsulating XmlElement. Also indirectly refers to the content of inner XmlElements: child elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context and result</param>
		/// <param name="element">The current model element being deserialized.</param>
		/// <param name="reader">The current XmlReader that is reading the serialized model.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
			UseCase e = element as UseCase;
			// Child elements are read only when the reader sits on an element. An element with no
			// children leaves nothing here to read.
			if (!serializationContext.Result.Failed && (!reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element))
			{
				ReadChildElements(serializationContext, e, reader);
			}
		}

		/// <summary>
		/// Reads the optional ReverseExtends and ReverseIncludes wrappers in any order. The first
		/// unknown tag ends the loop without consuming it, so the caller can go on reading from
		/// that tag.
		/// </summary>
		private static void ReadChildElements(SerializationContext serializationContext, UseCase element, System.Xml.XmlReader reader)
		{
			while (!serializationContext.Result.Failed && (!reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element))
			{
				string localName = reader.LocalName;
				switch (localName)
				{
					case @"ReverseExtends":
						{
							// An empty wrapper has no children to read; it is skipped as one node.
							if (reader.IsEmptyElement)
								SerializationUtilities.Skip(reader);
							else
							{
								// Enters the wrapper, reads its link entries, then skips the
								// closing tag so the reader lands on the next sibling.
								SerializationUtilities.SkipToFirstChild(reader);
								ReadExtendInstances(serializationContext, element, reader);
								SerializationUtilities.Skip(reader);
							}
						}
						break;
					case @"ReverseIncludes":
						{
							if (reader.IsEmptyElement)
								SerializationUtilities.Skip(reader);
							else
							{
								SerializationUtilities.SkipToFirstChild(reader);
								ReadIncludeInstances(serializationContext, element, reader);
								SerializationUtilities.Skip(reader);
							}
						}
						break;
					default:
						{
							return;
						}
				} // switch
				// Stop once reading fails or the reader has left the run of sibling elements, for
				// example at the parent's end tag.
				if (serializationContext.Result.Failed || (reader.EOF || reader.NodeType != System.Xml.XmlNodeType.Element))
					return;
			}
		}

		private static void ReadExtendInstances(SerializationContext serializationContext, UseCase element, System.Xml.XmlReader reader)
		{
			while (!serializationContext.Result.Failed && (!reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element))
			{
				DomainClassXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(Extend.DomainClassId);
				// TryCreateInstance only succeeds when the current tag is a full relationship
				// element; otherwise the entry is retried as a bare moniker to the extended use
				// case.
				Extend relInstance = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as Extend;
				if (relInstance != null)
				{
					// The extending end is set before the relationship serializer reads the rest,
					// so the child read only has to fill in the extended end and any properties.
					DomainRoleInfo.SetRolePlayer(relInstance, Extend.ExtendingDomainRoleId, element);
					DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);
					childSerializer.Read(serializationContext, relInstance, reader);
				}
				else
				{
					DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(UseCase.DomainClassId);
					// A moniker-only entry still creates the Extend link, with the extended end
					// left as an unresolved moniker, and a message records that the full
					// relationship form was expected.
					Moniker sourceMoniker = childSerializer.TryCreateMonikerInstance(serializationContext, reader, element, Extend.DomainClassId, element.Partition);
					if (sourceMoniker != null)
					{
						UseCasesSerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(Extend));
						new Extend(element.Partition, new RoleAssignment(Extend.ExtendingDomainRoleId, element), new RoleAssignment(Extend.ExtendedDomainRoleId, sourceMoniker));
						SerializationUtilities.Skip(reader);
					}
					else
					{
						// Neither a relationship nor a moniker could be read, so the element is
						// skipped; without this skip the loop would see the same element again and
						// never advance.
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		private static void ReadIncludeInstances(SerializationContext serializationContext, UseCase element, System.Xml.XmlReader reader)
		{
			while (!serializationContext.Result.Failed && (!reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element))
			{
				DomainClassXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(Include.DomainClassId);
				// Same two-step handling as for Extend: a full Include element first, then a bare
				// moniker to the included use case.
				Include relInstance = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as Include;
				if (relInstance != null)
				{
					// The including end is bound to this use case before the relationship's own
					// content is read.
					DomainRoleInfo.SetRolePlayer(relInstance, Include.IncludingDomainRoleId, element);
					DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);
					childSerializer.Read(serializationContext, relInstance, reader);
				}
				else
				{
					DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(UseCase.DomainClassId);
					Moniker sourceMoniker = childSerializer.TryCreateMonikerInstance(serializationContext, reader, element, Include.DomainClassId, element.Partition);
					if (sourceMoniker != null)
					{
						UseCasesSerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(Include));
						new Include(element.Partition, new RoleAssignment(Include.IncludingDomainRoleId, element), new RoleAssignment(Include.IncludedDomainRoleId, sourceMoniker));
						SerializationUtilities.Skip(reader);
					}
					else
					{
						// Unreadable entries are skipped so that the loop always advances past the
						// current element.
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		/// <summary>
		/// Tries to create a UseCase instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context and result</param>
		/// <param name="reader">Reader to read the child element from, reads the current element if there is one</param>
		/// <param name="partition">The element partition.</param>
		/// <returns>Either the new instance or null if the element is incorrect.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationState");
			if (reader == null)
				throw new ArgumentNullException("reader");
			if (partition == null)
				throw new ArgumentNullException("partition");
			ModelElement element = null;
			// create an instance of the element we are pointing at
			if (!serializationContext.Result.Failed && (!reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element))
			{
				string localName = reader.LocalName;
				// An exact tag match creates a plain UseCase. Any other tag may belong to a class
				// derived from UseCase, so it is looked up in the table of derived tags.
				if (String.Compare(localName, XmlTagName, StringComparison.CurrentCulture) == 0)
					element = CreateInstance(serializationContext, reader, partition);
				else
				{
					//if the name does not match, it might mean that the instance has been extended in a DSL extension
					if (derivedClasses == null)
					{
						// The derived-class table is built once on first use and kept until Reset
						// clears it.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo subDomainClass = null;
					// An unknown tag leaves element null, so the caller can try another
					// interpretation, such as a moniker.
					if (derivedClasses.TryGetValue(localName, out subDomainClass) && subDomainClass != null)
					{
						UseCaseSerializer handler = serializationContext.Directory.GetSerializer(subDomainClass.Id) as UseCaseSerializer;
						element = handler.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}

		/// <summary>
		/// Creates an instance of UseCase.
		/// </summary>
		/// <param name="serializationContext">Serialization context and result</param>
		/// <param name="reader">Reader to read the child element from, reads the current element if there is one</param>
		/// <param name="partition">The element partition.</param>
		/// <returns>The new instance.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			PropertyAssignment[] propertyAssignments = new PropertyAssignment[] { };
			return new UseCase(partition, propertyAssignments);
		}

		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Maps each XML tag name to the non-abstract class derived from UseCase that owns it.
			// Abstract classes are left out because they cannot be created from a tag. Add throws
			// if two derived classes share a tag name.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo thisClassInfo = domainDataDirectory.GetDomainClass(UseCase.DomainClassId);
			var deriveds = thisClassInfo.AllDescendants;
			if (deriveds != null)
			{
				foreach (DomainClassInfo classInfo in deriveds)
				{
					Type implClassType = classInfo.ImplementationClass;
					if (!implClassType.IsAbstract)
					{
						DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(classInfo.Id);
						if (childSerializer != null)
						{
								string tagName = childSerializer.XmlTagName;
								if (!String.IsNullOrEmpty(tagName)) derivedClasses.Add(tagName, classInfo);
						}
					}
				}	
			}	
		}

		/// <summary>
		/// Creates a moniker of UseCase.
		/// This method is called by TryCreateMonikerInstance and CreateRoleInstance to generically create a moniker with the given tag name.
		/// </summary>
		/// <param name="serializationContext">Serialization context and result</param>
		/// <param name="reader">Reader to read the child element from, reads the current element if there is one</param>
		/// <param name="sourceRolePlayer">The parent element of the domain relationship that contains the moniker.</param>
		/// <param name="relDomainClassId">The relationship to use when returning a moniker.</param>
		/// <param name="partition">The element partition.</param>
		/// <returns>The new moniker instance.</returns>
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// A missing or empty QName attribute is reported and yields null, so the caller skips
			// that reference.
			string monikerValue = UseCasesSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
			if (string.IsNullOrEmpty(monikerValue))
			{
				UseCasesSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			Moniker monikerInstance = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, UseCase.DomainClassId, monikerValue, partition.Store);
			// File location and line/column are stored on the moniker so that later resolution
			// errors can point into the source.
			monikerInstance.Location = serializationContext.Location;
			System.Xml.IXmlLineInfo xmlLineInfo = reader as System.Xml.IXmlLineInfo;
			if (xmlLineInfo != null)
			{
				monikerInstance.Line = xmlLineInfo.LineNumber;
				monikerInstance.Column = xmlLineInfo.LinePosition;
			}
			return monikerInstance;
		}

		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Maps moniker tag names to derived classes in the same way. Abstract classes are
			// included here because a moniker only refers to an element and never creates one.
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo thisClassInfo = domainDataDirectory.GetDomainClass(UseCase.DomainClassId);
			var deriveds = thisClassInfo.AllDescendants;
			if (deriveds != null)
			{
				foreach (DomainClassInfo classInfo in deriveds)
				{
					DomainClassXmlSerializer monikerSerializer = serializationContext.Directory.GetSerializer(classInfo.Id);
					if (monikerSerializer != null)
					{
						string tagName = monikerSerializer.MonikerTagName;
						if (!String.IsNullOrEmpty(tagName)) derivedClassMonikers.Add(tagName, classInfo);
					}
				}	
			}
		}

		#endregion // Reading

		#region Writing

		/// <summary>
		/// Serializes a moniker to the given writer. This overrides the serialization of embedded attributes and elements of a moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization context and result</param>
		/// <param name="element">The UseCase element being serialized.</param>
		/// <param name="writer">XmlWriter used to write the serialized output transformed from model element</param>
		/// <param name="sourceRolePlayer">The UseCase that serializes the given relationship</param>
		/// <param name="relSerializer">The XmlSerializer for the domain relationship that was used to monikerize this element</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, ModelElement sourceRolePlayer, Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationState");
			if (element == null)
				throw new ArgumentNullException("element");
			if (writer == null)
				throw new ArgumentNullException("writer");
			if (sourceRolePlayer == null)
				throw new ArgumentNullException("sourceRolePlayer");
			if (relSerializer == null)
				throw new ArgumentNullException("relSerializer");
			string value = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			writer.WriteStartElement(MonikerTagName);
			UseCasesSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, value);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Starts the output for the element by writing the tag and core attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context and result</param>
		/// <param name="element">The UseCase element being serialized.</param>
		/// <param name="writer">XmlWriter used to write the serialized output transformed from model element</param>
		/// <param name="rootElementSettings">Core settings, may be null.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationState");
			if (element == null)
				throw new ArgumentNullException("element");
			if (writer == null)
				throw new ArgumentNullException("writer");

			// When a schema target namespace is given, the root tag carries it and also declares
			// the domain model namespaces.
			if (rootElementSettings != null && !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}
			// The version is written with four parts, for example 1.0.0.0.
			if (rootElementSettings != null && (rootElementSettings.Version != null))
				writer.WriteAttributeString(@"version", rootElementSettings.Version.ToString(4));

			// Attributes must be written before any child content, because XmlWriter cannot add
			// attributes once the element has content.
			WritePropertiesAsAttributes(serializationContext, element, writer);

			if (rootElementSettings != null && !serializationContext.Result.Failed)
				UseCasesSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);

			WriteExtensiblePropertyValues(serializationContext, element, writer, rootElementSettings);

			if (!serializationContext.Result.Failed)
				this.WriteElements(serializationContext, element, writer);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes properties as XmlAttribute instances
		/// </summary>
		/// <param name="serializationContext">Serialization context and result</param>
		/// <param name="element">The UseCase element being serialized.</param>
		/// <param name="writer">XmlWriter used to write the serialized output transformed from model element</param>
		/// <remarks>
		/// UseCase
		///
		/// This method writes custom properties of the model element.
		/// </remarks>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			UseCase e = element as UseCase;
			if (!serializationContext.Result.Failed)
			{
				string propertyValue = e.Precondition;
				// An empty condition is left out unless WriteOptionalPropertiesWithDefaultValue is
				// set, and a null condition is never written. Reading a missing attribute then
				// leaves the empty default in place.
				if (!serializationContext.Result.Failed && (propertyValue != null) && (serializationContext.WriteOptionalPropertiesWithDefaultValue || (String.CompareOrdinal(propertyValue, String.Empty) != 0)))
					UseCasesSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, @"Precondition", propertyValue);
			}
			if (!serializationContext.Result.Failed)
			{
				string propertyValue = e.PostCondition;
				if (!serializationContext.Result.Failed && (propertyValue != null) && (serializationContext.WriteOptionalPropertiesWithDefaultValue || (String.CompareOrdinal(propertyValue, String.Empty) != 0)))
					UseCasesSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, @"PostCondition", propertyValue);
			}
		}

		/// <summary>
		/// Writes child elements
		/// </summary>
		/// <param name="serializationContext">Serialization context and result</param>
		/// <param name="element">The UseCase element being serialized.</param>
		/// <param name="writer">XmlWriter used to write the serialized output transformed from model element</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
			UseCase e = element as UseCase;
			if (!serializationContext.Result.Failed)
				WriteChildElements(serializationContext, e, writer);
		}

		/// <summary>
		/// Wrappers are written only when links exist, so a use case with no extends or includes
		/// gets no empty wrapper tags. Extends come before includes, but the reader accepts either
		/// order.
		/// </summary>
		private static void WriteChildElements(SerializationContext serializationContext, UseCase element, System.Xml.XmlWriter writer)
		{
			{
				System.Collections.ObjectModel.ReadOnlyCollection<Extend> tempList = Extend.GetLinksToExtended(element);
				if (!serializationContext.Result.Failed && (tempList.Count > 0))
				{
					writer.WriteStartElement(@"ReverseExtends");
					foreach (Extend relInstance in tempList)
					{
						if (serializationContext.Result.Failed)
							break;
						// Each link is looked up by its actual domain class, so subclasses of
						// Extend or Include are written by their own serializer.
						DomainClassXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);
						relSerializer.Write(serializationContext, relInstance, writer);
					}
					writer.WriteEndElement();
				}
			}
			{
				System.Collections.ObjectModel.ReadOnlyCollection<Include> tempList = Include.GetLinksToIncluded(element);
				if (!serializationContext.Result.Failed && (tempList.Count > 0))
				{
					writer.WriteStartElement(@"ReverseIncludes");
					foreach (Include relInstance in tempList)
					{
						if (serializationContext.Result.Failed)
							break;
						DomainClassXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);
						relSerializer.Write(serializationContext, relInstance, writer);
					}
					writer.WriteEndElement();
				}
			}
		}

		#endregion // Writing

		#region Naming

		/// <summary>
		/// Gets the qualified name for a UseCase instance.
		/// </summary>
		/// <remarks>
		/// If qualification makes sense, take the qualifier names (the owning namespace in Winforms designer parlance) for this type,
		/// and append it to the name of the type, and return that string.
		///
		/// If qualification does not make sense, this method should return the null string.
		/// </remarks>
		/// <param name="directory">A directory of serializers.</param>
		/// <param name="element">The deserialized model element.</param>
		/// <returns></returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
				throw new ArgumentNullException("directory");
			if (element == null)
				throw new ArgumentNullException("element");
			// With no owning model, or an empty model qualifier, the result is the bare part name.
			// A fully qualified model name gives a full name, and any other qualifier gives a part
			// name prefixed by that qualifier.
			var instanceNameValue = (element as UseCase).Name;
			string qualifier = null;
			var ErModel = (element as UseCase).UseCaseModel;
			if (ErModel != null)
			{
				DomainClassXmlSerializer modelSerializer = directory.GetSerializer(ErModel.GetDomainClass().Id);
				qualifier = modelSerializer.CalculateQualifiedName(directory, ErModel);
			}
			if (String.IsNullOrEmpty(qualifier))
				return UseCase.PartNameResponsibility.FormatName(instanceNameValue);
			else if (SimpleMonikerResolver.IsFullyQualified(qualifier))
				return UseCase.FullNameResponsibility.FormatName(qualifier, instanceNameValue);
			else
				return UseCase.PartNameResponsibility.FormatName(qualifier,instanceNameValue);
		}

		/// <summary>
		/// Gets the moniker qualifier for a UseCase instance.
		/// </summary>
		/// <remarks>
		/// This override returns the moniker qualifier of the owning model, if one exists.
		/// </remarks>
		/// <param name="directory">A directory of serializers.</param>
		/// <param name="element">The deserialized model element.</param>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
				throw new ArgumentNullException("directory");
			if (element == null)
				throw new ArgumentNullException("element");
			var ErModel = (element as UseCase).UseCaseModel;
			if (ErModel != null)
			{
				DomainClassXmlSerializer modelSerializer = directory.GetSerializer(ErModel.GetDomainClass().Id);
				return modelSerializer.GetMonikerQualifier(directory, ErModel);
			}
			// A use case with no owning model has an empty moniker qualifier.
			return String.Empty;
		}

		#endregion // Naming
	}
	#endregion // UseCaseSerializer
}
