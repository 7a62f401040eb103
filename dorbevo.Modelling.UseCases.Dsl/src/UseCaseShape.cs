using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// The UseCaseShape
	/// </summary>
	[DescriptionResource("dorbevo.Modelling.UseCases.UseCaseShape.Description", typeof(UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[DomainObjectId("3f367bab-ee82-4506-bfbe-3392af0e7e7b")]
	[global::System.CLSCompliant(true)]
	[DisplayNameResource("dorbevo.Modelling.UseCases.UseCaseShape.DisplayName", typeof(UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(UseCasesDomainModel))]
	public class UseCaseShape : NodeShape
	{
		private static StyleSet _classStyleSet;
		private static IList<ShapeField> _shapeFields;
		private static IList<Decorator> _decorators;

		#region Constructor, domain class Id

		/// <summary>
		/// UseCaseShape domain class Id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0x3f367bab, 0xee82, 0x4506, 0xbf, 0xbe, 0x33, 0x92, 0xaf, 0x0e, 0x7e, 0x7b);

		/// <summary>
		/// Initializes a new instance of <see cref="UseCaseShape"/>.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public UseCaseShape(Store store, params PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="UseCaseShape"/>.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public UseCaseShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#region ClassStyleSet override

		/// <summary>
		/// The ClassStyleSet for this shape.
		/// </summary>
		protected override StyleSet ClassStyleSet
		{
			get
			{
				// The style set is static and lazily created, so pen and brush overrides from
				// InitializeResources apply to every UseCaseShape and run only once.
				if (_classStyleSet == null)
				{
					_classStyleSet = CreateClassStyleSet();
				}
				return _classStyleSet;
			}
		}

		#endregion

				/// <summary>
		/// Gets the set of custom fields, defined in this shape, associated with their corresponding model element properties.
		/// </summary>
		public override IList<ShapeField> ShapeFields
		{
			get
			{
				// Shape fields are shared across all instances; the name field is created once, on
				// first access.
				if (_shapeFields == null)
				{
					_shapeFields = CreateShapeFields();
				}
				return _shapeFields;
			}
		}
		/// <summary>
		/// Static, so it fires once per process for all UseCaseShape instances, not once per shape;
		/// subscribers added after the first read of Decorators never see it.
		/// </summary>
		public static event EventHandler DecoratorsInitialized;
		/// <summary>
		/// Gets the set of custom decorators, defined in this shape, associated with model element properties.
		/// </summary>
		public override IList<Decorator> Decorators
		{
			get
			{
				// The decorator list is shared by every instance, so it is built once and the
				// event is raised only on that first build, after the list is assigned.
				if (_decorators == null)
				{
					_decorators = CreateDecorators();
					if(DecoratorsInitialized != null) DecoratorsInitialized(this, EventArgs.Empty);
				}
				return _decorators;
			}
		}

				/// <summary>
		/// Given a decorator name, finds it in the <see cref="Decorators"/> list.
		/// </summary>
		/// <param name="decoratorName">Decorator name to find.</param>
		/// <returns><see cref="Decorator"/> with name <paramref name="decoratorName"/> or null.</returns>
		public static Decorator FindUseCaseShapeDecorator(string decoratorName)
		{
			// Returns null until some code has read Decorators, because this static lookup never
			// forces the list to be built.
			return (_decorators == null) ? null : FindDecorator(_decorators, decoratorName);
		}
		#region OnInitialize override

		/// <summary>
		/// Initializes instances of type from the domain model during rendering.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();
			// Reading Decorators here may build the shared list and raise DecoratorsInitialized
			// during the first shape's initialization.
			foreach(Decorator decorator in Decorators)
			{
				if(decorator.RequiresHost)
				{
					decorator.ConfigureHostShape(this);
				}
			}
		}
		#endregion
		#region DefaultSize override

		/// <summary>
		/// Gets the default size of new shapes created in the model.
		/// </summary>
		public override SizeD DefaultSize
		{
			get
			{
				// Width 1.4 and height 0.8 in diagram units give the ellipse its wide oval form.
				return new SizeD(1.4, 0.8);
			}
		}
		#endregion

		#region IntializeResources override

		/// <summary>
		/// Initializes shape resources.
		/// </summary>
		/// <param name="classStyleSet">Shape class style set.</param>
		protected override void InitializeResources(StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);

			PenSettings penSettings = new PenSettings();
			penSettings.Color = Color.FromKnownColor(KnownColor.Gray);
			classStyleSet.OverridePen(DiagramPens.ShapeOutline, penSettings);

			BrushSettings brushSettings = new BrushSettings();
			brushSettings.Color = Color.FromKnownColor(KnownColor.LightSteelBlue);
			classStyleSet.OverrideBrush(DiagramBrushes.ShapeBackground, brushSettings);
		}
		#endregion

		#region HasConnectionPoints override

		/// <summary>
		/// Gets a value indicating whether this shape has connection points.
		/// </summary>
		public override bool HasConnectionPoints
		{
			get
			{
				return true;
			}
		}
		#endregion

		#region EnsureConnectionPoints override

		/// <summary>
		/// Create shape's connection points.
		/// </summary>
		/// <param name="link">The link shape that triggers connection point creation/assignment.</param>
		public override void EnsureConnectionPoints(LinkShape link)
		{
			// Points are only created when none exist, so later changes to the bounding box do not
			// move them; the check also prevents duplicates on repeated calls.
			if (this.ConnectionPoints.Count == 0)
			{
				// One connection point in the center of each side of the bounding box.
				RectangleD box = this.AbsoluteBoundingBox;
				// For the default 1.4 by 0.8 box placed at 0,0 the centre is 0.7,0.4, so the
				// points land at 0.7,0.8, 0.7,0, 0,0.4 and 1.4,0.4.
				PointD center = box.Center;
				// Order is bottom, top, left, right; code that picks a point by index relies on
				// it.
				CreateConnectionPoint(new PointD(center.X, box.Bottom));
				CreateConnectionPoint(new PointD(center.X, box.Top));
				CreateConnectionPoint(new PointD(box.Left, center.Y));
				CreateConnectionPoint(new PointD(box.Right, center.Y));
			}
		}
		#endregion

		#region ShapeGeometry override

		/// <summary>
		/// Gets the ShapeGeometry for this shape.
		/// </summary>
		public override ShapeGeometry ShapeGeometry
		{
			get
			{
				// Drawing and hit testing follow the ellipse, while connection points still sit on
				// the bounding box, on the ellipse's outermost points.
				return ShapeGeometries.Ellipse;
			}
		}
		#endregion

		#region InitializeShapeFields override

		/// <summary>
		/// Initializes custom text fields to be displayed in the shape.
		/// </summary>
		/// <param name="shapeFields">Collection of fields to populate.</param>
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);

			// The field name must equal the one looked up in InitializeDecorators, or
			// FindShapeField returns no field for the centre decorator.
			TextField textField = new TextField(UseCaseShapeResource.UseCaseShape_NameDisplay);
			// The default text is read through the domain model's resource manager using the
			// resource key, not the key itself.
			textField.DefaultText = UseCasesDomainModel.SingletonResourceManager.GetString(UseCaseShapeResource.UseCaseShape_NameDefault);
			textField.DefaultFocusable = true;
			textField.DefaultAutoSize = true;
			// Keeping at least one line and one character prevents the auto-sized label from
			// collapsing to zero size when the name is empty.
			textField.AnchoringBehavior.MinimumHeightInLines = 1;
			textField.AnchoringBehavior.MinimumWidthInCharacters = 1;
			// The label is hidden from accessibility tools as a separate element.
			textField.DefaultAccessibleState = AccessibleStates.Invisible;
			shapeFields.Add(textField);
		}

		#endregion

		#region InitializeDecorators override

		/// <summary>
		/// Initializes custom decorators to be displayed in the shape.
		/// </summary>
		/// <remarks>
		/// Custom decorators have to be created, in this method, together with their corresponding <see cref="Decorator"/>s.
		/// The new <see cref="Decorator"/>s have to be added to the <paramref name="decorators"/> collection received as parameter.
		/// </remarks>
		/// <param name="shapeFields">Collection of shape fields associated with existing custom decorators. 
		/// Each new custom <see cref="Decorator"/> must have an associated <see cref="ShapeField"/>.</param>
		/// <param name="decorators">Output collection where new <see cref="Decorator"/>s have to be added.</param>
		/// <example>
		///<code>
		/// ShapeField field1 = ShapeElement.FindShapeField(shapeFields, "Field1");
		/// Decorator decorator1 = new ShapeDecorator(field1, ShapeDecoratorPosition.Center, PointD.Empty);
		/// ShapeField field2 = ShapeElement.FindShapeField(shapeFields, "Field2");
		/// Decorator decorator2 = new NodeDecorator(field2, ShapeDecoratorPosition.InnerTopLeft, new PointD(0.02, 0.02));
		/// decorators.Add(decorator1);
		/// decorators.Add(decorator2);
		/// </code>
		/// </example>
		protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);

			ShapeField textField = ShapeElement.FindShapeField(shapeFields, UseCaseShapeResource.UseCaseShape_NameDisplay);
			// Centre position with no offset keeps the name in the middle of the ellipse.
			Decorator decorator1 = new ShapeDecorator(textField, ShapeDecoratorPosition.Center, PointD.Empty);
			decorators.Add(decorator1);
		}

		#endregion
		#region OnBoundsFixup override

		/// <summary>
		/// Override to apply logic for what to do when shape bounding rectangle changes.
		/// </summary>
		/// <param name="fixupState">Which conditions should be fixed: enclosure, connection or default size.</param>
		/// <param name="iteration">Fixup iteration counter.</param>
		/// <param name="createdDuringViewFixup">
		/// True if element created as part of view fixup after diagram is deserialized.
		/// Used when bounds fixup is invoked by FixUpDiagram and new element is created there.
		/// </param>
		public override void OnBoundsFixup(BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
		{
			base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);

			// Host shapes are repositioned only on the first fixup pass, so later iterations do
			// not move them again.
			if(iteration == 0)
			{
				foreach(Decorator decorator in this.Decorators)
				{
					if(decorator.RequiresHost)
					{
						decorator.RepositionHostShape(decorator.GetHostShape(this));
					}
				}
			}
		}
		#endregion
	}
}
