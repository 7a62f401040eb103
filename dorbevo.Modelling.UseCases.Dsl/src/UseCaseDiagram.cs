#pragma warning disable 1591
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.UseCases
{
	#region UseCaseDiagram class
	/// <summary>
	/// Provides a mechanism for the domain model to extend the behavior of the
	/// Diagram.
	/// </summary>
	[DisplayNameResource("dorbevo.Modelling.UseCases.UseCaseDiagram.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx" )]
	[DescriptionResource("dorbevo.Modelling.UseCases.UseCaseDiagram.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx" )]
	[DomainObjectId("5dc2f7f0-2cd6-447e-a001-74eeac694c10")]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel))]
	#pragma warning disable 3009
	[global::System.CLSCompliant(true)]
	#pragma warning restore 3009
	public class UseCaseDiagram : global::Microsoft.VisualStudio.Modeling.Diagrams.Diagram
	{
		#region StyleSet overrides

		/// <summary>
		/// Shared by every instance of this diagram class and built lazily on first access, so
		/// style changes here affect all open diagrams.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		/// <summary>
		/// StyleSet for this Diagram.
		/// </summary>
		protected override	global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				// The null check is not locked, so two threads arriving at once could each build a
				// style set; the last assignment is the one kept.
				if (classStyleSet == null)
				{
					classStyleSet = CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}
		#endregion

		#region NestedChildShapes overrides

		/// <summary>
		/// Static like the style set, so all diagram instances share one field list created on
		/// first use.
		/// </summary>
		private static global::System.Collections.Generic.IList<ShapeField> shapeFields;
		/// <summary>
		/// Gets a list of ShapeField for this Diagram.
		/// </summary>
		public override global::System.Collections.Generic.IList<ShapeField> ShapeFields
		{
			get
			{
				if (shapeFields == null)
				{
					shapeFields = base.CreateShapeFields();
				}
				return shapeFields;
			}
		}
		#endregion

		#region Filtering

		#region TargetToolboxItemFilterAttributes property override

		/// <summary>
		/// Require filtering means toolbox items only show for this diagram when they carry a
		/// matching filter string.
		/// </summary>
		private static global::System.ComponentModel.ToolboxItemFilterAttribute[] toolboxFilters = new[] { new global::System.ComponentModel.ToolboxItemFilterAttribute("dorbevo.Modelling.UseCases.UseCaseDiagram", global::System.ComponentModel.ToolboxItemFilterType.Require) };

		/// <summary>
		/// Gets the latest list of ToolboxItemFilterAttribute objects to use when filtering the
		/// toolbox contents.
		/// </summary>
		public override global::System.Collections.ICollection TargetToolboxItemFilterAttributes
		{
			get
			{
				return toolboxFilters;
			}
		}
		#endregion
		#endregion

		/// <summary>
		/// Indicates whether shapes are automatically placed for contained elements.
		/// This turns on the auto-layout behavior of Diagram.
		/// </summary>
		public override bool ShouldAutoPlaceChildShapes 
		{ 
			// With this true the diagram places newly added child shapes itself instead of leaving
			// them at the origin.
			get { return true; } 
		}

		/// <summary>
		/// Determines whether a diagram should create a shape for a given Element
		/// Queried when the diagram view is handling elements added, element attribute
		/// changed notifications, and loading views. Derived classes that override
		/// the Element notification methods do not need to call the base in a derived class
		/// if this method does not return <see langword="true" />.
		/// </summary>
		/// <param name="element">The Element being shown.</param>
		/// <returns>True to display</returns>
		protected override bool ShouldAddShapeForElement(ModelElement element)
		{
			// Every element reaching the diagram gets a shape; CreateChildShape falls back to the
			// base for types not listed there.
			return true;
		}

		/// <summary>
		/// Called when nested children of a shape are being setup. This allows a DiagramItem
		/// to be created for a nested childen that has a ShapeElement and an association
		/// to an Element. This can be called during layout or during user operations.
		/// </summary>
		/// <param name="child">Nested child ShapeElement to configure.</param>
		/// <param name="createdDuringViewFixup">A value of true indicates the diagram is still undergoing layout.</param>
		protected override void OnChildConfiguring(ShapeElement child, bool createdDuringViewFixup)
		{
			// Every binary connector is attached to its end shapes and the base configuration is
			// skipped for it; all other children fall through to the base.
			switch (child)
			{
				case BinaryLinkShape connector:
				{
					GetSourceAndTargetForConnector(connector, out global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape source, out global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape target);
					// Called with whatever ends were found, which may be null when a linked
					// element has no shape on this diagram.
					connector.Connect(source, target);
					return;
				}
			}
			base.OnChildConfiguring(child, createdDuringViewFixup);
		}
		internal void GetSourceAndTargetForConnector(BinaryLinkShape connector, out global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape sourceShape, out global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape targetShape)
		{
			// Both outs start null, so the guard below is always true here and both ends always
			// come from GetEndShapesForConnector.
			sourceShape = null;
			targetShape = null;

			// Connectors may have already been connected
			if (sourceShape == null || targetShape == null)
			{
				global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape[] endShapes = GetEndShapesForConnector(connector);
				// Either entry may be null when the link has no shape on this diagram, so a caller
				// cannot assume both ends are resolved.
				sourceShape = sourceShape ?? endShapes[0];
				targetShape = targetShape ?? endShapes[1];
			}
		}

		/// <summary>
		/// A utility method which extracts the end shapes
		/// from a connected connector.
		/// </summary>
		/// <param name="connector">The connector whose end shapes are resolved.</param>
		/// <returns>An array of exactly two items which represents the source/target elements that are resolved, respectively.</returns>
		private global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape[] GetEndShapesForConnector(BinaryLinkShape connector)
		{
			global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape source = null;
			global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape target = null;

			// Connectors whose model element is not an ElementLink also return two null ends
			// rather than throwing.
			ElementLink link = ((global::Microsoft.VisualStudio.Modeling.Diagrams.PresentationElement)(connector)).ModelElement as ElementLink;
			if (link != null)
			{
				// Get the attributes of the connect
				global::System.Collections.ObjectModel.ReadOnlyCollection<ModelElement> linkedElements = link.LinkedElements;

				// An ElementLink without exactly two linked elements yields no end shapes, so the
				// result is then { null, null }.
				if (linkedElements.Count == 2)
				{
					// Only shapes on this diagram count; an element can be presented on several
					// diagrams, and connecting to a shape on another one would join unrelated
					// views.
					global::Microsoft.VisualStudio.Modeling.Diagrams.Diagram diagram = this.Diagram;

					// Get the Source shape
					foreach (PresentationElement sourcePresentationElement in PresentationViewsSubject.GetPresentation(linkedElements[0]))
					{
						// The first node shape found on this diagram wins; further presentations
						// of the same element here are ignored.
						NodeShape sourceShape = sourcePresentationElement as NodeShape;
						if (sourceShape != null && sourceShape.Diagram == diagram)
						{
							source = sourceShape;
							break;
						}
					}

					// Get the Target shape
					foreach (PresentationElement nodeShapesInTarget in PresentationViewsSubject.GetPresentation(linkedElements[1]))
					{
						NodeShape nodeShape = nodeShapesInTarget as NodeShape;
						if (nodeShape != null && nodeShape.Diagram == diagram)
						{
							target = nodeShape;
							break;
						}
					}
				}
			}

			// The array always holds two entries, index 0 the source and index 1 the target,
			// matching LinkedElements[0] and [1].
			return new[] { source, target };
		}

		/// <summary>
		/// Creates a shape for the Element.
		/// </summary>
		/// <param name="element">Implementation of  ModelElement</param>
		/// <returns>Return Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement to the desired shape</returns>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement CreateChildShape(ModelElement element)
		{
			// Node shapes get their default size; connector shapes are left unsized because their
			// geometry follows the ends they connect.
			switch (element)
			{
				case UseCase _:
				{
					UseCaseShape shape = new UseCaseShape(Partition,new PropertyAssignment[0]);
					if (shape != null)
					{
						shape.Size = shape.DefaultSize;
					}
					return shape;
				}
				case Actor _:
				{
					ActorShape shape = new ActorShape(Partition,new PropertyAssignment[0]);
					if (shape != null)
					{
						shape.Size = shape.DefaultSize;
					}
					return shape;
				}
				case Comment _:
				{
					CommentBoxShape shape = new CommentBoxShape(Partition,new PropertyAssignment[0]);
					if (shape != null)
					{
						shape.Size = shape.DefaultSize;
					}
					return shape;
				}
				case CommentSubjects _:
				{
					CommentConnector shape = new CommentConnector(Partition,new PropertyAssignment[0]);
					return shape;
				}
				case Association _:
				{
					AssociationConnector shape = new AssociationConnector(Partition,new PropertyAssignment[0]);
					return shape;
				}
				case Extend _:
				{
					ExtendLink shape = new ExtendLink(Partition,new PropertyAssignment[0]);
					return shape;
				}
				case Include _:
				{
					IncludeLink shape = new IncludeLink(Partition,new PropertyAssignment[0]);
					return shape;
				}
				case Generalization _:
				{
					GeneralizationLink shape = new GeneralizationLink(Partition,new PropertyAssignment[0]);
					return shape;
				}
			}
			// Elements of any other type are left to the base diagram.
			return base.CreateChildShape(element);
		}

		/// <summary>
		/// The hook that allows a diagram to make any customizations as the Decorators are initialized.
		/// </summary>
		/// <param name="shapeFields">The list of ShapeField objects for the diagram.</param>
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			// These are static events, so every call to this method adds another handler for each
			// shape class.
			UseCaseShape.DecoratorsInitialized += UseCaseShapeDecoratorMap.OnDecoratorsInitialized;
			ActorShape.DecoratorsInitialized += ActorShapeDecoratorMap.OnDecoratorsInitialized;
			CommentBoxShape.DecoratorsInitialized += CommentBoxShapeDecoratorMap.OnDecoratorsInitialized;
			AssociationConnector.DecoratorsInitialized += AssociationConnectorDecoratorMap.OnDecoratorsInitialized;
		}

		#region Helper methods

		/// <summary>
		/// Allows derived classes to add custom filter criteria for a filter string. This is
		/// called if 1) the user started typing with the mouse over a diagram and
		/// we filtered the toolbox, 2) The user typed in the filter toolstrip edit control and
		/// no items are displayed as a result, 3) if the user clicked on a toolbox bitmap and
		/// the current selection is empty.
		/// </summary>
		/// <param name="activeView">Current diagram view</param>
		/// <param name="filter">Filter criteria</param>
		/// <returns>true if this filter is supported by the selected toolbox item</returns>
		protected virtual bool SelectedToolboxItemSupportsFilterString(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramView activeView, string filter)
		{
			return activeView.SelectedToolboxItemSupportsFilterString(filter);
		}

		#region Activation management for ConnectActions
		/// <summary>
		/// Activates the connect action of the connection tool selected in the toolbox when the mouse enters the diagram.
		/// </summary>
		public override void OnViewMouseEnter(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPointEventArgs pointArgs)
		{
			if (pointArgs == null) throw new global::System.ArgumentNullException("pointArgs");
			global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramView activeView = this.ActiveDiagramView;
			if (activeView == null) return;
			global::Microsoft.VisualStudio.Modeling.Diagrams.MouseAction action = null;
			if (SelectedToolboxItemSupportsFilterString(activeView, UseCasesToolboxHelper.AssociationFilterString))
				action = this.associationConnectAction ?? (this.associationConnectAction = Activated(new AssociationConnectAction(this)));
			else if (SelectedToolboxItemSupportsFilterString(activeView, UseCasesToolboxHelper.GeneralizationFilterString))
				action = this.generalizationConnectAction ?? (this.generalizationConnectAction = Activated(new GeneralizationConnectAction(this)));
			else if (SelectedToolboxItemSupportsFilterString(activeView, UseCasesToolboxHelper.ExtendFilterString))
				action = this.extendConnectAction ?? (this.extendConnectAction = Activated(new ExtendConnectAction(this)));
			else if (SelectedToolboxItemSupportsFilterString(activeView, UseCasesToolboxHelper.IncludeFilterString))
				action = this.includeConnectAction ?? (this.includeConnectAction = Activated(new IncludeConnectAction(this)));
			else if (SelectedToolboxItemSupportsFilterString(activeView, UseCasesToolboxHelper.CommentSubjectsFilterString))
				action = this.commentSubjectsConnectAction ?? (this.commentSubjectsConnectAction = Activated(new CommentSubjectsConnectAction(this)));
			if (pointArgs.DiagramClientView.ActiveMouseAction != action)
			{
				try
				{
					this.changingMouseAction = true;
					pointArgs.DiagramClientView.ActiveMouseAction = action;
				}
				finally
				{
					this.changingMouseAction = false;
				}
			}
		}

		private T Activated<T>(T action) where T : global::Microsoft.VisualStudio.Modeling.Diagrams.MouseAction
		{
			action.MouseActionDeactivated += this.OnConnectActionDeactivated;
			return action;
		}


		/// <summary>
		/// Called when the active mouse action is changing from one action to a different
		/// action, or back to idle. This is used to support resetting the toolbox to a default
		/// state when a user completes a tool-based action or escapes out of it.
		/// </summary>
		/// <param name="sender">Diagram</param>
		/// <param name="e">Event arguments</param>
		private void OnConnectActionDeactivated(object sender, global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramEventArgs e)
		{
			// Forwards to the overridable hook so derived diagrams can change how the toolbox is
			// reset.
			this.OnMouseActionDeactivated();
		}

		/// <summary>
		/// Called when the active mouse action is changing from one action to a different
		/// action, or back to idle. This is used to support resetting the toolbox to a default
		/// state when a user completes a tool-based action or escapes out of it.
		/// </summary>
		protected virtual void OnMouseActionDeactivated()
		{
			// Nothing happens when there is no active view or that view has no toolbox.
			global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramView infoDiagramView = this.ActiveDiagramView;
			global::System.Drawing.Design.IToolboxService toolboxService;
			if (infoDiagramView != null && (toolboxService = infoDiagramView.Toolbox) != null)
			{
				// While the mouse action is being switched the toolbox reset is suppressed so it
				// is not reset twice.
				if (!this.changingMouseAction)
				{
					// Marks the selected tool as used so the toolbox returns to its default
					// pointer selection.
					toolboxService.SelectedToolboxItemUsed();
				}
			}
		}
		#endregion //Activation management for ConnectActions

		/// <summary>
		/// Flag to avoid redundant toolbox resets
		/// </summary>
		private bool changingMouseAction;
		private AssociationConnectAction associationConnectAction;
		private GeneralizationConnectAction generalizationConnectAction;
		private ExtendConnectAction extendConnectAction;
		private IncludeConnectAction includeConnectAction;
		private CommentSubjectsConnectAction commentSubjectsConnectAction;
		/// <summary>
		/// Cleanup allocated resources
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The finally block makes sure the base diagram is disposed even if disposing a
			// connect action throws.
			try
			{
				// Connect actions are managed objects, so they are released only on an explicit
				// Dispose, not from a finalizer.
				if (disposing)
				{
					if (this.associationConnectAction != null)
					{
						// Each field is cleared after disposal so a second Dispose call skips it.
						this.associationConnectAction.Dispose();
						this.associationConnectAction = null;
					}
					if (this.generalizationConnectAction != null)
					{
						this.generalizationConnectAction.Dispose();
						this.generalizationConnectAction = null;
					}
					if (extendConnectAction != null)
					{
						extendConnectAction.Dispose();
						extendConnectAction = null;
					}
					if (includeConnectAction != null)
					{
						includeConnectAction.Dispose();
						includeConnectAction = null;
					}
					if (commentSubjectsConnectAction != null)
					{
						commentSubjectsConnectAction.Dispose();
						commentSubjectsConnectAction = null;
					}
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		#endregion //Helper methods

		#endregion //UseCaseDiagram class

		#region Constructor, domain events and other overrides
		/// <summary>
		/// Standard constructor
		/// </summary>
		/// <param name="store">The Store to create the ModelElement within.</param>
		/// <param name="propertyAssignments">The list of property assignments for the new ModelElement.</param>
		#pragma warning disable 1591
		public UseCaseDiagram(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), propertyAssignments)
		{
		}
		#pragma warning restore 1591

		/// <summary>
		/// Standard constructor
		/// </summary>
		/// <param name="partition">The partition in which to create the new ModelElement.</param>
		/// <param name="propertyAssignments">The list of property assignments for the new ModelElement.</param>
		#pragma warning disable 1591
		public UseCaseDiagram(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#pragma warning restore 1591

		/// <summary>
		/// Creates the controller that handles gesture extensions for this diagram.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement.IGestureExtensionController CreateGestureExtensionController()
		{
			// Each diagram gets its own gesture extension controller instance.
			return new global::dorbevo.Modelling.UseCases.ExtensionEnablement.UseCasesGestureExtensionController();
		}

		#region Serialization/deserialization
		#pragma warning disable 1591
		/// <summary>
		/// Same value as the DomainObjectId attribute on this class; the two must stay equal for
		/// the store to match this class.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x5dc2f7f0, 0x2cd6, 0x447e, 0xa0, 0x01, 0x74, 0xee, 0xac, 0x69, 0x4c, 0x10);
		#pragma warning restore 1591
		#endregion //Serialization/deserialization

		#region Map for owned UseCaseShape
		/// <summary>
		/// Decorator map for the UseCaseShape class.
		/// </summary>
		internal static class UseCaseShapeDecoratorMap
		{
			/// <summary>
			/// Called when the decorators are initialized to wire the property-to-decorator map.
			/// </summary>
			/// <param name="sender">The owning ShapeElement.</param>
			/// <param name="e">The event args.</param>
		#pragma warning disable 1591
			public static void OnDecoratorsInitialized(object sender, global::System.EventArgs e)
			{
				// The sender must be a ShapeElement; any other sender makes this cast throw.
				global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement shapeElement = (global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)sender;

				// Initialize the AssociatedPropertyInfo objects.
				global::Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo nameDecoToAssociatedPropertyInfo = new global::Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(global::dorbevo.Modelling.UseCases.NamedElement.NameDomainPropertyId); // key: name:Name

				// Initialize the decorator objects.
				global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator name = FindDecorator(shapeElement.Decorators, "name"); // UseCaseShape.name
				// Binds the label to the Name property so edits on either side stay in step
				// through the store.
				name.AssociateValueWith(shapeElement.Store, nameDecoToAssociatedPropertyInfo);
			}
		#pragma warning restore 1591
		}
		#endregion // Map for owned UseCaseShape

		#region Map for owned ActorShape
		/// <summary>
		/// Decorator map for the ActorShape class.
		/// </summary>
		internal static class ActorShapeDecoratorMap
		{
			/// <summary>
			/// Called when the decorators are initialized to wire the property-to-decorator map.
			/// </summary>
			/// <param name="sender">The owning ShapeElement.</param>
			/// <param name="e">The event args.</param>
		#pragma warning disable 1591
			public static void OnDecoratorsInitialized(object sender, global::System.EventArgs e)
			{
				global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement shapeElement = (global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)sender;

				// Initialize the AssociatedPropertyInfo objects.
				global::Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo nameDecoToAssociatedPropertyInfo = new global::Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(global::dorbevo.Modelling.UseCases.NamedElement.NameDomainPropertyId); // key: name:Name

				// Initialize the decorator objects.
				global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator name = FindDecorator(shapeElement.Decorators, "name"); // ActorShape.name
				// Actors show Name the same way use cases do, through the shared NamedElement
				// property.
				name.AssociateValueWith(shapeElement.Store, nameDecoToAssociatedPropertyInfo);
			}
		#pragma warning restore 1591
		}
		#endregion // Map for owned ActorShape

		#region Map for owned CommentBoxShape
		/// <summary>
		/// Decorator map for the CommentBoxShape class.
		/// </summary>
		internal static class CommentBoxShapeDecoratorMap
		{
			/// <summary>
			/// Called when the decorators are initialized to wire the property-to-decorator map.
			/// </summary>
			/// <param name="sender">The owning ShapeElement.</param>
			/// <param name="e">The event args.</param>
		#pragma warning disable 1591
			public static void OnDecoratorsInitialized(object sender, global::System.EventArgs e)
			{
				global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement shapeElement = (global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)sender;

				// Initialize the AssociatedPropertyInfo objects.
				global::Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo descriptionDecoToAssociatedPropertyInfo = new global::Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(global::dorbevo.Modelling.UseCases.NamedElement.DescriptionDomainPropertyId); // key: description:Description

				// Initialize the decorator objects.
				global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator description = FindDecorator(shapeElement.Decorators, "description"); // CommentBoxShape.description
				// The comment box shows the Description property rather than Name.
				description.AssociateValueWith(shapeElement.Store, descriptionDecoToAssociatedPropertyInfo);
			}
		#pragma warning restore 1591
		}
		#endregion // Map for owned CommentBoxShape

		#region Map for owned AssociationConnector
		/// <summary>
		/// Decorator map for the AssociationConnector class.
		/// </summary>
		internal static class AssociationConnectorDecoratorMap
		{
			/// <summary>
			/// Called when the decorators are initialized to wire the property-to-decorator map.
			/// </summary>
			/// <param name="sender">The owning ShapeElement.</param>
			/// <param name="e">The event args.</param>
		#pragma warning disable 1591
			public static void OnDecoratorsInitialized(object sender, global::System.EventArgs e)
			{
				global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement shapeElement = (global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)sender;

				// Initialize the AssociatedPropertyInfo objects.
				global::Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo sourceMultiplicityDecoToAssociatedPropertyInfo = new global::Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(global::dorbevo.Modelling.UseCases.Association.SourceMultiplicityDomainPropertyId); // key: sourceMultiplicityPropertyName:SourceMultiplicity
				global::Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo targetMultiplicityDecoToAssociatedPropertyInfo = new global::Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(global::dorbevo.Modelling.UseCases.Association.TargetMultiplicityDomainPropertyId); // key: targetMultiplicityPropertyName:TargetMultiplicity

				// Initialize the decorator objects.
				global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator sourceMultiplicity = FindDecorator(shapeElement.Decorators, "sourceMultiplicity"); // AssociationConnector.sourceMultiplicity
				// Each end label is bound separately, so the source and target multiplicities can
				// differ on one association.
				sourceMultiplicity.AssociateValueWith(shapeElement.Store, sourceMultiplicityDecoToAssociatedPropertyInfo);
				global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator targetMultiplicity = FindDecorator(shapeElement.Decorators, "targetMultiplicity"); // AssociationConnector.targetMultiplicity
				targetMultiplicity.AssociateValueWith(shapeElement.Store, targetMultiplicityDecoToAssociatedPropertyInfo);
			}
		#pragma warning restore 1591
		}
		#endregion // Map for owned AssociationConnector
	}
	#region FixUpDiagramBase Class
	/// <summary>
	/// Rule base class for fixup rules.
	/// </summary>
	internal class FixUpDiagramBase : global::Microsoft.VisualStudio.Modeling.AddRule
	{
		/// <summary>
		/// Determines whether to perform fixup for the childElement
		/// </summary>
		protected virtual bool SkipFixup(global::Microsoft.VisualStudio.Modeling.ModelElement childElement)
		{
			// Elements already deleted by the time the rule runs get no diagram fixup.
			return childElement.IsDeleted;
		}
	}
	#endregion FixUpDiagramBase Class
	#endregion //Constructor, domain events and other overrides
}
#pragma warning restore 1591
