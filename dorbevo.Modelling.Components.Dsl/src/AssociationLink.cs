#pragma warning disable 1591

namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// AssociationLink is the graphical element that links the VMAssociation to other elements.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.Components.AssociationLink.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.Components.AssociationLink.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainModelOwnerAttribute(typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel))]
	[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("6fa2c5a2-7f9d-4bd8-92a9-c546c4b7f325")]
	[global::System.CLSCompliant(true)]
	public class AssociationLink : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		#region Constructor, domain class Id
		
		/// <summary>
		/// AssociationLink domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x6fa2c5a2, 0x7f9d, 0x4bd8, 0x92, 0xa9, 0xc5, 0x46, 0xc4, 0xb7, 0xf3, 0x25);

		/// <summary>
		/// AssociationLink's constructor.
		/// </summary>
		/// <param name="store">Store in which element is created.</param>
		/// <param name="propertyAssignments">Initial values for properties.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1801:AvoidUnusedParameters", MessageId = "propertyAssignments", Justification="Generated code.")]
		public AssociationLink(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), propertyAssignments)
		{
		}

		/// <summary>
		/// AssociationLink's constructor.
		/// </summary>
		/// <param name="partition">Partition where element is to be created.</param>
		/// <param name="propertyAssignments">Initial values for properties.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1801:AvoidUnusedParameters", MessageId = "propertyAssignments", Justification="Generated code.")]
		public AssociationLink(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion	
		#region class-level default styles

		/// <summary>
		/// Static, so one style set is built once and then shared by every AssociationLink instance
		/// in the process; a change made to it shows on all of them.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		/// <summary>
		/// The class-level default style for AssociationLink instances.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				// Lazy creation with no lock: two threads arriving at the same moment could each
				// build a style set, and the last assignment wins. CreateClassStyleSet runs
				// InitializeResources on the new set.
				if (classStyleSet == null)
				{
					classStyleSet = this.CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}

		#endregion
		#region class-level store-defined shapes
		
		/// <summary>
		/// Static cache shared by all instances; it is filled on the first read of ShapeFields.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;

		/// <summary>
		/// The class-level collection of shapes defined for this specific 
		/// use of this shape type within the business domain.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				if (shapeFields == null)
				{
					shapeFields = base.CreateShapeFields();
				}
				return shapeFields;
			}
		}

		#endregion

		#region Decorators

		/// <summary>
		/// Static list shared by all AssociationLink instances. It stays null until Decorators is
		/// first read, and FindAssociationLinkDecorator depends on that.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;
		
		/// <summary>
		/// Backing delegate for DecoratorsInitialized. It is static, so subscribers are kept for
		/// the life of the process unless they remove themselves.
		/// </summary>
		private static global::System.EventHandler decoratorsInitialized;
		/// <summary>
		/// Event handler called when the decorators of this link shape have been initialized.
		/// Subscribe to this event to access the decorators.
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized
		{
			add
			{
				// Lock-free add. Combine builds a new delegate, which is published only if no
				// other thread changed the field in the meantime; otherwise the loop retries
				// against the newer value.
				global::System.EventHandler current = decoratorsInitialized;
				global::System.EventHandler previous;
				do
				{
					previous = current;
					global::System.EventHandler combined = (global::System.EventHandler)global::System.Delegate.Combine(previous, value);
					current = global::System.Threading.Interlocked.CompareExchange<global::System.EventHandler>(ref decoratorsInitialized, combined, previous);
				}
				while (current != previous);
			}
			remove
			{
				// Lock-free remove, the mirror of add. If value is not subscribed, Remove returns
				// the same delegate, the exchange succeeds, and nothing changes.
				global::System.EventHandler current = decoratorsInitialized;
				global::System.EventHandler previous;
				do
				{
					previous = current;
					global::System.EventHandler remaining = (global::System.EventHandler)global::System.Delegate.Remove(previous, value);
					current = global::System.Threading.Interlocked.CompareExchange<global::System.EventHandler>(ref decoratorsInitialized, remaining, previous);
				}
				while (current != previous);
			}
		}
		
		/// <summary>
		/// The class-level collection of decorators.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				// The event is raised only on the call that builds the list, so a handler added
				// afterwards never sees it for this class. Subscribe before the first
				// AssociationLink reads Decorators.
				if (decorators == null)
				{
					decorators = base.CreateDecorators();
					// Initialize the Decorator class property
					if (decoratorsInitialized != null)
						decoratorsInitialized(this, global::System.EventArgs.Empty);
				}
				return decorators;
			}
		}

		/// <summary>
		/// Finds the specified decorator.
		/// </summary>
		/// <param name="decoratorName">the name of the decorator to find.</param>
		/// <returns>The decorator with the given name.</returns>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindAssociationLinkDecorator(string decoratorName)
		{
			// Returns null until some instance has read Decorators. Calling this before any link
			// is shown finds nothing, even for a valid name.
			return (decorators != null ? global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName) : null);
		}
		#endregion
		
		#region Fixup Support for links

		/// <summary>
		/// This method is called right after the shape for this element has been fully initialized.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();
			// Reading Decorators here also triggers the one-time build and the
			// DecoratorsInitialized event. It comes after base.OnInitialize so the shape is set up
			// before decorators are attached to it.
			foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in this.Decorators)
			{
				// Only decorators that need a host shape are configured. The two role-name text
				// decorators added below are configured per instance here, even though the list
				// itself is shared.
				if (decorator.RequiresHost)
				{
					decorator.ConfigureHostShape(this);
				}
			}
		}
		#endregion
		#region class-level default styles

		/// <summary>
		/// Initialize the resources and set the class-level styles.
		/// </summary>
		/// <param name="classStyleSet">Class-level default style of AssociationLink instances.</param>
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			// A single pen serves both the line and its end decorator, so the arrowhead outline
			// matches the dark-gray connector. Changing pen1 changes both.
			global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings pen1 = new global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings();
			pen1.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.DarkGray);
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLineDecorator, pen1);
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLine, pen1);
			// Fill for the arrowhead, kept the same dark gray as the pen so an open arrow reads as
			// one colour.
			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings brush2 = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			brush2.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.DarkGray);
			classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ConnectionLineDecorator, brush2);
		}

		/// <summary>
		/// Initialize instance fields that are not subject to round-trip. Preferably
		/// initialize only the properties that need to be different from the default.
		/// </summary>
		protected override void InitializeInstanceResources()
		{
			base.InitializeInstanceResources();
			// resource initialization
			global::Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator sourceDecorator = default(global::Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator);
			// The size is passed even though the source end has no decorator, because
			// SetDecorators needs both sizes.
			global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD sourceDecoratorSize = new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(0.1, 0.1);
			global::Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator targetDecorator = global::Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator.DecoratorEmptyArrow;
			global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD targetDecoratorSize = new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(0.1, 0.1);
			// false keeps the source decorator at the fixed 0.1 x 0.1 size.
			global::System.Boolean scaleSourceDecorator = false;
			base.SetDecorators(sourceDecorator, sourceDecoratorSize, targetDecorator, targetDecoratorSize, scaleSourceDecorator);
		}
		#endregion

		#region Shape field initialization

		/// <summary>
		/// Called when ShapeField descriptors are created.
		/// </summary>
		/// <param name="shapeFields">IList of ShapeField instances to initialize.</param>
		protected override void InitializeShapeFields(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
		}
		#endregion
		#region Decorator initialization

		/// <summary>
		/// Called when Decorator descriptors are created.
		/// </summary>
		/// <param name="shapeFields">ReadOnlyCollection of ShapeField instances.</param>
		/// <param name="decorators">IList of Decorator instances to initialize.</param>
		protected override void InitializeDecorators(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			// Default label text comes from the domain model's resources, so it can be localised
			// without touching this code.
			global::System.Resources.ResourceManager resourceManager = global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel.SingletonResourceManager;
			// The field name sourceRolePlayerTextField is the key that
			// FindAssociationLinkDecorator and other lookups match; renaming it breaks those
			// lookups.
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField sourceRolePlayerTextField = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("sourceRolePlayerTextField");
			sourceRolePlayerTextField.DefaultText = resourceManager.GetString("AssociationLinkShapeAssociation_SourceRolePlayer.DefaultValue");
			// Focusable together with auto-size lets the user select and edit the role name, while
			// the field grows to fit the text.
			sourceRolePlayerTextField.DefaultFocusable = true;
			sourceRolePlayerTextField.DefaultAutoSize = true;
			// A minimum of one line and one character keeps the label clickable when the text is
			// empty.
			sourceRolePlayerTextField.AnchoringBehavior.MinimumHeightInLines = 1;
			sourceRolePlayerTextField.AnchoringBehavior.MinimumWidthInCharacters = 1;
			sourceRolePlayerTextField.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			// The source role-player label is drawn at TargetTop, the opposite end of the line,
			// beside the element that plays the other role. The target label below mirrors this at
			// SourceTop.
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator sourceRolePlayerTextFieldDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecorator(sourceRolePlayerTextField, global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecoratorPosition.TargetTop, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			// The order of adding sets the order of the list, which is shared by every
			// AssociationLink.
			decorators.Add(sourceRolePlayerTextFieldDecorator);
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField targetRolePlayerTextField = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("targetRolePlayerTextField");
			targetRolePlayerTextField.DefaultText = resourceManager.GetString("AssociationLinkShapeAssociation_TargetRolePlayer.DefaultValue");
			targetRolePlayerTextField.DefaultFocusable = true;
			targetRolePlayerTextField.DefaultAutoSize = true;
			targetRolePlayerTextField.AnchoringBehavior.MinimumHeightInLines = 1;
			targetRolePlayerTextField.AnchoringBehavior.MinimumWidthInCharacters = 1;
			targetRolePlayerTextField.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator targetRolePlayerTextFieldDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecorator(targetRolePlayerTextField, global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecoratorPosition.SourceTop, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(targetRolePlayerTextFieldDecorator);
		}
		#endregion
	}
}
#pragma warning restore 1591
