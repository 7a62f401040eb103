namespace dorbevo.Modelling.StateDiagrams
{
	#region Imports

	using System;

	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Diagnostics;
	using System.Globalization;
	using System.Runtime.ConstrainedExecution;
	using System.Runtime.InteropServices;
	using System.Security;
	using System.Security.Permissions; // for code access security
	using System.Security.Policy;

	using System.Xml;
	using System.Xml.Serialization;

	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	#endregion

	/// <summary>
	/// Serializer class for Comment
	/// </summary>
	public class CommentSerializer : DomainClassXmlSerializer
	{
		#region Definitions

		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		private System.Xml.Serialization.XmlSerializer customExtensiblePropertySerializer = new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Generic.List<ExtensiblePropertyInstance>), "");
		private System.Xml.Serialization.XmlSerializer customSerializer = new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Generic.List<StereoType>), "");

		#endregion /* Definitions */

		#region Constructors

		/// <summary>
		/// Constructs an instance of CommentSerializer.
		/// </summary>
		public CommentSerializer() {}

		#endregion /* Constructors */

		/// <summary>
		/// Writes the extensible property values of the element.
		/// </summary>
		private void WriteExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			IExtensiblePropertiesObject extensibleObject = element as IExtensiblePropertiesObject;
			// Assumes the element implements IExtensiblePropertiesObject; the cast result is used
			// without a null check.
			customExtensiblePropertySerializer.Serialize(writer, extensibleObject.GetExtensiblePropertyInstanceValues());
		}

		/// <summary>
		/// Reads the extensible property values of the element.
		/// </summary>
		private void ReadExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			List<ExtensiblePropertyInstance> values = null;
			try
			{
				// A failure to deserialize is swallowed on purpose, so a damaged extensible
				// property block leaves the element's existing values untouched instead of
				// aborting the load; the whitespace skip only runs when deserialization succeeded.
				values = (List<ExtensiblePropertyInstance>)customExtensiblePropertySerializer.Deserialize(reader);
				reader.MoveToContent();
			}
			catch
			{
			}

			// Values are only applied when deserialization produced a list, so a failed read never
			// overwrites current values with an empty set.
			if (values != null)
			{
				(element as IExtensiblePropertiesObject).SetExtensiblePropertyInstanceValues(values);
			}
		}

		/// <summary>
		/// Resets lookup tables for XML tag names, and qualified names
		/// </summary>
		public override void Reset()
		{
			// Both lookup tables are dropped so they are rebuilt against the directory of the next
			// load.
			base.Reset();
			derivedClasses = null;
			derivedClassMonikers = null;
		}

		#region Xml serialization methods
		// The XmlTag name Used when serializing this element.
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "comment"; }
		}
		// The XmlTag name used when serializing a moniker to this element.
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return "commentMoniker"; }
		}
		// The XML Attribute name used when serializing a moniker to this element.
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return "Id"; }
		}

		// read the properties from the attributes
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			Comment instance = element as Comment;

			// Attributes are only read when the base read raised no error.
			if (!serializationContext.Result.Failed)
			{
				string comXmlRepresentation = StateDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "Text");
				if (comXmlRepresentation != null)
				{
					string value;
					// A value that cannot be converted is reported as ignored and the property
					// keeps its current value.
					if (SerializationUtilities.TryGetValue(serializationContext, comXmlRepresentation, out value))
					{
						instance.Text = value;
					}
					else
					{
						StateDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "Text", typeof(string), comXmlRepresentation);
					}
				}
			}

		}

		/// <summary>
		/// Read child elements and inner content
		/// </summary>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			ReadExtensiblePropertyValues(serializationContext, element, reader);
			base.ReadElements(serializationContext, element, reader);

			Comment instance = element as Comment;

			// Child elements are only read when the reader is positioned on an element.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// read children
				ReadChildElements(serializationContext, instance, reader);
			}
		}

		/// <summary>
		/// Read the child elements, including relationship instances and subject monikers.
		/// </summary>
		private static void ReadChildElements(SerializationContext serializationContext, Comment element, System.Xml.XmlReader reader)
		{
			if (!serializationContext.Result.Failed)
			{
				if (!reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					// Check for relationship collection.
					if (string.Compare(reader.LocalName, global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects.SubjectsCollectionElementName.Name, StringComparison.CurrentCulture) == 0)
					{
						// An empty collection element has no children, so it is just skipped.
						if (reader.IsEmptyElement)
						{
							// We are done already.
							SerializationUtilities.Skip(reader);
						}
						else
						{
							// Move to first child.
							SerializationUtilities.SkipToFirstChild(reader);

							// Read children
							ReadCommentReferencesSubjectsInstances(serializationContext, element, reader);

							// Skip to the next element.
							SerializationUtilities.Skip(reader);
						}
					} 
				}
			}
		}

		/// <summary>
		/// Read the Comment child elements that represents relationship instances or monikers.
		/// </summary>
		private static void ReadCommentReferencesSubjectsInstances(SerializationContext serializationContext, Comment element, XmlReader reader)
		{
			// The loop stops at the first non-element node, such as the closing tag of the
			// collection, or as soon as an error is recorded.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Get the target class serializer.
				DomainClassXmlSerializer baseRelSerializer = serializationContext.Directory.GetSerializer(FlowElement.DomainClassId);

				// Determine if this is a single-reference link or moniker.
				Moniker moniker = baseRelSerializer.TryCreateMonikerInstance(serializationContext, reader, element, CommentReferencesSubjects.DomainClassId, element.Partition);
				// A non-null moniker means the short form was used: only the target's id is
				// stored, and the link is built against the moniker, which is resolved to the real
				// subject later.
				if (moniker != null)
				{
					// Create an instance of this many-to-many link.
					new CommentReferencesSubjects(element.Partition,
						new RoleAssignment(CommentReferencesSubjects.CommentDomainRoleId, element),
						new RoleAssignment(CommentReferencesSubjects.SubjectDomainRoleId, moniker));

					// move to the next
					SerializationUtilities.Skip(reader);
				}
				else
				{
					// Warn about slowness in not using the short notation for a many-to-many link.
					System.Type relType = typeof(CommentReferencesSubjects);

					// Long form: the link is stored as a full relationship element, which may
					// carry properties or be a derived relationship type.
					DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(CommentReferencesSubjects.DomainClassId) as DomainRelationshipXmlSerializer;
					CommentReferencesSubjects instance = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as CommentReferencesSubjects;
					if (instance != null)
					{
						// An exact CommentReferencesSubjects type written in long form could have
						// used the short moniker form, so a warning is raised, but loading
						// continues.
						if (instance.GetType() == relType)
						{
							StateDiagramsSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(CommentReferencesSubjects));
						}
						// The comment role is set here because the relationship element was
						// created from XML without knowing its owning comment.
						DomainRoleInfo.SetRolePlayer(instance, CommentReferencesSubjects.CommentDomainRoleId, element);

						// New many-to-many relationships can have properties, child elements.
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(instance.GetDomainClass().Id);
						// Reading the relationship moves the reader past its element, which keeps
						// the loop advancing.
						serializer.Read(serializationContext, instance, reader);
					}
					else
					{
						// move to the next
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
				throw new System.ArgumentNullException("serializationContext");

			if (reader == null)
				throw new System.ArgumentNullException("reader");

			if (partition == null)
				throw new System.ArgumentNullException("partition");

			ModelElement result = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Check the XmlTagName to avoid trying to create from the wrong tag.
				string tag = reader.LocalName;
				if (string.Compare(tag, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					// Create an instance.
					result = CreateInstance(serializationContext, reader, partition);
				} 
				else
				{
					// Construct the lookup table of derived class names.
					if (derivedClasses == null)
					{
						// The derived class table is built lazily on first use and cached until
						// Reset clears it.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					// Is this a derived class?
					DomainClassInfo derivedClass = null;
					// A tag that matches neither this class nor a known derived class yields null,
					// leaving the caller to treat the element as unrecognized.
					if (derivedClasses.TryGetValue(tag, out derivedClass) && derivedClass != null)
					{
						// Yes, look up the serializer of the derived class.
						CommentSerializer commentSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as CommentSerializer;

						// Create the derived class.
						result = commentSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			} 
			return result;
		}

		/// <summary>
		/// Creates an instance of the Comment using a parsed moniker value.
		/// If an id is not provided, a new one is created.
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Get and parse the Id
			string idString = reader.GetAttribute(MonikerAttributeName);
			try
			{	
				Guid id;
				if (string.IsNullOrEmpty(idString))
				{
					// A missing id is tolerated: a fresh id is generated and a warning records
					// which id was assigned, so links elsewhere that expected the old id will not
					// resolve to this element.
					id = Guid.NewGuid();
					StateDiagramsSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
				}
				else
				{
					// The Guid constructor throws FormatException or OverflowException for
					// malformed text; both are turned into a reported invalid value, and null is
					// returned so the element is skipped.
					id = new Guid(idString);
				}

				ModelElement result = new Comment(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, id));

				return result;
			}
			catch (ArgumentNullException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(System.Guid), idString);
			}
			catch (FormatException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(System.Guid), idString);
			}
			catch (OverflowException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(System.Guid), idString);
			}

			return null;
		}

		/// <summary>
		/// Serializes the information required to create a Moniker that represents a relationship from this element 
		/// to the element class that this serializer handles. 
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string monikerValue = StateDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);

			if (string.IsNullOrEmpty(monikerValue))
			{
				// Must provide a moniker to be read.
				StateDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				// A missing moniker is reported and skipped rather than failing the whole load.
				return null;
			}
			else
			{
				string comparer = monikerValue;

				try
				{
					// Parsing and reformatting with "D" gives every moniker key the same Guid text
					// form, so keys written in a different Guid format still match the element's
					// id.
					System.Guid monikerGuid = new System.Guid(comparer);
					comparer = monikerGuid.ToString("D", CultureInfo.CurrentCulture);
					Moniker result = new Moniker(new MonikerKey(comparer, relDomainClassId, Comment.DomainClassId, partition.Store), partition.Store);
					// Location, line and column are kept so an unresolved moniker can be reported
					// at its place in the file.
					result.Location = serializationContext.Location;
					System.Xml.IXmlLineInfo lineInfo = reader as System.Xml.IXmlLineInfo;
					if (lineInfo != null)
					{
						result.Line = lineInfo.LineNumber;
						result.Column = lineInfo.LinePosition;
					}
					return result;
				}
				catch (FormatException)
				{
					StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(System.Guid), comparer);
					return null;
				}
				catch (OverflowException)
				{
					StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(System.Guid), comparer);
					return null;
				}
			}
		}

		/// <summary>
		/// Construct a lookup table of derived class XmlTagNames.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{ 
			// Keys are compared with the current culture, matching the tag comparison used in
			// TryCreateInstance.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(Comment.DomainClassId);

			ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo derivedDomainClass in allDescendants)
				{
					Type type = derivedDomainClass.ImplementationClass;
					// Abstract descendants are left out because no instance of them can be
					// created.
					if (!type.IsAbstract)
					{
						// Find the serializer.
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
						if (serializer != null)
						{
							string tag = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(tag))
							{
								// Add to the lookup.
								derivedClasses.Add(tag, derivedDomainClass);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Construct a lookup table of derived class moniker tag names.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{ 
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(Comment.DomainClassId);

			ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo derivedDomainClass in allDescendants)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
					if (serializer != null)
					{
						string tag = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tag))
						{
							// Unlike the class table, abstract descendants are included, since a
							// moniker may refer to any descendant.
							derivedClassMonikers.Add(tag, derivedDomainClass);
						}
					}
				}
			}
		}

		/// <summary>
		/// Serializes a <see cref="ModelElement" /> instance pointed to by a role. 
		/// Serializes the moniker attribute, which includes a complete model root-relative 
		/// path to the target element instance. 
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			if (serializationContext == null)
				throw new System.ArgumentNullException("serializationContext");
			if (element == null)
				throw new System.ArgumentNullException("element");
			if (writer == null)
				throw new System.ArgumentNullException("writer");
			if (sourceRolePlayer == null)
				throw new System.ArgumentNullException("sourceRolePlayer");
			if (relSerializer == null)
				throw new System.ArgumentNullException("relSerializer");

			// Get the fully qualified attribute value.
			string qname = this.CalculateQualifiedName(serializationContext.Directory, element);

			// Write the start tag.
			writer.WriteStartElement(this.MonikerTagName);

			// Save the moniker attribute.
			StateDiagramsSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, qname);

			// Close the start tag.
			writer.WriteEndElement();
		}

		/// <summary>
		/// Serialize the specified instance into xml.
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if (serializationContext == null)
				throw new System.ArgumentNullException("serializationContext");
			if (element == null)
				throw new System.ArgumentNullException("element");
			if (writer == null)
				throw new System.ArgumentNullException("writer");

			// The schema namespace is only written when a namespace is supplied, which is the case
			// for the root element of a file.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				// Add namespace for domain model.
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}

			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				// ToString(4) writes all four version parts, for example 1.0.0.0.
				writer.WriteAttributeString("version", rootElementSettings.Version.ToString(4));
			}
			// The Id attribute is always written, so the element can be matched again by its id on
			// load.
			writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.CurrentCulture));

			// Write domain property values.
			WritePropertiesAsAttributes(serializationContext, element, writer);

			// Write extensions
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				// Extensions are only written when root settings are given.
				StateDiagramsSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}

			// Write extensible property values
			WriteExtensiblePropertyValues(serializationContext, element, writer, rootElementSettings);

			// Write child elements and content.
			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}

			// Close the element.
			writer.WriteEndElement();
		}

		/// <summary>
		/// Write the properties as attributes.
		/// </summary>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			Comment instance = element as Comment;

			if (!serializationContext.Result.Failed)
			{
				// Comment Text property:
				string strText = instance.Text;
				if (!serializationContext.Result.Failed)
				{
					if (strText != null)
					{
						// Check for write optional and default value
						if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(strText, string.Empty) != 0)
						{
							StateDiagramsSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "Text", strText);
						}
					}
				}
			}
		}

		/// <summary>
		/// Serialize the inner elements between the opening and closing tags of this instance.
		/// </summary>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);

			Comment instance = element as Comment;

			if (!serializationContext.Result.Failed)
			{
				WriteChildElements(serializationContext, instance, writer);
			}
		}

		/// <summary>
		/// Serialize the specified child elements (including instances of relationships) into xml.
		/// </summary>
		private static void WriteChildElements(SerializationContext serializationContext, Comment element, XmlWriter writer)
		{
			// Serialize implied relationship.
			ReadOnlyCollection<CommentReferencesSubjects> links = CommentReferencesSubjects.GetLinksToSubjects(element);
			// No collection element is written when the comment has no links, so an empty
			// collection never appears in the file.
			if (!serializationContext.Result.Failed && links.Count > 0)
			{
				// Get the base class serializer.
				DomainRelationshipXmlSerializer baseRelSerializer = serializationContext.Directory.GetSerializer(CommentReferencesSubjects.DomainClassId) as DomainRelationshipXmlSerializer;

				// Write out the start element.
				writer.WriteStartElement(global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects.SubjectsCollectionElementName.Name);

				// Check for a derived relationship type
				System.Type relType = typeof(CommentReferencesSubjects);

				foreach (CommentReferencesSubjects linkToValue in links)
				{
					// Writing stops at the first recorded error, but the collection element is
					// still closed so the XML remains well formed.
					if (serializationContext.Result.Failed)
						break;
					// Derived relationship types are written in full through their own serializer,
					// since a moniker alone would lose their type and properties.
					if (linkToValue.GetType() != relType)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(linkToValue.GetDomainClass().Id);
						serializer.Write(serializationContext, linkToValue, writer);
					}
					else
					{
						ModelElement targetElement = linkToValue.Subject;
						DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id);
						// Plain links use the short moniker form, storing only the subject's id.
						targetSerializer.WriteMoniker(serializationContext, targetElement, writer, element, baseRelSerializer);
					}
				}
				writer.WriteEndElement();
			}
		}

		#endregion /* Xml serialization methods */

		#region Fully qualified name methods

		/// <summary>
		/// returns the fully qualified name of the specified element.
		/// We implement this so that the model relative path is unique,
		/// independent of any element properties (that might change).
		/// We use this value for the fully qualified name and the XmlMoniker value.
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
				throw new System.ArgumentNullException("directory");

			if (element == null)
				throw new System.ArgumentNullException("element");

			Comment instance = element as Comment;

			// Use the Id to construct a fully qualified name.
			return instance.Id.ToString("D", CultureInfo.CurrentCulture);
		}

		#region Qualifier methods.

		/// <summary>
		/// Return the Qualfier to use when creating a Moniker for the specified domain relationship instance.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
				throw new System.ArgumentNullException("directory");
			if (element == null)
				throw new System.ArgumentNullException("element");

			// Comments are identified by id alone, so no qualifier is needed.
			return string.Empty;
		}
		#endregion /* Qualifier methods. */
		#endregion /* Fully qualified name methods. */
	}
}
