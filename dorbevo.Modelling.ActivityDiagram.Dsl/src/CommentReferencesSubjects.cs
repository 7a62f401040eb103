namespace dorbevo.Modelling.ActivityDiagram
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Validation;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using DslModeling = global::Microsoft.VisualStudio.Modeling;
	using DslDesign = global::Microsoft.VisualStudio.Modeling.Design;
	using DslDiagrams = global::Microsoft.VisualStudio.Modeling.Diagrams;
	#region CommentReferencesSubjects relationship
	/// <summary>
	/// Represents the CommentReferencesSubjects relationship.
	/// </summary>
	[DslDesign::DescriptionResource("dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DslDesign::DisplayNameResource("dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DslModeling::DomainModelOwner(typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel))]
	[global::System.CLSCompliant(true)]
	[DslModeling::DomainRelationship]
	[DslModeling::DomainObjectId("41fa7e99-48d9-4c14-95d0-bd7ec305cee9")]
	public class CommentReferencesSubjects : DslModeling::ElementLink
	{
		#region Constructor, domain class Id

		/// <summary>
		/// CommentReferencesSubjects domain class Id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid("41fa7e99-48d9-4c14-95d0-bd7ec305cee9");

		/// <summary>
		/// Initializes a new instance of <see cref="CommentReferencesSubjects"/> for a specified Partition.
		/// </summary>
		/// <param name="source">Element for the source role.</param>
		/// <param name="target">Element for the target role.</param>
		public CommentReferencesSubjects(global::dorbevo.Modelling.ActivityDiagram.Comment source, global::dorbevo.Modelling.ActivityDiagram.FlowElement target)
			: base((source != null ? source.Partition : (DslModeling::Partition)null), new DslModeling::RoleAssignment[] { new DslModeling::RoleAssignment(global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects.CommentDomainRoleId, source), new DslModeling::RoleAssignment(global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects.SubjectDomainRoleId, target) }, null)
		{
		}

		/// <summary>
		/// Creates an instance of the link in the default Partition of the given Store.
		/// </summary>
		/// <param name="store">Store where the new element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public CommentReferencesSubjects(DslModeling::Store store, params DslModeling::RoleAssignment[] roleAssignments)
			: base((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), roleAssignments, null)
		{
		}

		/// <summary>
		/// Creates an instance of the link in the default Partition of the given Store.
		/// </summary>
		/// <param name="store">Store where the new element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">New element property assignments.</param>
		public CommentReferencesSubjects(DslModeling::Store store, DslModeling::RoleAssignment[] roleAssignments, DslModeling::PropertyAssignment[] propertyAssignments)
			: base((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="CommentReferencesSubjects"/> for a given Partition.
		/// </summary>
		/// <param name="partition">Partition where the new element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public CommentReferencesSubjects(DslModeling::Partition partition, params DslModeling::RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the CommentReferencesSubjects relationship.
		/// </summary>
		/// <param name="partition">The partition where the relationship will be created</param>
		/// <param name="roleAssignments">The relationship role assignements</param>
		/// <param name="propertyAssignments">The relationship property assignments.</param>
		public CommentReferencesSubjects(DslModeling::Partition partition, DslModeling::RoleAssignment[] roleAssignments, DslModeling::PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		#endregion

		#region Role properties

		/// <summary>
		/// Comment domain role Id.
		/// </summary>
		public static readonly global::System.Guid CommentDomainRoleId = new global::System.Guid("aace148e-47e7-4ad5-8bfa-00f29c8a7de7");

		/// <summary>
		/// Holds the Comment Link role.
		/// </summary>
		[DslDesign::DescriptionResource("dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects/Comment.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[DslDesign::DisplayNameResource("dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects/Comment.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[DslModeling::DomainRole(DslModeling::DomainRoleOrder.Source, PropertyName = "Subjects", PropertyDisplayNameKey = "dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects/Comment.PropertyDisplayName", PropagatesCopy = DslModeling::PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = DslModeling::Multiplicity.ZeroMany)]
		[DslModeling::DomainObjectId("aace148e-47e7-4ad5-8bfa-00f29c8a7de7")]
		public virtual global::dorbevo.Modelling.ActivityDiagram.Comment Comment
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The getter returns whatever element plays the Comment role, cast to Comment; the
				// role is declared ZeroMany, so one comment may appear on many such links.
				return (global::dorbevo.Modelling.ActivityDiagram.Comment)DslModeling::DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects.CommentDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assigning a new comment moves this existing link to that comment instead of
				// creating a new link, so the subject keeps its place while the comment end
				// changes.
				DslModeling::DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects.CommentDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets the Comments linked to a given element that plays the Subject role.
		/// </summary>
		/// <param name="element">Instance of the domain class that plays the Subject role.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.Comment> GetComments(global::dorbevo.Modelling.ActivityDiagram.FlowElement element)
		{
			// The collection is the live set of comments reached through this relationship from
			// the given element; adding to it or removing from it creates or deletes links rather
			// than copying elements.
			return DslModeling::ModelElement.GetRoleCollection<DslModeling::LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.Comment>, global::dorbevo.Modelling.ActivityDiagram.Comment>(element, global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects.SubjectDomainRoleId);
		}

		/// <summary>
		/// Subject domain role Id.
		/// </summary>
		public static readonly global::System.Guid SubjectDomainRoleId = new global::System.Guid("4934be30-8d8f-40c1-946f-06770a4e858a");

		/// <summary>
		/// Holds the Subject role.
		/// </summary>
		[DslDesign::DescriptionResource("dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects/Subject.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[DslDesign::DisplayNameResource("dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects/Subject.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[DslModeling::DomainRole(DslModeling::DomainRoleOrder.Target, PropertyName = "Comments", PropertyDisplayNameKey = "dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects/Subject.PropertyDisplayName", PropagatesCopy = DslModeling::PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = DslModeling::Multiplicity.ZeroMany)]
		[DslModeling::DomainObjectId("4934be30-8d8f-40c1-946f-06770a4e858a")]
		public virtual global::dorbevo.Modelling.ActivityDiagram.FlowElement Subject
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The getter returns whatever element plays the Subject role, cast to FlowElement;
				// many comments may refer to the same flow element.
				return (global::dorbevo.Modelling.ActivityDiagram.FlowElement)DslModeling::DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects.SubjectDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assigning a new subject reattaches this link to that element, leaving the
				// comment end unchanged.
				DslModeling::DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects.SubjectDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets the Subjects linked to a given element that plays the Comment role.
		/// </summary>
		/// <param name="element">Instance of the domain class that plays the Comment role.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.FlowElement> GetSubjects(global::dorbevo.Modelling.ActivityDiagram.Comment element)
		{
			// This is the reverse of GetComments: it starts from the comment and uses the Comment
			// role id, so the returned elements are those the comment refers to.
			return DslModeling::ModelElement.GetRoleCollection<DslModeling::LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.FlowElement>, global::dorbevo.Modelling.ActivityDiagram.FlowElement>(element, global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects.CommentDomainRoleId);
		}
		#endregion
		#region Static query methods

		/// <summary>
		/// Gets the collection of all relationships instances from the Comments role for a given instance of a domain class that plays the Subject role.
		/// </summary>
		/// <param name="subjectInstance">Instance of the domain class that plays the Subject role.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static ReadOnlyCollection<global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects> GetLinksToComments(global::dorbevo.Modelling.ActivityDiagram.FlowElement subjectInstance)
		{
			// These are the link objects themselves, not the comments, so a caller can delete or
			// inspect a single link without touching either end.
			return DslModeling::DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects>(subjectInstance, global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects.SubjectDomainRoleId);
		}

		/// <summary>
		/// Gets the collection of all relationships instances from the Subjects role for a given instance of a domain class that plays the Comment role.
		/// </summary>
		/// <param name="commentInstance">Instance of the domain class that plays the Comment role.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static ReadOnlyCollection<global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects> GetLinksToSubjects(global::dorbevo.Modelling.ActivityDiagram.Comment commentInstance)
		{
			// The result is read-only, so removing an entry from it does not delete a link; the
			// link itself must be deleted.
			return DslModeling::DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects>(commentInstance, global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects.CommentDomainRoleId);
		}

		/// <summary>
		/// Gets the collection of relationship (instances) between two role players: source and target.
		/// </summary>
		/// <param name="source">Source of the relationship (instance of the domain class type that plays the Comment role).</param>
		/// <param name="target">Target of the relationship (instance of the domain class type that plays the Subject role).</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static ReadOnlyCollection<global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects> GetLinks(global::dorbevo.Modelling.ActivityDiagram.Comment source, global::dorbevo.Modelling.ActivityDiagram.FlowElement target)
		{
			// Every link from the comment is kept, not just the first, so a comment linked to the
			// same element more than once yields all of those links; an empty list means no link
			// joins the two.
			List<CommentReferencesSubjects> links = new List<CommentReferencesSubjects>();
			foreach (global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects link in DslModeling::DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects>(source, global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects.CommentDomainRoleId))
			{
				// target.Equals is called on the argument, so a null target throws here as soon as
				// the comment has at least one link; with no links the loop body never runs and no
				// exception is raised.
				if (target.Equals(link.Subject))
					links.Add(link);
			}
			// A new read-only wrapper is returned on every call, so later changes in the store are
			// not reflected in a list already handed out.
			return links.AsReadOnly();
		}

		/// <summary>
		/// Gets a single relationship (instance) between two role players: source and target.
		/// </summary>
		/// <param name="source">Source of the relationship (instance of the domain class type that plays the Comment role).</param>
		/// <param name="target">Target of the relationship (instance of the domain class type that plays the Subject role).</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects GetLink(global::dorbevo.Modelling.ActivityDiagram.Comment source, global::dorbevo.Modelling.ActivityDiagram.FlowElement target)
		{
			// Only the comment's side of the links is walked, so the cost grows with the number of
			// subjects the comment has, not with the element's comments.
			IList<CommentReferencesSubjects> links = DslModeling::DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects>(source, global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects.CommentDomainRoleId);
			// The first matching link in the store's order is returned; if duplicates exist
			// between the same pair, the rest are ignored here and GetLinks must be used to see
			// them.
			foreach (global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects link in links)
			{
				// As in GetLinks, a null target throws only when the comment has links to compare
				// against.
				if (target.Equals(link.Subject))
					return link;
			}
			// Null, not an exception, is the result when the two elements are not linked, so
			// callers must check it before use.
			return null;
		}
		#endregion		
	}
	#endregion
}
