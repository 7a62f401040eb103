/*
 * Reads and writes UseCaseShape elements as XML for the modeling store, with the element's Guid
 * held in the "myMonikerAttributeName" attribute on both the element tag and its moniker tag. When
 * loading, TryCreateInstance picks the element's tag, creates the shape itself or hands off to a
 * descendant class's serializer, and Read then fills in attributes, extensions and child elements.
 * When saving, Write emits the full element and WriteMoniker emits a reference whose Guid comes
 * from CalculateQualifiedName. The two tag lookup tables are cached on the instance, built on
 * first use and cleared by Reset.
 */
namespace dorbevo.Modelling.UseCases
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Globalization;
	using System.Xml;
	using System.Xml.Schema;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	/// <summary>Specialized serializer for the UseCaseShape class</summary>
	public class UseCaseShapeSerializer : NodeShapeSerializer
 {
		/// <summary>
		/// Maps the XML tag name of each non-abstract descendant class that has a serializer to its
		/// class info, using current-culture comparison; it stays null until TryCreateInstance
		/// first meets a tag other than this class's own.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
 /// <summary>
 /// Maps moniker tag names of descendant classes to their class info; unlike derivedClasses,
 /// abstract descendants are included.
 /// </summary>
 private Dictionary<string, DomainClassInfo> derivedClassMonikers;
 public UseCaseShapeSerializer()
 		{
		}
		/// <summary>
		/// Nulls both lookup tables so they are rebuilt on their next use, then resets the base
		/// serializer.
		/// </summary>
		public override void Reset()
 		{this.derivedClasses = null;
			this.derivedClassMonikers = null;
			base.Reset();
		}
		public override string XmlTagName
 		{get{ return "dorbevo.Modelling.UseCases.Dsl.UseCaseShape"; }
		}
		public override string MonikerTagName
 		{get{ return "dorbevo.Modelling.UseCases.Dsl.UseCaseShapeMoniker"; }
		}
		/// <summary>
		/// The same attribute name carries the element's own Guid in Read and Write and the
		/// referenced Guid in monikers, so an id written by one is parsed by the other.
		/// </summary>
		public override string MonikerAttributeName
 		{get{ return "myMonikerAttributeName"; }
		}
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
 		{if (serializationContext == null)
 				throw new ArgumentNullException("serializationContext");
			if (element == null)
 				throw new ArgumentNullException("element");
			if (reader == null)
 				throw new ArgumentNullException("reader");
			// Attributes are read first, and child content is entered only when that succeeded and
			// the element has children; an empty element goes straight to the final Skip.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
 			{SerializationUtilities.SkipToFirstChild(reader);
				UseCasesSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
				// base.ReadElements consumes the child elements it recognises, so if the reader
				// still sits on an element afterwards, that element is unknown: it is reported and
				// skipped, and the loop tries again from the next sibling.
				while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
 				{base.ReadElements(serializationContext, element, reader);
					if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
 					{UseCasesSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
			// Moves past this element's end tag, or past the empty element, so the caller's reader
			// is left after it.
			SerializationUtilities.Skip(reader);
		}
		/// <summary>
		/// Returns null when reading has failed, when the reader is at EOF or not on an element, or
		/// when the tag matches neither this class nor any known descendant. A tag equal to
		/// XmlTagName is created here; a descendant's tag is created by that descendant's own
		/// serializer.
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
 		{if (serializationContext == null)
 				throw new ArgumentNullException("serializationContext");
			if (reader == null)
 				throw new ArgumentNullException("reader");
			if (partition == null)
 				throw new ArgumentNullException("partition");
			ModelElement element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
 			{string tagName = reader.LocalName;
				if (0 == string.Compare(tagName, this.XmlTagName, StringComparison.CurrentCulture))
 				{element = this.CreateInstance(serializationContext, reader, partition);
				}
				else
 				{if (this.derivedClasses == null)
 					this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					DomainClassInfo subClassInfo = null;
					if (this.derivedClasses.TryGetValue(tagName, out subClassInfo) && (subClassInfo != null))
 					{UseCaseShapeSerializer serializer = serializationContext.Directory.GetSerializer(subClassInfo.Id) as UseCaseShapeSerializer;
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}

		/// <summary>
		/// A missing or empty id does not stop loading: a fresh Guid is made and a MissingId
		/// message is logged. An id that fails to parse is reported as an invalid value and null is
		/// returned, so no element is created.
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
 		{string idString = reader.GetAttribute("myMonikerAttributeName");
			try
 			{Guid id;
				if (string.IsNullOrEmpty(idString))
 				{id = Guid.NewGuid();
					UseCasesSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
				}
				else
 				{id = new Guid(idString);
				}
				// Assigning the parsed Guid as the element Id keeps it equal to the Guid that
				// monikers elsewhere in the file refer to.
				ModelElement element = new UseCaseShape(partition, new PropertyAssignment[] { new PropertyAssignment(ElementFactory.IdPropertyAssignment, id) });
				return element;
			}
			catch (ArgumentNullException)
 			{UseCasesSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "myMonikerAttributeName", typeof(Guid), idString);
				return null;
			}
			catch (FormatException)
 			{UseCasesSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "myMonikerAttributeName", typeof(Guid), idString);
				return null;
			}
			catch (OverflowException)
 			{UseCasesSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "myMonikerAttributeName", typeof(Guid), idString);
				return null;
			}
		}

		/// <summary>
		/// Dictionary.Add throws ArgumentException if two descendant serializers report the same
		/// tag name; abstract classes are left out because they cannot be instantiated.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
 		{this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(UseCaseShape.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> descendantClasses = classInfo.AllDescendants;
			if (descendantClasses != null)
 			{foreach (DomainClassInfo info in descendantClasses)
 				{Type type = info.ImplementationClass;
					if (!type.IsAbstract)
 					{DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(info.Id);
						if (serializer != null)
 						{string tagName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(tagName))
 							this.derivedClasses.Add(tagName, info);
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns null and logs a message when the attribute is empty or is not a valid Guid.
		/// Otherwise it builds a moniker keyed by the Guid and records where it was read, so it can
		/// be resolved to the element later.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
 		{UseCasesSerializationHelper serializationHelper = UseCasesSerializationHelper.Instance;
			string qualifiedName = serializationHelper.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
			if (string.IsNullOrEmpty(qualifiedName))
 			{UseCasesSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			try
 			{Guid id = new Guid(qualifiedName);
				// Reparsing and reformatting to the "D" form (32 hex digits in hyphenated groups,
				// no braces) makes a braced or differently styled Guid give the same key as
				// CalculateQualifiedName.
				qualifiedName = id.ToString("D", CultureInfo.CurrentCulture);
				Moniker moniker = new Moniker(new MonikerKey(qualifiedName, relDomainClassId, UseCaseShape.DomainClassId, partition.Store), partition.Store);
				moniker.Location = serializationContext.Location;
				IXmlLineInfo xlInfo = reader as IXmlLineInfo;
				// Line and column are recorded only when the reader supplies line information.
				if (xlInfo != null)
 				{moniker.Line = xlInfo.LineNumber;
					moniker.Column = xlInfo.LinePosition;
				}
				return moniker;
			}
			catch (FormatException)
 			{UseCasesSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), qualifiedName);
				return null;
			}
			catch (OverflowException)
 			{UseCasesSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), qualifiedName);
				return null;
			}
		}

		/// <summary>
		/// Same construction as the element table, but it reads MonikerTagName and keeps abstract
		/// descendants; a duplicate tag name makes Add throw.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
 		{this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(UseCaseShape.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> descendantClasses = classInfo.AllDescendants;
			if (descendantClasses != null)
 			{foreach (DomainClassInfo info in descendantClasses)
 				{DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(info.Id);
					if (serializer != null)
 					{string tagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tagName))
 						this.derivedClassMonikers.Add(tagName, info);
					}
				}
			}
		}

		/// <summary>
		/// Writes a single moniker element holding only the target's Guid; sourceRolePlayer and
		/// relSerializer are checked for null but not used further.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
 		{if (serializationContext == null)
 				throw new ArgumentNullException("serializationContext");
			if (element == null)
 				throw new ArgumentNullException("element");
			if (writer == null)
 				throw new ArgumentNullException("writer");
			if (sourceRolePlayer == null)
 				throw new ArgumentNullException("sourceRolePlayer");
			if (relSerializer == null)
 				throw new ArgumentNullException("relSerializer");
			string qualifiedName = this.CalculateQualifiedName(serializationContext.Directory, element);
			writer.WriteStartElement(this.MonikerTagName);
			UseCasesSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, qualifiedName);
			writer.WriteEndElement();
		}

		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
 		{if (serializationContext == null)
 				throw new ArgumentNullException("serializationContext");
			if (element == null)
 				throw new ArgumentNullException("element");
			if (writer == null)
 				throw new ArgumentNullException("writer");
			// With a schema target namespace, the tag is placed in that namespace and the domain
			// model namespace declarations are written on it.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
 			{writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
 			{writer.WriteStartElement(XmlTagName);
			}
			// Version.ToString(4) throws ArgumentException unless the version defines all four
			// components.
			if (rootElementSettings != null && rootElementSettings.Version != null)
 			{writer.WriteAttributeString("version", rootElementSettings.Version.ToString(4));
			}
			// The Guid is written in the "D" form, which CreateInstance reads back as the element
			// Id.
			writer.WriteAttributeString("myMonikerAttributeName", element.Id.ToString("D", CultureInfo.CurrentCulture));
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			// Extensions are written only when settings are passed in, and only if nothing has
			// failed yet.
			if ((rootElementSettings != null) && !serializationContext.Result.Failed)
 			{UseCasesSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}
			// Child elements are skipped once a failure is recorded, but the end tag is still
			// written so the start tag is always closed.
			if (!serializationContext.Result.Failed)
 			base.WriteElements(serializationContext, element, writer);
			writer.WriteEndElement();
		}

		/// <summary>
		/// The qualified name is just the shape's Guid in "D" form, the same text
		/// CreateMonikerInstance builds its key from.
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
 		{if (directory == null)
 				throw new ArgumentNullException("directory");
			if (element == null)
 				throw new ArgumentNullException("element");
			UseCaseShape shape = element as UseCaseShape;
			return shape.Id.ToString("D", CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Monikers for this class are identified by Guid alone, so no qualifier is added.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
 		{if (directory == null)
 				throw new ArgumentNullException("directory");
			if (element == null)
 				throw new ArgumentNullException("element");
			return string.Empty;
		}
	}
}
