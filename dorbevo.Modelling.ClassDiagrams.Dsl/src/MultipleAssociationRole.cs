using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing.Design;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;


namespace dorbevo.Modelling.ClassDiagrams
{
	#region MultipleAssociationRole

	/// <summary>
	/// MultipleAssociationRole relationship.
	/// </summary>
	[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	[DomainRelationship(AllowsDuplicates=true)]
	[DomainObjectId("df82029b-2e45-4f64-9256-e274f20fdb16")]
	[DescriptionResource("dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel))]
	public class MultipleAssociationRole : ElementLink
	{
		#region Constructor, domain class Id
		
		/// <summary>
		/// MultipleAssociationRole domain class Id.
		/// </summary>
		public static readonly new Guid DomainClassId = new Guid(0xdf82029bU, 0x2e45, 0x4f64, 0x92, 0x56, 0xe2, 0x74, 0xf2, 0x0f, 0xdb, 0x16);
		
		/// <summary>
		/// MultipleAssociationRole relationship constructor.
		/// </summary>
		public MultipleAssociationRole(MultipleAssociation source, ModelClass target)
		  : base((source != null ? source.Partition : null), new RoleAssignment[]{new RoleAssignment(AssociationDomainRoleId, source), new RoleAssignment(TypeDomainRoleId, target)}, null)
		{
		}
		
		/// <summary>
		/// MultipleAssociationRole relationship constructor.
		/// </summary>
		public MultipleAssociationRole(Store store, params RoleAssignment[] roleAssignments)
		  : base((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), roleAssignments, null)
		{
		}
		
		/// <summary>
		/// MultipleAssociationRole relationship constructor.
		/// </summary>
		public MultipleAssociationRole(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
		  : base((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), roleAssignments, propertyAssignments)
		{
		}
		
		/// <summary>
		/// MultipleAssociationRole relationship constructor.
		/// </summary>
		public MultipleAssociationRole(Partition partition, params RoleAssignment[] roleAssignments)
		  : base(partition, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// MultipleAssociationRole relationship constructor.
		/// </summary>
		public MultipleAssociationRole(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
		  : base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
		#region Domain Role Ids

		/// <summary>
		/// MultipleAssociationRole domain role Id for Association.
		/// </summary>
		public static readonly Guid AssociationDomainRoleId = new Guid(0x3bd143e3, 0x67e2, 0x4b6b, 0xb3, 0x09, 0x4b, 0x4f, 0x94, 0x88, 0xc2, 0x65);

		/// <summary>
		/// MultipleAssociationRole domain role Id for Type.
		/// </summary>
		public static readonly Guid TypeDomainRoleId = new Guid(0x03587c0c, 0x259b, 0x46eb, 0x85, 0x1c, 0xfa, 0xdc, 0xfa, 0x84, 0x25, 0x40);
		#endregion
		#region Domain Roles

		/// <summary>
		/// MultipleAssociationRole domain role 'Association'.
		/// </summary>
		/// <value>The MultipleAssociation instance that is playing the role of 'Association'.</value>
		[DescriptionResource("dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole/Association.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[DomainObjectId("3bd143e3-67e2-4b6b-b309-4b4f9488c265")]
		[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole/Association.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Source, PropertyName = "Types", PropagatesCopy = PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		public virtual global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation Association
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The cast holds because this role is declared with the MultipleAssociation type.
				return (global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation)DomainRoleInfo.GetRolePlayer(this, AssociationDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assigning a new role player moves this link to another association instead of
				// creating a new link, so the Multiplicity and RoleName of the end are kept.
				DomainRoleInfo.SetRolePlayer(this, AssociationDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets the MultipleAssociation elements linked to the specified ModelClass.
		/// </summary>
		/// <param name="element">The ModelClass instance playing the role 'Type'.</param>
		/// <returns>A LinkedElementCollection containing zero or more MultipleAssociation elements.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation> GetMultipleAssociations(global::dorbevo.Modelling.ClassDiagrams.ModelClass element)
		{
			// The role passed here is the one the class itself plays, Type. The collection holds
			// the elements at the opposite end, which are the associations.
			return element.GetRoleCollection<LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation>, global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation>(TypeDomainRoleId);
		}
		
		/// <summary>
		/// MultipleAssociationRole domain role 'Type'.
		/// </summary>
		/// <value>The ModelClass instance that is playing the role of 'Type'.</value>
		[DomainRole(DomainRoleOrder.Target, PropertyName = "MultipleAssociations", PropagatesCopy = PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[DomainObjectId("03587c0c-259b-46eb-851c-fadcfa842540")]
		[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole/Type.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole/Type.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.ClassDiagrams.ModelClass Type
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The cast holds because the Type role is declared with the ModelClass type.
				return (global::dorbevo.Modelling.ClassDiagrams.ModelClass)DomainRoleInfo.GetRolePlayer(this, TypeDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assigning a new class moves this end to that class, and the values stored on the
				// link stay with it.
				DomainRoleInfo.SetRolePlayer(this, TypeDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets the ModelClass elements linked to the specified MultipleAssociation.
		/// </summary>
		/// <param name="element">The MultipleAssociation instance playing the role 'Association'.</param>
		/// <returns>A LinkedElementCollection containing zero or more ModelClass elements.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelClass> GetTypes(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation element)
		{
			// The role passed here is the one the association plays, Association, so the
			// collection yields the classes at the other end of each link.
			return element.GetRoleCollection<LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelClass>, global::dorbevo.Modelling.ClassDiagrams.ModelClass>(AssociationDomainRoleId);
		}
		#endregion
		#region Properties

		/// <summary>
		/// MultipleAssociationRole domain property id for 'Multiplicity'.
		/// </summary>
		public static readonly Guid MultiplicityDomainPropertyId = new Guid(0xd68491bb, 0x52b7, 0x4e87, 0xac, 0x33, 0xc5, 0xa1, 0xdd, 0x61, 0x62, 0xc7);
		
		/// <summary>
		/// Storage for Multiplicity.
		/// </summary>
		private Multiplicity multiplicityPropertyStorage;

		/// <summary>
		/// Gets or sets the value of domain property 'Multiplicity'.
		/// </summary>
		[DescriptionResource("dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole/Multiplicity.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole/Multiplicity.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[DefaultValue(global::dorbevo.Modelling.ClassDiagrams.Multiplicity.ZeroMany)]
		[DomainObjectId("d68491bb-52b7-4e87-ac33-c5a1dd6162c7")]
		public Multiplicity Multiplicity
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return multiplicityPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// The setter goes through the handler rather than the field, so every change is
				// seen by the store's transaction and can be undone. The getter reads the field
				// directly and raises nothing.
				MultiplicityPropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// MultipleAssociationRole domain property id for 'RoleName'.
		/// </summary>
		public static readonly Guid RoleNameDomainPropertyId = new Guid(0x5f511656, 0x9295, 0x4773, 0x83, 0xe7, 0x22, 0x25, 0x81, 0x32, 0x33, 0x39);
		
		/// <summary>
		/// Storage for RoleName.
		/// </summary>
		private string roleNamePropertyStorage = string.Empty;

		/// <summary>
		/// Gets or sets the value of domain property 'RoleName'.
		/// </summary>
		[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole/RoleName.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[DefaultValue("")]
		[DescriptionResource("dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole/RoleName.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[DomainObjectId("5f511656-9295-4773-83e7-222581323339")]
		public string RoleName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The field starts as the empty string, which matches the declared default, so an
				// untouched role name reads as empty rather than null.
				return roleNamePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// The setter goes through the handler for the same reason as for Multiplicity, so
				// changes reach the transaction and undo.
				RoleNamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		#region Links to Role Collections

		/// <summary>
		/// Gets a ReadOnlyCollection containing MultipleAssociationRole relationships to which 'associationInstance' plays the role 'Association'.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole> GetLinksToTypes(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation associationInstance)
		{
			// This returns the link objects rather than the classes. Callers need this when they
			// must read or set Multiplicity and RoleName for each end.
			return DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole>(associationInstance, AssociationDomainRoleId);
		}

		/// <summary>
		/// Gets a ReadOnlyCollection containing MultipleAssociationRole relationships to which 'typeInstance' plays the role 'Type'.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole> GetLinksToMultipleAssociations(global::dorbevo.Modelling.ClassDiagrams.ModelClass typeInstance)
		{
			// This returns the link objects seen from the class side, one for each association end
			// that points at this class, duplicates included.
			return DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole>(typeInstance, TypeDomainRoleId);
		}
		#endregion
		#region GetLinks
		/// <summary>
		/// Gets a List containing MultipleAssociationRole relationships between the specified source and target.
		/// </summary>
		/// <param name="source">The MultipleAssociation instance that is the source of the relationships.</param>
		/// <param name="target">The ModelClass instance that is the target of the relationships.</param>
		/// <returns>A List containing zero or more MultipleAssociationRole relationships between the specified source and target.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole> GetLinks(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation source, global::dorbevo.Modelling.ClassDiagrams.ModelClass target)
		{
			List<global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole> retVal = new List<global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole>();
			// Only the links of the source are walked, and each one is filtered by its Type, so
			// the cost grows with the number of classes the association joins.
			IList<global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole> links = DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole>(source, AssociationDomainRoleId);
			foreach (global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole link in links)
			{
				// The target must not be null, because Equals is called on it. Duplicates are
				// allowed on this relationship, so one association can link the same class more
				// than once, and every matching link is collected.
				if (target.Equals(link.Type))
				{
					retVal.Add(link);
				}
			}
			// A new list is built on each call. The result is a snapshot that does not follow
			// later link changes.
			return retVal.AsReadOnly();
		}
		#endregion
		#region Property handlers

		#region MultiplicityPropertyHandler

		/// <summary>
		/// Handler for MultipleAssociationRole.Multiplicity domain property.
		/// To add a value validation handler, override OnValueChanging()
		/// To add a value propagation handler, override OnValueChanged()
		/// </summary>
		internal sealed class MultiplicityPropertyHandler : DomainPropertyValueHandler<global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole, Multiplicity>
		{
			/// <summary>
			/// The singleton instance of MultipleAssociationRole.MultiplicityPropertyHandler
			/// Examples for calling the singleton instance:
			/// - MultipleAssociationRole.MultiplicityPropertyHandler.Instance.GetValue(myActualDomainElement);
			/// - MultipleAssociationRole.MultiplicityPropertyHandler.Instance.SetValue(myActualDomainElement, someValue);
			/// </summary>
			public static readonly MultiplicityPropertyHandler Instance = new MultiplicityPropertyHandler();

			/// <summary>
			/// Private, parameterless constructor to avoid creation of handler instances. This class should be singleton.
			/// </summary>
			private MultiplicityPropertyHandler() : base() { }

			/// <summary>
			/// Die zu behandelnde Property
			/// </summary>
			public sealed override Guid DomainPropertyId
			{
				// This id must match MultipleAssociationRole.MultiplicityDomainPropertyId, or the
				// store would attribute the change events to the wrong property.
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return MultipleAssociationRole.MultiplicityDomainPropertyId; }
			}

			/// <summary>
			/// Die Get-Methode
			/// </summary>
			public sealed override Multiplicity GetValue(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole element)
			{
				if (element == null)
					throw new ArgumentNullException("element");
				// This reads the field directly and raises no events, which SetValue relies on to
				// obtain the old value.
				return element.multiplicityPropertyStorage;
			}

			/// <summary>
			/// Die Set-Methode
			/// </summary>
			public sealed override void SetValue(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole element, Multiplicity newValue)
			{
				// The null check comes before GetValue, so the caller's argument name is reported.
				if (element == null)
					throw new ArgumentNullException("element");
				// The old value is read before anything changes, so that both notifications can
				// carry it.
				Multiplicity oldValue = GetValue(element);
				// When the new value equals the current one, no events are raised, so a repeated
				// set leaves no undo record and triggers no rules.
				if (newValue != oldValue) // Only change the value if the new value is different from the current one
				{
					// ValueChanging runs before the field is written and ValueChanged after it,
					// both with the old and new value. This order lets the store record the change
					// for undo and lets rules and event handlers see a consistent before and after
					// state. Writing the field outside this pair would leave no undo record.
					base.ValueChanging(element, oldValue, newValue);
					element.multiplicityPropertyStorage = newValue;
					base.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion
		#region RoleNamePropertyHandler

		/// <summary>
		/// Handler for MultipleAssociationRole.RoleName domain property.
		/// To add a value validation handler, override OnValueChanging()
		/// To add a value propagation handler, override OnValueChanged()
		/// </summary>
		internal sealed class RoleNamePropertyHandler : DomainPropertyValueHandler<global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole, string>
		{
			/// <summary>
			/// The singleton instance of MultipleAssociationRole.RoleNamePropertyHandler
			/// Examples for calling the singleton instance:
			/// - MultipleAssociationRole.RoleNamePropertyHandler.Instance.GetValue(myActualDomainElement);
			/// - MultipleAssociationRole.RoleNamePropertyHandler.Instance.SetValue(myActualDomainElement, someValue);
			/// </summary>
			public static readonly RoleNamePropertyHandler Instance = new RoleNamePropertyHandler();

			/// <summary>
			/// Private, parameterless constructor to avoid creation of handler instances. This class should be singleton.
			/// </summary>
			private RoleNamePropertyHandler() : base() { }

			/// <summary>
			/// Die zu behandelnde Property
			/// </summary>
			public sealed override Guid DomainPropertyId
			{
				// This id must match RoleNameDomainPropertyId, so that changes are reported
				// against the RoleName property.
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return MultipleAssociationRole.RoleNameDomainPropertyId; }
			}

			/// <summary>
			/// Die Get-Methode
			/// </summary>
			public sealed override string GetValue(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole element)
			{
				if (element == null)
					throw new ArgumentNullException("element");
				return element.roleNamePropertyStorage;
			}

			/// <summary>
			/// Die Set-Methode
			/// </summary>
			public sealed override void SetValue(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole element, string newValue)
			{
				if (element == null)
					throw new ArgumentNullException("element");
				// The old value is captured first, so that both notifications carry it.
				string oldValue = GetValue(element);
				// The != on strings compares values. Because null and the empty string count as
				// different, setting null over the empty default is treated as a real change.
				if (newValue != oldValue) // Only change the value if the new value is different from the current one
				{
					// The same order as for Multiplicity applies here. The notification before the
					// write sees the old role name, and the one after it sees the new one, so the
					// change can be undone through the store.
					base.ValueChanging(element, oldValue, newValue);
					element.roleNamePropertyStorage = newValue;
					base.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion

		#endregion
	}
	#endregion

}
