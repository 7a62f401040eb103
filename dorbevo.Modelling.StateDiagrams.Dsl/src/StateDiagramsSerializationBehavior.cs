namespace dorbevo.Modelling.StateDiagrams
{
	#region Imports

	using System;
	using System.Diagnostics;

	using System.Collections.Generic;
	using System.Collections.ObjectModel;

	using Microsoft.VisualStudio.Modeling;
	
	#endregion

	#region StateDiagramsSerializationBehaviorBase

	/// <summary>
	/// StateDiagramsSerializationBehaviorBase
	/// </summary>
	public abstract class StateDiagramsSerializationBehaviorBase : DomainXmlSerializationBehavior
	{
		/// <summary>Attribute holding the file format version.</summary>
		public const string VersionAttributeName = "dslVersion";

		#region Constants
		public const string DomainModelXmlNamespace = "http://www.statemodels.example/dsltools/State";
		#endregion

		#region Methods

		#region Constructors

		/// <summary>
		/// Creates an instance of this serializer behavior class.
		/// </summary>
		protected StateDiagramsSerializationBehaviorBase() : base()
		{
		}

		#endregion

		#endregion

		#region Properties

		/// <summary>
		/// Returns null here, which AllSerializers treats as zero custom entries; a derived class
		/// can return extra directory entries to append after the built-in ones.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		protected virtual ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> CustomSerializerTypes
		{
			[DebuggerStepThrough]
			get { return null; }
		}

		#endregion

		#region Fields

		private static List< DomainXmlSerializerDirectoryEntry > serializerTypes;

		#endregion

		#region AllSerializers

		/// <summary>
		/// Gets a set of DomainXmlSerializerDirectoryEntries that are enumerated when constructing
		/// the Serializer state for a new store.  The base class will return the serializers
		/// for the domain model and the embedded domain models.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public override ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> AllSerializers 
		{ 
			get 
			{ 
				// The list is built once per process and then shared by every instance and store,
				// so CustomSerializerTypes is read only on the first call; an override that
				// changes its result later has no effect. The null check and fill are not locked,
				// so two threads calling this at the same time can each build a list.
				if (serializerTypes == null)
				{
					ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> customSerializerTypes = this.CustomSerializerTypes;
					int customCount = customSerializerTypes != null ? customSerializerTypes.Count : 0;
					// 25 is the count of built-in entries added below; keep it in step when adding
					// or removing one, or the list will simply grow past its initial capacity.
					serializerTypes = new List<DomainXmlSerializerDirectoryEntry>(25 + customCount);
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(NamedElement.DomainClassId, typeof(NamedElementSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(StateGraph.DomainClassId, typeof(StateGraphSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(FlowElement.DomainClassId, typeof(FlowElementSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(State.DomainClassId, typeof(StateSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(StartPoint.DomainClassId, typeof(StartPointSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(EndPoint.DomainClassId, typeof(EndPointSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Synchronization.DomainClassId, typeof(SynchronizationSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Comment.DomainClassId, typeof(CommentSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ConditionState.DomainClassId, typeof(ConditionStateSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Flow.DomainClassId, typeof(FlowSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(StateGraphHasComments.DomainClassId, typeof(StateGraphHasCommentsSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(CommentReferencesSubjects.DomainClassId, typeof(CommentReferencesSubjectsSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(StateGraphHasFlowElements.DomainClassId, typeof(StateGraphHasFlowElementsSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(StateContainsFlowElements.DomainClassId, typeof(StateContainsFlowElementsSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(StateShapeBase.DomainClassId, typeof(StateShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(CommentBoxShapeBase.DomainClassId, typeof(CommentBoxShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(EndShape.DomainClassId, typeof(EndShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(StartShape.DomainClassId, typeof(StartShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(SyncBarShape.DomainClassId, typeof(SyncBarShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(AbstractGeometryShape.DomainClassId, typeof(AbstractGeometryShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(AbstractImageShape.DomainClassId, typeof(AbstractImageShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ConditionStateShape.DomainClassId, typeof(ConditionStateShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(CommentConnector.DomainClassId, typeof(CommentConnectorSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(FlowConnectorBase.DomainClassId, typeof(FlowConnectorSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(StateDiagram.DomainClassId, typeof(StateDiagramSerializer)));
					// A null or empty custom collection adds nothing, so the result then holds
					// only the built-in entries.
					if (customCount > 0)
					{
						serializerTypes.AddRange(customSerializerTypes);
					}
				}
				// Callers get a read-only wrapper over the shared list, so they cannot add entries
				// to it.
				return serializerTypes.AsReadOnly();
			} 
		}
		#endregion

		#region Fields

		private static List<DomainXmlSerializerNamespaceEntry> namespaceEntries;
		#endregion

		#region AllNamespaces

		/// <summary>
		/// Gets a set of DomainXmlSerializerNamespaces to use for the prefix and namespace
		/// to output within the xml.  The base class will return the serializers
		/// for the root namespaces and schema information.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public override ReadOnlyCollection<DomainXmlSerializerNamespaceEntry> AllNamespaces 
		{ 
			get 
			{ 
				// Built once and shared by all instances, like the serializer list, and with the
				// same lack of locking.
				if (namespaceEntries == null)
				{
					namespaceEntries = new List<DomainXmlSerializerNamespaceEntry>();
					namespaceEntries.Add(new DomainXmlSerializerNamespaceEntry(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel.DslNamespace, typeof(StateDiagramsDomainModel)));
				}
				return namespaceEntries.AsReadOnly();
			} 
		}
		#endregion
	}
	#endregion
	#region StateDiagramsSerializationBehavior

	/// <summary>
	/// StateDiagramsSerializationBehavior
	/// </summary>
	public sealed class StateDiagramsSerializationBehavior : StateDiagramsSerializationBehaviorBase
	{
		#region Properties

		#region Instance
		private static StateDiagramsSerializationBehavior instance;

		/// <summary>
		/// Gets the single shared instance of the serialization behavior.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static StateDiagramsSerializationBehavior Instance
		{
			get
			{
				// Lazily created with no lock; concurrent first calls may each create an instance,
				// and only the last assignment is kept.
				if (instance == null)
				{
					instance = new StateDiagramsSerializationBehavior();
				}
				return instance;
			}
		}
		#endregion
		#endregion

		#region Methods

		#region Constructors

		#region StateDiagramsSerializationBehavior

		/// <summary>
		/// Creates the behavior.
		/// </summary>
		private StateDiagramsSerializationBehavior() : base()
		{
		}
		#endregion

		#endregion

		#endregion
	}
	#endregion
	#region StateDiagramsSerializationBehaviorMonikerResolverBase

	/// <summary>
	/// MonikerResolver that provides a simple qualified name/element resolution
	/// based on the LocalId of an element and its metaclass.
	/// </summary>
	public class StateDiagramsSerializationBehaviorMonikerResolverBase : SimpleMonikerResolver
	{
		#region Fields

		private DomainXmlSerializerDirectory directory;

		#endregion

		#region Methods

		#region Constructors

		/// <summary>
		/// Creates a new MonikerResolver. Please see class documentation
		/// regarding object lifetime.
		/// </summary>
		/// <param name="store">The store to resolve monikers in.</param>
		/// <param name="directory">The serializer instance directory.</param>
		public StateDiagramsSerializationBehaviorMonikerResolverBase(Store store, DomainXmlSerializerDirectory directory) : base(store)
		{
			// The directory is required because CanBeMonikerized and CalculateQualifiedName look
			// up each element's serializer in it.
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			this.directory = directory;
		}
		#endregion

		#region CanBeMonikerized

		/// <summary>
		/// Determines whether the metaclass id is monikerized or not. 
		/// </summary>
		/// <param name="domainClassInfo">The metaclass to determine.</param>
		/// <returns><see langword="true" /> if the element can be monikerized. <see langword="false" />. Otherwise.</returns>
		protected override bool CanBeMonikerized(DomainClassInfo domainClassInfo)
		{
			// After disposal no class is treated as monikerized.
			if (this.IsDisposed || this.directory == null)
			{
				return false;
			}
			if (domainClassInfo != null)
			{
				DomainClassXmlSerializer serializer = this.directory.GetSerializer(domainClassInfo.Id);
				if (serializer != null)
				{
					// A class is monikerized only when it has a serializer with a non-empty
					// moniker tag name; classes without a serializer are never monikerized.
					return !string.IsNullOrEmpty(serializer.MonikerTagName);
				}
			}
			return false; 
		}
		#endregion

	
		#region CalculateQualifiedName

		/// <summary>
		/// Calculates the qualified name for the element.
		/// </summary>
		/// <param name="mel">The element to resolve</param>
		/// <returns>The qualified name which has been calculated.</returns>
		protected override string CalculateQualifiedName(ModelElement mel)
		{
			// Returns an empty name, rather than throwing, when disposed, when there is no
			// directory or when the element is null.
			if (this.IsDisposed || this.directory == null || mel == null)
			{
				return string.Empty;
			}
			string qualifiedName = string.Empty;
			// The lookup uses the element's own domain class id, so an element whose exact class
			// has no serializer entry also gets an empty name.
			DomainClassXmlSerializer serializer = this.directory.GetSerializer(mel.GetDomainClass().Id);
			if (serializer != null)
			{
				qualifiedName = serializer.CalculateQualifiedName(directory, mel);
			}
			return qualifiedName;
		}
		#endregion
		#endregion
		#region OnUnresolvedMoniker

		/// <summary>
		/// Adds a message when the provided moniker blew up during deserialization.
		/// </summary>
		/// <param name="serializationResult">SerializationResult store during the serialization.</param>
		/// <param name="moniker">Failing moniker.</param>
		protected override void OnUnresolvedMoniker(SerializationResult serializationResult, Moniker moniker)
		{
			// With no result object there is nowhere to log, so the unresolved moniker is ignored
			// here.
			if (serializationResult != null)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.UnresolvedMoniker(serializationResult, moniker);
			}
		}
		#endregion

		#region OnMonikerResolvedToDuplicateLink

		/// <summary>
		/// Called when an element under processing has a moniker matching another link in the model, which is an error.
		/// </summary>
		/// <param name="serializationResult">Indicates place where sequencing errors should be logged to</param>
		/// <param name="moniker">The moniker string for the affected element</param>
		protected override void OnMonikerResolvedToDuplicateLink(SerializationResult serializationResult, Moniker moniker)
		{
			// The message is logged first, and then the base handling still runs, whether or not a
			// result object was passed.
			if (serializationResult != null)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.MonikerResolvedToDuplicateLink(serializationResult, moniker);
			}
			base.OnMonikerResolvedToDuplicateLink(serializationResult, moniker);
		}
		#endregion

		#region OnAmbiguousMoniker

		/// <summary>
		/// Adds a message when two elements have the same Moniker and requests
		/// a user to change the Moniker value.
		/// </summary>
		/// <param name="context">Serialization context.</param>
		/// <param name="moniker">Moniker value which causes an ambiguity.</param>
		/// <param name="element1">First element which causes an ambiguity.</param>
		/// <param name="element2">Second element which causes an ambiguity.</param>
		protected override void OnAmbiguousMoniker(SerializationContext context, string moniker, ModelElement element1, ModelElement element2)
		{
			// The message is logged only when a context is given; the base handling runs in either
			// case.
			if (context != null)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.AmbiguousMoniker(context, moniker, element1, element2);
			}
			base.OnAmbiguousMoniker(context, moniker, element1, element2);
		}
		#endregion

		#region UnresolvedMonikerExceptionMessage

		/// <summary>
		/// The text is read from the messages resource manager on every get, under the
		/// "UnresolvedMonikerException" key.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		protected override string UnresolvedMonikerExceptionMessage
		{
			[DebuggerStepThrough]
			get { return StateDiagramsSerializationBehaviorSerializationMessages.ResourceManager.GetString("UnresolvedMonikerException"); }
		}
		#endregion
	}
	#endregion
	#region StateDiagramsSerializationBehaviorMonikerResolver

	/// <summary>
	/// MonikerResolver that provides a simple qualified name/element resolution
	/// based on the LocalId of an element and its metaclass.
	/// </summary>
	public class StateDiagramsSerializationBehaviorMonikerResolver : StateDiagramsSerializationBehaviorMonikerResolverBase
	{
		#region Methods

		#region Constructors

		/// <summary>
		/// Creates a new MonikerResolver. Please see class documentation
		/// regarding object lifetime.
		/// </summary>
		/// <param name="store">The store to resolve monikers in.</param>
		/// <param name="directory">The serializer instance directory.</param>
		public StateDiagramsSerializationBehaviorMonikerResolver(Store store, DomainXmlSerializerDirectory directory) : base(store, directory)
		{
		}
		#endregion
		#endregion
	}
	#endregion
}
