namespace dorbevo.Modelling.UseCases
{
	#region ModelHasCommentsSerializer
	
	/// <summary>
	/// Serializer ModelHasCommentsSerializer for DomainRelationship ModelHasComments.
	/// See relationship documentation comments for more information.
	/// </summary>
	public class ModelHasCommentsSerializer : global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer
	{
		#region Constructor
		/// <summary>
		/// Constructors
		/// </summary> 
		public ModelHasCommentsSerializer()
			: base()
		{ 
		}
		#endregion
		#region Private fields
		/// <summary>
		/// Lookup from XML tag name to a concrete, non-abstract descendant class of
		/// ModelHasComments. Built lazily on the first tag that does not match "comments" and kept
		/// until Reset clears it.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;			
		/// <summary>
		/// Lookup from moniker tag name to descendant class. Descendants whose MonikerTagName is
		/// empty are left out of it.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;			
		#endregion
		#region Reset method
		/// <summary>
		/// Reset(): Invoked by CreateRelationship() to re-use the existing instance to deserialize other
		/// instances of this DomainRelationship.  The field derivedClasses needs to be
		/// reset 
		/// </summary> 
		public override void Reset()
		{
			 
			// Both tables are cleared so that a reused instance rebuilds them against the domain
			// data directory of the next partition, and does not keep entries from an earlier
			// load.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
				base.Reset();
		}
		#endregion
		#region XmlTagName
        /// <summary>
        /// XmlTagName: overridden and defined inline
        /// </summary>
        public override string XmlTagName
		{
			// The tag "comments" is what InternalTryCreateInstance compares against to create a
			// ModelHasComments link directly, and it is the relationship name given in the
			// dangling and monikerize messages.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return "comments"; }
		}
		#endregion
		#region MonikerTagName
		/// <summary>
		/// MonikerTagName. Specific code syntax generation strategies may override this property.
		/// </summary>
		public override string MonikerTagName
		{
			// An empty moniker tag name keeps this relationship out of any moniker lookup table
			// built from its descendants, because empty names are filtered out there.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}
		#endregion
		#region MonikerAttributeName
		/// <summary>
		/// MonikerAttributeName. Specific code syntax generation strategies may override this property.
		/// </summary>
		public override string MonikerAttributeName
		{
			// An empty attribute name fits a relationship that is never written as a moniker, as
			// WriteMoniker and CreateMonikerInstance show.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}
		#endregion
		#region SerializesId
		/// <summary>
		/// SerializesId
		/// </summary>
		public override bool SerializesId
		{
			// The link itself carries no id in the file, so nothing can reference this link by id.
			get { return false; }
		}
		#endregion
		#region UsesFullForm
		/// <summary>
		/// UsesFullForm
		/// </summary>
		public override bool UsesFullForm
		{
			// With the short form, the relationship tag encloses only the target element, and no
			// separate link element wraps it.
			get { return false; }
		}
		#endregion
		#region ReadTargetRolePlayer method
		/// <summary>
		/// ReadTargetRolePlayer Method: This method exists to give subclasses a chance to read
		/// their target rolepayer with their names instead of in the containment section.  An
		/// override is only necessary if you need to produce XML where the TargetRolePlayer is not
		/// contained in the containment section.
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="element">ModelElement whose TargetRolePlayer is about to be read</param>
		/// <param name="reader">XmlReader to read from</param>
		protected virtual void ReadTargetRolePlayer(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			// The three guards fail fast before anything is read, so the reader is never moved on
			// a bad call.
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			if (element == null) throw new global::System.ArgumentNullException("element");
			if (reader == null) throw new global::System.ArgumentNullException("reader");
			global::Microsoft.VisualStudio.Modeling.ModelElement modelElement = null;	
			// Go through the document and find a comments declaration.  The first one specified will be the TargetRolePlayer
			global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(global::dorbevo.Modelling.UseCases.Comment.DomainClassId);
			// The loop stops on a failed result, end of input, or any non-element node such as the
			// closing tag. In those cases modelElement stays null and the entry is reported as
			// dangling.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				// A non-null result only when the current tag is one the Comment serializer
				// recognises. Otherwise the reader is left in place so the tag can be reported and
				// skipped.
				modelElement = serializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (null != modelElement)
				{
					// The comment role is set before Read so that the comment's own content is
					// read while it already plays its role in this link.
					global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(element as global::Microsoft.VisualStudio.Modeling.ElementLink, global::dorbevo.Modelling.UseCases.ModelHasComments.CommentDomainRoleId, modelElement);
					// The serializer is looked up by the created element's actual class, so a
					// subclass of Comment is read with its own serializer and not the base one.
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer modelElementSerializer = serializationContext.Directory.GetSerializer(modelElement.GetDomainClass().Id);
					modelElementSerializer.Read(serializationContext, modelElement, reader);
					// Only the first recognised element becomes the target. Any sibling elements
					// after it are left for the caller.
					break;
				}
				// Unrecognised elements ahead of the comment are reported and skipped, so one
				// stray tag does not stop the search.
				global::dorbevo.Modelling.UseCases.UseCasesSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
			}
			// Reported when no comment element was found before the loop ended, including an empty
			// "comments" element.
			if (null == modelElement)
			{
				global::dorbevo.Modelling.UseCases.UseCasesSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "comments");
			}
		}
		#endregion 
		
