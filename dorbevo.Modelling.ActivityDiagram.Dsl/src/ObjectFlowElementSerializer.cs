using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.Xml;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// Defines the contract between class ObjectFlowElement and its XML serializer.
	/// </summary>
	public class ObjectFlowElementSerializer : FlowElementSerializer
	{
		#region Fields

		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#endregion

		#region Constructor

		/// <summary>
		/// ObjectFlowElementSerializer Constructor
		/// </summary>
		public ObjectFlowElementSerializer()
			: base()
		{
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Resets a new object of this type.
		/// </summary>
		public override void Reset()
		{
			// Dropping both caches makes the next moniker lookup rebuild them against whatever
			// domain classes exist at that time.
			derivedClasses = null;
			derivedClassMonikers = null;
			base.Reset();
		}

		/// <summary>
		/// Gets the XML element name.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				// An empty tag means this class never registers itself in the derived-class
				// lookups, which skip empty tag names. Only derived serializers supply real tags.
				return string.Empty;
			}
		}

		/// <summary>
		/// Gets the moniker XML element name.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Gets the attribute name associated with a serialized moniker.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Reads an element from XML.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The current state of the element.</param>
		/// <param name="reader">XML reader.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.Read(serializationContext, element, reader);
		}

		/// <summary>
		/// Reads elements from XML.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The current state of the element.</param>
		/// <param name="reader">XML reader.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
			ObjectFlowElement objectFlowElement = element as ObjectFlowElement;
			// Base-class children are read first, so the XML must list them before the
			// ObjectFlowInstances child. The reader must still be on an element start for anything
			// to be read here.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				ReadChildElements(serializationContext, objectFlowElement, reader);
			}
		}

		private static void ReadChildElements(SerializationContext serializationContext, ObjectFlowElement element, XmlReader reader)
		{
			// Unknown elements are ignored for forward compatibility; use the
			// xmlns notation to specify equivalence of old and new elements.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// The match is an exact, case-sensitive comparison of the local name. Any other
				// child falls through untouched, which lets unknown elements be ignored.
				if (string.Compare(reader.LocalName, "ObjectFlowInstances", StringComparison.CurrentCulture) == 0) // DomainLocalName
				{
					// An empty ObjectFlowInstances has no children to step into, so it is consumed
					// whole. Calling SkipToFirstChild on it would leave the reader in the wrong
					// place.
					if (reader.IsEmptyElement)
					{
						SerializationUtilities.Skip(reader);
					}
					else
					{
						// The order matters: step into the first child, read the links, then Skip
						// consumes the rest of ObjectFlowInstances including its end tag.
						SerializationUtilities.SkipToFirstChild(reader);
						ReadObjectFlowInstances(serializationContext, element, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		private static void ReadObjectFlowInstances(SerializationContext serializationContext, ObjectFlowElement element, XmlReader reader)
		{
			// The loop walks sibling link elements and stops at the closing tag, at end of file,
			// or once an error has been recorded.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
					DomainClassXmlSerializer relClassSerializer = serializationContext.Directory.GetSerializer(ObjectFlow.DomainClassId);
					// Only a full-form link element produces an instance here. Anything else
					// yields null and takes the moniker path below.
					ObjectFlow relInst = relClassSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ObjectFlow;
					if (relInst != null)
					{
						// The target end is set to this element before the link's own serializer
						// reads it, so that serializer sees the role already filled.
						DomainRoleInfo.SetRolePlayer(relInst, ObjectFlow.ObjectFlowToDomainRoleId, element);
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(relInst.GetDomainClass().Id);
						serializer.Read(serializationContext, relInst, reader);
					}
					else
					{
						DomainClassXmlSerializer relMonSerializer = serializationContext.Directory.GetSerializer(ObjectFlowElement.DomainClassId);
						// This is the fallback for a short-form reference. The moniker stands for
						// the source end and is resolved later, when monikers are resolved.
						Moniker fromMoniker = relMonSerializer.TryCreateMonikerInstance(serializationContext, reader, element, ObjectFlow.DomainClassId, element.Partition);
						if (fromMoniker != null)
						{
							// The short form is reported through the message, but the link is
							// still created, so loading continues.
							ActivitySerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(ObjectFlow));
							RoleAssignment[] roleAssignments = new RoleAssignment[]
							{
								new RoleAssignment(ObjectFlow.ObjectFlowToDomainRoleId, element),
								new RoleAssignment(ObjectFlow.ObjectFlowFromDomainRoleId, fromMoniker)
							};
							new ObjectFlow(element.Partition, roleAssignments);
							// Skip consumes the moniker element so the loop moves on to the next
							// sibling. Without it the same node would be read again forever.
							SerializationUtilities.Skip(reader); // process only one level of nesting
						}
						else
						{
							// An unrecognised child is skipped rather than failing the load.
							// Skipping is also what lets the loop advance.
							SerializationUtilities.Skip(reader);
						}
					}
			}
		}

		/// <summary>
		/// Creates an instance of a ObjectFlowElement.
		/// This method is used by the deserialization infrastructure only. User code must not depend on it.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Input stream.</param>
		/// <param name="partition">A partition where the new element is to be created.</param>
		/// <returns>Created instance.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Instances are only created through concrete derived serializers.
			throw new NotSupportedException();
		}

		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Cache the classes that derive from ObjectFlowElement up to this point. 
			// Note that the lookup table will be constructed lazily if a user adds a derived class.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo thisClassInfo = domainDataDirectory.GetDomainClass(ObjectFlowElement.DomainClassId);
			IList<DomainClassInfo> derivedClassInfos = thisClassInfo.AllDescendants;
			if (derivedClassInfos != null)
			{
				// Go through all the derived classes and retrieve their serializers.
				foreach (DomainClassInfo classInfo in derivedClassInfos)
				{
					// Skip classes that are abstract so only add concrete classes.
					Type classType = classInfo.ImplementationClass;
					// Abstract classes are left out because no instance of them can be created
					// during a read.
					if (!classType.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(classInfo.Id);
						if (serializer != null)
						{
							// Add the tag name for the derived class to a lookup table so the class can be found in the read.
							string tagName = serializer.XmlTagName;
							// Serializers with an empty tag, such as this class, are not
							// registered.
							if (!string.IsNullOrEmpty(tagName))
							{
								// Dictionary.Add throws if two concrete descendants report the
								// same tag name.
								derivedClasses.Add(tagName, classInfo);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Creates an instance of a moniker.
		/// This method is used by the deserialization infrastructure only. User code must not depend on it.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Input stream.</param>
		/// <param name="sourceRolePlayer">The source of the Xml relationship</param>
		/// <param name="relDomainClassId">The relationship containing the Moniker</param>
		/// <param name="partition">A partition where the new element is to be created.</param>
		/// <returns>Created instance.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			if (serializationContext == null)
				throw new ArgumentNullException(Resources.CannotCreateMonikerNullSerializationContext);
			if (reader == null)
				throw new ArgumentNullException(Resources.CannotCreateMonikerNullReader);
			if (sourceRolePlayer == null)
				throw new ArgumentNullException(Resources.CannotCreateMonikerNullSourceRolePlayer);
			if (partition == null)
				throw new ArgumentNullException(Resources.CannotCreateMonikerNullParition);

			Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Get the actual moniker tag to know how to create the corresponding element subtype
				string monikerTag = reader.LocalName;
				// The table is built once on first use and kept until Reset.
				if (this.derivedClassMonikers == null)
				{
					this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
				}

				DomainClassInfo derivedClassInfo = null;
				// An unknown tag, or one mapped to null, returns a null moniker. The caller then
				// skips the element.
				if (this.derivedClassMonikers.TryGetValue(monikerTag, out derivedClassInfo) && derivedClassInfo != null)
				{
					// Dispatching to the derived serializer means its own MonikerAttributeName is
					// used, not the empty one here.
					ObjectFlowElementSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as ObjectFlowElementSerializer;
					moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
			}
			return moniker;
		}

		/// <summary>
		/// Creates an instance of a moniker.
		/// This method is used by the deserialization infrastructure only. User code must not depend on it.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Input stream.</param>
		/// <param name="sourceRolePlayer">The source of the Xml relationship</param>
		/// <param name="relDomainClassId">The relationship containing the Moniker</param>
		/// <param name="partition">A partition where the new element is to be created.</param>
		/// <returns>Created instance.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string monikerAlias = ActivitySerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
			// A missing or empty reference attribute records a message and returns null instead of
			// throwing.
			if (string.IsNullOrEmpty(monikerAlias))
			{
				ActivitySerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}

			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			Moniker result = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, ObjectFlowElement.DomainClassId, monikerAlias, partition.Store);
			// Location, line and column are stored so that a later resolution failure can point at
			// the source position.
			result.Location = serializationContext.Location;
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			if (lineInfo != null)
			{
				result.Line = lineInfo.LineNumber;
				result.Column = lineInfo.LinePosition;
			}
			return result;
		}

		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Cache the classes that derive from ObjectFlowElement up to this point. 
			// Note that the lookup table will be constructed lazily if a user adds a derived class.
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo thisClassInfo = domainDataDirectory.GetDomainClass(ObjectFlowElement.DomainClassId);
			IList<DomainClassInfo> derivedClassInfos = thisClassInfo.AllDescendants;
			if (derivedClassInfos != null)
			{
				// Go through all the derived classes and retrieve their serializers.
				foreach (DomainClassInfo classInfo in derivedClassInfos)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(classInfo.Id);
					if (serializer != null)
					{
						// Add the tag name for the derived class to a lookup table so the class can be found in the read.
						string tagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tagName))
						{
							// Add throws if two descendants report the same moniker tag.
							derivedClassMonikers.Add(tagName, classInfo);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes a moniker to the XML.
		/// <para>This method is called when we are unable to create a moniker for an ObjectFlowElement.
		/// ModelErrors normally will have been monikerized correctly.</para>
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">A ObjectFlowElement instance that does not know how to serialize itself as a moniker.</param>
		/// <param name="writer">Output stream.</param>
		/// <param name="sourceRolePlayer">The source of the Xml relationship</param>
		/// <param name="relSerializer">The relationship containing the Moniker</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Nothing is written to the output; only a serialization message is recorded in the
			// context.
			string elementDescriptor = "ObjectFlowElementSerializer";
			ActivitySerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, elementDescriptor);
		}

		/// <summary>
		/// Writes element and all its attributes to XML.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The current state of the element.</param>
		/// <param name="writer">XML writer.</param>
		/// <param name="rootElementSettings">Custom XML root element settings. If not null the element is written as a root element.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Writing goes through the concrete derived serializer, so this override is not used
			// for output.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Writes custom elements to XML.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The current state of the element.</param>
		/// <param name="writer">XML writer.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// Base elements are written first, matching the order that ReadElements expects.
			base.WriteElements(serializationContext, element, writer);
			ObjectFlowElement objectFlowElement = element as ObjectFlowElement;
			if (!serializationContext.Result.Failed)
			{
				WriteChildElements(serializationContext, objectFlowElement, writer);
			}
		}

		private static void WriteChildElements(SerializationContext serializationContext, ObjectFlowElement element, XmlWriter writer)
		{
			ReadOnlyCollection<ObjectFlow> targetLinks = ObjectFlow.GetLinksToObjectFlowFrom(element);
			// The ObjectFlowInstances wrapper is written only when there is at least one link, so
			// an element with none gets no wrapper. ReadChildElements accepts its absence.
			if (!serializationContext.Result.Failed && targetLinks.Count > 0)
			{
				writer.WriteStartElement("ObjectFlowInstances"); // DomainLocalName
				foreach (ObjectFlow link in targetLinks)
				{
					// On failure the loop stops early, but the wrapper's end tag is still written
					// so the open element gets closed.
					if (serializationContext.Result.Failed)
						break;
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(link.GetDomainClass().Id);
					serializer.Write(serializationContext, link, writer);
				}
				writer.WriteEndElement();
			}
		}
		/// <summary>
		/// Calculates the fully qualified name. E.g. if you have an element named "Foo" 
		/// within a namespace "MyNamespace" it returns "MyNamespace.Foo". The fully qualified name
		/// should be unique within the model.
		/// </summary>
		/// <param name="directory">The serializer directory.</param>
		/// <param name="element">The element to qualify.</param>
		/// <returns>The fully qualified name.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
				throw new ArgumentNullException(Resources.CannotQualifyNameNullDirectory);
			if (element == null)
				throw new ArgumentNullException(Resources.CannotQualifyNameNullElement);

			ObjectFlowElement currentElement = element as ObjectFlowElement;
			string name = currentElement.Name;
			string qualifier = null;
			
			// Qualify based on Actor
			ModelElement parent1 = currentElement.Actor;
			if (parent1 != null)
			{
				DomainClassXmlSerializer parent1Serializer = directory.GetSerializer(parent1.GetDomainClass().Id);
				qualifier = parent1Serializer.CalculateQualifiedName(directory, parent1);
			}

			// For example, name "A" with no actor, or an actor giving an empty qualifier, yields
			// "Partition1::ObjectFlowElement.Name('A')".
			if (string.IsNullOrEmpty(qualifier))
			{
				// Must return this if there is no qualifier to avoid a recursive loop
				return string.Format(CultureInfo.CurrentCulture, "Partition1::ObjectFlowElement.Name('{0}')", name);
			}
			else if (SimpleMonikerResolver.IsFullyQualified(qualifier))
			{
				// For example, a fully qualified actor qualifier Q with name "A" yields
				// "Q::ObjectFlowElement.Name('A')".
				return string.Format(CultureInfo.CurrentCulture, "{0}::ObjectFlowElement.Name('{1}')", qualifier, name);
			}
			else
			{
				// Must return this if the qualifier is less than fully qualified.
				// This is typical right after paste, before the OnDeserializationComplete finishes.
				return string.Format(CultureInfo.CurrentCulture, "Partition1::{0}::ObjectFlowElement.Name('{1}')", qualifier, name);
			}
		}

		/// <summary>
		/// Gets the text used to uniquely identify an element within an element's
		/// moniker. For example a TaskElement could return a Namespace prefix.
		/// This can return a blank string (or never be implemented) if the 
		/// XmlTag name is sufficiently unique.
		/// </summary>
		/// <param name="directory">The serializer directory.</param>
		/// <param name="element">The element to qualify.</param>
		/// <returns>The fully qualified name.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
				throw new ArgumentNullException(Resources.CannotQualifyNameNullDirectory);
			if (element == null)
				throw new ArgumentNullException(Resources.CannotQualifyNameNullElement);

			ObjectFlowElement currentElement = element as ObjectFlowElement;
			
			// Qualify based on Actor
			ModelElement parent1 = currentElement.Actor;
			// The moniker qualifier is taken from the actor. With no actor it is empty, and the
			// tag alone must identify the element.
			if (parent1 != null)
			{
				DomainClassXmlSerializer parent1Serializer = directory.GetSerializer(parent1.GetDomainClass().Id);
				return parent1Serializer.GetMonikerQualifier(directory, parent1);
			}

			return string.Empty;
		}
		#endregion
	}
}
