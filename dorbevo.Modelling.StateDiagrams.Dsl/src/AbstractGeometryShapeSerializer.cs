using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// AbstractGeometryShape
	/// </summary>
	public class AbstractGeometryShapeSerializer : NodeShapeSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Creates a new serializer for <see cref="AbstractGeometryShape"/>.
		/// </summary>
		public AbstractGeometryShapeSerializer()
		{
		}

		/// <summary>
		/// Resets this serializer by clearing any cache of derived class monikers.
		/// </summary>
		public override void Reset()
		{
			// Both lookup tables are dropped so they are rebuilt against the directory of the next
			// run; a table built for an earlier store could map tag names to stale classes.
			derivedClasses = null;
			derivedClassMonikers = null;
			base.Reset();
		}

		/// <summary>
		/// The XML tag name used when serializing a <see cref="AbstractGeometryShape"/>.
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// The XML tag name used when serializing a <see cref="AbstractGeometryShape"/> as a <see cref="Microsoft.VisualStudio.Modeling.Moniker"/>.
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// The XML attribute name used when serializing a <see cref="AbstractGeometryShape"/> as a <see cref="Microsoft.VisualStudio.Modeling.Moniker"/>.
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// <see cref="AbstractGeometryShape"/> serializer - reading an abstract <see cref="AbstractGeometryShape"/> object is not supported.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">Semantic element being populated during deserialization, or null.</param>
		/// <param name="reader">XmlReader.</param>
		/// <throws>NotSupportedException always.</throws>
		public override void Read(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			// This shape is abstract, so its content can only be read through the serializer of a
			// concrete derived shape.
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Creating an instance of this abstract domain class is not supported.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">XmlReader.</param>
		/// <param name="partition">Partition in which to create the instance.</param>
		/// <throws>NotSupportedException always.</throws>
		protected override ModelElement CreateInstance(
		   SerializationContext serializationContext,
		   System.Xml.XmlReader reader,
		   Partition partition)
		{
			// No element is created here, because an abstract domain class cannot be instantiated.
			throw new System.NotSupportedException();
		}

		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Maps each concrete descendant's XML tag name to its domain class, using the current
			// culture's comparer.
			derivedClasses = new Dictionary<string, DomainClassInfo>(System.StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(AbstractGeometryShape.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedDomainClasses = null;
			if (domainClass != null)
			{
				derivedDomainClasses = domainClass.AllDescendants;
				if (derivedDomainClasses != null)
				{
					foreach (DomainClassInfo derivedClass in derivedDomainClasses)
					{
						System.Type implClass = derivedClass.ImplementationClass;
						// Abstract descendants are left out because an instance of them could
						// never be created from the file.
						if (!implClass.IsAbstract)
						{
							DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
							if (serializer != null)
							{
								string tagName = serializer.XmlTagName;
								if (!string.IsNullOrEmpty(tagName))
								{
									// Add throws if two concrete descendants share an XML tag
									// name, so tag names must be unique across the hierarchy.
									derivedClasses.Add(tagName, derivedClass);
								}
							}
						}
					}
				}

			}
		}

		/// <summary>
		/// See DomainRelationshipXmlSerializer.TryCreateMonikerInstance
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">XmlReader.</param>
		/// <param name="sourceRolePlayer">The <see cref="ModelElement"/> that represents the source instance for this Moniker.</param>
		/// <param name="relDomainClassId">The <see cref="Guid"/> that represents the source <see cref="DomainRelationship"/> type for this Moniker.</param>
		/// <param name="partition">The <see cref="Partition"/> to use for creating the stored element contained by this Moniker.</param>
		/// <returns>A new <see cref="Moniker"/> instance.</returns>
		/// <throws>ArgumentNullException is serializationContext parameter is null.</throws>
		/// <throws>ArgumentNullException is sourceRolePlayer parameter is null.</throws>
		/// <throws>ArgumentNullException is reader parameter is null.</throws>
		/// <throws>ArgumentNullException is partition parameter is null.</throws>
		public override Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException(global::dorbevo.Modelling.StateDiagrams.StateDiagramsSerializationHelper.GetResource("ModelSerializationContextIsNull"));
			}
			if (reader == null)
			{
				throw new System.ArgumentNullException(global::dorbevo.Modelling.StateDiagrams.StateDiagramsSerializationHelper.GetResource("SerializationReaderIsNull"));
			}
			if (sourceRolePlayer == null)
			{
				throw new System.ArgumentNullException(global::dorbevo.Modelling.StateDiagrams.StateDiagramsSerializationHelper.GetResource("SerializationParentRolePlayerIsNull"));
			}
			if (partition == null)
			{
				throw new System.ArgumentNullException(global::dorbevo.Modelling.StateDiagrams.StateDiagramsSerializationHelper.GetResource("SerializationPartitionIsNull"));
			}
			Microsoft.VisualStudio.Modeling.Moniker moniker = null;
			// Nothing is read once the context has already failed, at end of input, or when the
			// reader is not on an element; in those cases the method returns null rather than
			// throwing.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// The moniker lookup table is built lazily on first use and kept until Reset, so
				// the descendant classes are scanned once per serialization run rather than once
				// per element.
				if (derivedClassMonikers == null)
				{
					ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
				}
				DomainClassInfo derivedclass = null;
				// Only a non-null match is used. The serializer found here is cast to this class;
				// if the derived type's registered serializer does not derive from
				// AbstractGeometryShapeSerializer the cast yields null and the following call
				// throws.
				if (derivedClassMonikers.TryGetValue(localName, out derivedclass) && derivedclass != null)
				{
					AbstractGeometryShapeSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedclass.Id) as AbstractGeometryShapeSerializer;
					moniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
			}
			return moniker;
		}

		/// <summary>
		/// AbstractGeometryShape serializer - creates new Moniker instance for reading Moniker.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">XmlReader.</param>
		/// <param name="sourceRolePlayer">The <see cref="ModelElement"/> that represents the source instance for this Moniker.</param>
		/// <param name="relDomainClassId">The <see cref="Guid"/> that represents the source <see cref="DomainRelationship"/> type for this Moniker.</param>
		/// <param name="partition">The <see cref="Partition"/> to use for creating the stored element contained by this Moniker.</param>
		/// <returns>A new <see cref="Moniker"/> instance.</returns>
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string monikerString = StateDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
			// A missing or empty attribute is reported as a serialization message and null is
			// returned; no exception reaches the caller.
			if (string.IsNullOrEmpty(monikerString))
			{
				StateDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			Microsoft.VisualStudio.Modeling.Moniker moniker;
			try
			{
				// The attribute must parse as a Guid; text that does not parse falls to the
				// FormatException handler below.
				System.Guid monikerGuid = new System.Guid(monikerString);
				// Re-rendering in "D" form gives every accepted spelling the same text, for
				// example "{ABC...}" and "abc..." in other Guid formats both become the hyphenated
				// 8-4-4-4-12 form, so the key matches the one CalculateQualifiedName produces.
				monikerString = monikerGuid.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
				// The key records the relationship type and this abstract class id, so it resolves
				// against whichever concrete element carries that Guid.
				moniker = new Microsoft.VisualStudio.Modeling.Moniker(new MonikerKey(monikerString, relDomainClassId, AbstractGeometryShape.DomainClassId, partition.Store), partition.Store);
				// The file location, line and column are stored so that a reference that later
				// fails to resolve can be reported at its place in the file.
				moniker.Location = serializationContext.Location;
				System.Xml.IXmlLineInfo lineInfo = reader as System.Xml.IXmlLineInfo;
				if (lineInfo != null)
				{
					moniker.Line = lineInfo.LineNumber;
					moniker.Column = lineInfo.LinePosition;
				}
			}
			catch (System.FormatException)
			{
				// A malformed value is reported against the attribute with the raw text, and null
				// is returned, so reading can go on past a bad reference.
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), monikerString);
				moniker = null;
			}
			catch (System.OverflowException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), monikerString);
				moniker = null;
			}
			return moniker;
		}

		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Keys are the moniker tag names of derived serializers, compared with the current
			// culture's comparer. A tag name that is null or empty never enters the table, so this
			// class, whose own MonikerTagName is empty, is never a target.
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(System.StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(AbstractGeometryShape.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedDomainClasses = null;
			if (domainClass != null)
			{
				derivedDomainClasses = domainClass.AllDescendants;
				if (derivedDomainClasses != null)
				{
					// Unlike the derived-class table, abstract descendants are not skipped here,
					// because a moniker only refers to an element and never creates one.
					foreach (DomainClassInfo derivedClass in derivedDomainClasses)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (serializer != null)
						{
							string monikerTagName = serializer.MonikerTagName;
							if (!string.IsNullOrEmpty(monikerTagName))
							{
								// Add throws ArgumentException if two derived serializers report
								// the same moniker tag name, so those names have to stay distinct.
								derivedClassMonikers.Add(monikerTagName, derivedClass);
							}
						}

					}
				}

			}
		}

		/// <summary>
		/// AbstractGeometryShape serializer - reports that the element cannot be written as a Moniker.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">Semantic element being serialized.</param>
		/// <param name="writer">XmlWriter.</param>
		/// <param name="sourceRolePlayer">Other ModelElement.</param>
		/// <param name="relSerializer">Relationship serializer.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// This class only reports that the element cannot be written as a moniker; nothing is
			// written to the writer.
			StateDiagramsSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, global::dorbevo.Modelling.StateDiagrams.StateDiagramsSerializationHelper.GetResource("RsSerializerTypeNotMonikerized"));
		}

		/// <summary>
		/// <see cref="AbstractGeometryShape"/> serializer - writing an abstract <see cref="AbstractGeometryShape"/> object is not supported.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">Semantic element to serialize, or null.</param>
		/// <param name="writer">XmlWriter.</param>
		/// <param name="rootElementSettings">Additional settings that specify if the element is a root element</param>
		/// <throws>NotSupportedException always.</throws>
		public override void Write(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			// Writing, like reading, is left to the serializers of the concrete derived shapes.
			throw new System.NotSupportedException();
		}


		/// <summary>
		/// Calculates the qualified name for <paramref name="element"/> which is a <see cref="AbstractGeometryShape"/>. This is not the name 
		/// from the name property but rather the unique name used to uniquely identify an element in the serialized file.
		/// </summary>
		/// <param name="directory">The serializer directory.</param>
		/// <param name="element">The element that requires a name.</param>
		/// <throws>ArgumentNullException is directory parameter is null.</throws>
		/// <throws>ArgumentNullException is element parameter is null.</throws>
		/// <returns>The qualified name of the element.</returns>
		public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			if (directory == null)
			{
				throw new System.ArgumentNullException(global::dorbevo.Modelling.StateDiagrams.StateDiagramsSerializationHelper.GetResource("SerializationDirectoryIsNull"));
			}
			if (element == null)
			{
				throw new System.ArgumentNullException(global::dorbevo.Modelling.StateDiagrams.StateDiagramsSerializationHelper.GetResource("SerializationElementIsNull"));
			}
			AbstractGeometryShape instance = element as AbstractGeometryShape;
			// The qualified name is the element Id in "D" Guid form, the same form
			// CreateMonikerInstance turns a stored moniker into before it builds the key.
			return instance.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Calculates the qualifier for <paramref name="element"/> which is a <see cref="AbstractGeometryShape"/>. This is used to
		/// register namespace prefixes.
		/// </summary>
		/// <param name="directory">The serializer directory.</param>
		/// <param name="element">The element that requires a name.</param>
		/// <throws>ArgumentNullException is directory parameter is null.</throws>
		/// <throws>ArgumentNullException is element parameter is null.</throws>
		/// <returns>The qualifier used.</returns>
		public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			if (directory == null)
			{
				throw new System.ArgumentNullException(global::dorbevo.Modelling.StateDiagrams.StateDiagramsSerializationHelper.GetResource("SerializationDirectoryIsNull"));
			}
			if (element == null)
			{
				throw new System.ArgumentNullException(global::dorbevo.Modelling.StateDiagrams.StateDiagramsSerializationHelper.GetResource("SerializationElementIsNull"));
			}
			// This class registers no namespace prefix, so the qualifier is always empty once the
			// arguments pass their null checks.
			return string.Empty;
		}
	}
}