		#region ReadPropertiesAsAttributes method
		/// <summary>
		/// ReadPropertiesFromAttributes Method
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="element">Element to be serialized</param>
		/// <param name="reader">XmlReader to read from</param> 
		protected override void ReadPropertiesFromAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			global::Microsoft.VisualStudio.Modeling.SerializationContext currentSerializationContext = serializationContext;
			global::Microsoft.VisualStudio.Modeling.ModelElement currentElement = element;
			global::System.Xml.XmlReader currentReader = reader;
			base.ReadPropertiesFromAttributes(currentSerializationContext, currentElement, currentReader);
		}
		#endregion 
		#region ReadElements method
		/// <summary>
		/// ReadElements Method
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="reader">XmlReader to read from</param>
		/// <param name="element">Element being read</param>
		protected override void ReadElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			global::Microsoft.VisualStudio.Modeling.SerializationContext currentSerializationContext = serializationContext;
			global::Microsoft.VisualStudio.Modeling.ModelElement currentElement = element;
			global::System.Xml.XmlReader currentReader = reader;
			base.ReadElements(currentSerializationContext, currentElement, currentReader);
		}
		#endregion 
		#region TryCreateInstance
		#region TryCreateInstance methods
		/// <summary>
		/// TryCreateInstance. 
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			if (reader == null) throw new global::System.ArgumentNullException("reader");
			if (partition == null) throw new global::System.ArgumentNullException("partition");
			// false allows an exact "comments" tag to create the base link. The derived variant
			// below passes true and matches only descendant tags.
			return InternalTryCreateInstance(serializationContext, reader, partition, 
			false);
		}
		
		/// <summary>
		/// TryCreateDerivedInstance: Required to instantiate a derived type properly.
		/// NOTE that currently CDL specifies serialization rules for DomainRelationship specializing Link types.
		/// Therefore, Currently not possible for a non-abstract link type to derive from another link type.
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.ElementLink TryCreateDerivedInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			if (reader == null) throw new global::System.ArgumentNullException("reader");
			if (partition == null) throw new global::System.ArgumentNullException("partition");
			// The result is cast to ElementLink with "as", so a non-link instance comes back as
			// null instead of throwing.
			return InternalTryCreateInstance(serializationContext, reader, partition, 
			true) as global::Microsoft.VisualStudio.Modeling.ElementLink;
		}
		/// <summary>
		/// InstantiationHelper
		/// </summary>
		private global::Microsoft.VisualStudio.Modeling.ModelElement InternalTryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition, bool derivedTypesOnly)
		{
			global::Microsoft.VisualStudio.Modeling.ModelElement instance = null;
			// This is not a real loop: the unconditional break means at most one element is
			// examined. The while condition only guards against a failed result, end of input, or
			// a non-element node.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string name = reader.LocalName;
				// The tag match is exact and case-sensitive under the current culture, so
				// "Comments" does not match "comments".
				if (!derivedTypesOnly && string.Compare(name, XmlTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					// CreateInstance does not advance the reader. The caller reads the element
					// afterwards.
					instance = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The derived-class table is built on the first tag that does not match,
					// because the partition's domain data directory is only available here.
					if (this.derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = null;
					// An unknown tag yields null and leaves the reader where it was, so the caller
					// can report or skip it.
					if (this.derivedClasses.TryGetValue(name, out domainClass) && domainClass != null)
					{
						// The cast assumes every serializer registered for a descendant class
						// derives from ModelHasCommentsSerializer.
						global::dorbevo.Modelling.UseCases.ModelHasCommentsSerializer serializer = serializationContext.Directory.GetSerializer(domainClass.Id) as global::dorbevo.Modelling.UseCases.ModelHasCommentsSerializer;
						instance = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
				break;
			}
			return instance;
		}
		/// <summary>
		/// CreateInstance: Do not call this helper routine
		/// outside this module (directly or indirectly).
		/// </summary> 
		protected override global::Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Both roles start as placeholders. The use-case model end is set from the element
			// that contains the link, and the comment end is set in ReadTargetRolePlayer.
			global::dorbevo.Modelling.UseCases.ModelHasComments relationship = new global::dorbevo.Modelling.UseCases.ModelHasComments(partition, new global::Microsoft.VisualStudio.Modeling.RoleAssignment[]
			{global::Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment (global::dorbevo.Modelling.UseCases.ModelHasComments.UseCaseModelDomainRoleId), 
			global::Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment (global::dorbevo.Modelling.UseCases.ModelHasComments.CommentDomainRoleId)});
			return relationship;
		}
		private void ConstructDerivedClassesLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// The comparer uses current-culture rules, matching the string comparison in
			// InternalTryCreateInstance.
			this.derivedClasses = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(global::dorbevo.Modelling.UseCases.ModelHasComments.DomainClassId);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClassInfo = domainClass;
			System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedTypes = domainClassInfo.AllDescendants;
			if (derivedTypes != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo type in derivedTypes)
				{
					global::System.Type implementationClass = type.ImplementationClass;
					// Abstract descendants are left out because they cannot be instantiated from
					// XML.
					if (!implementationClass.IsAbstract)
					{
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(type.Id);
						if (null != derivedClassSerializer)
						{
							string derivedClassName = derivedClassSerializer.XmlTagName;
							// Descendants with an empty tag name are skipped, so they can never be
							// created from a tag.
							if (!string.IsNullOrEmpty(derivedClassName))
							{
								// Add throws on a duplicate key, so two descendants that share an
								// XML tag name fail here on first use.
								derivedClasses.Add(derivedClassName, type);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Reading this relationship from a moniker is refused, consistent with the empty moniker
		/// names above.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Any attempt to create this link from a moniker reference throws instead of returning
			// null.
			throw new global::System.NotSupportedException();
		}
		/// <summary>
		/// Unlike the tag table, this one also keeps abstract descendants. Only an empty
		/// MonikerTagName excludes an entry.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(global::dorbevo.Modelling.UseCases.ModelHasComments.DomainClassId);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClassInfo = domainClass;
			System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedTypes = domainClassInfo.AllDescendants;
			if (derivedTypes != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo type in derivedTypes)
				{
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(type.Id);
					if (null != derivedClassSerializer)
					{
						string derivedClassName = derivedClassSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(derivedClassName))
						{
							// Add throws if two descendants share a moniker tag name.
							derivedClassMonikers.Add(derivedClassName, type);
						}
					}
				}
			}
		}
		#endregion
		#endregion
		#region Write
		#region Write methods
		/// <summary>
		/// WriteMoniker: This relationship does not support Monikerization 
		/// </summary>
		public override void WriteMoniker(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			// The call reports an error on the context and writes nothing to the writer, so a save
			// that tries to reference this link by moniker is recorded as failed instead of
			// producing output.
			global::Microsoft.VisualStudio.Modeling.SerializationContext currentSerializationContext = serializationContext;
			string relationshipName = "comments";
			global::dorbevo.Modelling.UseCases.UseCasesSerializationBehaviorSerializationMessages.CannotMonikerizeElement(currentSerializationContext, relationshipName);
		}
		/// <summary>
		/// Write: Default save method is not supported.
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="element">Element to serialize</param>
		/// <param name="writer">Xml Writer where serialized output should be sent</param>
		/// <param name="rootElementSettings"></param>
		public override void Write(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			// The link is only ever written through its use-case model's containment. Saving it as
			// a standalone element throws.
			throw new global::System.NotSupportedException();
		}
		#endregion
		#region WritePropertiesAsAttributes
		/// <summary>
		/// WritePropertiesAsAttributes
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="element">Element to be serialized</param>
		/// <param name="writer">XmlWriter to write to</param> 
		protected override void WritePropertiesAsAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer)
		{
			global::Microsoft.VisualStudio.Modeling.SerializationContext currentSerializationContext = serializationContext;
			global::Microsoft.VisualStudio.Modeling.ModelElement currentElement = element;
			global::System.Xml.XmlWriter currentWriter = writer;
			base.WritePropertiesAsAttributes(currentSerializationContext, currentElement, currentWriter);
		}
		#endregion 
		#region WriteElements
		/// <summary>
		/// WriteElements
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="element">Element to be serialized</param>
		/// <param name="writer">XmlWriter to write to</param> 
		protected override void WriteElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer)
		{
			global::Microsoft.VisualStudio.Modeling.SerializationContext currentSerializationContext = serializationContext;
			global::Microsoft.VisualStudio.Modeling.ModelElement currentElement = element;
			global::System.Xml.XmlWriter currentWriter = writer;
			base.WriteElements(currentSerializationContext, currentElement, currentWriter);
		}
		#endregion 
		#endregion
				#region Other methods
				#region CalculateQualifiedName
				/// <summary>
				/// Override only for the outermost type or in cases where you are
				/// write a .NET highlevel wrapper (a wrapper class containing custom methods)
				/// around the DSL generated code).  In such cases, this is useful to perform id normalization.
				/// </summary>
				/// <param name="directory">Serializer Directory</param>
				/// <param name="element">Element to calculate name for</param>
				public override string CalculateQualifiedName(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
				{ 
					if (directory == null) throw new global::System.ArgumentNullException("directory");
					if (element == null) throw new global::System.ArgumentNullException("element");
					// The "as" cast gives null for a non-ModelHasComments element, and the next
					// line would then throw NullReferenceException, not ArgumentException.
					global::dorbevo.Modelling.UseCases.ModelHasComments castElement = element as global::dorbevo.Modelling.UseCases.ModelHasComments;
					// The link takes its qualified name from the use-case model end, so every link
					// owned by one model gets the same name.
					global::Microsoft.VisualStudio.Modeling.ModelElement innerElement = castElement.UseCaseModel;
					if (innerElement != null)
					{
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(innerElement.GetDomainClass().Id);
						return serializer.CalculateQualifiedName(directory, innerElement);
					}
					// An empty string is returned when the link has no model end, for example
					// while it still holds placeholder roles.
					return string.Empty;
				}
				#endregion
				#region GetMonikerQualifier
				/// <summary>
				/// Override only if (a) the outermost type or (b) the method CalculateQualifiedName() above 
				/// has been overridden and is being called by the serializer code
				/// </summary>
				/// <param name="directory">Serializer Directory</param>
				/// <param name="element">Element to calculate qualifier for</param>
				public override string GetMonikerQualifier(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
				{ 
					if (directory == null) throw new global::System.ArgumentNullException("directory");
					if (element == null) throw new global::System.ArgumentNullException("element");
					// As in CalculateQualifiedName, a non-ModelHasComments element passes the null
					// checks and then fails with NullReferenceException on the next line.
					global::dorbevo.Modelling.UseCases.ModelHasComments castElement = element as global::dorbevo.Modelling.UseCases.ModelHasComments;
					// The qualifier comes from the owning use-case model. A detached link gets an
					// empty string.
					global::Microsoft.VisualStudio.Modeling.ModelElement innerElement = castElement.UseCaseModel;
					if (innerElement != null)
					{
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(innerElement.GetDomainClass().Id);
						return serializer.GetMonikerQualifier(directory, innerElement);
					}
					return string.Empty;
				}
				#endregion
				#endregion
	}
	#endregion
}
