using System;
using System.Collections.Generic;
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
	/// DomainClass InPortShape.
	///
	/// </summary>
	[DomainModelOwner(typeof(ComponentsDesignerDomainModel))]
	[DomainObjectId("820b51a0-a8c3-479e-9fa2-24bf7182c49f")]
	[DisplayNameResource("dorbevo.Modelling.Components.InPortShape.DisplayName", typeof(ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.Components.InPortShape.Description", typeof(ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	public class InPortShape : ComponentPortShape
	{
		#region Constructor, domain properties

		/// <summary>
		/// DomainClass id.
		/// </summary>
		public static readonly new Guid DomainClassId = new Guid(0x820b51a0, 0xa8c3, 0x479e, 0x9f, 0xa2, 0x24, 0xbf, 0x71, 0x82, 0xc4, 0x9f);

		/// <summary>
		/// Basic designer-instantiation and transaction constructor.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1804:RemoveUnusedLocals", MessageId = "classInfo")]
		public InPortShape(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Basic (seeded) designer-instantiation constructor.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1804:RemoveUnusedLocals", MessageId = "classInfo")]
		public InPortShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#region ClassStyleSet override
		private static StyleSet classStyleSet;
		/// <summary>
		/// Return the ClassStyleSet for this shape.
		/// </summary>
		protected override StyleSet ClassStyleSet
		{
			get
			{
				// Cached in a static field, so one style set serves all InPortShape instances;
				// changes made to it affect every shape of this type.
				return classStyleSet ?? (classStyleSet = CreateClassStyleSet());
			}
		}
		#endregion // ClassStyleSet override

		#region ShapeField override
		private static IList<ShapeField> shapeFields;
		/// <summary>
		/// Return the ShapeFields for this shape.
		/// </summary>
		public override IList<ShapeField> ShapeFields
		{
			get
			{
				// Shared across all instances like the style set; the fields are created once
				// through InitializeShapeFields, so that override must not depend on per-instance
				// state.
				return shapeFields ?? (shapeFields = CreateShapeFields());
			}
		}
		/// <summary>
		/// Raised after Decorators have been initialized.
		/// </summary>
		public static event EventHandler DecoratorsInitialized;
		private static IList<Decorator> decorators;
		/// <summary>
		/// Return the Decorators for this shape.
		/// </summary>
		public override IList<Decorator> Decorators
		{
			get
			{
				// The list is built once per type and shared by every InPortShape;
				// DecoratorsInitialized fires only on that first build, so handlers subscribed
				// later never see it.
				if (decorators == null)
				{
					decorators = CreateDecorators();
					EventHandler handler = DecoratorsInitialized;
					if (null != handler)
					{
						// The sender is whichever instance first read Decorators, not a shape the
						// handler should treat as owning the shared list.
						handler(this, EventArgs.Empty);
					}
				}
				return decorators;
			}
		}
		#endregion //ShapeField override

		#region Utility functions
		/// <summary>
		/// Finds a decorator from the decorators list given its name. The decorator name can be obtained using the DecoratorNameResource attribute.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate parameters marked with __logicalOr of type System.String", MessageId = "0", Justification = "Invalid CA error, fixed in code quality releases.")]
		public static Decorator FindInPortShapeDecorator(string decoratorName)
		{
			// Returns null until some instance has read Decorators, because the static list is
			// filled lazily there.
			return decorators != null ? FindDecorator(decorators, decoratorName) : null;
		}

		#endregion // Utility functions
		#region OnInitialize
		/// <summary>
		/// Perform unspecified one-time initialization. Overrides DiagramItem.OnInitialize().
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();
			// Reading Decorators here may trigger their one-time creation and the
			// DecoratorsInitialized event.
			foreach (Decorator decorator in this.Decorators)
			{
				// Only decorators with a host shape need wiring to this shape; the others draw
				// directly from the shared list.
				if (decorator.RequiresHost)
				{
					decorator.ConfigureHostShape(this);
				}
			}
		}
		#endregion // OnInitialize
		#region Decorators override
		/// <summary>
		/// InitializeShapeFields event handler
		/// </summary>
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			// The base fields are added first so the image field is appended after them.
			base.InitializeShapeFields(shapeFields);
			global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField imageField;
			imageField = new global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField(global::dorbevo.Modelling.Components.GeneratedCode.ResourceStrings.InPortShapeImageFieldName);
			imageField.DefaultImage = global::Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel.SingletonResourceManager.GetObject(global::dorbevo.Modelling.Components.GeneratedCode.ResourceStrings.InPortShapeImagePropertyName));
			shapeFields.Add(imageField);
		}
		/// <summary>
		/// InitializeDecorators event handler.
		/// </summary>
		protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			// Looked up by the same resource name used when the field was created; if the names
			// differ, the decorator gets a null field.
			ShapeField imageField = ShapeElement.FindShapeField(shapeFields, global::dorbevo.Modelling.Components.GeneratedCode.ResourceStrings.InPortShapeImageFieldName);
			Decorator decorator;
			// Centred with no offset, so the image stays in the middle of the port at any size.
			decorator = (new ShapeDecorator(imageField, ShapeDecoratorPosition.Center, PointD.Empty));
			decorators.Add(decorator);
		}
		#endregion // Decorators override
		#region OnBoundsFixup
		/// <summary>
		/// Notification that this shape was resized or moved. Overrides DiagramItem.OnBoundsFixup()
		/// </summary>
		/// <param name="fixupState">BoundsFixupState</param>
		/// <param name="iteration">Fixup iteration, 0..MaxFixupIterations</param> 
		/// <param name="createdDuringViewFixup">Whether this shape was created during view fixup.</param>
		public override void OnBoundsFixup(BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
		{
			base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);
			// Host shapes are repositioned on the first fixup pass, iteration 0.
			if (iteration == 0)
			{
				foreach (Decorator decorator in this.Decorators)
				{
					if (decorator.RequiresHost)
					{
						decorator.RepositionHostShape(decorator.GetHostShape(this));
					}
				}
			}
		}
		#endregion // OnBoundsFixup
		#region Size default
		/// <summary>
		/// Default size override.
		/// </summary>
		public override SizeD DefaultSize { get { return new SizeD(.2, .2); } }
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
