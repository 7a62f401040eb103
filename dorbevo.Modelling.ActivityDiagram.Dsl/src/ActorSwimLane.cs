/*
 * Defines a swimlane shape for the activity diagram whose header shows one editable actor label in
 * its top-left corner on a light blue background. The style set, shape fields and decorators are
 * built lazily the first time they are read and then kept in static fields, so every ActorSwimLane
 * instance shares them. Building goes through the base class's Create methods, which fill the
 * lists through the Initialize overrides further down. The Decorators list must exist before
 * FindActorSwimLaneDecorator can return anything.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.ActivityDiagram
{
	#region ActorSwimLane
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ActivityDiagram.ActorSwimLane.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ActivityDiagram.ActorSwimLane.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("e377ae4d-a277-41f3-9884-db6c0a2b8f3d")]
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel))]
	public partial class ActorSwimLane : global::Microsoft.VisualStudio.Modeling.Diagrams.SwimlaneShape
	{
		#region StyleSet
		/// <summary>
		/// Shared by all instances; stays null until ClassStyleSet is first read.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				// After the first build, later reads return the same style set, so changes made in
				// InitializeResources apply to every lane.
				if (classStyleSet == null)
				{
					classStyleSet = CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}
		#endregion
		#region Shape field initialize methods
		/// <summary>
		/// Static cache of the shape fields; the text field added in InitializeShapeFields lives
		/// here once for all instances.
		/// </summary>
		private static IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		public override IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				if (shapeFields == null)
				{
					shapeFields = (List<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField>)base.CreateShapeFields();
				}
				return shapeFields;
			}
		}
		#endregion
		#region Shape decorators initialize methods
		private static IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;
		/// <summary>
		/// Backing delegate for DecoratorsInitialized; it is invoked only when the decorator list
		/// is first built.
		/// </summary>
		private static EventHandler decoratorsInitialized;
		public static event EventHandler DecoratorsInitialized
		{
			add
			{
				EventHandler initEvents = decoratorsInitialized;
				EventHandler localDecoratorsInitialized;
				// Lock-free update: read the current delegate, build a combined one, and store it
				// only if the field still holds what was read. If another thread changed it in
				// between, CompareExchange returns that newer value, the loop repeats with it, and
				// neither handler is lost.
				do
				{
					localDecoratorsInitialized = initEvents;
					EventHandler newDecoratorsInitialized = (EventHandler)Delegate.Combine(localDecoratorsInitialized, value);
					initEvents = Interlocked.CompareExchange<EventHandler>(ref decoratorsInitialized, newDecoratorsInitialized, localDecoratorsInitialized);
				}
				while (initEvents != localDecoratorsInitialized);
			}
			remove
			{
				EventHandler initEvents = decoratorsInitialized;
				EventHandler localDecoratorsInitialized;
				// Same compare-and-swap retry as add, but with Delegate.Remove; removing a handler
				// that is not subscribed leaves the delegate unchanged.
				do
				{
					localDecoratorsInitialized = initEvents;
					EventHandler newDecoratorsInitialized = (EventHandler)Delegate.Remove(localDecoratorsInitialized, value);
					initEvents = Interlocked.CompareExchange<EventHandler>(ref decoratorsInitialized, newDecoratorsInitialized, localDecoratorsInitialized);
				}
				while (initEvents != localDecoratorsInitialized);
			}
		}
		public override IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				// Only the first read builds the list and raises DecoratorsInitialized, with this
				// instance as sender; handlers subscribed afterwards never see that event.
				if (decorators == null)
				{
					decorators = (List<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator>)base.CreateDecorators();
					// Copies the delegate into a local first, so a concurrent remove cannot change
					// it between the null check and the call.
					EventHandler localDecoratorsInitialized = decoratorsInitialized;
					if (localDecoratorsInitialized != null)
					{
						localDecoratorsInitialized(this, EventArgs.Empty);
					}
				}
				return decorators;
			}
		}
		/// <summary>
		/// Looks a decorator up by name in the shared list. It returns null until some instance has
		/// read Decorators, for example through OnInitialize.
		/// </summary>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindActorSwimLaneDecorator(string decoratorName)
		{
			if (decorators == null)
			{
				return null;
			}
			return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
		}
		/// <summary>
		/// Reading Decorators here builds the shared list if needed, so the first initialized lane
		/// triggers decorator creation.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();
			foreach (Decorator decorator in Decorators)
			{
				// Only decorators that need a host shape are bound to this lane; the rest are left
				// as they are.
				if (decorator.RequiresHost)
				{
					decorator.ConfigureHostShape(this);
				}
			}
		}
		#endregion
		#region DefaultSize
		/// <summary>
		/// A zero default size; the lane's actual extent is not taken from this value.
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD DefaultSize
		{
			get
			{
				return new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(
					0d,
					0d);
			}
		}
		#endregion
		#region ForwardDragDropToParent
		/// <summary>
		/// False keeps drag-and-drop on this lane instead of passing it to the containing shape.
		/// </summary>
		public override bool ForwardDragDropToParent
		{
			get
			{
				return false;
			}
		}
		#endregion
		#region Resource initialization
		/// <summary>
		/// Runs against the shared class style set, so the brush override below affects all actor
		/// swimlanes.
		/// </summary>
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			// The base defaults are applied first so the header brush set afterwards replaces the
			// standard swimlane header colour.
			base.InitializeResources(classStyleSet);
			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings headerBackgroundBrush = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			headerBackgroundBrush.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.LightBlue);
			classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.SwimlaneHeaderBackground, headerBackgroundBrush);
		}
		#endregion
		#region Shape field initialization
		/// <summary>
		/// Initializes shape fields for ActorSwimLane.
		/// </summary>
		protected override void InitializeShapeFields(IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			// Base fields are added first; the actor label is appended after them.
			base.InitializeShapeFields(shapeFields);
			// The field is keyed by ActorLabelTextFieldPropertyName; InitializeDecorators finds it
			// again by the same name, so the two must match.
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField actorLabelTextField = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField(global::dorbevo.Modelling.ActivityDiagram.ActorSwimLane.ActorLabelTextFieldPropertyName);
			// The placeholder text comes from the domain model's resource manager rather than a
			// literal string.
			actorLabelTextField.DefaultText = global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel.SingletonResourceManager.GetString("ActorSwimLaneActorLabelTextFieldDescriptor");
			actorLabelTextField.DefaultFocusable = true;
			actorLabelTextField.DefaultAutoSize = true;
			// Auto-sizing grows the label with its text, but never below one line high and one
			// character wide.
			actorLabelTextField.AnchoringBehavior.MinimumHeightInLines = 1;
			actorLabelTextField.AnchoringBehavior.MinimumWidthInCharacters = 1;
			// Hidden from accessibility tools while still being visible and focusable for editing.
			actorLabelTextField.DefaultAccessibleState = System.Windows.Forms.AccessibleStates.Invisible;
			shapeFields.Add(actorLabelTextField);
		}
		#endregion
		#region Shape decorator initialization
		/// <summary>
		/// Initializes custom decorators for ActorSwimLane.
		/// </summary>
		protected override void InitializeDecorators(IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
		{
			// The lookup below depends on InitializeShapeFields having already run on the same
			// field list.
			base.InitializeDecorators(shapeFields, decorators);
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField actorLabelTextFieldShapeField = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, global::dorbevo.Modelling.ActivityDiagram.ActorSwimLane.ActorLabelTextFieldPropertyName);
			// Pins the label to the inner top-left corner with no offset (PointD.Empty), so it
			// sits in the header area.
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator actorLabelTextFieldDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(actorLabelTextFieldShapeField, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(actorLabelTextFieldDecorator);
		}
		#endregion
		#region Child shape placement
		/// <summary>
		/// True lets the diagram place child shapes dropped into the lane automatically instead of
		/// requiring explicit positions.
		/// </summary>
		public override bool ShouldAutoPlaceChildShapes
		{
			get
			{
				return true;
			}
		}
		#endregion
		#region Constructor, domain class Id
		/// <summary>
		/// ActorSwimLane domain class id.
		/// </summary>
		public new static readonly global::System.Guid DomainClassId = new global::System.Guid(0xe377ae4d, 0xa277, 0x41f3, 0x98, 0x84, 0xdb, 0x6c, 0xa, 0x2b, 0x8f, 0x3d);
		/// <summary>
		/// Initializes a new instance of <see cref="ActorSwimLane"/>.
		/// </summary>
		/// <param name="store"><see cref="Store"/> where new element is to be created</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public ActorSwimLane(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null) ? null : store.DefaultPartitionForClass(DomainClassId), propertyAssignments)
		{
		}
		/// <summary>
		/// Initializes a new instance of <see cref="ActorSwimLane"/>.
		/// </summary>
		/// <param name="partition"><see cref="Partition"/> where new element is to be created</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public ActorSwimLane(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
	}
	#endregion
}
