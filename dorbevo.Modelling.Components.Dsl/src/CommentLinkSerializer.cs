using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using Microsoft.VisualStudio.TextTemplating;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;

namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// Serializes instances of the <see cref="CommentLink"/> class to an XML format.
	/// </summary>
	public class CommentLinkSerializer : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShapeSerializer
	{
		#region Member variables
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion // Member variables
		#region Construction
		/// <summary>
		/// Initializes a new instance of the <see cref="CommentLinkSerializer"/> class that can read/write
		/// <see cref="CommentLink"/> instances.
		/// </summary>
		public CommentLinkSerializer()
			: base()
		{
		}

		/// <summary>
		/// Reset any cached data in the serializer.
		/// </summary>
		public override void Reset()
		{

			// Both lookup tables depend on the serializer directory and the domain model, so they
			// are dropped here and rebuilt on the next use.
			derivedClasses = null;
			derivedClassMonikers = null;
			base.Reset();
		}
		#endregion // Construction
		#region Reading methods
		/// <summary>
		/// Called to determine the (possibly private) model XML tag name used to write a ModelElement.
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "commentLink";
			}
		}

		/// <summary>
		/// Called to determine the (possibly private) model XML tag name used to write a Moniker for this type.
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// An empty moniker tag and attribute name mean this type is never written as a
				// reference; WriteMoniker reports an error instead of writing one.
				return string.Empty;
			}
		}

		/// <summary>
		/// Called to determine the (possibly private) model XML attribute name used to refer to the moniker of a counterpart type.
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}


		/// <summary>
		/// Called when reading from a serialized version of a model. This method is responsible
		/// for initializing a model element from its serialized version.  It should not try to access
		/// any related model elements or link elements.  Relationship references are handled by
		/// a call to the DomainRelationshipXmlSerializer for the relationship.
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (element == null)
				throw new ArgumentNullException("element");
			if (reader == null)
				throw new ArgumentNullException("reader");
			ReadPropertiesFromAttributes(serializationContext, element, reader);

			// An empty element has no children to visit, and once attribute reading has failed the
			// loop is not entered at all; the closing Skip still consumes the element.
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				// Positions the reader on the first child, so the extension reader and the loop
				// start at content rather than at the element's own start tag.
				SerializationUtilities.SkipToFirstChild(reader);
                ComponentsDesignerSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
				// Each pass hands the current child to ReadElements; whatever it leaves at an
				// element start was not recognised, so it is reported and skipped, which keeps the
				// loop moving forward.
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					ReadElements(serializationContext, element, reader);
					// Nothing to do with this element, skip it so that we can continue.
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
                        ComponentsDesignerSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
			// Runs on every path, including a failed read or an empty element, so the reader
			// always moves past this element's end and the caller's loop resumes at the next
			// sibling.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Called when reading from a serialized version of a model. This callback is responsible
		/// for determining the DomainClassInfo with an implementation class that can render the
		/// XmlTag name and then advise the directory about the new class instance to use.
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (reader == null)
				throw new ArgumentNullException("reader");
			if (partition == null)
				throw new ArgumentNullException("partition");

			ModelElement instance = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string tagName = reader.LocalName;
				// A culture-sensitive, case-sensitive match: "commentLink" matches only itself,
				// and "CommentLink" falls through to the derived-class lookup.
				if (String.Compare(tagName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					instance = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The tag-to-class table is built lazily, on the first tag that is not
					// "commentLink", and is kept until Reset clears it.
					if (derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo concreteTarget = null;
					// Tags that are not in the table leave the instance null, so the caller can
					// try a different serializer for this element.
					if (derivedClasses.TryGetValue(tagName, out concreteTarget) && concreteTarget != null)
					{
						// Casting to this type assumes the serializer of every descendant class
						// derives from CommentLinkSerializer; a different serializer type would
						// make the next line throw a NullReferenceException.
						CommentLinkSerializer concreteTargetSerializer = serializationContext.Directory.GetSerializer(concreteTarget.Id) as CommentLinkSerializer;
						instance = concreteTargetSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return instance;

		}
		/// <summary>
		/// Called by the TryCreateInstance method to perform the actual creation on an instance.
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new CommentLink(partition);
		}

		/// <summary>
		/// Load the list of CommentLink derived classes
		/// the first time we encounter the presence
		/// of an abstract base class instance in
		/// order to tell us which instance of derived class
		/// to create and deserialize
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Abstract descendants are left out, since no instance can be created for them, and so
			// are serializers with no tag name. Two descendants that share a tag make Add throw an
			// ArgumentException.
			derivedClasses = new Dictionary<string, DomainClassInfo>(System.StringComparer.CurrentCulture);
			DomainClassInfo baseClass = domainDataDirectory.GetDomainClass(CommentLink.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> derivedClassList = baseClass.AllDescendants;
			if (derivedClassList != null)
			{
				foreach (DomainClassInfo derived in derivedClassList)
				{
					//Only add concrete implementation classes to our lookup table
					if (!derived.ImplementationClass.IsAbstract)
					{
						DomainClassXmlSerializer derivedMetaData = serializationContext.Directory.GetSerializer(derived.Id);
						if (derivedMetaData != null)
						{
							string derivedXmlTagName = derivedMetaData.XmlTagName;
							if (!string.IsNullOrEmpty(derivedXmlTagName))
							{
								derivedClasses.Add(derivedXmlTagName, derived);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Load the list of CommentLink derived classes
		/// the first time we encounter the presence
		/// of an abstract base class instance in
		/// order to tell us which instance of derived class
		/// to create and deserialize
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Unlike the element table, abstract classes are included here; any descendant whose
			// serializer has a non-empty moniker tag is added, and a repeated tag makes Add throw.
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(System.StringComparer.CurrentCulture);
			DomainClassInfo baseClass = domainDataDirectory.GetDomainClass(CommentLink.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> derivedClassList = baseClass.AllDescendants;
			if (derivedClassList != null)
			{
				foreach (DomainClassInfo derived in derivedClassList)
				{
					DomainClassXmlSerializer derivedMetaData = serializationContext.Directory.GetSerializer(derived.Id);
					if (derivedMetaData != null)
					{
						string derivedMonikerTagName = derivedMetaData.MonikerTagName;
						if (!string.IsNullOrEmpty(derivedMonikerTagName))
						{
							derivedClassMonikers.Add(derivedMonikerTagName, derived);
						}
					}
				}
			}
		}
		/// <summary>
		/// Reconstitutes the reference to a ModelElement that hasn't yet been instantiated from its description on disk.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Monikers are not supported for this link type, so any attempt to rebuild a reference
			// to it ends here.
			throw new System.NotSupportedException();
		}

		#endregion // Reading methods
		#region Writing methods
		/// <summary>
		/// Create a Moniker for the passed in element that will act as a surrogate during
		/// the serialization.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Only a serialization message is recorded and nothing is written, which matches the
			// empty moniker tag and attribute names above.
			ComponentsDesignerSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "commentLink");
		}

		/// <summary>
		/// Called when serializing a model element. Typically this method will instantiate the
		/// root element for a DomainClass and write out the relationships and properties using
		/// the WritePropertiesAsAttributes and WriteElements helper methods.
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (element == null)
				throw new ArgumentNullException("element");
			if (writer == null)
				throw new ArgumentNullException("writer");

			// The target namespace is written only when this link is the root of the document; an
			// ordinary nested element is written under the plain tag name.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(XmlTagName);
			}
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			// Extensions are written only for a root element, and only if writing the attributes
			// did not fail.
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				ComponentsDesignerSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}
			if (!serializationContext.Result.Failed)
			{
				base.WriteElements(serializationContext, element, writer);
			}
			// The element is closed even when writing has failed, so the XML the writer produces
			// stays well-formed.
			writer.WriteEndElement();
		}

		/// <summary>
		/// Gets the qualifier for this element type (if any)
		/// </summary>
		/// <param name="directory">Directory.</param>
		/// <param name="element">Element.</param>
		/// <returns>Qualifier value</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
				throw new ArgumentNullException("directory");
			if (element == null)
				throw new ArgumentNullException("element");
			// If the element is not a CommentLink the cast yields null, and that null is passed
			// straight to FindEmbeddingElement.
			CommentLink link = element as CommentLink;
			ModelElement modelParent = DomainClassInfo.FindEmbeddingElement(link);
			// A link with no embedding parent has no qualifier; otherwise the parent's own
			// serializer supplies its name, so the qualifier comes from the nearest embedding
			// ancestor.
			if (null != modelParent)
			{
				DomainClassXmlSerializer parserSerializer = directory.GetSerializer(modelParent.GetDomainClass().Id);
				return parserSerializer.CalculateQualifiedName(directory, modelParent);
			}
			return string.Empty;
		}
		/// <summary>
		/// Gets the qualifier for this element type (if any) for a moniker
		/// </summary>
		/// <param name="directory">Directory.</param>
		/// <param name="element">Element.</param>
		/// <returns>Qualifier value</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
				throw new ArgumentNullException("directory");
			if (element == null)
				throw new ArgumentNullException("element");
			CommentLink link = element as CommentLink;
			ModelElement modelParent = DomainClassInfo.FindEmbeddingElement(link);
			if (null != modelParent)
			{
				// This mirrors CalculateQualifiedName, but asks the parent's serializer for the
				// moniker qualifier instead.
				DomainClassXmlSerializer parserSerializer = directory.GetSerializer(modelParent.GetDomainClass().Id);
				return parserSerializer.GetMonikerQualifier(directory, modelParent);
			}
			return string.Empty;
		}
		#endregion // Writing methods
	}
}
