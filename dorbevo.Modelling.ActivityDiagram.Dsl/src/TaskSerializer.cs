namespace dorbevo.Modelling.ActivityDiagram
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Globalization;
	using System.Xml;
	using System.Runtime.Versioning;
	using Microsoft.VisualStudio.Modeling;
	using System.Xml.Serialization;
    #region TaskSerializer
	/// <summary>
	/// Serializer class for Task.
	/// </summary>
	public class TaskSerializer: ObjectFlowElementSerializer
	{
		#region Lookup tables
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion

		#region Constructor

		#region Constructor
		/// <summary>
		/// Task serializer class constructor
		/// </summary>
		public TaskSerializer():base()
		{
		}
		#endregion

        #endregion

		#region Methods

		#region Reset Method
		/// <summary>
		/// This is called to reset any state in the serializer.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			// Reset lookup tables
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}
	    #endregion
		#endregion

		#region Properties
		
		#region TagName
		/// <summary>
		/// Gets the name of the XML element associated with this serializer.
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "Task";
			}
		}
		#endregion
		
		#region MonikerTagName
		/// <summary>
		/// Gets the name of the XML element associated with the monikerized references to this element.
		/// This name is distinct from the XmlTagName to allow distinct parsing at deserialization.
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "TaskMoniker";
			}
		}
		#endregion
		
		#region MonikerAttributeName
		/// <summary>
		/// Gets the name of the XML attribute associated with the moniker reference to this element.
		/// This is always a local attribute (unprefixed and no namespace specified).
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "name";
			}
		}
		#endregion
		#endregion
		
        #region Methods
        private XmlSerializer customSerializer = new XmlSerializer(typeof(List<StereoType>), "http://schemas.dorbevo/modelling/activitydiagram");
        private XmlSerializer customExtensiblePropertySerializer = new XmlSerializer(typeof(List<ExtensiblePropertyInstance>), "http://schemas.dorbevo/modelling/activitydiagram");

        /// <summary>
        /// Writes the extensible property values as one nested XML fragment, using the
        /// List&lt;ExtensiblePropertyInstance&gt; serializer and the activity-diagram namespace.
        /// Write calls this after the attributes and extensions and before the child elements, so
        /// on load the fragment is expected in that same place.
        /// </summary>
        private void WriteExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            #region implementation
            customExtensiblePropertySerializer.Serialize(writer, (element as IExtensiblePropertiesObject).GetExtensiblePropertyInstanceValues());
            return;
            #endregion
        } 

        private void ReadExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            #region implementation
            List<ExtensiblePropertyInstance> values = null;
            try
            {
            // Deserialize leaves the reader past the list; MoveToContent skips whitespace so
            // the next child element is read from the right position.
            values = (List<ExtensiblePropertyInstance>)customExtensiblePropertySerializer.Deserialize(reader);
            reader.MoveToContent();
            }
            catch {  }
            // The values are only replaced when deserialization produced a list, so a failed read
            // never clears existing values.
            if (values != null) { (element as IExtensiblePropertiesObject).SetExtensiblePropertyInstanceValues(values); }
            #endregion
        }

		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ReadExtensiblePropertyValues(serializationContext, element, reader);
			base.ReadElements(serializationContext, element, reader);
		}
		#endregion
		#region Deserialization Methods
		
		#region Deserialize Methods
		
		#region ReadPropertiesFromAttributes
		/// <summary>
		/// This deserializes the properties from xml attributes
		/// </summary>
        
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			#region ReadPropertiesFromAttributes implementation
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			Task actualElement = element as Task;
			// Each attribute is only read while the context has no failure yet. Once an earlier
			// error is recorded, the remaining properties are left at their defaults.
			if(!serializationContext.Result.Failed)
			{
				string attribValue = null;
				attribValue = ActivitySerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "Sort");
				if(attribValue != null)
				{
					TaskSort sortValue;
					// A Sort value that does not parse as TaskSort is reported as ignored rather
					// than failing the load, and the property keeps its default.
					if (SerializationUtilities.TryGetValue<TaskSort> (serializationContext, attribValue, out sortValue))
					{
						actualElement.Sort = sortValue;
					}
					else
					{
						ActivitySerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "Sort", typeof(TaskSort), attribValue);
					}
				}
			}
			if(!serializationContext.Result.Failed)
			{
				string attribValue = null;
				attribValue = ActivitySerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "NestedDiagram");
				if(attribValue != null)
				{
					string stringValue;
					if (SerializationUtilities.TryGetValue<string> (serializationContext, attribValue, out stringValue))
					{
						actualElement.NestedDiagram = stringValue;
					}
					else
					{
						ActivitySerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "NestedDiagram", typeof(string), attribValue);
					}
				}
			}
			#endregion
		}
		#endregion
		
		
		#region TryCreateInstance
		/// <summary>
		/// This creates an instance that will be used during deserialization.
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if(serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if(reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if(partition == null)
			{
				throw new ArgumentNullException("partition");
			}
			
			ModelElement newElement = null;
			// No element is created when the context has already failed, the reader is at end of
			// file, or the reader is not on an element. In all of these cases null is returned so
			// the caller can try another serializer.
			if(!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == System.Xml.XmlNodeType.Element))
			{
				// See if this class will handle it.
				string tagName = reader.LocalName;
				// Tag names are matched with a culture-sensitive comparison, the same comparer
				// that is used for the derived-class lookup table.
				if( String.Compare(tagName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					newElement = this.CreateInstance(serializationContext, reader, partition);		
				}
				else
				{
					// OK, let's see if a derived class will.
					if( this.derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					// See if one of the derived classes can process the XML element.
					DomainClassInfo derivedClassInfo = null;
					// An unknown tag is not an error here. It simply yields null.
					if( derivedClasses.TryGetValue(tagName, out derivedClassInfo) && derivedClassInfo != null )
					{
						// Derived classes are assumed to have serializers derived from
						// TaskSerializer. A serializer of another type would make the cast yield
						// null, and the next line would then throw.
						TaskSerializer derivedClassSerializer = (serializationContext.Directory.GetSerializer(derivedClassInfo.Id))  as TaskSerializer;
						newElement = derivedClassSerializer.CreateInstance(serializationContext, reader,  partition);		
					}
				}
			}
			return newElement;
		}
		#endregion

		
		
		
		#region CreateInstance
		/// <summary>
		/// This is called by <see cref="TryCreateInstance"/> when all of
		/// the <see cref="SerializationResult"/> checks have been passed.
		/// This is typically overridden by the xml serializer class created for non-abstract
		/// domain classes that are used with inheritance. 
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// No constructor-time property assignments are made. Properties are filled in
			// afterwards from the attributes.
			PropertyAssignment[] assignmentsToConstructorParameters = new PropertyAssignment[] { };
			return new Task(partition, assignmentsToConstructorParameters );
		}
		#endregion
		
		#region lookup methods
		
		#region ConstructDerivedClassesLookupTable
		/// <summary>
		/// This constructs a lookup table of all of the concrete classes that derive
		/// from the base element type for this serializer class.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory/*!*/ domainDataDirectory)
		{
			// Get all of the derived domain classes.
			this.derivedClasses = new Dictionary<string,DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(Task.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;
			
			if( allDescendants != null)
			{
				foreach (DomainClassInfo derivedClass in allDescendants)
				{
					Type type = derivedClass.ImplementationClass;
					// Abstract descendants are skipped because they can never be instantiated from
					// XML.
					if (!(type.IsAbstract))
					{
						DomainClassXmlSerializer xmlSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (xmlSerializer != null)
						{
							string derivedClassTagName = xmlSerializer.XmlTagName;
							if (!(string.IsNullOrEmpty(derivedClassTagName)))
							{
								// Add throws if two concrete descendants share an XML tag name, so
								// tag names must be unique across the hierarchy.
								this.derivedClasses.Add(derivedClassTagName, derivedClass);
							}
						}
					}
				}
			}
		}
		#endregion
		#endregion
		#region Monikerization
		#region CreateMonikerInstance
		/// <summary>
		/// Called by GetOrCreateMonikerInstance if a moniker must be created.  The GetOrCreateMonikerInstance method handles common responsibilities
		/// for creating a valid moniker instance in the specified store. Derived classes must override this method to provide a valid Moniker
		/// instance.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string monikerString = ActivitySerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
			// A missing or empty name attribute is reported as a missing moniker, and null is
			// returned instead of creating an unresolved reference.
			if(String.IsNullOrEmpty(monikerString))
			{
				ActivitySerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			Moniker retVal = null;
			retVal = (serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer).MonikerizeReference(serializationContext, sourceRolePlayer, Task.DomainClassId, monikerString, partition.Store);
			// The file location, line and column are recorded on the moniker so that unresolved
			// references can be reported against their source position.
			retVal.Location = serializationContext.Location;
			IXmlLineInfo printLineInfo = reader as IXmlLineInfo;
			if (printLineInfo != null)
			{
				retVal.Line = printLineInfo.LineNumber;
				retVal.Column = printLineInfo.LinePosition;
			}
			return retVal;
		}
		#endregion
		
		#region ConstructDerivedClassMonikersLookupTable
		/// <summary>
		/// This constructs a lookup table of all of the concrete classes that derive
		/// from the base element type for this serializer class.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory/*!*/ domainDataDirectory)
		{
			// Get all of the derived domain classes.
			this.derivedClassMonikers = new Dictionary<string,DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(Task.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;
			
			if( allDescendants != null)
			{
				// Unlike the class lookup table, abstract descendants are included here, since a
				// reference may use any descendant's moniker tag.
				foreach (DomainClassInfo derivedClass in allDescendants)
				{
					DomainClassXmlSerializer xmlSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (xmlSerializer != null)
					{
						string derivedClassMonikerTagName = xmlSerializer.MonikerTagName;
						if (!(string.IsNullOrEmpty(derivedClassMonikerTagName)))
						{
							this.derivedClassMonikers.Add(derivedClassMonikerTagName, derivedClass);
						}
					}
				}
			}
		}
		#endregion
		#region WriteMoniker
		/// <summary>
		/// Serializes a monikerized reference to the element.
		/// For a monikerized reference only the name is written as an XmlAttribute
		/// that is specified in the classes's custom serializer file.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			if(serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if(element == null)
			{
				throw new ArgumentNullException("element");
			}
			if(writer == null)
			{
				throw new ArgumentNullException("writer");
			}
			if(sourceRolePlayer == null)
			{
				throw new ArgumentNullException("sourceRolePlayer");
			}
			if(relSerializer == null)
			{
				throw new ArgumentNullException("relSerializer");
			}
			// The relationship serializer decides the reference text. This method only wraps it in
			// a TaskMoniker element as the name attribute.
			String monikerString = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			writer.WriteStartElement(this.MonikerTagName);
			ActivitySerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, monikerString);
			writer.WriteEndElement();
		}
		#endregion
		#endregion
		
		#region Serialize Methods
		
		#region Write Method
		/// <summary>
		/// Custom serializer for a Task.
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if(serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if(element == null)
			{
				throw new ArgumentNullException("element");
			}
			if(writer == null)
			{
				throw new ArgumentNullException("writer");
			}
			
			// Write the root element name
			if(rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				//Write the element with the namespace to avoid the prefix "q2" being added.
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				// Write the namespaces that have been defined for all model namespaces in the loaded models.
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}
			
			// Write the version if available
			if(rootElementSettings != null && rootElementSettings.Version != null)
			{
			// ToString(4) always writes all four version parts, for example 1.0.0.0.
			writer.WriteAttributeString("version", rootElementSettings.Version.ToString(4));
			}
			
			// Write the element's properties as attributes.
			WritePropertiesAsAttributes( serializationContext, element, writer);
			
			// Write any extensions defined in the Diagram
			if(rootElementSettings != null && !serializationContext.Result.Failed)
			{
				ActivitySerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}

			this.WriteExtensiblePropertyValues(serializationContext, element, writer, rootElementSettings);

			// Write the element's child elements.
			if(!serializationContext.Result.Failed)
			{
				base.WriteElements( serializationContext, element, writer);
			}
			// Close the this element.
			writer.WriteEndElement();
		}
		#endregion
		#region WriteMoniker implementation
		/// <summary>
		/// This method calculates the qualifying part of the moniker. 
		/// This qualifier is the moniker of the RolePlayer in the specialized one-to-many relationship 
		/// with Task as the embedded element.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if(directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if(element == null)
			{
				throw new ArgumentNullException("element");
			}
			Task actualElement = element as Task;
			// The qualifier is taken from the Actor role player. A task without an Actor has an
			// empty qualifier.
			ModelElement rolePlayer = actualElement.Actor;
			if ( rolePlayer != null )
			{
				DomainClassXmlSerializer rolePlayerSerializer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				return rolePlayerSerializer.GetMonikerQualifier(directory, rolePlayer);
			}
			return String.Empty;
		}
		#endregion
		#region CalculateQualifiedName implementation
		/// <summary>
		/// This function returns a string that combines the underlying object's 
		/// fully qualified name with it's parent qualifier. 
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if(directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if(element == null)
			{
				throw new ArgumentNullException("element");
			}
			
			Task actualElement = element as Task;
			string name = actualElement.Name;
			string qualifier = null;
			ModelElement rolePlayer = actualElement.Actor;
			if ( rolePlayer != null )
			{
				DomainClassXmlSerializer rolePlayerSerializer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				qualifier = rolePlayerSerializer.CalculateQualifiedName(directory, rolePlayer);
			}
			if(String.IsNullOrEmpty(qualifier))
			{
				// Without a qualifier the qualified name is just the task name.
				return string.Format(CultureInfo.CurrentCulture, "{0}", name);
			}
			// A fully qualified parent is joined with "::" and any other parent with "."; for
			// example, parent "A" and name "T" give "A.T".
			if(SimpleMonikerResolver.IsFullyQualified(qualifier))
			{
				return string.Format(CultureInfo.CurrentCulture,"{0}::{1}", qualifier, name );
			}
			return string.Format(CultureInfo.CurrentCulture, "{0}.{1}", qualifier, name);
		}
		#endregion
		
		#region WritePropertiesAsAttributes
		/// <summary>
		/// This method serializes the properties as xml attributes.
		/// </summary>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			Task actualElement = element as Task;
			if(!serializationContext.Result.Failed)
			{
				// Sort
				TaskSort valuetoSerialize = actualElement.Sort;
				string stringValue = SerializationUtilities.GetString<TaskSort> (serializationContext, valuetoSerialize);
				if(!serializationContext.Result.Failed)
				{
					// Sort is omitted when it equals the default "Unsorted", unless defaults are
					// requested. When the attribute is missing on load, the property keeps its
					// default.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(stringValue, "Unsorted") != 0)
					{
						ActivitySerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "Sort", stringValue);
					}
				}
			}
			if(!serializationContext.Result.Failed)
			{
				// NestedDiagram
				String valuetoSerialize = actualElement.NestedDiagram;
				if(!serializationContext.Result.Failed)
				{
					// A null NestedDiagram is never written. An empty one is only written when
					// defaults are requested.
					if(valuetoSerialize != null )
					{
						if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(valuetoSerialize, String.Empty) != 0)
						{
							ActivitySerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "NestedDiagram", valuetoSerialize);
						}
					}
				}
			}
		} 
		#endregion
		#endregion
		#endregion
		#endregion
	}
	#endregion
}
