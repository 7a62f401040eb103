using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace dorbevo.Modelling.ActivityDiagram
{
	#region SyncBarShape class.
	/// <summary>
	/// Represents the shape geometries displayed on a diagram to represent a <see cref="SyncBar"/>.
	/// </summary>
	[DomainObjectId("751515d9-13fa-450c-8190-c50239090e9c")]
	[CLSCompliant(true)]
	[DisplayNameResource("dorbevo.Modelling.ActivityDiagram.SyncBarShape.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.ActivityDiagram.SyncBarShape.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel))]
	public class SyncBarShape : NodeShape
	{
		#region Constructor, domain class Id, domain relationship Ids

		#region Constructor
		/// <summary>
		/// SyncBarShape Constructor
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public SyncBarShape(global::Microsoft.VisualStudio.Modeling.Store store, params PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, propertyAssignments)
		{
		}
		
		/// <summary>
		/// SyncBarShape Constructor
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public SyncBarShape(global::Microsoft.VisualStudio.Modeling.Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Shared properties
		/// <summary>
		/// SyncBarShape domain class Id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0x751515d9, 0x13fa, 0x450c, 0x81, 0x90, 0xc5, 0x02, 0x39, 0x09, 0x0e, 0x9c);
		#endregion
		
		#region BoundsRules overrides
		/// <summary>
		/// BoundsRules Override Methods: Rules that limit shape resizing.
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.BoundsRules BoundsRules
		{
			get
			{
				// A new rule instance is returned on every call, so the rule must not rely on
				// keeping state between calls.
				return new SyncBarBoundsRule();
			}
		}
		#endregion
		#region Shadow support
		/// <summary>
		/// Overridden property that returns false to disallow shadowing on this shape.
		/// </summary>
		public override global::System.Boolean HasShadow
		{
			get
			{
				return false;
			}
		}
		#endregion
		#region Connection point support
		/// <summary>
		/// Determines whether the shape has connection points.
		/// </summary>
		/// <returns>
		/// Returns true if the shape has connection points; otherwise, false.
		/// </returns>
		public override global::System.Boolean HasConnectionPoints
		{
			get
			{
				return true;
			}
		}
		
		/// <summary>
		/// Sets the connection points for the specific link if not already existing.
		/// </summary>
		/// <param name="link">Element that points to the element to get the connection points for.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")] // Generated code. Exceeds comlexity due to custom code added into shape.
		public override void EnsureConnectionPoints(LinkShape link)
		{
			// If null or empty... Create.
			if (((((object)(ConnectionPoints)) == null) || ((ConnectionPoints.Count == 0))))
			{
				// Horizontal bar: points along the top and bottom edges.
				if ((AbsoluteBoundingBox.Width > AbsoluteBoundingBox.Height))
				{
					// This branch runs only when the width is strictly greater than the height. A
					// square bar falls to the upright branch below.
					foreach (double y in new double[] {AbsoluteBoundingBox.Top, AbsoluteBoundingBox.Bottom})
					{
						// A quarter of the long side, so each long edge gets points at 1/4, 1/2
						// and 3/4. For example, Left 0 and Width 1 give x = 0.25, 0.5 and 0.75,
						// which makes six points on the bar.
						double intervalWidth = (AbsoluteBoundingBox.Width / (double)(4)); 
						// The loop stops half an interval short of the right edge. This keeps a
						// fourth point from landing on the corner when repeated additions drift in
						// floating point. A width of zero gives no points.
						for (
						double x = (intervalWidth + AbsoluteBoundingBox.Left); (x < (AbsoluteBoundingBox.Right - (intervalWidth / 2))); 
						)
						{
							CreateConnectionPoint(new PointD(x, y));
							x = (x + intervalWidth);
						}
					}
				}
				else
				{
					foreach (double x in new double[] {AbsoluteBoundingBox.Left, AbsoluteBoundingBox.Right})
					{
						// This is the same quarter spacing as the horizontal case, but runs down
						// the left and right edges.
						double intervalHeight = (AbsoluteBoundingBox.Height / (double)(4)); 
						for (
						double y = (intervalHeight + AbsoluteBoundingBox.Top); (y < (AbsoluteBoundingBox.Bottom - (intervalHeight / 2))); 
						)
						{
							CreateConnectionPoint(new PointD(x, y));
							y = (y + intervalHeight);
						}
					}
				}
			}
		}
		#endregion
		#region Presentation property related methods
		#region OverrideResource, ClassStyleSet
		/// <summary>
		/// This cache is static, so one StyleSet is built by the first shape instance and then
		/// shared by every SyncBarShape.
		/// </summary>
		private static StyleSet classStyleSet;
		/// <summary>
		/// Gets the <see cref="StyleSet"/> for this shape.
		/// </summary>
		protected override StyleSet ClassStyleSet
		{
			get
			{
				if ((classStyleSet == null))
				{
					classStyleSet = this.CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}
		#endregion
		#region ShapeFields
		/// <summary>
		/// This cache is static, so the first instance's field list is shared by all instances.
		/// </summary>
		private static IList<ShapeField> shapeFields;
		/// <summary>
		/// Gets a list of <see cref="ShapeField"/> instances exposed by this shape.
		/// </summary>
		public override IList<ShapeField> ShapeFields
		{
			get
			{
				if ((shapeFields == null))
				{
					shapeFields = this.CreateShapeFields();
				}
				return shapeFields;
			}
		}
		#endregion
		#region Decorators
		/// <summary>
		/// This cache is static and shared. It stays null until some instance reads Decorators.
		/// </summary>
		private static IList<Decorator> decorators;
		/// <summary>
		/// Raised once the decorator list has been created.
		/// </summary>
		public static event EventHandler DecoratorsInitialized;
		/// <summary>
		/// Gets a list of <see cref="Decorator"/> mappings exposed by this shape.
		/// </summary>
		public override IList<Decorator> Decorators
		{
			get
			{
				if ((decorators == null))
				{
					decorators = this.CreateDecorators();
					if ((DecoratorsInitialized != null))
					{
						// The event is raised only once, when the shared list is first built.
						// Handlers attached after that never see it.
						DecoratorsInitialized(this, EventArgs.Empty);
					}
				}
				return decorators;
			}
		}
		/// <summary>
		/// Finds a decorator by name in the decorator list.
		/// </summary>
		/// <param name="decoratorName">Name of decorator to find.</param>
		/// <returns>Decorator if found; otherwise, null.</returns>
		public static Decorator FindSyncBarShapeDecorator(string decoratorName)
		{
			// This returns null until an instance has read Decorators, even if the name would
			// exist.
			if ((decorators == null))
			{
				return null;
			}
			return FindDecorator(decorators, decoratorName);
		}
		#endregion
		#region DefaultSize
		/// <summary>
		/// Gets the default size for a new shape.
		/// </summary>
		public override SizeD DefaultSize
		{
			get
			{
				// The default shape lies across, one unit long. Its 0.1 height matches the fixed
				// thickness in SyncBarBoundsRule, so a new shape already complies with the bounds
				// rule.
				return new SizeD(((double)(1)), ((double)(0.1)));
			}
		}
		#endregion
		#region InitializeResources
		/// <summary>
		/// Initializes diagram resource overrides.
		/// </summary>
		/// <param name="classStyleSet">StyleSet to apply resources against.</param>
		protected override void InitializeResources(StyleSet classStyleSet)
		{
			// Base resources are set first so that the black brush override below replaces the
			// inherited background instead of being overwritten.
			base.InitializeResources(classStyleSet);
			// Black fill.
			BrushSettings fillBrushSettings = new BrushSettings();
			fillBrushSettings.Color = Color.FromKnownColor(KnownColor.Black);
			classStyleSet.OverrideBrush(DiagramBrushes.ShapeBackground, fillBrushSettings);
		}
		/// <summary>
		/// Overridden property that returns false so that no background gradient is rendered.
		/// </summary>
		public override global::System.Boolean HasBackgroundGradient
		{
			get
			{
				return false;
			}
		}
		#endregion
		#endregion
		#endregion
	}
	#endregion // SyncBarShape
}
