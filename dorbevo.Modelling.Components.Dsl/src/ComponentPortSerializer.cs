using System;
using System.Collections.Generic;

namespace dorbevo.Modelling.Components
{
	#region Serializer class
	/// <summary>
	/// Serializes instances of ComponentPort.
	/// </summary>
	public class ComponentPortSerializer : CommentableSerializer
	{
		#region Constructor
		/// <summary>
		/// Default constructor
		/// </summary>
		public ComponentPortSerializer()
		{
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Reset changes made to the serializer by the format.  Reset is called before each document is loaded or saved.  
		/// If the serializer caches information across a serialization, it should be cleared here.
		/// </summary>
		public override void Reset()
		{
			// Clear any data caches
			this.derivedClasses = null;
			// Both lookup tables are built lazily from the domain directory of the first document
			// seen; clearing them here forces a rebuild so a later document never uses a stale
			// table.
			this.derivedClassMonikers = null;

			base.Reset();
		}
		#endregion

		#region Root Element (only for standalone serialization)

		/// <summary>
		/// Gets the name of the root XML element for this domain class
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}

		#endregion

		#region Type-specific Moniker element (if this type can be referenced via a moniker)

		/// <summary>
		/// The name of the Xml element for this domain class when it is specified via a moniker.
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// The name of the Xml Attribute containing the moniker
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}

		
		#endregion

		#region Read

		/// <summary>
		/// Reading a port on its own is not supported.
		/// </summary>
		public override void Read(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			//$StartRegion$ SerializationBehavior.Read
			throw new System.NotSupportedException();
			//$EndRegion$
		}

