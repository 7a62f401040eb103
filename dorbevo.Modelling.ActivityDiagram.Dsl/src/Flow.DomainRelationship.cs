#pragma warning disable 1591

namespace dorbevo.Modelling.ActivityDiagram {
	#region Flow
	
	/// <summary>
	/// DomainRelationship Flow
	/// </summary>
	[System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.DomainObjectId("d88f82a4-64e1-4cdf-96b6-ce70285da691")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ActivityDiagram.Flow.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainRelationship]
	[Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel))]
	[System.ComponentModel.TypeDescriptionProvider(typeof(AdditionalPropertiesProvider))]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ActivityDiagram.Flow.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	public partial class Flow : Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructors, domain class Id
		
		/// <summary>
		/// Flow domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xd88f82a4, 0x64e1, 0x4cdf, 0x96, 0xb6, 0xce, 0x70, 0x28, 0x5d, 0xa6, 0x91);
		
		/// <summary>
		/// Constructor.
		/// Creates a Flow link in the same Partition as the given FlowElement
		/// </summary>
		/// <param name="source">FlowElement to use as the source of the relationship.</param>
		/// <param name="target">FlowElement to use as the target of the relationship.</param>
		public Flow(FlowElement source, FlowElement target)
			: base((source != null ? source.Partition : null), new Microsoft.VisualStudio.Modeling.RoleAssignment[] { new Microsoft.VisualStudio.Modeling.RoleAssignment(Flow.FlowFromDomainRoleId, source), new Microsoft.VisualStudio.Modeling.RoleAssignment(Flow.FlowToDomainRoleId, target) }, null)
		{
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="store">Store where new link is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments.</param>
		public Flow(Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="store">Store where new link is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments.</param>
		/// <param name="propertyAssignments">List of properties assignments to set on the new link.</param>
		public Flow(Microsoft.VisualStudio.Modeling.Store store, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, roleAssignments, propertyAssignments)
		{
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="partition">Partition where new link is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments.</param>
		public Flow(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="partition">Partition where new link is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments.</param>
		/// <param name="propertyAssignments">List of properties assignments to set on the new link.</param>
		public Flow(Microsoft.VisualStudio.Modeling.Partition partition, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
		
		#region FlowFrom domain role code
		
		/// <summary>
		/// FlowFrom domain role Id.
		/// </summary>
		public static readonly global::System.Guid FlowFromDomainRoleId = new global::System.Guid(0x3a35ac53, 0x0e09, 0x400a, 0xb1, 0x87, 0xa5, 0xd1, 0x5b, 0x39, 0xb2, 0x77);
		
		/// <summary>
		/// DomainRole FlowFrom
		/// </summary>
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ActivityDiagram.Flow/FlowFrom.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ActivityDiagram.Flow/FlowFrom.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainRole(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName = "FlowTo", PropertyDisplayNameKey = "dorbevo.Modelling.ActivityDiagram.Flow/FlowFrom.PropertyDisplayName", PropagatesCopy = Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("3a35ac53-0e09-400a-b187-a5d15b39b277")]
		public virtual FlowElement FlowFrom
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The source end; the cast assumes the role player is always a FlowElement.
				return (FlowElement)Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, FlowFromDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, FlowFromDomainRoleId, value);
			}
		}
		#endregion
		
		#region FlowFrom domain role accessor
		/// <summary>
		/// Gets a list of FlowFrom.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static Microsoft.VisualStudio.Modeling.LinkedElementCollection<FlowElement> GetFlowFrom(FlowElement element)
		{
			// The elements reached by following links backwards: the role id passed in is FlowTo,
			// so this yields every source that has a Flow ending at element.
			return Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<Microsoft.VisualStudio.Modeling.LinkedElementCollection<FlowElement>, FlowElement>(element, FlowToDomainRoleId);
		}
		#endregion
		
		#region FlowTo domain role code
		
		/// <summary>
		/// FlowTo domain role Id.
		/// </summary>
		public static readonly global::System.Guid FlowToDomainRoleId = new global::System.Guid(0x5b510c32, 0xa73e, 0x4238, 0xa4, 0x12, 0x9c, 0x2c, 0xa2, 0x65, 0x41, 0x07);
		
		/// <summary>
		/// DomainRole FlowTo
		/// </summary>
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ActivityDiagram.Flow/FlowTo.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ActivityDiagram.Flow/FlowTo.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainRole(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName = "FlowFrom", PropertyDisplayNameKey = "dorbevo.Modelling.ActivityDiagram.Flow/FlowTo.PropertyDisplayName", PropagatesCopy = Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("5b510c32-a73e-4238-a412-9c2ca2654107")]
		public virtual FlowElement FlowTo
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return (FlowElement)Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, FlowToDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, FlowToDomainRoleId, value);
			}
		}
		#endregion
		
		#region FlowTo domain role accessor
		/// <summary>
		/// Gets a list of FlowTo.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static Microsoft.VisualStudio.Modeling.LinkedElementCollection<FlowElement> GetFlowTo(FlowElement element)
		{
			// Mirror of GetFlowFrom: passing the FlowFrom role id yields every target that element
			// links to.
			return Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<Microsoft.VisualStudio.Modeling.LinkedElementCollection<FlowElement>, FlowElement>(element, FlowFromDomainRoleId);
		}
		#endregion
		
		#region Guard domain property code
		
		/// <summary>
		/// Guard domain property Id.
		/// </summary>
		public static readonly global::System.Guid GuardDomainPropertyId = new global::System.Guid(0x42974140, 0xcbe0, 0x48ac, 0x85, 0xfe, 0x90, 0xf7, 0x28, 0x67, 0x51, 0x94);
		
		/// <summary>
		/// Gets or sets the value of Guard domain property.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ActivityDiagram.Flow/Guard.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ActivityDiagram.Flow/Guard.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.ComponentModel.Editor(typeof(global::System.ComponentModel.Design.MultilineStringEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("42974140-cbe0-48ac-85fe-90f728675194")]
		public global::System.String Guard
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The getter reads the field directly and skips the handler, so no store event
				// fires on read.
				return guardPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Writes go through the handler so that the store sees the change and can record
				// it for undo and raise change events.
				GuardPropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// Value handler for the Flow.Guard domain property.
		/// </summary>
		internal sealed partial class GuardPropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<Flow, global::System.String>
		{
			/// <summary>
			/// A private constructor keeps Instance as the one handler for this property.
			/// </summary>
			private GuardPropertyHandler() { }
		
			/// <summary>
			/// Gets the singleton instance of the Flow.Guard domain property value handler.
			/// </summary>
			public static readonly GuardPropertyHandler Instance = new GuardPropertyHandler();
		
			/// <summary>
			/// Gets the Id of the Flow.Guard domain property.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return GuardDomainPropertyId;
				}
			}
			
			/// <summary>
			/// Gets a strongly-typed value of the property on specified element.
			/// </summary>
			/// <param name="element">Element which owns the property.</param>
			/// <returns>Property value.</returns>
			public override sealed global::System.String GetValue(Flow element)
			{
				if (element == null) throw new global::System.ArgumentNullException(nameof(element));
				return element.guardPropertyStorage;
			}
		
			/// <summary>
			/// Sets property value on an element.
			/// </summary>
			/// <param name="element">Element which owns the property.</param>
			/// <param name="newValue">New property value.</param>
			public override sealed void SetValue(Flow element, global::System.String newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException(nameof(element));
		
				global::System.String oldValue = GetValue(element);
				// Equal strings, compared by value, cause no change and no events, so setting the
				// same guard again does not add an undo step.
				if (newValue != oldValue)
				{
					// The order matters: ValueChanging must see the old stored value, and
					// ValueChanged is raised only after the field holds the new one.
					ValueChanging(element, oldValue, newValue);
					element.guardPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
		
		#endregion
		
		#region Accessors for roles
		/// <summary>
		/// Get the list of Flow links to a FlowElement.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ActivityDiagram.Flow> GetLinksToFlowTo(global::dorbevo.Modelling.ActivityDiagram.FlowElement flowFromInstance)
		{
			// Links where flowFromInstance plays the source role, that is, the flows that leave
			// it.
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.Flow>(flowFromInstance, global::dorbevo.Modelling.ActivityDiagram.Flow.FlowFromDomainRoleId);
		}
		
		/// <summary>
		/// Get the list of Flow links to a FlowElement.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ActivityDiagram.Flow> GetLinksToFlowFrom(global::dorbevo.Modelling.ActivityDiagram.FlowElement flowToInstance)
		{
			// Links where flowToInstance plays the target role, that is, the flows that enter it.
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.Flow>(flowToInstance, global::dorbevo.Modelling.ActivityDiagram.Flow.FlowToDomainRoleId);
		}
		#endregion
		
		#region Flow instance accessors
		
		/// <summary>
		/// Get any Flow links between a given FlowElement and a FlowElement.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ActivityDiagram.Flow> GetLinks(global::dorbevo.Modelling.ActivityDiagram.FlowElement source, global::dorbevo.Modelling.ActivityDiagram.FlowElement target)
		{
			global::System.Collections.Generic.List<global::dorbevo.Modelling.ActivityDiagram.Flow> outLinks = new global::System.Collections.Generic.List<global::dorbevo.Modelling.ActivityDiagram.Flow>();
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.ActivityDiagram.Flow> links = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.Flow>(source, global::dorbevo.Modelling.ActivityDiagram.Flow.FlowFromDomainRoleId);
			foreach (global::dorbevo.Modelling.ActivityDiagram.Flow link in links)
			{
				// Calling Equals on target throws if target is null. Links whose target has not
				// been set are skipped.
				if (target.Equals(link.FlowTo))
				{
					outLinks.Add(link);
				}
			}
			// The list is empty rather than null when no link joins the two elements, and it can
			// hold several links because both roles allow many.
			return outLinks.AsReadOnly();
		}
		
		/// <summary>
		/// Get the one Flow link between a given FlowElement and a FlowElement.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ActivityDiagram.Flow GetLink(global::dorbevo.Modelling.ActivityDiagram.FlowElement source, global::dorbevo.Modelling.ActivityDiagram.FlowElement target)
		{
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.ActivityDiagram.Flow> links = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.Flow>(source, global::dorbevo.Modelling.ActivityDiagram.Flow.FlowFromDomainRoleId);
			foreach (global::dorbevo.Modelling.ActivityDiagram.Flow link in links)
			{
				// Only the first match in the store's link order is returned, and any later
				// parallel links between the same two elements are ignored.
				if (target.Equals(link.FlowTo))
				{
					return link;
				}
			}
			// Null means there is no Flow from source to target.
			return null;
		}
		
		#endregion
	}
	#endregion
}
	
#pragma warning restore 1591
