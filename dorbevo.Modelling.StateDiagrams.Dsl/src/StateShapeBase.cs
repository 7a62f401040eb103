/*
 * Defines the abstract base for a diagram shape drawn as a rounded rectangle with a WhiteSmoke
 * background and three text labels. It also exposes a FillColor property that has no backing
 * field. The style set, shape fields and decorators are each built on first request and cached in
 * static fields, so every instance of every subclass shares them. FillColor goes through a
 * singleton handler that raises change notifications, and the color itself lives as an overridden
 * ShapeBackground brush in the instance's own style set. OnInitialize and OnBoundsFixup give
 * decorators that need a host shape that host.
 */
#pragma warning disable 1591

namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// DomainClass StateShape.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("c3f8eb91-a13d-4058-bdce-8ca7785481fa")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.StateDiagrams.StateShape.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.StateDiagrams.StateShape.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel))]
	[global::System.CLSCompliant(true)]
	public abstract class StateShapeBase : global::dorbevo.Modelling.StateDiagrams.AbstractGeometryShape
	{
		#region Constructor, domain class Id
		/// <summary>
		/// StateShape domain class id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xc3f8eb91, 0xa13d, 0x4058, 0xbd, 0xce, 0x8c, 0xa7, 0x78, 0x54, 0x81, 0xfa);
		#endregion
		
		#region Value handlers
		#region FillColor
		/// <summary>
		/// Handler for FillColor domain property. Id = 2a8fe456-7044-4678-bb89-3b86d4d91a2c.
		/// </summary>
		internal sealed class FillColorPropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dorbevo.Modelling.StateDiagrams.StateShapeBase, global::System.Drawing.Color>
		{
			/// <summary>
			/// FillColor domain property handler singleton.
			/// </summary>
			public static readonly FillColorPropertyHandler Instance = new FillColorPropertyHandler();
			
			/// <summary>
			/// Being private, this constructor leaves Instance as the only handler object, so every
			/// FillColor read and write runs through that one object.
			/// </summary>
			private FillColorPropertyHandler() : 
					base()
			{
			}
			
			/// <summary>
			/// Gets the domain property id.
			/// </summary>
			public override sealed global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// Ties the handler to the property id declared further down, which must match
					// the DomainObjectId attribute on the FillColor accessor.
					return StateShapeBase.FillColorDomainPropertyId;
				}
			}
			
			/// <summary>
			/// Gets the FillColor value of the element.
			/// </summary>
			public override sealed global::System.Drawing.Color GetValue(global::dorbevo.Modelling.StateDiagrams.StateShapeBase element)
			{
				// A null element is rejected before it reaches the private getter, which would
				// otherwise fail when it dereferences the style set.
				if ((element == null))
				{
					throw new global::System.ArgumentNullException("element");
				}
				// Delegates to the instance's private reader, which falls back to WhiteSmoke when
				// no color override exists.
				return element.GetFillColorValue();
			}
			
			/// <summary>
			/// Sets the FillColor value of the element.
			/// </summary>
			public override sealed void SetValue(global::dorbevo.Modelling.StateDiagrams.StateShapeBase element, global::System.Drawing.Color newValue)
			{
				if ((element == null))
				{
					throw new global::System.ArgumentNullException("element");
				}
				// Reads through GetValue rather than the style set so the comparison uses the same
				// WhiteSmoke fallback a caller would see.
				global::System.Drawing.Color oldValue = this.GetValue(element);
				// Setting an equal value does nothing: no events are raised, no brush override is
				// written and no repaint happens. System.Drawing.Color equality also compares name
				// and known-color state, so an ARGB-identical color of a different kind still
				// counts as a change.
				if ((oldValue != newValue))
				{
					// The changing notification fires before the style set is touched, so
					// listeners still see the old color in place.
					this.ValueChanging(element, oldValue, newValue);
					element.SetFillColorValue(newValue);
					// The new value is re-read after writing instead of passing newValue, so
					// listeners get whatever the style set actually reports.
					this.ValueChanged(element, oldValue, this.GetValue(element));
				}
			}
		}
		#endregion
		
		#endregion
		
		#region Storage
		#region FillColor
		#endregion
		#endregion
		
		#region Shape
		/// <summary>
		/// Cached once for the whole class hierarchy; the first shape that reads ClassStyleSet
		/// builds it and all later shapes reuse it.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		
		/// <summary>
		/// Shared list of text fields, filled by InitializeShapeFields through the base
		/// CreateShapeFields on first access.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		
		/// <summary>
		/// Shared decorator list. FindStateShapeDecorator reads it directly, so it stays null until
		/// some instance has read Decorators.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;
		
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet result = classStyleSet;

				// On a cache miss CreateClassStyleSet is called, which in turn leads to
				// InitializeResources below; after that the cached set is returned unchanged.
				if (result == null)
				{
					classStyleSet = result = this.CreateClassStyleSet(); 
				}

				return result;
			}
		}
		
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> result = shapeFields;
				// Same lazy pattern as the style set: build once, store in the static field, and
				// return that stored list on later calls.
				if ((result == null))
				{
					shapeFields = result = this.CreateShapeFields();
				}
				return result;
			}
		}
		
		/// <summary>
		/// Static event, so a subscriber hears about the first build of the shared decorator list
		/// no matter which instance triggered it.
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized;
		
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> result = decorators;
				if ((result == null))
				{
					// The list is stored before the event fires, so a handler that calls
					// FindStateShapeDecorator already finds the new decorators.
					decorators = result = this.CreateDecorators();
					global::System.EventHandler handler = DecoratorsInitialized;
					if ((handler != null))
					{
						// Raised only on the call that builds the list, with the building shape as
						// sender; later reads return the cache silently.
						handler(this, global::System.EventArgs.Empty);
					}
				}
				return result;
			}
		}
		
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindStateShapeDecorator(string decoratorName)
		{
			  // This method does not build the list itself; it returns null when no shape has yet
			  // read its Decorators property.
			  if(decorators == null)
			  {
			  	return null;
			  }
			  	
			   // Looks the name up in the shared list, for example "EventTextField", the name of
			   // the field that decorator wraps.
			   return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
			  }
		
		public override void OnInitialize()
		{
			base.OnInitialize();
			// Reading Decorators here also forces the shared list to be built if this is the first
			// shape initialized.
			foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in this.Decorators)
			{
				if (decorator.RequiresHost)
				{
					//Here we tell the decorator what ShapeElement we think it should be added to as it is
					//possibly different to the decorator default.
            	
					decorator.ConfigureHostShape(this);
				}
			}
		}
		
		/// <summary>
		///	Returns the default size of the shape.
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD DefaultSize
		{
			get
			{
				// Every new shape starts 1.2 wide by 0.35 high in diagram units; the value is
				// rebuilt on each read rather than cached.
				global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD result = new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(1.2, 0.35);
				return result;
			}
		}
		
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			 base.InitializeResources(classStyleSet);
			   global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings brushSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			  // WhiteSmoke here must stay in step with the fallback in GetFillColorValue, or an
			  // unset FillColor would report a color different from the one drawn.
			  brushSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.WhiteSmoke);
			  classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ShapeBackground, brushSettings);
			  global::Microsoft.VisualStudio.Modeling.Diagrams.FontSettings fontSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.FontSettings();
			fontSettings.Style = global::System.Drawing.FontStyle.Bold;
			fontSettings.Size = 0.11111111f;
			// Registers the bold font under the id "TextFont"; the event text field refers to it
			// by that same id, while the other two fields keep their default font.
			classStyleSet.AddFont(new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId(string.Empty, @"TextFont"), global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramFonts.ShapeText, fontSettings);
			
		}
		
		
		public override bool HasBackgroundGradient
		{
			get
			{
				// Turns off gradient painting, so the background brush is drawn as one flat color.
				return false;
			}
		}
		
		
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeGeometry ShapeGeometry
		{
			get
			{
				global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeGeometry result;
				  // Every state shape uses the library's built-in rounded rectangle outline;
				  // subclasses can override this to change it.
				  result = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeGeometries.RoundedRectangle;
				return result;
			}
		}
		
		/// <summary>
		/// Reads the fill color from the shape's style set.
		/// </summary>
		private global::System.Drawing.Color GetFillColorValue()
		{
			// Reads only the per-instance override of the background brush, not the shared class
			// style set.
			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings brushSettings = this.StyleSet.GetOverriddenBrushSettings(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ShapeBackground);
			// The fallback applies both when no override exists and when an override exists but
			// never set its color, for example one that changed only other brush settings.
			if (((brushSettings == null) 
						|| !(brushSettings.IsOverridden(global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettingsFlags.Color))))
			{
				return global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.WhiteSmoke);
			}
			return brushSettings.Color;
		}
		
		/// <summary>
		/// Writes the fill color into the shape's style set.
		/// </summary>
		private void SetFillColorValue(global::System.Drawing.Color newValue)
		{
			// An existing override is reused so any other brush settings it holds are kept and
			// only the color changes.
			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings brushSettings = this.StyleSet.GetOverriddenBrushSettings(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ShapeBackground);
			if ((brushSettings == null))
			{
				brushSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			}
			brushSettings.Color = newValue;
			// Writes the override into this shape's own style set, so the shared class style set
			// and other shapes are not affected.
			this.StyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ShapeBackground, brushSettings);
			// Invalidate requests a repaint; without it the old color would stay on screen until
			// something else redraws the shape.
			this.Invalidate();
		}
		
		protected override void InitializeShapeFields(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			// Base fields are added first, so these three text fields follow any fields the base
			// shape contributes.
			base.InitializeShapeFields(shapeFields);
			// The name "EventTextField" is the key InitializeDecorators uses with FindShapeField;
			// renaming one side without the other breaks that lookup.
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField textFieldEvent = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("EventTextField");
			textFieldEvent.DefaultText = global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel.SingletonResourceManager.GetString("StateShapeEventTextFieldTextResource");
			textFieldEvent.DefaultFocusable = true;
			textFieldEvent.DefaultAutoSize = true;
			textFieldEvent.AnchoringBehavior.MinimumHeightInLines = 1;
			textFieldEvent.AnchoringBehavior.MinimumWidthInCharacters = 1;
			// The fields are marked invisible to accessibility tools, and each is focusable and
			// auto-sizes to at least one line and one character.
			textFieldEvent.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			textFieldEvent.DefaultFontId = new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId(string.Empty, @"TextFont");
			 shapeFields.Add(textFieldEvent);
			// This field's variable name differs from its field name; only the string
			// "NameTextField" matters for the decorator lookup.
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField textFieldElement1 = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("NameTextField");
			textFieldElement1.DefaultText = global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel.SingletonResourceManager.GetString("StateShapeStateTextFieldTextResource");
			textFieldElement1.DefaultFocusable = true;
			textFieldElement1.DefaultAutoSize = true;
			textFieldElement1.AnchoringBehavior.MinimumHeightInLines = 1;
			textFieldElement1.AnchoringBehavior.MinimumWidthInCharacters = 1;
			textFieldElement1.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			 shapeFields.Add(textFieldElement1);
			// Default texts come from the domain model's resource manager, so changing the label
			// wording means editing those resources rather than this code.
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField textFieldElement = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("CaptionTextField");
			textFieldElement.DefaultText = global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel.SingletonResourceManager.GetString("StateShapeElementTextFieldTextResource");
			textFieldElement.DefaultFocusable = true;
			textFieldElement.DefaultAutoSize = true;
			textFieldElement.AnchoringBehavior.MinimumHeightInLines = 1;
			textFieldElement.AnchoringBehavior.MinimumWidthInCharacters = 1;
			textFieldElement.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			 shapeFields.Add(textFieldElement);
		}
		
		protected override void InitializeDecorators(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
		{
			// Base decorators come first, and each decorator below wraps the field found by the
			// exact name given in InitializeShapeFields.
			base.InitializeDecorators(shapeFields, decorators);
			{
				global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField eventTextFieldShapeField = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, @"EventTextField");
			    // The event label is pinned inside the top-left corner with no offset;
			    // PointD.Empty leaves it exactly at that anchor.
			    global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator eventTextFielDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(
							eventTextFieldShapeField	, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);  
						    decorators.Add(eventTextFielDecorator);
			    global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField nameTextFieldShapeField = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, @"NameTextField");
			    // The name label sits inside the top-right corner, so on a narrow shape it and the
			    // event label can meet along the top edge.
			    global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator nameTextFielDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(
							nameTextFieldShapeField	, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopRight, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);  
						    decorators.Add(nameTextFielDecorator);
			    global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField captionTextFieldShapeField = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, @"CaptionTextField");
			    // The caption label is anchored inside at the middle of the right edge, below the
			    // two top labels.
			    global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator captionTextFielDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(
							captionTextFieldShapeField	, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerMiddleRight, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);  
						    decorators.Add(captionTextFielDecorator);
			}
		}
		
		/// <summary>
		/// This method is invoked during the Fixup phase of MergeChanges() if
		/// the shape has at least one Decorator that requires a host shape.
		/// </summary>
		public override void OnBoundsFixup(global::Microsoft.VisualStudio.Modeling.Diagrams.BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
		{
			base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);
			// Host repositioning runs only on the first fixup pass; later iterations just run the
			// base behaviour.
			if ((iteration == 0))
			{
				foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in this.Decorators)
				{
					if (decorator.RequiresHost)
					{
						//Each decorator that has a binding to a specific
						//ShapeElement, we want to reposition it relative 
						//to the ShapeElement it is attached to.
						decorator.RepositionHostShape(decorator.GetHostShape(this));
					}
				}
			}
		}
		#endregion
		#region Property accessors
		/// <summary>
		/// FillColor domain property accessor.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainProperty(Kind=Microsoft.VisualStudio.Modeling.DomainPropertyKind.CustomStorage)]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("2a8fe456-7044-4678-bb89-3b86d4d91a2c")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.StateDiagrams.StateShape/FillColor.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.StateDiagrams.StateShape/FillColor.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		public global::System.Drawing.Color FillColor
		{
			[global::System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// FillColor is a custom-storage property, so both accessors go through the shared
				// handler, which keeps change notifications and the style-set storage together.
				return FillColorPropertyHandler.Instance.GetValue(this);
			}
			[global::System.Diagnostics.DebuggerStepThrough()]
			set
			{
				// Assigning an equal color here is a no-op because the handler compares old and
				// new values before doing anything.
				FillColorPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		
		#region Delete propagation
		#endregion
		
		/// <summary>
		/// FillColor domain property id.
		/// </summary>
		public static readonly global::System.Guid FillColorDomainPropertyId = new global::System.Guid(0x2a8fe456, 0x7044, 0x4678, 0xbb, 0x89, 0x3b, 0x86, 0xd4, 0xd9, 0x1a, 0x2c);
		
		#region Constructor, protected

        /// <summary>
		/// Initializes a new instance of <see cref="StateShapeBase"/>.
		/// </summary>
		/// <param name="partition">Partition where new element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once all
		/// construction logic has been executed.</param>
		protected StateShapeBase(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(partition, propertyAssignments)
		{
		}
		#endregion
	}
	#region StateShape domain class
	#endregion
}
#pragma warning restore 1591
