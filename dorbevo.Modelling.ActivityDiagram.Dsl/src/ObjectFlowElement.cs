/*
 * Abstract flow element that can sit at either end of an ObjectFlow relationship, so one element
 * may link to many sources and many targets. The constructor only forwards the partition and
 * property assignments to FlowElement, and concrete subclasses handle creation. Both accessors
 * read the same relationship from opposite sides. Each passes the role this element plays and gets
 * back the elements at the other end of each link.
 */
#pragma warning disable 1591

namespace dorbevo.Modelling.ActivityDiagram
{
	#region ObjectFlowElement domain class

	/// <summary>
	/// ObjectFlowElement domain class.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("0a42afae-19cd-453b-88ac-4c71c3395652")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ActivityDiagram.ObjectFlowElement.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel))]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ActivityDiagram.ObjectFlowElement.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public abstract class ObjectFlowElement : global::dorbevo.Modelling.ActivityDiagram.FlowElement
	{
		#region Constructor, domain class Id

		/// <summary>
		/// ObjectFlowElement domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xa42afae, 0x19cd, 0x453b, 0x88, 0xac, 0x4c, 0x71, 0xc3, 0x39, 0x56, 0x52);

		/// <summary>
		/// ObjectFlowElement domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and values to be assigned to the element when created.</param>
		protected ObjectFlowElement(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion

		#region ObjectFlowFrom opposite domain role accessor

		/// <summary>
		/// Gets a list of ObjectFlowFrom.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement> ObjectFlowFrom
		{
			// The debugger steps over this getter instead of into it.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The role id passed is the one this element plays, ObjectFlowTo. The result
				// therefore holds the elements at the From end of each link, the flows arriving at
				// this element, despite the id's name.
				return GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement>, global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement>(global::dorbevo.Modelling.ActivityDiagram.ObjectFlow.ObjectFlowToDomainRoleId);
			}
		}

		#endregion

		#region ObjectFlowTo opposite domain role accessor

		/// <summary>
		/// Gets a list of ObjectFlowTo.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement> ObjectFlowTo
		{
			// The debugger steps over this getter as well.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Mirrors ObjectFlowFrom. This element plays the ObjectFlowFrom role, so the
				// collection holds the targets of its outgoing links. Swapping the two role ids
				// would reverse both properties.
				return GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement>, global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement>(global::dorbevo.Modelling.ActivityDiagram.ObjectFlow.ObjectFlowFromDomainRoleId);
			}
		}

		#endregion
	}

	#endregion
}
