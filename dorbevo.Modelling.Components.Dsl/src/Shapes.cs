namespace dorbevo.Modelling.Components
{
	#region Shape classes

	/// <summary>
	/// There are no comments for dorbevo.Modelling.Components.CommentBoxShape in the schema.
	/// </summary>
	[global::System.CLSCompliant(true)]
	public class CommentBoxShape : global::dorbevo.Modelling.Components.CommentBoxShapeBase
	{
		/// <summary>
		/// Called when default decorators are being initialized for the shape. Override
		/// to initialize custom decorator setup.
		/// </summary>
		/// <param name="shapeFields">shapeFields</param>
		/// <param name="decorators">decorators</param>
		protected override void InitializeDecorators(System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField textField;
			// The cast assumes the base class registered a text field named "Text"; a missing
			// field gives null and the next line throws, and a field of another type makes the
			// cast throw.
			textField = (global::Microsoft.VisualStudio.Modeling.Diagrams.TextField)global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "Text");
			// Auto-size is off so the field takes its size from the anchors below rather than from
			// its text, which lets the text fill the box.
			textField.DefaultAutoSize = false;
			textField.DefaultMultipleLine = true;
			// Anchors set by the base class are cleared first so that only the four edge anchors
			// below apply.
			textField.AnchoringBehavior.Clear();
			// Each edge is anchored to the matching shape edge with a 0.01 offset, so the text
			// keeps a thin margin on all sides as the box is resized.
			textField.AnchoringBehavior.SetLeftAnchor(Microsoft.VisualStudio.Modeling.Diagrams.AnchoringBehavior.Edge.Left, 0.01);
			textField.AnchoringBehavior.SetRightAnchor(Microsoft.VisualStudio.Modeling.Diagrams.AnchoringBehavior.Edge.Right, 0.01);
			textField.AnchoringBehavior.SetTopAnchor(Microsoft.VisualStudio.Modeling.Diagrams.AnchoringBehavior.Edge.Top, 0.01);
			textField.AnchoringBehavior.SetBottomAnchor(Microsoft.VisualStudio.Modeling.Diagrams.AnchoringBehavior.Edge.Bottom, 0.01);
		}

		/// <summary>
		/// Creates a new comment box shape in the default partition of the given store.
		/// </summary>
		public CommentBoxShape(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartitionForClass(CommentBoxShapeBase.DomainClassId) : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Creates a new comment box shape in the given partition.
		/// </summary>
		public CommentBoxShape(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
	}

	/// <summary>
	/// There are no comments for dorbevo.Modelling.Components.ComponentShape in the schema.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("057e898d-a711-4dbb-99b3-1133d1ec4bd2")]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel))]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.Components.ComponentShape.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.Components.ComponentShape.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	public class ComponentShape : global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape
	{
		#region Constructor, domain class Id
		/// <summary>
		/// ComponentShape domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x057e898d, 0xa711, 0x4dbb, 0x99, 0xb3, 0x11, 0x33, 0xd1, 0xec, 0x4b, 0xd2);

		/// <summary>
		/// This method allows a new instance of the presentation element to be
		/// created in a state that is not yet connected to an underlying model
		/// element.
		/// This constructor is usually called by the shape map as part of the generated
		/// code. However, there are some cases in which you may wish to call this directly.
		/// For example, if you are overriding OnDoubleClick() on a shape, you may want
		/// to call this constructor in order to create a link. In that case, you might use
		/// code such as the following:
		///    Store store = Store; // or from somewhere else
		///    using (Transaction t = store.TransactionManager.BeginTransaction("Create link"))
		///    {
		///        MyLinkShape newShape = new MyLinkShape(store);
		///        newShape.FromShape = sourceShape;
		///        newShape.ToShape = targetShape;
		///        this.NestedChildShapes.Add(newShape);
		///        t.Commit();
		///    }
		/// </summary>
		public ComponentShape(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartitionForClass(ComponentShape.DomainClassId) : null), propertyAssignments)
		{
		}

		/// <summary>
		/// This method allows a new instance of the presentation element to be created
		/// in a state that is not yet connected to an underlying model element.
		/// This constructor is usually called by the shape map as part of the generated
		/// code. However, there are some cases in which you may wish to call this directly.
		/// For example, if you are overriding OnDoubleClick() on a shape, you may want
		/// to call this constructor in order to create a link. In that case, you might use
		/// code such as the following:
		///    Store store = Store; // or from somewhere else
		///    using (Transaction t = store.TransactionManager.BeginTransaction("Create link"))
		///    {
		///        MyLinkShape newShape = new MyLinkShape(store);
		///        newShape.FromShape = sourceShape;
		///        newShape.ToShape = targetShape;
		///        this.NestedChildShapes.Add(newShape);
		///        t.Commit();
		///    }
		/// </summary>
		public ComponentShape(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region BoundsRules
		/// <summary>
		/// Standard BoundsRules override.
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.BoundsRules BoundsRules
		{
			get
			{
				// A new bounds rule object is returned on every read; the rule that constrains
				// resizing lives in ComponentShapeBoundsRule.
				return new global::dorbevo.Modelling.Components.ComponentShapeBoundsRule();
			}
		}
		#endregion
		#region Styles and other fields preparation
		/// <summary>
		/// Standard ClassStyleSet override.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				// The style set is created once and cached in a static field, so every
				// ComponentShape instance shares the same brushes and pens, including the
				// background brush set in InitializeResources.
				global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet retVal = ComponentShape.classStyleSet;
				// The null check is not locked; two threads reaching it at once could each build a
				// style set, and the last one stored wins.
				if (retVal == null)
				{
					retVal = this.CreateClassStyleSet();
					ComponentShape.classStyleSet = retVal;
				}
				return retVal;
			}
		}
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		#endregion
		#region ShapeFields handling
		/// <summary>
		/// Standard ShapeFields override.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				// Shape fields are built once per type and shared by all instances; changes to the
				// list therefore affect every ComponentShape.
				global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> retVal = ComponentShape.shapeFields;
				if (retVal == null)
				{
					retVal = base.CreateShapeFields();
					ComponentShape.shapeFields = retVal;
				}
				return retVal;
			}
		}
		private static System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		#endregion
		#region Decorators handling
		/// <summary>
		/// This event is raised after the decorators are created.
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized;

		/// <summary>
		/// Standard Decorators override.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				// Decorators are built once per type and cached statically, like the shape fields.
				global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> retVal = ComponentShape.decorators;
				if (retVal == null)
				{
					retVal = base.CreateDecorators();
					ComponentShape.decorators = retVal;
					// The event fires only the first time the list is built; a handler added
					// afterwards never sees it.
					global::System.EventHandler handler = ComponentShape.DecoratorsInitialized;
					if (handler != null)
					{
						handler(this, global::System.EventArgs.Empty);
					}
				}
				return retVal;
			}
		}
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;

		/// <summary>
		/// Finds a Component shape Decorator by name.
		/// </summary>
		/// <param name="decoratorName">Name of the Decorator.</param>
		/// <returns>The Decorator with the given name, or <see langword="null"/>.</returns>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindComponentShapeDecorator(string decoratorName)
		{
			// Returns null until some instance has read Decorators, since the static list is built
			// only then.
			if (ComponentShape.decorators != null)
			{
				return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(ComponentShape.decorators, decoratorName);
			}
			return null;
		}
		#endregion
		#region Other methods
		/// <summary>
		/// Standard OnInitialize override.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();
			global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators = this.Decorators;
			// Initialize decorators that require having their host shape configured
			foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in decorators)
			{
				// Decorators that need a host shape are attached here, after the base has set up
				// the shape; decorators without that need are shared as they are.
				if (decorator.RequiresHost)
				{
					decorator.ConfigureHostShape(this);
				}
			}
		}

		/// <summary>
		/// Standard DefaultSize override.
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD DefaultSize
		{
			get
			{
				// Default size is 1.5 wide by 0.5 high in diagram units, which gives a box three
				// times as wide as it is tall.
				const double width = 1.5;
				const double height = 0.5;
				return new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(width, height);
			}
		}
		#endregion
