/*
 * Declares the abstract port element that concrete port types derive from, adding directed
 * port-to-port connections and ownership by a component on top of the commenting support it
 * inherits. Targets and Sources read the same Connection relationship from opposite ends, so one
 * link from port A to port B shows B in A's Targets and A in B's Sources. The Component property
 * reads and writes the single ComponentHasPorts link in which the port plays the Port role.
 */
using System;
using System.ComponentModel;
using DslModeling = global::Microsoft.VisualStudio.Modeling;
using DslDesign = global::Microsoft.VisualStudio.Modeling.Design;
using DslDiagrams = global::Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.Components
{
	#region ComponentPort
	/// <summary>
	/// ComponentPort DomainClass
	/// </summary>
	[global::System.CLSCompliant(true)]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.MSInternal", "CA903:InternalNamespaceShouldNotContainPublicTypes", Justification="Generated code.")]
	[DslModeling::DomainObjectId("76faa263-6f82-4e0d-9de4-dd2ad09e5522")]
	[DslDesign::DisplayNameResource("dorbevo.Modelling.Components.ComponentPort.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DslDesign::DescriptionResource("dorbevo.Modelling.Components.ComponentPort.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DslModeling::DomainModelOwner(typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel))]
	public abstract class ComponentPort : global::dorbevo.Modelling.Components.Commentable
	{
		#region Constructor, domain class Id
		/// <summary>
		/// ComponentPort domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x76faa263, 0x6f82, 0x4e0d, 0x9d, 0xe4, 0xdd, 0x2a, 0xd0, 0x9e, 0x55, 0x22);
		/// <summary>
		/// ComponentPort Constructor
		/// </summary>
		protected ComponentPort(DslModeling::Partition partition, params DslModeling::PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#region Role/Reference Properties
		#region Connections
		#region Target
		/// <summary>
		/// Collection accessor for opposite role player on ComponentPort.Targets role.
		/// </summary>
		public virtual DslModeling::LinkedElementCollection<global::dorbevo.Modelling.Components.ComponentPort> Targets
		{
			// Passing the Source role id returns the ports at the target end of links in which
			// this port is the source; the role id names this element's own side, not the side
			// returned.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return GetRoleCollection<DslModeling::LinkedElementCollection<global::dorbevo.Modelling.Components.ComponentPort>, global::dorbevo.Modelling.Components.ComponentPort>(global::dorbevo.Modelling.Components.Connection.SourceDomainRoleId);
			}
		}
		#endregion
		#region Source
		/// <summary>
		/// Collection accessor for opposite role player on ComponentPort.Sources role.
		/// </summary>
		public virtual DslModeling::LinkedElementCollection<global::dorbevo.Modelling.Components.ComponentPort> Sources
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Mirror of Targets: with the Target role id this port is the link's target, so
				// the collection holds its source ports.
				return GetRoleCollection<DslModeling::LinkedElementCollection<global::dorbevo.Modelling.Components.ComponentPort>, global::dorbevo.Modelling.Components.ComponentPort>(global::dorbevo.Modelling.Components.Connection.TargetDomainRoleId);
			}
		}
		#endregion
		#endregion

		#region Component
		/// <summary>
		/// ComponentPort.Component role accessor.
		/// </summary>
		/// <value>May return null.</value>
		public virtual global::dorbevo.Modelling.Components.Component Component
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Yields the one component at the other end of the ComponentHasPorts link, or null
				// when the port has no owner yet.
				return DslModeling::DomainRoleInfo.GetLinkedElement(this, global::dorbevo.Modelling.Components.ComponentHasPorts.PortDomainRoleId) as global::dorbevo.Modelling.Components.Component;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Links the port to the given component in place of any existing owner link; as a
				// store change it must run inside a transaction.
				DslModeling::DomainRoleInfo.SetLinkedElement(this, global::dorbevo.Modelling.Components.ComponentHasPorts.PortDomainRoleId, value);
			}
		}
		#endregion
		#endregion
	}
	#endregion
}
