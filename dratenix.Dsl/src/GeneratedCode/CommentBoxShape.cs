/*
 * Defines the diagram shape drawn for a comment: a light-yellow, gray-outlined box with a
 * horizontal background gradient and one centered, auto-sized text field. The style set, shape
 * fields and decorators are built lazily on first access and cached in static fields, so every
 * instance shares one copy. When each shape is initialized, any decorator that needs its host
 * shape is then hooked up to it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dratenix.Dsl
{
	/// <summary>
	/// There is a CommentBoxShape for each Comment in the model.
	/// </summary>
	[DomainModelOwner(typeof(dratenixDomainModel))]
	[DomainObjectId("a5e39abe-c9b2-4e9a-a95f-487d138b9303")]
	[DisplayNameResource("dratenix.Dsl.CommentBoxShape.DisplayName", typeof(dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dratenix.Dsl.CommentBoxShape.Description", typeof(dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	public class CommentBoxShape : NodeShape
	{
		public static readonly Guid DomainClassId = new Guid(0xa5e39abe, 0xc9b2, 0x4e9a, 0xa9, 0x5f, 0x48, 0x7d, 0x13, 0x8b, 0x93, 0x03);

		/// <summary>
		/// These are static, so the first shape to ask builds them and all later instances of the
		/// class reuse them.
		/// </summary>
		private static StyleSet classStyleSet;
		private static IList<ShapeField> shapeFields;
		private static IList<Decorator> decorators;

		public CommentBoxShape(Store store, params PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, propertyAssignments)
		{
		}

		public CommentBoxShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		protected override StyleSet ClassStyleSet
		{
			get { return classStyleSet ?? (classStyleSet = CreateClassStyleSet()); }
		}

		public override IList<ShapeField> ShapeFields
		{
			get { return shapeFields ?? (shapeFields = CreateShapeFields()); }
		}

		public static event EventHandler DecoratorsInitialized;

		public override IList<Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					decorators = CreateDecorators();
					// The handler is copied to a local before the null test so an unsubscribe
					// between test and call cannot leave a null delegate; the event fires only
					// when the shared list is first built, with whichever shape asked as sender.
					EventHandler handler = DecoratorsInitialized;
					if (handler != null)
						handler(this, EventArgs.Empty);
				}
				return decorators;
			}
		}

		public override void OnInitialize()
		{
			base.OnInitialize();
			// Reading Decorators here builds the shared list if needed, then each shape configures
			// itself as host for decorators that require one.
			foreach (Decorator decorator in Decorators)
				if (decorator.RequiresHost)
					decorator.ConfigureHostShape(this);
		}

		public override SizeD DefaultSize
		{
			get { return new SizeD(1.25, 0.75); }
		}

		protected override void InitializeResources(StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			// The overrides go on the style set passed in, whose parameter name hides the static
			// field.
			classStyleSet.OverridePen(DiagramPens.ShapeOutline, new PenSettings { Color = Color.FromKnownColor(KnownColor.Gray) });
			classStyleSet.OverrideBrush(DiagramBrushes.ShapeBackground, new BrushSettings { Color = Color.FromKnownColor(KnownColor.LightYellow) });
		}

		public override bool HasBackgroundGradient
		{
			get { return true; }
		}

		public override LinearGradientMode BackgroundGradientMode
		{
			get { return LinearGradientMode.Horizontal; }
		}

		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			TextField textField = new TextField("CommentBoxTextDecorator");
			textField.DefaultText = dratenixDomainModel.SingletonResourceManager.GetString("CommentBoxShapeCommentBoxTextDecoratorDefaultText");
			textField.DefaultFocusable = true;
			textField.DefaultAutoSize = true;
			textField.AnchoringBehavior.MinimumHeightInLines = 1;
			textField.AnchoringBehavior.MinimumWidthInCharacters = 1;
			textField.DefaultAccessibleState = AccessibleStates.Invisible;
			shapeFields.Add(textField);
		}

		protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			// The field is found by the same name it was given in InitializeShapeFields, so
			// renaming one without the other breaks the lookup; PointD.Empty places it at the
			// center with no offset.
			decorators.Add(new ShapeDecorator(FindShapeField(shapeFields, "CommentBoxTextDecorator"), ShapeDecoratorPosition.Center, PointD.Empty));
		}
	}
}
