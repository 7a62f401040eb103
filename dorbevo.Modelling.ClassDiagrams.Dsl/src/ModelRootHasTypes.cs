namespace dorbevo.Modelling.ClassDiagrams
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Collections;
	using System.Drawing.Design;
	using System.Windows;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Validation;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	
	
	/// <summary>
	/// DomainRelationship ModelRootHasTypes.
	/// </summary>
	[DomainObjectId("7744483f-1077-4cc8-9974-6a720254530a")]
	[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	[DomainRelationship(IsEmbedding=true)]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel))]
	public class ModelRootHasTypes : ElementLink
	{
		#region Constructors, domain class id
		
		/// <summary>
		/// ModelRootHasTypes DomainClass id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x7744483f, 0x1077, 0x4cc8, 0x99, 0x74, 0x6a, 0x72, 0x02, 0x54, 0x53, 0x0a);

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="source">ModelRoot instance fulfilling the 'ModelRoot' domain role.</param>
		/// <param name="target">ModelType instance fulfilling the 'Type' domain role.</param>
		public ModelRootHasTypes(ModelRoot source, ModelType target) : 
				base(source != null ? source.Partition : null, 
				        new RoleAssignment[] { new RoleAssignment(ModelRootDomainRoleId, source), 
				        new RoleAssignment(TypeDomainRoleId, target) }, null) 
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public ModelRootHasTypes(Store store, params RoleAssignment[] roleAssignments) : 
				this((store != null ? store.DefaultPartitionForClass(ModelRootHasTypes.DomainClassId) : null), roleAssignments)
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public ModelRootHasTypes(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : 
				this((store != null ? store.DefaultPartitionForClass(ModelRootHasTypes.DomainClassId) : null), roleAssignments, propertyAssignments)
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public ModelRootHasTypes(Partition partition, params RoleAssignment[] roleAssignments) : 
				base(partition, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public ModelRootHasTypes(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : 
				base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
		
		#region Role accessors
		/// <summary>
		/// ModelRoot domain role id.
		/// </summary>
		public static readonly System.Guid ModelRootDomainRoleId = new System.Guid(0x9dbe7a63, 0x1004, 0x42d9, 0xac, 0xc0, 0x46, 0x33, 0xb6, 0x84, 0x63, 0xbd);
		
		/// <summary>
		/// Gets or sets the linked 'ModelRoot' role.
		/// </summary>
		[DomainRole(DomainRoleOrder.Source, PropertyName="Types", PropagatesCopy=PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[DomainObjectId("9dbe7a63-1004-42d9-acc0-4633b68463bd")]
		[DescriptionResource("dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes/ModelRoot.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes/ModelRoot.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.ClassDiagrams.ModelRoot ModelRoot
		{
			[DebuggerStepThrough]
			get
			{
				// The role player is stored untyped in the store and cast back here; a player of
				// another class would fail this cast.
				return ((global::dorbevo.Modelling.ClassDiagrams.ModelRoot)(DomainRoleInfo.GetRolePlayer(this, ModelRootHasTypes.ModelRootDomainRoleId)));
			}
			[DebuggerStepThrough]
			set
			{
				// Setting a role player moves this existing link to another root rather than
				// creating a new link.
				DomainRoleInfo.SetRolePlayer(this, ModelRootHasTypes.ModelRootDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Gets the 'ModelRootHasTypes' link using the 'ModelRoot' role.
		/// </summary>
		[DebuggerStepThrough]
		public static global::dorbevo.Modelling.ClassDiagrams.ModelRoot GetModelRoot(global::dorbevo.Modelling.ClassDiagrams.ModelType element)
		{
			// The lookup starts from the type's end (TypeDomainRoleId) and returns the element at
			// the opposite end, which is the root. Using ModelRootDomainRoleId here would look for
			// a root playing the type role and never match.
			return DomainRoleInfo.GetLinkedElement(element, ModelRootHasTypes.TypeDomainRoleId) as global::dorbevo.Modelling.ClassDiagrams.ModelRoot;
		}
		
		/// <summary>
		/// Sets the 'ModelRootHasTypes' link using the 'ModelRoot' role.
		/// </summary>
		[DebuggerStepThrough]
		public static void SetModelRoot(global::dorbevo.Modelling.ClassDiagrams.ModelType element, global::dorbevo.Modelling.ClassDiagrams.ModelRoot newModelRoot)
		{
			// Passing the type's role id makes the store replace the type's single link to a root;
			// a null newModelRoot is handed to the store unchanged.
			DomainRoleInfo.SetLinkedElement(element, ModelRootHasTypes.TypeDomainRoleId, newModelRoot);
		}
		
		/// <summary>
		/// Type domain role id.
		/// </summary>
		public static readonly System.Guid TypeDomainRoleId = new System.Guid(0x706d16e2, 0x7490, 0x4917, 0xa4, 0xbc, 0x65, 0xbe, 0xe0, 0x6d, 0x94, 0x2c);
		
		/// <summary>
		/// Gets or sets the linked 'Type' role.
		/// </summary>
		[DomainRole(DomainRoleOrder.Target, PropertyName="ModelRoot", PropagatesDelete=true, PropagatesCopy=PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.One)]
		[DomainObjectId("706d16e2-7490-4917-a4bc-65bee06d942c")]
		[DescriptionResource("dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes/Type.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes/Type.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.ClassDiagrams.ModelType Type
		{
			[DebuggerStepThrough]
			get
			{
				// Because the embedding is declared with PropagatesDelete on this role, deleting
				// the root also deletes each type reached through this property.
				return ((global::dorbevo.Modelling.ClassDiagrams.ModelType)(DomainRoleInfo.GetRolePlayer(this, ModelRootHasTypes.TypeDomainRoleId)));
			}
			[DebuggerStepThrough]
			set
			{
				// Reassigning the type moves the link to another type; that type must not already
				// be embedded elsewhere, since the Type role allows exactly one root.
				DomainRoleInfo.SetRolePlayer(this, ModelRootHasTypes.TypeDomainRoleId, value);
			}
		}
		#endregion
		#region Collection and link accessors helper methods
		/// <summary>
		/// Gets links of type 'ModelRootHasTypes' between domain classes 'ModelRoot' and 'ModelType'.
		/// </summary>
		[DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelType> GetTypes(global::dorbevo.Modelling.ClassDiagrams.ModelRoot element)
		{
			// The collection is keyed on the root's role, so it yields the types at the far end of
			// each link from this root.
			return global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelType>, global::dorbevo.Modelling.ClassDiagrams.ModelType>(element, ModelRootHasTypes.ModelRootDomainRoleId);
		}
		
		/// <summary>
		/// Gets links of type 'ModelRootHasTypes' between domain classes 'ModelRoot' and 'ModelType'.
		/// </summary>
		[DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes> GetLinksToTypes(global::dorbevo.Modelling.ClassDiagrams.ModelRoot modelRootInstance)
		{
			// The cast is needed because GetElementLinks returns an IList; this assumes the store
			// hands back a ReadOnlyCollection.
			return ((global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes>)(DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes>(modelRootInstance, ModelRootHasTypes.ModelRootDomainRoleId)));
		}
		
		/// <summary>
		/// Gets link of type 'ModelRootHasTypes' between domain classes 'ModelRoot' and 'ModelType'.
		/// </summary>
		[DebuggerStepThrough]
		public static global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes GetLinkToModelRoot(global::dorbevo.Modelling.ClassDiagrams.ModelType typeInstance)
		{
			// Reading the links from the type's end gives at most the one link its multiplicity
			// allows, so no search over the root's links is needed.
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes> links = DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes>(typeInstance, ModelRootHasTypes.TypeDomainRoleId);
			if ((links.Count == 0))
			{
				// A type not yet embedded under any root, or already detached from its root, has
				// no link, so null is returned rather than an exception.
				return null;
			}
			// Only the first link is returned; the Type role has multiplicity One, so a type is
			// expected to have at most one embedding root.
			return links[0];
		}
		
		/// <summary>
		/// Finds links of type 'ModelRootHasTypes' between domain classes 'ModelRoot' and 'ModelType'.
		/// </summary>
		[DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes> GetLinks(global::dorbevo.Modelling.ClassDiagrams.ModelRoot source, global::dorbevo.Modelling.ClassDiagrams.ModelType target)
		{
			// A fresh list is built on every call, so the returned read-only view is not affected
			// by links added or removed afterwards.
			System.Collections.Generic.List<global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes> returnLinks = new System.Collections.Generic.List<global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes>();
			// Links are read from the root's end and then filtered by target; a null source is
			// passed to the store as is.
			System.Collections.Generic.IList<global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes> links = DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes>(source, ModelRootHasTypes.ModelRootDomainRoleId);
			foreach (global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes link in links)
			{
				// Comparison is target.Equals, so a null target throws on the first link examined;
				// a root with no links returns an empty result even for a null target.
				if (target.Equals(link.Type))
				{
					returnLinks.Add(link);
				}
			}
			// An empty collection, never null, is returned when the root holds no link to the
			// target.
			return returnLinks.AsReadOnly();
		}
		
		/// <summary>
		/// Finds 'ModelRootHasTypes' link between domain classes 'ModelRoot' and 'ModelType'.
		/// </summary>
		[DebuggerStepThrough]
		public static global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes GetLink(global::dorbevo.Modelling.ClassDiagrams.ModelRoot source, global::dorbevo.Modelling.ClassDiagrams.ModelType target)
		{
			// Scans every link of the root in turn, so the cost grows with the number of types the
			// root holds.
			System.Collections.Generic.IList<global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes> links = DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes>(source, ModelRootHasTypes.ModelRootDomainRoleId);
			foreach (global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes link in links)
			{
				// Returns the first match in the store's link order; any later duplicate links to
				// the same type are ignored.
				if (target.Equals(link.Type))
				{
					return link;
				}
			}
			// Null means the root does not embed this type; callers must check for it.
			return null;
		}
		#endregion
	}
}
