using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.ClassDiagrams
{
	#region ClassShape class
	[DescriptionResource("dorbevo.Modelling.ClassDiagrams.ClassShape.Description", typeof(ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ClassShape.DisplayName", typeof(ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(ClassDiagramsDomainModel))]
	[CLSCompliant(true)]
	[DomainObjectId("26835f43-3fe4-4300-aa2e-eb5238d7cded")]
	public class ClassShape : CompartmentShape
	{
		#region Constructor, domain properties
		/// <summary>
		/// ClassShape domain class Id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0x26835f43, 0x3fe4, 0x4300, 0xaa, 0x2e, 0xeb, 0x52, 0x38, 0xd7, 0xcd, 0xed);

		private static StyleSet classStyleSet;
		private static IList<ShapeField> shapeFields;
		private static IList<Decorator> decorators;
		private static CompartmentDescription[] compartmentDescriptions;
		private static Dictionary<Type, CompartmentMapping[]> compartmentMappings;

		///<summary>
		/// Standard constructor for the shape. Called when the shape is created through the toolbox.
		///</summary>
		///<param name="store">Store where new element is to be created.</param>
		///<param name="propertyAssignments">List of domain property id/value pairs to be applied after the element is created.</param>
		public ClassShape(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartitionForClass(ClassShape.DomainClassId) : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Standard constructor for the shape. Called when the shape is created through the toolbox.
		/// </summary>
		/// <param name="partition">Partition where new element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to be applied after the element is created.</param>
		public ClassShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion

		#region Fixup support

		#region Decorator initialization

		/// <summary>
		/// StyleSet that this shape is to use.
		/// </summary>
		protected override StyleSet ClassStyleSet
		{
			get
			{
				// The style set is shared statically by all ClassShape instances, so
				// InitializeResources runs once, not once per shape.
				if (ClassShape.classStyleSet == null)
				{
					ClassShape.classStyleSet = this.CreateClassStyleSet();
				}
				return ClassShape.classStyleSet;
			}
		}

		/// <summary>
		/// List of shape fields that this shape is to use.
		/// </summary>
		public override IList<ShapeField> ShapeFields
		{
			get
			{
				if (ClassShape.shapeFields == null)
				{
					ClassShape.shapeFields = base.CreateShapeFields();
				}
				return ClassShape.shapeFields;
			}
		}

		/// <summary>
		/// Occurs after the shape decorators have been initialized.
		/// </summary>
		public static event EventHandler DecoratorsInitialized;

		/// <summary>
		/// List of decorators that this shape is to use.
		/// </summary>
		public override IList<Decorator> Decorators
		{
			get
			{
				if (ClassShape.decorators == null)
				{
					// The decorators are built once per process and shared by every instance, so
					// the event fires only on the first access, and its sender is whichever shape
					// arrived first.
					ClassShape.decorators = base.CreateDecorators();

					// Fire event after decorators have been created and initialized
					if (DecoratorsInitialized != null)
					{
						DecoratorsInitialized(this, EventArgs.Empty);
					}
				}
				return ClassShape.decorators;
			}
		}
		
		/// <summary>
		/// Returns a Decorator in Decorators matching the extended Decorator given.
		/// </summary>
		/// <param name="decoratorName">The name of the Decorator to locate.</param>
		/// <returns>Returns the matching Decorator, or a null reference if not found.</returns>
		public static Decorator FindClassShapeDecorator(string decoratorName)
		{
			// Returns null until some shape has read Decorators, because this method never creates
			// the list itself.
			if(ClassShape.decorators == null)
			{
				return null;
			}
			return ShapeElement.FindDecorator(ClassShape.decorators, decoratorName);
		}

		#endregion

		#region OnInitialize

		///<summary>
		/// Initialize the shape after it is loaded into the model
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();
			// Only decorators that need a host shape are configured here; the others draw straight
			// onto this shape.
			foreach (Decorator d in this.Decorators)
			{
				if (d.RequiresHost)
				{
					d.ConfigureHostShape(this);
				}
			}
		}

		#endregion

		#region DefaultSize, InitializeResources

		/// <summary>
		///	Default diagram element size when toolbox drag is dropped.
		/// </summary>
		public override SizeD DefaultSize
		{
			get
			{
				// The size is in diagram units, which are inches in this SDK, so the default box
				// is 1.5 wide by 0.5 high.
				double width = 1.5;
				double height = 0.5;
				return new SizeD(width, height);
			}
		}

		/// <summary>
		/// Initializes the shape's resources.
		/// </summary>
		/// <param name="classStyleSet">Style paramters for the shape.</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Unable to avoid complexity due to autogeneration. If there are any problems with this code, it can be regenerated.")]
		protected override void InitializeResources(StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			BrushSettings brushSettings = new BrushSettings();
			brushSettings.Color = Color.FromKnownColor(KnownColor.LightSteelBlue);
			// This only sets the base colour; HasBackgroundGradient below makes it draw as a
			// horizontal gradient instead of a flat fill.
			classStyleSet.OverrideBrush(DiagramBrushes.ShapeBackground, brushSettings);
		}
		#endregion
		#region Gradient drawing

		/// <summary>
		///     Decides whether to draw a gradient on the elements background.
		/// </summary>
		/// <value>
		///     Returns true, so a gradient is displayed on the shape.
		/// </value>
		public override bool HasBackgroundGradient
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		///     The LinearGradientMode, which determines the direction of the gradient.
		/// </summary>
		/// <value>
		///     Returns the LinearGradientMode.Horizontal value.
		/// </value>
		public override System.Drawing.Drawing2D.LinearGradientMode BackgroundGradientMode
		{
			get
			{
				return System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			}
		}
		#endregion

		/// <summary>
		/// Initializes the ShapeFields for this shape instance.
		/// </summary>
		/// <param name="shapeFields">List of ShapeFields where shape fields are added.</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Unable to avoid complexity due to autogeneration. If there are any problems with this code, it can be regenerated.")]
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);

			// The field name is looked up again in InitializeDecorators, so both strings have to
			// be renamed together.
			TextField textField1 = new TextField("titleTextDisplayShapeField");
			textField1.DefaultText = ClassDiagramsDomainModel.SingletonResourceManager.GetString("ClassShapeTitleDisplayText");
			textField1.DefaultFocusable = true;
			textField1.DefaultAutoSize = true;
			// A minimum of one line and one character keeps the auto-sized title from shrinking to
			// nothing when the text is empty.
			textField1.AnchoringBehavior.MinimumHeightInLines = 1;
			textField1.AnchoringBehavior.MinimumWidthInCharacters = 1;
			textField1.DefaultAccessibleState = System.Windows.Forms.AccessibleStates.Invisible;
			shapeFields.Add(textField1);
			// The name is looked up and cast to ToggleButtonField in InitializeDecorators;
			// renaming or swapping the field type breaks that cast.
			ChevronButtonField chevronButtonField1 = new ChevronButtonField("ExpandCollapseButtonField");
			chevronButtonField1.DefaultSelectable = false;
			chevronButtonField1.DefaultFocusable = false;
			shapeFields.Add(chevronButtonField1);

		}
		#endregion

		/// <summary>
		/// Initializes the decorators for the ClassShape instance.
		/// </summary>
		/// <param name="shapeFields">The ShapeField collection.</param>
		/// <param name="decorators">The Decorator collection.</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Unable to avoid complexity due to autogeneration. If there are any problems with this code, it can be regenerated.")]
		protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			ShapeField shapeField1 = ShapeElement.FindShapeField(shapeFields, "titleTextDisplayShapeField");
			// The title sits at the top left and the chevron at the top right, so the two header
			// decorators do not overlap.
			Decorator decorator1 = new ShapeDecorator(shapeField1, ShapeDecoratorPosition.InnerTopLeft, PointD.Empty);
			decorators.Add(decorator1);
			ShapeField buttonField1 = ShapeElement.FindShapeField(shapeFields, "ExpandCollapseButtonField");
			Decorator expandCollapseCompartmentDecorator = new ExpandCollapseDecorator(this.Store, (ToggleButtonField)buttonField1, ShapeDecoratorPosition.InnerTopRight, PointD.Empty);
			decorators.Add(expandCollapseCompartmentDecorator);
		}

		#region Post Fixup diagram fixup support
		/// <summary>
		/// Perform shape fixup.
		/// </summary>
		/// <param name="fixupState">The current fixup state.</param>
		/// <param name="iteration">The current iteration.</param>
		/// <param name="createdDuringViewFixup">Whether the shape was created during view fixup.</param>
		public override void OnBoundsFixup(BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
		{
			base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);
			// Host shapes are repositioned only on the first fixup pass and not again on later
			// iterations.
			if (iteration == 0)
			{
				foreach (Decorator d in this.Decorators)
				{
					if (d.RequiresHost)
					{
						d.RepositionHostShape(d.GetHostShape(this));

					}
				}
			}

		}
		#endregion
		/// <summary> 
		/// Determines whether the CompartmentShape header is permanently visible. 
		/// </summary> 
		/// <returns> 
		/// Returns <de><code>true</code></de> if the CompartmentShape header is permanently visible. 
		/// The default is <de><code>false</code></de>. 
		/// </returns> 
		/// <remarks> 
		/// This property is called by the CompartmentShape to determine whether 
		/// the header should be visible when there is only one compartment and none of the 
		/// compartments are expanded and non-empty. 
		/// A subclass that has custom drawing outside a compartment might override this property to 
		/// be <de><code>true</code></de>
		/// </remarks> 
		public override bool IsSingleCompartmentHeaderVisible
		{
			get
			{
				// Keeps the title header showing even when only one compartment is visible and it
				// is collapsed or empty.
				return true;
			}
		}

		/// <summary>
		/// Retrieves the CompartmentDescriptions for ClassShape
		/// </summary>
		/// <returns>Array of CompartmentDescription objects</returns>
		public override CompartmentDescription[] GetCompartmentDescriptions()
		{
			// The array is cached in a static field, so every ClassShape in the process shares it
			// and the resources are read only once.
			if (ClassShape.compartmentDescriptions == null)
			{
				CompartmentDescription[] baseDescriptions = base.GetCompartmentDescriptions();
				int baseLength = 0;
				if (baseDescriptions != null)
				{
					baseLength = baseDescriptions.Length;
				}
				int newCompartments = 2;
				// The base descriptions come first and the two new ones are appended after them at
				// baseLength and baseLength + 1. For example, with 0 base entries the array holds
				// Attributes at 0 and Operations at 1.
				ClassShape.compartmentDescriptions = new ElementListCompartmentDescription[baseLength + newCompartments];
				if (baseDescriptions != null)
				{
					baseDescriptions.CopyTo(ClassShape.compartmentDescriptions, 0);
				}
				string AttributesCompartmentName = ClassDiagramsDomainModel.SingletonResourceManager.GetString("ModelClassAttributesCompartmentName");
				// The name "AttributesCompartment" must match the compartment name in the mapping
				// built in GetCompartmentMappings, otherwise the list is not bound to this
				// compartment.
				ClassShape.compartmentDescriptions[baseLength] = new ElementListCompartmentDescription("AttributesCompartment", AttributesCompartmentName, Color.FromKnownColor(KnownColor.LightGray), false, Color.FromKnownColor(KnownColor.White), false, null, null, false);
				string OperationsCompartmentName = ClassDiagramsDomainModel.SingletonResourceManager.GetString("ModelClassOperationsCompartmentName");
				// The arguments differ from the attributes compartment only in the LightBlue
				// versus White colour, so the two lists can be told apart.
				ClassShape.compartmentDescriptions[baseLength + 1] = new ElementListCompartmentDescription("OperationsCompartment", OperationsCompartmentName, Color.FromKnownColor(KnownColor.LightGray), false, Color.FromKnownColor(KnownColor.LightBlue), false, null, null, false);
			}
			return ClassShape.compartmentDescriptions;
		}
		/// <summary>
		/// Gets the CompartmentMappings for ClassShape
		/// </summary>
		/// <param name="melType">Metaclass of ModelElement to get mappings for</param>
		/// <returns>Array of CompartmentMapping objects</returns>
		[SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Collections.Generic.Dictionary`2<System.Type,System.Array>.Add(System.Type,System.Array)", Justification = "AutoGenerated - OK to ignore return value since the result does not have to be saved.")]
		protected override CompartmentMapping[] GetCompartmentMappings(Type melType)
		{
			// The check comes before the cache is built, so a null argument cannot leave a
			// half-built dictionary behind.
			if (melType == null)
			{
				throw new ArgumentNullException("melType");
			}
			if (ClassShape.compartmentMappings == null)
			{
				ClassShape.compartmentMappings = new Dictionary<Type, CompartmentMapping[]>();
				// Mappings are only ever registered for ModelClass, and only when the first call
				// of all asks for exactly that type; if any other type asks first, the dictionary
				// stays empty for good.
				if (typeof(ModelClass).TypeHandle.Equals(melType.TypeHandle))
				{
					CompartmentMapping[] baseMappings = base.GetCompartmentMappings(melType);
					int baseLength = 0;
					if (baseMappings != null)
					{
						baseLength = baseMappings.Length;
					}
					int newCompartments = 2;
					CompartmentMapping[] myMappings = new CompartmentMapping[baseLength + newCompartments];
					if (baseMappings != null)
					{
						baseMappings.CopyTo(myMappings, 0);
					}
					// Attribute rows show NameAndType, while operation rows on the next line show
					// only Name.
					myMappings[baseLength] = new ElementListCompartmentMapping("AttributesCompartment", ModelAttribute.NameAndTypeDomainPropertyId, ModelAttribute.DomainClassId, new ElementListGetter(ClassShape.GetElementsFromModelClassForAttributesCompartment), null, null, null);
					myMappings[baseLength + 1] = new ElementListCompartmentMapping("OperationsCompartment", NamedElement.NameDomainPropertyId, ClassOperation.DomainClassId, new ElementListGetter(ClassShape.GetElementsFromModelClassForOperationsCompartment), null, null, null);
					ClassShape.compartmentMappings.Add(typeof(ModelClass), myMappings);
				}
			}
			CompartmentMapping[] mappings;
			if (ClassShape.compartmentMappings.TryGetValue(melType, out mappings))
			{
				return mappings;
			}
			Type baseType = null;
			Dictionary<Type, CompartmentMapping[]>.KeyCollection keys = ClassShape.compartmentMappings.Keys;
			// Among the registered types that melType derives from, the most derived one wins: a
			// key replaces the current pick only if it is itself a subclass of that pick.
			foreach (Type classType in keys)
			{
				if (classType.IsAssignableFrom(melType))
				{
					if (baseType == null || baseType.IsAssignableFrom(classType))
					{
						baseType = classType;
					}
				}
			}
			if (baseType != null)
			{
				return ClassShape.compartmentMappings[baseType];
			}
			// With no matching registration, an empty array is returned instead of null, so
			// callers can iterate without a null check.
			return new CompartmentMapping[0];
		}

		#region Custom code
		internal static System.Collections.IList GetElementsFromModelClassForAttributesCompartment(ModelElement rootElement)
		{
			// The cast throws InvalidCastException if the element is not a ModelClass; the mapping
			// is registered only for ModelClass and its subclasses.
			ModelClass classShape = (ModelClass)rootElement;
			return classShape.Attributes;
		}

		internal static System.Collections.IList GetElementsFromModelClassForOperationsCompartment(ModelElement rootElement)
		{
			ModelClass classShape = (ModelClass)rootElement;
			return classShape.Operations;
		}
		#endregion
	}
	#endregion
}
