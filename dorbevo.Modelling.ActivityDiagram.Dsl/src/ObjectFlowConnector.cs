using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Design;

namespace dorbevo.Modelling.ActivityDiagram
{
	// Shape: ObjectFlowConnector
	[DisplayNameResource("dorbevo.Modelling.ActivityDiagram.ObjectFlowConnector.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.ActivityDiagram.ObjectFlowConnector.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel))]
	[global::System.CLSCompliant(true)]
	[DomainObjectId("0073ce29-cb0b-4033-82f0-e051a143df38")]
	public class ObjectFlowConnector : BinaryLinkShape
	{
		#region Constructor, domain class Id

		/// <summary>
		/// ObjectFlowConnector domain class Id.
		/// </summary>
		public static readonly new System.Guid DomainClassId = new System.Guid(0x0073ce29, 0xcb0b, 0x4033, 0x82, 0xf0, 0xe0, 0x51, 0xa1, 0x43, 0xdf, 0x38);

		/// <summary>
		/// ObjectFlowConnector Constructor.
		/// </summary>
		/// <param name="store">Store where instance is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set after creation.
		///		Using this constructor, as opposed to the CreateInstance methods, will prevent
		///		rules from firing on the newly created instance.</param>
		public ObjectFlowConnector(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), propertyAssignments)
		{
		}

		/// <summary>
		/// ObjectFlowConnector Constructor.
		/// </summary>
		/// <param name="partition">Partition where instance is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set after creation.
		///		Using this constructor, as opposed to the CreateInstance methods, will prevent
		///		rules from firing on the newly created instance.</param>
		public ObjectFlowConnector(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion

		#region Customize appearance
		/// <summary>
		/// Shared by every ObjectFlowConnector instance; it is built lazily on first access and
		/// then never rebuilt.
		/// </summary>
		private static StyleSet classStyleSet;
		/// <summary>
		/// Returns StyleSet associated with this class.
		/// </summary>
		protected override StyleSet ClassStyleSet
		{
			get
			{
				// The first call creates the style set, and later calls reuse it. If two threads
				// race here, both may create one and the last assignment wins.
				return (classStyleSet ?? (classStyleSet = CreateClassStyleSet()));
			}
		}

		/// <summary>
		/// Static and lazily built like the style set, so every instance shares one field list.
		/// </summary>
		private static IList<ShapeField> shapeFields;
		/// <summary>
		/// Return the collection of ShapeFields for this shape.
		/// </summary>
		public override IList<ShapeField> ShapeFields
		{
			get
			{
				return (shapeFields ?? (shapeFields = CreateShapeFields()));
			}
		}


		/// <summary>
		/// Handler for decorator initialization.  This will be called after the decorators
		/// have been initialized the first time.
		/// </summary>
		public static new event EventHandler DecoratorsInitialized;

		private static IList<Decorator> decorators;
		/// <summary>
		/// Return the collection of decorators for this shape.
		/// </summary>
		public override IList<Decorator> Decorators
		{
			get
			{
				// Read the static field once into a local, so the null test and the returned value
				// always refer to the same list.
				IList<Decorator> localCache = decorators;
				if (localCache == null)
				{
					// Cache the list before raising the event, so a handler that reads Decorators
					// gets the cached list instead of recursing back in here.
					decorators = localCache = CreateDecorators();
					// Copy the delegate first, so a handler removed between the null check and the
					// call cannot cause a null invocation.
					EventHandler handler = DecoratorsInitialized;
					if (handler != null)
					{
						handler(this, EventArgs.Empty);
					}
				}
				return localCache;
			}
		}

		/// <summary>
		/// Look up a Decorator by name.
		/// </summary>
		/// <param name="decoratorName">Name of the decorator to find</param>
		/// <returns>Found decorator, or null if not found.</returns>
		public static Decorator FindObjectFlowConnectorDecorator(string decoratorName)
		{
			// Returns null until some instance has read Decorators, because the static list is
			// only created on that first read.
			if (decorators == null)
				return null;
			else
				return FindDecorator(decorators, decoratorName);
		}

		/// <summary>Visual aspects based on Element Aspect.</summary>
		/// <param name="classStyleSet">Set custom resources on classStyleSet to customize appearance for all instances of this shape.</param>
		protected override void InitializeResources(StyleSet classStyleSet)
		{
			// Take the base resources first, then override only the connection pen on top of them.
			base.InitializeResources(classStyleSet);

			PenSettings penSettings;
			penSettings = new PenSettings();
			penSettings.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			// This changes the class-wide style set, so every object-flow link is drawn with a
			// dashed line.
			classStyleSet.OverridePen(DiagramPens.ConnectionLine, penSettings);
		}

		/// <summary>
		/// Initialize an instance of a shape.
		/// </summary>
		protected override void InitializeInstanceResources()
		{
			base.InitializeInstanceResources();

			// No decorator at the source end, so only the target end shows an arrowhead.
			LinkDecorator fromDecorator = null;
			SizeD fromDecoratorSize = new SizeD(0.1, 0.1);
			// The target end gets an open, unfilled arrowhead of 0.1 by 0.1 diagram units.
			DecoratorEmptyArrow toDecorator = LinkDecorator.DecoratorEmptyArrow;
			SizeD toDecoratorSize = new SizeD(0.1, 0.1);
			// This flag covers the decorators only; the dashed line comes from the pen set in
			// InitializeResources.
			bool isDashed = false;
			SetDecorators(fromDecorator, fromDecoratorSize, toDecorator, toDecoratorSize, isDashed);
		}

		#endregion
	}
}
