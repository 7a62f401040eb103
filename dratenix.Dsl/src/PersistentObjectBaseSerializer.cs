using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Xml;
using Microsoft.VisualStudio.Modeling;

namespace dratenix.Dsl
{
	/// <summary>
	/// Serializer class for PersistentObjectBase
	/// </summary>
	public class PersistentObjectBaseSerializer : NamedElementSerializer
	{
		#region Constructor
		/// <summary>
		/// PersistentObjectBaseSerializer Constructor
		/// </summary>
		public PersistentObjectBaseSerializer()
		{
		}

		/// <summary>
		/// Resets all the instance members of the class, or their consistency checkers.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			// Clears the lazily built lookup tables, so the next read rebuilds them from the
			// current domain directory.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}
		#endregion // Constructor

		#region Predefined Properties
		/// <summary>
		/// XML tag for serializing a class which does not have an <see cref="System.Xml.XmlClassAttribute"/>.
		/// </summary>
		public override string XmlTagName 
		{ 
			[DebuggerStepThrough]
			get
			{
				// An empty tag marks this class as abstract for reading: derived-class tables
				// leave out empty names, so this type is never matched by a tag.
				return string.Empty;
			}
		}
		
		/// <summary>
		/// Xml Moniker Tag
		/// </summary>
		public override string MonikerTagName 
		{ 
			[DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// The name of the attribute that refers to the moniker of the source domain role of this serializer's domain relationship.
		/// </summary>
		/// <value></value>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}
		#endregion // Predefined Properties

		#region Deserialization Methods
		/// <summary>
		/// Deserializes into the provided element.
		/// </summary>
		/// <param name="serializationContext">The <see cref="SerializationContext"/> for this serialization operation.</param>
		/// <param name="element">The root element you want to deserialize into.</param>
		/// <param name="reader"><see cref="XmlReader"/> object which has the current node as a child of the element node.</param>	
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// This method should not be called since PersistentObjectBase is abstract
			throw new NotSupportedException();
		}

		/// <summary>
		/// Called after the WellKnownAttributes are read during <see cref="Read"/>.
		/// </summary>
		///<param name="serializationContext">Serialization context.</param>
		///<param name="reader">Reader at the child node level.</param>
		///<param name="element">New element whose children are being processed.</param>
		///<remarks>Should be overridden if child elements are supported.</remarks>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Read the general element header
			base.ReadElements(serializationContext, element, reader);

			// Read the contents of the element
			PersistentObjectBase typedElement = element as PersistentObjectBase;
			// Do not read the contents of elements that could not be created
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				ReadChildElements(serializationContext, typedElement, reader);
			}
		}

