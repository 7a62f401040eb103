/*
 * Defines how an object node looks on an activity diagram: a dark blue shape with a horizontal
 * gradient, a small keyword label at the top inside edge and an italic main label in the centre.
 * The style set, shape field list and decorator list are static, so all instances share one copy
 * of each. Each list is built lazily on first read through the base class's Create methods, which
 * in the DSL diagram framework call the InitializeResources, InitializeShapeFields and
 * InitializeDecorators overrides below. Per-instance work happens only in OnInitialize and
 * OnBoundsFixup, which attach and reposition host shapes for any decorator that needs one.
 */
using System;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;
namespace dorbevo.Modelling.ActivityDiagram
{
    /// <summary>
    /// A class that describes the visual appearance of a ActivityDomainModel.ObjectShape
    /// </summary>
    [global::Microsoft.VisualStudio.Modeling.DomainObjectId("5db408e1-052a-42c2-a1ec-ecdc8596e843")]
    [global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ActivityDiagram.ObjectShape.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
    [global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ActivityDiagram.ObjectShape.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
    [CLSCompliant(true)]
    [global::Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel))]
    public class ObjectShape : global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape
    {
        #region Constructor, domain class Id
        
        /// <summary>
        /// ObjectShape domain class id.
        /// </summary>
        public static readonly System.Guid DomainClassId = new System.Guid(0x5db408e1,(ushort)0x52a,(ushort)0x42c2,0xa1,0xec,0xec,0xdc,0x85,0x96,0xe8,0x43);
        #endregion
        #region Store constructor
        /// <summary>
        /// ObjectShape Constructor, provided because construction via partitions is now the preferred create pattern
        /// </summary>
        public ObjectShape(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
            : this((store == null ? null : store.DefaultPartitionForClass(ObjectShape.DomainClassId)), propertyAssignments)
        {
        }
        #endregion
        #region Partition constructor
    
        /// <summary>
        /// ObjectShape Constructor, provided to support partitioning.
        /// </summary>
        public ObjectShape(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
            : base(partition, propertyAssignments)
        {
        }
        #endregion
        #region DomainClass specific code

        /// <summary>
        /// Shared by every ObjectShape instance and filled on first read of ClassStyleSet, so the
        /// brush and font set in InitializeResources are applied once per class, not once per
        /// shape.
        /// </summary>
        private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;

        #region Shape style initialization
        protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
        {
            get
            {
                // Only the first read builds the style set; later reads on any instance get the
                // same cached object.
                if (classStyleSet == null)
                {
                    classStyleSet =CreateClassStyleSet();
                }
                return classStyleSet;
            }
        }
        #endregion
        #region Shape field initialization
        /// <summary>
        /// Static cache of the text fields built by InitializeShapeFields; its field names are the
        /// keys InitializeDecorators uses to look fields up.
        /// </summary>
        private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
        public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
        {
            get
            {
                if (shapeFields == null)
                {
                    // The base result is cast to List with "as" before it is cached.
                    shapeFields = CreateShapeFields() as global::System.Collections.Generic.List<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField>;
                }
                return shapeFields;
            }
        }
        #endregion
        #region Decorator initialization

        /// <summary>
        /// Backing delegate for DecoratorsInitialized, stored statically, so subscribers listen at
        /// class level rather than on a single shape.
        /// </summary>
        private static global::System.EventHandler decoratorsInitialized;
        public static event global::System.EventHandler DecoratorsInitialized { add { decoratorsInitialized += value; } remove { decoratorsInitialized -= value; } }
        private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;

        public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
        {
            get
            {
                // The list is built once for the class; the branch below runs only on that first
                // build.
                if (decorators == null)
                {
                    global::System.Collections.Generic.List<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decoratorsLocal = CreateDecorators() as global::System.Collections.Generic.List<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator>;
                    decorators = decoratorsLocal;
                    // The event fires only on this first build, with the instance that triggered
                    // it as sender, so a handler added after the list exists is never called.
                    if (decoratorsInitialized != null)
                        decoratorsInitialized(this, global::System.EventArgs.Empty);
                }
                return decorators;
            }
        }
        #endregion
        #region Decorator helper methods
        /// <summary>
        /// Find the decorator specified by name in the local decorators list.
        /// This method does not take a shapeElement parameter because shape field and decorator
        /// lists are static.
        /// </summary>
        /// <param name="decoratorName">The name of the decorator to find.</param>
        /// <returns>The Decorator with the defined name or null if it cannot be found.
        /// </returns>
        public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindObjectShapeDecorator(string decoratorName)
        {
            // Reads the static field directly instead of the Decorators property, so this returns
            // null until some instance has already caused the list to be built.
            if (decorators == null)
                return null;
            // The name must match the shape field name given to the decorator,
            // "textFieldKeywordBoundProperty" or "textField".
            return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
        }
        #endregion

        #region Inert InitializeResources/Display/Font/Brush/Bitmap methods
        /// <summary>
        /// Runs per instance after the base initialization; reading this.Decorators here also
        /// forces the shared decorator list to be built if no shape has done so yet.
        /// </summary>
        public override void OnInitialize()
        {
            base.OnInitialize();
            foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in this.Decorators)
            {
                // Only decorators that need a separate host shape are configured; plain shape
                // decorators such as the two created below are skipped if they do not report
                // RequiresHost.
                if (decorator.RequiresHost)
                {
                    decorator.ConfigureHostShape(this);
                }
            }
        }
        /// <summary>
        /// Create default size
        /// Note: value is specified in inches
        /// </summary>
        public override global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD DefaultSize
        {
            get
            {
                // Width 1.2 and height 0.4, a 3:1 wide label-shaped box.
                return new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(1.2, 0.4); // 1.2 x 0.4in
            }
        }
        protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
        {
            // Base resources are set first so the brush and font below override or add to them
            // rather than being replaced.
            base.InitializeResources (classStyleSet);
            global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings brushSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
            brushSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.DarkBlue);
            // Replaces the standard shape background brush for this class, so every ObjectShape
            // fills dark blue unless the diagram's property settings change it.
            classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ShapeBackground, brushSettings);
            global::Microsoft.VisualStudio.Modeling.Diagrams.FontSettings fontSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.FontSettings();
            fontSettings.Style = global::System.Drawing.FontStyle.Italic;
            // 0.11111111 is one ninth of the unit the framework uses for font sizes.
            fontSettings.Size = 0.11111111F;
            // Registers a new font under the id "NoteFont", based on the standard shape text font
            // but with the italic style and size above; only the second text field refers to it.
            classStyleSet.AddFont(new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId(string.Empty, "NoteFont"), global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramFonts.ShapeText, fontSettings);
        }
        /// <summary>
        /// Specifies whether the background of the element is rendered using a gradient
        /// by default. This can be overriden in the diagram property settings for
        /// this shape. If you change this property to return false, change
        /// GradientMode to return None
        /// </summary>
        public override bool HasBackgroundGradient
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Specifies the default gradient mode when rendering the shape's background.
        /// This is not used if HasBackgroundGradient is set to false. This can be
        /// overriden in the diagram property settings for this shape. If you change
        /// this setting to 'None', also change HasBackgroundGradient to false
        /// </summary>
        public override System.Drawing.Drawing2D.LinearGradientMode BackgroundGradientMode
        {
            get
            {
                // Horizontal mode blends the fill from the left edge to the right edge.
                return global::System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            }
        }
        protected override void InitializeShapeFields(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
        {
            // Base fields come first so the two text fields are appended after any fields the base
            // class adds.
            base.InitializeShapeFields (shapeFields);
            global::Microsoft.VisualStudio.Modeling.Diagrams.TextField textField;
            // This name is the lookup key used by InitializeDecorators; renaming it here without
            // changing it there breaks the lookup.
            textField = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField(@"textFieldKeywordBoundProperty");
            // Default text comes from the domain model's resources under this key;
            // ResourceManager.GetString gives null when the key is absent.
            textField.DefaultText = ActivityDomainModel.SingletonResourceManager.GetString("ObjectShapeTextFieldKeywordBoundProperty");
            textField.DefaultFocusable = true;
            // Auto-size with minimums of one line and one character keeps the field at least one
            // character wide and one line high, even when its text is empty.
            textField.DefaultAutoSize = true;
            textField.AnchoringBehavior.MinimumHeightInLines = 1;
            textField.AnchoringBehavior.MinimumWidthInCharacters = 1;
            // Marked invisible to accessibility tools, like the main text field below.
            textField.DefaultAccessibleState = System.Windows.Forms.AccessibleStates.Invisible;
            shapeFields.Add(textField);
            // The same local variable is reused; the first field is already in the list, so
            // reassigning it does not affect that entry.
            textField = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField(@"textField");
            textField.DefaultText = ActivityDomainModel.SingletonResourceManager.GetString("ObjectShapeTextField");
            textField.DefaultFocusable = true;
            textField.DefaultAutoSize = true;
            textField.AnchoringBehavior.MinimumHeightInLines = 1;
            textField.AnchoringBehavior.MinimumWidthInCharacters = 1;
            textField.DefaultAccessibleState = System.Windows.Forms.AccessibleStates.Invisible;
            // Uses the italic "NoteFont" registered in InitializeResources; the keyword field
            // above sets no font id and keeps the default shape text font.
            textField.DefaultFontId = new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId(string.Empty, "NoteFont");
            shapeFields.Add(textField);
        }
        /// <summary>
        /// Pairs each text field with a position on the shape, looking fields up by the names given
        /// in InitializeShapeFields.
        /// </summary>
        protected override void InitializeDecorators(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
        {
            base.InitializeDecorators (shapeFields, decorators);
            global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField shapeField;
            global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator;
            shapeField = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, @"textFieldKeywordBoundProperty");
            // Keyword field sits centred along the top inside edge; PointD.Empty adds no offset
            // from that position.
            decorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(shapeField, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopCenter, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
            decorators.Add(decorator);
            shapeField = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, @"textField");
            // Main text is centred in the shape with no offset, below the keyword label in the
            // default 1.2 by 0.4 size.
            decorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(shapeField, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.Center, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
            decorators.Add(decorator);
        }
        /// <summary>
        /// Called as the framework fixes shape bounds, possibly over several iterations; base
        /// handling runs before the decorators are adjusted.
        /// </summary>
        public override void OnBoundsFixup(global::Microsoft.VisualStudio.Modeling.Diagrams.BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
        {
            base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);
            // Host shapes are repositioned only on the first pass, iteration 0, so later passes
            // leave them where the first pass put them.
            if (0 == iteration)
            {
                foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in Decorators)
                {
                    if (decorator.RequiresHost)
                    {
                        // GetHostShape(this) finds the host shape attached to this shape, the same
                        // one OnInitialize configured, and moves it to match the decorator's
                        // position on the current bounds.
                        decorator.RepositionHostShape(decorator.GetHostShape(this));
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}
