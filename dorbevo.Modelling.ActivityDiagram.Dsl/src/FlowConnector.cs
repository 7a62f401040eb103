namespace dorbevo.Modelling.ActivityDiagram
{
	
	/// <summary>
	/// There is no documentation for this type.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwnerAttribute(typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel))]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ActivityDiagram.FlowConnector.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("a9f72027-f97a-41d7-902d-69b63afcdcd8")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ActivityDiagram.FlowConnector.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class FlowConnector : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		#region Constructor, domain class Id
	
		/// <summary>
		/// Domain class Id for FlowConnector.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0xa9f72027, 0xf97a, 0x41d7, 0x90, 0x2d, 0x69, 0xb6, 0x3a, 0xfc, 0xdc, 0xd8);
		/// <summary>
		/// FlowConnector domain class constructor.  This form takes the store that this element is to be in.
		/// </summary>
		/// <param name="store">A <see cref="global::Microsoft.VisualStudio.Modeling.Store">Store</see> where the new element is to be created.</param>
		/// <param name="propertyAssignments">An array of <see cref="global::Microsoft.VisualStudio.Modeling.PropertyAssignment">PropertyAssignment</see> used for initializing added properties.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Generated code.")]
		public FlowConnector(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: 
				this((store == null) ? null : store.DefaultPartitionForClass(FlowConnector.DomainClassId), propertyAssignments)
		{
		}
		/// <summary>
		/// FlowConnector domain class constructor.  This form takes the partition that this element is to be in.
		/// </summary>
		/// <param name="partition">A <see cref="global::Microsoft.VisualStudio.Modeling.Partition">Partition</see> where the new element is to be created.</param>
		/// <param name="propertyAssignments">An array of <see cref="global::Microsoft.VisualStudio.Modeling.PropertyAssignment">PropertyAssignment</see> used for initializing added properties.</param>
		public FlowConnector(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: 
				base(partition, propertyAssignments)
		{
		}
		#endregion
		#region FxCop compliance
		/// <summary>
		/// Static constructor that allows us to mark this class
		/// as BeforeFieldInit.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Generated code.")]
		static FlowConnector()
		{
		}
		#endregion
		#region Visual element and decorator dynamic initializers
		/// <summary>
		/// ClassStyleSet override which allows us to add a DynamicStyle property.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		/// <summary>
		/// ClassStyleSet override which allows us to add a DynamicStyle property.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			// The style set is static and shared by all FlowConnector instances, so
			// InitializeResources runs once per type, not once per shape.
			get
			{
				return classStyleSet ?? (classStyleSet = this.CreateClassStyleSet());
			}
		}
		/// <summary>
		/// Defines an object that will have a dynamically initialized
		/// list of shape fields. For more information see
		/// BaseType.ShapeFields.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		/// <summary>
		/// ShapeFields override.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				// The fields list is shared by every FlowConnector; two threads racing here may
				// each build one, and only the last one is kept.
				return shapeFields ?? (shapeFields = base.CreateShapeFields());
			}
		}
		/// <summary>
		/// Defines an object that will have a dynamically initialized
		/// list of decorators. For more information see
		/// BaseType.Decorators.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;
		/// <summary>
		/// The handler list is static, so handlers outlive individual stores unless they are
		/// removed.
		/// </summary>
		private static global::System.EventHandler decoratorsInitialized;
		/// <summary>
		/// Use this event to subscribe to the decorator's initialized event. Doing so will ensure
		/// unsubscribing is done properly when the store is disposed. For more information on the
		/// Decorator.Initialized event, see 
		/// ModelElement.Initialize, BaseType.Initialize, 
		/// and Decorator.Initialize.
		/// <para/>
		/// Refer to the help topics for the above methods for a general discussion on initialization vs 
		/// Initialized.
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized
		{
			// This is a lock-free add: it keeps retrying the swap until the field still holds the
			// list the new one was built from.
			add
			{
				global::System.EventHandler eventHandler = FlowConnector.decoratorsInitialized;
				global::System.EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					global::System.EventHandler value2 = (global::System.EventHandler)global::System.Delegate.Combine(eventHandler2, value);
					eventHandler = global::System.Threading.Interlocked.CompareExchange<global::System.EventHandler>(ref FlowConnector.decoratorsInitialized, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			// Removal uses the same compare-and-swap retry, so a concurrent add or remove is not
			// overwritten.
			remove
			{
				global::System.EventHandler eventHandler = FlowConnector.decoratorsInitialized;
				global::System.EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					global::System.EventHandler value2 = (global::System.EventHandler)global::System.Delegate.Remove(eventHandler2, value);
					eventHandler = global::System.Threading.Interlocked.CompareExchange<global::System.EventHandler>(ref FlowConnector.decoratorsInitialized, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}
		/// <summary>
		/// Decorator initialization override.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				if (FlowConnector.decorators == null)
				{
					FlowConnector.decorators = base.CreateDecorators();
					if (FlowConnector.decoratorsInitialized != null)
					{
						// The event is raised only when the list is first created and before it is
						// returned, so late subscribers miss it.
						FlowConnector.decoratorsInitialized(this, global::System.EventArgs.Empty);
					}
				}
				return FlowConnector.decorators;
			}
		}
		/// <summary>
		/// This method helps you to find an already initialized decorator through its name. This is preferred
		/// over simply looking throug hthe decorators yourself as the ActivityDomainModel may already be subscribed
		/// to the decorator's initialized event. We do not allow initialization on a decorator more than once.
		/// </summary>
		/// <param name="decoratorName">The specified decorator name to look for.</param>
		/// <returns>Returns the initialized decorator or null if the decorator has not yet been initialized.</returns>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindFlowConnectorDecorator(string decoratorName)
		{
			// Before any instance has read Decorators this returns null rather than building the
			// list.
			if (FlowConnector.decorators != null)
			{
				return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(FlowConnector.decorators, decoratorName);
			}
			return null;
		}
		/// <summary>
		/// On initialize, we configure this shape as the host of every decorator that requires one.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Generated code.")]
		public override void OnInitialize()
		{
			// Decorators are per type, but host configuration runs for every instance so that each
			// connector hosts its own decorators.
			base.OnInitialize();
			foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in this.Decorators)
			{
				if (decorator.RequiresHost)
				{
					// Only decorators that ask for a host are bound; the others are drawn without
					// being attached to this shape.
					decorator.ConfigureHostShape(this);
				}
			}
		}
		/// <summary>
		/// Called when the class StyleSet has been initialized.  This is invoked so that 
		/// customizer code can override any style properties it wants by pen and brush name by calling 
		/// OverridePen and OverrideBrush.  After this method returns ResourceManager will be called 
		/// to resolve named resources passed to OverridePen and OverrideBrush.
		/// </summary>
		/// <param name="classStyleSet">StyleSet to override pens and brushes for, before they are resolved.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Generated code.")]
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings penSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings();
			// Navy is shared by the line and its end decorator; unlike CommentConnector, the line
			// keeps the default solid dash style.
			penSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Navy);
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLineDecorator, penSettings);
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLine, penSettings);
			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings brushSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			brushSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Navy);
			classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ConnectionLineDecorator, brushSettings);
		}
		/// <summary>
		/// This gets called when the shape gets initialized.
		/// </summary>
		/// <param name="shapeFields">This is a collection of fields for the shape, the ShapeFields property.</param>
		protected override void InitializeShapeFields(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			// No fields are added here; the text field below is created in InitializeDecorators
			// and reaches the shape only through its decorator.
			base.InitializeShapeFields(shapeFields);
		}
		/// <summary>
		/// This gets called when the shape gets initialized.
		/// </summary>
		/// <param name="shapeFields">This is a collection of fields for the shape, the ShapeFields property.</param>
		/// <param name="decorators">Any decorators that you add to this collection will be automatically added to the shape </param>
		protected override void InitializeDecorators(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			global::System.Resources.ResourceManager resources = global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel.SingletonResourceManager;
			// The field name is the key that connector label handling uses to locate this field,
			// so renaming it detaches the label.
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField textField = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("6OB4N1dT8");
			textField.DefaultFocusable = true;
			// With auto size on and a minimum of one line by one character, the label shrinks to
			// its text but never collapses to zero size when the text is empty.
			textField.DefaultAutoSize = true;
			textField.AnchoringBehavior.MinimumHeightInLines = 1;
			textField.AnchoringBehavior.MinimumWidthInCharacters = 1;
			((global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField)textField).DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			// Default label text comes from the domain model resources; if the key is absent,
			// GetString returns null and the label starts empty.
			textField.DefaultText = resources.GetString("C44c60");
			// The label sits at the top of the source end, with a zero offset from that anchor.
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecorator(textField, global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecoratorPosition.SourceTop, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(decorator);
		}
		/// <summary>
		/// InitializeInstanceResources is invoked before ResourceManager begins resolving local 
		/// resource references for this instance.
		/// </summary>
		protected override void InitializeInstanceResources()
		{
			base.InitializeInstanceResources();
			// A null line decorator leaves the source end without any mark, so only the target end
			// shows an arrow.
			global::Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator line = null;
			// Margins are in diagram units (inches); 0.1 keeps labels a tenth of an inch away from
			// the line at the ends and in the middle.
			global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD beginEndLinkLabelMargin = new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(0.1d, 0.1d);
			global::Microsoft.VisualStudio.Modeling.Diagrams.DecoratorEmptyArrow endShape = global::Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator.DecoratorEmptyArrow;
			global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD centerLinkLabelMargin = new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(0.1d, 0.1d);
			// With this set to false, the base class is not allowed to substitute its line-down
			// form of the decorator.
			bool canUseLineDown = false;
			base.SetDecorators(line, beginEndLinkLabelMargin, endShape, centerLinkLabelMargin, canUseLineDown);
		}
		#endregion
	}
}
