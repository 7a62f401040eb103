/*
 * Registers the XML serializer type for each domain class of the activity model, and ties one XML
 * namespace to the domain model type, so a serializer directory can look both up. The two lists
 * are built on first read into static fields shared by every instance, and a derived class can
 * append entries by overriding CustomSerializerTypes. A sealed subclass with a private constructor
 * is reached only through its Instance property. A moniker resolver, given a store and a
 * serializer directory, asks the serializer of an element's domain class whether the class can be
 * referenced by moniker and what its qualified name is. It sends unresolved, duplicate-link and
 * ambiguous moniker problems to a message helper.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Resources;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// Class to serialize and deserialize dorbevo.Modelling.ActivityDiagram models and diagrams.
	/// </summary>
	public abstract class ActivitySerializationBehaviorBase : DomainXmlSerializationBehavior
	{
		/// <summary>
		/// Holds the same literal that AllNamespaces registers, so a change to one must be made to
		/// the other as well.
		/// </summary>
		public const string DomainModelXmlNamespace = @"http://www.brasatix.com/dsltools/Activity";
		/// <summary>
		/// Static, so it is filled once for the whole process and then reused by every behavior
		/// instance and subclass that reads AllSerializers.
		/// </summary>
		private static List<DomainXmlSerializerDirectoryEntry> serializerTypes;
		/// <summary>
		/// Returns null here, which adds no entries. An override supplies entries to add after the
		/// built-in ones, but it is read only while the shared list is first built, so only the
		/// instance that triggers that build contributes.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		protected virtual ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> CustomSerializerTypes
		{
			[DebuggerStepThrough]
			get
			{
				return null;
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public override ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> AllSerializers
		{
			get
			{
				// Built only on the first read; every later read reuses the same list and never
				// calls CustomSerializerTypes again.
				if (serializerTypes == null)
				{
					ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> customSerializerTypes = this.CustomSerializerTypes;
					// A null custom collection is counted as zero entries, so nothing is appended
					// below.
					int customCount = customSerializerTypes != null ? customSerializerTypes.Count : 0;
					// The list is stored in the static field as soon as it is created, and 30
					// matches the number of built-in entries added below. For example, 2 custom
					// entries give a capacity of 32, so the list never has to grow.
					List<DomainXmlSerializerDirectoryEntry> list = (serializerTypes = new List<DomainXmlSerializerDirectoryEntry>(30 + customCount));
					// Each entry pairs a domain class ID with its serializer type. The directory
					// resolves the serializer for a class by this ID, so a class missing here has
					// no serializer.
					list.Add(new DomainXmlSerializerDirectoryEntry(NamedElement.DomainClassId, typeof(NamedElementSerializer)));
					list.Add(new DomainXmlSerializerDirectoryEntry(FlowGraph.DomainClassId, typeof(FlowGraphSerializer)));
					list.Add(new DomainXmlSerializerDirectoryEntry(FlowElement.DomainClassId, typeof(FlowElementSerializer)));
					list.Add(new DomainXmlSerializerDirectoryEntry(ObjectFlowElement.DomainClassId, typeof(ObjectFlowElementSerializer)));
					list.Add(new DomainXmlSerializerDirectoryEntry(Task.DomainClassId, typeof(TaskSerializer)));
					list.Add(new DomainXmlSerializerDirectoryEntry(StartPoint.DomainClassId, typeof(StartPointSerializer)));
					list.Add(new DomainXmlSerializerDirectoryEntry(EndPoint.DomainClassId, typeof(EndPointSerializer)));
					list.Add(new DomainXmlSerializerDirectoryEntry(MergeBranch.DomainClassId, typeof(MergeBranchSerializer)));
					list.Add(new DomainXmlSerializerDirectoryEntry(Synchronization.DomainClassId, typeof(SynchronizationSerializer)));
					list.Add(new DomainXmlSerializerDirectoryEntry(ObjectInState.DomainClassId, typeof(ObjectInStateSerializer)));
					list.Add(new DomainXmlSerializerDirectoryEntry(Comment.DomainClassId, typeof(CommentSerializer)));
					list.Add(new DomainXmlSerializerDirectoryEntry(Actor.DomainClassId, typeof(ActorSerializer)));
					list.Add(new DomainXmlSerializerDirectoryEntry(Flow.DomainClassId, typeof(FlowSerializer)));
					list.Add(new DomainXmlSerializerDirectoryEntry(FlowGraphHasComments.DomainClassId, typeof(FlowGraphHasCommentsSerializer)));
					list.Add(new DomainXmlSerializerDirectoryEntry(FlowGraphHasActors.DomainClassId, typeof(FlowGraphHasActorsSerializer)));
					list.Add(new DomainXmlSerializerDirectoryEntry(CommentReferencesSubjects.DomainClassId, typeof(CommentReferencesSubjectsSerializer)));
					list.Add(new DomainXmlSerializerDirectoryEntry(ObjectFlow.DomainClassId, typeof(ObjectFlowSerializer)));
					list.Add(new DomainXmlSerializerDirectoryEntry(ActorHasFlowElements.DomainClassId, typeof(ActorHasFlowElementsSerializer)));
					list.Add(new DomainXmlSerializerDirectoryEntry(TaskShape.DomainClassId, typeof(TaskShapeSerializer)));
					list.Add(new DomainXmlSerializerDirectoryEntry(CommentBoxShape.DomainClassId, typeof(CommentBoxShapeSerializer)));
					list.Add(new DomainXmlSerializerDirectoryEntry(MergeBranchShape.DomainClassId, typeof(MergeBranchShapeSerializer)));
					list.Add(new DomainXmlSerializerDirectoryEntry(EndShape.DomainClassId, typeof(EndShapeSerializer)));
					list.Add(new DomainXmlSerializerDirectoryEntry(StartShape.DomainClassId, typeof(StartShapeSerializer)));
					list.Add(new DomainXmlSerializerDirectoryEntry(SyncBarShape.DomainClassId, typeof(SyncBarShapeSerializer)));
					list.Add(new DomainXmlSerializerDirectoryEntry(ObjectShape.DomainClassId, typeof(ObjectShapeSerializer)));
					list.Add(new DomainXmlSerializerDirectoryEntry(ActorSwimLane.DomainClassId, typeof(ActorSwimLaneSerializer)));
					list.Add(new DomainXmlSerializerDirectoryEntry(CommentConnector.DomainClassId, typeof(CommentConnectorSerializer)));
					list.Add(new DomainXmlSerializerDirectoryEntry(FlowConnector.DomainClassId, typeof(FlowConnectorSerializer)));
					list.Add(new DomainXmlSerializerDirectoryEntry(ObjectFlowConnector.DomainClassId, typeof(ObjectFlowConnectorSerializer)));
					list.Add(new DomainXmlSerializerDirectoryEntry(ActivityDiagram.DomainClassId, typeof(ActivityDiagramSerializer)));
					// Custom entries go after all built-in entries, never in place of them.
					if (customCount > 0)
					{
						serializerTypes.AddRange(customSerializerTypes);
					}
				}
				// Each read wraps the same shared list in a new read-only view, so callers cannot
				// add to or remove from it.
				return serializerTypes.AsReadOnly();
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public override ReadOnlyCollection<DomainXmlSerializerNamespaceEntry> AllNamespaces
		{
			get
			{
				// Uses the same build-once pattern as AllSerializers, creating one entry that maps
				// the model namespace to the domain model type.
				if (namespaceEntries == null)
				{
					List<DomainXmlSerializerNamespaceEntry> list = (namespaceEntries = new List<DomainXmlSerializerNamespaceEntry>());
					list.Add(new DomainXmlSerializerNamespaceEntry(@"http://www.brasatix.com/dsltools/Activity", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel)));
				}
				return namespaceEntries.AsReadOnly();
			}
		}
		/// <summary>
		/// A static cache shared by all instances, filled on the first read of AllNamespaces.
		/// </summary>
		private static List<DomainXmlSerializerNamespaceEntry> namespaceEntries;
		/// <summary>
		/// Constructor for behavior.
		/// </summary>
		protected ActivitySerializationBehaviorBase()
		{
		}
	}
}
namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// Class to serialize and deserialize dorbevo.Modelling.ActivityDiagram models and diagrams.
	/// </summary>
	public sealed class ActivitySerializationBehavior : ActivitySerializationBehaviorBase
	{
		/// <summary>
		/// Constructor for behavior.
		/// </summary>
		private ActivitySerializationBehavior()
		{
		}
		#region Static "Instance" property and private reference
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static ActivitySerializationBehavior Instance
		{
			get
			{
				// Created on first access. Because the constructor is private, this property is
				// the only way to obtain the behavior.
				if (instance == null)
				{
					instance = new ActivitySerializationBehavior();
				}
				return instance;
			}
		}
		private static ActivitySerializationBehavior instance;
		#endregion
	}
}
namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// A base moniker resolver class that serializes dorbevo.Modelling.ActivityDiagram models and diagrams.
	/// </summary>
	public class ActivitySerializationBehaviorMonikerResolverBase : SimpleMonikerResolver
	{
		/// <summary>
		/// Used for every serializer lookup. The constructor rejects null, so the field is set from
		/// then on.
		/// </summary>
		private DomainXmlSerializerDirectory directory;
		/// <summary>
		/// Creates a new ActivitySerializationBehaviorMonikerResolver.
		/// </summary>
		/// <param name="store">The relevant Store</param>
		/// <param name="directory">The relevant DomainXmlSerializerDirectory</param>
		public ActivitySerializationBehaviorMonikerResolverBase(Store store, DomainXmlSerializerDirectory directory) : base(store)
		{
			if (directory == null)
			{
				throw new ArgumentNullException(@"directory");
			}
			this.directory = directory;
		}
		/// <summary>
		/// Returns true if a ModelElement of a particular type can
		/// be converted into a moniker.
		/// </summary>
		/// <param name="domainClassInfo">The type in question</param>
		/// <returns>True if moniker is possible</returns>
		protected override bool CanBeMonikerized(DomainClassInfo domainClassInfo)
		{
			// Returns false when the resolver is disposed, has no directory, gets no class info,
			// or finds no serializer for the class. Otherwise the result depends only on whether
			// that serializer has a non-empty MonikerTagName.
			if (IsDisposed)
			{
				return false;
			}
			DomainXmlSerializerDirectory directory = this.directory;
			if (directory == null)
			{
				return false;
			}
			if (domainClassInfo == null)
			{
				return false;
			}
			// Looks up the serializer by the ID of exactly this domain class.
			DomainClassXmlSerializer domainClassXmlSerializer = directory.GetSerializer(domainClassInfo.Id);
			if (domainClassXmlSerializer != null)
			{
				return !string.IsNullOrEmpty(domainClassXmlSerializer.MonikerTagName);
			}
			return false;
		}
		/// <summary>
		/// Calculates the qualified name for a ModelElement
		/// </summary>
		/// <param name="mel">The ModelElement</param>
		/// <returns>The qualified name of the element (e.g. ModelName::FirstChildElement::SecondChildElement)</returns>
		protected override string CalculateQualifiedName(ModelElement mel)
		{
			// Stays empty when the resolver is disposed, the element is null, or no serializer is
			// registered for the element's class.
			string result = string.Empty;
			if (!IsDisposed && directory != null && mel != null)
			{
				result = string.Empty;
				// Uses the element's own runtime domain class, so an element of a derived class is
				// named by the serializer registered for that class.
				DomainClassXmlSerializer serializer = directory.GetSerializer(mel.GetDomainClass().Id);
				if (serializer != null)
				{
					// The serializer builds the name itself and receives the directory so it can
					// look up serializers for other classes as well.
					result = serializer.CalculateQualifiedName(directory, mel);
				}
			}
			return result;
		}
		/// <summary>
		/// Notifies when a moniker cannot be resolved.
		/// </summary>
		/// <param name="serializationResult">The result of the serialization operation</param>
		/// <param name="moniker">The faulty moniker</param>
		protected override void OnUnresolvedMoniker(SerializationResult serializationResult, Moniker moniker)
		{
			// With no result object the problem is dropped silently. Unlike the two handlers
			// below, this handler does not fall back to the base implementation.
			if (serializationResult != null)
			{
				ActivitySerializationBehaviorSerializationMessages.UnresolvedMoniker(serializationResult, moniker);
			}
		}
		/// <summary>
		/// Notifies when a moniker resolves to a duplicate model link.
		/// </summary>
		/// <param name="serializationResult">The result of the serialization operation</param>
		/// <param name="moniker">The moniker in question</param>
		protected override void OnMonikerResolvedToDuplicateLink(SerializationResult serializationResult, Moniker moniker)
		{
			// With a result, the duplicate link is recorded as a message on it. Without one, the
			// base resolver's own handling is used instead.
			if (serializationResult != null)
			{
				ActivitySerializationBehaviorSerializationMessages.MonikerResolvedToDuplicateLink(serializationResult, moniker);
			}
			else
			{
				base.OnMonikerResolvedToDuplicateLink(serializationResult, moniker);
			}
		}
		/// <summary>
		/// Notifies when there are multiple monikers with the same qualified name.
		/// </summary>
		/// <param name="context">The SerializationContext</param>
		/// <param name="moniker">The moniker in question</param>
		/// <param name="element1">First matching model element</param>
		/// <param name="element2">Duplicate model element</param>
		protected override void OnAmbiguousMoniker(SerializationContext context, string moniker, ModelElement element1, ModelElement element2)
		{
			// Follows the same rule as the duplicate-link handler, but keyed on the context: a
			// message is recorded when a context exists, and the base handles the case otherwise.
			if (context != null)
			{
				ActivitySerializationBehaviorSerializationMessages.AmbiguousMoniker(context, moniker, element1, element2);
			}
			else
			{
				base.OnAmbiguousMoniker(context, moniker, element1, element2);
			}
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		protected override string UnresolvedMonikerExceptionMessage
		{
			[DebuggerStepThrough]
			get
			{
				// The text is read from the message helper's resources under this key, so it
				// follows the current UI culture. If the key is absent, ResourceManager.GetString
				// returns null.
				return ActivitySerializationBehaviorSerializationMessages.ResourceManager.GetString(@"UnresolvedMonikerException");
			}
		}
	}
	/// <summary>
	/// Moniker resolver class that serializes dorbevo.Modelling.ActivityDiagram models and diagrams.
	/// </summary>
	public class ActivitySerializationBehaviorMonikerResolver : ActivitySerializationBehaviorMonikerResolverBase
	{
		/// <summary>
		/// Creates a new ActivitySerializationBehaviorMonikerResolver.
		/// </summary>
		/// <param name="store">The relevant Store</param>
		/// <param name="directory">The relevant DomainXmlSerializerDirectory</param>
		public ActivitySerializationBehaviorMonikerResolver(Store store, DomainXmlSerializerDirectory directory) : base(store, directory)
		{
		}
	}
}
