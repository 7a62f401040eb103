using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Resources;
using System.Runtime;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Design;

namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// ActorShape is used to display the instances of Actor in a Diagram.
	/// </summary>
	[CLSCompliant(true)]
	[DomainObjectId("e5229a3a-19a4-468f-beb5-0bf7351955bf")]
	[DisplayNameResource("dorbevo.Modelling.UseCases.ActorShape.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.UseCases.ActorShape.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel))]
	public partial class ActorShape : ImageShape
	{
		#region DomainClass Id
		/// <summary>
		/// ActorShape domain class Id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0xe5229a3a, 0x19a4, 0x468f, 0xbe, 0xb5, 0x0b, 0xf7, 0x35, 0x19, 0x55, 0xbf);
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new Instance of the <see cref="ActorShape"/> class.
		/// </summary>
		/// <param name="store">This parameter should not be null, because when domain classes are not embedded they can only exist in a partition in a Store.</param>
		/// <param name="propertyAssignments">Property assignment. It is safe to send in null for this value, if there are no properties to initialize on the new instance.</param>
		public ActorShape(Store store, params PropertyAssignment[] propertyAssignments) : this((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new Instance of the <see cref="ActorShape"/> class.
		/// </summary>
		/// <param name="partition">The Partition in which this element should be created. This partition must be non-null and belong to a Store.</param>
		/// <param name="propertyAssignments">Property assignment. It is safe to send in null for this value, if there are no properties to initialize on the new instance.</param>
		public ActorShape(Partition partition, params PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments)
		{
		}
		#endregion

		#region Style set and shapefields methods

		private static StyleSet classStyleSet;
		/// <summary>
		/// Get a style set that was created with all the custom attributes specified for this shape.
		/// </summary>
		protected override StyleSet ClassStyleSet
		{
			get
			{
				// The style set is cached per type, not per instance; the first caller builds it
				// and every later ActorShape reuses it. Two threads hitting this at once may each
				// build one, and the last write wins.
				return classStyleSet ?? (classStyleSet = CreateClassStyleSet());
			}
		}

		private static System.Collections.Generic.IList<ShapeField> shapeFields;
		/// <summary>
		/// Get all the Shape fields for ActorShape. Used to construct a parameterless ShapeField collection
		/// This method is called only once for the type and the result is chached.
		/// </summary>
		public override System.Collections.Generic.IList<ShapeField> ShapeFields
		{
			get
			{
				return shapeFields ?? (shapeFields = CreateShapeFields());
			}
		}
		/// <summary>
		/// Get all the Decorators for ActorShape.
		/// This method is called only once for the type and the result is chached.
		/// </summary>
		private static System.Collections.Generic.IList<Decorator> decorators;

		public static event EventHandler DecoratorsInitialized;

		public override System.Collections.Generic.IList<Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					// Decorators are built once per type, and DecoratorsInitialized fires only on
					// that first build, so a handler added after any ActorShape has read
					// Decorators never sees it.
					decorators = CreateDecorators();
					if (DecoratorsInitialized != null)
					{
						// The sender is the instance that happened to trigger the build, not a
						// fixed owner; handlers should treat the event as type-wide.
						DecoratorsInitialized( this, EventArgs.Empty );
					}
				}
				return decorators;
			}
		}

		/// <summary>
		/// Find the decorator with given name.
		/// </summary>
		/// <param name="decoratorName">Name of the decorator to find</param>
		/// <returns>Instance of decorator found, or null if not found</returns>
		public static Decorator FindActorShapeDecorator(string decoratorName)
		{
			// Returns null until some instance has read Decorators, because this reads the cached
			// field rather than the property and so never triggers the build.
			if (decorators == null)
				return null;
			return ShapeElement.FindDecorator(decorators, decoratorName);
		}
		#endregion

		#region Domain model reload support
		/// <summary>
		/// Called when this container is initialized.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();
			// Host shapes are configured on each initialize, including after a domain model
			// reload, so decorators that need a host have one before any bounds fixup runs.
			foreach (Decorator dec in Decorators)
			{
				if (dec.RequiresHost)
				{
					dec.ConfigureHostShape(this);
				}
			}
		}
		#endregion

		/// <summary>
		/// The default Size for this ActorShape: 0.3 wide, 0.7 high
		/// </summary>
		public override SizeD DefaultSize
		{
			get
			{
				// In diagram units: 0.3 wide by 0.7 high, a tall shape that fits a standing
				// figure.
				return new SizeD(0.3,0.7);
			}
		}

		#region Shape field initialization

		/// <summary>
		/// Initializes the field collection.
		/// </summary>
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
		}
		/// <summary>
		/// Initializes the decorator list.
		/// </summary>
		protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			ShapeDecorator shapeDecorator;
			TextField textField;
			textField = new TextField(global::dorbevo.Modelling.UseCases.ActorShape.ActorTextFieldResourceName);
			textField.DefaultText = UseCasesDomainModel.SingletonResourceManager.GetString("ActorTextFieldDefault");

			// Configure decorators
			textField.DefaultFocusable = true;
			textField.DefaultAutoSize = true;
			textField.AnchoringBehavior.MinimumHeightInLines = 1;
			textField.AnchoringBehavior.MinimumWidthInCharacters = 1;
			textField.DefaultAccessibleState = AccessibleStates.Invisible;
			// The name label sits outside the shape, centred under the image, with no offset;
			// auto-size lets it grow with the text, and the minimums keep it at least one line
			// high and one character wide when the name is empty.
			shapeDecorator = new ShapeDecorator(textField, ShapeDecoratorPosition.OuterBottomCenter, new PointD(0.0,0.0));
			decorators.Add(shapeDecorator);
		}
		#endregion

		#region Image decorator
		/// <summary>
		/// Fixes the location of the decorator shapes
		/// </summary>
		/// <remarks>We need to call reposition shape manually because lines are changing during undo / redo event</remarks>
		public override void OnBoundsFixup(BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
		{
			base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);
			// Iteration 0 is skipped, so host shapes are repositioned only on later passes, once
			// the base fixup has settled this shape's bounds; after undo or redo the bounds can
			// change without the decorators following, hence the manual reposition.
			if (iteration != 0)
			{
				foreach (Decorator dec in this.Decorators)
				{
					if (dec.RequiresHost)
					{
						dec.RepositionHostShape(dec.GetHostShape(this));
					}
				}
			}
		}

		/// <summary>
		/// Standard image for the Element on the shape
		/// </summary>
		protected override Image Image
		{
			get
			{
				ResourceManager manager = UseCasesDomainModel.SingletonResourceManager;
				// The image is fetched from resources on every read and is not cached here.
				object obj = manager.GetObject("ActorImage");
				return ImageHelper.GetImage(obj);
			}
		}

		#endregion
	}
}
