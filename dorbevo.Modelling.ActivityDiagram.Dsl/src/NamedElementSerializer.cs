#pragma warning disable 1591 // Ignore "Missing XML Comment" warning

namespace dorbevo.Modelling.ActivityDiagram
{
	#region NamedElementSerializer

	/// <summary>
	/// Serializer for NamedElement, which resolves monikers to the serializers of its derived classes.
	/// </summary>
	public class NamedElementSerializer : Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer
	{
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Constructor which supports programmatic construction of an instance
		/// </summary>
		public NamedElementSerializer() : base()
		{}

		#region Overrides
		/// <summary>
		/// Reset all state held in this instance of DomainClassXmlSerializer.
		/// </summary>
		public override void Reset()
		{
			// DomainClassXmlSerializer
			this.derivedClasses = null;
			// Clearing both lookup tables makes them rebuild on next use, so they follow any
			// change in the domain directory or registered serializers.
			this.derivedClassMonikers = null;

			base.Reset();
		}

		/// <summary>
		/// Get the Xml Element Tag corresponding to the class being serialized.
		/// </summary>
		public override string XmlTagName
		{
			// An empty tag keeps this class out of derived-tag lookups, since both tables skip
			// empty names.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty;}
		}
		
		/// <summary>
		/// Get the Moniker Element Tag corresponding to the class being serialized.
		/// </summary>
		public override string MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// The name of the attribute that holds the Moniker
		/// </summary>
		/// <remarks>For example, if the moniker is given by &lt;typeMoniker Key="blah"/&gt;,
		/// then this is the string "Key"
		/// </remarks>
		public override string MonikerAttributeName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// Read-in the given dom data in Xml format into the given partition.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Already existing DomainModelElement instance.</param>
		/// <param name="reader">Xml reader, positioned at the start of an element corresponding to the class handled by this serializer.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public override void Read(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			// Derived serializers read through here: attributes, then the child elements.
			base.Read(serializationContext, element, reader);
		}

