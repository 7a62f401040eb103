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
	/// DomainModel StateDiagrams, Shape SyncBarShape
	/// </summary>
	[CLSCompliant(true)]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel))]
	[DomainObjectId("96506321-e916-440c-865a-7b27daad4415")]
	[DisplayNameResource("dorbevo.Modelling.StateDiagrams.SyncBarShape.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.StateDiagrams.SyncBarShape.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	public class SyncBarShape : global::dorbevo.Modelling.StateDiagrams.AbstractGeometryShape
	{
		/// <summary>
		/// These caches are static, so every SyncBarShape on every diagram shares one style set,
		/// one field list and one decorator list.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		private static IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		private static IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;

		/// <summary>
		/// SyncBarShape domain class Id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid("96506321-e916-440c-865a-7b27daad4415");

		#region Constructor
		/// <summary>
		/// SyncBarShape domain class constructor.
		/// </summary>
		/// <param name="store">Store where new element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and respective values for the new element. Can be null.</param>
		public SyncBarShape(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartitionForClass(SyncBarShape.DomainClassId) : null), propertyAssignments)
		{
		}

		/// <summary>
		/// SyncBarShape domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where new element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and respective values for the new element. Can be null.</param>
		public SyncBarShape(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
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
			// The style set is created once and then passed through InitializeResources, which
			// sets the black fill for all bars.
			get
			{
				if (SyncBarShape.classStyleSet == null)
				{
					SyncBarShape.classStyleSet = this.CreateClassStyleSet();
				}
				return SyncBarShape.classStyleSet;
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
				if (SyncBarShape.shapeFields == null)
				{
					SyncBarShape.shapeFields = base.CreateShapeFields();
				}
				return SyncBarShape.shapeFields;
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
			// SyncBarShape.
			get
			{
				if (SyncBarShape.decorators == null)
				{
					SyncBarShape.decorators = base.CreateDecorators();
					// DecoratorsInitialized fires only when the list is first created. A handler
					// attached after that point is never called.
					if (DecoratorsInitialized != null)
					{
						DecoratorsInitialized(this, EventArgs.Empty);
					}
				}
				return SyncBarShape.decorators;
			}
		}

		/// <summary>
		/// Search in a collection for a Decorator with a specified name.
		/// </summary>
		/// <param name="decoratorName">Name of the decorator to search for.</param>
		public static Decorator FindSyncBarShapeDecorator(string decoratorName)
		{
			// This returns null until some SyncBarShape has read Decorators, even if a decorator
			// with this name would exist.
			if (SyncBarShape.decorators == null)
			{
				return null;
			}
			return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(SyncBarShape.decorators, decoratorName);
		}
		/// <summary>
		/// Default size of the class.
		/// </summary>
		public override SizeD DefaultSize
		{
			get
			{
				// At 1.0 by 0.1 the bar starts ten times wider than it is tall, which gives the
				// thin horizontal bar.
				double width = 1.0;
				double height = 0.1;
				SizeD defaultSize = new SizeD(width, height);
				return defaultSize;
			}
		}

		/// <summary>
		/// Initialize all resources.
		/// </summary>
		protected override void InitializeResources(Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			// The base call comes first, so the black brush override below replaces the base
			// background rather than being overwritten by it.
			base.InitializeResources(classStyleSet);
			BrushSettings brushSettings;
			brushSettings = new BrushSettings();
			brushSettings.Color = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Black);
			// Only the background brush is overridden. The outline pen keeps the base settings.
			classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ShapeBackground, brushSettings);
		}

		/// <summary>
		/// Returns true if background should be filled using a gradient.
		/// </summary>
		public override bool HasBackgroundGradient
		{
			get
			{
				// Without a gradient the bar is filled solid with the black brush set in
				// InitializeResources.
				return false;
			}
		}
	}
}
