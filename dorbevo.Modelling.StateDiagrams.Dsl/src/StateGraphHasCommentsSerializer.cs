using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// Serializer for dorbevo.Modelling.StateDiagrams.StateGraphHasComments.
	/// </summary>
	public partial class StateGraphHasCommentsSerializer : DomainRelationshipXmlSerializer
	{
		// Fields
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#region Constructor
		/// <summary>
		/// StateGraphHasCommentsSerializer Constructor.
		/// </summary>
		public StateGraphHasCommentsSerializer()
			: base()
		{
		}
		#endregion
		#region Reset method
		/// <summary>
		/// Resets the DomainClassXmlSerializer in case of error.
		/// </summary>
		public override void Reset()
		{
			// Call base cleanup
			base.Reset();

			#region Class-specific Cleanup
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
			#endregion
		}
		#endregion
		#region Properties
		/// <summary>
		/// See <see cref="T:Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer"/>.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return StateGraphHasComments.XmlTagName; }
		}

		/// <summary>
		/// Semantic comments are serialized as tag &lt;Comments&gt;, not as Monikers, because it provides for extensibility like
		/// multiplicity.
		/// <para>Semantic comments should be replaced by a relationship that has other comments, rather than a moniker of the
		/// other comments.</para>
		/// </summary>
		public override string MonikerTagName
		{
			// An empty tag name means the comment is never wrapped in a moniker tag, so it is
			// always written and read as a full embedded element.
			[DebuggerStepThrough]
			get { return string.Empty;  }
		}

		/// <summary>
		/// Insure that no attribute is serialized by dentoting an empty string attribute name. 
		/// </summary>
		public override string MonikerAttributeName
		{
			// Empty here as well, so that no moniker reference attribute is written.
			[DebuggerStepThrough]
			get { return string.Empty; }
		}
		#endregion
		#region Target RolePlayer Reader
		/// <summary>
		/// Reads the target DomainRole and its predecessors starting at the current position in the XML
		/// stream provided and populates their properties. At this point only the Target RolePlayer
		/// should be left to be read and it may be serialized as an element or Moniker.
		/// </summary>
		/// <param name="serializationContext">SerializationContext for current serialization. The operation
		/// tracks whether or not it succeeded in serializationContext.Result, which must not be null.</param>
		/// <param name="element">ModelElement to which the serialized data is deserialized.</param>
		/// <param name="reader">XmlReader stream positioned at the start of the aggregate Target RolePlayer
		/// element. The reader is advanced to the end of the element.</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (element == null)
				throw new ArgumentNullException("element");
			if (reader == null)
				throw new ArgumentNullException("reader");

			ModelElement relatedElement = null;
			// The Comment serializer is fetched once before the loop and used only to recognise
			// tags; each element that is found is then read by its own serializer.
			DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(Comment.DomainClassId);

			// Continually looking for monikers and potentially wrapper tags is not ideal. Would be better to override WriteElements in
			// CommentSerializer so write would make the additional roundtrip, but then read would read each node as one overall element,
			// since during read we check only the node type and not also its local name. Also, overriding a serializer is not inheritance,
			// so overriding the CommentSerializer does not mean the referring relationship serializer will call that overriden serializer.
			// This requires overriding the StateGraphHasCommentsSerializer.

			while (!serializationContext.Result.Failed && !reader.EOF && (XmlNodeType.Element == reader.NodeType))
			{
				// The Comment serializer looks at the reader's element to decide whether it can
				// create an instance; null means the tag names no known Comment class.
				relatedElement = serializer.TryCreateInstance(serializationContext, reader, element.Partition);
				
				if (relatedElement != null)
				{
					// The comment is attached to the link before its contents are read, so the
					// comment already has its place in the model while its own properties load.
					DomainRoleInfo.SetRolePlayer(element as ElementLink, StateGraphHasComments.CommentDomainRoleId, relatedElement);
					DomainClassXmlSerializer relatedClassSerializer = serializationContext.Directory.GetSerializer(relatedElement.GetDomainClass().Id);
					// The serializer that reads the comment is chosen from the created element's
					// actual domain class, so a subclass of Comment is read by its own serializer
					// and not the base Comment one.
					relatedClassSerializer.Read(serializationContext, relatedElement as ModelElement, reader);
					// Only one comment is read for each link; any later sibling elements are left
					// for the caller.
					break;
				}
				else
				{
					// Unrecognized XML element, inform the user and skip it
					StateDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					// Each unknown element is skipped whole, so the loop carries on from the next
					// sibling; it stops at the first element it can create, at the first
					// non-element node, at end of file, or when the result has failed.
					SerializationUtilities.Skip(reader);
				}
			}

			// Validate
			if (relatedElement == null)
			{
				// The link stays in the model without a comment; this is reported, and reading
				// goes on.
				StateDiagramsSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, Comment.DomainClassId.ToString());
			}
		}
		#endregion
		#region Reading
		/// <summary>
		/// Reads the XML attributes using the current serialization directory and populates the model element with their values.
		/// </summary>
		/// <param name="serializationContext">SerializationContext for current serialization. The operation
		/// tracks whether or not it succeeded in serializationContext.Result, which must not be null.</param>
		/// <param name="element">ModelElement to which the serialized data is deserialized.</param>
		/// <param name="reader">XmlReader stream positioned at the start of the set of
		/// attributes to parse.</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
		}
		/// <summary>
		/// Reads the XML elements using the current serialization directory and populates the model element with their values.
		/// </summary>
		/// <param name="serializationContext">SerializationContext for current serialization. The operation
		/// tracks whether or not it succeeded in serializationContext.Result, which must not be null.</param>
		/// <param name="element">ModelElement to which the serialized data is deserialized.</param>
		/// <param name="reader">XmlReader stream positioned at the start of the set of
		/// child elements to parse.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
		}
		#endregion Reading

		#region Create
		/// <summary>
		/// Create an instance of the ModelElement given the XmlReader positioned on its outermost element.
		/// </summary>
		/// <param name="serializationContext">SerializationContext for current serialization. The operation
		/// tracks whether or not it succeeded in serializationContext.Result, which must not be null.</param>
		/// <param name="reader">XmlReader, which must not be null.</param>
		/// <param name="partition">Partition, which must not be null.</param>
		/// <returns>ModelElement or null</returns>
		/// <remarks>Responsible for extensibility, not determining actual serializer, which is done by the ModelElement.</remarks>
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
		/// Create an instance of the ModelElement given the XmlReader positioned on its outermost element.
		/// Assumes this DomainRelationship has no tag and is serialized by means of Monikers.
		/// </summary>
		/// <param name="serializationContext">SerializationContext for current serialization. The operation
		/// tracks whether or not it succeeded in serializationContext.Result, which must not be null.</param>
		/// <param name="reader">XmlReader, which must not be null.</param>
		/// <param name="partition">Partition, which must not be null.</param>
		/// <returns>ElementLink or null.</returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (reader == null)
				throw new ArgumentNullException("reader");
			if (partition == null)
				throw new ArgumentNullException("partition");

			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}
		/// <summary>
		/// Create a derived class instance of the ModelElement given the XmlReader positioned on its outermost element.
		/// </summary>
		/// <param name="serializationContext">SerializationContext for current serialization. The operation
		/// tracks whether or not it succeeded in serializationContext.Result, which must not be null.</param>
		/// <param name="reader">XmlReader, which must not be null.</param>
		/// <param name="partition">Partition, which must not be null.</param>
		/// <param name="derivedTypesOnly">derivedTypesOnly</param>
		/// <returns>ModelElement or null</returns>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement returnElement = null;
			if (serializationContext != null &&
				!serializationContext.Result.Failed &&
				reader != null &&
				!reader.EOF &&
				(XmlNodeType.Element == reader.NodeType)
				)
			{
				string localName = reader.LocalName;
				// Tag names are matched with the current culture, which is the same comparer the
				// lookup table uses.
				if (!derivedTypesOnly && (string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0))
				{
					returnElement = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built once, on the first lookup that misses the exact tag, and
					// Reset clears it so that it can be built again.
					if (this.derivedClasses == null)
					{
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClassInfo = null;
					if (this.derivedClasses.TryGetValue(localName, out derivedClassInfo) && (derivedClassInfo != null))
					{
						// The tag matched a concrete descendant of this relationship, so that
						// class's own serializer builds the instance; the cast assumes every
						// descendant's serializer derives from this one.
						returnElement = (serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as StateGraphHasCommentsSerializer).CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return returnElement;
		}

		/// <summary>
		/// Creates the actual instance of the element once all searching is done.
		/// </summary>
		/// <param name="serializationContext">SerializationContext for current serialization. The operation
		/// tracks whether or not it succeeded in serializationContext.Result, which must not be null.</param>
		/// <param name="reader">XmlReader, which must not be null.</param>
		/// <param name="partition">Partition, which must not be null.</param>
		/// <returns>ModelElement. Must not be null.</returns>
		/// <remarks>Unaware of ancestors and derived classes</remarks>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Both roles start as placeholders; ReadTargetRolePlayer later sets the comment role,
			// and the state graph role is filled by whoever reads the enclosing state graph.
			return new dorbevo.Modelling.StateDiagrams.StateGraphHasComments(partition, new RoleAssignment[]
			{
				RoleAssignment.CreatePlaceholderRoleAssignment(StateGraphHasComments.StateGraphDomainRoleId),
				RoleAssignment.CreatePlaceholderRoleAssignment(StateGraphHasComments.CommentDomainRoleId)
			});
		}

		/// <summary>
		/// Perform serialization when an element is being deserialized.
		/// </summary>
		/// <param name="serializationContext">SerializationContext for current serialization. The operation
		/// tracks whether or not it succeeded in serializationContext.Result, which must not be null.</param>
		/// <param name="reader">XmlReader stream positioned at the Attach element enclosing the atatch
		/// properties. The reader is advanced to the matching element end tag upon return.</param>
		/// <param name="sourceRolePlayer">ModelElement</param>
		/// <param name="relDomainClassId">Guid</param>
		/// <param name="partition">Partition, which must not be null.</param>
		/// <returns>Moniker</returns>
		/// <remarks>This always throws NotSupportedException since we never write out a moniker for this relationship</remarks>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// This relationship is never written as a moniker, so there is nothing to read back as
			// one.
			throw new NotSupportedException();
		}
		#endregion Create
		#region DerivedTypes/Monikers
		/// <summary>
		/// Build Lookup tables for derived classes and folders.
		/// </summary>
		/// <param name="serializationContext">SerializationContext for current serialization. The operation
		/// tracks whether or not it succeeded in serializationContext.Result, which must not be null.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory, which must not be null.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// CurrentCulture - string comparisons using culture-sensitive sort rules and the current culture
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo myDomainClass = domainDataDirectory.GetDomainClass(StateGraphHasComments.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> allDerivedClasses = null;
			DomainClassInfo firstClass = myDomainClass as DomainClassInfo;
			if (firstClass != null)
			{
				allDerivedClasses = firstClass.AllDescendants;
			}
			if (allDerivedClasses != null)
			{
				foreach (DomainClassInfo derivedClass in allDerivedClasses)
				{
					Type implementationClass = derivedClass.ImplementationClass;
					// Abstract classes can never be instantiated, so they get no tag entry.
					if (!implementationClass.IsAbstract)
					{
						DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (derivedClassSerializer != null)
						{
							string tagName = derivedClassSerializer.XmlTagName;
							// Descendants with no tag name cannot be matched and are left out of
							// the table.
							if (!string.IsNullOrEmpty(tagName))
							{
								// Add throws if two descendants use the same tag name.
								this.derivedClasses.Add(tagName, derivedClass);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Build Lookup tables for derived classes monikers.
		/// </summary>
		/// <param name="serializationContext">SerializationContext for current serialization. The operation
		/// tracks whether or not it succeeded in serializationContext.Result, which must not be null.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory, which must not be null.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// CurrentCulture - string comparisons using culture-sensitive sort rules and the current culture
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo myDomainClass = domainDataDirectory.GetDomainClass(StateGraphHasComments.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> allDerivedClasses = null;
			DomainClassInfo firstClass = myDomainClass as DomainClassInfo;
			
			if (firstClass != null)
			{
				allDerivedClasses = firstClass.AllDescendants;
			}
			
			if (allDerivedClasses != null)
			{
				foreach (DomainClassInfo derivedClass in allDerivedClasses)
				{
					DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					
					if (derivedClassSerializer != null)
					{
						// The moniker table is keyed by MonikerTagName, which for this class is
						// always empty.
						string tagName = derivedClassSerializer.MonikerTagName;
						
						if (!string.IsNullOrEmpty(tagName))
						{
							this.derivedClassMonikers.Add(tagName, derivedClass);
						}
					}
				}
			}
		}
		#endregion Monikers
		#region Writing
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Instead of writing anything, this reports that a comment cannot be written as a
			// moniker, so the output holds no reference to it.
			StateDiagramsSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, Comment.DomainClassId.ToString());
		}

		/// <summary>
		/// Serialize a relationship that has no tag of its own and serialized as an element; this can only be done from the other domain class (StateGraph).
		/// </summary>
		/// <param name="serializationContext">SerializationContext for current serialization. The operation
		/// tracks whether or not it succeeded in serializationContext.Result, which must not be null.</param>
		/// <param name="element">ModelElement to serialize.</param>
		/// <param name="writer">XmlWriter stream positioned where the Domain ModelElement is to be
		/// serialized.</param>
		/// <param name="rootElementSettings">Identifies the expected root element of this XML stream.</param>
		/// <remarks>This should never be called from within xsd as there is an empty root serializer.</remarks>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// The link is written only as part of its state graph; writing it on its own as a root
			// is not supported.
			throw new NotSupportedException();
		}
		#endregion Writing
		#region Write Properties
		#region Attributes
		/// <summary>
		/// Write out all properties of this ModelElement that are stored as attributes during serialization
		/// using serializationContext until an non-attribute property is reached. 
		/// This method is called before WriteProperties.
		/// </summary>
		/// <param name="serializationContext">SerializationContext for current serialization. The operation
		/// tracks whether or not it succeeded in serializationContext.Result, which must not be null.</param>
		/// <param name="element">ModelElement to serialize.</param>
		/// <param name="writer">XmlWriter stream positioned where the Domain ModelElement is to be
		/// serialized.</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}
		/// <summary>
		/// Write out all properties of this ModelElement that are stored as child elements (ie. non-attributes)
		/// as identified in directory collected during the previous attribute enumeration.
		/// Always chains to base serializer which calls Write on the serializers for embedded child elements.
		/// </summary>
		/// <param name="serializationContext">SerializationContext for current serialization. The operation
		/// tracks whether or not it succeeded in serializationContext.Result, which must not be null.</param>
		/// <param name="element">ModelElement to serialize.</param>
		/// <param name="writer">XmlWriter stream positioned where the Domain ModelElement is to be
		/// serialized.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
		}
		#endregion Attributes
		#endregion Write Properties

		#region Name Qualifier
		/// <summary>
		/// Get unique qualified name by prepending parent's own moniker to its name attribute.
		/// This is called only for monikers in terms of role players that use monikers when a more
		/// distant parent not can be assumed as serialized as overall parent.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory, qhich must not be null.</param>
		/// <param name="element">ModelElement, which must not be null.</param> 
		/// <returns>string, which might be empty but is never null.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
				throw new ArgumentNullException("directory");
			if (element == null)
				throw new ArgumentNullException("element");

			// Get the parent serializer by returning the state graph parent (previous parent is comment, not state graph)
			StateGraphHasComments comment = (ModelElement)element as StateGraphHasComments;
			// The qualifier comes from the state graph end, never from the comment, so the link is
			// named within its state graph.
			ModelElement stateGraph = comment.StateGraph;
			if (stateGraph != null)
			{
				DomainClassXmlSerializer parentSerializer = directory.GetSerializer(stateGraph.GetDomainClass().Id);
				return parentSerializer.CalculateQualifiedName(directory, stateGraph);
			}
			else
			{
				// No parent, so our qualifier is empty as all relationships are global
				return string.Empty;
			}
		}
		/// <summary>
		/// Calculate Qualifier and potentially prepend name qualifier for actual relationship serializer from the state graph.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory, qhich must not be null.</param>
		/// <param name="element">ModelElement, which must not be null.</param> 
		/// <returns>string, which might be empty but is never null.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
				throw new ArgumentNullException("directory");
			if (element == null)
				throw new ArgumentNullException("element");

			// Get the parent serializer by returning the state graph parent (previous parent is comment, not state graph)
			StateGraphHasComments comment = (ModelElement)element as StateGraphHasComments;
			// This follows the same state graph parent as CalculateQualifiedName, so the qualifier
			// and the qualified name agree.
			ModelElement stateGraph = comment.StateGraph;
			if (stateGraph != null)
			{
				DomainClassXmlSerializer parentSerializer = directory.GetSerializer(stateGraph.GetDomainClass().Id);
				return parentSerializer.GetMonikerQualifier(directory, stateGraph);
			}
			else
			{
				// No parent, so our qualifier is empty as all relationships are global
				return string.Empty;
			}
		}
		#endregion
		// Class information
		/// <summary>
		/// <see cref="P:Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer.SerializesId"/>
		/// </summary>
		public override bool SerializesId { get { return false;	} }
		/// <summary>
		/// <see cref="P:Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer.UsesFullForm"/>
		/// </summary>
		public override bool UsesFullForm { get { return false; } }
	}
}
