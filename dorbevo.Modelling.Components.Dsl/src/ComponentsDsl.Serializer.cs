namespace dorbevo.Modelling.Components
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Diagnostics;
	using System.Globalization;
	using System.Xml;
	using System.Xml.Serialization;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	/// <summary>
	/// DomainXmlSerializer class for OutPort.
	/// </summary>
	public partial class OutPortSerializer : ComponentPortSerializer
	{
		#region Constructor and Reset-routine

		/// <summary>
		/// OutPortSerializer Constructor
		/// </summary>
		public OutPortSerializer()
		  : base()
		{
		}

		/// <summary>
		/// Resets the serializer.  This must be implemented in derived classes to ensure that
		/// components are properly released when the serializer is discarded.
		/// </summary>
		public override void Reset()
		{
			// Clears both lookup tables so the next read rebuilds them from the serialization
			// directory in use at that time, instead of reusing entries from an earlier load.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
			base.Reset();
		}
		#endregion
		#region Properties

		/// <summary>
		/// Name of the XML element that this serializer handles.
		/// </summary>
		public override string XmlTagName
			{ [DebuggerStepThrough] get { return @"outPort"; } }

		/// <summary>
		/// Name of the moniker XML element that this serializer can handle.
		/// </summary>
		public override string MonikerTagName
			{ [DebuggerStepThrough] get { return @"outPortMoniker"; } }

		/// <summary>
		/// Name of the moniker-attribute that this serializer can handle.
		/// </summary>
		public override string MonikerAttributeName
			{ [DebuggerStepThrough] get { return @"Name"; } }
		#endregion
		#region OutPortSerializer overrides

		/// <summary>
		/// Creates an instance from XML content. Note that the caller must provide the entire Xml Frame "&lt;tagname&gt;", i.e. the
		/// reader must be on a "Element of nodeType" and not a "whitespace".
		/// Virtual Rule: Calls CreateInstance
		/// </summary>
		/// <param name="serializationContext">serialization context object provides all contextual call outs required  </param>
		/// <param name="reader">XmlReader instance that is mapped to the current element that was identified by a QualifiedName and points to the first element under root</param>
		/// <param name="partition">Partition into which the instance must be loaded</param>
		/// <returns>Instance of DomainModel Element, or NULL if creation failed</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Argument Checking
			if (serializationContext == null)
				throw new ArgumentNullException(@"serializationContext");
			if (reader == null)
				throw new ArgumentNullException(@"reader");
			if (partition == null)
				throw new ArgumentNullException(@"partition");
			
			ModelElement element = null;
			// Nothing is created once the context has recorded a failure, at end of input, or when
			// the reader is not on an element node. In these cases the method returns null rather
			// than throwing.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// A culture-sensitive, case-sensitive comparison, so "OutPort" does not match
				// "outPort" and falls through to the derived-class lookup.
				if (string.Compare(localName, XmlTagName, System.StringComparison.CurrentCulture) == 0)
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The derived-class table is built lazily on the first tag that is not
					// "outPort". It is then reused for every later element until Reset clears it.
					if (derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					DomainClassInfo domainClassInfo = null;
					// Only non-abstract descendants of OutPort that have a serializer and a
					// non-empty tag name are in this table. A tag that matches neither "outPort"
					// nor any entry leaves element null, so the caller gets no instance.
					if (derivedClasses.TryGetValue(localName, out domainClassInfo) && domainClassInfo != null)
					{
						// Hands creation to the descendant's own serializer so that the derived
						// port kind, not a plain OutPort, is created for its tag.
						OutPortSerializer serializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as OutPortSerializer;
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}
		#endregion
		#region OutPortSerializer Create and Set routines

		/// <summary>
		/// Create an instance of the model element represented by this xml element.
		/// This method does specialized initialization of this instance as required.
		/// virtual and protected, so that derived serializers can override this method if default behavior
		/// is not sufficient.
		/// </summary>
		/// <param name="serializationContext">serialization context object provides all contextual call outs required  </param>
		/// <param name="reader">XmlReader instance that is mapped to the current element that was identified by a QualifiedName and points to the first element under root</param>
		/// <param name="partition">Partition into which the instance must be loaded</param>
		/// <returns>Instance of DomainModel Element</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new OutPort(partition,
				new Microsoft.VisualStudio.Modeling.PropertyAssignment[]{});
		}
		#endregion
		#region OutPortSerializer virtual routines

		/// <summary>
		/// Builds lookup tables of derived classes and their XmlTagname.
		/// </summary>
		/// <param name="serializationContext">serialization context object provides all contextual call outs required  </param>
		/// <param name="domainDataDirectory">DomainDataDirectory</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// create new lookup tables
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			Guid id = OutPort.DomainClassId;
			DomainClassInfo info = domainDataDirectory.GetDomainClass(id);
			// AllDescendants covers every level below OutPort, not only direct subclasses.
			ReadOnlyCollection<DomainClassInfo> derivedClasses = info.AllDescendants;

			if (derivedClasses != null)
			{
				foreach (DomainClassInfo descendantInfo in derivedClasses)
				{
					Type type = descendantInfo.ImplementationClass;
					// Abstract descendants are left out because no instance of them can be created
					// from an element. The moniker table below does include them.
					if (!type.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendantInfo.Id);
						if (serializer != null)
						{
							string tagName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(tagName))
							{
								// Dictionary.Add throws ArgumentException if two descendants
								// report the same tag name, so each derived serializer's
								// XmlTagName must be unique.
								this.derivedClasses.Add(tagName, descendantInfo);
							}
						}
					}
				}
			}
		}
		#endregion
		#region OutPortSerializer Moniker support routines
		/// <summary>
		/// Creates a moniker from xml content (the creation of an instance returns a NULL in case of the serialization of a "link reference").
		/// This method does specialized initialization of the moniker instance as required.
		///  virtual and protected, so that derived serializers can override this method if default behavior
		/// is not sufficient.
		/// </summary>
		/// <param name="serializationContext">serialization context object provides all contextual call outs required  </param>
		/// <param name="reader">XmlReader instance that is mapped to the current element that was identified by a QualifiedName and points to the first element under root</param>
		/// <param name="sourceRolePlayer">Source RolePlayer of the serialized instance</param>
		/// <param name="relDomainClassId">DomainClassID of the serialized forward relationship that it is the "element" the Serializer was called for</param>
		/// <param name="partition">Partition into which the instance must be loaded</param>
		/// <returns>Instance of Moniker that references the desired DomainModel Element, or NULL if creation failed</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// The reference is read from the "Name" attribute. A missing or empty value reports a
			// missing-moniker message and yields no moniker, so the link is not restored.
			string monikerRef = ComponentsDesignerSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
			if (string.IsNullOrEmpty(monikerRef))
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			// Produces an unresolved moniker tied to the OutPort class. The store resolves it
			// against port names later, once all elements are loaded.
			Moniker result = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, OutPort.DomainClassId, monikerRef, partition.Store);
			// File location, and below the line and column, are kept on the moniker so an
			// unresolved reference can be reported at its place in the file.
			result.Location = serializationContext.Location;
			IXmlLineInfo info = reader as IXmlLineInfo;
			// Line and column are set only when the reader exposes line information; otherwise
			// they stay at the moniker's defaults.
			if (null != info)
			{
				result.Line = info.LineNumber;
				result.Column = info.LinePosition;
			}
			return result;
		}

		/// <summary>
		/// Builds lookup tables of derived classes and their XmlMonikerTagname.
		/// This method is called from the TryCreateMonikerInstance() method.
		/// </summary>
		/// <param name="serializationContext">serialization context object provides all contextual call outs required  </param>
		/// <param name="domainDataDirectory">DomainDataDirectory</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// create new lookup tables
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			Guid id = OutPort.DomainClassId;
			DomainClassInfo info = domainDataDirectory.GetDomainClass(id);
			ReadOnlyCollection<DomainClassInfo> derivedClasses = info.AllDescendants;

			if (derivedClasses != null)
			{
				foreach (DomainClassInfo descendantInfo in derivedClasses)
				{
					// Unlike the instance table, abstract descendants are not filtered out here.
					// Any descendant whose serializer has a non-empty moniker tag is registered.
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendantInfo.Id);
					if (serializer != null)
					{
						string tagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tagName))
						{
							// As above, a moniker tag name that two descendants share makes Add
							// throw.
							this.derivedClassMonikers.Add(tagName, descendantInfo);
						}
					}
				}
			}
		}
		#endregion
		#region Serializing routines
		/// <summary>
		/// Write a moniker for a serialized instance, attributed to dsl:Reference.
		/// </summary>
		/// <param name="serializationContext">serialization context object provides all contextual call outs required  </param>
		/// <param name="element">The model element to be serialized</param>
		/// <param name="writer">The XmlWriter to output to</param>
		/// <param name="sourceRolePlayer">The object from which any serialized relationships will be forward from</param>
		/// <param name="relSerializer">Provides relationship specific serialization information</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			#region Check Arguments
			if (serializationContext == null)
				throw new ArgumentNullException(@"serializationContext");
			if (element == null)
				throw new ArgumentNullException(@"element");
			if (writer == null)
				throw new ArgumentNullException(@"writer");
			if (sourceRolePlayer == null)
				throw new ArgumentNullException(@"sourceRolePlayer");
			if (relSerializer == null)
				throw new ArgumentNullException(@"relSerializer");
			#endregion // Argument Checking
			#region return moniker
			// no extensions written.  Monikers do not have a content model.
			string qName = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			// The output is an empty element, for example <outPortMoniker Name="Comp@P1"/>. The
			// name is the one produced for the element by the relationship serializer.
			writer.WriteStartElement(MonikerTagName);
			ComponentsDesignerSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, qName);
			writer.WriteEndElement();
			#endregion // return moniker
		}

		/// <summary>
		/// Write Xml for an instance.  The writer is already located at the correct XmlElement.
		/// Write all Attributes, Content and Nested Elements.
		/// if you need to override this method, first consider the other extension points, such as WriteProperty, WriteElements  etc.
		/// these methods can be customized to tweak the default serialization strategy.
		/// In rare cases the default strategy is not sufficient to meet specific requirements.
		/// </summary>
		/// <param name="serializationContext">serialization context object provides all contextual call outs required  </param>
		/// <param name="element">The model element to be serialized</param>
		/// <param name="writer">The XmlWriter to output to</param>
		/// <param name="rootElementSettings">If this is the root element of the serialization, then it will be bet to the value of the serialization is for file I/O.
		/// null if this is a nested element</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			#region Check Arguments
			if (serializationContext == null)
				throw new ArgumentNullException(@"serializationContext");
			if (element == null)
				throw new ArgumentNullException(@"element");
			if (writer == null)
				throw new ArgumentNullException(@"writer");
			#endregion // Argument Checking
			#region write properties, nested elements and elements to other partitions
			// root element-only code [always write this partition's namespace]
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				// Only a root with a target namespace is written in that namespace and gets the
				// domain model namespace declarations. Nested ports are written with the bare tag.
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(XmlTagName);
			}
			// versioning information
			// normally only the Root Element is serialized and only in the file-save scenario. So partition does not matter
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString(@"version", rootElementSettings.Version.ToString(4));
			}
			// write Attributes specific for reading
			WritePropertiesAsAttributes(serializationContext, element, writer);
			// Write all other 
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				// Extension data is written only for the root element and only while no failure
				// has been recorded.
				ComponentsDesignerSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}
			// Write extensible properties.
			WriteExtensiblePropertyValues(serializationContext, element, writer, rootElementSettings);
			// write elements nested into this element
			if (!serializationContext.Result.Failed)
			{
				// Nested elements are skipped once a failure has been recorded. The end tag below
				// is still written, so the element stays closed.
				WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
			#endregion // write properties and nested elements
		}

		/// <summary>
		/// Called by the Write() method to write all extensible properties on the domain class.
		/// </summary>
		private void WriteExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Requires the element to implement IExtensiblePropertiesObject; the cast throws
			// InvalidCastException otherwise. The values are written as a child element through
			// the XmlSerializer for List<ExtensiblePropertyInstance>.
			customExtensiblePropertySerializer.Serialize(writer, ((IExtensiblePropertiesObject)element).GetExtensiblePropertyInstanceValues());
		}

		/// <summary>
		/// Called by the Read() method to read all extensible properties on the domain class.
		/// </summary>
		private void ReadExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Read the element from the file.
			List<ExtensiblePropertyInstance> list = null;
			try
			{
				// Deserialize reads the list element and moves past its end tag; MoveToContent then
				// skips whitespace. If either step throws, the exception is swallowed, list stays
				// null and the element's values are left untouched.
				list = (List<ExtensiblePropertyInstance>)customExtensiblePropertySerializer.Deserialize(reader);
				reader.MoveToContent();
			}
			catch { }

			// Only read if it comes back with something ...
			if (list != null)
				((IExtensiblePropertiesObject)element).SetExtensiblePropertyInstanceValues(list);
		}

		/// <summary>
		/// XmlSerializer instance for reading StereoTypes from XML attribute on elements.
		/// </summary>
		private System.Xml.Serialization.XmlSerializer customSerializer = new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Generic.List<StereoType>), @"http://schemas.dorbevo.com/modelling/components/dsl/1.0");

		/// <summary>
		/// XmlSerializer instance for reading ExtensibleProperties from XML attribute on DomainClasses.
		/// </summary>
		private System.Xml.Serialization.XmlSerializer customExtensiblePropertySerializer = new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Generic.List<ExtensiblePropertyInstance>), @"http://schemas.dorbevo.com/modelling/components/dsl/1.0");

		/// <summary>
		/// Dictionary that maps element names to DomainClassInfo's of derived classes of OutPort.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;

		/// <summary>
		/// Dictionary that maps moniker element names to DomainClassInfo's of derived classes of OutPort.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion // OutPortSerializer Serializing virtual routines

		#region OutPortSerializer CalculateQualifiedName/GetMonikerQualifier
		/// <summary>
		/// Calculates the qualified name of an element for serialization purposes. The qualifier consists of defining XmlTag and an XmlName that
		/// MUST be fully qualified e.g., PackageIdentity::Namespace.PackageName in Visual Studio NON EXTERNALLY IDENTIFIED TYPES!
		/// will be called by other serializing DomainModelDirectories.
		/// To generate a name that will be understood outside the scope of this Domain Model dir, ensure that the qualifier returned
		/// will be a full qualifier. See SimpleMonikerResolver.IsFullyQualified.
		///     <PackageIdentity>::<PathFromRootToMyNamingScope>.<DSLClassName>
		/// </summary>
		/// <param name="directory">serialization directory</param>
		/// <param name="element">Target DomainModelElement</param>
		/// <returns>Name of the element</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Check Arguments
			if (directory == null)
				throw new ArgumentNullException(@"directory");
			if (element == null)
				throw new ArgumentNullException(@"element");
			#endregion
			#region Generate qualified name
			OutPort elementAsOutPort = element as OutPort;
			// Name is used as given; a null name formats as an empty string, so the result can end
			// in "." or "@".
			string name = elementAsOutPort.Name;
			string qualifier = null;
			// The name is built up the embedding chain. With no parent, port "P1" is named "P1".
			// With a fully qualified parent "Pkg::Comp" it is "Pkg::Comp.P1", and with a parent
			// qualifier "Comp" that is not fully qualified it is "Comp@P1".
			ModelElement embeddingParentElement = DomainClassInfo.FindEmbeddingElement(elementAsOutPort);
			if (null != embeddingParentElement)
			{
				DomainClassXmlSerializer embeddingParentSerializer = directory.GetSerializer(embeddingParentElement.GetDomainClass().Id);
				qualifier = embeddingParentSerializer.CalculateQualifiedName(directory, embeddingParentElement);
			}
			// An empty qualifier, from no embedding parent or a parent that yields an empty name,
			// leaves the port's own name unqualified.
			if (string.IsNullOrEmpty(qualifier))
			{
				// <name>
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, @"{0}", name);
			}
			// The "." form can be resolved as a moniker path; the "@" form marks an extended
			// moniker whose qualifier cannot be resolved that way.
			if (SimpleMonikerResolver.IsFullyQualified(qualifier))
			{
				// the qualifier is resolvable in the context of a Moniker, so leverage that knowledge
				// <qualifier>.<name>
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, @"{0}.{1}", qualifier, name);
			}
			else
			{
				// the qualifier is not resolvable in the context of a moniker, so create an extended moniker
				// <qualifier>@<name>
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, @"{0}@{1}", qualifier, name);
			}
			#endregion
		}

		/// <summary>
		/// Retrieves a parent qualifier for serialization purposes. The qualifier may or may not be a fully qualified name,
		/// depending on how it will be used by the consumer. No base class implementation.
		/// </summary>
		/// <param name="directory">serialization directory</param>
		/// <param name="element">Target DomainModelElement</param>
		/// <returns>Name of the element</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Check Arguments
			if (directory == null)
				throw new ArgumentNullException(@"directory");
			if (element == null)
				throw new ArgumentNullException(@"element");
			#endregion
			#region return monikerqualifier
			OutPort elementAsOutPort = element as OutPort;
			ModelElement embeddingParentElement = DomainClassInfo.FindEmbeddingElement(elementAsOutPort);
			if (null != embeddingParentElement)
			{
				DomainClassXmlSerializer embeddingParentSerializer = directory.GetSerializer(embeddingParentElement.GetDomainClass().Id);
				// Recurses up the embedding parents, each through its own serializer. The topmost
				// element with no parent ends the chain with an empty string.
				return embeddingParentSerializer.GetMonikerQualifier(directory, embeddingParentElement);
			}
			// A port with no embedding parent has no qualifier.
			return string.Empty;
			#endregion
		}
		#endregion // OutPortSerializer CalculateQualifiedName/GetMonikerQualifier
	}
}
