using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Debug = System.Diagnostics.Debug;

namespace dorbevo.Modelling.StateDiagrams
{
    /// <summary>
    /// Base class of the comment box shape.
    /// </summary>
    [DescriptionResource("dorbevo.Modelling.StateDiagrams.CommentBoxShape.Description", typeof(StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
    [DomainObjectId("df2cd3ac-cb20-427b-bc50-44a626e86145")]
    [DisplayNameResource("dorbevo.Modelling.StateDiagrams.CommentBoxShape.DisplayName", typeof(StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
    [DomainModelOwner(typeof(StateDiagramsDomainModel))]
    [System.CLSCompliant(true)]
    public abstract class CommentBoxShapeBase : AbstractGeometryShape
    {
        #region Constructor, domain properties and event handlers

        /// <summary>
        /// CommentBoxShapeBase domain class Id.
        /// </summary>
        public static readonly Guid DomainClassId = new Guid(0xdf2cd3ac, 0xcb20, 0x427b, 0xbc, 0x50, 0x44, 0xa6, 0x26, 0xe8, 0x61, 0x45);

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="partition">Partition where new element is to be created.</param>
        /// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
        protected CommentBoxShapeBase(Partition partition, PropertyAssignment[] propertyAssignments)
            : base(partition, propertyAssignments)
        {
        }

        #endregion

        #region Base class overrides

        /// <summary>
        /// Gets the class style set, this can be overriden to implement custom styles for the class of shape.
        /// </summary>
        protected override StyleSet ClassStyleSet
        {
            // The style set is static, so all comment boxes share it and it is built on the first
            // read only.
            get { return classStyleSet ?? (classStyleSet = CreateClassStyleSet()); }
        }

        private static StyleSet classStyleSet;

        /// <summary>
        /// Gets a shared list of shape fields for this shape.
        /// </summary>
        public override IList<ShapeField> ShapeFields
        {
            // One static field list serves every comment box; it is created on the first read and
            // never rebuilt.
            get { return shapeFields ?? (shapeFields = CreateShapeFields()); }
        }

        private static IList<ShapeField> shapeFields;

        /// <summary>
        /// Raised when the shared list of decorators has been created.
        /// </summary>
        public static event EventHandler DecoratorsInitialized;

        /// <summary>
        /// Gets a shared list of decorators for this shape.
        /// </summary>
        public override IList<Decorator> Decorators
        {
            get
            {
                // Built once for the whole class, so DecoratorsInitialized is raised only by the
                // first shape that reads this property.
                if (decorators == null)
                {
                    decorators = CreateDecorators();

                    if (CommentBoxShapeBase.DecoratorsInitialized != null)
                    {
                        // The sender is the shape whose read triggered creation, not a class-wide
                        // object.
                        CommentBoxShapeBase.DecoratorsInitialized(this, EventArgs.Empty);
                    }
                }

                return decorators;
            }
        }

        private static IList<Decorator> decorators;

        /// <summary>
        /// Find Decorator
        /// </summary>
        /// <param name="decoratorName">Decorator Name</param>
        /// <returns>The decorator, or null if the decorators are not yet created.</returns>
        public static Decorator FindCommentBoxShapeDecorator(string decoratorName)
        {
            // Returns null before any shape has read Decorators, because the static list is not
            // created until then.
            if (decorators == null)
            {
                return null;
            }
            return ShapeElement.FindDecorator(decorators, decoratorName);
        }

        /// <summary>
        /// Handles initialization of decorators.
        /// </summary>
        public override void OnInitialize()
        {
            base.OnInitialize();

            // If the decorator requires a host shape, let the decorator configure it for this shape.
            foreach (Decorator decorator in Decorators)
            {
                // Only decorators that need a host shape are configured; the rest are drawn
                // directly from the shared list.
                if (decorator.RequiresHost)
                {
                    decorator.ConfigureHostShape(this);
                }
            }
        }

        /// <summary>
        /// The default size of comment shape.
        /// </summary>
        public override Microsoft.VisualStudio.Modeling.Diagrams.SizeD DefaultSize
        {
            get
            {
                // Sizes are in diagram units, so a new box is 1.5 wide by 0.3 high, five times as
                // wide as it is tall.
                double DEFAULTWIDTH = 1.5;
                double DEFAULTHEIGHT = 0.3;
                return new SizeD(DEFAULTWIDTH, DEFAULTHEIGHT);
            }
        }

        /// <summary>
        /// Configure this shape element's visual appearance to make it distinct from other shapes
        /// </summary>
        /// <param name="classStyleSet"></param>
        protected override void InitializeResources(Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
        {
            // Base resources are set up first so the overrides below replace their pen and brush.
            base.InitializeResources(classStyleSet);

            // Set up shape outline pen
            PenSettings penSettings = new PenSettings();
            penSettings.Color = Color.FromKnownColor(KnownColor.Brown);
            // The change goes into the shared class style set, so every comment box gets the brown
            // outline.
            classStyleSet.OverridePen(Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ShapeOutline, penSettings);

            // Set up background brush
            BrushSettings brushSettings = new BrushSettings();
            brushSettings.Color = Color.FromKnownColor(KnownColor.Khaki);
            // The khaki brush fills the background through the horizontal gradient declared below.
            classStyleSet.OverrideBrush(Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ShapeBackground, brushSettings);


        }

        /// <summary>
        /// The shape background is drawn with a gradient.
        /// </summary>
        public override bool HasBackgroundGradient
        {
            get { return true; }
        }

        /// <summary>
        /// The background gradient runs horizontally.
        /// </summary>
        public override LinearGradientMode BackgroundGradientMode
        {
            get { return LinearGradientMode.Horizontal; }
        }

        #endregion

        #region Private helper methods for InitializeShapeFields and InitializeDecorators

        /// <summary>
        /// Define the graphical fields for this shape.
        /// </summary>
        /// <param name="shapeFields">The list of fields to add graphical entries to.</param>
        protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
        {
            base.InitializeShapeFields(shapeFields);

            string name_decorator = "titleDecorator";
            TextField titleDecorator = new TextField(name_decorator);
            // The default text comes from the resources; a missing key gives the field null as its
            // default text.
            titleDecorator.DefaultText = StateDiagramsDomainModel.SingletonResourceManager.GetString("TitleDecorator");
            titleDecorator.DefaultFocusable = true;
            titleDecorator.DefaultAutoSize = true;
            titleDecorator.AnchoringBehavior.MinimumHeightInLines = 1;
            titleDecorator.AnchoringBehavior.MinimumWidthInCharacters = 1;
            titleDecorator.DefaultAccessibleState = System.Windows.Forms.AccessibleStates.Invisible;
            shapeFields.Add(titleDecorator);
        }

        /// <summary>
        /// Initialize all decorators provided by this shape element
        /// </summary>
        /// <param name="shapeFields">List of available ShapeField objects that the decorators will be placed in relation to.</param>
        /// <param name="decorators">List of decorators to which the new decorators should be added.</param>
        protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
        {
            base.InitializeDecorators(shapeFields, decorators);
            // The name must match the one given to the TextField in InitializeShapeFields or no
            // field is found.
            ShapeDecorator titleDecorator = new ShapeDecorator(ShapeElement.FindShapeField(shapeFields, "titleDecorator"), ShapeDecoratorPosition.InnerMiddleLeft, PointD.Empty);
            decorators.Add(titleDecorator);
        }

        #endregion

        /// <summary>
        /// Called post shape resize to arrange the shape accordingly
        /// </summary>
        /// <param name="fixupState">fixupState enum</param>
        /// <param name="iteration">no of iteration</param>
        /// <param name="createdDuringViewFixup">Whether the shape was created during view fixup</param>
        public override void OnBoundsFixup(BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
        {

            base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);
            // Host shapes are repositioned only on the first fixup pass, so they are not moved
            // again on each later iteration.
            if (iteration == 0)
            {
                foreach (Decorator decorator in Decorators)
                {
                    if (decorator.RequiresHost)
                    {
                        // Each host is moved to follow this shape's new bounds after the base
                        // fixup has run.
                        decorator.RepositionHostShape(decorator.GetHostShape(this));
                    }
                }
            }
        }
    }
}
