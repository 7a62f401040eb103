/*
 * Reads and writes StateGraph model elements as XML through the Visual Studio modelling
 * serialization framework. Writing emits the root tag, the TargetClass attribute and extensions,
 * then two XmlSerializer lists (defined stereotypes, then extensible property values), then one
 * wrapper element each for embedded comments and flow elements. Reading takes the two lists before
 * any child elements, so both sides must keep the same order. Children are created through the
 * serializer directory: a tag is tried first as an embedded element and then as a relationship
 * link, and tags of concrete subclasses are resolved through a lazily built lookup table that
 * Reset discards. Qualified names and moniker qualifiers are built by walking up the embedding
 * chain.
 */
namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// XML serializer for StateGraph instances.
	/// </summary>
	public class StateGraphSerializer : NamedElementSerializer
	{
		
		/// <summary>
		/// Maps the XML tag names of concrete StateGraph subclasses to their domain class info. It
		/// stays null until TryCreateInstance first meets a tag other than this class's own, and
		/// Reset sets it back to null so the next read rebuilds it.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses = null;
		
		/// <summary>
		/// Maps the moniker tag names of StateGraph descendants to their domain class info; Reset
		/// clears it along with derivedClasses.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers = null;
		
		/// <summary>
		/// Serializes the list returned by GetExtensiblePropertyInstanceValues. XmlSerializer
		/// writes a List&lt;T&gt; as one element whose children are the items.
		/// </summary>
		private System.Xml.Serialization.XmlSerializer customExtensiblePropertySerializer = new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Generic.List<ExtensiblePropertyInstance>));
		
		/// <summary>
		/// Serializes the graph's defined stereotypes. On both write and read it runs before
		/// customExtensiblePropertySerializer, so the stereotype list always comes first.
		/// </summary>
		private System.Xml.Serialization.XmlSerializer customSerializer = new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Generic.List<StereoType>));
		
		/// <summary>
		/// Writes both lists at the writer's current position, inside the start tag that Write
		/// opened. The element must be a StateGraph that also implements
		/// IExtensiblePropertiesObject, because both as-casts are dereferenced without a null
		/// check.
		/// </summary>
		private void WriteExtensiblePropertyValues(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			System.Collections.Generic.List<StereoType> stereoTypes = (element as StateGraph).DefinedStereoTypesAsList;
			customSerializer.Serialize(writer, stereoTypes);
			customExtensiblePropertySerializer.Serialize(writer, (element as IExtensiblePropertiesObject).GetExtensiblePropertyInstanceValues());
		}
		
		/// <summary>
		/// Reads the two lists in the order that WriteExtensiblePropertyValues writes them. Each
		/// list is applied only when its deserialization succeeds. An exception is caught and
		/// discarded, and the matching part of the element is left as it was.
		/// </summary>
		private void ReadExtensiblePropertyValues(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			System.Collections.Generic.List<StereoType> stereo = null;
			try
			{
				object obj = customSerializer.Deserialize(reader);
				System.Collections.Generic.List<StereoType> stereoTypes = ((System.Collections.Generic.List<StereoType>)(obj));
				stereo = stereoTypes;
			}
			catch (System.Exception)
			{
			}
			// Null here means the stereotype list could not be read, so the element keeps its
			// current stereotypes instead of having them cleared.
			if (stereo != null)
			{
				(element as StateGraph).DefinedStereoTypesAsList = stereo;
			}
			System.Collections.Generic.List<ExtensiblePropertyInstance> list = null;
			try
			{
				// Deserialize already leaves the reader after the property list; only whitespace is
				// skipped so the following child element reading starts on the next element; if
				// deserialization throws, this is skipped too.
				list = ((System.Collections.Generic.List<ExtensiblePropertyInstance>)(customExtensiblePropertySerializer.Deserialize(reader)));
				reader.MoveToContent();
			}
			catch (System.Exception)
			{
			}
			// Property values are replaced only when a list was read; if the read failed, the
			// element keeps what it already holds.
			if ((list != null))
			{
				(element as IExtensiblePropertiesObject).SetExtensiblePropertyInstanceValues(list);
			}
		}
		
		/// <summary>
		/// Resets the serializer.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			// Dropping the cached tables makes the next TryCreateInstance rebuild derivedClasses
			// from the domain data directory of that call's partition.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}
		
		/// <summary>
		/// Gets the XmlTagName localizable resource associated with this StateGraphSerializer.
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// The tag comes from localizable resources. TryCreateInstance, Write and the
				// derived-class table all follow whatever value the resource holds.
				return global::dorbevo.Modelling.StateDiagrams.DslModeling.stateDiagramsSerializationResx.GetString("StateGraphXmlTag");
			}
		}
		
		/// <summary>
		/// Gets the MonikerTagName localizable resource associated with this StateGraphSerializer.
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// Element name that WriteMoniker writes for a reference to a StateGraph.
				return global::dorbevo.Modelling.StateDiagrams.DslModeling.stateDiagramsSerializationResx.GetString("StateGraphMonikerXmlTag");
			}
		}
		
		/// <summary>
		/// Gets the MonikerAttributeName localizable resource associated with this StateGraphSerializer.
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// Attribute name that CreateMonikerInstance reads and WriteMoniker writes. It
				// comes from the common metadata resources, not the serialization resources.
				return global::dorbevo.Modelling.StateDiagrams.DslModeling.stateDiagramsCommonMetadata.GetString("StateGraphMonikerAttributeName");
			}
		}
		
		/// <summary>
		/// Reads attributes of the element.
		/// </summary>
		protected override void ReadPropertiesFromAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			// Base attributes are read first. TargetClass is examined only if nothing has failed
			// so far.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			StateGraph uiObj = ((StateGraph)(element));
			{
				if ((serializationContext.Result.Failed == false))
				{
					string attribute = global::dorbevo.Modelling.StateDiagrams.StateDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "TargetClass");
					// A missing attribute leaves TargetClass at the default set by CreateInstance.
					// WritePropertiesAsAttributes omits the attribute for null or empty values, so
					// those values read back as the default.
					if ((attribute != null))
					{
						string targetClass;
						if (Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue(serializationContext, attribute, out targetClass))
						{
							uiObj.TargetClass = targetClass;
						}
						else
						{
							// A value that TryGetValue cannot convert is reported through the
							// serialization messages and is not assigned.
							global::dorbevo.Modelling.StateDiagrams.StateDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "TargetClass", typeof(string), attribute);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Reads child elements of the element
		/// </summary>
		protected override void ReadElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			// The stereotype and property lists are read first because Write emits them before
			// WriteElements. Reordering either side would hand these deserializers the wrong
			// element.
			this.ReadExtensiblePropertyValues(serializationContext, element, reader);
			base.ReadElements(serializationContext, element, reader);
			StateGraph uiObj = ((StateGraph)(element));
			{
				// Child elements are read only when the reader is on a start element. For a graph
				// with no content, or at an end tag, nothing more is consumed.
				if (((serializationContext.Result.Failed == false) 
							&& ((reader.EOF == false) 
							&& (reader.NodeType == System.Xml.XmlNodeType.Element))))
				{
					ReadChildElements(serializationContext, uiObj, reader);
				}
			}
		}
		
		/// <summary>
		/// Reads the child elements of a root tag or of the targetUIContainerTag
		/// </summary>
		private static void ReadChildElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, StateGraph element, System.Xml.XmlReader reader)
		{
			// Read is called until a child of the root is read or until there are there were problems reading the file.
			do
			{
				// Each pass handles one wrapper element, and continue jumps to the while test. For
				// example, a StateGraphHasComments wrapper followed by a StateGraphHasFlowElements
				// wrapper is read in one call. Any other tag makes the method return with the
				// reader left on that tag for the caller.
				string name = reader.LocalName;
				if ((string.Compare(name, "StateGraphHasComments", System.StringComparison.Ordinal) == 0))
				{
					// An empty wrapper such as <StateGraphHasComments /> has no children, so it is
					// skipped without calling the instance reader.
					if (reader.IsEmptyElement)
					{
						Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
					else
					{
						// The instance loop must start on the first child. The Skip that follows
						// moves on from where that loop stopped, so the wrapper's next sibling can
						// be examined.
						Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
						ReadStateGraphHasCommentsInstances(serializationContext, element, reader);
						Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
					continue;
				}
				if ((string.Compare(name, "StateGraphHasFlowElements", System.StringComparison.Ordinal) == 0))
				{
					if (reader.IsEmptyElement)
					{
						Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
					else
					{
						Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
						ReadStateGraphHasFlowElementsInstances(serializationContext, element, reader);
						Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
					continue;
				}
				// An unrecognised tag is not consumed here.
				return;
			}
			while ((serializationContext.Result.Failed == false && reader.EOF == false && reader.NodeType == System.Xml.XmlNodeType.Element));
		}
		
		/// <summary>
		/// Each child tag is first offered to the Comment serializer as an embedded element (short
		/// form). If that yields no Comment, the tag is offered to the StateGraphHasComments
		/// serializer as a link element (long form). If neither recognises it, it is skipped. The
		/// loop stops at the first failure, at end of input, or on a non-element node such as the
		/// wrapper's end tag.
		/// </summary>
		private static void ReadStateGraphHasCommentsInstances(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, StateGraph element, System.Xml.XmlReader reader)
		{
			// Read is called until a child of the domain class container is read or until there are there were problems reading the file.
			do
			{
				Comment newInstance = serializationContext.Directory.GetSerializer(Comment.DomainClassId).TryCreateInstance(serializationContext, reader, element.Partition) as Comment;
				if ((newInstance != null))
				{
					// Adding to Comments embeds the new comment in this graph before its own
					// content is read.
					element.Comments.Add(newInstance);
					
					// The serializer is chosen by the instance's actual domain class rather than
					// Comment, so a derived comment type reads its own properties.
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(newInstance.GetDomainClass().Id);
					serializer.Read(serializationContext, newInstance, reader);
				}
				else
				{
					Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relationshipInstanceSerializer = (serializationContext.Directory.GetSerializer(dorbevo.Modelling.StateDiagrams.StateGraphHasComments.DomainClassId) as Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer);
					System.Type relInstClassType = typeof(dorbevo.Modelling.StateDiagrams.StateGraphHasComments);
					dorbevo.Modelling.StateDiagrams.StateGraphHasComments newRelInst = (relationshipInstanceSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as dorbevo.Modelling.StateDiagrams.StateGraphHasComments);
					if ((newRelInst != null))
					{
						// A link of exactly StateGraphHasComments is written in short form by
						// WriteChildElements, so finding it in long form raises a message. The
						// link is still attached and read. Only derived link types are expected in
						// long form.
						if ((newRelInst.GetType() == relInstClassType))
						{
							global::dorbevo.Modelling.StateDiagrams.StateDiagramsSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(dorbevo.Modelling.StateDiagrams.StateGraphHasComments));
						}
						// The graph end of the link is set to this element before the link's own
						// content is read.
						Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(newRelInst, dorbevo.Modelling.StateDiagrams.StateGraphHasComments.StateGraphDomainRoleId, element);
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializerForNewRelInst = serializationContext.Directory.GetSerializer(newRelInst.GetDomainClass().Id);
						serializerForNewRelInst.Read(serializationContext, newRelInst, reader);
					}
					else
					{
						// Skipping an unknown child keeps the loop aligned on the next sibling.
						Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
				}
			}
			while ((serializationContext.Result.Failed == false && reader.EOF == false && reader.NodeType == System.Xml.XmlNodeType.Element));
		}
		
		/// <summary>
		/// Same scheme as the comment reader, with FlowElement as the embedded type and
		/// StateGraphHasFlowElements as the link type.
		/// </summary>
		private static void ReadStateGraphHasFlowElementsInstances(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, StateGraph element, System.Xml.XmlReader reader)
		{
			// Read is called until a child of the domain class container is read or until there are there were problems reading the file.
			do
			{
				FlowElement newInstance = serializationContext.Directory.GetSerializer(FlowElement.DomainClassId).TryCreateInstance(serializationContext, reader, element.Partition) as FlowElement;
				if ((newInstance != null))
				{
					// Adding to FlowElements embeds the new element in this graph before its
					// serializer reads its content.
					element.FlowElements.Add(newInstance);
					
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(newInstance.GetDomainClass().Id);
					serializer.Read(serializationContext, newInstance, reader);
				}
				else
				{
					Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relationshipInstanceSerializer = (serializationContext.Directory.GetSerializer(dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements.DomainClassId) as Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer);
					System.Type relInstClassType = typeof(dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements);
					dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements newRelInst = (relationshipInstanceSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements);
					if ((newRelInst != null))
					{
						// As with comments, an exact StateGraphHasFlowElements link in long form
						// raises a message but is still read.
						if ((newRelInst.GetType() == relInstClassType))
						{
							global::dorbevo.Modelling.StateDiagrams.StateDiagramsSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements));
						}
						Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(newRelInst, dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements.StateGraphDomainRoleId, element);
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializerForNewRelInst = serializationContext.Directory.GetSerializer(newRelInst.GetDomainClass().Id);
						serializerForNewRelInst.Read(serializationContext, newRelInst, reader);
					}
					else
					{
						// Skipping an unknown child keeps the loop aligned on the next sibling.
						Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
				}
			}
			while ((serializationContext.Result.Failed == false && reader.EOF == false && reader.NodeType == System.Xml.XmlNodeType.Element));
		}
		
		/// <summary>
		/// Reads an Element instance of StateGraph from the current file location. Returns null if an instance could not be created.
		/// </summary>
		public override Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Null arguments throw. A failed result, end of input or a non-element node returns
			// null instead.
			if ((serializationContext == null))
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			if ((reader == null))
			{
				throw new System.ArgumentNullException("reader");
			}
			if ((partition == null))
			{
				throw new System.ArgumentNullException("partition");
			}
			Microsoft.VisualStudio.Modeling.ModelElement newInstance = null;
			if (((serializationContext.Result.Failed == false) 
						&& ((reader.EOF == false) 
						&& (reader.NodeType == System.Xml.XmlNodeType.Element))))
			{
				string localName = reader.LocalName;
				// The element's own tag creates a StateGraph directly. The comparison uses the
				// current culture, as do the keys of the derived-class table.
				if ((string.Compare(localName, this.XmlTagName, System.StringComparison.CurrentCulture) == 0))
				{
					newInstance = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					if ((this.derivedClasses == null))
					{
						// Built on the first tag that does not match, then reused until Reset.
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					Microsoft.VisualStudio.Modeling.DomainClassInfo instanceDomainInfo = null;
					// The tag of a concrete subclass is dispatched to that subclass's serializer,
					// which is cast to StateGraphSerializer. An unknown tag leaves newInstance
					// null, so callers such as the instance readers can try other interpretations.
					if ((this.derivedClasses.TryGetValue(localName, out instanceDomainInfo) && (instanceDomainInfo != null)))
					{
						dorbevo.Modelling.StateDiagrams.StateGraphSerializer derivedSerializer = (serializationContext.Directory.GetSerializer(instanceDomainInfo.Id) as dorbevo.Modelling.StateDiagrams.StateGraphSerializer);
						newInstance = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return newInstance;
		}
		
		/// <summary>
		/// Creates a new instance of StateGraph.
		/// </summary>
		protected override Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// With no property assignments, the StateGraph starts with every domain property at
			// its default. ReadPropertiesFromAttributes then overwrites the values present in the
			// file.
			Microsoft.VisualStudio.Modeling.PropertyAssignment[] defaultAssignments = new Microsoft.VisualStudio.Modeling.PropertyAssignment[0];
			return new StateGraph(partition, defaultAssignments);
		}
		
		/// <summary>
		/// Builds derivedClasses from all descendants of StateGraph. Classes whose implementation
		/// type is abstract are left out, because they cannot be instantiated. Classes without a
		/// serializer or with an empty tag are left out, because no element could match them. Two
		/// descendants sharing a tag make Dictionary.Add throw ArgumentException.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			this.derivedClasses = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			Microsoft.VisualStudio.Modeling.DomainClassInfo instanceDomainClassInfo = domainDataDirectory.GetDomainClass(dorbevo.Modelling.StateDiagrams.StateGraph.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedDomainClassInfos = instanceDomainClassInfo.AllDescendants;
			if ((derivedDomainClassInfos != null))
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedDomainClassInfo in derivedDomainClassInfos)
				{
					System.Type newInstanceType = derivedDomainClassInfo.ImplementationClass;
					if ((newInstanceType.IsAbstract == false))
					{
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedDomainClassInfo.Id);
						if ((serializer != null))
						{
							string tag = serializer.XmlTagName;
							if ((string.IsNullOrEmpty(tag) == false))
							{
								this.derivedClasses.Add(tag, derivedDomainClassInfo);
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Creates a moniker referring to an instance of StateGraph.
		/// </summary>
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// A missing or empty moniker attribute is reported through MissingMoniker, and null is
			// returned, so no moniker is created.
			string monikerValue = global::dorbevo.Modelling.StateDiagrams.StateDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
			if (string.IsNullOrEmpty(monikerValue))
			{
				global::dorbevo.Modelling.StateDiagrams.StateDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer serializer = (serializationContext.Directory.GetSerializer(relDomainClassId) as Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer);
			// The relationship serializer for relDomainClassId turns the attribute text into a
			// moniker targeting the StateGraph domain class within the store.
			Microsoft.VisualStudio.Modeling.Moniker moniker = serializer.MonikerizeReference(serializationContext, sourceRolePlayer, dorbevo.Modelling.StateDiagrams.StateGraph.DomainClassId, monikerValue, partition.Store);
			// Location, line and column record where the reference appeared. Line and column are
			// set only when the reader implements IXmlLineInfo; otherwise they keep their
			// defaults.
			moniker.Location = serializationContext.Location;
			System.Xml.IXmlLineInfo lineInfo = (reader as System.Xml.IXmlLineInfo);
			if ((lineInfo != null))
			{
				moniker.Line = lineInfo.LineNumber;
				moniker.Column = lineInfo.LinePosition;
			}
			return moniker;
		}
		
		private void ConstructDerivedClassMonikersLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			Microsoft.VisualStudio.Modeling.DomainClassInfo instanceDomainClassInfo = domainDataDirectory.GetDomainClass(dorbevo.Modelling.StateDiagrams.StateGraph.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedDomainClassInfos = instanceDomainClassInfo.AllDescendants;
			if ((derivedDomainClassInfos != null))
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedDomainClassInfo in derivedDomainClassInfos)
				{
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedDomainClassInfo.Id);
					if ((serializer != null))
					{
						string tag = serializer.MonikerTagName;
						if ((string.IsNullOrEmpty(tag) == false))
						{
							this.derivedClassMonikers.Add(tag, derivedDomainClassInfo);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Writes a reference to an element as a moniker.
		/// </summary>
		public override void WriteMoniker(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			// All five arguments are required.
			if ((serializationContext == null))
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			if ((element == null))
			{
				throw new System.ArgumentNullException("element");
			}
			if ((writer == null))
			{
				throw new System.ArgumentNullException("writer");
			}
			if ((sourceRolePlayer == null))
			{
				throw new System.ArgumentNullException("sourceRolePlayer");
			}
			if ((relSerializer == null))
			{
				throw new System.ArgumentNullException("relSerializer");
			}
			// The reference text comes from the relationship serializer. It is written as an
			// element named MonikerTagName with one attribute named MonikerAttributeName, the
			// shape that CreateMonikerInstance reads back.
			string monikerContent = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			writer.WriteStartElement(this.MonikerTagName);
			global::dorbevo.Modelling.StateDiagrams.StateDiagramsSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, monikerContent);
			writer.WriteEndElement();
		}
		
		/// <summary>
		/// Writes the root element of a document for this element.
		/// </summary>
		public override void Write(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			if ((serializationContext == null))
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			if ((element == null))
			{
				throw new System.ArgumentNullException("element");
			}
			if ((writer == null))
			{
				throw new System.ArgumentNullException("writer");
			}
			// Open the root element tag.
			if (((rootElementSettings != null) && (string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace) == false)))
			{
				// With a non-empty target namespace, the root element is placed in it and the
				// domain model namespaces are declared on it. Without settings, or with an empty
				// namespace, the root has no namespace.
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				Microsoft.VisualStudio.Modeling.SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}
			if (((rootElementSettings != null) && (rootElementSettings.Version != null)))
			{
				// Version.ToString(4) gives all four components, for example 1.0.0.0. It throws
				// ArgumentException if the Version defines fewer than four.
				writer.WriteAttributeString(global::dorbevo.Modelling.StateDiagrams.DslModeling.stateDiagramsSerializationResx.GetString("RootModelFormatVersionAttributeName"), rootElementSettings.Version.ToString(4));
			}
			// Attributes must come next, because XmlWriter accepts attributes only while the start
			// tag is still open, before any child content.
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			// Write Extensions
			if (((rootElementSettings != null) 
						&& (serializationContext.Result.Failed == false)))
			{
				// Extensions are written only when root settings are present and nothing has
				// failed.
				global::dorbevo.Modelling.StateDiagrams.StateDiagramsSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}
			// ReadElements reads these lists before any child elements, so they must be written
			// ahead of WriteElements.
			this.WriteExtensiblePropertyValues(serializationContext, element, writer, rootElementSettings);
			// write child classes
			if ((serializationContext.Result.Failed == false))
			{
				this.WriteElements(serializationContext, element, writer);
			}
			// close out the root element.
			writer.WriteEndElement();
		}
		
		/// <summary>
		/// Writes out all of the properties as attributes as part of serializing the full element.
		/// </summary>
		protected override void WritePropertiesAsAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{
			// Base attributes are written first. The whole TargetClass step is skipped once a
			// failure is recorded.
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			StateGraph uiObj = ((StateGraph)(element));
			{
				if ((serializationContext.Result.Failed == false))
				{
					string targetClass = uiObj.TargetClass;
					if ((serializationContext.Result.Failed == false))
					{
						// Null and empty values produce no attribute at all.
						if ((string.IsNullOrEmpty(targetClass) == false))
						{
							global::dorbevo.Modelling.StateDiagrams.StateDiagramsSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "TargetClass", targetClass);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Writes child elements of the element
		/// </summary>
		protected override void WriteElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{
			// Base children are written first, then the two wrappers, matching the order
			// ReadElements reads them.
			base.WriteElements(serializationContext, element, writer);
			StateGraph uiObj = ((StateGraph)(element));
			{
				if ((serializationContext.Result.Failed == false))
				{
					WriteChildElements(serializationContext, uiObj, writer);
				}
			}
		}
		
		/// <summary>
		/// Writes the child elements of a root tag or of the targetUIContainerTag
		/// </summary>
		private static void WriteChildElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, StateGraph element, System.Xml.XmlWriter writer)
		{
			// Comments are written before flow elements. Each relationship becomes one wrapper
			// element holding its items, and it is omitted when there are no links, which the
			// reader treats like an empty wrapper.
			System.Collections.ObjectModel.ReadOnlyCollection<StateGraphHasComments> commentsInstances = StateGraphHasComments.GetLinksToComments(element);
			if (((serializationContext.Result.Failed == false) 
						&& (commentsInstances.Count > 0)))
			{
				writer.WriteStartElement("StateGraphHasComments");
				System.Type commentsType = typeof(StateGraphHasComments);
				foreach (StateGraphHasComments comments in commentsInstances)
				{
					// Stops at the first recorded failure, but the wrapper is still closed by
					// WriteEndElement below.
					if ((serializationContext.Result.Failed == true))
					{
						break;
					}
					// Links of a derived relationship type are written whole by their own
					// relationship serializer (long form). Links of exactly StateGraphHasComments
					// write only the embedded comment (short form). The reader's short-form path
					// and its ExpectingShortFormRelationship message rely on this split.
					if ((comments.GetType() != commentsType))
					{
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer relationshipSerializer = serializationContext.Directory.GetSerializer(comments.GetDomainClass().Id);
						relationshipSerializer.Write(serializationContext, comments, writer);
					}
					else
					{
						Comment childinstance = comments.Comment;
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(childinstance.GetDomainClass().Id);
						childSerializer.Write(serializationContext, childinstance, writer);
					}
				}
				writer.WriteEndElement();
			}
			// Flow elements follow the same wrapper scheme as comments.
			System.Collections.ObjectModel.ReadOnlyCollection<StateGraphHasFlowElements> flowElementsInstances = StateGraphHasFlowElements.GetLinksToFlowElements(element);
			if (((serializationContext.Result.Failed == false) 
						&& (flowElementsInstances.Count > 0)))
			{
				writer.WriteStartElement("StateGraphHasFlowElements");
				System.Type flowElementsType = typeof(StateGraphHasFlowElements);
				foreach (StateGraphHasFlowElements flowElements in flowElementsInstances)
				{
					if ((serializationContext.Result.Failed == true))
					{
						break;
					}
					// Same long-form and short-form split as for comments.
					if ((flowElements.GetType() != flowElementsType))
					{
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer relationshipSerializer = serializationContext.Directory.GetSerializer(flowElements.GetDomainClass().Id);
						relationshipSerializer.Write(serializationContext, flowElements, writer);
					}
					else
					{
						FlowElement childinstance = flowElements.FlowElement;
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(childinstance.GetDomainClass().Id);
						childSerializer.Write(serializationContext, childinstance, writer);
					}
				}
				writer.WriteEndElement();
			}
		}
		
		/// <summary>
		/// Since the monikers for this element will be fully qualified, simply return that name.
		/// </summary>
		public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			if ((directory == null))
			{
				throw new System.ArgumentNullException("directory");
			}
			if ((element == null))
			{
				throw new System.ArgumentNullException("element");
			}
			// The path is built recursively through each embedder's serializer. With the name
			// "Main": no embedder or an empty prefix gives "/Main". A prefix "/Model" that
			// SimpleMonikerResolver reports as fully qualified gives "/Model/Main". A prefix
			// "Model" that it does not report so also gives "/Model/Main", because a leading slash
			// is added.
			StateGraph stateGraph = ((StateGraph)(element));
			string name = stateGraph.Name;
			string prefix = null;
			Microsoft.VisualStudio.Modeling.ModelElement embedder = Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(stateGraph);
			if ((embedder != null))
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer embedderSerializer = directory.GetSerializer(embedder.GetDomainClass().Id);
				prefix = embedderSerializer.CalculateQualifiedName(directory, embedder);
			}
			if (string.IsNullOrEmpty(prefix))
			{
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, "/{0}", name);
			}
			else if (Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.IsFullyQualified(prefix))
			{
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}/{1}", prefix, name);
			}
			else
			{
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, "/{0}/{1}", prefix, name);
			}
		}
		
		/// <summary>
		/// Gets the string of qualifiers that preceed the element being serialized in the referenced XML element.
		/// </summary>
		public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			if ((directory == null))
			{
				throw new System.ArgumentNullException("directory");
			}
			if ((element == null))
			{
				throw new System.ArgumentNullException("element");
			}
			dorbevo.Modelling.StateDiagrams.StateGraph instance = ((dorbevo.Modelling.StateDiagrams.StateGraph)(element));
			// The qualifier is whatever the nearest embedder's serializer returns, recursing
			// upward. A graph with no embedder gets an empty qualifier.
			Microsoft.VisualStudio.Modeling.ModelElement parentInstance = Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(instance);
			if ((parentInstance != null))
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(parentInstance.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, parentInstance);
			}
			return string.Empty;
		}
	}
}
