#pragma warning disable 1591

namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// CommentReferencesSubjectsSerializer serializer.
	/// </summary>
	public class CommentReferencesSubjectsSerializer : Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer
	{
		/// <summary>
		/// Maps XML tag names to the concrete descendant domain classes that this serializer can
		/// create. The table stays null until it is first needed.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps moniker tag names to descendant domain classes. Like the tag table, it stays null
		/// until it is built.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// CommentReferencesSubjectsSerializer constructor.
		/// </summary>
		public CommentReferencesSubjectsSerializer()
		{
		}

		/// <summary>
		/// Resets this instance.
		/// </summary>
		public override void Reset()
		{
			// Both tables are cleared so that the next read rebuilds them rather than reusing
			// entries from an earlier directory.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;

			base.Reset();
		}

		/// <summary>
		/// Xml element name to be used to serialize all properties on CommentReferencesSubjects.
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The link is recognised by this tag when it is read.
				return "commentReferencesSubjectsXmlID" ;
			}
		}

		/// <summary>
		/// Element name to be used in the moniker.
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This class defines no moniker tag. For that reason it never adds itself to the
				// moniker lookup.
				return string.Empty;
			}
		}

		/// <summary>
		/// Moniker attribute name is the name of the monikerized attribute.
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// An empty attribute name means no property of the link serves as its moniker key.
				return string.Empty;
			}
		}

		#region Deserializer Methods
		/// <summary>
		///  Deserializes the target role player element
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Element that this xml corresponds to.</param>
		/// <param name="reader">Xml reader</param>
		protected virtual void ReadTargetRolePlayer(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext"); 
			}

			if (element == null) 
			{
				throw new System.ArgumentNullException("element"); 
			}

			if (reader == null)
			{
				throw new System.ArgumentNullException("reader"); 
			}

			Microsoft.VisualStudio.Modeling.Moniker targetRolePlayerMoniker = null;
			// One serializer, the one for FlowElement, reads every candidate subject reference.
			// Moniker creation for the target role is delegated to it.
			Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer targetRolePlayerSerializer = serializationContext.Directory.GetSerializer(FlowElement.DomainClassId);

			
			// The loop stops as soon as the context has already failed, the reader is at end of
			// file, or the reader is on something other than an element start. Only sibling
			// elements of the link are examined.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// Each loop pass asks the FlowElement serializer whether the current XML element
				// is a reference it can turn into a moniker. The comment on the link is passed as
				// the source role player so that an unqualified reference can be resolved relative
				// to it.
				targetRolePlayerMoniker = targetRolePlayerSerializer.TryCreateMonikerInstance(serializationContext, reader, ((CommentReferencesSubjects)element).Comment, CommentReferencesSubjects.DomainClassId, element.Partition) ;
				if (targetRolePlayerMoniker != null)
				{
					Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayerMoniker(element as Microsoft.VisualStudio.Modeling.ElementLink, CommentReferencesSubjects.SubjectDomainRoleId, targetRolePlayerMoniker);
					// Only the first element that yields a moniker is used as the subject. Its
					// subtree is skipped so the reader ends up after it, and the break leaves any
					// later siblings for the caller to handle.
					Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					break;
				}
				else
				{
					// Elements that cannot be read as a subject reference are reported and skipped
					// one by one, so reading carries on with the next sibling.
					StateDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
				}
			}
			// A moniker is still null when no usable reference was found before the loop ended,
			// including when the loop never ran. The link is then reported as dangling rather than
			// being left silently without a subject.
			if (targetRolePlayerMoniker == null)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ModelAccess");
			}

		}

		/// <summary>
		/// Deserializes properties represented as xml attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Element that this xml corresponds to.</param>
		/// <param name="reader">Xml reader</param>
		protected override void ReadPropertiesFromAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
		}

		/// <summary>
		/// Deserializes properties represented as sub-elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Element that this xml corresponds to.</param>
		/// <param name="reader">Xml reader</param>
		protected override void ReadElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
		}

		/// <summary>Create an instance of CommentReferencesSubjects</summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="reader">XmlReader to read from</param>
		/// <param name="partition">Partition to which element should belong.</param>
		public override Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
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

			// Passing false lets both this class's own tag and a derived tag match.
			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>Create an instance of CommentReferencesSubjects or a derived type.</summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="reader">XmlReader to read from</param>
		/// <param name="partition">Partition to which element should belong.</param>
		public override Microsoft.VisualStudio.Modeling.ElementLink TryCreateDerivedInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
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

			// Passing true restricts the match to descendant classes. The result is cast because
			// callers of this method expect an ElementLink.
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as Microsoft.VisualStudio.Modeling.ElementLink;
		}

		/// <summary>
		/// Creates an instance of the domain class which the serialization behavior associates with.
		///
		/// Look for an XmlTag on xmlElement and create an instance of the corresponding class, 
		/// which is either CommentReferencesSubjects or a type derived from it.
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="reader">XmlReader to read from</param>
		/// <param name="partition">Partition to which element should belong.</param>
		/// <param name="derivedTypesOnly">Whether or not the type to create an instance for needs to be a derived type of the serializer's type</param>
		private Microsoft.VisualStudio.Modeling.ModelElement InternalTryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition, bool derivedTypesOnly)
		{
			Microsoft.VisualStudio.Modeling.ModelElement element = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string elementName = reader.LocalName;
				// The tag of this class itself matches only when derived types are not requested.
				// Otherwise the element name is looked up among the tags of descendant classes.
				// Names are compared with the current culture.
				if (!derivedTypesOnly && string.Compare(elementName, this.XmlTagName, System.StringComparison.CurrentCulture) == 0)
				{
					element = this.CreateInstance(serializationContext, reader, partition);
 				}
				else
				{
				    // The tag lookup table is built lazily, on the first request that needs it.
				    // Reset clears it, so it is rebuilt from the current directory on the next
				    // read.
				    if (this.derivedClasses == null)
				    {
					    ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
				    }

                    Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo = null;
                    // A tag that no concrete descendant uses leaves the element null. The caller
                    // then treats the XML element as something other than this link.
                    if (this.derivedClasses.TryGetValue(elementName, out derivedClassInfo) && derivedClassInfo != null)
                    {
						// The instance is created by the serializer registered for the derived
						// class. This gives the derived link type its own constructor and role
						// assignments.
						CommentReferencesSubjectsSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as CommentReferencesSubjectsSerializer;
						element = serializer.CreateInstance(serializationContext, reader, partition);
                    }
				}
			}

			return element;
		}
		#endregion // Deserializer Methods

		/// <summary>Create a CommentReferencesSubjects instance.</summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="reader">XmlReader to read from</param>
		/// <param name="partition">Partition to which element should belong.</param>
		protected override Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
		        // Both roles start as placeholders. The comment and subject role players are
		        // filled in later, when monikers are resolved, for example by the
		        // SetRolePlayerMoniker call in ReadTargetRolePlayer.
		        Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments = new Microsoft.VisualStudio.Modeling.RoleAssignment[]{
                    Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(CommentReferencesSubjects.CommentDomainRoleId),
                    Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(CommentReferencesSubjects.SubjectDomainRoleId)
			 };
			return new CommentReferencesSubjects(partition, roleAssignments);
		}

		/// <summary>
		/// Creates a lookup table for XmlTag to a class
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="domainDataDirectory">Domain Data Directory for this instance of the DomainModel</param>
		private void ConstructDerivedClassesLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// Create a dictionary matching  XmlTags to domain classes.
			this.derivedClasses = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);

			// Every descendant of CommentReferencesSubjects is considered. Abstract classes are
			// skipped because nothing can be created from their tag.
			Microsoft.VisualStudio.Modeling.DomainClassInfo info = domainDataDirectory.GetDomainClass(CommentReferencesSubjects.DomainClassId);
			foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derived in info.AllDescendants)
			{
				System.Type metaclass = derived.ImplementationClass;
				if (metaclass.IsAbstract)
				{
					continue;
				}

				// Get the serialization behavior for the derived domain class.
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedDomainClassOperations = serializationContext.Directory.GetSerializer(derived.Id);

				// A descendant with no registered serializer has no tag to read by and is left
				// out.
				if (derivedDomainClassOperations == null)
				{
					continue;
				}

				// Add it to our lists.
				string tagName = derivedDomainClassOperations.XmlTagName;
				// Descendants without a tag name are not added. Dictionary.Add throws if two
				// descendants report the same tag.
				if (!string.IsNullOrEmpty(tagName))
				{
					this.derivedClasses.Add(tagName, derived);
				}
			}
		}

		/// <summary>Create a moniker.</summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="reader">XmlReader to read from</param>
		/// <param name="sourceRolePlayer">Source role player</param>
		/// <param name="relDomainClassId">domain class id of the relationship for which we're going to create a moniker</param>
		/// <param name="partition">Partition to which element should belong.</param>
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// This link is never referenced through a moniker. Creating one from XML is rejected
			// outright.
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Creates a lookup table for monikers to a class
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="domainDataDirectory">Domain Data Directory for this instance of the DomainModel</param>
		private void ConstructDerivedClassMonikersLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// Create a dictionary matching monikers to domain classes.
			this.derivedClassMonikers = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);

			Microsoft.VisualStudio.Modeling.DomainClassInfo info = domainDataDirectory.GetDomainClass(CommentReferencesSubjects.DomainClassId);
			// Unlike the tag table, abstract classes are not filtered out here, because a moniker
			// tag only identifies a class and does not lead to creating an instance.
			foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derived in info.AllDescendants)
			{
				// Get the serialization behavior for the derived domain class.
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedDomainClassOperations = serializationContext.Directory.GetSerializer(derived.Id);

				if (derivedDomainClassOperations == null)
				{
					continue;
				}

				// Add it to our lists.
				string monikerTagName = derivedDomainClassOperations.MonikerTagName;
				// This class returns an empty MonikerTagName. Any entries therefore come only from
				// descendants that define their own.
				if (!string.IsNullOrEmpty(monikerTagName))
				{
					this.derivedClassMonikers.Add(monikerTagName, derived);
				}
			}
		}

		#region Serializer Methods
		/// <summary>Serialize a ModelElement as a moniker.</summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="element">element to be serialized</param>
		/// <param name="writer">Xml stream to write to</param>
		/// <param name="sourceRolePlayer">Element on the source role, which must not be served with this type of moniker.  Typically a sibling of element.</param>
		/// <param name="relSerializer">relationship serializer for which we're serializing a moniker</param>
		public override void WriteMoniker(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			// Writing a reference to this link only records a serialization message. Nothing is
			// written to the output.
			StateDiagramsSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ModelAccess");
		}

		/// <summary>Serialize a CommentReferencesSubjects to an XML stream.</summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="element">element to be serialized</param>
		/// <param name="writer">Xml stream to write to</param>
		/// <param name="rootElementSettings">root element's programId and version settings</param>
		public override void Write(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			// This serializer does not write the link as a standalone XML element. Calling Write
			// always throws.
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Serializes properties as xml attributes.
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="element">element being serialized</param>
		/// <param name="writer">Xml stream to write to</param>
		protected override void WritePropertiesAsAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}

		/// <summary>
		/// Serializes properties as xml elements.
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="element">element being serialized</param>
		/// <param name="writer">Xml stream to write to</param>
		protected override void WriteElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
		}
		#endregion // Serializer Methods

		/// <summary>
		/// Calculates a qualified name for the specified object.
		/// </summary>
		/// <param name="directory">Serializer directory.</param>
		/// <param name="element">Element for which no serializer can be found in the directory.</param>
		public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			if (directory == null)
			{
				throw new System.ArgumentNullException("directory"); 
			}
			if (element == null)
			{
				throw new System.ArgumentNullException("element"); 
			}
			CommentReferencesSubjects link = element as CommentReferencesSubjects;
			Microsoft.VisualStudio.Modeling.ModelElement targetRolePlayer = link.Comment;
			// The name is taken from the comment role player, so the link has the same qualified
			// name as its comment. Without a comment the result is an empty string.
			if (targetRolePlayer != null)
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
				return serializer.CalculateQualifiedName(directory, targetRolePlayer);
			}

			return string.Empty;
		}

		/// <summary>
		/// Gets the relationship qualifier for the specified target role player.
		/// </summary>
		/// <returns>a string representing the moniker qualifier</returns>
		/// <param name="directory">Directory to obtain a serializer if needed.</param>
		/// <param name="element">Element to get a qualifier for.</param>
		public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			if (directory == null)
			{
				throw new System.ArgumentNullException("directory"); 
			}
			if (element == null)
			{
				throw new System.ArgumentNullException("element"); 
			}
			CommentReferencesSubjects link = element as CommentReferencesSubjects;
			Microsoft.VisualStudio.Modeling.ModelElement targetRolePlayer = link.Comment;
			if (targetRolePlayer != null)
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, targetRolePlayer);
			}

			// As with the qualified name, the qualifier comes from the comment. It is empty when
			// there is no comment.
			return string.Empty;
		}

		/// <summary>
		/// Called by SerializationHelper.ResolveMonikers to convert a
		/// moniker string found by XmlTransformer.ResolveMonikers
		/// into a Moniker element.
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="sourceElement">element originally containing the moniker string</param>
		/// <param name="domainClassId">class of item referenced by moniker</param>
		/// <param name="monikerString">string to convert to moniker</param>
		/// <param name="store">store</param>
		/// <returns>the moniker created</returns>
		public override Microsoft.VisualStudio.Modeling.Moniker MonikerizeReference(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement sourceElement, System.Guid domainClassId, string monikerString, Microsoft.VisualStudio.Modeling.Store store)
		{
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext"); 
			}
			if (sourceElement == null)
			{
				throw new System.ArgumentNullException("sourceElement"); 
			}
			if (string.IsNullOrEmpty(monikerString))
			{
				throw new System.ArgumentNullException(System.String.Empty);
			}
			if (store == null)
			{
				throw new System.ArgumentNullException("store"); 
			}
			Microsoft.VisualStudio.Modeling.MonikerKey key = null;
			
			// A fully qualified reference is used as it stands. For example, a reference already
			// in a "Qualifier.Name" form gives a key with that text unchanged.
			if (Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.IsFullyQualified(monikerString))
			{
				key = new Microsoft.VisualStudio.Modeling.MonikerKey(monikerString, CommentReferencesSubjects.DomainClassId, domainClassId, store);
			}
			else
			{
				// Qualify it with the source element's qualifier:
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				string qualifier = serializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				// A reference without qualification is prefixed with the source element's
				// qualifier and a slash. For example, qualifier "Q" and reference "Name" become the
				// key "Q/Name". If the qualifier is empty, the key starts with a slash.
				key = new Microsoft.VisualStudio.Modeling.MonikerKey(System.String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}/{1}", qualifier, monikerString), CommentReferencesSubjects.DomainClassId, domainClassId, store);
			}

			return new Microsoft.VisualStudio.Modeling.Moniker(key, store);
		}

		/// <summary>
		/// Specifies whether this class serializes the id of an element.
		/// </summary>
		public override bool SerializesId
		{
			// Links of this type are written without an id attribute. Other elements can therefore
			// not refer to them by id.
			get { return false; }
		}

		/// <summary>
		/// Gets a value indicating whether the XML Serializer directory should use the full form of the QualifiedName.
		/// </summary>
		public override bool UsesFullForm
		{
			// The short form of qualified names is used for this link.
			get { return false; }
		}
	}
}
#pragma warning restore 1591
