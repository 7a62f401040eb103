using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;
using System.Xml;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Diagrams.Serialization;
namespace dratenix.Dsl
{

	public class PersistentObjectBaseHasMethodsSerializer : DomainRelationshipXmlSerializer
	{
		/// <summary>
		/// Reset internal relationship data
		/// </summary>

		public override void Reset()
		{
			// The cached lookup tables are cleared together with the base state so that the next
			// read rebuilds them from the current serializer directory.
			base.Reset();
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}
		
		/// <summary>
		/// Used to cache all derived class types created as a result of existing relationship instances in the source file
		/// </summary>

		private Dictionary<string, DomainClassInfo> derivedClasses = null;

		/// <summary>
		/// Used to cache all derived relationship class types with monikers in the source file
		/// </summary>

		private Dictionary<string, DomainClassInfo> derivedClassMonikers = null;

		/// <summary>
		/// Returns the name of the element that will represent this element in the serialized file
		/// </summary>

		public override string XmlTagName
		{
			get
			{
				return global::dratenix.Dsl.Utility.GetResourceString("IDS_DomainRelationSerializer_relementbasehasmethods");
			}
		}

		/// <summary>
		/// returns name of the xml tag that represents a moniker in the xml file
		/// </summary>

		public override string MonikerTagName
		{
			get
			{
				// An empty moniker tag means this link has no moniker form. The moniker lookup
				// table also leaves out types that return an empty tag, as this one does.
				return string.Empty;
			}
		}

		/// <summary>
		/// returns name of the xml attribute whose value is a string represenation of the element's moniker
		/// </summary>

		public override string MonikerAttributeName
		{
			get
			{
				return string.Empty;
			}
		}
		#region Deserialization

		/// <summary>
		/// Reads relationship and role player target from xml file
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="reader">xml reader</param>
		/// <param name="element">a relationship instance</param>

		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (element == null)
				throw new ArgumentNullException("element");
			if (reader == null)
				throw new ArgumentNullException("reader");

