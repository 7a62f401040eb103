using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
namespace dratenix.Dsl
{
	#region Domain-specific API for domain relationship dratenix.Dsl.PersistentObjectBaseHasMethods

	partial class PersistentObjectBaseHasMethods
	{

		#region Designer property
 
		/// <summary>
		/// The domain class ID for the domain relationship dratenix.Dsl.PersistentObjectBaseHasMethods.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid("738f26f3-7a53-47f1-9756-e53c458e4fa5");

	
		/// <summary>
		/// Constructor for PersistentObjectBaseHasMethods that takes the source and target role players.
		/// </summary>
		public PersistentObjectBaseHasMethods( PersistentObjectBase source, Method target ) : base( (source != null ? source.Partition : null), new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] { new Microsoft.VisualStudio.Modeling.RoleAssignment(PersistentObjectBaseDomainRoleId, source), new Microsoft.VisualStudio.Modeling.RoleAssignment(MethodDomainRoleId, target) }, null)
		{
		}
		
		/// <summary>
		/// Factory method for PersistentObjectBaseHasMethods that takes the RoleAssignments for the relationship's roles.
		/// </summary>
		public PersistentObjectBaseHasMethods(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : base( (store != null ? store.DefaultPartitionForClass(DomainClassId) : null), roleAssignments, null)
		{
		}	
		/// <summary>
		/// Factory method for PersistentObjectBaseHasMethods that takes the RoleAssignments and PropertyAssignments for the relationship's roles and properties.
		/// </summary>
		public PersistentObjectBaseHasMethods(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : base( (store != null ? store.DefaultPartitionForClass(DomainClassId) : null), roleAssignments, propertyAssignments)
		{
		}

		
		/// <summary>
		/// Factory method for PersistentObjectBaseHasMethods that takes the RoleAssignments for the relationship's roles.
		/// </summary>
		public PersistentObjectBaseHasMethods(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : base(partition, roleAssignments, null)
		{
		}
 
		/// <summary>
		/// Factory method for PersistentObjectBaseHasMethods that takes the RoleAssignments and PropertyAssignments for the relationship's roles and properties.
		/// </summary>
		public PersistentObjectBaseHasMethods(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : base(partition, roleAssignments, propertyAssignments)
		{
		}
		/// <summary>
		/// Gets the PersistentObjectBase that holds the given Method.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dratenix.Dsl.PersistentObjectBase GetPersistentObjectBase(global::dratenix.Dsl.Method element)
		{
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, global::dratenix.Dsl.PersistentObjectBaseHasMethods.MethodDomainRoleId) as global::dratenix.Dsl.PersistentObjectBase;			
		}

		/// <summary>
		/// Sets the PersistentObjectBase that holds the given Method.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetPersistentObjectBase(global::dratenix.Dsl.Method element, global::dratenix.Dsl.PersistentObjectBase newPersistentObjectBase)
		{
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, global::dratenix.Dsl.PersistentObjectBaseHasMethods.MethodDomainRoleId, newPersistentObjectBase);
		}

		/// <summary>
		/// The domain role ID for the domain role dratenix.Dsl.PersistentObjectBaseHasMethods.PersistentObjectBase.
		/// </summary>
		public static readonly global::System.Guid PersistentObjectBaseDomainRoleId = new global::System.Guid("92d536ab-644f-4e1a-b921-ffca0143b4cb");
		/// <summary>
		/// The domain role ID for the domain role dratenix.Dsl.PersistentObjectBaseHasMethods.Method.
		/// </summary>
		public static readonly global::System.Guid MethodDomainRoleId = new global::System.Guid("b6579105-d114-42db-9bdf-2037b1e2d127");
		/// <summary>
		/// Gets or sets the PersistentObjectBase role player of this link.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName = "Methods", PropertyDisplayNameKey = "dratenix.Dsl.PersistentObjectBaseHasMethods/PersistentObjectBase.PropertyDisplayName", PropagatesCopy = Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("92d536ab-644f-4e1a-b921-ffca0143b4cb")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dratenix.Dsl.PersistentObjectBaseHasMethods/PersistentObjectBase.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dratenix.Dsl.PersistentObjectBaseHasMethods/PersistentObjectBase.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public virtual global::dratenix.Dsl.PersistentObjectBase PersistentObjectBase
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return (global::dratenix.Dsl.PersistentObjectBase)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dratenix.Dsl.PersistentObjectBaseHasMethods.PersistentObjectBaseDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dratenix.Dsl.PersistentObjectBaseHasMethods.PersistentObjectBaseDomainRoleId, value);
			}
		}
		/// <summary>
		/// Gets or sets the Method role player of this link.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName = "PersistentObjectBase", PropertyDisplayNameKey = "dratenix.Dsl.PersistentObjectBaseHasMethods/Method.PropertyDisplayName", PropagatesDelete = true, PropagatesCopy = Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = Microsoft.VisualStudio.Modeling.Multiplicity.ZeroOne)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("b6579105-d114-42db-9bdf-2037b1e2d127")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dratenix.Dsl.PersistentObjectBaseHasMethods/Method.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dratenix.Dsl.PersistentObjectBaseHasMethods/Method.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public virtual global::dratenix.Dsl.Method Method
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return (global::dratenix.Dsl.Method)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dratenix.Dsl.PersistentObjectBaseHasMethods.MethodDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dratenix.Dsl.PersistentObjectBaseHasMethods.MethodDomainRoleId, value);
			}
		}
		/// <summary>
		/// GetLinkedElements operation will find all Method instances related 
		/// to a given dratenix.Dsl.PersistentObjectBase instance across a dratenix.Dsl.PersistentObjectBaseHasMethods relationship.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.Method> GetMethods(global::dratenix.Dsl.PersistentObjectBase element)
		{
			return global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.Method>, global::dratenix.Dsl.Method>(element, global::dratenix.Dsl.PersistentObjectBaseHasMethods.PersistentObjectBaseDomainRoleId);
		}

		/// <summary>
		/// GetLinksToMethods operation will find all PersistentObjectBaseHasMethods instances 
		/// to a given dratenix.Dsl.PersistentObjectBase instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dratenix.Dsl.PersistentObjectBaseHasMethods> GetLinksToMethods(global::dratenix.Dsl.PersistentObjectBase persistentObjectBaseInstance)
		{
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dratenix.Dsl.PersistentObjectBaseHasMethods>(persistentObjectBaseInstance, global::dratenix.Dsl.PersistentObjectBaseHasMethods.PersistentObjectBaseDomainRoleId);
		}

		/// <summary>
		/// Gets the only PersistentObjectBaseHasMethods instance with this instance as a target, or null if there are none.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dratenix.Dsl.PersistentObjectBaseHasMethods GetLinkToPersistentObjectBase(global::dratenix.Dsl.Method methodInstance)
		{
			System.Collections.Generic.IList<global::dratenix.Dsl.PersistentObjectBaseHasMethods> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dratenix.Dsl.PersistentObjectBaseHasMethods>(methodInstance, global::dratenix.Dsl.PersistentObjectBaseHasMethods.MethodDomainRoleId);
			return links.Count > 0 ? links[0] : null;
		}
		/// <summary>
		/// Gets a collection of PersistentObjectBaseHasMethods instances that link these two model elements.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dratenix.Dsl.PersistentObjectBaseHasMethods> GetLinks(global::dratenix.Dsl.PersistentObjectBase source, global::dratenix.Dsl.Method target)
		{
			System.Collections.Generic.List<global::dratenix.Dsl.PersistentObjectBaseHasMethods> links = new System.Collections.Generic.List<global::dratenix.Dsl.PersistentObjectBaseHasMethods>();
			System.Collections.Generic.IList<global::dratenix.Dsl.PersistentObjectBaseHasMethods> sourceLinks = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dratenix.Dsl.PersistentObjectBaseHasMethods>(source, global::dratenix.Dsl.PersistentObjectBaseHasMethods.PersistentObjectBaseDomainRoleId);
			foreach (global::dratenix.Dsl.PersistentObjectBaseHasMethods sourceLink in sourceLinks)
			{
				if (target.Equals(sourceLink.Method))
				{
					links.Add(sourceLink);
				}
			}
			return links.AsReadOnly();
		}
		
		/// <summary>
		/// Gets the only PersistentObjectBaseHasMethods instance with this source and target, or null if there is none.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dratenix.Dsl.PersistentObjectBaseHasMethods GetLink(global::dratenix.Dsl.PersistentObjectBase source, global::dratenix.Dsl.Method target)
		{
			System.Collections.Generic.IList<global::dratenix.Dsl.PersistentObjectBaseHasMethods> sourceLinks = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dratenix.Dsl.PersistentObjectBaseHasMethods>(source, global::dratenix.Dsl.PersistentObjectBaseHasMethods.PersistentObjectBaseDomainRoleId);
			foreach (global::dratenix.Dsl.PersistentObjectBaseHasMethods sourceLink in sourceLinks)
			{
				if (target.Equals(sourceLink.Method))
				{
					return sourceLink;
				}
				
			}
			return null;
		}
		#endregion // Designer property		
	}
	#endregion // Domain-specific API for domain relationship dratenix.Dsl.PersistentObjectBaseHasMethods
}
