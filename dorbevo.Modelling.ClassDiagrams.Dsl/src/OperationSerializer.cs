using System;
using System.Xml;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.Versioning;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Immutability;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement;


namespace dorbevo.Modelling.ClassDiagrams
{
	/// <summary>
	/// Serializer for Operation elements.
	/// </summary>
	public partial class OperationSerializer : ClassModelElementSerializer
	{
		/// <summary>
		/// Lookup tables from XML tag name or moniker tag name to a derived domain class. They are
		/// built lazily on first use and cleared by Reset.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		/// <summary>
		/// Constructor.
		/// </summary>
		public OperationSerializer()
		{
		}
		
		#region Reset
		/// <summary>
		/// Resets internal state in reused serializer.
		/// </summary>
		public override void Reset()
		{
			// Clearing the tables makes a reused serializer rebuild them against the next
			// directory, so entries from an earlier serialization never carry over.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
			base.Reset();
		}
		#endregion
		
		#region Properties
		/// <summary>
		/// If derived classes require their own serializers (like derived link types)
		/// this string must be stable across different versions of the serializer.
		/// Otherwise just return an empty string, and the name of the class type
		/// will be automatically used instead.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			[ResourceExposure(ResourceScope.None)]
			[ResourceConsumption(ResourceScope.Machine, ResourceScope.Machine)]
			get { return string.Empty; }
		}
		
