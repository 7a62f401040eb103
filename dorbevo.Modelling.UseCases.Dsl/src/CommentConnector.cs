namespace dorbevo.Modelling.UseCases
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	
	/// <summary>Shape to support CommentConnector</summary> 
	[DisplayNameResource("dorbevo.Modelling.UseCases.CommentConnector.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.UseCases.CommentConnector.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	[DomainObjectId("1c8795e8-dba2-4dd3-8a7a-d509b2a33517")]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel))]
	public class CommentConnector : BinaryLinkShape {
		
		/// <summary>
		/// Styles set cached for all instances of this shape type.
		/// </summary>
		private static StyleSet classStyleSet;
		/// <summary>
		/// Field shadow list set cached for all instances of this shape type.
		/// </summary>
		private static IList<ShapeField> shapeFields;
		/// <summary>
		/// Shape decorators cached for all instances of this shape type.
		/// </summary>
		private static IList<Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;
		/// <summary>
		/// Returns the current class level styleset as a readonly collection.
		/// </summary>
		protected override StyleSet ClassStyleSet {
			get {
				// Built on first access and shared by every CommentConnector, so
				// InitializeResources runs once per type, not once per instance.
				if ((classStyleSet == null)) {
					classStyleSet = CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}
		
		/// <summary>
		/// Return the readonly collection of ShapeFields for this shape
		/// </summary>
		public override IList<ShapeField> ShapeFields {
			get {
				// Cached statically like the style set; every instance returns the same list.
				if ((shapeFields == null)) {
					shapeFields = CreateShapeFields();
				}
				return shapeFields;
			}
		}
		
		/// <summary>
		/// Occurs just before a new decorator is added to the Decorators collection.
		/// Used to notify interested parties (e.g. EditorUI) that a new collection has been created.
		/// </summary>
		public static event EventHandler DecoratorsInitialized;
		/// <summary>
		/// Return the readonly collection of Decorators for this shape
		/// </summary>
		public override IList<Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators {
			get {
				// The event fires only once, when the shared list is first built; subscribers
				// added later are never told.
				if ((decorators == null)) {
					decorators = CreateDecorators();
					EventHandler handler = DecoratorsInitialized;
					if ((handler != null)) {
						handler(this, EventArgs.Empty);
					}
				}
				return decorators;
			}
		}
		
		/// <summary>
		/// Returns the Decorator associated with the specified Name, or null if no Decorator
		/// has that Name. Always returns null if no Decorators have been initialized.
		/// </summary>
		public static Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindCommentConnectorDecorator(string decoratorName) {
			// Returns null until some instance has read Decorators, because the shared list is
			// built only on that first read.
			if ((decorators == null)) {
				return null;
			}
			return ShapeElement.FindDecorator(decorators, decoratorName);
		}
		
		/// <summary>
		/// Initialize resources for the ClassStyleSet in this class: a red dotted connection line with a red filled decorator.
		/// Call base.InitializeResources to initialize baseclass resources.
		/// </summary>
		protected override void InitializeResources(StyleSet classStyleSet) {
			// Base resources are set up first so the overrides below replace them rather than
			// being overwritten.
			base.InitializeResources(classStyleSet);
			PenSettings ormLinkDashPen = new PenSettings();
			ormLinkDashPen.Color = Color.FromKnownColor(KnownColor.Red);
			// The same PenSettings object is registered for the decorator and then changed to Dot
			// before the line registration; the pens must stay in this order, with the dash style
			// set between the two calls, for the line to be dotted and the decorator pen plain.
			classStyleSet.OverridePen(DiagramPens.ConnectionLineDecorator, ormLinkDashPen);
			ormLinkDashPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
			classStyleSet.OverridePen(DiagramPens.ConnectionLine, ormLinkDashPen);
			BrushSettings backColorBrush = new BrushSettings();
			backColorBrush.Color = global::System.Drawing.Color.FromKnownColor(KnownColor.Red);
			// The filled part of the end decorator uses the same red as the line.
			classStyleSet.OverrideBrush(DiagramBrushes.ConnectionLineDecorator, backColorBrush);
		}
		
		/// <summary>
		/// Initializes a new instance of <see cref="CommentConnector"/>.
		/// </summary>
		public CommentConnector(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null) ? null : store.DefaultPartitionForClass(CommentConnector.DomainClassId), propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="CommentConnector"/>.
		/// </summary>
		public CommentConnector(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>
		/// The <see cref="Guid"/> that uniquely identifies the domain class that this shape is representing.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0x1c8795e8, 0xdba2, 0x4dd3, 0x8a, 0x7a, 0xd5, 0x09, 0xb2, 0xa3, 0x35, 0x17);
	}
}
