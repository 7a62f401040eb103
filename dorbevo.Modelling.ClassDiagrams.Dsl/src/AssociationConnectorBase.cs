/*
 * Defines the abstract connector shape for associations: a binary link shape whose style set,
 * shape fields and decorator list are each built once and cached in static fields shared by every
 * connector of this class and its subclasses. Reading Decorators builds the list through the base
 * CreateDecorators, into which the InitializeDecorators override adds four named text labels at
 * fixed connector positions, and then raises the static DecoratorsInitialized event. OnInitialize
 * walks that shared list after base initialization so decorators needing a host can attach to each
 * new connector. The static constructor fixes DomainClassId, which the derived
 * AssociationConnector uses to pick its store partition.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

// Disable warning for use of CLSCompliant attribute. All Domain-Specific Language assemblies use this attribute.
#pragma warning disable 3019
// Disable obsolete warning. Although declarations are marked as obsolete, they must still be used.
#pragma warning disable 0618

namespace dorbevo.Modelling.ClassDiagrams
{
	/// <summary>
	/// AssociationConnector diagram class.
	/// </summary>
	[CLSCompliant(true)]
	[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.AssociationConnector.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.ClassDiagrams.AssociationConnector.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DomainObjectId("d886b899-07e2-4433-b1e6-a44a11149e38")]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel))]
	public abstract class AssociationConnectorBase : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		#region Shape Field & Decorator Layout
		#region ClassStyleSet override
		/// <summary>
		/// Gets the style set of this shape
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			// The cache is static, so the first connector that asks builds the style set and every
			// later connector of any subclass reuses that same object instead of creating its own.
			get
			{
				if (classStyleSet == null)
				{
					classStyleSet = CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}
		#endregion
		#region ShapeFields override
		/// <summary>
		/// ShapeFields accessor
		/// </summary>
		public override IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				// Same build-once rule as the style set; the assignment expression below both
				// stores the new list in the static field and returns it.
				if (shapeFields != null)
				{
					return shapeFields;
				}
				return shapeFields = base.CreateShapeFields();
			}
		}
		#endregion
		#region Decorators override
		/// <summary>
		/// Layout event for the Decorators
		/// </summary>
		public static event EventHandler DecoratorsInitialized;
		/// <summary>
		/// Decorators accessor
		/// </summary>
		public override IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			// The event fires only on the call that builds the shared list, so a handler
			// subscribed after the first connector has read Decorators is never called.
			get
			{
				if (decorators != null)
				{
					return decorators;
				}
				decorators = base.CreateDecorators();
				// Copying the event to a local before the null check means a handler removed
				// between the check and the call cannot leave a null delegate to invoke.
				EventHandler handler = DecoratorsInitialized;
				if (handler != null)
				{
					handler(this, EventArgs.Empty);
				}
				return decorators;
			}
		}

		/// <summary>
		/// Find a decorator on this class given its name
		/// </summary>
		/// <param name="decoratorName">Decorator name</param>
		/// <returns>The found decorator, otherwise null</returns>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindAssociationConnectorDecorator(string decoratorName)
		{
			// Returns null until some connector has read Decorators, because that read is what
			// fills the static cache; afterwards it matches by the names given below, such as
			// "TextFieldPath".
			return decorators == null ? null : global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
		}
		#endregion
		/// <summary>
		/// Initializes a new instance of the <c>AssociationConnectorBase</c> class.
		/// </summary>
		/// <param name="partition">Element partition.</param>
		/// <param name="propertyAssignments">List of domain property id and value pairs.</param>
		protected AssociationConnectorBase(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#region OnInitialize override
		/// <summary>
		/// Monitor added decorators so they can be configured accordingly.
		/// </summary>
		public override void OnInitialize()
		{
			// The base runs first; reading this.Decorators then also builds the shared list if
			// this is the first connector initialized.
			base.OnInitialize();
			foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in this.Decorators)
			{
				// Only decorators that declare they need a host are bound to this particular
				// shape; the rest stay shared unchanged across all connectors.
				if (decorator.RequiresHost)
				{
					decorator.ConfigureHostShape(this);
				}
			}
		}
        #endregion

        #region InitializeShapeFields override
        /// <summary>
        /// Configures the shape fields using the specified values.
        /// </summary>
        /// <param name="shapeFields">List of shape fields.</param>
        protected override void InitializeShapeFields(IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
        {
            // Adds no fields of its own, so the shape fields are exactly what the base supplies.
            base.InitializeShapeFields(shapeFields);
        }
        #endregion
        #region InitializeDecorators override
        /// <summary>
        /// Configures the decorators using the specified values.
        /// </summary>
        /// <param name="shapeFields">List of shape fields.</param>
        /// <param name="decorators">List of configured decorators.</param>
        protected override void InitializeDecorators(IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, IList<Decorator> decorators)
        {
            // The base adds its decorators first, so the four labels below are appended after them
            // in the shared list.
            base.InitializeDecorators(shapeFields, decorators);
			{
				// Each block builds one label whose name is the key
				// FindAssociationConnectorDecorator matches; its default text comes from the
				// domain model's resource manager, and the minimums keep the auto-sized label at
				// least one line tall and one character wide.
				global::Microsoft.VisualStudio.Modeling.Diagrams.TextField textField = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("TextFieldFromLabel");
				textField.DefaultText = global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel.SingletonResourceManager.GetString("AssociationConnectorFromLabelDefaultText");
				textField.DefaultFocusable = true;
				textField.DefaultAutoSize = true;
				textField.AnchoringBehavior.MinimumHeightInLines = 1;
				textField.AnchoringBehavior.MinimumWidthInCharacters = 1;
				// The label is marked invisible to accessibility clients.
				textField.DefaultAccessibleState = AccessibleStates.Invisible;
				// Placed centred below the line; PointD.Empty adds no extra offset to that
				// position.
				global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecorator(textField, global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecoratorPosition.CenterBottom, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
				decorators.Add(decorator);
			}
			{
				// Placed at SourceBottom, below the line at its source end.
				global::Microsoft.VisualStudio.Modeling.Diagrams.TextField textField = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("TextFieldToLabel");
				textField.DefaultText = global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel.SingletonResourceManager.GetString("AssociationConnectorToLabelDefaultText");
				textField.DefaultFocusable = true;
				textField.DefaultAutoSize = true;
				textField.AnchoringBehavior.MinimumHeightInLines = 1;
				textField.AnchoringBehavior.MinimumWidthInCharacters = 1;
				textField.DefaultAccessibleState = AccessibleStates.Invisible;
				global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecorator(textField, global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecoratorPosition.SourceBottom, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
				decorators.Add(decorator);
			}
			{
				// Placed centred above the line, opposite the CenterBottom label.
				global::Microsoft.VisualStudio.Modeling.Diagrams.TextField textField = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("TextFieldPath");
				textField.DefaultText = global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel.SingletonResourceManager.GetString("AssociationConnectorTextFieldPathDefaultText");
				textField.DefaultFocusable = true;
				textField.DefaultAutoSize = true;
				textField.AnchoringBehavior.MinimumHeightInLines = 1;
				textField.AnchoringBehavior.MinimumWidthInCharacters = 1;
				textField.DefaultAccessibleState = AccessibleStates.Invisible;
				global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecorator(textField, global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecoratorPosition.CenterTop, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
				decorators.Add(decorator);
			}
			{
				// Placed at SourceTop, above the line at its source end, opposite the SourceBottom
				// label.
				global::Microsoft.VisualStudio.Modeling.Diagrams.TextField textField = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("TextField1");
				textField.DefaultText = global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel.SingletonResourceManager.GetString("AssociationConnectorTextField1DefaultText");
				textField.DefaultFocusable = true;
				textField.DefaultAutoSize = true;
				textField.AnchoringBehavior.MinimumHeightInLines = 1;
				textField.AnchoringBehavior.MinimumWidthInCharacters = 1;
				textField.DefaultAccessibleState = AccessibleStates.Invisible;
				global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecorator(textField, global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecoratorPosition.SourceTop, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
				decorators.Add(decorator);
			}
        }
        #endregion

        #endregion

		/// <summary>
		/// Runs before any instance or static member is used, so DomainClassId is already set when
		/// the derived constructor reads it to choose a partition.
		/// </summary>
		static AssociationConnectorBase()
		{
			DomainClassId = new System.Guid((uint)0xd886b899, (ushort)0x07e2, (ushort)0x4433, (byte)0xb1, (byte)0xe6, (byte)0xa4, (byte)0x4a, (byte)0x11, (byte)0x14, (byte)0x9e, (byte)0x38);
		}

		/// <summary>
		/// Domain Class Id
		/// </summary>
		public static readonly new Guid DomainClassId;

		#region ShapeFields & Decorators
		/// <summary>
		/// Caches ClassStyleSet
		/// </summary>
		private static StyleSet classStyleSet;
		/// <summary>
		/// The shape fields
		/// </summary>
		private static IList<ShapeField> shapeFields;
		/// <summary>
		/// List of cached decorators
		/// </summary>
		private static IList<Decorator> decorators;
		#endregion
	}
}
#pragma warning restore 0618
#pragma warning restore 3019
