/*
 * Defines the start and end shapes of an activity diagram, each drawn as a 0.25 by 0.25 image
 * taken from the domain model's resource manager under the key "startShape" or "endShape". Both
 * classes follow one pattern: the style set, shape fields and decorators live in static fields, so
 * they are built on first access by any instance and then shared by every instance of that class.
 * The first read of Decorators raises the static DecoratorsInitialized event, and the static
 * FindStartShapeDecorator and FindEndShapeDecorator lookups return null until that read has
 * happened. When a shape is created from a store, its DomainClassId picks the partition.
 */
namespace dorbevo.Modelling.ActivityDiagram
{
	
	using global::System;
	using global::System.Collections.Generic;
	using global::Microsoft.VisualStudio.Modeling.Diagrams;

	#region EndShape class
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwnerAttribute(typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel))]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("536bb2b4-d143-4a44-91cb-640fd93b566e")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ActivityDiagram.EndShape.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ActivityDiagram.EndShape.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class EndShape : global::Microsoft.VisualStudio.Modeling.Diagrams.ImageShape
	{
		/// <summary>
		/// These caches are static, so all EndShape instances share them and they are filled by the
		/// getters below on first use; changing one cached list or style set changes it for every
		/// EndShape, not just one shape.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;
		
		/// <summary>
		/// Domain Class Id for EndShape
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x536BB2B4U, 0xD143, 0x4A44, 0x91, 0xCB, 0x64, 0x0F, 0xD9, 0x3B, 0x56, 0x6E);
		#region Constructor
		/// <summary>
		/// EndShape Constructor
		/// </summary>
		public EndShape(global ::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) :
			this((global::Microsoft.VisualStudio.Modeling.Partition) (store == null ? null : store.DefaultPartitionForClass(EndShape.DomainClassId)), propertyAssignments)
		{
		}

		/// <summary>
		/// EndShape Constructor
		/// </summary>
		public EndShape(global ::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) :
			base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Static ClassStyleSet initializer
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet 
		{
			get
			{
				// The ?? builds the style set on the first call only; every later call, from any
				// EndShape, gets the same cached object back.
				return classStyleSet ?? (classStyleSet = CreateClassStyleSet());
			}
		}
		#endregion
		#region ShapeField overrides
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				// CreateShapeFields from the base class runs once for the class, and its list is
				// kept for all EndShape instances.
				return shapeFields ?? (shapeFields = base.CreateShapeFields());
			}
		}
		#endregion
		#region Decorator initialization

		/// <summary>
		/// Backing delegate for DecoratorsInitialized, changed without locks by the add and remove
		/// accessors below; null means nobody is subscribed.
		/// </summary>
		private static global::System.EventHandler decoratorsEventHandler;

		/// <summary>
		/// Event that occurs when the decorators are initialized
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized
		{
			add
			{
				global::System.EventHandler handler;
				global::System.EventHandler orginalHandler;
				// Read the current delegate, build the combined one, and store it only if the
				// field still holds what was read; if another thread swapped it in between,
				// CompareExchange returns that other value and the loop retries from it. Combining
				// with a null original yields value alone.
				do
				{
					orginalHandler = EndShape.decoratorsEventHandler;
					handler = (global::System.EventHandler)global::System.Delegate.Combine(orginalHandler, value);
				}
				while (global::System.Threading.Interlocked.CompareExchange<global::System.EventHandler>(ref EndShape.decoratorsEventHandler, handler, orginalHandler) != orginalHandler);
			}
			remove
			{
				global::System.EventHandler handler;
				global::System.EventHandler orginalHandler;
				// Same retry loop as add. Delegate.Remove returns the original list when value is
				// not in it, so removing an unknown handler changes nothing, and removing the last
				// handler leaves null.
				do
				{
					orginalHandler = EndShape.decoratorsEventHandler;
					handler = (global::System.EventHandler)global::System.Delegate.Remove(orginalHandler, value);
				}
				while (global::System.Threading.Interlocked.CompareExchange<global::System.EventHandler>(ref EndShape.decoratorsEventHandler, handler, orginalHandler) != orginalHandler);
			}
		}
		
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				// Only an access that finds the static list null creates decorators and raises
				// DecoratorsInitialized, with this instance as the sender; a handler added after
				// the list exists is not called for it.
				if (decorators == null)
				{
					// Create decorators
					decorators = base.CreateDecorators();
					// Notify decorators are initialized
					if (EndShape.decoratorsEventHandler != null)
					{
						EndShape.decoratorsEventHandler(this, EventArgs.Empty);
					}
				}
				return decorators;
			}
		}

		/// <summary>
		/// Searches and returns the specified decorator from the EndShape class and its shared data.
		/// </summary>
		/// <param name="decoratorName">Decorator name</param>
		/// <returns>Decorator if found or null otherwise</returns>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindEndShapeDecorator(string decoratorName)
		{
			// The lookup works only after some EndShape has read its Decorators property; before
			// that the static list is null and the result is null even for a valid name.
			if (decorators == null)
			{
				return null;
			}
			return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
		}
		#endregion
		#region Default Size override
		
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD DefaultSize
		{
			get
			{
			
				// Width and height are both 0.25 diagram units, giving a small square for a new
				// shape; a new SizeD is built on each read.
				const double defaultWidth = 0.25;

				const double defaultHeight = 0.25;

				return new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(defaultWidth, defaultHeight);
			}
		}
		#endregion
		#region IImage implementation

		protected override global::System.Drawing.Image Image
		{
			get
			{
				// The image is looked up by the key "endShape" on each read and not cached in this
				// class; ImageHelper.GetImage turns the resource object returned by GetObject into
				// an Image.
				return global::Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel.SingletonResourceManager.GetObject("endShape"));
			}
		}
		#endregion
	}
	#endregion
	
	#region StartShape class
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwnerAttribute(typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel))]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("2dba17af-edba-4be8-afb7-cff4546b6f37")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ActivityDiagram.StartShape.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ActivityDiagram.StartShape.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class StartShape : global::Microsoft.VisualStudio.Modeling.Diagrams.ImageShape
	{
		/// <summary>
		/// Same static caches as in EndShape, but separate ones: StartShape and EndShape share no
		/// style set, shape fields or decorators.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;
		
		/// <summary>
		/// Domain Class Id for StartShape
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x2DBA17AFU, 0xEDBA, 0x4BE8, 0xAF, 0xB7, 0xCF, 0xF4, 0x54, 0x6B, 0x6F, 0x37);
		#region Constructor
		/// <summary>
		/// StartShape Constructor
		/// </summary>
		public StartShape(global ::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) :
			this((global::Microsoft.VisualStudio.Modeling.Partition) (store == null ? null : store.DefaultPartitionForClass(StartShape.DomainClassId)), propertyAssignments)
		{
		}

		/// <summary>
		/// StartShape Constructor
		/// </summary>
		public StartShape(global ::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) :
			base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Static ClassStyleSet initializer
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet 
		{
			get
			{
				// Built on the first call and then returned to every StartShape.
				return classStyleSet ?? (classStyleSet = CreateClassStyleSet());
			}
		}
		#endregion
		#region ShapeField overrides
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				// Created once for the class and kept for all StartShape instances.
				return shapeFields ?? (shapeFields = base.CreateShapeFields());
			}
		}
		#endregion
		#region Decorator initialization

		/// <summary>
		/// StartShape's own subscriber list; handlers added to EndShape.DecoratorsInitialized are
		/// not stored here and do not fire for StartShape.
		/// </summary>
		private static global::System.EventHandler decoratorsEventHandler;

		/// <summary>
		/// Event that occurs when the decorators are initialized
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized
		{
			add
			{
				global::System.EventHandler handler;
				global::System.EventHandler orginalHandler;
				// Same compare-and-retry loop as EndShape's add: it retries until no other thread
				// has changed the delegate between the read and the swap.
				do
				{
					orginalHandler = StartShape.decoratorsEventHandler;
					handler = (global::System.EventHandler)global::System.Delegate.Combine(orginalHandler, value);
				}
				while (global::System.Threading.Interlocked.CompareExchange<global::System.EventHandler>(ref StartShape.decoratorsEventHandler, handler, orginalHandler) != orginalHandler);
			}
			remove
			{
				global::System.EventHandler handler;
				global::System.EventHandler orginalHandler;
				// Removing a handler that was never added returns the list unchanged, so the swap
				// succeeds without effect.
				do
				{
					orginalHandler = StartShape.decoratorsEventHandler;
					handler = (global::System.EventHandler)global::System.Delegate.Remove(orginalHandler, value);
				}
				while (global::System.Threading.Interlocked.CompareExchange<global::System.EventHandler>(ref StartShape.decoratorsEventHandler, handler, orginalHandler) != orginalHandler);
			}
		}
		
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				// The first access that finds the list null builds StartShape's decorators and
				// notifies subscribers, passing this instance as the sender.
				if (decorators == null)
				{
					// Create decorators
					decorators = base.CreateDecorators();
					// Notify decorators are initialized
					if (StartShape.decoratorsEventHandler != null)
					{
						StartShape.decoratorsEventHandler(this, EventArgs.Empty);
					}
				}
				return decorators;
			}
		}

		/// <summary>
		/// Searches and returns the specified decorator from the StartShape class and its shared data.
		/// </summary>
		/// <param name="decoratorName">Decorator name</param>
		/// <returns>Decorator if found or null otherwise</returns>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindStartShapeDecorator(string decoratorName)
		{
			// Returns null until some StartShape has read its Decorators property, whatever name
			// is passed.
			if (decorators == null)
			{
				return null;
			}
			return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
		}
		#endregion
		#region Default Size override
		
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD DefaultSize
		{
			get
			{
			
				// The same 0.25 by 0.25 square as EndShape's default.
				const double defaultWidth = 0.25;

				const double defaultHeight = 0.25;

				return new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(defaultWidth, defaultHeight);
			}
		}
		#endregion
		#region IImage implementation

		protected override global::System.Drawing.Image Image
		{
			get
			{
				// Apart from DomainClassId, only this resource key "startShape" separates this
				// shape's look from EndShape's.
				return global::Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel.SingletonResourceManager.GetObject("startShape"));
			}
		}
		#endregion
	}
	#endregion
}
