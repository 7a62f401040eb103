/*
 * Defines the domain model that registers this language's element, relationship, diagram and rule
 * types, its domain properties and its domain roles with the modeling Store, and builds new
 * elements by type. The constructor passes DomainModelId to the base DomainModel and then sets up
 * serialization for the same store. CreateElement, SingletonResourceManager, CopyClosure and
 * DeleteClosure each build a static object on first use and cache it, so every instance of the
 * model shares one type map, one ResourceManager and one filter chain per closure kind.
 * EnableDiagramRules and DisableDiagramRules are static and mirror each other: each switches the
 * same eight diagram rule types in a store's RuleManager, and the generated type list registers
 * those same eight rules.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Text;
using System.Diagnostics;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.TextTemplating;

namespace dratenix.Dsl
{
	#region dratenixDomainModel

	/// <summary>
	/// The Guid in DomainObjectId holds the same value as the DomainModelId field, which is built
	/// from integer parts, so a change to one must be copied to the other. The display name and
	/// description keys are read from the same resx base name that ResourceBaseName and
	/// SingletonResourceManager use. The two DependsOnDomainModel attributes name the core model
	/// and the core design surface model, whose copy and delete closures are chained in further
	/// down.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("a12806cd-f806-4487-afa7-152bf1463b17")]
	[Microsoft.VisualStudio.Modeling.DependsOnDomainModel(typeof(global::Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDomainModel))]
	[Microsoft.VisualStudio.Modeling.DependsOnDomainModel(typeof(global::Microsoft.VisualStudio.Modeling.CoreDomainModel))]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dratenix.Dsl.dratenixDomainModel.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.dratenixDomainModel.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	public class dratenixDomainModel : DomainModel
	{
		#region Constructor, domain model Id

		/// <summary>
		/// dratenixDomainModel domain model Id.
		/// </summary>
		public static readonly Guid DomainModelId = new Guid(0xa12806cd, 0xf806, 0x4487, 0xaf, 0xa7, 0x15, 0x2b, 0xf1, 0x46, 0x3b, 0x17);

		#endregion
		#region Domain model reflection

		/// <summary>
		/// Gets collection of types from other domain models that are extended by this domain model.
		/// </summary>
		protected override System.Type[] GetCustomDomainModelTypes()
		{
			// PersistentRelationChangeRule and PersistentObjectBaseChangeRule are not in the array
			// from GetGeneratedDomainModelTypes. This array is therefore the only place in this
			// class that reports them to the base DomainModel, so leaving one out here means this
			// class no longer lists it.
			return new System.Type[] {
					typeof(global::dratenix.Dsl.PersistentRelationChangeRule),
					typeof(global::dratenix.Dsl.PersistentObjectBaseChangeRule)};
		}

		#region dratenixSerializationHelper

		/// <summary>
		/// Hands the store to the single shared dratenixSerializationHelper instance, so
		/// serialization setup lives in that helper and not in this class.
		/// </summary>
		private void InitializeSerialization(global::Microsoft.VisualStudio.Modeling.Store store)
		{
			global::dratenix.Dsl.dratenixSerializationHelper.Instance.InitializeSerialization(store);
		}
		#endregion

		/// <summary>
		/// dratenixDomainModel domain model constructor.
		/// </summary>
		/// <param name="store">Store where domain model is instantiated in.</param>
		public dratenixDomainModel(global::Microsoft.VisualStudio.Modeling.Store store)
			: 
			base(store, DomainModelId)
		{
			// Runs after the base constructor has tied this model to the store under
			// DomainModelId, so the helper gets a store that this model is already part of. Each
			// new dratenixDomainModel runs this setup once for its own store.
			InitializeSerialization(store);
		}

		/// <summary>
		/// Gets collection of types from this domain model.
		/// </summary>
		protected sealed override System.Type[] GetGeneratedDomainModelTypes()
		{
			// Lists element classes, relationship classes, diagram, shape and connector classes,
			// and the eight diagram rules at the end. Only some of these can be built through
			// CreateElement. NamedElement, PersistentObjectBase and every relationship type here
			// have no entry in createElementMap, so asking CreateElement for them throws
			// ArgumentException.
			return new System.Type[] {
					typeof(global::dratenix.Dsl.NamedElement),
					typeof(global::dratenix.Dsl.PersistentObjectModel),
					typeof(global::dratenix.Dsl.PersistentObject),
					typeof(global::dratenix.Dsl.Property),
					typeof(global::dratenix.Dsl.Comment),
					typeof(global::dratenix.Dsl.Method),
					typeof(global::dratenix.Dsl.PersistentObjectBase),
					typeof(global::dratenix.Dsl.PersistentRootObject),
					typeof(global::dratenix.Dsl.Association),
					typeof(global::dratenix.Dsl.PersistentObjectModelHasComments),
					typeof(global::dratenix.Dsl.Generalization),
					typeof(global::dratenix.Dsl.CommentsReferencePersistentObjectBases),
					typeof(global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects),
					typeof(global::dratenix.Dsl.PersistentObjectModelHasPersistentRootObject),
					typeof(global::dratenix.Dsl.PersistentObjectBaseHasProperties),
					typeof(global::dratenix.Dsl.PersistentObjectBaseHasMethods),
					typeof(global::dratenix.Dsl.PersistentRelation),
					typeof(global::dratenix.Dsl.Containment),
					typeof(global::dratenix.Dsl.dratenixDiagram),
					typeof(global::dratenix.Dsl.AssociationConnector),
					typeof(global::dratenix.Dsl.GeneralizationConnector),
					typeof(global::dratenix.Dsl.CommentConnector),
					typeof(global::dratenix.Dsl.ContainmentConnector),
					typeof(global::dratenix.Dsl.CommentBoxShape),
					typeof(global::dratenix.Dsl.PersistentObjectShape),
					typeof(global::dratenix.Dsl.PersistentRootObjectShape),
					typeof(global::dratenix.Dsl.FixUpDiagram),
					typeof(global::dratenix.Dsl.DecoratorPropertyChanged),
					typeof(global::dratenix.Dsl.ConnectorRolePlayerChanged),
					typeof(global::dratenix.Dsl.CompartmentItemAddRule),
					typeof(global::dratenix.Dsl.CompartmentItemDeleteRule),
					typeof(global::dratenix.Dsl.CompartmentItemRolePlayerChangeRule),
					typeof(global::dratenix.Dsl.CompartmentItemRolePlayerPositionChangeRule),
					typeof(global::dratenix.Dsl.CompartmentItemChangeRule)};
		}

		/// <summary>
		/// Gets a collection of DomainPropertyInfo describing the generated domain properties.
		/// </summary>
		protected sealed override DomainMemberInfo[] GetGeneratedDomainProperties()
		{
			// Each entry links a declaring type, a property name, that property's Guid id and the
			// nested handler class that reads and writes the value, giving eighteen entries in
			// all. "Name" appears twice, once on NamedElement and once on PersistentRelation, and
			// each has its own id and handler. They are two separate properties, told apart by
			// declaring type, not by name. A new domain property needs an entry here with a
			// matching id and handler.
			return new DomainMemberInfo[] {
				new DomainMemberInfo(
					typeof(global::dratenix.Dsl.NamedElement), 
					"Name", 
					global::dratenix.Dsl.NamedElement.NameDomainPropertyId, 
					typeof(global::dratenix.Dsl.NamedElement.NamePropertyHandler)),
				new DomainMemberInfo(
					typeof(global::dratenix.Dsl.NamedElement), 
					"Description", 
					global::dratenix.Dsl.NamedElement.DescriptionDomainPropertyId, 
					typeof(global::dratenix.Dsl.NamedElement.DescriptionPropertyHandler)),
				new DomainMemberInfo(
					typeof(global::dratenix.Dsl.Property), 
					"Type", 
					global::dratenix.Dsl.Property.TypeDomainPropertyId, 
					typeof(global::dratenix.Dsl.Property.TypePropertyHandler)),
				new DomainMemberInfo(
					typeof(global::dratenix.Dsl.Property), 
					"DefaultValue", 
					global::dratenix.Dsl.Property.DefaultValueDomainPropertyId, 
					typeof(global::dratenix.Dsl.Property.DefaultValuePropertyHandler)),
				new DomainMemberInfo(
					typeof(global::dratenix.Dsl.Property), 
					"NameAndType", 
					global::dratenix.Dsl.Property.NameAndTypeDomainPropertyId, 
					typeof(global::dratenix.Dsl.Property.NameAndTypePropertyHandler)),
				new DomainMemberInfo(
					typeof(global::dratenix.Dsl.Property), 
					"ObjectName", 
					global::dratenix.Dsl.Property.ObjectNameDomainPropertyId, 
					typeof(global::dratenix.Dsl.Property.ObjectNamePropertyHandler)),
				new DomainMemberInfo(
					typeof(global::dratenix.Dsl.Property), 
					"Size", 
					global::dratenix.Dsl.Property.SizeDomainPropertyId, 
					typeof(global::dratenix.Dsl.Property.SizePropertyHandler)),
				new DomainMemberInfo(
					typeof(global::dratenix.Dsl.Property), 
					"CachedBLOB", 
					global::dratenix.Dsl.Property.CachedBLOBDomainPropertyId, 
					typeof(global::dratenix.Dsl.Property.CachedBLOBPropertyHandler)),
				new DomainMemberInfo(
					typeof(global::dratenix.Dsl.Comment), 
					"Text", 
					global::dratenix.Dsl.Comment.TextDomainPropertyId, 
					typeof(global::dratenix.Dsl.Comment.TextPropertyHandler)),
				new DomainMemberInfo(
					typeof(global::dratenix.Dsl.PersistentRelation), 
					"SourceMultiplicity", 
					global::dratenix.Dsl.PersistentRelation.SourceMultiplicityDomainPropertyId, 
					typeof(global::dratenix.Dsl.PersistentRelation.SourceMultiplicityPropertyHandler)),
				new DomainMemberInfo(
					typeof(global::dratenix.Dsl.PersistentRelation), 
					"SourceRoleName", 
					global::dratenix.Dsl.PersistentRelation.SourceRoleNameDomainPropertyId, 
					typeof(global::dratenix.Dsl.PersistentRelation.SourceRoleNamePropertyHandler)),
				new DomainMemberInfo(
					typeof(global::dratenix.Dsl.PersistentRelation), 
					"TargetMultiplicity", 
					global::dratenix.Dsl.PersistentRelation.TargetMultiplicityDomainPropertyId, 
					typeof(global::dratenix.Dsl.PersistentRelation.TargetMultiplicityPropertyHandler)),
				new DomainMemberInfo(
					typeof(global::dratenix.Dsl.PersistentRelation), 
					"TargetRoleName", 
					global::dratenix.Dsl.PersistentRelation.TargetRoleNameDomainPropertyId, 
					typeof(global::dratenix.Dsl.PersistentRelation.TargetRoleNamePropertyHandler)),
				new DomainMemberInfo(
					typeof(global::dratenix.Dsl.PersistentRelation), 
					"Name", 
					global::dratenix.Dsl.PersistentRelation.NameDomainPropertyId, 
					typeof(global::dratenix.Dsl.PersistentRelation.NamePropertyHandler)),
				new DomainMemberInfo(
					typeof(global::dratenix.Dsl.PersistentRelation), 
					"UniqueNaming", 
					global::dratenix.Dsl.PersistentRelation.UniqueNamingDomainPropertyId, 
					typeof(global::dratenix.Dsl.PersistentRelation.UniqueNamingPropertyHandler)),
				new DomainMemberInfo(
					typeof(global::dratenix.Dsl.PersistentRelation), 
					"AutoSourceRoleName", 
					global::dratenix.Dsl.PersistentRelation.AutoSourceRoleNameDomainPropertyId, 
					typeof(global::dratenix.Dsl.PersistentRelation.AutoSourceRoleNamePropertyHandler)),
				new DomainMemberInfo(
					typeof(global::dratenix.Dsl.PersistentRelation), 
					"AutoTargetRoleName", 
					global::dratenix.Dsl.PersistentRelation.AutoTargetRoleNameDomainPropertyId, 
					typeof(global::dratenix.Dsl.PersistentRelation.AutoTargetRoleNamePropertyHandler)),
				new DomainMemberInfo(
					typeof(global::dratenix.Dsl.PersistentRelation), 
					"AutoName", 
					global::dratenix.Dsl.PersistentRelation.AutoNameDomainPropertyId, 
					typeof(global::dratenix.Dsl.PersistentRelation.AutoNamePropertyHandler)),
			};
		}

		/// <summary>
		/// Gets a collection of DomainPropertyInfo describing the generated domain roles.
		/// </summary>
		protected sealed override DomainRolePlayerInfo[] GetGeneratedDomainRoles()
		{
			// Each of the ten relationship types adds two entries, one for each end, giving twenty
			// in all. For example, Generalization adds "Superclass" and "Subclass" with their role
			// ids. The name strings must match the role names declared on each relationship class,
			// and the ids come from static fields on those classes.
			return new DomainRolePlayerInfo[] {
				new DomainRolePlayerInfo(
					typeof(global::dratenix.Dsl.Association), 
					"Source", 
					global::dratenix.Dsl.Association.SourceDomainRoleId),
				new DomainRolePlayerInfo(
					typeof(global::dratenix.Dsl.Association), 
					"Target", 
					global::dratenix.Dsl.Association.TargetDomainRoleId),
				new DomainRolePlayerInfo(
					typeof(global::dratenix.Dsl.PersistentObjectModelHasComments), 
					"PersistentObjectModel", 
					global::dratenix.Dsl.PersistentObjectModelHasComments.PersistentObjectModelDomainRoleId),
				new DomainRolePlayerInfo(
					typeof(global::dratenix.Dsl.PersistentObjectModelHasComments), 
					"Comment", 
					global::dratenix.Dsl.PersistentObjectModelHasComments.CommentDomainRoleId),
				new DomainRolePlayerInfo(
					typeof(global::dratenix.Dsl.Generalization), 
					"Superclass", 
					global::dratenix.Dsl.Generalization.SuperclassDomainRoleId),
				new DomainRolePlayerInfo(
					typeof(global::dratenix.Dsl.Generalization), 
					"Subclass", 
					global::dratenix.Dsl.Generalization.SubclassDomainRoleId),
				new DomainRolePlayerInfo(
					typeof(global::dratenix.Dsl.CommentsReferencePersistentObjectBases), 
					"MyComment", 
					global::dratenix.Dsl.CommentsReferencePersistentObjectBases.MyCommentDomainRoleId),
				new DomainRolePlayerInfo(
					typeof(global::dratenix.Dsl.CommentsReferencePersistentObjectBases), 
					"Subject", 
					global::dratenix.Dsl.CommentsReferencePersistentObjectBases.SubjectDomainRoleId),
				new DomainRolePlayerInfo(
					typeof(global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects), 
					"PersistentObjectModel", 
					global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects.PersistentObjectModelDomainRoleId),
				new DomainRolePlayerInfo(
					typeof(global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects), 
					"PersistentObject", 
					global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects.PersistentObjectDomainRoleId),
				new DomainRolePlayerInfo(
					typeof(global::dratenix.Dsl.PersistentObjectModelHasPersistentRootObject), 
					"PersistentObjectModel", 
					global::dratenix.Dsl.PersistentObjectModelHasPersistentRootObject.PersistentObjectModelDomainRoleId),
				new DomainRolePlayerInfo(
					typeof(global::dratenix.Dsl.PersistentObjectModelHasPersistentRootObject), 
					"PersistentRootObject", 
					global::dratenix.Dsl.PersistentObjectModelHasPersistentRootObject.PersistentRootObjectDomainRoleId),
				new DomainRolePlayerInfo(
					typeof(global::dratenix.Dsl.PersistentObjectBaseHasProperties), 
					"PersistentObjectBase", 
					global::dratenix.Dsl.PersistentObjectBaseHasProperties.PersistentObjectBaseDomainRoleId),
				new DomainRolePlayerInfo(
					typeof(global::dratenix.Dsl.PersistentObjectBaseHasProperties), 
					"Property", 
					global::dratenix.Dsl.PersistentObjectBaseHasProperties.PropertyDomainRoleId),
				new DomainRolePlayerInfo(
					typeof(global::dratenix.Dsl.PersistentObjectBaseHasMethods), 
					"PersistentObjectBase", 
					global::dratenix.Dsl.PersistentObjectBaseHasMethods.PersistentObjectBaseDomainRoleId),
				new DomainRolePlayerInfo(
					typeof(global::dratenix.Dsl.PersistentObjectBaseHasMethods), 
					"Method", 
					global::dratenix.Dsl.PersistentObjectBaseHasMethods.MethodDomainRoleId),
				new DomainRolePlayerInfo(
					typeof(global::dratenix.Dsl.PersistentRelation), 
					"Source", 
					global::dratenix.Dsl.PersistentRelation.SourceDomainRoleId),
				new DomainRolePlayerInfo(
					typeof(global::dratenix.Dsl.PersistentRelation), 
					"Target", 
					global::dratenix.Dsl.PersistentRelation.TargetDomainRoleId),
				new DomainRolePlayerInfo(
					typeof(global::dratenix.Dsl.Containment), 
					"Source", 
					global::dratenix.Dsl.Containment.SourceDomainRoleId),
				new DomainRolePlayerInfo(
					typeof(global::dratenix.Dsl.Containment), 
					"Target", 
					global::dratenix.Dsl.Containment.TargetDomainRoleId),
			};
		}
		#endregion
		#region Factory methods

		/// <summary>
		/// Maps each element type that CreateElement can build to the case number in its switch. It
		/// is static, so it is filled on the first CreateElement call on any instance and reused
		/// after that.
		/// </summary>
		private static global::System.Collections.Generic.Dictionary<global::System.Type, int> createElementMap;

		private static global::System.Collections.Generic.Dictionary<global::System.Type, int> createElementLinkMap;

		/// <summary>
		/// Creates an element of specified type
		/// </summary>
		/// <param name="partition">Partition where element should be created.</param>
		/// <param name="elementType">Element type. Must be one of dratenix.Dsl.dratenixDomainModel generated types (root types are not accepted). Cannot be a null reference.</param>
		/// <param name="propertyAssignments">Optional property assignments describing the created element.</param>
		/// <exception cref="ArgumentNullException"><paramref name="elementType">elementType</paramref> is a null reference.</exception>
		/// <returns>Created element.</returns>
		public sealed override ModelElement CreateElement(global::Microsoft.VisualStudio.Modeling.Partition partition, global::System.Type elementType, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
		{
			// A null type is rejected with ArgumentNullException naming the parameter, before any
			// map lookup.
			if (elementType == null)
			{
				throw new global::System.ArgumentNullException("elementType");
			}
			// The map is filled only once, while the field is still null. Its initial capacity is
			// 16, and 14 entries go into it.
			if (createElementMap == null)
				{
					createElementMap = new global::System.Collections.Generic.Dictionary<global::System.Type, int>(16);
					// Each number here must equal the case label that builds the same type in the
					// switch below. A new creatable type needs an entry here and a case with the
					// same number there, or it is either rejected or falls through to return null.
					createElementMap.Add(typeof(global::dratenix.Dsl.PersistentObjectModel), 0);
					createElementMap.Add(typeof(global::dratenix.Dsl.PersistentObject), 1);
					createElementMap.Add(typeof(global::dratenix.Dsl.Property), 2);
					createElementMap.Add(typeof(global::dratenix.Dsl.Comment), 3);
					createElementMap.Add(typeof(global::dratenix.Dsl.Method), 4);
					createElementMap.Add(typeof(global::dratenix.Dsl.PersistentRootObject), 5);
					createElementMap.Add(typeof(global::dratenix.Dsl.dratenixDiagram), 6);
					createElementMap.Add(typeof(global::dratenix.Dsl.AssociationConnector), 7);
					createElementMap.Add(typeof(global::dratenix.Dsl.GeneralizationConnector), 8);
					createElementMap.Add(typeof(global::dratenix.Dsl.CommentConnector), 9);
					createElementMap.Add(typeof(global::dratenix.Dsl.ContainmentConnector), 10);
					createElementMap.Add(typeof(global::dratenix.Dsl.CommentBoxShape), 11);
					createElementMap.Add(typeof(global::dratenix.Dsl.PersistentObjectShape), 12);
					createElementMap.Add(typeof(global::dratenix.Dsl.PersistentRootObjectShape), 13);
				}
			int index;
			// The lookup is by exact Type, so a subclass that is not listed, an abstract base such
			// as NamedElement, or a relationship such as Association is rejected here. For
			// example, typeof(Association) is not in the map, so the call throws.
			if (!createElementMap.TryGetValue(elementType, out index))
			{
				// The message template comes from the "CannotCreateElementOnDomainModel" resource
				// and is formatted with the current culture and the type's short Name, not its
				// full name.
				string message = string.Format(global::System.Globalization.CultureInfo.CurrentCulture, global::dratenix.Dsl.dratenixDomainModel.SingletonResourceManager.GetString("CannotCreateElementOnDomainModel"), elementType.Name);
				throw new global::System.ArgumentException(message, "elementType");
			}
			// For example, typeof(Comment) maps to 3, so case 3 returns a new Comment built in the
			// given partition with the given property assignments, which may be null.
			switch (index)
			{
				case 0:	// dratenix.Dsl.PersistentObjectModel
					return new global::dratenix.Dsl.PersistentObjectModel(partition, propertyAssignments);
				case 1:	// dratenix.Dsl.PersistentObject
					return new global::dratenix.Dsl.PersistentObject(partition, propertyAssignments);
				case 2:	// dratenix.Dsl.Property
					return new global::dratenix.Dsl.Property(partition, propertyAssignments);
				case 3:	// dratenix.Dsl.Comment
					return new global::dratenix.Dsl.Comment(partition, propertyAssignments);
				case 4:	// dratenix.Dsl.Method
					return new global::dratenix.Dsl.Method(partition, propertyAssignments);
				case 5:	// dratenix.Dsl.PersistentRootObject
					return new global::dratenix.Dsl.PersistentRootObject(partition, propertyAssignments);
				case 6:	// dratenix.Dsl.dratenixDiagram
					return new global::dratenix.Dsl.dratenixDiagram(partition, propertyAssignments);
				case 7:	// dratenix.Dsl.AssociationConnector
					return new global::dratenix.Dsl.AssociationConnector(partition, propertyAssignments);
				case 8:	// dratenix.Dsl.GeneralizationConnector
					return new global::dratenix.Dsl.GeneralizationConnector(partition, propertyAssignments);
				case 9:	// dratenix.Dsl.CommentConnector
					return new global::dratenix.Dsl.CommentConnector(partition, propertyAssignments);
				case 10:	// dratenix.Dsl.ContainmentConnector
					return new global::dratenix.Dsl.ContainmentConnector(partition, propertyAssignments);
				case 11:	// dratenix.Dsl.CommentBoxShape
					return new global::dratenix.Dsl.CommentBoxShape(partition, propertyAssignments);
				case 12:	// dratenix.Dsl.PersistentObjectShape
					return new global::dratenix.Dsl.PersistentObjectShape(partition, propertyAssignments);
				case 13:	// dratenix.Dsl.PersistentRootObjectShape
					return new global::dratenix.Dsl.PersistentRootObjectShape(partition, propertyAssignments);
			}
			// This line is reached only if the map holds a number with no matching case. At
			// present the map holds 0 to 13, and each of those has a case.
			return null;
		}

		#endregion
		#region Resource manager
		/// <summary>
		/// Gets resource manager for the model.
		/// </summary>
		public override global::System.Resources.ResourceManager ResourceManager
		{
			[DebuggerStepThrough]
			get
			{
				// Every instance returns the same static manager, so resource lookups through the
				// instance property and through SingletonResourceManager use one shared object.
				return global::dratenix.Dsl.dratenixDomainModel.SingletonResourceManager;
			}
		}

		/// <summary>
		/// Resource base name constant for singleton resource manager.
		/// </summary>
		public const string ResourceBaseName = "dratenix.Dsl.GeneratedCode.DomainModelResx";

		/// <summary>
		/// Singleton instance of the ResourceManager.
		/// </summary>
		private static global::System.Resources.ResourceManager resourceManager;

		/// <summary>
		/// Singleton instance of the ResourceManager.
		/// </summary>
		public static global::System.Resources.ResourceManager SingletonResourceManager
		{
			[DebuggerStepThrough]
			get
			{
				// The manager is created on first access and then cached in the static field.
				if (resourceManager == null)
				{
					// The base name literal here is the same as the ResourceBaseName constant, and
					// the resources are loaded from the assembly that holds this class.
					resourceManager = new global::System.Resources.ResourceManager("dratenix.Dsl.GeneratedCode.DomainModelResx", typeof(global::dratenix.Dsl.dratenixDomainModel).Assembly);
				}
				return resourceManager;
			}
		}
		#endregion

		#region Closures

		/// <summary>
		/// Gets top-level IElementVisitorFilter that defines the extent of specified closures. Closure type cannot be ClosureType.EverythingClosure.
		/// </summary>
		/// <param name="type"></param>
		/// <param name="rootElements"></param>
		/// <returns>IElementVisitorFilter or null if everything should be considered part of the closure.</returns>
		public override IElementVisitorFilter GetClosureFilter(ClosureType type, ICollection<ModelElement> rootElements)
		{
			// Copy and delete use the chained filters built below. Any other closure type goes to
			// the base DomainModel.
			switch (type)
			{
				case ClosureType.CopyClosure:
					return CopyClosure;
				case ClosureType.DeleteClosure:
					return DeleteClosure;
			}
			return base.GetClosureFilter(type, rootElements);
		}
		
		private static global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter copyClosure;

		/// <summary>
		/// Gets the top-level IElementVisitorFilter for CopyClosure.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter CopyClosure
		{
			get
			{
				if (copyClosure == null)
				{
					// Three filters are added in this order: this language's copy closure, the
					// core copy closure, and the design surface copy closure. The chain is built
					// once and cached, and the same instance is returned to every caller.
					global::Microsoft.VisualStudio.Modeling.ChainingElementVisitorFilter closureFilters = new global::Microsoft.VisualStudio.Modeling.ChainingElementVisitorFilter();
					closureFilters.AddFilter(new global::dratenix.Dsl.dratenixCopyClosure());
					closureFilters.AddFilter(new global::Microsoft.VisualStudio.Modeling.CoreCopyClosure());
					closureFilters.AddFilter(new global::Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceCopyClosure());

					copyClosure = closureFilters;
				}
				return copyClosure;
			}
		}

		private static global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter removeClosure;

		/// <summary>
		/// Gets the top-level IElementVisitorFilter for DeleteClosure.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter DeleteClosure
		{
			get
			{
				// The cache field for the delete chain is called removeClosure, but it backs
				// DeleteClosure, not a separate closure.
				if (removeClosure == null)
				{
					// Like the copy chain, this adds this language's delete closure, then the core
					// one, then the design surface one, and builds them only once.
					global::Microsoft.VisualStudio.Modeling.ChainingElementVisitorFilter closureFilters = new global::Microsoft.VisualStudio.Modeling.ChainingElementVisitorFilter();
					closureFilters.AddFilter(new global::dratenix.Dsl.dratenixDeleteClosure());
					closureFilters.AddFilter(new global::Microsoft.VisualStudio.Modeling.CoreDeleteClosure());
					closureFilters.AddFilter(new global::Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDeleteClosure());

					removeClosure = closureFilters;
				}
				return removeClosure;
			}
		}
		#endregion
		#region Shell methods

		/// <summary>
		/// Enable diagram type-specific rules in the specified store
		/// </summary>
		/// <param name="store">Store</param>
		public static void EnableDiagramRules(global::Microsoft.VisualStudio.Modeling.Store store)
		{
			// A null store is rejected with ArgumentNullException before its RuleManager is read.
			if (store == null)
			{
				throw new global::System.ArgumentNullException("store");
			}
			global::Microsoft.VisualStudio.Modeling.RuleManager ruleManager = store.RuleManager;
			// Enables the same eight rule types that DisableDiagramRules turns off and that
			// GetGeneratedDomainModelTypes registers. A new diagram rule should be added to all
			// three lists so that enabling and disabling stay matched.
			ruleManager.EnableRule(typeof(global::dratenix.Dsl.FixUpDiagram));
			ruleManager.EnableRule(typeof(global::dratenix.Dsl.DecoratorPropertyChanged));
			ruleManager.EnableRule(typeof(global::dratenix.Dsl.ConnectorRolePlayerChanged));
			ruleManager.EnableRule(typeof(global::dratenix.Dsl.CompartmentItemAddRule));
			ruleManager.EnableRule(typeof(global::dratenix.Dsl.CompartmentItemDeleteRule));
			ruleManager.EnableRule(typeof(global::dratenix.Dsl.CompartmentItemRolePlayerChangeRule));
			ruleManager.EnableRule(typeof(global::dratenix.Dsl.CompartmentItemRolePlayerPositionChangeRule));
			ruleManager.EnableRule(typeof(global::dratenix.Dsl.CompartmentItemChangeRule));
		}
		/// <summary>
		/// Disable diagram type-specific rules in the specified store
		/// </summary>
		/// <param name="store">Store</param>
		public static void DisableDiagramRules(global::Microsoft.VisualStudio.Modeling.Store store)
		{
			// The null check mirrors EnableDiagramRules. The store is checked before its
			// RuleManager is read.
			if (store == null)
			{
				throw new global::System.ArgumentNullException("store");
			}
			global::Microsoft.VisualStudio.Modeling.RuleManager ruleManager = store.RuleManager;
			// Disables exactly the eight rule types that EnableDiagramRules turns on, in the same
			// order, so a call to each leaves the same set of rules switched.
			ruleManager.DisableRule(typeof(global::dratenix.Dsl.FixUpDiagram));
			ruleManager.DisableRule(typeof(global::dratenix.Dsl.DecoratorPropertyChanged));
			ruleManager.DisableRule(typeof(global::dratenix.Dsl.ConnectorRolePlayerChanged));
			ruleManager.DisableRule(typeof(global::dratenix.Dsl.CompartmentItemAddRule));
			ruleManager.DisableRule(typeof(global::dratenix.Dsl.CompartmentItemDeleteRule));
			ruleManager.DisableRule(typeof(global::dratenix.Dsl.CompartmentItemRolePlayerChangeRule));
			ruleManager.DisableRule(typeof(global::dratenix.Dsl.CompartmentItemRolePlayerPositionChangeRule));
			ruleManager.DisableRule(typeof(global::dratenix.Dsl.CompartmentItemChangeRule));
		}

		#endregion
	}
	#endregion
}
