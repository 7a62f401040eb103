namespace dorbevo.Modelling.UseCases
{
	#region ModelHasComments domain relationship

	/// <summary>
	/// DomainRelationship ModelHasComments.
	/// <para>Display name: Model has comments.</para>
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("6cd1d70c-064c-46a3-ac35-76298979ba0b")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.UseCases.ModelHasComments.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.UseCases.ModelHasComments.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainRelationship(IsEmbedding = true)]
	[Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel))]
	[global::System.CLSCompliant(true)]
	public class ModelHasComments : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor, domain properties and convenience methods
		/// <summary>
		/// ModelHasComments domain relationship id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x6cd1d70c, 0x064c, 0x46a3, 0xac, 0x35, 0x76, 0x29, 0x89, 0x79, 0xba, 0x0b);

		/// <summary>
		/// UseCaseModel Domain Role Id.
		/// </summary>
		public static readonly global::System.Guid UseCaseModelDomainRoleId = new global::System.Guid(0x66d0d8a2U, 0xb0ca, 0x40f7, 0xba, 0x45, 0x7c, 0x47, 0x45, 0xf3, 0x82, 0xfe);

		/// <summary>
		/// Comment Domain Role Id.
		/// </summary>
		public static readonly global::System.Guid CommentDomainRoleId = new global::System.Guid(0x4499f6beU, 0x69e6, 0x46a4, 0x8b, 0xbb, 0x84, 0x43, 0xa6, 0xd5, 0x8d, 0xd1);

		/// <summary>
		/// ModelHasComments domain relationship constructor.
		/// </summary>
		/// <param name="source">Source role player for UseCaseModel domain role.</param>
		/// <param name="target">Target role player for Comment domain role.</param>
		public ModelHasComments(global::dorbevo.Modelling.UseCases.UseCaseModel source, global::dorbevo.Modelling.UseCases.Comment target) : base((source != null ? source.Partition : null), new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] { new global::Microsoft.VisualStudio.Modeling.RoleAssignment(UseCaseModelDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(CommentDomainRoleId, target) }, null) {}

		/// <summary>
		/// ModelHasComments domain relationship constructor.
		/// </summary>
		public ModelHasComments(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : base((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), roleAssignments, null) {}
		/// <summary>
		/// ModelHasComments domain relationship constructor.
		/// </summary>
		public ModelHasComments(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : base((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), roleAssignments, propertyAssignments) {}

		/// <summary>
		/// ModelHasComments domain relationship constructor.
		/// </summary>
		public ModelHasComments(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : base(partition, roleAssignments, null) {}
		/// <summary>
		/// ModelHasComments domain relationship constructor.
		/// </summary>
		public ModelHasComments(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : base(partition, roleAssignments, propertyAssignments) {}


		/// <summary>
		/// UseCaseModel domain role.
		/// <para>Display name: Use Case Model.</para>
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("66d0d8a2-b0ca-40f7-ba45-7c4745f382fe")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.UseCases.ModelHasComments/UseCaseModel.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.UseCases.ModelHasComments/UseCaseModel.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName = "Comments", PropertyDisplayNameKey = "dorbevo.Modelling.UseCases.ModelHasComments/UseCaseModel.PropertyDisplayName", PropagatesCopy = global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		public virtual global::dorbevo.Modelling.UseCases.UseCaseModel UseCaseModel
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The role player is read from the store by role id, so the value always reflects
				// the link's current state and is not a cached field.
				return (global::dorbevo.Modelling.UseCases.UseCaseModel)((global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, UseCaseModelDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Changing the source role player moves the comment's embedding link to another
				// model; because the relationship is embedding, the new model takes over ownership
				// of the comment.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, UseCaseModelDomainRoleId, value);
			}
		}

		/// <summary>
		/// DomainRole UseCaseModel.comments collection (ModelHasComments).
		/// <para>Display name: comments.</para>
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.Comment> GetComments(global::dorbevo.Modelling.UseCases.UseCaseModel element)
		{
			// The returned collection is live and tied to the store, so adding or removing
			// comments through it creates or deletes ModelHasComments links and must be done
			// inside a store transaction.
			return global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.Comment>, global::dorbevo.Modelling.UseCases.Comment>(element, UseCaseModelDomainRoleId);
		}

		/// <summary>
		/// Returns the relationship instances (ModelHasComments) linked to the given instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.UseCases.ModelHasComments> GetLinksToComments(global::dorbevo.Modelling.UseCases.UseCaseModel useCaseModelInstance)
		{
			// A model that owns no comments gives an empty collection here, not null.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.ModelHasComments>(useCaseModelInstance, UseCaseModelDomainRoleId);

		}
		/// <summary>
		/// Returns the relationship instances (ModelHasComments) linked to the given instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.UseCases.ModelHasComments GetLinkToUseCaseModel(global::dorbevo.Modelling.UseCases.Comment commentInstance)
		{
			// A comment plays the target role with multiplicity ZeroOne, so it has at most one
			// owning model link; the first entry is that link, and null means the comment is not
			// owned by any model.
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.UseCases.ModelHasComments> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.ModelHasComments>(commentInstance, CommentDomainRoleId);
			// An empty list yields null instead of throwing, so callers must check for null before
			// using the link.
			return links.Count == 0 ? null : links[0];

		}

		/// <summary>
		///  Returns a collection of ModelHasComments instances where <paramref name="source"/> plays the role of the UseCaseModel and <paramref name="target"/> plays the role of the Comment.
		/// </summary>
		/// <param name='source'>Instance of UseCaseModel that plays the role of the UseCaseModel in the ModelHasComments</param>
		/// <param name='target'>Instance of Comment that plays the role of the Comment in the ModelHasComments</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.UseCases.ModelHasComments> GetLinks(global::dorbevo.Modelling.UseCases.UseCaseModel source, global::dorbevo.Modelling.UseCases.Comment target)
		{
			// The search starts from the source side and filters on the target, because the store
			// indexes links by role player; a null source or target is not guarded here.
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.UseCases.ModelHasComments> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.ModelHasComments>(source, UseCaseModelDomainRoleId);
			// The store returns the links as a ReadOnlyCollection, which implements IList, so this
			// cast is expected to succeed and give indexed access for the loop below.
			System.Collections.Generic.IList<ModelHasComments> linkList = links as System.Collections.Generic.IList<ModelHasComments>;
			// The count is read once before the loop, so the loop assumes no link is added or
			// removed while it runs.
			int count = linkList.Count;
			System.Collections.Generic.List<global::dorbevo.Modelling.UseCases.ModelHasComments> retVal = new System.Collections.Generic.List<global::dorbevo.Modelling.UseCases.ModelHasComments>();
			for (int i = 0; i < count; ++i)
			{
				global::dorbevo.Modelling.UseCases.ModelHasComments currentLink = linkList[i];
				// Equals is called on target, so a null target throws NullReferenceException as
				// soon as the model owns at least one comment; an empty link list returns an empty
				// collection and never reaches this call.
				if (target.Equals(currentLink.Comment))
				{
					retVal.Add(currentLink);
				}
			}
			// The result is a fresh read-only list, so later changes to the model's links do not
			// show up in it.
			return retVal.AsReadOnly();
		}

		/// <summary>
		/// Single instance variant of GetLinks()
		/// Returns the ModelHasComments instance where <paramref name="source"/> plays the role of the UseCaseModel and <paramref name="target"/> plays the role of the Comment.
		/// </summary>
		/// <param name='source'>Instance of UseCaseModel that plays the role of the UseCaseModel in the ModelHasComments</param>
		/// <param name='target'>Instance of Comment that plays the role of the Comment in the ModelHasComments</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.UseCases.ModelHasComments GetLink(global::dorbevo.Modelling.UseCases.UseCaseModel source, global::dorbevo.Modelling.UseCases.Comment target)
		{
			// This method walks the same source links as GetLinks but stops at the first match,
			// because an embedding link with a ZeroOne target allows at most one link per comment.
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.UseCases.ModelHasComments> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.ModelHasComments>(source, UseCaseModelDomainRoleId);
			System.Collections.Generic.IList<ModelHasComments> linkList = links as System.Collections.Generic.IList<ModelHasComments>;
			foreach (global::dorbevo.Modelling.UseCases.ModelHasComments currentLink in linkList)
			{
				// As in GetLinks, a null target throws only when the source has at least one link.
				if (target.Equals(currentLink.Comment))
				{
					return currentLink;
				}
			}
			// Null means the comment is not embedded in this model, though it may be embedded in
			// another one.
			return null;
		}
		#endregion

		#region Comment domain role

		/// <summary>
		/// Comment domain role.
		/// <para>Display name: Comment.</para>
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("4499f6be-69e6-46a4-8bbb-8443a6d58dd1")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName = "UseCaseModel", PropertyDisplayNameKey = "dorbevo.Modelling.UseCases.ModelHasComments/Comment.PropertyDisplayName", PropagatesDelete = true, PropagatesCopy = global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroOne)]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.UseCases.ModelHasComments/Comment.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.UseCases.ModelHasComments/Comment.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.UseCases.Comment Comment
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Deleting this link propagates deletion to the comment, because PropagatesDelete
				// is set on the Comment role.
				return (global::dorbevo.Modelling.UseCases.Comment)((global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, CommentDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Reassigning the comment lets one model own a different comment through this
				// link, and the ZeroOne multiplicity still limits each comment to a single owning
				// model.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, CommentDomainRoleId, value);
			}
		}

		/// <summary>
		/// Accessor method for the referenced domain role.
		/// <para>Display name: UseCaseModel.</para>
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.UseCases.UseCaseModel GetUseCaseModel(global::dorbevo.Modelling.UseCases.Comment element)
		{
			// GetLinkedElement gives the single model on the other end of the link, or null when
			// the comment has no owner; the as cast also gives null for an element of any other
			// type.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, CommentDomainRoleId) as global::dorbevo.Modelling.UseCases.UseCaseModel;
		}

		/// <summary>
		/// Mutator method for the referenced domain role.
		/// <para>Display name: UseCaseModel.</para>
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetUseCaseModel(global::dorbevo.Modelling.UseCases.Comment element, global::dorbevo.Modelling.UseCases.UseCaseModel newUseCaseModel)
		{
			// Setting a new model replaces the comment's existing owning link; passing null
			// removes the link, which detaches the comment from its model.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, CommentDomainRoleId, newUseCaseModel);
		}
		#endregion
	}
	#endregion // ModelHasComments domain relationship
}
