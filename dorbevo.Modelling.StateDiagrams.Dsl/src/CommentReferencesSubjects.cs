namespace dorbevo.Modelling.StateDiagrams
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing.Design;
	using System.ComponentModel.Design;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Design.Diagrams;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using dorbevo.Modelling.StateDiagrams;

	/// <summary>
	/// Represents the CommentReferenceSubjects relationship, where the opposite end elements can be reached through the following role names:
	/// Subject - <see cref="dorbevo.Modelling.StateDiagrams.FlowElement">FlowElement</see>
	/// Comment - <see cref="dorbevo.Modelling.StateDiagrams.Comment">Comment</see>
	/// </summary>
	[global::System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.DomainObjectId("f4e741cd-da2a-4895-8964-b1b880152b85")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel))]
	[Microsoft.VisualStudio.Modeling.DomainRelationship]
	public class CommentReferencesSubjects : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor, domain class Id
		/// <summary>
		/// CommentReferencesSubjects domain relationship Id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0xf4e741cd, 0xda2a, 0x4895, 0x89, 0x64, 0xb1, 0xb8, 0x80, 0x15, 0x2b, 0x85);

		/// <summary>Tag of the collection of a comment's subject references.</summary>
		public static readonly global::System.Xml.XmlQualifiedName SubjectsCollectionElementName = new global::System.Xml.XmlQualifiedName("subjects");

		/// <summary>
		/// Creates an instance.
		/// </summary>
		/// <param name="source">First role player.</param>
		/// <param name="target">Second role player.</param>
		public CommentReferencesSubjects(global::dorbevo.Modelling.StateDiagrams.Comment source, global::dorbevo.Modelling.StateDiagrams.FlowElement target) :
				base((source == null) ? null : (global::Microsoft.VisualStudio.Modeling.Partition)source.Partition 
					, new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] {
						new global::Microsoft.VisualStudio.Modeling.RoleAssignment(CommentReferencesSubjects.CommentDomainRoleId, source)
						, new global::Microsoft.VisualStudio.Modeling.RoleAssignment(CommentReferencesSubjects.SubjectDomainRoleId, target) }
					, null)
		{
		}

		/// <summary>
		/// CommentReferencesSubjects domain role 'Comment'.
		/// </summary>
		public static readonly global::System.Guid CommentDomainRoleId = new global::System.Guid(0xf6167383, 0xce3a, 0x4892, 0x8c, 0xa2, 0x82, 0xdb, 0xdc, 0x42, 0xf6, 0x6c);

		/// <summary>
		/// CommentReferencesSubjects domain role 'Subject'.
		/// </summary>
		public static readonly global::System.Guid SubjectDomainRoleId = new global::System.Guid(0xd0ae377c, 0x55c7, 0x4ad5, 0xa2, 0x64, 0xde, 0x11, 0x10, 0xc8, 0xab, 0xf2);

		/// <summary>
		/// Initializes a new instance of the <see cref="CommentReferencesSubjects">CommentReferencesSubjects</see> class.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">Role assignments for the new link.</param>
		public CommentReferencesSubjects(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
				: this((store == null) ? null : (global::Microsoft.VisualStudio.Modeling.Partition)store.DefaultPartitionForClass(CommentReferencesSubjects.DomainClassId), roleAssignments, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CommentReferencesSubjects">CommentReferencesSubjects</see> class.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">Role assignments for the new link.</param>
		/// <param name="propertyAssignments">Property assignments for the new link.</param>
		public CommentReferencesSubjects(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
				: this((store == null) ? null : (global::Microsoft.VisualStudio.Modeling.Partition)store.DefaultPartitionForClass(CommentReferencesSubjects.DomainClassId), roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CommentReferencesSubjects">CommentReferencesSubjects</see> class.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">Role assignments for the new link.</param>
		public CommentReferencesSubjects(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
				: this(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CommentReferencesSubjects">CommentReferencesSubjects</see> class.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">Role assignments for the new link.</param>
		/// <param name="propertyAssignments">Property assignments for the new link.</param>
		public CommentReferencesSubjects(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
				: base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
		#region Comment domain role

		/// <summary>
		/// CommentReferencesSubjects domain role 'Comment'
		/// Role Display Name: 'CommentReferencesSubjects/Comment.DisplayName'
		/// Description: 'CommentReferencesSubjects/Comment.Description'
		/// Opposite Role Display Name: 'CommentReferencesSubjects/Subject.DisplayName'
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany, PropertyName = "Subjects", PropertyDisplayNameKey = "dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects/Comment.PropertyDisplayName", PropagatesCopy = global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("f6167383-ce3a-4892-8ca2-82dbdc42f66c")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects/Comment.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects/Comment.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.StateDiagrams.Comment Comment
		{
			// DebuggerStepThrough keeps the debugger from stepping into this accessor; it has no
			// effect on behavior.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The role player comes from the store by role id, not from a field, so after
				// SetRolePlayer or an undo this reflects the store's current state.
				return (global::dorbevo.Modelling.StateDiagrams.Comment)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, CommentReferencesSubjects.CommentDomainRoleId);
			}
			// Setting goes through DomainRoleInfo so the store records the change and can undo it;
			// like any store change, it must run inside a transaction.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Reassigning the Comment end moves this link to the new comment; the link stays
				// the same object, and GetSubjects on the old and new comment both change.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, CommentReferencesSubjects.CommentDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets a linked element collection of Comment instances related through CommentReferencesSubjects for a given source instance.
		/// </summary>
		/// <param name="element">Source instance.</param>
		/// <returns>Linked element collection.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.StateDiagrams.Comment> GetComments(global::dorbevo.Modelling.StateDiagrams.FlowElement element)
		{
			// Keyed by SubjectDomainRoleId because element plays the Subject role; the collection
			// holds the comments at the opposite end. Changes made through the collection create
			// or delete CommentReferencesSubjects links.
			return global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.StateDiagrams.Comment>, global::dorbevo.Modelling.StateDiagrams.Comment>(element, CommentReferencesSubjects.SubjectDomainRoleId);
		}

		#endregion
		#region Subject domain role
		/// <summary>
		/// CommentReferencesSubjects domain role 'Subject'
		/// Role Display Name: 'CommentReferencesSubjects/Subject.DisplayName'
		/// Description: 'CommentReferencesSubjects/Subject.Description'
		/// Opposite Role Display Name: 'CommentReferencesSubjects/Comment.DisplayName'
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany, PropertyName = "Comments", PropertyDisplayNameKey = "dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects/Subject.PropertyDisplayName", PropagatesCopy = global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("d0ae377c-55c7-4ad5-a264-de1110c8abf2")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects/Subject.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects/Subject.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.StateDiagrams.FlowElement Subject
		{
			// DebuggerStepThrough only affects debugging; the value is read through the store like
			// the Comment end.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Returns the element playing the Subject role, read from the store by
				// SubjectDomainRoleId.
				return (global::dorbevo.Modelling.StateDiagrams.FlowElement)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, CommentReferencesSubjects.SubjectDomainRoleId);
			}
			// As with Comment, the change is made through the store so it can be undone and must
			// run inside a transaction.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Reassigning the Subject end moves the link to another element; GetComments on
				// the old and new element change accordingly.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, CommentReferencesSubjects.SubjectDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets a linked element collection of FlowElement instances related through CommentReferencesSubjects for a given source instance.
		/// </summary>
		/// <param name="element">Source instance.</param>
		/// <returns>Linked element collection.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.StateDiagrams.FlowElement> GetSubjects(global::dorbevo.Modelling.StateDiagrams.Comment element)
		{
			// Keyed by CommentDomainRoleId because element plays the Comment role; the collection
			// yields the FlowElements at the Subject end.
			return global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.StateDiagrams.FlowElement>, global::dorbevo.Modelling.StateDiagrams.FlowElement>(element, CommentReferencesSubjects.CommentDomainRoleId);
		}

		#endregion

		#region Collection Accessors

		/// <summary>
		/// Gets the reference collection of links connected to a Comment instance.
		/// </summary>
		/// <param name="commentInstance">The source instance.</param>
		/// <returns>Read-only collection of links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects> GetLinksToSubjects(global::dorbevo.Modelling.StateDiagrams.Comment commentInstance)
		{
			// Returns the link objects rather than the elements, so a caller can delete or inspect
			// a single link when one comment refers to the same element more than once.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects>(commentInstance, CommentReferencesSubjects.CommentDomainRoleId);
		}

		/// <summary>
		/// Gets the reference collection of links connected to a FlowElement instance.
		/// </summary>
		/// <param name="subjectInstance">The source instance.</param>
		/// <returns>Read-only collection of links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects> GetLinksToComments(global::dorbevo.Modelling.StateDiagrams.FlowElement subjectInstance)
		{
			// Same as GetLinksToSubjects but from the FlowElement side, listing every link that
			// names this element as its Subject.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects>(subjectInstance, CommentReferencesSubjects.SubjectDomainRoleId);
		}

		/// <summary>
		/// Gets a reference collection of CommentReferencesSubjects links between the given source and target objects
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects> GetLinks(global::dorbevo.Modelling.StateDiagrams.Comment source , global::dorbevo.Modelling.StateDiagrams.FlowElement target)
		{
			// Matches are copied into a new list, so the returned read-only collection does not
			// change when links are later added or removed in the store.
			System.Collections.Generic.List<CommentReferencesSubjects> tempList = new System.Collections.Generic.List<CommentReferencesSubjects>();
			System.Collections.Generic.IList<CommentReferencesSubjects> linkList = GetLinksToSubjects(source);
			foreach (CommentReferencesSubjects link in linkList)
			{
				// Only links whose Comment end is source are scanned, so a link with the same
				// Subject under another comment is never returned. Calling target.Equals means a
				// null target throws once source has at least one link, while with no links the
				// result is simply empty.
				if (target.Equals(link.Subject))
					tempList.Add(link);
			}
			// An empty collection, not null, is returned when nothing matches.
			return tempList.AsReadOnly();
		}

		/// <summary>
		/// Gets a reference to CommentReferencesSubjects links between the given source and target objects
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects GetLink(global::dorbevo.Modelling.StateDiagrams.Comment source , global::dorbevo.Modelling.StateDiagrams.FlowElement target)
		{
			System.Collections.Generic.IList<CommentReferencesSubjects> linkList = GetLinksToSubjects(source);
			foreach (CommentReferencesSubjects link in linkList)
			{
				// The first matching link in the order GetLinksToSubjects gives wins. Both roles
				// are ZeroMany, so the same comment and element may be joined by more than one
				// link; GetLinks returns all of them, this returns one.
				if (target.Equals(link.Subject))
					return link;
			}
			// Null here means source has no link to target; callers must check for it before using
			// the result.
			return null;
		}

		#endregion
	}
}
