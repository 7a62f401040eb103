/*
 * Reads the XML form of a relationship link that ties a persistent object model to one comment,
 * and supplies naming data when such a link is saved. A reader first calls TryCreateInstance or
 * TryCreateDerivedInstance. These match the current element's tag against this link's own tag or
 * the tags of its non-abstract subclasses, and build an empty link whose two roles hold
 * placeholders. ReadTargetRolePlayer, when called, creates the comment from the nested element and
 * binds it to the link's comment role. The subclass lookup tables are built lazily and shared
 * across calls until Reset clears them. Moniker and standalone writing are refused, and qualified
 * names and moniker qualifiers are taken from the model-side role player.
 */
namespace dratenix.Dsl
{
	// dratenix.Dsl.PersistentObjectModelHasCommentsSerializer 'Begin'
	public class PersistentObjectModelHasCommentsSerializer : global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer
	{
		#region Constructs
		/// <summary>
		/// PersistentObjectModelHasComments domain relationship XML serializer
		/// </summary>
		public PersistentObjectModelHasCommentsSerializer()
			: base()
		{
		}
	
		/// <summary>
		/// Reset partially processed state
		/// </summary>
		public override void Reset()
		{
			// Clearing both tables makes the next read rebuild them from the directory of the
			// context then in use, so tags from an earlier session are not reused.
			base.Reset();
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}
	
		#endregion
	
