using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Management;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.VisualStudio.Modeling;
using dorbevo.Modelling.ActivityDiagram;

namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// XmlSerializer for FlowGraph
	/// </summary>
	public class FlowGraphSerializer : NamedElementSerializer
	{
		#region Fields for lazily constructing derived FlowGraph tag names and moniker names
		/// <summary>
		/// Maps a derived class's XML tag name to its class info. It is built on first use in
		/// TryCreateInstance and cleared by Reset.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps a derived class's moniker tag name to its class info. Only
		/// ConstructDerivedClassMonikersLookupTable fills it, and Reset clears it.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion

		#region Methods for writing ExtensibleElement.StereoTypes
		/// <summary>
		/// Created once per serializer instance and reused for every write and read of extensible
		/// property values.
		/// </summary>
		private XmlSerializer customExtensiblePropertySerializer = new XmlSerializer(typeof(List<ExtensiblePropertyInstance>), "http://schemas.lorrivik.com/ActivityDiagram");

		/// <summary>
		/// Writes the stereotype list before the extensible property values;
		/// ReadExtensiblePropertyValues expects exactly this order. Both lists go under the same
		/// XML namespace as their serializers.
		/// </summary>
		private void WriteExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			customSerializer.Serialize(writer, ((FlowGraph)element).DefinedStereoTypesAsList);
			customExtensiblePropertySerializer.Serialize(writer, ((IExtensiblePropertiesObject)element).GetExtensiblePropertyInstanceValues());
		}
		#endregion

		#region Methods for reading ExtensibleElement.StereoTypes
		/// <summary>
		/// Created once per serializer instance. Its namespace must match the one used for writing,
		/// or reading yields no stereotypes.
		/// </summary>
		private XmlSerializer customSerializer = new XmlSerializer(typeof(List<StereoType>), "http://schemas.lorrivik.com/ActivityDiagram");

		/// <summary>
		/// Reads two consecutive serialized lists in the order WriteExtensiblePropertyValues writes
		/// them: the stereotype list first, then the extensible property values. Swapping either
		/// side breaks the pairing.
		/// </summary>
		private void ReadExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			List<StereoType> result = null;

			// A stereotype list that cannot be deserialized leaves result null, so the graph keeps
			// its current stereotypes instead of receiving an empty list.
			try
			{
				result = (List<StereoType>)customSerializer.Deserialize(reader);
			}
			catch
			{
			}
			// Only a successfully read list replaces DefinedStereoTypesAsList. An empty but valid
			// list still replaces it.
			if(result != null)
			{
				((FlowGraph)(element)).DefinedStereoTypesAsList = result;
			}

			List<ExtensiblePropertyInstance> propertyValues = null;
			// As with the stereotypes, a failure here keeps the element's existing property
			// values.
			try
			{
				propertyValues = (List<ExtensiblePropertyInstance>)customExtensiblePropertySerializer.Deserialize(reader);
				// After the property list, whitespace is skipped so that child element reading
				// starts on the next element. This step only runs when deserialization succeeded.
				reader.MoveToContent();
			}
			catch
			{
			}
			if(propertyValues != null)
			{
				(element as IExtensiblePropertiesObject).SetExtensiblePropertyInstanceValues(propertyValues);
			}
		}
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public FlowGraphSerializer()
			: base()
		{
		}
	
		/// <summary>
		/// Clear tag name and moniker information to regenerate names for deserialization
		/// </summary>
		public override void Reset()
		{
			// Dropping both tables forces them to be rebuilt from the current directory on the
			// next lookup.
			base.Reset();
			derivedClasses = null;
			derivedClassMonikers = null;
		}
	
		#region Methods for writing root element
		/// <summary>
		/// FlowGraph's preferred xml tag name
		/// </summary>
		public override string XmlTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "FlowGraph";
			}
		}
		#endregion
	
		#region Methods for a moniker
		/// <summary>
		/// FlowGraph's preferred moniker tag name
		/// </summary>
		public override string MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "MonikerToFlowGraph";
			}
		}
	
		/// <summary>
		/// FlowGraph's preferred moniker attribute name
		/// </summary>
		public override string MonikerAttributeName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "FlowGraphMoniker";
			}
		}
		#endregion
	
		#region Methods for reading root element
		/// <summary>
		/// Reads attributes and all child elements
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">FlowGraph instance to deserialize into</param>
		/// <param name="reader">Xml reader to read data from</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ReadExtensiblePropertyValues(serializationContext, element, reader);
			base.ReadElements(serializationContext, element, reader);
			FlowGraph flowGraph = element as FlowGraph;
			if(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				ReadChildElements(serializationContext, flowGraph, reader);
			}
		}
	
		/// <summary>
		/// Try to read all child elements
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">FlowGraph instance to deserialize into</param>
		/// <param name="reader">Xml reader to read data from</param>
		private static void ReadChildElements(SerializationContext serializationContext, FlowGraph element, XmlReader reader)
		{
			// Processes sibling child elements in any order until it reaches a tag that is neither
			// Elements nor Actors, an error, or the end of input. The unknown tag is left
			// unconsumed for the caller.
			do
			{
				string childName = reader.LocalName;
				switch(childName)
				{
					case "Elements":
					{
						// An empty collection tag such as <Elements/> has no children to descend
						// into, so it is only skipped.
						if(reader.IsEmptyElement)
						{
							SerializationUtilities.Skip(reader);
						}
						else
						{
							// Steps inside the collection, reads its items, and then skips the
							// collection's end tag to land on the next sibling.
							SerializationUtilities.SkipToFirstChild(reader);
							ReadFlowGraphHasCommentsInstances(serializationContext, element, reader);
							SerializationUtilities.Skip(reader);
						}
						break;
					}
					case "Actors":
					{
						if(reader.IsEmptyElement)
						{
							SerializationUtilities.Skip(reader);
						}
						else
						{
							SerializationUtilities.SkipToFirstChild(reader);
							ReadFlowGraphHasActorsInstances(serializationContext, element, reader);
							SerializationUtilities.Skip(reader);
						}
						break;
					}
					default:
					{
						// Returning without consuming the unknown element leaves it for whatever
						// reads after this serializer.
						return;
					}
				}
			} while(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element);
		}
		
		#region Method for reading nested element instances
		/// <summary>
		/// Read and create element instances of nested element types inside of Elements
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">FlowGraph instance to deserialize into</param>
		/// <param name="reader">Xml reader to read data from</param>
		private static void ReadFlowGraphHasCommentsInstances(SerializationContext serializationContext, FlowGraph element, XmlReader reader)
		{
			// Each child is tried first as a Comment. If that fails, it is tried as an explicit
			// FlowGraphHasComments link element. Anything else is skipped, so unknown children
			// never stop the loop.
			do
			{
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(Comment.DomainClassId);

				Comment childElement1 = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as Comment;
				if(childElement1 != null)
				{
					// The comment is attached to the graph before it is read, so it already
					// belongs to the graph while its own content is deserialized.
					element.Comments.Add(childElement1);
					DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(childElement1.GetDomainClass().Id);
					childSerializer.Read(serializationContext, childElement1, reader);
				}
				else
				{
					Type elementType = typeof(FlowGraphHasComments);
					DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(FlowGraphHasComments.DomainClassId) as DomainRelationshipXmlSerializer;
					FlowGraphHasComments relationshipInstance = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as FlowGraphHasComments;
					if(relationshipInstance != null)
					{
						// The base link type itself is expected in short form, meaning the comment
						// written directly. Finding it as a full link tag is reported, but reading
						// still continues.
						if(relationshipInstance.GetType() == elementType)
						{
							// Not supposed to read a short form relationship from the root of a relationship element tag
							ActivitySerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(FlowGraphHasComments));
						}
						// The graph end of the link is set here. The rest of the link is filled
						// from the XML by the link's own serializer.
						DomainRoleInfo.SetRolePlayer(relationshipInstance, FlowGraphHasComments.FlowGraphDomainRoleId, element);
						DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(relationshipInstance.GetDomainClass().Id);
						childSerializer.Read(serializationContext, relationshipInstance, reader);
					}
					else
					{
						SerializationUtilities.Skip(reader);
					}
				}
			} while(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element);
		}
		#endregion
		
		#region Method for reading nested element instances
		/// <summary>
		/// Read and create element instances of nested element types inside of Actors
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">FlowGraph instance to deserialize into</param>
		/// <param name="reader">Xml reader to read data from</param>
		private static void ReadFlowGraphHasActorsInstances(SerializationContext serializationContext, FlowGraph element, XmlReader reader)
		{
			// Same pattern as for comments: first try an Actor, then an explicit
			// FlowGraphHasActors link, otherwise skip the element.
			do
			{
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(Actor.DomainClassId);

				Actor childElement1 = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as Actor;
				if(childElement1 != null)
				{
					element.Actors.Add(childElement1);
					DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(childElement1.GetDomainClass().Id);
					childSerializer.Read(serializationContext, childElement1, reader);
				}
				else
				{
					Type elementType = typeof(FlowGraphHasActors);
					DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(FlowGraphHasActors.DomainClassId) as DomainRelationshipXmlSerializer;
					FlowGraphHasActors relationshipInstance = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as FlowGraphHasActors;
					if(relationshipInstance != null)
					{
						// The base FlowGraphHasActors type should appear in short form. A full tag
						// for it is reported, and reading continues.
						if(relationshipInstance.GetType() == elementType)
						{
							// Not supposed to read a short form relationship from the root of a relationship element tag
							ActivitySerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(FlowGraphHasActors));
						}
						DomainRoleInfo.SetRolePlayer(relationshipInstance, FlowGraphHasActors.FlowGraphDomainRoleId, element);
						DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(relationshipInstance.GetDomainClass().Id);
						childSerializer.Read(serializationContext, relationshipInstance, reader);
					}
					else
					{
						SerializationUtilities.Skip(reader);
					}
				}
			} while(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element);
		}
		#endregion
		#endregion
		
		#region Methods that take in XmlReader and create intances during deserialization.
		/// <summary>
		/// Returns a NameElement created from the current element if it is a FlowGraph or derived class tag, and null otherwise.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Xml reader to read data from</param>
		/// <param name="partition">Partition in which the element is being created</param>
		/// <returns></returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if(serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if(reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if(partition == null)
			{
				throw new ArgumentNullException("partition");
			}
			ModelElement result = null;
			if(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// If this serializer's tag name, or that of a derived class, ...
				string localName = reader.LocalName;
				// Tag names are compared with a case-sensitive, culture-aware comparison. A tag
				// that differs only in case does not match.
				if(string.Compare(localName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					// Then we should serialize one of this type.
					result = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The derived-tag table is built on the first tag that is not FlowGraph and
					// reused until Reset is called.
					if(derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					// If there is a derived class with this xml tag name, then defer to its serializer
					DomainClassInfo serializableSubclass = null;
					// A tag that matches neither FlowGraph nor any derived tag returns null, which
					// lets the caller try other serializers.
					if(derivedClasses.TryGetValue(localName, out serializableSubclass) && serializableSubclass != null)
					{
						FlowGraphSerializer subclassSerializer = serializationContext.Directory.GetSerializer(serializableSubclass.Id) as FlowGraphSerializer;
						result = subclassSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Creates a FlowGraph
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Xml reader to read data from</param>
		/// <param name="partition">Partition in which the element is being created</param>
		/// <returns></returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new FlowGraph(partition);
		}
		
		/// <summary>
		/// Constructs the Dictionary for TryCreateInstance to find out if it should handle
		/// an element tag for a derived class.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="domainDataDirectory">The domain data directory to find domain class info</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Uses the same comparer as TryCreateInstance, so lookups agree with the direct tag
			// check. Two derived classes with the same tag name make Add throw.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo myDomainClass = domainDataDirectory.GetDomainClass(FlowGraph.DomainClassId) as DomainClassInfo;
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedClassInfos = myDomainClass.AllDescendants;
			if(derivedClassInfos != null)
			{
				foreach(DomainClassInfo subclass in derivedClassInfos)
				{
					Type subclassType = subclass.ImplementationClass;
					// Only add a derived class in the lookup table if it CAN be instantiated.
					// The tag must directly specify an instantiable derived class.
					if(!subclassType.IsAbstract)
					{
						DomainClassXmlSerializer subclassSerializer = serializationContext.Directory.GetSerializer(subclass.Id);
						if(subclassSerializer != null)
						{
							string subclassXmlTagName = subclassSerializer.XmlTagName;
							if(!string.IsNullOrEmpty(subclassXmlTagName))
							{
								derivedClasses.Add(subclassXmlTagName, subclass);
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Creates a Moniker for reading a FlowGraph.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Xml reader to read data from</param>
		/// <param name="sourceRolePlayer">Role player at the other end of a relationship</param>
		/// <param name="relDomainClassId">Relationship class id in the source model</param>
		/// <param name="partition">Partition in which the element is being created</param>
		/// <returns>Moniker</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string monikerString = ActivitySerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
			// A missing or empty moniker attribute is reported, and null is returned instead of a
			// moniker.
			if(string.IsNullOrEmpty(monikerString))
			{
				ActivitySerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			// The reference string is kept as an unresolved moniker here; it is resolved against
			// the store later. Location, line and column are recorded so that resolution errors
			// can point to the source.
			Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, FlowGraph.DomainClassId, monikerString, partition.Store);
			moniker.Location = serializationContext.Location;
			// Line information is only available when the reader implements IXmlLineInfo.
			// Otherwise the moniker keeps no position.
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			if(lineInfo != null)
			{
				moniker.Line = lineInfo.LineNumber;
				moniker.Column = lineInfo.LinePosition;
			}
			return moniker;
		}
		
		/// <summary>
		/// Constructs the Dictionary for CreatMonikerInstance to find out if it should handle
		/// an element tag for a derived class.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="domainDataDirectory">The domain data to find domain class info</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Unlike the tag table, this one does not leave out abstract subclasses, because a
			// reference may name any descendant.
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo myDomainClass = domainDataDirectory.GetDomainClass(FlowGraph.DomainClassId) as DomainClassInfo;
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedClassInfos = myDomainClass.AllDescendants;
			if(derivedClassInfos != null)
			{
				foreach(DomainClassInfo subClass in derivedClassInfos)
				{
					DomainClassXmlSerializer subclassSerializer = serializationContext.Directory.GetSerializer(subClass.Id);
					if(subclassSerializer != null)
					{
						string subClassXmlTagName = subclassSerializer.MonikerTagName;
						if(!string.IsNullOrEmpty(subClassXmlTagName))
						{
							derivedClassMonikers.Add(subClassXmlTagName, subClass);
						}
					}
				}
			}
		}
		#endregion
		
		#region Methods that take in ModelElement and write out XML data during serialization.
		/// <summary>
		/// Write a MonikerToFlowGraph to Xml, and delegate to the relationship's
		/// serializer to serialize the reference.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">ModelElement instance being serialized</param>
		/// <param name="writer">Xml writer to write data to</param>
		/// <param name="sourceRolePlayer">Moniker should reference path to model containing source role player</param>
		/// <param name="relSerializer">Serializer for the relationship</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			if(serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if(element == null)
			{
				throw new ArgumentNullException("element");
			}
			if(writer == null)
			{
				throw new ArgumentNullException("writer");
			}
			if(sourceRolePlayer == null)
			{
				throw new ArgumentNullException("sourceRolePlayer");
			}
			if(relSerializer == null)
			{
				throw new ArgumentNullException("relSerializer");
			}
			// The reference text comes from the relationship's serializer, so its format is
			// whatever that relationship uses.
			string monikerString = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			writer.WriteStartElement(MonikerTagName);
			ActivitySerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, monikerString);
			writer.WriteEndElement();
		}
	
		/// <summary>
		/// Write an element root, attributes, all nested child element instances, always end the root element.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">FlowGraph instance to serialize</param>
		/// <param name="writer">Xml writer to write data to</param>
		/// <param name="rootElementSettings">Settings, if non-null, write root element</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if(serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if(element == null)
			{
				throw new ArgumentNullException("element");
			}
			if(writer == null)
			{
				throw new ArgumentNullException("writer");
			}
			// The namespace declarations are written only for a root element with a target
			// namespace. Nested graphs are written without a namespace.
			if(rootElementSettings != null && !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(XmlTagName);
			}
			if(rootElementSettings != null && rootElementSettings.Version != null)
			{
				// The version is written with four components, for example 1.1.0.0.
				writer.WriteAttributeString("VersionAttributeName", rootElementSettings.Version.ToString(4));
			}
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			// Extensions are only written when this graph is the root element, which is the case
			// exactly when rootElementSettings is not null.
			if(rootElementSettings != null && !serializationContext.Result.Failed)
			{
				ActivitySerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}
			// Written after the attributes and extensions but before the child collections, so it
			// comes ahead of Elements and Actors in the output.
			WriteExtensiblePropertyValues(serializationContext, element, writer, rootElementSettings);
			if(!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}
			// The end element is always written, even after a failure, so the XML stays well
			// formed.
			writer.WriteEndElement();
		}
		
		/// <summary>
		/// Write all nested child element instances inside of the root
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">FlowGraph instance to serialize</param>
		/// <param name="writer">Xml writer to write data to</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
			FlowGraph flowGraph = element as FlowGraph;
			if(!serializationContext.Result.Failed)
			{
				WriteChildElements(serializationContext, flowGraph, writer);
			}
		}
		
		/// <summary>
		/// Write all nested child element instances inside of the root
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">FlowGraph instance to serialize</param>
		/// <param name="writer">Xml writer to write data to</param>
		private static void WriteChildElements(SerializationContext serializationContext, FlowGraph element, XmlWriter writer)
		{
			{
				System.Collections.ObjectModel.ReadOnlyCollection<FlowGraphHasComments> childLinks = FlowGraphHasComments.GetLinksToComments(element);
				Type abstractElementType = typeof(FlowGraphHasComments);
				// A collection with no links writes no wrapper tag at all. The reader handles a
				// missing tag the same way as an empty one.
				if(!serializationContext.Result.Failed && childLinks.Count > 0)
				{
					writer.WriteStartElement("Elements");
					foreach(FlowGraphHasComments childLink in childLinks)
					{
						if(serializationContext.Result.Failed)
						{
							break;
						}
						// Link subtypes are written as full relationship elements. The base link
						// type is written in short form as the comment itself, which matches what
						// the reader expects.
						if(childLink.GetType() != abstractElementType)
						{
							DomainClassXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(childLink.GetDomainClass().Id);
							relSerializer.Write(serializationContext, childLink, writer);
						}
						else
						{
							ModelElement childElement = childLink.Comment;
							DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(childElement.GetDomainClass().Id);
							childSerializer.Write(serializationContext, childElement, writer);
						}
					}
					writer.WriteEndElement();
				}
			}
			{
				System.Collections.ObjectModel.ReadOnlyCollection<FlowGraphHasActors> childLinks = FlowGraphHasActors.GetLinksToActors(element);
				Type abstractElementType = typeof(FlowGraphHasActors);
				if(!serializationContext.Result.Failed && childLinks.Count > 0)
				{
					writer.WriteStartElement("Actors");
					foreach(FlowGraphHasActors childLink in childLinks)
					{
						if(serializationContext.Result.Failed)
						{
							break;
						}
						// As with comments, derived link types are written in full and the base
						// type as the actor alone.
						if(childLink.GetType() != abstractElementType)
						{
							DomainClassXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(childLink.GetDomainClass().Id);
							relSerializer.Write(serializationContext, childLink, writer);
						}
						else
						{
							ModelElement childElement = childLink.Actor;
							DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(childElement.GetDomainClass().Id);
							childSerializer.Write(serializationContext, childElement, writer);
						}
					}
					writer.WriteEndElement();
				}
			}
		}
		#endregion
	
		#region Methods to get qualified names used for serializing monikers.
		/// <summary>
		/// Calculate the moniker name used to serialize a reference to a FlowGraph.
		/// Precedence is given to name-based monikers.
		/// </summary>
		/// <param name="directory">Serializer directory to use in calculating the qualified name</param>
		/// <param name="element">FlowGraph instance to return a qualified name for</param>
		/// <returns>Qualified name for a FlowGraph instance</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if(directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if(element == null)
			{
				throw new ArgumentNullException("element");
			}
			FlowGraph flowGraph = element as FlowGraph;
			// The name is used unchanged. A null name formats as an empty segment.
			string elementName = flowGraph.Name;
			string qualifier = null;
			// Without an owner, or when the owner's qualified name is empty, the result is just
			// the graph's name.
			ModelElement owner = DomainClassInfo.FindEmbeddingElement(flowGraph);
			if(owner != null)
			{
				DomainClassXmlSerializer ownerSerializer = directory.GetSerializer(owner.GetDomainClass().Id);
				qualifier = ownerSerializer.CalculateQualifiedName(directory, owner);
			}
			if(String.IsNullOrEmpty(qualifier))
			{
				return string.Format(CultureInfo.CurrentCulture, "{0}", elementName);
			}
			else if(SimpleMonikerResolver.IsFullyQualified(qualifier))
			{
				// After a fully qualified owner the separator is ", ". For example, a qualifier
				// "Model" with the name "Main" gives "Model, Main" when "Model" is fully
				// qualified, and "Model.Main" when it is not.
				return string.Format(CultureInfo.CurrentCulture, "{0}, {1}", qualifier, elementName);
			}
			else
			{
				return string.Format(CultureInfo.CurrentCulture, "{0}.{1}", qualifier, elementName);
			}
		}
	
		/// <summary>
		/// Returns the path to the owning element in CalculateQualifiedName
		/// </summary>
		/// <param name="directory">Serializer directory to use to get the qualifier parent's serializer</param>
		/// <param name="element">FlowGraph for which to find the path</param>
		/// <returns>Path to the owning element in CalculateQualifiedName</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if(directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if(element == null)
			{
				throw new ArgumentNullException("element");
			}
			FlowGraph flowGraph = element as FlowGraph;
			// The qualifier is taken from the nearest embedding owner. A graph without an owner
			// has an empty qualifier.
			ModelElement owner = DomainClassInfo.FindEmbeddingElement(flowGraph);
			if(owner != null)
			{
				DomainClassXmlSerializer ownerSerializer = directory.GetSerializer(owner.GetDomainClass().Id);
				return ownerSerializer.GetMonikerQualifier(directory, owner);
			}
			return string.Empty;
		}
		#endregion
	}
}
