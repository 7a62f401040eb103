/*
 * Defines the embedding relationship that links a ModelClass (the source, which may own any number
 * of operations) to a ClassOperation (the target, which has exactly one owning class) in the
 * Visual Studio modeling store. The constructors pass a partition and role assignments to the
 * ElementLink base. When only a store is given, the partition comes from the store's default for
 * DomainClassId; when a source is given, it comes from the source element. The instance role
 * properties and the static helpers all read or change the store through DomainRoleInfo, keyed by
 * the shared static role-id GUIDs. The attributes make deleting a link delete its operation, and
 * neither role propagates copy.
 */
using System;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;
using DslDiagrams = Microsoft.VisualStudio.Modeling.Diagrams;
namespace dorbevo.Modelling.ClassDiagrams
{
	/// <summary>
	/// ClassHasOperations domain relationship.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("32629ac3-15e4-43ad-ba21-a9c72591e9b4")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ClassHasOperations.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.ClassHasOperations.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel))]
	[global::System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.DomainRelationship(IsEmbedding=true)]
	public class ClassHasOperations : Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor
		/// <summary>
		/// ClassHasOperations domain relationship constructor.
		/// </summary>
		public ClassHasOperations(global::dorbevo.Modelling.ClassDiagrams.ModelClass source, global::dorbevo.Modelling.ClassDiagrams.ClassOperation target)
			: base(source == null ? null : source.Partition, new Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations.ModelClassDomainRoleId, source), new Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations.OperationDomainRoleId, target))
		{
		}

		/// <summary>
		/// ClassHasOperations domain relationship constructor.
		/// </summary>
		public ClassHasOperations(Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(store, roleAssignments, null)
		{
		}
		/// <summary>
		/// ClassHasOperations domain relationship constructor.
		/// </summary>
		public ClassHasOperations(Microsoft.VisualStudio.Modeling.Store store, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base((store == null ? null : store.DefaultPartitionForClass(ClassHasOperations.DomainClassId)), roleAssignments, propertyAssignments)
		{
		}
		
		/// <summary>
		/// ClassHasOperations domain relationship constructor.
		/// </summary>
		public ClassHasOperations(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// ClassHasOperations domain relationship constructor.
		/// </summary>
		public ClassHasOperations(Microsoft.VisualStudio.Modeling.Partition partition, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion // Constructor
		#region DomainRole properties
		/// <summary>
		/// Returns the source role
		/// Domain Role: ModelClass
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("055128c0-bc6e-4acb-ad2b-e21702e3aa5c")]
		[Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName="Operations", PropagatesCopy= Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity= global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ClassHasOperations/ModelClass.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.ClassHasOperations/ModelClass.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.ClassDiagrams.ModelClass ModelClass
		{
			// The getter asks the store for whichever element plays the ModelClass role on this
			// link and casts it to ModelClass, so it always shows the current store state rather
			// than a cached field.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return (global::dorbevo.Modelling.ClassDiagrams.ModelClass)Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations.ModelClassDomainRoleId);
			}
			// The setter re-points this existing link at another class instead of creating a new
			// link. As with any change to the modeling store, it has to run inside a store
			// transaction.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// The cast to ModelElement matches the SetRolePlayer signature; the role id picks
				// which end of the link is replaced.
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations.ModelClassDomainRoleId, (Microsoft.VisualStudio.Modeling.ModelElement)value);
			}
		}

		/// <summary>
		/// GetModelClass is a convenience method for navigating the model binding for the domain model.
		/// Domain Role: ModelClass
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ClassDiagrams.ModelClass GetModelClass(global::dorbevo.Modelling.ClassDiagrams.ClassOperation element)
		{
			// This navigates from the operation end, so it passes OperationDomainRoleId, the role
			// the given element plays, not the role of the element it returns. The 'as' cast gives
			// null instead of throwing when the linked element is not a ModelClass.
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, OperationDomainRoleId) as global::dorbevo.Modelling.ClassDiagrams.ModelClass;
		}

		/// <summary>
		/// SetModelClass is a convenience method for navigating the model binding for the domain model.
		/// Domain Role: ModelClass
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetModelClass(global::dorbevo.Modelling.ClassDiagrams.ClassOperation element, global::dorbevo.Modelling.ClassDiagrams.ModelClass newModelClass)
		{
			// This sets the owner through the operation's role. Because that role has multiplicity
			// One, the operation's link to its current class is the one changed, which moves the
			// operation to newModelClass rather than adding a second owner.
			Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, OperationDomainRoleId, newModelClass);
		}
		/// <summary>
		/// Returns the target role
		/// Domain Role: Operation
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("61644aae-a4e1-48c3-aade-87be8d56c4ce")]
		[Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName="ModelClass", PropagatesDelete=true, PropagatesCopy= Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity= global::Microsoft.VisualStudio.Modeling.Multiplicity.One)]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ClassHasOperations/Operation.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.ClassHasOperations/Operation.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.ClassDiagrams.ClassOperation Operation
		{
			// The getter reads the element playing the Operation role on this link, looked up by
			// OperationDomainRoleId in the same way as the ModelClass getter.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The explicit cast assumes the role player is a ClassOperation, which is the type
				// this role is declared for.
				return (global::dorbevo.Modelling.ClassDiagrams.ClassOperation)Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations.OperationDomainRoleId);
			}
			// The setter swaps the operation on this link while keeping the same owning class;
			// like other store changes, it needs an open transaction.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations.OperationDomainRoleId, (Microsoft.VisualStudio.Modeling.ModelElement)value);
			}
		}

		/// <summary>
		/// GetOperations enumerates all navigable domain instances along the ClassHasOperations domain relationship.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ClassOperation> GetOperations(global::dorbevo.Modelling.ClassDiagrams.ModelClass element)
		{
			// This starts from the class and uses the ModelClass role id, so it returns every
			// operation the class owns. The result is a LinkedElementCollection built over the
			// links in the store, not a separate array, and it is empty when the class has no
			// operations.
			return Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ClassOperation>, global::dorbevo.Modelling.ClassDiagrams.ClassOperation>(element, global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations.ModelClassDomainRoleId);
		}
		
		#endregion // DomainRole properties
		#region GetLinks
		/// <summary>
		/// GetLinksToOperations enumerates all links along the ClassHasOperations domain relationship for a specified source.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations> GetLinksToOperations(global::dorbevo.Modelling.ClassDiagrams.ModelClass modelClassInstance)
		{
			// Unlike GetOperations, this returns the link objects themselves, which is useful when
			// the caller needs the relationship instance, for example to delete it. It returns an
			// empty collection for a class with no operations.
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<dorbevo.Modelling.ClassDiagrams.ClassHasOperations>(modelClassInstance, dorbevo.Modelling.ClassDiagrams.ClassHasOperations.ModelClassDomainRoleId);
		}
		/// <summary>
		/// GetLinkToModelClass returns the ClassHasOperations link for a specified target instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations GetLinkToModelClass(global::dorbevo.Modelling.ClassDiagrams.ClassOperation operationInstance)
		{
			// This queries the links in which the given operation plays the Operation role. With
			// multiplicity One on that role, the list is expected to hold at most one link.
			System.Collections.Generic.IList<dorbevo.Modelling.ClassDiagrams.ClassHasOperations> link = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<dorbevo.Modelling.ClassDiagrams.ClassHasOperations>(operationInstance, dorbevo.Modelling.ClassDiagrams.ClassHasOperations.OperationDomainRoleId);
			// An operation with no owning link gives null instead of an index error; otherwise the
			// first (and normally only) link is returned. For example, a count of 0 returns null,
			// and a count of 1 returns link[0].
			return (link.Count == 0) ? null : link[0];
		}
		/// <summary>
		/// GetLinks enumerates all links between a specified source and target instances.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations> GetLinks(global::dorbevo.Modelling.ClassDiagrams.ModelClass source, global::dorbevo.Modelling.ClassDiagrams.ClassOperation target)
		{
			// Matches are copied into a new list, so the returned read-only collection is a
			// snapshot that does not change when links are added later.
			System.Collections.Generic.List<dorbevo.Modelling.ClassDiagrams.ClassHasOperations> links = new System.Collections.Generic.List<dorbevo.Modelling.ClassDiagrams.ClassHasOperations>();
			// Only the source's outgoing links are scanned, so the cost grows with the number of
			// operations on that class, not with the size of the whole store.
			foreach (dorbevo.Modelling.ClassDiagrams.ClassHasOperations link in Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<dorbevo.Modelling.ClassDiagrams.ClassHasOperations>(source, dorbevo.Modelling.ClassDiagrams.ClassHasOperations.ModelClassDomainRoleId))
			{
				// Equals is called on target, so target must not be null. Each link's Operation
				// getter goes back to the store for the current role player.
				if (target.Equals(link.Operation))
					links.Add(link);
			}
			// The result is empty when the source owns no link to target. Because the operation
			// can have only one owner, a match normally yields exactly one entry.
			return links.AsReadOnly();
		}
		/// <summary>
		/// GetLink returns the ClassHasOperations link between a specified source and target instances.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations GetLink(global::dorbevo.Modelling.ClassDiagrams.ModelClass source, global::dorbevo.Modelling.ClassDiagrams.ClassOperation target)
		{
			// This scans the same links as GetLinks but stops at the first match instead of
			// collecting them all.
			foreach (dorbevo.Modelling.ClassDiagrams.ClassHasOperations link in Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<dorbevo.Modelling.ClassDiagrams.ClassHasOperations>(source, dorbevo.Modelling.ClassDiagrams.ClassHasOperations.ModelClassDomainRoleId))
			{
				// As in GetLinks, a null target would fail here, because Equals is called on it.
				if (target.Equals(link.Operation))
				{
					// Returning early skips the remaining links. For a class with 10 operations
					// whose third is target, only 3 links are checked.
					return link;
				}
			}
			// Null here means that target is not owned by source, whether it belongs to another
			// class or has no owner at all.
			return null;
		}
		#endregion // GetLinks
		#region DomainRoleId fields
		/// <summary>
		/// DomainRole ModelClass  Domain Role Id.
		/// </summary>
		public static readonly System.Guid ModelClassDomainRoleId = new System.Guid(0x055128c0, 0xbc6e, 0x4acb, 0xad, 0x2b, 0xe2, 0x17, 0x02, 0xe3, 0xaa, 0x5c);
		/// <summary>
		/// DomainRole Operation  Domain Role Id.
		/// </summary>
		public static readonly System.Guid OperationDomainRoleId = new System.Guid(0x61644aae, 0xa4e1, 0x48c3, 0xaa, 0xde, 0x87, 0xbe, 0x8d, 0x56, 0xc4, 0xce);
		/// <summary>
		/// Domain Class ClassHasOperations Id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x32629ac3, 0x15e4, 0x43ad, 0xba, 0x21, 0xa9, 0xc7, 0x25, 0x91, 0xe9, 0xb4);
		#endregion // DomainRoleId fields
	}
}
