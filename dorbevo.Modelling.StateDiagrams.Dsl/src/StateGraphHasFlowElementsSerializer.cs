using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// DomainRelationship StateGraphHasFlowElements
	/// </summary>
	public partial class StateGraphHasFlowElementsSerializer : DomainRelationshipXmlSerializer
	{
		#region Constructor, Reset
		/// <summary>
		/// StateGraphHasFlowElementsSerializer serializer for DomainRelationship StateGraphHasFlowElements
		/// </summary>
		public StateGraphHasFlowElementsSerializer()
		{
		}

		/// <summary>
		/// Perform cleanup before next serialization
		/// </summary>
		public override void Reset()
		{
			base.Reset();

			// Both lookup tables are tied to the domain data directory of the last load. Nulling
			// them forces InternalTryCreateInstance to rebuild derivedClasses on next use.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}
		#endregion Constructor, Reset

		#region Properties
		/// <summary>
		/// XML element name for this element
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				#region XmlTagName override code
				// *** coder modification allowed ***
				// *** coder modification allowed ***
				#endregion XmlTagName override code

				return StateDiagramsSerializationBehaviorResources.StateGraphHasFlowElementsSerializerTagName;
			}
		}

		/// <summary>
		/// XML element name to use in a moniker for this relationship
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				#region MonikerTagName override code
				// *** coder modification allowed ***
				// *** coder modification allowed ***
				#endregion MonikerTagName override code

				return string.Empty;
			}
		}

		/// <summary>
		/// XML attribute name to use in a moniker for this relationship
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				#region MonikerAttributeName override code
				// *** coder modification allowed ***
				// *** coder modification allowed ***
				#endregion MonikerAttributeName override code

				return string.Empty;
			}
		}
		#endregion Properties

		#region Deserialization routines
		/// <summary>
		/// Read target role players from an XmlReader
		/// </summary>
		/// <param name="serializationContext">SerializationContext to use</param>
		/// <param name="element">Target role player</param>
		/// <param name="reader">XmlReader to work with</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext,
			ModelElement element, XmlReader reader)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (element == null)
				throw new ArgumentNullException("element");
			if (reader == null)
				throw new ArgumentNullException("reader");
			ModelElement childElement = null;
			// The directory serializer for the FlowElement base class resolves both the base tag
			// and derived tags. This is why one lookup covers all kinds of contained elements.
			DomainClassXmlSerializer localSerializer = serializationContext.Directory.GetSerializer(FlowElement.DomainClassId);
			// The loop scans sibling elements until one can be created as a FlowElement (or a
			// subclass). Each unrecognised element is reported and skipped, which keeps the reader
			// aligned for the next attempt. The loop stops early if the context has already failed
			// or the reader leaves element content.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				childElement = localSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (childElement != null)
				{
					// The new child has to be bound as the FlowElement role player before its own
					// serializer reads it, so the link is complete while the child's content
					// loads.
					DomainRoleInfo.SetRolePlayer(element as ElementLink, StateGraphHasFlowElements.FlowElementDomainRoleId, childElement);
					// The serializer is looked up from the child's actual domain class, so a
					// subclass created by TryCreateInstance reads its own properties.
					DomainClassXmlSerializer childElementSerializer = serializationContext.Directory.GetSerializer(childElement.GetDomainClass().Id);
					childElementSerializer.Read(serializationContext, childElement, reader);
					// Only the first creatable element becomes the target. Any later siblings stay
					// unread for the caller.
					break; // Cannot have two or more TargetRolePlayers
				}
				StateDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				SerializationUtilities.Skip(reader);
			}
			// No creatable element was found, for example because the content was empty or every
			// element was unexpected. The link is reported as dangling, not thrown, so loading can
			// continue with the failure recorded in the context.
			if (childElement == null)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.DanglingRelationship(
					serializationContext, reader, StateDiagramsSerializationBehaviorResources.StateGraphHasFlowElementsTargetTagName);
			}
		}
		/// <summary>
		/// Read the properties of this element from attributes
		/// </summary>
		/// <param name="serializationContext">Context information</param>
		/// <param name="element">In memory representation of element</param>
		/// <param name="reader">
		/// The XmlTextReader to get element information from.
		/// </param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			#region ReadPropertiesFromAttributes override code
				// *** coder modification allowed ***
				// *** coder modification allowed ***
			#endregion ReadPropertiesFromAttributes override code

			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
		}
		/// <summary>
		/// Override to read nested elements and the embedded source and target
		/// element.
		/// </summary>
		/// <param name="serializationContext">Context information.</param>
		/// <param name="element">In memory representation of element.</param>
		/// <param name="reader">
		/// The XmlTextReader to get element information from.
		/// </param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			#region ReadElements override code
				// *** coder modification allowed ***
				// *** coder modification allowed ***
			#endregion ReadElements override code

			base.ReadElements(serializationContext, element, reader);
		}
		/// <summary>
		/// Create an instance of StateGraphHasFlowElements in the partition if supported.
		/// </summary>
		/// <param name="serializationContext">Context information</param>
		/// <param name="reader">
		/// The XmlTextReader to get element information from.
		/// </param>
		/// <param name="partition">The partition to create the element in.</param>
		/// <returns>
		/// A new model element if one can be created.  null if a model element
		/// cannot be created.  Model element must be in the partition passed 
		/// in.
		/// </returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (reader == null)
				throw new ArgumentNullException("reader");
			if (partition == null)
				throw new ArgumentNullException("partition");
			return InternalTryCreateInstance(serializationContext, reader, partition, false /*strictly the same type*/);
		}

		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (reader == null)
				throw new ArgumentNullException("reader");
			if (partition == null)
				throw new ArgumentNullException("partition");
			// true skips the own-tag match, so only a derived kind's tag yields an instance. The
			// result is cast to ElementLink, so a non-link instance comes back as null rather than
			// throwing.
			return InternalTryCreateInstance(serializationContext, reader, partition, true /*derived type specified in the xml*/) as ElementLink;
		}

		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement instance = null;

			// The loop body always ends in break, so it acts as a guarded if. It checks only the
			// node at the reader's position and never advances the reader. When the context has
			// already failed, the reader is at EOF, or the node is not an element, it returns null
			// without reading anything.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// The tag match is culture-sensitive and case-sensitive, and it must agree with
				// the comparer used for the derived-class table.
				if (!derivedTypesOnly && string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					instance = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// check for this element's derived elements. We can get this information in directory.
					if (derivedClasses == null)
					{
						// The table is built lazily on the first unmatched tag and cached in a
						// field. Reset clears it, so a model loaded between serializations can
						// rebuild it.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					DomainClassInfo derivedClassInfo = null;
					// An unknown tag leaves instance null. The caller then decides whether to
					// report or skip the element; nothing is consumed here.
					if (derivedClasses.TryGetValue(localName, out derivedClassInfo) && derivedClassInfo != null)
					{
						// This cast assumes every derived kind's serializer derives from this
						// class. If it does not, derivedSerializer is null and the next line
						// throws a NullReferenceException.
						StateGraphHasFlowElementsSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as StateGraphHasFlowElementsSerializer;
						instance = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
				// Tolerate for pass
				break;
			}

			return instance;
		}
		/// <summary>
		/// Create an instance of StateGraphHasFlowElements in the partition if supported.
		/// </summary>
		/// <param name="partition">The partition to create the element in.</param>
		/// <returns>
		/// A new model element.  Model element must be in the partition passed 
		/// in.
		/// </returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			#region CreateInstance override code
				// *** coder modification allowed ***
				// *** coder modification allowed ***
			#endregion CreateInstance override code
			RoleAssignment[] roleAssignments = new RoleAssignment[]
			{
				RoleAssignment.CreatePlaceholderRoleAssignment(StateGraphHasFlowElements.StateGraphDomainRoleId),
				RoleAssignment.CreatePlaceholderRoleAssignment(StateGraphHasFlowElements.FlowElementDomainRoleId),
			};
			// Both roles start as placeholders. The StateGraph side is filled by the caller; the
			// FlowElement side is filled in ReadTargetRolePlayer once the child exists.
			return new StateGraphHasFlowElements(partition, roleAssignments);
		}
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// This comparer must match the string.Compare mode used in InternalTryCreateInstance,
			// so that own and derived tags are matched the same way.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo element = domainDataDirectory.GetDomainClass(StateGraphHasFlowElements.DomainClassId);
			IEnumerable<DomainClassInfo> derivedElements = element.AllDescendants;

			if (derivedElements != null)
			{
				foreach (DomainClassInfo derivedElement in derivedElements)
				{
					// for abstract representing elements,
					// do not put them in look up tables.
					Type derivedElementType = derivedElement.ImplementationClass;
					// Abstract classes cannot be instantiated by CreateInstance, so they are left
					// out of the tag table.
					if (derivedElementType.IsAbstract)
						continue;
					DomainClassXmlSerializer derivedElementSerializer = serializationContext.Directory.GetSerializer(derivedElement.Id);
					if (derivedElementSerializer != null)
					{
						string tagName = derivedElementSerializer.XmlTagName;
						// Derived kinds with no tag name cannot be matched from XML and are left
						// out. Dictionary.Add throws if two non-abstract descendants share a tag
						// name.
						if (!string.IsNullOrEmpty(tagName))
						{
							// Only descendants of the link class are registered, never the link
							// class itself. Its own tag is handled by the direct XmlTagName match.
							derivedClasses.Add(tagName, derivedElement);
						}
					}
				}
			}
		}

		/// <summary>
		/// Create a Moniker for the element about to be serialized.
		/// Note that this is the only way this instance of the
		/// Serializer will be called.
		/// </summary>
		/// <param name="serializationContext">Context information.</param>
		/// <param name="reader">
		/// The XmlTextReader to get element information from.
		/// </param>
		/// <param name="sourceRolePlayer">
		/// The ElementLink's source role player.
		/// </param>
		/// <param name="relDomainClassId">
		/// The ElementLink's domain class id.
		/// </param>
		/// <param name="partition">The partition to create the element in.</param>
		/// <returns>
		/// A new Moniker or null if a Moniker cannot be created.
		/// </returns>
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Monikers are not supported for this link, which matches the empty MonikerTagName and
			// MonikerAttributeName. Any moniker-based reference to it fails here.
			throw new NotSupportedException();
		}

		private Dictionary<string, DomainClassInfo> derivedClasses;

		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// The same rules apply as for derivedClasses, except that abstract kinds are not
			// filtered. Because MonikerTagName is empty here, a descendant is added only if its
			// own serializer overrides that name.
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo element = domainDataDirectory.GetDomainClass(StateGraphHasFlowElements.DomainClassId);
			IEnumerable<DomainClassInfo> derivedElements = element.AllDescendants;

			if (derivedElements != null)
			{
				foreach (DomainClassInfo derivedElement in derivedElements)
				{
					DomainClassXmlSerializer derivedElementSerializer = serializationContext.Directory.GetSerializer(derivedElement.Id);
					if (derivedElementSerializer != null)
					{
						string monikerTagName = derivedElementSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							derivedClassMonikers.Add(monikerTagName, derivedElement);
						}
					}
				}
			}
		}

		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#endregion Deserialization routines

		#region Serialization routines
		/// <summary>
		/// Add information about the instance in a moniker context.
		/// A moniker is an alias used to refer to an element instead of
		/// an element ID.
		/// </summary>
		/// <remarks>
		/// The moniker will be in an attribute or element based on
		/// MonikerAttributeName or MonikerTagName. This call can influence
		/// the nesting of this element by either creating the moniker element
		/// so nesting stops at this element or simply modifying the writer
		/// attributes to have the caller create the moniker element (in this
		/// scenario, the writer attributes are cleared and the moniker
		/// attribute is added).
		/// </remarks>
		/// <param name="serializationContext">Context information</param>
		/// <param name="element">
		/// In memory representation of element to be monikerized.
		/// </param>
		/// <param name="writer">
		/// The XmlTextWriter to put element information into.
		/// </param>
		/// <param name="sourceRolePlayer">The role player for the source role
		/// in the relationship.</param>
		/// <param name="relSerializer">
		/// The serializer for the containing relationship, which may not be the
		/// serializer for the supernodeRelationshipElementId passed into this
		/// method if the serializer handles multiple domain relationship (e.g.
		/// type part hierarchy).
		/// </param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Error condition:  Default behavior is an error condition
			// Create an error message and remove this statement if embedding
			// is supported (ie, this class was checked-out of generation).
			StateDiagramsSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, StateDiagramsSerializationBehaviorResources.StateGraphHasFlowElementsSerializerTagName);
		}
		/// <summary>
		/// Save this instance in the XmlTextWriter
		/// </summary>
		/// <param name="serializationContext">Context information</param>
		/// <param name="element">
		/// In memory representation of element to be serialized.
		/// </param>
		/// <param name="writer">
		/// The XmlTextWriter to put element information into.
		/// </param>
		/// <param name="rootElementSettings">RootElement settings.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Error condition:  Default behavior is an error condition
			// Create an error message and remove this statement if embedding
			// is supported (ie, this class was checked-out of generation).
			throw new NotSupportedException();
		}

		/// <summary>
		/// Write the properties of this element as attributes
		/// </summary>
		/// <param name="serializationContext">Context information</param>
		/// <param name="element">In memory representation of element</param>
		/// <param name="writer">
		/// The XmlTextWriter to put element information into.
		/// </param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
			#region WritePropertiesAsAttributes override code
				// *** coder modification allowed ***
				// *** coder modification allowed ***
			#endregion WritePropertiesAsAttributes override code
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}
		/// <summary>
		/// Write the subelement of this element.
		/// </summary>
		/// <remarks>
		/// This is called inside the writer after the context has been
		/// restored and in preparation for calling the reader.WriteEndElement
		/// to close the element.
		/// </remarks>
		/// <param name="serializationContext">Context information</param>
		/// <param name="element">In memory representation of element</param>
		/// <param name="writer">
		/// The XmlTextWriter to put element information into.
		/// </param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
			#region WriteElements override code
				// *** coder modification allowed ***
				// *** coder modification allowed ***
			#endregion WriteElements override code
			base.WriteElements(serializationContext, element, writer);
		}
		/// <summary>
		/// Calculates the qualified name for this instance.
		/// </summary>
		/// <param name="directory">The current serializer directory.</param>
		/// <param name="element">Element to get serialized name for</param>
		/// <returns>The qualified name</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
				throw new ArgumentNullException("directory");
			if (element == null)
				throw new ArgumentNullException("element");
			
			// A non-StateGraphHasFlowElements element makes relElement null, and the next line
			// throws a NullReferenceException instead of an ArgumentException.
			StateGraphHasFlowElements relElement = element as StateGraphHasFlowElements;

			ModelElement roleElement;
			roleElement = relElement.StateGraph;
			// The qualified name of the link is that of its StateGraph role player. A link without
			// a graph gets an empty name.
			if(roleElement != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(roleElement.GetDomainClass().Id);
				return serializer.CalculateQualifiedName(directory, roleElement);
			}
			return string.Empty;
		}
		/// <summary>
		/// Get the moniker based qualifier string
		/// </summary>
		/// <param name="directory">The current serializer directory.</param>
		/// <param name="element">Element to get serialized name for</param>
		/// <returns>The qualified name</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
				throw new ArgumentNullException("directory");
			if (element == null)
				throw new ArgumentNullException("element");
			// The same cast rule applies as in CalculateQualifiedName.
			StateGraphHasFlowElements relElement = element as StateGraphHasFlowElements;

			ModelElement roleElement;
			roleElement = relElement.StateGraph;
			// The qualifier comes from the StateGraph role player, and is an empty string when
			// there is none.
			if(roleElement != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(roleElement.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, roleElement);
			}
			return string.Empty;
		}
		
		#endregion Serialization routines

		#region Usage information methods
		/// <summary>
		/// True if Id tags are serialized.
		/// </summary>
		public override bool SerializesId
		{
			// No Id attribute is written or expected for this link, so links are matched by
			// position within their parent, not by Id.
			get
			{
				#region SerializesId override code
				// *** coder modification allowed ***
				// *** coder modification allowed ***
				#endregion SerializesId override code

				return false;
			}
		}
		/// <summary>
		/// True if this XmlSerializer writes out the full form of a moniker.
		/// </summary>
		public override bool UsesFullForm
		{
			get
			{
				#region UsesFullForm override code
				// *** coder modification allowed ***
				// *** coder modification allowed ***
				#endregion UsesFullForm override code

				return false;
			}
		}
		#endregion Usage information methods
	}
}
