/*
 * Reads and writes the XML form of FlowElement model elements and the Flow links that start at
 * them. Reading dispatches on the current tag: TryCreateInstance and TryCreateMonikerInstance look
 * the tag up in lookup tables of descendant classes, built on first use, and hand the work to that
 * class's serializer. ReadElements picks up a nested flowTo element, and each of its children
 * becomes a Flow link from the element being read. Writing mirrors this by putting every outgoing
 * Flow link inside one flowTo element. The two lookup tables are the only instance state; Reset
 * clears them so they are rebuilt on next use. Qualified names and moniker qualifiers come from
 * the element's StateGraph through that graph's own serializer.
 */
namespace dorbevo.Modelling.StateDiagrams
{
	public class FlowElementSerializer : NamedElementSerializer
	{
		/// <summary>
		/// Maps the XML tag name of each non-abstract descendant of FlowElement to its class info.
		/// It stays null until the first TryCreateInstance call builds it.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;

		/// <summary>
		/// Maps moniker tag names of FlowElement descendants to their class info. It is built on
		/// the first TryCreateMonikerInstance call and, unlike the table above, abstract classes
		/// are not filtered out.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

		public FlowElementSerializer()
		{
		}

		/// <summary>
		/// Restore the serializer to its initial state. This method is called when the serializer is returned to a
		/// DomainXmlSerializerDirectory instance.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			// Dropping both tables makes the next lookup rebuild them from the directory and
			// domain data in use at that time, instead of keeping entries from an earlier context.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}

