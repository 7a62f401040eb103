using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// AbstractImageShapeSerializer provides serialization and monikerization support for 
	/// the DomainClass AbstractImageShape.
	/// </summary>
	public class AbstractImageShapeSerializer : ImageShapeSerializer
	{

		#region Member Vars
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="AbstractImageShapeSerializer"/> class.
		/// </summary>
		public AbstractImageShapeSerializer()
		{
		}
		#endregion // Constructor

		#region Overrides

		/// <summary>
		/// Reset the cached values of this serializer.
		/// </summary>
		public override void Reset()
		{
			// Both lookup tables are dropped here so they are rebuilt against the current
			// directory on next use.
			derivedClasses = null;
			derivedClassMonikers = null;
			base.Reset();
		}


		/// <summary>
		/// Gets the XML tag name for the XML that this serializer can serialize.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				// This abstract shape has no XML element of its own, so the empty tag means it
				// never matches an element directly.
				return String.Empty;
			}
		}

		/// <summary>
		/// Gets the moniker tag name for the moniker XML that this serializer can serialize.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				// An empty moniker tag keeps this class out of the moniker tables, which register
				// only non-empty tags.
				return String.Empty;
			}
		}

		/// <summary>
		/// Gets the name of the moniker attribute.
		/// </summary>
		/// <value>The name of the moniker attribute.</value>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				// Read by CreateMonikerInstance as the attribute holding the moniker id.
				return String.Empty;
			}
		}

		/// <summary>
		/// Read the content of an &lt;AbstractImageShape&gt; element from the serialized XML,
		/// creating or resolving model elements as appropriate.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> for error reporting.</param>
		/// <param name="element"><see cref="ModelElement"/> within which to place newly created elements.</param>
		/// <param name="reader"><see cref="XmlReader"/> positioned on the <c>&gt;AbstractImageShape&lt;</c> element.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Elements of this type are never read directly; reading is done by the serializers of
			// concrete derived shapes.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Creates an instance of the class defined by this serializer under a given parentElement.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> for error reporting.</param>
		/// <param name="reader"><see cref="XmlReader"/> positioned on the element where characters start.</param>
		/// <param name="partition">Partition used for the creation of new Elements</param>
		/// <returns>The newly created instance.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// No instance can be created for this class, since only concrete derived shapes are
			// materialised.
			throw new NotSupportedException();
		}

		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo shape = domainDataDirectory.GetDomainClass(AbstractImageShape.DomainClassId);
			ICollection<DomainClassInfo> allDerivedShapes = shape.AllDescendants;
			if (allDerivedShapes != null)
			{
				foreach (DomainClassInfo shapeClass in allDerivedShapes)
				{
					Type classType = shapeClass.ImplementationClass;
					if (!classType.IsAbstract)
					{
						DomainClassXmlSerializer shapeSerializer = serializationContext.Directory.GetSerializer(shapeClass.Id);
						if (shapeSerializer != null)
						{
							string serializerTagName = shapeSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(serializerTagName))
							{
								derivedClasses.Add(serializerTagName, shapeClass);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Dispatch creation of monikers to the serializer for the
		/// specified element type for the specified element. Called
		/// from BaseSerializeMoniker on the context's root serializer.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Reader positioned at the XML element</param>
		/// <param name="sourceRolePlayer">Source of the model element containing the moniker. Used to supply the store
		/// when creating a new moniker.</param>
		/// <param name="relDomainClassId">Relationship class for the parent relationship</param>
		/// <param name="partition">Partition that should contain the moniker instance.</param>
		/// <returns>A newly created Moniker. The created instance will be deserialized into the
		/// store from the serialized data. May be <see langword="null" /> if the
		/// reader is not positioned on the correct Xml element.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			#region Check parameters
			// Each required argument is checked before any reading so the thrown exception names
			// the argument.
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException(global::dorbevo.Modelling.StateDiagrams.ResourceStrings.AbstractImageShapeSerializerSerializationContextArgumentNull);
			}
			if (reader == null)
			{
				throw new System.ArgumentNullException(global::dorbevo.Modelling.StateDiagrams.ResourceStrings.AbstractImageShapeSerializerReaderArgumentNull);
			}
			if (sourceRolePlayer == null)
			{
				throw new System.ArgumentNullException(global::dorbevo.Modelling.StateDiagrams.ResourceStrings.AbstractImageShapeSerializerSourceRolePlayerArgumentNull);
			}
			if (partition == null)
			{
				throw new System.ArgumentNullException(global::dorbevo.Modelling.StateDiagrams.ResourceStrings.AbstractImageShapeSerializerPartitionArgumentNull);
			}
			#endregion // Check parameters
			Moniker moniker = null;
			// Monikers are read only while no earlier error has been reported and the reader sits
			// on an element node; in every other case the method returns null, so callers must
			// treat null as "not handled here".
			if (((!serializationContext.Result.Failed) && (!reader.EOF)) && (reader.NodeType == XmlNodeType.Element))
			{
				string localName = reader.LocalName;

				// The tag lookup table is built lazily on first use and kept until Reset clears
				// it, so a later change to the domain model needs a Reset before it is seen.
				if (derivedClassMonikers == null)
				{
					ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
				}
				DomainClassInfo shapeClass = null;
				// The table is keyed by the moniker tag of each descendant shape's serializer; an
				// unknown tag leaves the moniker null without reporting an error.
				if (derivedClassMonikers.TryGetValue(localName, out shapeClass) && shapeClass != null)
				{
					AbstractImageShapeSerializer serializer = serializationContext.Directory.GetSerializer(shapeClass.Id) as AbstractImageShapeSerializer;
					// Creation is handed to the serializer of the concrete shape class, so its own
					// MonikerAttributeName decides which attribute is read.
					moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
			}
			return moniker;
		}

		/// <summary>
		/// Create a instance of the moniker associated with a particular model element.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Reader positioned at the XML element</param>
		/// <param name="sourceRolePlayer">Source of the model element containing the moniker. Used to supply the store
		/// when creating a new moniker.</param>
		/// <param name="relDomainClassId">Relationship class for the parent relationship</param>
		/// <param name="partition">Partition that should contain the moniker instance</param>
		/// <returns>A newly created Moniker</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			StateDiagramsSerializationHelper helper = StateDiagramsSerializationHelper.Instance;
			string monikerIdString = helper.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
			// A missing or empty attribute is reported through the context and null is returned,
			// so reading can go on and collect further errors.
			if(string.IsNullOrEmpty(monikerIdString))
			{
                StateDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader,this.MonikerAttributeName);
				return null;
			}
			try
			{
				Guid monikerId = new Guid(monikerIdString);
				// Re-formatting the parsed Guid in "D" form gives a single spelling for the key,
				// so "{ABC...}" and "abc..." written in the file resolve to the same moniker key,
				// for example "3f2504e0-4f89-11d3-9a0c-0305e82c3301".
				monikerIdString = monikerId.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
				// The key always uses AbstractImageShape's class id, whatever concrete shape was
				// named by the tag.
				Moniker newMoniker = new Moniker(new MonikerKey(monikerIdString, relDomainClassId, AbstractImageShape.DomainClassId, partition.Store), partition.Store);
				// Location, line and column are copied so that a moniker that later fails to
				// resolve can be reported at its place in the file.
				newMoniker.Location = serializationContext.Location;
				// Line information is available only when the reader implements IXmlLineInfo;
				// otherwise Line and Column keep their defaults.
				IXmlLineInfo lineInfo = reader as IXmlLineInfo;
				if (lineInfo != null)
				{
					newMoniker.Line = lineInfo.LineNumber;
					newMoniker.Column = lineInfo.LinePosition;
				}
				return newMoniker;
			}
			catch (FormatException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), monikerIdString);
			}
			catch (OverflowException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), monikerIdString);
			}
			return null;
		}

		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Every descendant with a non-empty moniker tag is added, abstract ones included; Add
			// throws if two descendants share a tag.
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo shape = domainDataDirectory.GetDomainClass(AbstractImageShape.DomainClassId);
			// AllDescendants may be null when no class derives from AbstractImageShape, leaving
			// the table empty.
			ICollection<DomainClassInfo> allDerivedShapes = shape.AllDescendants;
			if (allDerivedShapes != null)
			{
				foreach (DomainClassInfo shapeClass in allDerivedShapes)
				{
					DomainClassXmlSerializer shapeSerializer = serializationContext.Directory.GetSerializer(shapeClass.Id);
					if (shapeSerializer != null)
					{
						string serializerTagName = shapeSerializer.MonikerTagName;
						if(!string.IsNullOrEmpty(serializerTagName))
						{
							derivedClassMonikers.Add(serializerTagName, shapeClass);
						}
					}
				}
			}
		}

		/// <summary>
		/// Write a serialized form of the provided moniker.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> for error reporting.</param>
		/// <param name="element">ModelElement to be moniker</param>
		/// <param name="writer"><see cref="XmlWriter"/> to use when writing XML.</param>
		/// <param name="sourceRolePlayer">The model element that plays the source role to the <paramref name="element"/>
		/// in the relationship associated with this serializer's domain relationship.</param>
		/// <param name="relSerializer">Serializer used to create the monikerized element. This value may be <see langword="null"/> if the element is the root in its partition</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Writing a reference to this shape is never done; the call only reports an error
			// through the context and writes nothing.
			StateDiagramsSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, global::dorbevo.Modelling.StateDiagrams.ResourceStrings.AbstractImageShapeElementName);
		}

		/// <summary>
		/// Write serialization data to the supplied <see cref="XmlWriter"/> in the specified <see cref="SerializationContext"/>.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> for error reporting.</param>
		/// <param name="element"><see cref="ModelElement"/> to be serialized.</param>
		/// <param name="writer"><see cref="XmlWriter"/> to use when writing XML.</param>
		/// <param name="rootElementSettings">The root store element settings that determine HOW the elements of the root element are written.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Elements of this type are never written directly.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Calculates the qualified name for the specified ModelElement
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory</param>
		/// <param name="element">ModelElement object that we need to calculate qualified name for</param>
		/// <returns>String representing a qualified name for the specified ModelElement</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			// Both arguments are required; a null throws before any name is built.
			if (directory == null)
			{
				throw new System.ArgumentNullException(global::dorbevo.Modelling.StateDiagrams.ResourceStrings.AbstractImageShapeSerializerDirectoryArgumentNull);
			}
			if (element == null)
			{
				throw new System.ArgumentNullException(global::dorbevo.Modelling.StateDiagrams.ResourceStrings.AbstractImageShapeSerializerElementArgumentNull);
			}
			AbstractImageShape elementWithId = element as AbstractImageShape;
			// The qualified name is the element's Id in "D" form, the same form the reader
			// normalises moniker ids to, so written and read keys match.
			return elementWithId.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Retrieve the moniker qualifier for the specified ModelElement
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory</param>
		/// <param name="element">ModelElement object that we need to get monikerizer for</param>
		/// <returns>String representing a qualified moniker for the specified ModelElement</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new System.ArgumentNullException(global::dorbevo.Modelling.StateDiagrams.ResourceStrings.AbstractImageShapeSerializerDirectoryArgumentNull);
			}
			if (element == null)
			{
				throw new System.ArgumentNullException(global::dorbevo.Modelling.StateDiagrams.ResourceStrings.AbstractImageShapeSerializerElementArgumentNull);
			}
			// Ids are globally unique, so no qualifier is needed to tell monikers apart.
			return String.Empty;
		}

        #endregion // Overrides
	}
}
