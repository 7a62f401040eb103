#pragma warning disable 1591

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace dratenix.Dsl
{
	/// <summary>
	/// Many-to-many link between a Comment (source role MyComment) and a PersistentObjectBase
	/// (target role Subject). Both roles are ZeroMany and DoNotPropagateCopy, so copying either end
	/// does not carry its links or the opposite element along.
	/// </summary>
	[DomainRelationship]
	[DomainObjectId("cc92381d-0916-423e-a4d9-82bc00f95b0d")]
	[DisplayNameResource(@"dratenix.Dsl.CommentsReferencePersistentObjectBases.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), @"dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[DescriptionResource(@"dratenix.Dsl.CommentsReferencePersistentObjectBases.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), @"dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(global::dratenix.Dsl.dratenixDomainModel))]
	[global::System.CLSCompliant(true)]
	public class CommentsReferencePersistentObjectBases : ElementLink
	{
		#region Constructor, domain class Ids

		/// <summary>
		/// CommentsReferencePersistentObjectBases domain class id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xcc92381d, 0x0916, 0x423e, 0xa4, 0xd9, 0x82, 0xbc, 0x00, 0xf9, 0x5b, 0x0d);

		/// <summary>
		/// MyComment domain role id.
		/// </summary>
		public static readonly global::System.Guid MyCommentDomainRoleId = new global::System.Guid(0xf4d1975d, 0x49d8, 0x4a17, 0x9a, 0x50, 0xb9, 0x87, 0x75, 0xa2, 0x88, 0x4f);

		/// <summary>
		/// Subject domain role id.
		/// </summary>
		public static readonly global::System.Guid SubjectDomainRoleId = new global::System.Guid(0xa6ebe205, 0xde7b, 0x4b7d, 0xb8, 0xfd, 0x7b, 0xe7, 0x3d, 0x5e, 0x35, 0xe8);


		/// <summary>
		/// CommentsReferencePersistentObjectBases relationship constructor.
		/// </summary>
		/// <param name="source">Comment instance to play the role of source in the relationship.</param>
		/// <param name="target">PersistentObjectBase instance to play the role of target in the relationship.</param>
		public CommentsReferencePersistentObjectBases(Comment source, PersistentObjectBase target) : base(source != null ? source.Partition : null, new RoleAssignment[]{new RoleAssignment(MyCommentDomainRoleId, source), new RoleAssignment(SubjectDomainRoleId, target)}, (PropertyAssignment[])null) {}

		/// <summary>
		/// CommentsReferencePersistentObjectBases relationship constructor.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">An array of role assignments used to initialize roles on creation.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
		public CommentsReferencePersistentObjectBases(global::Microsoft.VisualStudio.Modeling.Store store, params RoleAssignment[] roleAssignments) : this(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, roleAssignments, (PropertyAssignment[])null) {}

		/// <summary>
		/// CommentsReferencePersistentObjectBases relationship constructor.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">An array of role assignments to be used to initialize roles on creation.</param>
		/// <param name="propertyAssignments">An array of property assignments to be used to initialize attribute properties on creation.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
		public CommentsReferencePersistentObjectBases(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : this(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, roleAssignments, propertyAssignments) {}

		/// <summary>
		/// CommentsReferencePersistentObjectBases relationship constructor.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">An array of role assignments used to initialize roles on creation.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
		public CommentsReferencePersistentObjectBases(global::Microsoft.VisualStudio.Modeling.Partition partition, params RoleAssignment[] roleAssignments) : this(partition, roleAssignments, (PropertyAssignment[])null) {}

		/// <summary>
		/// CommentsReferencePersistentObjectBases relationship constructor.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">An array of role assignments to be used to initialize roles on creation.</param>
		/// <param name="propertyAssignments">An array of property assignments to be used to initialize attribute properties on creation.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
		public CommentsReferencePersistentObjectBases(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : base(partition, roleAssignments, propertyAssignments) {}

		#endregion
		#region Role MyComment

		/// <summary>
		/// DomainRole 'MyComment'.
		/// </summary>
		[DomainObjectId("f4d1975d-49d8-4a17-9a50-b98775a2884f")]
		[DisplayNameResource(@"dratenix.Dsl.CommentsReferencePersistentObjectBases/MyComment.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), @"dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DescriptionResource(@"dratenix.Dsl.CommentsReferencePersistentObjectBases/MyComment.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), @"dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Source, PropertyName="Subjects", PropagatesCopy=PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		public virtual global::dratenix.Dsl.Comment MyComment
		{
			// DebuggerStepThrough keeps the debugger from stepping into these thin accessors.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the role player through the store by role id rather than a field, so the
				// value reflects the current store state, including undo and redo.
				return ((global::dratenix.Dsl.Comment)(DomainRoleInfo.GetRolePlayer(this, MyCommentDomainRoleId)));
			}
			// Setter counterpart of the getter above.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Replaces the comment at this end of the existing link, re-pointing it rather
				// than creating a new link; this should happen inside a store transaction.
				DomainRoleInfo.SetRolePlayer(this, MyCommentDomainRoleId, value);
			}
		}

		/// <summary>
		/// Returns a strongly typed collection of the Comments linked to a specified
		/// PersistentObjectBase that plays the DomainRole 'Subject'.
		/// </summary>
		/// <param name="element">Role player to get links from.</param>
		/// <returns>Linked Comments.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static LinkedElementCollection<global::dratenix.Dsl.Comment> GetMyComments(global::dratenix.Dsl.PersistentObjectBase element)
		{
			// Queries from the Subject side: passing SubjectDomainRoleId with a
			// PersistentObjectBase yields the comments at the opposite end. Swapping the role id
			// would return the wrong end or nothing.
			return GetRoleCollection<LinkedElementCollection<global::dratenix.Dsl.Comment>,global::dratenix.Dsl.Comment>(element, SubjectDomainRoleId);
		}

		#endregion
		#region Role Subject

		/// <summary>
		/// DomainRole 'Subject'.
		/// </summary>
		[DomainObjectId("a6ebe205-de7b-4b7d-b8fd-7be73d5e35e8")]
		[DisplayNameResource(@"dratenix.Dsl.CommentsReferencePersistentObjectBases/Subject.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), @"dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DescriptionResource(@"dratenix.Dsl.CommentsReferencePersistentObjectBases/Subject.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), @"dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Target, PropertyName="MyComments", PropagatesCopy=PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		public virtual global::dratenix.Dsl.PersistentObjectBase Subject
		{
			// Same step-through behaviour as the MyComment accessors.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The cast assumes the store holds only PersistentObjectBase instances in this
				// role, which the role declaration enforces.
				return ((global::dratenix.Dsl.PersistentObjectBase)(DomainRoleInfo.GetRolePlayer(this, SubjectDomainRoleId)));
			}
			// Setter counterpart for the Subject role.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Re-targets this link to another object; the comment end stays the same.
				DomainRoleInfo.SetRolePlayer(this, SubjectDomainRoleId, value);
			}
		}

		/// <summary>
		/// Returns a strongly typed collection of the PersistentObjectBases linked to a specified
		/// Comment that plays the DomainRole 'MyComment'.
		/// </summary>
		/// <param name="element">Role player to get links from.</param>
		/// <returns>Linked PersistentObjectBases.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static LinkedElementCollection<global::dratenix.Dsl.PersistentObjectBase> GetSubjects(global::dratenix.Dsl.Comment element)
		{
			// Mirror of GetMyComments: MyCommentDomainRoleId anchors the query on the comment and
			// returns the objects it references.
			return GetRoleCollection<LinkedElementCollection<global::dratenix.Dsl.PersistentObjectBase>,global::dratenix.Dsl.PersistentObjectBase>(element, MyCommentDomainRoleId);
		}

		#endregion
		#region Navigation methods
		#region Role MyComment

		/// <summary>
		/// Returns a read-only list of links to the instances of CommentsReferencePersistentObjectBases instantiated on a Comment element through the role player of 'MyComment'.
		/// </summary>
		/// <param name="myCommentInstance">Role player of 'MyComment'.</param>
		/// <returns>A read-only list of all links to instances of CommentsReferencePersistentObjectBases instantiated on a element through the role player of 'MyComment'.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<CommentsReferencePersistentObjectBases> GetLinksToSubjects(global::dratenix.Dsl.Comment myCommentInstance)
		{
			// Returns link objects rather than role players, so callers can inspect or delete
			// individual links. The list is read-only; removing a link means deleting the link
			// itself.
			return DomainRoleInfo.GetElementLinks<CommentsReferencePersistentObjectBases>(myCommentInstance, MyCommentDomainRoleId);
		}

		#endregion
		#region Role Subject

		/// <summary>
		/// Returns a read-only list of links to the instances of CommentsReferencePersistentObjectBases instantiated on a PersistentObjectBase element through the role player of 'Subject'.
		/// </summary>
		/// <param name="subjectInstance">Role player of 'Subject'.</param>
		/// <returns>A read-only list of all links to instances of CommentsReferencePersistentObjectBases instantiated on a element through the role player of 'Subject'.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<CommentsReferencePersistentObjectBases> GetLinksToMyComments(global::dratenix.Dsl.PersistentObjectBase subjectInstance)
		{
			// Same query from the object side, giving every comment link attached to one
			// PersistentObjectBase.
			return DomainRoleInfo.GetElementLinks<CommentsReferencePersistentObjectBases>(subjectInstance, SubjectDomainRoleId);
		}

		#endregion
		#region Link instance resolution

		/// <summary>
		/// Returns a read-only list of links of type 'CommentsReferencePersistentObjectBases' to a specified instance of 'Comment'
		/// in the role played by it (that is, 'MyComment').
		/// </summary>
		/// <param name="source">Source instance to return links from.</param>
		/// <param name="target">Target instance to return links to.</param>
		/// <returns>List of CommentsReferencePersistentObjectBases links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<CommentsReferencePersistentObjectBases> GetLinks(global::dratenix.Dsl.Comment source, global::dratenix.Dsl.PersistentObjectBase target)
		{
			// Collects matches into a fresh list so the result is a snapshot; links added or
			// removed afterwards do not change what the caller holds. An empty list, never null,
			// means the comment has no link to target.
			global::System.Collections.Generic.List<CommentsReferencePersistentObjectBases> list = new global::System.Collections.Generic.List<CommentsReferencePersistentObjectBases>();
			// Scans only the links on the comment side, so the cost grows with the number of
			// objects this comment references rather than with how many comments reference target.
			global::System.Collections.Generic.IList<CommentsReferencePersistentObjectBases> linkList = DomainRoleInfo.GetElementLinks<CommentsReferencePersistentObjectBases>(source, MyCommentDomainRoleId);
			// Enumerates the links in the order the store returns them; GetLink depends on the
			// same order.
			foreach (CommentsReferencePersistentObjectBases link in linkList)
			{
				// Matching goes through target.Equals, so a null target throws
				// NullReferenceException as soon as the comment has at least one link of this
				// type; with no links, the loop body never runs and the call returns an empty list
				// without touching target. Links whose Subject has been cleared to null do not
				// match a non-null target.
				if (target.Equals(link.Subject))
				{
					// Every link of this type whose Subject matches is kept, not just the first.
					list.Add(link);
				}
			}
			// Wraps the list so callers cannot add or remove entries through the returned
			// collection.
			return list.AsReadOnly();
		}

		/// <summary>
		/// Returns the single instance of type 'CommentsReferencePersistentObjectBases' that associates 
		/// a specified instance of 'Comment' to a specific instance of 'PersistentObjectBase' in 
		/// the roles it is designed to play, or null if no such instance exists.
		/// </summary>
		/// <param name="source">Source instance to return a link instance from.</param>
		/// <param name="target">Target instance to return a link instance to.</param>
		/// <returns>Instance of CommentsReferencePersistentObjectBases.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static CommentsReferencePersistentObjectBases GetLink(global::dratenix.Dsl.Comment source, global::dratenix.Dsl.PersistentObjectBase target)
		{
			// Uses the same comment-side lookup as GetLinks, but stops at the first match.
			global::System.Collections.Generic.IList<CommentsReferencePersistentObjectBases> linkList = DomainRoleInfo.GetElementLinks<CommentsReferencePersistentObjectBases>(source, MyCommentDomainRoleId);
			foreach (CommentsReferencePersistentObjectBases link in linkList)
			{
				// Returns the first matching link in the order the store reports them. Because
				// both roles are ZeroMany, nothing shown here prevents the same comment and object
				// from being linked more than once; callers that need every such link should use
				// GetLinks instead. A null target throws only when the comment has links of this
				// type.
				if (target.Equals(link.Subject))
				{
					return link;
				}
			}
			// Null means no link of this type joins the two elements; it is not an error.
			return null;
		}
		#endregion
		#endregion
	}
}
#pragma warning restore 1591
