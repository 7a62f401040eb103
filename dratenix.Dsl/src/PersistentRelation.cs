/*
 * Defines an abstract link between two PersistentObjectBase elements in a Visual Studio modeling
 * store. Each link carries a multiplicity and a role name for each end, plus its own name. Every
 * domain property keeps its value in a private field that is reached only through a nested
 * singleton handler; the handler's SetValue raises the store's changing and changed notifications
 * around the write, and does nothing at all when the value is unchanged. The three SetAuto methods
 * build a name from the linked elements' names and multiplicities, then try numeric suffixes
 * against ValidationBridge until a candidate is accepted, and assign it while CurrentlyAutoNaming
 * reads true. Static helpers return the elements or links reached from one end, and GetLinks
 * narrows a source's outgoing links to those ending at a given target.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using System.ComponentModel;
namespace dratenix.Dsl
{
	#region PersistentRelation domain relationship
	/// <summary>
	/// A relationship between two objects.
	/// </summary>
	[DescriptionResource("dratenix.Dsl.PersistentRelation.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[DomainObjectId("82bf9f5b-d5fb-4c72-9e3b-57d398cd25ed")]
	[DisplayNameResource("dratenix.Dsl.PersistentRelation.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(global::dratenix.Dsl.dratenixDomainModel))]
	[DomainRelationship(AllowsDuplicates=true)]
	[global::System.CLSCompliant(true)]
	public abstract class PersistentRelation : ElementLink
	{
		#region Constructor, domain class Id
		/// <summary>
		/// Domain Class Id for PersistentRelation.
		/// Use this static property where a reference to the id of this class is required.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x82bf9f5bU, 0xd5fb, 0x4c72, 0x9e, 0x3b, 0x57, 0xd3, 0x98, 0xcd, 0x25, 0xed);
		/// <summary>
		/// Deserialization fixup constructor. Maintained for serialization support. Avoid using this constructor from external code.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="roleAssignments">Role assignments for the new element.</param>
		/// <param name="propertyAssignments">Initial properties and values for the new element.</param>
		protected PersistentRelation(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
		#region Source domain role
		/// <summary>
		/// DomainRole Id for the 'Source' role.
		/// Use this static property where a reference to the id of this role is required.
		/// </summary>
		public static readonly global::System.Guid SourceDomainRoleId = new global::System.Guid(0x75baba61U, 0xbe44, 0x4fb8, 0x8d, 0xf2, 0x66, 0xfc, 0x79, 0x58, 0x5a, 0x3f);
		/// <summary>
		/// Gets the elements linked as sources to the given element.
		/// </summary>
		/// <param name="element">Element playing the target role.</param>
		/// <returns>The linked source elements.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static ReadOnlyLinkedElementCollection<PersistentObjectBase> GetSources(PersistentObjectBase element)
		{
			// The role id passed is the one that the given element plays. Because the element here
			// sits at the target end, TargetDomainRoleId makes the framework return the elements
			// found at the source end of each link.
			return global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<ReadOnlyLinkedElementCollection<PersistentObjectBase>, PersistentObjectBase>(element, TargetDomainRoleId);
		}
		/// <summary>
		/// Target end of the 'Source' link
		/// </summary>
		[DescriptionResource("dratenix.Dsl.PersistentRelation/Source.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Source, PropertyName="Targets", PropertyDisplayNameKey="dratenix.Dsl.PersistentRelation/Source.PropertyDisplayName", PropagatesCopy=PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[DisplayNameResource("dratenix.Dsl.PersistentRelation/Source.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DomainObjectId("75baba61-be44-4fb8-8df2-66fc79585a3f")]
		public abstract global::dratenix.Dsl.PersistentObjectBase Source { get; set;}
		#endregion
		#region Target domain role
		/// <summary>
		/// DomainRole Id for the 'Target' role.
		/// Use this static property where a reference to the id of this role is required.
		/// </summary>
		public static readonly global::System.Guid TargetDomainRoleId = new global::System.Guid(0xdd2add3fU, 0x5b4f, 0x4f3c, 0xaa, 0xcd, 0xa7, 0x28, 0x88, 0x20, 0x93, 0x79);
		/// <summary>
		/// Gets the elements linked as targets to the given element.
		/// </summary>
		/// <param name="element">Element playing the source role.</param>
		/// <returns>The linked target elements.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static ReadOnlyLinkedElementCollection<PersistentObjectBase> GetTargets(PersistentObjectBase element)
		{
			// The role ids are swapped compared with GetSources: the element plays the Source
			// role, so passing SourceDomainRoleId returns the elements at the target end of its
			// links.
			return global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<ReadOnlyLinkedElementCollection<PersistentObjectBase>, PersistentObjectBase>(element, SourceDomainRoleId);
		}
		/// <summary>
		/// Target end of the 'Target' link
		/// </summary>
		[DescriptionResource("dratenix.Dsl.PersistentRelation/Target.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Target, PropertyName="Sources", PropertyDisplayNameKey="dratenix.Dsl.PersistentRelation/Target.PropertyDisplayName", PropagatesCopy=PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[DisplayNameResource("dratenix.Dsl.PersistentRelation/Target.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DomainObjectId("dd2add3f-5b4f-4f3c-aacd-a72888209379")]
		public abstract global::dratenix.Dsl.PersistentObjectBase Target { get; set;}
		#endregion
		#region SourceMultiplicity domain property
		/// <summary>
		/// SourceMultiplicity domain property Id.
		/// Use this static property where a reference to the id of this property is required.
		/// </summary>
		public static readonly global::System.Guid SourceMultiplicityDomainPropertyId = new global::System.Guid(0xedceb373U, 0x5668, 0x40ce, 0x82, 0x66, 0x99, 0x2a, 0x80, 0x99, 0x10, 0x3e);
		/// <summary>
		/// Starts as One, which matches the DefaultValue attribute on SourceMultiplicity.
		/// SetAutoName and SetAutoSourceRoleName read this value to decide which suffixes and
		/// markers to add.
		/// </summary>
		private global::dratenix.Dsl.Multiplicity sourceMultiplicityPropertyStorage = global::dratenix.Dsl.Multiplicity.One;
		#region SourceMultiplicityPropertyHandler
		/// <summary>
		/// A singleton handler through which the framework and the public property both read and
		/// write SourceMultiplicity. Every write therefore passes through ValueChanging and
		/// ValueChanged instead of being a bare field assignment. The same handler pattern repeats
		/// for each domain property below.
		/// </summary>
		internal sealed class SourceMultiplicityPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dratenix.Dsl.PersistentRelation, global::dratenix.Dsl.Multiplicity>
		{
			/// <summary>
			/// The only instance, since the constructor below is private. The property accessors
			/// and SetValue itself all go through this instance.
			/// </summary>
			public static readonly global::dratenix.Dsl.PersistentRelation.SourceMultiplicityPropertyHandler Instance = new global::dratenix.Dsl.PersistentRelation.SourceMultiplicityPropertyHandler();
			private SourceMultiplicityPropertyHandler()
			{
			}
			/// <summary>
			/// Links this handler to the property id, so the framework can match value changes and
			/// notifications to SourceMultiplicity.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return global::dratenix.Dsl.PersistentRelation.SourceMultiplicityDomainPropertyId;
				}
			}
			public sealed override global::dratenix.Dsl.Multiplicity GetValue(global::dratenix.Dsl.PersistentRelation element)
			{
				// A null element is rejected with an ArgumentNullException. Its message is looked
				// up by key in the domain model's resource manager rather than written inline.
				if ((object) element == null) throw new global::System.ArgumentNullException(global::dratenix.Dsl.dratenixDomainModel.SingletonResourceManager.GetString("TraceInvalidNullInstance"));
				return element.sourceMultiplicityPropertyStorage;
			}
			public sealed override void SetValue(global::dratenix.Dsl.PersistentRelation element, global::dratenix.Dsl.Multiplicity newValue)
			{
				if ((object) element == null) throw new global::System.ArgumentNullException(global::dratenix.Dsl.dratenixDomainModel.SingletonResourceManager.GetString("TraceInvalidNullInstance"));
				// Reads the current value through GetValue, so the comparison uses the same null
				// check and the same storage field as ordinary reads.
				global::dratenix.Dsl.Multiplicity oldValue = Instance.GetValue(element);
				// When the values are equal the method returns without any notification. Assigning
				// the current value again therefore raises no change events and leaves the store
				// untouched.
				if (newValue != oldValue)
				{
					// The order matters. The changing notification runs while the old value is
					// still stored, then the field is written, and the changed notification runs
					// after the new value is in place.
					Instance.ValueChanging(element, oldValue, newValue);
					element.sourceMultiplicityPropertyStorage = newValue;
					Instance.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion
		/// <summary>
		/// The public face of the property. DefaultValue(One) agrees with the field initializer, so
		/// a new link reports its default value here.
		/// </summary>
		[DisplayNameResource("dratenix.Dsl.PersistentRelation/SourceMultiplicity.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dratenix.Dsl.PersistentRelation/SourceMultiplicity.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DefaultValue(global::dratenix.Dsl.Multiplicity.One)]
		[DomainObjectId("edceb373-5668-40ce-8266-992a8099103e")]
		public global::dratenix.Dsl.Multiplicity SourceMultiplicity
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads go through the handler rather than the field directly, which keeps the
				// null check and the storage access in one place.
				return global::dratenix.Dsl.PersistentRelation.SourceMultiplicityPropertyHandler.Instance.GetValue(this);
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Writes go through the handler so that the equality check and both notifications
				// apply to every assignment, including those made by code in this class.
				global::dratenix.Dsl.PersistentRelation.SourceMultiplicityPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		#region SourceRoleName domain property
		/// <summary>
		/// SourceRoleName domain property Id.
		/// Use this static property where a reference to the id of this property is required.
		/// </summary>
		public static readonly global::System.Guid SourceRoleNameDomainPropertyId = new global::System.Guid(0x04f4693fU, 0x5d88, 0x4b2f, 0x9d, 0xde, 0x58, 0x91, 0x89, 0x62, 0x52, 0x60);
		/// <summary>
		/// Starts as an empty string, not null. SetAutoSourceRoleName overwrites it whenever
		/// AutoSourceRoleName is true.
		/// </summary>
		private string sourceRoleNamePropertyStorage = string.Empty;
		#region SourceRoleNamePropertyHandler
		/// <summary>
		/// The same handler pattern applied to the source role name string.
		/// </summary>
		internal sealed class SourceRoleNamePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dratenix.Dsl.PersistentRelation, string>
		{
			public static readonly global::dratenix.Dsl.PersistentRelation.SourceRoleNamePropertyHandler Instance = new global::dratenix.Dsl.PersistentRelation.SourceRoleNamePropertyHandler();
			private SourceRoleNamePropertyHandler()
			{
			}
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return global::dratenix.Dsl.PersistentRelation.SourceRoleNameDomainPropertyId;
				}
			}
			public sealed override string GetValue(global::dratenix.Dsl.PersistentRelation element)
			{
				if ((object) element == null) throw new global::System.ArgumentNullException(global::dratenix.Dsl.dratenixDomainModel.SingletonResourceManager.GetString("TraceInvalidNullInstance"));
				return element.sourceRoleNamePropertyStorage;
			}
			public sealed override void SetValue(global::dratenix.Dsl.PersistentRelation element, string newValue)
			{
				if ((object) element == null) throw new global::System.ArgumentNullException(global::dratenix.Dsl.dratenixDomainModel.SingletonResourceManager.GetString("TraceInvalidNullInstance"));
				string oldValue = Instance.GetValue(element);
				// Strings are compared by value, so setting an equal but separate string instance
				// is a no-op. Setting null over the empty default counts as a change and stores
				// null.
				if (newValue != oldValue)
				{
					Instance.ValueChanging(element, oldValue, newValue);
					element.sourceRoleNamePropertyStorage = newValue;
					Instance.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion
		[DescriptionResource("dratenix.Dsl.PersistentRelation/SourceRoleName.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("dratenix.Dsl.PersistentRelation/SourceRoleName.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DomainObjectId("04f4693f-5d88-4b2f-9dde-589189625260")]
		public string SourceRoleName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return global::dratenix.Dsl.PersistentRelation.SourceRoleNamePropertyHandler.Instance.GetValue(this);
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::dratenix.Dsl.PersistentRelation.SourceRoleNamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		#region TargetMultiplicity domain property
		/// <summary>
		/// TargetMultiplicity domain property Id.
		/// Use this static property where a reference to the id of this property is required.
		/// </summary>
		public static readonly global::System.Guid TargetMultiplicityDomainPropertyId = new global::System.Guid(0xd8ddca6eU, 0xd01e, 0x4a85, 0xb4, 0xb1, 0x79, 0x0e, 0x65, 0xa3, 0x9f, 0x22);
		/// <summary>
		/// Has no initializer, so a new link starts with whichever Multiplicity member has the
		/// numeric value zero.
		/// </summary>
		private global::dratenix.Dsl.Multiplicity targetMultiplicityPropertyStorage;
		#region TargetMultiplicityPropertyHandler
		/// <summary>
		/// The handler for the target end's multiplicity; it follows the same get, compare, notify
		/// and store sequence as the others.
		/// </summary>
		internal sealed class TargetMultiplicityPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dratenix.Dsl.PersistentRelation, global::dratenix.Dsl.Multiplicity>
		{
			public static readonly global::dratenix.Dsl.PersistentRelation.TargetMultiplicityPropertyHandler Instance = new global::dratenix.Dsl.PersistentRelation.TargetMultiplicityPropertyHandler();
			private TargetMultiplicityPropertyHandler()
			{
			}
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return global::dratenix.Dsl.PersistentRelation.TargetMultiplicityDomainPropertyId;
				}
			}
			public sealed override global::dratenix.Dsl.Multiplicity GetValue(global::dratenix.Dsl.PersistentRelation element)
			{
				if ((object) element == null) throw new global::System.ArgumentNullException(global::dratenix.Dsl.dratenixDomainModel.SingletonResourceManager.GetString("TraceInvalidNullInstance"));
				return element.targetMultiplicityPropertyStorage;
			}
			public sealed override void SetValue(global::dratenix.Dsl.PersistentRelation element, global::dratenix.Dsl.Multiplicity newValue)
			{
				if ((object) element == null) throw new global::System.ArgumentNullException(global::dratenix.Dsl.dratenixDomainModel.SingletonResourceManager.GetString("TraceInvalidNullInstance"));
				global::dratenix.Dsl.Multiplicity oldValue = Instance.GetValue(element);
				// An enum comparison: only a different member triggers the notifications and the
				// write.
				if (newValue != oldValue)
				{
					Instance.ValueChanging(element, oldValue, newValue);
					element.targetMultiplicityPropertyStorage = newValue;
					Instance.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion
		/// <summary>
		/// SetAutoName and SetAutoTargetRoleName read this value. ZeroMany adds an "01" suffix
		/// right after the target's name.
		/// </summary>
		[DisplayNameResource("dratenix.Dsl.PersistentRelation/TargetMultiplicity.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dratenix.Dsl.PersistentRelation/TargetMultiplicity.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DefaultValue(global::dratenix.Dsl.Multiplicity.ZeroMany)]
		[DomainObjectId("d8ddca6e-d01e-4a85-b4b1-790e65a39f22")]
		public global::dratenix.Dsl.Multiplicity TargetMultiplicity
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return global::dratenix.Dsl.PersistentRelation.TargetMultiplicityPropertyHandler.Instance.GetValue(this);
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::dratenix.Dsl.PersistentRelation.TargetMultiplicityPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		#region TargetRoleName domain property
		/// <summary>
		/// TargetRoleName domain property Id.
		/// Use this static property where a reference to the id of this property is required.
		/// </summary>
		public static readonly global::System.Guid TargetRoleNameDomainPropertyId = new global::System.Guid(0x27da296cU, 0x2c4d, 0x4f11, 0xb4, 0x8d, 0x6a, 0x76, 0xa4, 0x90, 0x10, 0x29);
		/// <summary>
		/// Empty by default. SetAutoTargetRoleName fills it with a name derived from Target.Name
		/// when AutoTargetRoleName is true.
		/// </summary>
		private string targetRoleNamePropertyStorage = string.Empty;
		#region TargetRoleNamePropertyHandler
		/// <summary>
		/// The handler for the target role name string; its equality rules are the same as for the
		/// source role name.
		/// </summary>
		internal sealed class TargetRoleNamePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dratenix.Dsl.PersistentRelation, string>
		{
			public static readonly global::dratenix.Dsl.PersistentRelation.TargetRoleNamePropertyHandler Instance = new global::dratenix.Dsl.PersistentRelation.TargetRoleNamePropertyHandler();
			private TargetRoleNamePropertyHandler()
			{
			}
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return global::dratenix.Dsl.PersistentRelation.TargetRoleNameDomainPropertyId;
				}
			}
			public sealed override string GetValue(global::dratenix.Dsl.PersistentRelation element)
			{
				if ((object) element == null) throw new global::System.ArgumentNullException(global::dratenix.Dsl.dratenixDomainModel.SingletonResourceManager.GetString("TraceInvalidNullInstance"));
				return element.targetRoleNamePropertyStorage;
			}
			public sealed override void SetValue(global::dratenix.Dsl.PersistentRelation element, string newValue)
			{
				if ((object) element == null) throw new global::System.ArgumentNullException(global::dratenix.Dsl.dratenixDomainModel.SingletonResourceManager.GetString("TraceInvalidNullInstance"));
				string oldValue = Instance.GetValue(element);
				if (newValue != oldValue)
				{
					Instance.ValueChanging(element, oldValue, newValue);
					element.targetRoleNamePropertyStorage = newValue;
					Instance.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion
		/// <summary>
		/// Public accessor for the target role name. A value produced automatically is checked for
		/// uniqueness on the Source element, the end opposite the one it is named after.
		/// </summary>
		[DescriptionResource("dratenix.Dsl.PersistentRelation/TargetRoleName.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DomainObjectId("27da296c-2c4d-4f11-b48d-6a76a4901029")]
		[DisplayNameResource("dratenix.Dsl.PersistentRelation/TargetRoleName.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public string TargetRoleName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return global::dratenix.Dsl.PersistentRelation.TargetRoleNamePropertyHandler.Instance.GetValue(this);
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::dratenix.Dsl.PersistentRelation.TargetRoleNamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		#region Name domain property
		/// <summary>
		/// Name domain property Id.
		/// Use this static property where a reference to the id of this property is required.
		/// </summary>
		public static readonly global::System.Guid NameDomainPropertyId = new global::System.Guid(0xc0727e00U, 0x5bd0, 0x4408, 0xa3, 0xa4, 0x6a, 0x82, 0x25, 0x72, 0x70, 0xf7);
		/// <summary>
		/// The link's own name. It stays empty until SetAutoName or other code assigns it.
		/// </summary>
		private string namePropertyStorage = string.Empty;
		#region NamePropertyHandler
		internal sealed class NamePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dratenix.Dsl.PersistentRelation, string>
		{
			public static readonly global::dratenix.Dsl.PersistentRelation.NamePropertyHandler Instance = new global::dratenix.Dsl.PersistentRelation.NamePropertyHandler();
			private NamePropertyHandler()
			{
			}
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return global::dratenix.Dsl.PersistentRelation.NameDomainPropertyId;
				}
			}
			public sealed override string GetValue(global::dratenix.Dsl.PersistentRelation element)
			{
				if ((object) element == null) throw new global::System.ArgumentNullException(global::dratenix.Dsl.dratenixDomainModel.SingletonResourceManager.GetString("TraceInvalidNullInstance"));
				return element.namePropertyStorage;
			}
			public sealed override void SetValue(global::dratenix.Dsl.PersistentRelation element, string newValue)
			{
				if ((object) element == null) throw new global::System.ArgumentNullException(global::dratenix.Dsl.dratenixDomainModel.SingletonResourceManager.GetString("TraceInvalidNullInstance"));
				string oldValue = Instance.GetValue(element);
				// If the generated name equals the stored one, this check stops SetAutoName's
				// write from raising any events.
				if (newValue != oldValue)
				{
					Instance.ValueChanging(element, oldValue, newValue);
					element.namePropertyStorage = newValue;
					Instance.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion
		/// <summary>
		/// Public link name, exposed in the property grid under a display name from the resources.
		/// </summary>
		[DescriptionResource("dratenix.Dsl.PersistentRelation/Name.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DomainObjectId("c0727e00-5bd0-4408-a3a4-6a82257270f7")]
		[DisplayNameResource("dratenix.Dsl.PersistentRelation/Name.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public string Name
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return global::dratenix.Dsl.PersistentRelation.NamePropertyHandler.Instance.GetValue(this);
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::dratenix.Dsl.PersistentRelation.NamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		#region UniqueNaming domain property
		/// <summary>
		/// UniqueNaming domain property Id.
		/// Use this static property where a reference to the id of this property is required.
		/// </summary>
		public static readonly global::System.Guid UniqueNamingDomainPropertyId = new global::System.Guid(0x77c64334U, 0x5c22, 0x40b1, 0x84, 0x90, 0xd1, 0xb5, 0xbf, 0xe7, 0xae, 0x0e);
		/// <summary>
		/// Starts false; the value is stored and read only through the handler below.
		/// </summary>
		private bool uniqueNamingPropertyStorage = false;
		#region UniqueNamingPropertyHandler
		/// <summary>
		/// The handler for the UniqueNaming flag, following the same singleton pattern.
		/// </summary>
		internal sealed class UniqueNamingPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dratenix.Dsl.PersistentRelation, bool>
		{
			public static readonly global::dratenix.Dsl.PersistentRelation.UniqueNamingPropertyHandler Instance = new global::dratenix.Dsl.PersistentRelation.UniqueNamingPropertyHandler();
			private UniqueNamingPropertyHandler()
			{
			}
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return global::dratenix.Dsl.PersistentRelation.UniqueNamingDomainPropertyId;
				}
			}
			public sealed override bool GetValue(global::dratenix.Dsl.PersistentRelation element)
			{
				if ((object) element == null) throw new global::System.ArgumentNullException(global::dratenix.Dsl.dratenixDomainModel.SingletonResourceManager.GetString("TraceInvalidNullInstance"));
				return element.uniqueNamingPropertyStorage;
			}
			public sealed override void SetValue(global::dratenix.Dsl.PersistentRelation element, bool newValue)
			{
				if ((object) element == null) throw new global::System.ArgumentNullException(global::dratenix.Dsl.dratenixDomainModel.SingletonResourceManager.GetString("TraceInvalidNullInstance"));
				bool oldValue = Instance.GetValue(element);
				if (newValue != oldValue)
				{
					Instance.ValueChanging(element, oldValue, newValue);
					element.uniqueNamingPropertyStorage = newValue;
					Instance.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion
		[DisplayNameResource("dratenix.Dsl.PersistentRelation/UniqueNaming.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DomainObjectId("77c64334-5c22-40b1-8490-d1b5bfe7ae0e")]
		[DescriptionResource("dratenix.Dsl.PersistentRelation/UniqueNaming.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public bool UniqueNaming
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return global::dratenix.Dsl.PersistentRelation.UniqueNamingPropertyHandler.Instance.GetValue(this);
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::dratenix.Dsl.PersistentRelation.UniqueNamingPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		#region AutoSourceRoleName domain property
		/// <summary>
		/// AutoSourceRoleName domain property Id.
		/// Use this static property where a reference to the id of this property is required.
		/// </summary>
		public static readonly global::System.Guid AutoSourceRoleNameDomainPropertyId = new global::System.Guid(0x5c5a243eU, 0xd229, 0x4e79, 0xb3, 0x9b, 0x1b, 0x67, 0x70, 0x7b, 0x7d, 0xd3);
		/// <summary>
		/// Starts true, so SetAutoSourceRoleName acts on a new link until this flag is cleared.
		/// </summary>
		private bool autoSourceRoleNamePropertyStorage = true;
		#region AutoSourceRoleNamePropertyHandler
		/// <summary>
		/// The handler for the AutoSourceRoleName flag. A change only triggers notifications when
		/// the boolean actually flips.
		/// </summary>
		internal sealed class AutoSourceRoleNamePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dratenix.Dsl.PersistentRelation, bool>
		{
			public static readonly global::dratenix.Dsl.PersistentRelation.AutoSourceRoleNamePropertyHandler Instance = new global::dratenix.Dsl.PersistentRelation.AutoSourceRoleNamePropertyHandler();
			private AutoSourceRoleNamePropertyHandler()
			{
			}
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return global::dratenix.Dsl.PersistentRelation.AutoSourceRoleNameDomainPropertyId;
				}
			}
			public sealed override bool GetValue(global::dratenix.Dsl.PersistentRelation element)
			{
				if ((object) element == null) throw new global::System.ArgumentNullException(global::dratenix.Dsl.dratenixDomainModel.SingletonResourceManager.GetString("TraceInvalidNullInstance"));
				return element.autoSourceRoleNamePropertyStorage;
			}
			public sealed override void SetValue(global::dratenix.Dsl.PersistentRelation element, bool newValue)
			{
				if ((object) element == null) throw new global::System.ArgumentNullException(global::dratenix.Dsl.dratenixDomainModel.SingletonResourceManager.GetString("TraceInvalidNullInstance"));
				bool oldValue = Instance.GetValue(element);
				if (newValue != oldValue)
				{
					Instance.ValueChanging(element, oldValue, newValue);
					element.autoSourceRoleNamePropertyStorage = newValue;
					Instance.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion
		/// <summary>
		/// ReadOnly(true) stops the property grid from editing this flag. Code can still change it
		/// through the setter, and SetAutoSourceRoleName checks it before doing anything.
		/// </summary>
		[DisplayNameResource("dratenix.Dsl.PersistentRelation/AutoSourceRoleName.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dratenix.Dsl.PersistentRelation/AutoSourceRoleName.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DefaultValue(true)]
		[ReadOnly(true)]
		[DomainObjectId("5c5a243e-d229-4e79-b39b-1b67707b7dd3")]
		public bool AutoSourceRoleName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return global::dratenix.Dsl.PersistentRelation.AutoSourceRoleNamePropertyHandler.Instance.GetValue(this);
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::dratenix.Dsl.PersistentRelation.AutoSourceRoleNamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		#region AutoTargetRoleName domain property
		/// <summary>
		/// AutoTargetRoleName domain property Id.
		/// Use this static property where a reference to the id of this property is required.
		/// </summary>
		public static readonly global::System.Guid AutoTargetRoleNameDomainPropertyId = new global::System.Guid(0xdc02186cU, 0x1a77, 0x4a67, 0xb3, 0xf5, 0x96, 0xc6, 0x85, 0xcb, 0x1f, 0xc7);
		/// <summary>
		/// Starts true, so SetAutoTargetRoleName acts on new links by default.
		/// </summary>
		private bool autoTargetRoleNamePropertyStorage = true;
		#region AutoTargetRoleNamePropertyHandler
		/// <summary>
		/// The handler for the AutoTargetRoleName flag, with the same flip-only notification rule.
		/// </summary>
		internal sealed class AutoTargetRoleNamePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dratenix.Dsl.PersistentRelation, bool>
		{
			public static readonly global::dratenix.Dsl.PersistentRelation.AutoTargetRoleNamePropertyHandler Instance = new global::dratenix.Dsl.PersistentRelation.AutoTargetRoleNamePropertyHandler();
			private AutoTargetRoleNamePropertyHandler()
			{
			}
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return global::dratenix.Dsl.PersistentRelation.AutoTargetRoleNameDomainPropertyId;
				}
			}
			public sealed override bool GetValue(global::dratenix.Dsl.PersistentRelation element)
			{
				if ((object) element == null) throw new global::System.ArgumentNullException(global::dratenix.Dsl.dratenixDomainModel.SingletonResourceManager.GetString("TraceInvalidNullInstance"));
				return element.autoTargetRoleNamePropertyStorage;
			}
			public sealed override void SetValue(global::dratenix.Dsl.PersistentRelation element, bool newValue)
			{
				if ((object) element == null) throw new global::System.ArgumentNullException(global::dratenix.Dsl.dratenixDomainModel.SingletonResourceManager.GetString("TraceInvalidNullInstance"));
				bool oldValue = Instance.GetValue(element);
				if (newValue != oldValue)
				{
					Instance.ValueChanging(element, oldValue, newValue);
					element.autoTargetRoleNamePropertyStorage = newValue;
					Instance.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion
		/// <summary>
		/// Shown as read-only in the property grid. SetAutoTargetRoleName checks this flag before
		/// it generates a name.
		/// </summary>
		[DisplayNameResource("dratenix.Dsl.PersistentRelation/AutoTargetRoleName.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dratenix.Dsl.PersistentRelation/AutoTargetRoleName.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DefaultValue(true)]
		[ReadOnly(true)]
		[DomainObjectId("dc02186c-1a77-4a67-b3f5-96c685cb1fc7")]
		public bool AutoTargetRoleName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return global::dratenix.Dsl.PersistentRelation.AutoTargetRoleNamePropertyHandler.Instance.GetValue(this);
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::dratenix.Dsl.PersistentRelation.AutoTargetRoleNamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		#region AutoName domain property
		/// <summary>
		/// AutoName domain property Id.
		/// Use this static property where a reference to the id of this property is required.
		/// </summary>
		public static readonly global::System.Guid AutoNameDomainPropertyId = new global::System.Guid(0x733c0a1cU, 0x7704, 0x47b0, 0xb6, 0xe5, 0x51, 0x57, 0x20, 0xd8, 0x2f, 0xbe);
		/// <summary>
		/// A plain field, not a domain property. It has no handler and no notifications, and it is
		/// not part of the property set above. It is true only while one of the SetAuto methods is
		/// writing its result, and false at every other time.
		/// </summary>
		private bool currentlyAutoNaming = false;
		/// <summary>
		/// Exposes the flag read-only. Code that runs during the Name, SourceRoleName or
		/// TargetRoleName write inside a SetAuto method sees true here, which lets it tell an
		/// automatic write apart from any other assignment.
		/// </summary>
		public bool CurrentlyAutoNaming
		{
			get
			{
				return currentlyAutoNaming;
			}
		}
		/// <summary>
		/// Starts true, so SetAutoName produces a name for new links unless this flag is turned
		/// off.
		/// </summary>
		private bool autoNamePropertyStorage = true;
		#region AutoNamePropertyHandler
		/// <summary>
		/// The handler for the AutoName flag. It stores its value in autoNamePropertyStorage and is
		/// separate from the currentlyAutoNaming field above.
		/// </summary>
		internal sealed class AutoNamePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dratenix.Dsl.PersistentRelation, bool>
		{
			public static readonly global::dratenix.Dsl.PersistentRelation.AutoNamePropertyHandler Instance = new global::dratenix.Dsl.PersistentRelation.AutoNamePropertyHandler();
			private AutoNamePropertyHandler()
			{
			}
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return global::dratenix.Dsl.PersistentRelation.AutoNameDomainPropertyId;
				}
			}
			public sealed override bool GetValue(global::dratenix.Dsl.PersistentRelation element)
			{
				if ((object) element == null) throw new global::System.ArgumentNullException(global::dratenix.Dsl.dratenixDomainModel.SingletonResourceManager.GetString("TraceInvalidNullInstance"));
				return element.autoNamePropertyStorage;
			}
			public sealed override void SetValue(global::dratenix.Dsl.PersistentRelation element, bool newValue)
			{
				if ((object) element == null) throw new global::System.ArgumentNullException(global::dratenix.Dsl.dratenixDomainModel.SingletonResourceManager.GetString("TraceInvalidNullInstance"));
				bool oldValue = Instance.GetValue(element);
				if (newValue != oldValue)
				{
					Instance.ValueChanging(element, oldValue, newValue);
					element.autoNamePropertyStorage = newValue;
					Instance.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion
		/// <summary>
		/// Shown as read-only in the property grid. SetAutoName returns early when this flag is
		/// false.
		/// </summary>
		[DisplayNameResource("dratenix.Dsl.PersistentRelation/AutoName.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dratenix.Dsl.PersistentRelation/AutoName.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DefaultValue(true)]
		[ReadOnly(true)]
		[DomainObjectId("733c0a1c-7704-47b0-b6e5-515720d82fbe")]
		public bool AutoName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return global::dratenix.Dsl.PersistentRelation.AutoNamePropertyHandler.Instance.GetValue(this);
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::dratenix.Dsl.PersistentRelation.AutoNamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		/// <summary>
		/// Sets the name based on the source and target elements names.
		/// </summary>
		public void SetAutoName()
		{
			// When AutoName is false, Name is left as it is. Otherwise both Source and Target must
			// be set, because their Name values are read without a null check.
			if (AutoName)
			{
				// set the name accordingly, by appending a number if it's not unique
				string nameBase = Source.Name;
				// A ZeroMany source adds "01" right after the source name. This comes on top of
				// the "_0N" marker that the non-containment branch adds below.
				if (SourceMultiplicity == Multiplicity.ZeroMany)
				{
					nameBase += @"01";
				}
				// A link that is a Containment puts the word "Contains" between the two names in
				// place of a multiplicity marker.
				if (this is Containment)
				{
					nameBase += @"Contains";
				}
				else
				{
					// Only One gives "_01"; every other multiplicity gives "_0N". Example: source
					// "Order" with One, target "Line" with ZeroMany, not a Containment, gives
					// "Order" + "_01" + "Line" + "01" = "Order_01Line01".
					nameBase += @"_" + (SourceMultiplicity == Multiplicity.One ? @"01" : @"0N");
				}
				nameBase += Target.Name;
				// A ZeroMany target adds "01" after the target name. So a Containment from "Order"
				// (One) to "Line" (ZeroMany) becomes "OrderContainsLine01".
				if (TargetMultiplicity == Multiplicity.ZeroMany)
				{
					nameBase += @"01";
				}
				// The counter only becomes a suffix after the first rejection, so the plain base
				// name is always tried first.
				int i = 0;
				string uniqueName = nameBase;
				// This link is passed in together with the candidate. Candidates run
				// "Order_01Line01", then "Order_01Line011", "Order_01Line012" and so on, until
				// ValidationBridge accepts one.
				while (!dratenix.Dsl.ValidationBridge.IsRelationNameUnique(this, uniqueName))
				{
					++i;
					// The number is appended directly with no separator, so it can run into digits
					// already in the base name, as in "...Line01" plus 1 giving "...Line011".
					uniqueName = nameBase + i.ToString();
				}
				try
				{
					// The flag is raised just before the write so that the Name handler's changing
					// and changed notifications run while it reads true.
					this.currentlyAutoNaming = true;
					// If the unique name equals the current Name, the handler's equality check
					// turns this into a no-op with no events.
					this.Name = uniqueName;
				}
				finally
				{
					// The flag is reset even if the Name setter, or something it triggers, throws,
					// so CurrentlyAutoNaming cannot stay true after a failure.
					this.currentlyAutoNaming = false;
				}
			}
		}
		/// <summary>
		/// Sets the source role name.
		/// </summary>
		public void SetAutoSourceRoleName()
		{
			// Works like SetAutoName but adds no multiplicity marker and no "Contains": the role
			// name is only the source name plus an optional "01".
			if (AutoSourceRoleName)
			{
				// set the name accordingly, by appending a number if it's not unique
				string rolename = this.Source.Name;
				// Example: source "Customer" with ZeroMany gives "Customer01"; with any other
				// multiplicity the result is just "Customer".
				if (this.SourceMultiplicity == Multiplicity.ZeroMany)
				{
					rolename += @"01";
				}
				int i = 0;
				// Holds the candidate being tested. It starts as the plain role name and gets a
				// numeric suffix after each rejection.
				string thrashString = rolename;
				// Uniqueness is checked on the Target element, not on Source. A clash moves on to
				// "Customer011", "Customer012" and so on, following the "Customer01" example.
				while (!dratenix.Dsl.ValidationBridge.IsRoleNameUnique(this.Target, thrashString))
				{
					++i;
					thrashString = rolename + i.ToString();
				}
				try
				{
					this.currentlyAutoNaming = true;
					// Written while CurrentlyAutoNaming is true. An equal value raises no events
					// because of the handler's comparison.
					this.SourceRoleName = thrashString;
				}
				finally
				{
					// Cleared in finally, so an exception thrown from the SourceRoleName write
					// still leaves the flag false.
					this.currentlyAutoNaming = false;
				}
			}
		}
		/// <summary>
		/// Sets the target role name.
		/// </summary>
		public void SetAutoTargetRoleName()
		{
			// The mirror of SetAutoSourceRoleName with the ends swapped: the name comes from
			// Target and TargetMultiplicity, and uniqueness is checked on Source. Target must be
			// set when AutoTargetRoleName is true.
			if (AutoTargetRoleName)
			{
				// set the name accordingly, by appending a number if it's not unique
				string rolename = this.Target.Name;
				// Example: target "Line" with ZeroMany gives "Line01"; with any other multiplicity
				// the result is just "Line".
				if (this.TargetMultiplicity == Multiplicity.ZeroMany)
				{
					rolename += @"01";
				}
				int i = 0;
				string thrashString = rolename;
				// Checked against the Source element. A rejected "Line01" is followed by
				// "Line011", then "Line012", and so on.
				while (!dratenix.Dsl.ValidationBridge.IsRoleNameUnique(this.Source, thrashString))
				{
					++i;
					thrashString = rolename + i.ToString();
				}
				try
				{
					this.currentlyAutoNaming = true;
					// Written while the flag is raised, so code that observes the TargetRoleName
					// change sees CurrentlyAutoNaming as true.
					this.TargetRoleName = thrashString;
				}
				finally
				{
					// Reset in finally, just as in the other two SetAuto methods.
					this.currentlyAutoNaming = false;
				}
			}
		}
		/// <summary>
		/// This method is provided to satisfy clients who require a collection of DomainRelationship
		/// instances where this DomainClass serves as the source domain role.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static System.Collections.ObjectModel.ReadOnlyCollection<dratenix.Dsl.PersistentRelation> GetLinksToTargets(dratenix.Dsl.PersistentObjectBase sourceInstance)
		{
			// Returns the links in which sourceInstance plays the Source role, that is its
			// outgoing links. The class is abstract, so each result is an instance of a concrete
			// type that derives from it.
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<dratenix.Dsl.PersistentRelation>(sourceInstance, SourceDomainRoleId);
		}
		/// <summary>
		/// This method is provided to satisfy clients who require a collection of DomainRelationship
		/// instances where this DomainClass serves as the target domain role.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static System.Collections.ObjectModel.ReadOnlyCollection<dratenix.Dsl.PersistentRelation> GetLinksToSources(dratenix.Dsl.PersistentObjectBase targetInstance)
		{
			// Returns the links in which targetInstance plays the Target role, that is its
			// incoming links.
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<dratenix.Dsl.PersistentRelation>(targetInstance, TargetDomainRoleId);
		}
		/// <summary>
		/// Returns the links that run from source to target. The relationship allows duplicates, so
		/// the same pair can produce more than one link, and a pair with no link produces an empty
		/// collection.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static System.Collections.ObjectModel.ReadOnlyCollection<dratenix.Dsl.PersistentRelation> GetLinks(dratenix.Dsl.PersistentObjectBase source, dratenix.Dsl.PersistentObjectBase target)
		{
			// A new list is built on every call, so the returned collection is a snapshot that
			// does not follow later link changes.
			List<dratenix.Dsl.PersistentRelation> linksList = new List<dratenix.Dsl.PersistentRelation>();
			// Only the outgoing links of source are scanned. A link running from target back to
			// source is not included, so the direction of the arguments matters.
			IList<dratenix.Dsl.PersistentRelation> depRelations = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<dratenix.Dsl.PersistentRelation>(source, dratenix.Dsl.PersistentRelation.SourceDomainRoleId);
			foreach (dratenix.Dsl.PersistentRelation persistentRelation in depRelations)
			{
				// Equals is called on target, so a null target throws as soon as source has at
				// least one outgoing link. With no links the loop never runs and an empty
				// collection is returned.
				if (target.Equals(persistentRelation.Target))
				{
					linksList.Add(persistentRelation);
				}
			}
			// Wraps the list so callers cannot add or remove entries. The list itself is not
			// shared with any other code.
			return linksList.AsReadOnly();
		}
	}
	#endregion
}
