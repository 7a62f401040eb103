using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
namespace dorbevo.Modelling.ActivityDiagram
{
	#region TaskShape class
	[CLSCompliant(true)]
	[DisplayNameResource("dorbevo.Modelling.ActivityDiagram.TaskShape.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.ActivityDiagram.TaskShape.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DomainObjectId("b2db2ff1-47d9-4e18-944f-1c739419e086")]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel))]
	public class TaskShape : NodeShape
	{
		#region Constructor, domain class Id

		/// <summary>
		/// TaskShape domain class id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0xb2db2ff1, 0x47d9, 0x4e18, 0x94, 0x4f, 0x1c, 0x73, 0x94, 0x19, 0xe0, 0x86);

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="store">Store where new element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public TaskShape(Store store, params PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, propertyAssignments)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="partition">Partition where new element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public TaskShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>
		/// TaskShape ShapeField and Decorator factory
		/// </summary>
		private static IList<ShapeField> shapeFields;
		private static IList<Decorator> decorators;
		#endregion
		#region Style set overrides

		private static StyleSet classStyleSet;
		/// <summary>
		/// Returns the class style set for TaskShape.
		/// </summary>
		protected override StyleSet ClassStyleSet
		{
			get
			{
				if (classStyleSet == null)
				{
					// Built once for the class and then reused by every TaskShape, so a style
					// override affects all of them.
					classStyleSet = CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}
		#endregion
		#region Field overriding

		/// <summary>
		/// Override called to retrieve the list of fields for this shape
		/// </summary>
		public override IList<ShapeField> ShapeFields
		{
			get 
			{
				if (shapeFields == null)
				{
					// Shared across all instances; fields added in InitializeShapeFields take
					// effect only on the first read and apply to every TaskShape.
					shapeFields = base.CreateShapeFields();
				}
				return shapeFields;
			}
		}
		#endregion
		#region Decorator overriding

		/// <summary>
		/// Optionally overridden event that is raised when the diagram subset needs to create the default Decorators.
		/// </summary>
		public static event EventHandler DecoratorsInitialized;
		/// <summary>
		/// Override called to retrieve the list of Decorators for this shape
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "DecoratorsInitialized is the user-accessible implementation of the InitializeDecorator extension method.")]
		public override IList<Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					// The list is static, so it is built once for the class and shared by every
					// TaskShape; the event fires only on that first build.
					decorators = base.CreateDecorators();
					if (DecoratorsInitialized != null)
					{
						// Handlers see the list already filled by the base factory, so decorators
						// they add or change apply to all later shapes.
						DecoratorsInitialized(this, EventArgs.Empty);
					}
				}
				return decorators;
			}
		}

		/// <summary>
		/// Find the decorator with the correct name
		/// </summary>
		/// <param name="decoratorName">Decorator name in the unqualified resource ID format, </param>
		/// <returns>A Decorator or null</returns>
		public static Decorator FindTaskShapeDecorator(string decoratorName)
		{
			// Returns null until some shape has read Decorators, because the shared list is only
			// built on that first read.
			return (decorators == null) ? null : FindDecorator(decorators, decoratorName);
		}
		#endregion
		#region Event hookup

		/// <summary>
		/// Additional initialization. Configures the host shape of each decorator that requires one.
		/// </summary>
		public override void OnInitialize()
		{
			// Base initialization runs first, and decorators are linked to their host shape only
			// afterwards.
			base.OnInitialize();

			// Reading Decorators here builds the shared list on first use, so every decorator
			// exists before its host shape is configured.
			foreach (Decorator decorator in this.Decorators)
			{
				if (decorator.RequiresHost)
				{
					// Build&Fix the ShapeDecorator so that the host shape is linked to it.
					decorator.ConfigureHostShape(this);
				}
			}
		}
		#endregion
		#region Default size

		/// <summary>
		/// Gets the default size for the Task.
		/// </summary>
		public override SizeD DefaultSize
		{
			get
			{
				SizeD size = new SizeD();
				// Diagram units, so the box starts 1.2 wide by 0.35 high, a little under a 7:2
				// ratio.
				size.Width = 1.2;
				size.Height = 0.35;

				return size;
			} 
		}
		#endregion
		#region Resources

		protected override void InitializeResources(StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);

