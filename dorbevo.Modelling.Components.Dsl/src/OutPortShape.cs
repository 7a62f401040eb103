using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
namespace dorbevo.Modelling.Components
{
	#region OutPortShape

	/// <summary>
	/// DSL tool shape class 'OutPortShape'.
	/// Shape that displays OutPort on a diagram.
	/// </summary>
	[CLSCompliant(true)]
	[DomainObjectId("10d76599-2413-4b2b-8de2-66d55c14164b")]
	[DisplayNameResource("dorbevo.Modelling.Components.OutPortShape.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.Components.OutPortShape.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel))]
	public class OutPortShape : global::dorbevo.Modelling.Components.ComponentPortShape
	{
		#region Class members

		/// <summary>
		/// OutPortShape domain class Id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0x10d76599, 0x2413, 0x4b2b, 0x8d, 0xe2, 0x66, 0xd5, 0x5c, 0x14, 0x16, 0x4b);

		/// <summary>
		/// These caches are static, so every OutPortShape in the process shares one style set, one
		/// field list and one decorator list, built by whichever instance first reads the property.
		/// </summary>
		private static StyleSet classStyleSet;
		private static IList<ShapeField> shapeFields;
		private static IList<Decorator> decorators;
		/// <summary>
		/// Gets the <see cref="T:StyleSet"/> shared by all instances of this ShapeElement
		/// </summary>
        protected override StyleSet ClassStyleSet
        {
            get { return classStyleSet ?? (classStyleSet = CreateClassStyleSet()); }
        }
		/// <summary>
		/// Gets a list of <see cref="T:ShapeField"/>s used by this ShapeElement.
		/// </summary>
        public override IList<ShapeField> ShapeFields
        {
            get { return shapeFields ?? (shapeFields = CreateShapeFields()); }
        }

		/// <summary>
		/// Called after decorator collection has been initialized.
		/// Allows to manipulate the decorator settings.
		/// </summary>
		public static event EventHandler DecoratorsInitialized;
		/// <summary>
		/// Gets a list of <see cref="T:Decorator"/> used by this ShapeElement.
		/// </summary>
        public override IList<Decorator> Decorators
        {
            get
            {
                // The null check and assignment are not locked, so two threads reading at once
                // could each build a list; only the last assignment is kept.
                if (decorators == null)
                {
					decorators = CreateDecorators();
					// The event fires only on the first read that builds the list, so handlers
					// subscribed after that point are never called for this class.
					if (DecoratorsInitialized != null)
					{
						// The sender is the instance that happened to trigger creation, not a
						// shape the handler should treat as the owner of the shared list.
						DecoratorsInitialized(this, EventArgs.Empty);
					}
                }
                return decorators;
            }
        }

		/// <summary>
		/// Find shape field decorator by its name.
		/// </summary>
		/// <param name="decoratorName">Decorator name.</param>
		/// <returns>Shape field decorator.</returns>
		public static Decorator FindOutPortShapeDecorator(string decoratorName)
		{
			// This returns null until some instance has read Decorators, so calling it before any
			// shape exists finds nothing even for a valid name.
			if( decorators == null )
				return null;
			return Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
		}


		/// <summary>
		/// Standard class constructor.
		/// </summary>
		/// <param name="store">Store where new element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to be applied to the newly created element.</param>
		public OutPortShape(Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, propertyAssignments)
		{
		}

		/// <summary>
		/// Standard class constructor.
		/// </summary>
		/// <param name="partition">Partition where new element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to be applied to the newly created element.</param>
		public OutPortShape(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{

		}


		#endregion

		#region Initialize/Dispose/Reset layout

		/// <summary>
		/// Initialize the element.
		/// - Configure the host shapes of decorators that require one
		/// </summary>
		public override void OnInitialize()
		{
			//Load decorators
			base.OnInitialize();
			// Reading Decorators here may trigger the one-time creation and the
			// DecoratorsInitialized event, after base initialization has run.
			foreach( Decorator decorator in Decorators )
			{
				if( decorator.RequiresHost )
				{
					decorator.ConfigureHostShape(this);
				}
			}
		}

		#endregion

		#region Shape methods

		/// <summary>
		/// Default size of this shape.
		/// </summary>
		public override SizeD DefaultSize
		{
			get
			{
				// Size is in diagram units, so the default port is a 0.2 by 0.2 square.
				return new SizeD(0.2, 0.2);
			}
		}


		/// <summary>
		/// Does this shape have a gradient background?
		/// </summary>
		public override bool HasBackgroundGradient
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets the gradient mode to use when drawing this shape.
		/// </summary>
		public override System.Drawing.Drawing2D.LinearGradientMode BackgroundGradientMode
		{
			get
			{
				return global::System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			}
		}

		#endregion

		#region Shape field initialization

		/// <summary>
		/// Performs one-time initialization of a ShapeField collection.
		/// </summary>
		/// <param name="shapeFields">Collection of fields to populate.</param>
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			// Base fields are added first, so this image field comes after them in the shared
			// list.
			base.InitializeShapeFields(shapeFields);

			// The decorator lookup below uses this same name, so the two strings must stay
			// identical or FindShapeField finds no field.
			ImageField imageField = new ImageField(global::dorbevo.Modelling.Components.Strings.PropertyNameOutPortShapeImageField);
			imageField.DefaultImage = Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel.SingletonResourceManager.GetObject(global::dorbevo.Modelling.Components.Design.TreeControlMetaData.OutPortImage));

			shapeFields.Add(imageField);
		}

		/// <summary>
		/// Performs one-time initialization of a Decorator collection.
		/// </summary>
		/// <param name="shapeFields">Collection of fields from which to create decorators.</param>
		/// <param name="decorators">
		/// Decorator collection to initialize
		/// </param>
		protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			
			ShapeField shapeField = ShapeElement.FindShapeField(shapeFields, global::dorbevo.Modelling.Components.Strings.PropertyNameOutPortShapeImageField);
			// A zero offset at Center keeps the image in the middle of the square whatever size
			// the shape has.
			ShapeDecorator decorator = new ShapeDecorator(shapeField, ShapeDecoratorPosition.Center, PointD.Empty);
			decorators.Add(decorator);
		}

		#endregion

		#region Bounds changed

		/// <summary>
		/// Handler invoked when bounds of this shape or its child shapes change.
		/// </summary>
		public override void OnBoundsFixup(Microsoft.VisualStudio.Modeling.Diagrams.BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
		{
			base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);

			// Host shapes are repositioned only on the first fixup pass, so later iterations do
			// not move them again.
			if (iteration == 0)
			{
				foreach (Decorator decorator in Decorators)
				{
					if (decorator.RequiresHost)
					{
						decorator.RepositionHostShape(decorator.GetHostShape(this));
					}
				}			
			}
		}

		#endregion

	}
	#endregion
}
