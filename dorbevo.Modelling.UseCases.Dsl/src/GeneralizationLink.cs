/*
 * Diagram link shape for generalization relationships, drawn with a hollow arrow at its target
 * end. The style set, shape fields and decorator list are built once per type and cached in static
 * fields when an instance first reads them, so every GeneralizationLink shares them. Handlers on
 * the static DecoratorsInitialized event are raised once, when the decorator list is created, and
 * only if they were attached before that. FindGeneralizationLinkDecorator can only find decorators
 * after some instance has read Decorators.
 */
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.UseCases
{
	#region GeneralizationLink domain model class

	/// <summary>
	/// The link shape class generated from UseCases::GeneralizationLink.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("f8f36da1-1b80-49f6-8131-0d687d469b8e")]
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.UseCases.GeneralizationLink.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.UseCases.GeneralizationLink.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel))]
	public class GeneralizationLink : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		#region Constructor

		/// <summary>
		/// GeneralizationLink domain class Id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0xf8f36da1, 0x1b80, 0x49f6, 0x81, 0x31, 0x0d, 0x68, 0x7d, 0x46, 0x9b, 0x8e);

		/// <summary>
		/// GeneralizationLink Constructor
		/// </summary>
		public GeneralizationLink(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), propertyAssignments)
		{
		}

		/// <summary>
		/// GeneralizationLink Constructor
		/// </summary>
		public GeneralizationLink(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion
		
		#region Static ClassStyleSet
		/// <summary>
		/// Shared by every GeneralizationLink, and null until an instance first reads
		/// ClassStyleSet.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;

		/// <summary>
		/// Gets the StyleSet associated with this shape type.
		/// </summary>
		/// <value>StyleSet for this shape type.</value>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				if (classStyleSet == null)
				{
					// Created through whichever instance reads it first but stored statically, so
					// nothing instance-specific may influence the result.
					classStyleSet = this.CreateClassStyleSet();
				}

				return classStyleSet;
			}
		}
		#endregion

		#region ShapeFields
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;

		/// <summary>
		/// Gets the ShapeFields associated with this shape type.
		/// </summary>
		/// <value>ShapeFields for this shape type.</value>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				if (shapeFields == null)
				{
					// Built once from the base class and then reused for all links of this type.
					shapeFields = base.CreateShapeFields();
				}

				return shapeFields;
			}
		}
		#endregion

		#region Decorators

		#region Static DecoratorsInitialized
		/// <summary>
		/// Static decorator cache, null until Decorators is first read.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;

		/// <summary>
		/// Backing delegate for DecoratorsInitialized, changed only through the compare-and-swap
		/// loops in the accessors.
		/// </summary>
		private static global::System.EventHandler cb;

		/// <summary>
		/// Event raised when this Decorators collection is initialized.
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized
		{
			add
			{
				global::System.EventHandler oldHandler;
				global::System.EventHandler currentHandler = cb;
				do
				{
					oldHandler = currentHandler;
					// Combine makes a new delegate. CompareExchange stores it only if cb still
					// equals the snapshot; otherwise the loop retries with the value another
					// thread wrote, so concurrent subscriptions are not lost.
					global::System.EventHandler newHandler = (global::System.EventHandler)global::System.Delegate.Combine(oldHandler, value);
					currentHandler = global::System.Threading.Interlocked.CompareExchange(ref GeneralizationLink.cb, newHandler, oldHandler);
				}
				while (currentHandler != oldHandler);
			}
			remove
			{
				global::System.EventHandler oldHandler;
				global::System.EventHandler currentHandler = cb;
				do
				{
					oldHandler = currentHandler;
					// Uses the same retry loop as add. Removing a handler that was never added
					// leaves the delegate unchanged, so the exchange succeeds and the loop ends
					// after one pass.
					global::System.EventHandler newHandler = (global::System.EventHandler)global::System.Delegate.Remove(oldHandler, value);
					currentHandler = global::System.Threading.Interlocked.CompareExchange(ref GeneralizationLink.cb, newHandler, oldHandler);
				}
				while (currentHandler != oldHandler);
			}
		}
		#endregion

		/// <summary>
		/// Gets the Decorators associated with this shape type.
		/// </summary>
		/// <value>Decorators for this shape type.</value>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					decorators = base.CreateDecorators();

					// Raised only on the call that creates the list, with that instance as sender.
					if (GeneralizationLink.cb != null)
					{
						GeneralizationLink.cb(this, global::System.EventArgs.Empty);
					}
				}

				return decorators;
			}
		}

		/// <summary>
		/// Returns the Decorator with the specified name, or null if no match is found.
		/// </summary>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindGeneralizationLinkDecorator(string decoratorName)
		{
			// Reads the static cache without creating it, so any name returns null until some
			// instance has read Decorators.
			if (decorators == null)
			{
				return null;
			}

			return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
		}
		#endregion
		
		#region InitializeResources
		/// <summary>
		/// Initialize instance resources, corresponding to the 'InitializeResources' directive.
		/// </summary>
		protected override void InitializeInstanceResources()
		{
			base.InitializeInstanceResources();

			// The source end gets only an offset and no decorator. The target end gets the
			// hollow-arrow template with a 0.1 by 0.1 offset.
			global::Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator toDecorator = null;
			global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD toDecoratorOffset = new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(0.1, 0.1);
			global::Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator toDecoratorTemplate = global::Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator.DecoratorHollowArrow;
			global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD fromDecoratorOffset = new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(0.1, 0.1);
			bool autoComputeRoute = false;

			this.SetDecorators(toDecorator, toDecoratorOffset, toDecoratorTemplate, fromDecoratorOffset, autoComputeRoute);
		}
		#endregion
	}
	#endregion
}
