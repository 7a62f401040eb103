using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Globalization;
using System.Resources;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
namespace dorbevo.Modelling.ActivityDiagram
{
	#region ActivityDomainModel domain model
	/// <summary>
	/// ActivityDomainModel domain model.
	/// </summary>
	[CLSCompliant(true)]
	[DependsOnDomainModel(typeof(global::Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDomainModel))]
	[DomainObjectId("c967acbd-339e-4143-9313-e0a79bc3805c")]
	[DisplayNameResource("dorbevo.Modelling.ActivityDiagram.ActivityDomainModel.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.ActivityDiagram.ActivityDomainModel.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DependsOnDomainModel(typeof(global::Microsoft.VisualStudio.Modeling.CoreDomainModel))]
	public class ActivityDomainModel : DomainModel
	{
		#region Constructor, domain model Id
		/// <summary>
		/// ActivityDomainModel domain model Id.
		/// </summary>
		public static readonly Guid DomainModelId = new Guid(0xc967acbd, 0x339e, 0x4143, 0x93, 0x13, 0xe0, 0xa7, 0x9b, 0xc3, 0x80, 0x5c);
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="store">Store in which this domain model is to reside.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
		public ActivityDomainModel(Store store) : base(store, DomainModelId)
		{
			#region Serialization extensibility initialization

			this.InitializeSerialization(store);
			#endregion
		}
		#endregion

		#region Domain model reflection
		#region Type collections
		/// <summary>
		/// Returns a list of types that this domain model implements.
		/// </summary>
		protected sealed override Type[] GetGeneratedDomainModelTypes()
		{
			Type[] types = new Type[33];
			types[0] = typeof(NamedElement);
			types[1] = typeof(FlowGraph);
			types[2] = typeof(FlowElement);
			types[3] = typeof(ObjectFlowElement);
			types[4] = typeof(Task);
			types[5] = typeof(StartPoint);
			types[6] = typeof(EndPoint);
			types[7] = typeof(MergeBranch);
			types[8] = typeof(Synchronization);
			types[9] = typeof(ObjectInState);
			types[10] = typeof(Comment);
			types[11] = typeof(Actor);
			types[12] = typeof(Flow);
			types[13] = typeof(FlowGraphHasComments);
			types[14] = typeof(FlowGraphHasActors);
			types[15] = typeof(CommentReferencesSubjects);
			types[16] = typeof(ObjectFlow);
			types[17] = typeof(ActorHasFlowElements);
			types[18] = typeof(ActivityDiagram);
			types[19] = typeof(CommentConnector);
			types[20] = typeof(FlowConnector);
			types[21] = typeof(ObjectFlowConnector);
			types[22] = typeof(ActorSwimLane);
			types[23] = typeof(TaskShape);
			types[24] = typeof(CommentBoxShape);
			types[25] = typeof(SyncBarShape);
			types[26] = typeof(ObjectShape);
			types[27] = typeof(MergeBranchShape);
			types[28] = typeof(EndShape);
			types[29] = typeof(StartShape);
			types[30] = typeof(FixUpDiagram);
			types[31] = typeof(DecoratorPropertyChanged);
			types[32] = typeof(ConnectorRolePlayerChanged);
			return types;
		}
		#endregion

		#region Property collections
		/// <summary>
		/// Returns a list of properties that this domain model serializes and copies.
		/// </summary>
		protected sealed override DomainMemberInfo[] GetGeneratedDomainProperties()
		{
			DomainMemberInfo[] properties = new DomainMemberInfo[6];
			properties[0] = new DomainMemberInfo(typeof(NamedElement), "Name", NamedElement.NameDomainPropertyId, typeof(NamedElement.NamePropertyHandler));
			properties[1] = new DomainMemberInfo(typeof(NamedElement), "Description", NamedElement.DescriptionDomainPropertyId, typeof(NamedElement.DescriptionPropertyHandler));
			properties[2] = new DomainMemberInfo(typeof(Task), "NestedDiagram", Task.NestedDiagramDomainPropertyId, typeof(Task.NestedDiagramPropertyHandler));
			properties[3] = new DomainMemberInfo(typeof(Task), "Sort", Task.SortDomainPropertyId, typeof(Task.SortPropertyHandler));
			properties[4] = new DomainMemberInfo(typeof(ObjectInState), "State", ObjectInState.StateDomainPropertyId, typeof(ObjectInState.StatePropertyHandler));
			properties[5] = new DomainMemberInfo(typeof(Flow), "Guard", Flow.GuardDomainPropertyId, typeof(Flow.GuardPropertyHandler));
			return properties;
		}
		#endregion

		#region Role collections
		/// <summary>
		/// Returns a list of roleplayers that this domain model serializes and copies.
		/// </summary>
		protected sealed override DomainRolePlayerInfo[] GetGeneratedDomainRoles()
		{
			DomainRolePlayerInfo[] rolePlayerCollection = new DomainRolePlayerInfo[12];
			rolePlayerCollection[0] = new DomainRolePlayerInfo(typeof(Flow), "FlowFrom", Flow.FlowFromDomainRoleId);
			rolePlayerCollection[1] = new DomainRolePlayerInfo(typeof(Flow), "FlowTo", Flow.FlowToDomainRoleId);
			rolePlayerCollection[2] = new DomainRolePlayerInfo(typeof(FlowGraphHasComments), "FlowGraph", FlowGraphHasComments.FlowGraphDomainRoleId);
			rolePlayerCollection[3] = new DomainRolePlayerInfo(typeof(FlowGraphHasComments), "Comment", FlowGraphHasComments.CommentDomainRoleId);
			rolePlayerCollection[4] = new DomainRolePlayerInfo(typeof(FlowGraphHasActors), "FlowGraph", FlowGraphHasActors.FlowGraphDomainRoleId);
			rolePlayerCollection[5] = new DomainRolePlayerInfo(typeof(FlowGraphHasActors), "Actor", FlowGraphHasActors.ActorDomainRoleId);
			rolePlayerCollection[6] = new DomainRolePlayerInfo(typeof(CommentReferencesSubjects), "Comment", CommentReferencesSubjects.CommentDomainRoleId);
			rolePlayerCollection[7] = new DomainRolePlayerInfo(typeof(CommentReferencesSubjects), "Subject", CommentReferencesSubjects.SubjectDomainRoleId);
			rolePlayerCollection[8] = new DomainRolePlayerInfo(typeof(ObjectFlow), "ObjectFlowTo", ObjectFlow.ObjectFlowToDomainRoleId);
			rolePlayerCollection[9] = new DomainRolePlayerInfo(typeof(ObjectFlow), "ObjectFlowFrom", ObjectFlow.ObjectFlowFromDomainRoleId);
			rolePlayerCollection[10] = new DomainRolePlayerInfo(typeof(ActorHasFlowElements), "Actor", ActorHasFlowElements.ActorDomainRoleId);
			rolePlayerCollection[11] = new DomainRolePlayerInfo(typeof(ActorHasFlowElements), "FlowElement", ActorHasFlowElements.FlowElementDomainRoleId);
			return rolePlayerCollection;
		}
		#endregion
		#endregion

		#region ModelElement factory
		/// <summary>
		/// Creates and returns an element of the specified type.
		/// </summary>
		/// <param name="partition">Partition in which the element is to be created.</param>
		/// <param name="elementType">Type of the element to create.</param>
		/// <param name="propertyAssignments">Properties of the element.</param>
		/// <returns>The new element.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated code.")]
		public sealed override ModelElement CreateElement(Partition partition, System.Type elementType, PropertyAssignment[] propertyAssignments)
		{
			if (null == elementType)
			{
				throw new ArgumentNullException("elementType");
			}
			if (createElementMap == null)
			{
				createElementMap = new Dictionary<Type, int>(24);
				createElementMap.Add(typeof(FlowGraph), 0);
				createElementMap.Add(typeof(Task), 1);
				createElementMap.Add(typeof(StartPoint), 2);
				createElementMap.Add(typeof(EndPoint), 3);
				createElementMap.Add(typeof(MergeBranch), 4);
				createElementMap.Add(typeof(Synchronization), 5);
				createElementMap.Add(typeof(ObjectInState), 6);
				createElementMap.Add(typeof(Comment), 7);
				createElementMap.Add(typeof(Actor), 8);
				createElementMap.Add(typeof(ActivityDiagram), 9);
				createElementMap.Add(typeof(CommentConnector), 10);
				createElementMap.Add(typeof(FlowConnector), 11);
				createElementMap.Add(typeof(ObjectFlowConnector), 12);
				createElementMap.Add(typeof(ActorSwimLane), 13);
				createElementMap.Add(typeof(TaskShape), 14);
				createElementMap.Add(typeof(CommentBoxShape), 15);
				createElementMap.Add(typeof(SyncBarShape), 16);
				createElementMap.Add(typeof(ObjectShape), 17);
				createElementMap.Add(typeof(MergeBranchShape), 18);
				createElementMap.Add(typeof(EndShape), 19);
				createElementMap.Add(typeof(StartShape), 20);
			}
			int index;
			if (!createElementMap.TryGetValue(elementType, out index))
			{
				string exceptionMessage = string.Format(CultureInfo.CurrentCulture, global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel.SingletonResourceManager.GetString("CannotCreateUnknownElementWithName"), elementType.Name);
				throw new System.ArgumentException(exceptionMessage, "elementType");
			}
			switch (index)
			{
				case 0: return new FlowGraph(partition, propertyAssignments);
				case 1: return new Task(partition, propertyAssignments);
				case 2: return new StartPoint(partition, propertyAssignments);
				case 3: return new EndPoint(partition, propertyAssignments);
				case 4: return new MergeBranch(partition, propertyAssignments);
				case 5: return new Synchronization(partition, propertyAssignments);
				case 6: return new ObjectInState(partition, propertyAssignments);
				case 7: return new Comment(partition, propertyAssignments);
				case 8: return new Actor(partition, propertyAssignments);
				case 9: return new ActivityDiagram(partition, propertyAssignments);
				case 10: return new CommentConnector(partition, propertyAssignments);
				case 11: return new FlowConnector(partition, propertyAssignments);
				case 12: return new ObjectFlowConnector(partition, propertyAssignments);
				case 13: return new ActorSwimLane(partition, propertyAssignments);
				case 14: return new TaskShape(partition, propertyAssignments);
				case 15: return new CommentBoxShape(partition, propertyAssignments);
				case 16: return new SyncBarShape(partition, propertyAssignments);
				case 17: return new ObjectShape(partition, propertyAssignments);
				case 18: return new MergeBranchShape(partition, propertyAssignments);
				case 19: return new EndShape(partition, propertyAssignments);
				case 20: return new StartShape(partition, propertyAssignments);
				default: return null;
			}
		}
		#endregion

		#region Relationship factory
		// Note: to avoid name clash with the reference to CreateElementLink in VS 9.0 alpha SDK
		// schemas, we still call it "CreateElementLink" (as opposed to "CreateRelationship").
		/// <summary>
		/// Creates and returns a relationship of the specified type.
		/// </summary>
		/// <param name="partition">Partition in which the relationship is to be created.</param>
		/// <param name="elementLinkType">Type of the relationship to create.</param>
		/// <param name="roleAssignments">Relationships that the relationship being created is to play.</param>
		/// <param name="propertyAssignments">Properties of the relationship.</param>
		/// <returns>The new relationship.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated code.")]
		public sealed override ElementLink CreateElementLink(Partition partition, System.Type elementLinkType, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
		{
			if (null == elementLinkType)
			{
				throw new ArgumentNullException("elementLinkType");
			}
			if (null == roleAssignments)
			{
				throw new ArgumentNullException("roleAssignments");
			}
			if (createElementLinkMap == null)
			{
				createElementLinkMap = new Dictionary<Type, int>(6);
				createElementLinkMap.Add(typeof(Flow), 0);
				createElementLinkMap.Add(typeof(FlowGraphHasComments), 1);
				createElementLinkMap.Add(typeof(FlowGraphHasActors), 2);
				createElementLinkMap.Add(typeof(CommentReferencesSubjects), 3);
				createElementLinkMap.Add(typeof(ObjectFlow), 4);
				createElementLinkMap.Add(typeof(ActorHasFlowElements), 5);
			}
			int index;
			if (!createElementLinkMap.TryGetValue(elementLinkType, out index))
			{
				string exceptionMessage = string.Format(CultureInfo.CurrentCulture, global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel.SingletonResourceManager.GetString("CannotCreateUnknownElementWithName"), elementLinkType.Name);
				throw new System.ArgumentException(exceptionMessage, "elementLinkType");
			}
			switch (index)
			{
				case 0: return new Flow(partition, roleAssignments, propertyAssignments);
				case 1: return new FlowGraphHasComments(partition, roleAssignments, propertyAssignments);
				case 2: return new FlowGraphHasActors(partition, roleAssignments, propertyAssignments);
				case 3: return new CommentReferencesSubjects(partition, roleAssignments, propertyAssignments);
				case 4: return new ObjectFlow(partition, roleAssignments, propertyAssignments);
				case 5: return new ActorHasFlowElements(partition, roleAssignments, propertyAssignments);
				default: return null;
			}
		}
		#endregion

		#region Resource manager (partial to allow extension)
		/// <summary>
		/// Base name of the resources holding the non-metadata strings of the domain model.
		/// </summary>
		public const string ResourceBaseName = "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx";

		/// <summary>
		/// Returns a resource manager for the non-metadata strings created in the Domain-Specific
		/// Language (DSL) when the DSL was compiled.
		/// </summary>
		public override global::System.Resources.ResourceManager ResourceManager
		{
			[DebuggerStepThrough()]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
			get
			{
				return global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel.SingletonResourceManager;
			}
		}
		/// <summary>
		/// A singleton resource manager instance.
		/// </summary>
		public static global::System.Resources.ResourceManager SingletonResourceManager
		{
			[DebuggerStepThrough()]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
			get
			{
				if ((global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel.resourceManager == null))
				{
					global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel.resourceManager = new global::System.Resources.ResourceManager("dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel).Assembly);
				}
				return global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel.resourceManager;
			}
		}
		#endregion

		#region Copy/remove closures
		/// <summary>
		/// Returns a callback filter. This is used when determining the elements that will be copied
		/// or deleted when copying or deleting from the domain model using a tool.
		/// </summary>
		/// <param name="type">Type of closure required.</param>
		/// <param name="rootElements">Elements that are being copied/deleted.</param>
		/// <returns>Filter, defined in ActivityCopyClosure.cs for copying or
		/// ActivityDeleteClosure.cs for deleting.</returns>
		public override IElementVisitorFilter GetClosureFilter(ClosureType type, ICollection<ModelElement> rootElements)
		{
			switch (type)
			{
				case ClosureType.CopyClosure:
					return CopyClosure;
				case ClosureType.DeleteClosure:
					return DeleteClosure;
			}
			return base.GetClosureFilter(type, rootElements);
		}
		/// <summary>
		/// Used to calculate what needs to be copied when copying elements in the domain model
		/// using a tool.
		/// </summary>
		private static IElementVisitorFilter CopyClosure
		{
			get
			{
				if (ActivityDomainModel.copyClosure == null)
				{
					ChainingElementVisitorFilter filter = new ChainingElementVisitorFilter();
					filter.AddFilter(new ActivityCopyClosure());
					filter.AddFilter(new global::Microsoft.VisualStudio.Modeling.CoreCopyClosure());
					filter.AddFilter(new global::Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceCopyClosure());
					ActivityDomainModel.copyClosure = filter;
				}
				return ActivityDomainModel.copyClosure;
			}
		}
		/// <summary>
		/// Used to calculate what needs to be deleted when deleting elements in the domain model
		/// using a tool.
		/// </summary>
		private static IElementVisitorFilter DeleteClosure
		{
			get
			{
				if (ActivityDomainModel.removeClosure == null)
				{
					ChainingElementVisitorFilter filter = new ChainingElementVisitorFilter();
					filter.AddFilter(new ActivityDeleteClosure());
					filter.AddFilter(new global::Microsoft.VisualStudio.Modeling.CoreDeleteClosure());
					filter.AddFilter(new global::Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDeleteClosure());
					ActivityDomainModel.removeClosure = filter;
				}
				return ActivityDomainModel.removeClosure;
			}
		}
		#endregion

		#region Serialization helpers (Move to partial class if you want to customize)
		/// <summary>
		/// Helper method for instantiating the code that handles deserialization related tasks.
		/// </summary>
		/// <param name="store">Context.</param>
		private void InitializeSerialization(Store store)
		{
			ActivitySerializationHelper.Instance.InitializeSerialization(store);
		}
		#endregion

		#region Diagram rule helpers
		/// <summary>
		/// Enables the diagram fixup rule that keeps the presentation in sync with the underlying data.
		/// This rule, when enabled, listens for changes in the underlying model (such as an element being
		/// renamed), finds the presentation element for that object, and tells it to update itself.
		/// </summary>
		/// <param name="store">Store to enable the fixup rule in.</param>
		/// <remarks> Note that the diagram fixup rule catches changes that happen in all models. Care should be taken
		/// when enabling/disabling this rule as it may produce unexpected results if disabled for more then one model.
		/// </remarks>
		public static void EnableDiagramRules(Store store)
		{
			if (store == null)
			{
				throw new global::System.ArgumentNullException(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel.SingletonResourceManager.GetString("CannotGetStore"));
			}
			RuleManager ruleManager = store.RuleManager;
			ruleManager.EnableRule(typeof(global::dorbevo.Modelling.ActivityDiagram.FixUpDiagram));
			ruleManager.EnableRule(typeof(global::dorbevo.Modelling.ActivityDiagram.DecoratorPropertyChanged));
			ruleManager.EnableRule(typeof(global::dorbevo.Modelling.ActivityDiagram.ConnectorRolePlayerChanged));
		}

		/// <summary>
		/// Disables the diagram rule that keeps the presentation in sync with the underlying data.
		/// This rule, when enabled, listens for changes in the underlying model (such as an element being
		/// renamed), finds the presentation element for that object, and tells it to update itself.
		/// </summary>
		/// <param name="store">Store to enable the fixup rule in.</param>
		/// <remarks> Note that the diagram fixup rule catches changes that happen in all models. Care should be taken
		/// when enabling/disabling this rule as it may produce unexpected results if disabled for more then one model.
		/// </remarks>
		public static void DisableDiagramRules(Store store)
		{
			if (store == null)
			{
				throw new global::System.ArgumentNullException(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel.SingletonResourceManager.GetString("CannotGetStore"));
			}
			RuleManager ruleManager = store.RuleManager;
			ruleManager.DisableRule(typeof(global::dorbevo.Modelling.ActivityDiagram.FixUpDiagram));
			ruleManager.DisableRule(typeof(global::dorbevo.Modelling.ActivityDiagram.DecoratorPropertyChanged));
			ruleManager.DisableRule(typeof(global::dorbevo.Modelling.ActivityDiagram.ConnectorRolePlayerChanged));
		}

		#endregion

		#region Static fields

		#region ModelElement factory
		private static Dictionary<Type, int> createElementMap;
		#endregion
		#region Relationship factory
		// Note: to avoid name clash with the reference to CreateElementLink in VS 9.0 alpha SDK
		// schemas, we still call it "CreateElementLink" (as opposed to "CreateRelationship").
		private static Dictionary<Type, int> createElementLinkMap;
		#endregion

		#region Resource manager
		private static global::System.Resources.ResourceManager resourceManager;
		#endregion

		#region Copy/remove closures
		private static IElementVisitorFilter copyClosure;
		private static IElementVisitorFilter removeClosure;
		#endregion

		#endregion
	}
	#endregion

}
