namespace dratenix.Dsl
{
	partial class PersistentRootObjectShape
	{
		#region Constructor, domain properties, ElementGroupPrototype, and other overrides

		/// <summary>
		/// Initializes a new instance of <see cref="PersistentRootObjectShape"/>.
		/// </summary>
		/// <param name="store">The <see cref="Microsoft.VisualStudio.Modeling.Store"/> in which the new instance is to be created.</param>
		/// <param name="propertyAssignments">A list of domain property id/value pairs to set once the element is created.</param>
		public PersistentRootObjectShape(Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartitionForClass(PersistentRootObjectShape.DomainClassId) : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="PersistentRootObjectShape"/>.
		/// </summary>
		/// <param name="partition">The <see cref="Microsoft.VisualStudio.Modeling.Partition"/> in which the new instance is to be created.</param>
		/// <param name="propertyAssignments">A list of domain property id/value pairs to set once the element is created.</param>
		public PersistentRootObjectShape(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>
		/// The domain class ID that uniquely identifies this class.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xbe68d3e7, 0xb4f1, 0x4f38, 0x99, 0xc9, 0xf0, 0x93, 0x01, 0x50, 0x1a, 0x79);

		/// <summary>
		/// Shared by every shape of this type. It is built on first access and then reused, so
		/// style changes made in InitializeResources apply to all instances at once.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		/// <summary>
		/// The <see cref="Microsoft.VisualStudio.Modeling.Diagrams.StyleSet"/> for this type.
		/// </summary>
		protected override Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				if (classStyleSet == null)
				{
					// CreateClassStyleSet runs InitializeResources below. That method only runs
					// once per type, not once per shape.
					classStyleSet = this.CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}

		#endregion
		
		#region Fields and decoration

		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;

		/// <summary>
		/// Returns a list of <see cref="Microsoft.VisualStudio.Modeling.Diagrams.ShapeField"/>s supported by
		/// this shape.
		/// </summary>
		public override global::System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				if (shapeFields == null)
				{
					// CreateShapeFields calls InitializeShapeFields. The list is static, so every
					// instance draws from the same field objects, and per-shape state must not be
					// kept on a field.
					shapeFields = base.CreateShapeFields();
				}
				return shapeFields;
			}
		}

		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;
		/// <summary>
		/// Gets a list of <see cref="Microsoft.VisualStudio.Modeling.Diagrams.Decorator"/> instances 
		/// for this shape.
		/// </summary>
		public override global::System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					// CreateDecorators calls InitializeDecorators, which looks up fields by name
					// in ShapeFields. Those names must stay in step with the ones added in
					// InitializeShapeFields.
					decorators = base.CreateDecorators();
					
