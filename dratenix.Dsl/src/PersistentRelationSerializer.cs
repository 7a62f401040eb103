/*
 * Reads and writes PersistentRelation links for a Visual Studio DSL model as XML, and builds the
 * monikers that refer to them. It handles the relation's nine scalar properties as XML attributes,
 * and it binds the link's target role from a child element whose moniker is a GUID string.
 * Element-level Read, Write and CreateInstance throw NotSupportedException, and WriteMoniker only
 * reports an error. What this class adds is attribute handling, target binding and moniker
 * creation, which the framework calls through its overrides. Moniker creation picks a descendant's
 * serializer by the XML element name, using a lookup table that is built on first use and cleared
 * by Reset. Each property step first checks serializationContext.Result.Failed, so the first
 * reported failure stops the steps after it.
 */
using System;
using Microsoft.VisualStudio.Modeling;

namespace dratenix.Dsl
{
	/// <summary>
	/// XmlTagName and MonikerTagName are empty here, and both lookup tables only take serializers
	/// whose names are non-empty. So this class's TryCreateMonikerInstance can only match elements
	/// named by a descendant's serializer.
	/// </summary>
	public class PersistentRelationSerializer : DomainRelationshipXmlSerializer
	{
		/// <summary>
		/// Maps the XmlTagName of each non-abstract descendant of PersistentRelation to its class
		/// info. It is null until ConstructDerivedClassesLookupTable runs, and Reset sets it back
		/// to null.
		/// </summary>
		private System.Collections.Generic.Dictionary< string,DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps the MonikerTagName of each descendant, abstract ones included, to its class info.
		/// It is built lazily on the first TryCreateMonikerInstance call and compares keys with the
		/// current-culture comparer.
		/// </summary>
		private System.Collections.Generic.Dictionary< string,DomainClassInfo> derivedClassMonikers;

		#region Constructors
		public PersistentRelationSerializer()
		 :  base() {}
		#endregion

		/// <summary>
		/// Clearing both tables makes the next TryCreateMonikerInstance rebuild them from the
		/// domain data directory of the partition it is given.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			derivedClasses = null;
			derivedClassMonikers = null;
		}

