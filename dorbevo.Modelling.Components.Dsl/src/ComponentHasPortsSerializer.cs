namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// Serializer for dorbevo.Modelling.Components.ComponentHasPorts
	/// </summary>
	public class ComponentHasPortsSerializer : global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer
	{
		#region Constructor
		/// <summary>
		/// ComponentHasPortsSerializer Constructor
		/// </summary>
		public ComponentHasPortsSerializer()
			: base()
		{
		}
		#endregion

		#region Resetting
		/// <summary>
		/// Resets the internals of this serializer to its initial state. This is called by the directory that owns this serializer if it is being recycled.
		/// </summary>
		public override void Reset()
		{
			// Clearing both tables forces them to be rebuilt against the next directory, so
			// lookups never come from a recycled serializer's old state.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
			base.Reset();
		}
		#endregion

		#region Type
		/// <summary>
		/// Gets the Xml tag name corresponding to dorbevo.Modelling.Components.ComponentHasPorts domain class.
		/// </summary>
		public override string XmlTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This tag is compared against reader.LocalName during reading, so changing the
				// resource changes which saved files can be loaded.
				return global::dorbevo.Modelling.Components.Dsl.SerializationResources.ComponentHasPortsXmlTag;
			}
		}
		/// <summary>
		/// Gets the Moniker tag name.
		/// </summary>
		public override string MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// An empty moniker tag, together with SerializesId returning false, means this
				// link has no moniker form; CreateMonikerInstance and WriteMoniker agree with
				// that.
				return global::System.String.Empty;
			}
		}
		/// <summary>
		/// Gets the Moniker attribute name.
		/// </summary>
		public override string MonikerAttributeName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return global::System.String.Empty;
			}
		}
		#endregion

		#region Reading
		/// <summary>
		/// Reads the TargetRolePlayer and sets it on element's target role.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">The relationship instance, whose TargetRolePlayer is to be set after deserialization.</param>
		/// <param name="reader">The reader instance from which to read the serialized Xml.</param>
		protected virtual void ReadTargetRolePlayer(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			if (null == serializationContext)
			{
				throw new global::System.ArgumentNullException(global::dorbevo.Modelling.Components.ComponentsDesignerSerializationBehaviorSerializationMessages.SerializationContextCannotBeNull);
			}
			if (null == element)
			{
				throw new global::System.ArgumentNullException(global::dorbevo.Modelling.Components.ComponentsDesignerSerializationBehaviorSerializationMessages.ElementCannotBeNull);
			}
			if (null == reader)
			{
				throw new global::System.ArgumentNullException(global::dorbevo.Modelling.Components.ComponentsDesignerSerializationBehaviorSerializationMessages.ReaderCannotBeNull);
			}

			global::Microsoft.VisualStudio.Modeling.ModelElement targetElement = null;
			global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(global::dorbevo.Modelling.Components.ComponentPort.DomainClassId);
			// Each pass of this loop either returns from the loop with a created port or skips one
			// unexpected element, so the reader always moves forward and cannot stall on the same
			// node. The loop ends on a failed context, end of file, or when the reader stops on
			// something other than an element, such as an end tag.
			while (!serializationContext.Result.Failed && !reader.EOF && global::System.Xml.XmlNodeType.Element == reader.NodeType)
			{
				// A null result means the tag names neither a ComponentPort nor one of its
				// concrete descendants that has a serializer.
				targetElement = serializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (null != targetElement)
				{
					// The Port role is set before the port's own content is read, so the port is
					// already attached to the link while its properties and children are read.
					global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(element as global::Microsoft.VisualStudio.Modeling.ElementLink, global::dorbevo.Modelling.Components.ComponentHasPorts.PortDomainRoleId, targetElement);
					// Now, deserialize the element.
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id);
					targetSerializer.Read(serializationContext, targetElement, reader);
					// Only the first port that can be created is taken; any further elements
					// inside the link stay unread and are left for the caller.
					break;
				}
				else
				{
					global::dorbevo.Modelling.Components.ComponentsDesignerSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					// Skip this element's content so that we can continue with the elements that follow.
					global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
				}
			}
			// If no element produced a port, whether the loop ran zero times or skipped every
			// element, the link is reported as dangling and its Port role stays unset. No
			// exception is thrown, so callers must check the context result.
			if (null == targetElement)
			{
				global::dorbevo.Modelling.Components.ComponentsDesignerSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, global::dorbevo.Modelling.Components.Dsl.SerializationResources.Port);
			}
		}
	protected override void ReadPropertiesFromAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
	{
		base.ReadPropertiesFromAttributes(serializationContext, element, reader);
	}
		protected override void ReadElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
		}
		/// <summary>
		/// Try to create an instance of the element in the passed in Serialization context from the corresponding Xml information. If it cannot be created, returns null.
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="reader">XmlReader to deserialize from</param>
		/// <param name="partition">Partition in which the deserialized element is to be placed.</param>
		/// <returns>ModelElement if successfully created, null otherwise.</returns>
		public override global::Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			if (null == serializationContext)
			{
				throw new global::System.ArgumentNullException(global::dorbevo.Modelling.Components.ComponentsDesignerSerializationBehaviorSerializationMessages.SerializationContextCannotBeNull);
			}
			if (null == reader)
			{
				throw new global::System.ArgumentNullException(global::dorbevo.Modelling.Components.ComponentsDesignerSerializationBehaviorSerializationMessages.ReaderCannotBeNull);
			}
			if (null == partition)
			{
				throw new global::System.ArgumentNullException(global::dorbevo.Modelling.Components.ComponentsDesignerSerializationBehaviorSerializationMessages.PartitionCannotBeNull);
			}

			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}
		/// <summary>
		/// Try to create an instance of the element derived from by the class that this serializer serializes. If it cannot be created, returns null. The difference between this method and the TryCreateInstance method is that this method will not try to create instance if the reader (XmlTag) points to element of the same type as this serializer is intended to serialize.
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="reader">XmlReader to deserialize from</param>
		/// <param name="partition">Partition in which the deserialized element is to be placed.</param>
		/// <returns>ElementLink if successfully created, null otherwise.</returns>
		public override global::Microsoft.VisualStudio.Modeling.ElementLink TryCreateDerivedInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			if (null == serializationContext)
			{
				throw new global::System.ArgumentNullException(global::dorbevo.Modelling.Components.ComponentsDesignerSerializationBehaviorSerializationMessages.SerializationContextCannotBeNull);
			}
			if (null == reader)
			{
				throw new global::System.ArgumentNullException(global::dorbevo.Modelling.Components.ComponentsDesignerSerializationBehaviorSerializationMessages.ReaderCannotBeNull);
			}
			if (null == partition)
			{
				throw new global::System.ArgumentNullException(global::dorbevo.Modelling.Components.ComponentsDesignerSerializationBehaviorSerializationMessages.PartitionCannotBeNull);
			}

			// A derived instance that is not an ElementLink comes back as null because of the as
			// cast.
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as global::Microsoft.VisualStudio.Modeling.ElementLink;
		}

		#region Helpers
		private global::Microsoft.VisualStudio.Modeling.ModelElement InternalTryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition, bool derivedTypesOnly)
		{
			global::Microsoft.VisualStudio.Modeling.ModelElement element = null;
			// Verify this is an element
			while (!serializationContext.Result.Failed &&
				   !reader.EOF &&
				   global::System.Xml.XmlNodeType.Element == reader.NodeType)
			{
				string localName = reader.LocalName;

				// The match is case-sensitive but uses the current culture, so results for
				// non-ASCII tag names can change with the machine's culture.
				if ((!derivedTypesOnly) && string.Compare(localName, XmlTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					// This is of the type that we can create directly.
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// See if type is derived from this type and construct that type
					if (null == derivedClasses)
					{
						// The table is built lazily on first use and kept until Reset, so
						// descendants registered after this point are not seen until the
						// serializer is recycled.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
					// An unknown tag leaves element null; the caller reports the problem and skips
					// the element.
					if (derivedClasses.TryGetValue(localName, out derivedClass) &&
						null != derivedClass)
					{
						// A serializer registered for a descendant that does not derive from this
						// class gives null here, and the next line would then throw a
						// NullReferenceException.
						dorbevo.Modelling.Components.ComponentHasPortsSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as dorbevo.Modelling.Components.ComponentHasPortsSerializer;
						element = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
				// Only the current element is looked at; this loop never moves the reader, so it
				// runs at most once and works as a guarded if.
				break;
			}

			return element;
		}

		/// <summary>
		/// Create an instance of dorbevo.Modelling.Components.ComponentHasPorts class.
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="reader">XmlReader to deserialize from</param>
		/// <param name="partition">Partition in which the deserialized element is to be created.</param>
		/// <returns>ModelElement corresponding to the XmlTag being read.</returns>
		protected override global::Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Both roles start as placeholders; the Component role is expected to be filled by
			// whoever reads the containing component, and the Port role by ReadTargetRolePlayer.
			return new global::dorbevo.Modelling.Components.ComponentHasPorts(partition, new global::Microsoft.VisualStudio.Modeling.RoleAssignment[]{
				// RoleInfo for Component
				global::Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(global::dorbevo.Modelling.Components.ComponentHasPorts.ComponentDomainRoleId)
				,
				// RoleInfo for Port
				global::Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(global::dorbevo.Modelling.Components.ComponentHasPorts.PortDomainRoleId)});
		}

		/// <summary>
		/// Constructs the derived classes look up table
		/// </summary>
		private void ConstructDerivedClassesLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			this.derivedClasses = new System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo current = domainDataDirectory.GetDomainClass(global::dorbevo.Modelling.Components.ComponentHasPorts.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> allDescendants = current.AllDescendants;
			if (null != allDescendants)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo descendant in allDescendants)
				{
					System.Type implementationClass = descendant.ImplementationClass;
					// Abstract descendants are left out because no instance of them can be created
					// from XML.
					if (!implementationClass.IsAbstract)
					{
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendant.Id);
						if (null != serializer)
						{
							string tagName = serializer.XmlTagName;
							// Descendants with a null or empty tag name are skipped, so they can
							// never be matched by name.
							if (!string.IsNullOrEmpty(tagName))
							{
								// Add throws ArgumentException if two concrete descendants use the
								// same XML tag name.
								this.derivedClasses.Add(tagName, descendant);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Create a moniker instance of dorbevo.Modelling.Components.ComponentHasPorts class. Monikers require ids and since ids are not serialized for this class, monikers for this class are not supported.
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="reader">XmlReader to deserialize from</param>
		/// <param name="sourceRolePlayer">The source role player of the relationship containing the moniker.</param>
		/// <param name="relDomainClassId">The Id of the DomainRelationship class containing the SourceRolePlayer.</param>
		/// <param name="partition">Partition in which the deserialized element is to be created.</param>
		/// <returns>Never returns; always throws NotSupportedException.</returns>
		protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Links of this class carry no serialized id, so no moniker can be resolved for them.
			throw new global::System.NotSupportedException();
		}

		/// <summary>
		/// Constructs the derived class monikers look up table
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo current = domainDataDirectory.GetDomainClass(global::dorbevo.Modelling.Components.ComponentHasPorts.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> allDescendants = current.AllDescendants;
			if (null != allDescendants)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo descendant in allDescendants)
				{
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendant.Id);
					if (null != serializer)
					{
						string tagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tagName))
						{
							// Add throws if two descendants share a moniker tag name. This class
							// has an empty moniker tag, so it is never added itself.
							this.derivedClassMonikers.Add(tagName, descendant);
						}
					}
				}
			}
		}
		#endregion		
		#endregion

		#region Writing
		/// <summary>
		/// Writes the element (a Moniker) to Xml.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to be serialized.</param>
		/// <param name="writer">Xml text writer that underlies the XmlWriter instance in the serialization context.</param>
		/// <param name="sourceRolePlayer">The source role player of the relationship containing the moniker.</param>
		/// <param name="relSerializer">Serializer of the containing relationship.</param>
		public override void WriteMoniker(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer) 
		{
			// This reports a serialization message on the context instead of throwing, and writes
			// nothing.
			global::dorbevo.Modelling.Components.ComponentsDesignerSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, global::dorbevo.Modelling.Components.Dsl.SerializationResources.Port);
		}
		/// <summary>
		/// Writes the element and all its properties to Xml.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to be serialized.</param>
		/// <param name="writer">Xml text writer that underlies the XmlWriter instance in the serialization context.</param>
		/// <param name="rootElementSettings"> Root element settings for this Xml writing operation.</param>
		public override void Write(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			// The link is never written as a standalone element; only the port's content is
			// written inside its component.
			throw new global::System.NotSupportedException();
		}

		/// <summary>
		/// Write the properties of the element as Xml attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to be serialized</param>
		/// <param name="writer">XmlWriter to serialize to.</param>
		protected override void WritePropertiesAsAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}
		/// <summary>
		/// Write the elements contained within the element being serialized.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to be serialized.</param>
		/// <param name="writer">Xml text writer that underlies the XmlWriter instance in the serialization context.</param>
		protected override void WriteElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
		}
		#endregion

		#region Helpers
		/// <summary>
		/// CalculateQualifiedName - gets the qualified name of the Component of the ComponentHasPorts element.
		/// </summary>
		/// <param name="directory">XmlSerializerDirectory to get the XmlSerializers from</param>
		/// <param name="element">ModelElement instance for which to compute the qualified name.</param>
		public override string CalculateQualifiedName(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			if (null == directory)
			{
				throw new global::System.ArgumentNullException(global::dorbevo.Modelling.Components.ComponentsDesignerSerializationBehaviorSerializationMessages.DirectoryCannotBeNull);
			}
			if (null == element)
			{
				throw new global::System.ArgumentNullException(global::dorbevo.Modelling.Components.ComponentsDesignerSerializationBehaviorSerializationMessages.ElementCannotBeNull);
			}
			
			// If element is not a ComponentHasPorts, link is null and the next line throws a
			// NullReferenceException instead of an ArgumentException.
			dorbevo.Modelling.Components.ComponentHasPorts link = element as dorbevo.Modelling.Components.ComponentHasPorts;
			global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer = link.Component;
			if(null != sourceRolePlayer)
			{				
				// The name comes from the owning component's serializer, so a port link is named
				// by the chain of its owners.
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer roleSerializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				// Recursively call this till we hit the root of the tree
				return roleSerializer.CalculateQualifiedName(directory, sourceRolePlayer);
			}
			// A link with no component gives an empty name instead of throwing.
			return global::System.String.Empty;  // No name for the link, just return empty string.
		}

		/// <summary>
		/// GetMonikerQualifier - gets the qualified name of the Component of the ComponentHasPorts element.
		/// </summary>
		/// <param name="directory">XmlSerializerDirectory to get the XmlSerializers from</param>
		/// <param name="element">ModelElement instance for which to compute the qualified name.</param>
		public override string GetMonikerQualifier(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			if (null == directory)
			{
				throw new global::System.ArgumentNullException(global::dorbevo.Modelling.Components.ComponentsDesignerSerializationBehaviorSerializationMessages.DirectoryCannotBeNull);
			}
			if (null == element)
			{
				throw new global::System.ArgumentNullException(global::dorbevo.Modelling.Components.ComponentsDesignerSerializationBehaviorSerializationMessages.ElementCannotBeNull);
			}
			
			// As in CalculateQualifiedName, passing an element of another type throws a
			// NullReferenceException here.
			dorbevo.Modelling.Components.ComponentHasPorts link = element as dorbevo.Modelling.Components.ComponentHasPorts;
			global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer = link.Component;
			if(null != sourceRolePlayer)
			{				
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer roleSerializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				// Recursively call this till we hit the root of the tree
				return roleSerializer.GetMonikerQualifier(directory, sourceRolePlayer);
			}
			// With no component the qualifier is empty, which leaves any moniker built from it
			// unqualified.
			return global::System.String.Empty;  // No name for the link, just return empty string.
		}
		#endregion

		#region Fields
		private System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		private System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;
		#endregion

		/// <summary>
		/// This serializer does not write any identifier.
		/// </summary>
		public override bool SerializesId
		{
			get
			{ 
				// With no id written, links of this class cannot be referred to across the file.
				return false;
			}
		}
		
		/// <summary>
		/// This serializer does not write out the full form with the derivation identifier.
		/// </summary>
		public override bool UsesFullForm
		{
			get
			{ 
				// Only the short form is written, so the tag name alone has to identify the type.
				return false;
			}
		}

	}
}
