using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// This class initializes a new StateDiagramsDomainModel instance.
	/// </summary>
	[DescriptionResource("dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	[DomainObjectId("ca29a5c1-b167-4443-b2c7-042a3b162fe8")]
	[DisplayNameResource("dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[DependsOnDomainModel(typeof(global::Microsoft.VisualStudio.Modeling.CoreDomainModel))]
	[DependsOnDomainModel(typeof(global::Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDomainModel))]
	public class StateDiagramsDomainModel : DomainModel
	{
		/// <summary>
		/// Name of the resources holding the domain model texts.
		/// </summary>
		public const string ResourceBaseName = "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx";

		/// <summary>
		/// Namespace of the state diagram files, of their schema and of the extensions' metadata.
		/// </summary>
		public const string DslNamespace = "http://www.dorbevo-engineering.de/modelling/dsl/stateDiagrams";
		public const string SchemaNamespace = DslNamespace;
		public const string StateDiagramsExtensionMetadataFilter = "dsl=" + DslNamespace;

		#region Constructor, domain model Id
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="store">Store where domain model is to reside.</param>
		public StateDiagramsDomainModel(Store store)
			: base(store, DomainModelId)
		{
			// Serialization is set up for the store as soon as the model is constructed, so a
			// store that contains this model can load and save its files.
			InitializeSerialization(store);
		}

		/// <summary>
		/// Sets up serialization for the given store.
		/// </summary>
		/// <param name="store">Store where domain model is to reside.</param>
		private void InitializeSerialization(Store store)
		{
			StateDiagramsSerializationHelper.Instance.InitializeSerialization(store);
		}

		/// <summary>
		/// Domain Model Id.
		/// </summary>
		public static readonly Guid DomainModelId = new Guid(0xca29a5c1, 0xb167, 0x4443, 0xb2, 0xc7, 0x04, 0x2a, 0x3b, 0x16, 0x2f, 0xe8);
		#endregion

		#region Domain model reflection

		#region Code generation static var
		private static Dictionary<Type, int> createElementMap;
		private static Dictionary<Type, int> createElementLinkMap;
		#endregion // Code generation static var

		#region Domain model reflection overrideables
		/// <summary>
		/// Gets the list of generated domain classes and domain relationships supported by this domain model.
		/// </summary>
		/// <returns>An array of <see cref="T:System.Type"/> objects.</returns>
		protected sealed override System.Type[] GetGeneratedDomainModelTypes()
		{
			// The order of this list does not need to match the integers used in CreateElement.
			// Abstract classes and rule classes appear here, but only classes that can be created
			// appear in the creation map.
			return new Type[]
			{
				typeof(NamedElement),
				typeof(StateGraph),
				typeof(FlowElement),
				typeof(State),
				typeof(StartPoint),
				typeof(EndPoint),
				typeof(Synchronization),
				typeof(Comment),
				typeof(ConditionState),
				typeof(Flow),
				typeof(StateGraphHasComments),
				typeof(CommentReferencesSubjects),
				typeof(StateGraphHasFlowElements),
				typeof(StateContainsFlowElements),
				typeof(StateDiagram),
				typeof(CommentConnector),
				typeof(FlowConnector),
				typeof(StateShape),
				typeof(CommentBoxShape),
				typeof(SyncBarShape),
				typeof(AbstractGeometryShape),
				typeof(EndShape),
				typeof(StartShape),
				typeof(AbstractImageShape),
				typeof(ConditionStateShape),
				typeof(FixUpDiagram),
				typeof(DecoratorPropertyChanged),
				typeof(ConnectorRolePlayerChanged),
			};
		}
		/// <summary>
		/// Gets the list of properties supported by this domain model.
		/// </summary>
		/// <returns>An array of <see cref="T:Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo"/> objects.</returns>
		protected sealed override DomainMemberInfo[] GetGeneratedDomainProperties()
		{
			// Every entry pairs a property name with its id and value handler. The FillColor entry
			// is registered on StateShape, but its id and handler come from StateShapeBase.
			return new DomainMemberInfo[]
			{
				new DomainMemberInfo(typeof(NamedElement), "Name", NamedElement.NameDomainPropertyId, typeof(NamedElement.NamePropertyHandler)),
				new DomainMemberInfo(typeof(NamedElement), "Description", NamedElement.DescriptionDomainPropertyId, typeof(NamedElement.DescriptionPropertyHandler)),
				new DomainMemberInfo(typeof(StateGraph), "TargetClass", StateGraph.TargetClassDomainPropertyId, typeof(StateGraph.TargetClassPropertyHandler)),
				new DomainMemberInfo(typeof(State), "Sort", State.SortDomainPropertyId, typeof(State.SortPropertyHandler)),
				new DomainMemberInfo(typeof(State), "EntryAction", State.EntryActionDomainPropertyId, typeof(State.EntryActionPropertyHandler)),
				new DomainMemberInfo(typeof(State), "ExitAction", State.ExitActionDomainPropertyId, typeof(State.ExitActionPropertyHandler)),
				new DomainMemberInfo(typeof(State), "HasEntryAction", State.HasEntryActionDomainPropertyId, typeof(State.HasEntryActionPropertyHandler)),
				new DomainMemberInfo(typeof(State), "HasExitAction", State.HasExitActionDomainPropertyId, typeof(State.HasExitActionPropertyHandler)),
				new DomainMemberInfo(typeof(State), "EntryActionLabel", State.EntryActionLabelDomainPropertyId, typeof(State.EntryActionLabelPropertyHandler)),
				new DomainMemberInfo(typeof(State), "ExitActionLabel", State.ExitActionLabelDomainPropertyId, typeof(State.ExitActionLabelPropertyHandler)),
				new DomainMemberInfo(typeof(Comment), "Text", Comment.TextDomainPropertyId, typeof(Comment.TextPropertyHandler)),
				new DomainMemberInfo(typeof(Flow), "Guard", Flow.GuardDomainPropertyId, typeof(Flow.GuardPropertyHandler)),
				new DomainMemberInfo(typeof(Flow), "Effect", Flow.EffectDomainPropertyId, typeof(Flow.EffectPropertyHandler)),
				new DomainMemberInfo(typeof(Flow), "HasEventOrGuard", Flow.HasEventOrGuardDomainPropertyId, typeof(Flow.HasEventOrGuardPropertyHandler)),
				new DomainMemberInfo(typeof(Flow), "HasEffect", Flow.HasEffectDomainPropertyId, typeof(Flow.HasEffectPropertyHandler)),
				new DomainMemberInfo(typeof(Flow), "EventAndGuardLabel", Flow.EventAndGuardLabelDomainPropertyId, typeof(Flow.EventAndGuardLabelPropertyHandler)),
				new DomainMemberInfo(typeof(Flow), "EffectLabel", Flow.EffectLabelDomainPropertyId, typeof(Flow.EffectLabelPropertyHandler)),
				new DomainMemberInfo(typeof(Flow), "EventGuardEffectLabel", Flow.EventGuardEffectLabelDomainPropertyId, typeof(Flow.EventGuardEffectLabelPropertyHandler)),
				new DomainMemberInfo(typeof(StateShape), "FillColor", StateShapeBase.FillColorDomainPropertyId, typeof(StateShapeBase.FillColorPropertyHandler)),
			};
		}
		/// <summary>
		/// Gets the list of relationship roles supported by this domain model.
		/// </summary>
		/// <returns>An array of <see cref="T:Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo"/> objects.</returns>
		protected sealed override DomainRolePlayerInfo[] GetGeneratedDomainRoles()
		{
			// Each relationship is listed once for each of its two roles. Flow uses the roles From
			// and To, while the other relationships use the names of the classes that play each
			// role.
			return new DomainRolePlayerInfo[]
			{
				new DomainRolePlayerInfo(typeof(Flow), "FlowFrom", Flow.FlowFromDomainRoleId),
				new DomainRolePlayerInfo(typeof(Flow), "FlowTo", Flow.FlowToDomainRoleId),
				new DomainRolePlayerInfo(typeof(StateGraphHasComments), "StateGraph", StateGraphHasComments.StateGraphDomainRoleId),
				new DomainRolePlayerInfo(typeof(StateGraphHasComments), "Comment", StateGraphHasComments.CommentDomainRoleId),
				new DomainRolePlayerInfo(typeof(CommentReferencesSubjects), "Comment", CommentReferencesSubjects.CommentDomainRoleId),
				new DomainRolePlayerInfo(typeof(CommentReferencesSubjects), "Subject", CommentReferencesSubjects.SubjectDomainRoleId),
				new DomainRolePlayerInfo(typeof(StateGraphHasFlowElements), "StateGraph", StateGraphHasFlowElements.StateGraphDomainRoleId),
				new DomainRolePlayerInfo(typeof(StateGraphHasFlowElements), "FlowElement", StateGraphHasFlowElements.FlowElementDomainRoleId),
				new DomainRolePlayerInfo(typeof(StateContainsFlowElements), "State", StateContainsFlowElements.StateDomainRoleId),
				new DomainRolePlayerInfo(typeof(StateContainsFlowElements), "FlowElement", StateContainsFlowElements.FlowElementDomainRoleId),
			};
		}

		/// <summary>
		/// This method maps an element class to an internal integer and call an internal create method.
		/// </summary>
		/// <param name="partition">The Partition in which to create the element.</param>
		/// <param name="elementType">The class of the element.</param>
		/// <param name="propertyAssignments">The set of properties to set after construction, but prior to local rules firing.</param>
		/// <returns>ModelElement</returns>
		public sealed override global::Microsoft.VisualStudio.Modeling.ModelElement CreateElement(global::Microsoft.VisualStudio.Modeling.Partition partition, global::System.Type elementType, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
		{
			if (elementType == null)
			{
				throw new global::System.ArgumentNullException("elementType");
			}
			// The map is built once, on the first call, and then shared by every instance and
			// store because it is static. Each type's integer must match its case in the switch
			// below. A type added to the map without a matching case falls through to the null
			// return.
			if (createElementMap == null)
			{
				createElementMap = new Dictionary<Type, int>(20);
				createElementMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.StateGraph), 0);
				createElementMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.State), 1);
				createElementMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.StartPoint), 2);
				createElementMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.EndPoint), 3);
				createElementMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.Synchronization), 4);
				createElementMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.Comment), 5);
				createElementMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.ConditionState), 6);
				createElementMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagram), 7);
				createElementMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.CommentConnector), 8);
				createElementMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.FlowConnector), 9);
				createElementMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.StateShape), 10);
				createElementMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.CommentBoxShape), 11);
				createElementMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.SyncBarShape), 12);
				createElementMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.EndShape), 13);
				createElementMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.StartShape), 14);
				createElementMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.ConditionStateShape), 15);
			}
			int typeId;
			// The lookup needs the exact type. A subclass of a mapped class is not found and is
			// rejected, even if its base is listed.
			if (!createElementMap.TryGetValue(elementType, out typeId))
			{
				// The message is formatted with the current culture and names only the short type
				// name. The resource string is expected to hold a {0} placeholder for that name.
				string message = string.Format(global::System.Globalization.CultureInfo.CurrentCulture, global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel.SingletonResourceManager.GetString("UnknownTypeInModel"), elementType.Name);
				throw new global::System.ArgumentException(message, "elementType");
			}
			// The integer only picks a constructor. Every constructor gets the same partition and
			// property assignments, so those values are set before local rules fire on the new
			// element.
			switch (typeId)
			{
				case 0:
					return new global::dorbevo.Modelling.StateDiagrams.StateGraph(partition, propertyAssignments);
				case 1:
					return new global::dorbevo.Modelling.StateDiagrams.State(partition, propertyAssignments);
				case 2:
					return new global::dorbevo.Modelling.StateDiagrams.StartPoint(partition, propertyAssignments);
				case 3:
					return new global::dorbevo.Modelling.StateDiagrams.EndPoint(partition, propertyAssignments);
				case 4:
					return new global::dorbevo.Modelling.StateDiagrams.Synchronization(partition, propertyAssignments);
				case 5:
					return new global::dorbevo.Modelling.StateDiagrams.Comment(partition, propertyAssignments);
				case 6:
					return new global::dorbevo.Modelling.StateDiagrams.ConditionState(partition, propertyAssignments);
				case 7:
					return new global::dorbevo.Modelling.StateDiagrams.StateDiagram(partition, propertyAssignments);
				case 8:
					return new global::dorbevo.Modelling.StateDiagrams.CommentConnector(partition, propertyAssignments);
				case 9:
					return new global::dorbevo.Modelling.StateDiagrams.FlowConnector(partition, propertyAssignments);
				case 10:
					return new global::dorbevo.Modelling.StateDiagrams.StateShape(partition, propertyAssignments);
				case 11:
					return new global::dorbevo.Modelling.StateDiagrams.CommentBoxShape(partition, propertyAssignments);
				case 12:
					return new global::dorbevo.Modelling.StateDiagrams.SyncBarShape(partition, propertyAssignments);
				case 13:
					return new global::dorbevo.Modelling.StateDiagrams.EndShape(partition, propertyAssignments);
				case 14:
					return new global::dorbevo.Modelling.StateDiagrams.StartShape(partition, propertyAssignments);
				case 15:
					return new global::dorbevo.Modelling.StateDiagrams.ConditionStateShape(partition, propertyAssignments);
			}
			// This is reached only when the map holds an id that has no case. Types missing from
			// the map have already thrown above.
			return null;
		}
		/// <summary>
		/// This method maps an element link class to an internal integer and call an internal create method.
		/// </summary>
		/// <param name="partition">Partition in which to create the element link.</param>
		/// <param name="elementLinkType">Type of the element link.</param>
		/// <param name="roleAssignments">Set of domain roles played
		/// by the newly created element link..</param>
		/// <param name="propertyAssignments">The properties to set after construction, but prior to local rules firing.</param>
		/// <returns>ElementLink</returns>
		public sealed override global::Microsoft.VisualStudio.Modeling.ElementLink CreateElementLink(global::Microsoft.VisualStudio.Modeling.Partition partition, global::System.Type elementLinkType, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
		{
			if (elementLinkType == null)
			{
				throw new global::System.ArgumentNullException("elementLinkType");
			}
			if (roleAssignments == null)
			{
				throw new ArgumentNullException("roleAssignments");
			}
			// The link map works like the element map: it is static, filled on first use, and each
			// id must match its case in the switch. The capacity of 5 matches the five
			// relationship types listed.
			if (createElementLinkMap == null)
			{
				createElementLinkMap = new Dictionary<Type, int>(5);
				createElementLinkMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.Flow), 0);
				createElementLinkMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments), 1);
				createElementLinkMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects), 2);
				createElementLinkMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements), 3);
				createElementLinkMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.StateContainsFlowElements), 4);
			}
			int typeId;
			// Only the five relationship classes of this model can be created here. Any other link
			// type, including one from a model this one depends on, is rejected with the localized
			// "UnknownTypeInModel" message.
			if (!createElementLinkMap.TryGetValue(elementLinkType, out typeId))
			{
				string message = string.Format(global::System.Globalization.CultureInfo.CurrentCulture, global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel.SingletonResourceManager.GetString("UnknownTypeInModel"), elementLinkType.Name);
				throw new global::System.ArgumentException(message, "elementLinkType");
			}
			switch (typeId)
			{
				case 0:
					return new global::dorbevo.Modelling.StateDiagrams.Flow(partition, roleAssignments, propertyAssignments);
				case 1:
					return new global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments(partition, roleAssignments, propertyAssignments);
				case 2:
					return new global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects(partition, roleAssignments, propertyAssignments);
				case 3:
					return new global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements(partition, roleAssignments, propertyAssignments);
				case 4:
					return new global::dorbevo.Modelling.StateDiagrams.StateContainsFlowElements(partition, roleAssignments, propertyAssignments);
			}
			// This is reached only for a mapped id that has no case. Unmapped link types have
			// already thrown an ArgumentException.
			return null;
		}
		/// <summary>
		/// ResourceManager property override - returns the resource manager of this domain model.
		/// </summary>
		public override global::System.Resources.ResourceManager ResourceManager
		{
			[DebuggerStepThrough]
			get
			{
				return StateDiagramsDomainModel.SingletonResourceManager;
			}
		}

		/// <summary>
		/// A resource manager for this domain model.
		/// </summary>
		public static System.Resources.ResourceManager SingletonResourceManager
		{
			[DebuggerStepThrough]
			get
			{
				// The resource manager is created on the first read and then reused. It reads the
				// same resource base name as ResourceBaseName, from this model's assembly.
				if (global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel.resourceManager == null)
				{
					global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel.resourceManager = new global::System.Resources.ResourceManager("dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel).Assembly);
				}
				return global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel.resourceManager;
			}
		}

		private static System.Resources.ResourceManager resourceManager;
		/// <summary>
		/// Return an appropriate filter callback for the specified traversal type.
		/// </summary>
		/// <param name="type">One of the ClosureType enum values.</param>
		/// <param name="rootElements">The initial set of model elements used to determine
		/// the traversal closure, or <see langword="null"/> to return the static filter callback.</param>
		/// <returns>An <see cref="IElementVisitorFilter"/> interface to the given closure callback on the model.</returns>
		public override global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter GetClosureFilter(global::Microsoft.VisualStudio.Modeling.ClosureType type, global::System.Collections.Generic.ICollection<global::Microsoft.VisualStudio.Modeling.ModelElement> rootElements)
		{
			// Only copy and delete traversals get this model's own filters. Every other closure
			// type is left to the base class, with the given root elements passed on unchanged.
			switch (type)
			{
				case global::Microsoft.VisualStudio.Modeling.ClosureType.CopyClosure:
					return CopyClosure;
				case global::Microsoft.VisualStudio.Modeling.ClosureType.DeleteClosure:
					return DeleteClosure;
				default:
					return base.GetClosureFilter(type, rootElements);
			}
		}
		/// <summary>
		/// Traversal callback filter delegate for copy closures.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter CopyClosure
		{
			get
			{
				// The chain is built once, cached in a static field, and returned again for every
				// store and every call.
				if (global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel.copyClosure == null)
				{
					// Filters are added in order: this model's own copy rules first, then the core
					// model rules, then the design-surface rules. The chaining filter asks each of
					// them in that order, so the model's own rules are consulted before the shared
					// ones.
					global::Microsoft.VisualStudio.Modeling.ChainingElementVisitorFilter localCopyClosure = new global::Microsoft.VisualStudio.Modeling.ChainingElementVisitorFilter();
					localCopyClosure.AddFilter(new dorbevo.Modelling.StateDiagrams.StateDiagramsCopyClosure());
					localCopyClosure.AddFilter(new global::Microsoft.VisualStudio.Modeling.CoreCopyClosure());
					localCopyClosure.AddFilter(new global::Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceCopyClosure());
					global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel.copyClosure = localCopyClosure;
				}
				return global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel.copyClosure;
			}
		}

		private static global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter copyClosure;

		/// <summary>
		/// Traversal callback filter delegate for a delete closure.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter DeleteClosure
		{
			get
			{
				if (global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel.removeClosure == null)
				{
					// The delete chain follows the same order as the copy chain: this model's
					// rules, then the core rules, then the design-surface rules. Deleting an
					// element therefore follows the model's embedding rules as well as the rules
					// for shapes and connectors.
					global::Microsoft.VisualStudio.Modeling.ChainingElementVisitorFilter localRemoveClosure = new global::Microsoft.VisualStudio.Modeling.ChainingElementVisitorFilter();
					localRemoveClosure.AddFilter(new dorbevo.Modelling.StateDiagrams.StateDiagramsDeleteClosure());
					localRemoveClosure.AddFilter(new global::Microsoft.VisualStudio.Modeling.CoreDeleteClosure());
					localRemoveClosure.AddFilter(new global::Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDeleteClosure());
					global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel.removeClosure = localRemoveClosure;
				}
				return global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel.removeClosure;
			}
		}

		private static global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter removeClosure;
		/// <summary>
		/// Gets the list of custom domain classes.
		/// </summary>
		/// <returns>An array of additional <see cref="T:System.Type"/> objects representing the root of an object-oriented domain class hierarchy.</returns>
		protected override Type[] GetCustomDomainModelTypes()
		{
			List<Type> classes = new List<Type>();
			// These rule classes are not among the generated types. Listing them here registers
			// them with the store, so the rule manager knows about them and can fire them.
			classes.Add(typeof(global::dorbevo.Modelling.StateDiagrams.StateShapeChangesRule));
			classes.Add(typeof(global::dorbevo.Modelling.StateDiagrams.StateShapeInlineChangesRule));
			return classes.ToArray();
		}
		#endregion

		#region Rule helper methods
		/// <summary>
		/// Helper method to enable rule handling for diagram fixup and decorator notification.
		/// Called by the serialization helper.
		/// </summary>
		/// <param name="store">The Store reference</param>
		public static void EnableDiagramRules(Store store)
		{
			// Both rule helpers throw at once on a null store rather than failing later when they
			// read its rule manager.
			if (store == null) { throw new ArgumentNullException("store"); }
			RuleManager ruleManager = store.RuleManager;
			// These three rules keep shapes, decorators and connectors in step with model changes.
			// The serialization helper turns them on around loading, and they stay on until
			// DisableDiagramRules turns them off again.
			ruleManager.EnableRule(typeof(FixUpDiagram));
			ruleManager.EnableRule(typeof(DecoratorPropertyChanged));
			ruleManager.EnableRule(typeof(ConnectorRolePlayerChanged));
		}
		/// <summary>
		/// Helper method to disable rule handling for diagram fixup and decorator notification.
		/// Called by the serialization helper.
		/// </summary>
		/// <param name="store">The Store reference</param>
		public static void DisableDiagramRules(Store store)
		{
			if (store == null) { throw new ArgumentNullException("store"); }
			RuleManager ruleManager = store.RuleManager;
			// Disabling the same three rules stops the diagram from being fixed up or redrawn in
			// response to changes. Each rule disabled here is one that EnableDiagramRules turns
			// back on, so the two methods must always list the same types.
			ruleManager.DisableRule(typeof(FixUpDiagram));
			ruleManager.DisableRule(typeof(DecoratorPropertyChanged));
			ruleManager.DisableRule(typeof(ConnectorRolePlayerChanged));
		}
		#endregion
		#endregion
	}
}