		#region Xml methods and properties
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// An empty name keeps this class out of the derivedClasses table, which skips
				// empty tag names.
				return string.Empty;
			}
		}

		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}

		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}
		#endregion


		/// <summary>
		/// Whole elements are not read here. Attributes arrive through ReadPropertiesFromAttributes
		/// and the target through ReadTargetRolePlayer.
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Walks the sibling elements at the reader's position and uses the first one that yields a
		/// moniker as the link's target. Each element that yields none is reported as unexpected
		/// and skipped. The loop also ends on a failed context, at end of file, or on a non-element
		/// node.
		/// </summary>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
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
			Moniker moniker = null;
			// The target element is interpreted by the serializer registered for
			// PersistentObjectBase, not by this class.
			DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(PersistentObjectBase.DomainClassId);

			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// The cast throws InvalidCastException for any element that is not a
				// PersistentRelation. The link's Source is passed as the role player the moniker
				// is built against.
				moniker = serializer.TryCreateMonikerInstance(serializationContext, reader, ((PersistentRelation)element).Source, PersistentRelation.DomainClassId, element.Partition);
				if (moniker != null)
				{
					// Stores a moniker for the target role instead of a resolved element, so the
					// target need not have been read yet.
					DomainRoleInfo.SetRolePlayerMoniker(element as ElementLink, PersistentRelation.TargetDomainRoleId, moniker);
					// Skip consumes the matched element so the reader ends past it. The break
					// stops after the first match and leaves any later siblings to the caller.
					SerializationUtilities.Skip(reader);
					break;
				}
				dratenixSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				SerializationUtilities.Skip(reader);
			}

			// A null moniker covers every case in which no element produced one: the loop never
			// ran, ran out of elements, or stopped on a failure.
			if (moniker == null)
			{
				// Either child was not found or error was reported, in either case we stop
				// serializing this relationship.
				dratenixSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "target");
			}
		}

		/// <summary>
		/// Runs the base reader first, then reads each property in a fixed order. If an attribute
		/// is absent, ReadAttribute returns null and the property keeps its current value. If a
		/// value fails to convert, it is reported as ignored and the property is also left
		/// unchanged.
		/// </summary>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// With as, a non-PersistentRelation element gives null here. That null only throws
			// once an attribute is present and assigned.
			PersistentRelation relationship = element as PersistentRelation;
			// Failed is checked before every attribute because the base call, or any earlier
			// conversion, may have set it.
			if (!serializationContext.Result.Failed)
			{
				string attrValue = dratenixSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "SourceMultiplicity");
				if (attrValue != null)
				{
					Multiplicity value;
					if (SerializationUtilities.TryGetValue<Multiplicity>(serializationContext, attrValue, out value))
					{
						relationship.SourceMultiplicity = value;
					}
					else
					{
						dratenixSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "SourceMultiplicity", typeof(Multiplicity), attrValue);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string attrValue = dratenixSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "SourceRoleName");
				if (attrValue != null)
				{
					string value;
					if (SerializationUtilities.TryGetValue<string>(serializationContext, attrValue, out value))
					{
						relationship.SourceRoleName = value;
					}
					else
					{
						dratenixSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "SourceRoleName", typeof(string), attrValue);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string attrValue = dratenixSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "TargetMultiplicity");
				if (attrValue != null)
				{
					Multiplicity value;
					if (SerializationUtilities.TryGetValue<Multiplicity>(serializationContext, attrValue, out value))
					{
						relationship.TargetMultiplicity = value;
					}
					else
					{
						dratenixSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "TargetMultiplicity", typeof(Multiplicity), attrValue);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string attrValue = dratenixSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "TargetRoleName");
				if (attrValue != null)
				{
					string value;
					if (SerializationUtilities.TryGetValue<string>(serializationContext, attrValue, out value))
					{
						relationship.TargetRoleName = value;
					}
					else
					{
						dratenixSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "TargetRoleName", typeof(string), attrValue);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string attrValue = dratenixSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "Name");
				if (attrValue != null)
				{
					string value;
					if (SerializationUtilities.TryGetValue<string>(serializationContext, attrValue, out value))
					{
						relationship.Name = value;
					}
					else
					{
						dratenixSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "Name", typeof(string), attrValue);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string attrValue = dratenixSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "UniqueNaming");
				if (attrValue != null)
				{
					bool value;
					if (SerializationUtilities.TryGetValue<bool>(serializationContext, attrValue, out value))
					{
						relationship.UniqueNaming = value;
					}
					else
					{
						dratenixSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "UniqueNaming", typeof(bool), attrValue);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string attrValue = dratenixSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "AutoSourceRoleName");
				if (attrValue != null)
				{
					bool value;
					if (SerializationUtilities.TryGetValue<bool>(serializationContext, attrValue, out value))
					{
						relationship.AutoSourceRoleName = value;
					}
					else
					{
						dratenixSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "AutoSourceRoleName", typeof(bool), attrValue);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string attrValue = dratenixSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "AutoTargetRoleName");
				if (attrValue != null)
				{
					bool value;
					if (SerializationUtilities.TryGetValue<bool>(serializationContext, attrValue, out value))
					{
						relationship.AutoTargetRoleName = value;
					}
					else
					{
						dratenixSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "AutoTargetRoleName", typeof(bool), attrValue);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string attrValue = dratenixSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "AutoName");
				if (attrValue != null)
				{
					bool value;
					if (SerializationUtilities.TryGetValue<bool>(serializationContext, attrValue, out value))
					{
						relationship.AutoName = value;
					}
					else
					{
						dratenixSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "AutoName", typeof(bool), attrValue);
					}
				}
			}
		}

		/// <summary>
		/// Instances are not created from XML by this class.
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			throw new System.NotSupportedException();
		}

		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			// The result comes from the base TryCreateInstance. Anything that is not an
			// ElementLink comes back as null through the as cast.
			return this.TryCreateInstance(serializationContext, reader, partition) as ElementLink;
		}

		/// <summary>
		/// Fills derivedClasses from the non-abstract descendants whose serializer has a non-empty
		/// XmlTagName. Dictionary.Add throws ArgumentException if two descendants share a tag name
		/// under current-culture comparison.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClasses = new System.Collections.Generic.Dictionary<string,DomainClassInfo>(System.StringComparer.CurrentCulture);
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(PersistentRelation.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> descendants = domainClassInfo.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo derivedClassInfo in descendants)
				{
					Type implementationClass = derivedClassInfo.ImplementationClass;
					// Abstract descendants are skipped because no element of their exact type can
					// be read.
					if (!implementationClass.IsAbstract)
					{
						// Find serializer for this class
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
						if (serializer != null)
						{
							string elementName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(elementName))
							{
								derivedClasses.Add(elementName, derivedClassInfo);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Validates its arguments, then looks up the local name of the current element in
		/// derivedClassMonikers. It hands off to that class's serializer to build the moniker. It
		/// returns null and consumes no input when the context has failed, the reader is at end of
		/// file or not on an element, or the name is unknown.
		/// </summary>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new System.ArgumentNullException("reader");
			}
			if (sourceRolePlayer == null)
			{
				throw new System.ArgumentNullException("sourceRolePlayer");
			}
			if (partition == null)
			{
				throw new System.ArgumentNullException("partition");
			}
			Moniker retVal = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string elementName = reader.LocalName;

				// On the adding first element, construct the lookup tables...
				if (derivedClassMonikers == null)
				{
					ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
				}

				DomainClassInfo domainClassInfo = null;
				if (derivedClassMonikers.TryGetValue(elementName, out domainClassInfo) && domainClassInfo != null)
				{
					// CreateMonikerInstance is protected, so C# allows calling it on another
					// instance only through this class or a subclass. That is why the serializer
					// is cast to PersistentRelationSerializer.
					PersistentRelationSerializer serializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as PersistentRelationSerializer;
					retVal = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
			}
			return retVal;
		}

		/// <summary>
		/// Reads the moniker attribute, parses it as a GUID and normalizes it. It then builds a
		/// moniker keyed by that text, the given relationship class id and PersistentRelation's
		/// class id, in the partition's store.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string monikerString = dratenixSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
			// A missing or empty attribute is reported as MissingMoniker, and null is returned
			// without creating a moniker.
			if (string.IsNullOrEmpty(monikerString))
			{
				dratenixSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}

			try
			{
				Guid monikerKey = new Guid(monikerString);
				// Format "D" gives lowercase hyphenated hex without braces. For example, a braced
				// uppercase GUID becomes the bare lowercase form, the same form
				// CalculateQualifiedName produces from an element Id.
				monikerString = monikerKey.ToString("D", System.Globalization.CultureInfo.CurrentCulture);

				Moniker moniker =
					new Moniker(
						new MonikerKey(monikerString, relDomainClassId, PersistentRelation.DomainClassId, partition.Store),
						partition.Store);
				// Location, line and column are stored on the moniker so that messages about it
				// can point at the source position. Line and column are only set when the reader
				// implements IXmlLineInfo.
				moniker.Location = serializationContext.Location;
				System.Xml.IXmlLineInfo info = reader as System.Xml.IXmlLineInfo;
				if (info != null)
				{
					moniker.Line = info.LineNumber;
					moniker.Column = info.LinePosition;
				}
				return moniker;
			}
			catch (System.FormatException)
			{
				dratenixSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), monikerString);
			}
			catch (System.OverflowException)
			{
				dratenixSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), monikerString);
			}
			return null;
		}

		/// <summary>
		/// Fills derivedClassMonikers like ConstructDerivedClassesLookupTable, but keyed by
		/// MonikerTagName and without skipping abstract classes. A duplicate name across
		/// descendants makes Add throw ArgumentException.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new System.Collections.Generic.Dictionary<string,DomainClassInfo>(System.StringComparer.CurrentCulture);
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(PersistentRelation.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> descendants = domainClassInfo.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo derivedClassInfo in descendants)
				{
					// Find serializer for this class
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (serializer != null)
					{
						string elementName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(elementName))
						{
							derivedClassMonikers.Add(elementName, derivedClassInfo);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes nothing. It only reports through CannotMonikerizeElement with the role text
		/// "target", so this link cannot be written out as a reference.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			dratenixSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "target");
			return;
		}

		/// <summary>
		/// Whole elements are not written here. Only the attributes come from
		/// WritePropertiesAsAttributes.
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, RootElementSettings rootElementSettings)
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Writes the base attributes, then the properties in the same order
		/// ReadPropertiesFromAttributes reads them. Multiplicity and bool values are turned into
		/// text by GetString and compared ordinally with a default text. The attribute is skipped
		/// when it matches, unless WriteOptionalPropertiesWithDefaultValue is set. For example,
		/// TargetMultiplicity equal to "One" with the option off writes no TargetMultiplicity
		/// attribute.
		/// </summary>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			// As on the read side, the as cast gives null for any other element type, and the
			// first property access then throws NullReferenceException.
			PersistentRelation relationship = element as PersistentRelation;
			if (!serializationContext.Result.Failed)
			{
				Multiplicity propVal = relationship.SourceMultiplicity;
				string sourceMultiplicity = SerializationUtilities.GetString(serializationContext, propVal);
				if (!serializationContext.Result.Failed)
				{
					// The default text compared here is "ZeroMany". TargetMultiplicity uses "One",
					// UniqueNaming "False", and the three Auto flags "true".
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(sourceMultiplicity, "ZeroMany") != 0)
					{
						dratenixSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "SourceMultiplicity", sourceMultiplicity);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				// String properties have no default text. Null or empty role names and Name are
				// always omitted, whatever WriteOptionalPropertiesWithDefaultValue says.
				string sourceRoleName = relationship.SourceRoleName;
				if (!serializationContext.Result.Failed && !string.IsNullOrEmpty(sourceRoleName))
				{
					dratenixSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "SourceRoleName", sourceRoleName);
				}
			}
			if (!serializationContext.Result.Failed)
			{
				Multiplicity propVal = relationship.TargetMultiplicity;
				string targetMultiplicity = SerializationUtilities.GetString(serializationContext, propVal);
				if (!serializationContext.Result.Failed)
				{
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(targetMultiplicity, "One") != 0)
					{
						dratenixSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "TargetMultiplicity", targetMultiplicity);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string targetRoleName = relationship.TargetRoleName;
				if (!serializationContext.Result.Failed && !string.IsNullOrEmpty(targetRoleName))
				{
					dratenixSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "TargetRoleName", targetRoleName);
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string name = relationship.Name;
				if (!serializationContext.Result.Failed && !string.IsNullOrEmpty(name))
				{
					dratenixSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "Name", name);
				}
			}
			if (!serializationContext.Result.Failed)
			{
				bool propVal = relationship.UniqueNaming;
				string uniqueNaming = SerializationUtilities.GetString(serializationContext, propVal);
				if (!serializationContext.Result.Failed)
				{
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(uniqueNaming, "False") != 0)
					{
						dratenixSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "UniqueNaming", uniqueNaming);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				bool propVal = relationship.AutoSourceRoleName;
				string autoSourceRoleName = SerializationUtilities.GetString(serializationContext, propVal);
				if (!serializationContext.Result.Failed)
				{
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(autoSourceRoleName, "true") != 0)
					{
						dratenixSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "AutoSourceRoleName", autoSourceRoleName);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				bool propVal = relationship.AutoTargetRoleName;
				string autoTargetRoleName = SerializationUtilities.GetString(serializationContext, propVal);
				if (!serializationContext.Result.Failed)
				{
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(autoTargetRoleName, "true") != 0)
					{
						dratenixSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "AutoTargetRoleName", autoTargetRoleName);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				bool propVal = relationship.AutoName;
				string autoName = SerializationUtilities.GetString(serializationContext, propVal);
				if (!serializationContext.Result.Failed)
				{
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(autoName, "true") != 0)
					{
						dratenixSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "AutoName", autoName);
					}
				}
			}
		}

		/// <summary>
		/// The qualified name is the relation's Id in "D" format, the text CreateMonikerInstance
		/// normalizes its input to. An element that is not a PersistentRelation makes relationship
		/// null, and the Id access throws.
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new System.ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new System.ArgumentNullException("element");
			}
			PersistentRelation relationship = element as PersistentRelation;
			return relationship.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
		}

		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new System.ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new System.ArgumentNullException("element");
			}
			// An empty qualifier means this class adds no prefix for relations it qualifies.
			return string.Empty;
		}

		/// <summary>
		/// Builds a moniker from reference text. Fully qualified text is used as it is. Other text
		/// is prefixed with the qualifier that the source element's own serializer gives, plus a
		/// slash: qualifier "A" and text "b" give "A/b", and an empty qualifier gives "/b".
		/// </summary>
		public override Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
		{
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			if (sourceElement == null)
			{
				throw new System.ArgumentNullException("sourceElement");
			}
			// Empty text is rejected with ArgumentNullException as well, not only null.
			if (string.IsNullOrEmpty(monikerString))
			{
				throw new System.ArgumentNullException("monikerString");
			}
			if (store == null)
			{
				throw new System.ArgumentNullException("store");
			}
			MonikerKey monikerKey = null;
			if (SimpleMonikerResolver.IsFullyQualified(monikerString))
			{
				monikerKey = new MonikerKey(monikerString, PersistentRelation.DomainClassId, domainClassId, store);
			}
			else
			{
				// The serializer is looked up by the source element's runtime domain class, so a
				// derived source uses its own qualifier.
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				string sourceQualifier = serializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				monikerKey = new MonikerKey(string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}/{1}", sourceQualifier, monikerString), PersistentRelation.DomainClassId, domainClassId, store);
			}
			return new Moniker(monikerKey, store);
		}

		/// <summary>
		/// Reported as true to the framework. It matches CalculateQualifiedName, which uses the
		/// element Id as the qualified name.
		/// </summary>
		public override bool SerializesId
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Reported as false to the framework.
		/// </summary>
		public override bool UsesFullForm
		{
			get
			{
				return false;
			}
		}
	}
}
