#pragma warning disable 1591

namespace dorbevo.Modelling.UseCases
{
	#region AssociationConnector domain class

	/// <summary>
	/// AssociationConnector domain class.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("18198fbe-a78a-4c02-a6f7-2f264d6c688d")]
	[Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel))]
	[global::System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.UseCases.AssociationConnector.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.UseCases.AssociationConnector.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	public class AssociationConnector : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		#region Constructor, domain class Id

		/// <summary>
		/// AssociationConnector domain class Id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0x18198fbe, 0xa78a, 0x4c02, 0xa6, 0xf7, 0x2f, 0x26, 0x4d, 0x6c, 0x68, 0x8d);

		/// <summary>
		/// AssociationConnector constructor.
		/// <para>
		/// Do not use this constructor to create new instances of this class in a transaction. Use the static Create method instead.
		/// </para>
		/// </summary>
		/// <param name="store">Store where the element is to be deployed.</param>
		/// <param name="propertyAssignments">New element property assignments.</param>
		public AssociationConnector(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartitionForClass(AssociationConnector.DomainClassId) : null, propertyAssignments)
		{
		}

		/// <summary>
		/// AssociationConnector constructor.
		/// <para>
		/// Do not use this constructor to create new instances of this class in a transaction. Use the static Create method instead.
		/// </para>
		/// </summary>
		/// <param name="partition">Partition where the element is to be deployed.</param>
		/// <param name="propertyAssignments">New element property assignments.</param>
		public AssociationConnector(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion
		#region Evaluate style methods

		/// <summary>
		/// Static, so every AssociationConnector shares one style set: changing it changes how
		/// every association line on every diagram looks.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		/// <summary>
		/// Return the StyleSet for this shape (Style2)
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				// Created on first read and cached. The null check is not locked, so two threads
				// reading at once could each build one, and the last one written wins.
				if (classStyleSet == null)
				{
					classStyleSet = this.CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}

		#endregion /* Evaluate style methods */

		#region Shape field methods

		/// <summary>
		/// Shared by every instance in the same way as classStyleSet. Per-shape state must not be
		/// kept in these fields.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		/// <summary>
		/// Gets the list of shape fields for this shape (field2)
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				if (shapeFields == null)
				{
					shapeFields = this.CreateShapeFields();
				}
				return shapeFields;
			}
		}

		#endregion /* Shape field methods */

		#region Decorator methods

		/// <summary>
		/// Event fired when system decorators are initialized.
		/// <para>New decorators should always be subscribed to this event instead of</para>
		/// <para>calling CreateDecorators directly.</para>
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized;

		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;
		/// <summary>
		/// Gets the list of decorators for this shape (Decorators1)
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					decorators = this.CreateDecorators();
					// Raised only once, on the call that first builds the shared list. A handler
					// subscribed after that never runs, so extra decorators must subscribe before
					// any connector reads Decorators.
					if (DecoratorsInitialized != null)
					{
						// The sender is whichever connector happened to trigger the first build.
						// Handlers should treat the event as per-class, not as tied to that
						// particular shape.
						DecoratorsInitialized(this, global::System.EventArgs.Empty);
					}
				}
				return decorators;
			}
		}

		/// <summary>
		/// Helper method to retrieve decorators based on name.
		/// <para>Remember that decorators are identified by their names, which are unique within a single shape.</para>
		/// </summary>
		/// <param name="decoratorName">Name of the decorator to search for.</param>
		/// <returns>If a decorator with that name exists, the method returns it. Returns null otherwise.</returns>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindAssociationConnectorDecorator(string decoratorName)
		{
			// Returns null until some instance has read Decorators. Calling this before any
			// connector exists finds nothing, even for a name that is defined below.
			if (decorators == null)
			{
				return null;
			}
			return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
		}

		#endregion /* Decorator methods */

		#region OnInitialize override

		/// <summary>
		/// OnInitialize override.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();
			// Reading Decorators here may be the first access, which builds the shared list and
			// raises DecoratorsInitialized. That is why base.OnInitialize runs first.
			foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in this.Decorators)
			{
				// Only decorators that need a host are bound to this shape. The two text
				// decorators below are added to the shared list with no per-shape state of their
				// own.
				if (decorator.RequiresHost)
				{
					decorator.ConfigureHostShape(this);
				}
			}
		}

		#endregion

		#region Layout overrides

		#region Resources
		/// <summary>
		/// Init resources
		/// </summary>
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			// The base class sets up its default pens and brushes first. The overrides below
			// replace only the connection-line entries, so the order of these steps matters.
			base.InitializeResources(classStyleSet);

			//<UseCasesDsl>/Associations/Association/Shape/@ConnectionLine
			{
				global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings penSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings();
				penSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.DarkBlue);
				// The same PenSettings object is used for both keys, so the line and its end
				// decorations share one dark blue pen.
				classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLineDecorator, penSettings);;
				classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLine, penSettings);;
			}
			//<UseCasesDsl>/Associations/Association/DefaultStyle/StyleSetResourceMap/Brush/@ConnectionLine
			{
				global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings brushSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
				brushSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.DarkBlue);
				// Only the decorator brush is overridden, which fills any end decorations in the
				// same dark blue as the pen. The line itself is drawn with the pen.
				classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ConnectionLineDecorator, brushSettings);
			}
		}
		#endregion


        /// <summary> Connector UI Routing Style. </summary>
        [global::System.CLSCompliant(false)]
        protected override global::Microsoft.VisualStudio.Modeling.Diagrams.GraphObject.VGRoutingStyle DefaultRoutingStyle
        {
            get
            {
                // Straight routing draws a single segment from source to target, with no
                // rectilinear bends.
                return global::Microsoft.VisualStudio.Modeling.Diagrams.GraphObject.VGRoutingStyle.vgrsStraight;
            }
        }


        /// <summary> Initialize shape fields. </summary>
        protected override void InitializeShapeFields(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
        {
           	base.InitializeShapeFields(shapeFields);
        }


        /// <summary> Create decorators. </summary>
        protected override void InitializeDecorators(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
        {
           	base.InitializeDecorators(shapeFields, decorators);
			{
				#region Stereotype decorator

				// Decorators are found by this field name, and names must be unique within the
				// shape. Renaming it breaks lookups through FindAssociationConnectorDecorator and
				// any mapping bound to "stereotype".
				global::Microsoft.VisualStudio.Modeling.Diagrams.TextField stereotypeDecoratorTextField = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("stereotype");
				// Shown when no value is mapped to this field. If the resource key is missing,
				// GetString returns null.
				stereotypeDecoratorTextField.DefaultText = global::dorbevo.Modelling.UseCases.UseCasesDomainModel.SingletonResourceManager.GetString("AssociationConnectorStereotypeDecoratorDefaultText");
				stereotypeDecoratorTextField.DefaultFocusable = true;
				stereotypeDecoratorTextField.DefaultAutoSize = true;
				// Together with the width minimum below, this keeps at least one line by one
				// character of space, so an empty label can still be seen and clicked to edit.
				stereotypeDecoratorTextField.AnchoringBehavior.MinimumHeightInLines = 1;
				stereotypeDecoratorTextField.AnchoringBehavior.MinimumWidthInCharacters = 1;
				// Marked invisible to accessibility tools even though it can take focus.
				stereotypeDecoratorTextField.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;

				global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator stereotypeDecorator;
				// Placed under the source end of the line. PointD.Empty gives no extra offset.
				stereotypeDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecorator(stereotypeDecoratorTextField, global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecoratorPosition.SourceBottom, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
				decorators.Add(stereotypeDecorator);

				#endregion Stereotype decorator

				#region Name connector decorator

				// Must differ from "stereotype", since decorator names are unique within one
				// shape.
				global::Microsoft.VisualStudio.Modeling.Diagrams.TextField nameConnectorDecoratorTextField = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("nameConnector");
				nameConnectorDecoratorTextField.DefaultText = global::dorbevo.Modelling.UseCases.UseCasesDomainModel.SingletonResourceManager.GetString("AssociationConnectorNameConnectorDecoratorDefaultText");
				nameConnectorDecoratorTextField.DefaultFocusable = true;
				nameConnectorDecoratorTextField.DefaultAutoSize = true;
				nameConnectorDecoratorTextField.AnchoringBehavior.MinimumHeightInLines = 1;
				nameConnectorDecoratorTextField.AnchoringBehavior.MinimumWidthInCharacters = 1;
				nameConnectorDecoratorTextField.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;

				global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator nameConnectorDecorator;
				// Placed under the middle of the line, separate from the stereotype label near the
				// source end.
				nameConnectorDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecorator(nameConnectorDecoratorTextField, global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecoratorPosition.CenterBottom, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
				decorators.Add(nameConnectorDecorator);

				#endregion Name connector decorator
			}
		}

		#endregion /* Layout overrides */
    }

    #endregion
}

#pragma warning restore 1591
