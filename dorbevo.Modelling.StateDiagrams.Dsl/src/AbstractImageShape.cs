namespace dorbevo.Modelling.StateDiagrams
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using Microsoft.VisualStudio.Modeling.Design;

	/// <summary>
	/// DomainModel StateDiagrams, AbstractImageShape
	/// </summary>
	[CLSCompliant(true)]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel))]
	[DomainObjectId("8b5df36b-1ac4-484a-b849-2bc34dd59254")]
	[DisplayNameResource("dorbevo.Modelling.StateDiagrams.AbstractImageShape.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.StateDiagrams.AbstractImageShape.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	public abstract class AbstractImageShape : global::Microsoft.VisualStudio.Modeling.Diagrams.ImageShape
	{
		/// <summary>
		/// AbstractImageShape domain class Id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid("8b5df36b-1ac4-484a-b849-2bc34dd59254");

		#region Constructor
		/// <summary>
		/// AbstractImageShape domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where new element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and respective values for the new element. Can be null.</param>
		protected AbstractImageShape(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			:
			base(partition, propertyAssignments)
		{
		}
		#endregion

		/// <summary>
		/// Image to represent the diagram element.
		/// </summary>
		protected override System.Drawing.Image Image
		{
			get
			{
				// Each derived shape overrides Image with its own resource key, so this getter
				// only serves shapes that do not.
				System.Resources.ResourceManager resources = global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel.SingletonResourceManager;
				return ImageHelper.GetImage(resources.GetObject(""));
			}
		}
	}
}
