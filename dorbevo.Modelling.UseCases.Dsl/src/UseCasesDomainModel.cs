/*
 * Defines the use-case modelling language for a Visual Studio Modeling SDK store and registers it
 * with that store. The constructor passes the fixed model id to the base class and then sets up
 * the shared serialization helper for the same store. The type, property and role lists supply the
 * metadata for the model's classes, relationships, shapes and rules, and CreateElement turns a
 * requested class into a new instance. Static state (a type-to-index map, a resource manager and
 * two chained closure filters) is built on first use and then reused by every instance. Two static
 * helpers switch three diagram-sync rules on or off for a given store.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;
using System.Resources;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.UseCases
{

	/// <summary>
	/// DomainClass UseCasesDomainModel; Domain Specific Language for UseCase Modelling.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("f803474c-f049-4944-be8b-51186316a7c4")]
	[CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.UseCases.UseCasesDomainModel.Description", typeof(UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.UseCases.UseCasesDomainModel.DisplayName", typeof(UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DependsOnDomainModelAttribute(typeof(Microsoft.VisualStudio.Modeling.CoreDomainModel))]
	[Microsoft.VisualStudio.Modeling.DependsOnDomainModelAttribute(typeof(Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDomainModel))]
	public partial class UseCasesDomainModel : DomainModel
	{
		#region Constructor, domain model Id
		/// <summary>
		/// UseCasesDomainModel domain model Id.
		/// DomainModel Id: F803474C-F049-4944-BE8B-51186316A7C4
		/// </summary>
		public static readonly System.Guid DomainModelId = new System.Guid(0xf803474c, 0xf049, 0x4944, 0xbe, 0x8b, 0x51, 0x18, 0x63, 0x16, 0xa7, 0xc4);

		/// <summary>
		/// Constructor
		/// </summary>
		[DebuggerStepThrough]
		public UseCasesDomainModel(Microsoft.VisualStudio.Modeling.Store store)
			: base(store, DomainModelId)
		{
			// Runs after the base constructor has received the store and id, so the serialization
			// helper is set up with the same store on every construction of this model.
			InitializeSerialization(store);
		}
		#endregion

		#region Domain model reflection
		
		/// <summary>
		/// Gets a list of types generated from domain model.
		/// </summary>
		/// <returns>List of types.</returns>
		protected sealed override System.Type[] GetGeneratedDomainModelTypes()
		{
			// The array mixes four kinds of class: model elements, relationships, the diagram with
			// its shapes and connectors, and three rule types. The last three entries are the same
			// rule types that EnableDiagramRules and DisableDiagramRules switch, so they are
			// registered alongside the model classes. A new class added to the language would need
			// an entry here.
			return new System.Type[]
			{
				typeof(global::dorbevo.Modelling.UseCases.NamedElement),
				typeof(global::dorbevo.Modelling.UseCases.UseCaseModel),
				typeof(global::dorbevo.Modelling.UseCases.UseCaseElement),
				typeof(global::dorbevo.Modelling.UseCases.UseCase),
				typeof(global::dorbevo.Modelling.UseCases.Actor),
				typeof(global::dorbevo.Modelling.UseCases.Comment),
				typeof(global::dorbevo.Modelling.UseCases.CommentedElement),
				typeof(global::dorbevo.Modelling.UseCases.ModelHasElements),
				typeof(global::dorbevo.Modelling.UseCases.Generalization),
				typeof(global::dorbevo.Modelling.UseCases.Extend),
				typeof(global::dorbevo.Modelling.UseCases.Include),
				typeof(global::dorbevo.Modelling.UseCases.Association),
				typeof(global::dorbevo.Modelling.UseCases.ModelHasComments),
				typeof(global::dorbevo.Modelling.UseCases.CommentSubjects),
				typeof(global::dorbevo.Modelling.UseCases.UseCaseDiagram),
				typeof(global::dorbevo.Modelling.UseCases.CommentConnector),
				typeof(global::dorbevo.Modelling.UseCases.AssociationConnector),
				typeof(global::dorbevo.Modelling.UseCases.ExtendLink),
				typeof(global::dorbevo.Modelling.UseCases.IncludeLink),
				typeof(global::dorbevo.Modelling.UseCases.GeneralizationLink),
				typeof(global::dorbevo.Modelling.UseCases.CommentBoxShape),
				typeof(global::dorbevo.Modelling.UseCases.UseCaseShape),
				typeof(global::dorbevo.Modelling.UseCases.ActorShape),
				typeof(global::dorbevo.Modelling.UseCases.FixUpDiagram),
				typeof(global::dorbevo.Modelling.UseCases.DecoratorPropertyChanged),
				typeof(global::dorbevo.Modelling.UseCases.ConnectorRolePlayerChanged),
			};
		}
		
		/// <summary>
		/// Gets a list of properties generated from domain model.
		/// </summary>
		/// <returns>List of properties.</returns>
		protected sealed override DomainModel.DomainMemberInfo[] GetGeneratedDomainProperties()
		{
			// The capacity of 8 matches the eight Add calls below. Each entry pairs the class that
			// declares the property, its name, its id and its handler type. Name and Description
			// are listed once on NamedElement rather than repeated for every class that derives
			// from it.
			global::System.Collections.Generic.List<global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo> domainMemberInfos = new global::System.Collections.Generic.List<global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo>(8);
			domainMemberInfos.Add(new DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.UseCases.NamedElement), "Name", NamedElement.NameDomainPropertyId, typeof(NamedElement.NamePropertyHandler)));
			domainMemberInfos.Add(new DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.UseCases.NamedElement), "Description", NamedElement.DescriptionDomainPropertyId, typeof(NamedElement.DescriptionPropertyHandler)));
			domainMemberInfos.Add(new DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.UseCases.UseCaseElement), "Kind", global::dorbevo.Modelling.UseCases.UseCaseElement.KindDomainPropertyId, typeof(global::dorbevo.Modelling.UseCases.UseCaseElement.KindPropertyHandler)));
			domainMemberInfos.Add(new DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.UseCases.UseCase), "Precondition", global::dorbevo.Modelling.UseCases.UseCase.PreconditionDomainPropertyId, typeof(global::dorbevo.Modelling.UseCases.UseCase.PreconditionPropertyHandler)));
			domainMemberInfos.Add(new DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.UseCases.UseCase), "PostCondition", global::dorbevo.Modelling.UseCases.UseCase.PostConditionDomainPropertyId, typeof(global::dorbevo.Modelling.UseCases.UseCase.PostConditionPropertyHandler)));
			domainMemberInfos.Add(new DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.UseCases.Extend), "ExtensionPoint", global::dorbevo.Modelling.UseCases.Extend.ExtensionPointDomainPropertyId, typeof(global::dorbevo.Modelling.UseCases.Extend.ExtensionPointPropertyHandler)));
			domainMemberInfos.Add(new DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.UseCases.Association), "SourceMultiplicity", global::dorbevo.Modelling.UseCases.Association.SourceMultiplicityDomainPropertyId, typeof(global::dorbevo.Modelling.UseCases.Association.SourceMultiplicityPropertyHandler)));
			domainMemberInfos.Add(new DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.UseCases.Association), "TargetMultiplicity", global::dorbevo.Modelling.UseCases.Association.TargetMultiplicityDomainPropertyId, typeof(global::dorbevo.Modelling.UseCases.Association.TargetMultiplicityPropertyHandler)));
			return domainMemberInfos.ToArray();
		}
		
		/// <summary>
		/// Gets a list of roles generated from domain model.
		/// </summary>
		/// <returns>List of roles.</returns>
		protected sealed override DomainModel.DomainRolePlayerInfo[] GetGeneratedDomainRoles()
		{
			// The capacity of 14 matches the entries below: two roles for each of seven
			// relationships. Role names such as "UseCaseModel" and "Comment" occur in more than
			// one relationship and are told apart by the relationship type in the first argument.
			global::System.Collections.Generic.List<global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo> domainRolePlayerInfos = new global::System.Collections.Generic.List<global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo>(14);
			domainRolePlayerInfos.Add(new DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.UseCases.ModelHasElements), "UseCaseModel", global::dorbevo.Modelling.UseCases.ModelHasElements.UseCaseModelDomainRoleId));
			domainRolePlayerInfos.Add(new DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.UseCases.ModelHasElements), "UseCaseElement", global::dorbevo.Modelling.UseCases.ModelHasElements.UseCaseElementDomainRoleId));
			domainRolePlayerInfos.Add(new DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.UseCases.Generalization), "Subtype", global::dorbevo.Modelling.UseCases.Generalization.SubtypeDomainRoleId));
			domainRolePlayerInfos.Add(new DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.UseCases.Generalization), "SuperType", global::dorbevo.Modelling.UseCases.Generalization.SuperTypeDomainRoleId));
			domainRolePlayerInfos.Add(new DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.UseCases.Extend), "Extending", global::dorbevo.Modelling.UseCases.Extend.ExtendingDomainRoleId));
			domainRolePlayerInfos.Add(new DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.UseCases.Extend), "Extended", global::dorbevo.Modelling.UseCases.Extend.ExtendedDomainRoleId));
			domainRolePlayerInfos.Add(new DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.UseCases.Include), "Including", global::dorbevo.Modelling.UseCases.Include.IncludingDomainRoleId));
			domainRolePlayerInfos.Add(new DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.UseCases.Include), "Included", global::dorbevo.Modelling.UseCases.Include.IncludedDomainRoleId));
			domainRolePlayerInfos.Add(new DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.UseCases.Association), "AssociationFrom", global::dorbevo.Modelling.UseCases.Association.AssociationFromDomainRoleId));
			domainRolePlayerInfos.Add(new DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.UseCases.Association), "AssociationTo", global::dorbevo.Modelling.UseCases.Association.AssociationToDomainRoleId));
			domainRolePlayerInfos.Add(new DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.UseCases.ModelHasComments), "UseCaseModel", global::dorbevo.Modelling.UseCases.ModelHasComments.UseCaseModelDomainRoleId));
			domainRolePlayerInfos.Add(new DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.UseCases.ModelHasComments), "Comment", global::dorbevo.Modelling.UseCases.ModelHasComments.CommentDomainRoleId));
			domainRolePlayerInfos.Add(new DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.UseCases.CommentSubjects), "Comment", global::dorbevo.Modelling.UseCases.CommentSubjects.CommentDomainRoleId));
			domainRolePlayerInfos.Add(new DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.UseCases.CommentSubjects), "Subject", global::dorbevo.Modelling.UseCases.CommentSubjects.SubjectDomainRoleId));
			return domainRolePlayerInfos.ToArray();
		}
		#endregion

		/// <summary>
		/// Maps each class CreateElement can build to its case number in the switch. It stays null
		/// until the first call and is filled once, then kept for the rest of the process.
		/// </summary>
		private static Dictionary<Type, int> createElementMap;
		private static Dictionary<Type, int> createElementLinkMap;

		/// <summary>
		/// Creates an element of specified type.
		/// elementType must inherit from ModelElement.
		/// Actual requested type must be non abstract.
		/// If calling this method outside of deserialization
		/// fixup code, remember to add created element to
		/// parent model element or to store. 
		/// </summary>
		/// <param name="partition">Partition to create element on.</param>
		/// <param name="elementType">Type of element to create.</param>
		/// <param name="propertyAssignments">Property assignments to pass to constructor.</param>
		/// <returns>Created element.</returns>
		public sealed override global::Microsoft.VisualStudio.Modeling.ModelElement CreateElement(global::Microsoft.VisualStudio.Modeling.Partition partition, global::System.Type elementType, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
		{
			// Checked first so a null type fails with this parameter name instead of failing later
			// inside the dictionary lookup.
			if (elementType == null)
			{
				throw new ArgumentNullException("elementType");
			}
			
			// Filled only on the first call. It holds thirteen classes, indexed 0 through 12,
			// which leaves the capacity of 16 some spare room. Relationships and the base classes
			// NamedElement and UseCaseElement are not in the map, so asking for them gives the
			// unknown-type error below.
			if (createElementMap == null)
			{
				createElementMap = new Dictionary<Type, int>(16);
				createElementMap.Add(typeof(UseCaseModel), 0);
				createElementMap.Add(typeof(UseCase), 1);
				createElementMap.Add(typeof(Actor), 2);
				createElementMap.Add(typeof(Comment), 3);
				createElementMap.Add(typeof(UseCaseDiagram), 4);
				createElementMap.Add(typeof(CommentConnector), 5);
				createElementMap.Add(typeof(AssociationConnector), 6);
				createElementMap.Add(typeof(ExtendLink), 7);
				createElementMap.Add(typeof(IncludeLink), 8);
				createElementMap.Add(typeof(GeneralizationLink), 9);
				createElementMap.Add(typeof(CommentBoxShape), 10);
				createElementMap.Add(typeof(UseCaseShape), 11);
				createElementMap.Add(typeof(ActorShape), 12);
			}
			
			int classToCreate;
			// The lookup needs an exact type match. For example, typeof(Actor) finds 2 and reaches
			// the Actor case, while a class derived from Actor that is not in the map is rejected
			// even though it is an Actor.
			if (!createElementMap.TryGetValue(elementType, out classToCreate))
			{
				// The "UnknownType" resource string is formatted with the requested type's short
				// Name, using the current culture, to build the message of the ArgumentException.
				string exceptionMessage = string.Format(System.Globalization.CultureInfo.CurrentCulture, global::dorbevo.Modelling.UseCases.UseCasesDomainModel.SingletonResourceManager.GetString("UnknownType"), elementType.Name);
				throw new System.ArgumentException(exceptionMessage, @"elementType");
			}

			// Map values and case labels must stay in step. Adding a class means adding both a map
			// entry and a matching case, or the new index reaches the fallback below.
			switch (classToCreate)
			{
				case 0:
					return new global::dorbevo.Modelling.UseCases.UseCaseModel(partition, propertyAssignments);
				case 1:
					return new global::dorbevo.Modelling.UseCases.UseCase(partition, propertyAssignments);
				case 2:
					return new global::dorbevo.Modelling.UseCases.Actor(partition, propertyAssignments);
				case 3:
					return new global::dorbevo.Modelling.UseCases.Comment(partition, propertyAssignments);
				case 4:
					return new global::dorbevo.Modelling.UseCases.UseCaseDiagram(partition, propertyAssignments);
				case 5:
					return new global::dorbevo.Modelling.UseCases.CommentConnector(partition, propertyAssignments);
				case 6:
					return new global::dorbevo.Modelling.UseCases.AssociationConnector(partition, propertyAssignments);
				case 7:
					return new global::dorbevo.Modelling.UseCases.ExtendLink(partition, propertyAssignments);
				case 8:
					return new global::dorbevo.Modelling.UseCases.IncludeLink(partition, propertyAssignments);
				case 9:
					return new global::dorbevo.Modelling.UseCases.GeneralizationLink(partition, propertyAssignments);
				case 10:
					return new global::dorbevo.Modelling.UseCases.CommentBoxShape(partition, propertyAssignments);
				case 11:
					return new global::dorbevo.Modelling.UseCases.UseCaseShape(partition, propertyAssignments);
				case 12:
					return new global::dorbevo.Modelling.UseCases.ActorShape(partition, propertyAssignments);
			}
			// Returned only for an index that has no case. Every index the map holds, 0 through
			// 12, has one.
			return null;
		}

		#region ResourceManager property
		/// <summary>
		/// Backing field for SingletonResourceManager. It is null until that property is first read
		/// and then shared by all instances.
		/// </summary>
		private static global::System.Resources.ResourceManager resourceManager;

		/// <summary>
		/// ResourceManager for retrieving localized strings.
		/// </summary>
		public override global::System.Resources.ResourceManager ResourceManager
		{
			// Returns the static singleton, so every instance of this model reads strings through
			// the same manager. CreateElement's error message also uses it.
			[DebuggerStepThrough]
			get { return global::dorbevo.Modelling.UseCases.UseCasesDomainModel.SingletonResourceManager; }
		}
		
		/// <summary>
		/// The name of the ResourceManager base name for this domain model.
		/// </summary>
		public const string ResourceBaseName = "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx";
		
		/// <summary>
		/// Singleton ResourceManager property.
		/// </summary>
		public static global::System.Resources.ResourceManager SingletonResourceManager
		{
			[DebuggerStepThrough]
			get
			{
				// Created on first access and then returned unchanged on every later read.
				if(resourceManager == null)
				{
					// Uses the same base name as ResourceBaseName and as the description and
					// display-name attributes on the class. It loads from the assembly that holds
					// this class, so all of these must name a resource embedded there.
					resourceManager = new global::System.Resources.ResourceManager("dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx", global::System.Reflection.Assembly.GetAssembly(typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel)));
				}
				return resourceManager;
			}
		}
		#endregion

		#region Closures

		/// <summary>
		/// Copy and delete requests get the chained filters below. Every other closure type is
		/// passed on to the base implementation with the original root elements.
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter GetClosureFilter(global::Microsoft.VisualStudio.Modeling.ClosureType type, global::System.Collections.Generic.ICollection<global::Microsoft.VisualStudio.Modeling.ModelElement> rootElements)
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
	/// Static caches for the two chained filters, built lazily by the properties that follow.
	/// removeClosure backs DeleteClosure.
	/// </summary>
	private static IElementVisitorFilter copyClosure = null;
	private static IElementVisitorFilter removeClosure = null;
	
	private static IElementVisitorFilter CopyClosure
	{
		get
		{
				if (copyClosure == null)
				{
		            // Three filters are added in a fixed order: the use-case copy closure, the
		            // core copy closure, then the design-surface copy closure. The chain is stored
		            // in the static field only after all three are added.
		            ChainingElementVisitorFilter localCopyClosure = new ChainingElementVisitorFilter();
		            global::dorbevo.Modelling.UseCases.UseCasesCopyClosure localCopy = new global::dorbevo.Modelling.UseCases.UseCasesCopyClosure();
		            localCopyClosure.AddFilter(localCopy);
		            CoreCopyClosure copy = new CoreCopyClosure();
		            localCopyClosure.AddFilter(copy);
		            localCopyClosure.AddFilter(new global::Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceCopyClosure());
					copyClosure = localCopyClosure;
				}
				return copyClosure;
		}
	}

	private static IElementVisitorFilter DeleteClosure
	{
		get
		{
				if (removeClosure == null)
				{
		            // Built the same way as the copy chain: the use-case delete closure first,
		            // then the core delete closure, then the design-surface delete closure.
		            ChainingElementVisitorFilter localRemoveClosure = new ChainingElementVisitorFilter();
		            global::dorbevo.Modelling.UseCases.UseCasesDeleteClosure localRemove = new global::dorbevo.Modelling.UseCases.UseCasesDeleteClosure();
		            localRemoveClosure.AddFilter(localRemove);
		            CoreDeleteClosure remove = new CoreDeleteClosure();
		            localRemoveClosure.AddFilter(remove);
		            localRemoveClosure.AddFilter(new global::Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDeleteClosure());
					removeClosure = localRemoveClosure;
				}
				return removeClosure;
		}
	}
		#endregion
		#region Utility methods
        /// <summary>
        /// Enables decorator and connector rules to keep decorators and connectors in sync with underlying model
        /// </summary>
		public static void EnableDiagramRules(Store store)
		{
            // Checked before the store's RuleManager is read, so a null store fails with this
            // parameter name.
            if (store == null)
            {
                throw new ArgumentNullException("store");
            }

			RuleManager ruleManager = store.RuleManager;
			// The three rule types enabled here must match the three that DisableDiagramRules
			// turns off, or one rule could be left in the wrong state after a disable and enable
			// cycle.
			ruleManager.EnableRule(typeof(FixUpDiagram));
			ruleManager.EnableRule(typeof(DecoratorPropertyChanged));
			ruleManager.EnableRule(typeof(ConnectorRolePlayerChanged));
		}

		/// <summary>
		/// Disables decorator and connector rules. This should be done if there are e.g. a lot 
		/// of updates to elements and underlying class model is fixed up later.
		/// </summary>
		public static void DisableDiagramRules(Store store)
		{
            if (store == null)
            {
                throw new ArgumentNullException("store");
            }

			RuleManager ruleManager = store.RuleManager;
			// The change applies to the rule manager of the given store only. Callers pair this
			// with EnableDiagramRules on the same store once the bulk changes are complete.
			ruleManager.DisableRule(typeof(FixUpDiagram));
			ruleManager.DisableRule(typeof(DecoratorPropertyChanged));
			ruleManager.DisableRule(typeof(ConnectorRolePlayerChanged));
		}
		#endregion

        #region Serialization helper registration

        /// <summary>
        /// Initializes serialization helper.
        /// </summary>
        private void InitializeSerialization(Store store)
        {
            // Instance is shared across models, and each constructed model passes its own store to
            // the helper's InitializeSerialization.
            UseCasesSerializationHelper serializationHelper = UseCasesSerializationHelper.Instance;
            serializationHelper.InitializeSerialization(store);
        }
        #endregion

	}
}
