using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using dorbevo.Modelling.StateDiagrams;
using System.ComponentModel.Design;
namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// DomainRelationship Flow.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.StateDiagrams.Flow.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.StateDiagrams.Flow.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainModelOwnerAttribute(typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel))]
	[Microsoft.VisualStudio.Modeling.DomainObjectId("69f16fc9-4419-4490-bd98-50e80f7e15aa")]
	[Microsoft.VisualStudio.Modeling.DomainRelationship]
	[global::System.CLSCompliant(true)]
	[global::System.ComponentModel.TypeDescriptionProvider(typeof(global::dorbevo.Modelling.StateDiagrams.AdditionalPropertiesProvider))]
	public partial class Flow : ElementLink, IExtensiblePropertiesObject
	{
		
		#region Domain Properties

		/// How instances of Flow can be distinguished from instances of other domain classes
		/// in the domain model and its extensions.
		public static readonly System.Guid DomainClassId = new System.Guid(0x69f16fc9U, 0x4419, 0x4490, 0xbd, 0x98, 0x50, 0xe8, 0x0f, 0x7e, 0x15, 0xaa);

		/// Role id for FlowFrom.
		public static readonly System.Guid FlowFromDomainRoleId = new System.Guid(0x41e54f64U, 0x9f4a, 0x4d76, 0x81, 0x92, 0xd8, 0xec, 0xda, 0x77, 0x44, 0x27);

		/// Role id for FlowTo.
		public static readonly System.Guid FlowToDomainRoleId = new System.Guid(0x70c432e3U, 0xcf12, 0x43e1, 0x8d, 0x2e, 0x38, 0xc0, 0x68, 0xc7, 0x21, 0x44);

		/// Domain Property Id for Guard
		public static readonly System.Guid GuardDomainPropertyId = new System.Guid(0x5f8ce9cdU, 0x4e02, 0x4e49, 0x94, 0x0d, 0x5a, 0x47, 0x71, 0x65, 0xb7, 0x38);

		/// Domain Property Id for Effect
		public static readonly System.Guid EffectDomainPropertyId = new System.Guid(0xce33830aU, 0xfc73, 0x4d54, 0xab, 0xe4, 0x0d, 0xc9, 0x2d, 0x7f, 0xfc, 0x5c);

		/// Domain Property Id for HasEventOrGuard
		public static readonly System.Guid HasEventOrGuardDomainPropertyId = new System.Guid(0x66904020U, 0x408f, 0x42a4, 0xb1, 0xe6, 0xc5, 0x08, 0xdd, 0xe9, 0x5d, 0x2b);

		/// Domain Property Id for HasEffect
		public static readonly System.Guid HasEffectDomainPropertyId = new System.Guid(0xbd80be4dU, 0x8b34, 0x464c, 0x95, 0x23, 0x92, 0x97, 0x08, 0x1a, 0x52, 0x99);

		/// Domain Property Id for EventAndGuardLabel
		public static readonly System.Guid EventAndGuardLabelDomainPropertyId = new System.Guid(0x0bc5aa0cU, 0xbbbf, 0x4315, 0x8c, 0x66, 0x34, 0x79, 0x31, 0x7b, 0x21, 0xb3);

		/// Domain Property Id for EffectLabel
		public static readonly System.Guid EffectLabelDomainPropertyId = new System.Guid(0x28799d58U, 0xfa43, 0x488d, 0xad, 0xf0, 0x5b, 0xc7, 0x39, 0x98, 0xbe, 0xbb);

		/// Domain Property Id for EventGuardEffectLabel
		public static readonly System.Guid EventGuardEffectLabelDomainPropertyId = new System.Guid(0xa80a5146U, 0x84a2, 0x4b5c, 0x8d, 0xfa, 0xe8, 0xd2, 0xfe, 0xfd, 0x4d, 0xb0);

		#endregion
		
		#region Constructors/Destructor 
		/// <summary>
		/// Initializes a new instance of <see cref="Flow"/>.
		/// </summary>
		/// <param name="source">FlowElement instance fulfilling the 'FlowFrom' role.</param>
		/// <param name="target">FlowElement instance fulfilling the 'FlowTo' role.</param>
		public Flow(FlowElement source, FlowElement target) : 
				base((source != null) ? source.Partition : null, 
					new RoleAssignment[] { new RoleAssignment(FlowFromDomainRoleId, source),
					new RoleAssignment(FlowToDomainRoleId, target) }, null)
		{
		}
		
		/// <summary>
		/// Initializes a new instance of Flow.
		/// </summary>
		public Flow(Store store, params RoleAssignment[] roleAssignments) : 
				this(store, roleAssignments, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of Flow.
		/// </summary>
		public Flow(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : 
				base((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), 
					roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of Flow.
		/// </summary>
		/// This constructor is useful in partial classes that need to
		/// override initialization. It allows a constructor to be specified that
		/// should be called before initialization rules or change rules execute,
		/// but it takes partition as a parameter, so that the partition to use
		/// can still be determined from constructor arguments.
		public Flow(Partition partition, params RoleAssignment[] roleAssignments) : 
				this(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of Flow.
		/// </summary>
		/// This constructor is useful in partial classes that need to
		/// override initialization. It allows a constructor to be specified that
		/// should be called before initialization rules or change rules execute,
		/// but it takes partition as a parameter, so that the partition to use
		/// can still be determined from constructor arguments.
		public Flow(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : 
				base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
		

		#region Opposite role accessors
		#region FlowFrom domain role
		/// Role 'FlowFrom'
		[Microsoft.VisualStudio.Modeling.DomainRole(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName="FlowTo", PropertyDisplayNameKey="dorbevo.Modelling.StateDiagrams.Flow/FlowFrom.PropertyDisplayName", PropagatesCopy=Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.StateDiagrams.Flow/FlowFrom.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.StateDiagrams.Flow/FlowFrom.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("41e54f64-9f4a-4d76-8192-d8ecda774427")]
		public virtual global::dorbevo.Modelling.StateDiagrams.FlowElement FlowFrom
		{
			[DebuggerStepThroughAttribute()]
			get
			{
				// The role player is looked up in the store each time and is not cached on the
				// link.
				return (global::dorbevo.Modelling.StateDiagrams.FlowElement)((DomainRoleInfo.GetRolePlayer(this, FlowFromDomainRoleId)));
			}
			[DebuggerStepThroughAttribute()]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, FlowFromDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets a LinkedElementCollection for navigating the relationships where the
		/// domain role FlowFrom is the target element.
		/// </summary>
		[DebuggerStepThroughAttribute()]
		public static LinkedElementCollection<global::dorbevo.Modelling.StateDiagrams.FlowElement> GetFlowFrom(global::dorbevo.Modelling.StateDiagrams.FlowElement element)
		{
			// The navigation is reversed: passing the element that plays FlowTo returns the
			// elements that play FlowFrom on its links.
			return ModelElement.GetRoleCollection<LinkedElementCollection<global::dorbevo.Modelling.StateDiagrams.FlowElement>, global::dorbevo.Modelling.StateDiagrams.FlowElement>(element, FlowToDomainRoleId);
		}
		#endregion

		#region FlowTo domain role
		/// Role 'FlowTo'
		[Microsoft.VisualStudio.Modeling.DomainRole(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName="FlowFrom", PropertyDisplayNameKey="dorbevo.Modelling.StateDiagrams.Flow/FlowTo.PropertyDisplayName", PropagatesCopy=Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.StateDiagrams.Flow/FlowTo.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.StateDiagrams.Flow/FlowTo.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("70c432e3-cf12-43e1-8d2e-38c068c72144")]
		public virtual global::dorbevo.Modelling.StateDiagrams.FlowElement FlowTo
		{
			[DebuggerStepThroughAttribute()]
			get
			{
				return (global::dorbevo.Modelling.StateDiagrams.FlowElement)((DomainRoleInfo.GetRolePlayer(this, FlowToDomainRoleId)));
			}
			[DebuggerStepThroughAttribute()]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, FlowToDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets a LinkedElementCollection for navigating the relationships where the
		/// domain role FlowTo is the source element.
		/// </summary>
		[DebuggerStepThroughAttribute()]
		public static LinkedElementCollection<global::dorbevo.Modelling.StateDiagrams.FlowElement> GetFlowTo(global::dorbevo.Modelling.StateDiagrams.FlowElement element)
		{
			// Passing the element that plays FlowFrom returns the elements that play FlowTo on its
			// links.
			return ModelElement.GetRoleCollection<LinkedElementCollection<global::dorbevo.Modelling.StateDiagrams.FlowElement>, global::dorbevo.Modelling.StateDiagrams.FlowElement>(element, FlowFromDomainRoleId);
		}
		#endregion
		#endregion
	
		#region Properties
		/// <summary>
		/// Storage for the Guard property
		/// </summary>
		private string guardPropertyStorage = string.Empty;
		
		/// <summary>
		/// Gets or sets the value of the Guard domain property.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("5f8ce9cd-4e02-4e49-940d-5a477165b738")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.StateDiagrams.Flow/Guard.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.StateDiagrams.Flow/Guard.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[System.ComponentModel.Editor(typeof(global::System.ComponentModel.Design.MultilineStringEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
		[global::System.ComponentModel.DefaultValue("")]
		public string Guard
		{
			[DebuggerStepThroughAttribute()]
			get
			{
				return this.guardPropertyStorage;
			}
			[DebuggerStepThroughAttribute()]
			set
			{
				((Flow.GuardPropertyHandler)Flow.GuardPropertyHandler.Instance).SetValue(this, value);
			}
		}

		/// <summary>
		/// Storage for the Effect property
		/// </summary>
		private string effectPropertyStorage = string.Empty;
		
		/// <summary>
		/// Gets or sets the value of the Effect domain property.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("ce33830a-fc73-4d54-abe4-0dc92d7ffc5c")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.StateDiagrams.Flow/Effect.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.StateDiagrams.Flow/Effect.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[System.ComponentModel.Editor(typeof(global::System.ComponentModel.Design.MultilineStringEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
		public string Effect
		{
			[DebuggerStepThroughAttribute()]
			get
			{
				return this.effectPropertyStorage;
			}
			[DebuggerStepThroughAttribute()]
			set
			{
				((Flow.EffectPropertyHandler)Flow.EffectPropertyHandler.Instance).SetValue(this, value);
			}
		}

		/// <summary>
		/// Gets the value of the HasEventOrGuard domain property.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("66904020-408f-42a4-b1e6-c508dde95d2b")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.StateDiagrams.Flow/HasEventOrGuard.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.StateDiagrams.Flow/HasEventOrGuard.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainPropertyAttribute(Kind=Microsoft.VisualStudio.Modeling.DomainPropertyKind.Calculated)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.ReadOnly(true)]
		public bool HasEventOrGuard
		{
			[DebuggerStepThroughAttribute()]
			get
			{
				return ((Flow.HasEventOrGuardPropertyHandler)Flow.HasEventOrGuardPropertyHandler.Instance).GetValue(this);
			}
		}

		/// <summary>
		/// Gets the value of the HasEffect domain property.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("bd80be4d-8b34-464c-9523-9297081a5299")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.StateDiagrams.Flow/HasEffect.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.StateDiagrams.Flow/HasEffect.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainPropertyAttribute(Kind=Microsoft.VisualStudio.Modeling.DomainPropertyKind.Calculated)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.ReadOnly(true)]
		public bool HasEffect
		{
			[DebuggerStepThroughAttribute()]
			get
			{
				return ((Flow.HasEffectPropertyHandler)Flow.HasEffectPropertyHandler.Instance).GetValue(this);
			}
		}

		/// <summary>
		/// Gets or sets the value of the EventAndGuardLabel domain property.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("0bc5aa0c-bbbf-4315-8c66-3479317b21b3")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.StateDiagrams.Flow/EventAndGuardLabel.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.StateDiagrams.Flow/EventAndGuardLabel.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainPropertyAttribute(Kind=Microsoft.VisualStudio.Modeling.DomainPropertyKind.CustomStorage)]
		[System.ComponentModel.Browsable(false)]
		public string EventAndGuardLabel
		{
			[DebuggerStepThroughAttribute()]
			get
			{
				return ((Flow.EventAndGuardLabelPropertyHandler)Flow.EventAndGuardLabelPropertyHandler.Instance).GetValue(this);
			}
			[DebuggerStepThroughAttribute()]
			set
			{
				((Flow.EventAndGuardLabelPropertyHandler)Flow.EventAndGuardLabelPropertyHandler.Instance).SetValue(this, value);
			}
		}

		/// <summary>
		/// Gets or sets the value of the EffectLabel domain property.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("28799d58-fa43-488d-adf0-5bc73998bebb")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.StateDiagrams.Flow/EffectLabel.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.StateDiagrams.Flow/EffectLabel.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainPropertyAttribute(Kind=Microsoft.VisualStudio.Modeling.DomainPropertyKind.CustomStorage)]
		[System.ComponentModel.Browsable(false)]
		public string EffectLabel
		{
			[DebuggerStepThroughAttribute()]
			get
			{
				return ((Flow.EffectLabelPropertyHandler)Flow.EffectLabelPropertyHandler.Instance).GetValue(this);
			}
			[DebuggerStepThroughAttribute()]
			set
			{
				((Flow.EffectLabelPropertyHandler)Flow.EffectLabelPropertyHandler.Instance).SetValue(this, value);
			}
		}

		/// <summary>
		/// Gets or sets the value of the EventGuardEffectLabel domain property.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("a80a5146-84a2-4b5c-8dfa-e8d2fefd4db0")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.StateDiagrams.Flow/EventGuardEffectLabel.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.StateDiagrams.Flow/EventGuardEffectLabel.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainPropertyAttribute(Kind=Microsoft.VisualStudio.Modeling.DomainPropertyKind.CustomStorage)]
		[System.ComponentModel.Browsable(false)]
		public string EventGuardEffectLabel
		{
			[DebuggerStepThroughAttribute()]
			get
			{
				return ((Flow.EventGuardEffectLabelPropertyHandler)Flow.EventGuardEffectLabelPropertyHandler.Instance).GetValue(this);
			}
			[DebuggerStepThroughAttribute()]
			set
			{
				((Flow.EventGuardEffectLabelPropertyHandler)Flow.EventGuardEffectLabelPropertyHandler.Instance).SetValue(this, value);
			}
		}
		#endregion
		
		#region Methods
		#region EffectLabelPropertyHandler

		/// <summary>
		/// Provides access to the custom storage attribute 'EffectLabel'.
		/// </summary>
		internal sealed class EffectLabelPropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<Flow, System.String>
				
		{
			#region Constructors

			/// <summary>
			/// Get the singleton instance of the property handler.
			/// </summary>
			public static readonly EffectLabelPropertyHandler Instance;
			private EffectLabelPropertyHandler() { }
			#endregion
			
			#region Property
			/// <summary>
			/// Gets the property ID.
			/// </summary>
			public override sealed System.Guid DomainPropertyId
			{
				[DebuggerStepThroughAttribute()]
				get
				{ 
					return Flow.EffectLabelDomainPropertyId;
				}
			}
			#endregion
			#region GetValue methods
			/// <summary>
			/// Gets the value of the attribute 'EffectLabel' on the specifed 'Flow' instance.
			/// </summary>
			/// <param name="element">The element for which the attribute is being accessed (Flow).</param>
			/// <returns>Attribute value.</returns>
			public override sealed System.String GetValue(Flow element)
			{
				if (element == null) 
				{
					throw new System.ArgumentNullException("element");
				}
				return element.GetEffectLabelValue();
			}
			#endregion
			#region SetValue methods
			/// <summary>
			/// Sets the value of the attribute 'EffectLabel' on the specifed 'Flow' instance.
			/// </summary>
			/// <param name="element">The element for which the attribute is being set (Flow).</param>
			/// <param name="newValue">The value to which the attribute is being set.</param>
			public override sealed void SetValue(Flow element, System.String newValue)
			{
				if (element == null) 
				{
					throw new System.ArgumentNullException("element");
				}
				// Get the old value of the property so that we can see if it has
				// changed.
				System.String oldValue = this.GetValue(element);

				// Only do something if the property is actually changing.
				if (oldValue != newValue)
				{
					// Call the ValueChanging method. This allows us to override 
					// and do custom work before the property actually gets set.
					this.ValueChanging(element, oldValue, newValue);

					// Set the value to the passed in value
					element.SetEffectLabelValue(newValue);

					// Fire the ValueChanged event.
					this.ValueChanged(element, oldValue,
						this.GetValue(element));
				}
			}
			#endregion
			static EffectLabelPropertyHandler()
			{
				// The static constructor creates the single shared handler that every Flow uses.
				Instance = new EffectLabelPropertyHandler();
			}
		}	
		#endregion
		#region EffectPropertyHandler

		/// <summary>
		/// Provides access to the attribute 'Effect'.
		/// </summary>
		internal sealed class EffectPropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<Flow, string>
		{
			/// <summary>
			/// Provides access to the singleton instance of the EffectPropertyHandler.
			/// </summary>
			public static readonly EffectPropertyHandler Instance;
				
			/// Handles propagation of the Effect property change.
			protected override sealed void OnValueChanged(Flow element, string oldValue, string newValue)
			{
				// After the base handling, the properties that depend on Effect are re-notified so
				// that shapes and property grids refresh. The lookup by name includes base classes
				// through the true flag.
				base.OnValueChanged(element, oldValue, newValue);
				element.GetDomainClass().FindDomainProperty("HasEffect", true).NotifyValueChange(element);
				element.GetDomainClass().FindDomainProperty("Effect", true).NotifyValueChange(element);
				element.GetDomainClass().FindDomainProperty("EventGuardEffectLabel", true).NotifyValueChange(element);
			}
				
			#region Constructor, Property
			private EffectPropertyHandler()
			{
			}

			/// Gets the Id of the Effect
			public override sealed Guid DomainPropertyId
			{
				[DebuggerStepThroughAttribute()]
				get { return EffectDomainPropertyId; }
			}
			#endregion

			#region GetValue methods
			/// Gets the value of the attribute 'Effect' for the specified element.
			public override sealed string GetValue(Flow element)
			{
				if (element == null) 
				{
					throw new ArgumentNullException("element");
				}
				return element.effectPropertyStorage;
			}
			#endregion
			#region SetValue methods
			/// Sets the value of the attribute 'Effect' for the specified element.
			public override sealed void SetValue(Flow element, string newValue)
			{
				if (element == null) 
				{
					throw new ArgumentNullException("element");
				}
				// Get the old value of the property so that we can see if it has
				// changed.
				string oldValue = GetValue(element);
				// When the value is unchanged, no ValueChanging or ValueChanged is raised, so the
				// store records no change.
				if (oldValue != newValue)
				{
					// Call the ValueChanging method. This allows us to override 
					// and do custom work before the property actually gets set.
					ValueChanging(element, oldValue, newValue);
					
					element.effectPropertyStorage = newValue;

					// Fire the ValueChanged event.
					ValueChanged(element, oldValue, newValue);
				}
			}
			
			#endregion
			#region Static constructor
			static EffectPropertyHandler()
			{
				// The static constructor creates the single shared handler that every Flow uses.
				Instance = new EffectPropertyHandler();
			}
			#endregion
		}
		#endregion
		#region EventAndGuardLabelPropertyHandler

		/// <summary>
		/// Provides access to the custom storage attribute 'EventAndGuardLabel'.
		/// </summary>
		internal sealed class EventAndGuardLabelPropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<Flow, System.String>
				
		{
			#region Constructors

			/// <summary>
			/// Get the singleton instance of the property handler.
			/// </summary>
			public static readonly EventAndGuardLabelPropertyHandler Instance;
			private EventAndGuardLabelPropertyHandler() { }
			#endregion
			
			#region Property
			/// <summary>
			/// Gets the property ID.
			/// </summary>
			public override sealed System.Guid DomainPropertyId
			{
				[DebuggerStepThroughAttribute()]
				get
				{ 
					return Flow.EventAndGuardLabelDomainPropertyId;
				}
			}
			#endregion
			#region GetValue methods
			/// <summary>
			/// Gets the value of the attribute 'EventAndGuardLabel' on the specifed 'Flow' instance.
			/// </summary>
			/// <param name="element">The element for which the attribute is being accessed (Flow).</param>
			/// <returns>Attribute value.</returns>
			public override sealed System.String GetValue(Flow element)
			{
				if (element == null) 
				{
					throw new System.ArgumentNullException("element");
				}
				return element.GetEventAndGuardLabelValue();
			}
			#endregion
			#region SetValue methods
			/// <summary>
			/// Sets the value of the attribute 'EventAndGuardLabel' on the specifed 'Flow' instance.
			/// </summary>
			/// <param name="element">The element for which the attribute is being set (Flow).</param>
			/// <param name="newValue">The value to which the attribute is being set.</param>
			public override sealed void SetValue(Flow element, System.String newValue)
			{
				if (element == null) 
				{
					throw new System.ArgumentNullException("element");
				}
				// Get the old value of the property so that we can see if it has
				// changed.
				System.String oldValue = this.GetValue(element);

				// Only do something if the property is actually changing.
				if (oldValue != newValue)
				{
					// Call the ValueChanging method. This allows us to override 
					// and do custom work before the property actually gets set.
					this.ValueChanging(element, oldValue, newValue);

					// Set the value to the passed in value
					element.SetEventAndGuardLabelValue(newValue);

					// Fire the ValueChanged event.
					this.ValueChanged(element, oldValue,
						this.GetValue(element));
				}
			}
			#endregion
			static EventAndGuardLabelPropertyHandler()
			{
				Instance = new EventAndGuardLabelPropertyHandler();
			}
		}	
		#endregion
		#region EventGuardEffectLabelPropertyHandler

		/// <summary>
		/// Provides access to the custom storage attribute 'EventGuardEffectLabel'.
		/// </summary>
		internal sealed class EventGuardEffectLabelPropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<Flow, System.String>
				
		{
			#region Constructors

			/// <summary>
			/// Get the singleton instance of the property handler.
			/// </summary>
			public static readonly EventGuardEffectLabelPropertyHandler Instance;
			private EventGuardEffectLabelPropertyHandler() { }
			#endregion
			
			#region Property
			/// <summary>
			/// Gets the property ID.
			/// </summary>
			public override sealed System.Guid DomainPropertyId
			{
				[DebuggerStepThroughAttribute()]
				get
				{ 
					return Flow.EventGuardEffectLabelDomainPropertyId;
				}
			}
			#endregion
			#region GetValue methods
			/// <summary>
			/// Gets the value of the attribute 'EventGuardEffectLabel' on the specifed 'Flow' instance.
			/// </summary>
			/// <param name="element">The element for which the attribute is being accessed (Flow).</param>
			/// <returns>Attribute value.</returns>
			public override sealed System.String GetValue(Flow element)
			{
				if (element == null) 
				{
					throw new System.ArgumentNullException("element");
				}
				return element.GetEventGuardEffectLabelValue();
			}
			#endregion
			#region SetValue methods
			/// <summary>
			/// Sets the value of the attribute 'EventGuardEffectLabel' on the specifed 'Flow' instance.
			/// </summary>
			/// <param name="element">The element for which the attribute is being set (Flow).</param>
			/// <param name="newValue">The value to which the attribute is being set.</param>
			public override sealed void SetValue(Flow element, System.String newValue)
			{
				if (element == null) 
				{
					throw new System.ArgumentNullException("element");
				}
				// Get the old value of the property so that we can see if it has
				// changed.
				System.String oldValue = this.GetValue(element);

				// Only do something if the property is actually changing.
				if (oldValue != newValue)
				{
					// Call the ValueChanging method. This allows us to override 
					// and do custom work before the property actually gets set.
					this.ValueChanging(element, oldValue, newValue);

					// Set the value to the passed in value
					element.SetEventGuardEffectLabelValue(newValue);

					// Fire the ValueChanged event.
					this.ValueChanged(element, oldValue,
						this.GetValue(element));
				}
			}
			#endregion
			static EventGuardEffectLabelPropertyHandler()
			{
				Instance = new EventGuardEffectLabelPropertyHandler();
			}
		}	
		#endregion
		#region GuardPropertyHandler

		/// <summary>
		/// Provides access to the attribute 'Guard'.
		/// </summary>
		internal sealed class GuardPropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<Flow, string>
		{
			/// <summary>
			/// Provides access to the singleton instance of the GuardPropertyHandler.
			/// </summary>
			public static readonly GuardPropertyHandler Instance;
				
			/// Handles propagation of the Guard property change.
			protected override sealed void OnValueChanged(Flow element, string oldValue, string newValue)
			{
				// After the base handling, the labels derived from Guard are re-notified so that
				// decorators showing them redraw.
				base.OnValueChanged(element, oldValue, newValue);
				element.GetDomainClass().FindDomainProperty("EventAndGuardLabel", true).NotifyValueChange(element);
				element.GetDomainClass().FindDomainProperty("EventGuardEffectLabel", true).NotifyValueChange(element);
				element.GetDomainClass().FindDomainProperty("Guard", true).NotifyValueChange(element);
			}
				
			#region Constructor, Property
			private GuardPropertyHandler()
			{
			}

			/// Gets the Id of the Guard
			public override sealed Guid DomainPropertyId
			{
				[DebuggerStepThroughAttribute()]
				get { return GuardDomainPropertyId; }
			}
			#endregion

			#region GetValue methods
			/// Gets the value of the attribute 'Guard' for the specified element.
			public override sealed string GetValue(Flow element)
			{
				if (element == null) 
				{
					throw new ArgumentNullException("element");
				}
				return element.guardPropertyStorage;
			}
			#endregion
			#region SetValue methods
			/// Sets the value of the attribute 'Guard' for the specified element.
			public override sealed void SetValue(Flow element, string newValue)
			{
				if (element == null) 
				{
					throw new ArgumentNullException("element");
				}
				// Get the old value of the property so that we can see if it has
				// changed.
				string oldValue = GetValue(element);
				// When the value is unchanged, no ValueChanging or ValueChanged is raised, so the
				// store records no change.
				if (oldValue != newValue)
				{
					// Call the ValueChanging method. This allows us to override 
					// and do custom work before the property actually gets set.
					ValueChanging(element, oldValue, newValue);
					
					element.guardPropertyStorage = newValue;

					// Fire the ValueChanged event.
					ValueChanged(element, oldValue, newValue);
				}
			}
			
			#endregion
			#region Static constructor
			static GuardPropertyHandler()
			{
				// The static constructor creates the single shared handler that every Flow uses.
				Instance = new GuardPropertyHandler();
			}
			#endregion
		}
		#endregion
		#region HasEffectPropertyHandler
		/// <summary>
		/// Provides access to the calculated attribute 'HasEffect'.
		/// </summary>
		internal sealed class HasEffectPropertyHandler : Microsoft.VisualStudio.Modeling.CalculatedPropertyValueHandler<Flow, System.Boolean>
		{
			#region Constructors
			/// <summary>
			/// Get the singleton instance of the property handler.
			/// </summary>
			public static readonly HasEffectPropertyHandler Instance;
			#endregion

			#region Constructor, Property
			private HasEffectPropertyHandler () 
			{
			}
			
			/// <summary>
			/// Gets the property Id.
			/// </summary>
			public override sealed Guid DomainPropertyId
			{
				[DebuggerStepThroughAttribute()]
				get { return HasEffectDomainPropertyId; }
			}
			#endregion

			#region GetValue methods
			/// <summary>
			/// Gets the value of the calculated attribute 'HasEffect' on the specifed 'Flow' instance.
			/// </summary>
			/// <param name="element">The element for which the calculated attribute is being accessed (Flow).</param>
			/// <returns>Calculated attribute value.</returns>
			public override sealed bool GetValue(Flow element)
			{
				if (element == null) 
				{
					throw new ArgumentNullException("element");
				}
				// The value is calculated on every read and is never stored.
				return element.GetHasEffectValue();
			}
			#endregion
			#region Static constructor
			static HasEffectPropertyHandler()
			{
				Instance = new HasEffectPropertyHandler();
			}
			#endregion
		}
		#endregion
		#region HasEventOrGuardPropertyHandler
		/// <summary>
		/// Provides access to the calculated attribute 'HasEventOrGuard'.
		/// </summary>
		internal sealed class HasEventOrGuardPropertyHandler : Microsoft.VisualStudio.Modeling.CalculatedPropertyValueHandler<Flow, System.Boolean>
		{
			#region Constructors
			/// <summary>
			/// Get the singleton instance of the property handler.
			/// </summary>
			public static readonly HasEventOrGuardPropertyHandler Instance;
			#endregion

			#region Constructor, Property
			private HasEventOrGuardPropertyHandler () 
			{
			}
			
			/// <summary>
			/// Gets the property Id.
			/// </summary>
			public override sealed Guid DomainPropertyId
			{
				[DebuggerStepThroughAttribute()]
				get { return HasEventOrGuardDomainPropertyId; }
			}
			#endregion

			#region GetValue methods
			/// <summary>
			/// Gets the value of the calculated attribute 'HasEventOrGuard' on the specifed 'Flow' instance.
			/// </summary>
			/// <param name="element">The element for which the calculated attribute is being accessed (Flow).</param>
			/// <returns>Calculated attribute value.</returns>
			public override sealed bool GetValue(Flow element)
			{
				if (element == null) 
				{
					throw new ArgumentNullException("element");
				}
				// The value is calculated on every read and is never stored.
				return element.GetHasEventOrGuardValue();
			}
			#endregion
			#region Static constructor
			static HasEventOrGuardPropertyHandler()
			{
				Instance = new HasEventOrGuardPropertyHandler();
			}
			#endregion
		}
		#endregion
		#endregion

		/// <summary>
		/// The effect label is Effect itself, so setting it writes Effect.
		/// </summary>
		public string GetEffectLabelValue()
		{
			return this.Effect;
		}

		/// <summary>
		/// Whitespace-only text counts as no effect. "  " gives false and " go " gives true.
		/// </summary>
		public bool GetHasEffectValue()
		{
			string value = this.Effect;
			return value.Trim() != string.Empty;
		}

		/// <summary>
		/// Effect is assigned through its property, which already notifies once through its
		/// handler. The explicit notifications below also cover the combined label shown on the
		/// shape.
		/// </summary>
		public void SetEffectLabelValue(string newValue)
		{
			// Set the value of the property directly
			Effect = newValue;

			// Create changes to the UI
			this.GetDomainClass().FindDomainProperty("Effect", true).NotifyValueChange(this);
			this.GetDomainClass().FindDomainProperty("HasEventOrGuard", true)
				.NotifyValueChange(this);
			this.GetDomainClass().FindDomainProperty("EventGuardEffectLabel", true)
				.NotifyValueChange(this);
		}

		/// <summary>
		/// Only Guard is tested here. Whitespace-only guard text gives false.
		/// </summary>
		public bool GetHasEventOrGuardValue()
		{
			string value = this.Guard;
			return value.Trim() != string.Empty;
		}

		/// <summary>
		/// The label is derived, not stored. It is Guard with "[]" appended, so Guard "x&gt;0"
		/// reads as "x&gt;0[]" and an empty Guard reads as "[]".
		/// </summary>
		public string GetEventAndGuardLabelValue()
		{
			string descr = this.Guard;
			string result = descr + "[]";
			return result;
		}

		/// <summary>
		/// Setting the label writes the text into Guard, with one trailing "[]" removed. Setting "a"
		/// or "a[]" makes the label read back as "a[]".
		/// </summary>
		public void SetEventAndGuardLabelValue(string newValue)
		{
			// Set the value of the property directly
			Guard = (newValue != null && newValue.EndsWith("[]", StringComparison.Ordinal)) ? newValue.Substring(0, newValue.Length - 2) : newValue;

			// Create changes to the UI
			this.GetDomainClass().FindDomainProperty("Guard", true)
				.NotifyValueChange(this);
			this.GetDomainClass().FindDomainProperty("EventAndGuardLabel", true)
				.NotifyValueChange(this);
		}

		/// <summary>
		/// The combined label: Guard, and "/" with Effect when there is an effect.
		/// </summary>
		public string GetEventGuardEffectLabelValue()
		{
			return GetHasEffectValue() ? this.Guard + "/" + this.Effect : this.Guard;
		}

		/// <summary>
		/// An edited combined label is split on '/'. The part before the first slash becomes Guard
		/// and the part after it becomes Effect. For example "x&gt;0/beep" gives Guard "x&gt;0" and
		/// Effect "beep", and "a/b/c" gives Guard "a" and Effect "b", with "c" dropped. "a/" gives
		/// Guard "a" and Effect "".
		/// </summary>
		public void SetEventGuardEffectLabelValue(string newValue)
		{
			// An empty label clears only Guard. Effect keeps its old value.
			if (newValue == string.Empty)
			{
				this.Guard = string.Empty;
			}
			else
			{
				Char[] splitchar = { '/' };
				if (newValue.Split(splitchar).Length > 1)
				{
					this.Guard = newValue.Split('/')[0];
					String act = newValue.Split('/')[1];
					this.Effect = act;
				}
				else
				{
					this.Guard = newValue;
				}
			}

			// Guard and Effect were set through their handlers, which already raise change events.
			// These extra notifications refresh the derived labels on the diagram as well.
			this.GetDomainClass().FindDomainProperty("Guard", true).
				NotifyValueChange(this);
			this.GetDomainClass().FindDomainProperty("EventAndGuardLabel", true).
				NotifyValueChange(this);
			this.GetDomainClass().FindDomainProperty("EventGuardEffectLabel", true).
				NotifyValueChange(this);
		}
		#region Definitions

		#region Properties	

		/// <summary>
		/// Gets a collection of all referenced instances of <see cref="Flow"/>
		/// for which the value of the <see cref="FlowFrom"/> property is equal to the given value. .
		/// </summary>
		/// <param name="flowFromInstance">The referenced <see cref="FlowFrom"/> instance.</param>
		[DebuggerStepThroughAttribute()]
		public static System.Collections.ObjectModel.ReadOnlyCollection<Flow> GetLinksToFlowTo(global::dorbevo.Modelling.StateDiagrams.FlowElement flowFromInstance)
		{
			// This returns the link objects, not the opposite elements, for every flow that leaves
			// flowFromInstance.
			return DomainRoleInfo.GetElementLinks<Flow>(flowFromInstance, FlowFromDomainRoleId);
		}

		/// <summary>
		/// Gets a collection of all referenced instances of <see cref="Flow"/>
		/// for which the value of the <see cref="FlowTo"/> property is equal to the given value. .
		/// </summary>
		/// <param name="flowToInstance">The referenced <see cref="FlowTo"/> instance.</param>
		[DebuggerStepThroughAttribute()]
		public static System.Collections.ObjectModel.ReadOnlyCollection<Flow> GetLinksToFlowFrom(global::dorbevo.Modelling.StateDiagrams.FlowElement flowToInstance)
		{
			// This returns the link objects for every flow that enters flowToInstance.
			return DomainRoleInfo.GetElementLinks<Flow>(flowToInstance, FlowToDomainRoleId);
		}

		/// <summary>
		/// Gets a subset of instances of <see cref="Flow"/>
		/// </summary>
		/// <param name="source">The referenced <see cref="FlowFrom"/> instance.</param>
		/// <param name="target">The referenced <see cref="FlowTo"/> instance.</param>
		[DebuggerStepThroughAttribute()]
		public static System.Collections.ObjectModel.ReadOnlyCollection<Flow> GetLinks(global::dorbevo.Modelling.StateDiagrams.FlowElement source, global::dorbevo.Modelling.StateDiagrams.FlowElement target)
		{
			// All links from source to target are collected, so parallel transitions between the
			// same two elements each appear once.
			List<Flow> linksAsList = new List<Flow>();
			foreach (Flow link in DomainRoleInfo.GetElementLinks<Flow>(source, FlowFromDomainRoleId))
			{
				if (target.Equals(link.FlowTo))
				{
					linksAsList.Add(link);
				}
			}
			return linksAsList.AsReadOnly();
		}

		/// <summary>
		/// Gets an instance of <see cref="Flow"/>
		/// </summary>
		/// <param name="source">The referenced <see cref="FlowFrom"/> instance.</param>
		/// <param name="target">The referenced <see cref="FlowTo"/> instance.</param>
		[DebuggerStepThroughAttribute()]
		public static Flow GetLink(global::dorbevo.Modelling.StateDiagrams.FlowElement source, global::dorbevo.Modelling.StateDiagrams.FlowElement target)
		{
			foreach (Flow link in DomainRoleInfo.GetElementLinks<Flow>(source, FlowFromDomainRoleId))
			{
				if (target.Equals(link.FlowTo))
				{
					return link;
				}
			}
			return null;
		}
		#endregion

		#region Extensible properties
		/// <summary>
		/// These values exist per instance, in memory only, keyed by property name. The definitions
		/// of the properties live in the stereotypes of the state graph.
		/// </summary>
		private System.Collections.Generic.Dictionary<System.String, object> _extensibleProperties = new System.Collections.Generic.Dictionary<System.String, object>();

		/// <summary>
		/// Returns all extensible properties with their values as a collection of <see cref="global::dorbevo.Modelling.StateDiagrams.ExtensiblePropertyInstance"/> types.
		/// </summary>
		System.Collections.Generic.List<global::dorbevo.Modelling.StateDiagrams.ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		{
			// One entry is produced per stored name, in dictionary enumeration order. Null values
			// stay null and not "null".
			System.Collections.Generic.List<global::dorbevo.Modelling.StateDiagrams.ExtensiblePropertyInstance> result = new System.Collections.Generic.List<global::dorbevo.Modelling.StateDiagrams.ExtensiblePropertyInstance>() ;
			foreach  (System.String s in _extensibleProperties.Keys)
			{
				var instance = new ExtensiblePropertyInstance();
				instance.Name = s;
				instance.ValueAsString = (_extensibleProperties[s] == null ? null : _extensibleProperties[s].ToString());
				result.Add(instance);
			}
			return (result);
		}

		/// <summary>
		/// Updates the given extensible property instances.
		/// </summary>
		/// <param name="list">The list of extensible property instances containing the new values for the properties.</param>
		void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(System.Collections.Generic.List<global::dorbevo.Modelling.StateDiagrams.ExtensiblePropertyInstance> list)
		{
			// Each entry passes through the typed conversion in SetValueFromString, so a string
			// that does not fit the declared type makes Convert.ChangeType throw, and entries
			// before it stay applied.
			foreach  (var instance in list)
			{
				((IExtensiblePropertiesObject)this).SetValue(this, instance.Name, instance.ValueAsString);
			}
		}

		/// <summary>
		/// Only stored values are consulted here. The caller's default is returned otherwise, not
		/// the stereotype default.
		/// </summary>
		object IExtensiblePropertiesObject.GetValue(object instance, System.String propname, object defaultvalue)
		{
			if (this._extensibleProperties.ContainsKey(propname))
			{
				return this._extensibleProperties[propname];
			}
			else
			{
				return (defaultvalue);
			}
		}

		void IExtensiblePropertiesObject.SetValue(object instance, System.String propname, object value)
		{
			SetValueFromString(propname, value);
		}

		/// <summary>
		/// Gets an extensible or custom property of an object
		/// </summary>
		public object GetExtensiblePropertyValue(string name)
		{
			if (this._extensibleProperties.ContainsKey(name))
			{
				return this._extensibleProperties[name];
			}
			else
			{
				return this.FindExtensiblePropertyDefaultValue(name);
			}
		}

		/// <summary>
		/// Ensures that the given extensible property is defined.
		/// </summary>
		/// <param name="name">The name of the extensible property to check.</param>
		/// <param name="type">The CLR type of the extensible property.</param>
		/// <param name="defaultValue">The default value of the extensible property.</param>
		/// <returns>Gets whether the extensible property has been added.</returns>
		public bool EnsureExtensiblePropertyDefined(string name, System.Type type, object defaultValue)
		{
			// Only the first StateGraph in the store is used, and the stereotype whose base type
			// equals this runtime type exactly. A subclass instance does not match its base type's
			// stereotype.
			var store = this.Store;
			var dir = store.ElementDirectory;
			StateGraph graph = dir.FindElements<StateGraph>()[0];
			StereoType st = graph.DefinedStereoTypes.FirstOrDefault(s => (s.BaseModelElementType == this.GetType()));
			if (st == null)
			{
				st = new StereoType { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = graph };
				graph.DefinedStereoTypesAsList.Add(st);
			}
			ExtensibleProperty property = st.DefinedProperties.FirstOrDefault(p => (p.PropertyName == name));
			// The result is true only when the property was newly added. For an existing name,
			// type and default are left unchanged and the result is false.
			if (property == null)
			{
				property = new ExtensibleProperty();
				property.PropertyName = name;
				property.PropertyType = type;
				property.DefaultValueAsObject = defaultValue;
				st.DefinedProperties.Add(property);
				return (true);
			}
			return (false);
		}

		/// <summary>
		/// The search uses the first StateGraph and exact runtime type match. The first property
		/// with a matching name wins.
		/// </summary>
		private object FindExtensiblePropertyDefaultValue(string name)
		{
			var store = this.Store;
			var dir = store.ElementDirectory;
			var graphs = dir.FindElements<StateGraph>();
			StateGraph graph = graphs[0];
			foreach  (var def in graph.DefinedStereoTypes)
			{
				if (this.GetType () == def.BaseModelElementType)
				{
					foreach  (var sub in def.DefinedProperties)
					{
						if (sub.PropertyName == name)
						{
							return sub.DefaultValueAsObject;
						}
					}
				}
			}
			// An unknown name yields a fresh object on each call, which equals no other value,
			// including the result of an earlier call.
			return new object();
		}

		/// <summary>
		/// Finds the CLR type of the given extensible property if it exists.
		/// </summary>
		/// <param name="name">The name of the extensible property.</param>
		/// <returns>The CLR type of the given extensible property.</returns>
		private System.Type FindExtensiblePropertyType(string name)
		{
			var store = this.Store;
			var dir = store.ElementDirectory;
			var graphs = dir.FindElements<StateGraph>();
			StateGraph graph = graphs[0];
			foreach (var def in graph.DefinedStereoTypes)
			{
				if (this.GetType() == def.BaseModelElementType)
				{
					foreach (var sub in def.DefinedProperties)
					{
						if (sub.PropertyName == name)
						{
							return sub.PropertyType;
						}
					}
				}
			}
			return (typeof(object));
		}

		/// <summary>
		/// Sets the value of an extensible property via its name and string value.
		/// </summary>
		/// <param name="propname"></param>
		/// <param name="value"></param>
		private void SetValueFromString(String propname, object value)
		{
			Type extensiblePropertyType = FindExtensiblePropertyType(propname);

			// A null value is stored as an explicit null, so the name counts as present and its
			// stereotype default is no longer used.
			if (value != null)
			{
				if (extensiblePropertyType != null)
				{
					// The value is converted to the declared type. With typeof(object) for unknown
					// names, the value is stored as given.
					this._extensibleProperties[propname] = ExtensibleProperty.ConvertValue(value, extensiblePropertyType);
				}
			}
			else
			{
				this._extensibleProperties[propname] = null;
			}
		}
		#endregion
		#endregion
	}
}
