namespace dorbevo.Modelling.ClassDiagrams
{
	#region InterfaceShape

	/// <summary>
	/// ShapeDomainClass InterfaceShape.
	/// Maps to ModelInterface.
	/// Extends a base class.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.InterfaceShape.Description", typeof(ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.InterfaceShape.DisplayName", typeof(ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("d0c877d2-1e92-4fc8-8c37-a3957aa5deb7")]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(ClassDiagramsDomainModel))]
	public class InterfaceShape : global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentShape
	{
		#region Constructors, domain class id

		/// <summary>
		/// InterfaceShape domain class id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xd0c877d2u, 0x1e92, 0x4fc8, 0x8c, 0x37, 0xa3, 0x95, 0x7a, 0xa5, 0xde, 0xb7);

		/// <summary>
		/// InterfaceShape Constructor
		/// </summary>
		/// <param name="store">Store where new element is to be created</param>
		/// <param name="propertyAssignments">List of domain properties and respective values for the newly created element.</param>
		public InterfaceShape(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartitionForClass(InterfaceShape.DomainClassId) : null), propertyAssignments)
		{
		}

		/// <summary>
		/// InterfaceShape Constructor, used during deserialization
		/// </summary>
		/// <param name="partition">Partition where the new element is to be created</param>
		/// <param name="propertyAssignments">List of domain properties and respective values for the newly created element</param>
		public InterfaceShape(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion

		#region Domain specific code for InterfaceShape

		#region ClassStyleSet

		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;

		/// <summary>
		/// Returns the cached style set for this shape type
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				// The style set is built once per type and shared by all instances.
				// InitializeResources therefore runs once, not for each shape.
				if (classStyleSet == null)
				{
					classStyleSet = CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}
		#endregion // ClassStyleSet
		#region ShapeFields

		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;

		/// <summary>
		/// Caches the ShapeFields available in this shape.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get 
			{
				if (shapeFields == null)
				{
					// The shape fields are cached per type, so InitializeShapeFields runs once for
					// all InterfaceShape instances.
					shapeFields = base.CreateShapeFields();
				}
				return shapeFields;
			}
		}
		#endregion
		#region Decorators

		/// <summary>
		/// Fires when the necessary Decorators have been created by the shape. Can be handled
		/// to provide a specialized shape that adds or removes the specialized list.
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized;
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;