		/// <summary>
		/// Reads elements that we embed in this domain class.
		/// </summary>
		protected override void ReadElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			//$StartRegion$ SerializationBehavior.ReadElements
			base.ReadElements(serializationContext, element, reader);
			ComponentPort theElement = element as ComponentPort;
			// Child elements are read only while the load has not failed and the reader sits on an
			// element; on a failed result or at end of input the remaining content is left unread.
			if (theElement != null && !serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				ReadChildElements(serializationContext, theElement, reader);
			}
			//$EndRegion$
		}

		private static void ReadChildElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, ComponentPort element, System.Xml.XmlReader reader)
		{
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element) {
				if (System.String.Compare(reader.LocalName, @"ConnectionInstances", System.StringComparison.CurrentCulture) == 0)
				{
					// An empty ConnectionInstances element has no children, so SkipToFirstChild
					// would move past it; skipping it whole leaves the reader on the next sibling.
					if (reader.IsEmptyElement) {
						Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						return;
					}
					Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
					// Read collection
					ReadConnectionInstances(serializationContext, element, reader);
					// Moves the reader past the closing ConnectionInstances tag once the
					// collection loop stops on a non-element node, so the caller resumes at the
					// following sibling.
					Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
				}
			}
		}

		private static void ReadConnectionInstances(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, ComponentPort element, System.Xml.XmlReader reader)
		{
			// Each pass must advance the reader, either through a serializer's Read or through
			// Skip; a branch that consumed nothing would loop forever on the same element.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element) {
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(Connection.DomainClassId);
				Connection newInstance = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as Connection;
				if (newInstance != null)
				{
					
					// The port is set as the source role player before the link's own Read runs,
					// so the link serializer sees an existing source while it resolves the rest of
					// the link.
					Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(newInstance, Connection.SourceDomainRoleId, element);
					// The serializer is looked up by the created instance's actual class, not by
					// Connection, so a derived connection type is read with its own serializer.
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer newInstanceSerializer = serializationContext.Directory.GetSerializer(newInstance.GetDomainClass().Id);
					newInstanceSerializer.Read(serializationContext, newInstance, reader);
				}
				else {
					// A child that is not a full Connection element is tried as a moniker
					// reference to a port.
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer portSerializer = serializationContext.Directory.GetSerializer(ComponentPort.DomainClassId);
					Microsoft.VisualStudio.Modeling.Moniker target = portSerializer.TryCreateMonikerInstance(serializationContext, reader, element, Connection.DomainClassId, element.Partition);
					if (target != null)
					{// Unsupported outgoing external link
						// A short-form reference is reported as a message rather than failing the
						// load, and the link is still created from the port to the resolved
						// target.
						ComponentsDesignerSerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(Connection));
						new Connection(element.Partition, new Microsoft.VisualStudio.Modeling.RoleAssignment(Connection.SourceDomainRoleId, element), new Microsoft.VisualStudio.Modeling.RoleAssignment(Connection.TargetDomainRoleId, target));
						// The reference element carries no content to read, so it is skipped to
						// keep the loop advancing.
						Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
					else {
						// Unsupported incoming external link
						Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		/// <summary>
		/// Creates an instance of this type given the Xml element.
		/// This method is invoked to create an instance of this type
		/// to read an instance of the type from XML.
		/// </summary>
		protected override Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			//$StartRegion$ SerializationBehavior.CreateInstance
			throw new System.NotSupportedException();
			//$EndRegion$
		}

		#endregion

		#region Derived link elements (abstract domain classes)

		private Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;

		/// <summary>
		/// Constructs derivedClasses table.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// Keys are compared with the current culture, the same comparison ReadChildElements
			// uses for tag names.
			this.derivedClasses = new Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			Microsoft.VisualStudio.Modeling.DomainClassInfo thisClass = domainDataDirectory.GetDomainClass(ComponentPort.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> subclasses = thisClass.AllDescendants;
			if (subclasses != null) {
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo subclass in subclasses) {
					Type subclassType = subclass.ImplementationClass;
					// Abstract subclasses cannot be instantiated from XML, so they get no entry.
					if (subclassType.IsAbstract == false) {
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(subclass.Id);
						if (serializer != null) {
							string xmlName = serializer.XmlTagName;
							if (string.IsNullOrEmpty(xmlName) == false) {
								// Dictionary.Add throws if two subclasses share the same
								// XmlTagName.
								this.derivedClasses.Add(xmlName, subclass);
							}
						}
					}
				}
			}
		}

		#endregion

		#region Moniker

		/// <summary>
    /// Resolves the deserialized moniker string into a ModelElement instance.
		/// </summary>
		/// <returns>The ModelElement instance referenced by the moniker string.</returns>
		public override Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// $StartRegion$ SerializationBehavior.TryCreateMonikerInstance
			if (serializationContext is null) throw new System.ArgumentNullException(@"serializationContext");
			if (reader is null) throw new System.ArgumentNullException(@"reader");
			if (sourceRolePlayer is null) throw new System.ArgumentNullException(@"sourceRolePlayer");
			if (partition is null) throw new System.ArgumentNullException(@"partition");
			
			Microsoft.VisualStudio.Modeling.Moniker result = null;
			
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element) {
				string element = reader.LocalName;
				// The table is built on first use within a document and reused until Reset clears
				// it.
				if (this.derivedClassMonikers == null) {
					ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
				}
				
				Microsoft.VisualStudio.Modeling.DomainClassInfo derivedType = null;
				// Only a subclass whose serializer declares a MonikerTagName is in the table. This
				// class returns an empty MonikerTagName, so it never adds itself, and an unmatched
				// tag yields null.
				if ((this.derivedClassMonikers.TryGetValue(element, out derivedType) == true) && (derivedType != null)) {
					ComponentPortSerializer derivedTypeSerializer = serializationContext.Directory.GetSerializer(derivedType.Id) as ComponentPortSerializer;
					// Resolution is handed to the subclass's own serializer, which callers
					// override through CreateMonikerInstance.
					result = derivedTypeSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
			}
			return result;
			//$EndRegion$
		}

		/// <summary>
    /// Resolves the deserialized moniker string into a ModelElement instance.
		/// </summary>
		/// <remarks>Deriving classes should override this method (and not <see cref="TryCreateMonikerInstance"/>) to do derived class specific moniker resolution. 
		/// <see cref="TryCreateMonikerInstance"/> handles the creation of derived class serializers and delegates the moniker resolution to them.</remarks>
		/// <returns>The ModelElement instance referenced by the moniker string.</returns>
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			//$StartRegion$ SerializationBehavior.CreateMonikerInstance
			string monikerReference = ComponentsDesignerSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
			// A missing or empty attribute is reported and null is returned, so the caller skips
			// the reference instead of linking to nothing.
			if (string.IsNullOrEmpty(monikerReference))
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			
			Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer serializer = serializationContext.Directory.GetSerializer(relDomainClassId) as Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer;
			// The relationship serializer turns the reference text into a moniker; it is resolved
			// against the store later, not here.
			Microsoft.VisualStudio.Modeling.Moniker moniker = serializer.MonikerizeReference(serializationContext, sourceRolePlayer, ComponentPort.DomainClassId, monikerReference, partition.Store);
			// Recording the file, line and column lets later resolution errors point at the
			// referencing element.
			moniker.Location = serializationContext.Location;
			System.Xml.IXmlLineInfo lineInfo = reader as System.Xml.IXmlLineInfo;
			if (lineInfo != null)
			{
				moniker.Line = lineInfo.LineNumber;
				moniker.Column = lineInfo.LinePosition;
			}
			return moniker;
			//$EndRegion$
		}

		private Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Constructs derivedClassMonikers table.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			Microsoft.VisualStudio.Modeling.DomainClassInfo thisClass = domainDataDirectory.GetDomainClass(ComponentPort.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> subclasses = thisClass.AllDescendants;
			if (subclasses != null) {
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo subclass in subclasses) {
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(subclass.Id);
					if (serializer != null) {
						string monikerName = serializer.MonikerTagName;
						if (string.IsNullOrEmpty(monikerName) == false) {
							// Abstract subclasses are kept here, unlike in the tag table, since a
							// reference can name any port type. A duplicate moniker tag makes Add
							// throw.
							this.derivedClassMonikers.Add(monikerName, subclass);
						}
					}
				}
			}
		}

		/// <summary>
    /// Writes the serialized form of the provided model element reference as a moniker.
		/// </summary>
		public override void WriteMoniker(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			//$StartRegion$ SerializationBehavior.WriteMoniker
			ComponentsDesignerSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, @"dorbevo.Modelling.Components.ComponentPort");
			//$EndRegion$
		}
		#endregion

		#region Write

		/// <summary>
		/// Writing a port on its own is not supported.
		/// </summary>
		public override void Write(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			//$StartRegion$ SerializationBehavior.Write
			throw new System.NotSupportedException();
			//$EndRegion$
		}
		/// <summary>
		/// Write elements that we embed in this domain class
		/// </summary>
		protected override void WriteElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{
			//$StartRegion$ SerializationBehavior.WriteElements
			base.WriteElements(serializationContext, element, writer);
			ComponentPort theElement = element as ComponentPort;
			if (theElement != null && !serializationContext.Result.Failed) {
				WriteChildElements(serializationContext, theElement, writer);
			}
			//$EndRegion$
		}
		private static void WriteChildElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, ComponentPort element, System.Xml.XmlWriter writer)
		{
			// Only outgoing links, where this port is the source, are written; incoming links are
			// saved by their source port.
			System.Collections.ObjectModel.ReadOnlyCollection<Connection> relatedLinks = Connection.GetLinksToTargets(element);
			// With no outgoing links the ConnectionInstances wrapper is omitted altogether, which
			// reading accepts.
			if (!serializationContext.Result.Failed &&
				 relatedLinks.Count > 0) {
				writer.WriteStartElement("ConnectionInstances");
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer relSerializer;
				foreach (Connection link in relatedLinks) {
					// The loop stops at the first failure, but the end tag below is still written
					// so the XML stays well formed.
					if (serializationContext.Result.Failed) {
						break;
					}
					// Each link is written by the serializer for its actual class, so derived
					// connections keep their own format.
					relSerializer = serializationContext.Directory.GetSerializer(link.GetDomainClass().Id);
					relSerializer.Write(serializationContext, link, writer);
				}
				writer.WriteEndElement();
			}
		}

		#endregion

		#region Utilities
		/// <summary>
		/// Returns the fully qualified path to this domain class. This method will only be called
		/// for domain classes that define an XmlTagName or MonikerTagName.
		/// </summary>
		public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			//$StartRegion$ SerializationBehavior.CalculateQualifiedName
			if (directory is null) throw new System.ArgumentNullException(@"directory");
			if (element is null) throw new System.ArgumentNullException(@"element");
			ComponentPort portElement = element as ComponentPort;
			// The cast is unchecked; an element that is not a ComponentPort gives a null
			// portElement here.
			string elementName = portElement.Name;
			string ownerName = null;
			Microsoft.VisualStudio.Modeling.ModelElement owner = Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(portElement);
			// An unowned port is qualified by its name alone; otherwise the owner's name is
			// computed first, recursing up the embedding chain.
			if (owner != null) {
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer ownerSerializer = directory.GetSerializer(owner.GetDomainClass().Id);
				ownerName = ownerSerializer.CalculateQualifiedName(directory, owner);
			}
			if (string.IsNullOrEmpty(ownerName)) {
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, @"{0}", elementName);
			}
			else if (Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.IsFullyQualified(ownerName)) {
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, @"{0}.{1}", ownerName, elementName);
			}
			else {
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, @"{0}/{1}", ownerName, elementName);
			}
			//$EndRegion$
		}

		/// <summary>
		/// Returns a string to prepend to moniker values of this type.
		/// </summary>
		public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			//$StartRegion$ SerializationBehavior.GetMonikerQualifier
			if (directory is null) throw new System.ArgumentNullException(@"directory");
			if (element is null) throw new System.ArgumentNullException(@"element");
			ComponentPort portElement = element as ComponentPort;
			// The qualifier is taken from the nearest embedding owner; a port with no owner gets
			// an empty qualifier.
			Microsoft.VisualStudio.Modeling.ModelElement owner = Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(portElement);
			if (owner != null) {
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer ownerSerializer = directory.GetSerializer(owner.GetDomainClass().Id);
				return ownerSerializer.GetMonikerQualifier(directory, owner);
			}
			return string.Empty;
			//$EndRegion$
		}
		#endregion
	}
	#endregion
}
