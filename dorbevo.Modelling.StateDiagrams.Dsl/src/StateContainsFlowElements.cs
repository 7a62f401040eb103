using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.StateDiagrams
{
	#region StateContainsFlowElements relationship

	#region StateContainsFlowElements domain relationship class

	/// <summary>
	/// Implements DomainRelationship StateContainsFlowElements.
	/// </summary>
	[DomainModelOwner(typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel))]
	[DomainObjectId("4a969ad6-ccf8-4a8a-828c-95b14f4658a5")]
	[CLSCompliant(true)]
	[DomainRelationship]
	[DisplayNameResource("dorbevo.Modelling.StateDiagrams.StateContainsFlowElements.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.StateDiagrams.StateContainsFlowElements.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	public class StateContainsFlowElements : ElementLink
	{
		#region Constructor, domain properties and links

		/// <summary>
		/// StateContainsFlowElements domain relationship id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0x4a969ad6,0xccf8,0x4a8a,0x82,0x8c,0x95,0xb1,0x4f,0x46,0x58,0xa5);

		/// <summary>
		/// StateContainsFlowElements domain role 'State'.
		/// </summary>
		public static readonly Guid StateDomainRoleId = new Guid(0xd879c02d,0x9c72,0x49ea,0x99,0xd2,0xe4,0x39,0xc6,0x0d,0x0d,0xed);

		/// <summary>
		/// StateContainsFlowElements domain role 'FlowElement'.
		/// </summary>
		public static readonly Guid FlowElementDomainRoleId = new Guid(0x508cf414,0xdb11,0x4db9,0xb3,0x6f,0x0d,0xa5,0x2f,0x6e,0x15,0xb2);

		/// <summary>
		/// Creates new StateContainsFlowElements relationship and relates given instances.
		/// </summary>
		public StateContainsFlowElements(State source, FlowElement target)
			: base(source != null ? source.Partition : null, new RoleAssignment[] { new RoleAssignment(StateDomainRoleId, source), new RoleAssignment(FlowElementDomainRoleId, target) }, null) { }

		/// <summary>
		/// Creates new StateContainsFlowElements relationship in the given Store.
		/// ClassId is automatically provided by overriden DefaultPartitionForClass.
		/// </summary>
		public StateContainsFlowElements(Store store, params RoleAssignment[] roleAssignments)
			: base(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, roleAssignments, null) { }

		/// <summary>
		/// Creates new StateContainsFlowElements relationship in given Store.
		/// ClassId is automatically provided by overriden DefaultPartitionForClass.
		/// </summary>
		public StateContainsFlowElements(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, roleAssignments, propertyAssignments) { }

		/// <summary>
		/// Creates new StateContainsFlowElements relationship in the given partition.
		/// </summary>
		public StateContainsFlowElements(Partition partition, params RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null) { }

		/// <summary>
		/// Creates new StateContainsFlowElements relationship in the given partition.
		/// </summary>
		public StateContainsFlowElements(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments) { }

		/// <summary>
		/// DomainRole 'State', pointing to domain class State.
		/// </summary>
		[DomainObjectId("d879c02d-9c72-49ea-99d2-e439c60d0ded")]
		[DomainRole(DomainRoleOrder.Source,
			PropertyDisplayNameKey = "dorbevo.Modelling.StateDiagrams.StateContainsFlowElements/State.PropertyDisplayName",
			PropertyName = "Children",
			PropagatesCopy = PropagatesCopyOption.DoNotPropagateCopy,
			Multiplicity = Multiplicity.ZeroMany)]
		[DisplayNameResource("dorbevo.Modelling.StateDiagrams.StateContainsFlowElements/State.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.StateDiagrams.StateContainsFlowElements/State.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		public virtual State State
		{
			// DebuggerStepThrough makes the debugger step over these accessors, so breakpoints
			// inside them are skipped while stepping.
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// An explicit cast, unlike GetParent's "as": a role player that is not a State
				// throws InvalidCastException instead of giving null.
				return (State)DomainRoleInfo.GetRolePlayer(this, StateDomainRoleId);
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, StateDomainRoleId, value);
			}
		}

		/// <summary>
		/// Retrieves the first 'StateContainsFlowElements' instance that targets the given element as its 'FlowElement'.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static State GetParent(FlowElement element)
		{
			// "as" gives null both when no link exists and when the linked element is not a State.
			// Because the FlowElement role allows at most one link, the "first" link is the only
			// one.
			return DomainRoleInfo.GetLinkedElement(element, FlowElementDomainRoleId) as State;
		}

		/// <summary>
		/// Sets the given instance of State as the source of the first relationship of type StateContainsFlowElements targetting the given target.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static void SetParent(FlowElement element, State newState)
		{
			// The element is reached through its FlowElement role, so the State side's children
			// change only through the link this call sets.
			DomainRoleInfo.SetLinkedElement(element, FlowElementDomainRoleId, newState);
		}

		/// <summary>
		/// DomainRole 'FlowElement', pointing to domain class FlowElement.
		/// </summary>
		[DomainObjectId("508cf414-db11-4db9-b36f-0da52f6e15b2")]
		[DomainRole(DomainRoleOrder.Target,
			PropertyDisplayNameKey = "dorbevo.Modelling.StateDiagrams.StateContainsFlowElements/FlowElement.PropertyDisplayName",
			PropertyName = "Parent",
			PropagatesCopy = PropagatesCopyOption.DoNotPropagateCopy,
			Multiplicity = Multiplicity.ZeroOne)]
		[ReadOnly(true)]
		[DisplayNameResource("dorbevo.Modelling.StateDiagrams.StateContainsFlowElements/FlowElement.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.StateDiagrams.StateContainsFlowElements/FlowElement.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		public virtual FlowElement FlowElement
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// An explicit cast: a role player that is not a FlowElement throws instead of
				// giving null.
				return (FlowElement)DomainRoleInfo.GetRolePlayer(this, FlowElementDomainRoleId);
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, FlowElementDomainRoleId, value);
			}
		}

		/// <summary>
		/// Returns collection of all instances of FlowElement targetted as 'FlowElement' by relationships 'StateContainsFlowElements' where this element is 'State'.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static LinkedElementCollection<FlowElement> GetChildren(State element)
		{
			// The lookup starts from the State role, so a State with no children gives an empty
			// collection.
			return ModelElement.GetRoleCollection<LinkedElementCollection<FlowElement>, FlowElement>(element, StateDomainRoleId);
		}

		/// <summary>
		/// Returns collection of all relationships 'StateContainsFlowElements' where instance is 'State'.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static ReadOnlyCollection<StateContainsFlowElements> GetLinksToChildren(State stateInstance)
		{
			// The State role is ZeroMany, so the result can hold any number of links, including
			// none.
			return DomainRoleInfo.GetElementLinks<StateContainsFlowElements>(stateInstance, StateDomainRoleId);
		}

		/// <summary>
		/// Returns the first 'StateContainsFlowElements' relationship instance that targets the given instance via 'FlowElement' role.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static StateContainsFlowElements GetLinkToParent(FlowElement flowElementInstance)
		{
			ReadOnlyCollection<StateContainsFlowElements> links = DomainRoleInfo.GetElementLinks<StateContainsFlowElements>(flowElementInstance, FlowElementDomainRoleId);
			// The FlowElement role's ZeroOne multiplicity allows at most one link. An empty result
			// gives null rather than an exception.
			return links.Count == 0 ? null : links[0];
		}

		/// <summary>
		/// Returns collection of all relationships StateContainsFlowElements where the given instance is 'State' and the second given instance is 'FlowElement'.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static ReadOnlyCollection<StateContainsFlowElements> GetLinks(State source, FlowElement target)
		{
			// A fresh list is built on each call, so the returned read-only view does not follow
			// later link changes.
			List<StateContainsFlowElements> ar = new List<StateContainsFlowElements>();
			// Only this source's links are scanned, so the cost grows with the number of children,
			// not with the store size.
			foreach (StateContainsFlowElements link in DomainRoleInfo.GetElementLinks<StateContainsFlowElements>(source, StateDomainRoleId))
			{
				// target is dereferenced here, so a null target throws NullReferenceException
				// whenever the source has at least one link.
				if (target.Equals(link.FlowElement))
				{
					ar.Add(link);
				}
			}
			// This holds more than one entry only when several links join the same pair, and it is
			// empty when none do.
			return ar.AsReadOnly();
		}

		/// <summary>
		/// Returns the first relationship StateContainsFlowElements where the given instance is 'State' and the second given instance is 'FlowElement'.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static StateContainsFlowElements GetLink(State source, FlowElement target)
		{
			// The first match in the source's link order wins. The loop stops there instead of
			// collecting all matches.
			foreach (StateContainsFlowElements link in DomainRoleInfo.GetElementLinks<StateContainsFlowElements>(source, StateDomainRoleId))
			{
				// As in GetLinks, target must not be null once there is a link to compare against.
				if (target.Equals(link.FlowElement))
				{
					return link;
				}
			}
			// Reached both when the source has no links and when none of them points at target.
			return null;
		}

		#endregion
	}

	#endregion // StateContainsFlowElements domain relationship class

	#endregion // StateContainsFlowElements relationship
}
