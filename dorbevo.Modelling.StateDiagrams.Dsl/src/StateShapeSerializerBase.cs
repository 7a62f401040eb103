using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Diagrams.GraphObject;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Immutability;
using Microsoft.VisualStudio.Modeling.Validation;

namespace dorbevo.Modelling.StateDiagrams
{
	#region StateShapeBase
	/// <summary>
	/// DomainClassXmlSerializer for the StateShape domain class.
	/// </summary>
	public abstract class StateShapeSerializerBase : AbstractGeometryShapeSerializer
	{
		#region Fields

		#region Derived Class Maps

		/// <summary>
		/// Maps element tag names to concrete descendant classes. It is built lazily on the first
		/// tag that does not match, and is null until then and after Reset.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps moniker tag names to descendant classes. Nothing shown here reads or builds it
		/// apart from its constructor method, and Reset clears it.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion // Derived Class Maps
		#endregion // Fields

		#region Constructor
		/// <summary>
		/// InternalDomainClassXmlSerializer for the StateShape domain class.
		/// </summary>
		protected StateShapeSerializerBase()
		{

		}
		#endregion // Constructor

		#region Serialization Methods

		#region Reset
		/// <summary>
		/// Resets the StateShapeXmlSerializer to an uninitialized state so the instance can be reused to serialize another model.
		/// </summary>
		public override void Reset()
		{
			// Clearing both maps makes the next model rebuild them from its own directory, so
			// entries from an earlier serialization are not carried over.
			base.Reset();
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}
		#endregion // Reset