		/// <summary>
		/// Reads the child elements of the current element of the XmlReader
		/// into the given PersistentObjectBase.
		/// </summary>
		/// <param name="serializationContext">The <see cref="SerializationContext"/> for this serialization operation.</param>
		/// <param name="element">The element.</param>
		/// <param name="reader">The reader.</param>
		private static void ReadChildElements(
			SerializationContext serializationContext,
			PersistentObjectBase element,
			XmlReader reader)
		{
			// Each pass must advance the reader: every branch below either calls Skip or hands the
			// reader to a serializer's Read. A branch that leaves the reader on the same element
			// would loop here forever. The loop stops at the first non-element node, at end of
			// file, or once the result has failed.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				switch (localName)
				{
					case "properties":
						if (!reader.IsEmptyElement)
						{
							// Moves the reader onto the first child, so the instance reader starts
							// at an element. The Skip below then passes over the rest of the
							// wrapper element.
							SerializationUtilities.SkipToFirstChild(reader);
							ReadPersistentObjectBaseHasPropertiesInstances(serializationContext, element, reader);
							SerializationUtilities.Skip(reader);
						}
						else
						{
							// An empty wrapper such as <properties/> has no children, so it is
							// stepped over whole.
							SerializationUtilities.Skip(reader);
						}
						break;
					case "methods":
						if (!reader.IsEmptyElement)
						{
							SerializationUtilities.SkipToFirstChild(reader);
							ReadPersistentObjectBaseHasMethodsInstances(serializationContext, element, reader);
							SerializationUtilities.Skip(reader);
						}
						else
						{
							SerializationUtilities.Skip(reader);
						}
						break;
					case "containedReferenced":
						if (!reader.IsEmptyElement)
						{
							SerializationUtilities.SkipToFirstChild(reader);
							ReadContainmentInstances(serializationContext, element, reader);
							SerializationUtilities.Skip(reader);
						}
						else
						{
							SerializationUtilities.Skip(reader);
						}
						break;
					// An unknown tag ends this pass and leaves the reader on it, so the caller can
					// read what follows. Because of this, "properties", "methods" and
					// "containedReferenced" are only picked up while they appear in a run of known
					// tags.
					default:
						return;
				}
			} // while
		} // ReadChildElements

		/// <summary>
		/// Reads all the sub-elements of the specified element.
		/// </summary>
		/// <param name="serializationContext">The <see cref="SerializationContext"/> for this serialization operation.</param>
		/// <param name="element">The element.</param>
		/// <param name="reader">The reader.</param>
		private static void ReadPersistentObjectBaseHasPropertiesInstances(
			SerializationContext serializationContext,
			PersistentObjectBase element,
			XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(Property.DomainClassId);
				Debug.Assert(serializer != null);
				
				// First, try if we can deserialize the child as the ModelElement type of the serializer
				Property childElement = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as Property;
				if (childElement != null)
				{
					element.Properties.Add(childElement);

					// Looks up the serializer again by the runtime domain class, so a derived
					// Property type is read by its own serializer and not by the base one.
					serializer = serializationContext.Directory.GetSerializer(childElement.GetDomainClass().Id);
					serializer.Read(serializationContext, childElement, reader);
				}
				else
				{
					// If we could not deserialize the child as the child ModelElement type, then try as the domain relationship type
					// Remember the exact relationship type for the check below.
					Type myDomainRelationshipTypeForXmlSerializer = typeof(PersistentObjectBaseHasProperties);
					// Try to get a serializer of the correct type
					// Try as RelationshipType, that is up the hierarchy
					DomainRelationshipXmlSerializer outerSerializer = serializationContext.Directory.GetSerializer(PersistentObjectBaseHasProperties.DomainClassId) as DomainRelationshipXmlSerializer;
					Debug.Assert(outerSerializer != null);
					PersistentObjectBaseHasProperties relationship = outerSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as PersistentObjectBaseHasProperties;
					if (relationship != null)
					{
						// The exact relationship type is expected in its short form, so give a warning
						if (relationship.GetType() == myDomainRelationshipTypeForXmlSerializer)
						{
							dratenixSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(PersistentObjectBaseHasProperties));
						}
						// The source role is set from the enclosing element before Read, so the
						// link is attached to this parent whatever the XML says.
						DomainRoleInfo.SetRolePlayer(relationship, PersistentObjectBaseHasProperties.PersistentObjectBaseDomainRoleId, element);

						serializer = serializationContext.Directory.GetSerializer(relationship.GetDomainClass().Id);
						serializer.Read(serializationContext, relationship, reader);
					}
					else
					{
						// Do not report an error about not being able to load unknown types.
						SerializationUtilities.Skip(reader);
					}
				} 
				
			}// while
		} // ReadPersistentObjectBaseHasPropertiesInstances

		/// <summary>
		/// Reads all the sub-elements of the specified element.
		/// </summary>
		/// <param name="serializationContext">The <see cref="SerializationContext"/> for this serialization operation.</param>
		/// <param name="element">The element.</param>
		/// <param name="reader">The reader.</param>
		private static void ReadPersistentObjectBaseHasMethodsInstances(
			SerializationContext serializationContext,
			PersistentObjectBase element,
			XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(Method.DomainClassId);
				Debug.Assert(serializer != null);
				
				// First, try if we can deserialize the child as the ModelElement type of the serializer
				Method childElement = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as Method;
				if (childElement != null)
				{
					element.Methods.Add(childElement);

					serializer = serializationContext.Directory.GetSerializer(childElement.GetDomainClass().Id);
					serializer.Read(serializationContext, childElement, reader);
				}
				else
				{
					// If we could not deserialize the child as the child ModelElement type, then try as the domain relationship type
					// Remember the exact relationship type for the check below.
					Type myDomainRelationshipTypeForXmlSerializer = typeof(PersistentObjectBaseHasMethods);
					// Try to get a serializer of the correct type
					// Try as RelationshipType, that is up the hierarchy
					DomainRelationshipXmlSerializer outerSerializer = serializationContext.Directory.GetSerializer(PersistentObjectBaseHasMethods.DomainClassId) as DomainRelationshipXmlSerializer;
					Debug.Assert(outerSerializer != null);
					PersistentObjectBaseHasMethods relationship = outerSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as PersistentObjectBaseHasMethods;
					if (relationship != null)
					{
						// The exact relationship type is expected in its short form, so give a warning
						if (relationship.GetType() == myDomainRelationshipTypeForXmlSerializer)
						{
							dratenixSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(PersistentObjectBaseHasMethods));
						}
						DomainRoleInfo.SetRolePlayer(relationship, PersistentObjectBaseHasMethods.PersistentObjectBaseDomainRoleId, element);

						serializer = serializationContext.Directory.GetSerializer(relationship.GetDomainClass().Id);
						serializer.Read(serializationContext, relationship, reader);
					}
					else
					{
						// Do not report an error about not being able to load unknown types.
						SerializationUtilities.Skip(reader);
					}
				} 
				
			}// while
		} // ReadPersistentObjectBaseHasMethodsInstances

		/// <summary>
		/// Reads all the sub-elements of the specified element.
		/// </summary>
		/// <param name="serializationContext">The <see cref="SerializationContext"/> for this serialization operation.</param>
		/// <param name="element">The element.</param>
		/// <param name="reader">The reader.</param>
		private static void ReadContainmentInstances(
			SerializationContext serializationContext,
			PersistentObjectBase element,
			XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(Containment.DomainClassId);
				Debug.Assert(serializer != null);
				
				// First, try if we can deserialize the child as the ModelElement type of the serializer
				Containment childElement = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as Containment;
				if (childElement != null)
				{
					DomainRoleInfo.SetRolePlayer(childElement, Containment.SourceDomainRoleId, element);

					serializer = serializationContext.Directory.GetSerializer(childElement.GetDomainClass().Id);
					serializer.Read(serializationContext, childElement, reader);
				}
				else
				{
					// Try deserializing the child as a moniker of the target element
					DomainClassXmlSerializer serializerForLoadedElementType = serializationContext.Directory.GetSerializer(PersistentObject.DomainClassId);
					Moniker monikerRef = serializerForLoadedElementType.TryCreateMonikerInstance(serializationContext, reader, element, Containment.DomainClassId, element.Partition);
					if (monikerRef != null)
					{
						dratenixSerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(Containment));
						// Create the relationship even though we had found an error
						new Containment(
							element.Partition, 
							new RoleAssignment(Containment.SourceDomainRoleId, element),
							new RoleAssignment(Containment.TargetDomainRoleId, monikerRef)
							);
						
						// A moniker tag has no readable content, so it is skipped here, whereas in
						// the full-form branch the reader is advanced by the Read call.
						SerializationUtilities.Skip(reader);
					}
					else
					{
						// Do not report an error about not being able to load unknown types.
						SerializationUtilities.Skip(reader);
					} // if else
				} // if else
			}// while
		} // ReadContainmentInstances

		/// <summary>
		/// Instantiates the model element being requested.
		/// This method should instantiate and return the new model element not assign any properties or
		/// add to any collections. Those tasks should be performed afterwards by the caller.
		/// </summary>
		/// <param name="serializationContext">The <see cref="SerializationContext"/> for this serialization operation.</param>
		/// <param name="reader">Reader to read in the information.</param>
		/// <param name="partition">Partition to resolve monikers in and place new elements in.</param>
		/// <returns>A new element of the desired type.</returns>
		protected override ModelElement CreateInstance(
			SerializationContext serializationContext,
			XmlReader reader,
			Partition partition)
		{
			// Since PersistentObjectBase is abstract, we should not be here at all
			throw new NotSupportedException();
		}

		#region ConstructDerivedClassesLookupTable method
		/// <summary>
		/// Maps the XmlTagName of each concrete descendant to its class info. Abstract classes and
		/// classes whose tag is empty are left out.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Dictionary.Add throws on a duplicate key, so two descendants that share a tag name
			// would make building this table fail.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo myClass = domainDataDirectory.GetDomainClass(PersistentObjectBase.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> derivedClasses = myClass.AllDescendants;
			if(derivedClasses != null)
			{
				foreach(DomainClassInfo derivedClass in derivedClasses)
				{
					Type derivedClassType = derivedClass.ImplementationClass;
					if(!derivedClassType.IsAbstract)
					{
						DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if(derivedSerializer != null)
						{
							string derivedQualifiedName = derivedSerializer.XmlTagName;
							if(!string.IsNullOrEmpty(derivedQualifiedName))
							{
								// XmlTagName of this base serializer is empty, so
								// PersistentObjectBase itself never becomes a key.
								this.derivedClasses.Add(derivedQualifiedName, derivedClass);
							}
						}
					}
				}
			}
		}
		#endregion

		#region DerivedClass lookup table
		/// <summary>
		/// A table that keeps track of our derived classes.
		/// This way we can create instances of derived classes if the file uses them.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		#endregion // DerivedClass lookup table
		#endregion // Deserialization Methods

		#region Moniker serialization and deserialization Methods
		/// <summary>
		/// Creates an appropriate concrete moniker element instance, by consulting the serializer of this moniker element's
		/// source domain role player, for the type of moniker.
		/// </summary>
		/// <param name="serializationContext">The <see cref="SerializationContext"/> for this serialization operation.</param>
		/// <param name="reader"><see cref="XmlReader"/> object to read serialized data.</param>
		/// <param name="sourceRolePlayer">The source role player of this moniker's local serializer's domain relationship.</param>
		/// <param name="relDomainClassId">domain class id of the relationship that the monikerIdRef is a role-player in.</param>
		/// <param name="partition">Partition in which this element is to be created.</param>
		/// <returns>A <see cref="Moniker"/> instance or null if a Moniker instance cannot be created by this serializer.</returns>
		/// <seealso cref="DomainRelationshipXmlSerializer.TryCreateMonikerInstance(SerializationContext, XmlReader, ModelElement, Guid, Partition)"/>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// All four arguments are checked at once, so a null fails with a clear parameter name
			// before any reader state is used.
			if (null == serializationContext) { throw new ArgumentNullException("serializationContext"); }
			if (null == reader) { throw new ArgumentNullException("reader"); }
			if (null == sourceRolePlayer) { throw new ArgumentNullException("sourceRolePlayer"); }
			if (null == partition) { throw new ArgumentNullException("partition"); }

			Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Get the qualifier for this XML element.
				string objectMonikerTagName = reader.LocalName;
			
				// The table is built lazily on first use and kept until Reset clears it. A change
				// to the domain directory is therefore seen only after Reset.
				if (derivedClassMonikers == null)
				{
					ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
				}
				DomainClassInfo derivedClassInfo = null;
				// Tags that name no known derived moniker return null. Callers treat that as "not
				// this form" and skip the element.
				if (derivedClassMonikers.TryGetValue(objectMonikerTagName, out derivedClassInfo) && derivedClassInfo != null)
				{
					// The moniker is built by the derived serializer, so its own
					// MonikerAttributeName and its own moniker format apply.
					PersistentObjectBaseSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as PersistentObjectBaseSerializer;
					Debug.Assert(derivedSerializer != null);
					moniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
			}
			return moniker;
		}		
		#endregion //Moniker serialization and deserialization methods

		#region hook instance method
		/// <summary>
		/// Creates a Moniker for a deserialized element for which we don't have the actual element (even as an unknown element).
		/// The moniker will be as resolved as possible and should be the same type of moniker that would be created for the element
		/// if it could be deserialized.
		/// <para>
		/// Derived classes should override this method if they could be the source element in a serialized domain relationship.
		/// </para>
		/// </summary>
		/// <param name="serializationContext">The <see cref="SerializationContext"/> for this serialization operation.</param>
		/// <param name="reader"><see cref="XmlReader"/> object from which to get the monikerIdRef to resolve.</param>
		/// <param name="sourceRolePlayer">The source ModelElement of this local serializer's domain relationship.</param>
		/// <param name="relDomainClassId">The domain class id of the relationship that the monikerIdRef is a role-player in.</param>
		/// <param name="partition">Partition in which the moniker will be resolved.</param>
		/// <returns>A <see cref="Moniker"/> that represents the serialized element or null if the serializer cannot create a moniker for an object.</returns>
		/// <seealso cref="DomainRelationshipXmlSerializer.TryCreateMonikerInstance(SerializationContext, XmlReader, ModelElement, Guid, Partition)"/>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			dratenixSerializationHelper sCHelper = dratenixSerializationHelper.Instance;
			// The attribute name comes from the derived serializer's override. Here it is empty,
			// so a moniker is only read through a subclass.
			string monikerId = sCHelper.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
			// A missing or empty reference attribute is reported, and null is returned so that no
			// link is created to a nameless target.
			if (string.IsNullOrEmpty(monikerId))
			{
				dratenixSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			DomainRelationshipXmlSerializer domainRelationshipSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			Moniker moniker;
			// The moniker is resolved in the store's scope later, so the target may appear before
			// or after this reference in the file.
			moniker = domainRelationshipSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, PersistentObjectBase.DomainClassId, monikerId, partition.Store);
			
			// Records the file, line and column, so an unresolved moniker can be reported at the
			// place where it appears in the XML.
			moniker.Location = serializationContext.Location;
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			if (lineInfo != null)
			{
				moniker.Line = lineInfo.LineNumber;
				moniker.Column = lineInfo.LinePosition;
			}
			return moniker;
		}
		#endregion //hook instance methods

		#region ConstructDerivedClassMonikersLookupTable method
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			
			DomainClassInfo myClass = domainDataDirectory.GetDomainClass(PersistentObjectBase.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> derivedClasses = myClass.AllDescendants;
		 // Unlike the element table, this one also keeps abstract descendants, because a moniker
		 // tag can name an abstract class.
		 if (derivedClasses != null)
		 {
			foreach (DomainClassInfo derivedClass in derivedClasses)
			{
				DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
				if (derivedSerializer != null)
				{
					string derivedQualifiedName = derivedSerializer.MonikerTagName;
					if (!string.IsNullOrEmpty(derivedQualifiedName))
					{
						// As above, a duplicate MonikerTagName among descendants makes Add throw.
						derivedClassMonikers.Add(derivedQualifiedName, derivedClass);
					}
				}
			}
		 }
		}
		#region PersistentObject monikerized local serializer

		/// <summary>
		/// A table that keeps track of our derived classes.
		/// This way we can create instances of derived classes if the file uses them.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion
		#endregion // ConstructDerivedClassMonikersLookupTable method

		#region Serialization methods

		#region WriteMoniker instance methods
		/// <summary>
		/// This method should be simply inherited by derived element serializers. It is required for serializing
		/// some element types which could be dynamically created at run-time.
		/// </summary>
		/// <param name="serializationContext">The <see cref="SerializationContext"/> for this serialization operation.</param>
		/// <param name="element">The element to monikerize.</param>
		/// <param name="writer">The <see cref="XmlWriter"/> to use for writing data.</param>
		/// <param name="sourceRolePlayer">The proposed source role player of the enclosing domain relationship element that should
		/// monikerize <paramref name="element"/>, which is the target role-player.</param>
		/// <param name="relSerializer">The serializer for the enclosing domain relationship element that should
		/// monikerize <paramref name="element"/>, which is the target role-player.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Elements of this abstract type are not written as references. Any attempt is
			// reported through the context, and nothing is written.
			dratenixSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, PersistentObjectBase.DomainClassId.ToString());
		}
		#endregion // WriteMoniker instance methods

		#region Write instance methods

		/// <summary>
		/// Returns an xml representation of the supplied element.
		/// </summary>
		/// <param name="serializationContext">The <see cref="SerializationContext"/> for this serialization operation.</param>
		/// <param name="element">The element to serialize.</param>
		/// <param name="writer">The <see cref="XmlWriter"/> to use for writing data.</param>
		/// <param name="rootElementSettings">A <see cref="RootElementSettings"/> tells the serializer whether to make it a root element.</param>
		/// <returns>The result of the serialization, indicating success, or failure that is fatal or not fatal.</returns>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// This method should not be called since PersistentObjectBase is abstract
			throw new NotSupportedException();
		}

		/// <summary>
		/// Implementation of the WriteElements. This will be called from <see cref="WriteElements"/>.
		/// </summary>
		/// <param name="serializationContext">The <see cref="SerializationContext"/> for this serialization operation.</param>
		/// <param name="element">The element to serialize.</param>
		/// <param name="writer">The <see cref="XmlWriter"/> to use for writing data.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// Write the general element header first
			base.WriteElements(serializationContext, element, writer);

			// Write child elements
			PersistentObjectBase typedElement = element as PersistentObjectBase;
			// After a failure nothing more is written, so a partial save does not gain more child
			// output.
			if (!serializationContext.Result.Failed)
			{
				WriteChildElements(serializationContext, typedElement, writer);
			}
		}

		/// <summary>
		/// Writes the element, including its entire tree, to the XmlWriter.
		/// </summary>
		/// <param name="serializationContext">The <see cref="SerializationContext"/> for this serialization operation.</param>
		/// <param name="element">The element whose tree you want to serialize.</param>
		/// <param name="writer"><see cref="XmlWriter"/> object you're serializing to.</param>
		private static void WriteChildElements(
			SerializationContext serializationContext,
			PersistentObjectBase element,
			XmlWriter writer)
		{

			// Since PersistentObjectBaseHasProperties is a containment relationship,
			// the child roles played in it is the "properties" role of "PersistentObjectBase".
			// This is the first part of the Xml section.
			// Start only if there were diagram elements that should be persisted.
			ReadOnlyCollection<PersistentObjectBaseHasProperties> linksToProperties = PersistentObjectBaseHasProperties.GetLinksToProperties(element);
			// The wrapper element is written only when there is at least one link, so an element
			// without properties writes no empty <properties/>.
			if (!serializationContext.Result.Failed && linksToProperties.Count > 0)
			{
				writer.WriteStartElement("properties");

				Type typeForFieldSerializationTest = typeof(PersistentObjectBaseHasProperties);
				foreach(PersistentObjectBaseHasProperties item in linksToProperties)
				{
					// Stops between children once any serializer has failed. The wrapper is still
					// closed below, so the writer's element stack stays balanced.
					if (serializationContext.Result.Failed)
					{
						break;
					}
					Type type = item.GetType();
					// Derived link types are written in full form, so their extra data is kept.
					// The exact base link is written in short form, as just the child element.
					// This matches what the reader expects and warns about.
					if (type != typeForFieldSerializationTest)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(item.GetDomainClass().Id);
						serializer.Write(serializationContext, item, writer);
					}
					else
					{
						//field with same type
						ModelElement childElement = item.Property;
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(childElement.GetDomainClass().Id);
						serializer.Write(serializationContext, childElement, writer);
					}
				}

				// The end element must pair with the start above, even after a break, or later
				// output would nest wrongly.
				writer.WriteEndElement();
			}
			// Since PersistentObjectBaseHasMethods is a containment relationship,
			// the child roles played in it is the "methods" role of "PersistentObjectBase".
			// This is the first part of the Xml section.
			// Start only if there were diagram elements that should be persisted.
			ReadOnlyCollection<PersistentObjectBaseHasMethods> linksToMethods = PersistentObjectBaseHasMethods.GetLinksToMethods(element);
			if (!serializationContext.Result.Failed && linksToMethods.Count > 0)
			{
				writer.WriteStartElement("methods");

				Type typeForFieldSerializationTest = typeof(PersistentObjectBaseHasMethods);
				foreach(PersistentObjectBaseHasMethods item in linksToMethods)
				{
					if (serializationContext.Result.Failed)
					{
						break;
					}
					Type type = item.GetType();
					if (type != typeForFieldSerializationTest)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(item.GetDomainClass().Id);
						serializer.Write(serializationContext, item, writer);
					}
					else
					{
						//field with same type
						ModelElement childElement = item.Method;
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(childElement.GetDomainClass().Id);
						serializer.Write(serializationContext, childElement, writer);
					}
				}

				writer.WriteEndElement();
			}
			// The Containment links of this element are written
			// under the "containedReferenced" element.
			// Start only if there were diagram elements that should be persisted.
			ReadOnlyCollection<Containment> linksToContainedTargets = Containment.GetLinksToContainedTargets(element);
			if (!serializationContext.Result.Failed && linksToContainedTargets.Count > 0)
			{
				writer.WriteStartElement("containedReferenced");

				foreach(Containment item in linksToContainedTargets)
				{
					if (serializationContext.Result.Failed)
					{
						break;
					}
					// Containment links are always written through the link's serializer, in full
					// form, which matches the reader trying the full form first.
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(item.GetDomainClass().Id);
					serializer.Write(serializationContext, item, writer);
				}

				writer.WriteEndElement();
			}
		}
		#endregion // Write instance methods

		/// <summary>
		/// Calculates a qualified name for the supplied element.
		/// </summary>
		/// <param name="directory"><see cref="DomainXmlSerializerDirectory"/> object.</param>
		/// <param name="element">Element to calculate the qualified name for.</param>
		/// <returns>A string containing a qualified name for the element in question.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null) { throw new ArgumentNullException("directory"); }
			if (element == null) { throw new ArgumentNullException("element"); }

			PersistentObjectBase typedElement = element as PersistentObjectBase;
			// If element is not a PersistentObjectBase, the cast yields null, and the Name access
			// throws a NullReferenceException.
			string baseName = typedElement.Name;

			// The qualified name is built from the qualified name of the embedding element
			// in the containment hierarchy, if there is one.
			string containingTagName = null;
			// The name is built up recursively through the chain of embedding elements. For
			// example, a parent path "/Model" and a name "Order" give "/Model/Order".
			ModelElement embeddingDomainRelationship = DomainClassInfo.FindEmbeddingElement(typedElement);
			if (embeddingDomainRelationship != null)
			{
				DomainClassXmlSerializer parentSerializer = directory.GetSerializer(embeddingDomainRelationship.GetDomainClass().Id);
				containingTagName = parentSerializer.CalculateQualifiedName(directory, embeddingDomainRelationship);
			}

			if (string.IsNullOrEmpty(containingTagName))
			{
				// With no embedding parent, or a parent that gives an empty name, the path is
				// rooted: a name "Order" gives "/Order".
				return string.Format(CultureInfo.CurrentCulture, "/{0}", baseName);
			}

			// The parent's name, fully qualified or not, is joined to baseName with a separator;
			// for example, "/Model" and "Order" give "/Model/Order".
			return string.Format(CultureInfo.CurrentCulture, "{0}/{1}", containingTagName, baseName);
		}

		/// <summary>
		/// Gets the contained element serialization qualifier for this domain class based
		/// on the given containment directive.
		/// </summary>
		/// <param name="directory"><see cref="DomainXmlSerializerDirectory"/> object.</param>
		/// <param name="element">Element to obtain a moniker qualifier for.</param>
		/// <returns>String representing the serialization qualifier.</returns>
		/// <remarks>
		/// The qualifier is obtained from the serializer of the embedding element
		/// in the containment hierarchy; an empty string is returned if there is none.
		/// </remarks>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null) { throw new ArgumentNullException("directory"); }
			if (element == null) { throw new ArgumentNullException("element"); }

			PersistentObjectBase typedElement = element as PersistentObjectBase;
			// The qualifier is passed up to the nearest embedding parent, so all elements under
			// one parent share its qualifier.
			ModelElement parentDomainModelElement = DomainClassInfo.FindEmbeddingElement(typedElement);
			// Here we direct it to call GetMonikerQualifier method of the respective parent of the
			// "CLASS" being serialized that knows how to serialize the tag for the "CLASS" that is
			// being serialized.
			if (parentDomainModelElement != null)
			{
				// Each ancestor's serializer decides its own qualifier, so the recursion stops at
				// the first serializer that does not defer further.
				DomainClassXmlSerializer serializer = directory.GetSerializer(parentDomainModelElement.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, parentDomainModelElement);
			}
			else
			{
				// Return an empty string here because there is no embedding element.
				return string.Empty;
			}
		}
		#endregion //Serialization methods
	}
}
