using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace dratenix.Dsl
{
	#region DomainRelationship PersistentObjectModelHasPersistentObjects

	/// <summary>
	/// Has
	/// </summary>
#if !SUPPRESSDOMMODELEDIT
	[DomainModelOwner(typeof(global::dratenix.Dsl.dratenixDomainModel))]
#endif // !SUPPRESSDOMMODELEDIT
	[DomainObjectId("32b18f05-8410-435a-8093-1493f4ad2f4d")]
	[global::System.CLSCompliant(true)]
#if !SUPPRESSDOMMODELEDIT
	[DisplayNameResource("dratenix.Dsl.PersistentObjectModelHasPersistentObjects.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dratenix.Dsl.PersistentObjectModelHasPersistentObjects.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
#endif // !SUPPRESSDOMMODELEDIT
	[DomainRelationship(IsEmbedding = true)]
	public class PersistentObjectModelHasPersistentObjects : ElementLink
	{
		#region Constructors
		/// <summary>
		/// Initializes a new instance of <see cref="PersistentObjectModelHasPersistentObjects"/>.
		/// </summary>
		/// <param name="source">Source role player. <see cref="PersistentObjectModel"/> must not be null.</param>
		/// <param name="target">Target role player.</param>
		public PersistentObjectModelHasPersistentObjects(PersistentObjectModel source, PersistentObject target)
			: base((source != null) ? source.Partition : null, new RoleAssignment[] { new RoleAssignment(PersistentObjectModelDomainRoleId, source), new RoleAssignment(PersistentObjectDomainRoleId, target) }, null)
		{
		}
		/// <summary>
		/// Creates a new <see cref="PersistentObjectModelHasPersistentObjects"/> instance and inserts it in the specified <see cref="Store"/>.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of role assignments for the new link.</param>
		public PersistentObjectModelHasPersistentObjects(Store store, params RoleAssignment[] roleAssignments)
			: this((store != null) ? store.DefaultPartitionForClass(DomainClassId) : null, roleAssignments, null)
		{
		}
		/// <summary>
		/// Creates a new <see cref="PersistentObjectModelHasPersistentObjects"/> instance and inserts it in the specified <see cref="Store"/>.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of properties to be assigned to the new instance.</param>
		public PersistentObjectModelHasPersistentObjects(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: this((store != null) ? store.DefaultPartitionForClass(DomainClassId) : null, roleAssignments, propertyAssignments)
		{
		}
		/// <summary>
		/// Creates a new <see cref="PersistentObjectModelHasPersistentObjects"/> instance in the given partition.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of role assignments for the new link.</param>
		public PersistentObjectModelHasPersistentObjects(Partition partition, params RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}
		/// <summary>
		/// Creates a new <see cref="PersistentObjectModelHasPersistentObjects"/> instance in the given partition.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of properties to be assigned to the new instance.</param>
		public PersistentObjectModelHasPersistentObjects(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
		/// <summary>
		/// DomainRole PersistentObjectModel
		/// </summary>
#if !SUPPRESSDOMMODELEDIT
		[DomainRole(DomainRoleOrder.Source, PropertyName = "PersistentObjects", PropertyDisplayNameKey = "dratenix.Dsl.PersistentObjectModelHasPersistentObjects/PersistentObjectModel.PropertyDisplayName", PropagatesCopy = PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[DisplayNameResource("dratenix.Dsl.PersistentObjectModelHasPersistentObjects/PersistentObjectModel.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dratenix.Dsl.PersistentObjectModelHasPersistentObjects/PersistentObjectModel.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
#endif // !SUPPRESSDOMMODELEDIT
		[DomainObjectId("2eae1b70-e988-45cd-b8d3-39bee6635e6a")]
		public virtual global::dratenix.Dsl.PersistentObjectModel PersistentObjectModel
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return (global::dratenix.Dsl.PersistentObjectModel)DomainRoleInfo.GetRolePlayer(this, PersistentObjectModelDomainRoleId);
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, PersistentObjectModelDomainRoleId, value);
			}
		}
		/// <summary>
		/// Provides a strongly typed GetLinkedElement method for the PersistentObjectModel DomainRole for accessing it from the opposite direction
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502")]
		public static global::dratenix.Dsl.PersistentObjectModel GetPersistentObjectModel(PersistentObject element)
		{
			return DomainRoleInfo.GetLinkedElement(element, PersistentObjectDomainRoleId) as global::dratenix.Dsl.PersistentObjectModel;
		}
		/// <summary>
		/// Provides a strongly typed SetLinkedElement method for the PersistentObjectModel DomainRole for setting it from the opposite direction
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		[System.Diagnostics.DebuggerStepThrough]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502")]
		public static void SetPersistentObjectModel(PersistentObject element, global::dratenix.Dsl.PersistentObjectModel newPersistentObjectModel)
		{
			DomainRoleInfo.SetLinkedElement(element, PersistentObjectDomainRoleId, newPersistentObjectModel);
		}
		/// <summary>
		/// DomainRole PersistentObject
		/// </summary>
#if !SUPPRESSDOMMODELEDIT
		[DomainRole(DomainRoleOrder.Target, PropertyName = "PersistentObjectModel", PropertyDisplayNameKey = "dratenix.Dsl.PersistentObjectModelHasPersistentObjects/PersistentObject.PropertyDisplayName", PropagatesDelete = true, PropagatesCopy = PropagatesCopyOption.PropagatesCopyToLinkAndOppositeRolePlayer, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.One)]
		[DisplayNameResource("dratenix.Dsl.PersistentObjectModelHasPersistentObjects/PersistentObject.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dratenix.Dsl.PersistentObjectModelHasPersistentObjects/PersistentObject.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
#endif // !SUPPRESSDOMMODELEDIT
		[DomainObjectId("02846a7e-3f70-44c8-a582-cbfb20e7d3cc")]
		public virtual global::dratenix.Dsl.PersistentObject PersistentObject
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return (global::dratenix.Dsl.PersistentObject)DomainRoleInfo.GetRolePlayer(this, PersistentObjectDomainRoleId);
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, PersistentObjectDomainRoleId, value);
			}
		}
		/// <summary>
		/// Provides a strongly typed GetLinkedElement method for the PersistentObject DomainRole 
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		[System.Diagnostics.DebuggerStepThrough]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502")]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.PersistentObject> GetPersistentObjects(global::dratenix.Dsl.PersistentObjectModel element)
		{
			return GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.PersistentObject>, global::dratenix.Dsl.PersistentObject>(element, PersistentObjectModelDomainRoleId);
		}
		#region Helper methods

		/// <summary>
		/// Returns the collection of target links in the PersistentObjectModelHasPersistentObjects relationship where
		/// PersistentObjectModelInstance plays the role of the PersistentObjectModel.
		/// </summary>
		/// <param name="persistentObjectModelInstance">An element playing the role of PersistentObjectModel</param>
		/// <returns>A sequence of PersistentObjectModelHasPersistentObjects links.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		[global::System.Diagnostics.DebuggerStepThrough]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<PersistentObjectModelHasPersistentObjects> GetLinksToPersistentObjects(global::dratenix.Dsl.PersistentObjectModel persistentObjectModelInstance)
		{
			return DomainRoleInfo.GetElementLinks<PersistentObjectModelHasPersistentObjects>(persistentObjectModelInstance, PersistentObjectModelDomainRoleId);
		}
		/// <summary>
		/// Returns the collection of target links in the PersistentObjectModelHasPersistentObjects relationship where
		/// PersistentObjectInstance plays the role of the PersistentObject.
		/// </summary>
		/// <param name="persistentObjectInstance">An element playing the role of PersistentObject</param>
		/// <returns>A single PersistentObjectModelHasPersistentObjects link.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		[global::System.Diagnostics.DebuggerStepThrough]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		public static PersistentObjectModelHasPersistentObjects GetLinkToPersistentObjectModel(global::dratenix.Dsl.PersistentObject persistentObjectInstance)
		{
			global::System.Collections.Generic.IList<PersistentObjectModelHasPersistentObjects> linksToPersistentObjectModel = DomainRoleInfo.GetElementLinks<PersistentObjectModelHasPersistentObjects>(persistentObjectInstance, PersistentObjectDomainRoleId);
			if (linksToPersistentObjectModel.Count > 0)
			{
				return linksToPersistentObjectModel[0];
			}
			return null;
		}
		/// <summary>
		/// Returns the collection of <see cref="PersistentObjectModelHasPersistentObjects"/> links for which <see cref="PersistentObjectModel"/> plays the role of the source.
		/// </summary>
		/// <param name="source">Source role player.</param>
		/// <param name="target">Target role player.</param>
		/// <returns>Collection of <see cref="PersistentObjectModelHasPersistentObjects"/> links. If no associated links are found, returns an empty collection.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		[global::System.Diagnostics.DebuggerStepThrough]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502")]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<PersistentObjectModelHasPersistentObjects> GetLinks(global::dratenix.Dsl.PersistentObjectModel source, global::dratenix.Dsl.PersistentObject target)
		{
			global::System.Collections.Generic.List<PersistentObjectModelHasPersistentObjects> links = new global::System.Collections.Generic.List<PersistentObjectModelHasPersistentObjects>();
			foreach (PersistentObjectModelHasPersistentObjects link in DomainRoleInfo.GetElementLinks<PersistentObjectModelHasPersistentObjects>(source, PersistentObjectModelDomainRoleId))
			{
				if (target.Equals(link.PersistentObject))
				{
					links.Add(link);
				}
			}
			return links.AsReadOnly();
		}
		/// <summary>
		/// Gets the <see cref="PersistentObjectModelHasPersistentObjects"/> link for which <see cref="PersistentObjectModel"/> plays the role of the source.
		/// </summary>
		/// <param name="source">Source role player.</param>
		/// <param name="target">Target role player.</param>
		/// <returns><see cref="PersistentObjectModelHasPersistentObjects"/> link. If the association link is not found, returns null.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		[global::System.Diagnostics.DebuggerStepThrough]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502")]
		public static global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects GetLink(global::dratenix.Dsl.PersistentObjectModel source, global::dratenix.Dsl.PersistentObject target)
		{
			global::System.Collections.Generic.IList<PersistentObjectModelHasPersistentObjects> linkCollection = DomainRoleInfo.GetElementLinks<PersistentObjectModelHasPersistentObjects>(source, PersistentObjectModelDomainRoleId);
			foreach (PersistentObjectModelHasPersistentObjects link in linkCollection)
			{
				if (target.Equals(link.PersistentObject))
				{
					return link;
				}
			}
			return default(global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects);
		}
		#endregion
		#region DomainClass PersistentObjectModelHasPersistentObjects Domain Specific Class Members
		/// <summary>
		/// DomainClass PersistentObjectModelHasPersistentObjects domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x32b18f05U, 0x8410, 0x435a, 0x80, 0x93, 0x14, 0x93, 0xf4, 0xad, 0x2f, 0x4d);
		#endregion
		#region DomainRole Ids
		/// <summary>
		/// DomainRole PersistentObjectModel Id.
		/// </summary>
		public static readonly global::System.Guid PersistentObjectModelDomainRoleId = new global::System.Guid(0x2eae1b70U, 0xe988, 0x45cd, 0xb8, 0xd3, 0x39, 0xbe, 0xe6, 0x63, 0x5e, 0x6a);
		/// <summary>
		/// DomainRole PersistentObject Id.
		/// </summary>
		public static readonly global::System.Guid PersistentObjectDomainRoleId = new global::System.Guid(0x02846a7e, 0x3f70, 0x44c8, 0xa5, 0x82, 0xcb, 0xfb, 0x20, 0xe7, 0xd3, 0xcc);
		#endregion
	}
	#endregion
}
