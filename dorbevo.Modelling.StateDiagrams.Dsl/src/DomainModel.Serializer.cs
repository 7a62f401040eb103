/*
 * Reads and writes StartPoint model elements as XML for a Visual Studio Modeling store. When
 * reading, TryCreateInstance compares the current element's tag with its own tag, then with a
 * lazily built table of concrete descendant tags, and hands creation to the matching serializer.
 * When writing, Write emits the start tag, optional namespace and version data, properties as
 * attributes, extensions, the extensible property list and child elements, and skips extensions
 * and children once the context reports failure. References are written as moniker elements whose
 * attribute holds a qualified name built from the containing StateGraph, and Reset clears the
 * cached lookup tables.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using Microsoft.VisualStudio.Modeling;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Drawing.Design;

namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// SerializationBehavior Serializer for StartPoint
	/// </summary>
	public class StartPointSerializer : FlowElementSerializer
	{
		/// <summary>
		/// Maps descendant XML tag names to their domain classes. It stays null until
		/// TryCreateInstance first needs it, is filled by ConstructDerivedClassesLookupTable and is
		/// cleared by Reset.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps descendant moniker tag names to their domain classes; it is filled by
		/// ConstructDerivedClassMonikersLookupTable and cleared by Reset.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Created once per serializer instance for lists of extensible property values; the second
		/// argument is the XmlSerializer default namespace.
		/// </summary>
		private XmlSerializer customExtensiblePropertySerializer = new XmlSerializer(typeof(List<ExtensiblePropertyInstance>), StringDecoder.Decode(1859));
		/// <summary>
		/// Uses the same default namespace, for lists of StereoType values.
		/// </summary>
		private XmlSerializer customSerializer = new XmlSerializer(typeof(List<StereoType>), StringDecoder.Decode(1859));

		public StartPointSerializer()
		{
		}

		/// <summary>
		/// Writes the element's extensible property list as a nested XML element at the writer's
		/// current position, which requires the element to implement IExtensiblePropertiesObject;
		/// the context and root settings are not consulted.
		/// </summary>
		private void WriteExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			XmlSerializer serializer = this.customExtensiblePropertySerializer;
			IExtensiblePropertiesObject extensibleObject = element as IExtensiblePropertiesObject;
			List<ExtensiblePropertyInstance> values = extensibleObject.GetExtensiblePropertyInstanceValues();
			serializer.Serialize(writer, values);
		}

		/// <summary>
		/// Counterpart of WriteExtensiblePropertyValues, so the reader is expected to sit on the
		/// list element produced there.
		/// </summary>
		private void ReadExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			List<ExtensiblePropertyInstance> values = null;
			try
			{
				// Deserialize leaves the reader past the list; MoveToContent skips whitespace.
				// Any failure is swallowed and leaves the element's extensible values
				// unchanged.
				values = (List<ExtensiblePropertyInstance>)this.customExtensiblePropertySerializer.Deserialize(reader);
				reader.MoveToContent();
			}
			catch
			{
			}
			if (values != null)
			{
				(element as IExtensiblePropertiesObject).SetExtensiblePropertyInstanceValues(values);
			}
		}

		/// <summary>
		/// Clearing both tables makes the next lookup rebuild them from whatever directory is
		/// passed at that point.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}

		/// <summary>
		/// Also compared with reader.LocalName in TryCreateInstance, and read from descendant
		/// serializers when the lookup table is built.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return StringDecoder.Decode(2281); }
		}

		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return StringDecoder.Decode(2298); }
		}

		/// <summary>
		/// Names the attribute that carries the reference string; it is read in
		/// CreateMonikerInstance and written in WriteMoniker.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return StringDecoder.Decode(1692); }
		}

		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
				throw new ArgumentNullException(StringDecoder.Decode(1718));
			if (reader == null)
				throw new ArgumentNullException(StringDecoder.Decode(1747));
			if (partition == null)
				throw new ArgumentNullException(StringDecoder.Decode(1756));

			ModelElement result = null;
			// Nothing is created after a failure, at end of input, or on a non-element node such
			// as whitespace or a comment, so the method returns null in those cases.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// An exact match on this class's own tag wins, and descendants are consulted only
				// on a mismatch. The comparison uses the current culture and is case-sensitive.
				if (string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					result = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Built on the first mismatch and reused for every later call until Reset.
					if (this.derivedClasses == null)
					{
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClass = null;
					if (this.derivedClasses.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						// The descendant's own serializer, looked up by class id, creates the
						// element, so a subclass's tag yields an instance of that subclass.
						StartPointSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as StartPointSerializer;
						result = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Creates a StartPoint in the given partition with no property assignments; the reader is
		/// not consulted.
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new StartPoint(partition, new PropertyAssignment[0]);
		}

		/// <summary>
		/// Collects each non-abstract descendant, at any depth, whose serializer exists and has a
		/// non-empty tag. Dictionary.Add throws ArgumentException if two descendants share a tag.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo thisClass = domainDataDirectory.GetDomainClass(StartPoint.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> descendants = thisClass.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo descendant in descendants)
				{
					Type descendantType = descendant.ImplementationClass;
					if (!descendantType.IsAbstract)
					{
						DomainClassXmlSerializer descendantSerializer = serializationContext.Directory.GetSerializer(descendant.Id);
						if (descendantSerializer != null)
						{
							string descendantXmlTagName = descendantSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(descendantXmlTagName))
							{
								this.derivedClasses.Add(descendantXmlTagName, descendant);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns null after reporting MissingMoniker when the attribute is absent or empty.
		/// Otherwise the relationship serializer turns the string into a Moniker targeting the
		/// StartPoint class, and the source location is stamped onto it.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string monikerString = StateDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
			if (string.IsNullOrEmpty(monikerString))
			{
				StateDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			Moniker result = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, StartPoint.DomainClassId, monikerString, partition.Store);
			result.Location = serializationContext.Location;
			// Line and column are recorded only when the reader implements IXmlLineInfo; otherwise
			// they keep their defaults.
			IXmlLineInfo xmlLineInfo = reader as IXmlLineInfo;
			if (xmlLineInfo != null)
			{
				result.Line = xmlLineInfo.LineNumber;
				result.Column = xmlLineInfo.LinePosition;
			}
			return result;
		}

		/// <summary>
		/// Works like ConstructDerivedClassesLookupTable, but it is keyed by moniker tag and
		/// includes abstract descendants.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo thisClass = domainDataDirectory.GetDomainClass(StartPoint.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> descendants = thisClass.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo descendant in descendants)
				{
					DomainClassXmlSerializer descendantSerializer = serializationContext.Directory.GetSerializer(descendant.Id);
					if (descendantSerializer != null)
					{
						string descendantMonikerTagName = descendantSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(descendantMonikerTagName))
						{
							this.derivedClassMonikers.Add(descendantMonikerTagName, descendant);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes a reference as a single element that carries only the moniker attribute, whose
		/// string comes from the relationship serializer.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			if (serializationContext == null)
				throw new ArgumentNullException(StringDecoder.Decode(1718));
			if (element == null)
				throw new ArgumentNullException(StringDecoder.Decode(671));
			if (writer == null)
				throw new ArgumentNullException(StringDecoder.Decode(2013));
			if (sourceRolePlayer == null)
				throw new ArgumentNullException(StringDecoder.Decode(1769));
			if (relSerializer == null)
				throw new ArgumentNullException(StringDecoder.Decode(2022));

			string monikerString = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			writer.WriteStartElement(this.MonikerTagName);
			StateDiagramsSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, monikerString);
			writer.WriteEndElement();
		}

		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if (serializationContext == null)
				throw new ArgumentNullException(StringDecoder.Decode(1718));
			if (element == null)
				throw new ArgumentNullException(StringDecoder.Decode(671));
			if (writer == null)
				throw new ArgumentNullException(StringDecoder.Decode(2013));

			// Uses a namespace-qualified start tag plus the domain model namespace declarations
			// only when the root settings carry a target namespace.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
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
				writer.WriteAttributeString(StringDecoder.Decode(2043), rootElementSettings.Version.ToString(4));
			}

			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			// Extensions are written only when root settings are supplied and no earlier step has
			// failed.
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				StateDiagramsSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}

			// Written regardless of failure, after the attributes and before any child elements,
			// so the list comes first among the children.
			this.WriteExtensiblePropertyValues(serializationContext, element, writer, rootElementSettings);

			// Child elements are skipped once the context has failed, but the end tag below is
			// still written, so the XML stays well formed.
			if (!serializationContext.Result.Failed)
			{
				base.WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement();
		}

		/// <summary>
		/// Combines the containing StateGraph's qualified name, computed recursively by that
		/// container's serializer, with this element's Name. One of three format strings is chosen:
		/// the container moniker is empty or absent, it is fully qualified according to
		/// SimpleMonikerResolver, or it is neither.
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
				throw new ArgumentNullException(StringDecoder.Decode(1811));
			if (element == null)
				throw new ArgumentNullException(StringDecoder.Decode(671));

			// Cast with as, so the element is expected to be a StartPoint.
			StartPoint instance = element as StartPoint;
			string key = instance.Name;
			string containerMoniker = null;
			ModelElement container = instance.StateGraph;
			if (container != null)
			{
				DomainClassXmlSerializer containerSerializer = directory.GetSerializer(container.GetDomainClass().Id);
				containerMoniker = containerSerializer.CalculateQualifiedName(directory, container);
			}
			if (string.IsNullOrEmpty(containerMoniker))
			{
				return string.Format(CultureInfo.CurrentCulture, StringDecoder.Decode(1824), key);
			}
			else if (SimpleMonikerResolver.IsFullyQualified(containerMoniker))
			{
				return string.Format(CultureInfo.CurrentCulture, StringDecoder.Decode(1833), containerMoniker, key);
			}
			else
			{
				return string.Format(CultureInfo.CurrentCulture, StringDecoder.Decode(1846), containerMoniker, key);
			}
		}

		/// <summary>
		/// The qualifier comes from the StateGraph container's serializer, recursively, and is the
		/// empty string when there is no container.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
				throw new ArgumentNullException(StringDecoder.Decode(1811));
			if (element == null)
				throw new ArgumentNullException(StringDecoder.Decode(671));

			StartPoint instance = element as StartPoint;
			ModelElement container = instance.StateGraph;
			if (container != null)
			{
				DomainClassXmlSerializer containerSerializer = directory.GetSerializer(container.GetDomainClass().Id);
				return containerSerializer.GetMonikerQualifier(directory, container);
			}
			else
			{
				return string.Empty;
			}
		}
	}
}
