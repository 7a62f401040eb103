/*
 * Declares the embedding relationship in a Visual Studio Modeling store that ties a UseCaseModel
 * (the source end) to each UseCaseElement (the target end) it contains. Each link's two ends are
 * read and written through DomainRoleInfo using the role GUIDs held in static fields. The static
 * helpers navigate from either end by choosing the role ID for the side they start from: the
 * source role gives a model's many elements, and the target role gives an element's single model.
 * The constructors either take both ends directly, using the source's partition, or resolve a
 * partition from a store or take one explicitly.
 */
namespace dorbevo.Modelling.UseCases
{
	using System;
	using System.ComponentModel;
	using Microsoft.VisualStudio.Modeling;
	using dorbevo.Modelling.UseCases;
	using Microsoft.VisualStudio.Modeling.Design;
	/// <summary>
	/// The GUID string in DomainObjectId and the DomainClassId field below hold the same value, so
	/// a change to one must be made to the other. IsEmbedding=true makes this an embedding
	/// relationship, with the UseCaseModel as the parent of every UseCaseElement linked through it.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("c519027c-ce44-4df9-bf00-94566e175308")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.UseCases.ModelHasElements.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.UseCases.ModelHasElements.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(UseCasesDomainModel))]
	[global::System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.DomainRelationship(IsEmbedding=true)]
	public class ModelHasElements : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		/// <summary>
		/// DomainClass ModelHasElements domain class id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xc519027cu, (ushort)0xce44, (ushort)0x4df9, 0xbf, 0x00, 0x94, 0x56, 0x6e, 0x17, 0x53, 0x08);
		/// <summary>
		/// Constructor to be called by partitioning code only.
		/// </summary>
		public ModelHasElements(global::dorbevo.Modelling.UseCases.UseCaseModel source, global::dorbevo.Modelling.UseCases.UseCaseElement target) : 
				base((source != null ? source.Partition : null), new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] { new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.UseCases.ModelHasElements.UseCaseModelDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.UseCases.ModelHasElements.UseCaseElementDomainRoleId, target)}, null)
		{
		}
	/// <summary>
	/// Constructor to be called by factory methods for creating new instances.
	/// </summary>
	public ModelHasElements(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : base((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), roleAssignments, null)
		{
		}
	/// <summary>
	/// Constructor to be called by factory methods for creating new instances.
	/// </summary>
	public ModelHasElements(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : base((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), roleAssignments, propertyAssignments)
		{
		}
	/// <summary>
	/// Constructor to be called by factory methods for creating new instances.
	/// </summary>
	public ModelHasElements(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : base(partition, roleAssignments, null)
		{
		}
	/// <summary>
	/// Constructor to be called by factory methods for creating new instances.
	/// </summary>
	public ModelHasElements(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : base(partition, roleAssignments, propertyAssignments)
		{
		}
		/// <summary>
		/// DomainRole UseCaseModel domain role id
		/// </summary>
		public static readonly global::System.Guid UseCaseModelDomainRoleId = new global::System.Guid(0x192f3725u, 0x67ed, 0x4c60, 0xa2, 0xd5, 0x40, 0xd5, 0xe1,
					0xb0, 0x49, 0xed);
		/// <summary>
		/// Source role: ZeroMany lets one model embed any number of elements, including none.
		/// PropertyName gives the name of the collection property on the model side, which is the
		/// same collection GetUseCaseElements returns. The DomainObjectId GUID matches
		/// UseCaseModelDomainRoleId, and copying does not pass through this role.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName="UseCaseElements", PropertyDisplayNameKey="dorbevo.Modelling.UseCases.ModelHasElements/UseCaseModel.PropertyDisplayName", PropagatesCopy=global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("192f3725-67ed-4c60-a2d5-40d5e1b049ed")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.UseCases.ModelHasElements/UseCaseModel.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.UseCases.ModelHasElements/UseCaseModel.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
			public virtual UseCaseModel UseCaseModel
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// Looks up whichever element plays the source role on this link. The direct
					// cast throws if that element is not a UseCaseModel, while a null role player
					// passes through as null.
					return (UseCaseModel)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, UseCaseModelDomainRoleId);
				}
				[global::System.Diagnostics.DebuggerStepThrough]
				set
				{
					// Moves this link's source end to another model without creating a new link
					// object.
					global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, UseCaseModelDomainRoleId, value);
				}
			}
		/// <summary>Gets the linked UseCaseModel element through the linked ModelHasElements relationship.</summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.UseCases.UseCaseModel GetUseCaseModel(global::dorbevo.Modelling.UseCases.UseCaseElement element)
		{
			// Starts from the element's target role and returns the element on the opposite end,
			// which is its parent model. The 'as' cast yields null when no link exists or the
			// linked element is not a UseCaseModel.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, UseCaseElementDomainRoleId) as global::dorbevo.Modelling.UseCases.UseCaseModel;
		}
		/// <summary>Associates a new UseCaseModel element with the linked UseCaseElement element through the linked ModelHasElements relationship.</summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetUseCaseModel(global::dorbevo.Modelling.UseCases.UseCaseElement element, global::dorbevo.Modelling.UseCases.UseCaseModel newUseCaseModel)
		{
			// Works from the element's side, through the target role, so the model passed in
			// becomes the element's single linked parent.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, UseCaseElementDomainRoleId, newUseCaseModel);
		}
		/// <summary>
		/// DomainRole UseCaseElement domain role id.
		/// </summary>
		public static readonly global::System.Guid UseCaseElementDomainRoleId = new global::System.Guid(0xade01685u, 0x7f8a, 0x4dfa, 0xbf, 0x84, 0xdf, 0x78, 0x4c,
					0x6c, 0xd6, 0x51);
		/// <summary>
		/// Target role: Multiplicity One means each UseCaseElement is linked to exactly one model,
		/// which is why GetLinkToUseCaseModel and GetUseCaseModel return a single value.
		/// PropagatesDelete=true marks this role for delete propagation, and copying does not pass
		/// through this role. The DomainObjectId GUID matches UseCaseElementDomainRoleId.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName="UseCaseModel", PropertyDisplayNameKey="dorbevo.Modelling.UseCases.ModelHasElements/UseCaseElement.PropertyDisplayName", PropagatesDelete=true, PropagatesCopy=global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.One)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("ade01685-7f8a-4dfa-bf84-df784c6cd651")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.UseCases.ModelHasElements/UseCaseElement.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.UseCases.ModelHasElements/UseCaseElement.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
			public virtual UseCaseElement UseCaseElement
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// Same lookup as the UseCaseModel getter, but through the target role, so it
					// returns the embedded element, and it throws if that element is of another
					// type.
					return (UseCaseElement)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, UseCaseElementDomainRoleId);
				}
				[global::System.Diagnostics.DebuggerStepThrough]
				set
				{
					// Moves this link's target end to another element, keeping the same source
					// model.
					global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, UseCaseElementDomainRoleId, value);
				}
			}
		/// <summary>Gets the collection of linked UseCaseElement elements through the linked ModelHasElements relationship.</summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCaseElement> GetUseCaseElements(global::dorbevo.Modelling.UseCases.UseCaseModel element)
		{
			// Queries from the model's source role, so the result holds elements on the opposite
			// end. The collection is typed to UseCaseElement, and its members are all the elements
			// this model embeds through this relationship.
			return global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCaseElement>, global::dorbevo.Modelling.UseCases.UseCaseElement>(element, UseCaseModelDomainRoleId);
		}
		/// <summary>Gets the collection of ModelHasElements links for the specified UseCaseModel element along the linked ModelHasElements relationship.</summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.UseCases.ModelHasElements> GetLinksToUseCaseElements(global::dorbevo.Modelling.UseCases.UseCaseModel useCaseModelInstance)
		{
			// Unlike GetUseCaseElements, this returns the link objects themselves. Each one has
			// its UseCaseModel set to the given instance, and a model with no elements gives an
			// empty collection.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.ModelHasElements>(useCaseModelInstance, UseCaseModelDomainRoleId);
		}
		/// <summary>Gets the single ModelHasElements link for the specified UseCaseElement element along the linked ModelHasElements relationship.</summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.UseCases.ModelHasElements GetLinkToUseCaseModel(global::dorbevo.Modelling.UseCases.UseCaseElement useCaseElementInstance)
		{
			// Queries through the target role, and because that role allows one link, the list
			// normally holds at most one entry.
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.UseCases.ModelHasElements> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.ModelHasElements>(useCaseElementInstance, UseCaseElementDomainRoleId);
			// An element that is not yet embedded in any model gives an empty list, so the method
			// returns null instead of indexing past the end.
			return ((links.Count > 0) ? links[0] : null);
		}
		/// <summary>Gets the list ModelHasElements links for the specified ends along the linked ModelHasElements relationship.</summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.UseCases.ModelHasElements> GetLinks(global::dorbevo.Modelling.UseCases.UseCaseModel source, global::dorbevo.Modelling.UseCases.UseCaseElement target)
		{
			// Builds a fresh list so that duplicate links to the same pair can all be returned.
			// The result is empty when source has no link to target.
			global::System.Collections.Generic.List<global::dorbevo.Modelling.UseCases.ModelHasElements> linksList = new global::System.Collections.Generic.List<global::dorbevo.Modelling.UseCases.ModelHasElements>();        
			// Scans every link from the source model rather than from the target, so the cost
			// grows with the number of elements the model contains.
			foreach (global::dorbevo.Modelling.UseCases.ModelHasElements link in global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.ModelHasElements>(source, UseCaseModelDomainRoleId))
			{
				// The comparison calls Equals on target, so target must be non-null whenever
				// source has at least one link. For example, if a model embeds A, B and A again,
				// asking for A collects the first and third links.
				if (target.Equals(link.UseCaseElement))
				{
					linksList.Add(link);
				}
			}
			// The list is wrapped read-only, so callers can read the matches but cannot add or
			// remove entries.
			return linksList.AsReadOnly();
		}
		/// <summary>Gets the ModelHasElements link for the specified ends along the linked ModelHasElements relationship.</summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.UseCases.ModelHasElements GetLink(global::dorbevo.Modelling.UseCases.UseCaseModel source, global::dorbevo.Modelling.UseCases.UseCaseElement target)
		{
			// Follows the same scan as GetLinks but stops at the first match and allocates no
			// list.
			foreach (global::dorbevo.Modelling.UseCases.ModelHasElements link in global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.ModelHasElements>(source, UseCaseModelDomainRoleId))
			{
				// As in GetLinks, target must be non-null while any link exists, because Equals is
				// called on it.
				if (target.Equals(link.UseCaseElement))
				{
					// When several links join the same pair, only the first one in the store's
					// link order is returned.
					return link;
				}
			}
			// Reached when the source model has no links or none of them points at target.
			return null;
		}
	}
}