#line hidden
		#region Customize Resources
		/// <summary>
		/// Initializes default settings of brushes, pens, etc for this shape type.
		/// </summary>
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings brushSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			// The light steel blue background is the base colour of the horizontal gradient turned
			// on below.
			brushSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.LightSteelBlue);
			classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ShapeBackground, brushSettings);
		}

		/// <summary>
		/// Customize whether this shape uses a background gradient.
		/// </summary>
		public override bool HasBackgroundGradient
		{
			get
			{
				// Turns the gradient on for every ComponentShape; the gradient runs left to right
				// as set in BackgroundGradientMode.
				return true;
			}
		}

		/// <summary>
		/// Customize BackgroundGradientMode for this shape.
		/// </summary>
		public override global::System.Drawing.Drawing2D.LinearGradientMode BackgroundGradientMode
		{
			get
			{
				return global::System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			}
		}
#line default
#line hidden
		#endregion
		#region Customize Fields
		/// <summary>
		/// Called when default shape fields are being initialized for the shape. Override
		/// to initialize custom settings.
		/// </summary>
		/// <param name="shapeFields">shapeFields</param>
		protected override void InitializeShapeFields(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			// Create and add a text field to display the name
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField nameField = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("Component.Name");
			// The default text comes from the domain model resources under this key, so a missing
			// resource string leaves the label without default text.
			nameField.DefaultText = global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel.SingletonResourceManager.GetString("ComponentShapeNameDefaultText");
			nameField.DefaultFocusable = true;
			// Auto-size lets the label grow with the name, but never below one line high and one
			// character wide.
			nameField.DefaultAutoSize = true;
			nameField.AnchoringBehavior.MinimumHeightInLines = 1;
			nameField.AnchoringBehavior.MinimumWidthInCharacters = 1;
			// The label is marked invisible to accessibility clients.
			nameField.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			shapeFields.Add(nameField);
		}
		#endregion
		#region Customize Decorators

		/// <summary>
		/// Called when default decorators are being initialized for the shape. Override
		/// to initialize custom decorator setup.
		/// </summary>
		/// <param name="shapeFields">shapeFields</param>
		/// <param name="decorators">decorators</param>
		protected override void InitializeDecorators(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);

			// Create and add a decorator to display the Name field
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField nameField = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "Component.Name");
			// The label sits at the inner top centre with no offset, so it stays across the top of
			// the box when the shape is resized.
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator nameDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(nameField, Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopCenter, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(nameDecorator);
		}
#line hidden
		#endregion
		#region Customize Misc

		/// <summary>
		/// Standard OnBoundsFixup method.
		/// </summary>
		/// <param name="fixupState">BoundsFixupState</param>
		/// <param name="iteration">Iteration</param>
		/// <param name="createdDuringViewFixup">CreatedDuringViewFixup</param>
		public override void OnBoundsFixup(global::Microsoft.VisualStudio.Modeling.Diagrams.BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
		{
			base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);

			// Decorators are repositioned only on the first fixup pass, so later passes in the
			// same fixup do not move them again.
			if (iteration == 0)
			{
				// Make sure that any decorators with custom reposition layout logic
				// get a chance to do any repositioning whenever the shape's bounds
				// are updated.
				foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in this.Decorators)
				{
					if (decorator.RequiresHost)
					{
						// Only decorators that need a host shape are moved, and each is moved
						// relative to the host it reports for this shape.
						decorator.RepositionHostShape(decorator.GetHostShape(this));
					}
				}
			}
		}
#line default
#line hidden
		#endregion
	}
	#endregion
}
