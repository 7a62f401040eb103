using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// DomainClassXmlSerializer for NamedElement domain class.
	/// </summary>
	/// <remarks>
	/// Provides custom serialization capabilities for NamedElement DomainClass.
	/// Overrides the serialization of DomainClass to 'flatten' the hierarchy, serializing properties and role instances
	/// directly under the DomainClass element rather than explicitly serializing each property within NamedElement.
	/// This avoids serialization of a superfluous NamedElement element.
	/// </remarks>
	public class NamedElementSerializer : DomainClassXmlSerializer
	{
		#region implementation
		#region constructor, fields
		
		/// <summary>
		/// Default constructor.
		/// </summary>
		public NamedElementSerializer()
			: base()
		{
		}

		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Keyed by the moniker tag name of each derived serializer, with a culture-sensitive
		/// comparer. Built lazily on the first moniker read and cleared again by Reset.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers; // holds the derived classes for monikers of model elements

		#endregion

		#region methods
		#region Reset
		///<summary>
		/// Resets the serializer state.
		/// </summary>
		public override void Reset()
		{
			// Both lookup tables are dropped so that they are rebuilt from the current domain data
			// directory the next time they are needed.
			base.Reset();
			derivedClasses = null;
			derivedClassMonikers = null;
		}

		#endregion

		#region XML Operations

		#region GetMonikerQualifier
		///<summary>
		/// Returns the XML representation of the elements Qualifier, 
		/// could be an empty string if the moniker is unqualified
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
				throw new ArgumentNullException(UseCasesSerializationResources.ArgDirectory);

			if (element == null)
				throw new ArgumentNullException(UseCasesSerializationResources.ArgElement);
			
			// The cast result is not checked. A non-NamedElement passed in reaches
			// FindEmbeddingElement as null.
			NamedElement namedElement = element as NamedElement;
			// The qualifier is taken entirely from the embedding parent, recursively through each
			// parent's own serializer. An element with no embedding parent is unqualified and
			// returns an empty string.
			ModelElement parent = DomainClassInfo.FindEmbeddingElement(namedElement);
			if (parent != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(parent.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, parent);
			}
			return String.Empty;
		}
		#endregion

		#region CalculateQualifiedName
		/// <summary>
		/// Returns the XML representation of the elements Qualifier and "AttributeGroup", separated by ":"
		/// could return the attribute group only (if the moniker is unqualified)
		/// </summary>
		public override String CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
				throw new ArgumentNullException(UseCasesSerializationResources.ArgDirectory);

			if (element == null)
				throw new ArgumentNullException(UseCasesSerializationResources.ArgElement);
			
			NamedElement namedElement = element as NamedElement;
			// The name is captured before the parent's qualifier is computed. The parent chain is
			// walked recursively, one serializer call per embedding level.
			string attributeGroup = namedElement.Name;
			string qualifier = null;
			ModelElement parent = DomainClassInfo.FindEmbeddingElement(namedElement);
			if (parent != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(parent.GetDomainClass().Id);
				qualifier = serializer.CalculateQualifiedName(directory, parent);
			}
			// An empty qualifier, meaning a root or a parent with nothing to qualify, selects the
			// unqualified format, so no separator is emitted.
			if (String.IsNullOrEmpty(qualifier))
				return String.Format(System.Globalization.CultureInfo.CurrentCulture, UseCasesSerializationResources.XmlFmtAliasBasedQualifiedName_UnqualifiedName, attributeGroup);
			else if (SimpleMonikerResolver.IsFullyQualified(qualifier))
				return String.Format(System.Globalization.CultureInfo.CurrentCulture, UseCasesSerializationResources.XmlFmtAliasBasedQualifiedName_FullyQualifiedNames, qualifier, attributeGroup);
			else
				return String.Format(System.Globalization.CultureInfo.CurrentCulture, UseCasesSerializationResources.XmlFmtAliasBasedQualifiedName_PartiallyQualifiedNames, qualifier, attributeGroup);    
		}
		#endregion
		/// <summary>
		/// Xml tag name for this domain class.
		/// </summary>
		/// <returns>An empty string. This domain class is not explicitly serialized as an XML element.</returns>
		public override string XmlTagName { [DebuggerStepThrough] get { return String.Empty; } }

		///<summary>
		/// The XML tag name for referencing monikers.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				return String.Empty;
			}
		}

		///<summary>
		/// The attribuute name for the element moniker.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return String.Empty;
			}
		}

		/// <summary>
		/// Reads a model element from the XMLReader.
		/// </summary>
		/// <param name="serializationContext">The context in which serialization is occuring.</param>
		/// <param name="element">The model element instance if one was already created.</param>
		/// <param name="reader">The reader to read from.</param>
		/// <remarks>
		/// This model element is not serialized explicitly as an XML element.
		/// This method will always result in NotSupportedException being thrown.
		/// </remarks>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Reads the ModelElement's property values from the XML attributes.
		/// </summary>
		/// <param name="serializationContext">Context in which serialization is occuring.</param>
		/// <param name="element">The ModelElement whose property values are being read.</param>
		/// <param name="reader">The reader to read from.</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Base attributes are read first. Each later step is skipped once the context has
			// failed, so one error does not cascade into more messages.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			NamedElement namedElement = element as NamedElement;
			if (!serializationContext.Result.Failed)
			{
				string xmlNameValue = UseCasesSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, UseCasesDomainModel.NameDomainPropertyId);
				// A missing attribute leaves Name unchanged. A value that cannot be converted is
				// reported as ignored instead of failing the whole load.
				if (null != xmlNameValue)
				{
					string valueName;
					if (SerializationUtilities.TryGetValue(serializationContext, xmlNameValue, out valueName))
					{
						namedElement.Name = valueName;
					}
					else
					{
						UseCasesSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, UseCasesDomainModel.NameDomainPropertyId, typeof(string), xmlNameValue);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string xmlDescriptionValue = UseCasesSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, UseCasesDomainModel.DescriptionDomainPropertyId);
				// Like Name, a missing Description attribute keeps the current value.
				if (null != xmlDescriptionValue)
				{
					string valueDescription;
					if (SerializationUtilities.TryGetValue(serializationContext, xmlDescriptionValue, out valueDescription))
					{
						namedElement.Description = valueDescription;
					}
					else
					{
						UseCasesSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, UseCasesDomainModel.DescriptionDomainPropertyId, typeof(string), xmlDescriptionValue);
					}
				}
			}
		}

		/// <summary>
		/// Creates a new instance for ModelElement being read in.
		/// </summary>
		/// <param name="serializationContext">Context in which serialization is occuring.</param>
		/// <param name="reader">The XmlReader to read from.</param>
		/// <param name="partition">The partition in which the instance is being created.</param>
		/// <remarks>
		/// This model element is not serialized explicitly as an XML element.
		/// This method will always result in NotSupportedException being thrown.
		/// </remarks>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Construct a look-up table of derived classes.
		/// </summary>
		/// <param name="serializationContext">Context in which serialization is occuring.</param>
		/// <param name="domainDataDirectory">Domain data for the domain class.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Keyed by XmlTagName with a culture-sensitive comparer, so lookups follow the current
			// culture's string rules.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(NamedElement.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> descendants = classInfo.AllDescendants;
			if (null != descendants)
			{
				foreach (DomainClassInfo derivedClass in descendants)
				{
					Type types = derivedClass.ImplementationClass;
					// ImplementationClass is dereferenced without a null check.
					if (types.IsAbstract)
					{
						continue;
					}
					DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (null != derivedClassSerializer)
					{
						string xmlName = derivedClassSerializer.XmlTagName;
						if (!String.IsNullOrEmpty(xmlName))
						{
							// Duplicate XmlTagName values among descendants would make Add throw.
							// Unlike the moniker table, abstract classes are skipped here because
							// they cannot be instantiated.
							this.derivedClasses.Add(xmlName, derivedClass);
						}
					}
				}
			}
		}
		#region monikers
		/// <summary>
		/// Tries to read and create a Moniker ModelElement from the XML.
		/// </summary>
		/// <param name="serializationContext">The context in which serialization is occuring.</param>
		/// <param name="reader">The XML reader to read from.</param>
		/// <param name="sourceRolePlayer">The source element for <paramref name="relDomainClassId"/> relationship.</param>
		/// <param name="relDomainClassId">The DomainRelationship to find Moniker.</param>
		/// <param name="partition">The partition in which the ModelElement is to be created.</param>
		/// <returns>The new ModelElement, or null if it was not able to create a moniker ModelElement.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if (sourceRolePlayer == null)
			{
				throw new ArgumentNullException("sourceRolePlayer");
			}
			if (partition == null)
			{
				throw new ArgumentNullException("partition");
			}

			Moniker moniker = null;
			// serialization checks if the reader's LocalName is the name of the DomainClass or one of its subclasses
			if (!serializationContext.Result.Failed && !reader.EOF &&
				reader.NodeType == XmlNodeType.Element)
			{
				string xmlName = reader.LocalName;

				// Lazily construct the derived classes look-up table.
				if (derivedClassMonikers == null)
				{
					// The table lives in an instance field and is built only once per serializer
					// state. Classes registered after the first read are not seen until Reset
					// clears the field.
					ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
				}

				DomainClassInfo derivedClassInfo = null;
				// An XML name that matches no derived moniker tag leaves the moniker null. The
				// caller then gets null rather than an error, so it can try other serializers.
				if (derivedClassMonikers.TryGetValue(xmlName, out derivedClassInfo) && derivedClassInfo != null)
				{
					// The derived serializer is cast to NamedElementSerializer with no null check.
					// A derived class whose serializer does not derive from this one would fail
					// here with a NullReferenceException.
					NamedElementSerializer derivedElementSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as NamedElementSerializer;
					moniker = derivedElementSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
			}
			return moniker;
		}

		/// <summary>
		/// Create a new Moniker ModelElement from the XMLReader.
		/// </summary>
		/// <param name="serializationContext">The context in which serialization is occuring.</param>
		/// <param name="reader">The XML reader to read from.</param>
		/// <param name="sourceRolePlayer">The source element for <paramref name="relDomainClassId"/> relationship.</param>
		/// <param name="relDomainClassId">The DomainRelationship to find Moniker.</param>
		/// <param name="partition">The partition in which the ModelElement is to be created.</param>
		/// <returns>The new ModelElement.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// MonikerAttributeName is virtual and empty in this class. The lookup only yields a
			// value when a derived serializer overrides it, and in TryCreateMonikerInstance this
			// method always runs on the derived serializer.
			string monikerString = UseCasesSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
			if (string.IsNullOrEmpty(monikerString))
			{
				UseCasesSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			else
			{
				DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
				// The reference is monikerized as NamedElement.DomainClassId, not as the derived
				// class. The result is used without a null check, so a relationship serializer
				// that is missing or returns no Moniker would throw here.
				Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, NamedElement.DomainClassId, monikerString, partition.Store) as Moniker;
				// Location, line and column are copied so that an unresolved moniker can later be
				// reported at its place in the file. Line info is only set when the reader
				// implements IXmlLineInfo.
				moniker.Location = serializationContext.Location;
				IXmlLineInfo lineInfo = reader as IXmlLineInfo;
				if ((lineInfo != null))
				{
					moniker.Line = lineInfo.LineNumber;
					moniker.Column = lineInfo.LinePosition;
				}
				return moniker;
			}
		}

		/// <summary>
		/// Construct a look-up table of derived classes and their immediate parent class, so that the moniker's exact domain class can be created by a factory that uses the constructor with the element info argument.
		/// </summary>
		/// <param name="serializationContext">Context in which serialization is occuring.</param>
		/// <param name="domainDataDirectory">Domain data for the domain class.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(NamedElement.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedClasses = classInfo.AllDescendants;
			if (null != derivedClasses)
			{
				foreach (DomainClassInfo derivedClass in derivedClasses)
				{
					DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (null != derivedClassSerializer)
					{
						// This class returns an empty MonikerTagName, so it never enters its own
						// table. Only derived classes with a non-empty tag can be resolved.
						string xmlName = derivedClassSerializer.MonikerTagName;
						if (!String.IsNullOrEmpty(xmlName))
						{
							// Dictionary.Add throws if two derived classes share a moniker tag
							// name. Moniker tag names must therefore be unique across all
							// descendants of NamedElement.
							this.derivedClassMonikers.Add(xmlName, derivedClass);
						}
					}
				}
			}
		}

		/// <summary>
		/// Serializes a ModelElement which is not explicitly serialized as an Xml element (does not have it's own XmlTagName).
		/// </summary>
		/// <param name="serializationContext">The context in which serialization is occuring.</param>
		/// <param name="element">The ModelElement to be serialized.</param>
		/// <param name="writer">The XML writer to write serialized information.</param>
		/// <param name="sourceRolePlayer">The element from which this element is to be attached.</param>
		/// <param name="relSerializer">The DomainRelationshipSerializer with the type of relationship between sourceRolePlayer and element.</param>
		/// <remarks>
		/// ModelElements which are not serialized explicitly as an xml element will always require monikers.
		/// This method will always raise a SerializationMessage indicating that this ModelElement is serialized as a moniker,
		/// and hence MonikerizeElement() should be called instead.
		/// </remarks>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Elements of this class are always referenced through a derived serializer's moniker.
			// Writing one here only records a serialization message and writes nothing.
			UseCasesSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, UseCasesSerializationResources.SerializerIsHandledByOtherSerializer);
		}

		#endregion
		/// <summary>
		/// Serializes a ModelElement which is not explicitly serialized as an Xml element (does not have it's own XmlTagName).
		/// </summary>
		/// <param name="serializationContext">The context in which serialization is occuring.</param>
		/// <param name="element">The ModelElement to be serialized.</param>
		/// <param name="writer">The XML writer to write serialized information.</param>
		/// <param name="rootElementSettings">Describes the Xml root element information to wrap the serialized Dsl element.</param>
		/// <remarks>
		/// This model element is not serialized explicitly as an XML element.
		/// This method will always result in NotSupportedException being thrown.
		/// </remarks>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Writes out serialized properties of a ModelElement excluding role instances.
		/// (The properties which are not to be serialized as XML elements).
		/// </summary>
		/// <param name="serializationContext">The context in which serialization is occuring.</param>
		/// <param name="element">The ModelElement to be serialized.</param>
		/// <param name="writer">The XML writer to write serialized information.</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			NamedElement namedElement = element as NamedElement;
			// The base attributes are written before this class's own, which fixes the attribute
			// order in the file. The order is the same as on read, but attribute order does not
			// affect parsing.
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			if (!serializationContext.Result.Failed)
			{
				string xmlValueName = namedElement.Name;
				if (!serializationContext.Result.Failed)
				{
					// Name is always written, even when empty, while Description is written only
					// when non-empty. A null or empty Description therefore reads back as whatever
					// default the element already had.
					UseCasesSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, UseCasesDomainModel.NameDomainPropertyId, xmlValueName);
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string xmlValueDescription = namedElement.Description;
				if (!serializationContext.Result.Failed)
				{
					if (!string.IsNullOrEmpty(xmlValueDescription))
					{
						UseCasesSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, UseCasesDomainModel.DescriptionDomainPropertyId, xmlValueDescription);
					}
				}
			}
		}
		#endregion

		#endregion

		#endregion
	}
}
