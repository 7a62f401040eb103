#pragma warning disable 1591

namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// GeneralizationLink is the graphical element that links the VMGeneralization to other elements.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.Components.GeneralizationLink.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.Components.GeneralizationLink.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainModelOwnerAttribute(typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel))]
	[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("3021b4bd-f57f-4934-8646-cd2bf0ee2817")]
	[global::System.CLSCompliant(true)]
	public class GeneralizationLink : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		#region Constructor, domain class Id
		
		/// <summary>
		/// GeneralizationLink domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x3021b4bd, 0xf57f, 0x4934, 0x86, 0x46, 0xcd, 0x2b, 0xf0, 0xee, 0x28, 0x17);

		/// <summary>
		/// GeneralizationLink's constructor.
		/// </summary>
		/// <param name="store">Store in which element is created.</param>
		/// <param name="propertyAssignments">Initial values for properties.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1801:AvoidUnusedParameters", MessageId = "propertyAssignments", Justification="Generated code.")]
		public GeneralizationLink(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), propertyAssignments)
		{
		}

		/// <summary>
		/// GeneralizationLink's constructor.
		/// </summary>
		/// <param name="partition">Partition where element is to be created.</param>
		/// <param name="propertyAssignments">Initial values for properties.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1801:AvoidUnusedParameters", MessageId = "propertyAssignments", Justification="Generated code.")]
		public GeneralizationLink(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion	
		#region class-level default styles

		/// <summary>
		/// Static, so one style set is built once and shared by every GeneralizationLink.
		/// GeneralizationLink does not override InitializeResources, so it keeps the base pens and
		/// brushes.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		/// <summary>
		/// The class-level default style for GeneralizationLink instances.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				// Lazy creation with no lock: threads that race here could each build a set, and
				// the last assignment wins.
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
		/// Static and null until Decorators is first read; FindGeneralizationLinkDecorator returns
		/// null before that happens.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;
		
		private static global::System.EventHandler decoratorsInitialized;
		/// <summary>
		/// Event handler called when the decorators of this link shape have been initialized.
		/// Subscribe to this event to access the decorators.
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized
		{
			add
			{
				// Lock-free add. The combined delegate is published only if the field is
				// unchanged; otherwise the loop retries.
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
				// Lock-free remove. Removing a handler that was never added leaves the delegate as
				// it is.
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
				// The event fires only once, when the list is first built. Subscribe before any
				// GeneralizationLink reads Decorators, or the event is never seen.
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
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindGeneralizationLinkDecorator(string decoratorName)
		{
			// Returns null before the first read of Decorators. No decorators are added for this
			// class beyond what the base creates.
			return (decorators != null ? global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName) : null);
		}
		#endregion
		
		#region class-level default styles

		/// <summary>
		/// Initialize instance fields that are not subject to round-trip. Preferably
		/// initialize only the properties that need to be different from the default.
		/// </summary>
		protected override void InitializeInstanceResources()
		{
			base.InitializeInstanceResources();
			// resource initialization
			global::Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator sourceDecorator = global::Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator.DecoratorHollowArrow;
			global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD sourceDecoratorSize = new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(0.1, 0.1);
			// The target end is left undecorated.
			global::Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator targetDecorator = default(global::Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator);
			global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD targetDecoratorSize = new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(0.1, 0.1);
			// false keeps the hollow arrow at the fixed 0.1 x 0.1 size.
			global::System.Boolean scaleSourceDecorator = false;
			base.SetDecorators(sourceDecorator, sourceDecoratorSize, targetDecorator, targetDecoratorSize, scaleSourceDecorator);
		}
		#endregion
	}
}
#pragma warning restore 1591
