using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dratenix.Dsl
{
	#region AssociationConnector class

	/// <summary>
	/// The link that establishes a relationship between the target
	/// and the source of the diagram.
	/// </summary>
	[DescriptionResource("dratenix.Dsl.AssociationConnector.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("dratenix.Dsl.AssociationConnector.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(global::dratenix.Dsl.dratenixDomainModel))]
	[global::System.CLSCompliant(true)]
	[DomainObjectId("78b2e4c7-05df-43cf-af5e-4f8713454229")]
	public class AssociationConnector : BinaryLinkShape
	{
		#region Constructor, domain properties and domain relationships

		/// <summary>
		/// Domain class Id for the associationConnector element.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x78b2e4c7, 0x05df, 0x43cf, 0xaf, 0x5e, 0x4f, 0x87, 0x13, 0x45, 0x42, 0x29);
		/// <summary>
		/// Standard DomainModel Constructor, used when this shape is created as an embedded link.
		/// </summary>
		public AssociationConnector(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null) ? store.DefaultPartitionForClass(AssociationConnector.DomainClassId) : null, propertyAssignments)
		{
		}
		/// <summary>
		/// Standard DomainModel Constructor, used when this shape is created as an embedded link.
		/// </summary>
		public AssociationConnector(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion
		#region AssociationConnector specific
		/// <summary>
		/// The original style set associated with this class.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;

		/// <summary>
		/// The original list of <see cref="ShapeField"/>s associated with this class.
		/// </summary>
		private static global::System.Collections.Generic.IList<ShapeField> shapeFields;

		/// <summary>
		/// Gets the style set associated with AssociationConnector.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				// The style set is cached in a static field, so every AssociationConnector shares
				// one instance built on first access; a change made to it affects all connectors
				// of this class.
				return classStyleSet ?? (classStyleSet = CreateClassStyleSet());
			}
		}

		/// <summary>
		/// Gets the ShapeFields associated with this AssociationConnector.
		/// </summary>
		public override IList<ShapeField> ShapeFields
		{
			get
			{
				// The field list is shared by all instances of this class and is created only
				// once, on the first read of this property.
				return shapeFields ?? (shapeFields = CreateShapeFields());
			}
		}

		#region Decorators

		/// <summary>
		/// The original list of <see cref="Decorator"/>s associated with this class.
		/// </summary>
		private static global::System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;

		/// <summary>
		/// Event that is called when decorators are initialized for this class.
		/// This can be used to customize all new instances created from this class.
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized;

		/// <summary>
		/// Gets the Decorators associated with this AssociationConnector.
		/// </summary>
		public override IList<Decorator> Decorators
		{
			get
			{
				// The decorator list is static and built once per class, so DecoratorsInitialized
				// fires only for the first instance that reads this property; handlers added after
				// that are never called.
				if (decorators == null)
				{
					decorators = CreateDecorators();
					if (DecoratorsInitialized != null)
					{
						// The sender is whichever instance happened to trigger the build, not a
						// specific connector the handler should customize.
						DecoratorsInitialized(this, global::System.EventArgs.Empty);
					}
				}
				return decorators;
			}
		}

		/// <summary>
		/// Finds a <see cref="Decorator"/> associated with this class given its name.
		/// </summary>
		/// <param name="decoratorName">The decorator's name.</param>
		/// <returns>The decorator or null if not found.</returns>
		public static Decorator FindAssociationConnectorDecorator(string decoratorName)
		{
			// Returns null until some instance has read Decorators, because the static list is
			// built lazily.
			return (decorators != null) ? FindDecorator(decorators, decoratorName) : null;
		}
		#endregion
		#region Generated method overrides

		/// <summary>
		/// Overridden OnInitialize to configure the host shape of every decorator
		/// that requires one.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();
			// Reading Decorators here may build the shared list, so each decorator's host shape is
			// configured after base initialization has run.
			foreach (Decorator decorator in this.Decorators)
				if (decorator.RequiresHost) decorator.ConfigureHostShape(this);
		}

		/// <summary>
		/// Populates the ShapeFields (except sub-shapes).
		/// </summary>
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
		}

		/// <summary>
		/// Populates the Decorators.
		/// </summary>
		protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			// The four labels differ only in name and position: all start empty, can take focus,
			// size to their text with at least one line and one character, and are hidden from
			// accessibility clients.
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField fromMultiplicityDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("SourceMultiplicityDecorator");
			fromMultiplicityDecorator.DefaultText = "";
			fromMultiplicityDecorator.DefaultFocusable = true;
			fromMultiplicityDecorator.DefaultAutoSize = true;
			fromMultiplicityDecorator.AnchoringBehavior.MinimumHeightInLines = (Double) 1;
			fromMultiplicityDecorator.AnchoringBehavior.MinimumWidthInCharacters = (Double) 1;
			fromMultiplicityDecorator.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			// The multiplicity labels sit at the source end and at the target end of the line.
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator1 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecorator(fromMultiplicityDecorator, global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecoratorPosition.SourceTop, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(decorator1);
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField toMultiplicityDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("TargetMultiplicityDecorator");
			toMultiplicityDecorator.DefaultText = "";
			toMultiplicityDecorator.DefaultFocusable = true;
			toMultiplicityDecorator.DefaultAutoSize = true;
			toMultiplicityDecorator.AnchoringBehavior.MinimumHeightInLines = (Double) 1;
			toMultiplicityDecorator.AnchoringBehavior.MinimumWidthInCharacters = (Double) 1;
			toMultiplicityDecorator.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator2 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecorator(toMultiplicityDecorator, global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecoratorPosition.TargetBottom, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(decorator2);
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField fromDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("SourceRoleNameDecorator");
			fromDecorator.DefaultText = "";
			fromDecorator.DefaultFocusable = true;
			fromDecorator.DefaultAutoSize = true;
			fromDecorator.AnchoringBehavior.MinimumHeightInLines = (Double) 1;
			fromDecorator.AnchoringBehavior.MinimumWidthInCharacters = (Double) 1;
			fromDecorator.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			// The role name labels sit at the center of the line, one below and one above, with no
			// offset.
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator3 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecorator(fromDecorator, global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecoratorPosition.CenterBottom, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(decorator3);
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField toDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("TargetRoleNameDecorator");
			toDecorator.DefaultText = "";
			toDecorator.DefaultFocusable = true;
			toDecorator.DefaultAutoSize = true;
			toDecorator.AnchoringBehavior.MinimumHeightInLines = (Double) 1;
			toDecorator.AnchoringBehavior.MinimumWidthInCharacters = (Double) 1;
			toDecorator.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator4 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecorator(toDecorator, global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecoratorPosition.CenterTop, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			// The order of these adds fixes the order of the list that
			// FindAssociationConnectorDecorator searches by name.
			decorators.Add(decorator4);
		}
		#endregion
		#endregion
	}

	#endregion AssociationConnector class
}
