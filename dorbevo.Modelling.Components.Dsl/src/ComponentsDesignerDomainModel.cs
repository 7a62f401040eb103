/*
 * Declares the Visual Studio Modeling SDK domain model for the component designer: it tells a
 * Store which element, shape, link and rule classes exist, which domain properties and
 * relationship roles they carry, and how to build each creatable class from a Type. A Store gets
 * the model through the constructor, which also starts serialization support on that store.
 * CreateElement, the resource manager and the copy/delete closure filters are all built on first
 * use and cached in static fields, so every instance in the process shares them.
 * EnableDiagramRules and DisableDiagramRules switch three diagram rules on or off per store. The
 * nested inline rule collects node shapes whose absolute bounds change, skipping changes made
 * while a file is being loaded.
 */
namespace dorbevo.Modelling.Components
{
	#region Domain Model

	/// <summary>
	/// The GUID in this attribute is the same value as the DomainModelId field below, which is the
	/// Id handed to the base constructor.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("301ab13e-54f7-487a-8337-365c98019159")]
	[global::Microsoft.VisualStudio.Modeling.DependsOnDomainModel(typeof(global::Microsoft.VisualStudio.Modeling.CoreDomainModel))]
	[global::Microsoft.VisualStudio.Modeling.DependsOnDomainModel(typeof(global::Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDomainModel))]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.Components.ComponentsDesignerDomainModel.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.Components.ComponentsDesignerDomainModel.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class ComponentsDesignerDomainModel : global::Microsoft.VisualStudio.Modeling.DomainModel
	{
		#region Constructor, domain model Id

		/// <summary>
		/// Base name of the embedded resource holding the domain model strings.
		/// </summary>
		public const string ResourceBaseName = "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx";

		/// <summary>
		/// ComponentsDesignerDomainModel domain model Id.
		/// </summary>
		public static readonly global::System.Guid DomainModelId = new global::System.Guid(0x301ab13e, 0x54f7, 0x487a, 0x83, 0x37, 0x36, 0x5c, 0x98, 0x01, 0x91, 0x59);

		/// <summary>
		/// Hands the store to the shared ComponentsDesignerSerializationHelper instance, so the
		/// serialization setup is the same for every store that loads this model.
		/// </summary>
		private void InitializeSerialization(global::Microsoft.VisualStudio.Modeling.Store store)
		{
			global::dorbevo.Modelling.Components.ComponentsDesignerSerializationHelper.Instance.InitializeSerialization(store);
		}
		/// <summary>
		/// ComponentsDesignerDomainModel Constructor
		/// </summary>
		/// <param name="store" type="Microsoft.VisualStudio.Modeling.Store">Store in which this domain model is to reside.</param>
		public ComponentsDesignerDomainModel(global::Microsoft.VisualStudio.Modeling.Store store)
			: 
			base(store, DomainModelId)
		{
			// The base constructor has already registered the model under DomainModelId by the
			// time this runs, so serialization setup always happens after registration.
			this.InitializeSerialization(store);
		}
		#endregion
		#region Domain Model reflection

		/// <summary>
		/// Gets an array of domain types that this domain model provides.
		/// </summary>
		protected sealed override global::System.Type[] GetGeneratedDomainModelTypes()
		{
			// Lists abstract bases, concrete elements, relationships, the diagram, its shapes and
			// connectors, and the three diagram rule types, so the store can reflect over all of
			// them; it lists more types than CreateElement can build.
			return new global::System.Type[] {
				typeof(global::dorbevo.Modelling.Components.NamedElement),
				typeof(global::dorbevo.Modelling.Components.ComponentModel),
				typeof(global::dorbevo.Modelling.Components.Component),
				typeof(global::dorbevo.Modelling.Components.ComponentPort),
				typeof(global::dorbevo.Modelling.Components.InPort),
				typeof(global::dorbevo.Modelling.Components.OutPort),
				typeof(global::dorbevo.Modelling.Components.Comment),
				typeof(global::dorbevo.Modelling.Components.Commentable),
				typeof(global::dorbevo.Modelling.Components.Connection),
				typeof(global::dorbevo.Modelling.Components.ComponentHasPorts),
				typeof(global::dorbevo.Modelling.Components.ComponentModelHasComments),
				typeof(global::dorbevo.Modelling.Components.ComponentModelHasComponents),
				typeof(global::dorbevo.Modelling.Components.Generalization),
				typeof(global::dorbevo.Modelling.Components.CommentReferencesSubjects),
				typeof(global::dorbevo.Modelling.Components.ComponentReferencesChildren),
				typeof(global::dorbevo.Modelling.Components.ComponentDiagram),
				typeof(global::dorbevo.Modelling.Components.AssociationLink),
				typeof(global::dorbevo.Modelling.Components.GeneralizationLink),
				typeof(global::dorbevo.Modelling.Components.CommentLink),
				typeof(global::dorbevo.Modelling.Components.ComponentShape),
				typeof(global::dorbevo.Modelling.Components.CommentBoxShape),
				typeof(global::dorbevo.Modelling.Components.InPortShape),
				typeof(global::dorbevo.Modelling.Components.OutPortShape),
				typeof(global::dorbevo.Modelling.Components.ComponentPortShape),
				typeof(global::dorbevo.Modelling.Components.FixUpDiagram),
				typeof(global::dorbevo.Modelling.Components.DecoratorPropertyChanged),
				typeof(global::dorbevo.Modelling.Components.ConnectorRolePlayerChanged),
			};
		}
		/// <summary>
		/// Gets an array of domain properties that this domain model provides. The domain properties do not include custom or calculated properties.
		/// </summary>
		protected sealed override global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo[] GetGeneratedDomainProperties()
		{
			// Each entry ties a domain property name to its Id and handler class. Properties
			// declared on NamedElement (Name, Description) are listed once against the base class
			// rather than against each subclass.
			return new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo[] {
				new DomainMemberInfo(typeof(global::dorbevo.Modelling.Components.NamedElement), "Name", global::dorbevo.Modelling.Components.NamedElement.NameDomainPropertyId, typeof(global::dorbevo.Modelling.Components.NamedElement.NamePropertyHandler)),
				new DomainMemberInfo(typeof(global::dorbevo.Modelling.Components.NamedElement), "Description", global::dorbevo.Modelling.Components.NamedElement.DescriptionDomainPropertyId, typeof(global::dorbevo.Modelling.Components.NamedElement.DescriptionPropertyHandler)),
				new DomainMemberInfo(typeof(global::dorbevo.Modelling.Components.Component), "Kind", global::dorbevo.Modelling.Components.Component.KindDomainPropertyId, typeof(global::dorbevo.Modelling.Components.Component.KindPropertyHandler)),
				new DomainMemberInfo(typeof(global::dorbevo.Modelling.Components.Connection), "SourceRoleName", global::dorbevo.Modelling.Components.Connection.SourceRoleNameDomainPropertyId, typeof(global::dorbevo.Modelling.Components.Connection.SourceRoleNamePropertyHandler)),
				new DomainMemberInfo(typeof(global::dorbevo.Modelling.Components.Connection), "TargetRoleName", global::dorbevo.Modelling.Components.Connection.TargetRoleNameDomainPropertyId, typeof(global::dorbevo.Modelling.Components.Connection.TargetRoleNamePropertyHandler)),
			};
		}
		/// <summary>
		/// Gets an array of domain roles that this domain model provides.
		/// </summary>
		protected sealed override global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo[] GetGeneratedDomainRoles()
		{
			// Each relationship class contributes two entries, one per end, naming the role and
			// its Id. For example, ComponentHasPorts has the roles Component and Port, and
			// Connection has Source and Target.
			return new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo[] {
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.Components.Connection), "Source", global::dorbevo.Modelling.Components.Connection.SourceDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.Components.Connection), "Target", global::dorbevo.Modelling.Components.Connection.TargetDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.Components.ComponentHasPorts), "Component", global::dorbevo.Modelling.Components.ComponentHasPorts.ComponentDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.Components.ComponentHasPorts), "Port", global::dorbevo.Modelling.Components.ComponentHasPorts.PortDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.Components.ComponentModelHasComments), "ComponentModel", global::dorbevo.Modelling.Components.ComponentModelHasComments.ComponentModelDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.Components.ComponentModelHasComments), "Comment", global::dorbevo.Modelling.Components.ComponentModelHasComments.CommentDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.Components.ComponentModelHasComponents), "ComponentModel", global::dorbevo.Modelling.Components.ComponentModelHasComponents.ComponentModelDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.Components.ComponentModelHasComponents), "Component", global::dorbevo.Modelling.Components.ComponentModelHasComponents.ComponentDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.Components.Generalization), "Superclass", global::dorbevo.Modelling.Components.Generalization.SuperclassDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.Components.Generalization), "Subclass", global::dorbevo.Modelling.Components.Generalization.SubclassDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.Components.CommentReferencesSubjects), "Comment", global::dorbevo.Modelling.Components.CommentReferencesSubjects.CommentDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.Components.CommentReferencesSubjects), "Subject", global::dorbevo.Modelling.Components.CommentReferencesSubjects.SubjectDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.Components.ComponentReferencesChildren), "Parent", global::dorbevo.Modelling.Components.ComponentReferencesChildren.ParentDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.Components.ComponentReferencesChildren), "Child", global::dorbevo.Modelling.Components.ComponentReferencesChildren.ChildDomainRoleId),
			};
		}
		#endregion
		#region Domain model factory

		// CreateElement maps.
		private static global::System.Collections.Generic.Dictionary<global::System.Type, int> createElementMap;
		/// <summary>
		/// Maps each creatable Type to a small integer that the switch in CreateElement uses to
		/// pick a constructor.
		/// </summary>
		private static global::System.Collections.Generic.Dictionary<global::System.Type, int> createElementLinkMap;

		/// <summary>
		/// CreateElement factory method.
		/// </summary>
		/// <returns>Created ModelElement.</returns>
		public sealed override global::Microsoft.VisualStudio.Modeling.ModelElement CreateElement(global::Microsoft.VisualStudio.Modeling.Partition partition, global::System.Type elementType, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
		{
			// A null Type is rejected before it is used as a dictionary key, since
			// Dictionary.TryGetValue would throw for a null key anyway.
			if (elementType == null) throw new global::System.ArgumentNullException("elementType");
			// The map is filled only on the first call; later calls reuse the cached static
			// dictionary.
			if (createElementMap == null)
			{
				// Create the element map inline rather than in a static constructor
				// for better C# BeforeFieldInit semantics.
				createElementMap = new global::System.Collections.Generic.Dictionary<global::System.Type, int>(17);
				// Only concrete element, diagram, connector and shape classes appear here, with
				// ids 0 to 12. Abstract bases such as NamedElement, ComponentPort and Commentable,
				// relationship classes such as ComponentHasPorts, ComponentPortShape and the rule
				// types have no entry, so asking for them ends in the ArgumentException below.
				createElementMap.Add(typeof(global::dorbevo.Modelling.Components.ComponentModel), 0);
				createElementMap.Add(typeof(global::dorbevo.Modelling.Components.Component), 1);
				createElementMap.Add(typeof(global::dorbevo.Modelling.Components.InPort), 2);
				createElementMap.Add(typeof(global::dorbevo.Modelling.Components.OutPort), 3);
				createElementMap.Add(typeof(global::dorbevo.Modelling.Components.Comment), 4);
				createElementMap.Add(typeof(global::dorbevo.Modelling.Components.ComponentDiagram), 5);
				createElementMap.Add(typeof(global::dorbevo.Modelling.Components.AssociationLink), 6);
				createElementMap.Add(typeof(global::dorbevo.Modelling.Components.GeneralizationLink), 7);
				createElementMap.Add(typeof(global::dorbevo.Modelling.Components.CommentLink), 8);
				createElementMap.Add(typeof(global::dorbevo.Modelling.Components.ComponentShape), 9);
				createElementMap.Add(typeof(global::dorbevo.Modelling.Components.CommentBoxShape), 10);
				createElementMap.Add(typeof(global::dorbevo.Modelling.Components.InPortShape), 11);
				createElementMap.Add(typeof(global::dorbevo.Modelling.Components.OutPortShape), 12);
			}

			int id;
			// Lookup is by exact Type, not by assignability, so a subclass of a mapped class that
			// is not itself listed is not found.
			if (!createElementMap.TryGetValue(elementType, out id))
			{
				// The message comes from the "UnknownCreateElementType" resource string, formatted
				// with the type's short Name in the current culture; for typeof(NamedElement),
				// "NamedElement" is inserted into that text.
				throw new global::System.ArgumentException(
					global::System.String.Format(global::System.Globalization.CultureInfo.CurrentCulture, global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel.SingletonResourceManager.GetString("UnknownCreateElementType"), elementType.Name),
						"elementType");
			}
			// Example: CreateElement(partition, typeof(InPort), assignments) finds id 2 and
			// returns new InPort(partition, assignments). The ids in the map and the case labels
			// must stay in step when a type is added or removed.
			switch (id)
			{
				case 0:
					return new global::dorbevo.Modelling.Components.ComponentModel(partition, propertyAssignments);
				case 1:
					return new global::dorbevo.Modelling.Components.Component(partition, propertyAssignments);
				case 2:
					return new global::dorbevo.Modelling.Components.InPort(partition, propertyAssignments);
				case 3:
					return new global::dorbevo.Modelling.Components.OutPort(partition, propertyAssignments);
				case 4:
					return new global::dorbevo.Modelling.Components.Comment(partition, propertyAssignments);
				case 5:
					return new global::dorbevo.Modelling.Components.ComponentDiagram(partition, propertyAssignments);
				case 6:
					return new global::dorbevo.Modelling.Components.AssociationLink(partition, propertyAssignments);
				case 7:
					return new global::dorbevo.Modelling.Components.GeneralizationLink(partition, propertyAssignments);
				case 8:
					return new global::dorbevo.Modelling.Components.CommentLink(partition, propertyAssignments);
				case 9:
					return new global::dorbevo.Modelling.Components.ComponentShape(partition, propertyAssignments);
				case 10:
					return new global::dorbevo.Modelling.Components.CommentBoxShape(partition, propertyAssignments);
				case 11:
					return new global::dorbevo.Modelling.Components.InPortShape(partition, propertyAssignments);
				case 12:
					return new global::dorbevo.Modelling.Components.OutPortShape(partition, propertyAssignments);
			}
			// Every id 0 to 12 has a case above, so this is reached only if the map holds an id
			// that has no matching case.
			return null;
		}
		#endregion // Factory methods
		#region Configuration

		/// <summary>
		/// Backing field of SingletonResourceManager; use the property
		/// instead of this field.
		/// </summary>
		private static global::System.Resources.ResourceManager resourceManager;

		/// <summary>
		/// Gets a Resource Manager which can be used to retrieve
		/// resources from an embedded string table.
		/// </summary>
		public override global::System.Resources.ResourceManager ResourceManager
		{
			// The instance property returns the shared static manager, so every domain model
			// instance reads from the same string table.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return SingletonResourceManager; }
		}

		/// <summary>
		/// Singleton resource manager object lazy init
		/// </summary>
		public static global::System.Resources.ResourceManager SingletonResourceManager
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Created on the first read and then cached; later reads return the same object.
				if (resourceManager == null)
				{
					// This literal has the same value as ResourceBaseName. Resources are looked up
					// in the assembly that defines this class, so the embedded .resx must be
					// compiled into that assembly.
					resourceManager = new global::System.Resources.ResourceManager("dorbevo.Modelling.Components.GeneratedCode.DomainModelResx", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel).Assembly);
				}
				return resourceManager;
			}
		}
		#endregion // Configuration

		#region IDomainModel GetClosureFilter method

		/// <summary>
		/// Get the copy and/or remove closure for this domain model. For internal use only.
		/// </summary>
		/// <param name="type">The closure type being fetched</param>
		/// <param name="rootElements">Root elements of the copy or delete operation.</param>
		/// <returns>IElementVisitorFilter</returns>
		public override global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter GetClosureFilter(global::Microsoft.VisualStudio.Modeling.ClosureType type, global::System.Collections.Generic.ICollection<global::Microsoft.VisualStudio.Modeling.ModelElement> rootElements)
		{
			// Only copy and delete closures are customised here; any other closure type goes to
			// the base implementation unchanged.
			switch (type)
			{
				case global::Microsoft.VisualStudio.Modeling.ClosureType.CopyClosure:
					return CopyClosure;
				case global::Microsoft.VisualStudio.Modeling.ClosureType.DeleteClosure:
					return DeleteClosure;
			}
			// rootElements is passed on only in this fallback; the cached copy and delete filters
			// do not depend on the roots of a particular operation.
			return base.GetClosureFilter(type, rootElements);
		}
		private static global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter copyClosure;
		/// <summary>
		/// Built once and shared by all stores and operations, which relies on the chained filter
		/// holding no per-operation state.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter CopyClosure
		{
			get
			{
				if (copyClosure == null)
				{
					// The model-specific filter is added first, then the core filter, then the
					// diagram surface filter. Copying therefore combines this model's rules with
					// those of both models this one depends on.
					global::Microsoft.VisualStudio.Modeling.ChainingElementVisitorFilter copyFilter = new global::Microsoft.VisualStudio.Modeling.ChainingElementVisitorFilter();
					// ComponentsDesignerCopyClosure supplies the copy rules for this model's own
					// relationships.
					copyFilter.AddFilter(new global::dorbevo.Modelling.Components.ComponentsDesignerCopyClosure());
					copyFilter.AddFilter(new global::Microsoft.VisualStudio.Modeling.CoreCopyClosure());
					copyFilter.AddFilter(new global::Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceCopyClosure());
					copyClosure = copyFilter;
				}
				return copyClosure;
			}
		}
		private static global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter removeClosure;
		/// <summary>
		/// Mirrors CopyClosure, but decides what is removed along with the deleted root elements.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter DeleteClosure
		{
			get
			{
				if (removeClosure == null)
				{
					// Chaining order matches the copy closure: model-specific filter first, then
					// core, then the diagram surface filter.
					global::Microsoft.VisualStudio.Modeling.ChainingElementVisitorFilter removeFilter = new global::Microsoft.VisualStudio.Modeling.ChainingElementVisitorFilter();
					removeFilter.AddFilter(new global::dorbevo.Modelling.Components.ComponentsDesignerDeleteClosure());
					removeFilter.AddFilter(new global::Microsoft.VisualStudio.Modeling.CoreDeleteClosure());
					removeFilter.AddFilter(new global::Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDeleteClosure());
					removeClosure = removeFilter;
				}
				return removeClosure;
			}
		}
		#endregion

		#region IDomainModel GetCustomDomainModelTypes method

		/// <summary>
		/// Gets an array of custom domain types that this domain model provides. For internal use only.
		/// </summary>
		protected override global::System.Type[] GetCustomDomainModelTypes()
		{
			// Registers the two change rule classes with the store: ComponentShapeChangesRule and
			// the nested inline rule below. This is separate from the generated type list, so both
			// kinds of rule become known to the store.
			return new global::System.Type[]
			{
				typeof(global::dorbevo.Modelling.Components.ComponentShapeChangesRule),
				typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel.ComponentShapeInlineChangesRule),
			};
		}
		#endregion // IDomainModel GetCustomDomainModelTypes method
		#region EnableDiagramRules and DisableDiagramRules methods
		/// <summary>
		/// Enables the FixUpDiagram, DecoratorPropertyChanged and ConnectorRolePlayerChanged rules on the given store.
		/// </summary>
		/// <param name="store">A store containing elements of a domain model for which this partial method is defined.</param>
		public static void EnableDiagramRules(global::Microsoft.VisualStudio.Modeling.Store store)
		{
			// The cast to object makes this a plain reference check, so no == operator overload on
			// Store can change the result.
			if ((object)store == null)
				throw new global::System.ArgumentNullException("store");
			// Rules are switched on the store's own RuleManager, so enabling them affects only
			// this store.
			global::Microsoft.VisualStudio.Modeling.RuleManager ruleManager = store.RuleManager;
			// The three rule types named here must stay the same in DisableDiagramRules so that
			// each call undoes the other.
			ruleManager.EnableRule(typeof(global::dorbevo.Modelling.Components.FixUpDiagram));
			ruleManager.EnableRule(typeof(global::dorbevo.Modelling.Components.DecoratorPropertyChanged));
			ruleManager.EnableRule(typeof(global::dorbevo.Modelling.Components.ConnectorRolePlayerChanged));
		}

		/// <summary>
		/// Disables the FixUpDiagram, DecoratorPropertyChanged and ConnectorRolePlayerChanged rules on the given store.
		/// </summary>
		/// <param name="store">A store containing elements of a domain model for which this partial method is defined.</param>
		public static void DisableDiagramRules(global::Microsoft.VisualStudio.Modeling.Store store)
		{
			if ((object)store == null)
				throw new global::System.ArgumentNullException("store");
			// Disabling stops FixUpDiagram, DecoratorPropertyChanged and
			// ConnectorRolePlayerChanged from firing in this store until EnableDiagramRules is
			// called again.
			global::Microsoft.VisualStudio.Modeling.RuleManager ruleManager = store.RuleManager;
			ruleManager.DisableRule(typeof(global::dorbevo.Modelling.Components.FixUpDiagram));
			ruleManager.DisableRule(typeof(global::dorbevo.Modelling.Components.DecoratorPropertyChanged));
			ruleManager.DisableRule(typeof(global::dorbevo.Modelling.Components.ConnectorRolePlayerChanged));
		}
		#endregion // EnableDiagramRules and DisableDiagramRules methods

		#region ComponentShapeInlineChangesRule
		/// <summary>
		/// Records node shapes whose absolute bounds change.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.RuleOn(typeof(global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape), FireTime=global::Microsoft.VisualStudio.Modeling.TimeToFire.Inline)]
		public sealed class ComponentShapeInlineChangesRule : global::Microsoft.VisualStudio.Modeling.ChangeRule
		{
			/// <summary>
			/// ChangeRule: typeof(global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape), FireTime=Inline;
			/// </summary>
			public override void ElementPropertyChanged(global::Microsoft.VisualStudio.Modeling.ElementPropertyChangedEventArgs e)
			{
				// The RuleOn attribute ties the rule to NodeShape, but ModelElement is still typed
				// as ModelElement, so it is cast, and anything that is not a NodeShape is ignored.
				global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape element = e.ModelElement as global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape;
				if (element == null)
					return;

				// Bounds applied while a diagram is being loaded are not user moves, so they are
				// not recorded; without this check every shape would be queued as moving when a
				// file is opened.
				if(global::dorbevo.Modelling.Components.ComponentShapeBoundsRule.IsDeserializing(element))
				{
					return;
				}

				global::Microsoft.VisualStudio.Modeling.DomainPropertyInfo changedProperty = e.DomainProperty;
				// Only AbsoluteBounds changes are recorded; changes to other properties of the
				// shape pass through without effect.
				if (changedProperty.Id == global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape.AbsoluteBoundsDomainPropertyId)
				{
					// Because the rule fires inline, the shape is added at the moment its bounds
					// change, inside the transaction. The collection comes from
					// ComponentShapeChangesRule.MovingShapes for the shape's own store, so shapes
					// in different stores are kept apart, and ComponentShapeChangesRule can read
					// what has been gathered.
					global::dorbevo.Modelling.Components.ComponentShapeChangesRule.MovingShapes(element.Store).Add(element);
				}
			}
		}
		#endregion
	}
	#endregion
}
