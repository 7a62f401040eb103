/*
 * Reads the XML form of the ModelRootHasComments link, which ties a model root to a comment, while
 * a model is being loaded. TryCreateInstance and TryCreateDerivedInstance both go through
 * InternalTryCreateInstance. It matches the reader's current element against
 * "modelRootHasComments" or against a lazily built table of tag names of concrete descendant
 * classes, and hands creation to the matching serializer. ReadTargetRolePlayer then consumes child
 * elements until one yields a Comment, attaches it to the link's comment role, and lets that
 * comment's own serializer read it. Writing the link through Write and creating or writing
 * monikers are not supported; the qualified name and moniker qualifier come from the link's
 * ModelRoot.
 */
namespace dorbevo.Modelling.ClassDiagrams
{
	#region ModelRootHasCommentsSerializer
	/// <summary>
	/// Serializer ModelRootHasCommentsSerializer for DomainRelationship ModelRootHasComments.
	/// </summary>
	public class ModelRootHasCommentsSerializer : global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer
	{
		/// <summary>
		/// Maps the XML tag name of each non-abstract descendant of ModelRootHasComments to its
		/// DomainClassInfo. It stays null until InternalTryCreateInstance first meets a tag other
		/// than this class's own, and Reset sets it back to null.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps descendants' moniker tag names to their DomainClassInfo; it is filled only by
		/// ConstructDerivedClassMonikersLookupTable and cleared by Reset.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

		#region Constructor, Reset
		/// <summary>
		/// ModelRootHasCommentsSerializer Constructor
		/// </summary>
		public ModelRootHasCommentsSerializer()
		{
		}
		
		/// <summary>
		/// ModelRootHasCommentsSerializer Reset
		/// </summary>
		public override void Reset()
		{
			// The base state is reset first, then both cached tables are dropped, so the next
			// lookup rebuilds them from the domain data directory passed in at that time.
			base.Reset();
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}
		
