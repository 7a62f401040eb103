using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;

namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// Domain relationship that links a Comment to the Commentable elements it refers to.
	/// </summary>
	[DomainObjectId("257943dd-9e3d-4e0a-9eca-4a172d317c88")]
	[DisplayNameResource("dorbevo.Modelling.Components.CommentReferencesSubjects.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.Components.CommentReferencesSubjects.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel))]
	[global::System.CLSCompliant(true)]
	[DomainRelationship]
	public class CommentReferencesSubjects : ElementLink
	{
		#region Constructor, domain class Id
	
		/// <summary>
		/// CommentReferencesSubjects domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x257943dd, 0x9e3d, 0x4e0a, 0x9e, 0xca, 0x4a, 0x17, 0x2d, 0x31, 0x7c, 0x88);
	
			/// <summary>
		/// CommentDomainRoleId domain role Id.
		/// </summary>
		public static readonly global::System.Guid CommentDomainRoleId = new global::System.Guid(0x5ed1e8f2, 0x10f8, 0x412e, 0x84, 0xcd, 0xb6, 0x68, 0xab, 0x04, 0x8e, 0x26);
		/// <summary>
		/// SubjectDomainRoleId domain role Id.
		/// </summary>
		public static readonly global::System.Guid SubjectDomainRoleId = new global::System.Guid(0x1b2372f1, 0xfb58, 0x43ff, 0x8a, 0x82, 0x8a, 0x11, 0xce, 0x1f, 0x63, 0xa1);
	
		/// <summary>
		/// CommentReferencesSubjects domain relationship constructor.
		/// </summary>
		/// <param name="source">Comment instance to be used as the source for this new relationship instance.</param>
		/// <param name="target">Subject instance to be used as the target for this new relationship instance.</param>
		public CommentReferencesSubjects(global::dorbevo.Modelling.Components.Comment source, global::dorbevo.Modelling.Components.Commentable target)
			: base(source != null ? source.Partition : null,
				new RoleAssignment(CommentDomainRoleId, source),
				new RoleAssignment(SubjectDomainRoleId, target))
		{
		}
	
		/// <summary>
		/// CommentReferencesSubjects domain relationship constructor for Import.
		/// </summary>
		/// <param name="store">Context store where this instance belongs.</param>
		/// <param name="roleAssignments">Role players that must be connected with this instance.</param>
		public CommentReferencesSubjects(Store store, params RoleAssignment[] roleAssignments)
			: base(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, roleAssignments)
		{
		}
	
		/// <summary>
		/// CommentReferencesSubjects domain relationship constructor for internal framework use.
		/// </summary>
		/// <param name="store">Context store where this instance belongs.</param>
		/// <param name="roleAssignments">Role players that must be connected with this instance.</param>
		/// <param name="propertyAssignments">Properties initial values for this instance.</param>
		public CommentReferencesSubjects(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, roleAssignments, propertyAssignments)
		{
		}
	
		/// <summary>
		/// CommentReferencesSubjects domain relationship constructor.
		/// </summary>
		/// <param name="partition">Partition where to create the new element.</param>
		/// <param name="roleAssignments">Role players that must be connected with this instance.</param>
		public CommentReferencesSubjects(Partition partition, params RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments)
		{
		}

		/// <summary>
		/// CommentReferencesSubjects domain relationship constructor, for internal framework use only.
		/// </summary>
		/// <param name="partition">Partition where to create the new element.</param>
		/// <param name="roleAssignments">Role players that must be connected with this instance.</param>
		/// <param name="propertyAssignments">Properties initial values for this instance.</param>
		public CommentReferencesSubjects(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		#endregion
		#region Role Players
		/// <summary>
		/// Gets or sets the Comment role player.
		/// </summary>
		[DisplayNameResource("dorbevo.Modelling.Components.CommentReferencesSubjects/Comment.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Source, PropertyName = "Subjects", PropertyDisplayNameKey = "dorbevo.Modelling.Components.CommentReferencesSubjects/Comment.PropertyDisplayName", PropagatesCopy = PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = Multiplicity.ZeroMany)]
		[DomainObjectId("5ed1e8f2-10f8-412e-84cd-b668ab048e26")]
		[DescriptionResource("dorbevo.Modelling.Components.CommentReferencesSubjects/Comment.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.Components.Comment Comment
		{
			// Stepping into this property in the debugger skips the accessor body and goes
			// straight on to the caller.
			[global::System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// The cast assumes the Comment role player is always a Comment. The public
				// constructors only accept a Comment for this role through RoleAssignment.
				return (global::dorbevo.Modelling.Components.Comment)DomainRoleInfo.GetRolePlayer(this, CommentDomainRoleId);
			}
			// The setter is also stepped over in the debugger.
			[global::System.Diagnostics.DebuggerStepThrough()]
			set
			{
				// The cast to ModelElement picks the SetRolePlayer overload keyed by role Id.
				// Setting this reattaches the link to another Comment instead of creating a new
				// link. It changes store state, so it needs an open transaction like any other
				// model change.
				DomainRoleInfo.SetRolePlayer(this, CommentDomainRoleId, (ModelElement)value);
			}
	
		}
	
		/// <summary>
		/// Gets the Comments linked to the given Commentable.
		/// </summary>
		/// <param name="element">Subject instance that is playing Subject role.</param>
		/// <returns>LinkedElementCollection&lt;Comment&gt;.</returns>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static LinkedElementCollection<global::dorbevo.Modelling.Components.Comment> GetComments(global::dorbevo.Modelling.Components.Commentable element)
		{
			// The collection is read through the Subject role, starting from the Commentable. Both
			// roles are ZeroMany, so an element with no comments yields an empty collection.
			return ModelElement.GetRoleCollection<LinkedElementCollection<global::dorbevo.Modelling.Components.Comment>, global::dorbevo.Modelling.Components.Comment>(element, SubjectDomainRoleId);
		}
		/// <summary>
		/// Gets or sets the Subject role player.
		/// </summary>
		[DomainObjectId("1b2372f1-fb58-43ff-8a82-8a11ce1f63a1")]
		[DisplayNameResource("dorbevo.Modelling.Components.CommentReferencesSubjects/Subject.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.Components.CommentReferencesSubjects/Subject.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Target, PropertyName = "Comments", PropertyDisplayNameKey = "dorbevo.Modelling.Components.CommentReferencesSubjects/Subject.PropertyDisplayName", PropagatesCopy = PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = Multiplicity.ZeroMany)]
		public virtual global::dorbevo.Modelling.Components.Commentable Subject
		{
			// The debugger steps over this accessor, as it does for the Comment role.
			[global::System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// The cast assumes the Subject role player is a Commentable or derives from it.
				return (global::dorbevo.Modelling.Components.Commentable)DomainRoleInfo.GetRolePlayer(this, SubjectDomainRoleId);
			}
			// The setter is stepped over in the same way.
			[global::System.Diagnostics.DebuggerStepThrough()]
			set
			{
				// Reassigning Subject moves this existing link to another Commentable. The
				// Comment's Subjects collection and both elements' Comments collections follow,
				// because they are all read from the links.
				DomainRoleInfo.SetRolePlayer(this, SubjectDomainRoleId, (ModelElement)value);
			}
	
		}
	
		/// <summary>
		/// Gets the Commentables linked to the given Comment.
		/// </summary>
		/// <param name="element">Comment instance that is playing Comment role.</param>
		/// <returns>LinkedElementCollection&lt;Commentable&gt;.</returns>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static LinkedElementCollection<global::dorbevo.Modelling.Components.Commentable> GetSubjects(global::dorbevo.Modelling.Components.Comment element)
		{
			// The collection is read through the Comment role. Each entry is the Subject end of
			// one link, so a Comment with no links yields an empty collection.
			return ModelElement.GetRoleCollection<LinkedElementCollection<global::dorbevo.Modelling.Components.Commentable>, global::dorbevo.Modelling.Components.Commentable>(element, CommentDomainRoleId);
		}
		#endregion
		#region LinkFetcher Methods
		/// <summary>
		/// Gets the CommentReferencesSubjects links for which this instance of Comment plays the Comment role.
		/// </summary>
		/// <param name="commentInstance">An instance of Comment.</param>
		/// <returns>
		/// A ReadOnlyCollection of CommentReferencesSubjects links for which this instance of Comment plays the Comment role.
		/// </returns>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.Components.CommentReferencesSubjects> GetLinksToSubjects(global::dorbevo.Modelling.Components.Comment commentInstance)
		{
			// The links are returned rather than the elements, so callers can reach the link
			// itself, for example to delete one reference without deleting the Commentable.
			return DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.Components.CommentReferencesSubjects>(commentInstance, CommentDomainRoleId);
		}
	
		/// <summary>
		/// Gets the CommentReferencesSubjects links for which this instance of Commentable plays the Subject role.
		/// </summary>
		/// <param name="subjectInstance">An instance of Commentable.</param>
		/// <returns>
		/// A ReadOnlyCollection of CommentReferencesSubjects links for which this instance of Commentable plays the Subject role.
		/// </returns>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.Components.CommentReferencesSubjects> GetLinksToComments(global::dorbevo.Modelling.Components.Commentable subjectInstance)
		{
			// This is the mirror of GetLinksToSubjects, walked from the Commentable side. Both
			// roles allow many links, so one element can hold links from many Comments.
			return DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.Components.CommentReferencesSubjects>(subjectInstance, SubjectDomainRoleId);
		}
	
		/// <summary>
		/// Gets the CommentReferencesSubjects links for which this instance of Comment plays the Source role and the specified instance of Commentable plays the Target role.
		/// </summary>
		/// <param name="source">An instance of Comment.</param>
		/// <param name="target">An instance of Commentable.</param>
		/// <returns>
		/// A ReadOnlyCollection of CommentReferencesSubjects links between the given Comment and Commentable.
		/// </returns>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.Components.CommentReferencesSubjects> GetLinks(global::dorbevo.Modelling.Components.Comment source, global::dorbevo.Modelling.Components.Commentable target)
		{
			// The list is built fresh on each call and wrapped read-only. Changing links
			// afterwards does not alter a result already handed out.
			List<global::dorbevo.Modelling.Components.CommentReferencesSubjects> results = new List<global::dorbevo.Modelling.Components.CommentReferencesSubjects>();
			// Only the Comment's outgoing links are walked, then filtered by Subject. Cost grows
			// with the number of subjects this Comment references, not with the size of the model.
			IList<global::dorbevo.Modelling.Components.CommentReferencesSubjects> links1 = DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.Components.CommentReferencesSubjects>(source, CommentDomainRoleId);
			// The links come from the store as they stand at this moment, with no sorting applied.
			foreach (global::dorbevo.Modelling.Components.CommentReferencesSubjects currentLink in links1)
			{
				// target must not be null here either, since Equals is called on it. Every link
				// whose Subject matches is kept, so more than one link between the same pair shows
				// up as several entries.
				if (target.Equals(currentLink.Subject))
				{
					// Matching links keep the order in which the store listed them.
					results.Add(currentLink);
				}
			}
			// With no match the result is an empty read-only collection, never null. Callers can
			// test Count instead of checking for null.
			return results.AsReadOnly();
		}
	
		/// <summary>
		/// Gets a CommentReferencesSubjects link for which this instance of Comment plays the Source role and the specified instance of Commentable plays the Target role.
		/// </summary>
		/// <param name="source">An instance of Comment.</param>
		/// <param name="target">An instance of Commentable.</param>
		/// <returns>
		/// A CommentReferencesSubjects link for which this instance of Comment plays the Source role and the specified instance of Commentable plays the Target role.
		/// </returns>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::dorbevo.Modelling.Components.CommentReferencesSubjects GetLink(global::dorbevo.Modelling.Components.Comment source, global::dorbevo.Modelling.Components.Commentable target)
		{
			// The search starts from the Comment's side, so the cost depends on how many subjects
			// this Comment references.
			IList<global::dorbevo.Modelling.Components.CommentReferencesSubjects> links = DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.Components.CommentReferencesSubjects>(source, CommentDomainRoleId);
			// Links are checked in store order, and the loop stops at the first match.
			foreach (global::dorbevo.Modelling.Components.CommentReferencesSubjects currentLink in links)
			{
				// target must not be null: Equals is called on it, so a null target throws a
				// NullReferenceException before any link is checked. A null Subject on a link
				// simply fails the match.
				if (target.Equals(currentLink.Subject))
				{
					// Only the first matching link in the order the store returns them comes back.
					// Any further links between the same pair are ignored, so use GetLinks when
					// all of them matter.
					return currentLink;
				}
			}
			// A null result means the Comment has no link to this Commentable. It also covers a
			// Comment with no links at all.
			return null;
		}
		#endregion
	}
}
