#pragma warning disable 1591

namespace dorbevo.Modelling.StateDiagrams
{
	#region CommentConnector class

	/// <summary>
	/// ClassDoc(CommentConnector) goes here.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("c69efdda-1133-4f12-a06d-9532b494e9e0")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.StateDiagrams.CommentConnector.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.StateDiagrams.CommentConnector.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel))]
	public class CommentConnector : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		#region Constructors
		#region Domain model reflection constructor
		/// <summary>
		/// CommentConnector domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId;

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated code.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
		static CommentConnector()
		{
		  // Must match the DomainObjectId attribute on this class; the store identifies the
		  // connector's domain class by this Guid.
		  DomainClassId = new global::System.Guid(0xc69efdda, 0x1133, 0x4f12, 0xa0, 0x6d, 0x95, 0x32, 0xb4, 0x94, 0xe9, 0xe0);

		}
		#endregion

		#region Custom constructor registration support
		/// <summary>
		/// Creates a new <see cref="global::dorbevo.Modelling.StateDiagrams.CommentConnector"/> instance for use within the default partition of the store.
		/// </summary>
		/// <param name="store">The <see cref="global::Microsoft.VisualStudio.Modeling.Store"/> that will contain the element.</param>
		/// <param name="propertyAssignments">Property assignments to set, or <see langword="null"/> to set no properties. May be specified, but must contain at least one element.</param>
		public CommentConnector(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ) ? store.DefaultPartitionForClass(DomainClassId) : null, propertyAssignments)
		{
		}

		/// <summary>
		/// Creates a new <see cref="global::dorbevo.Modelling.StateDiagrams.CommentConnector"/> instance for use within the specified <paramref name="partition"/>.
		/// </summary>
		/// <param name="partition">The <see cref="global::Microsoft.VisualStudio.Modeling.Partition"/> that will contain the element.</param>
		/// <param name="propertyAssignments">Property assignments to set, or <see langword="null"/> to set no properties. May be specified, but must contain at least one element.</param>
		public CommentConnector(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#endregion

		#region Shape definition
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		/// <summary>
		/// Returns the <see cref="global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet"/> for this shape class.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			// Created once and stored in a static, so every CommentConnector shares one style set,
			// and InitializeResources affects all instances.
			get { return classStyleSet ?? (classStyleSet = this.CreateClassStyleSet()); }
		}


		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		/// <summary>
		/// Specifies the fields that represent the shape.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			// Shared static list, built on first access from the base class's fields only.
			get { return shapeFields ?? (shapeFields = base.CreateShapeFields()); }
		}

		/// <summary>
		/// Returns null until the Decorators getter has run at least once, because the static list
		/// is filled lazily there.
		/// </summary>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindCommentConnectorDecorator(string decoratorName)
		{
			if (decorators == null)
			{
				return null;
			}
			return (global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName));
		}
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;
		public static event global::System.EventHandler DecoratorsInitialized;
		/// <summary>
		/// The collection of decorators for the shape in design and run time.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{

					// Built on first access through any instance and then shared by all instances.
					decorators = this.CreateDecorators();

					// Notify everyone that we are initialized.
					if (DecoratorsInitialized != null)
					{
						// Raised only once per process, when the shared list is first created;
						// handlers attached later never see it.
						DecoratorsInitialized(this, global::System.EventArgs.Empty);
					}

				}
				return decorators;
			}
		}
		/// <summary>
		/// Initialize the resources for this shape
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Generated code.")]
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			// Gray pen for the arrowhead or end decorators.
			global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings decoratorPenSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings();
			decoratorPenSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Gray);
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLineDecorator, decoratorPenSettings);
			// PenSettings is a struct, so this assignment copies the gray pen; the dot dash style
			// then goes only on the copy.
			global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings shapePenSettings = decoratorPenSettings;
			shapePenSettings.DashStyle = global::System.Drawing.Drawing2D.DashStyle.Dot;
			// Passes decoratorPenSettings, which still has no dash style, so the connection line
			// is drawn solid gray and the dotted copy goes unused.
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLine, decoratorPenSettings);
			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings decoratorBrushSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			// Gray brush fills the end decorators to match their gray outline.
			decoratorBrushSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Gray);
			classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ConnectionLineDecorator, decoratorBrushSettings);
		}
		#endregion

		[global::System.CLSCompliant(false)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Generated code.")]
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.GraphObject.VGRoutingStyle DefaultRoutingStyle
		{
			// Connectors are routed as one straight segment between the two shapes rather than
			// rectilinear paths.
			get { return global::Microsoft.VisualStudio.Modeling.Diagrams.GraphObject.VGRoutingStyle.VGRouteStraight; }
		}
	}
	#endregion
}
#pragma warning restore 1591
