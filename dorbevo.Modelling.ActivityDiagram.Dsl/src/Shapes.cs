using System;
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// RoundRectangle shape for Comment Box.
	/// </summary>
	[DisplayNameResource("dorbevo.Modelling.ActivityDiagram.CommentBoxShape.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.ActivityDiagram.CommentBoxShape.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel))]
	[DomainObjectId("4d7829ce-72da-4cc7-abd3-704ec556d604")]
	[CLSCompliant(true)]
	public class CommentBoxShape : NodeShape
	{
		#region Constructor, domain class Id
		/// <summary>
		/// Initializes a new instance of <see cref="CommentBoxShape"/> for an existing <see cref="CommentBox"/> instance.
		/// </summary>
		/// <param name="store"><see cref="Store"/> where the new <see cref="CommentBoxShape"/> is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and values for initializing the new <see cref="CommentBoxShape"/>.</param>
		/// <returns>The newly created <see cref="CommentBoxShape"/>.</returns>
		public CommentBoxShape(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null) ? store.DefaultPartitionForClass(DomainClassId) : null, propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="CommentBoxShape"/> for an existing <see cref="CommentBox"/> instance.
		/// </summary>
		/// <param name="partition">DslModeling <see cref="Partition"/> where the new <see cref="CommentBoxShape"/> is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and values for initializing the new <see cref="CommentBoxShape"/>.</param>
		/// <returns>The newly created <see cref="CommentBoxShape"/>.</returns>
		public CommentBoxShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>
		/// CommentBoxShape domain class Id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0x4d7829ce, 0x72da, 0x4cc7, 0xab, 0xd3, 0x70, 0x4e, 0xc5, 0x56, 0xd6, 0x04);
		#endregion
		#region ClassStyleSet
		/// <summary>
		/// The style set is static, so it is built once per shape class and shared by every
		/// CommentBoxShape instance; changes made to it affect all of them.
		/// </summary>
		private static StyleSet classStyleSet;
		/// <summary>
		/// StyleSet for Comment Box shape.
		/// </summary>
		protected override StyleSet ClassStyleSet
		{
			get
			{
				// Lazy creation on first access; CreateClassStyleSet calls InitializeResources, so
				// the colour overrides below take effect here. There is no lock, so two threads
				// reaching this at once may each build a set and the last assignment wins.
				return classStyleSet ?? (classStyleSet = CreateClassStyleSet());
			}
		}
		#endregion
		#region ShapeFields
		/// <summary>
		/// Shared by all instances of this class, like the style set.
		/// </summary>
		private static IList<ShapeField> shapeFields;
		/// <summary>
		/// List of fields in shape.
		/// </summary>
		/// <param name="fields">Empty field list.</param>
		public override IList<ShapeField> ShapeFields
		{
			get
			{
				// CreateShapeFields calls InitializeShapeFields, which adds the "textField" entry
				// that InitializeDecorators later looks up by name.
				return shapeFields ?? (shapeFields = CreateShapeFields());
			}
		}
		#endregion
		#region Decorators
		/// <summary>
		/// Provide event for others to initialize decorators before shape instances are initialized
		/// </summary>
		public static event EventHandler DecoratorsInitialized;
		/// <summary>
		/// Shared by all instances; filled once on the first Decorators access and kept for the
		/// life of the process.
		/// </summary>
		private static IList<Decorator> decorators;
		/// <summary>
		/// List of decorators in shape
		/// </summary>
		/// <param name="decorators">Empty decorator list.</param>
		public override IList<Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					decorators = CreateDecorators();
					// The event is raised only once, right after the list is first built, so
					// handlers attached afterwards never see it. The handler receives the first
					// shape instance that asked as sender.
					if (DecoratorsInitialized != null)
					{
						DecoratorsInitialized(this, EventArgs.Empty);
					}
				}
				return decorators;
			}
		}

		/// <summary>
		/// Finds a decorator in the shape.
		/// </summary>
		/// <param name="decoratorName">Decorator name.</param>
		/// <returns>Decorator with specified name. If no decorator with name is found, return null</returns>
		public static Decorator FindCommentBoxShapeDecorator(string decoratorName)
		{
			// Returns null until some instance has read Decorators, even if the name exists,
			// because the static list is only built on that first read.
			return (decorators != null) ? FindDecorator(decorators, decoratorName) : null;
		}
		#endregion
		#region OnInitialize

		/// <summary>
		/// Configures each decorators associated host. This allows to set things like focus ordering of shape fields
		/// depending on if a decorator is or is not added in the shape.
		/// </summary>
		public override void OnInitialize()
		{
			// request all children to be configured so text fields can clean up their focus behavior
			foreach (Decorator decorator in this.Decorators)
			{
				// This must run before base.OnInitialize so each hosted decorator has set up its
				// host shape and field focus order before the base initialization uses them.
				if (decorator.RequiresHost) decorator.ConfigureHostShape(this);
			}
			base.OnInitialize();
		}
		#endregion
		#region OnResize
		/// <summary>
		/// Default size for shape used when dragged onto the surface.
		/// </summary>
		/// <param name="size">Default size.</param>
		public override SizeD DefaultSize
		{
			get
			{
				// Width 1.5 by height 0.3 in diagram units (inches), so a new comment box is a
				// wide single-line strip.
				return new SizeD(1.5, 0.3);
			}
		}

		#endregion
		#region InitializeResources
		/// <summary>
		/// Initializes resources associated with this shape.
		/// </summary>
		/// <param name="classStyleSet">StyleSet to override.</param>
		protected override void InitializeResources(StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			PenSettings penSettings = new PenSettings();
			// The outline and the background both use Khaki, so the border does not stand out
			// against the fill.
			penSettings.Color = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Khaki);
			classStyleSet.OverridePen(DiagramPens.ShapeOutline, penSettings);
			BrushSettings brushSettings = new BrushSettings();
			brushSettings.Color = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Khaki);
			classStyleSet.OverrideBrush(DiagramBrushes.ShapeBackground, brushSettings);
		}
		/// <summary>
		/// Tells whether the background has gradient or not.
		/// </summary>
		/// <value>Whether the background has gradient.</value>
		public override bool HasBackgroundGradient
		{
			// With the gradient on, the Khaki background brush is blended across the shape rather
			// than drawn flat.
			get { return true; }
		}
		/// <summary>
		/// The gradient mode of background style.
		/// </summary>
		/// <value>The gradient mode of background style.</value>
		public override System.Drawing.Drawing2D.LinearGradientMode BackgroundGradientMode
		{
			get { return System.Drawing.Drawing2D.LinearGradientMode.Horizontal; }
		}
		#endregion
		#region InitializeShapeFields
		/// <summary>
		/// Initialize fields in shape.
		/// </summary>
		/// <param name="shapeFields">Fields to initialize.</param>
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			// The name "textField" must match the lookup in InitializeDecorators; if it differs,
			// FindShapeField finds nothing and the decorator is built without a field.
			TextField textField = new TextField("textField");
			textField.DefaultText = global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel.SingletonResourceManager.GetString("CommentBoxShapeTextFieldDefaultText");
			textField.DefaultFocusable = true;
			// Auto-size lets the field grow with its text, but it never shrinks below one line
			// high and one character wide.
			textField.DefaultAutoSize = true;
			textField.AnchoringBehavior.MinimumHeightInLines = 1;
			textField.AnchoringBehavior.MinimumWidthInCharacters = 1;
			// Marked invisible to accessibility clients, so the comment text is not reported as a
			// separate accessible element.
			textField.DefaultAccessibleState = System.Windows.Forms.AccessibleStates.Invisible;
			shapeFields.Add(textField);
		}
		#endregion
		#region Decorators
		/// <summary>
		/// Initializes decorators.
		/// </summary>
		/// <param name="shapeFields">All fields in shape.</param>
		/// <param name="decorators">All decorators in shape.</param>
		protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			ShapeField textField = ShapeElement.FindShapeField(shapeFields, "textField");
			// Centred with a zero offset, so the text stays in the middle of the box when it is
			// resized.
			Decorator textFieldDecorator = new ShapeDecorator(textField, ShapeDecoratorPosition.Center, PointD.Empty);
			decorators.Add(textFieldDecorator);
		}
		#endregion
		#region OnBoundsFixup
		/// <summary>
		/// Processes bounds fixup when shape bounds change.
		/// </summary>
		/// <param name="fixupState">The current state of bounds fixup.</param>
		/// <param name="iteration">Number of tries to fix bounds.</param>
		/// <param name="createdDuringViewFixup">Whether bounds fixup is requested after view fixup.</param>
		public override void OnBoundsFixup(BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
		{
			base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);
			// Decorators are repositioned only on the first fixup pass. Later passes can move them
			// again, so doing it early gives those passes correct starting positions.
			if (iteration == 0)
			{
				// decorator positions can be adjsuted during bounds re-fixup, so request them to be adjusted in the first place
				foreach (Decorator decorator in this.Decorators)
				{
					if (decorator.RequiresHost) decorator.RepositionHostShape(decorator.GetHostShape(this));
				}
			}
		}
		#endregion
	}

	/// <summary>
	/// Image shape for Merge branch.
	/// </summary>
	[DisplayNameResource("dorbevo.Modelling.ActivityDiagram.MergeBranchShape.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.ActivityDiagram.MergeBranchShape.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel))]
	[DomainObjectId("51d842ec-6a93-4733-ae7b-69b18eca9c7a")]
	[CLSCompliant(true)]
	public class MergeBranchShape : Microsoft.VisualStudio.Modeling.Diagrams.ImageShape
	{
		#region Constructor, domain class Id
		/// <summary>
		/// Initializes a new instance of <see cref="MergeBranchShape"/> for an existing <see cref="MergeBranch"/> instance.
		/// </summary>
		/// <param name="store"><see cref="Store"/> where the new <see cref="MergeBranchShape"/> is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and values for initializing the new <see cref="MergeBranchShape"/>.</param>
		/// <returns>The newly created <see cref="MergeBranchShape"/>.</returns>
		public MergeBranchShape(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null) ? store.DefaultPartitionForClass(DomainClassId) : null, propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="MergeBranchShape"/> for an existing <see cref="MergeBranch"/> instance.
		/// </summary>
		/// <param name="partition">DslModeling <see cref="Partition"/> where the new <see cref="MergeBranchShape"/> is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and values for initializing the new <see cref="MergeBranchShape"/>.</param>
		/// <returns>The newly created <see cref="MergeBranchShape"/>.</returns>
		public MergeBranchShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>
		/// MergeBranchShape domain class Id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0x51d842ec, 0x6a93, 0x4733, 0xae, 0x7b, 0x69, 0xb1, 0x8e, 0xca, 0x9c, 0x7a);
		#endregion
		#region ClassStyleSet
		/// <summary>
		/// A static set shared by all MergeBranchShape instances; it is separate from
		/// CommentBoxShape's because static fields belong to each class.
		/// </summary>
		private static StyleSet classStyleSet;
		/// <summary>
		/// StyleSet for Merge branch shape.
		/// </summary>
		protected override StyleSet ClassStyleSet
		{
			get
			{
				return classStyleSet ?? (classStyleSet = CreateClassStyleSet());
			}
		}
		#endregion
		#region ShapeFields
		private static IList<ShapeField> shapeFields;
		/// <summary>
		/// List of fields in shape.
		/// </summary>
		/// <param name="fields">Empty field list.</param>
		public override IList<ShapeField> ShapeFields
		{
			get
			{
				return shapeFields ?? (shapeFields = CreateShapeFields());
			}
		}
		#endregion
		#region Decorators
		/// <summary>
		/// Provide event for others to initialize decorators before shape instances are initialized
		/// </summary>
		public static event EventHandler DecoratorsInitialized;
		/// <summary>
		/// As in CommentBoxShape, this is built once per class and shared by every instance.
		/// </summary>
		private static IList<Decorator> decorators;
		/// <summary>
		/// List of decorators in shape
		/// </summary>
		/// <param name="decorators">Empty decorator list.</param>
		public override IList<Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					decorators = CreateDecorators();
					if (DecoratorsInitialized != null)
					{
						DecoratorsInitialized(this, EventArgs.Empty);
					}
				}
				return decorators;
			}
		}

		/// <summary>
		/// Finds a decorator in the shape.
		/// </summary>
		/// <param name="decoratorName">Decorator name.</param>
		/// <returns>Decorator with specified name. If no decorator with name is found, return null</returns>
		public static Decorator FindMergeBranchShapeDecorator(string decoratorName)
		{
			// Returns null until Decorators has been read at least once.
			return (decorators != null) ? FindDecorator(decorators, decoratorName) : null;
		}
		#endregion
		#region OnResize
		/// <summary>
		/// Default size for shape used when dragged onto the surface.
		/// </summary>
		/// <param name="size">Default size.</param>
		public override SizeD DefaultSize
		{
			get
			{
				// Width 0.3 by height 0.5 in diagram units, a small upright marker sized for the
				// merge image.
				return new SizeD(0.3, 0.5);
			}
		}

		#endregion
		#region InitializeResources
		/// <summary>
		/// Initializes resources associated with this shape.
		/// </summary>
		/// <param name="classStyleSet">StyleSet to override.</param>
		protected override void InitializeResources(StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			PenSettings penSettings = new PenSettings();
			// The white outline and white fill make the shape's frame blend into a white diagram
			// background, so mostly the image shows.
			penSettings.Color = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.White);
			classStyleSet.OverridePen(DiagramPens.ShapeOutline, penSettings);
			BrushSettings brushSettings = new BrushSettings();
			brushSettings.Color = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.White);
			classStyleSet.OverrideBrush(DiagramBrushes.ShapeBackground, brushSettings);
		}
		/// <summary>
		/// Image to draw for this instance of shape.
		/// </summary>
		/// <value>Returns image to draw for this shape.</value>
		protected override System.Drawing.Image Image
		{
			get
			{
				ResourceManager resourceManager = global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel.SingletonResourceManager;
				// The image is looked up in the resources on every read and is not cached here, so
				// any caching depends on ImageHelper.
				return ImageHelper.GetImage(resourceManager.GetObject("MergeBranchShapeImage"));
			}
		}
		#endregion
	}
}