		/// <summary>
		/// Caches the Decorators available in this shape.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				// The decorator list is static and built once. DecoratorsInitialized therefore
				// fires only for the first shape that reads Decorators, not for every instance.
				if (decorators == null)
				{
					decorators = base.CreateDecorators();
					// The handler is copied to a local first, so a handler removed on another
					// thread between the null check and the call cannot cause a null call.
					global::System.EventHandler eh = DecoratorsInitialized;
					if (eh != null)
					{
						eh(this, global::System.EventArgs.Empty);
					}
				}
				return decorators;
			}
		}
		/// <summary>
		/// Given a decorator name, retrieves the decorator object. 
		/// </summary>
		/// <param name="decoratorName">Property name of the decorator in the ShapeModel.</param>
		/// <returns>Decorator object or null if decoratorName is invalid.</returns>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindInterfaceShapeDecorator(string decoratorName)
		{
			// This returns null until some shape has read Decorators, because the static list is
			// created lazily.
			return (decorators == null) ? null : global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator>(decorators, decoratorName);
		}
		#endregion

		#region OnInitialize

		public override void OnInitialize()
		{
			base.OnInitialize();
			// Each decorator that needs a host shape is attached once here, after base
			// initialization. OnBoundsFixup relies on GetHostShape returning that shape.
			foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator dec in this.Decorators)
			{
				if (dec.RequiresHost)
				{
					dec.ConfigureHostShape(this);
				}
			}
		}
		#endregion

		#region DefaultSize

		public override global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD DefaultSize
		{
			get
			{
				// The size is in diagram units of inches, so a new shape is 1.5 wide and 0.5 high
				// before auto-sizing.
				global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD size = new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(1.5, 0.5);
				return size;
			}
		}

		#endregion

		#region InitializeResources

		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings brushSettings;
			brushSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			// Light gray is the base color of the shape background. HasBackgroundGradient below
			// draws it as a horizontal gradient.
			brushSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.LightGray);
			classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ShapeBackground, brushSettings);
		}

		#endregion

		#region Background render derived class customizations

		/// <summary>
		/// Gets a value indicating whether the shape has a gradient background.
		/// </summary>
		public override bool HasBackgroundGradient
		{
			get { return true; }
		}

		/// <summary>
		/// Gets the gradient mode. Valid only if HasGradient is true.
		/// </summary>
		public override global::System.Drawing.Drawing2D.LinearGradientMode BackgroundGradientMode
		{
			// The gradient mode is used only because HasBackgroundGradient returns true.
			get { return global::System.Drawing.Drawing2D.LinearGradientMode.Horizontal; }
		}

		#endregion Background render derived class customizations

		#region Shape fields

		/// <summary>
		/// Add any shape field customizations or extensions here
		/// </summary>
		/// <param name="shapeFields">ShapeField list to add additions to.</param>
		protected override void InitializeShapeFields(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);

			// The field names "NameTitle", "Name" and "ExpandCollapseButton" must match the
			// FindShapeField lookups in InitializeDecorators. Otherwise those lookups find
			// nothing.
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField nameTitle = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("NameTitle");
			nameTitle.DefaultText = ClassDiagramsDomainModel.SingletonResourceManager.GetString("InterfaceShapeNameTitleTextFieldDefaultText");
			nameTitle.DefaultFocusable = true;
			nameTitle.DefaultAutoSize = true;
			// One line and one character are the minimum size, so an empty text field still takes
			// up space and stays editable.
			nameTitle.AnchoringBehavior.MinimumHeightInLines = 1;
			nameTitle.AnchoringBehavior.MinimumWidthInCharacters = 1;
			nameTitle.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			shapeFields.Add(nameTitle);
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField name = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("Name");
			name.DefaultText = ClassDiagramsDomainModel.SingletonResourceManager.GetString("InterfaceShapeNameTextFieldDefaultText");
			name.DefaultFocusable = true;
			name.DefaultAutoSize = true;
			name.AnchoringBehavior.MinimumHeightInLines = 1;
			name.AnchoringBehavior.MinimumWidthInCharacters = 1;
			name.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			shapeFields.Add(name);
			global::Microsoft.VisualStudio.Modeling.Diagrams.ChevronButtonField expandeCollapseButton = new global::Microsoft.VisualStudio.Modeling.Diagrams.ChevronButtonField("ExpandCollapseButton");
			// The chevron can't be selected or focused, so clicking it toggles the compartments
			// without taking the selection.
			expandeCollapseButton.DefaultSelectable = false;
			expandeCollapseButton.DefaultFocusable = false;
			shapeFields.Add(expandeCollapseButton);
		}
		#endregion

		#region Decorator customizations
		/// <summary>
		/// Add any decorators and their customizations in here
		/// </summary>
		/// <param name="shapeFields">ShapeField list to add the decorators to.</param>
		/// <param name="decorators">Decorator list to add additions to.</param>
		protected override void InitializeDecorators(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);

			// Setup title placement
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField baseLoreField = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "NameTitle");
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator baseLoreDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(baseLoreField, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopCenter, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(baseLoreDecorator);
			// Setup name placement
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField nameField = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "Name");
			// The name sits 0.15 below the title. Both share the InnerTopCenter anchor, so a
			// smaller offset makes them overlap.
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator nameDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(nameField, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopCenter, new global::Microsoft.VisualStudio.Modeling.Diagrams.PointD(0.0, 0.15));
			decorators.Add(nameDecorator);

			// Expand/Collapse button
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField ecf = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "ExpandCollapseButton");
			// The cast needs the "ExpandCollapseButton" field to be a ToggleButtonField.
			// InitializeShapeFields creates it as a ChevronButtonField, and the cast depends on
			// that.
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator ecDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ExpandCollapseDecorator(
				this.Store,
				(global::Microsoft.VisualStudio.Modeling.Diagrams.ToggleButtonField)ecf,
				global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopRight, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(ecDecorator);
		}
		#endregion
		#region Custom OnBoundsFixup
		/// <summary>
		/// OnBoundsFixup method override, to fixup decorators
		/// </summary>
		public override void OnBoundsFixup(global::Microsoft.VisualStudio.Modeling.Diagrams.BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
		{
			base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);
			// Decorators are repositioned only on the first fixup pass. Later passes see bounds
			// the first pass already settled, so repeating the work would only redo it.
			if (iteration == 0)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in this.Decorators)
				{
					if (decorator.RequiresHost)
					{
						// Hosted decorators have their own shapes, which must follow this shape
						// when its bounds change.
						decorator.RepositionHostShape(decorator.GetHostShape(this));
					}
				}
			}
		}
		#endregion
		#region CompartmentShape specific

		#region IsSingleCompartmentHeaderVisible
		/// <summary>
		/// Returns true to show the header of a single compartment.
		/// </summary>
		public override bool IsSingleCompartmentHeaderVisible
		{
			get { return true; }
		}
		#endregion IsSingleCompartmentHeaderVisible

		#region GetCompartmentDescriptions
		/// <summary>
		/// Defines the ModelElement compartments for this shape. These are the compartments
		/// that can be shown and hidden. By default it returns one compartment coming from the base class
		/// for each mapping.
		/// </summary>
		/// <returns>Array of compartment definitions</returns>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentDescription[] GetCompartmentDescriptions()
		{
			// The array is built once per type and kept in a static field, so every InterfaceShape
			// shares the same descriptions.
			if (compartmentDescriptions == null)
			{
				global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentDescription[] baseDescriptions = base.GetCompartmentDescriptions();
				int baseEndIndex = 0;
				if (baseDescriptions != null)
				{
					baseEndIndex = baseDescriptions.Length;

				}
				// The slot count must match the mappings built in GetCompartmentMappings. The
				// "Operations" name here is what pairs this description with the
				// ElementListCompartmentMapping of the same name.
				global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentDescription[] newDescriptions = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentDescription[1 + baseEndIndex];
				if (baseDescriptions != null)
				{
					baseDescriptions.CopyTo(newDescriptions, 0);
				}

				// Adding zero to baseEndIndex gives the first slot after the copied base entries.
				// With two base descriptions the array has 3 slots and "Operations" goes in index
				// 2.
				int newEndIndex = baseEndIndex + 0;
				string singleCompartmentHeaderTextResourceString = ClassDiagramsDomainModel.SingletonResourceManager.GetString("InterfaceShapeOperationsCompartmentCompartmentHeaderText");
				// The header is light gray and the list is white. Changing the "Operations" name
				// without changing the mapping name would leave the compartment with no items.
				newDescriptions[newEndIndex] = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentDescription("Operations", singleCompartmentHeaderTextResourceString, global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.LightGray), false, global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.White), false, null, null, false);
				compartmentDescriptions = newDescriptions;
			}
			return compartmentDescriptions;
		}
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentDescription[] compartmentDescriptions;
		#endregion GetCompartmentDescriptions

		#region GetCompartmentMappings
		private static global::System.Collections.Generic.Dictionary<global::System.Type, global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[]> compartmentMappings;

		/// <summary>
		/// Returns the compartment mapping for this class and type.
		/// </summary>
		/// <param name="melType">type of ModelElement.</param>
		/// <returns>mapping for this shape's ModelElement type.</returns>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[] GetCompartmentMappings(global::System.Type melType)
		{
			if (melType == null)
			{
				throw new global::System.ArgumentNullException("melType");
			}

			if (compartmentMappings == null)
			{
				compartmentMappings = new global::System.Collections.Generic.Dictionary<global::System.Type, global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[]>();

				// Base mappings are looked up for ModelInterface, not for melType, so the cache
				// always holds exactly one key whatever type triggered the build.
				global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[] baseMappings = base.GetCompartmentMappings(typeof(global::dorbevo.Modelling.ClassDiagrams.ModelInterface));
				int baseEndIndex = 0;
				if (baseMappings != null)
				{
					baseEndIndex = baseMappings.Length;

				}
				global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[] newMappings = new global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[1 + baseEndIndex];
				if (baseMappings != null)
				{
					baseMappings.CopyTo(newMappings, 0);
				}

				// The Operations mapping goes after any inherited ones. It lists
				// InterfaceOperation elements, labelled by their Name property.
				int newEndIndex = baseEndIndex + 0;
				newMappings[newEndIndex] = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentMapping("Operations", global::dorbevo.Modelling.ClassDiagrams.NamedElement.NameDomainPropertyId, global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation.DomainClassId, new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListGetter(GetElementsFromModelInterfaceForOperationsCompartment), null, null, null);
				compartmentMappings.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.ModelInterface), newMappings);
			}

			global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[] targetCompartmentMattings;
			// An exact match on the element type is returned at once. Otherwise the loop below
			// picks the most specific registered base type, so a type derived from ModelInterface
			// gets the ModelInterface mappings.
			if (compartmentMappings.TryGetValue(melType, out targetCompartmentMattings))
			{
				return targetCompartmentMattings;
			}
			// Search for a base class compartment mapping
			global::System.Type candidateType = null;
			foreach (global::System.Type testType in compartmentMappings.Keys)
			{
				if (testType.IsAssignableFrom(melType))
				{
					// Replacing the candidate only when it is assignable from testType keeps the
					// most derived match. If candidates were taken in dictionary order, a
					// base-type entry could hide a more specific one.
					if (candidateType == null || // validate against null for first use
					    candidateType.IsAssignableFrom(testType)) // validate agains new test type. It must be more specialized than the current type
					{
						candidateType = testType; // use new type
					}
				}
			}
			if (candidateType != null)
			{
				return compartmentMappings[candidateType];
			}
			// An unmapped element type gets an empty array, not null, so callers can always
			// iterate over the result.
			return new global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[] { };
		}
		internal static global::System.Collections.IList GetElementsFromModelInterfaceForOperationsCompartment(global::Microsoft.VisualStudio.Modeling.ModelElement rootElement)
		{
			// The cast throws if the root is not a ModelInterface. The mapping above only
			// registers this getter under ModelInterface, and the lookup only matches assignable
			// types.
			return ((global::dorbevo.Modelling.ClassDiagrams.ModelInterface)rootElement).Operations;
		}
		#endregion GetCompartmentMappings

		#endregion
		#endregion
	}
	#endregion InterfaceShape
}
