using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using System;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.Diagnostics;

namespace dorbevo.Modelling.ClassDiagrams
{
	/// <summary>
	/// DomainRelationship InterfaceHasOperation
	/// </summary>
	[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DomainObjectId("d7a0e701-824e-4e1d-b27c-c6d27e9e41ac")]
	[DomainRelationship(IsEmbedding=true)]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel))]
	[CLSCompliant(true)]
	public class InterfaceHasOperation : ElementLink
	{
		#region Constructors, domain class Id
		/// <summary>
		/// InterfaceHasOperation domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xd7a0e701U, 0x824e, 0x4e1d, 0xb2, 0x7c, 0xc6, 0xd2, 0x7e, 0x9e, 0x41, 0xac);
		/// <summary>
		/// Initializes a new instance of <see cref="InterfaceHasOperation"/>.
		/// </summary>
		/// <param name="source"><see cref="ModelInterface"/> that plays the Interface role.</param>
		/// <param name="target"><see cref="InterfaceOperation"/> that plays the Operation role.</param>
		public InterfaceHasOperation(global::dorbevo.Modelling.ClassDiagrams.ModelInterface source, global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation target) : 
				base((source != null ? source.Partition : null), new RoleAssignment[] { new RoleAssignment(InterfaceDomainRoleId, source), new RoleAssignment(OperationDomainRoleId, target) }, null)
		{
		}
		/// <summary>
		/// Initializes a new instance of <see cref="InterfaceHasOperation"/>.
		/// </summary>
		/// <param name="store">The <see cref="Store"/> in which to create the ModelElement instance.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public InterfaceHasOperation(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : 
				this((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), roleAssignments, (global::Microsoft.VisualStudio.Modeling.PropertyAssignment[])(null))
		{
		}
		/// <summary>
		/// Initializes a new instance of <see cref="InterfaceHasOperation"/>.
		/// </summary>
		/// <param name="store">The <see cref="Store"/> in which to create the ModelElement instance.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the ModelElement instance has been created.</param>
		public InterfaceHasOperation(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				this((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), roleAssignments, propertyAssignments)
		{
		}
		/// <summary>
		/// Initializes a new instance of <see cref="InterfaceHasOperation"/>.
		/// </summary>
		/// <param name="partition">The <see cref="Partition"/> in which to create the ModelElement instance.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public InterfaceHasOperation(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : 
				this(partition, roleAssignments, null)
		{
		}
		/// <summary>
		/// Initializes a new instance of <see cref="InterfaceHasOperation"/>.
		/// </summary>
		/// <param name="partition">The <see cref="Partition"/> in which to create the ModelElement instance.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the ModelElement instance has been created.</param>
		public InterfaceHasOperation(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
		#region 域Roleプロパティ
		/// <summary>
		/// Interface domain role Id.
		/// </summary>
		public static readonly global::System.Guid InterfaceDomainRoleId = new global::System.Guid(0x8885ec51U, 0x0737, 0x4956, 0xa7, 0xe7, 0x7b, 0x3c, 0x14, 0xf1, 0xf9, 0x41);
		
		/// <summary>
		/// Returns the role player of the Interface domain role. This role links a ModelInterface instance
		/// with zero or more InterfaceOperation instances.
		/// </summary>
		[DomainRole(DomainRoleOrder.Source, PropertyName="Operations", PropagatesCopy=PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[DescriptionResource("dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation/Interface.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation/Interface.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[DomainObjectId("8885ec51-0737-4956-a7e7-7b3c14f1f941")]
		public virtual global::dorbevo.Modelling.ClassDiagrams.ModelInterface Interface
		{
			// DebuggerStepThrough keeps the debugger from stepping into these thin wrappers over
			// DomainRoleInfo.
			[DebuggerStepThrough()]
			get
			{
				// The cast assumes the Interface role player is always a ModelInterface; the role
				// id ties this property to the attribute declared above.
				return ((global::dorbevo.Modelling.ClassDiagrams.ModelInterface)(DomainRoleInfo.GetRolePlayer(this, InterfaceDomainRoleId)));
			}
			// Setting a role player changes the model, so it must run inside a store transaction
			// like any other edit.
			[DebuggerStepThrough()]
			set
			{
				// Reassigning the source moves this link, and with it the operation, under a
				// different interface.
				DomainRoleInfo.SetRolePlayer(this, InterfaceDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Gets the ModelInterface that owns the given InterfaceOperation.
		/// </summary>
		/// <param name="element">The operation.</param>
		/// <returns>The owning ModelInterface, null if there is none.</returns>
		[DebuggerStepThrough()]
		public static global::dorbevo.Modelling.ClassDiagrams.ModelInterface GetInterface(global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation element)
		{
			// The lookup walks from the operation's side of the link; null comes back when the
			// operation has no owning interface.
			return DomainRoleInfo.GetLinkedElement(element, OperationDomainRoleId) as global::dorbevo.Modelling.ClassDiagrams.ModelInterface;
		}
		
		/// <summary>
		/// Sets the ModelInterface that owns the given InterfaceOperation.
		/// </summary>
		/// <param name="element">The operation.</param>
		/// <param name="newInterface">The new owning ModelInterface.</param>
		[DebuggerStepThrough()]
		public static void SetInterface(global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation element, global::dorbevo.Modelling.ClassDiagrams.ModelInterface newInterface)
		{
			// Moving an operation to another interface goes through the framework, which replaces
			// the existing link because the Operation role allows only one; callers are expected
			// to be inside a store transaction as for any model change.
			DomainRoleInfo.SetLinkedElement(element, OperationDomainRoleId, newInterface);
		}
		
		/// <summary>
		/// Operation domain role Id.
		/// </summary>
		public static readonly global::System.Guid OperationDomainRoleId = new global::System.Guid(0x12a15f6bU, 0xe16f, 0x40e2, 0x83, 0x9c, 0x25, 0x8d, 0xcf, 0x74, 0x0b, 0x23);
		
		/// <summary>
		/// Returns the role player of the Operation domain role. Deleting the interface deletes the operation.
		/// </summary>
		[DomainRole(DomainRoleOrder.Target, PropertyName="Interface", PropagatesDelete=true, PropagatesCopy=PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.One)]
		[DescriptionResource("dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation/Operation.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation/Operation.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[DomainObjectId("12a15f6b-e16f-40e2-839c-258dcf740b23")]
		public virtual global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation Operation
		{
			// The Operation role has PropagatesDelete set, so deleting the interface also deletes
			// each operation reached through this link.
			[DebuggerStepThrough()]
			get
			{
				// The cast assumes the Operation role player is always an InterfaceOperation.
				return ((global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation)(DomainRoleInfo.GetRolePlayer(this, OperationDomainRoleId)));
			}
			// Copy is not propagated on either role, so copying an interface does not carry its
			// operations along through this relationship.
			[DebuggerStepThrough()]
			set
			{
				// Replacing the target detaches the previous operation from this link; because the
				// Interface role on the operation side has multiplicity One, that operation is
				// left without an owner until relinked.
				DomainRoleInfo.SetRolePlayer(this, OperationDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Returns the InterfaceOperation instances owned by the given ModelInterface.
		/// </summary>
		/// <param name="element">Source of the link.</param>
		/// <returns>LinkedElementCollection containing InterfaceOperation instances.</returns>
		[DebuggerStepThrough()]
		public static Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation> GetOperations(global::dorbevo.Modelling.ClassDiagrams.ModelInterface element)
		{
			// The returned collection is live: adding to or removing from it creates or deletes
			// InterfaceHasOperation links rather than changing a detached copy.
			return Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<Microsoft.VisualStudio.Modeling.LinkedElementCollection<dorbevo.Modelling.ClassDiagrams.InterfaceOperation>, dorbevo.Modelling.ClassDiagrams.InterfaceOperation>(element, InterfaceDomainRoleId);
		}
		
		/// <summary>
		/// Returns zero or more instances of InterfaceHasOperation that relate passed in instance of 
		/// the ModelInterface to InterfaceOperation instances by the Interface role.
		/// </summary>
		/// <param name="interfaceInstance">The link source</param>
		/// <returns>ReadOnlyCollection containing InterfaceHasOperation instances, empty ReadOnlyCollection if no links are found.</returns>
		[DebuggerStepThrough()]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<InterfaceHasOperation> GetLinksToOperations(global::dorbevo.Modelling.ClassDiagrams.ModelInterface interfaceInstance)
		{
			// Returns the link objects themselves, useful when link identity matters; for the
			// operations alone GetOperations is simpler.
			return DomainRoleInfo.GetElementLinks<InterfaceHasOperation>(interfaceInstance, InterfaceDomainRoleId);
		}
		
		/// <summary>
		/// Returns the InterfaceHasOperation link that relates this InterfaceOperation 
		/// to its ModelInterface by the Operation role.
		/// </summary>
		/// <param name="operationInstance">The link target</param>
		/// <returns>InterfaceHasOperation instance, null if no link is found.</returns>
		[DebuggerStepThrough()]
		public static InterfaceHasOperation GetLinkToInterface(global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation operationInstance)
		{
			// An operation's Operation role has multiplicity One, so at most one link is expected
			// here; an operation not yet attached to an interface yields an empty collection and
			// therefore null.
			System.Collections.ObjectModel.ReadOnlyCollection<dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation> elementLinks = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation>(operationInstance, OperationDomainRoleId);
			// An empty collection is the normal case for an operation created but not yet
			// embedded.
			if ((elementLinks.Count == 0))
			{
				return null;
			}
			else
			{
				// Only the first link is returned; with multiplicity One there should be no others
				// to lose.
				return elementLinks[0];
			}
		}
		
		/// <summary>
		/// Retrieve the links between source and target.
		/// </summary>
		/// <param name="source">dorbevo.Modelling.ClassDiagrams.ModelInterface instance that plays the Interface role.</param>
		/// <param name="target">dorbevo.Modelling.ClassDiagrams.InterfaceOperation instance that plays the Operation role.</param>
		/// <returns>ReadOnlyCollection containing InterfaceHasOperation instances, empty ReadOnlyCollection if no links are found.</returns>
		[DebuggerStepThrough()]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation> GetLinks(global::dorbevo.Modelling.ClassDiagrams.ModelInterface source, global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation target)
		{
			// A fresh list is filled and wrapped, so the returned collection does not reflect
			// later changes to the source's links.
			System.Collections.Generic.List<dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation> result = new System.Collections.Generic.List<InterfaceHasOperation>();
			// Links are read from the Interface side, so the cost grows with the number of
			// operations on source rather than with the links of target.
			System.Collections.ObjectModel.ReadOnlyCollection<InterfaceHasOperation> links = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<InterfaceHasOperation>(source, InterfaceDomainRoleId);
			System.Collections.Generic.IEnumerator<dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation> enumerator = links.GetEnumerator();
			try
			{
				// The loop stops at the end of the source's links; duplicate links to the same
				// target would all be collected.
				while (enumerator.MoveNext())
				{
					InterfaceHasOperation link = enumerator.Current;
					// target is dereferenced before any link is compared, so a null target throws
					// NullReferenceException whenever source has at least one link, and returns an
					// empty result when it has none.
					if (target.Equals(link.Operation))
					{
						result.Add(link);
					}
				}
			}
			finally
			{
				// The enumerator is disposed in finally so it is released even when Equals or the
				// Operation getter throws during the walk.
				if (enumerator != null)
				{
					enumerator.Dispose();
				}
			}
			// An empty read-only collection, not null, is returned when nothing matches.
			return result.AsReadOnly();
		}
		
		/// <summary>
		/// Retrieve the link between source and target.
		/// </summary>
		/// <param name="source">dorbevo.Modelling.ClassDiagrams.ModelInterface instance that plays the Interface role.</param>
		/// <param name="target">dorbevo.Modelling.ClassDiagrams.InterfaceOperation instance that plays the Operation role.</param>
		/// <returns>InterfaceHasOperation instance, null if link does not exist.</returns>
		[DebuggerStepThrough()]
		public static InterfaceHasOperation GetLink(global::dorbevo.Modelling.ClassDiagrams.ModelInterface source, global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation target)
		{
			System.Collections.ObjectModel.ReadOnlyCollection<InterfaceHasOperation> links = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<InterfaceHasOperation>(source, InterfaceDomainRoleId);
			System.Collections.Generic.IEnumerator<dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation> enumerator = links.GetEnumerator();
			InterfaceHasOperation link;
			try
			{
				// The loop exits early on the first match, so a later duplicate link is never
				// seen.
				while (enumerator.MoveNext())
				{
					link = enumerator.Current;
					// As in GetLinks, a null target throws only if source has links to walk; with
					// no links the method returns null without touching target.
					if (target.Equals(link.Operation))
					{
						// Returns the first matching link in the source's link order; GetLinks is
						// the variant that collects every match.
						return link;
					}
				}
			}
			finally
			{
				if (enumerator != null)
				{
					enumerator.Dispose();
				}
			}
			// Reached when source has no links or none of them points at target.
			return null;
		}
		#endregion
	}
}
