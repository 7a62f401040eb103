namespace dorbevo.Modelling.ActivityDiagram
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;
	
	#region ObjectInStateSerializer
	/// <summary>
	/// DomainXmlSerializer ObjectInStateSerializer for ObjectInState.
	/// </summary>
	public partial class ObjectInStateSerializer : ObjectFlowElementSerializer
	{
		/// <summary>
		/// Retrieve a string representing the XmlTagName
		/// </summary>
		public override string XmlTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return global::dorbevo.Modelling.ActivityDiagram.Resources.GetString(global::dorbevo.Modelling.ActivityDiagram.Resources.ObjectInStateSerializer_XmlTagName); }
		}
		/// <summary>
		/// Retrieve a string representing the MonikerTagName
		/// </summary>
		public override string MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return global::dorbevo.Modelling.ActivityDiagram.Resources.GetString(global::dorbevo.Modelling.ActivityDiagram.Resources.ObjectInStateSerializer_MonikerTagName); }
		}
		/// <summary>
		/// Retrieve a string representing the MonikerAttributeName
		/// </summary>
		public override string MonikerAttributeName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return global::dorbevo.Modelling.ActivityDiagram.Resources.GetString(global::dorbevo.Modelling.ActivityDiagram.Resources.ObjectInStateSerializer_MonikerAttributeName); }
		}
		/// <summary>
		/// ReadPropertiesFromAttributes for properties on ObjectInStateSerializer. Called from DoReadPropertiesFromAttributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">In-memory instance to set values on.</param>
		/// <param name="reader">XmlReader to read from.</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Let base initialize properties of our base classes first.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// Stays null when element is not an ObjectInState; the State assignment below then
			// throws.
			ObjectInState customModelElement = element as ObjectInState;
			SerializationResult result = serializationContext.Result;
			// Try to read custom element state
			if (!result.Failed)
			{
				// State
				string stateAttr = ActivitySerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "State");
				// A missing State attribute leaves the property at its current value; only a
				// present but unconvertible value produces a message.
				if (null != stateAttr)
				{
					string stateValue;
					if (SerializationUtilities.TryGetValue(serializationContext, stateAttr, out stateValue))
						customModelElement.State = stateValue;
					else
						ActivitySerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "State", typeof(string), stateAttr);
				}

			}
		}

		/// <summary>
		/// Override the default handling of creating new instances to avoid creating
		/// ElementLink and derived classes directly. This code can support abstract moniker
		/// classes, but you will need to override TryCreateInstance to create instances of
		/// abstract element classes.
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (reader == null)
				throw new ArgumentNullException("reader");
			if (partition == null)
				throw new ArgumentNullException("partition");
			ModelElement element = null;
			if (!serializationContext.Result.Failed &&
				!reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// An exact tag match creates this class itself; any other tag is looked up among
				// concrete derived classes.
				if (string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The derived-class table is built lazily on first mismatch and cleared by
					// Reset, so it reflects the current directory.
					if (derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedInfo = null;
					if (derivedClasses.TryGetValue(localName, out derivedInfo) && derivedInfo != null)
					{
						ObjectInStateSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedInfo.Id) as ObjectInStateSerializer;
						// The cast can yield null if the registered serializer does not derive
						// from ObjectInStateSerializer, which would make this call throw.
						element = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			// Null means the reader is not on an element this serializer or its derived
			// serializers recognise, or the context has already failed.
			return element;
		}

		/// <summary>
		/// Create an instance of ObjectInState.
		/// </summary>
		/// <param name="serializationContext">Serialization context </param>
		/// <param name="reader">XmlReader to read from.</param>
		/// <param name="partition">Partition to create within.</param>
		/// <returns>New instance of ObjectInState.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new ObjectInState(partition, new PropertyAssignment[0]);
		}

		/// <summary>
		/// Maps each concrete descendant's XML tag name to its domain class; abstract classes are
		/// skipped because no instance of them can be created.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(ObjectInState.DomainClassId);
			var derivedList = domainClass.AllDescendants;
			if (null != derivedList)
			{
				foreach (DomainClassInfo derived in derivedList)
				{
					if (!derived.ImplementationClass.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derived.Id);
						if (serializer != null)
						{
							string derivedTagName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(derivedTagName))
							{
								// Dictionary.Add throws if two descendants share a tag name, so
								// tag names must be unique across descendants.
								derivedClasses.Add(derivedTagName, derived);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Create a moniker for a reference. Handles derived moniker classes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read from.</param>
		/// <param name="sourceRolePlayer">ModelElement playing the source role for this relationship.</param>
		/// <param name="relDomainClassId">Domain class Id for the relationship.</param>
		/// <returns>Moniker instance or null if we couldn't construct the moniker.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string monikerAttr;
			ActivitySerializationHelper helper = ActivitySerializationHelper.Instance;
			monikerAttr = helper.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
			// A missing or empty moniker attribute is reported and yields null rather than an
			// unresolved reference.
			if (string.IsNullOrEmpty(monikerAttr))
			{
				ActivitySerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			else
			{
				DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
				// The moniker records the reference text for later resolution against the store,
				// typed as ObjectInState.
				Moniker newMoniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, ObjectInState.DomainClassId, monikerAttr, partition.Store);
				newMoniker.Location = serializationContext.Location;
				// Line and column are recorded only when the reader exposes IXmlLineInfo, so
				// resolution errors can point into the file.
				IXmlLineInfo lineInfo = reader as IXmlLineInfo;
				if (lineInfo != null)
				{
					newMoniker.Line = lineInfo.LineNumber;
					newMoniker.Column = lineInfo.LinePosition;
				}
				return newMoniker;
			}
		}

		/// <summary>
		/// Same as the element table but keyed by moniker tag name and including abstract
		/// descendants, since a reference may name any of them.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(ObjectInState.DomainClassId);
			if (null != domainClass.AllDescendants)
			{
				foreach (DomainClassInfo derived in domainClass.AllDescendants)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derived.Id);
					if (serializer != null)
					{
						string derivedMonikerTagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(derivedMonikerTagName))
						{
							derivedClassMonikers.Add(derivedMonikerTagName, derived);
						}
					}
				}
			}
		}

		/// <summary>
		/// Reset any per-instance data on ObjectInStateSerializer.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			// Dropping both tables forces them to be rebuilt on next use against whichever
			// directory is then in effect.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		
		/// <summary>
		/// Write a moniker element for a specific role player and relationship serializer.
		/// This is used instead of ordinary serialization for elements that are too far away in the
		/// directed graph for us to serialize the entire element. This will be read later using
		/// CreateMonikerInstance.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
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
			string monikerValue;
			monikerValue = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			writer.WriteStartElement(this.MonikerTagName);
			ActivitySerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, monikerValue);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Write an xml element to a stream. This class must support
		/// writing instances of itself and any derived classes.
		/// Valid only for base domain model elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ModelElement instance to write to a file.</param>
		/// <param name="writer">XmlWriter to write to.</param>
		/// <param name="rootElementSettings">Settings launching the serialization process</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (element == null)
				throw new ArgumentNullException("element");
			if (writer == null)
				throw new ArgumentNullException("writer");

			// The target namespace and domain model namespace declarations are written only when
			// writing a root element with a namespace.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}
			if (rootElementSettings != null && null != rootElementSettings.Version)
			{
				// The version is written with all four components, for example 1.0.0.0.
				writer.WriteAttributeString("xsVersion", rootElementSettings.Version.ToString(4));
			}
			WritePropertiesAsAttributes(serializationContext, element, writer);
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				// Extensions are written only for a root element and only while serialization has
				// not failed.
				ActivitySerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}
			// Extensible property values always follow the attributes and extensions, and precede
			// child elements; reading must expect this order.
			this.WriteExtensiblePropertyValues(serializationContext, element, writer, rootElementSettings);
			if (!serializationContext.Result.Failed)
				WriteElements(serializationContext, element, writer);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Write properties as attributes for ObjectInState instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">ModelElement to write properties from.</param>
		/// <param name="writer">XmlWriter to write properties to.</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			ObjectInState customModelElement = element as ObjectInState;
			SerializationResult result = serializationContext.Result;
			if (!result.Failed)
			{
				// State
				string state= customModelElement.State;
				if (!serializationContext.Result.Failed && state != null)
				{
					// An empty State is omitted unless optional default values are requested; a
					// null State is never written.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || (string.CompareOrdinal(state, string.Empty) != 0))
						ActivitySerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "State", state);
				}
				
			}
		}

		/// <summary>
		/// CalculateQualifiedName method for the ObjectInState.
		/// </summary>
		/// <param name="directory">Instance of DomainXmlSerializerDirectory.</param>
		/// <param name="element">ObjectInState instance for which the qualified name needs to be constructed.</param>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			ObjectInState objInstance = element as ObjectInState;
			string elementName = objInstance.Name;
			string containerQualifiedName = null;
			// The qualified name is built from the Actor's qualified name; without an Actor, or
			// when it has no qualified name, the unqualified format is used.
			ModelElement relatedElement = objInstance.Actor;
			if (relatedElement != null)
			{
				DomainClassXmlSerializer relatedElementSerializer = directory.GetSerializer(relatedElement.GetDomainClass().Id);
				containerQualifiedName = relatedElementSerializer.CalculateQualifiedName(directory, relatedElement);
			}
			if (string.IsNullOrEmpty(containerQualifiedName))
			{
				return string.Format(CultureInfo.CurrentCulture, Resources.ObjectInState_UnqualifiedNameFormatString, elementName);
			}
			else
			{
				// Whether the container name is already fully qualified selects between the
				// two-part and three-part formats.
				if (SimpleMonikerResolver.IsFullyQualified(containerQualifiedName))
				{
					return string.Format(CultureInfo.CurrentCulture, Resources.QualifiedName_2PartsFormatString, containerQualifiedName, elementName);
				}
				else
				{
					return string.Format(CultureInfo.CurrentCulture, Resources.QualifiedName_3PartsFormatString, containerQualifiedName, elementName);
				}
			}
		}


		/// <summary>
		/// CalculateQualifier method for the ObjectInState.
		/// </summary>
		/// <param name="directory">Instance of DomainXmlSerializerDirectory.</param>
		/// <param name="element">ObjectInState instance for which the qualified name needs to be constructed.</param>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			ObjectInState objInstance = element as ObjectInState;
			// The qualifier is inherited from the Actor; an element with no Actor has an empty
			// qualifier.
			ModelElement relatedElement = objInstance.Actor;
			if (relatedElement != null)
			{
				DomainClassXmlSerializer relatedElementSerializer = directory.GetSerializer(relatedElement.GetDomainClass().Id);
				return relatedElementSerializer.GetMonikerQualifier(directory, relatedElement);
			}
			return string.Empty;
		}
	}
	#endregion // ObjectInStateSerializer
}
