using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dratenix.Dsl
{
	#region GeneralizationConnector class

	/// <summary>
	/// The link that establishes a generalisaiton association
	/// </summary>
	[DisplayNameResource("dratenix.Dsl.GeneralizationConnector.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dratenix.Dsl.GeneralizationConnector.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(global::dratenix.Dsl.dratenixDomainModel))]
	[global::System.CLSCompliant(true)]
	[DomainObjectId("35bd02a5-0de7-4c5d-9709-8b8ab65055c4")]
	public class GeneralizationConnector : BinaryLinkShape
	{
		#region Constructor, domain properties and domain relationships

		/// <summary>
		/// Domain class Id for the GeneralizationConnector element.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x35bd02a5, 0x0de7, 0x4c5d, 0x97, 0x09, 0x8b, 0x8a, 0xb6, 0x50, 0x55, 0xc4);
		/// <summary>
		/// Standard DomainModel Constructor, used when this shape is created as an embedded link.
		/// </summary>
		public GeneralizationConnector(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null) ? store.DefaultPartitionForClass(GeneralizationConnector.DomainClassId) : null, propertyAssignments)
		{
		}
		/// <summary>
		/// Standard DomainModel Constructor, used when this shape is created as an embedded link.
		/// </summary>
		public GeneralizationConnector(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion
		#region GeneralizationConnector specific
		/// <summary>
		/// The original style set associated with this class.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;

		/// <summary>
		/// The original list of <see cref="ShapeField"/>s associated with this class.
		/// </summary>
		private static global::System.Collections.Generic.IList<ShapeField> shapeFields;

		/// <summary>
		/// Gets the style set associated with GeneralizationConnector.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				// The static cache means InitializeResources runs only when the shared style set
				// is first created, not once per connector.
				return classStyleSet ?? (classStyleSet = CreateClassStyleSet());
			}
		}

		/// <summary>
		/// Gets the ShapeFields associated with this GeneralizationConnector.
		/// </summary>
		public override IList<ShapeField> ShapeFields
		{
			get
			{
				// Shared by all GeneralizationConnector instances and built once on first read.
				return shapeFields ?? (shapeFields = CreateShapeFields());
			}
		}

		#region Decorators

		/// <summary>
		/// The original list of <see cref="Decorator"/>s associated with this class.
		/// </summary>
		private static global::System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;

		/// <summary>
		/// Event that is called when decorators are initialized for this class.
		/// This can be used to customize all new instances created from this class.
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized;

		/// <summary>
		/// Gets the Decorators associated with this GeneralizationConnector.
		/// </summary>
		public override IList<Decorator> Decorators
		{
			get
			{
				// As with the association connector, the list and its event are per class, so
				// DecoratorsInitialized is raised at most once.
				if (decorators == null)
				{
					decorators = CreateDecorators();
					if (DecoratorsInitialized != null)
					{
						DecoratorsInitialized(this, global::System.EventArgs.Empty);
					}
				}
				return decorators;
			}
		}

		/// <summary>
		/// Finds a <see cref="Decorator"/> associated with this class given its name.
		/// </summary>
		/// <param name="decoratorName">The decorator's name.</param>
		/// <returns>The decorator or null if not found.</returns>
		public static Decorator FindGeneralizationConnectorDecorator(string decoratorName)
		{
			// Yields null while no instance has yet built the decorator list.
			return (decorators != null) ? FindDecorator(decorators, decoratorName) : null;
		}
		#endregion
		#region Generated method overrides

		/// <summary>
		/// Populates the ClassStyleSet with resource-based values on first use.
		/// </summary>
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings decoratorPen = new global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings();
			decoratorPen.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Gray);
			// The same gray pen is used for both the line and its end decorator, so the arrow
			// outline matches the line.
			classStyleSet.OverridePen(Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLineDecorator, decoratorPen);
			classStyleSet.OverridePen(Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLine, decoratorPen);
			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings decoratorBrush = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			decoratorBrush.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Gray);
			// The brush fills the arrow head; it is gray like the pen.
			classStyleSet.OverrideBrush(Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ConnectionLineDecorator, decoratorBrush);
		}
		/// <summary>
		/// Populates the DiagramItem with instance-based values.
		/// </summary>
		protected override void InitializeInstanceResources()
		{
			base.InitializeInstanceResources();
			// Only a target decorator is set, so the hollow arrow appears at the target end and
			// the source end has none.
			global::Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator targetDecorator = global::Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator.DecoratorHollowArrow;
			global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD targetDecoratorSize = new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(0.1, 0.1);
			// With a null outline decorator the outline size has no shape to size.
			global::Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator targetDecoratorOutline = null;
			global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD targetDecoratorOutlineSize = new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(0.1, 0.1);
			// A non-rotatable decorator keeps a fixed orientation instead of turning with the
			// line.
			bool targetDecoratorRotatable = false;
			base.SetDecorators(targetDecorator, targetDecoratorSize, targetDecoratorOutline, targetDecoratorOutlineSize, targetDecoratorRotatable);
		}
		#endregion
		#endregion
	}

	#endregion GeneralizationConnector class
}