		#region XmlTagName
		/// <summary>
		/// Gets a string representing the XML element name used to serialize StateShape classes.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				return StateDiagramsSerializationHelper.XmlTagNames.StateShapeElementName;
			}
		}
		#endregion // XmlTagName

		#region MonikerTagName
		/// <summary>
		/// Gets a string representing the XML element name used to serialize StateShape monikers.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				return StateDiagramsSerializationHelper.XmlTagNames.StateShapeMonikerName;
			}
		}
		#endregion // MonikerTagName

		#region MonikerAttributeName
		/// <summary>
		/// Gets a string representing the XML attribute name used to serialize StateShape relationship monikers.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return StateDiagramsSerializationHelper.XmlTagNames.IdAttribute;
			}
		}
		#endregion // MonikerAttributeName

		#region Read
		/// <summary>
		/// Deserializes properties and child elements for a StateShape instance.
		/// </summary>
		/// <param name="serializationContext">A SerializationContext value containing information about the serialization operation.</param>
		/// <param name="element">A ModelElement value of the type handled by this serializer.</param>
		/// <param name="reader">An XmlReader value positioned on the XML element and attributes associated with the instance.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (element == null) throw new ArgumentNullException("element");
			if (reader == null) throw new ArgumentNullException("reader");

			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// Child elements are read only when attribute parsing has not failed. An empty element
			// such as <x/> has no children and no separate end tag, so SkipToFirstChild must not
			// run on it.
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);

				// Extension data is read before the loop, so it sits at the start of the child
				// list, ahead of the ordinary child elements.
				StateDiagramsSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);

				// Each pass either lets ReadElements consume elements, or reports one unexpected
				// element and skips it. Every pass therefore moves the reader forward, and the
				// loop stops at the first non-element node, such as the end tag.
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					this.ReadElements(serializationContext, element, reader);

					// The Read operation above may set the parser's position
					// to the end of the element or to an element belonging to
					// another domain class.

					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						StateDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);

						// Skip past the unsupported element
						// in order to prevent further errors.

						SerializationUtilities.Skip(reader);
					}
				}
			}

			// Consumes the end tag, or the whole element when it is empty, so the caller's reader
			// moves on to the next sibling. Without it, the next read would start inside this
			// element.
			SerializationUtilities.Skip(reader);
		}
		#endregion // Read

		#region ReadPropertiesFromAttributes
		/// <summary>
		/// Deserializes properties from XML attributes for a StateShape instance.
		/// </summary>
		/// <param name="serializationContext">A SerializationContext value containing information about the serialization operation.</param>
		/// <param name="element">A ModelElement value of the type handled by this serializer.</param>
		/// <param name="reader">An XmlReader value positioned on the XML element and attributes associated with the instance.</param>
		/// <remarks>
		/// Reading AbstractGeometry properties occurs in AbstractGeometryShapeSerializer.ReadPropertiesFromAttributes because
		/// AbstractGeometry.Left/Top must be read and set as a pair instead of individually.
		/// </remarks>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// The base reads the geometry attributes first. The fill colour is read only if those
			// succeeded, because once a failure is recorded the rest of the element is left
			// unread.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			// The as-cast yields null for any element that is not a StateShape. The code below
			// dereferences it without checking, so callers must pass StateShape instances.
			StateShape instance = element as StateShape;
			if (!serializationContext.Result.Failed)
			{
				string stringValue = StateDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, Resources.PropertyNameAttribute_FillColor);
				// A missing attribute returns null and leaves FillColor at its current value. A
				// present value that cannot be parsed is reported as a warning and ignored, and
				// loading continues.
				if (stringValue != null)
				{
					Color color;
					if (SerializationUtilities.TryGetValue<Color>(serializationContext, stringValue, out color))
					{
						instance.FillColor = color;
					}
					else
					{
						StateDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, Resources.PropertyNameAttribute_FillColor, typeof(Color), stringValue);
					}
				}
			}
		}
		#endregion // ReadPropertiesFromAttributes

		#region ReadElements (overridden)

		/// <summary>
		/// Deserializes child properties from XML elements
		/// for a StateShape instance.
		/// </summary>
		/// <param name="serializationContext">A SerializationContext value containing information about the serialization operation.</param>
		/// <param name="element">A ModelElement value of the type handled by this serializer.</param>
		/// <param name="reader">An XmlReader value positioned on the XML element and attributes associated with the instance.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Read all of the elements for the current element
			base.ReadElements(serializationContext, element, reader);
		}
		#endregion // ReadElements (overridden)

		#region TryCreateInstance
		/// <summary>
		/// Creates a new StateShape instance from data represented in the specified XML reader.
		/// </summary>
		/// <param name="serializationContext">A SerializationContext value containing information about the serialization operation.</param>
		/// <param name="reader">An XmlReader value positioned on the XML element having the tag name returned by the XmlTagName property of the geometry of the instance being serialized.</param>
		/// <param name="partition">A Partition value for the partition that should own the instance.</param>
		/// <returns>A StateShape instance if the reader represents this type, otherwise null.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (reader == null) throw new ArgumentNullException("reader");
			if (partition == null) throw new ArgumentNullException("partition");

			ModelElement instance = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;

				// The tag match compares with the current culture, and the lookup table below uses
				// the same comparer, so both paths treat tag names alike.
				if (string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					// Simple case: The localName of the current XML element matches the XmlTagName of this serializer.
					instance = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Semi-complex case: The localName of the current XML element doesn't match the XmlTagName of this serializer.
					// Check to see if the XmlTagName of any of the derived classes match the localName of the current XML element.

					if (this.derivedClasses == null)
					{
						// Built only on the first mismatched tag, then reused for every later
						// element until Reset is called.
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					// Perform a hash table lookup to determine if the localName of the current XML element
					// maps to the XmlTagName of a derived serializer.
					DomainClassInfo derivedClassInfo = null;
					// An unknown tag leaves the instance null, which tells the caller this
					// serializer does not handle the element. It is not treated as an error.
					if (this.derivedClasses.TryGetValue(localName, out derivedClassInfo) && derivedClassInfo != null)
					{
						// Get the XML serializer for the derived class and have it instantiate the instance.
						StateShapeSerializerBase derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as StateShapeSerializerBase;
						// The as-cast gives null if the registered serializer for that class does
						// not derive from StateShapeSerializerBase.
						instance = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return instance;
		}
		#endregion // TryCreateInstance

		#region CreateInstance
		/// <summary>
		/// Creates a new instance shape item and sets its identifier from the serialized data.
		/// </summary>
		/// <param name="serializationContext">A SerializationContext value containing information about the serialization operation.</param>
		/// <param name="reader">An XmlReader value positioned on the XML element and attributes associated with the instance.</param>
		/// <param name="partition">A Partition value for the partition that should own the instance.</param>
		/// <returns>A ModelElement instance owned by the specified partition.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			string idString = reader.GetAttribute(StateDiagramsSerializationHelper.XmlTagNames.IdAttribute);
			try
			{
				Guid id;
				// A missing or empty id does not stop loading. A fresh Guid is generated, and a
				// message records that value so the element still gets a unique identity.
				if (String.IsNullOrEmpty(idString))
				{
					id = Guid.NewGuid();
					StateDiagramsSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
				}
				else
				{
					// new Guid accepts the standard textual forms, such as 32 hex digits with or
					// without hyphens or braces. Any other text throws FormatException, which the
					// handlers below turn into a message and a null return.
					id = new Guid(idString);
				}
				// The id is passed as a property assignment at construction, so the element is
				// created with the file's identity and keeps it. Monikers that refer to this id
				// can then resolve to it.
				return new StateShape(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, id));
			}
			catch (ArgumentNullException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, StateDiagramsSerializationHelper.XmlTagNames.IdAttribute, typeof(Guid), idString);
				return null;
			}
			catch (FormatException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, StateDiagramsSerializationHelper.XmlTagNames.IdAttribute, typeof(Guid), idString);
				return null;
			}
			catch (OverflowException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, StateDiagramsSerializationHelper.XmlTagNames.IdAttribute, typeof(Guid), idString);
				return null;
			}
		}
		#endregion // CreateInstance

		#region ConstructDerivedClassesLookupTable
		/// <summary>
		/// Constructs a hash table that maps XML element names to the classes of a class hierarchy.
		/// </summary>
		/// <param name="serializationContext">A SerializationContext value containing information about the serialization operation.</param>
		/// <param name="domainDataDirectory">A DomainDataDirectory value used to look up the domain classes.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Built with the current-culture comparer to match the comparison used in
			// TryCreateInstance.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			Guid domainClassId = StateShapeBase.DomainClassId;
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(domainClassId);
			ReadOnlyCollection<DomainClassInfo> allDescendants = domainClassInfo.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo descendantDomainClassInfo in allDescendants)
				{
					Type implementationClass = descendantDomainClassInfo.ImplementationClass;
					// Abstract classes cannot be created from XML, so they get no tag entry.
					if (!implementationClass.IsAbstract)
					{
						Guid descendantDomainClassId = descendantDomainClassInfo.Id;
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendantDomainClassId);
						if (serializer != null)
						{
							String tagName = serializer.XmlTagName;
							if (!String.IsNullOrEmpty(tagName))
							{
								// It's possible, though unlikely, to have more than one custom domain class that
								// overrides a base class' behavior as defined in the DSL definition. In this case,
								// this method may encounter multiple custom domain classes that map to the specified
								// base class. This code will arbitrarily use the first one that it encounters. 

								this.derivedClasses.Add(tagName, descendantDomainClassInfo);
							}
						}
					}
				}
			}
		}
		#endregion // ConstructDerivedClassesLookupTable

		#region CreateMonikerInstance
		/// <summary>
		/// Creates a moniker instance from serialized data.
		/// </summary>
		/// <param name="serializationContext">A SerializationContext value containing information about the serialization operation.</param>
		/// <param name="reader">An XmlReader value positioned before the XML element or attributes associated with the instance.</param>
		/// <param name="sourceRolePlayer">A ModelElement value playing the source role of the moniker to be serialized.</param>
		/// <param name="relDomainClassId">A GUID identifying the domain class of the relationship of the moniker to be serialized.</param>
		/// <param name="partition">A Partition value for the partition that should own the instance.</param>
		/// <returns>A Moniker instance with the GUID.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string idString = StateDiagramsSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
			// A missing or empty reference is reported and yields null. The relationship to this
			// shape is then not resolved.
			if (String.IsNullOrEmpty(idString))
			{
				StateDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			try
			{
				// The parse-and-format round trip turns any accepted Guid text into the "D" form,
				// for example "{0A1B...}" into "0a1b...-....". This matches what
				// CalculateQualifiedName writes, so the moniker key compares equal to the target's
				// qualified name.
				Guid stateShapeId = new Guid(idString);
				idString = stateShapeId.ToString("D", CultureInfo.CurrentCulture);
				Moniker monikerInstance = new Moniker(new MonikerKey(idString, relDomainClassId, StateShapeBase.DomainClassId, partition.Store), partition.Store);
				// The source location, and the line and column when the reader supplies them, let
				// a moniker that cannot be resolved be reported against its place in the file.
				monikerInstance.Location = serializationContext.Location;
				IXmlLineInfo xmlLineInfo = reader as IXmlLineInfo;
				if (xmlLineInfo != null)
				{
					monikerInstance.Line = xmlLineInfo.LineNumber;
					monikerInstance.Column = xmlLineInfo.LinePosition;
				}
				return monikerInstance;
			}
			catch (FormatException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), idString);
				return null;
			}
			catch (OverflowException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), idString);
				return null;
			}
		}
		#endregion // CreateMonikerInstance

		#region ConstructDerivedClassMonikersLookupTable
		/// <summary>
		/// Constructs a hash table that maps XML moniker names to the classes of a class hierarchy.
		/// </summary>
		/// <param name="serializationContext">A SerializationContext value containing information about the serialization operation.</param>
		/// <param name="domainDataDirectory">A DomainDataDirectory value used to look up the domain classes.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			Guid domainClassId = StateShapeBase.DomainClassId;
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(domainClassId);
			ReadOnlyCollection<DomainClassInfo> derivedClassMonikers = domainClassInfo.AllDescendants;
			if (derivedClassMonikers != null)
			{
				foreach (DomainClassInfo classInfo in derivedClassMonikers)
				{
					Guid derivedClassId = classInfo.Id;
					DomainClassXmlSerializer depSerializer = serializationContext.Directory.GetSerializer(derivedClassId);
					if (depSerializer != null)
					{
						String derivedMonikerTag = depSerializer.MonikerTagName;
						if (!String.IsNullOrEmpty(derivedMonikerTag))
						{
							// It's possible, though unlikely, to have more than one custom domain class that
							// overrides a base class' behavior as defined in the DSL definition. In this case,
							// this method may encounter multiple custom domain classes that map to the specified
							// base class. This code will arbitrarily use the first one that it encounters. 

							this.derivedClassMonikers.Add(derivedMonikerTag, classInfo);
						}
					}
				}
			}
		}
		#endregion // ConstructDerivedClassMonikersLookupTable

		#region WriteMoniker

		/// <summary>
		/// Serializes a relationship moniker for a StateShape instance.
		/// </summary>
		/// <param name="serializationContext">A SerializationContext value containing information about the serialization operation.</param>
		/// <param name="element">A ModelElement value of the type handled by this serializer.</param>
		/// <param name="writer">An XmlWriter value positioned at an element or position that can accept an element.</param>
		/// <param name="sourceRolePlayer">A ModelElement value playing the source role of the moniker to be serialized.</param>
		/// <param name="relSerializer">XmlSerializerBase of the relationship class to which this moniker belongs.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (element == null) throw new ArgumentNullException("element");
			if (writer == null) throw new ArgumentNullException("writer");
			if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
			if (relSerializer == null) throw new ArgumentNullException("relSerializer");

			// The written reference is the element's id in "D" form, the same text that
			// CreateMonikerInstance rebuilds on read.
			string monikerName = this.CalculateQualifiedName(serializationContext.Directory, element);

			writer.WriteStartElement(this.MonikerTagName);
			StateDiagramsSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, monikerName);
			writer.WriteEndElement();
		}
		#endregion // WriteMoniker

		#region Write

		/// <summary>
		/// Serializes properties and child elements for a StateShape instance.
		/// </summary>
		/// <param name="serializationContext">A SerializationContext value containing information about the serialization operation.</param>
		/// <param name="element">A ModelElement value of the type handled by this serializer.</param>
		/// <param name="writer">An XmlWriter value positioned at an element or position that can accept an element.</param>
		/// <param name="rootElementSettings">A RootElementSettings containing information about the root of the serialization operation.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (element == null) throw new ArgumentNullException("element");
			if (writer == null) throw new ArgumentNullException("writer");

			// Write namespace data.

			if (rootElementSettings != null && !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				// Namespace declarations are written only when this shape is the root of the
				// serialization and a target namespace is set. Nested shapes inherit the namespace
				// from their ancestors.
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}

			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				// Version.ToString(4) throws ArgumentException if the version does not define all
				// four components, such as a version built as new Version(1, 0).
				writer.WriteAttributeString(StateDiagramsSerializationHelper.XmlTagNames.VersionAttribute, rootElementSettings.Version.ToString(4));
			}

			// Write attributes.

			writer.WriteAttributeString(StateDiagramsSerializationHelper.XmlTagNames.IdAttribute, element.Id.ToString("D", CultureInfo.CurrentCulture));

			this.WritePropertiesAsAttributes(serializationContext, element, writer);

			// Write extensions.

			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				// Extensions are written only for a root shape, while Read looks for them on every
				// shape element.
				StateDiagramsSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}

			// Write child elements.

			if (!serializationContext.Result.Failed)
			{
				// If the element was started, it is always closed below, even after a failure,
				// which keeps the writer's element nesting balanced.
				this.WriteElements(serializationContext, element, writer);
			}

			// Close the element.

			writer.WriteEndElement();
		}
		#endregion // Write

		#region WritePropertiesAsAttributes
		/// <summary>
		/// Serializes properties as XML attributes for a StateShape instance.
		/// </summary>
		/// <param name="serializationContext">A SerializationContext value containing information about the serialization operation.</param>
		/// <param name="element">A ModelElement value of the type handled by this serializer.</param>
		/// <param name="writer">An XmlWriter value positioned on the XML element and attributes associated with the instance.</param>
		/// <remarks>
		/// Writing AbstractGeometry properties occurs in AbstractGeometryShapeSerializer.WritePropertiesAsAttributes because
		/// AbstractGeometry.Left/Top must be written and set as a pair instead of individually.
		/// </remarks>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			// As on read, this must be a StateShape, or FillColor is dereferenced through a null
			// reference.
			StateShape instance = element as StateShape;
			if (!serializationContext.Result.Failed)
			{
				Color colorValue = instance.FillColor;
				string stringValue = SerializationUtilities.GetString(serializationContext, colorValue);
				// The attribute is written only if the colour converted, so a failed conversion
				// does not leave a partial attribute behind.
				if (!serializationContext.Result.Failed)
				{
					StateDiagramsSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, Resources.PropertyNameAttribute_FillColor, stringValue);
				}
			}
		}
		#endregion // WritePropertiesAsAttributes

		#region WriteElements (overridden)

		/// <summary>
		/// Serializes child properties as XML elements for a StateShape instance.
		/// </summary>
		/// <param name="serializationContext">A SerializationContext value containing information about the serialization operation.</param>
		/// <param name="element">A ModelElement value of the type handled by this serializer.</param>
		/// <param name="writer">An XmlWriter value positioned at an element or position that can accept an element.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
		}
		#endregion // WriteElements (overridden)
		#endregion // Serialization Methods

		#region Behavior-specific Calculation Methods

		#region CalculateQualifiedName
		/// <summary>
		/// Calculates an unambiguous identifier for a serialized instance.
		/// </summary>
		/// <param name="directory">XmlSerializerDirectory to use to resolve element directives.</param>
		/// <param name="element">The element to serialize.</param>
		/// <returns>A string value representing an unambiguous identifier for a serialized instance.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null) throw new ArgumentNullException("directory");
			if (element == null) throw new ArgumentNullException("element");

			StateShape instance = element as StateShape;
			// The "D" format gives 32 lowercase hex digits in 8-4-4-4-12 groups with no braces,
			// for example "00000000-0000-0000-0000-000000000000" in shape. Reading a moniker
			// normalises to the same form.
			return instance.Id.ToString("D", CultureInfo.CurrentCulture);
		}
		#endregion // CalculateQualifiedName

		#region GetMonikerQualifier
		/// <summary>
		/// Gets a serialized namespace qualifier for a moniker that may belong to a different namespace than the owner of the relationship.
		/// </summary>
		/// <param name="directory">XmlSerializerDirectory to use to resolve element directives.</param>
		/// <param name="element">The element to serialize.</param>
		/// <returns>String containing a namespace prefix, or an empty string if no prefix is required.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null) throw new ArgumentNullException("directory");
			if (element == null) throw new ArgumentNullException("element");

			// Ids are Guids and globally unique, so no namespace prefix is needed to tell apart
			// shapes from different models.
			return String.Empty;
		}
		#endregion // GetMonikerQualifier

		#endregion // Behavior-specific Calculation Methods
	}
	#endregion // StateShapeBase
}
