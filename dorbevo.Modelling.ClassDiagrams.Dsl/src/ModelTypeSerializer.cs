using System;
using System.Globalization;
using System.Xml;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.ClassDiagrams
{

	public class ModelTypeSerializer : ClassModelElementSerializer
	{
		// Fields
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		// Methods
		public ModelTypeSerializer()
		{
		}

		/// <summary>
		/// Resets the cache.
		/// </summary>
		public override void Reset()
		{
			// Both lookup tables are dropped so the next lookup rebuilds them from the current
			// directory.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
			base.Reset();
		}

		// Properties
		/// <summary>
		/// Returns the tag name for the serialized element.
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Empty, so this general type never owns an element tag and is left out of any
				// derived-tag table.
				return string.Empty;
			}
		}
		/// <summary>
		/// Tag name used for serializing the moniker of this class.
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}
		/// <summary>
		/// Name of the attribute that is used for serializing the moniker of the this class.
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}

		// Methods
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Elements of the derived types are read through their attributes and nested elements.
			base.Read(serializationContext, element, reader);
		}

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Construct the table of classes with XmlTagName that can get serialized in as derivatives of this element.
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="domainDataDirectory">Domain Data Directory</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Keys are compared with the current culture, case-sensitively, so tag matching can
			// vary with the thread culture.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClassType = domainDataDirectory.GetDomainClass(ModelType.DomainClassId);
			System.Diagnostics.Debug.Assert(domainClassType != null);
			ReadOnlyCollection<DomainClassInfo> descendants = domainClassType.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo classInfo in descendants)
				{
					Type implementationType = classInfo.ImplementationClass;
					// Abstract descendants cannot be instantiated from a tag, so they are left out
					// of the element table; the moniker table below keeps them because references
					// may name any type.
					if (!implementationType.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(classInfo.Id);
						if (serializer != null)
						{
							string tagName = serializer.XmlTagName;
							// Serializers with no tag, including this one, are skipped so an empty
							// key is never added.
							if (!string.IsNullOrEmpty(tagName))
							{
								// Add throws on a duplicate key, so two descendants that share a
								// tag name stop the build of the table.
								this.derivedClasses.Add(tagName, classInfo);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Tries to create a moniker from the supplied serialized content.
		/// <para>
		/// If the reader content is a subclass of this domain class, then defer to the
		/// derived class serializer. This will happen when a subclass's reference is serialized
		/// in terms of this superclass's serializer.
		/// </para>
		/// </summary>
		/// <param name="serializationContext">The serialization context to use to serialize and deserialize this model element.</param>
		/// <param name="reader">An xml reader positioned at a serialized representation of this element.</param>
		/// <param name="sourceRolePlayer">The element playing the source domain role of the relationship holding this moniker.</param>
		/// <param name="relDomainClassId">The id for the relationship containing the moniker. This is used when serializing a single reference.</param>
		/// <param name="partition">The partition to place the new moniker in.</param>
		/// <returns>
		/// A moniker that contains serialized representation of to this model element. Returns
		/// null if the content of the supplied reader can't be serialized by this serializer or is
		/// null.
		/// </returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException(StringDecryptor.Decrypt(2001));
			}
			if (reader == null)
			{
				throw new ArgumentNullException(StringDecryptor.Decrypt(2030));
			}
			if (sourceRolePlayer == null)
			{
				throw new ArgumentNullException(StringDecryptor.Decrypt(2052));
			}
			if (partition == null)
			{
				throw new ArgumentNullException(StringDecryptor.Decrypt(2039));
			}
			Moniker moniker = null;
			// Nothing is resolved once the context has already failed, at end of input, or when
			// the reader is not on an element start; each of these returns null.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string monikerTag = reader.LocalName;
				// The table is built lazily on first use and kept until Reset clears it, so
				// descendants registered after that point are not seen until the next Reset.
				if (this.derivedClassMonikers == null)
				{
					this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
				}
				DomainClassInfo domainClass = null;
				// Only tags registered by a derived serializer resolve. This class's own moniker
				// tag is empty, so an unknown tag leaves the moniker null and the caller sees no
				// match instead of an error.
				if (this.derivedClassMonikers.TryGetValue(monikerTag, out domainClass) && domainClass != null)
				{
					// The lookup table holds only descendants of ModelType, so the serializer
					// found here is expected to derive from ModelTypeSerializer; a serializer of
					// another type turns the cast into null and the next call throws.
					ModelTypeSerializer serializer = serializationContext.Directory.GetSerializer(domainClass.Id) as ModelTypeSerializer;
					moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
			}
			return moniker;
		}

		/// <summary>
		/// Creates a moniker of this target element instance.
		/// </summary>
		/// <param name="serializationContext">The serialization context to use to serialize and deserialize this model element.</param>
		/// <param name="reader">An xml reader positioned at a serialized representation of this element.</param>
		/// <param name="sourceRolePlayer">The element playing the source domain role of the relationship holding this moniker.</param>
		/// <param name="relDomainClassId">The id for the relationship containing the moniker. This is used when serializing a single reference.</param>
		/// <param name="partition">The partition to place the new moniker in.</param>
		/// <returns>
		/// A moniker that contains serialized representation of to this model element. Returns
		/// null if the content of the supplied reader can't be serialized by this serializer or is
		/// null.
		/// </returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// MonikerAttributeName is empty for this class, so this path yields a usable value
			// only when reached on a derived serializer that overrides it.
			string monikerVal = ClassDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
			if (string.IsNullOrEmpty(monikerVal))
			{
				// A missing or empty attribute is reported through the context and gives null
				// instead of throwing, so reading can go on.
				ClassDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			// The reference is resolved against ModelType as the target class, so any descendant
			// can satisfy it.
			Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, ModelType.DomainClassId, monikerVal, partition.Store);
			moniker.Location = serializationContext.Location;
			// Line and column are recorded only when the reader supplies line information;
			// otherwise they keep their defaults.
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			if (lineInfo != null)
			{
				moniker.Line = lineInfo.LineNumber;
				moniker.Column = lineInfo.LinePosition;
			}
			return moniker;
		}

		/// <summary>
		/// Construct the table of classes with MonikerTag that can get serialized in as derivatives of this element.
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="domainDataDirectory">Domain Data Directory</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Built the same way as the element table, but keyed by moniker tag and without the
			// abstract filter.
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClassType = domainDataDirectory.GetDomainClass(ModelType.DomainClassId);
			System.Diagnostics.Debug.Assert(domainClassType != null);
			ReadOnlyCollection<DomainClassInfo> descendants = domainClassType.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo classInfo in descendants)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(classInfo.Id);
					if (serializer != null)
					{
						string tagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tagName))
						{
							// As above, a moniker tag shared by two descendants makes Add throw.
							this.derivedClassMonikers.Add(tagName, classInfo);
						}
					}
				}
			}
		}
		/// <summary>
		/// Write the moniker of this element at the current position of the XmlWriter.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element being serialized.</param>
		/// <param name="writer">The Xmlwriter.</param>
		/// <param name="sourceRolePlayer">Element playing the source domain role of the relationship containing the moniker.</param>
		/// <param name="relSerializer">Domain relationship serializer of this serialization chain.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Writing a reference through the general type is reported as an error on the context,
			// and no XML is written.
			ClassDiagramsSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, StringDecryptor.Decrypt(2338));
		}

		/// <summary>
		/// Write this element as a XmlElement at the current position of the XmlWriter.
		/// <para>
		/// Note: this method should never get called because we don't expect to serialize
		/// an instance of this class directly. Instances should always represent a derived domain
		/// class.
		/// </para>
		/// </summary>
		/// <param name="serializationContext">The serialization context to use to serialize and deserialize this model element.</param>
		/// <param name="element">The element to write.</param>
		/// <param name="writer">The XmlWriter to use to write out the element.</param>
		/// <param name="rootElementSettings">The settings for the root element.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			throw new NotSupportedException();
		}
		/// <summary>
		/// Calculates the MonikerQualifier portion of the monikers on the supplied element.
		/// </summary>
		/// <param name="directory">The directory to lookup serializers for domain model elements</param>
		/// <param name="element">The element to calculate the moniker qualifier for</param>
		/// <returns>the moniker qualifier of the supplied element</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new ArgumentNullException(StringDecryptor.Decrypt(2094));
			}
			if (element == null)
			{
				throw new ArgumentNullException(StringDecryptor.Decrypt(1085));
			}
			// The element is expected to be a ModelType; any other element gives null here and the
			// next line throws.
			ModelType modelType = element as ModelType;
			string elementName = modelType.Name;
			string ownerMonikerQualifier = null;
			// The qualified name is built recursively from the embedding chain, so a deeper
			// nesting adds one owner qualifier per level.
			ModelElement owningElement = DomainClassInfo.FindEmbeddingElement(modelType);
			if (owningElement != null)
			{
				DomainClassXmlSerializer owningSerializer = directory.GetSerializer(owningElement.GetDomainClass().Id);
				ownerMonikerQualifier = owningSerializer.CalculateQualifiedName(directory, owningElement);
			}
			// With no owner, or an owner whose qualifier is empty, only the element's own name is
			// formatted.
			if (string.IsNullOrEmpty(ownerMonikerQualifier))
			{
				return string.Format(CultureInfo.CurrentCulture, StringDecryptor.Decrypt(2107), elementName);
			}
			// A fully qualified owner qualifier and a relative one are joined to the name with
			// different format strings.
			if (SimpleMonikerResolver.IsFullyQualified(ownerMonikerQualifier))
			{
				return string.Format(CultureInfo.CurrentCulture, StringDecryptor.Decrypt(2116), ownerMonikerQualifier, elementName);
			}
			return string.Format(CultureInfo.CurrentCulture, StringDecryptor.Decrypt(2129), ownerMonikerQualifier, elementName);
		}
		/// <summary>
		/// Gets the MonikerQualifer portion of the moniker on the supplied element if one exists.
		/// </summary>
		/// <param name="directory">The directory to lookup serializers for domain model elements</param>
		/// <param name="element">The element to get the moniker qualifier for</param>
		/// <returns>the moniker qualifier of the supplied element</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new ArgumentNullException(StringDecryptor.Decrypt(2094));
			}
			if (element == null)
			{
				throw new ArgumentNullException(StringDecryptor.Decrypt(1085));
			}
			ModelType modelType = element as ModelType;
			// The qualifier is inherited unchanged from the nearest embedding owner; a type with
			// no owner has an empty qualifier.
			ModelElement owningElement = DomainClassInfo.FindEmbeddingElement(modelType);
			if (owningElement != null)
			{
				DomainClassXmlSerializer owningSerializer = directory.GetSerializer(owningElement.GetDomainClass().Id);
				return owningSerializer.GetMonikerQualifier(directory, owningElement);
			}
			return string.Empty;
		}
	}
}
