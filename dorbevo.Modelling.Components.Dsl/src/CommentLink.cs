namespace dorbevo.Modelling.Components
{
	using System;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using DslDiagrams = global::Microsoft.VisualStudio.Modeling.Diagrams;

	#region CommentLink

	/// <summary>
	/// A relationship between a comment and the object(s) that the comment refers to.
	/// </summary>
	[DisplayNameResource("dorbevo.Modelling.Components.CommentLink.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel))]
	[DescriptionResource("dorbevo.Modelling.Components.CommentLink.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	[DomainObjectId("298f10cb-a4de-4ea1-bd47-d8995c437c1a")]
	public class CommentLink : BinaryLinkShape
	{
		#region Constructors, domain class id

		/// <summary>
		/// CommentLink domain class id.
		/// </summary>
		public static readonly new System.Guid DomainClassId = new System.Guid(0x298f10cb, 0xa4de, 0x4ea1, 0xbd, 0x47, 0xd8, 0x99, 0x5c, 0x43, 0x7c, 0x1a);

		/// <summary>
		/// Creates new CommentLink instance. Needed by deserializer.
		/// </summary>
		/// <param name="store">Context Store in which the new CommentLink instance will be created.</param>
		/// <param name="propertyAssignments">New instance will be initialized according to this list.</param>
		public CommentLink(Store store, params PropertyAssignment[] propertyAssignments)
			: this(store == null ? null : store.DefaultPartitionForClass(DomainClassId), propertyAssignments)
		{
		}
		
		/// <summary>
		/// Creates new CommentLink instance.
		/// </summary>
		/// <param name="partition">New instance will be placed in this partition.</param>
		/// <param name="propertyAssignments">New instance will be initialized according to this list.</param>
		public CommentLink(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
        #endregion

		#region Ovreridden methods, properties, and css class
		/// <summary>
		/// Retrieves the style settings that apply to the class.
		/// </summary>
		protected override DslDiagrams::StyleSet ClassStyleSet
		{
			get
			{
				// The style set is static, so it is built once on first access and shared by every
				// CommentLink on every diagram; the unsynchronized check can build it twice under
				// concurrent first access, with the last write kept.
				return classStyleSet ?? (classStyleSet = CreateClassStyleSet());
			}
		}
		private static DslDiagrams::StyleSet classStyleSet;

		/// <summary>
		/// Accesses the list of Shape Fields defined directly by this Shape.
		/// If the Shape does not define this virtual property, the framework calls the shape's base class.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{				
				// Shape fields are cached in a static list shared by all instances, so changes to
				// the list affect every CommentLink.
				return shapeFields ?? (shapeFields = this.CreateShapeFields());
			}
		}
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields = null;

		/// <summary>
		/// Occurs when the decorators of this link shape have been initialized.
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized;

		/// <summary>
		/// Accesses the list of decorators defined directly by this link shape.
		/// If the link shape does not define this virtual property, the framework calls the link shape's base class.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				// Decorators are created once per type, and DecoratorsInitialized fires only on
				// that first creation, never on later reads.
				if (decorators == null)
				{
					decorators = this.CreateDecorators();
					if (CommentLink.DecoratorsInitialized != null)
					{
						CommentLink.DecoratorsInitialized(this, global::System.EventArgs.Empty);
					}
				}
				// Returns the shared static list, not a per-instance one.
				return CommentLink.decorators;
			}
		}
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;

		/// <summary>
		/// Finds the decorator with the specified name.
		/// </summary>
		/// <param name="decoratorName">Name of the decorator to be located.</param>
		/// <returns>Decorator instance or null if the decorator is not found.</returns>
		public static Decorator FindCommentLinkDecorator(string decoratorName)
		{
			// Returns null until some instance has read Decorators, because the list is created
			// lazily there.
			if (decorators == null)
			{
				return null;
			}
			return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
		}

		/// <summary>
		/// Initializes common resources and resources defined directly on CommentLink.
		/// </summary>
		/// <param name="classStyleSet">Class style set to optionally override resources on.</param>
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			DslDiagrams::PenSettings penSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings();
			penSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Gray);
			// The same PenSettings object is reused: the decorator pen is overridden while it is
			// still solid gray, and only after that is the dash style set for the line pen.
			classStyleSet.OverridePen(DslDiagrams::DiagramPens.ConnectionLineDecorator, penSettings);
			// Changing the dash style here does not alter the decorator pen, since the override
			// above already used the solid settings.
			penSettings.DashStyle = global::System.Drawing.Drawing2D.DashStyle.Dot;
			classStyleSet.OverridePen(DslDiagrams::DiagramPens.ConnectionLine, penSettings);
			DslDiagrams::BrushSettings brushSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			brushSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Gray);
			classStyleSet.OverrideBrush(DslDiagrams::DiagramBrushes.ConnectionLineDecorator, brushSettings);
		}
		
		/// <summary>
		/// At run time, retrieves the connector line routing style of the link shape.
		/// </summary>
		[CLSCompliant(false)]
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.GraphObject.VGRoutingStyle DefaultRoutingStyle
		{
			get
			{
				// Comment links are drawn as straight lines rather than routed around shapes.
				return global::Microsoft.VisualStudio.Modeling.Diagrams.GraphObject.VGRoutingStyle.vgrsStraight;
			}
		}
		#endregion
	}
	#endregion
}
