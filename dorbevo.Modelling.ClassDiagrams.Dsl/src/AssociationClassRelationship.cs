namespace dorbevo.Modelling.ClassDiagrams
{
	using System;
	using System.Collections;
	using System.Collections.ObjectModel;
	using System.Collections.Generic;
	using System.ComponentModel.Design;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Windows.Forms;
	using System.ComponentModel.Design.Serialization;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Validation;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	
	#region Relationships
	
	#region AssociationClassRelationship
	/// <summary>
	/// Domain relationship from a MultipleAssociation (source role) to the ModelClass that
	/// describes it (target role). Both roles have multiplicity One, so each MultipleAssociation
	/// has at most one association class and each ModelClass describes at most one
	/// MultipleAssociation. Neither role propagates copy, so copying one end of the link does not
	/// bring the other end along.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwnerAttribute(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel))]
	[global::Microsoft.VisualStudio.Modeling.DomainRelationshipAttribute]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("4c744459-1d2f-477d-9439-5c3fe5cd0264")]
	public class AssociationClassRelationship : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		/// <summary>
		/// DomainClass AssociationClassRelationship.
		/// </summary>
		[SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes")]
		public static readonly global::System.Guid DomainClassId = new global::System.Guid("4c744459-1d2f-477d-9439-5c3fe5cd0264");

		#region Constructor, domain properties
		/// <summary>
		/// AssociationClassRelationship domain relationship.
		/// </summary>
		/// <param name="source">MultipleAssociation instance fulfilling the 'MultipleAssociation' role.</param>
		/// <param name="target">ModelClass instance fulfilling the 'AssociationClass' role.</param>
		public AssociationClassRelationship(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation source, global::dorbevo.Modelling.ClassDiagrams.ModelClass target) : 
				base(source!=null ? source.Partition : null, new global::Microsoft.VisualStudio.Modeling.RoleAssignment[]{new global::Microsoft.VisualStudio.Modeling.RoleAssignment(AssociationClassRelationship.MultipleAssociationDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(AssociationClassRelationship.AssociationClassDomainRoleId, target)}, null)
		{
		}

		/// <summary>
		/// AssociationClassRelationship domain relationship.
		/// </summary>
		/// <param name="store">The Store in which this element is to be created.</param>
		/// <param name="roleAssignments">A list of domain roles to play, along with the relationships in which they are to be played. May be empty, but may not be null.</param>
		public AssociationClassRelationship(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : 
				base(store!=null ? store.DefaultPartitionForClass(AssociationClassRelationship.DomainClassId) : null, roleAssignments, null)
		{
		}

		/// <summary>
		/// AssociationClassRelationship domain relationship.
		/// </summary>
		/// <param name="store">The Store in which this element is to be created.</param>
		/// <param name="roleAssignments">A list of domain roles to play, along with the relationships in which they are to be played. May be empty, but may not be null.</param>
		/// <param name="propertyAssignments">A list of domain properties to set after the element is created. May be empty, but may not be null.</param>
		public AssociationClassRelationship(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(store!=null ? store.DefaultPartitionForClass(AssociationClassRelationship.DomainClassId) : null, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// AssociationClassRelationship domain relationship.
		/// </summary>
		/// <param name="partition">The Partition in which this element is to be created.</param>
		/// <param name="roleAssignments">A list of domain roles to play, along with the relationships in which they are to be played. May be empty, but may not be null.</param>
		public AssociationClassRelationship(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : 
				base(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// AssociationClassRelationship domain relationship.
		/// </summary>
		/// <param name="partition">The Partition in which this element is to be created.</param>
		/// <param name="roleAssignments">A list of domain roles to play, along with the relationships in which they are to be played. May be empty, but may not be null.</param>
		/// <param name="propertyAssignments">A list of domain properties to set after the element is created. May be empty, but may not be null.</param>
		public AssociationClassRelationship(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(partition, roleAssignments, propertyAssignments)
		{
		}

		#region Domain Roles

		/// <summary>
		/// MultipleAssociation domain role Id.
		/// </summary>
		public static readonly global::System.Guid MultipleAssociationDomainRoleId = new global::System.Guid("90ce992e-3eb0-4b2a-a063-85f2f2051b62");

		/// <summary>
		/// DomainRole MultipleAssociation.
		/// Multiplicity: One
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship/MultipleAssociation.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship/MultipleAssociation.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.SourceRole, PropertyName="AssociationClass", PropagatesCopy=PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.One)]
		[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("90ce992e-3eb0-4b2a-a063-85f2f2051b62")]
		public virtual global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation MultipleAssociation
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The getter returns the current role player as stored in the link. The cast is
				// checked, so a player of another type would throw here rather than come back as
				// null.
				return (global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.MultipleAssociationDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Setting the role player moves this link to a new MultipleAssociation; the link
				// itself stays the same element.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.MultipleAssociationDomainRoleId, value);
			}
		}

		/// <summary>
		/// GetMultipleAssociation is a convenience method that gets MultipleAssociation property value from an existing element link.
		/// </summary>
		/// <param name="element">ModelClass instance fulfilling the 'AssociationClass' role.</param>
		/// <returns>MultipleAssociation instance fulfilling the 'MultipleAssociation' role.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation GetMultipleAssociation(global::dorbevo.Modelling.ClassDiagrams.ModelClass element)
		{
			// The lookup starts from the AssociationClass role because the element passed in plays
			// that role; the linked element found is the opposite player. The "as" cast yields
			// null when no link exists or the player is not a MultipleAssociation, so callers must
			// handle null rather than expect an exception.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.AssociationClassDomainRoleId) as global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation;
		}

		/// <summary>
		/// SetMultipleAssociation is a convenience method that sets MultipleAssociation property value for an existing element link.
		/// </summary>
		/// <param name="element">ModelClass instance fulfilling the 'AssociationClass' role.</param>
		/// <param name="newMultipleAssociation">New MultipleAssociation property value.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetMultipleAssociation(global::dorbevo.Modelling.ClassDiagrams.ModelClass element, global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation newMultipleAssociation)
		{
			// The call goes through the AssociationClass role of the given class, so the
			// MultipleAssociation end is what changes. Because the role multiplicity is One, the
			// modeling framework is left to handle any link that already exists for this element.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.AssociationClassDomainRoleId, newMultipleAssociation);
		}

		/// <summary>
		/// AssociationClass domain role Id.
		/// </summary>
		public static readonly global::System.Guid AssociationClassDomainRoleId = new global::System.Guid("16812998-b5c5-4d81-ab3a-4e2d969383d9");

		/// <summary>
		/// DomainRole AssociationClass.
		/// Multiplicity: One
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship/AssociationClass.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship/AssociationClass.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.TargetRole, PropertyName="MultipleAssociation", PropagatesCopy=PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.One)]
		[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("16812998-b5c5-4d81-ab3a-4e2d969383d9")]
		public virtual global::dorbevo.Modelling.ClassDiagrams.ModelClass AssociationClass
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The getter returns the ModelClass that currently plays the AssociationClass role
				// in this link.
				return (global::dorbevo.Modelling.ClassDiagrams.ModelClass)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.AssociationClassDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Setting the role player moves this link to a new ModelClass; the link itself
				// stays the same element.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.AssociationClassDomainRoleId, value);
			}
		}

		/// <summary>
		/// GetAssociationClass is a convenience method that gets AssociationClass property value from an existing element link.
		/// </summary>
		/// <param name="element">MultipleAssociation instance fulfilling the 'MultipleAssociation' role.</param>
		/// <returns>ModelClass instance fulfilling the 'AssociationClass' role.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ClassDiagrams.ModelClass GetAssociationClass(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation element)
		{
			// This mirrors GetMultipleAssociation: the MultipleAssociation role is used because
			// the argument plays that role, and the result is the ModelClass at the other end, or
			// null when none is linked.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.MultipleAssociationDomainRoleId) as global::dorbevo.Modelling.ClassDiagrams.ModelClass;
		}

		/// <summary>
		/// SetAssociationClass is a convenience method that sets AssociationClass property value for an existing element link.
		/// </summary>
		/// <param name="element">MultipleAssociation instance fulfilling the 'MultipleAssociation' role.</param>
		/// <param name="newAssociationClass">New AssociationClass property value.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetAssociationClass(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation element, global::dorbevo.Modelling.ClassDiagrams.ModelClass newAssociationClass)
		{
			// The call goes through the MultipleAssociation role of the given element, so the
			// AssociationClass end is what changes. Passing the wrong role Id here would edit the
			// link from the opposite side.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.MultipleAssociationDomainRoleId, newAssociationClass);
		}
		#endregion

		/// <summary>
		/// GetLinkToAssociationClass is a convenience method that returns AssociationClassRelationship instance(s) linking MultipleAssociation instance and its AssociationClass.
		/// </summary>
		/// <param name="multipleAssociationInstance">An instance of the type MultipleAssociation.</param>
		/// <returns>AssociationClassRelationship instance linking given MultipleAssociation instance and it's AssociationClass. If multiple instances are found, links from the first one found is returned.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship GetLinkToAssociationClass(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation multipleAssociationInstance)
		{
			// The role Id must be the one the argument plays, MultipleAssociationDomainRoleId, or
			// the lookup would search links from the wrong end.
			IList<global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship>(multipleAssociationInstance, global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.MultipleAssociationDomainRoleId);
			// Since the role multiplicity is One there should be at most one link, but the list is
			// not assumed to hold exactly one. An empty list gives null, and when several links
			// are present, which one comes first is left to the order the framework returns.
			return (links.Count > 0) ? links[0] : null;
		}
		
		/// <summary>
		/// GetLinkToMultipleAssociation is a convenience method that returns AssociationClassRelationship instance(s) linking ModelClass instance and its MultipleAssociation.
		/// </summary>
		/// <param name="associationClassInstance">An instance of the type ModelClass.</param>
		/// <returns>AssociationClassRelationship instance linking given ModelClass instance and it's MultipleAssociation. If multiple instances are found, links from the first one found is returned.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship GetLinkToMultipleAssociation(global::dorbevo.Modelling.ClassDiagrams.ModelClass associationClassInstance)
		{
			// The links are collected from the AssociationClass end, which is the role the given
			// ModelClass plays.
			IList<global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship>(associationClassInstance, global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.AssociationClassDomainRoleId);
			// The same rule as GetLinkToAssociationClass applies: the result is null when there is
			// no link, otherwise the first link returned by the framework.
			return (links.Count > 0) ? links[0] : null;
		}
		// Methods for retriving element link(s) between given role players.

		/// <summary>
		/// GetLinks returns a list of AssociationClassRelationship instances linking specified MultipleAssociation and ModelClass instances.
		/// </summary>
		/// <param name="source">Instance of MultipleAssociation type linked to returned AssociationClassRelationship instance's MultipleAssociation property.</param>
		/// <param name="target">Instance of ModelClass type linked to returned AssociationClassRelationship instance's AssociationClass property.</param>
		/// <returns>A list of AssociationClassRelationship instances where AssociationClass = 'target' and MultipleAssociation = 'source'. If no matching instance found, an empty list is returned.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship> GetLinks(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation source, global::dorbevo.Modelling.ClassDiagrams.ModelClass target)
		{
			// A new list is built on every call, so the collection returned is never shared
			// between callers.
			List<global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship> links = new List<global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship>();
			// Only links reachable from the source's MultipleAssociation role are searched, and
			// each of them is then checked against the target.
			IList<global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship> elementLinks = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship>(source, global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.MultipleAssociationDomainRoleId);
			foreach (global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship elementLink in elementLinks)
			{
				// The comparison calls Equals on target, so a null target throws here as soon as
				// at least one link exists. With no links at all, the loop body never runs and a
				// null target goes unnoticed.
				if(target.Equals(elementLink.AssociationClass))
				{
					links.Add(elementLink);
				}
			}
			// The list is wrapped read-only so callers cannot add to or remove from the result; it
			// is empty, never null, when nothing matches.
			return links.AsReadOnly();
		}
		/// <summary>
		/// GetLink returns the first AssociationClassRelationship instance linking specified MultipleAssociation and ModelClass instances.
		/// </summary>
		/// <param name="source">Instance of MultipleAssociation type linked to returned AssociationClassRelationship instance's MultipleAssociation property.</param>
		/// <param name="target">Instance of ModelClass type linked to returned AssociationClassRelationship instance's AssociationClass property.</param>
		/// <returns>First AssociationClassRelationship instance where AssociationClass = 'target' and MultipleAssociation = 'source'. If no matching instance found, null is returned.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship GetLink(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation source, global::dorbevo.Modelling.ClassDiagrams.ModelClass target)
		{
			// GetLink follows the same search as GetLinks but stops at the first match instead of
			// building a list.
			IList<global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship> elementLinks = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship>(source, global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.MultipleAssociationDomainRoleId);
			foreach (global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship elementLink in elementLinks)
			{
				// As in GetLinks, a null target throws here only when the source has at least one
				// link.
				if(target.Equals(elementLink.AssociationClass))
				{
					return elementLink;
				}
			}
			// Null means no link joins this source and target, including the case where the source
			// has no links at all.
			return null;
		}

		#endregion
	}
	#endregion
	#endregion Relationships
}
