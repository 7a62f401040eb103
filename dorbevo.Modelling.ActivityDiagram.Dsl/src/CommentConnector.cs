namespace dorbevo.Modelling.ActivityDiagram
{
	
	/// <summary>
	/// There is no documentation for this type.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ActivityDiagram.CommentConnector.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ActivityDiagram.CommentConnector.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwnerAttribute(typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel))]
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("b6474c9e-2560-4ee4-94c2-6b9979b48396")]
	public class CommentConnector : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		#region Constructor, domain class Id
	
		/// <summary>
		/// Domain class Id for CommentConnector.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0xb6474c9e, 0x2560, 0x4ee4, 0x94, 0xc2, 0x6b, 0x99, 0x79, 0xb4, 0x83, 0x96);
		/// <summary>
		/// CommentConnector domain class constructor.  This form takes the store that this element is to be in.
		/// </summary>
		/// <param name="store">A <see cref="global::Microsoft.VisualStudio.Modeling.Store">Store</see> where the new element is to be created.</param>
		/// <param name="propertyAssignments">An array of <see cref="global::Microsoft.VisualStudio.Modeling.PropertyAssignment">PropertyAssignment</see> used for initializing added properties.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Generated code.")]
		public CommentConnector(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: 
				this((store == null) ? null : store.DefaultPartitionForClass(CommentConnector.DomainClassId), propertyAssignments)
		{
		}
		/// <summary>
		/// CommentConnector domain class constructor.  This form takes the partition that this element is to be in.
		/// </summary>
		/// <param name="partition">A <see cref="global::Microsoft.VisualStudio.Modeling.Partition">Partition</see> where the new element is to be created.</param>
		/// <param name="propertyAssignments">An array of <see cref="global::Microsoft.VisualStudio.Modeling.PropertyAssignment">PropertyAssignment</see> used for initializing added properties.</param>
		public CommentConnector(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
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
		static CommentConnector()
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
			// The style set is cached in a static field, so every CommentConnector on every
			// diagram shares one instance; InitializeResources runs only when the field is first
			// filled.
			get
			{
				// Two threads can both see null here and each build a set; the last write wins,
				// and the set built by the other thread is discarded.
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
				// Shape fields are built once per type and shared by all instances, so
				// per-instance changes to this list would affect every CommentConnector.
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
		/// The handler list is static, so a subscriber stays attached for the life of the process
		/// unless it removes itself.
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
			// This loop retries until no other thread has changed the handler list between the
			// read and the swap, so concurrent subscriptions are not lost.
			add
			{
				global::System.EventHandler eventHandler = CommentConnector.decoratorsInitialized;
				global::System.EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					// Combine with a null value returns the existing list unchanged, so adding
					// null is a no-op.
					global::System.EventHandler value2 = (global::System.EventHandler)global::System.Delegate.Combine(eventHandler2, value);
					// CompareExchange writes value2 only if the field still holds eventHandler2,
					// and it returns the value it actually found; a mismatch means another thread
					// won, so the loop runs again with that newer list.
					eventHandler = global::System.Threading.Interlocked.CompareExchange<global::System.EventHandler>(ref CommentConnector.decoratorsInitialized, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			// This mirrors add: Remove drops the last matching handler, and the compare-and-swap
			// loop keeps concurrent removals and additions from overwriting each other.
			remove
			{
				global::System.EventHandler eventHandler = CommentConnector.decoratorsInitialized;
				global::System.EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					global::System.EventHandler value2 = (global::System.EventHandler)global::System.Delegate.Remove(eventHandler2, value);
					eventHandler = global::System.Threading.Interlocked.CompareExchange<global::System.EventHandler>(ref CommentConnector.decoratorsInitialized, value2, eventHandler2);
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
				// The event is raised only on the call that first builds the list; handlers
				// subscribed after that point never see it.
				if (CommentConnector.decorators == null)
				{
					CommentConnector.decorators = base.CreateDecorators();
					if (CommentConnector.decoratorsInitialized != null)
					{
						// The event fires before the list is returned to the first caller, so
						// subscribers can adjust the decorators before any shape uses them.
						CommentConnector.decoratorsInitialized(this, global::System.EventArgs.Empty);
					}
				}
				return CommentConnector.decorators;
			}
		}
		/// <summary>
		/// This method helps you to find an already initialized decorator through its name. This is preferred
		/// over simply looking throug hthe decorators yourself as the ActivityDomainModel may already be subscribed
		/// to the decorator's initialized event. We do not allow initialization on a decorator more than once.
		/// </summary>
		/// <param name="decoratorName">The specified decorator name to look for.</param>
		/// <returns>Returns the initialized decorator or null if the decorator has not yet been initialized.</returns>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindCommentConnectorDecorator(string decoratorName)
		{
			// This returns null until some instance has read Decorators, even when a decorator
			// with that name will exist later.
			if (CommentConnector.decorators != null)
			{
				return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(CommentConnector.decorators, decoratorName);
			}
			return null;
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
			// The base call runs first so the pen and brush overrides below replace the defaults
			// it installs.
			base.InitializeResources(classStyleSet);
			global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings penSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings();
			// One PenSettings object serves both overrides; the gray color applies to the arrow
			// decorator and the line alike.
			penSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Gray);
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLineDecorator, penSettings);
			// The dot style is set only after the decorator pen has been registered, so only the
			// connection line itself is dotted. Moving this line above the first OverridePen would
			// also dot the end decorators.
			penSettings.DashStyle = global::System.Drawing.Drawing2D.DashStyle.Dot;
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLine, penSettings);
			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings brushSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			// The fill brush matches the pen color so filled end decorators read as one gray mark.
			brushSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Gray);
			classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ConnectionLineDecorator, brushSettings);
		}
		/// <summary>
		/// The routing algorithm used to create initial paths for the link. In this case
		/// we use straight-line routing.
		/// </summary>
		[global::System.CLSCompliant(false)]
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.GraphObject.VGRoutingStyle DefaultRoutingStyle
		{
			get
			{
				// Straight routing draws the comment link as a single segment between its two
				// shapes, with no rectilinear bends.
				return global::Microsoft.VisualStudio.Modeling.Diagrams.GraphObject.VGRoutingStyle.VGRouteStraight;
			}
		}
		#endregion
	}
}
