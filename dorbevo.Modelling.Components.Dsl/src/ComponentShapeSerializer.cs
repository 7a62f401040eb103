/*
 * Turns ComponentShape elements of a Visual Studio modeling store into XML and back. When loading,
 * TryCreateInstance looks at the current tag: "componentShape" is created here, and any other tag
 * is looked up in a lazily built table of descendant-class tags and passed to that class's
 * serializer. Read then fills the new element from attributes, extensions and child elements.
 * Write emits the element with its Guid in "N" form (32 hex digits, no hyphens), and monikers
 * refer to shapes by that same string, so CalculateQualifiedName and CreateMonikerInstance must
 * agree on the format. Reset drops both cached lookup tables.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.ComponentModel.Design.Serialization;
using System.Xml;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
namespace dorbevo.Modelling.Components
{
	public class ComponentShapeSerializer : NodeShapeSerializer
	{
		/// <summary>
		/// Maps the XML tag name of each non-abstract descendant of ComponentShape to its domain
		/// class; stays null until TryCreateInstance first meets a tag other than "componentShape",
		/// and Reset sets it back to null.
		/// </summary>
		Dictionary<string,DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps moniker tag names of descendant classes to their domain class, filled by
		/// ConstructDerivedClassMonikersLookupTable and cleared by Reset.
		/// </summary>
		Dictionary<string,DomainClassInfo> derivedClassMonikers;
		public ComponentShapeSerializer()
		{
		}
		/// <summary>
		/// Clearing the tables makes the next load rebuild them from the serializer directory in
		/// use at that time.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			derivedClasses = null;
			derivedClassMonikers = null;
		}
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return "componentShape";}
		}
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return "moniker";}
		}
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return "id";}
		}
		/// <summary>
		/// Expects the element to exist already, typically from TryCreateInstance, and the reader
		/// to sit on its start tag.
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (null == serializationContext) 
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (null == element) 
			{
				throw new ArgumentNullException("element");
			}
			if (null == reader) 
			{
				throw new ArgumentNullException("reader");
			}
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// An empty element such as <componentShape id="..."/> has no children, so only its
			// attributes are read.
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement) 
			{
				SerializationUtilities.SkipToFirstChild(reader);
				// Extensions are read before any known child elements, so they must come first
				// among the children.
				ComponentsDesignerSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
				// ReadElements consumes the children it recognises; if the reader still sits on an
				// element afterwards, that element is unknown, so it is reported and skipped and
				// the loop tries again with the next sibling.
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element) 
				{
					ReadElements(serializationContext, element, reader);
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element) 
					{
						ComponentsDesignerSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
			// Moves past the end tag so the caller's reader is positioned after this element, even
			// when reading failed.
			SerializationUtilities.Skip(reader);
		}
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			if (null == serializationContext) 
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (null == reader) 
			{
				throw new ArgumentNullException("reader");
			}
			if (null == partition) 
			{
				throw new ArgumentNullException("partition");
			}
			ModelElement instance = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element) 
			{
				string name = reader.LocalName;
				// Case-sensitive comparison, so "ComponentShape" does not match and falls through
				// to the derived-class lookup.
				if (String.Compare(name, this.XmlTagName, StringComparison.CurrentCulture) == 0) 
				{
					instance = CreateInstance(serializationContext, reader, partition);
				}
				else 
				{
					if (null == derivedClasses)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClass = null;
					// An unknown tag leaves instance null, which tells the caller that this
					// serializer does not handle the element.
					if (derivedClasses.TryGetValue(name, out derivedClass) && null != derivedClass)
					{
						// The derived class's own serializer creates the instance, so the element
						// gets that class's concrete type.
						ComponentShapeSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ComponentShapeSerializer;
						instance = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return instance;
		}
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// A missing or empty "id" still yields a shape with a fresh Guid and a MissingId
			// message; an unparseable value such as "xyz" raises FormatException, is reported as
			// an invalid property value, and null is returned.
			string attribute = reader.GetAttribute("id");
			Guid id;
			try 
			{
				if (string.IsNullOrEmpty(attribute)) 
				{
					id = Guid.NewGuid();
					ComponentsDesignerSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
				}
				else 
				{
					id = new Guid(attribute);
				}
				// Assigning the id through ElementFactory.IdPropertyAssignment makes the store
				// element keep the Guid from the file, so monikers written earlier can still
				// resolve to it.
				return new ComponentShape(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, id));
			}
			catch (System.ArgumentNullException) 
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "id", (typeof(Guid)), attribute);
			}
			catch (System.FormatException) 
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "id", (typeof(Guid)), attribute);
			}
			catch (System.OverflowException) 
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "id", (typeof(Guid)), attribute);
			}
			return null;
		}
		
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Uses the same culture-sensitive, case-sensitive comparison as TryCreateInstance, so
			// lookups behave the same way as the direct tag check.
			derivedClasses = new Dictionary<string,DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo rootClass = domainDataDirectory.GetDomainClass(ComponentShape.DomainClassId);
			// AllDescendants covers every level below ComponentShape, not only direct subclasses.
			ReadOnlyCollection<DomainClassInfo> derivedClassInfos = rootClass.AllDescendants;
			if (derivedClassInfos != null)
			{
				foreach(DomainClassInfo derivedClassInfo in derivedClassInfos)
				{
					Type implClass = derivedClassInfo.ImplementationClass;
					if (implClass.IsAbstract)
					{
						continue; //abstract type can't have serializer instance (it can't be instantiated)
					}
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (null != serializer)
					{
						string derivedClassTagName = serializer.XmlTagName;
						if (!string.IsNullOrEmpty(derivedClassTagName))
						{
							// Dictionary.Add throws if two descendant serializers report the same
							// tag name.
							derivedClasses.Add(derivedClassTagName, derivedClassInfo);
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds an unresolved reference from the "id" attribute of a moniker element; the store
		/// resolves it later against elements with that key.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			ComponentsDesignerSerializationHelper helper = ComponentsDesignerSerializationHelper.Instance;
			string monikerQualifier = helper.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
			if (string.IsNullOrEmpty(monikerQualifier))
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			string monikerId;
			try 
			{
				// Parsing and reformatting as "N" normalises hyphenated or braced Guid text to the
				// 32-digit form produced by CalculateQualifiedName, so the keys compare equal.
				Guid id = new Guid(monikerQualifier);
				monikerId = id.ToString("N", CultureInfo.CurrentCulture);
				// The key combines the normalised id, the relationship being read and the
				// ComponentShape class id.
				Moniker moniker = new Moniker(new MonikerKey(monikerId, relDomainClassId, ComponentShape.DomainClassId, partition.Store), partition.Store);
				moniker.Location = serializationContext.Location;
				// Line and column are copied only when the reader tracks positions, so resolution
				// errors can point into the file.
				IXmlLineInfo lineInfo = reader as IXmlLineInfo;
				if (lineInfo != null)
				{
					moniker.Line = lineInfo.LineNumber;
					moniker.Column = lineInfo.LinePosition;
				}
				return moniker;
			}
			catch (System.FormatException) 
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, (typeof(Guid)), monikerQualifier);
			}
			catch (System.OverflowException) 
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, (typeof(Guid)), monikerQualifier);
			}
			return null;
		}
		
		/// <summary>
		/// Unlike the tag table, this one does not skip abstract classes and takes each
		/// serializer's MonikerTagName.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new Dictionary<string,DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo rootClass = domainDataDirectory.GetDomainClass(ComponentShape.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> derivedClassInfos = rootClass.AllDescendants;
			if (derivedClassInfos != null)
			{
				foreach(DomainClassInfo derivedClassInfo in derivedClassInfos)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (null != serializer)
					{
						string derivedClassMonikerTagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(derivedClassMonikerTagName))
						{
							derivedClassMonikers.Add(derivedClassMonikerTagName, derivedClassInfo);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Produces &lt;moniker id="..."/&gt;, where the id is the referenced shape's Guid in "N"
		/// form.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			if (null == serializationContext) 
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (null == element) 
			{
				throw new ArgumentNullException("element");
			}
			if (null == writer) 
			{
				throw new ArgumentNullException("writer");
			}
			if (null == sourceRolePlayer) 
			{
				throw new ArgumentNullException("sourceRolePlayer");
			}
			if (null == relSerializer) 
			{
				throw new ArgumentNullException("relSerializer");
			}
			string qualifiedName = CalculateQualifiedName(serializationContext.Directory, element);
			writer.WriteStartElement(this.MonikerTagName);
			ComponentsDesignerSerializationHelper helper = ComponentsDesignerSerializationHelper.Instance;
			helper.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, qualifiedName);
			writer.WriteEndElement();
		}
		
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if (null == serializationContext) 
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (null == element) 
			{
				throw new ArgumentNullException("element");
			}
			if (null == writer) 
			{
				throw new ArgumentNullException("writer");
			}
			// Only the root element carries the target namespace and the domain model namespace
			// declarations.
			if (null != rootElementSettings && !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace)) {
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			} else {
				writer.WriteStartElement(this.XmlTagName);
			}
			if (null != rootElementSettings && null != rootElementSettings.Version) {
				writer.WriteAttributeString("version", rootElementSettings.Version.ToString(4));
			}
			writer.WriteAttributeString("id", element.Id.ToString("N", CultureInfo.CurrentCulture));
			WritePropertiesAsAttributes(serializationContext, element, writer);
			// Extensions are written only for a root element, that is, when rootElementSettings is
			// given.
			if ((null != rootElementSettings) && !serializationContext.Result.Failed)
			{
				ComponentsDesignerSerializationHelper helper = ComponentsDesignerSerializationHelper.Instance;
				helper.WriteExtensions(serializationContext, element, writer);
			}
			// After a failure the children are skipped but the end tag is still written, so the
			// open element is closed.
			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}
		public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (null == directory) 
			{
				throw new ArgumentNullException("directory");
			}
			if (null == element) 
			{
				throw new ArgumentNullException("element");
			}
			ComponentShape target = element as ComponentShape;
			// "N" gives 32 lowercase hex digits without hyphens or braces, the form
			// CreateMonikerInstance builds its keys with.
			return target.Id.ToString("N", CultureInfo.CurrentCulture);
		}
		
		/// <summary>
		/// The shape's Guid alone identifies it, so monikers use no qualifier and an empty string
		/// is returned after the argument checks.
		/// </summary>
		public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (null == directory) 
			{
				throw new ArgumentNullException("directory");
			}
			if (null == element) 
			{
				throw new ArgumentNullException("element");
			}
			return string.Empty;
		}
	}
}