			ModelElement domainClassInstance = null;
			DomainClassXmlSerializer domainClassSerializer = serializationContext.Directory.GetSerializer(Method.DomainClassId);
			// Reads sibling elements until one can become the target role player; unreadable
			// elements are reported and skipped. The loop also ends at the first non-element node,
			// end of input, or once the context has failed.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// The Method serializer's TryCreateInstance chooses the concrete class from the
				// tag, so the instance may be a class derived from Method.
				domainClassInstance = domainClassSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (domainClassInstance != null)
				{
					// The link must be bound to the new role player before the element's own
					// content is read, so any link-dependent processing during Read sees a
					// complete relationship.
					DomainRoleInfo.SetRolePlayer(element as ElementLink, PersistentObjectBaseHasMethods.MethodDomainRoleId, domainClassInstance);
					// Reading goes through the serializer for the instance's actual class rather
					// than the Method serializer, so properties of derived classes are read too.
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(domainClassInstance.GetDomainClass().Id);
					serializer.Read(serializationContext, domainClassInstance, reader);
					// we have found an element of the target rolePlayer, so stop the while loop
					break;
				}
				else
				{
					// write error to error list
					dratenixSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					// Skipping advances the reader past the unknown element; without it the loop
					// would look at the same node forever.
					SerializationUtilities.Skip(reader);
				}

			}
			// Stays null when no element could be created, including when the loop never ran
			// because the reader was not on an element or the context had already failed.
			if (domainClassInstance == null)
			{
				dratenixSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, Utility.GetResourceString("IDS_DomainRelationSerializer_relationbasehasmethods"));

			}
		}

		/// <summary>
		/// Reads properties as attributes from xml data and assigns the values to properties of the instance element
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="reader">XmlReader</param>
		/// <param name="element">Model element instance</param>

		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
		}

		/// <summary>
		/// Reads the sub-items of the given model element from the xml file
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Model element instance</param>
		/// <param name="reader">Xml reader</param>

		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
		}

		/// <summary>
		/// attempts to create relationship(and role player etc) of this type using the instance data specified in reader
		/// </summary>
		/// <param name="reader">xml reader</param>

		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (reader == null)
				throw new ArgumentNullException("reader");
			if (partition == null)
				throw new ArgumentNullException("partition");

			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// attempts to create relationship(and role player etc) of this type or any derived one using the instance data specified in reader
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="reader">xml reader</param>

		public override Microsoft.VisualStudio.Modeling.ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (reader == null)
				throw new ArgumentNullException("reader");
			if (partition == null)
				throw new ArgumentNullException("partition");

			return InternalTryCreateInstance(serializationContext, reader, partition, true) as Microsoft.VisualStudio.Modeling.ElementLink;
		}

		/// <summary>
		/// This function attempts to create an instance of the element in the xml file represented by its
		/// serializer. It uses the xmlreader to determine the serializer that can create that element in the xml file.
		/// It also uses an existing reader at the beginning of the element.
		/// Once the serializer has been figured out using the first node, that serializer is used to create an element instance. 
		/// </summary>
		/// <param name="serializationContext">the serialization context</param>
		/// <param name="reader">a reader</param>

		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement element = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// possible subitems
				string localName = reader.LocalName;

				//check for root element
				if (!derivedTypesOnly && (string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0))
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Didn't find root element, so go through lookup table
					if (derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);

					DomainClassInfo domainClass = null;
					// A tag with no entry yields null, and callers treat that as "not this
					// relationship" rather than as an error.
					if (derivedClasses.TryGetValue(localName, out domainClass) && null != domainClass)
					{
						// Every entry in the table is a descendant of this relationship, so its
						// serializer is expected to derive from this serializer; the cast result
						// is used without a null check.
						PersistentObjectBaseHasMethodsSerializer serializer = serializationContext.Directory.GetSerializer(domainClass.Id) as PersistentObjectBaseHasMethodsSerializer;
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return element;
		}

		/// <summary>
		/// creates an element using given serialization context, from the xml data stored in the reader. Then places it in the given partition.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="reader">Xml Reader</param>

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Both roles get placeholders so the link can exist before its ends are known. The
			// Method end is filled later by ReadTargetRolePlayer, and the PersistentObjectBase end
			// is expected to be filled by the code that reads the owning element.
			RoleAssignment[] roleAssignments = new RoleAssignment[2];
			roleAssignments[0] = RoleAssignment.CreatePlaceholderRoleAssignment(PersistentObjectBaseHasMethods.PersistentObjectBaseDomainRoleId);
			roleAssignments[1] = RoleAssignment.CreatePlaceholderRoleAssignment(PersistentObjectBaseHasMethods.MethodDomainRoleId);


			return new PersistentObjectBaseHasMethods(partition, roleAssignments);
		}

		/// <summary>
		/// This function decides which derived serializer type should read the instance element from the file and
		/// gets initialized with all the derived serializers that are referenced by the serialization context. If allows for
		/// writers to autogenerated the serializers without polluting the constructor of the base class with additional derived classes
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="reader">Xml Reader</param>

		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Abstract descendants are left out because they can never appear as an instance in a
			// file. Types whose serializer has no tag are left out too.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo rootClass = domainDataDirectory.GetDomainClass(PersistentObjectBaseHasMethods.DomainClassId);
			if (rootClass.AllDescendants != null)
			{
				foreach (DomainClassInfo domainClass in rootClass.AllDescendants)
				{
					// for each type that inherits from this type, which means each domain relationship which inherits from the base clas we are inspecting.
					if (!domainClass.ImplementationClass.IsAbstract)
					{
						DomainClassXmlSerializer derivedTypeSerializer = serializationContext.Directory.GetSerializer(domainClass.Id);
						if (derivedTypeSerializer != null)
						{
							string tagName = derivedTypeSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(tagName))
							{
								// Add throws if two concrete descendants report the same
								// XmlTagName, so tag names must be unique among derived
								// relationships.
								this.derivedClasses.Add(tagName, domainClass);
							}
						}

					}
				}
			}
		}

		/// <summary>
		/// For this serializer, it is not required that this relationship should have a moniker
		/// and having this handler avoids CreateMonikerInstance to be called on decendent serializers because it can't determine the moniker tag
		/// and hence will issue a validation error.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="reader">Xml Reader</param>

		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Reading this relationship by moniker is not supported; any attempt fails here
			// instead of guessing a moniker tag, since MonikerTagName is empty.
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// This function decides which derived serializer type should read the instance element from the file and
		/// gets initialized with data from all derived serializers that are referenced by the serialization context. If allows for
		/// writers to autogenerated the serializers without polluting the constructor of the base class with additional derived classes
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>

		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Unlike the class table, this one also includes abstract descendants, and only those
			// whose serializer reports a non-empty moniker tag. As in the class table, Add throws
			// on duplicate tags.
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo rootClass = domainDataDirectory.GetDomainClass(PersistentObjectBaseHasMethods.DomainClassId);
			if (rootClass.AllDescendants != null)
			{
				foreach (DomainClassInfo domainClass in rootClass.AllDescendants)
				{
					// for every derived rel type from root
					DomainClassXmlSerializer derivedTypeSerializer = serializationContext.Directory.GetSerializer(domainClass.Id);
					if (derivedTypeSerializer != null)
					{
						// is if moniker serializes by itself
						string tagName = derivedTypeSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tagName))
						{
							derivedClassMonikers.Add(tagName, domainClass);
						}
					}
				}
			}
		}
		#endregion

		#region Serialization

		/// <summary>
		/// Write a relationship that is stored by moniker only in this case(as opposed to by absolute path).
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="element">information to serialize </param>
		/// <param name="writer">xml writer</param>
		/// <param name="relSerializer">relationship serializer that is used to write this relationship</param>

		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Reports an error to the serialization result rather than throwing, so saving
			// continues and the problem shows up in the error list.
			dratenixSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, Utility.GetResourceString("IDS_DomainRelationSerializer_relationbasehasmethods"));
		}

		/// <summary>
		/// Write a relationship in full form only not serializing role players of the relationship,
		/// because role player of this relationship will be serialized separately by their serializers
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="element">information to serialize </param>
		/// <param name="writer">xml writer</param>

		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Writing this link on its own in full form is not supported and fails immediately.
			// UsesFullForm returns false to match this.
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Writes relationship properties(except the navigation properties) as xml attributes
		/// </summary>
		/// <param name="serializationContext">the serialization context</param>
		/// <param name="element">element that contains the info to serialize</param>
		/// <param name="writer">xml writer</param>

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}

		/// <summary>
		/// Writes only the unserialized relationship instances as sub-items of this relationship
		/// </summary>
		/// <param name="serializationContext">the serialization context</param>
		/// <param name="element">element that contains the info to serialize</param>
		/// <param name="writer">xml writer</param>

		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);

		}
		#endregion
		/// <summary>
		/// Returns a string that is unique to the element across all files in a solution
		/// </summary>
		/// <param name="directory">Directory for retrieving serializers</param>
		/// <param name="element">Element to be qualified</param>
		/// <returns></returns>

		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
				throw new ArgumentNullException("directory");
			if (element == null)
				throw new ArgumentNullException("element");

			// The result of the as-cast is dereferenced without a check, so element must be a
			// PersistentObjectBaseHasMethods or a class derived from it.
			PersistentObjectBaseHasMethods link = element as PersistentObjectBaseHasMethods;

			// The link takes its qualified name from its source element. A link whose source end
			// is not yet set gets an empty string.
			ModelElement sourceElement = link.PersistentObjectBase;
			if (sourceElement != null)
			{
				DomainClassXmlSerializer elementSerializer = directory.GetSerializer(sourceElement.GetDomainClass().Id);
				return elementSerializer.CalculateQualifiedName(directory, sourceElement);
			}
			return string.Empty;
		}

		/// <summary>
		/// Returns a string that is unique across all elements of the same type
		/// </summary>
		/// <param name="directory">Directory for retrieving serializers</param>
		/// <param name="element">Element to be qualified</param>
		/// <returns></returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
				throw new ArgumentNullException("directory");
			if (element == null)
				throw new ArgumentNullException("element");
			// As in CalculateQualifiedName, element must be this link type, and the qualifier
			// comes from the PersistentObjectBase end, or is empty when that end is unset.
			PersistentObjectBaseHasMethods link = element as PersistentObjectBaseHasMethods;
			ModelElement sourceElement = link.PersistentObjectBase;
			if (sourceElement != null)
			{
				DomainClassXmlSerializer elementSerializer = directory.GetSerializer(sourceElement.GetDomainClass().Id);
				return elementSerializer.GetMonikerQualifier(directory, sourceElement);
			}
			return string.Empty;
		}

		/// <summary>
		/// No Id attribute is written or expected for this link, so it cannot be referenced by Id.
		/// </summary>
		public override bool SerializesId
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// False means the link is written in short form, consistent with Write refusing to write
		/// the full form.
		/// </summary>
		public override bool UsesFullForm
		{
			get
			{
				return false;
			}
		}
	}
}
