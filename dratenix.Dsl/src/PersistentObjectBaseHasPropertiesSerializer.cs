using System;
using System.IO;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using DslModeling = global::Microsoft.VisualStudio.Modeling;
using DslDiagrams = global::Microsoft.VisualStudio.Modeling.Diagrams;
namespace dratenix.Dsl
{
	#region PersistentObjectBaseHasPropertiesSerializer serializer class
	/// <summary>
	/// DomainRelationshipXmlSerializer implementation for relationship PersistentObjectBaseHasProperties, which has a target role player with a concrete type (Property).
	/// </summary>
	public class PersistentObjectBaseHasPropertiesSerializer : DomainRelationshipXmlSerializer
	{
		#region Constructor, Reset()
		/// <summary>
		/// Initializes a new instance of the PersistentObjectBaseHasPropertiesSerializer class.
		/// </summary>
		public PersistentObjectBaseHasPropertiesSerializer()
			: base()
		{
		}
		/// <summary>
		/// Resets any internal state, as well as the state of any inherited serializers.
		/// </summary>
		public override void Reset()
		{
			// The base state is reset first, and then the cached lookup tables are dropped so that
			// they are rebuilt on the next read.
			base.Reset();
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}
		#endregion // Constructor, Reset()
		#region MappedXmlSerializerSerializer implementation
		/// <summary>
		/// Element name that this serializer will read and write
		/// </summary>
		public override string XmlTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return null; }
		}
		/// <summary>
		/// EmptyString
		/// </summary>
		public override string MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}
		/// <summary>
		/// EmptyString
		/// </summary>
		public override string MonikerAttributeName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}
		#endregion // MappedXmlSerializerSerializer implementation
		#region Read
		/// <summary>
		/// Read a single element into a relationship with a target role player with a concrete type (Property).
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The ModelElement to be updated.</param>
		/// <param name="reader">XmlReader positioned at the start of the element to be read.</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			// Every argument is checked before the reader is touched, so a null argument fails
			// before any XML is consumed.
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
			// Callers must position the reader on a start element. The scan loop below relies on
			// this, because it only proceeds while the node type is Element.
			global::System.Diagnostics.Debug.Assert(reader.NodeType == global::System.Xml.XmlNodeType.Element, "XmlReader should be positioned on an element");
			ModelElement rolePlayedElement = null;
			DomainClassXmlSerializer rolePlayedSerializer = serializationContext.Directory.GetSerializer(Property.DomainClassId);
			// This scans sibling elements until one of them yields a Property. It stops early if
			// an earlier step has already failed the serialization result, or if the reader leaves
			// element content.
			while (!serializationContext.Result.Failed &&
				reader.EOF == false &&
				reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// This returns null for any tag the Property serializer or its derived serializers
				// do not recognize. The else branch treats that as an unexpected element.
				rolePlayedElement = rolePlayedSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (rolePlayedElement != null)
				{
					// Created an item of the desired types.
					DomainRoleInfo.SetRolePlayer(element as ElementLink, PersistentObjectBaseHasProperties.PropertyDomainRoleId, rolePlayedElement);
					DomainClassXmlSerializer itemSerializer = serializationContext.Directory.GetSerializer(rolePlayedElement.GetDomainClass().Id);
					// Read the XML into the item.
					itemSerializer.Read(serializationContext, rolePlayedElement, reader);
					// Only the first recognized Property is attached and read, because a link has
					// exactly one Property end. Any later sibling elements are left for the
					// caller.
					break;
				}
				else
				{
					// Unexpected type, ignore it and its contents.
					dratenixSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					// Skip moves past the whole unexpected element, including its children.
					// Without it the loop would see the same element again and never advance.
					SerializationUtilities.Skip(reader);
				}
			}
	
			// Reaching this point with null means no sibling produced a Property. The link would
			// then have no target, so it is reported as dangling instead of throwing.
			if (rolePlayedElement == null)
			{
				dratenixSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "PersistentObjectBaseHasProperties");
			}
		}
		/// <summary>
		/// Overridden method stub.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element that will have its properties set.</param>
		/// <param name="reader">XmlReader positioned on the unrecognized attribute for this element.</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
		}
		/// <summary>
		/// Read an element at the top level of the relationship element. 
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element that will have its properties set.</param>
		/// <param name="reader">XmlReader positioned on the unrecognized attribute for this element.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
		}
	
	
		/// <summary>
		/// Construct the element from the specified XmlReader and attach it to the partition.
		/// </summary>
		/// <param name="serializationContext">SerializationContext to use for reporting messages</param>
		/// <param name="reader">Xml reader</param>
		/// <param name="partition">Partition</param>
		/// <returns>ModelElement, or null if nothing could be created.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			// Arguments are validated here, because InternalTryCreateInstance dereferences them
			// without checking.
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
		/// Construct the element from the specified XmlReader and attach it to the partition.
		/// Create derived instance of PersistentObjectBaseHasProperties.
		/// </summary>
		/// <param name="serializationContext">SerializationContext to use for reporting messages</param>
		/// <param name="reader">Xml reader</param>
		/// <param name="partition">Partition</param>
		/// <returns>ElementLink</returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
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
			// The derived-only path skips the direct tag match and only consults the descendant
			// table. The result is null when the tag maps to nothing, or when the created element
			// is not an ElementLink.
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}
		/// <summary>
		/// Create an instance of a relationship of type PersistentObjectBaseHasProperties mapping to XML element type .
		/// </summary>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement newElement = null;
			while (!serializationContext.Result.Failed &&
				reader.EOF == false &&
				reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// Get the type from the XML
				string xmlElementName = reader.LocalName;
				// Create new element
				if (!derivedTypesOnly && string.Compare(xmlElementName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					newElement = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built on first use and cached per serializer instance. Reset
					// clears it, so it is rebuilt against whatever domain data directory is
					// current at the next read.
					if (derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo domainClass = null;
					// The check for a null domainClass guards the case where the lookup succeeds
					// but holds no class. Tags that are not in the table leave newElement null,
					// which tells the caller nothing was created.
					if (derivedClasses.TryGetValue(xmlElementName, out domainClass) && domainClass != null)
					{
						// The serializer registered for the derived class is asked to construct
						// the instance. That way the most specific link type for the tag is
						// created, not the base link.
						PersistentObjectBaseHasPropertiesSerializer derivedTypeSerializer = serializationContext.Directory.GetSerializer(domainClass.Id) as PersistentObjectBaseHasPropertiesSerializer;
						newElement = derivedTypeSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
				// The loop body runs at most once. The while condition serves only as a guard that
				// the reader is on an element and the result has not failed.
				break;
			}
			return newElement;
		}
		/// <summary>
		/// Construct the element from the specified XmlReader and attach it to the partition.
		/// </summary>
		/// <param name="serializationContext">SerializationContext to use for reporting messages</param>
		/// <param name="reader">Xml reader</param>
		/// <param name="partition">Partition</param>
		/// <returns>ModelElement</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			// Both ends start as placeholders because the link exists before either role player
			// has been read. The Property end is filled in later by ReadTargetRolePlayer through
			// SetRolePlayer, once its XML has produced an element.
			return new PersistentObjectBaseHasProperties(partition,
				Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(PersistentObjectBaseHasProperties.PersistentObjectBaseDomainRoleId),
				Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(PersistentObjectBaseHasProperties.PropertyDomainRoleId)
			);
		}
	
		#endregion //Read
	
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// This uses the same culture-sensitive comparison as the tag check in
			// InternalTryCreateInstance, so lookups and direct matches agree on which names are
			// equal.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo rootDomainClass = domainDataDirectory.GetDomainClass(PersistentObjectBaseHasProperties.DomainClassId);
			// AllDescendants covers every level below the root relationship, not just direct
			// subclasses. Deeper link types can therefore be created from their own tags.
			ReadOnlyCollection<DomainClassInfo> allDescendants = rootDomainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo descendant in allDescendants)
				{
					Type implementationClass = descendant.ImplementationClass;
					// Abstract classes cannot be instantiated, so no tag should map to them.
					if (!implementationClass.IsAbstract)
					{
						DomainClassXmlSerializer descendantSerializer = serializationContext.Directory.GetSerializer(descendant.Id);
						if (descendantSerializer != null)
						{
							string tagName = descendantSerializer.XmlTagName;
							// Serializers with a null or empty tag, such as this one, add no
							// entry, so reading can never create them by name.
							if (!string.IsNullOrEmpty(tagName))
							{
								// Add throws if two concrete descendants share a tag name, so tag
								// names must be unique among descendants.
								derivedClasses.Add(tagName, descendant);
							}
						}
					}
				}
			}
		}
	
		/// <summary>
		/// Construct the moniker specified in the XmlReader element and attach it to the partition.
		/// </summary>
		/// <param name="serializationContext">SerializationContext to use for reporting messages</param>
		/// <param name="reader">Xml reader</param>
		/// <param name="sourceRolePlayer">Source role player</param>
		/// <param name="relDomainClassId">Relationship id</param>
		/// <param name="partition">Partition</param>
		/// <returns>Moniker</returns>
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Links of this relationship are never referred to by name, so no moniker can be read
			// for them.
			throw new System.NotSupportedException();
		}
	
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo rootDomainClass = domainDataDirectory.GetDomainClass(PersistentObjectBaseHasProperties.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> allDescendants = rootDomainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo descendant in allDescendants)
				{
					DomainClassXmlSerializer descendantSerializer = serializationContext.Directory.GetSerializer(descendant.Id);
					if (descendantSerializer != null)
					{
						string tagName = descendantSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tagName))
						{
							derivedClassMonikers.Add(tagName, descendant);
						}
					}
				}
			}
		}
	
		/// <summary>
		/// This just writes out the xml inside the element without the associated root element, so that it can be aggregated inside the property.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Instead of writing anything, this records a message in the serialization context.
			// Each Property is stored inline under its owner, never by reference.
			global::dratenix.Dsl.dratenixSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "PersistentObjectBaseHasProperties");
		}
	
		#region Write
		/// <summary>
		/// See DomainRelationshipXmlSerializer.Write -- this isn't used
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The ModelElement to be serialized.</param>
		/// <param name="writer">The XmlWriter to write to.</param>
		/// <param name="rootElementSettings">The settings for writing the root element. Null if the element is not being written as the root of a serialization tree, and only RootxmlName != null is root.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Links are not written as standalone elements. Their content appears only inline
			// under the owning object.
			throw new System.NotSupportedException();
		}
		/// <summary>
		/// Write an element from the root of the relationship element, without the relationship element itself.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element to write, which should be an instance of RelationshipTypePropertyDomainPropertyRoleId.</param>
		/// <param name="writer">The writer to output to.</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}
		/// <summary>
		/// Write an element from the root of the relationship element, without the relationship element itself.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element to write, which should be an instance of RelationshipTypePropertyDomainPropertyRoleId.</param>
		/// <param name="writer">The writer to output to.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
		}
		#endregion //Write
		#region Utility methods to calculate qualified name & moniker qualifier
		/// <summary>
		/// Calculates qualified name using it's monikerized role player name and qualifier.
		/// </summary>
		/// <param name="directory">Serializer directory.</param>
		/// <param name="element">Element.</param>
		/// <returns>Element name prefixed with role player name and a qualifier (if any) delimited by '::'.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new global::System.ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}
			PersistentObjectBaseHasProperties link = element as PersistentObjectBaseHasProperties;
			// The link's name depends entirely on its owning object, so naming is delegated to the
			// owner's serializer. If the owner is missing, the result is an empty string.
			ModelElement rolePlayer = link.PersistentObjectBase;
			if (rolePlayer != null)
			{
				DomainClassXmlSerializer rolePlayerMonikizer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				return rolePlayerMonikizer.CalculateQualifiedName(directory, rolePlayer);;
			}
			return string.Empty;
		}
		/// <summary>
		/// Gets the fully qualified name for the specified element's monikerized role player.
		/// </summary>
		/// <param name="directory">Serializer directory</param>
		/// <param name="element">ModelElement</param>
		/// <returns>a string</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new global::System.ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}
			PersistentObjectBaseHasProperties link = element as PersistentObjectBaseHasProperties;
			// The qualifier comes from the owning object in the same way as the qualified name. It
			// is empty when the link has no owner.
			ModelElement rolePlayer = link.PersistentObjectBase;
			if (rolePlayer != null)
			{
				DomainClassXmlSerializer rolePlayerMonikizer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				return rolePlayerMonikizer.GetMonikerQualifier(directory, rolePlayer);
			}
			return string.Empty;
		}
		#endregion //Utility methods to calculate qualified name & moniker qualifier
	
		#region Serialization behavior setting overrides
		/// <summary>
		/// <see cref="SerializationBehavior.SerializesId"/>
		/// </summary>
		public override bool SerializesId { get { return false; } }
		/// <summary>
		/// <see cref="SerializationBehavior.UsesFullForm"/>
		/// </summary>
		public override bool UsesFullForm { get { return false; } }
		#endregion
	
		#region Data Members
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion //Data Members
	}
	#endregion //PersistentObjectBaseHasPropertiesSerializer serializer class
}
