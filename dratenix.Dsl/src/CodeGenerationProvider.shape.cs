namespace dratenix.Dsl
{
	#region CommentConnector class

	/// <summary>
	/// Comment connector.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource(@"dratenix.Dsl.CommentConnector.Description", typeof(dratenix.Dsl.dratenixDomainModel), @"dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource(@"dratenix.Dsl.CommentConnector.DisplayName", typeof(dratenix.Dsl.dratenixDomainModel), @"dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(dratenixDomainModel))]
	[Microsoft.VisualStudio.Modeling.DomainObjectId("c7051f08-3285-418c-8015-0e81f50c5d74")]
	public class CommentConnector : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		#region Constructor, domain class Id

		/// <summary>
		/// CommentConnector domain class Id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0xc7051f08, 0x3285, 0x418c, 0x80, 0x15, 0x0e, 0x81, 0xf5, 0x0c, 0x5d, 0x74);

		/// <summary>
		/// CommentConnector Constructor
		/// </summary>
		/// <param name="store">Store where instance is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once instance is created.</param>
		public CommentConnector(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null) ? null : store.DefaultPartitionForClass(CommentConnector.DomainClassId), propertyAssignments)
		{
		}

		/// <summary>
		/// CommentConnector Constructor
		/// </summary>
		/// <param name="partition">Partition where instance is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once instance is created.</param>
		public CommentConnector(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion

		#region ClassStyleSet handling

		/// <summary>
		/// Class-level StyleSet override.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;

		/// <summary>
		/// Class-level StyleSet override.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				// The style set is cached in a static field, so every CommentConnector shares one
				// set and CreateClassStyleSet runs once per process; the lazy assignment is not
				// locked, so two threads reading at once could each build a set and the last write
				// wins.
				return classStyleSet ?? (classStyleSet = this.CreateClassStyleSet());
			}
		}

		#endregion

		#region ShapeField handling

		/// <summary>
		/// Instance-level ShapeField override.
		/// </summary>
		/// <remarks>NoCompatibility</remarks>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				// Shape fields are likewise shared by all instances through a static list built on
				// first read; any change to that list affects every CommentConnector.
				return shapeFields ?? (shapeFields = this.CreateShapeFields());
			}
		}

		/// <summary>
		/// Class-level ShapeField override.
		/// </summary>
		private static global::System.Collections.Generic.List<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;

		#endregion

		#region Decorator handling

		/// <summary>
		/// An EventHandler to notify when the Decorators array is initialized.
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized;

		/// <summary>
		/// Instance-level Decorators override.
		/// </summary>
		/// <remarks>NoCompatibility</remarks>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				// Decorators are built once for the whole class, and DecoratorsInitialized fires
				// only on that first build, so a handler attached afterwards never sees it.
				if (CommentConnector.decorators == null)
				{
					CommentConnector.decorators = this.CreateDecorators();
					// Copying the event to a local before the null check keeps a handler removed
					// between the check and the call from causing a null invocation.
					global::System.EventHandler handler = CommentConnector.DecoratorsInitialized;
					if (handler != null)
					{
						handler(this, global::System.EventArgs.Empty);
					}
				}
				return CommentConnector.decorators;
			}
		}

		/// <summary>
		/// Class-level Decorators override.
		/// </summary>
		private static global::System.Collections.Generic.List<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;

		/// <summary>
		/// A way to find a decorator given its decorator name.
		/// </summary>
		/// <returns>The decorator or null if not found</returns>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindCommentConnectorDecorator(string decoratorName)
		{
			// Returns null until some instance has read Decorators, because the static list is
			// only filled lazily there; callers must not read null as "no such name" before that.
			if (CommentConnector.decorators == null)
				return null;
			return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(CommentConnector.decorators, decoratorName);
		}

		#endregion

		#region InitializeResources override

		/// <summary>
		/// InitializeResources method override to initialize class pen and brush array.
		/// </summary>
		/// <param name="classStyleSet">Store specific style set</param>
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			// Base resources are set first so the overrides below replace the defaults rather than
			// being replaced by them.
			base.InitializeResources(classStyleSet);
			global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings decoratorPen = new global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings();
			decoratorPen.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Brown);
			// The decorator pen is registered before its dash style changes; the end markers keep
			// a solid brown outline only if OverridePen keeps its own copy of the settings.
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLineDecorator, decoratorPen);
			// Dotted style applies to the line itself, marking comment links apart from the solid
			// containment links.
			decoratorPen.DashStyle = global::System.Drawing.Drawing2D.DashStyle.Dot;
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLine, decoratorPen);
			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings decoratorBrush = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			decoratorBrush.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Brown);
			classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ConnectionLineDecorator, decoratorBrush);
		}

		#endregion
		#region Routing properties
		/// <summary>
		/// Default value for RoutingStyle
		/// </summary>
		/// <remarks>NoCompatibility</remarks>
		[global::System.CLSCompliant(false)]
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.GraphObject.VGRoutingStyle DefaultRoutingStyle { get { return global::Microsoft.VisualStudio.Modeling.Diagrams.GraphObject.VGRoutingStyle.VGRouteStraight; } }
		#endregion
	}
	#endregion

	#region ContainmentConnector class

	/// <summary>
	/// Containment connector.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource(@"dratenix.Dsl.ContainmentConnector.Description", typeof(dratenix.Dsl.dratenixDomainModel), @"dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource(@"dratenix.Dsl.ContainmentConnector.DisplayName", typeof(dratenix.Dsl.dratenixDomainModel), @"dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(dratenixDomainModel))]
	[Microsoft.VisualStudio.Modeling.DomainObjectId("fe836b0e-946c-4de7-9e1a-532d192c5cd9")]
	public class ContainmentConnector : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		#region Constructor, domain class Id

		/// <summary>
		/// ContainmentConnector domain class Id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0xfe836b0e, 0x946c, 0x4de7, 0x9e, 0x1a, 0x53, 0x2d, 0x19, 0x2c, 0x5c, 0xd9);

		/// <summary>
		/// ContainmentConnector Constructor
		/// </summary>
		/// <param name="store">Store where instance is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once instance is created.</param>
		public ContainmentConnector(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null) ? null : store.DefaultPartitionForClass(ContainmentConnector.DomainClassId), propertyAssignments)
		{
		}

		/// <summary>
		/// ContainmentConnector Constructor
		/// </summary>
		/// <param name="partition">Partition where instance is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once instance is created.</param>
		public ContainmentConnector(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion

		#region ClassStyleSet handling

		/// <summary>
		/// Class-level StyleSet override.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;

		/// <summary>
		/// Class-level StyleSet override.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				return classStyleSet ?? (classStyleSet = this.CreateClassStyleSet());
			}
		}

		#endregion

		#region ShapeField handling

		/// <summary>
		/// Instance-level ShapeField override.
		/// </summary>
		/// <remarks>NoCompatibility</remarks>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				return shapeFields ?? (shapeFields = this.CreateShapeFields());
			}
		}

		/// <summary>
		/// Class-level ShapeField override.
		/// </summary>
		private static global::System.Collections.Generic.List<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;

		#endregion

		#region Decorator handling

		/// <summary>
		/// An EventHandler to notify when the Decorators array is initialized.
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized;

		/// <summary>
		/// Instance-level Decorators override.
		/// </summary>
		/// <remarks>NoCompatibility</remarks>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				// First read builds the class-wide decorator list and raises DecoratorsInitialized
				// once; later reads return the same list.
				if (ContainmentConnector.decorators == null)
				{
					ContainmentConnector.decorators = this.CreateDecorators();
					global::System.EventHandler handler = ContainmentConnector.DecoratorsInitialized;
					if (handler != null)
					{
						handler(this, global::System.EventArgs.Empty);
					}
				}
				return ContainmentConnector.decorators;
			}
		}

		/// <summary>
		/// Class-level Decorators override.
		/// </summary>
		private static global::System.Collections.Generic.List<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;

		/// <summary>
		/// A way to find a decorator given its decorator name.
		/// </summary>
		/// <returns>The decorator or null if not found</returns>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindContainmentConnectorDecorator(string decoratorName)
		{
			// Null is returned until Decorators has been read once and the static list exists.
			if (ContainmentConnector.decorators == null)
				return null;
			return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(ContainmentConnector.decorators, decoratorName);
		}

		/// <summary>
		/// OnInitialize method override to enable required decorators.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();
			// Reading Decorators here forces the shared list to exist before hosts are configured.
			global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators = this.Decorators;
			foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in decorators)
			{
				// Only decorators that need a host shape are attached to this connector; the
				// others draw without one.
				if (decorator.RequiresHost) decorator.ConfigureHostShape(this);
			}
		}

		#endregion

		#region InitializeResources override

		/// <summary>
		/// InitializeResources method override to initialize class pen and brush array.
		/// </summary>
		/// <param name="classStyleSet">Store specific style set</param>
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings decoratorPen = new global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings();
			decoratorPen.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.DarkBlue);
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLineDecorator, decoratorPen);
			// The same pen object serves both the line and its markers, so both are solid dark
			// blue.
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLine, decoratorPen);
			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings decoratorBrush = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			decoratorBrush.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.DarkBlue);
			classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ConnectionLineDecorator, decoratorBrush);
		}

		#endregion
		/// <summary>
		/// Called when shape is initialized.
		/// </summary>
		protected override void InitializeInstanceResources()
		{
			base.InitializeInstanceResources();
			// Initialize decorators
			global::Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator target = global::Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator.DecoratorFilledDiamond;
			// The filled diamond sits at the target end, 0.1 by 0.1 in diagram units.
			global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD targetSize = new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(0.1, 0.1);
			// No marker at the source end; the source size is passed but has nothing to size.
			global::Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator source = null;
			global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD sourceSize = new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(0.1, 0.1);
			// Width and height may scale separately, since the aspect ratio is not locked.
			bool lockAspectRatio = false;
			this.SetDecorators(target, targetSize, source, sourceSize, lockAspectRatio);

		}

		#region ShapeField and Decorator override methods
		/// <summary>
		/// InitializeShapeFields method override to initialize connector text fields.
		/// </summary>
		/// <param name="shapeFields">List of ShapeField structures</param>
		protected override void InitializeShapeFields(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
		}
		/// <summary>
		/// InitializeDecorators method override to create instances of connector decorators (texts, images, ...)
		/// and add them to the decorators list.
		/// </summary>
		/// <param name="shapeFields">List of ShapeField structures.</param>
		/// <param name="decorators">List of Decorator structures.</param>
		protected override void InitializeDecorators(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			{
				// Four text labels follow, two per end; each starts empty, grows with its text,
				// takes focus, and keeps at least one line and one character of room so it stays
				// clickable when empty.
				global::Microsoft.VisualStudio.Modeling.Diagrams.TextField shapeField = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField(dratenix.Dsl.Design.ContainmentConnector.DecoratorCardinality1SingularName);
				shapeField.DefaultText = "";
				shapeField.DefaultFocusable = true;
				shapeField.DefaultAutoSize = true;
				shapeField.AnchoringBehavior.MinimumHeightInLines = 1;
				shapeField.AnchoringBehavior.MinimumWidthInCharacters = 1;
				// Labels are hidden from accessibility clients by default.
				shapeField.DefaultAccessibleState = System.Windows.Forms.AccessibleStates.Invisible;
				// Placed below the line at the source end with no extra offset.
				global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecorator(shapeField, global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecoratorPosition.SourceBottom, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
				decorators.Add(decorator);
			}
			{
				global::Microsoft.VisualStudio.Modeling.Diagrams.TextField shapeField = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField(dratenix.Dsl.Design.ContainmentConnector.DecoratorCardinality0SingularName);
				shapeField.DefaultText = "";
				shapeField.DefaultFocusable = true;
				shapeField.DefaultAutoSize = true;
				shapeField.AnchoringBehavior.MinimumHeightInLines = 1;
				shapeField.AnchoringBehavior.MinimumWidthInCharacters = 1;
				shapeField.DefaultAccessibleState = System.Windows.Forms.AccessibleStates.Invisible;
				// Above the line at the source end, opposite the label before it.
				global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecorator(shapeField, global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecoratorPosition.SourceTop, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
				decorators.Add(decorator);
			}
			{
				global::Microsoft.VisualStudio.Modeling.Diagrams.TextField shapeField = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField(dratenix.Dsl.Design.ContainmentConnector.DecoratorRoleAMultiplicitySingularName);
				shapeField.DefaultText = "";
				shapeField.DefaultFocusable = true;
				shapeField.DefaultAutoSize = true;
				shapeField.AnchoringBehavior.MinimumHeightInLines = 1;
				shapeField.AnchoringBehavior.MinimumWidthInCharacters = 1;
				shapeField.DefaultAccessibleState = System.Windows.Forms.AccessibleStates.Invisible;
				// Below the line at the target end.
				global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecorator(shapeField, global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecoratorPosition.TargetBottom, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
				decorators.Add(decorator);
			}
			{
				global::Microsoft.VisualStudio.Modeling.Diagrams.TextField shapeField = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField(dratenix.Dsl.Design.ContainmentConnector.DecoratorRoleBMultiplicitySingularName);
				shapeField.DefaultText = "";
				shapeField.DefaultFocusable = true;
				shapeField.DefaultAutoSize = true;
				shapeField.AnchoringBehavior.MinimumHeightInLines = 1;
				shapeField.AnchoringBehavior.MinimumWidthInCharacters = 1;
				shapeField.DefaultAccessibleState = System.Windows.Forms.AccessibleStates.Invisible;
				// Above the line at the target end, completing the four corner positions.
				global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecorator(shapeField, global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecoratorPosition.TargetTop, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
				decorators.Add(decorator);
			}
		}
		#endregion
	}
	#endregion
}
