using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Resources;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace dratenix.Dsl
{
	///<summary>
	/// The serialization helper class for dratenixSerializationHelper.
	///</summary>
	public sealed class dratenixSerializationHelper : dratenixSerializationHelperBase
	{
		#region Constructor, domain model reflection
		/// <summary>
		/// The constructor is private so that instances can only be obtained through Instance.
		/// </summary>
		private dratenixSerializationHelper()
		{
		}
		private static dratenixSerializationHelper instance;
		/// <summary>
		/// The singleton instance of the helper class. This will be statically constructed during
		/// the first access.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static dratenixSerializationHelper Instance
		{
			[DebuggerStepThrough]
			get
			{
				// The instance is created lazily without locking, so concurrent first access could
				// build more than one instance.
				return instance ?? (instance = new dratenixSerializationHelper());
			}
		}
		#endregion
	}
}

namespace dratenix.Dsl
{
	#region PersistentObjectShape
	/// <summary>
	/// There is a PersistentObjectShape for each PersistentObject in the model.
	/// </summary>
	[DomainObjectId("a3796b5e-874b-4d87-a80d-f97354b44603")]
	[DescriptionResource("dratenix.Dsl.PersistentObjectShape.Description", typeof(dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("dratenix.Dsl.PersistentObjectShape.DisplayName", typeof(dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	[DomainModelOwner(typeof(dratenixDomainModel))]
	public class PersistentObjectShape : CompartmentShape
	{
		#region Constructors, domain class id
		/// <summary>
		/// PersistentObjectShape domain class id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0xa3796b5e, 0x874b, 0x4d87, 0xa8, 0x0d, 0xf9, 0x73, 0x54, 0xb4, 0x46, 0x03);

		/// <summary>
		/// Initializes a new instance of <see cref="PersistentObjectShape"/>.
		/// </summary>
		/// <param name="store">Store in which new <see cref="PersistentObjectShape"/> instance will be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once ctor is complete.</param>
		public PersistentObjectShape(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartitionForClass(PersistentObjectShape.DomainClassId) : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="PersistentObjectShape"/>.
		/// </summary>
		/// <param name="partition">Partition where new instance will be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once ctor is complete.</param>
		public PersistentObjectShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Style set overrides
		private static StyleSet classStyleSet;
		/// <summary>
		/// Returns the ClassStyleSet for this shape type.
		/// </summary>
		protected override StyleSet ClassStyleSet
		{
			get
			{
				// The style set is shared by all instances. CreateClassStyleSet calls
				// InitializeResources once, so changes to the colors there take effect for the
				// whole type.
				return classStyleSet ?? (classStyleSet = this.CreateClassStyleSet());
			}
		}
		#endregion // Style set overrides
		#region ShapeField overrides
		private static IList<ShapeField> shapeFields;
		/// <summary>
		/// Returns the ShapeFields for this shape type. This will include fields for each
		/// display property assigned to this shape.
		/// </summary>
		public override IList<ShapeField> ShapeFields
		{
			get
			{
				// The shape fields are created once per type. InitializeShapeFields runs only
				// during this first creation.
				return shapeFields ?? (shapeFields = base.CreateShapeFields());
			}
		}
		#endregion // ShapeField overrides
		#region Decorator initialization
		/// <summary>
		/// A handler added to the <see cref="DecoratorsInitialized"/> event is invoked
		/// when the decorators of this shape type are first created.
		/// </summary>
		public static event EventHandler DecoratorsInitialized;

		private static IList<Decorator> decorators;
		/// <summary>
		/// Returns the Decorators for this shape type. This will include decorators for each
		/// display property assigned to this shape.
		/// </summary>
		public override IList<Decorator> Decorators
		{
			get
			{
				// The decorators are created once per shape type. The DecoratorsInitialized
				// handlers run only on this first creation, so a handler subscribed after that
				// point is never called.
				if (decorators == null)
				{
					decorators = base.CreateDecorators();
					// The handler is copied to a local before the null check, so a concurrent
					// unsubscribe cannot make the invocation hit null.
					EventHandler handler = DecoratorsInitialized;
					if (handler != null)
					{
						handler(this, EventArgs.Empty);
					}
				}
				return decorators;
			}
		}

		/// <summary>
		/// Finds a specific decorator from the decorators in this shape and returns null
		/// if it is not found.
		/// </summary>
		/// <param name="decoratorName">The name of the decorator that is contained with the shape's decorator collection</param>
		/// <returns><see cref="Decorator"/> specified by the decoratorName param that is a
		/// member of the shape's decorator list.</returns>
		public static Decorator FindPersistentObjectShapeDecorator(string decoratorName)
		{
			// This returns null until some shape has read Decorators, because the static list is
			// filled lazily.
			return (decorators != null) ? FindDecorator(decorators, decoratorName) : null;
		}

		/// <summary>
		/// Initialize the varying parts of a shape.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();

			// Decorators that need a host shape are attached here, after base initialization, so
			// each instance gets its own host.
			foreach (Decorator decorator in this.Decorators)
			{
				if (decorator.RequiresHost)
				{
					decorator.ConfigureHostShape(this);
				}
			}
		}
		#endregion // Decorator initialization
		#region DefaultSize override
		/// <summary>
		/// Initial size for new shape instances
		/// </summary>
		public override SizeD DefaultSize
		{
			get
			{
				return new SizeD(1.5, .5);
			}
		}
		#endregion // DefaultSize override
		#region Default style and appearance overrides
		/// <summary>
		/// Gray outline and LightSteelBlue background.
		/// </summary>
		/// <param name="classStyleSet"></param>
		protected override void InitializeResources(StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			PenSettings penSettings = new PenSettings();
			penSettings.Color = Color.FromKnownColor(KnownColor.Gray);
			// Pen width is in diagram units, the same units as DefaultSize, where the shape's
			// default size is 1.5 by 0.5.
			penSettings.Width = .025f;
			classStyleSet.OverridePen(DiagramPens.ShapeOutline, penSettings);
			BrushSettings brushSettings = new BrushSettings();
			brushSettings.Color = Color.FromKnownColor(KnownColor.LightSteelBlue);
			classStyleSet.OverrideBrush(DiagramBrushes.ShapeBackground, brushSettings);
		}
		/// <summary>
		/// Turns on gradient rendering
		/// </summary>
		public override bool HasBackgroundGradient
		{
			get
			{
				return true;
			}
		}
		/// <summary>
		/// Set the gradient mode
		/// </summary>
		public override LinearGradientMode BackgroundGradientMode
		{
			get
			{
				return LinearGradientMode.Horizontal;
			}
		}
		/// <summary>
		/// Desired geometry for this shape
		/// </summary>
		public override ShapeGeometry ShapeGeometry
		{
			get
			{
				return ShapeGeometries.RoundedRectangle;
			}
		}
		#endregion // Default style and appearance overrides
		#region OnBoundsFixup implementation
		/// <summary>
		/// On the first fixup iteration, repositions the host shapes of decorators that need one.
		/// </summary>
		public override void OnBoundsFixup(BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
		{
			base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);
			// Host shapes are repositioned only on the first fixup pass. The later iterations
			// leave them where they are.
			if (iteration == 0)
			{
				foreach (Decorator decorator in this.Decorators)
				{
					if (decorator.RequiresHost)
					{
						decorator.RepositionHostShape(decorator.GetHostShape(this));
					}
				}
			}
		}
		#endregion // OnBoundsFixup implementation
		#region Custom shape configuration
		/// <summary>
		/// The header of a single compartment is shown.
		/// </summary>
		public override bool IsSingleCompartmentHeaderVisible
		{
			get
			{
				return true;
			}
		}
		#endregion // Custom shape configuration
		#region Decorator placement
		/// <summary>
		/// Text field for the name and a chevron button field
		/// </summary>
		/// <param name="shapeFields">ShapeFields to be populated</param>
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			TextField nameField = new TextField("NameShapeField");
			ResourceManager resourceManager = dratenixDomainModel.SingletonResourceManager;
			// The default text is read from the domain model's resources, so a missing key leaves
			// the name field without default text.
			nameField.DefaultText = resourceManager.GetString("PersistentObjectShapeNameShapeFieldDefaultText");
			nameField.DefaultFocusable = true;
			nameField.DefaultAutoSize = true;
			nameField.AnchoringBehavior.MinimumHeightInLines = 1;
			nameField.AnchoringBehavior.MinimumWidthInCharacters = 1;
			// The name field is hidden from accessibility clients.
			nameField.DefaultAccessibleState = AccessibleStates.Invisible;
			shapeFields.Add(nameField);
			ChevronButtonField chevronButtonField = new ChevronButtonField("ChevronButtonField");
			// The chevron can be clicked but cannot be selected or focused, so a click toggles it
			// without taking the selection away from the shape.
			chevronButtonField.DefaultSelectable = false;
			chevronButtonField.DefaultFocusable = false;
			shapeFields.Add(chevronButtonField);
		}

		/// <summary>
		/// Place the name at the top center of the shape and the chevron at the top right
		/// </summary>
		/// <param name="shapeFields">ShapeFields for this shape.</param>
		/// <param name="decorators">Decorator coll to be populated.</param>
		protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			// These names must equal the ones given in InitializeShapeFields. Otherwise
			// FindShapeField finds nothing and the decorators are built without a field.
			ShapeField nameField = ShapeElement.FindShapeField(shapeFields, "NameShapeField");
			ShapeDecorator nameDecorator = new ShapeDecorator(nameField, ShapeDecoratorPosition.InnerTopCenter, PointD.Empty);
			decorators.Add(nameDecorator);
			ShapeField chevronButtonField = ShapeElement.FindShapeField(shapeFields, "ChevronButtonField");
			// The cast requires that the field named "ChevronButtonField" be a ToggleButtonField.
			// The ChevronButtonField created above satisfies this.
			Decorator chevronDecorator = new ExpandCollapseDecorator(Store, (ToggleButtonField)chevronButtonField, ShapeDecoratorPosition.InnerTopRight, PointD.Empty);
			decorators.Add(chevronDecorator);
		}
		#endregion // Decorator placement
		#region CompartmentShape Implementation
		private static CompartmentDescription[] compartmentDescriptions;
		private static Dictionary<Type, CompartmentMapping[]> compartmentMappings;

		/// <summary>
		/// Get the compartments for this shape.
		/// </summary>
		/// <returns>The array of compartment descriptions.</returns>
		public override CompartmentDescription[] GetCompartmentDescriptions()
		{
			if (compartmentDescriptions == null)
			{
				// This is computed once per type and cached in a static, so every shape instance
				// shares the same array.
				CompartmentDescription[] baseCompartments = base.GetCompartmentDescriptions();

				int baseCompartmentsCount = 0;
				if (baseCompartments != null)
				{
					baseCompartmentsCount = baseCompartments.Length;
				}
				const int count = 2;
				// The array has room for the base compartments first and then the two declared
				// here. If the base returns null, it holds exactly the two, at indexes 0 and 1.
				compartmentDescriptions = new ElementListCompartmentDescription[count + baseCompartmentsCount];

				if (baseCompartments != null)
				{
					baseCompartments.CopyTo(compartmentDescriptions, 0);
				}
				ResourceManager resourceManager = dratenixDomainModel.SingletonResourceManager;

				int i = baseCompartmentsCount;

				// Properties Compartment
				compartmentDescriptions[i] = new ElementListCompartmentDescription(
					"Properties",
					resourceManager.GetString("PersistentObjectShapePropertiesCompartmentTitle"),
					Color.FromKnownColor(KnownColor.White),
					false,
					Color.FromKnownColor(KnownColor.LightSteelBlue),
					false,
					null,
					null,
					false);

				// Methods Compartment
				compartmentDescriptions[i + 1] = new ElementListCompartmentDescription(
					"Methods",
					resourceManager.GetString("PersistentObjectShapeMethodsCompartmentTitle"),
					Color.FromKnownColor(KnownColor.White),
					false,
					Color.FromKnownColor(KnownColor.LightSteelBlue),
					false,
					null,
					null,
					false);

			}
			return compartmentDescriptions;
		}

		protected override CompartmentMapping[] GetCompartmentMappings(Type melType)
		{
			if (melType == null)
				throw new ArgumentNullException("melType");
			// The mapping table is built once, for all shapes of this type, on the first call with
			// any melType. It always keys the entries under PersistentObject, not under the
			// melType that was asked for.
			if (PersistentObjectShape.compartmentMappings == null)
			{
				PersistentObjectShape.compartmentMappings = new Dictionary<Type, CompartmentMapping[]>();

				Type domainClass = typeof(PersistentObject);
				CompartmentMapping[] mappings = base.GetCompartmentMappings(domainClass);

				int mappingsCount = 0;
				if (mappings != null) mappingsCount = mappings.Length;
				// The two compartments of this shape follow any inherited mappings. For example,
				// with 1 base mapping the array holds 3 entries, and Properties sits at index 1
				// and Methods at index 2.
				CompartmentMapping[] defaultMappings = new CompartmentMapping[2 + mappingsCount];

				if (mappings != null)
					mappings.CopyTo(defaultMappings, 0);

				int i = mappingsCount;

				// Properties Compartment
				defaultMappings[i] = new ElementListCompartmentMapping(
					"Properties",
					Property.NameAndTypeDomainPropertyId,
					Property.DomainClassId,
					GetElementsFromPersistentObjectForPropertiesCompartment,
					null,
					null,
					null);

				// Methods Compartment
				defaultMappings[i + 1] = new ElementListCompartmentMapping(
					"Methods",
					NamedElement.NameDomainPropertyId,
					Method.DomainClassId,
					GetElementsFromPersistentObjectForMethodsCompartment,
					null,
					null,
					null);

				// The names "Properties" and "Methods" must match the compartment descriptions,
				// because that is how each mapping is paired with its compartment.
				PersistentObjectShape.compartmentMappings.Add(typeof(PersistentObject), defaultMappings);
			}

			CompartmentMapping[] returnedMappings;
			// An exact type match is returned first. Otherwise the closest registered base type of
			// melType is used, so a subclass of PersistentObject inherits its compartments.
			if (compartmentMappings.TryGetValue(melType, out returnedMappings))
				return returnedMappings; // Exact Match found

			Type melTypeOfExistingMapping = null;

			foreach (Type key in compartmentMappings.Keys)
			{
				if (key.IsAssignableFrom(melType))
				{
					// This keeps the most derived matching key. A key replaces the current choice
					// only when the key derives from it, so order in the dictionary does not
					// matter.
					if (melTypeOfExistingMapping == null || melTypeOfExistingMapping.IsAssignableFrom(key))
						melTypeOfExistingMapping = key;
				}
			}

			if (melTypeOfExistingMapping != null)
				return compartmentMappings[melTypeOfExistingMapping];

			// When melType is not PersistentObject or a subclass, the result is an empty array
			// rather than null, so callers can iterate without a check.
			return new CompartmentMapping[] { }; // No matches found
		}

		internal static IList GetElementsFromPersistentObjectForPropertiesCompartment(ModelElement rootElement)
		{
			// The cast throws if the compartment is ever asked to list elements from something
			// that is not a PersistentObjectBase.
			return ((PersistentObjectBase)rootElement).Properties;
		}

		internal static IList GetElementsFromPersistentObjectForMethodsCompartment(ModelElement rootElement)
		{
			return ((PersistentObjectBase)rootElement).Methods;
		}
		#endregion
	}
	#endregion
}
