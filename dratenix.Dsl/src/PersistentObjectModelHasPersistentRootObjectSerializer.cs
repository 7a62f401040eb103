namespace dratenix.Dsl
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Diagnostics;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;

	/// <summary>
	/// Serializes and deserializes instances of PersistentObjectModelHasPersistentRootObject.
	/// </summary>
	public class PersistentObjectModelHasPersistentRootObjectSerializer : DomainRelationshipXmlSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#region Constructor, Reset
		/// <summary>
		/// PersistentObjectModelHasPersistentRootObjectSerializer Constructor.
		/// </summary>
		public PersistentObjectModelHasPersistentRootObjectSerializer()
		{
		}

		/// <summary>
		/// Resets caches.
		/// </summary>
		public override void Reset()
		{
			// Clearing both lookup tables makes the next read rebuild them from the current
			// directory.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
			// Caches are cleared before the base reset so that no stale lookup survives it.
			base.Reset();
		}
		#endregion
		#region SerializerBase Members


		/// <summary>
		/// XmlTagName for this serializer.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "persistentObjectModelHasPersistentRootObjects"; }
		}

		/// <summary>
		/// MonikerTagName for this serializer.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return String.Empty; }
		}
		/// <summary>
		/// MonikerAttributeName for this serializer.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return String.Empty; }
		}

		#endregion
		#region TargetRolePlayer Role Serialization
		/// <summary>
		/// Reads TargetRolePlayer Role.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">!Accessor.TypeName instance to deserialize into.</param>
		/// <param name="reader">XmlReader to read serialized data from. The Reader should be positioned on the serialized TargetRolePlayer.PersistentRootObject instance.</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			if (element == null) { throw new ArgumentNullException("element"); }
			if (reader == null) { throw new ArgumentNullException("reader"); }

			//For each element, it is the responsibility of the serializer which owns that element (or the schema root)
			//to test the namespace and otherwise instantiate the correct serializer.  Only the serializer which owns
			//an element can have the information to make this determination.
			ModelElement tReferenceElement = null;
			DomainClassXmlSerializer domainClassXmlSerializer = serializationContext.Directory.GetSerializer(PersistentRootObject.DomainClassId);

			// The loop runs only while the reader sits on an element and no earlier error was
			// recorded; text, end tags or EOF end it with nothing read.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				tReferenceElement = domainClassXmlSerializer.TryCreateInstance(serializationContext, reader, element.Partition);

				if (tReferenceElement != null)
				{
					// The link was created with placeholder role assignments, so the target role
					// is filled here once the child element has been recognised.
					DomainRoleInfo.SetRolePlayer(element as ElementLink, PersistentObjectModelHasPersistentRootObject.PersistentRootObjectDomainRoleId, tReferenceElement);

					// Reading uses the serializer of the created instance's actual class, which
					// may be a descendant of the root object, so its own attributes and children
					// are read.
					DomainClassXmlSerializer tReferenceElementSerializer = serializationContext.Directory.GetSerializer(tReferenceElement.GetDomainClass().Id);
					tReferenceElementSerializer.Read(serializationContext, tReferenceElement, reader);
					// Stop after the first root object is read; any further sibling elements are
					// left for the caller to handle.
					break;
				}
				else
				{
					// An element that the root-object serializer cannot create is reported, then
					// skipped whole so the loop resumes on the next sibling rather than failing
					// the read.
					dratenixSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					SerializationUtilities.Skip(reader);
				}
			}
			
			//NOTE: TargetRolePlayer.PersistentRootObject is being enforced as mandatory.
			if (tReferenceElement == null)
			{
				// Reached when no element matched or the input ended or the read had already
				// failed; the missing mandatory target is reported rather than thrown, leaving the
				// link without a target.
				dratenixSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, PersistentObjectModelHasPersistentRootObject.PersistentRootObjectDomainRoleId.ToString());
			}
		}
		#endregion
		#region ReadXXX Methods
		/// <summary>
		/// Reads attributes into element from serialized representation.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">!Accessor.TypeName instance to deserialize into.</param>
		/// <param name="reader">XmlReader to read serialized data from. The Reader should be positioned on serialized !Accessor.TypeName instance.</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
		}

		/// <summary>
		/// Reads sub-elements into element from serialized representation.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">!Accessor.TypeName instance to deserialize into.</param>
		/// <param name="reader">XmlReader to read serialized data from. The Reader should be positioned on serialized !Accessor.TypeName instance.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
		}
		#endregion
		#region CreateInstance
		/// <summary>
		/// Reads element from XmlReader. Calls CreateInstance to create a new element
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="reader">XmlReader to read serialized data from. The Reader should be positioned on the serialized element.</param>
		/// <param name="partition">Partition</param>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			if (reader == null) { throw new ArgumentNullException("reader"); }
			if (partition == null) { throw new ArgumentNullException("partition"); }

			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Reads relationship from XmlReader. Calls CreateInstance to create a new relationship. 
		/// Note: This method is only used internally (i.e. by other serializers) to deserialize relationships with ElementLink semantics
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="reader">XmlReader to read serialized data from. The Reader should be positioned on the serialized element.</param>
		/// <param name="partition">Partition</param>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			if (reader == null) { throw new ArgumentNullException("reader"); }
			if (partition == null) { throw new ArgumentNullException("partition"); }

			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}

		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement retVal = null;
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// The own tag is tested first, so a descendant whose serializer reports the same
				// tag can never be reached through the table; when derivedTypesOnly is true the
				// own tag is skipped and only descendants may match.
				if (derivedTypesOnly == false && String.Compare(reader.LocalName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					retVal = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built lazily on first use and kept until Reset clears it, so it
					// reflects the serializers registered in the directory at that moment.
					if (this.derivedClasses == null)
					{
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClass = null;
					// A tag with no entry leaves retVal null, so the caller treats the element as
					// not ours; matching is case- and culture-sensitive because the table uses the
					// current-culture comparer.
					if (this.derivedClasses.TryGetValue(reader.LocalName, out derivedClass) && derivedClass != null)
					{ 
						PersistentObjectModelHasPersistentRootObjectSerializer derivedClassSerializer = (serializationContext.Directory.GetSerializer(derivedClass.Id) as PersistentObjectModelHasPersistentRootObjectSerializer);
						// GetSerializer returns a base DomainClassXmlSerializer; the cast assumes
						// every registered descendant serializer derives from this class, so a
						// descendant with an unrelated serializer yields null here and the next
						// call throws.
						retVal = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
				// Only the first element is examined: the loop body runs at most once and acts as
				// a guarded if, so the reader is never advanced here and the caller stays
				// positioned on the same element.
				break;
			}
			return retVal;
		}

		/// <summary>
		/// Create a new instance of PersistentObjectModelHasPersistentRootObject.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="reader">XmlReader to create element from. The reader should be positioned on the serialized element.</param>
		/// <param name="partition">Partition of the new element.</param>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Both roles start as placeholders so the link can exist before its role players are
			// read; the target role is set later by ReadTargetRolePlayer.
			RoleAssignment[] roleAssignments = new RoleAssignment[2];
			roleAssignments[0] = RoleAssignment.CreatePlaceholderRoleAssignment(PersistentObjectModelHasPersistentRootObject.PersistentObjectModelDomainRoleId);
			roleAssignments[1] = RoleAssignment.CreatePlaceholderRoleAssignment(PersistentObjectModelHasPersistentRootObject.PersistentRootObjectDomainRoleId);
			return new PersistentObjectModelHasPersistentRootObject(partition, roleAssignments);
		}

		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Keys compare with the current culture, matching the own-tag test in
			// InternalTryCreateInstance.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo thisClass = domainDataDirectory.GetDomainClass(PersistentObjectModelHasPersistentRootObject.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> allDescendants = thisClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo child in allDescendants)
				{
					Type childType = child.ImplementationClass;
					// Abstract descendants cannot be instantiated, so they get no tag entry.
					if (childType.IsAbstract)
					{
						continue;
					}

					DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(child.Id);

					if (childSerializer == null)
					{
						continue;
					}

					string tagName = childSerializer.XmlTagName;

					// Descendants without a tag name cannot be matched by element name and are
					// left out.
					if (String.IsNullOrEmpty(tagName))
					{
						continue;
					}

					// Add throws if two descendants report the same tag name, so tag names must be
					// unique across descendants.
					this.derivedClasses.Add(tagName, child);
				}
			}
		}
		#endregion
		#region MonikerSupport
		/// <summary>
		/// Creates an instance of the element based on the moniker in the serialized data. Relationships
        /// will never have a self moniker
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="reader">XmlReader to read serialized data from. The Reader should be positioned on the serialized element.</param>
		/// <param name="sourceRolePlayer">Source role player for the element moniker.</param>
		/// <param name="relDomainClassId">DomainClassId for the relationship.</param>
		/// <param name="partition">Partition</param>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Links of this relationship carry no self moniker, so there is nothing to create from
			// serialized data.
			throw new NotSupportedException();
		}

		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo thisClass = domainDataDirectory.GetDomainClass(PersistentObjectModelHasPersistentRootObject.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> allDescendants = thisClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo child in allDescendants)
				{
					DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(child.Id);
					if (childSerializer != null)
					{
						string tagName = childSerializer.MonikerTagName;
						// Only descendants that declare a moniker tag are entered; this class
						// itself reports an empty one.
						if (!string.IsNullOrEmpty(tagName))
						{
							// As with element tags, a duplicate moniker tag makes Add throw.
							this.derivedClassMonikers.Add(tagName, child);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes a moniker for the element into writer. The writer will be positioned where the moniker should be written.
		/// </summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="element">ModelElement instance to write moniker for.</param>
		/// <param name="writer">XmlWriter to write moniker to. The Writer should be positioned where the element is supposed to be. The moniker can be written as either an attribute or a child element.</param>
		/// <param name="sourceRolePlayer">Element on source role. This value will be null for links.</param>
		/// <param name="relSerializer">Relationship XmlSerializer. This value will be null for elements.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			string instanceName = String.Empty;
			// The message gets an empty instance name, and nothing is written to the writer.
			dratenixSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, instanceName);
		}
		#endregion
		#region Write
		/// <summary>
		/// Writes element to writer.
		/// </summary>
		/// <param name="rootElementSettings">RootElementSettings</param>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">ModelElement instance to serialize.</param>
		/// <param name="writer">XmlWriter to serialize to.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Writing this link through this entry point is not supported and always throws.
			throw new NotSupportedException();
		}

		#endregion
		#region WriteXXX Methods
		/// <summary>
		/// Write attributes and properties as child elements.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">ModelElement instance to write.</param>
		/// <param name="writer">XmlWriter to write to.</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}

		/// <summary>
		/// Write child-elements from element properties.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">ModelElement instance to write.</param>
		/// <param name="writer">XmlWriter to write to.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
		}

		#endregion
		#region Misc

		/// <summary>
		/// Calculates the qualified name for the Element. We defer to the opposite role of the relationship.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory</param>
		/// <param name="element">ModelElement instance to serialize.</param>
		/// <returns>The qualified name of the model element</returns>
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
			PersistentObjectModelHasPersistentRootObject casterInstance = element as PersistentObjectModelHasPersistentRootObject;
			// A non-null element of another type makes the cast yield null, and this line then
			// throws NullReferenceException rather than ArgumentNullException.
			ModelElement sourceRolePlayer = casterInstance.PersistentObjectModel;
			// With no source role player the name is empty rather than derived.
			if (sourceRolePlayer != null)
			{
				//Defer to the serializer of the source model element
				DomainClassXmlSerializer tSerializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				// The link has no name of its own, so it takes the qualified name of the model it
				// belongs to.
				return tSerializer.CalculateQualifiedName(directory, sourceRolePlayer);
			}
			return String.Empty;
		}

		/// <summary>
		/// Calculates the qualifier portion of a moniker. This method always 
		/// delegates to the same call on the SourceRolePlayer side.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory.</param>
		/// <param name="element">ModelElement instance to serialize.</param>
		/// <returns>Qualifier for the model element.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			PersistentObjectModelHasPersistentRootObject casterInstance = element as PersistentObjectModelHasPersistentRootObject;
			// The same cast rule holds here: an element of another type throws at this line.
			ModelElement sourceRolePlayer = casterInstance.PersistentObjectModel;
			if (sourceRolePlayer != null)
			{
				//Defer to the serializer of the source model element
				DomainClassXmlSerializer tSerializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				// The qualifier also comes from the owning model, so the link and its model always
				// share one qualifier.
				return tSerializer.GetMonikerQualifier(directory, sourceRolePlayer);
			}
			return string.Empty;
		}

		/// <summary>
		/// Sets if the serializer will attempt to serialize the id of this element instance
		/// false in this element's case
		/// </summary>
		public override bool SerializesId
		{
			// Links of this relationship are written without an id attribute.
			get { return false; }
		}
		/// <summary>
		/// Set if the serializer should attempt to write out using the current style
		/// serialization. False in this case.
		/// </summary>
		public override bool UsesFullForm
		{
			// False keeps the compact form, with no extra wrapper elements for the link.
			get { return false; }
		}
		#endregion
	}
}
