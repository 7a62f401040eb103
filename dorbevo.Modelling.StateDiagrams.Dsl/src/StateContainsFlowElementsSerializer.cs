namespace dorbevo.Modelling.StateDiagrams
{
	#region Using directives

	using System;
	using System.Xml;
	using System.Globalization;
	using System.Collections.Generic;
	using Microsoft.VisualStudio.Modeling;

	#endregion


	/// <summary>
	/// Serializer for StateContainsFlowElements DomainRelationship.
	/// </summary>
	public class StateContainsFlowElementsSerializer : DomainRelationshipXmlSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#region Constructors

		//===========================================================================================
		/// <summary>
		/// Serializer for StateContainsFlowElements DomainRelationship.
		/// </summary>
		public StateContainsFlowElementsSerializer()
		{
		}

		#endregion

		#region Overriden Methods
		public override void Reset()
		{
			base.Reset();
			// Dropping both caches forces them to be rebuilt from the directory on next use, so no
			// stale class info is carried between loads.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}
		#endregion

		//=======================================================================================
		#region Constants
		#endregion
		#region Overriden Properties
		public override string XmlTagName { get { return "StateContainsFlowElements"; } }
		/// <summary>
		/// Both moniker names are empty because this relationship has no moniker form. The lookup
		/// table in ConstructDerivedClassMonikersLookupTable skips empty names.
		/// </summary>
		public override string MonikerTagName { get { return string.Empty; } }
		public override string MonikerAttributeName { get { return string.Empty; } }
		#endregion

		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (element == null) throw new ArgumentNullException("element");
			if (reader == null) throw new ArgumentNullException("reader");

			Moniker targetMoniker = null;
			DomainClassXmlSerializer targetMonikerSerializer = serializationContext.Directory.GetSerializer(FlowElement.DomainClassId);
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Each child element gets one try at resolving to a FlowElement moniker relative
				// to the owning State. The first one that resolves becomes the target role player
				// and ends the loop.
				targetMoniker = targetMonikerSerializer.TryCreateMonikerInstance(serializationContext, reader, ((StateContainsFlowElements)element).State, StateContainsFlowElements.DomainClassId, element.Partition);
				if (targetMoniker != null)
				{
					DomainRoleInfo.SetRolePlayerMoniker(element as ElementLink, StateContainsFlowElements.FlowElementDomainRoleId, targetMoniker);
					SerializationUtilities.Skip(reader);
					break;
				}
				else
				{
					// A child that doesn't resolve is reported and skipped, and the loop moves on
					// to the next sibling. Scanning stops early once the context has recorded a
					// failure.
					StateDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					SerializationUtilities.Skip(reader);
				}
			}
			// Reached when no child resolved, either because the loop saw no element or because
			// every entry was rejected. The link is then reported as dangling, with its target
			// role unset.
			if (targetMoniker == null)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "FlowElement");
			}
		}

		#region Read XML methods
		/// <summary>
		/// Load properties from attributes.
		/// </summary>
		/// <param name="serializationContext">SerializationContext object</param>
		/// <param name="element">target element.</param>
		/// <param name="reader">XmlReader object.</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
		}
		/// <summary>
		/// Load elements.
		/// </summary>
		/// <param name="serializationContext">SerializationContext object</param>
		/// <param name="element">target element.</param>
		/// <param name="reader">XmlReader object.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
		}
		/// <summary>
		/// Try to create element.
		/// </summary>
		/// <param name="serializationContext">SerializationContext object</param>
		/// <param name="reader">XmlReader object</param>
		/// <param name="partition">Target partition</param>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (reader == null) throw new ArgumentNullException("reader");
			if (partition == null) throw new ArgumentNullException("partition");

			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}
		/// <summary>
		/// Try to create derived element.
		/// </summary>
		/// <param name="serializationContext">SerializationContext object</param>
		/// <param name="reader">XmlReader object</param>
		/// <param name="partition">Target partition</param>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (reader == null) throw new ArgumentNullException("reader");
			if (partition == null) throw new ArgumentNullException("partition");

			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}
		/// <summary>
		/// Internal method to try to create derived element.
		/// </summary>
		/// <param name="serializationContext">SerializationContext object</param>
		/// <param name="reader">XmlReader object</param>
		/// <param name="partition">Target partition</param>
		/// <param name="derivedTypesOnly">Specifies to create only derived type instances</param>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement element = null;
			while (serializationContext.Result.Failed == false)
			{
				if (!reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					string elementName = reader.LocalName;
					// When derivedTypesOnly is true, the relationship's own tag is skipped and
					// only tags registered for concrete descendants can create an instance. This
					// lets TryCreateDerivedInstance ignore the base type.
					if (!derivedTypesOnly && string.Compare(elementName, XmlTagName, StringComparison.CurrentCulture) == 0)
					{
						element = CreateInstance(serializationContext, reader, partition);
					}
					else
					{
						// The lookup table is built lazily on first use and cached on this
						// serializer. Reset clears it, so it is rebuilt against the next
						// directory.
						if (this.derivedClasses == null)
						{
							ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
						}
						DomainClassInfo concreteClassInfo = null;
						// An unknown tag leaves element null, so the caller gets null rather than
						// an error.
						if (this.derivedClasses.TryGetValue(elementName, out concreteClassInfo))
						{
							if (concreteClassInfo != null)
							{
								// The serializer registered for the concrete class is cast to this
								// type, so it creates the subtype through its own CreateInstance
								// override.
								StateContainsFlowElementsSerializer serializer =
									serializationContext.Directory.GetSerializer(concreteClassInfo.Id) as
									StateContainsFlowElementsSerializer;

								element = serializer.CreateInstance(serializationContext, reader, partition);
							}
						}
					}
				}
				// The while loop exists only to check for failure once. This break means it never
				// runs more than one pass, so each call inspects exactly one XML element.
				break;
			}
			return element;
		}
		/// <summary>
		/// Create instance for StateContainsFlowElements
		/// </summary>
		/// <param name="serializationContext">SerializationContext object</param>
		/// <param name="reader">XmlReader object</param>
		/// <param name="partition">Target partition</param>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Both role players start as placeholders. The State side is filled in by the
			// enclosing element, and the FlowElement side is filled in later by
			// ReadTargetRolePlayer through a moniker.
			RoleAssignment[] roles =
				new RoleAssignment[]{
				RoleAssignment.CreatePlaceholderRoleAssignment(StateContainsFlowElements.StateDomainRoleId),
				RoleAssignment.CreatePlaceholderRoleAssignment(StateContainsFlowElements.FlowElementDomainRoleId),
				};

			return new StateContainsFlowElements(partition, roles);
		}
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Tag names are matched with current-culture comparison, the same rule used in
			// InternalTryCreateInstance. Keeping the two consistent matters when a lookup has to
			// succeed.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(StateContainsFlowElements.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> concreteTypes = domainClass.AllDescendants;
			if (concreteTypes != null)
			{
				foreach (DomainClassInfo classInfo in concreteTypes)
				{
					Type t = classInfo.ImplementationClass;
					// Abstract descendants can't be instantiated, so they are left out of the
					// table.
					if (t.IsAbstract) continue;//not a concrete type
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(classInfo.Id);
					if (serializer != null)
					{
						string tagName = serializer.XmlTagName;
						if (!string.IsNullOrEmpty(tagName))
						{
							// Dictionary.Add throws if two concrete descendants report the same
							// XML tag name.
							this.derivedClasses.Add(tagName, classInfo);
						}
					}
				}
			}
		}
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, System.Guid relDomainClassId, Partition partition)
		{
			// Links of this relationship are never referenced by moniker, so no moniker can be
			// created for one.
			throw new NotSupportedException();
		}
		/// <summary>
		/// This builds the moniker-tag table the same way as the class table, but it does not
		/// filter out abstract types.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(StateContainsFlowElements.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> concreteTypes = domainClass.AllDescendants;
			if (concreteTypes != null)
			{
				foreach (DomainClassInfo classInfo in concreteTypes)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(classInfo.Id);
					if (serializer != null)
					{
						string monikerTagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							this.derivedClassMonikers.Add(monikerTagName, classInfo);
						}
					}
				}
			}
		}


		/// <summary>
		/// Serialize reference using moniker.
		/// </summary>
		/// <param name="serializationContext">SerializationContext object.</param>
		/// <param name="element">Target element.</param>
		/// <param name="writer">XmlWriter object.</param>
		/// <param name="sourceRolePlayer">Source rolePlayer.</param>
		/// <param name="relSerializer">Relationship serializer.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element,
			XmlWriter writer,
			ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Writing a moniker only reports an error through the serialization messages. Nothing
			// is written to the XML.
			StateDiagramsSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "StateContainsFlowElements");
		}

		/// <summary>
		/// Serialize element to xml writer.
		/// </summary>
		/// <param name="serializationContext">SerializationContext object</param>
		/// <param name="element">Target element</param>
		/// <param name="writer">XmlWriter object</param>
		/// <param name="rootElementSettings">Root element setting.</param>
		public override void Write(SerializationContext serializationContext,
			ModelElement element,
			XmlWriter writer,
			RootElementSettings rootElementSettings)
		{
			// The link is not written as a standalone element through this entry point.
			throw new NotSupportedException();
		}

		#region Write Xml methods
		/// <summary>
		/// Write attributes.
		/// </summary>
		/// <param name="serializationContext">SerializationContext object</param>
		/// <param name="element">target element.</param>
		/// <param name="writer">XmlWriter object.</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}
		/// <summary>
		/// Write elements.
		/// </summary>
		/// <param name="serializationContext">SerializationContext object</param>
		/// <param name="element">target element.</param>
		/// <param name="writer">XmlWriter object.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
		}

		#endregion
		#endregion // Write Methods

		#region Misc
		/// <summary>
		/// Calculate namespace-qualified name for this serializer
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory object</param>
		/// <param name="element">Target element</param>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null) throw new ArgumentNullException("directory");
			if (element == null) throw new ArgumentNullException("element");

			//Calculate the qualified name based on DomainModel.
			StateContainsFlowElements customConnection = element as StateContainsFlowElements;
			// The qualified name comes from the source State. If element is not a
			// StateContainsFlowElements, the cast yields null and this line throws
			// NullReferenceException.
			ModelElement sourceRolePlayer = customConnection.State;
			if (sourceRolePlayer != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				return serializer.CalculateQualifiedName(directory, sourceRolePlayer);
			}
			// A link with no State gets an empty qualified name.
			return string.Empty;
		}
		/// <summary>
		/// Calculate qualifier for this serializer to create moniker for this element
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory object</param>
		/// <param name="element">Target element</param>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null) throw new ArgumentNullException("directory");
			if (element == null) throw new ArgumentNullException("element");

			//Calculate the qualifier based on DomainModel.
			StateContainsFlowElements customConnection = element as StateContainsFlowElements;
			// The moniker qualifier is taken from the source State, so links share their owner's
			// scope.
			ModelElement sourceRolePlayer = customConnection.State;
			if (sourceRolePlayer != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, sourceRolePlayer);
			}
			// A link with no State gets an empty qualifier.
			return string.Empty;
		}

		/// <summary>
		/// Creates a moniker for a reference to a custom reference-type property.
		/// </summary>
		public override Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
		{
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (sourceElement == null) throw new ArgumentNullException("sourceElement");
			// An empty moniker string is rejected with ArgumentNullException, the same as null.
			if (string.IsNullOrEmpty(monikerString)) throw new ArgumentNullException("monikerString");
			if (store == null) throw new ArgumentNullException("store");

			MonikerKey monikerKey = null;
			// A fully qualified moniker is used unchanged. Otherwise it is prefixed with the
			// source element's qualifier. For example, qualifier "A" and moniker "b" give the key
			// "A/b".
			if (SimpleMonikerResolver.IsFullyQualified(monikerString))
			{
				monikerKey = new MonikerKey(monikerString, StateContainsFlowElements.DomainClassId, domainClassId, store);
			}
			else
			{
				DomainClassXmlSerializer sourceElementSerializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				string qualifier = sourceElementSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				// The format string is culture-formatted, but with two string arguments the result
				// is just the two joined by a slash.
				monikerKey = new MonikerKey(string.Format(CultureInfo.CurrentCulture, "{0}/{1}", qualifier, monikerString), StateContainsFlowElements.DomainClassId, domainClassId, store);
			}
			return new Moniker(monikerKey, store);
		}

		/// <summary>
		/// Helper tag name to define whether this serializer uses Id or not
		/// </summary>
		public override bool SerializesId { get { return false; } }
		/// <summary>
		/// Helper tag name to define whether this serializer uses full form of tagName or not
		/// </summary>
		public override bool UsesFullForm { get { return false; } }

		#region Private section
		#endregion
		#endregion
	}
}
