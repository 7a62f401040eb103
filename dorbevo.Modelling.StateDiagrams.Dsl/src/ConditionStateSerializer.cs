/*
 * Reads and writes ConditionState model elements as XML for the state-diagram DSL, and writes and
 * reads references to them as monikers. On load, TryCreateInstance matches the current tag against
 * this class's tag or a lazily built table of derived-class tags, then hands creation to the
 * matching serializer. Write emits the element's attributes, extensions, extensible property
 * values and child elements, in the order XmlWriter needs. Qualified names and moniker qualifiers
 * are built by recursing into the serializer of the owning StateGraph. The two lookup tables are
 * cached on the instance until Reset clears them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.StateDiagrams
{
	#region ConditionState Serializer class

	public class ConditionStateSerializer : FlowElementSerializer
	{
		/// <summary>
		/// Maps an XML tag name to a non-abstract descendant of ConditionState. It stays null until
		/// TryCreateInstance first meets a tag other than this class's own, and again after Reset.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps a moniker tag name to a descendant class, abstract ones included. It is built by
		/// ConstructDerivedClassMonikersLookupTable and cleared by Reset.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// The element must implement IExtensiblePropertiesObject. Its values are serialized as one
		/// list inside the element that is already open on the writer.
		/// </summary>
		private void WriteExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			this.customExtensiblePropertySerializer.Serialize(writer, (element as IExtensiblePropertiesObject).GetExtensiblePropertyInstanceValues());
		}

		/// <summary>
		/// Any exception from deserialization is caught, so the element keeps its current
		/// extensible values and the reader stays wherever the failure left it.
		/// </summary>
		private void ReadExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			List<ExtensiblePropertyInstance> deserialized = null;
			try
			{
				deserialized = (List<ExtensiblePropertyInstance>)this.customExtensiblePropertySerializer.Deserialize(reader);
				// Skips whitespace after the deserialized block so the next sibling can be read.
				reader.MoveToContent();
			}
			catch
			{ }

			// Values are replaced only when a list was actually produced.
			if (deserialized != null)
			{
				(element as IExtensiblePropertiesObject).SetExtensiblePropertyInstanceValues(deserialized);
			}
		}

		/// <summary>
		/// The second constructor argument is the default XML namespace used for the serialized
		/// list.
		/// </summary>
		private System.Xml.Serialization.XmlSerializer customExtensiblePropertySerializer = new System.Xml.Serialization.XmlSerializer(typeof(List<ExtensiblePropertyInstance>), c.v.cu(1859));

		/// <summary>
		/// Dropping both tables makes the next lookup rebuild them from the serializer directory of
		/// that call.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}

		private System.Xml.Serialization.XmlSerializer customSerializer = new System.Xml.Serialization.XmlSerializer(typeof(List<StereoType>), c.v.cu(1859));

		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{ return c.v.cu(2506); }
		}

		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{ return c.v.cu(2527); }
		}

		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{ return c.v.cu(1692); }
		}

		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException(c.v.cu(1718));
			}
			if (reader == null)
			{
				throw new ArgumentNullException(c.v.cu(1747));
			}
			if (partition == null)
			{
				throw new ArgumentNullException(c.v.cu(1756));
			}

			ModelElement result = null;
			// A failed earlier step, end of input or a non-element node yields null without
			// consuming any input.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string tagName = reader.LocalName;

				// LocalName is compared, so any namespace prefix is ignored. The comparison is
				// culture-sensitive and case-sensitive.
				if (string.Compare(tagName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					result = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built once, on the first tag that does not match this class,
					// and then reused.
					if (this.derivedClasses == null)
					{
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					DomainClassInfo derivedClass = null;
					// An unknown tag leaves result null.
					if (this.derivedClasses.TryGetValue(tagName, out derivedClass))
					{
						if (derivedClass != null)
						{
							// The derived class's own serializer creates the instance, so the
							// subclass is constructed. The as-cast yields it only when that
							// serializer is a ConditionStateSerializer.
							ConditionStateSerializer classSerializer = serializationContext.Directory.GetSerializer(((DomainObjectInfo)derivedClass).Id) as ConditionStateSerializer;
							result = classSerializer.CreateInstance(serializationContext, reader, partition);
						}
					}
				}
			}

			return result;
		}

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// With no assignments, every domain property starts at its default value.
			PropertyAssignment[] propertyAssignments = new PropertyAssignment[]{};

			ConditionState ConditionState = new ConditionState(partition, propertyAssignments);
			return ConditionState;
		}

		/// <summary>
		/// Abstract descendants are skipped because they cannot be instantiated, and so are
		/// descendants with no serializer or an empty tag. Two descendants sharing a tag name would
		/// make Dictionary.Add throw ArgumentException.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClasses = new System.Collections.Generic.Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo types = domainDataDirectory.GetDomainClass(ConditionState.DomainClassId);
			if (types != null)
			{
				foreach (DomainClassInfo t in types.AllDescendants)
				{
					Type implementationClass = t.ImplementationClass;
					if (!implementationClass.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(((DomainObjectInfo)t).Id);
						if (serializer != null)
						{
							string tn = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(tn))
							{
								this.derivedClasses.Add(tn, t);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Reads the moniker attribute from the reference element. If it is missing or empty, a
		/// MissingMoniker message is logged and null returned. Otherwise the relationship
		/// serializer turns the text into a Moniker aimed at the ConditionState class.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			StateDiagramsSerializationHelper resManager = StateDiagramsSerializationHelper.Instance;
			string monikerAttributeName = this.MonikerAttributeName;
			string value = resManager.ReadAttribute(serializationContext, sourceRolePlayer, reader, monikerAttributeName);
			if (string.IsNullOrEmpty(value))
			{
				StateDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}

			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			Moniker result = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, ConditionState.DomainClassId, value, partition.Store);

			// The file location, line and column let resolution errors point back to the
			// reference.
			result.Location = serializationContext.Location;

			// Line and column are set only when the reader implements IXmlLineInfo.
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			if (lineInfo != null)
			{
				result.Line = lineInfo.LineNumber;
				result.Column = lineInfo.LinePosition;
			}

			return result;

		}

		/// <summary>
		/// Built like the derived-class table, but keyed by moniker tag and without skipping
		/// abstract classes.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new System.Collections.Generic.Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo types = domainDataDirectory.GetDomainClass(ConditionState.DomainClassId);
			if (types != null)
			{
				foreach (DomainClassInfo t in types.AllDescendants)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(((DomainObjectInfo)t).Id);
					if (serializer != null)
					{
						string tn = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tn))
						{
							this.derivedClassMonikers.Add(tn, t);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes a reference as an empty element named by MonikerTagName. Its one attribute holds
		/// the text that relSerializer.SerializeReference produces for the target.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException(c.v.cu(1718));
			}
			if (element == null)
			{
				throw new ArgumentNullException(c.v.cu(671));
			}
			if (writer == null)
			{
				throw new ArgumentNullException(c.v.cu(2013));
			}
			if (sourceRolePlayer == null)
			{
				throw new ArgumentNullException(c.v.cu(1769));
			}

			if (relSerializer == null)
			{
				throw new ArgumentNullException(c.v.cu(2022));
			}

			string monikerValue = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);

			writer.WriteStartElement(this.MonikerTagName);
			StateDiagramsSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, monikerValue);
			writer.WriteEndElement();
		}

		/// <summary>
		/// The order matters. XmlWriter accepts attributes only before any child content, so the
		/// version, property attributes and extensions come first, then extensible values, then
		/// child elements.
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException(c.v.cu(1718));
			}
			if (element == null)
			{
				throw new ArgumentNullException(c.v.cu(671));
			}
			if (writer == null)
			{
				throw new ArgumentNullException(c.v.cu(2013));
			}

			// Namespace declarations are written only when root settings carry a target namespace.
			if ((rootElementSettings != null) && (!string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace)))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}

			if ((rootElementSettings != null) && (rootElementSettings.Version != (Version)null))
			{
				writer.WriteAttributeString(c.v.cu(2043), rootElementSettings.Version.ToString(4));
			}

			WritePropertiesAsAttributes(serializationContext, element, writer);
			// Extensions are written only for a root element and only while no error has been
			// recorded.
			if ((rootElementSettings != null) && (!serializationContext.Result.Failed))
			{
				StateDiagramsSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}

			this.WriteExtensiblePropertyValues(serializationContext, element, writer, rootElementSettings);

			// Child elements are skipped after a recorded failure, but the element is still closed
			// so the output stays well formed.
			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Asks the owning StateGraph's serializer for that graph's qualified name. With no graph
		/// or an empty graph name, only this element's name is formatted. A fully qualified graph
		/// name selects one two-part format and any other graph name selects another.
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new ArgumentNullException(c.v.cu(1811));
			}
			if (element == null)
			{
				throw new ArgumentNullException(c.v.cu(671));
			}
			ConditionState item = element as ConditionState;
			string name = item.Name;

			string stateGraphFullQualifiedName = null;
			ModelElement parent = item.StateGraph;
			if (parent != null)
			{
				DomainClassXmlSerializer _serializer = directory.GetSerializer(((DomainObjectInfo)parent.GetDomainClass()).Id);
				stateGraphFullQualifiedName = _serializer.CalculateQualifiedName(directory, parent);
			}
			if (string.IsNullOrEmpty(stateGraphFullQualifiedName))
			{
				return string.Format(CultureInfo.CurrentCulture, c.v.cu(1824), new object[] {
					name
				});
			}
			else if (SimpleMonikerResolver.IsFullyQualified(stateGraphFullQualifiedName))
			{
				return string.Format(CultureInfo.CurrentCulture, c.v.cu(1833), new object[] {
					stateGraphFullQualifiedName, name
				});
			}

			return string.Format(CultureInfo.CurrentCulture, c.v.cu(1846), new object[] {
				stateGraphFullQualifiedName, name
			});
		}

		/// <summary>
		/// The qualifier comes from the owning StateGraph's serializer. An element with no graph
		/// gets an empty string.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new ArgumentNullException(c.v.cu(1811));
			}
			if (element == null)
			{
				throw new ArgumentNullException(c.v.cu(671));
			}
			ConditionState item = element as ConditionState;
			ModelElement parent = item.StateGraph;
			if (parent != null)
			{
				DomainClassXmlSerializer _serializer = directory.GetSerializer(((DomainObjectInfo)parent.GetDomainClass()).Id);
				return _serializer.GetMonikerQualifier(directory, parent);
			}
			return string.Empty;
		}
	}

	#endregion
}