		///<summary>The tag name used for serialization</summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Both lookup builders skip null or empty tag names, so this empty value adds no
				// entry for this class.
				return string.Empty;
			}
		}

		///<summary>The tag name used when serializing a moniker</summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}

		///<summary>The attribute that indicates a moniker</summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}

		///<summary>Deserializes the specified element</summary>
		public override void Read(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			throw new System.NotSupportedException();
		}

		/// <summary>Deserializes the element specific elements</summary>
		protected override void ReadElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			// Base elements are read first; flowTo is looked for only at the element the reader
			// stands on after that.
			base.ReadElements(serializationContext, element, reader);
			FlowElement flowElement = element as FlowElement;
			Microsoft.VisualStudio.Modeling.SerializationResult serializationResult = serializationContext.Result;
			// Nothing more is read when an earlier step failed, the input is exhausted, or the
			// reader is not on a start element, for example on an end tag.
			if ((!(serializationResult.Failed || (reader.EOF || (System.Xml.XmlNodeType.Element != reader.NodeType)))))
			{
				ReadChildElements(serializationContext, flowElement, reader);
			}
		}

		///<summary>Deserializes the child element found for this element.
		///This static method is used by FlowElementSerializer</summary>
		private static void ReadChildElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, FlowElement element, System.Xml.XmlReader reader)
		{
			Microsoft.VisualStudio.Modeling.SerializationResult serializationResult = default(Microsoft.VisualStudio.Modeling.SerializationResult);
			serializationResult = serializationContext.Result;
			// Each of these guards returns without moving the reader, so an absent or unrecognised
			// element is left for the caller.
			bool failed = serializationResult.Failed;
			if (failed)
			{
				return;
			}
			bool eOF = reader.EOF;
			if (eOF)
			{
				return;
			}
			System.Xml.XmlNodeType nodeType = reader.NodeType;
			if ((nodeType != System.Xml.XmlNodeType.Element))
			{
				return;
			}
			string localName = reader.LocalName;
			// Only a flowTo element is handled here. The comparison is case-sensitive under the
			// current culture, so a tag such as FlowTo is ignored and left unread.
			if ((string.Compare(localName, "flowTo", System.StringComparison.CurrentCulture) == 0))
			{
				// An empty flowTo holds no links; skipping it moves the reader past it without
				// creating anything.
				if (reader.IsEmptyElement)
				{
					Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					return;
				}
				// Moving into the children lets ReadFlowInstances start at the first link element.
				// The Skip that follows then steps past the rest of flowTo.
				Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
				ReadFlowInstances(serializationContext, element, reader);
				Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
			}
		}

		///<summary>Deserializes the instances found inside the Flows element
		///This static method is used by FlowElementSerializer
		///</summary>
		private static void ReadFlowInstances(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, FlowElement element, System.Xml.XmlReader reader)
		{
			// Each pass handles one child element. The loop ends once a failure is recorded or the
			// reader is no longer on a start element, for example at the closing flowTo tag.
			while ((!serializationContext.Result.Failed && (!reader.EOF && (reader.NodeType == System.Xml.XmlNodeType.Element))))
			{
				Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory = serializationContext.Directory;
				System.Guid targetDomainClassId = Flow.DomainClassId;
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer linkedElementSerializer = directory.GetSerializer(targetDomainClassId);
				// The Flow serializer tries to build a full link from the current tag. A null
				// result means the tag is not a full-form link, and the fallback below is tried.
				Flow relLink = linkedElementSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as Flow;
				if ((relLink != null))
				{
					// The source role is set to the element being read before the link's own
					// serializer reads the rest of the tag.
					Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(relLink, Flow.FlowFromDomainRoleId, element);
					// The serializer is looked up by the link's actual class, which may be a
					// descendant of Flow.
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(((Microsoft.VisualStudio.Modeling.DomainObjectInfo)relLink.GetDomainClass()).Id);
					serializer.Read(serializationContext, relLink, reader);
				}
				else
				{
					// Fallback: the tag is treated as a bare reference to a target FlowElement and
					// handled through the FlowElement serializer's moniker table.
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(FlowElement.DomainClassId);
					Microsoft.VisualStudio.Modeling.Moniker moniker = serializer.TryCreateMonikerInstance(serializationContext, reader, element, Flow.DomainClassId, element.Partition);
					if ((moniker != null))
					{
						// A message records that the full relationship form was expected, but the
						// link is still created below with the moniker as its target.
						StateDiagramsSerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(Flow));
						// For example, a child tag that only names a target gives a Flow from this
						// element to that moniker.
						new dorbevo.Modelling.StateDiagrams.Flow(element.Partition, new Microsoft.VisualStudio.Modeling.RoleAssignment[] { new Microsoft.VisualStudio.Modeling.RoleAssignment(Flow.FlowFromDomainRoleId, element), new Microsoft.VisualStudio.Modeling.RoleAssignment(Flow.FlowToDomainRoleId, moniker) });
						Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
					else
					{
						// A tag that is neither a link nor a reference is skipped so the loop
						// advances instead of visiting it again.
						Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		///<summary>Creates an instance of the derived class whose tag the reader is on, or null.</summary>
		public override Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// The result stays null on failure, at end of input, on a non-element node, or when
			// the tag is not in the table.
			Microsoft.VisualStudio.Modeling.ModelElement instance = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// The table is built once, on first use, from the partition's domain data, and
				// stays until Reset.
				if (this.derivedClasses == null)
				{
					this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
				}
				Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo = null;
				// The tag must belong to a concrete descendant found in the table. Creation is
				// then delegated to that descendant's serializer.
				if (this.derivedClasses.TryGetValue(reader.LocalName, out derivedClassInfo) && derivedClassInfo != null)
				{
					FlowElementSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as FlowElementSerializer;
					instance = serializer.CreateInstance(serializationContext, reader, partition);
				}
			}
			return instance;
		}

		///<summary>Creates an instance of the element being deserialized.
		///To be implemented by derived classes
		///</summary>
		protected override Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// On this class the call throws, which is why TryCreateInstance forwards to the
			// serializer found in the lookup table.
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Constructs the lookup table keyed by XmlTagName with values as DomainClassInfo instances of 
		/// domain classes that have the XmlTagName as the name of the domain class.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="domainDataDirectory">DomainDataDirectory instance</param>
		private void ConstructDerivedClassesLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// Keys compare under the current culture, like the flowTo tag check. Two descendants
			// with the same tag name make Add throw ArgumentException.
			this.derivedClasses = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			Microsoft.VisualStudio.Modeling.DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(FlowElement.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedDomainClasses = classInfo.AllDescendants;
			if ((derivedDomainClasses != null))
			{
				System.Collections.Generic.IEnumerator<Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedDomainClasses_enu = derivedDomainClasses.GetEnumerator();
				try
				{
					while (derivedDomainClasses_enu.MoveNext())
					{
						Microsoft.VisualStudio.Modeling.DomainClassInfo derivedDomainClass = derivedDomainClasses_enu.Current;
						System.Type implementationClassType = derivedDomainClass.ImplementationClass;
						// Abstract classes are left out because no instance of them can be created
						// from a tag.
						if ((!implementationClassType.IsAbstract))
						{
							Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(((Microsoft.VisualStudio.Modeling.DomainObjectInfo)derivedDomainClass).Id);
							if ((derivedClassSerializer != null))
							{
								string tagName = derivedClassSerializer.XmlTagName;
								// Serializers with a null or empty tag name add no entry, so their
								// tags are never matched.
								if ((!System.String.IsNullOrEmpty(tagName)))
								{
									derivedClasses.Add(tagName, derivedDomainClass);
								}
							}
						}
					}
				}
				finally
				{
					if ((derivedDomainClasses_enu != null))
					{
						derivedDomainClasses_enu.Dispose();
					}
				}
			}
		}

		///<summary>Creates a moniker for an element
		///Normally this method should not be called directly
		///</summary>
		public override Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			if ((serializationContext == null))
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			if ((reader == null))
			{
				throw new System.ArgumentNullException("reader");
			}
			if ((sourceRolePlayer == null))
			{
				throw new System.ArgumentNullException("sourceRolePlayer");
			}
			if ((partition == null))
			{
				throw new System.ArgumentNullException("partition");
			}

			Microsoft.VisualStudio.Modeling.Moniker moniker = null;

			Microsoft.VisualStudio.Modeling.SerializationResult serializationResult = serializationContext.Result;

			// These are the same guards as in TryCreateInstance: failure, end of input or a
			// non-element node give a null moniker.
			if (!((serializationResult.Failed || (reader.EOF || (System.Xml.XmlNodeType.Element != reader.NodeType)))))
			{
				string localName = reader.LocalName;

				if ((this.derivedClassMonikers == null))
				{
					ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
				}

				Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = null;

				// An unknown moniker tag gives null, and ReadFlowInstances then skips that child
				// element.
				if (((this.derivedClassMonikers.TryGetValue(localName, out domainClass)
								&& (domainClass != null))))
				{
					FlowElementSerializer derivedSerializer = serializationContext.Directory.GetSerializer(((Microsoft.VisualStudio.Modeling.DomainObjectInfo)domainClass).Id) as FlowElementSerializer;

					// CreateMonikerInstance runs on the derived serializer, so the
					// MonikerAttributeName it reads is that serializer's value.
					moniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
			}

			return moniker;
		}

		///<summary>Creates a moniker for an element</summary>
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			StateDiagramsSerializationHelper helper = StateDiagramsSerializationHelper.Instance;

			// The reference text is read from the attribute named by this serializer's
			// MonikerAttributeName.
			string qualifiedName = helper.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);

			// A missing or empty reference is reported and gives null, which ReadFlowInstances
			// treats as a tag to skip.
			if ((string.IsNullOrEmpty(qualifiedName)))
			{
				StateDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);

				return null;
			}

			Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relserializer = serializationContext.Directory.GetSerializer(relDomainClassId) as Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer;

			// The relationship serializer turns the qualified name into a moniker aimed at a
			// FlowElement in the store, with the source element passed in as context.
			Microsoft.VisualStudio.Modeling.Moniker moniker = relserializer.MonikerizeReference(serializationContext, sourceRolePlayer, FlowElement.DomainClassId, qualifiedName, partition.Store);

			// The moniker records where in the file its reference was read. Line and column are
			// set only when the reader implements IXmlLineInfo.
			moniker.Location = serializationContext.Location;
			System.Xml.IXmlLineInfo lineInfoReader = reader as System.Xml.IXmlLineInfo;
			if ((lineInfoReader != null))
			{
				moniker.Line = lineInfoReader.LineNumber;
				moniker.Column = lineInfoReader.LinePosition;
			}

			return moniker;
		}

		/// <summary>
		/// Constructs the lookup table keyed by MonikerTagName with values as DomainClassInfo instances of 
		/// domain classes that have the MonikerTagName as the name of the domain class.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory instance.</param>
		private void ConstructDerivedClassMonikersLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// This table is built like the tag table, except that abstract classes are kept. A
			// moniker tag may therefore map to an abstract class, whose serializer then builds the
			// moniker.
			this.derivedClassMonikers = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			Microsoft.VisualStudio.Modeling.DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(FlowElement.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedDomainClasses = classInfo.AllDescendants;
			if ((derivedDomainClasses != null))
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedDomainClass in derivedDomainClasses)
				{
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(((Microsoft.VisualStudio.Modeling.DomainObjectInfo)derivedDomainClass).Id);
					if ((derivedClassSerializer != null))
					{
						string monikerTagName = derivedClassSerializer.MonikerTagName;
						if ((!System.String.IsNullOrEmpty(monikerTagName)))
						{
							derivedClassMonikers.Add(monikerTagName, derivedDomainClass);
						}
					}
				}
			}
		}

		///<summary>Writes xml moniker for the specified element to an xml tag</summary>
		public override void WriteMoniker(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			// No moniker is written here; instead a message is reported through the context.
			StateDiagramsSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "FlowElement");
		}

		///<summary>Serializes the specified element</summary>
		public override void Write(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			throw new System.NotSupportedException();
		}

		/// <summary>Serializes the element specific elements</summary>
		protected override void WriteElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{
			// Base elements are written first, in the same order ReadElements reads them back.
			base.WriteElements(serializationContext, element, writer);
			FlowElement flowElement = element as FlowElement;
			Microsoft.VisualStudio.Modeling.SerializationResult serializationResult = serializationContext.Result;
			if ((!(serializationResult.Failed)))
			{
				WriteChildElements(serializationContext, flowElement, writer);
			}
		}

		///<summary>Serializes the child elements found for this element.
		///This static methods is shared by FlowElementSerializer</summary>
		private static void WriteChildElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, FlowElement element, System.Xml.XmlWriter writer)
		{
			// Links are fetched before the failure check. When there are none, no flowTo wrapper
			// is written at all.
			System.Collections.ObjectModel.ReadOnlyCollection<Flow> relLinks = Flow.GetLinksToFlowTo(element);
			Microsoft.VisualStudio.Modeling.SerializationResult serializationResult = serializationContext.Result;
			bool failed = serializationResult.Failed;
			if ((!failed))
			{
				// Example: an element with three outgoing flows writes one flowTo element holding
				// three link elements. With zero flows nothing is written, and reading finds no
				// flowTo.
				if ((relLinks.Count > 0))
				{
					writer.WriteStartElement("flowTo");
					foreach (Flow relLink in relLinks)
					{
						// On failure the loop stops early, but WriteEndElement still closes the
						// wrapper.
						if (serializationContext.Result.Failed)
						{
							break;
						}
						// Each link is written by the serializer of its own class, which may be a
						// descendant of Flow.
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(((Microsoft.VisualStudio.Modeling.DomainObjectInfo)relLink.GetDomainClass()).Id);
						serializer.Write(serializationContext, relLink, writer);
					}
					writer.WriteEndElement();
				}
			}
		}

		/// <summary>
		/// The result combines the element's Name with its StateGraph's qualified name, using one
		/// of three format strings. With no StateGraph, or a graph name that comes back null or
		/// empty, only the name is formatted with UnresolvedReferenceLocalName. A fully qualified
		/// graph name uses FullyQualifiedScope, and any other graph name uses
		/// ScopeNotFullyQualified.
		/// </summary>
		public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			if ((directory == null))
			{
				throw new System.ArgumentNullException("");
			}

			if ((element == null))
			{
				throw new System.ArgumentNullException("");
			}

			FlowElement flowElementInstance = element as FlowElement;

			string name = flowElementInstance.Name;

			string stateGraphRefElementId = null;

			Microsoft.VisualStudio.Modeling.ModelElement stateGraphRefElement = flowElementInstance.StateGraph;

			if ((stateGraphRefElement != null))
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer stateGraphRefElementRefSerializer = directory.GetSerializer(((Microsoft.VisualStudio.Modeling.DomainObjectInfo)(stateGraphRefElement.GetDomainClass())).Id);

				// The call goes through the graph's own serializer, so the scope is computed by
				// whatever rules that graph's class uses.
				stateGraphRefElementId = stateGraphRefElementRefSerializer.CalculateQualifiedName(directory, stateGraphRefElement);
			}

			if (((stateGraphRefElementId == null)
							|| (stateGraphRefElementId.Length == 0)))
			{
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, StateDiagramsSerializationBehaviorSerializationMessages.UnresolvedReferenceLocalName, name);
			}
			else if ((Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.IsFullyQualified(stateGraphRefElementId)))
			{
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, StateDiagramsSerializationBehaviorSerializationMessages.FullyQualifiedScope, stateGraphRefElementId, name);
			}
			else
			{
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, StateDiagramsSerializationBehaviorSerializationMessages.ScopeNotFullyQualified, stateGraphRefElementId, name);
			}
		}

		///<summary>@inheritDoc, see DomainClassXmlSerializer.GetMonikerQualifier()</summary>
		public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			if ((directory == null))
			{
				throw new System.ArgumentNullException("");
			}
			if ((element == null))
			{
				throw new System.ArgumentNullException("");
			}
			FlowElement flowElementInstance = element as FlowElement;
			// The qualifier comes entirely from the StateGraph; the element's own name plays no
			// part.
			Microsoft.VisualStudio.Modeling.ModelElement stateGraphRefElement = flowElementInstance.StateGraph;
			if ((stateGraphRefElement != null))
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer stateGraphRefElementRefSerializer = directory.GetSerializer(((Microsoft.VisualStudio.Modeling.DomainObjectInfo)(stateGraphRefElement.GetDomainClass())).Id);
				return stateGraphRefElementRefSerializer.GetMonikerQualifier(directory, stateGraphRefElement);
			}

			// An element with no StateGraph gets an empty qualifier.
			return string.Empty;
		}
	}
}
#pragma warning restore 1591
