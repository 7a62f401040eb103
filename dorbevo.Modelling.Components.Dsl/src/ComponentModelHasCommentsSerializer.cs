using Microsoft.VisualStudio.Modeling;
using System;
using System.Collections.Generic;
using System.Xml;
namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// ComponentModelHasComments serialization code
	/// </summary>
	public class ComponentModelHasCommentsSerializer : DomainRelationshipXmlSerializer
	{
		/// <summary>
		/// Maps XmlTagNames of concrete derived types to their class info.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps MonikerTagNames of concrete derived types to their class info.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Reset this instance.
		/// </summary>
		public override void Reset()
		{
			// Clearing both tables makes the next read rebuild them from the current directory
			// instead of reusing class info from an earlier read.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
			base.Reset();
		}

		/// <summary>
		/// Gets the XML tag name for this instance
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return c.u.cp(2945);
			}
		}
		/// <summary>
		/// Gets the Moniker tag for this instance
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// An empty moniker tag keeps this link out of any moniker lookup table built from
				// MonikerTagName.
				return string.Empty;
			}
		}
		/// <summary>
		/// Gets the Moniker attribute's name for this instance
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}
		/// <summary>
		/// Read Target Role Players
		/// </summary>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException(c.u.cp(2145));
			}
			if (element == null)
			{
				throw new ArgumentNullException(c.u.cp(1764));
			}
			if (reader == null)
			{
				throw new ArgumentNullException(c.u.cp(2174));
			}
			ModelElement relationship = null;
			DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(Comment.DomainClassId);
			// Stops at the first child element that yields a Comment; elements that yield nothing
			// are reported as unexpected and skipped, so later elements are still tried. A failed
			// result or end of input ends the loop at once.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				relationship = serializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (relationship != null)
				{
					// The comment role is filled before the Comment's own content is read, so the
					// element is already attached to the link while its properties and children
					// are read.
					DomainRoleInfo.SetRolePlayer((element as ElementLink), ComponentModelHasComments.CommentDomainRoleId, relationship);
					// The serializer is looked up by the created instance's actual class, which
					// may be a type derived from Comment, not by the Comment class used to create
					// it.
					DomainClassXmlSerializer targetRolePlayerSerializer = serializationContext.Directory.GetSerializer(relationship.GetDomainClass().Id);
					targetRolePlayerSerializer.Read(serializationContext, relationship, reader);
					// Only one Comment is read per link, because the link holds a single target
					// role player; any further elements are left for the caller.
					break;
				}
				else
				{
					ComponentsDesignerSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					SerializationUtilities.Skip(reader);
				}
			}
			// Reached when no child element produced a Comment, including when the reader was not
			// on an element at all; the link is then reported as dangling instead of being left
			// with an empty target role.
			if (relationship == null)
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, c.u.cp(2982));
			}
		}
		/// <summary>
		/// Read in a ComponentModelHasComments from an Xml file
		/// </summary>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
		}
		/// <summary>
		/// Read in a ComponentModelHasComments from an Xml file
		/// </summary>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
		}
		/// <summary>
		/// Create an instance of the ComponentModelHasComments. Normally returns a
		/// ComponentModelHasComments, but may also return an instance of a derived type.
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException(c.u.cp(2145));
			}
			if (reader == null)
			{
				throw new ArgumentNullException(c.u.cp(2174));
			}
			if (partition == null)
			{
				throw new ArgumentNullException(c.u.cp(2183));
			}
			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Create an instance of a type derived from ComponentModelHasComments.
		/// </summary>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException(c.u.cp(2145));
			}
			if (reader == null)
			{
				throw new ArgumentNullException(c.u.cp(2174));
			}
			if (partition == null)
			{
				throw new ArgumentNullException(c.u.cp(2183));
			}
			return (InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink);
		}

		/// <summary>
		/// TryCreateInstance's worker function
		/// </summary>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement result = null;
			if (!serializationContext.Result.Failed)
			{
				if (!reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					string tagName = reader.LocalName;
					// The tag name is compared with the current culture, the same comparer the
					// derived-class table uses, so both lookups agree on case and culture.
					if (!derivedTypesOnly && (string.Compare(tagName, this.XmlTagName, StringComparison.CurrentCulture) == 0))
					{
						result = CreateInstance(serializationContext, reader, partition);
					}
					else
					{
						// The derived-class table is built lazily on first use and cleared by
						// Reset, so it is rebuilt against the domain data directory of the next
						// partition read.
						if (null == derivedClasses)
						{
							ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
						}
						DomainClassInfo classInfo = null;
						// A tag that matches neither this link nor any concrete derived link
						// yields null, which lets the caller report or skip the element.
						if (derivedClasses.TryGetValue(tagName, out classInfo) && classInfo != null)
						{
							// The derived serializer is cast to this type, so a derived link class
							// whose registered serializer does not inherit from this one gives a
							// null serializer here.
							ComponentModelHasCommentsSerializer serializer = (serializationContext.Directory.GetSerializer(classInfo.Id) as ComponentModelHasCommentsSerializer);
							result = serializer.CreateInstance(serializationContext, reader, partition);
						}
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Create an instance
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Both ends start as placeholders; the component model end is set by the enclosing
			// element and the comment end by ReadTargetRolePlayer.
			RoleAssignment[] roleAssignments = new RoleAssignment[2];
			RoleAssignment[] actualRoles = roleAssignments;
			actualRoles[0] = RoleAssignment.CreatePlaceholderRoleAssignment(ComponentModelHasComments.ComponentModelDomainRoleId);
			actualRoles[1] = RoleAssignment.CreatePlaceholderRoleAssignment(ComponentModelHasComments.CommentDomainRoleId);
			return new ComponentModelHasComments(partition, actualRoles);
		}
		#region ConstructDerivedClassesLookupTable
		/// <summary>
		/// Construct ComponentModelHasComments's derivedClasses Lookup table.
		/// This table contains the set of concrete ComponentModelHasComments derived types
		/// and maps their XmlTagNames to ClassIds. The table is constructed using reflection.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> descendants = domainDataDirectory.GetDomainClass(ComponentModelHasComments.DomainClassId).AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo classInfo in descendants)
				{
					Type implClass = classInfo.ImplementationClass;
					// Abstract descendants are left out because no instance of them can be created
					// from XML.
					if (!implClass.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(classInfo.Id);
						if (serializer != null)
						{
							string xmlTagName = serializer.XmlTagName;
							// Descendants whose serializer has no XML tag name are left out, since
							// no element could select them; two descendants with the same tag name
							// make Add throw.
							if (!string.IsNullOrEmpty(xmlTagName))
							{
								derivedClasses.Add(xmlTagName, classInfo);
							}
						}
					}
				}
			}
		}
		#endregion
		/// <summary>
		/// Monikers can't be created for this relationship
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, System.Guid relDomainClassId, Partition partition)
		{
			// The link is written only as nesting and has no moniker tag or attribute name, so no
			// moniker for it can be read.
			throw new NotSupportedException();
		}

		#region ConstructDerivedClassMonikersLookupTable
		/// <summary>
		/// Construct ComponentModelHasComments's derivedClassMonikers Lookup table.
		/// This table contains the set of concrete ComponentModelHasComments derived types
		/// and maps their MonikerTagNames to ClassIds. The table is constructed using reflection.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> descendants = domainDataDirectory.GetDomainClass(ComponentModelHasComments.DomainClassId).AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo classInfo in descendants)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(classInfo.Id);
					if (serializer != null)
					{
						string tagName = serializer.MonikerTagName;
						// Unlike the XML tag table, abstract descendants are not filtered here;
						// only an empty or missing moniker tag name excludes a class.
						if (!string.IsNullOrEmpty(tagName))
						{
							derivedClassMonikers.Add(tagName, classInfo);
						}
					}
				}
			}
		}
		#endregion
		/// <summary>
		/// Can't monikerize this relationship
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Only reports a message to the context and writes nothing, because the link cannot be
			// referenced from elsewhere in the file.
			ComponentsDesignerSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, c.u.cp(2982));
		}
		/// <summary>
		/// Write a ComponentModelHasComments to an Xml file
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// The link is not written on its own; the comment is written nested under the element
			// that owns it.
			throw new NotSupportedException();
		}
		/// <summary>
		/// Write a ComponentModelHasComments as XML attributes
		/// </summary>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}
		/// <summary>
		/// Write a ComponentModelHasComments's target role player's relationship to an Xml file
		/// </summary>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
		}
		/// <summary>
		/// Calculate the qualified name of this element
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new ArgumentNullException(c.u.cp(2238));
			}
			if (element == null)
			{
				throw new ArgumentNullException(c.u.cp(1764));
			}
			ComponentModelHasComments relInstance = (element as ComponentModelHasComments);
			// The qualified name is taken from the component model end, so the link is named
			// within the scope of its owning model; a link with no model gives an empty string.
			ModelElement targetRolePlayer = relInstance.ComponentModel;
			if (targetRolePlayer != null)
			{
				DomainClassXmlSerializer serializer;
				serializer = directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
				return serializer.CalculateQualifiedName(directory, targetRolePlayer);
			}
			return string.Empty;
		}
		/// <summary>
		/// Get the Qualifier that the serializer wants to use in generating a Moniker to this element.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new ArgumentNullException(c.u.cp(2238));
			}
			if (element == null)
			{
				throw new ArgumentNullException(c.u.cp(1764));
			}
			ComponentModelHasComments relInstance = (element as ComponentModelHasComments);
			// The qualifier is taken from the same component model end as the qualified name, and
			// is empty when that end is not set.
			ModelElement targetRolePlayer = relInstance.ComponentModel;
			if (targetRolePlayer != null)
			{
				DomainClassXmlSerializer serializer;
				serializer = directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, targetRolePlayer);
			}
			return string.Empty;
		}
		/// <summary>
		/// Determines whether this element will be serialized with an ID attribute.
		/// </summary>
		/// <remarks>
		/// This method returns false since this element has no Id (since it is an Link)
		/// </remarks>
		public override bool SerializesId
		{
			get { return false; }
		}
		/// <summary>
		/// Determines whether monikers generated by this serializer will contain the Id of referenced elements,
		/// or will allow limited form monikers.
		/// </summary>
		/// <remarks>
		/// This method returns false since only the unique monikers in the qualifier's scope are used.
		/// </remarks>
		public override bool UsesFullForm
		{
			get { return false; }
		}
	}
}
