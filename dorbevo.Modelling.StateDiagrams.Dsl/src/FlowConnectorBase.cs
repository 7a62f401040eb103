namespace dorbevo.Modelling.StateDiagrams
{
	#region FlowConnectorBase class
	/// <summary>
	/// MetaClass for DomainClass dorbevo.Modelling.StateDiagrams.FlowConnector.
	/// </summary>
	// Disable CLSCompliant warning, since we're deriving from an unsealed
	// generated base class.
	#pragma warning disable 3021
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.StateDiagrams.FlowConnector.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.StateDiagrams.FlowConnector.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel))]
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("d4c8d02c-f486-483e-86e9-f2192ad436b1")]
	public abstract class FlowConnectorBase : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		#region Class style set
		/// <summary>
		/// Shared by every FlowConnector instance; built once on first access to ClassStyleSet and
		/// reused afterwards.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;

		/// <summary>
		/// Gets the class style set for FlowConnector.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				// Lazy creation without a lock: two threads racing here may both call
				// CreateClassStyleSet, and the later assignment wins.
				if (classStyleSet == null)
				{
					classStyleSet = CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}
		#endregion

		#region Shape fields
		/// <summary>
		/// One list shared by all FlowConnector shapes, so per-instance changes to it would affect
		/// every connector.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;

		/// <summary>
		/// Gets FlowConnector shape fields.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				// Lazy, unlocked initialisation; a concurrent first access can build the list
				// twice, with one result discarded.
				if (shapeFields == null)
				{
					shapeFields = CreateShapeFields();
				}
				return shapeFields;
			}
		}
		#endregion

		#region FlowConnector decorators
		/// <summary>
		/// Static backing delegate, so a subscriber hears about the one shared decorator list, not
		/// about each connector instance.
		/// </summary>
		private static global::System.EventHandler DecoratorsInitializedEvent;

		/// <summary>
		/// Occurs when decorators collection is initialized.
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized
		{
			add
			{
				global::System.EventHandler oldEvent;
				global::System.EventHandler currentEvent = DecoratorsInitializedEvent;
				// Lock-free add: retry until no other thread has replaced the delegate between the
				// read and the CompareExchange.
				do
				{
					oldEvent = currentEvent;
					global::System.EventHandler newEvent = (global::System.EventHandler)global::System.Delegate.Combine(oldEvent, value);
					// CompareExchange returns the value it found; if that differs from oldEvent,
					// another thread won and the loop combines again against the newer delegate.
					currentEvent = global::System.Threading.Interlocked.CompareExchange<global::System.EventHandler>(ref DecoratorsInitializedEvent, newEvent, oldEvent);
				}
				while (oldEvent != currentEvent);
			}
			remove
			{
				global::System.EventHandler oldEvent;
				global::System.EventHandler currentEvent = DecoratorsInitializedEvent;
				// Same retry loop as add; removing a handler that was never added leaves the
				// delegate unchanged and ends the loop on the first pass.
				do
				{
					oldEvent = currentEvent;
					global::System.EventHandler newEvent = (global::System.EventHandler)global::System.Delegate.Remove(oldEvent, value);
					currentEvent = global::System.Threading.Interlocked.CompareExchange<global::System.EventHandler>(ref DecoratorsInitializedEvent, newEvent, oldEvent);
				}
				while (oldEvent != currentEvent);
			}
		}

		/// <summary>
		/// Static and shared: handlers run only once, when the first connector reads Decorators.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;
		/// <summary>
		/// Gets FlowConnector decorators.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					// The list is assigned before the event fires, so handlers that read
					// Decorators or call FindFlowConnectorDecorator see the new list instead of
					// recursing.
					decorators = CreateDecorators();
					// Copying to a local keeps a concurrent unsubscribe from nulling the delegate
					// between the null check and the call.
					global::System.EventHandler handler = DecoratorsInitializedEvent;
					if (handler != null)
					{
						handler(this, global::System.EventArgs.Empty);
					}
				}
				return decorators;
			}
		}

		/// <summary>
		/// Locates the decorator with the specified name.
		/// </summary>
		/// <param name="decoratorName"></param>
		/// <returns></returns>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindFlowConnectorDecorator(string decoratorName)
		{
			// Returns null until some connector has read Decorators; callers must allow for
			// lookups made before the first shape exists.
			if(decorators == null) return null;
			return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
		}
		#endregion

		#region Callback methods
		/// <summary>
		/// OnInitialize is called after an element is created and completely initialized, 
		/// meaning that relationships and subobjects, and so forth, are all in place. 
		/// Note that when an element is created through a MEL CreateInstance call (as 
		/// opposed to a call to the C# constructor), this method does not execute until 
		/// after the type-specific Initialize method.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();
			// Reading Decorators here may be what first creates the shared list and raises
			// DecoratorsInitialized.
			foreach(global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in this.Decorators)
			{
				if(decorator.RequiresHost)
				{
					// Only decorators that need a host shape are bound to this connector; the rest
					// are left shared as they are.
					decorator.ConfigureHostShape(this);
				}
			}
		}

		/// <summary>
		/// Allows shape instances and subclasses to provide default values for shape
		/// resources, such as font size, DPI scaling, color, and text values.
		/// </summary>
		/// <remarks>
		/// This method is called at the end of the constructor, after default values for shape
		/// properties have been loaded, and before any attributes are set, shape fields are
		/// initialized, or shapes are calculated for constraint style-sizing.
		///
		/// Avoid memory allocation during this call. Memory that your override requires should
		/// generally be allocated as late as possible. When the shape is only needed for saving the
		/// diagram, InitializeResources is never called, and you don't want this method to pay the
		/// extra memory-allocation cost. In addition, method might be called several times during
		/// startup and diagram loading.
		/// </remarks>
		protected override void InitializeInstanceResources()
		{
			base.InitializeInstanceResources();
			// Source end has no decorator; the target end gets an empty arrowhead 0.1 by 0.1
			// diagram units, which sets the direction of the arrow.
			base.SetDecorators(null, new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(0.1, 0.1), global::Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator.DecoratorEmptyArrow, new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(0.1, 0.1), false);
		}
		#endregion

		#region FlowConnector specific
		/// <summary>
		/// Initalizes FlowConnector ShapeFields.
		/// </summary>
		/// <param name="shapeFields"></param>
		protected override void InitializeShapeFields(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
		}
		#endregion

		#region FlowConnector decorators
		/// <summary>
		/// Called when FlowConnector decorators are initialized.
		/// </summary>
		/// <param name="shapeFields"></param>
		/// <param name="decorators"></param>
		protected override void InitializeDecorators(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
							{
					// The name here has to match the key FindFlowConnectorDecorator is given to
					// locate this label.
					global::Microsoft.VisualStudio.Modeling.Diagrams.TextField textField =
					 new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("dorbevo.Modelling.StateDiagrams.FlowConnector.DecoratorNameLabel");
    				// The default label text comes from the domain model's resources, so it can be
    				// changed there without editing this code.
    				textField.DefaultText = StateDiagramsDomainModel.SingletonResourceManager.GetString("dorbevo.Modelling.StateDiagrams.FlowConnector.DecoratorNameLabel.RuleNameDefaultText");
					textField.DefaultFocusable = true;
					textField.DefaultAutoSize = true;
					// Minimums of one line and one character keep an empty label from shrinking to
					// nothing while it auto-sizes.
					textField.AnchoringBehavior.MinimumHeightInLines = 1;
					textField.AnchoringBehavior.MinimumWidthInCharacters = 1;
					// Hidden from accessibility clients, so it does not show up as its own
					// accessible object.
					textField.DefaultAccessibleState =
						global::System.Windows.Forms.AccessibleStates.Invisible;
					// Placed at the top centre of the connector with no offset from that point.
					global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecorator(textField, global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecoratorPosition.CenterTop, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
					decorators.Add(decorator);
				}
			
		}
		#endregion

		/// <summary>
		/// FlowConnector domain class Id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0xd4c8d02c, 0xf486, 0x483e, 0x86, 0xe9, 0xf2, 0x19, 0x2a, 0xd4, 0x36, 0xb1);

		/// <summary>
		/// FlowConnector domain class constructor.
		/// Protected, since domain classes may not be directly instantiated via a constructor, including subclasses.
		/// Parameters are:
		/// Partition partition
		/// params PropertyAssignment[] propertyAssignments
		/// </summary>
		protected FlowConnectorBase(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
	}
	#endregion //FlowConnectorBase class
}
