using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.Components
{
	#region Serializer
	/// <summary>
	/// Serializer class for InPortShape.
	/// </summary>
	public class InPortShapeSerializer : ComponentPortShapeSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#region Constructor and domain model reference.
		/// <summary>
		/// InPortShapeSerializer Constructor
		/// </summary>
		public InPortShapeSerializer ()
		{
		}
		
		/// <summary>
		/// Clears both cached lookup tables so they are rebuilt from the next domain data directory
		/// used.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			derivedClasses = null;
			derivedClassMonikers = null;
		}
		#endregion

		#region XmlTagName

		/// <summary>
		/// Tag name for the elements of this class in the XML files. Defaults to the SerializedName property of the DomainElement attribute or the name of the class.
		/// </summary>
		public override string XmlTagName 
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return c.u.cp(3266);
			}
		}

		/// <summary>
		/// Tag name for the monikers for this class.
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return c.u.cp(3283);
			}
		}
                
		/// <summary>
		/// Name of the attribute in the XML file containing the element's moniker.
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get 
			{
				return c.u.cp(2536);
			}
		}
		#endregion
		
		#region Read method and related methods.

		/// <summary>
        /// Reads additional metadata for the model element from the supplied XML stream.
        /// </summary>
        /// <param name="serializationContext">Serialization context for current operation</param>
        /// <param name="element">Element to read</param>
        /// <param name="reader">XmlReader of the XML stream to read from</param>
        public override void Read(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
        {
			if(serializationContext == null) 
			{
				throw new System.ArgumentNullException(c.u.cp(2145));
			}
			if(element == null) 
			{
				throw new System.ArgumentNullException(c.u.cp(1764));
			}
			if(reader == null)
			{
				throw new System.ArgumentNullException(c.u.cp(2174));
			}
			
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			
			// Child elements are read only if attribute reading succeeded and the element has
			// content. An empty element such as <tag/> has no children to step into.
			if(!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				// Extensions are read before the regular child elements, so they are expected
				// first under the element.
				ComponentsDesignerSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
				while(!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == System.Xml.XmlNodeType.Element))
				{
					// Each pass lets the base class consume the child elements it recognises.
					// Anything still positioned on an element afterwards is unknown: it is
					// reported and skipped so the loop always advances and cannot spin on the same
					// node.
					base.ReadElements(serializationContext, element, reader);
					if(!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == System.Xml.XmlNodeType.Element))
					{
						ComponentsDesignerSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
			// Runs on every path, including failure, so the reader always ends past this element's
			// closing tag and the caller can continue with the next sibling.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Checks if the given tag name is the tag name for this domain class or a derived domain class.
		/// </summary>
		/// <param name="serializationContext">Context for current serialization/deserialization process.</param>
		/// <param name="reader">XmlReader to read from.</param>
		/// <param name="partition">Partition where model element will be created.</param>
		/// <returns>Instance of model element or null if tag name does not match this class or a derived class.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			if(serializationContext == null) 
			{
				throw new System.ArgumentNullException(c.u.cp(2145));
			}
			if(reader == null)
			{
				throw new System.ArgumentNullException(c.u.cp(2174));
			}
			if(partition == null) 
			{
				throw new System.ArgumentNullException(c.u.cp(2183));
			}

			ModelElement domainElement = null;
			if(!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == System.Xml.XmlNodeType.Element))
			{
				string tagName = reader.LocalName;
				// Matching uses culture-sensitive comparison, the same comparer used for the
				// derived-class table below.
				if(String.Compare(tagName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					domainElement = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The tag-to-class table is built lazily on first use and cached until Reset
					// clears it, so a serializer reused across stores with different domain models
					// must be reset between them.
					if(derivedClasses == null)
					{
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					
					DomainClassInfo derivedClass = null;
					if(derivedClasses.TryGetValue(tagName, out derivedClass))
					{
						if(derivedClass != null)
						{
							// The cast assumes every serializer registered for a descendant class
							// derives from InPortShapeSerializer; a serializer of another type
							// makes this null and the next line throws.
							InPortShapeSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as InPortShapeSerializer;
							domainElement = derivedSerializer.CreateInstance(serializationContext, reader, partition);
						}
					}
				}
			}

			return domainElement;
		}

		/// <summary>
		/// Creates model element instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context for current serialization/deserialization process.</param>
		/// <param name="reader">XmlReader to read instance from.</param>
		/// <param name="partition">Partition where model element will be created.</param>
		/// <returns>Model element instance.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			// A missing or empty id is not an error: a fresh Guid is generated and only a
			// warning-style MissingId message is reported, so the element is still created. A
			// present but malformed id instead reports InvalidPropertyValue and returns null, so
			// no element is created.
			string idStr = reader.GetAttribute(c.u.cp(2536));
			
			System.Guid id;
			try
			{
				if(string.IsNullOrEmpty(idStr))
				{
					id = System.Guid.NewGuid();
					ComponentsDesignerSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
				}
				else
				{
					id = new System.Guid(idStr);
				}

				// The parsed or generated id becomes the element's identity, so references written
				// as monikers elsewhere in the file must carry the same id.
				return new InPortShape(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, id));
			}
			catch(System.ArgumentNullException)
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, c.u.cp(2536), typeof(System.Guid), idStr);
			}
			catch(System.FormatException)
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, c.u.cp(2536), typeof(System.Guid), idStr);
			}
			catch(System.OverflowException)
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, c.u.cp(2536), typeof(System.Guid), idStr);
			}
			return null;
		}

		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Only concrete descendants with a serializer and a non-empty tag name are added. Two
			// descendants sharing a tag name make Add throw, so tag names must be unique across
			// the hierarchy.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo currentClass = domainDataDirectory.GetDomainClass(InPortShape.DomainClassId);
			
			ReadOnlyCollection<DomainClassInfo> allDescendants = currentClass.AllDescendants;
			if(allDescendants != null)
			{
				foreach(DomainClassInfo derivedClass in allDescendants)
				{
					Type derivedType = derivedClass.ImplementationClass;
					if(derivedType.IsAbstract == false)
					{
						DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if(derivedSerializer != null)
						{
							string derivedTagName = derivedSerializer.XmlTagName;
							if(!String.IsNullOrEmpty(derivedTagName))
							{
								this.derivedClasses.Add(derivedTagName, derivedClass);
							}
						}
					}
				}
			}
		}
		#endregion

	#region Moniker reading and writing.
		/// <summary>
		/// Creates Moniker from XML data.
		/// </summary>
		/// <param name="serializationContext">Serialization context for current deserialization process.</param>
		/// <param name="reader">XmlReader to read moniker from.</param>
		/// <param name="sourceRolePlayer">Source role player.</param>
		/// <param name="relDomainClassId">Id of the Relationship which is being serialized, or <c>System.Guid.Empty</c> if the Relationship is implied.</param>
		/// <param name="partition">Partition where monikers should be created.</param>
		/// <returns>Instance of Moniker object.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, System.Guid relDomainClassId, Partition partition)
		{
			ComponentsDesignerSerializationHelper helper = ComponentsDesignerSerializationHelper.Instance;
			
			// An empty or absent attribute yields null with a MissingMoniker message rather than
			// an exception; callers must treat a null moniker as an unresolved reference.
			string idStr = helper.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);

			if(string.IsNullOrEmpty(idStr))
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				//Cannot create, no data to create instance...
				return null;
			}

			try
			{
				
				// Parsing and re-formatting normalizes the id, so the moniker key matches the same
				// text that CalculateQualifiedName writes regardless of how the id was spelled in
				// the file. Both sides must use the same format string or references will not
				// resolve.
				System.Guid monikerId = new System.Guid(idStr);
				idStr = monikerId.ToString(c.u.cp(2541), System.Globalization.CultureInfo.CurrentCulture);
				
				Moniker moniker = 
					new Moniker(new MonikerKey(idStr, relDomainClassId, InPortShape.DomainClassId, partition.Store), partition.Store);

				//Save location information (if present).
				moniker.Location = serializationContext.Location;
				// Line and column are recorded only when the reader exposes line info, so later
				// reports about an unresolved moniker can point at its position in the file.
				System.Xml.IXmlLineInfo lineInfo = reader as System.Xml.IXmlLineInfo;
				if(lineInfo != null) 
				{
					moniker.Line = lineInfo.LineNumber;
					moniker.Column = lineInfo.LinePosition;
				}

				return moniker;
			}
			catch(System.FormatException)
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(System.Guid), idStr);
			}
			catch(System.OverflowException)
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(System.Guid), idStr);
			}

			return null;
		}


		/// <summary>
		/// Built like the element tag table but keyed on moniker tag names, and abstract classes
		/// are not excluded here.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo currentClass = domainDataDirectory.GetDomainClass(InPortShape.DomainClassId);

			ReadOnlyCollection<DomainClassInfo> allDescendants = currentClass.AllDescendants;
			if(allDescendants != null)
			{
				foreach(DomainClassInfo derivedClass in allDescendants)
				{
					DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if(derivedSerializer != null)
					{
						string derivedMonikerTagName = derivedSerializer.MonikerTagName;
						if(!String.IsNullOrEmpty(derivedMonikerTagName))
						{
							this.derivedClassMonikers.Add(derivedMonikerTagName, derivedClass);
						}
					}
				}
			}
		}
		#endregion

	#region Write method and related methods.

				/// <summary>
				/// Writes a reference as a moniker element whose single attribute holds the
				/// target's qualified name, which is its id in the same format
				/// CreateMonikerInstance reads back.
				/// </summary>
				public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			if(serializationContext == null) 
			{
				throw new System.ArgumentNullException(c.u.cp(2145));
			}
			if(element == null) 
			{
				throw new System.ArgumentNullException(c.u.cp(1764));
			}
			if(writer == null) 
			{
				throw new System.ArgumentNullException(c.u.cp(2439));
			}
			if (sourceRolePlayer == null)
			{
				throw new System.ArgumentNullException(c.u.cp(2196));
			}
			if (relSerializer == null)
			{
				throw new System.ArgumentNullException(c.u.cp(2448));
			}
			
			//Build the moniker.
			string monikerString = CalculateQualifiedName(serializationContext.Directory, element);

			writer.WriteStartElement(this.MonikerTagName);
			ComponentsDesignerSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, monikerString);
			writer.WriteEndElement(); //Moniker element
		}

		/// <summary>
		/// Writes the model element to an XML document.
		/// </summary>
		/// <param name="serializationContext">Context for current serialization process.</param>
		/// <param name="element">Model element to serialize.</param>
		/// <param name="writer"><c>System.Xml.XmlWriter</c> to write to.</param>
		/// <param name="rootElementSettings">Settings to write this domain class.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if(serializationContext == null) 
			{
				throw new ArgumentNullException(c.u.cp(2145));
			}
			if(element == null) 
			{
				throw new ArgumentNullException(c.u.cp(1764));
			}
			if(writer == null) 
			{
				throw new ArgumentNullException(c.u.cp(2439));
			}

			// The namespace and domain-model namespace declarations are written only when this
			// element is the document root with a target namespace; nested elements inherit them.
			if(rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}

			if(rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString(c.u.cp(2469), rootElementSettings.Version.ToString(4));
			}

			//Write the element id.
			writer.WriteAttributeString(c.u.cp(2536), element.Id.ToString(c.u.cp(2541), System.Globalization.CultureInfo.CurrentCulture));
			
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			
			// Extensions are written only for root elements, and child elements are skipped once
			// an error has been recorded, but the end tag is still written so the XML stays well
			// formed.
			if(rootElementSettings != null && !serializationContext.Result.Failed)
			{
				ComponentsDesignerSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}			
			if(!serializationContext.Result.Failed)
			{
				base.WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement(); //This domain class tag name
		}
		#endregion

	#region Moniker qualification methods.
		/// <summary>
		/// Calculates moniker for the element in XML DeserializationFormat.
		/// </summary>
		/// <param name="directory">Directory that can be used to get serializers for the element.</param>
		/// <param name="element">Element being serialized.</param>
		/// <returns>Moniker string in format that can be read using CreateMonikerInstance method.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if(directory == null)
			{
				throw new System.ArgumentNullException(c.u.cp(2238));
			}
			if(element == null)
			{
				throw new System.ArgumentNullException(c.u.cp(1764));
			}
			// A non-InPortShape element makes this cast null and the next line throws
			// NullReferenceException rather than ArgumentException.
			InPortShape elementInstance = element as InPortShape;
			return elementInstance.Id.ToString(c.u.cp(2541), System.Globalization.CultureInfo.CurrentCulture);
		}

		
		/// <summary>
		/// Gets qualifier string for the element.
		/// </summary>
		/// <remarks>Qualifier should contain information required to fully qualify this element within its container.</remarks>
		
		/// <param name="directory">Directory that can be used to get serializers for the element.</param>
		/// <param name="element">Element being serialized.</param>
		/// <returns>Qualifier string that can be used when constructing moniker for this element.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if(directory == null)
			{
				throw new System.ArgumentNullException(c.u.cp(2238));
			}
			if(element == null)
			{
				throw new System.ArgumentNullException(c.u.cp(1764));
			}
			// Ids are globally unique, so no container qualifier is needed to make the moniker
			// unique.
			return string.Empty;
		}
		#endregion

	}
	#endregion
}
