#pragma warning disable 1591

namespace dorbevo.Modelling.UseCases
{
	#region ModelHasElementsSerializer

	/// <summary>
	/// Serializes instances of the ModelHasElements class into Xml
	/// </summary>
	public class ModelHasElementsSerializer : Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer
	{
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

		#region Constructor

		/// <summary>
		/// ModelHasElementsSerializer Constructor
		/// </summary>
		public ModelHasElementsSerializer()
		{
		}

		#endregion



		#region Serializer Reset Method

        /// <summary>
        /// Reset the Serializer to a state where it can handle a new serialization or deserialization request
        /// </summary>
		public override void Reset()
		{
			// Both lookup tables are dropped here so that the next load rebuilds them from the
			// directory passed in at that time, instead of reusing tags from an earlier one.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
			base.Reset();
		}
		#endregion

		#region Dynamically overridden properties

		/// <summary>
		/// Gets the Xml name of the element group to be created.
		/// </summary>
		/// <value>Returns the Xml name of the element group to be created.</value>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The tag name comes from a shared string lookup, so it has to match the name that
				// the owning model writes for this relationship.
				return global::dorbevo.Modelling.UseCases.UseCasesDomainModel.SingularContextLookup.cs_1632270306;
			}
		}

		/// <summary>
		/// Gets the Xml name of the enclosing moniker element.
		/// </summary>
		/// <value>Returns the Xml name of the enclosing moniker element.</value>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// An empty moniker tag means this relationship is never written as a moniker. This
				// agrees with CreateMonikerInstance throwing and WriteMoniker reporting an error.
				return string.Empty;
			}
		}

		/// <summary>
		/// Gets the name of the moniker Id attribute
		/// </summary>
		/// <value>Returns the name of the moniker Id attribute</value>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}

		#endregion

		#region Dynamically overridden instance methods
		/// <summary>
		/// Opens the specified element stream and reads the element's information from the stream.
		/// Each serializer may define their own rules for deserializing an element.
		/// </summary>
		/// <param name="serializationContext">Serialization context to use for serialization.</param>
		/// <param name="element">Element to be deserialized.</param>
		/// <param name="reader">XmlReader to deserialize from.</param>
		protected virtual void ReadTargetRolePlayer(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			// All three arguments are checked before any reading starts, so a null argument never
			// leaves a half-linked element behind.
			if (serializationContext == null)
			{
                throw new System.ArgumentNullException("serializationContext");
			}

			if (element == null)
			{
                throw new System.ArgumentNullException("element");
			}

			if (reader == null)
			{
                throw new System.ArgumentNullException("reader");
			}

			Microsoft.VisualStudio.Modeling.ModelElement targetElement = null;
			Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer deserializer = serializationContext.Directory.GetSerializer(UseCaseElement.DomainClassId);
			// Each pass either links a target and stops, or reports the current element as
			// unexpected and skips it, so the loop always moves forward. It ends on the first
			// usable element, a failed result, end of input or a non-element node.
			while (!serializationContext.Result.Failed &&
				   !reader.EOF &&
				   reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// The creating serializer is the one for UseCaseElement, so any element it or its
				// descendants recognise by tag can become the target role player.
				targetElement = deserializer.TryCreateInstance(serializationContext, reader, element.Partition);

				if (targetElement != null)
				{
					// The role player must be set before the target's own content is read, so that
					// the link already points at a real element while that element is
					// deserialized.
					Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer((element as Microsoft.VisualStudio.Modeling.ElementLink), ModelHasElements.UseCaseElementDomainRoleId, targetElement);

					// read and deserialize the element
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(((Microsoft.VisualStudio.Modeling.DomainObjectInfo)targetElement.GetDomainClass()).Id);
					// The serializer is looked up from the created element's actual domain class,
					// not from UseCaseElement, so a derived element reads its own properties.
					targetSerializer.Read(serializationContext, targetElement, reader);
					break;
				}
                UseCasesSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
			}

			// Reached when the loop ended without a usable element, for example on empty content
			// or when every child was unexpected. The link is then left without a UseCaseElement
			// role player.
			if (targetElement == null)
			{
				// if there is no target element found then the Xml was bad, so report the violation
				UseCasesSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, global::dorbevo.Modelling.UseCases.UseCasesDomainModel.SingularContextLookup.cs_296628071);
			}
		}

		/// <summary>
		/// Reads the element's properties from the XmlElement's attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context to use for serialization.</param>
		/// <param name="element">Element to be deserialized.</param>
		/// <param name="reader">XmlReader to deserialize from.</param>
		protected override void ReadPropertiesFromAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
		}

		/// <summary>
		/// Reads the element's properties from the Xml element nested within the target element.
		/// </summary>
		/// <param name="serializationContext">Serialization context to use for serialization.</param>
		/// <param name="element">Element to be deserialized.</param>
		/// <param name="reader">XmlReader to deserialize from.</param>
		protected override void ReadElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
		}

		/// <summary>
		/// Creates a new instance of the deserialized element.
		/// </summary>
		/// <param name="serializationContext">Serialization context to use for serialization.</param>
		/// <param name="reader">XmlReader to deserialize from.</param>
		/// <param name="partition">The partition in which the new instance should be created.</param>
		/// <returns>The newly created instance of the element.</returns>
		public override Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Arguments are checked here because InternalTryCreateInstance dereferences all three
			// without checking them again.
			if (serializationContext == null)
			{
                throw new System.ArgumentNullException("serializationContext");
			}

            if (reader == null)
            {
                throw new System.ArgumentNullException("reader");
            }

            if (partition == null)
            {
                throw new System.ArgumentNullException("partition");
            }

			// check if this seralizer has the highest precidence
			return this.InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// If the current element node is complex and represents a derived concrete type, then a new instance is returned for this derived type.
		/// </summary>
		/// <param name="serializationContext">Serialization context to use for serialization.</param>
		/// <param name="reader">XmlReader to deserialize from.</param>
		/// <param name="partition">The partition in which the new instance should be created.</param>
		/// <returns>The newly created derived instance of the element link.</returns>
		public override Microsoft.VisualStudio.Modeling.ElementLink TryCreateDerivedInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Same checks as TryCreateInstance, for the same reason.
			if (serializationContext == null)
			{
                throw new System.ArgumentNullException("serializationContext");
			}

            if (reader == null)
            {
                throw new System.ArgumentNullException("reader");
            }

            if (partition == null)
            {
                throw new System.ArgumentNullException("partition");
            }

			// check if any of this serializer's derived concrete classes has a higher precidence
			Microsoft.VisualStudio.Modeling.ElementLink newInstance = this.InternalTryCreateInstance(serializationContext, reader, partition, true) as Microsoft.VisualStudio.Modeling.ElementLink;

			return newInstance;
		}

		/// <summary>
		/// Create a new instance of the current element node.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext to use for serialization.</param>
		/// <param name="reader">The XmlReader representing the input content to deserialize.</param>
		/// <param name="partition">The partition in which the new instance should be created.</param>
		/// <param name="derivedTypesOnly">True only if we only want to check against derived types.</param>
		/// <returns>The newly created element, or null if no element could be created.</returns>
		private Microsoft.VisualStudio.Modeling.ModelElement InternalTryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition, bool derivedTypesOnly)
		{
			Microsoft.VisualStudio.Modeling.ModelElement newInstance = null;

			// The loop runs at most once, because the break at its end leaves it whether or not an
			// instance was made. It only stands in for an if that checks a failed result, end of
			// input and that the reader sits on an element start.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string nameAttribute = reader.LocalName;

				// Tag names are compared with the current culture, so the match depends on the
				// culture of the thread doing the load. When derivedTypesOnly is true the class's
				// own tag is skipped and only tags registered by descendant classes are tried.
				if (!derivedTypesOnly && (string.Compare(nameAttribute, this.XmlTagName, System.StringComparison.CurrentCulture) == 0))
				{
					// the current element matches this serializer's tag name so create an instance
					newInstance = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The lookup table is built lazily on first need and kept until Reset clears
					// it, so one serializer instance reuses it across elements of the same load.
					if (this.derivedClasses == null)
					{
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = null;

					// if a match was found in the lookup table then use the corresponding serializer to create the class instance
					if (this.derivedClasses.TryGetValue(nameAttribute, out domainClass) && domainClass != null)
					{
						ModelHasElementsSerializer serializer = serializationContext.Directory.GetSerializer(((Microsoft.VisualStudio.Modeling.DomainObjectInfo)domainClass).Id) as ModelHasElementsSerializer;
						// The descendant's own serializer builds the instance, so a derived link
						// class gets its own CreateInstance rather than this class's.
						newInstance = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}

				// element has been consumed, so bail out
				break;
			}
			// Null means no instance was made: the result had already failed, the reader was at
			// end of input or not on an element, or the tag matched neither this class nor a known
			// descendant.
			return newInstance;
		}

        /// <summary>
        /// Creates an instance of the element the serializer handles
        /// </summary>
        /// <param name="serializationContext">Serialization context to use for serialization.</param>
        /// <param name="reader">XmlReader to deserialize from.</param>
        /// <param name="partition">The partition in which the new instance should be created.</param>
        /// <returns>Returns a new instance of this element.</returns>
        protected override Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
        {
            // Both ends start as placeholders. The UseCaseModel end is filled by the reading
            // parent, and the UseCaseElement end by ReadTargetRolePlayer once the target is found.
            Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments = new Microsoft.VisualStudio.Modeling.RoleAssignment[] 
            {
                Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(ModelHasElements.UseCaseModelDomainRoleId),
                Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(ModelHasElements.UseCaseElementDomainRoleId)
            };
            
            return new ModelHasElements(partition, roleAssignments);
        }

		/// <summary>
		/// Uses an inverted domain directory to construct a table of XML tag names to domain classes.
		/// </summary>
		/// <param name="serializationContext">Serialization context to use for serialization.</param>
		/// <param name="domainDataDirectory">An inverted domain datrectory to construct the derived class lookup table from.</param>
		private void ConstructDerivedClassesLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// Keys use the same current-culture comparison as the tag match in
			// InternalTryCreateInstance, so lookup and match agree. Dictionary.Add throws if two
			// descendant serializers report the same tag name.
			this.derivedClasses = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);

			// get the domain class and get all its descendents in the domain directory
			Microsoft.VisualStudio.Modeling.DomainClassInfo currentClass = domainDataDirectory.GetDomainClass(ModelHasElements.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> descendents = ((Microsoft.VisualStudio.Modeling.DomainClassInfo)currentClass).AllDescendants;
			if (descendents != null)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass in descendents)
				{
					// Abstract descendants are left out because no instance of them can be created
					// from XML.
					System.Type currentClassType = derivedClass.ImplementationClass;
					if (!currentClassType.IsAbstract)
					{
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer deserializer = serializationContext.Directory.GetSerializer(((Microsoft.VisualStudio.Modeling.DomainObjectInfo)derivedClass).Id);
						if (deserializer != null)
						{
							string xmlElementName = deserializer.XmlTagName;
							// Serializers with a null or empty tag name are left out, since no
							// element could ever match them.
							if (!string.IsNullOrEmpty(xmlElementName))
							{
								this.derivedClasses.Add(xmlElementName, derivedClass);
							}
						}
					}
				}
			}
		}



		/// <summary>
		/// Creates a new instance of the deserialized monikerizable element from the XmlElement node.
		/// </summary>
		/// <param name="serializationContext">Serialization context to use for serialization.</param>
		/// <param name="reader">XmlReader to deserialize from.</param>
		/// <param name="sourceRolePlayer">The model element that will play the source role for this relationship.</param>
		/// <param name="relDomainClassId">The ID of the relationship being created.</param>
		/// <param name="partition">The partition in which the new instance will be created.</param>
		/// <returns>The newly created Moniker instance.</returns>
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Monikers are not supported for this relationship, so reaching this during a load is
			// an error rather than a silent result.
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Uses an inverted domain directory to construct a table of XML moniker tag names to domain classes.
		/// </summary>
		/// <param name="serializationContext">Serialization context to use for serialization.</param>
		/// <param name="domainDataDirectory">An inverted domain datrectory to construct the derived monikerizable class lookup table from.</param>
		private void ConstructDerivedClassMonikersLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// Built in the same way as the derived-class table, but keyed by moniker tag name. It
			// is cleared by Reset together with that table.
			this.derivedClassMonikers = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);

			// get the domain class and get all its descendents in the domain directory
			Microsoft.VisualStudio.Modeling.DomainClassInfo currentClass = domainDataDirectory.GetDomainClass(ModelHasElements.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> descendents = ((Microsoft.VisualStudio.Modeling.DomainClassInfo)currentClass).AllDescendants;
			if (descendents != null)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass in descendents)
				{
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer monikerizer = serializationContext.Directory.GetSerializer(((Microsoft.VisualStudio.Modeling.DomainObjectInfo)derivedClass).Id);
					if (monikerizer != null)
					{
						string xmlElementName = monikerizer.MonikerTagName;
						if (!string.IsNullOrEmpty(xmlElementName))
						{
							this.derivedClassMonikers.Add(xmlElementName, derivedClass);
						}
					}
				}
			}
		}

		/// <summary>
		/// Serializes a moniker to the Xml.
		/// </summary>
		/// <param name="serializationContext">Serialization context to use for serialization.</param>
		/// <param name="element">Element to be serialized.</param>
		/// <param name="writer">XmlWriter to serialize to.</param>
		/// <param name="sourceRolePlayer">The source role player from the relationship.</param>
		/// <param name="relSerializer">The DomainRelationshipXmlSerializer used to serialize the relationship containing our domain element.</param>
		public override void WriteMoniker(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			// Nothing is written. An error is recorded in the serialization result instead.
			UseCasesSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, global::dorbevo.Modelling.UseCases.UseCasesDomainModel.SingularContextLookup.cs_296628071);
		}
		#endregion

		#region Dynamically overridden serialization methods

		/// <summary>
		/// Gets the fully qualified name of the element to be serialized.
		/// </summary>
		/// <param name="directory">The Serializer Directory.</param>
		/// <param name="element">The element we are getting the qualified name for.</param>
		/// <returns>Returns the fully-qualified name for an element.</returns>
		/// <exception cref="System.ArgumentNullException">directory</exception>
		/// <exception cref="System.ArgumentNullException">element</exception>
		public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			// The parameter name passed to this exception comes from the shared string lookup
			// instead of a literal.
			if (directory == null)
			{
				throw new System.ArgumentNullException(global::dorbevo.Modelling.UseCases.UseCasesDomainModel.SingularContextLookup.cs_2020949081);
			}
			if (element == null)
			{
				throw new System.ArgumentNullException("element");
			}

			ModelHasElements deserializedElement = element as ModelHasElements;
			// The qualified name is taken from the owning model, so the link has no name of its
			// own. A link whose model end is unset gets an empty string.
			Microsoft.VisualStudio.Modeling.ModelElement targetElement = deserializedElement.UseCaseModel;
			if (targetElement != null)
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(((Microsoft.VisualStudio.Modeling.DomainObjectInfo)targetElement.GetDomainClass()).Id);
				return serializer.CalculateQualifiedName(directory, targetElement);
			}
			// there is no target element so return an empty string
			return string.Empty;
		}

		/// <summary>
		/// Gets the qualifier of a moniker.
		/// </summary>
		/// <param name="directory">The Serializer Directory.</param>
		/// <param name="element">The element we are getting the moniker qualifier for.</param>
		/// <returns>Returns the qualifier for a moniker.</returns>
		/// <exception cref="System.ArgumentNullException">directory</exception>
		/// <exception cref="System.ArgumentNullException">element</exception>
		public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			if (directory == null)
			{
                throw new System.ArgumentNullException(global::dorbevo.Modelling.UseCases.UseCasesDomainModel.SingularContextLookup.cs_2020949081);
			}
			if (element == null)
			{
                throw new System.ArgumentNullException("element");
			}

			ModelHasElements deserializedElement = element as ModelHasElements;
			// The qualifier is taken from the owning model in the same way, and is empty when the
			// model end is unset.
			Microsoft.VisualStudio.Modeling.ModelElement targetElement = deserializedElement.UseCaseModel;
			if (targetElement != null)
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(((Microsoft.VisualStudio.Modeling.DomainObjectInfo)targetElement.GetDomainClass()).Id);
				return serializer.GetMonikerQualifier(directory, targetElement);
			}
			// there is no target element so return an empty string
			return string.Empty;
		}

		/// <summary>
		/// Gets a value indicating that the serializer handles Id serialization.
		/// </summary>
		/// <value>Returns a value indicating that the serializer handles Id serialization.</value>
		public override bool SerializesId
		{
			get 
			{
				// False because the relationship writes no Id attribute of its own.
				return false; 
			}
		}

        /// <summary>
        /// Indicates whether the serializer writes out the qualified name or a short identifying moniker
        /// </summary>
        /// <value>Returns true if serialized element uses full form notation, false otherwise</value>
        public override bool UsesFullForm
        {
            get
            {
                // False because the link is written in its short form and not with its full
                // qualified name.
                return false;
            }
        }

		/// <summary>
		/// Serializes the element state to an element node in Xml
		/// </summary>
		/// <param name="serializationContext">Serialization context to use for serialization.</param>
		/// <param name="element">Element to be serialized.</param>
		/// <param name="writer">XmlWriter to serialize to.</param>
		/// <param name="rootElementSettings">Settings for the root Xml element.</param>
		public override void Write(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			// Writing this link as a whole element is not supported. Only the owning model's
			// serializer writes its contents.
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Serializes the element properties as Xml attributes
		/// </summary>
		/// <param name="serializationContext">Serialization context to use for serialization.</param>
		/// <param name="element">Element to be serialized.</param>
		/// <param name="writer">XmlWriter to serialize to.</param>
        protected override void WritePropertiesAsAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{
        	base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}

		/// <summary>
		/// Serializes the element properties as Xml elements
		/// </summary>
		/// <param name="serializationContext">Serialization context to use for serialization.</param>
		/// <param name="element">Element to be serialized.</param>
		/// <param name="writer">XmlWriter to serialize to.</param>
		protected override void WriteElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
		}
		#endregion
	}

	#endregion
}

#pragma warning restore 1591
