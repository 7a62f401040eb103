namespace dorbevo.Modelling.StateDiagrams
{
    using System;
    using System.Collections.Generic;
    using Microsoft.VisualStudio.Modeling;
    using Microsoft.VisualStudio.Modeling.Diagrams;
    using Microsoft.VisualStudio.TextTemplating;

    [CLSCompliant(true)]
    public class StateShape : StateShapeBase
    {   
        /// <summary>
        /// Called when the parent ShapeElement is initializing the list of ShapeField objects used by this shape.
        /// Override this method in derived classes to manipulate the default list of fields.
        /// <see cref="ShapeField"/>
        /// </summary>
        /// <param name="shapeFields">List of fields to manipulate.</param>
        protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
        {
            // The name string is the lookup key used by InitializeDecorators; renaming it here
            // without renaming it there leaves FindShapeField with nothing to find.
            string nameFieldName = "nameTextField";
            TextField nameField = new TextField(nameFieldName);
            nameField.DefaultText = StateDiagramsDomainModel.SingletonResourceManager.GetString("StateDiagramsDiagramNameTextField");
            nameField.DefaultFocusable = true;
            nameField.DefaultAutoSize = true;
            nameField.AnchoringBehavior.MinimumHeightInLines = 1;
            nameField.AnchoringBehavior.MinimumWidthInCharacters = 1;
            // Invisible hides the label from accessibility clients; the name is still drawn on the
            // shape.
            nameField.DefaultAccessibleState = System.Windows.Forms.AccessibleStates.Invisible;
            // An empty style set name with this font id refers to a font registered on the class
            // style set; the lower and upper fields set none and use the default font.
            nameField.DefaultFontId = new StyleSetResourceId(string.Empty, "nameTextFieldFont");
            shapeFields.Add(nameField);
            string lowerElementFieldName = "lowerTextField";
            // The lower and upper fields use IntelliSenseTextField so in-place editing goes
            // through its OnBeginEdit override instead of the plain TextField behaviour.
            IntelliSenseTextField lowerField = new IntelliSenseTextField(lowerElementFieldName);
            lowerField.DefaultText = StateDiagramsDomainModel.SingletonResourceManager.GetString("LowerTextField");
            lowerField.DefaultFocusable = true;
            lowerField.DefaultAutoSize = true;
            lowerField.AnchoringBehavior.MinimumHeightInLines = 1;
            lowerField.AnchoringBehavior.MinimumWidthInCharacters = 1;
            lowerField.DefaultAccessibleState = System.Windows.Forms.AccessibleStates.Invisible;
            shapeFields.Add(lowerField);
            string upperElementFieldName = "upperTextField";
            // Declared as TextField but created as IntelliSenseTextField, so the override still
            // applies when this label is edited.
            TextField upperField = new IntelliSenseTextField(upperElementFieldName);
            upperField.DefaultText = StateDiagramsDomainModel.SingletonResourceManager.GetString("UpperTextField");

            upperField.DefaultFocusable = true;
            upperField.DefaultAutoSize = true;
            upperField.AnchoringBehavior.MinimumHeightInLines = 1;
            upperField.AnchoringBehavior.MinimumWidthInCharacters = 1;
            upperField.DefaultAccessibleState = System.Windows.Forms.AccessibleStates.Invisible;
            shapeFields.Add(upperField);
        }

        /// <summary>
        /// Called when the parent ShapeElement needs to initialize the decorators for this shape type.
        /// If you override this method in a derived class, it is recommended that you call this base class implementation before other decorators are added.
        /// </summary>
        /// <param name="shapeFields">List of fields that this shape contains. This list can be used to get references to shape fields when creating decorators.</param>
        /// <param name="decorators">List of decorators to which this method should add. </param>
        protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
        {
            // The base decorators are added first so the three labels added below come after them
            // in the list.
            base.InitializeDecorators(shapeFields, decorators);

            // FindShapeField matches the names given in InitializeShapeFields, which must run
            // first; with no match the decorator gets no field.
            ShapeDecorator topDecorator = new ShapeDecorator(ShapeElement.FindShapeField(shapeFields,"nameTextField"), ShapeDecoratorPosition.InnerTopLeft, PointD.Empty);
            decorators.Add(topDecorator);

            // The lower bound sits at the inner top right, across from the name at the top left.
            ShapeDecorator lowerDecorator = new ShapeDecorator(ShapeElement.FindShapeField(shapeFields, "lowerTextField"), ShapeDecoratorPosition.InnerTopRight, PointD.Empty);
            decorators.Add(lowerDecorator);

            ShapeDecorator upperDecorator = new ShapeDecorator(ShapeElement.FindShapeField(shapeFields, "upperTextField"), ShapeDecoratorPosition.InnerBottomLeft, PointD.Empty);
            decorators.Add(upperDecorator);
        }
        
        protected override void InitializeInstanceResources()
        {
            base.InitializeInstanceResources();
            // The handler is attached per instance, once each time instance resources are set up
            // for this shape.
            this.DoubleClick += StateShape_DoubleClick;
        }
        private void StateShape_DoubleClick(object sender, DiagramPointEventArgs e)
        {
        }
        
        /// <summary>
        /// Called by the owning ShapeElement when it needs to initialize explicit bounds rules.
        /// These rules can be either BoundsRule derived, or encapsulated using ExplicitBoundsRulesContainer.
        /// </summary>
        /// <returns>BoundsRules with a collection of rules which explicitly enforces bounds for this object.</returns>
        public override BoundsRules BoundsRules
        {
            get
            {
                // A new rule object is returned on every read of the property, so no state is kept
                // between bounds checks.
                StateShapeBoundsRule rule = new StateShapeBoundsRule();
            return rule;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="store">Store where new element is to be created.</param>
        /// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
        public StateShape(Store store, params PropertyAssignment[] propertyAssignments)
            : this(store != null ? store.DefaultPartitionForClass(StateShapeBase.DomainClassId) : null, propertyAssignments)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="partition">Partition where new element is to be created.</param>
        /// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
        public StateShape(Partition partition, params PropertyAssignment[] propertyAssignments)
            : base(partition, propertyAssignments)
        {
        }
    }
}
