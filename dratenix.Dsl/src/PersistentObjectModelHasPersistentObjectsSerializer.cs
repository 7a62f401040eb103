/*
 * Reads and writes the XML for the link between a persistent-object model and its persistent
 * objects, on top of the Visual Studio Modeling SDK serialization framework. TryCreateInstance and
 * TryCreateDerivedInstance check the current element's local name against this serializer's tag or
 * against a table of tags for concrete descendant links. CreateInstance then builds a link whose
 * two roles are placeholders. ReadTargetRolePlayer fills the target role by reading one child
 * element as a PersistentObject. Qualified names and moniker qualifiers come from the serializer
 * of the model at the link's source end. Writing the link as its own element and creating a
 * moniker throw, while writing a moniker only reports a message.
 */
namespace dratenix.Dsl
{
	using System;
	using System.Diagnostics;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using Microsoft.VisualStudio.Modeling;
	using System.Xml;
	
	public class PersistentObjectModelHasPersistentObjectsSerializer : DomainRelationshipXmlSerializer
	{
		#region Constructors
		public PersistentObjectModelHasPersistentObjectsSerializer()
		{
		}
		#endregion
		#region Methods
		/// <summary>
		/// Clearing both tables makes the next derived-tag lookup rebuild them from the current
		/// serialization directory instead of reusing tags cached earlier.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			derivedClasses = null;
			derivedClassMonikers = null;
		}
		/// <summary>
		/// Expects the reader on the first child element of the link. It scans sibling elements
		/// until one becomes a PersistentObject, makes it the link's target, lets that object's own
		/// serializer read it, and then stops. Each element that yields no instance is reported as
		/// unexpected and skipped.
		/// </summary>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException(dratenix.Dsl.SerializationMessages.SerializationContextParam);
			}
			if (element == null)
			{
				throw new ArgumentNullException(dratenix.Dsl.SerializationMessages.ElementParam);
			}
			if (reader == null)
			{
				throw new ArgumentNullException(dratenix.Dsl.SerializationMessages.ReaderParam);
			}
			ModelElement instance = null;
			DomainClassXmlSerializer persistentObjectSerializer = serializationContext.Directory.GetSerializer(PersistentObject.DomainClassId);
			// The scan also ends when the context has failed or the reader leaves element content,
			// for example at the link's end tag.
			while (!serializationContext.Result.Failed && (!reader.EOF && reader.NodeType == XmlNodeType.Element))
			{
				instance = persistentObjectSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (instance != null)
				{
					DomainRoleInfo.SetRolePlayer(element as ElementLink, PersistentObjectModelHasPersistentObjects.PersistentObjectDomainRoleId, instance);
					// The serializer is looked up by the created instance's actual domain class,
					// so a derived persistent object is read by its own serializer and not the
					// base one.
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(instance.GetDomainClass().Id);
					serializer.Read(serializationContext, instance, reader);
					// Only one target is taken per link.
					break;
				}
				dratenixSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				SerializationUtilities.Skip(reader);
			}
			// Reached when no element produced an instance, for example when the link has no child
			// elements. The dangling link is reported to the context instead of throwing.
			if (instance == null)
			{
				dratenixSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, dratenix.Dsl.SerializationMessages.PersistentObject);
			}
		}

		#endregion
		#region Serialization Methods
		/// <summary>
		/// Both read overrides defer entirely to the base reader.
		/// </summary>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
		}
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
		}
		#endregion
		#region Create instance
		/// <summary>
		/// Validating here lets InternalTryCreateInstance assume non-null arguments. Passing false
		/// lets the link's own tag match.
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException(dratenix.Dsl.SerializationMessages.SerializationContextParam);
			}
			if (reader == null)
			{
				throw new ArgumentNullException(dratenix.Dsl.SerializationMessages.ReaderParam);
			}
			if (partition == null)
			{
				throw new ArgumentNullException(dratenix.Dsl.SerializationMessages.PartitionParam);
			}

			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}
		/// <summary>
		/// Passing true means an element carrying this serializer's own tag never matches, and only
		/// tags of concrete descendants create a link. The result is null when nothing matched.
		/// </summary>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException(dratenix.Dsl.SerializationMessages.SerializationContextParam);
			}
			if (reader == null)
			{
				throw new ArgumentNullException(dratenix.Dsl.SerializationMessages.ReaderParam);
			}
			if (partition == null)
			{
				throw new ArgumentNullException(dratenix.Dsl.SerializationMessages.PartitionParam);
			}

			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}
		/// <summary>
		/// Returns null without consuming input when the context has failed, the reader is at the
		/// end, or the node is not an element. Example: an element named PersistentObjects with
		/// derivedTypesOnly false creates the base link directly, while any other name is looked up
		/// in derivedClasses.
		/// </summary>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// Uses a current-culture comparison, the same as the comparer of the lookup table.
				if (!derivedTypesOnly && string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// We have to find an instance of the proper derived class to return.
					if (this.derivedClasses == null)
					{
						// Built lazily on the first miss and kept until Reset.
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClass = null;
					if (this.derivedClasses.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						// Creation goes to the serializer registered for the matched descendant,
						// so that class's CreateInstance decides the concrete link type.
						PersistentObjectModelHasPersistentObjectsSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as PersistentObjectModelHasPersistentObjectsSerializer;
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}

			}
			return element;
		}
		/// <summary>
		/// Index 0 holds the model role and index 1 holds the object role. Placeholders let the
		/// link exist before its ends are known, and ReadTargetRolePlayer sets the object end
		/// later.
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			RoleAssignment[] roleAssignments = new RoleAssignment[] { null, null};
			roleAssignments[0] = RoleAssignment.CreatePlaceholderRoleAssignment(PersistentObjectModelHasPersistentObjects.PersistentObjectModelDomainRoleId);
			roleAssignments[1] = RoleAssignment.CreatePlaceholderRoleAssignment(PersistentObjectModelHasPersistentObjects.PersistentObjectDomainRoleId);
			return new PersistentObjectModelHasPersistentObjects(partition, roleAssignments);
		}

		/// <summary>
		/// Maps each concrete descendant's XML tag to its class info. Abstract classes are skipped,
		/// and so are descendants with no serializer or an empty tag. Two descendants with the same
		/// tag would make Add throw.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo thisDomainClass = domainDataDirectory.GetDomainClass(PersistentObjectModelHasPersistentObjects.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> concreteDescendants = thisDomainClass.AllDescendants;
			if (concreteDescendants != null)
			{
				foreach (DomainClassInfo info in concreteDescendants)
				{
					Type implementationClass = info.ImplementationClass;
					if (implementationClass.IsAbstract)
					{
						continue;
					}
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(info.Id);
					if (serializer != null)
					{
						string qualifier = serializer.XmlTagName;
						if (!string.IsNullOrEmpty(qualifier))
						{
							this.derivedClasses.Add(qualifier, info);
						}
					}
				}
			}
		}
		#endregion
		#region Monikerization
		/// <summary>
		/// Moniker creation for this link is refused by throwing NotSupportedException.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			throw new NotSupportedException();
		}
		/// <summary>
		/// Same table shape, keyed by moniker tag, but abstract descendants are not skipped here.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo thisDomainClass = domainDataDirectory.GetDomainClass(PersistentObjectModelHasPersistentObjects.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> concreteDescendants = thisDomainClass.AllDescendants;
			if (concreteDescendants != null)
			{
				foreach (DomainClassInfo info in concreteDescendants)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(info.Id);
					if (serializer != null)
					{
						string qualifier = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(qualifier))
						{
							this.derivedClassMonikers.Add(qualifier, info);
						}
					}
				}
			}
		}

		/// <summary>
		/// Instead of throwing, this records a CannotMonikerizeElement message in the context and
		/// writes nothing.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			dratenixSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, dratenix.Dsl.SerializationMessages.PersistentObject);
		}
		#endregion
		#region Serialize

		/// <summary>
		/// Writing this link as a standalone element throws NotSupportedException.
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			throw new NotSupportedException();
		}
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
		}
		#endregion
		#region Serialization/Monikerization utility methods
		/// <summary>
		/// The link has no qualified name of its own. It returns the one computed by the serializer
		/// of the model at its PersistentObjectModel end, or an empty string when that end is
		/// unset.
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new ArgumentNullException(dratenix.Dsl.SerializationMessages.DirectoryParam);
			}
			if (element == null)
			{
				throw new ArgumentNullException( dratenix.Dsl.SerializationMessages.ElementParam );
			}
			PersistentObjectModelHasPersistentObjects instance = element as PersistentObjectModelHasPersistentObjects;
			ModelElement boundElement = instance.PersistentObjectModel;
			if (boundElement != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(boundElement.GetDomainClass().Id);
				return serializer.CalculateQualifiedName(directory, boundElement);
			}
			return string.Empty;
		}
		/// <summary>
		/// Follows the same delegation to the model's serializer as CalculateQualifiedName, with an
		/// empty string when there is no model.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new ArgumentNullException(dratenix.Dsl.SerializationMessages.DirectoryParam);
			}
			if (element == null)
			{
				throw new ArgumentNullException( dratenix.Dsl.SerializationMessages.ElementParam );
			}
			PersistentObjectModelHasPersistentObjects instance = element as PersistentObjectModelHasPersistentObjects;
			ModelElement boundElement = instance.PersistentObjectModel;
			if (boundElement != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(boundElement.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, boundElement);
			}
			return string.Empty;
		}
		#endregion
		#region SerializationBehavior Accessors
		/// <summary>
		/// This is the tag compared against the reader's local name in InternalTryCreateInstance.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get{ return "PersistentObjects";}
		}
		/// <summary>
		/// An empty moniker tag is skipped wherever ConstructDerivedClassMonikersLookupTable meets
		/// it.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get{ return string.Empty; }
		}
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get{ return string.Empty; }
		}
		/// <summary>
		/// No id is serialized for the link, and UsesFullForm false selects the framework's short
		/// form.
		/// </summary>
		public override bool SerializesId
		{
			get{ return false; }
		}
		public override bool UsesFullForm
		{
			get{ return false; }
		}
		#endregion
		#region Data Members
		/// <summary>
		/// A cache from tag to class for derived links. It is null until first needed and again
		/// after Reset.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// The moniker-tag counterpart, filled only by ConstructDerivedClassMonikersLookupTable and
		/// cleared by Reset.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion
	}
}