		#region Properties
		/// <summary>
		/// Gets the Xml tag name to represent the 'dratenix.Dsl.PersistentObjectModelHasComments'
		/// </summary>
		public override string XmlTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// InternalTryCreateInstance compares the current element's local name against this
				// value to recognise an element written for this exact link class.
				return (@"PersistentObjectModelHasComments");
			}
		}
	
		/// <summary>
		/// Gets the Xml tag name to represent the monikerized 'dratenix.Dsl.PersistentObjectModelHasComments'
		/// </summary>
		public override string MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// An empty tag means this link has no moniker element form, which agrees with
				// CreateMonikerInstance throwing.
				return string.Empty;
			}
		}
		/// <summary>
		/// Gets the Xml attribute name to represent the monikerized 'dratenix.Dsl.PersistentObjectModelHasComments'
		/// </summary>
		public override string MonikerAttributeName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Empty for the same reason, since the link is never referred to by moniker.
				return string.Empty;
			}
		}
		#endregion
	
		#region Methods for deserializing
		/// <summary>
		/// Read in the Embedded Element 
		/// </summary>
		protected virtual void ReadTargetRolePlayer(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}
			if (reader == null)
			{
				throw new global::System.ArgumentNullException("reader");
			}
			// This stays null unless some nested element is recognised as a comment, and that null
			// is what triggers the dangling report after the loop.
			global::Microsoft.VisualStudio.Modeling.ModelElement rolePlayer = null;
			// The serializer registered for the comment domain class decides whether the element
			// under the reader describes a comment.
			global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer classSerializer = serializationContext.Directory.GetSerializer(global::dratenix.Dsl.Comment.DomainClassId);
			// The loop ends as soon as the context records a failure, so an earlier error stops
			// any further parsing.
			while (!serializationContext.Result.Failed)
			{
				// Reaching the end of input or a non-element node such as the parent's end tag
				// ends the search without consuming anything.
				if (reader.EOF || (reader.NodeType != global::System.Xml.XmlNodeType.Element))
				{
					break;
				}
				// TryCreateInstance returns null when the element's tag is not one that the
				// comment serializer knows.
				rolePlayer = classSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (rolePlayer != null)
				{
					// The cast to ElementLink binds the new comment to the link's comment role,
					// replacing the placeholder set by CreateInstance.
					global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(element as global::Microsoft.VisualStudio.Modeling.ElementLink, global::dratenix.Dsl.PersistentObjectModelHasComments.CommentDomainRoleId, rolePlayer);
					// The comment's content is read by the serializer for its actual domain class,
					// which may be a class derived from Comment rather than Comment itself.
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(rolePlayer.GetDomainClass().Id);
					relSerializer.Read(serializationContext, rolePlayer, reader);
					// Only the first recognised element is used as the role player, and any later
					// siblings are left for the caller.
					break;
				}
				else
				{
					// An unrecognised element is reported and skipped, and the loop then tries the
					// next sibling.
					global::dratenix.Dsl.dratenixSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
				}
			}
			// If no comment was found before the loop ended, the link is reported as dangling and
			// its comment role stays unset.
			if (rolePlayer == null)
			{
				global::dratenix.Dsl.dratenixSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, @"PersistentObjectModelHasComments");
			}
		}
	
		/// <summary>
		/// Read properties from Xml
		/// </summary>
		protected override void ReadPropertiesFromAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
		}
	
		/// <summary>
		/// Read embedded and targeted elements from Xml
		/// </summary>
		protected override void ReadElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
		}
	
		/// <summary>
		/// Read an instance
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new global::System.ArgumentNullException("reader");
			}
			if (partition == null)
			{
				throw new global::System.ArgumentNullException("partition");
			}
			// derivedTypesOnly is false here, so an element carrying this link's own tag is
			// accepted as well as subclass tags.
			return this.InternalTryCreateInstance(serializationContext, reader, partition, false);
		}
	
		/// <summary>
		/// Read an instance
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.ElementLink TryCreateDerivedInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new global::System.ArgumentNullException("reader");
			}
			if (partition == null)
			{
				throw new global::System.ArgumentNullException("partition");
			}
			// Passing true skips the match on this class's own tag, so only subclass tags count;
			// the result is cast to ElementLink, giving null when nothing matched.
			return this.InternalTryCreateInstance(serializationContext, reader, partition, true) as global::Microsoft.VisualStudio.Modeling.ElementLink;
		}
	
		private global::Microsoft.VisualStudio.Modeling.ModelElement InternalTryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition, bool derivedTypesOnly)
		{
			global::Microsoft.VisualStudio.Modeling.ModelElement element = null;
			while (!serializationContext.Result.Failed)
			{
				// A missing element at the reader's position yields null.
				if (reader.EOF || (reader.NodeType != global::System.Xml.XmlNodeType.Element))
				{
					break;
				}
	
				// LocalName ignores any namespace prefix, so only the bare tag is compared.
				string currentNodeName = reader.LocalName;
	
				// The comparison is culture-sensitive and case-sensitive, matching the comparer
				// used for the derived-class table.
				if (!derivedTypesOnly
					&& string.Compare(currentNodeName, this.XmlTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					element = this.CreateInstance(serializationContext, reader, partition);
					break;
				}
	
				// The table is built on first need and kept until Reset.
				if (this.derivedClasses == null)
				{
					this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
				}
	
				global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = null;
				// A tag absent from the table leaves element null; either way the loop breaks
				// below, so at most one element is examined per call.
				if (this.derivedClasses.TryGetValue(currentNodeName, out domainClass))
				{
					if (domainClass != null)
					{
						// The subclass's serializer is cast to this serializer type so that its
						// CreateInstance builds the subclass rather than this class.
						global::dratenix.Dsl.PersistentObjectModelHasCommentsSerializer serializer = serializationContext.Directory.GetSerializer(domainClass.Id) as global::dratenix.Dsl.PersistentObjectModelHasCommentsSerializer;
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
				break;
			}
			return element;
		}
	
		/// <summary>
		/// Creates an instance in the passed in partition. Should only derived domain classes, and never abstract domain classes.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Index 0 is the model role and index 1 the comment role, and both start as
			// placeholders because neither role player exists yet when the link element is met.
			global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments = new global::Microsoft.VisualStudio.Modeling.RoleAssignment[2];
			roleAssignments[0] = global::Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(global::dratenix.Dsl.PersistentObjectModelHasComments.PersistentObjectModelDomainRoleId);
			roleAssignments[1] = global::Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(global::dratenix.Dsl.PersistentObjectModelHasComments.CommentDomainRoleId);
			return new global::dratenix.Dsl.PersistentObjectModelHasComments(partition, roleAssignments);
		}
	
		private void ConstructDerivedClassesLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// The comparer matches the culture-sensitive comparison in InternalTryCreateInstance,
			// so lookups agree with the direct tag check.
			this.derivedClasses = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(global::dratenix.Dsl.PersistentObjectModelHasComments.DomainClassId);
			// AllDescendants covers every class derived from this link, at any depth.
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> descendants = domainClass.AllDescendants;
			if (descendants != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo info in descendants)
				{
					global::System.Type domainType = info.ImplementationClass;
					// Abstract classes are skipped because CreateInstance can never build them.
					if (!domainType.IsAbstract)
					{
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(info.Id);
						if (serializer != null)
						{
							string xmlTag = serializer.XmlTagName;
							// Classes whose serializer reports an empty tag are left out, and
							// Dictionary.Add throws ArgumentException if two descendants report
							// the same tag.
							if (!string.IsNullOrEmpty(xmlTag))
							{
								this.derivedClasses.Add(xmlTag, info);
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// No moniker representation of this element
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// The link has no moniker tag or attribute, so a moniker to it cannot be read.
			throw new global::System.NotSupportedException();
		}
	
		private void ConstructDerivedClassMonikersLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// This table uses the same walk over descendants but keys on moniker tags, and it
			// keeps abstract classes, because it only resolves references and builds nothing.
			this.derivedClassMonikers = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(global::dratenix.Dsl.PersistentObjectModelHasComments.DomainClassId);
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> descendants = domainClass.AllDescendants;
			if (descendants != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo info in descendants)
				{
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(info.Id);
					if (serializer != null)
					{
						string monikerTag = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTag))
						{
							this.derivedClassMonikers.Add(monikerTag, info);
						}
					}
				}
			}
		}
		#endregion
	
		#region Methods for serializing
		/// <summary>
		/// Write this element as a moniker
		/// </summary>
		public override void WriteMoniker(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			// Nothing is written; a serialization message about a link that cannot be monikerised
			// is recorded in the context instead.
			global::dratenix.Dsl.dratenixSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, @"PersistentObjectModelHasComments");
		}
	
		/// <summary>
		/// Write an instance
		/// </summary>
		public override void Write(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			// This link cannot be written as a standalone element through this method.
			throw new global::System.NotSupportedException();
		}
	
		/// <summary>
		/// Write properties to Xml
		/// </summary>
		protected override void WritePropertiesAsAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}
	
		/// <summary>
		/// Write embedded elements to Xml
		/// </summary>
		protected override void WriteElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
		}
	
		/// <summary>
		/// Gets the fully-qualified name of the dratenix.Dsl.PersistentObjectModelHasComments for persistence.
		/// </summary>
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
			global::dratenix.Dsl.PersistentObjectModelHasComments domainElement = element as global::dratenix.Dsl.PersistentObjectModelHasComments;
			// The qualified name comes from the model that owns the comment, not from the link.
			global::Microsoft.VisualStudio.Modeling.ModelElement roleElement = domainElement.PersistentObjectModel;
			if (roleElement != null)
			{
				// The serializer for the model's actual class is used, so a derived model class
				// applies its own naming.
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(roleElement.GetDomainClass().Id);
				return serializer.CalculateQualifiedName(directory, roleElement);
			}
	
			// A link whose model role is unset gets an empty name.
			return string.Empty;
		}
	
		/// <summary>
		/// Get the domain qualifier used in a serialized moniker for dratenix.Dsl.PersistentObjectModelHasComments.
		/// </summary>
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
			global::dratenix.Dsl.PersistentObjectModelHasComments domainElement = element as global::dratenix.Dsl.PersistentObjectModelHasComments;
			// The qualifier is taken from the model role player, as in CalculateQualifiedName, so
			// both stay consistent for one link.
			global::Microsoft.VisualStudio.Modeling.ModelElement roleElement = domainElement.PersistentObjectModel;
			if (roleElement != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(roleElement.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, roleElement);
			}
	
			// With no model attached, the qualifier is empty.
			return string.Empty;
		}
		#endregion
	
		#region Instance fields
		/// <summary>
		/// Maps an XML tag to a concrete descendant class; null until first lookup and set back to
		/// null by Reset.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps a moniker tag to a descendant class; it follows the same lazy lifetime and is
		/// cleared by Reset.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;
		#endregion	
	
		#region Computed properties
		/// <summary>
		/// Gets a value indicating whether the the dratenix.Dsl.PersistentObjectModelHasComments is serialized with an Id
		/// </summary>
		public override bool SerializesId
		{
			get
			{
				// No Id is written for this link, and none is expected when it is read.
				return false;
			}
		}
	
		/// <summary>
		/// Gets whether the dratenix.Dsl.PersistentObjectModelHasComments is serialized with the full or abridged monikers
		/// </summary>
		public override bool UsesFullForm
		{
			get
			{
				// False means monikers for this link use the abridged form rather than the full
				// form.
				return false;
			}
		}
		#endregion	
		// dratenix.Dsl.PersistentObjectModelHasCommentsSerializer 'End'
	}

}
