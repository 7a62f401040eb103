namespace dorbevo.Modelling.Components {
    #region Designer Code

	using System;
	using System.ComponentModel;
    using System.Collections.Generic;
    using Microsoft.VisualStudio.Modeling;
    using Microsoft.VisualStudio.Modeling.Design;


    /// <summary>
    /// DomainRelationship ComponentHasPorts.
    /// </summary>
	[DisplayNameResource("dorbevo.Modelling.Components.ComponentHasPorts.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.Components.ComponentHasPorts.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DomainObjectId("acbef5cf-79bc-49fb-800a-d29e39dc9314")]
	[DomainRelationship(IsEmbedding=true)]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel))]
	[CLSCompliant(true)]
    public class ComponentHasPorts : ElementLink {
		#region Constructor, domain class Id
		
		/// <summary>
		/// ComponentHasPorts domain class Id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0xacbef5cfU, 0x79bc, 0x49fb, 0x80, 0x0a, 0xd2, 0x9e, 0x39, 0xdc, 0x93, 0x14);

		/// <summary>
		/// ComponentHasPorts domain relationship constructor.
		/// </summary>
		/// <param name="source">Component instance to be used as the source of the ComponentHasPorts instance.</param>
		/// <param name="target">ComponentPort instance to be used as the target of the ComponentHasPorts instance.</param>
		public ComponentHasPorts(global::dorbevo.Modelling.Components.Component source, global::dorbevo.Modelling.Components.ComponentPort target) : 
				base(source == null ? null : source.Partition, new RoleAssignment[] { new RoleAssignment(global::dorbevo.Modelling.Components.ComponentHasPorts.ComponentDomainRoleId, source), new RoleAssignment(global::dorbevo.Modelling.Components.ComponentHasPorts.PortDomainRoleId, target) }, null) {
		}
		
		/// <summary>
		/// ComponentHasPorts domain relationship constructor.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public ComponentHasPorts(Store store, params RoleAssignment[] roleAssignments) : 
				this((store == null ? null : store.DefaultPartitionForClass(DomainClassId)), roleAssignments) {
		}
		
		/// <summary>
		/// ComponentHasPorts domain relationship constructor.
		/// </summary>
		/// <param name="store">Store where the instance is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new instance.</param>
		/// <param name="propertyAssignments">List of domain property id and value pairs to set once the instance is created.</param>
		public ComponentHasPorts(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : 
				this((store == null ? null : store.DefaultPartitionForClass(DomainClassId)), roleAssignments, propertyAssignments) {
		}
		
		/// <summary>
		/// ComponentHasPorts domain relationship constructor.
		/// </summary>
		/// <param name="partition">Partition where the instance is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new instance.</param>
		public ComponentHasPorts(Partition partition, params RoleAssignment[] roleAssignments) : 
				base(partition, roleAssignments, null) {
		}
		
		/// <summary>
		/// ComponentHasPorts domain relationship constructor.
		/// </summary>
		/// <param name="partition">Partition where the instance is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new instance.</param>
		/// <param name="propertyAssignments">List of domain property id and value pairs to set once the instance is created.</param>
		public ComponentHasPorts(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : 
				base(partition, roleAssignments, propertyAssignments) {
		}
		#endregion
		
		#region Domain Role 'Component'
		/// <summary>
		/// DomainRole Component Id.
		/// </summary>
		public static readonly System.Guid ComponentDomainRoleId = new System.Guid(0xfd071474U, 0xbfb6, 0x4d27, 0x98, 0x20, 0x46, 0x13, 0x6a, 0x9e, 0xa4, 0x4e);

		/// <summary>
		/// Gets or sets linked Component instance for Component role.
		/// </summary>
		[DisplayNameResource("dorbevo.Modelling.Components.ComponentHasPorts/Component.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.Components.ComponentHasPorts/Component.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Source, PropertyName="Ports", PropertyDisplayNameKey="dorbevo.Modelling.Components.ComponentHasPorts/Component.PropertyDisplayName", PropagatesCopy=PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=Multiplicity.ZeroMany)]
		[DomainObjectId("fd071474-bfb6-4d27-9820-46136a9ea44e")]
		public virtual global::dorbevo.Modelling.Components.Component Component {
			// The step-through attribute makes the debugger skip over these thin wrappers around
			// DomainRoleInfo.
			[System.Diagnostics.DebuggerStepThrough]
			get {
				// Reads the element playing the source role of this link; the cast would fail if a
				// non-Component element were ever assigned to that role.
				return (global::dorbevo.Modelling.Components.Component)(DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.Components.ComponentHasPorts.ComponentDomainRoleId));
			}
			// The step-through attribute makes the debugger skip over these thin wrappers around
			// DomainRoleInfo.
			[System.Diagnostics.DebuggerStepThrough]
			set {
				// Replacing the source moves this port to another component, so the port keeps
				// exactly one owner instead of being duplicated.
				DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.Components.ComponentHasPorts.ComponentDomainRoleId, value);
			}
		}

		/// <summary>
		/// Static getter for Component role.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.Components.Component GetComponent(global::dorbevo.Modelling.Components.ComponentPort element) {
			// A port is found from its own side via PortDomainRoleId, which returns the element at
			// the opposite end, the owning component; the "as" cast yields null when the port has
			// no link or the element is not a Component.
			return DomainRoleInfo.GetLinkedElement(element, global::dorbevo.Modelling.Components.ComponentHasPorts.PortDomainRoleId) as global::dorbevo.Modelling.Components.Component;
		}

		/// <summary>
		/// Static setter for Component role.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static void SetComponent(global::dorbevo.Modelling.Components.ComponentPort element, global::dorbevo.Modelling.Components.Component newComponent) {
			// Keyed on the port's role, so this re-parents the port to newComponent; because the
			// Port role has multiplicity One, the port ends up linked to at most one component.
			DomainRoleInfo.SetLinkedElement(element, global::dorbevo.Modelling.Components.ComponentHasPorts.PortDomainRoleId, newComponent);
		}
		#endregion
		
		#region Domain Role 'Port'
		/// <summary>
		/// DomainRole Port Id.
		/// </summary>
		public static readonly System.Guid PortDomainRoleId = new System.Guid(0x2c6eacb5U, 0x24f5, 0x4f4e, 0xb1, 0xe3, 0xac, 0x79, 0x50, 0x45, 0xa7, 0x99);

		/// <summary>
		/// Gets or sets linked ComponentPort instance for Port role.
		/// </summary>
		[DisplayNameResource("dorbevo.Modelling.Components.ComponentHasPorts/Port.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.Components.ComponentHasPorts/Port.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Target, PropertyName="Component", PropertyDisplayNameKey="dorbevo.Modelling.Components.ComponentHasPorts/Port.PropertyDisplayName", PropagatesDelete=true, PropagatesCopy=PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=Multiplicity.One)]
		[DomainObjectId("2c6eacb5-24f5-4f4e-b1e3-ac795045a799")]
		public virtual global::dorbevo.Modelling.Components.ComponentPort Port {
			// The step-through attribute makes the debugger skip over these thin wrappers around
			// DomainRoleInfo.
			[System.Diagnostics.DebuggerStepThrough]
			get {
				// Reads the target role player; since the relationship is embedding, this port
				// lives only as long as this link and its component.
				return (global::dorbevo.Modelling.Components.ComponentPort)(DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.Components.ComponentHasPorts.PortDomainRoleId));
			}
			// The step-through attribute makes the debugger skip over these thin wrappers around
			// DomainRoleInfo.
			[System.Diagnostics.DebuggerStepThrough]
			set {
				// Pointing the link at another port changes which port is embedded; the port that
				// was dropped loses its only owner.
				DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.Components.ComponentHasPorts.PortDomainRoleId, value);
			}
		}
		#endregion
		
		#region LinkedElements getters
		/// <summary>
		/// Gets a LinkedElementCollection of ComponentPort instances related to ComponentHasPorts classes through ComponentHasPorts.Component role.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static LinkedElementCollection<global::dorbevo.Modelling.Components.ComponentPort> GetPorts(global::dorbevo.Modelling.Components.Component element) {
			// Returns the live collection of ports owned by the component; adding a port to it
			// creates an embedding link, and removing one deletes the link, which in turn deletes
			// the port because the Port role propagates delete.
			return GetRoleCollection<LinkedElementCollection<global::dorbevo.Modelling.Components.ComponentPort>, ComponentPort>(element, global::dorbevo.Modelling.Components.ComponentHasPorts.ComponentDomainRoleId);
		}
		#endregion
    
		#region ElementLinks getters
		/// <summary>
		/// Gets all links of type "ComponentHasPorts" where "Component" plays the role of the source.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.Components.ComponentHasPorts> GetLinksToPorts(global::dorbevo.Modelling.Components.Component componentInstance) {
			// Yields the link objects rather than the ports, for callers that need to work on the
			// relationship itself, such as deleting a link or reading its role players.
			return DomainRoleInfo.GetElementLinks<ComponentHasPorts>(componentInstance, global::dorbevo.Modelling.Components.ComponentHasPorts.ComponentDomainRoleId);
		}
		
		/// <summary>
		/// Gets an instance of type "ComponentHasPorts" where "Port" plays the role of the target.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.Components.ComponentHasPorts GetLinkToComponent(global::dorbevo.Modelling.Components.ComponentPort portInstance) {
			// Links are looked up from the port's side, so finding the owner never needs a scan
			// over all components.
			System.Collections.Generic.IList<ComponentHasPorts> links = DomainRoleInfo.GetElementLinks<ComponentHasPorts>(portInstance, global::dorbevo.Modelling.Components.ComponentHasPorts.PortDomainRoleId);
			// The Port role has multiplicity One, so a port has at most one such link; an
			// unparented port yields an empty list, and null is returned instead of indexing into
			// it.
			return ((links.Count == 0) ? (null) : (links[0]));
		}
    
		/// <summary>
		/// Get all instances of the ComponentHasPorts_ElementLink elementlink that exist between a given pair of instances.
		/// </summary>
		/// <param name="source">The Component that plays the role of the source of the ComponentHasPorts_ElementLink</param>
		/// <param name="target">The ComponentPort that plays the role of the target of the ComponentHasPorts_ElementLink</param>
		/// <returns>An list containing all instances of the relationship implemented by the ComponentHasPorts_ElementLink from the given source to the given target.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.Components.ComponentHasPorts> GetLinks(global::dorbevo.Modelling.Components.Component source, global::dorbevo.Modelling.Components.ComponentPort target) {
			// Gathers every link from source whose Port equals target; since a port belongs to one
			// component only, the result normally holds zero or one link.
			System.Collections.Generic.List<ComponentHasPorts> links = new System.Collections.Generic.List<ComponentHasPorts>();
			System.Collections.Generic.IList<ComponentHasPorts> tempLinks = DomainRoleInfo.GetElementLinks<ComponentHasPorts>(source, global::dorbevo.Modelling.Components.ComponentHasPorts.ComponentDomainRoleId);
			foreach (ComponentHasPorts link in tempLinks) {
				// The call is made on target, so a null target throws here once source has at
				// least one link; with no links the loop never runs and the null goes unnoticed.
				if (target.Equals(link.Port)) {
					links.Add(link);
				}
			}
			
			// The list is wrapped read-only so callers cannot add or remove links through it; the
			// store changes only through link creation and deletion.
			return links.AsReadOnly();
		}
		
		/// <summary>
		/// Get the instance of the ComponentHasPorts_ElementLink elementlink that exist between a given pair of instances.
		/// </summary>
		/// <param name="source">The Component that plays the role of the source of the ComponentHasPorts_ElementLink</param>
		/// <param name="target">The ComponentPort that plays the role of the target of the ComponentHasPorts_ElementLink</param>
		/// <returns>An instance of the relationship implemented by the ComponentHasPorts_ElementLink from the given source to the given target, if there is one, or a null reference if there isn't.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.Components.ComponentHasPorts GetLink(global::dorbevo.Modelling.Components.Component source, global::dorbevo.Modelling.Components.ComponentPort target) {
			// Only links from source are scanned, so the cost grows with the number of ports on
			// that component, not with the number of components.
			System.Collections.Generic.IList<ComponentHasPorts> tempLinks = DomainRoleInfo.GetElementLinks<ComponentHasPorts>(source, global::dorbevo.Modelling.Components.ComponentHasPorts.ComponentDomainRoleId);
			foreach (ComponentHasPorts link in tempLinks) {
				// The first match is returned; a second link to the same port could not exist
				// under the multiplicity of one on the Port role.
				if (target.Equals(link.Port)) {
					return link;
				}
			}
			
			// Null means the port is not owned by this component, either because it has no
			// component or because it belongs to another one.
			return null;
		}
		#endregion
    }
    #endregion
}
