namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// ClassDoc(ComponentReferencesChildren)
	/// <para>
	/// Represents reference to child.
	/// </para>
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainRelationshipAttribute()]
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("68d44b6e-e896-4822-b073-ab6fc83b07bd")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.Components.ComponentReferencesChildren.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.Components.ComponentReferencesChildren.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwnerAttribute(typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel))]
	public class ComponentReferencesChildren : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor, domain class Id
		/// <summary>
		/// DomainClass Id for ComponentReferencesChildren
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x68d44b6eU, 0xe896, 0x4822, 0xb0, 0x73, 0xab, 0x6f, 0xc8, 0x3b, 0x07, 0xbd);
		
		// Domain Relationship Id: 68d44b6e-e896-4822-b073-ab6fc83b07bd
		/// <summary>
		/// Initializes a new instance of <see cref="ComponentReferencesChildren"/>.
		/// </summary>
		/// <param name="store">Store in which to create the instance.</param>
		/// <param name="roleAssignments">Optional list of domain role to model element pairs that specify how the new link is to be related to existing model elements.</param>
		public ComponentReferencesChildren(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: 
				this((store == null) ? null : store.DefaultPartitionForClass(global::dorbevo.Modelling.Components.ComponentReferencesChildren.DomainClassId), roleAssignments, null)
		{
		}
		
		/// <summary>
		/// Initializes a new instance of <see cref="ComponentReferencesChildren"/>.
		/// </summary>
		/// <param name="store">Store in which to create the instance.</param>
		/// <param name="roleAssignments">Optional list of domain role to model element pairs that specify how the new link is to be related to existing model elements.</param>
		/// <param name="propertyAssignments">Optional list of domain property Id and value pairs to set once the instance has been initialized.</param>
		public ComponentReferencesChildren(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: 
				this((store == null) ? null : store.DefaultPartitionForClass(global::dorbevo.Modelling.Components.ComponentReferencesChildren.DomainClassId), roleAssignments, propertyAssignments)
		{
		}
		
		/// <summary>
		/// Initializes a new instance of <see cref="ComponentReferencesChildren"/>.
		/// </summary>
		/// <param name="partition">Partition where the instance should be created.</param>
		/// <param name="roleAssignments">Optional list of domain role to model element pairs that specify how the new link is to be related to existing model elements.</param>
		public ComponentReferencesChildren(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: 
				this(partition, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// Initializes a new instance of <see cref="ComponentReferencesChildren"/>.
		/// </summary>
		/// <param name="partition">Partition where the instance should be created.</param>
		/// <param name="roleAssignments">Optional list of domain role to model element pairs that specify how the new link is to be related to existing model elements.</param>
		/// <param name="propertyAssignments">Optional list of domain property Id and value pairs to set once the instance has been initialized.</param>
		public ComponentReferencesChildren(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: 
				base(partition, roleAssignments, propertyAssignments)
		{
		}
		
		/// <summary>
		/// Initializes a new instance of <see cref="ComponentReferencesChildren"/>.
		/// </summary>
		/// <param name="source">Element to be related to the new link through the ComponentReferencesChildren.Parent role.</param>
		/// <param name="target">Element to be related to the new link through the ComponentReferencesChildren.Child role.</param>
		/// <remarks>If non-null, the new instance will be initially related to these elements through the specified roles.  The new instance will also be placed in the same partition as the related element.</remarks>
		public ComponentReferencesChildren(global::dorbevo.Modelling.Components.Component source, global::dorbevo.Modelling.Components.Component target)
			: 
				base(((source == null) ? null : source.Partition), new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] {
						new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.Components.ComponentReferencesChildren.ParentDomainRoleId, source),
						new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.Components.ComponentReferencesChildren.ChildDomainRoleId, target)}, null)
		{
		}
		#endregion
		#region Navigation properties
		
		/// <summary>
		/// Parent domain role Id.
		/// </summary>
		public static readonly global::System.Guid ParentDomainRoleId = new global::System.Guid(0x96f3e735U, 0xf46d, 0x43cf, 0x9a, 0x36, 0xc6, 0xdd, 0xdf, 0xf5, 0x03, 0xf8);
		
		/// <summary>
		/// DomainRole Parent accessor whose opposite is the Children accessor on Component.
		/// </summary>
		/// <value>Element playing the Component role</value>
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName="Children", PropertyDisplayNameKey="dorbevo.Modelling.Components.ComponentReferencesChildren/Parent.PropertyDisplayName", PropagatesCopy=global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.Components.ComponentReferencesChildren/Parent.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("96f3e735-f46d-43cf-9a36-c6dddff503f8")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.Components.ComponentReferencesChildren/Parent.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.Components.Component Parent
		{
			[global::System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// DebuggerStepThrough makes the debugger step over these accessors rather than
				// into them.
				return ((global::dorbevo.Modelling.Components.Component)(((global::Microsoft.VisualStudio.Modeling.ModelElement)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.Components.ComponentReferencesChildren.ParentDomainRoleId)))));
			}
			[global::System.Diagnostics.DebuggerStepThrough()]
			set
			{
				// Moves this existing link to a different parent. Only the Parent role is set, so
				// the Child end stays as it was.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.Components.ComponentReferencesChildren.ParentDomainRoleId, value);
			}
		}
		/// <summary>
		/// Static helper for Parent DomainRole accessor.
		/// </summary>
		/// <returns>Parent component, or null</returns>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::dorbevo.Modelling.Components.Component GetParent(global::dorbevo.Modelling.Components.Component element)
		{
			// The lookup uses the Child role because the element is the child here; the result is
			// whatever sits at the opposite, Parent, end. The Child role is declared zero-or-one,
			// so there is at most one answer, and null means the component has no parent.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, global::dorbevo.Modelling.Components.ComponentReferencesChildren.ChildDomainRoleId) as global::dorbevo.Modelling.Components.Component;
		}
		/// <summary>
		/// Static helper for Parent DomainRole accessor.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static void SetParent(global::dorbevo.Modelling.Components.Component element, global::dorbevo.Modelling.Components.Component newParent)
		{
			// Uses the Child role for the same reason as GetParent: the element is the child, and
			// newParent lands on the Parent end. SetLinkedElement is the single-valued setter,
			// which matches the zero-or-one Child multiplicity.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, global::dorbevo.Modelling.Components.ComponentReferencesChildren.ChildDomainRoleId, newParent);
		}
		
		/// <summary>
		/// Child domain role Id.
		/// </summary>
		public static readonly global::System.Guid ChildDomainRoleId = new global::System.Guid(0x96e7e461U, 0x58a7, 0x42ae, 0x8f, 0x59, 0x18, 0xa5, 0x8e, 0x26, 0x33, 0x2e);
		
		/// <summary>
		/// DomainRole Child accessor whose opposite is the Parent accessor on Component.
		/// </summary>
		/// <value>Element playing the Component role</value>
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName="Parent", PropertyDisplayNameKey="dorbevo.Modelling.Components.ComponentReferencesChildren/Child.PropertyDisplayName", PropagatesCopy=global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroOne)]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.Components.ComponentReferencesChildren/Child.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("96e7e461-58a7-42ae-8f59-18a58e26332e")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.Components.ComponentReferencesChildren/Child.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.Components.Component Child
		{
			[global::System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// The Child end is the target role. Its opposite property on Component is Parent,
				// and a component may be the child in at most one such link. The explicit cast
				// throws if the role player is not a Component.
				return ((global::dorbevo.Modelling.Components.Component)(((global::Microsoft.VisualStudio.Modeling.ModelElement)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.Components.ComponentReferencesChildren.ChildDomainRoleId)))));
			}
			[global::System.Diagnostics.DebuggerStepThrough()]
			set
			{
				// Points this link at another child component. Only the Child role is set, so the
				// Parent end stays as it was.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.Components.ComponentReferencesChildren.ChildDomainRoleId, value);
			}
		}

		
		/// <summary>
		/// Static helper for Child DomainRole accessor.
		/// </summary>
		/// <returns>Related child components</returns>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.Component> GetChildren(global::dorbevo.Modelling.Components.Component element)
		{
			// The lookup uses the Parent role because the element is the parent; the collection
			// lists the components at the Child ends of its links. The Parent role is
			// zero-or-many, so a component with no children gives an empty collection.
			return ((global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.Component>)(global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.Component>, global::dorbevo.Modelling.Components.Component>(element, global::dorbevo.Modelling.Components.ComponentReferencesChildren.ParentDomainRoleId)));
		}
		/// <summary>
		/// Static helper for Child DomainRole accessor.
		/// </summary>
		/// <returns>Related ComponentReferencesChildren links</returns>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.Components.ComponentReferencesChildren> GetLinksToChildren(global::dorbevo.Modelling.Components.Component parentInstance)
		{
			// Returns the link objects rather than the child components, for callers that need to
			// inspect or remove a single relationship.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.Components.ComponentReferencesChildren>(parentInstance, global::dorbevo.Modelling.Components.ComponentReferencesChildren.ParentDomainRoleId);
		}
		/// <summary>
		/// Static helper for Child DomainRole accessor.
		/// </summary>
		/// <returns>Related ComponentReferencesChildren link, or null</returns>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::dorbevo.Modelling.Components.ComponentReferencesChildren GetLinkToParent(global::dorbevo.Modelling.Components.Component childInstance)
		{
			// The element is in the Child role here, so only links where it is the child are
			// returned. With a zero-or-one Child role this list has no more than one entry.
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.Components.ComponentReferencesChildren> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.Components.ComponentReferencesChildren>(childInstance, global::dorbevo.Modelling.Components.ComponentReferencesChildren.ChildDomainRoleId);
			// When the component has no parent this returns null rather than throwing.
			return ((links.Count == 0) ? null : links[0]);
		}
		/// <summary>
		/// Static helper for retrieving ComponentReferencesChildren links connecting two elements.
		/// </summary>
		/// <returns>Related ComponentReferencesChildren links</returns>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.Components.ComponentReferencesChildren> GetLinks(global::dorbevo.Modelling.Components.Component source, global::dorbevo.Modelling.Components.Component target)
		{
			// A new local list is filled and then wrapped, so the returned read-only collection
			// does not follow later link changes.
			global::System.Collections.Generic.List<global::dorbevo.Modelling.Components.ComponentReferencesChildren> retVal = new global::System.Collections.Generic.List<global::dorbevo.Modelling.Components.ComponentReferencesChildren>();
			// Only links where source plays the Parent role are scanned. A link in the other
			// direction, with source as the child of target, is not returned.
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.Components.ComponentReferencesChildren> elementLinks = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.Components.ComponentReferencesChildren>(source, global::dorbevo.Modelling.Components.ComponentReferencesChildren.ParentDomainRoleId);
			foreach (global::dorbevo.Modelling.Components.ComponentReferencesChildren link in elementLinks)
			{
				// target is the receiver of Equals, so a null target throws NullReferenceException
				// as soon as source has at least one child link. When source has no links, the
				// loop never runs and nothing is thrown.
				if (target.Equals(link.Child))
				{
					retVal.Add(link);
				}
			}
			// When nothing matches, the result is an empty collection, never null.
			return retVal.AsReadOnly();
		}
		/// <summary>
		/// Static helper for retrieving ComponentReferencesChildren link connecting two elements.
		/// </summary>
		/// <returns>Related ComponentReferencesChildren link, or null</returns>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::dorbevo.Modelling.Components.ComponentReferencesChildren GetLink(global::dorbevo.Modelling.Components.Component source, global::dorbevo.Modelling.Components.Component target)
		{
			// This is the same scan as GetLinks and covers only links where source is the parent.
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.Components.ComponentReferencesChildren> elementLinks = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.Components.ComponentReferencesChildren>(source, global::dorbevo.Modelling.Components.ComponentReferencesChildren.ParentDomainRoleId);
			foreach (global::dorbevo.Modelling.Components.ComponentReferencesChildren link in elementLinks)
			{
				// As in GetLinks, target must be non-null once source has any child link.
				if (target.Equals(link.Child))
				{
					// The first match in link order is returned. The declared zero-or-one Child
					// role allows only one link into target.
					return link;
				}
			}
			// Returns null when source is not the parent of target, including when target is the
			// parent of source.
			return null;
		}
		#endregion
	}
}
