using System;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Globalization;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
//->Using Statements

namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// Serialization code for domain relationship dorbevo::Modelling::UseCases::CommentSubjects.
	/// </summary>
	public class CommentSubjectsSerializer : DomainRelationshipXmlSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		//->Constructors
		/// <summary>
		/// Constructors
		/// </summary>

		#region Constructors
		//->Constructors
		#endregion

		//->SecondaryCachingFields
		//->AbstractMethods
		#region Serialization Methods

		/// <summary>
		/// Reset any serializer accumulated memory
		/// </summary>
		public override void Reset()
		{
			base.Reset();

			#region Reset Other Cached Info
			this.derivedClasses = null;

			this.derivedClassMonikers = null;
			#endregion // Reset Other Cached Info
		}

		/// <summary>
		/// Get the xml tag name for this relationship. Used
		/// to retrieve this relationship from a parent element.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				//->XmlTagName
				string result;
				
				result = global::dorbevo.Modelling.UseCases.CommentSubjectsSerializerResources.XmlTagName;

				//->XmlTagNameAdditional

				return result;
			}
		}

		/// <summary>
		/// Get the xml tag name to retrieve an model element moniker
		/// from a relationship. 
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			//->MonikerTagNameImplementation
			get
			{
				return string.Empty;
			}
			//->MonikerTagNameAdditional
		}

		/// <summary>
		/// Get the xml attribute name to retrieve an model element moniker
		/// from a relationship. 
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			//->MonikerAttributeNameImplementation
			get
			{
				return string.Empty;
			}
			//->MonikerAttributeNameAdditional
		}

		/// <summary>
		/// Reads the child of an element representing the SubjectDomainRole role.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element to deserialize into.</param>		
		/// <param name="reader">The Xml reader to use.</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			if (element == null) { throw new ArgumentNullException("element"); }
			if (reader == null) { throw new ArgumentNullException("reader"); }

			Moniker moniker = null;
			//->BeginReadRolePlayerContent

			// Determine if there is an instance of a DomainClass that can be contained in a role.
			DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(CommentedElement.DomainClassId);
			// Reads child elements until one yields a moniker for the commented element. Elements
			// that yield none are warned about and skipped, and reading stops once the context has
			// failed, the stream ends or the reader leaves element content.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// The comment of this link is passed as the source role player, so a short name in
				// the file is resolved against the owning comment rather than against the link.
				moniker = targetSerializer.TryCreateMonikerInstance(serializationContext, reader, ((CommentSubjects)(element)).Comment, CommentSubjects.DomainClassId, element.Partition);
				if (moniker != null)
				{
					// Make sure the moniker of the rolePlayer has been recorded and will be resolved later.
					DomainRoleInfo.SetRolePlayerMoniker(element as ElementLink, CommentSubjects.SubjectDomainRoleId, moniker);
					// Skips past the rest of the moniker element so the reader is left after it;
					// the loop is then left because a link has exactly one subject.
					SerializationUtilities.Skip(reader);
					break;
				}
				else
				{
					// Warn about an issue with this xml child.
					UseCasesSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					SerializationUtilities.Skip(reader);
				}
			}

			// A null moniker means no child element could be read as a reference, so the link is
			// reported as dangling and its subject role stays unset.
			if (moniker == null)
			{
				// Warn about the scenario that the relationship child xml element has no child.
				UseCasesSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, global::dorbevo.Modelling.UseCases.SerializerResources.RelTargetRolePlayerElementDisplayName);
			}
		}

		/// <summary>
		/// Read the attributes of relationship xml element.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element to deserialize into.</param>		
		/// <param name="reader">The Xml reader to use.</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			//->ReadAttributeContent1
			//->ReadAttributeContent2
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			//->ReadAttributeContent3
		}

		/// <summary>
		/// Read the child nodes of the relationship xml element.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element to deserialize into.</param>		
		/// <param name="reader">The Xml reader to use.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			//->ReadElementContent1
			//->ReadElementContent2
			base.ReadElements(serializationContext, element, reader);
			//->ReadElementContent3
		}

		/// <summary>
		/// Attempts to deserialize an element from the Xml stream. If the element tag is not recognized, then this method returns null.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The Xml reader to use.</param>
		/// <param name="partition">The partition where this element should be placed.</param>
		/// <returns>An element, or null.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			if (reader == null) { throw new ArgumentNullException("reader"); }
			if (partition == null) { throw new ArgumentNullException("partition"); }

			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Attempts to deserialize an element implementing a derived domain class from the Xml stream. If the element tag is not recognized, then this method returns null.
		/// If this serializer does not create instances of domain classes derived from that of this serializer, this method returns null.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The Xml reader to use.</param>
		/// <param name="partition">The partition where this element should be placed.</param>
		/// <returns>An element implementing a domain class derived from that of this serializer, or null.</returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			if (reader == null) { throw new ArgumentNullException("reader"); }
			if (partition == null) { throw new ArgumentNullException("partition"); }

			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}

		/// <summary>
		/// Creates an element from serialized info if possible.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The Xml currently being read.</param>
		/// <param name="partition">The partition into which a newly created instance should be placed.</param>
		/// <param name="derivedTypesOnly">True to create only relationships of domain classes derived from the domain class of this relationship serializer.</param>
		/// <returns>An element, or null.</returns>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement instance = null;

			

			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// The tag compare is ordinal-insensitive in the sense of using the current
				// culture, matching the culture-based comparer used for the derived-class table,
				// so both lookups treat tag names the same way.
				if (!derivedTypesOnly && string.Compare(reader.LocalName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					instance = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The derived-class table is built lazily on first use and kept until Reset
					// clears it, so it is built at most once per serialization pass.
					if (derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					DomainClassInfo derivedInstanceDomainClass = null;
					// A tag that matches neither this relationship nor any derived class leaves
					// the instance null, which tells the caller the element is not recognised.
					if (derivedClasses.TryGetValue(reader.LocalName, out derivedInstanceDomainClass) && derivedInstanceDomainClass != null)
					{
						// The derived class's own serializer creates the instance so that the link
						// gets the role placeholders of the derived type.
						CommentSubjectsSerializer serializer = serializationContext.Directory.GetSerializer(derivedInstanceDomainClass.Id) as CommentSubjectsSerializer;
						instance = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
				// Only the current element is examined; the loop runs at most once and acts as a
				// guarded if.
				break;
			}

			return instance;
		}

		/// <summary>
		/// Create an instance of the element.
		///	</summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The Xml reader to use. The current element in the Xml reader is the relationship Xml tag.</param>
		///	<param name="partition">The partition to put the element into.</param>
		///	<returns>An element.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			//->CreateInstanceMetaArray3RoleAssignments
			//->CreateInstanceMetaArrayContent
			RoleAssignment[] roleAssignments = new RoleAssignment[2];
			
			// Both ends start as placeholders. The subject end is filled later from the moniker
			// read in ReadTargetRolePlayer, and the comment end by the containing element.
			roleAssignments[0] = RoleAssignment.CreatePlaceholderRoleAssignment(CommentSubjects.CommentDomainRoleId);

			roleAssignments[1] = RoleAssignment.CreatePlaceholderRoleAssignment(CommentSubjects.SubjectDomainRoleId);

			//->CreateInstanceMetaArrayContentPart4

			return new CommentSubjects(partition, roleAssignments);
		}

		/// <summary>
		/// Constructs a lookup table containing all the derived classes
		/// that can be serialized with this relationship. 
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="domainDataDirectory">Domain data directory.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// The table is keyed by each derived serializer's XML tag name. Abstract classes and
			// serializers without a tag name are left out, since no instance can be created for
			// them.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(CommentSubjects.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> allDerivedClass = domainClass.AllDescendants;

			if (allDerivedClass != null)
			{
				foreach (DomainClassInfo derivedClass in allDerivedClass)
				{
					Type implementationClass = derivedClass.ImplementationClass;
					if (implementationClass.IsAbstract == false)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (serializer != null)
						{
							string monikerTagName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(monikerTagName))
							{
								// Add throws if two derived classes share a tag name, so tag names
								// must be unique among the descendants of this relationship.
								derivedClasses.Add(monikerTagName, derivedClass);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Create the corresponding moniker to a moniker xml element.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The Xml reader to use.</param>
		/// <param name="sourceRolePlayer">The element which is the sourceRolePlayer of the relationship</param>
		/// <param name="relDomainClassId">The id of the relationship</param>
		/// <param name="partition">The partition where the model element is stored.</param>
		/// <returns>A moniker instance for the element.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			//->CreateMonikerInstanceContent
			// CreateMonikerInstance is invalid when the moniker of the relationship is not stored. 
			throw new NotSupportedException();
		}

		/// <summary>
		/// Constructs a lookup table containing all the derived classes monikers
		/// that can be with this relationship serializer.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="domainDataDirectory">Domain data directory.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Uses the same shape as the derived-class table but keys by moniker tag name.
			// Abstract classes are not filtered out here.
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(CommentSubjects.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> allDerivedClass = domainClass.AllDescendants;

			if (allDerivedClass != null)
			{
				foreach (DomainClassInfo derivedClass in allDerivedClass)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (serializer != null)
					{
						string monikerTagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							derivedClassMonikers.Add(monikerTagName, derivedClass);
						}
					}
				}
			}
		}

		#region Write Methods 
		//->WriteMethods
		/// <summary>
		/// Write an instance of a relationship as an Xml moniker node.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element to serialize.</param>
		/// <param name="writer">The Xml writer to use. The current element in the Xml writer is the container of this relationship Xml tag.</param>
		/// <param name="sourceRolePlayer">The source role player of the relationship.</param>
		/// <param name="relSerializer">The serializer for the relationship.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			//->WriteMonikerBodyCannotWrite
			UseCasesSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, global::dorbevo.Modelling.UseCases.SerializerResources.RelTargetRolePlayerElementDisplayName);
		}

		/// <summary>
		/// Write an element.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element to serialize.</param>
		/// <param name="writer">The Xml writer to use. The current element in the Xml writer is the global::dorbevo.Modelling.UseCases.UseCases container of this element Xml tag.</param>
		/// <param name="rootElementSettings">Settings for the root element.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			//->WriteBodyContent1
			throw new NotSupportedException();
		}

		/// <summary>
		/// Write the attributes of an element.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element to serialize.</param>
		/// <param name="writer">The Xml writer to use. The current element in the Xml writer is the tag defining the element.</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			//->WritePropertyAttributeContent1
			//->WritePropertyAttributeContent2
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			//->WritePropertyAttributeContent3
		}

		/// <summary>
		/// Write the child nodes of an element.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element to serialize.</param>
		/// <param name="writer">The Xml writer to use. The current element in the Xml writer is the tag defining the element.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			//->WriteElementContent1
			//->WriteElementContent2
			base.WriteElements(serializationContext, element, writer);
			//->WriteElementContent3
		}
		//->NonWriteMethods
		#endregion // Write Methods

		#endregion

		#region Name Calculation and Resolution Methods
		//->CalculateQualifierMethods
		/// <summary>
		/// Calculate the qualified name for an element
		/// </summary>
		/// <param name="directory">Xml serializer directory.</param>
		/// <param name="element">Element to calculate the qualified name of. The serializer should be able to handle this instance.</param>
		/// <returns>The string representation of the qualified name.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null) { throw new ArgumentNullException("directory"); }
			if (element == null) { throw new ArgumentNullException("element"); }

			// The qualified name of a link is that of its comment. If the comment is unset, the
			// name is an empty string.
			CommentSubjects derivedElement = element as CommentSubjects;
			// The cast is unchecked: an element that is not a CommentSubjects becomes null here,
			// and the next line then throws a NullReferenceException.
			ModelElement derivedRolePlayer = derivedElement.Comment;
			if (derivedRolePlayer != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(derivedRolePlayer.GetDomainClass().Id);
				return serializer.CalculateQualifiedName(directory, derivedRolePlayer);
			}
			return string.Empty;
		}

		/// <summary>
		/// Get the qualifier from a previously created element
		/// whose name was not fully qualified
		/// </summary>
		/// <param name="directory">Xml serializer directory.</param>
		/// <param name="element">Element to get the Qualifier from. The serializer should be able to handle this instance.</param>
		/// <returns>A string containing the Qualifier.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null) { throw new ArgumentNullException("directory"); }
			if (element == null) { throw new ArgumentNullException("element"); }

			CommentSubjects derivedElement = element as CommentSubjects;
			// The qualifier comes from the comment end, so short names are resolved in the scope
			// of the comment that owns the link.
			ModelElement derivedRolePlayer = derivedElement.Comment;
			if (derivedRolePlayer != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(derivedRolePlayer.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, derivedRolePlayer);
			}

			return string.Empty;
		}

		//->CalculateQualifierMethods

		//->CustomMonikerResolutionMethods
		/// <summary>
		/// Convert the specified moniker string used in the file into a full moniker.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="sourceElement">The source element which will hold the moniker.</param>
		/// <param name="domainClassId">The domain class id of the moniker.</param>
		/// <param name="monikerString">The string form of the moniker.</param>
		/// <param name="store">The store to use when constructing the full moniker.</param>
		/// <returns>Newly created moniker.</returns>
		public override Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
		{
			if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			if (sourceElement == null) { throw new ArgumentNullException("sourceElement"); }
			// An empty moniker string is rejected in the same way as null, since neither can name
			// an element.
			if (string.IsNullOrEmpty(monikerString)) { throw new ArgumentNullException("monikerString"); }
			if (store == null)
			{
				//->MonikerizeReferenceStoreValidator
				throw new ArgumentNullException(global::dorbevo.Modelling.UseCases.SerializerResources.StoreMessage);
			}

			MonikerKey monikerKey = null;

			// A fully qualified string is used as it is. Otherwise it is prefixed with the
			// qualifier of the element holding the reference, using the format string from the
			// resources.
			if (SimpleMonikerResolver.IsFullyQualified(monikerString))
			{
				// The key combines the moniker text with this relationship's id and the target
				// class id, so the same name can resolve differently for different relationships.
				monikerKey = new MonikerKey(monikerString, CommentSubjects.DomainClassId, domainClassId, store);
			}
			else
			{
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				string qualifier = serializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				// The qualifier is obtained through the source element's own serializer, so the
				// prefix follows that element's naming rules and not this relationship's.
				monikerKey = new MonikerKey(string.Format(CultureInfo.CurrentCulture, global::dorbevo.Modelling.UseCases.SerializerResources.QualifiedMonikerFormatString, qualifier, monikerString), CommentSubjects.DomainClassId, domainClassId, store);
			}

			Moniker moniker = new Moniker(monikerKey, store);
			return moniker;
		}

		//->CustomMonikerResolutionMethods
		#endregion 

		#region Serializer Behavior Property 
		//->OverrideMethods
		/// <summary>
		/// Get whether this relationship supports a separate ID.
		/// </summary>
		/// <value>
		/// If <see langword="true"/> then the relationship uses a seperate ID.
		/// </value>
		public override bool SerializesId
		{
			// Links carry no id of their own in the file; they are identified only by their role
			// players.
			get { return false; }
		}

		/// <summary>
		/// Get whether this relationship uses the full (serializer qualified) name 
		/// of the relationship source to construct the moniker string, even if the relationship
		/// is nested within its source.
		/// </summary>
		/// <value>
		/// If <see langword="true"/> elements of this type are serialized using fully qualified, otherwise the shortest moniker is used. 
		/// </value>
		public override bool UsesFullForm
		{
			get
			{
				// The shortest moniker form is used, which is why MonikerizeReference has to
				// rebuild qualified names from the source element.
				return false;
			}
		}
		#endregion
	}
}
