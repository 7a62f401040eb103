namespace dorbevo.Modelling.UseCases
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Diagnostics;
	using System.Globalization;
	using System.IO;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	/// <summary>
	/// Domain model XML serializer for DomainClass Actor.
	/// </summary>
	/// <remarks>
	/// The generated XML serializer for Actor is compatible with the Object Management Group (OMG) XML Model Interchange (XMI) specification, version 2.1.
	/// </remarks>
	public partial class ActorSerializer : UseCaseElementSerializer
	{
		/// <summary>
		/// Maps each XML tag name of a concrete Actor descendant to its class info. Built lazily on
		/// first use and cleared in Reset.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps moniker tag names of Actor descendants to their class info. It is cleared in Reset
		/// and only filled by ConstructDerivedClassMonikersLookupTable.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Resets the serializer and its cached lookup tables.
		/// </summary>
		public override void Reset()
		{
			
			// Clearing the tables makes the next read rebuild them from the current domain data
			// directory.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
			
			base.Reset();
		}

		/// <summary>
		/// XML tag name that identifies the start of Actor serialized to XML.
		/// </summary>
		public override string XmlTagName 
		{ 
			[DebuggerStepThrough]
			get { return "Actor"; } 
		}

		/// <summary>
		/// XML tag name that identifies elements representing monikers as Actor serialized to XML.
		/// </summary>
		public override string MonikerTagName
		{ 
			[DebuggerStepThrough]
			get { return "ActorMoniker"; } 
		}

		/// <summary>
		/// XML name of an attribute that identifies a moniker as Actor serialized to XML.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return "Actor"; }
		}
		public override void Read(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				UseCasesSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
				ReadExtensiblePropertyValues(serializationContext, element, reader);
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					ReadElements(serializationContext, element, reader);
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
					{
						UseCasesSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
			SerializationUtilities.Skip(reader);
		}


		/// <summary>
		/// Tries to create and return a new <see cref="Actor"/> instance from the xml data.
		/// </summary>
		/// <remarks>
		/// Uses <see cref="PropertyAssignment"/> to define the values to be assigned to a new instance based on the values read from the file.
		/// </remarks>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Xml read stream from the serialized file.</param>
		/// <param name="partition">Partition in which the model element will be created.</param>
		/// <returns>A new <see cref="Actor"/> instance, or null if the current reader context is not defined in the file.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Validate arguments
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (reader == null)
				throw new ArgumentNullException("reader");
			if (partition == null)
				throw new ArgumentNullException("partition");
			#endregion Validate arguments

			ModelElement newModelElement = null;
			// Creation is skipped after an earlier failure or when the reader is not on a start
			// element. In those cases null is returned and the caller can try another serializer.
			if (!serializationContext.Result.Failed &&
				!reader.EOF &&
				reader.NodeType == XmlNodeType.Element)
			{
				string xmlTag = reader.LocalName;
				// Tag names are compared with a case-sensitive current-culture comparison. The
				// same comparer is used by the lookup tables.
				if (String.Compare(xmlTag, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					newModelElement = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					#region Class inheritance strategy != AbstractClassInheritance
					// Reinitialize this if necessary
					if (this.derivedClasses == null)
					{
						// The table is built on the first tag that is not "Actor" and is kept
						// until Reset.
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
				
					DomainClassInfo xmlClassInfo = null;
					// Unknown tags leave newModelElement null. Only concrete descendants with a
					// non-empty tag name are in the table.
					if (this.derivedClasses.TryGetValue(xmlTag, out xmlClassInfo) && xmlClassInfo != null)
					{
						ActorSerializer serializer = serializationContext.Directory.GetSerializer(xmlClassInfo.Id) as ActorSerializer;
						// The descendant's serializer is cast to ActorSerializer; if it is not
						// one, the cast yields null and this call throws.
						newModelElement = serializer.CreateInstance(serializationContext, reader, partition);
					}
					#endregion
				}
			}

			return newModelElement;
		}

		/// <summary>
		/// Creates an <see cref="Actor"/> instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Xml read stream from the serialized file.</param>
		/// <param name="partition">Partition in which the model element will be created.</param>
		/// <returns>A new <see cref="Actor"/> instance.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{

			// Empty on purpose: no property values are set at construction. Properties are applied
			// later from the XML attributes.
			PropertyAssignment[] assignmentArray = new PropertyAssignment[]
            { 
            };

			return new Actor(partition, assignmentArray);
		}

		#region Polymorphic Serialization support

		/// <summary>
		/// Constructs a lookup table from supported polymorphic XML tag local names to elements representing the most derived
		/// DomainClassInfo that the tag represents.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Data defining the domain model classes, relationships, etc.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// If two descendants report the same tag name, the Add below throws.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(Actor.DomainClassId);
			if (domainClassInfo != null)
			{
				ReadOnlyCollection<DomainClassInfo> allDescendants = domainClassInfo.AllDescendants;
				if (allDescendants != null)
				{
					foreach (DomainClassInfo descendant in allDescendants)
					{
						Type implClass = descendant.ImplementationClass;
						// Abstract classes get no entry because they cannot be created.
						if (!implClass.IsAbstract)
						{
							DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendant.Id);
							if (serializer != null)
							{
								string localName = serializer.XmlTagName;
								if (!string.IsNullOrEmpty(localName))
								{
									this.derivedClasses.Add(localName, descendant);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Creates a <see cref="Moniker"/> instance for Actor.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Xml read stream from the serialized file.</param>
		/// <param name="sourceRolePlayer">The source role player that will use the moniker.</param>
		/// <param name="relDomainClassId">The domain class id of the relationship to whose serializer the moniker is being created.</param>
		/// <param name="partition">Partition for new ModelElements.</param> 
		/// <returns><see cref="Moniker"/> instance if an XML moniker is successfully deserialized, null otherwise.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Reads the moniker value from the attribute named by MonikerAttributeName, "Actor".
			UseCasesSerializationHelper instance = UseCasesSerializationHelper.Instance; 
			//Read in the moniker string.
			string monikerValue = instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
			//If there is no moniker, an error has occurred.
			if (string.IsNullOrEmpty(monikerValue))
			{
				// A missing or empty moniker is reported through the serialization messages
				// instead of throwing. The null result tells the caller no link can be made.
				UseCasesSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				
				return null;
			}

			// The relationship serializer turns the raw value into a moniker that is resolved
			// later. The cast result is used without a null check.
			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, Actor.DomainClassId, monikerValue, partition.Store);
			// File, line and column are stored so errors about a moniker that cannot be resolved
			// point back to the reference in the file.
			moniker.Location = serializationContext.Location;
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			if (lineInfo != null)
			{
				moniker.Line = lineInfo.LineNumber;
				moniker.Column = lineInfo.LinePosition;
			}

			return moniker;
		}


		/// <summary>
		/// Construct a lookup table from supported polymorphic moniker tag names to elements representing the most derived
		/// DomainClassInfo from which the moniker can be created.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Data defining the domain model classes, relationships, etc.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Unlike the tag table, abstract descendants are included here, because a moniker can
			// refer to an element through any type in the tree.
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(Actor.DomainClassId);
			if (domainClassInfo != null)
			{
				ReadOnlyCollection<DomainClassInfo> allDescendants = domainClassInfo.AllDescendants;
				if (allDescendants != null)
				{
					foreach (DomainClassInfo descendant in allDescendants)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendant.Id);
						if (serializer != null)
						{
							string monikerTagName = serializer.MonikerTagName;
							if (!string.IsNullOrEmpty(monikerTagName))
							{
								this.derivedClassMonikers.Add(monikerTagName, descendant);
							}
						}
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Writes the XML representation of the MonikerTagName element of the specified element to the specified XML writer.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element to serialize (can be null).</param>
		/// <param name="writer">Xml write stream to the serialized file.</param>
		/// <param name="sourceRolePlayer">The source role player that will use the moniker.</param>
		/// <param name="relSerializer">The relationship serializer of the relationship between element and sourceRolePlayer.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			#region Validate arguments
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (element == null)
				throw new ArgumentNullException("element");
			if (writer == null)
				throw new ArgumentNullException("writer");
			if (sourceRolePlayer == null)
				throw new ArgumentNullException("sourceRolePlayer");
			if (relSerializer == null)
				throw new ArgumentNullException("relSerializer");
			#endregion Validate arguments
			
			// The reference text comes from the relationship serializer, so its format can differ
			// per relationship.
			string monikerValue = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			writer.WriteStartElement(this.MonikerTagName);
			UseCasesSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, monikerValue);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes the XML representation of the specified element to the specified XML writer.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element to serialize.</param>
		/// <param name="writer">Xml write stream to the serialized file.</param>
		/// <param name="rootElementSettings">Additional settings when writing the root element of a document.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			#region Validate arguments
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (element == null)
				throw new ArgumentNullException("element");
			if (writer == null)
				throw new ArgumentNullException("writer");
			#endregion Validate arguments

			// Only the document root carries the schema namespace and the domain model namespace
			// declarations.
			if (rootElementSettings != null && !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}

			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				// ToString(4) needs all four version parts; if any part is undefined, it throws
				// ArgumentException.
				writer.WriteAttributeString("FileVersion", rootElementSettings.Version.ToString(4));
			}

			// Attributes have to be written before any child element. So this call, the extensions
			// and the extensible properties come before WriteElements.
			this.WritePropertiesAsAttributes(serializationContext, element, writer);

			// Extensions are written only for the root element, and only while no error has been
			// recorded.
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				UseCasesSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}

			// Write extensible properties 
			this.WriteExtensiblePropertyValues(serializationContext, element, writer,rootElementSettings);

			#region Write the element and nested elements
			
			// After a failure the child elements are skipped, but the end tag is still written so
			// the XML stays well-formed.
			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement(); // this.XmlTagName
			#endregion Write the element and nested elements
		}

		/// <summary>
		/// Calculates the qualified name of the specified element.
		/// </summary>
		/// <param name="directory">Domain XML serializer directory.</param>
		/// <param name="element">Model element to serialize (can be null).</param>
		/// <returns>Qualified name of the element.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Validate arguments
			if (directory == null)
				throw new ArgumentNullException("directory");
			if (element == null)
				throw new ArgumentNullException("element");
			#endregion Validate arguments

			// The "as" cast yields null for a non-Actor, and the next line then throws
			// NullReferenceException.
			Actor actor = element as Actor;
			string actorName = actor.Name;
			string namespacePath = null;
			ModelElement rolePlayer = actor.UseCaseModel;
			if (rolePlayer != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				// The parent's qualified name is computed recursively through its own serializer.
				namespacePath = serializer.CalculateQualifiedName(directory, rolePlayer);
			}

			if (string.IsNullOrEmpty(namespacePath))
			{
				// A top-level actor gets a leading "::". For example, an actor named "Clerk" with
				// no model becomes "::Clerk".
				return string.Format(CultureInfo.CurrentCulture, @"::{0}", actorName);
			}

			// A path that is already fully qualified is not prefixed again. For example, "::Shop"
			// and "Clerk" give "::Shop::Clerk".
			if (SimpleMonikerResolver.IsFullyQualified(namespacePath))
			{
				return string.Format(CultureInfo.CurrentCulture, @"{0}::{1}", namespacePath, actorName);
			}

			// For example, namespace path "Shop" and actor "Clerk" give "::Shop::Clerk".
			return string.Format(CultureInfo.CurrentCulture, @"::{0}::{1}", namespacePath, actorName);
		}

		/// <summary>
		/// Gets the qualifier for monikers that reference the specified element.
		/// </summary>
		/// <param name="directory">Domain XML serializer directory.</param>
		/// <param name="element">The element to be referenced.</param>
		/// <returns>Path of the element.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Validate arguments
			if (directory == null)
				throw new ArgumentNullException("directory");
			if (element == null)
				throw new ArgumentNullException("element");
			#endregion Validate arguments
			
			Actor actor = element as Actor;
			// Actors take their moniker qualifier from the containing model. Without a model the
			// qualifier is empty.
			ModelElement rolePlayer = actor.UseCaseModel;
			if (rolePlayer != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, rolePlayer);
			}

			return string.Empty;
		}

	}
}
