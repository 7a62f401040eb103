using System;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;

namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// Serializer for domain relationship ActorHasFlowElements.
	/// </summary>
	public class ActorHasFlowElementsSerializer : DomainRelationshipXmlSerializer
	{
		#region Derived types support
		/// <summary>
		/// Reset static readonly members/transient state.
		/// </summary>
		public override void Reset()
		{
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
			base.Reset();
		}

		/// <summary>
		/// Look up table for derived types of us, keyed off tag values.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;

		/// <summary>
		/// Look up table for derived types of us, keyed off tag values.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion // Derived types support

		/// <summary>
		/// Tag name
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				return "actorHasFlowElements";
			}
		}

		/// <summary>
		/// Tag name for moniker
		/// </summary>
		public override string MonikerTagName { [DebuggerStepThrough] get { return string.Empty; } }

		/// <summary>
		/// XML Attribute name for moniker
		/// </summary>
		public override string MonikerAttributeName { [DebuggerStepThrough] get { return string.Empty; } }

		/// <summary>
		/// Read role player for FlowElement role.
		/// </summary>
		/// <param name="serializationContext">SerializationContext being used.</param>
		/// <param name="reader">Xml to read role player from.</param>
		/// <param name="element">Element being read.</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}

			if (element == null)
			{
				throw new ArgumentNullException("element");
			}

			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}

			ModelElement rolePlayerInstance = null;
			DomainClassXmlSerializer rolePlayerSerializer = serializationContext.Directory.GetSerializer(FlowElement.DomainClassId);
			// The loop reads at most one role player: it either succeeds and breaks, or reports
			// and skips one unexpected element and tries the next sibling; it also stops when the
			// context has already failed or the reader leaves element content.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Creation is tried only while no instance exists, so after one success the
				// element is not recreated on a later pass.
				if (rolePlayerInstance == null)
				{
					rolePlayerInstance = rolePlayerSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				}
				if (rolePlayerInstance != null)
				{
					// The role player is attached to the link before its own content is read, so
					// the link is complete even if reading the element body later reports errors.
					DomainRoleInfo.SetRolePlayer(element as ElementLink, ActorHasFlowElements.FlowElementDomainRoleId, rolePlayerInstance);
					// The serializer is looked up by the created element's actual class, which may
					// be a subclass of FlowElement, rather than reusing the FlowElement
					// serializer.
					DomainClassXmlSerializer actualSerializer = serializationContext.Directory.GetSerializer(rolePlayerInstance.GetDomainClass().Id);
					actualSerializer.Read(serializationContext, rolePlayerInstance, reader);
					break;
				}
				// Reaching here means the current element could not be turned into a FlowElement;
				// it is reported and skipped so the reader moves to the next sibling.
				ActivitySerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				SerializationUtilities.Skip(reader);
			}

			// No role player was found, so the link has no FlowElement end and is reported as
			// dangling rather than thrown.
			if (rolePlayerInstance == null)
			{
				ActivitySerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "actorHasFlowElements");
			}
		
		}

		/// <summary>
		/// Reads properties of the object from the serialized attribute.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">Element to fixup.</param>
		/// <param name="reader">Reader to read from.</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
		}

		/// <summary>
		/// Reads any serialized elements.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">Element to fixup.</param>
		/// <param name="reader">Reader to read from.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
		}

		/// <summary>
		/// This method tries to create instance and call oncreationComplete with some relationship fixup rules.
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="reader">reader stream</param>
		/// <param name="partition">partition element should get set to</param>
		/// <returns>The created model element</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if (partition == null)
			{
				throw new ArgumentNullException("partition");
			}

			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// This method tries to create instance and call oncreationComplete with some relationship fixup rules.
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="reader">reader stream</param>
		/// <param name="partition">partition element should get set to</param>
		/// <returns>The created model element</returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if (partition == null)
			{
				throw new ArgumentNullException("partition");
			}

			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}

		/// <summary>
		/// This method tries to create instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Reader stream.</param>
		/// <param name="partition">Partition element should get set to.</param>
		/// <param name="derivedTypesOnly">If we are handling deserialization for derived types of us.</param>
		/// <returns>The created model element.</returns>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			#region Check for derived types

			ModelElement createdElement = null;
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string tagName = reader.LocalName;
				// An exact tag match creates this link type itself, except when only derived types
				// are wanted, so a derived serializer's lookup never returns the base type.
				if (!derivedTypesOnly && String.Compare(tagName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					createdElement = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The lookup table is built lazily on first need and cleared by Reset, so it
					// is rebuilt against the directory current at the next read.
					if (derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedElement = null;
					// An unknown tag leaves createdElement null; the caller treats null as "not a
					// link of this kind".
					if (derivedClasses.TryGetValue(tagName, out derivedElement))
					{
						if (derivedElement != null)
						{
							// Every concrete descendant must have a serializer deriving from this
							// class, otherwise the assert fires and the following call fails on
							// null.
							ActorHasFlowElementsSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedElement.Id) as ActorHasFlowElementsSerializer;
							Debug.Assert(derivedSerializer != null, "Original serializer null!");
							createdElement = derivedSerializer.CreateInstance(serializationContext, reader, partition);
						}
					}
				}
				// Only the element at the reader's position is examined; the loop never advances
				// the reader and always exits on its first pass.
				break;
			}

			return createdElement;

			#endregion // Check for derived types
		}

		/// <summary>
		/// Creates an instance from the given information.
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="reader">reader stream /param>
		/// <param name="partition">partition element should get set to</param>
		/// <returns>Created link</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Both ends start as placeholders; the FlowElement end is filled by
			// ReadTargetRolePlayer after the link exists.
			RoleAssignment[] roleAssignments = new RoleAssignment[] { RoleAssignment.CreatePlaceholderRoleAssignment(ActorHasFlowElements.ActorDomainRoleId), RoleAssignment.CreatePlaceholderRoleAssignment(ActorHasFlowElements.FlowElementDomainRoleId) };
			return new ActorHasFlowElements(partition, roleAssignments);
		}


		#region Derived types support

		/// <summary>
		/// Construct the derived classes lookup table if not yet done.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Tags are matched culture-sensitively, consistent with the comparison used against
			// XmlTagName.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo relClassInfo = domainDataDirectory.GetDomainClass(ActorHasFlowElements.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> derivedClassInfos = relClassInfo.AllDescendants;
			foreach (DomainClassInfo classInfo in derivedClassInfos)
			{
				// Abstract descendants are skipped because they cannot be instantiated from a tag.
				if (!classInfo.ImplementationClass.IsAbstract)
				{
					DomainClassXmlSerializer dSerializer = serializationContext.Directory.GetSerializer(classInfo.Id);
					if (dSerializer != null)
					{
						string tagName = dSerializer.XmlTagName;
						// Classes with no tag cannot be named in XML and are left out of the
						// table.
						if (!string.IsNullOrEmpty(tagName))
						{
							// Add throws if two concrete descendants share a tag name, so tag
							// names must be unique within this hierarchy.
							derivedClasses.Add(tagName, classInfo);
						}
					}
				}
			}
		}

		#endregion //Derived types support

		/// <summary>
		/// Gets the moniker instance for the given element and deserializes
		/// the monikerized reference in to that.
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="reader">reader stream </param>
		/// <param name="sourceRolePlayer">Element to get moniker for and deserialize into.</param>
		/// <param name="relDomainClassId">Relationship class id</param>
		/// <param name="partition">partition element should get set to</param>
		/// <returns>Moniker that was created.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Links of this type are never referenced by moniker, so a moniker cannot be read
			// back.
			throw new NotSupportedException();
		}

		#region Derived types support for monikers

		/// <summary>
		/// Construct the derived classes lookup table for monikers if not yet done.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Same construction as the tag table but keyed on moniker tags and including abstract
			// classes; with this class's empty moniker tag, its own entry is never added.
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo relClassInfo = domainDataDirectory.GetDomainClass(ActorHasFlowElements.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> derivedClassInfos = relClassInfo.AllDescendants;
			foreach (DomainClassInfo classInfo in derivedClassInfos)
			{
				DomainClassXmlSerializer dSerializer = serializationContext.Directory.GetSerializer(classInfo.Id);
				if (dSerializer != null)
				{
					string tagName = dSerializer.MonikerTagName;
					if (!string.IsNullOrEmpty(tagName))
					{
						derivedClassMonikers.Add(tagName, classInfo);
					}
				}
			}
		}

		#endregion // Derived types support for monikers

		/// <summary>
		/// Writes the moniker for the specified element to the specified writer.
		/// </summary>
		/// <param name="serializationContext">SerializationContext being used</param>
		/// <param name="element">element to serialize</param>
		/// <param name="writer">Xml writer to serialize to.</param>
		/// <param name="sourceRolePlayer">Source role play for the relationship. This will be the parent of the output monikerized reference.</param>
		/// <param name="relSerializer">The serializer used to serialize the relationship.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// A reference by name is reported as a serialization message instead of being written,
			// leaving the writer unchanged.
			ActivitySerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "actorHasFlowElements");
		}

		/// <summary>
		/// Serialize a XML element for the given instance.
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="element">element to serialize</param>
		/// <param name="writer">writer to write to</param>		
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// This link is only written as part of its role players' content, never on its own.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Serialize a XML element for all properties on an instance as attributes to the parent.
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="element">element to serialize</param>
		/// <param name="writer">writer to write to</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}

		/// <summary>
		/// Write out domain properties as XmlElements if we implement multiple inheritance.
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="element">element to serialize</param>
		/// <param name="writer">writer to write to</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
		}

		/// <summary>
		/// Serializer override to monikerize role players as always as qualified names
		/// </summary>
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
			// The cast yields null for any other element type, and the next line then throws;
			// callers must pass an ActorHasFlowElements.
			ActorHasFlowElements relInstance = element as ActorHasFlowElements;
			ModelElement actor = relInstance.Actor;
			// A link without an actor has no qualified name and yields an empty string.
			if (actor != null)
			{
				DomainClassXmlSerializer rolePlayerSerializer = directory.GetSerializer(actor.GetDomainClass().Id);
				// The link takes its qualified name from its actor, so two links of the same actor
				// share one name.
				return rolePlayerSerializer.CalculateQualifiedName(directory, actor);
			}
			return string.Empty;
		}

		/// <summary>
		/// Serializer override to monikerize role players as always as qualified names
		/// </summary>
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
			ActorHasFlowElements relInstance = element as ActorHasFlowElements;
			ModelElement actor = relInstance.Actor;
			if (actor != null)
			{
				DomainClassXmlSerializer rolePlayerSerializer = directory.GetSerializer(actor.GetDomainClass().Id);
				// The qualifier likewise comes from the actor's serializer.
				return rolePlayerSerializer.GetMonikerQualifier(directory, actor);
			}
			return string.Empty;
		}

		/// <summary>
		/// Returns false if serialization should not occur. 
		/// </summary>
		public override bool SerializesId
		{
			get
			{
				// No id is written for this link, so it cannot be found by id after loading.
				return false;
			}
		}

		/// <summary>
		/// Returns false if serialization should occur in short form. 
		/// </summary>
		public override bool UsesFullForm
		{
			get
			{
				// False selects the short form of the XML output.
				return false;
			}
		}
	}

}
