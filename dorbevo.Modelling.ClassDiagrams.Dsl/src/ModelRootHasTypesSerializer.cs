namespace dorbevo.Modelling.ClassDiagrams {
	public class ModelRootHasTypesSerializer : Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer {
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Constructor.
		/// </summary>
		public ModelRootHasTypesSerializer() {
		}

		/// <summary>
		/// Reset our cached class tables when ResetReadAndWriteMaps is called.
		/// </summary>
		public override void Reset() {
			// Both tables are rebuilt on next use, so changes to registered serializers after
			// Reset are picked up.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
			base.Reset();
		}

		#region Overrides

		/// <summary>
		/// Return the Xml tag name for this relationship. The returned string should
		/// be a valid Xml name.
		/// </summary>
		public override string XmlTagName {
			[System.Diagnostics.DebuggerStepThrough]
			get { return "ModelRootHasTypes"; }
		}

		/// <summary>
		/// Return the Xml tag name used to serialize a moniker for this relationship. The returned string
		/// should be a valid Xml name.
		/// </summary>
		public override string MonikerTagName {
			[System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// Return the Xml attribute name for the tag that contains a serialized
		/// instance moniker for an element involved in this relationship. The returned
		/// string should be a valid Xml name.
		/// </summary>
		public override string MonikerAttributeName {
			[System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}
		#endregion

		#region Extensibility methods

		/// <summary>
		/// Given a partially constructed element in deserialization, and an associated
		/// serializer, this method will instantiate and wire up the target role player.
		/// The role player is instantiated using the Xml content found in the incoming
		/// reader. This is called as part of constructing the object within the constructor.
		/// The method may leave the Xml reader after the last element processed regardless
		/// of method success on return. The caller must Skip() past that point.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Model element associated with the passed serializer.</param>
		/// <param name="reader">Source Xml</param>
		protected virtual void ReadTargetRolePlayer(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader) {
			if (serializationContext == null) {
				throw new System.ArgumentNullException("serializationContext");
			}
			if (element == null) {
				throw new System.ArgumentNullException("element");
			}
			if (reader == null) {
				throw new System.ArgumentNullException("reader");
			}
			
			Microsoft.VisualStudio.Modeling.ModelElement type = null;

			// Figure out the role player based on its class
			Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory serializerDirectory = serializationContext.Directory;
			// The serializer for ModelType is used so that TryCreateInstance can also create any
			// derived type from the element's tag name.
			Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer roleSerializer = serializerDirectory.GetSerializer(ModelType.DomainClassId);
			
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element) {
				// TryCreateInstance returns null when the current element's tag does not match the
				// type's tag or any derived type's tag; the reader is then skipped one element and
				// the next sibling is tried.
				type = roleSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (type != null) {
					// Hook up the role player, but ignore any serialized node name
					Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(element as Microsoft.VisualStudio.Modeling.ElementLink, ModelRootHasTypes.TypeDomainRoleId, type);
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer typeSerializer = serializerDirectory.GetSerializer(type.GetDomainClass().Id);
					typeSerializer.Read(serializationContext, type, reader);
					// Only the first recognised element becomes the target role player; any
					// further siblings are left for the caller to skip.
					break;
				} else {
					ClassDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
				}
			}
			// Validate that the target role player acquired an identifer. The source role player (the parent)
			// will have the role player set for us.
			if (type == null) {
				ClassDiagramsSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ModelRootHasTypes");
			}
		}

		/// <summary>
		/// Wraps base ReadPropertiesFromAttributes call.
		/// </summary>
		protected override void ReadPropertiesFromAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader) {
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
		}

		/// <summary>
		/// Wraps base ReadElements call.
		/// </summary>
		protected override void ReadElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader) {
			base.ReadElements(serializationContext, element, reader);
		}
		#endregion

	#region Extended instance serialization

	    /// <summary>
    	/// Attempts to create a <see cref="Microsoft.VisualStudio.Modeling.ModelElement"/> instance in memory based upon the contents of the incoming XML.
	    /// </summary>
	    /// <param name="serializationContext">Serialization context</param>
    	/// <param name="reader">The <see cref="System.Xml.XmlReader" /> from which to read model element information.</param>
 	    /// <param name="partition"><see cref="Microsoft.VisualStudio.Modeling.Partition"/> in which new element will be created in.</param>
        public override Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition) {
			if (serializationContext == null) {
				throw new System.ArgumentNullException("serializationContext");
			}
			if (reader == null) {
				throw new System.ArgumentNullException("reader");
			}
			if (partition == null) {
				throw new System.ArgumentNullException("partition");
			}
			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Attempts to create an ElementLink instance, in memory, based on the Xml input. As of now,
		/// this method will not return derived type instances.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">The XmlReader from which to read link information.</param>
		/// <param name="partition">Partition in which the link will be created.</param>
		public override Microsoft.VisualStudio.Modeling.ElementLink TryCreateDerivedInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition) {
			if (serializationContext == null) {
				throw new System.ArgumentNullException("serializationContext");
			}
			if (reader == null) {
				throw new System.ArgumentNullException("reader");
			}
			if (partition == null) {
				throw new System.ArgumentNullException("partition");
			}
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as Microsoft.VisualStudio.Modeling.ElementLink;
		}
		
		/// <summary>
		/// Reads a ModelRootHasTypes instance from XML knowing only that it is friend of the base Property.
		/// This will be true for XML modles that want to contain different types of serialized Propertyes.
		/// Such as subclasses of Property. First attempts to read an Property instance. If that xml element does not exist
		/// will read all it's derived instances.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XML from which to read property information></param>
		/// <param name="partition">partition to add new instance to>.</param>
		/// <param name="derivedTypesOnly">allow derived types of this Property that do not exactly match XmlTagName</param>
		/// <returns>an in memory instance of a ModelRootHasTypes (or derived class of it)</returns>
		private Microsoft.VisualStudio.Modeling.ModelElement InternalTryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition, bool derivedTypesOnly) {
			Microsoft.VisualStudio.Modeling.ModelElement element = null;
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element) {
				string name = reader.LocalName;
				// When derivedTypesOnly is true the base tag is never matched, so only derived
				// link instances can be returned.
				if (!derivedTypesOnly && string.Compare(name, XmlTagName, System.StringComparison.CurrentCulture) == 0) {
					// Read regular instance
					element = CreateInstance(serializationContext, reader, partition);
				} else {
					// Attempt to read derived instance
					if (derivedClasses == null) {
						// The table is built lazily on first use and cached until Reset clears it,
						// so it reflects the domain data directory and serializers seen on that
						// first call.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					Microsoft.VisualStudio.Modeling.DomainClassInfo info = null;
					// Only non-abstract descendants whose serializer declares a tag name are in
					// the table, so an unknown or abstract tag name leaves element null and the
					// caller reports it as unexpected. The cast assumes every derived link
					// serializer derives from this class; a serializer of another type would make
					// the cast null and the next call throw.
					if (derivedClasses.TryGetValue(name, out info) && info != null) {
						ModelRootHasTypesSerializer derivedSerializer = serializationContext.Directory.GetSerializer(info.Id) as ModelRootHasTypesSerializer;
						element = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
				// The loop body runs at most once: it only guards against a failed result, end of
				// input or a non-element node, and never advances the reader itself, so the caller
				// must skip whatever element was not consumed.
				break;
			}
			return element;
		}

		/// <summary>
		/// Creates an ElementLink instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Xml to read from.</param>
		/// <param name="partition">Partition to put the instance in.</param>
		/// <returns>new instance</returns>
		protected override Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition) {
				
			// Both roles start as placeholders; the source role is filled by the parent reading
			// this link, and the target role by ReadTargetRolePlayer.
			return new ModelRootHasTypes(partition,
				new Microsoft.VisualStudio.Modeling.RoleAssignment[2] {
					Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(ModelRootHasTypes.ModelRootDomainRoleId),
					Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(ModelRootHasTypes.TypeDomainRoleId)
				});
		}

		/// <summary>
		/// Construct the lookup tables for derived classes of this link. 
		/// </summary>
		private void ConstructDerivedClassesLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory) {
			// Tag names are matched with current-culture comparison, the same rule
			// InternalTryCreateInstance uses for the base tag, so lookups and the direct tag check
			// agree.
			derivedClasses = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>( System.StringComparer.CurrentCulture);
			Microsoft.VisualStudio.Modeling.DomainClassInfo base_info = domainDataDirectory.GetDomainClass(ModelRootHasTypes.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> all_decendents = base_info.AllDescendants;
			if (all_decendents != null) {
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo domainClassInfo in all_decendents) {
					System.Type type = domainClassInfo.ImplementationClass;
					// Saftey check in case someone defines the base of this class hiearchy as non-abstract
					if (type.IsAbstract) {
						continue;
					}
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id);
					if (serializer != null) {
						string element_name = serializer.XmlTagName;
						// Serializers with an empty tag name are left out so that an empty local
						// name never maps to a class.
						if (!string.IsNullOrEmpty(element_name)) {
							// Add throws if two derived serializers declare the same tag name, so
							// tag names must be unique across the hierarchy.
							derivedClasses.Add(element_name, domainClassInfo);
						}
					}
				}
			}
		}
	#endregion

	#region Monikerization

	    /// <summary>
    	/// Monikerization of links is unsupported
    	/// </summary>
    	/// <param name="serializationContext">Serialization context</param>
    	/// <param name="reader">The <see cref="System.Xml.XmlReader" /> from which to read moniker information.</param>
    	/// <param name="sourceRolePlayer">The <see cref="Microsoft.VisualStudio.Modeling.ModelElement"/> that is the sourceRolePlayer of the link that was monikerized (needed) and has this moniker as its target.</param>
    	/// <param name="relDomainClassId">The relationship type whose role player is being monikerized.</param>
    	/// <param name="partition">The partition where the model element should be created</param>
	    /// <returns>The element being created</returns>
        protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition) {
			// Links of this relationship are never referenced by moniker, matching the empty
			// MonikerTagName and MonikerAttributeName.
			throw new System.NotSupportedException();
		}

	    /// <summary>
    	/// Construct the lookup table of moniker tag names for derived classes of this link.
    	/// </summary>
    	/// <param name="serializationContext">Serialization context</param>
    	/// <param name="domainDataDirectory">Directory used to look up the derived classes.</param>
    	private void ConstructDerivedClassMonikersLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory) {
			derivedClassMonikers = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>( System.StringComparer.CurrentCulture);
			Microsoft.VisualStudio.Modeling.DomainClassInfo base_info = domainDataDirectory.GetDomainClass(ModelRootHasTypes.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> all_decendents = base_info.AllDescendants;
			if (all_decendents != null) {
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo domainClassInfo in all_decendents) {
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id);
					if (serializer != null) {
						string element_name = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(element_name)) {
							derivedClassMonikers.Add(element_name, domainClassInfo);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes the Moniker tag and attribute for either the source or target role player. If
		/// your relationship class has a Moniker element, then there is nothing you need to do.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Element to monikerize (not used)</param>
		/// <param name="writer">Xml writer to use</param>
		/// <param name="sourceRolePlayer">Source role player. Will be null if you are monikerizing the source role player.</param>
		/// <param name="relSerializer">Serializer being used currently.</param>
		public override void WriteMoniker(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer) {
			// Writing a moniker only reports a serialization message and writes nothing to the
			// output.
			ClassDiagramsSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ModelRootHasTypes");
		}
		#endregion

	#region Element Serialization
		/// <summary>
		/// Serializes an instance of the element to the file.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">ModelRootHasTypes instance to serialize</param>
		/// <param name="writer">The XmlWriter to write to.</param>
		/// <param name="rootElementSettings">The root element transaction context</param>  
		public override void Write(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings) {
			// Links of this relationship are not written as standalone elements, so any call to
			// this method throws.
			throw new System.NotSupportedException();
		}
	#endregion


		#region More Overrides

		/// <summary>
		/// Wraps base base.WritePropertiesAsAttributes as an extension point opportunity for derived Serializers.
		/// </summary>
		protected override void WritePropertiesAsAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer) {
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}

		/// <summary>
		/// Wraps base base.WriteElements as an extension point opportunity for derived Serializers.
		/// </summary>
		protected override void WriteElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer) {
			base.WriteElements(serializationContext, element, writer);
		}
		/// <summary>
		/// Get a qualified name for the link, which is the qualified name of the source followed by the
		/// declared moniker tag
		/// </summary>
		/// <param name="directory">Directory</param>
		/// <param name="element">ModelRootHasTypes instance</param>
		/// <returns>qualified name</returns>
		public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element) {
			if (directory == null) {
				throw new System.ArgumentNullException("directory");
			}
			if (element == null) {
				throw new System.ArgumentNullException("element");
			}
			// The element must be a ModelRootHasTypes; any other type leaves instance null and the
			// next line throws.
			ModelRootHasTypes instance = element as ModelRootHasTypes;
			Microsoft.VisualStudio.Modeling.ModelElement role = instance.ModelRoot;
			// With no source role player the link has no qualified name and an empty string is
			// returned.
			if (role != null) {
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer roleSerializer = directory.GetSerializer(role.GetDomainClass().Id);
				// The qualified name is the source role player's own qualified name, with no
				// moniker tag appended because MonikerTagName is empty.
				return roleSerializer.CalculateQualifiedName(directory, role);
			}
			return string.Empty;
		}

		/// <summary>
		/// Gets the name of the qualifier to use for an embedded moniker. This is the name of the property or role of the element that has the moniker.
		/// </summary>
		/// <param name="directory">Serializer directory.</param>
		/// <param name="element">Element to serialize.</param>
		/// <returns>Return name of qualified to use in the moniker attribute, which was calculated in WriteMoniker()</returns>
		public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element) {
			if (directory == null) {
				throw new System.ArgumentNullException("directory");
			}
			if (element == null) {
				throw new System.ArgumentNullException("element");
			}
			// As in CalculateQualifiedName, a non-ModelRootHasTypes element makes link null and
			// the next line throws.
			ModelRootHasTypes link = element as ModelRootHasTypes;
			Microsoft.VisualStudio.Modeling.ModelElement role = link.ModelRoot;
			if (role != null) {
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer roleSerializer = directory.GetSerializer(role.GetDomainClass().Id);
				// The qualifier is taken from the source role player's serializer, so the link
				// itself contributes nothing to it.
				return roleSerializer.GetMonikerQualifier(directory, role);				
			}
			return string.Empty;
		}
		#endregion

		#region Serialization and Deserialization Settings
		/// <summary>
		/// SerializesId getter. ModelRootHasTypes elements do not carry serialized guid identification.
		/// </summary>
		public override bool SerializesId {
			// Without serialized ids the links are rebuilt on each load, which suits them being
			// unreachable by moniker.
			get { return false; }
		}

		/// <summary>
		/// UsesFullForm getter. Since SerializesId is false, UsesFullForm is inconsequential.
		/// </summary>
		public override bool UsesFullForm {
			get { return false; }
		}
		#endregion
	}
}