					// Raise an event based on the decorators collection being initialized so
					// events can be added and users can update the default decorator list.
					global::System.EventHandler handler = DecoratorsInitialized;
					// Handlers fire only when the shared list is first built. A handler subscribed
					// after that is never called, so subscribe before any shape of this type is
					// drawn.
					if (handler != null)
					{
						handler(this, global::System.EventArgs.Empty);
					}
				}
				return decorators;
			}
		}

		/// <summary>
		/// Invoked once all <see cref="Microsoft.VisualStudio.Modeling.Diagrams.Decorator">Decorators</see> have been initialized. The <see cref="Microsoft.VisualStudio.Modeling.Diagrams.Decorator">Decorators</see> 
		/// for a <see cref="Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement"/> type is shared for all Diagrams.
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized;

		/// <summary>
		/// Find a <see cref="Microsoft.VisualStudio.Modeling.Diagrams.Decorator"/> by name.
		/// <param name="decoratorName">Name of the <see cref="Microsoft.VisualStudio.Modeling.Diagrams.Decorator"/> to find</param>
		/// </summary>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindPersistentRootObjectShapeDecorator(string decoratorName)
		{
			// Returns null until some instance has read Decorators. Before that the static list
			// does not exist, even though the type is loaded.
			return (decorators == null ? null : global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName));
		}

		/// <summary>
		/// Called once initialization of the <see cref="Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement"/> is complete
		/// and we've entered an editable transaction.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();
			// Reading Decorators here also builds the shared list if no shape has done so yet.
			// Only decorators that need a host shape get one configured.
			foreach (Microsoft.VisualStudio.Modeling.Diagrams.Decorator d in this.Decorators)
			{
				if (d.RequiresHost)
				{
					d.ConfigureHostShape(this);
				}
			}
		}

		/// <summary>
		/// The default size of the <see cref="Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement"/>.
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD DefaultSize
		{
			get
			{
				// Diagram coordinates are in inches, so a new shape starts at 1.5 by 0.5 inches
				// before auto-sizing grows it.
				const double DefaultWidth = 1.5;
				const double DefaultHeight = 0.5;
				return new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(
					DefaultWidth,
					DefaultHeight);
			}
		}

		/// <summary>
		/// Determine the StyleSet resources for this shape.
		/// </summary>
		/// <param name="classStyleSet">The StyleSet that becomes associated with the DiagramClientView when the Shaped is loaded.</param>
		protected override void InitializeResources(Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings penSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings();
			penSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Gray);
			// The width is in world units (inches), giving a thin gray outline at any zoom.
			penSettings.Width = .025F;
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ShapeOutline, penSettings);

			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings background = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			background.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.DarkBlue);
			classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ShapeBackground, background);
			
			global::Microsoft.VisualStudio.Modeling.Diagrams.FontSettings fontSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.FontSettings();
			fontSettings.Style = global::System.Drawing.FontStyle.Bold;
			
			// A size of 1/9 of an inch is 8 points (8 / 72 ≈ 0.1111).
			fontSettings.Size = 0.11111111f;
			
			// This resource id must match the DefaultFontId set on the name field. If they differ,
			// the field falls back to the default shape font.
			classStyleSet.AddFont(
				new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId(string.Empty, "FontRole:PersistentRootObjectShape/Query"), 
				global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramFonts.ShapeText, 
				fontSettings);
		}

		/// <summary>
		/// Specifies whether the shape has a background gradient.
		/// </summary>
		public override bool HasBackgroundGradient
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// The class of the gradient.
		/// </summary>
		public override global::System.Drawing.Drawing2D.LinearGradientMode BackgroundGradientMode
		{
			get 
			{
				return global::System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			}
		}

		/// <summary>
		/// The style of the border (rectangular, rounded, elliptical, etc.).
		/// For this shape it's specified at design time.
		/// </summary>
		public override Microsoft.VisualStudio.Modeling.Diagrams.ShapeGeometry ShapeGeometry
		{
			get
			{
				return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeGeometries.RoundedRectangle;
			}
		}

		/// <summary>
		/// Initializes the fields that makeup the shape.
		/// </summary>
		protected override void InitializeShapeFields(global::System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			// Text shape field that displays the name of the element 
			Microsoft.VisualStudio.Modeling.Diagrams.TextField field = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("Name");
			field.DefaultText = global::dratenix.Dsl.dratenixDomainModel.SingletonResourceManager.GetString("PersistentRootObjectNameTextTemplate");
			field.DefaultFocusable = true;
			field.DefaultAutoSize = true;
			field.AnchoringBehavior.MinimumHeightInLines = 1.0;
			field.AnchoringBehavior.MinimumWidthInCharacters = 1.0;
			// The field is marked invisible to accessibility clients.
			field.DefaultAccessibleState = System.Windows.Forms.AccessibleStates.Invisible;
			field.DefaultFontId = new Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId(string.Empty, "FontRole:PersistentRootObjectShape/Query");
			shapeFields.Add(field);

			// The name "Collapse Toggle" is looked up in InitializeDecorators, and that lookup
			// casts the result to ToggleButtonField. The field must therefore stay a
			// ChevronButtonField or another ToggleButtonField.
			global::Microsoft.VisualStudio.Modeling.Diagrams.ChevronButtonField cb = new global::Microsoft.VisualStudio.Modeling.Diagrams.ChevronButtonField("Collapse Toggle");
			// The button is neither selectable nor focusable, so clicking it toggles the shape
			// without taking selection away from the shape.
			cb.DefaultSelectable = false;
			cb.DefaultFocusable = false;
			shapeFields.Add(cb);
		}
		/// <summary>
		/// Initialize the <see cref="Microsoft.VisualStudio.Modeling.Diagrams.Decorator"/> array.
		/// </summary>
		/// <param name="shapeFields"><see cref="Microsoft.VisualStudio.Modeling.Diagrams.ShapeField"/>s that comprise this shape</param>
		/// <param name="decorators">The default <see cref="Microsoft.VisualStudio.Modeling.Diagrams.Decorator"/> list.</param>
		protected override void InitializeDecorators(global::System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, global::System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField nameTextField = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "Name");
			// PointD.Empty means no offset from the inner top-centre anchor.
			Microsoft.VisualStudio.Modeling.Diagrams.Decorator nameDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(nameTextField, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopCenter, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(nameDecorator);
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField buttonShapeField = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "Collapse Toggle");
			// The cast throws InvalidCastException if the field found is not a ToggleButtonField.
			// It yields null if no field has that name.
			Microsoft.VisualStudio.Modeling.Diagrams.Decorator chevronButton = new global::Microsoft.VisualStudio.Modeling.Diagrams.ExpandCollapseDecorator(this.Store, (Microsoft.VisualStudio.Modeling.Diagrams.ToggleButtonField) buttonShapeField,global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopRight, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(chevronButton);
		}

		/// <summary>
		/// Called after this shape is resized or moved. All shapes whose sizes are changed or whose pins are repositioned
		/// as a result of this resize will be fixed up already.
		/// </summary>
		/// <param name="fixupState">A flag determining the nature of the resize, which in turn determines whether or not new elements will be created.</param>
		/// <param name="iteration">The current iteration number during bounds fixup. You can tell the user that resize events are getting out of control (i.e: during development) if this number is high.</param>
		/// <param name="createdDuringViewFixup">Returns true for a shape during bounds fixup that was created as a result of a resize in the same fixup execution. Can be used to prevent out of control resize as a result of new elements also modifying the view.</param>
		public override void OnBoundsFixup(Microsoft.VisualStudio.Modeling.Diagrams.BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
		{
			base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);
			
			// Host shapes are repositioned only on the first fixup pass. Repeating it on later
			// passes would trigger further bounds changes and more iterations.
			if (iteration == 0)
			{
				foreach (Microsoft.VisualStudio.Modeling.Diagrams.Decorator d in this.Decorators)
				{
					if (d.RequiresHost)
					{
						d.RepositionHostShape(d.GetHostShape(this));
					}
				}
			}
		}
		#endregion

	}
}
