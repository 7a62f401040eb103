/*
 * Builds and caches two lookup lists for the XML serialization behavior: one pairing each domain
 * class id with the serializer type that reads and writes it, and one listing the XML namespaces.
 * Both lists are built lazily on the first get of AllSerializers or AllNamespaces and kept in
 * static fields, so every instance and subclass shares them after that. A subclass adds
 * serializers by overriding CustomSerializerTypes, but that override is read only while the first
 * list is built.
 */
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.UseCases
{
    /// <summary>
	/// The SerializationBehavior class for 'UseCases'
	/// </summary>
	public abstract class UseCasesSerializationBehaviorBase : DomainXmlSerializationBehavior
	{
		/// <summary>
		/// The XML namespace name used for model elements.
		/// </summary>
		public const string DomainModelXmlNamespace = "http://www.brasatix.com/dsltools/Classes";

		#region Privates
		/// <summary>
		/// Static cache shared by all instances and subclasses; it stays null until the first get
		/// of AllSerializers and is not rebuilt afterwards.
		/// </summary>
		private static List<DomainXmlSerializerDirectoryEntry> serializerTypes;
		#endregion

		/// <summary>
		/// Protected constructor, so this class cannot be instantiated directly.
		/// </summary>
		protected UseCasesSerializationBehaviorBase()
		{
		}

		/// <summary>
		/// Custom serializer types. Base returns null.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		protected virtual System.Collections.ObjectModel.ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> CustomSerializerTypes
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return null; }
		}

		/// <summary>
		/// A collection of all serializer types defined for DSL.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public override System.Collections.ObjectModel.ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> AllSerializers
		{
			get
			{
				if (serializerTypes == null)
				{
					// The override is consulted only here, on the first build, so a different
					// value returned later never reaches the cached list.
					System.Collections.ObjectModel.ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> custom = this.CustomSerializerTypes;
					int customLength = (custom != null) ? custom.Count : 0;
					// The 23 is the number of built-in entries added below; for example, with 2
					// custom entries the capacity is 25, so adding every entry needs no resize.
					List<DomainXmlSerializerDirectoryEntry> myList = new List<DomainXmlSerializerDirectoryEntry>(23 + customLength);
					myList.Add(new DomainXmlSerializerDirectoryEntry(NamedElement.DomainClassId, typeof(NamedElementSerializer)));
					myList.Add(new DomainXmlSerializerDirectoryEntry(UseCaseModel.DomainClassId, typeof(UseCaseModelSerializer)));
					myList.Add(new DomainXmlSerializerDirectoryEntry(UseCaseElement.DomainClassId, typeof(UseCaseElementSerializer)));
					myList.Add(new DomainXmlSerializerDirectoryEntry(UseCase.DomainClassId, typeof(UseCaseSerializer)));
					myList.Add(new DomainXmlSerializerDirectoryEntry(Actor.DomainClassId, typeof(ActorSerializer)));
					myList.Add(new DomainXmlSerializerDirectoryEntry(Comment.DomainClassId, typeof(CommentSerializer)));
					myList.Add(new DomainXmlSerializerDirectoryEntry(CommentedElement.DomainClassId, typeof(CommentedElementSerializer)));
					myList.Add(new DomainXmlSerializerDirectoryEntry(ModelHasElements.DomainClassId, typeof(ModelHasElementsSerializer)));
					myList.Add(new DomainXmlSerializerDirectoryEntry(Generalization.DomainClassId, typeof(GeneralizationSerializer)));
					myList.Add(new DomainXmlSerializerDirectoryEntry(Extend.DomainClassId, typeof(ExtendSerializer)));
					myList.Add(new DomainXmlSerializerDirectoryEntry(Include.DomainClassId, typeof(IncludeSerializer)));
					myList.Add(new DomainXmlSerializerDirectoryEntry(Association.DomainClassId, typeof(AssociationSerializer)));
					myList.Add(new DomainXmlSerializerDirectoryEntry(ModelHasComments.DomainClassId, typeof(ModelHasCommentsSerializer)));
					myList.Add(new DomainXmlSerializerDirectoryEntry(CommentSubjects.DomainClassId, typeof(CommentSubjectsSerializer)));
					myList.Add(new DomainXmlSerializerDirectoryEntry(CommentBoxShape.DomainClassId, typeof(CommentBoxShapeSerializer)));
					myList.Add(new DomainXmlSerializerDirectoryEntry(UseCaseShape.DomainClassId, typeof(UseCaseShapeSerializer)));
					myList.Add(new DomainXmlSerializerDirectoryEntry(ActorShape.DomainClassId, typeof(ActorShapeSerializer)));
					myList.Add(new DomainXmlSerializerDirectoryEntry(CommentConnector.DomainClassId, typeof(CommentConnectorSerializer)));
					myList.Add(new DomainXmlSerializerDirectoryEntry(AssociationConnector.DomainClassId, typeof(AssociationConnectorSerializer)));
					myList.Add(new DomainXmlSerializerDirectoryEntry(ExtendLink.DomainClassId, typeof(ExtendLinkSerializer)));
					myList.Add(new DomainXmlSerializerDirectoryEntry(IncludeLink.DomainClassId, typeof(IncludeLinkSerializer)));
					myList.Add(new DomainXmlSerializerDirectoryEntry(GeneralizationLink.DomainClassId, typeof(GeneralizationLinkSerializer)));
					// Maps the diagram class to UseCaseDiagramSerializer, whose TryCreateInstance
					// later asks the directory built from this list for the serializers of derived
					// classes.
					myList.Add(new DomainXmlSerializerDirectoryEntry(UseCaseDiagram.DomainClassId, typeof(UseCaseDiagramSerializer)));

					// Custom entries are appended after all the built-in ones.
					if (customLength > 0)
						myList.AddRange(custom);
					// The field is set only after the list is fully filled, so the null check
					// above stays true until then.
					serializerTypes = myList;
				}
				// Each call returns a new read-only wrapper over the same cached list, so callers
				// cannot add or remove entries through it.
				return serializerTypes.AsReadOnly();
			}
		}

		#region Overrides
		/// <summary>
		/// A collection of all namespaces used by the each serializer
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public override System.Collections.ObjectModel.ReadOnlyCollection<DomainXmlSerializerNamespaceEntry> AllNamespaces
		{
			get
			{
				// Same lazy pattern as AllSerializers: the list is built once and then shared
				// through the static field.
				if (namespaceEntries == null)
				{
					namespaceEntries = new List<DomainXmlSerializerNamespaceEntry>();
					// This literal matches DomainModelXmlNamespace; editing one without the other
					// would make them disagree.
					namespaceEntries.Add(new DomainXmlSerializerNamespaceEntry("http://www.brasatix.com/dsltools/Classes", typeof(UseCasesDomainModel)));
				}
				return namespaceEntries.AsReadOnly();
			}
		}
		/// <summary>
		/// Declared after its use in AllNamespaces, but as a static field it is still shared by
		/// every instance.
		/// </summary>
		private static List<DomainXmlSerializerNamespaceEntry> namespaceEntries;
		#endregion
	}
}