		/// <summary>
		/// Read in the property values from the Xml attributes.
		/// </summary>
		protected override void ReadPropertiesFromAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{	
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// The cast assumes the element is a NamedElement. Any other element makes the property
			// assignments below throw NullReferenceException.
			NamedElement instance = element as NamedElement;
			global::Microsoft.VisualStudio.Modeling.SerializationContext contextValue = serializationContext; 
			// Name is read only while the context has not already failed. A failure from the base
			// attribute read therefore skips both attributes.
			if (!contextValue.Result.Failed) // Never bail, always issue all errors
			{				
				// Name attribute				
				string attributeValue = ActivitySerializationHelper.Instance.ReadAttribute(contextValue, element, reader, "name");
				// A missing attribute leaves Name unchanged. A value that cannot be converted is
				// reported and ignored rather than aborting the read.
				if (attributeValue != null)
				{
					string actualValue;
					if (global::Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<string>(contextValue, attributeValue, out actualValue))
					{
						instance.Name = actualValue;
					}
					else
					{
						ActivitySerializationBehaviorSerializationMessages.IgnoredPropertyValue(contextValue, reader, "name", typeof(string), attributeValue);
					}
				}
			} 
			// Checked again because the name step can add an error. Description is skipped once
			// the context has failed, while the name may already have been applied.
			if (!serializationContext.Result.Failed) // Never bail, always issue all errors
			{				
				// Description attribute				
				string attributeValue = ActivitySerializationHelper.Instance.ReadAttribute(contextValue, element, reader, "description");
				if (attributeValue != null)
				{
					string actualValue;
					if (global::Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<string>(contextValue, attributeValue, out actualValue))
					{
						instance.Description = actualValue;
					}
					else
					{
						ActivitySerializationBehaviorSerializationMessages.IgnoredPropertyValue(contextValue, reader, "description", typeof(string), attributeValue);
					}
				}
			} 		
		}
		/// <summary>
		/// Create a DomainModelElement instance corresponding to the type supported by this serializer in the given partition.
		/// </summary>
		/// <remarks>
		/// This method should be a no-op if a ModelElement is not supported by the semantics of the Relationship being 
		/// serialized by this instance.
		/// </remarks>
		[global::System.Diagnostics.DebuggerStepThrough]
		protected override global::Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			throw new global::System.NotSupportedException();	  
		}
		
		/// <summary>
		/// Builds the map from a descendant's XmlTagName to its DomainClassInfo. Abstract
		/// descendants, descendants without a registered serializer, and those with an empty tag
		/// are skipped. Dictionary.Add throws if two descendants share a tag, so tags must be
		/// unique across the hierarchy.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			this.derivedClasses = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> allDescendants = domainDataDirectory.GetDomainClass(NamedElement.DomainClassId).AllDescendants;
			if (allDescendants != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo descendant in allDescendants)
				{
					global::System.Type type = descendant.ImplementationClass;
					if (!type.IsAbstract)
					{
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendant.Id);
						if (serializer != null)
						{
							string xmlTagName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(xmlTagName))
							{
								this.derivedClasses.Add(xmlTagName, descendant);
							}
						}
					}
				}
			}
		}
		#region Monikers

		/// <summary>
		/// Given the Moniker as created by DomainClassXmsSerializer::MonikerizeReference, we try to get to the type of the
		/// actual moniker object.
		/// </summary>
		/// <remarks>
		/// We need to do this at this level, because this decoration is specific to NamedElement derived classes, and calling
		/// CreateMonikerInstance with a moniker of type NamedElement always returns a NamedElement rather than a more derived
		/// class. For example, a bad string will cause all references to NamedElement monikers in the Xml to resolve to types
		/// NamedElement rather than say, Action.
		/// </remarks>
		public override global::Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new global::System.ArgumentNullException("reader");
			}
			if (sourceRolePlayer == null)
			{
				throw new global::System.ArgumentNullException("sourceRolePlayer");
			}
			if (partition == null)
			{
				throw new global::System.ArgumentNullException("partition");
			}
			
			global::Microsoft.VisualStudio.Modeling.Moniker result = null;
			// Reading stops once an earlier error has failed the context, at end of input, or when
			// the reader is not on an element node. In all of these cases null is returned.
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == global::System.Xml.XmlNodeType.Element))
			{
				string tag = reader.LocalName;
				
				// The table is built lazily on the first moniker read and kept until Reset clears
				// it. The domain data directory of the first partition seen is the one used.
				if (this.derivedClassMonikers == null)
				{
					this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
				}

				global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
				// A tag with no entry leaves result null, so the caller sees an unresolved
				// reference rather than an exception.
				if (this.derivedClassMonikers.TryGetValue(tag, out derivedClass) && derivedClass != null)
				{
					// This assumes every serializer registered for a mapped descendant derives
					// from NamedElementSerializer. Any other type makes the cast yield null and
					// the next call throw.
					NamedElementSerializer specialSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as NamedElementSerializer;
					// Dispatching to the derived serializer makes the moniker carry the derived
					// class's MonikerAttributeName and reader position. This serializer's own
					// attribute name is empty.
					result = specialSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
			}
			
			return result;
		}

		/// <summary>
		/// Create a Domain Moniker corresponding to the type supported by this serializer in the parent partition.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Xml reader, positioned at the start of a moniker corresponding to a class handled by this serializer.</param>
		/// <param name="sourceRolePlayer">The source reference moniker is needed for.</param>
		/// <param name="relDomainClassId">The Domain Class id of the relationship that owns sourceRolePlayer</param>
		/// <param name="partition">The partition the created element goes into</param>
		/// <returns>A ModelElement of the type being serialized by this DomainClassXmlSerializer that the reader points to, null
		/// if no element one can be created.</returns>
		protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// The attribute name comes from the runtime serializer, so a derived serializer reads
			// its own key attribute. A missing or empty key is reported and yields null instead of
			// a moniker.
			string key = ActivitySerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName); 
			if (string.IsNullOrEmpty(key))
			{
				ActivitySerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) 
				as global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer;
			// Resolving is deferred: the relationship serializer builds an unresolved moniker
			// against the NamedElement class id, to be matched to an element later.
			global::Microsoft.VisualStudio.Modeling.Moniker monikerInstance = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, NamedElement.DomainClassId, key, partition.Store);
			monikerInstance.Location = serializationContext.Location;
			
			// Line and column are recorded only when the reader exposes IXmlLineInfo, so error
			// messages can point into the file. Otherwise they stay at their defaults.
			global::System.Xml.IXmlLineInfo lineInfo = reader as global::System.Xml.IXmlLineInfo;
			if (lineInfo != null)
			{
				monikerInstance.Line = lineInfo.LineNumber;
				monikerInstance.Column = lineInfo.LinePosition;
			}
			
			return monikerInstance;
		}
		
		/// <summary>
		/// Unlike the element table, this one does not skip abstract descendants, since a reference
		/// may name any class that has a moniker tag. Dictionary.Add throws if two descendants
		/// report the same MonikerTagName.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);

			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> allDescendants = domainDataDirectory.GetDomainClass(NamedElement.DomainClassId).AllDescendants;
			if (allDescendants != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo descendant in allDescendants)
				{
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendant.Id);
					if (serializer != null)
					{
						string xmlTagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(xmlTagName))
						{
							this.derivedClassMonikers.Add(xmlTagName, descendant);
						}
					}
				}
			}
		}

		/// <summary>
		/// When deserializing, if the reference happens to be a moniker this method is called to serialize the monikerized version of the element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Already existing DomainModelElement instance.</param>
		/// <param name="writer">Xml reader, positioned at the start of a moniker corresponding to a class handled by this serializer.</param>
		/// <param name="sourceRolePlayer">The source reference moniker is needed for.</param>
		/// <param name="relSerializer">The serializer for the relationship that owns sourceRolePlayer</param>
		public override void WriteMoniker(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			const string serializer = "ActivitySerializationHelper.cs, Class:NamedElementSerializer";
			// Monikers must be written by the derived serializer. Reaching this one only records
			// an error, and nothing is written to the writer.
			ActivitySerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, serializer);	
		}

		#endregion // Monikers

		/// <summary>
		/// Write the supplied model element as Xml using the given serialization context to the given Xml writer.
		/// This should not be called, since monikerized versions should be written always.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public override void Write(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			throw new global::System.NotSupportedException();
		}
		
		/// <summary>
		/// Write out the properties of the given element as attributes on the xml element.
		/// </summary>
		protected override void WritePropertiesAsAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);	
			NamedElement instance = element as NamedElement;	
			global::Microsoft.VisualStudio.Modeling.SerializationResult result = serializationContext.Result;			
			// Name is always written when the context has not failed, even if it is null or empty,
			// so the attribute is always present.
			if (!result.Failed)
			{
				// Name attribute
				string propertyValue = instance.Name;
				if (!serializationContext.Result.Failed)
				{
					ActivitySerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "name", propertyValue);
				}
			}			
			// This reuses the result captured before the name was written, and the inner check
			// re-reads the context so errors from the name write are seen.
			if (!result.Failed)
			{
				// Description attribute
				string propertyValue = instance.Description;
				if (!serializationContext.Result.Failed)
				{					
					// Description is written only when non-empty. Reading back a file with no
					// description attribute leaves Description at its default.
					if (!string.IsNullOrEmpty(propertyValue))
					{
						ActivitySerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "description", propertyValue);
					}
				}
			}
		}

		/// <summary>
		/// Calculates the qualified name of the specified element according to the serialization rules of this serializer.
		/// </summary>
		/// <param name="directory">The Xml Serailizer Directory.</param>
		/// <param name="element">The element we are calculating the qualifier of.</param>
		/// <returns>The qualified name of the element.</returns>
		public override string CalculateQualifiedName(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			if (directory == null)
			{
				throw new global::System.ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}

			// For example, an element named "Act1" whose parent qualifies as "[Name=\"Diag\"]"
			// yields "[Name=\"Diag\"].[Name=\"Act1\"]". A root element with no parent gives
			// "[Name=\"Act1\"]".
			const string noQualifiedName = "[Name=\"{0}\"]";
			const string qualifiedNameMask = "{0}.[Name=\"{1}\"]";

			NamedElement namedElement = element as NamedElement;
			string identifierLocal = namedElement.Name;
			string identifier = null;
			
			// The name is built recursively up the embedding chain, so each ancestor's serializer
			// decides its own part. The recursion ends at an element with no embedding parent or
			// an empty qualifier.
			global::Microsoft.VisualStudio.Modeling.ModelElement parent = global::Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(namedElement);
			if (parent != null)
			{
				// Any ancestor class must have a registered serializer, or the next call throws.
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(parent.GetDomainClass().Id);
				identifier = serializer.CalculateQualifiedName(directory , parent);
			}
			
			if (string.IsNullOrEmpty(identifier))
			{
				return string.Format(global::System.Globalization.CultureInfo.CurrentCulture, noQualifiedName, identifierLocal);
			}
			else if (global::Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.IsFullyQualified(identifier))
			{
				return string.Format(global::System.Globalization.CultureInfo.CurrentCulture, qualifiedNameMask, identifier, identifierLocal);
			}
			
			return string.Format(global::System.Globalization.CultureInfo.CurrentCulture, qualifiedNameMask, identifier, identifierLocal);
		}
		
		/// <summary>
		/// Calculates the qualifier portion of the moniker based on the specified element.
		/// </summary>
		/// <param name="directory">The Xml Serailizer Directory.</param>
		/// <param name="element">The element we are calculating the qualifier of.</param>
		/// <returns>The qualified name of the element.</returns>
		public override string GetMonikerQualifier(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			if (directory == null)
			{
				throw new global::System.ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}
			
			NamedElement namedElement = element as NamedElement;	
			global::Microsoft.VisualStudio.Modeling.ModelElement parent = global::Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(namedElement);
			// The qualifier is taken from the topmost embedding ancestor, which is reached by
			// recursion. An element with no parent contributes an empty qualifier.
			if (parent != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer parentSerializer = directory.GetSerializer(parent.GetDomainClass().Id);
				return parentSerializer.GetMonikerQualifier(directory, parent);
			}

			return string.Empty;
		}		
		#endregion // Overrides
	}
	#endregion // NamedElementSerializer

#pragma warning restore 1591
}