		#endregion
		#region DomainRelationship serialization methods
		#region DomainRelationship XML serialization methods
		/// <summary>
		/// XmlTagName for ModelRootHasComments
		/// </summary>
		public override string XmlTagName
		{
			// The debugger steps over this getter instead of entering it.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// InternalTryCreateInstance compares the reader's local name with this value; on a
				// match, and only when derived types are not required, the base link itself is
				// created.
				return "modelRootHasComments";
			}
		}
		/// <summary>
		/// MonikerTagName for ModelRootHasComments
		/// </summary>
		public override string MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// An empty moniker tag means no moniker element names this link;
				// ConstructDerivedClassMonikersLookupTable skips serializers that return an empty
				// tag like this one.
				return string.Empty;
			}
		}
		/// <summary>
		/// MonikerAttributeName for ModelRootHasComments
		/// </summary>
		public override string  MonikerAttributeName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Empty to match the empty MonikerTagName, since the link has no moniker form of
				// its own, as CreateMonikerInstance and WriteMoniker also show.
				return string.Empty;
			}
		}
		/// <summary>
		/// Method to read an element in CommentDomainRoleId
		/// </summary>
		/// <param name="serializationContext">SerializationContext serializationContext</param>
		/// <param name="element">ModelElement element</param>
		/// <param name="reader">XmlReader reader</param>
		protected virtual void ReadTargetRolePlayer(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			// All three arguments are checked up front, so a null fails here with
			// ArgumentNullException before the reader is touched.
			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}
			if (reader == null)
			{
				throw new global::System.ArgumentNullException("reader");
			}
			// Stays null unless an element produces a Comment; the check after the loop relies on
			// this to detect a link without a comment.
			global::Microsoft.VisualStudio.Modeling.ModelElement targetRolePlayer = null;
			// The Comment serializer decides through TryCreateInstance whether the current
			// element's tag names a Comment or one of its derived classes.
			global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(global::dorbevo.Modelling.ClassDiagrams.Comment.DomainClassId);
			// The loop stops on an earlier failure, at end of input, or at a non-element node such
			// as the enclosing end tag, so only sibling elements at the current depth are
			// examined.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				// The comment is created in the same partition as the link it will be attached to.
				targetRolePlayer = serializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (targetRolePlayer != null)
				{
					// The created comment replaces the placeholder that CreateInstance put on the
					// comment role.
					global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(element as global::Microsoft.VisualStudio.Modeling.ElementLink, global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments.CommentDomainRoleId, targetRolePlayer);
					// The serializer is looked up by the created element's actual class, so a
					// derived comment is read by its own serializer rather than by the Comment
					// serializer fetched before the loop.
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
					derivedSerializer.Read(serializationContext, targetRolePlayer, reader);
					// Only the first recognised element becomes the role player; any later
					// siblings are left for the caller to handle.
					break;
				}
				else
				{
					// An unrecognised element ahead of the comment is reported and skipped, and
					// the loop then tries the next sibling; reporting alone does not stop the loop
					// unless it marks the result as failed.
					global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
				}
			}
			// Reached when no element produced a comment, for example when the reader is already
			// on an end tag; the problem is reported as a dangling relationship instead of being
			// thrown.
			if (targetRolePlayer == null)
			{
				global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "modelRootHasComments");
			}
		}
		/// <summary>
		/// Method to read an element in element
		/// </summary>
		/// <param name="serializationContext">SerializationContext serializationContext</param>
		/// <param name="element">ModelElement element</param>
		/// <param name="reader">XmlReader reader</param>
		protected override void ReadPropertiesFromAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			// The link has no attributes of its own, so reading is left entirely to the base
			// serializer.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
		}
		/// <summary>
		/// Method to read an element in element
		/// </summary>
		/// <param name="serializationContext">SerializationContext serializationContext</param>
		/// <param name="element">ModelElement element</param>
		/// <param name="reader">XmlReader reader</param>
		protected override void ReadElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			// No child elements of its own beyond what the base serializer reads.
			base.ReadElements(serializationContext, element, reader);
		}
		/// <summary>
		/// Method to create an instance of ModelRootHasComments
		/// </summary>
		/// <param name="serializationContext">SerializationContext serializationContext</param>
		/// <param name="reader">XmlReader reader</param>
		/// <param name="partition">Partition partition</param>
		/// <returns>ModelElement</returns>
		public override global::Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// After the null checks, creation runs with derivedTypesOnly false, so an element
			// tagged "modelRootHasComments" may create the base link itself.
			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new global::System.ArgumentNullException("reader");
			}
			if (partition == null)
			{
				throw new global::System.ArgumentNullException("partition");
			}
			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}
		/// <summary>
		/// Method to create an instance of a derived type of ModelRootHasComments
		/// </summary>
		/// <param name="serializationContext">SerializationContext serializationContext</param>
		/// <param name="reader">XmlReader reader</param>
		/// <param name="partition">Partition partition</param>
		/// <returns>ElementLink</returns>
		public override global::Microsoft.VisualStudio.Modeling.ElementLink TryCreateDerivedInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new global::System.ArgumentNullException("reader");
			}
			if (partition == null)
			{
				throw new global::System.ArgumentNullException("partition");
			}
			// With derivedTypesOnly true, the base tag never matches and only descendants in the
			// lookup table can be created; the cast to ElementLink yields null when nothing was
			// created.
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as global::Microsoft.VisualStudio.Modeling.ElementLink;
		}
		/// <summary>
		/// Create a ModelRootHasComments instance or an instance of one of its subclasses.
		/// </summary>
		/// <param name="serializationContext">Serialization context for resolving internal references.</param>
		/// <param name="reader">The reader representing the instance.</param>
		/// <param name="partition">The partition that will contain the newly created ModelRootHasComments instance.</param>
		/// <param name="derivedTypesOnly">True if only a leaf type can be created, false otherwise.</param>
		/// <returns>The newly created ModelRootHasComments instance.</returns>
		private global::Microsoft.VisualStudio.Modeling.ModelElement InternalTryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition, bool derivedTypesOnly)
		{
			// A null result means the context had already failed, the reader was not on an
			// element, or the tag named neither this class nor a known descendant; the reader is
			// not advanced here.
			global::Microsoft.VisualStudio.Modeling.ModelElement element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// The culture-sensitive comparison matches the comparer used by the derivedClasses
				// table, so both paths treat tag names the same way.
				if (!derivedTypesOnly && string.Compare(localName, this.XmlTagName, System.StringComparison.CurrentCulture) == 0)
				{
					element = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built once, on the first tag that is not this class's own, and
					// reused until Reset clears it.
					if (this.derivedClasses == null)
					{
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
					// A tag missing from the table leaves element null, so the caller sees "not
					// recognised" rather than an error.
					if (this.derivedClasses.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						// Creation is handed to the descendant's serializer so that its own
						// CreateInstance builds a link of the derived type.
						dorbevo.Modelling.ClassDiagrams.ModelRootHasCommentsSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as global::dorbevo.Modelling.ClassDiagrams.ModelRootHasCommentsSerializer;
						element = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}
		/// <summary>
		/// Method to create an instance of ModelRootHasComments
		/// </summary>
		/// <param name="serializationContext">SerializationContext serializationContext</param>
		/// <param name="reader">XmlReader reader</param>
		/// <param name="partition">Partition partition</param>
		/// <returns>ModelElement</returns>
		protected override global::Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Both ends start as placeholders; ReadTargetRolePlayer later fills the comment role
			// with the Comment it reads.
			return new global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments(partition,
				new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] 
				{
					global::Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments.ModelRootDomainRoleId)
					, global::Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments.CommentDomainRoleId)
				});
		}
		/// <summary>
		/// Walks every descendant of ModelRootHasComments and records the XML tag name of each one
		/// that can be built. Abstract classes, classes without a serializer and serializers with
		/// an empty tag are skipped. For example, a concrete descendant whose serializer reports
		/// tag "x" adds the entry "x" mapped to that class. Two descendants with the same tag make
		/// Dictionary.Add throw ArgumentException.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// Uses the current-culture comparer, matching the string.Compare call in
			// InternalTryCreateInstance.
			this.derivedClasses = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo thisInfo = domainDataDirectory.GetDomainClass(dorbevo.Modelling.ClassDiagrams.ModelRootHasComments.DomainClassId);
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> allDescendants = thisInfo.AllDescendants;
			if (allDescendants != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo descendant in allDescendants)
				{
					global::System.Type implementationClass = descendant.ImplementationClass;
					if (!implementationClass.IsAbstract)
					{
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(descendant.Id);
						if (derivedSerializer != null)
						{
							string derivedXmlTagName = derivedSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(derivedXmlTagName))
							{
								this.derivedClasses.Add(derivedXmlTagName, descendant);
							}
						}
					}
				}
			}
		}
		#endregion
		/// <summary>
		/// CreateMonikerInstance for ModelRootHasComments
		/// </summary>
		/// <param name="serializationContext">SerializationContext serializationContext</param>
		/// <param name="reader">XmlReader reader</param>
		/// <param name="sourceRolePlayer">ModelElement sourceRolePlayer</param>
		/// <param name="relDomainClassId">Guid relationshipDomainClassId</param>
		/// <param name="partition">Partition partition</param>
		/// <returns>Moniker</returns>
		protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// This class does not have its own monikers.
			throw new global::System.NotSupportedException();
		}
		/// <summary>
		/// Same walk as ConstructDerivedClassesLookupTable but keyed by MonikerTagName, and without
		/// the abstract check, so abstract descendants that have a moniker tag are included too.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo thisInfo = domainDataDirectory.GetDomainClass(dorbevo.Modelling.ClassDiagrams.ModelRootHasComments.DomainClassId);
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> allDescendants = thisInfo.AllDescendants;
			if (allDescendants != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo descendant in allDescendants)
				{
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(descendant.Id);
					if (derivedSerializer != null)
					{
						string derivedMonikerTagName = derivedSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(derivedMonikerTagName))
						{
							this.derivedClassMonikers.Add(derivedMonikerTagName, descendant);
						}
					}
				}
			}
		}
		/// <summary>
		/// WriteMoniker method for ModelRootHasComments
		/// </summary>
		/// <param name="serializationContext">SerializationContext serializationContext</param>
		/// <param name="element">ModelElement element</param>
		/// <param name="writer">XmlWriter writer</param>
		/// <param name="sourceRolePlayer">ModelElement sourceRolePlayer</param>
		/// <param name="relSerializer">DomainRelationshipXmlSerializer relSerializer</param>
		public override void WriteMoniker(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			// We have no element monikerization, one of our conditions is false.
			dorbevo.Modelling.ClassDiagrams.ClassDiagramsSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "modelRootHasComments");
		}		
		/// <summary>
		/// Method to write an element in element
		/// </summary>
		/// <param name="serializationContext">SerializationContext serializationContext</param>
		/// <param name="element">ModelElement element</param>
		/// <param name="writer">XmlWriter writer</param>
		/// <param name="rootElementSettings">RootElementSettings rootElementSettings</param>
		public override void Write(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			// The link is never written as an element in its own right through this method;
			// calling it always throws.
			throw new global::System.NotSupportedException();
		}
		/// <summary>
		/// Method to write an element in element
		/// </summary>
		/// <param name="serializationContext">SerializationContext serializationContext</param>
		/// <param name="element">ModelElement element</param>
		/// <param name="writer">XmlWriter writer</param>
		protected override void WritePropertiesAsAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer)
		{
			// No attributes of its own, so writing is left to the base serializer.
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}
		/// <summary>
		/// Method to write an element in element
		/// </summary>
		/// <param name="serializationContext">SerializationContext serializationContext</param>
		/// <param name="element">ModelElement element</param>
		/// <param name="writer">XmlWriter writer</param>
		protected override void WriteElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer)
		{
			// No child elements of its own beyond what the base serializer writes.
			base.WriteElements(serializationContext, element, writer);
		}
		#endregion
		#region DomainRelationship non-XML serialization methods
		/// <summary>
		/// Method to calculate a QualifiedName
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory directory</param>
		/// <param name="element">ModelElement element</param>
		/// <returns>String</returns>
		public override string CalculateQualifiedName(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			// The qualified name is borrowed from the ModelRoot end; the serializer of that root's
			// actual class computes it.
			if (directory == null)
			{
				throw new global::System.ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}
			global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments instance = element as global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments;
			if (instance != null)
			{
				global::dorbevo.Modelling.ClassDiagrams.ModelRoot dependency = instance.ModelRoot;
				if (dependency != null)
				{
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(dependency.GetDomainClass().Id);
					return serializer.CalculateQualifiedName(directory, dependency);
				}
			}
			// Empty when the element is not this link type or its ModelRoot role is not set.
			return string.Empty;
		}
		/// <summary>
		/// Method to get a MonikerQualifier
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory directory</param>
		/// <param name="element">ModelElement element</param>
		/// <returns>String</returns>
		public override string GetMonikerQualifier(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			// The moniker qualifier is likewise taken from the ModelRoot end through that root's
			// own serializer.
			if (directory == null)
			{
				throw new global::System.ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}
			global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments instance = element as global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments;
			if (instance != null)
			{
				global::dorbevo.Modelling.ClassDiagrams.ModelRoot dependency = instance.ModelRoot;
				if (dependency != null)
				{
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(dependency.GetDomainClass().Id);
					return serializer.GetMonikerQualifier(directory, dependency);
				}
			}
			// Empty under the same conditions as in CalculateQualifiedName.
			return string.Empty;
		}
		/// <summary>
		/// SerializesId property for ModelRootHasCommentsSerializer
		/// </summary>
		/// <returns>Boolean</returns>
		public override bool SerializesId
		{
			get
			{
				// The link's Id is not part of its XML form.
				return false;
			}
		}
		/// <summary>
		/// UsesFullForm property for ModelRootHasCommentsSerializer
		/// </summary>
		/// <returns>Boolean</returns>
		public override bool UsesFullForm
		{
			get 
			{
				// False, so the link uses the short form rather than the full form.
				return false;
			}
		}
		#endregion
	}
	#endregion
}
