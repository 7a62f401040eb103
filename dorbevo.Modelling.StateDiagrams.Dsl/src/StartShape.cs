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
	/// DomainModel StateDiagrams, Shape StartShape
	/// </summary>
	[CLSCompliant(true)]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel))]
	[DomainObjectId("0beeb50b-5dc3-4024-9b16-aed5820e0791")]
	[DisplayNameResource("dorbevo.Modelling.StateDiagrams.StartShape.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.StateDiagrams.StartShape.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	public class StartShape : global::dorbevo.Modelling.StateDiagrams.AbstractImageShape
	{
		/// <summary>
		/// These caches are static, so every StartShape on every diagram shares one style set, one
		/// field list and one decorator list.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		private static IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		private static IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;

		/// <summary>
		/// StartShape domain class Id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid("0beeb50b-5dc3-4024-9b16-aed5820e0791");

		#region Constructor
		/// <summary>
		/// StartShape domain class constructor.
		/// </summary>
		/// <param name="store">Store where new element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and respective values for the new element. Can be null.</param>
		public StartShape(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartitionForClass(StartShape.DomainClassId) : null), propertyAssignments)
		{
		}

		/// <summary>
		/// StartShape domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where new element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and respective values for the new element. Can be null.</param>
		public StartShape(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			:
			base(partition, propertyAssignments)
		{
		}
		#endregion

		/// <summary>
		/// Get style set of the class.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			// The style set is built on first access and reused afterwards, so changes made in
			// InitializeResources apply to all StartShapes at once.
			get
			{
				if (StartShape.classStyleSet == null)
				{
					StartShape.classStyleSet = this.CreateClassStyleSet();
				}
				return StartShape.classStyleSet;
			}
		}
		/// <summary>
		/// Get shape fields collection of the class.
		/// </summary>
		public override IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			// The field list is created once per class, not per instance. Fields added here later
			// will not reach shapes that already read the cached list.
			get
			{
				if (StartShape.shapeFields == null)
				{
					StartShape.shapeFields = base.CreateShapeFields();
				}
				return StartShape.shapeFields;
			}
		}

		/// <summary>
		/// Fired when the Decorators collection is initialized.
		/// </summary>
		public static event EventHandler DecoratorsInitialized;
		/// <summary>
		/// Get Decorators collection of the class.
		/// </summary>
		public override IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			// The decorator list is built lazily, on the first read of this property by any
			// StartShape.
			get
			{
				if (StartShape.decorators == null)
				{
					StartShape.decorators = base.CreateDecorators();
					// DecoratorsInitialized fires only when the list is first created. A handler
					// attached after that point is never called.
					if (DecoratorsInitialized != null)
					{
						DecoratorsInitialized(this, EventArgs.Empty);
					}
				}
				return StartShape.decorators;
			}
		}

		/// <summary>
		/// Search in a collection for a Decorator with a specified name.
		/// </summary>
		/// <param name="decoratorName">Name of the decorator to search for.</param>
		public static Decorator FindStartShapeDecorator(string decoratorName)
		{
			// This returns null until some StartShape has read Decorators, even if a decorator
			// with this name would exist.
			if (StartShape.decorators == null)
			{
				return null;
			}
			return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(StartShape.decorators, decoratorName);
		}
		/// <summary>
		/// Default size of the class.
		/// </summary>
		public override SizeD DefaultSize
		{
			get
			{
				// The shape is square, 0.25 by 0.25 diagram units, the same size as EndShape.
				double width = 0.25;
				double height = 0.25;
				SizeD defaultSize = new SizeD(width, height);
				return defaultSize;
			}
		}

		/// <summary>
		/// Image to represent the diagram element.
		/// </summary>
		protected override System.Drawing.Image Image
		{ 
			get 
			{ 
				System.Resources.ResourceManager resources = global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel.SingletonResourceManager;
				// A missing resource key leaves o null, and that null is passed on to
				// ImageHelper.GetImage.
				object o = resources.GetObject("StateDiagrams_StartShapeImage");
				return ImageHelper.GetImage(o); 
			} 
		}
	}
}