		/// <summary>
		/// The tag name representing the moniker part of the serialized data.
		/// This must be stable across versions.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			[ResourceExposure(ResourceScope.None)]
			[ResourceConsumption(ResourceScope.Machine, ResourceScope.Machine)]
			get { return string.Empty; }
		}

		/// <summary>
		/// The attribute name representing the reference name, so a custom serializer can have
		/// several methods of creating references.
		/// If there is no specific reference method this can return null and serializers
		/// will use the default.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			[ResourceExposure(ResourceScope.None)]
			[ResourceConsumption(ResourceScope.Machine, ResourceScope.Machine)]
			get { return string.Empty; }
		}

		#endregion
		
		#region Reading
		/// <summary>
		/// Read an instance of a class from the serialization stream.
		/// </summary>
		[ResourceExposure(ResourceScope.Machine)]
		[ResourceConsumption(ResourceScope.Machine, ResourceScope.Machine)]
		public override void Read(
			SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader )
		{
			// Elements of the derived types are read through their attributes and nested elements.
			base.Read(serializationContext, element, reader);
		}
		
		/// <summary>
		/// Reads the properties of the element from the attributes of the current xml element.
		/// </summary>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Comment this code if you don't want the class properties to be serialized.
			Operation instance = element as Operation;

			string attributeValueString = null;
			// Property: Signature
			attributeValueString = ClassDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, Operation.SignaturePropertyXmlName);
			// A missing attribute leaves the property unchanged. The attribute is not treated as
			// an empty value.
			if (attributeValueString != null)
			{
				string tmpValue;
				// A value that cannot be converted is reported as ignored and the property keeps
				// its value. That alone does not fail the result, so reading goes on.
				if (SerializationUtilities.TryGetValue(serializationContext, attributeValueString, out tmpValue))
				{
					instance.Signature = tmpValue;
				}
				else
				{
					ClassDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(
						serializationContext,
						reader,
						Operation.SignaturePropertyXmlName,
						typeof(string),
						attributeValueString);
				}
			}
			// Once the result has failed, later attributes and the base class attributes are left
			// unread.
			if (serializationContext.Result.Failed) { return; }

			// Property: Concurrency
			attributeValueString = ClassDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, Operation.ConcurrencyPropertyXmlName);
			if (attributeValueString != null)
			{
				OperationConcurrency tmpValue;
				if (SerializationUtilities.TryGetValue(serializationContext, attributeValueString, out tmpValue))
				{
					instance.Concurrency = tmpValue;
				}
				else
				{
					ClassDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(
						serializationContext,
						reader,
						Operation.ConcurrencyPropertyXmlName,
						typeof(OperationConcurrency),
						attributeValueString);
				}
			}
			if (serializationContext.Result.Failed) { return; }

			// Property: Precondition
			attributeValueString = ClassDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, Operation.PreconditionPropertyXmlName);
			if (attributeValueString != null)
			{
				string tmpValue;
				if (SerializationUtilities.TryGetValue(serializationContext, attributeValueString, out tmpValue))
				{
					instance.Precondition = tmpValue;
				}
				else
				{
					ClassDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(
						serializationContext,
						reader,
						Operation.PreconditionPropertyXmlName,
						typeof(string),
						attributeValueString);
				}
			}
			if (serializationContext.Result.Failed) { return; }

			// Property: Postcondition
			attributeValueString = ClassDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, Operation.PostconditionPropertyXmlName);
			if (attributeValueString != null)
			{
				string tmpValue;
				if (SerializationUtilities.TryGetValue(serializationContext, attributeValueString, out tmpValue))
				{
					instance.Postcondition = tmpValue;
				}
				else
				{
					ClassDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(
						serializationContext,
						reader,
						Operation.PostconditionPropertyXmlName,
						typeof(string),
						attributeValueString);
				}
			}
			if (serializationContext.Result.Failed) { return; }

			// The base class attributes are read only after all Operation attributes have been
			// read without failure.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
		}
				/// <summary>
		/// Create an instance of the class.
		/// Do not merge it into the store.
		/// </summary>
		[ResourceConsumption(ResourceScope.Machine)]
		protected override ModelElement CreateInstance(
			SerializationContext serializationContext,
			XmlReader reader,
			Partition partition)
		{
			// No instance is ever created here, and any call throws.
			throw new NotSupportedException();
		}
		
		#region Reading derived class instances
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Tag names are compared with the current culture's rules.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// Find a list of all derived DomainClasses from the original base DomainClass.
			DomainClassInfo baseClass = domainDataDirectory.GetDomainClass(Operation.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> domainClasses = baseClass.AllDescendants;
			if (domainClasses != null)
			{
				foreach (DomainClassInfo element in domainClasses)
				{
					Type implClass = element.ImplementationClass;
					// Abstract descendants are skipped because no element of that type can be
					// created from XML.
					if (implClass.IsAbstract) { continue; }

					// Find a serializer for the domain class
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(element.Id);
					if (serializer != null)
					{
						// Construct a lookup table using Xml tag names. Don't use serializer.CalculateDerivedClasses though because 
						// we also need to find unserialized classes, so we need the reverse of that table which is too inefficient.
						string xmlTagName = serializer.XmlTagName;
						// Descendants whose serializer returns an empty tag name get no entry. Add
						// throws if two descendants report the same tag name.
						if (!string.IsNullOrEmpty(xmlTagName))
						{
							this.derivedClasses.Add(xmlTagName, element);
						}
					}
				}
			}
		}
		#endregion

		#region Reading forward reference monikers
		/// <summary>
		/// Create a moniker from xml. Could be one of many. If multi monikerization is turned
		/// on, every element may be represented by a different moniker, so the reader
		/// has to determine what each one is.
		/// </summary>
		/// <param name="serializationContext">Context for the serialization</param>
		/// <param name="reader">Xml reader</param>
		/// <param name="sourceRolePlayer">role player creating the moniker</param>
		/// <param name="relDomainClassId">relationship type for the moniker</param>
		/// <param name="partition">Partition for the element during merge disconnected</param>
		public override Moniker TryCreateMonikerInstance(
			SerializationContext serializationContext,
			XmlReader reader,
			ModelElement sourceRolePlayer,
			Guid relDomainClassId,
			Partition partition)
		{
			if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			if (reader == null) { throw new ArgumentNullException("reader"); }
			if (sourceRolePlayer == null) { throw new ArgumentNullException("sourceRolePlayer"); }
			if (partition == null) { throw new ArgumentNullException("partition"); }

			Moniker instance = null;

			// The result is null when the context has already failed, the reader is at end of
			// file, or the reader is not on an element node.
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string nodeName = reader.LocalName;

				// Lazy initialization of this list 
				if (this.derivedClassMonikers == null)
				{
					// The table is built once, from the partition's directory on the first call,
					// and reused until Reset.
					ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
				}

				DomainClassInfo domainClass = null;
				// A node name that no derived class claims yields null rather than an error.
				if (this.derivedClassMonikers.TryGetValue(nodeName, out domainClass) && domainClass != null)
				{
					// Creating the moniker is delegated to the serializer registered for the
					// matched derived class.
					OperationSerializer serializer = serializationContext.Directory.GetSerializer(domainClass.Id) as OperationSerializer;
					instance = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
			}

			return instance;
		}
		protected override Moniker CreateMonikerInstance(
			SerializationContext serializationContext,
			XmlReader reader,
			ModelElement sourceRolePlayer,
			Guid relDomainClassId,
			Partition partition)
		{
			// Find the name of this moniker
			string monikerName = ClassDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
			// A missing or empty moniker name is reported as a serialization message and gives
			// null. No reference is created.
			if (string.IsNullOrEmpty(monikerName))
			{
				ClassDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}

			// The SimpleMonikerResolver's public CreateMonikerReference uses CompoundMonikers by virtue of "_" separators.
			// We need to use the lower level method in the base class instead.
			DomainRelationshipXmlSerializer relationshipSerializer = (serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer);
			// The raw name is handed to the lower-level method so that any "_" in it stays part of
			// one name and is not split into compound parts.
			Moniker instance = relationshipSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, Operation.DomainClassId, monikerName, partition.Store);
			// Recording the file location, and the line and column when the reader can supply
			// them, lets later resolution errors point to the spot in the XML.
			instance.Location = serializationContext.Location;
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			if (lineInfo != null)
			{
				instance.Line = lineInfo.LineNumber;
				instance.Column = lineInfo.LinePosition;
			}
			return instance;
		}

		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// The moniker tag names are kept apart from the XML tag names because a class may
			// register one without the other.
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// Find a list of all derived DomainClasses from the original base DomainClass.
			DomainClassInfo baseClass = domainDataDirectory.GetDomainClass(Operation.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> domainClasses = baseClass.AllDescendants;
			if (domainClasses != null)
			{
				// Unlike the tag-name table, this table keeps abstract descendants, because a
				// reference can name an element through an abstract type.
				foreach (DomainClassInfo element in domainClasses)
				{
					// Find a serializer for the domain class
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(element.Id);
					if (serializer != null)
					{
						// Construct a lookup table using moniker names. This table is traversed
						// in order to find the correct Serializer for a moniker.
						string serializedMonikerTagName = serializer.MonikerTagName;
						// Descendants with an empty moniker tag name are left out. A duplicate tag
						// name makes Add throw.
						if (!string.IsNullOrEmpty(serializedMonikerTagName))
						{
							this.derivedClassMonikers.Add(serializedMonikerTagName, element);
						}
					}
				}
			}
		}
		#endregion
		#endregion
		
		#region Writing
		#region Writing forward reference monikers
		/// <summary>
		/// Helper to write moniker as an element rather than an attribute.
		/// </summary>
		public override void WriteMoniker(
			SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Nothing is written here. The call only records a message that the element cannot be
			// monikerized as an element.
			ClassDiagramsSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "singlemoniker element is stored as Attribute instead of Property");
		}

		#endregion
		
		/// <summary>
		/// Writes the element out to the serialized format.
		/// </summary>
		/// <param name="serializationContext">Context for the serialization</param>
		/// <param name="element">Element to serialize</param>
		/// <param name="writer">Writer to use</param>
		/// <param name="rootElementSettings">The top-level element in the serialized form</param>
		[ResourceExposure(ResourceScope.Machine)]
		[ResourceConsumption(ResourceScope.Machine)]
		public override void Write(
			SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Writing a whole element is not supported here, and any call throws.
			throw new NotSupportedException();
		}
		
		/// <summary>
		/// Write all properties and elements of this class, except references.
		/// </summary>
		/// <param name="serializationContext"></param>
		/// <param name="element"></param>
		/// <param name="writer"></param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// Comment this code if you don't want the class properties to be serialized.
			Operation instance = element as Operation;

			// Get the value of the Signature property.
			string propertyValueString = instance.Signature;
			if (!serializationContext.Result.Failed)
			{
				// Serialize the instance for browsabletype=DefaultSerializationStringConverter.
				if (propertyValueString != null)
				{
					// A null value is never written. An empty string is written only when optional
					// properties with default values are requested, so an empty string and an
					// absent attribute read back the same.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || String.CompareOrdinal(propertyValueString, string.Empty) != 0)
					{
						ClassDiagramsSerializationHelper.Instance.WriteAttributeString(
							serializationContext,
							element,
							writer,
							Operation.SignaturePropertyXmlName,
							propertyValueString);
					}
				}
			}
			// Once the result has failed, writing stops, so the later attributes and the base
			// class attributes are left unwritten.
			if (serializationContext.Result.Failed) { return; }

			// Get the value of the Concurrency property.
			OperationConcurrency propertyValue = instance.Concurrency;
			// The enumeration is turned into its string form first, and the default is detected by
			// comparing that string.
			propertyValueString = SerializationUtilities.GetString(serializationContext, propertyValue);
			if (!serializationContext.Result.Failed)
			{
				// Serialize the instance for browsabletype=EnumerationConverter.
				if (serializationContext.WriteOptionalPropertiesWithDefaultValue || String.CompareOrdinal(propertyValueString, "Unlocked") != 0)
				{
					ClassDiagramsSerializationHelper.Instance.WriteAttributeString(
						serializationContext,
						element,
						writer,
						Operation.ConcurrencyPropertyXmlName,
						propertyValueString);
				}
			}
			if (serializationContext.Result.Failed) { return; }

			// Get the value of the Precondition property.
			propertyValueString = instance.Precondition;
			if (!serializationContext.Result.Failed)
			{
				// Serialize the instance for browsabletype=DefaultSerializationStringConverter.
				if (propertyValueString != null)
				{
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || String.CompareOrdinal(propertyValueString, string.Empty) != 0)
					{
						ClassDiagramsSerializationHelper.Instance.WriteAttributeString(
							serializationContext,
							element,
							writer,
							Operation.PreconditionPropertyXmlName,
							propertyValueString);
					}
				}
			}
			if (serializationContext.Result.Failed) { return; }

			// Get the value of the Postcondition property.
			propertyValueString = instance.Postcondition;
			if (!serializationContext.Result.Failed)
			{
				// Serialize the instance for browsabletype=DefaultSerializationStringConverter.
				if (propertyValueString != null)
				{
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || String.CompareOrdinal(propertyValueString, string.Empty) != 0)
					{
						ClassDiagramsSerializationHelper.Instance.WriteAttributeString(
							serializationContext,
							element,
							writer,
							Operation.PostconditionPropertyXmlName,
							propertyValueString);
					}
				}
			}
			if (serializationContext.Result.Failed) { return; }

			// The base class attributes are written after the Operation attributes, in the same
			// order as reading.
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}
						/// <summary>
		/// Calculates the qualified name of the element from its name and the qualified name of its embedding parent.
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null) { throw new ArgumentNullException("directory"); }
			if (element == null) { throw new ArgumentNullException("element"); }

			Operation instance = element as Operation;

			// Construct simple name
			string name = instance.Name;	// Calculate simple moniker from element name first.
			// Holds the qualified name of the embedding parent. It stays null when there is no
			// parent.
			string kid = null;
			ModelElement parent = DomainClassInfo.FindEmbeddingElement(instance);
			if (parent != null)
			{
				DomainClassXmlSerializer deepParentKidSerializer = directory.GetSerializer(parent.GetDomainClass().Id);
				// The parent's qualified name comes from the serializer of the parent's own domain
				// class, which recurses up the embedding chain.
				kid = deepParentKidSerializer.CalculateQualifiedName(directory, parent);
			}

			// if parent is empty, returns "Element(name)", if parent is not empty, returns "Ancestor(root)_Element(name)" if it isn't
			// fully qualified, returns "Ancestor(root).Element(name)" if it is fully qualified
			if (string.IsNullOrEmpty(kid))
			{
				// The current culture is used for formatting, but only strings are inserted, so
				// culture does not change the result.
				return string.Format(CultureInfo.CurrentCulture, "Element({0})", name);
			}
			else
			{
				if (SimpleMonikerResolver.IsFullyQualified(kid))
				{
					return string.Format(CultureInfo.CurrentCulture, "{0}.Element({1})", kid, name);
				}
				else
				{
					return string.Format(CultureInfo.CurrentCulture, "{0}_Element({1})", kid, name);
				}
			}
		}
		
		/// <summary>
		/// The qualifier is always taken from the embedding parent's serializer. An operation
		/// therefore shares the qualifier of the top of its embedding chain.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null) { throw new ArgumentNullException("directory"); }
			if (element == null) { throw new ArgumentNullException("element"); }

			Operation instance = element as Operation;
			ModelElement parent = DomainClassInfo.FindEmbeddingElement(instance);
			if (parent != null)
			{
				DomainClassXmlSerializer deepParentKidSerializer = directory.GetSerializer(parent.GetDomainClass().Id);
				return deepParentKidSerializer.GetMonikerQualifier(directory, parent);
			}
			// An operation with no embedding parent has an empty qualifier.
			return string.Empty;
		}
		
		#endregion
	}
}