			BrushSettings brushSettings = new BrushSettings();
			brushSettings.Color = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.LightSteelBlue);
			// Only the background brush is replaced; the other base resources from the base call
			// are kept.
			classStyleSet.OverrideBrush(DiagramBrushes.ShapeBackground, brushSettings);
		}
		#endregion

		#region Background gradients

		/// <summary>
		/// Property used to determine whether the shape's background will be painted with a gradient.
		/// </summary>
		public override bool HasBackgroundGradient
		{
			get { return true; }
		}

		/// <summary>
		/// Property used to determine the shape's background gradient mode.
		/// </summary>
		public override System.Drawing.Drawing2D.LinearGradientMode BackgroundGradientMode
		{
			// With Horizontal, the gradient runs from left to right across the rounded box.
			get { return System.Drawing.Drawing2D.LinearGradientMode.Horizontal; }
		}

		#endregion

		#region Geometry overriding

		/// <summary>
		/// Override for the shape's geometry.
		/// </summary>
		public override ShapeGeometry ShapeGeometry
		{
			get { return ShapeGeometries.RoundedRectangle; }
		}
		#endregion
		#region ShapeField override
		/// <summary>
		/// InitializeShapeFields override.
		/// </summary>
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);

			// The name "NameTextField" must match the lookup in InitializeDecorators, or that
			// lookup finds no field.
			TextField nameTextField = new TextField("NameTextField");
			// The default text comes from the domain model resources, so it changes with the
			// resource file, not with this code.
			nameTextField.DefaultText = ActivityDomainModel.SingletonResourceManager.GetString("TaskControlShapeName");
			nameTextField.DefaultFocusable = true;
			// With auto-size on and minimums of one line and one character, the field never
			// shrinks to nothing when the name is empty.
			nameTextField.DefaultAutoSize = true;
			nameTextField.AnchoringBehavior.MinimumHeightInLines = 1;
			nameTextField.AnchoringBehavior.MinimumWidthInCharacters = 1;
			// Marked invisible to accessibility clients even though the text is drawn.
			nameTextField.DefaultAccessibleState = AccessibleStates.Invisible;
			shapeFields.Add(nameTextField);

			// The name "PrimaryIcon" must match the lookup in InitializeDecorators.
			ImageField primaryIcon = new ImageField("PrimaryIcon");
			primaryIcon.DefaultImage = ImageHelper.GetImage(ActivityDomainModel.SingletonResourceManager.GetObject("TaskControlShapePrimaryIcon"));
			shapeFields.Add(primaryIcon);
		}
		#endregion
		#region Decorator override
		/// <summary>
		/// InitializeDecorators override.
		/// </summary>
		protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);

			// Relies on InitializeShapeFields having added this field under the same name.
			ShapeField nameTextField = ShapeElement.FindShapeField(shapeFields, "NameTextField");
			Decorator decorator = new ShapeDecorator(nameTextField, ShapeDecoratorPosition.Center, PointD.Empty);
			decorators.Add(decorator);

			ShapeField primaryIcon = ShapeElement.FindShapeField(shapeFields, "PrimaryIcon");
			// The icon sits in the inner bottom-right corner with no offset, while the name is
			// centered.
			decorator = new ShapeDecorator(primaryIcon, ShapeDecoratorPosition.InnerBottomRight, PointD.Empty);
			decorators.Add(decorator);
		}
		#endregion
		#region BoundsFixup

		/// <summary>
		/// Override to perform any desired default Bounds fix-up initiated from <see cref="M:Microsoft.VisualStudio.Modeling.Diagrams.NodeShape.OnBoundsFixup(Microsoft.VisualStudio.Modeling.Diagrams.BoundsFixupState,System.Int32,System.Boolean)" />.  After the base fix-up, the host shape of each decorator that requires one is repositioned when the iteration is the first one.
		/// </summary>
		/// <param name="fixupState">The <see cref="T:Microsoft.VisualStudio.Modeling.Diagrams.BoundsFixupState" /> where the fix-up is occurring.</param>
		/// <param name="iteration">The current iteration of the fix-up sequence.</param>
		/// <param name="createdDuringViewFixup">This flag identifies if a new view was created as part of this fix-up.</param>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "fixupState", Justification = "Preconditions are checked in base class method")]
		public override void OnBoundsFixup(BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
		{
			// The base fix-up runs first so that this shape's bounds are settled before host
			// shapes are placed against them.
			base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);

			// Host shapes are repositioned only on the first pass, which keeps later fix-up
			// iterations from moving them again.
			if (0 == iteration)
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
		#endregion
	}
	#endregion
}
