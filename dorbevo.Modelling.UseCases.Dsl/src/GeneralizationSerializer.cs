/*
 * Reads and writes generalization links between use-case elements in the model's XML file. Write
 * emits a generalization element with its attributes, then an extensible-properties block, then
 * the supertype's moniker, then any further child elements; Read consumes the children in that
 * same order. A new link is created either here or by a derived class's serializer, chosen by the
 * element's tag name through a lookup table that is built on first use and dropped by Reset. Role
 * players are first set as Guid-keyed monikers and resolved only after the rest of the file has
 * been read.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using System.Diagnostics;
using System.Xml.Serialization;


namespace dorbevo.Modelling.UseCases
{
	public class GeneralizationSerializer : DomainRelationshipXmlSerializer
	{
		/// <summary>
		/// Maps the XML tag name of each non-abstract descendant of Generalization to its domain
		/// class. It stays null until InternalTryCreateInstance first needs it, and Reset sets it
		/// back to null.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps moniker tag names of descendants, abstract ones included, to their domain class.
		/// ConstructDerivedClassMonikersLookupTable fills it and Reset clears it.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Serializes the element's extensible property instances as a single XML block through the
		/// shared XmlSerializer. The element must implement IExtensiblePropertiesObject, because
		/// the cast otherwise yields null and the call on it throws.
		/// </summary>
		private void WriteExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element,
			XmlWriter writer, RootElementSettings rootElementSettings)
		{
			#region UseCasesSerializationBehaviorWrite_ExtensiblePropertyValues

			XmlSerializer serializer = customExtensiblePropertySerializer;
			
			var values = (element as IExtensiblePropertiesObject).GetExtensiblePropertyInstanceValues();
			serializer.Serialize(writer, values);
		
			#endregion
		}

		/// <summary>
		/// Expects the reader to be on the block that WriteExtensiblePropertyValues produced. Any
		/// exception from Deserialize is swallowed, so a missing or malformed block leaves the
		/// element's properties unchanged and reading goes on with the next step.
		/// </summary>
		private void ReadExtensiblePropertyValues(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region UseCasesSerializationBehaviorRead_ExtensiblePropertyValues

			List<ExtensiblePropertyInstance> values = null;
			try
			{
				XmlSerializer serializer = customExtensiblePropertySerializer;
				values = (List<ExtensiblePropertyInstance>)serializer.Deserialize(reader);
			
				// Skips whitespace after the deserialized block so the reader sits on the next
				// sibling; it is skipped when Deserialize throws, and the reader then stays
				// wherever the failure left it.
				reader.MoveToContent();
			
			}
			catch {}
			
			// Values are assigned only when deserialization produced a list, so a failed read
			// never clears the existing values.
			if (values != null)
			{
				(element as IExtensiblePropertiesObject).SetExtensiblePropertyInstanceValues(values);
			}
			
			#endregion
		}
		/// <summary>
		/// The second argument is the default XML namespace rather than a root name. Writing and
		/// reading share this one instance, so both use the same namespace.
		/// </summary>
		private XmlSerializer customExtensiblePropertySerializer = new XmlSerializer(typeof (List<ExtensiblePropertyInstance>), "ExtensibleProperties");
		private XmlSerializer customSerializer = new XmlSerializer(typeof (List<StereoType>), "ExtensibleProperties");
		public GeneralizationSerializer()
		{
		}
		/// <summary>
		/// Drops both lookup tables, so they are rebuilt from the directory the next time they are
		/// needed.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			derivedClasses = null;
			derivedClassMonikers = null;
		}
		/// <summary>
		/// InternalTryCreateInstance compares this tag name against incoming elements, and Write
		/// uses it as the start tag.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "generalization"; }
		}
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return "subtype"; }
		}
		/// <summary>
		/// CreateMonikerInstance reads the Guid from this attribute, and WriteMoniker writes the
		/// Guid into it.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return "id"; }
		}
		/// <summary>
		/// The reader must be on the generalization start element. On return it has moved past that
		/// element's end, whether or not reading succeeded.
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (element == null) throw new ArgumentNullException("element");
			if (reader == null) throw new ArgumentNullException("reader");
			// Attributes must be read while the reader still sits on the start element, before it
			// moves to the children.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				// An empty element has no child that could name the supertype, so it is reported
				// as a dangling relationship.
				if (!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);
					// These three calls must stay in the same order as Write emits the blocks:
					// extensible properties, extensions, and then the supertype moniker.
					ReadExtensiblePropertyValues(serializationContext, element, reader);
					UseCasesSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
					ReadTargetRolePlayer(serializationContext, element, reader);
					// Leftover child elements go to ReadElements. Any element it leaves unconsumed
					// is reported and skipped, so each pass of the loop moves the reader forward.
					while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
					{
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
						{
							#region UseCasesSerializationBehaviorDiscard_XmlElement
							UseCasesSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
							#endregion
						}
					}
				}
				else
				{
					#region UseCasesSerializationBehaviorDanglingRelationship
					UseCasesSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, @"subtype");
					#endregion
				}
			}
			// Moves past the end of the generalization element, so the caller's reader sits on the
			// next sibling.
			SerializationUtilities.Skip(reader);
		}
		/// <summary>
		/// Scans child elements until the UseCaseElement serializer can make a moniker from one,
		/// then sets that moniker as the SuperType role player to be resolved later. Elements
		/// before it that yield no moniker are reported and skipped.
		/// </summary>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (element == null) throw new ArgumentNullException("element");
			if (reader == null) throw new ArgumentNullException("reader");
			Moniker targetRolePlayer = null;
			DomainClassXmlSerializer wrappedRolePlayerSerializer = serializationContext.Directory.GetSerializer(UseCaseElement.DomainClassId);
			while (!serializationContext.Result.Failed && (!reader.EOF && (reader.NodeType == XmlNodeType.Element)))
			{
				// The Subtype is passed as the source role player, which gives the moniker its
				// context.
				targetRolePlayer = wrappedRolePlayerSerializer.TryCreateMonikerInstance(serializationContext, reader, ((Generalization)element).Subtype, Generalization.DomainClassId, element.Partition);
				if (targetRolePlayer != null)
				{
					DomainRoleInfo.SetRolePlayerMoniker(element as ElementLink, Generalization.SuperTypeDomainRoleId, targetRolePlayer);
					SerializationUtilities.Skip(reader);
					// Stops after the first moniker, so any elements after it are left for
					// ReadElements in Read.
					break;
				}
				#region UseCasesSerializationBehaviorUndetected_Element
				UseCasesSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				SerializationUtilities.Skip(reader);
				#endregion
			}
			// The loop can end without a moniker at end of file, at a non-element node or after a
			// failure. Each of these cases counts as a dangling relationship.
			if (targetRolePlayer == null)
			{
				#region UseCasesSerializationBehaviorDanglingRelationship
				UseCasesSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, @"subtype");
				#endregion
			}
		}
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
		}
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
		}
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (reader == null) throw new ArgumentNullException("reader");
			if (partition == null) throw new ArgumentNullException("partition");
			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}
		/// <summary>
		/// Returns a link only when the tag names a derived class. The plain generalization tag is
		/// not matched here.
		/// </summary>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (reader == null) throw new ArgumentNullException("reader");
			if (partition == null) throw new ArgumentNullException("partition");
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}
		/// <summary>
		/// The break means the loop body runs at most once, so the while statement acts as a guard
		/// on failure, end of file and node type. For example, "generalization" with
		/// derivedTypesOnly false is created here, a tag registered by a derived class goes to that
		/// class's serializer, and an unknown tag returns null.
		/// </summary>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement element = null;
			while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string elementName = reader.LocalName;
				// The comparison is culture-sensitive, and the lookup table uses the same
				// comparer, so both checks treat names alike.
				if (!derivedTypesOnly && string.Compare(elementName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					if (derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo domainClass = null;
					if (derivedClasses.TryGetValue(elementName, out domainClass) && domainClass != null)
					{
						GeneralizationSerializer serializer = serializationContext.Directory.GetSerializer(domainClass.Id) as GeneralizationSerializer;
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
				break;
			}
			return element;
		}
		/// <summary>
		/// Builds a Generalization with placeholder role assignments, because the role players are
		/// known only once their monikers are resolved. A missing or empty id gets a fresh Guid and
		/// a MissingId message. An id that cannot be parsed, such as "abc", raises FormatException,
		/// which is reported as an invalid value and returns null.
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			string id = reader.GetAttribute(ElementFactory.IdAttributeFixedName);
			try
			{
				Guid guidValue;
				if (string.IsNullOrEmpty(id))
				{
					#region UseCasesSerializationBehaviorMissing_Id
					guidValue = Guid.NewGuid();
					UseCasesSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, guidValue);
					#endregion
				}
				else { guidValue = new Guid(id); }
				return new Generalization(partition, new RoleAssignment[] { RoleAssignment.CreatePlaceholderRoleAssignment(Generalization.SubtypeDomainRoleId), RoleAssignment.CreatePlaceholderRoleAssignment(Generalization.SuperTypeDomainRoleId) }, new PropertyAssignment[] { new PropertyAssignment(ElementFactory.IdPropertyAssignment, guidValue) });
			}
			catch (ArgumentNullException)
			{
				#region UseCasesSerializationBehaviorIncorrect_Format
				UseCasesSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, @"id", typeof(Guid), id);
				#endregion
			}
			catch (FormatException)
			{
				#region UseCasesSerializationBehaviorIncorrect_Format
				UseCasesSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, @"id", typeof(Guid), id);
				#endregion
			}
			catch (OverflowException)
			{
				#region UseCasesSerializationBehaviorValue_Too_Big
				UseCasesSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, @"id", typeof(Guid), id);
				#endregion
			}
			return null;
		}
		/// <summary>
		/// Abstract descendants are skipped because no instance of them can be created. Descendants
		/// with no serializer or no tag name are skipped as well. Dictionary.Add throws if two
		/// descendants share a tag name.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo rootClass = domainDataDirectory.GetDomainClass(Generalization.DomainClassId);
			ICollection<DomainClassInfo> allDescendants = rootClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo derivedClassInfo in allDescendants)
				{
					Type theType = derivedClassInfo.ImplementationClass;
					if (!theType.IsAbstract)
					{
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
		/// Turns the id attribute into a moniker for the supertype role. A missing id is reported
		/// and yields null, and so does an id that is not a Guid.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string teststate = UseCasesSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
			if (string.IsNullOrEmpty(teststate))
			{
				#region UseCasesSerializationBehaviorMissing_Moniker
				UseCasesSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				#endregion
				return null;
			}
			string id = teststate;
			try
			{
				Guid guidKey = new Guid(id);
				// Re-formats the parsed Guid in "D" form, lowercase and hyphenated without braces.
				// For example, a braced "B" form id becomes the same 36-character string that
				// CalculateQualifiedName writes, so the moniker key matches the target's key.
				id = guidKey.ToString("D", CultureInfo.CurrentCulture);
				Moniker monikerInstance = new Moniker(new MonikerKey(id, relDomainClassId, Generalization.DomainClassId, partition.Store), partition.Store);
				monikerInstance.Location = serializationContext.Location;
				// When the reader exposes line information, the moniker keeps the line and column
				// of the referring element in the file.
				IXmlLineInfo lineInfo = (reader as IXmlLineInfo);
				if (lineInfo != null)
				{
					monikerInstance.Line = lineInfo.LineNumber;
					monikerInstance.Column = lineInfo.LinePosition;
				}
				return monikerInstance;
			}
			catch (FormatException)
			{
				#region UseCasesSerializationBehaviorIncorrect_Format
				UseCasesSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), id);
				#endregion
				return null;
			}
			catch (OverflowException)
			{
				#region UseCasesSerializationBehaviorValue_Too_Big
				UseCasesSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), id);
				#endregion
				return null;
			}
		}
		/// <summary>
		/// Unlike the tag-name table, this one also keeps abstract descendants. A duplicate moniker
		/// tag name makes Add throw.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo rootClass = domainDataDirectory.GetDomainClass(Generalization.DomainClassId);
			ICollection<DomainClassInfo> allDescendants = rootClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo derivedClassInfo in allDescendants)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (serializer != null)
					{
						string monikerTagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							derivedClassMonikers.Add(monikerTagName, derivedClassInfo);
						}
					}
				}
			}
		}
		/// <summary>
		/// Writes a reference to this link as a subtype element whose id attribute is the link's
		/// Guid in "D" form.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (element == null) throw new ArgumentNullException("element");
			if (writer == null) throw new ArgumentNullException("writer");
			if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
			if (relSerializer == null) throw new ArgumentNullException("relSerializer");
			string monikerString = CalculateQualifiedName(serializationContext.Directory, element);
			writer.WriteStartElement(this.MonikerTagName);
			UseCasesSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, monikerString);
			writer.WriteEndElement();
		}
		/// <summary>
		/// Writes the link as the base does, with the extensible property values between the
		/// attributes and the supertype moniker, where Read looks for them.
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Throws InvalidCastException if the element is not a Generalization.
			Generalization generalization = (Generalization)element;
			writer.WriteStartElement(XmlTagName);
			WritePropertiesAsAttributes(serializationContext, element, writer);
			WriteExtensiblePropertyValues(serializationContext, element, writer, rootElementSettings);
			// Without a supertype no moniker is written, and Read will later report the link as
			// dangling.
			if (generalization.SuperType != null)
				serializationContext.Directory.GetSerializer(generalization.SuperType.GetDomainClass().Id).WriteMoniker(serializationContext, generalization.SuperType, writer, generalization.Subtype, this);
			WriteElements(serializationContext, element, writer);
			writer.WriteEndElement();
		}
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
		}
		/// <summary>
		/// Links are identified by their Guid alone, so the qualified name needs no path. The
		/// element must be a Generalization, because otherwise the cast yields null and reading Id
		/// throws.
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null) throw new ArgumentNullException("directory");
			if (element == null) throw new ArgumentNullException("element");
			Generalization elementInstance = element as Generalization;
			return elementInstance.Id.ToString("D", CultureInfo.CurrentCulture);
		}
		/// <summary>
		/// Links add no qualifier, so a relative moniker under a Generalization source becomes "."
		/// followed by the moniker string in MonikerizeReference.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null) throw new ArgumentNullException("directory");
			if (element == null) throw new ArgumentNullException("element");
			return string.Empty;
		}
		/// <summary>
		/// A fully qualified string becomes the key as it is. Any other string is prefixed with the
		/// source element's qualifier and a dot, so qualifier "Pkg" and moniker "X" give "Pkg.X".
		/// An empty moniker string throws ArgumentNullException.
		/// </summary>
		public override Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
		{
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			if (sourceElement == null) throw new ArgumentNullException("sourceElement");
			if (string.IsNullOrEmpty(monikerString)) throw new ArgumentNullException("monikerString");
			if (store == null) throw new ArgumentNullException("store");
			MonikerKey monikerKeyForDeserializationRef = null;
			if (SimpleMonikerResolver.IsFullyQualified(monikerString))
			{
				monikerKeyForDeserializationRef = new MonikerKey(monikerString, Generalization.DomainClassId, domainClassId, store);
			}
			else
			{
				DomainClassXmlSerializer currentSerializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				string qualifier = currentSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				monikerKeyForDeserializationRef = new MonikerKey(string.Format(CultureInfo.CurrentCulture, "{0}.{1}", qualifier, monikerString), Generalization.DomainClassId, domainClassId, store);
			}
			return new Moniker(monikerKeyForDeserializationRef, store);
		}
		/// <summary>
		/// The link's id is written as an attribute and read back by CreateInstance, which keeps
		/// the Guid stable across saves.
		/// </summary>
		public override bool SerializesId { get { return true; } }
		/// <summary>
		/// Links are written in full form, as their own generalization element that wraps the
		/// moniker, which is the layout Read expects.
		/// </summary>
		public override bool UsesFullForm { get { return true; } }
	}
}
