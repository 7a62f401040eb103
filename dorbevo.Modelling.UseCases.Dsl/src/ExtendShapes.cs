namespace dorbevo.Modelling.UseCases
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Resources;
	using System.Windows.Forms;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	/// <summary>
	/// Graphical display of Extend.
	/// </summary>
	[DomainObjectId("7a4c9bf1-be5a-47f5-9fd8-20d0416cef56")]
	[DisplayNameResource("dorbevo.Modelling.UseCases.ExtendLink.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.UseCases.ExtendLink.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel))]
	public class ExtendLink : Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		/// <summary>
		/// Shared by every ExtendLink on every diagram: built once, on first use, and never rebuilt
		/// while the type is loaded.
		/// </summary>
		private static StyleSet classStyleSet;
		private static IList<ShapeField> shapeFields;
		private static IList<Decorator> decorators;
	
		#region Constructors
		/// <summary>
		/// Creates an instance connecting the given elements.
		/// </summary>
		/// <param name="store">Element is to be created within this store.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public ExtendLink(global::Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartitionForClass(ExtendLink.DomainClassId) : null), propertyAssignments)
		{
		}
		 /// <summary>
		/// Initializes a new instance of <see cref="ExtendLink"/>.
		/// </summary>
		/// <param name="partition">Partition to create this element in.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public ExtendLink(global::Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion // Constructors

		#region Public stuff
		/// <summary>
		/// ExtendLink domain class Id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0x7A4C9BF1, 0xBE5A, 0x47F5, 0x9F, 0xD8, 0x20, 0xD0, 0x41, 0x6C, 0xEF, 0x56);
		#endregion // Public stuff
		#region Shape style registration
		/// <summary>
		/// Gets the class style set for the class.
		/// </summary>
		protected override StyleSet ClassStyleSet
		{
			get
			{
				// Lazily creates the class style set once, so InitializeResources runs for the
				// first shape only and its dashed pen applies to all later shapes.
				return classStyleSet ?? (classStyleSet = CreateClassStyleSet());
			}
		}

		/// <summary>
		/// Gets a collection of shape fields for the shape.
		/// </summary>
		public override IList<ShapeField> ShapeFields
		{
			get
			{
				// Built once and shared by every instance, so changes to the returned list affect
				// every ExtendLink.
				return shapeFields ?? (shapeFields = CreateShapeFields());
			}
		}
		#region Decorators
		/// <summary>
		/// Raised when decorators are initialized
		/// </summary>
		public static event EventHandler DecoratorsInitialized;
		/// <summary>
		/// Gets a collection of decorator objects for the shape.
		/// </summary>
		public override IList<Decorator> Decorators
		{
			get
			{
				IList<Decorator> list = decorators;

				// The null check and assignment are not locked, so two threads reading this first
				// can each build a list and each raise DecoratorsInitialized.
				if (list == null)
				{
					list = decorators = CreateDecorators();
					// Copies the handler before the null test, so a subscriber removed between the
					// test and the call cannot cause a null invocation.
					EventHandler dec = DecoratorsInitialized;
					if (dec != null) dec(this, EventArgs.Empty);
				}

				return list;
			}
		}
		/// <summary>
		/// Finds the specified decorator for ExtendLink
		/// </summary>
		public static Decorator FindExtendLinkDecorator(string decoratorName)
		{
			// Reads the static field without calling Decorators, so this returns null until some
			// ExtendLink has built the list, and it never raises DecoratorsInitialized.
			IList<Decorator> localDecorators = decorators;
			return localDecorators == null ? null : FindDecorator(localDecorators, decoratorName);
		}
		public override void OnInitialize()
		{
			base.OnInitialize();
			// Decorators are shared statically, but a host shape is per instance, so each new link
			// configures its own host for decorators that need one.
			foreach (Decorator d in this.Decorators)
			{
				if (d.RequiresHost)
					d.ConfigureHostShape(this);
			}
		}
		#endregion // Decorators
		/// <summary>
		/// Initialize resources for the shape.
		/// </summary>
		protected override void InitializeResources(StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			PenSettings penSettings = new PenSettings();

			// Dashed rather than solid marks the line as an extend relationship, not a plain
			// association.
			penSettings.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			// Overrides the connection line pen in the class style set, which every ExtendLink
			// shares.
			classStyleSet.OverridePen(DiagramPens.ConnectionLine, penSettings);
		}
		/// <summary>
		/// Initialize instance of resources for the shape.
		/// </summary>
		protected override void InitializeInstanceResources()
		{
			base.InitializeInstanceResources();
			// The source end gets no decorator and the target end an open arrow, each 0.1 by 0.1
			// in diagram units, so only the target end is marked.
			this.SetDecorators(
				null,
				new SizeD(0.1, 0.1),
				LinkDecorator.DecoratorEmptyArrow,
				new SizeD(0.1, 0.1),
				false);
		}

		/// <summary>
		/// Gets the default routing style for the link.
		/// </summary>
		[CLSCompliant(false)]
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.GraphObject.VGRoutingStyle DefaultRoutingStyle { get { return global::Microsoft.VisualStudio.Modeling.Diagrams.GraphObject.VGRoutingStyle.VGRouteStraight; } }
		/// <summary>
		/// Initialize shape fields for the shape.
		/// </summary>
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			// Make sure that you call the base implementation of this function before calling any other code.
			base.InitializeShapeFields(shapeFields);
		}

		/// <summary>
		/// Initialize decorators for the shape.
		/// </summary>
		protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			#region Definitions
			TextField decorator0FieldTemp;
			Decorator decorator0Temp;
			#endregion
			// Make sure that you call the base implementation of this function before calling any other code.
			base.InitializeDecorators(shapeFields, decorators);
			#region Decorator Construction
			// The name is how FindExtendLinkDecorator finds this label.
			decorator0FieldTemp = new TextField("SubstitutionTextbox");
			// The label text comes from the model's resource manager, so the shown text changes
			// with the resource string, not with code.
			decorator0FieldTemp.DefaultText = global::dorbevo.Modelling.UseCases.UseCasesDomainModel.SingletonResourceManager.GetString("ExtendLinkSubstitutionTextboxResource");
			decorator0FieldTemp.DefaultFocusable = true;
			decorator0FieldTemp.DefaultAutoSize = true;
			// A minimum of one line and one character keeps the label from collapsing to nothing
			// when its text is empty.
			decorator0FieldTemp.AnchoringBehavior.MinimumHeightInLines = 1;
			decorator0FieldTemp.AnchoringBehavior.MinimumWidthInCharacters = 1;
			// Marks the label invisible to accessibility clients while it still draws on the
			// diagram.
			decorator0FieldTemp.DefaultAccessibleState = AccessibleStates.Invisible;
			// Places the label at the top of the connector's midpoint, with no offset from that
			// anchor.
			decorator0Temp = new ConnectorDecorator(decorator0FieldTemp,
				ConnectorDecoratorPosition.CenterTop,
				PointD.Empty);
			// Added to the shared list, so the label appears on every ExtendLink.
			decorators.Add(decorator0Temp);
			#endregion
		}
		#endregion // Shape style registration
	}

	/// <summary>
	/// Graphical display of Include.
	/// </summary>
	[DomainObjectId("90e88b08-83dd-4ab4-8d10-3dd6bd278c2a")]
	[DisplayNameResource("dorbevo.Modelling.UseCases.IncludeLink.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.UseCases.IncludeLink.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel))]
	public class IncludeLink : Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		/// <summary>
		/// Shared by every IncludeLink, as in ExtendLink; built once on first use.
		/// </summary>
		private static StyleSet classStyleSet;
		private static IList<ShapeField> shapeFields;
		private static IList<Decorator> decorators;
	
		#region Constructors
		/// <summary>
		/// Creates an instance connecting the given elements.
		/// </summary>
		/// <param name="store">Element is to be created within this store.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public IncludeLink(global::Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartitionForClass(IncludeLink.DomainClassId) : null), propertyAssignments)
		{
		}
		 /// <summary>
		/// Initializes a new instance of <see cref="IncludeLink"/>.
		/// </summary>
		/// <param name="partition">Partition to create this element in.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public IncludeLink(global::Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion // Constructors

		#region Public stuff
		/// <summary>
		/// IncludeLink domain class Id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0x90E88B08, 0x83DD, 0x4AB4, 0x8D, 0x10, 0x3D, 0xD6, 0xBD, 0x27, 0x8C, 0x2A);
		#endregion // Public stuff
		#region Shape style registration
		/// <summary>
		/// Gets the class style set for the class.
		/// </summary>
		protected override StyleSet ClassStyleSet
		{
			get
			{
				// Created once; InitializeResources runs for the first shape only, and its dashed
				// pen applies to every IncludeLink.
				return classStyleSet ?? (classStyleSet = CreateClassStyleSet());
			}
		}

		/// <summary>
		/// Gets a collection of shape fields for the shape.
		/// </summary>
		public override IList<ShapeField> ShapeFields
		{
			get
			{
				return shapeFields ?? (shapeFields = CreateShapeFields());
			}
		}
		#region Decorators
		/// <summary>
		/// Raised when decorators are initialized
		/// </summary>
		public static event EventHandler DecoratorsInitialized;
		/// <summary>
		/// Gets a collection of decorator objects for the shape.
		/// </summary>
		public override IList<Decorator> Decorators
		{
			get
			{
				IList<Decorator> list = decorators;

				// As in ExtendLink, no lock guards the first build, so the event can be raised
				// more than once under concurrent first access.
				if (list == null)
				{
					list = decorators = CreateDecorators();
					EventHandler dec = DecoratorsInitialized;
					if (dec != null) dec(this, EventArgs.Empty);
				}

				return list;
			}
		}
		/// <summary>
		/// Finds the specified decorator for IncludeLink
		/// </summary>
		public static Decorator FindIncludeLinkDecorator(string decoratorName)
		{
			// Returns null until some IncludeLink has read Decorators, since this reads only the
			// static field.
			IList<Decorator> localDecorators = decorators;
			return localDecorators == null ? null : FindDecorator(localDecorators, decoratorName);
		}
		public override void OnInitialize()
		{
			base.OnInitialize();
			// Host configuration is per instance even though the decorator list is shared.
			foreach (Decorator d in this.Decorators)
			{
				if (d.RequiresHost)
					d.ConfigureHostShape(this);
			}
		}
		#endregion // Decorators
		/// <summary>
		/// Initialize resources for the shape.
		/// </summary>
		protected override void InitializeResources(StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			PenSettings penSettings = new PenSettings();

			// Dashed like ExtendLink; the two shapes differ only in their ids and label resource.
			penSettings.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			classStyleSet.OverridePen(DiagramPens.ConnectionLine, penSettings);
		}
		/// <summary>
		/// Initialize instance of resources for the shape.
		/// </summary>
		protected override void InitializeInstanceResources()
		{
			base.InitializeInstanceResources();
			// An open arrow at the target only, sized 0.1 by 0.1; the source end stays plain.
			this.SetDecorators(
				null,
				new SizeD(0.1, 0.1),
				LinkDecorator.DecoratorEmptyArrow,
				new SizeD(0.1, 0.1),
				false);
		}

		/// <summary>
		/// Gets the default routing style for the link.
		/// </summary>
		[CLSCompliant(false)]
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.GraphObject.VGRoutingStyle DefaultRoutingStyle { get { return global::Microsoft.VisualStudio.Modeling.Diagrams.GraphObject.VGRoutingStyle.VGRouteStraight; } }
		/// <summary>
		/// Initialize shape fields for the shape.
		/// </summary>
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			// Make sure that you call the base implementation of this function before calling any other code.
			base.InitializeShapeFields(shapeFields);
		}

		/// <summary>
		/// Initialize decorators for the shape.
		/// </summary>
		protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			#region Definitions
			TextField decorator0FieldTemp;
			Decorator decorator0Temp;
			#endregion
			// Make sure that you call the base implementation of this function before calling any other code.
			base.InitializeDecorators(shapeFields, decorators);
			#region Decorator Construction
			decorator0FieldTemp = new TextField("SubstitutionTextbox");
			// Label text comes from the IncludeLink resource, which sets it apart from the extend
			// label on the same dashed line.
			decorator0FieldTemp.DefaultText = global::dorbevo.Modelling.UseCases.UseCasesDomainModel.SingletonResourceManager.GetString("IncludeLinkSubstitutionTextboxResource");
			decorator0FieldTemp.DefaultFocusable = true;
			decorator0FieldTemp.DefaultAutoSize = true;
			// Keeps the label at least one line by one character, so it stays sized even when its
			// text is empty.
			decorator0FieldTemp.AnchoringBehavior.MinimumHeightInLines = 1;
			decorator0FieldTemp.AnchoringBehavior.MinimumWidthInCharacters = 1;
			decorator0FieldTemp.DefaultAccessibleState = AccessibleStates.Invisible;
			decorator0Temp = new ConnectorDecorator(decorator0FieldTemp,
				ConnectorDecoratorPosition.CenterTop,
				PointD.Empty);
			// The list is static, so this label applies to every IncludeLink.
			decorators.Add(decorator0Temp);
			#endregion
		}
		#endregion // Shape style registration
	}
}
