namespace dorbevo.Modelling.Components
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing.Design;
    using Microsoft.VisualStudio.Modeling;
    using Microsoft.VisualStudio.Modeling.Design;
    using Microsoft.VisualStudio.Modeling.Diagrams;

	/// <summary>
	/// ComponentModelHasComponents represents the relationship between ComponentModel.Components and Component.ComponentModel.
	/// </summary>
	[DescriptionResource("dorbevo.Modelling.Components.ComponentModelHasComponents.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("dorbevo.Modelling.Components.ComponentModelHasComponents.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DomainObjectId("dc8cff04-a228-4f68-a4aa-7fdada06038d")]
	[CLSCompliant(true)]
	[DomainRelationship(IsEmbedding=true)]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel))]
	public class ComponentModelHasComponents : ElementLink
	{
		#region Fields and constructors

		/// <summary>
		/// ComponentModelHasComponents domain class Id.
		///  The link is embedding so that when cloning an
		///  Component model element will clone the ComponentModelHasComponents link
		///  and all the Component elements connected to a source ComponentModel.Components
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0xdc8cff04, 0xa228, 0x4f68, 0xa4, 0xaa, 0x7f, 0xda, 0xda, 0x06, 0x03, 0x8d);

		/// <summary>
		/// ComponentModelHasComponents.ComponentModel domain role Id.
		/// </summary>
		public static readonly Guid ComponentModelDomainRoleId = new Guid(0x3df38ff6, 0x49a9, 0x4d86, 0x92, 0x8c, 0x24, 0x46, 0xc3, 0x13, 0x59, 0x01);

		/// <summary>
		/// ComponentModelHasComponents.Component domain role Id.
		/// </summary>
		public static readonly Guid ComponentDomainRoleId = new Guid(0x470a04d9, 0xcd50, 0x49ec, 0x97, 0xd8, 0xff, 0xf3, 0x81, 0x01, 0x25, 0x5c);

		/// <summary>
		/// Initializes a new instance of ComponentModelHasComponents for a new link that will be loaded into the specified Partition.
		///  Note that links are added in an initialized state, as opposed to nodes, which
		///  are added in an uninitialized state.
		/// </summary>
		public ComponentModelHasComponents(ComponentModel source, Component target)
			: base(source == null ? null : source.Partition, new RoleAssignment[] { new RoleAssignment(ComponentModelDomainRoleId, source), new RoleAssignment(ComponentDomainRoleId, target) }, null )
		{
		}
		/// <summary>
		/// Initializes a new instance of ComponentModelHasComponents with a new or existing element(s) in the specified Store, in order to load, merge, or clone an object.
		/// </summary>
		/// <param name="store">The Store controlling this element.</param>
		/// <param name="roleAssignments">An array of RoleAssignment structures.</param>
		public ComponentModelHasComponents(Store store, params RoleAssignment[] roleAssignments)
			: base(store == null ? null : store.DefaultPartitionForClass(ComponentModelHasComponents.DomainClassId), roleAssignments, null )
		{
		}

		/// <summary>
		/// Initializes a new instance of ComponentModelHasComponents with a new or existing element(s) in the specified Store, in order to load, merge, or clone an object.
		/// </summary>
		/// <param name="store">The Store controlling this element.</param>
		/// <param name="roleAssignments">An array of RoleAssignment structures.</param>
		/// <param name="propertyAssignments">An array of PropertyAssignment structures.</param>
		public ComponentModelHasComponents(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(store == null ? null : store.DefaultPartitionForClass(ComponentModelHasComponents.DomainClassId), roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of ComponentModelHasComponents with a new or existing element(s) in the specified Partition, in order to load, merge, or clone an object.
		/// </summary>
		/// <param name="partition">The Partition controlling this element.</param>
		/// <param name="roleAssignments">An array of RoleAssignment structures.</param>
		public ComponentModelHasComponents(Partition partition, params RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of ComponentModelHasComponents with a new or existing element(s) in the specified Partition, in order to load, merge, or clone an object.
		/// </summary>
		/// <param name="partition">The Partition controlling this element.</param>
		/// <param name="roleAssignments">An array of RoleAssignment structures.</param>
		/// <param name="propertyAssignments">An array of PropertyAssignment structures.</param>
		public ComponentModelHasComponents(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		#endregion
		
		#region Source/Target role properties- SourceDomainRole, TargetDomainRole, Source, Target

		#region ComponentModel domain role

		/// <summary>
		/// ComponentModelHasComponents.ComponentModel domain role accessor method.
		/// </summary>
		/// <value>
		/// Type: <see cref="ComponentModel"/>
		/// </value>
		#region DomainRoleAttribute

		[DomainRole(DomainRoleOrder.Source, PropertyName = "Components", PropertyDisplayNameKey = "dorbevo.Modelling.Components.ComponentModelHasComponents/ComponentModel.PropertyDisplayName", PropagatesCopy = PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = Multiplicity.ZeroMany)]
		[DomainObjectId("3df38ff6-49a9-4d86-928c-2446c3135901")]
		#endregion
		[DisplayNameResource("dorbevo.Modelling.Components.ComponentModelHasComponents/ComponentModel.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.Components.ComponentModelHasComponents/ComponentModel.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		public virtual ComponentModel ComponentModel
		{
			[DebuggerStepThrough]
			get
			{
				// The explicit cast throws if the stored role player is not a ComponentModel,
				// whereas GetComponentModel returns null in that case.
				return (ComponentModel)DomainRoleInfo.GetRolePlayer(this, ComponentModelHasComponents.ComponentModelDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				// Reassigning the source moves this same link to another model rather than
				// creating a new one. Like any store change, it must run inside a transaction.
				DomainRoleInfo.SetRolePlayer(this, ComponentModelHasComponents.ComponentModelDomainRoleId, value);
			}
		}
		[DebuggerStepThrough]
		public static ComponentModel GetComponentModel(Component element)
		{
			// Walks from the component across its single link to the owning model. It returns null
			// when the component has no owner yet, and the "as" cast also gives null if the other
			// role player is not a ComponentModel.
			return DomainRoleInfo.GetLinkedElement(element, ComponentModelHasComponents.ComponentDomainRoleId) as ComponentModel;
		}
		[DebuggerStepThrough]
		public static void SetComponentModel(Component element, ComponentModel newComponentModel)
		{
			// Replaces the component's owner by relinking it. Passing null removes the link, which
			// leaves the component unowned, even though the One multiplicity expects an owner.
			DomainRoleInfo.SetLinkedElement(element, ComponentModelHasComponents.ComponentDomainRoleId, newComponentModel);
		}
		#endregion

		#region Component domain role

		/// <summary>
		/// ComponentModelHasComponents.Component domain role accessor method.
		/// </summary>
		/// <value>
		/// Type: <see cref="Component"/>
		/// </value>
		/// <remarks>
		/// Role Component has propagating delete semantics.
		/// For example, if you delete a model element that plays this role,
		/// then the link to it is also deleted.
		/// </remarks>
		#region DomainRoleAttribute

		[DomainRole(DomainRoleOrder.Target, PropertyName = "ComponentModel", PropertyDisplayNameKey = "dorbevo.Modelling.Components.ComponentModelHasComponents/Component.PropertyDisplayName", PropagatesDelete = true, PropagatesCopy = PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = Multiplicity.One)]
		[DomainObjectId("470a04d9-cd50-49ec-97d8-fff38101255c")]
		#endregion
		[DisplayNameResource("dorbevo.Modelling.Components.ComponentModelHasComponents/Component.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.Components.ComponentModelHasComponents/Component.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		public virtual Component Component
		{
			[DebuggerStepThrough]
			get
			{
				return (Component)DomainRoleInfo.GetRolePlayer(this, ComponentModelHasComponents.ComponentDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				// Moving the link to another component leaves the previous component without an
				// owner. The One multiplicity on this role expects every component to have exactly
				// one owner.
				DomainRoleInfo.SetRolePlayer(this, ComponentModelHasComponents.ComponentDomainRoleId, value);
			}
		}
		[DebuggerStepThrough]
		public static LinkedElementCollection<Component> GetComponents(ComponentModel element)
		{
			// The returned collection is live. Adding a Component to it creates a
			// ComponentModelHasComponents link, and removing one deletes the link. Because the
			// relationship is embedding and the Component role propagates delete, that removal
			// also deletes the Component itself.
			return ModelElement.GetRoleCollection<LinkedElementCollection<Component>, Component>(element, ComponentModelHasComponents.ComponentModelDomainRoleId);
		}
		[DebuggerStepThrough]
		public static ReadOnlyCollection<ComponentModelHasComponents> GetLinksToComponents(ComponentModel componentModelInstance)
		{
			// Returns the link objects themselves, one per owned component, in the same order as
			// GetComponents.
			return DomainRoleInfo.GetElementLinks<ComponentModelHasComponents>(componentModelInstance, ComponentModelHasComponents.ComponentModelDomainRoleId);
		}
		[DebuggerStepThrough]
		public static ComponentModelHasComponents GetLinkToComponentModel(Component componentInstance)
		{
			// The Component role has multiplicity One, so a component plays it in at most one
			// link. The list is therefore empty or has one entry, and an orphan component yields
			// null rather than an exception.
			IList<ComponentModelHasComponents> links = DomainRoleInfo.GetElementLinks<ComponentModelHasComponents>(componentInstance, ComponentModelHasComponents.ComponentDomainRoleId);
			return links.Count != 0 ? links[0] : null;
		}
		[DebuggerStepThrough]
		public static ReadOnlyCollection<ComponentModelHasComponents> GetLinks(ComponentModel source, Component target)
		{
			// Collects every matching link rather than stopping at the first, then hands it back
			// read-only so callers cannot change the list.
			List<ComponentModelHasComponents> links = new List<ComponentModelHasComponents>();
			IList<ComponentModelHasComponents> possibleLinks = DomainRoleInfo.GetElementLinks<ComponentModelHasComponents>(source, ComponentModelHasComponents.ComponentModelDomainRoleId);
			foreach (var link in possibleLinks)
			{
				// Filters the model's outgoing links by their target component. The target's own
				// Equals is used, so a null target throws NullReferenceException as soon as the
				// model has at least one link; with no links the result is empty and target is
				// never read.
				if (target.Equals(link.Component))
				{
					links.Add(link);	// add this link to list since it matches the criteria
				}
			}
			return links.AsReadOnly();
		}
		[DebuggerStepThrough]
		public static ComponentModelHasComponents GetLink(ComponentModel source, Component target)
		{
			// Returns the first link whose Component equals target, or null when none does.
			// Because Component has multiplicity One, a component can be linked to at most one
			// model, so at most one link here should match. A null target throws on the first
			// link, while an empty collection returns null without ever touching target.
			IList<ComponentModelHasComponents> possibleLinks = DomainRoleInfo.GetElementLinks<ComponentModelHasComponents>(source, ComponentModelHasComponents.ComponentModelDomainRoleId);
			foreach (var link in possibleLinks)
			{
				if (target.Equals(link.Component))
				{
					return link;	// return first link that matches the criteria
				}
			}
			return null;
		}
		#endregion

		#endregion
	}
}
