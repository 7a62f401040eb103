using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Design;

namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// DomainClass ComponentPortShape.
	///
	/// </summary>
	[DescriptionResource("dorbevo.Modelling.Components.ComponentPortShape.Description", typeof(ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("dorbevo.Modelling.Components.ComponentPortShape.DisplayName", typeof(ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(ComponentsDesignerDomainModel))]
	[CLSCompliant(true)]
	[DomainObjectId("0dcb6d63-ceff-45e4-82b4-a87592ad33e4")]
	public abstract class ComponentPortShape : PortShape
	{
		#region Constructor, domain properties

		/// <summary>
		/// DomainClass id.
		/// </summary>
		public static readonly new Guid DomainClassId = new Guid(0x0dcb6d63, 0xceff, 0x45e4, 0x82, 0xb4, 0xa8, 0x75, 0x92, 0xad, 0x33, 0xe4);

		/// <summary>
		/// Basic designer-instantiation and transaction constructor.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1804:RemoveUnusedLocals", MessageId = "classInfo")]
		protected ComponentPortShape(Partition partition, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#region Size default
		/// <summary>
		/// Default size override.
		/// </summary>
		public override SizeD DefaultSize { get { return new SizeD(.125, .125); } }
		#endregion // Size default

		#region Background gradient

		/// <summary>
		/// Indicates whether this shape should draw a gradient background.
		/// </summary>
		public override bool HasBackgroundGradient { get { return true; } }

		/// <summary>
		/// Get the gradient mode for this shape
		/// </summary>
		public override LinearGradientMode BackgroundGradientMode { get { return LinearGradientMode.Horizontal; } }
		#endregion //Background gradient
	}
}
