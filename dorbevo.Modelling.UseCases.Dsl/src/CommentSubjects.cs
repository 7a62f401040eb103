/*
 * Defines the CommentSubjects relationship in a Visual Studio modeling store, which links a
 * Comment as the source role to a CommentedElement as the target role. Every accessor and helper
 * finds its role by one of the GUID role ids declared below, and passes it to DomainRoleInfo or
 * ModelElement. The constructors put a new link in the source Comment's partition or in the
 * store's default partition for this class. The role attributes declare that a Comment has one or
 * more Subjects and a CommentedElement has zero or more Comments, and that copying either end does
 * not copy its links. The static helpers navigate from either end, returning either the elements
 * at the other end or the link objects themselves.
 */
namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// DomainRelationship CommentSubjects.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("046380fa-6813-4d4f-83f6-d68bb9fa93d5")]
	[global::Microsoft.VisualStudio.Modeling.DomainRelationship]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.UseCases.CommentSubjects.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.UseCases.CommentSubjects.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel))]
	public class CommentSubjects : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
	#region Constructor, domain relationship
		
		/// <summary>
		/// CommentSubjects domain relationship id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x046380fa, 0x6813, 0x4d4f, 0x83, 0xf6, 0xd6, 0x8b, 0xb9, 0xfa, 0x93, 0xd5);
		
		/// <summary>
		/// Comment domain role id.
		/// </summary>
		public static readonly global::System.Guid CommentDomainRoleId = new global::System.Guid(0x8939d191, 0xf970, 0x40b9, 0x91, 0x00, 0x21, 0x17, 0xd4, 0x6d, 0xff, 0x7b);
		
		/// <summary>
		/// Subject domain role id.
		/// </summary>
		public static readonly global::System.Guid SubjectDomainRoleId = new global::System.Guid(0x1be60ae9, 0x36da, 0x4718, 0xb0, 0x12, 0x79, 0x7a, 0x3e, 0xf1, 0xf4, 0x81);
		
		/// <summary>
		/// CommentSubjects domain relationship constructor.
		/// </summary>
		/// <param name="source">Source Comment running through this new CommentSubjects link</param>
		/// <param name="target">Target CommentedElement running through this new CommentSubjects link</param>
		public CommentSubjects(global::dorbevo.Modelling.UseCases.Comment source, global::dorbevo.Modelling.UseCases.CommentedElement target) : 
				base((source != null ? source.Partition : null), new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] { new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.UseCases.CommentSubjects.CommentDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.UseCases.CommentSubjects.SubjectDomainRoleId, target) }, null)
		{
		}

		/// <summary>
		/// CommentSubjects domain relationship constructor.
		/// </summary>
		public CommentSubjects(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : 
				base((store != null ? store.DefaultPartitionForClass(global::dorbevo.Modelling.UseCases.CommentSubjects.DomainClassId) : null), roleAssignments, null)
		{
		}

		/// <summary>
		/// CommentSubjects domain relationship constructor.
		/// </summary>
		public CommentSubjects(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base((store != null ? store.DefaultPartitionForClass(global::dorbevo.Modelling.UseCases.CommentSubjects.DomainClassId) : null), roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// CommentSubjects domain relationship constructor.
		/// </summary>
		public CommentSubjects(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : 
				base(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// CommentSubjects domain relationship constructor.
		/// </summary>
		public CommentSubjects(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(partition, roleAssignments, propertyAssignments)
		{
		}
	#endregion
		#region DomainRole Comment
		
		/// <summary>
		/// Comment domain role.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("8939d191-f970-40b9-9100-2117d46dff7b")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName = "Subjects", PropertyDisplayNameKey = "dorbevo.Modelling.UseCases.CommentSubjects/Comment.PropertyDisplayName", PropagatesCopy = global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagate, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.OneMany)]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.UseCases.CommentSubjects/Comment.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.UseCases.CommentSubjects/Comment.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.UseCases.Comment Comment
		{
			// DebuggerStepThrough makes the debugger step over this accessor, so stepping into
			// Comment lands in the store code it calls, not here.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Looks up whichever element currently plays the Comment role on this link and
				// casts it. A null player stays null, and any other type of player would make the
				// cast throw.
				return ((global::dorbevo.Modelling.UseCases.Comment)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.UseCases.CommentSubjects.CommentDomainRoleId)));
			}
			// The setter is also marked DebuggerStepThrough so that stepping through a role change
			// does not stop in this one-line wrapper.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Moves the source end of this existing link to another Comment while keeping the
				// same link object. Like any store change, it has to run inside an open store
				// transaction.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.UseCases.CommentSubjects.CommentDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Gets the Comments associated with a Subject via the CommentSubjects domain relationship.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.Comment> GetComments(global::dorbevo.Modelling.UseCases.CommentedElement element)
		{
			// The id passed here is the role the given element plays, which is Subject. The store
			// returns the players of the opposite role, so the result is the Comments attached to
			// that element. Swapping the id would look the element up in the wrong role.
			return global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.Comment>, global::dorbevo.Modelling.UseCases.Comment>(element, global::dorbevo.Modelling.UseCases.CommentSubjects.SubjectDomainRoleId);
		}
		#endregion
		#region DomainRole Subject
		
		/// <summary>
		/// Subject domain role.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("1be60ae9-36da-4718-b012-797a3ef1f481")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName = "Comments", PropertyDisplayNameKey = "dorbevo.Modelling.UseCases.CommentSubjects/Subject.PropertyDisplayName", PropagatesCopy = global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagate, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.UseCases.CommentSubjects/Subject.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.UseCases.CommentSubjects/Subject.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.UseCases.CommentedElement Subject
		{
			// Marked DebuggerStepThrough like the Comment accessor, so the debugger steps over
			// this wrapper.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Same lookup as the Comment getter, but for the target end. The result is cast to
				// CommentedElement, so a player of another type would throw.
				return ((global::dorbevo.Modelling.UseCases.CommentedElement)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.UseCases.CommentSubjects.SubjectDomainRoleId)));
			}
			// DebuggerStepThrough again keeps the debugger out of this one-line setter.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Reattaches the target end of this link to a different CommentedElement, leaving
				// the source Comment in place. It needs an open transaction, as any store change
				// does.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.UseCases.CommentSubjects.SubjectDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Gets the Subjects associated with a Comment via the CommentSubjects domain relationship.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.CommentedElement> GetSubjects(global::dorbevo.Modelling.UseCases.Comment element)
		{
			// Mirrors GetComments. The given Comment plays the Comment role, so that id is passed
			// and the store returns the elements playing Subject.
			return global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.CommentedElement>, global::dorbevo.Modelling.UseCases.CommentedElement>(element, global::dorbevo.Modelling.UseCases.CommentSubjects.CommentDomainRoleId);
		}
		#endregion
	
	#region Utility methods
		
		/// <summary>
		/// Gets the instances of this domain relationship associated with the specified Comment through the Subject domain role.
		/// </summary>
		/// <param name="commentInstance">Role instance acting as source for this domain relationship.</param>
		/// <returns>List of CommentSubjects instances.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.UseCases.CommentSubjects> GetLinksToSubjects(global::dorbevo.Modelling.UseCases.Comment commentInstance)
		{
			// Returns the link objects themselves rather than their subjects, selected by the
			// Comment role that commentInstance plays. Callers use this when they need to read or
			// delete individual links.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.CommentSubjects>(commentInstance, global::dorbevo.Modelling.UseCases.CommentSubjects.CommentDomainRoleId);
		}
		
		/// <summary>
		/// Gets the instances of this domain relationship associated with the specified CommentedElement through the Comment domain role.
		/// </summary>
		/// <param name="subjectInstance">Role instance acting as target for this domain relationship.</param>
		/// <returns>List of CommentSubjects instances.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.UseCases.CommentSubjects> GetLinksToComments(global::dorbevo.Modelling.UseCases.CommentedElement subjectInstance)
		{
			// Selects links by the Subject role that subjectInstance plays, so the result is every
			// CommentSubjects link pointing at that element.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.CommentSubjects>(subjectInstance, global::dorbevo.Modelling.UseCases.CommentSubjects.SubjectDomainRoleId);
		}
		
		/// <summary>
		/// Gets the CommentSubjects instances between the specified source and target elements.
		/// </summary>
		/// <param name="source">Source of the CommentSubjects instances</param>
		/// <param name="target">Target of the CommentSubjects instances</param>
		/// <returns>List of CommentSubjects instances</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.UseCases.CommentSubjects> GetLinks(global::dorbevo.Modelling.UseCases.Comment source, global::dorbevo.Modelling.UseCases.CommentedElement target)
		{
			// Collects the matches in a new list, so the store's own collection is never modified.
			global::System.Collections.Generic.List<global::dorbevo.Modelling.UseCases.CommentSubjects> tmp = new global::System.Collections.Generic.List<global::dorbevo.Modelling.UseCases.CommentSubjects>();
			// Starts only from the source's outgoing links and then filters them by target. The
			// search cost therefore grows with the number of subjects the comment has, not with
			// the size of the model.
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.UseCases.CommentSubjects> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.CommentSubjects>(source, global::dorbevo.Modelling.UseCases.CommentSubjects.CommentDomainRoleId);
			// Links are visited in the order the store lists them, and the result keeps that
			// order.
			foreach (global::dorbevo.Modelling.UseCases.CommentSubjects elementLink in links)
			{
				// Equals is called on target, so a null target throws as soon as the source has at
				// least one link. With no links the loop never runs and an empty list comes back.
				if (target.Equals(elementLink.Subject)) {
					// Every matching link is kept, not just the first. When more than one link
					// joins the same pair, all of them are returned.
					tmp.Add(elementLink);
				}
			}
			// Wraps the new list in a read-only view so callers cannot add to it or remove from
			// it. If nothing matched, the result is empty, never null.
			return tmp.AsReadOnly();
		}
		
		/// <summary>
		/// Gets the CommentSubjects instance between the specified source and target elements.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.UseCases.CommentSubjects GetLink(global::dorbevo.Modelling.UseCases.Comment source, global::dorbevo.Modelling.UseCases.CommentedElement target)
		{
			// Reads the same outgoing links as GetLinks, but stops at the first match instead of
			// building a list.
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.UseCases.CommentSubjects> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.CommentSubjects>(source, global::dorbevo.Modelling.UseCases.CommentSubjects.CommentDomainRoleId);
			// For example, if the comment's links point at subjects A then B and target is B, the
			// first pass fails and the second returns the link to B.
			foreach (global::dorbevo.Modelling.UseCases.CommentSubjects elementLink in links)
			{
				// As in GetLinks, a null target throws once any link exists, because Equals is
				// called on target.
				if (target.Equals(elementLink.Subject)) {
					// Returns immediately, so any later links to the same target are not examined.
					return elementLink;
				}
			}
			// Null means the comment has no link to target, including when the comment has no
			// links at all.
			return null;
		}
	#endregion
	}
}
