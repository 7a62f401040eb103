/*
 * Describes the class-diagram model to the modeling store: the element, relationship, diagram,
 * shape, connector and rule types, the domain properties with their handlers, and the two role
 * players of each relationship. The store asks this class to build elements and links by Type.
 * Each factory maps the Type to a small integer through a static dictionary built on first use,
 * then switches on that integer to call the matching constructor. All instances share the static
 * caches: the two factory maps, the resource manager for display text and error messages, and the
 * copy and delete filter chains. The constructor passes the store to the serialization helper.
 * EnableDiagramRules and DisableDiagramRules switch the diagram rules on or off for one store.
 */
using System;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.ClassDiagrams
{
	#region ClassDiagramsDomainModel domain model

	/// <summary>
	/// ClassDiagramsDomainModel domain model
	/// </summary>
	[DependsOnDomainModel(typeof(global::Microsoft.VisualStudio.Modeling.CoreDomainModel))]
	[DependsOnDomainModel(typeof(global::Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDomainModel))]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("37fe3fe4-70e2-40e0-a695-8a48316a8dea")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	public class ClassDiagramsDomainModel : DomainModel
	{
		#region Constructor, domain model Id

		/// <summary>
		/// ClassDiagramsDomainModel domain model Id.
		/// </summary>
		public static readonly System.Guid DomainModelId = new System.Guid(0x37fe3fe4, 0x70e2, 0x40e0, 0xa6, 0x95, 0x8a, 0x48, 0x31, 0x6a, 0x8d, 0xea);

		/// <summary>
		/// ClassDiagramsDomainModel domain model constructor.
		/// </summary>
		public ClassDiagramsDomainModel(Store store)
			: base(store, DomainModelId)
		{
			// Runs after the base constructor has received the store and the fixed DomainModelId.
			// Every new instance passes its store to the shared serialization helper, so each
			// store that loads this model gets that setup.
			InitializeSerialization(store);
		}
		#endregion
		#region Domain model reflection

		/// <summary>
		/// Gets a list of types generated for the ClassDiagramsDomainModel domain model.
		/// </summary>
		/// <returns>An array of types.</returns>
		protected sealed override Type[] GetGeneratedDomainModelTypes()
		{
			// The array holds 42 types in this order: 12 element types, 11 relationship types, the
			// diagram, 6 connectors, 4 shapes and 8 rule types. It includes types that
			// CreateElement cannot build, such as NamedElement, Operation, ModelType and
			// ClassModelElement. The eight rule types here are the same eight that
			// EnableDiagramRules and DisableDiagramRules switch. A new type added to the model
			// must also be added here, or this array will not report it.
			return new Type[]
			{
				typeof(global::dorbevo.Modelling.ClassDiagrams.NamedElement),
				typeof(global::dorbevo.Modelling.ClassDiagrams.ModelRoot),
				typeof(global::dorbevo.Modelling.ClassDiagrams.ModelClass),
				typeof(global::dorbevo.Modelling.ClassDiagrams.ModelAttribute),
				typeof(global::dorbevo.Modelling.ClassDiagrams.Comment),
				typeof(global::dorbevo.Modelling.ClassDiagrams.Operation),
				typeof(global::dorbevo.Modelling.ClassDiagrams.ClassOperation),
				typeof(global::dorbevo.Modelling.ClassDiagrams.ModelInterface),
				typeof(global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation),
				typeof(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation),
				typeof(global::dorbevo.Modelling.ClassDiagrams.ModelType),
				typeof(global::dorbevo.Modelling.ClassDiagrams.ClassModelElement),
				typeof(global::dorbevo.Modelling.ClassDiagrams.Association),
				typeof(global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes),
				typeof(global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments),
				typeof(global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations),
				typeof(global::dorbevo.Modelling.ClassDiagrams.Generalization),
				typeof(global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation),
				typeof(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole),
				typeof(global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship),
				typeof(global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes),
				typeof(global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes),
				typeof(global::dorbevo.Modelling.ClassDiagrams.Implementation),
				typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDiagram),
				typeof(global::dorbevo.Modelling.ClassDiagrams.AssociationConnector),
				typeof(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRoleConnector),
				typeof(global::dorbevo.Modelling.ClassDiagrams.AssociationClassConnector),
				typeof(global::dorbevo.Modelling.ClassDiagrams.GeneralizationConnector),
				typeof(global::dorbevo.Modelling.ClassDiagrams.ImplementationConnector),
				typeof(global::dorbevo.Modelling.ClassDiagrams.CommentConnector),
				typeof(global::dorbevo.Modelling.ClassDiagrams.CommentBoxShape),
				typeof(global::dorbevo.Modelling.ClassDiagrams.ClassShape),
				typeof(global::dorbevo.Modelling.ClassDiagrams.InterfaceShape),
				typeof(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationShape),
				typeof(global::dorbevo.Modelling.ClassDiagrams.FixUpDiagram),
				typeof(global::dorbevo.Modelling.ClassDiagrams.DecoratorPropertyChanged),
				typeof(global::dorbevo.Modelling.ClassDiagrams.ConnectorRolePlayerChanged),
				typeof(global::dorbevo.Modelling.ClassDiagrams.CompartmentItemAddRule),
				typeof(global::dorbevo.Modelling.ClassDiagrams.CompartmentItemDeleteRule),
				typeof(global::dorbevo.Modelling.ClassDiagrams.CompartmentItemRolePlayerChangeRule),
				typeof(global::dorbevo.Modelling.ClassDiagrams.CompartmentItemRolePlayerPositionChangeRule),
				typeof(global::dorbevo.Modelling.ClassDiagrams.CompartmentItemChangeRule),
			};
		}

		/// <summary>
		/// Gets a list of properties generated for the ClassDiagramsDomainModel domain model.
		/// </summary>
		/// <returns>An array of properties.</returns>
		protected sealed override DomainMemberInfo[] GetGeneratedDomainProperties()
		{
			// Each entry links an owning type, a property name, that property's Id and its handler
			// type, giving 22 entries in total. Two entries named IsAbstract exist, one on
			// ModelClass and one on ClassOperation, and each has its own Id and handler. Likewise,
			// two entries named Multiplicity exist, on ModelAttribute and on
			// MultipleAssociationRole. The owning type and Id tell each pair apart, not the name.
			return new DomainMemberInfo[]
			{
				new DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.NamedElement), "Name", global::dorbevo.Modelling.ClassDiagrams.NamedElement.NameDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.NamedElement.NamePropertyHandler)),
				new DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.NamedElement), "Description", global::dorbevo.Modelling.ClassDiagrams.NamedElement.DescriptionDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.NamedElement.DescriptionPropertyHandler)),
				new DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.ModelClass), "Kind", global::dorbevo.Modelling.ClassDiagrams.ModelClass.KindDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.ModelClass.KindPropertyHandler)),
				new DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.ModelClass), "IsAbstract", global::dorbevo.Modelling.ClassDiagrams.ModelClass.IsAbstractDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.ModelClass.IsAbstractPropertyHandler)),
				new DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.ModelAttribute), "Type", global::dorbevo.Modelling.ClassDiagrams.ModelAttribute.TypeDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.ModelAttribute.TypePropertyHandler)),
				new DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.ModelAttribute), "InitialValue", global::dorbevo.Modelling.ClassDiagrams.ModelAttribute.InitialValueDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.ModelAttribute.InitialValuePropertyHandler)),
				new DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.ModelAttribute), "Multiplicity", global::dorbevo.Modelling.ClassDiagrams.ModelAttribute.MultiplicityDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.ModelAttribute.MultiplicityPropertyHandler)),
				new DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.ModelAttribute), "NameAndType", global::dorbevo.Modelling.ClassDiagrams.ModelAttribute.NameAndTypeDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.ModelAttribute.NameAndTypePropertyHandler)),
				new DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.Comment), "Text", global::dorbevo.Modelling.ClassDiagrams.Comment.TextDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.Comment.TextPropertyHandler)),
				new DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.Operation), "Signature", global::dorbevo.Modelling.ClassDiagrams.Operation.SignatureDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.Operation.SignaturePropertyHandler)),
				new DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.Operation), "Concurrency", global::dorbevo.Modelling.ClassDiagrams.Operation.ConcurrencyDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.Operation.ConcurrencyPropertyHandler)),
				new DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.Operation), "Precondition", global::dorbevo.Modelling.ClassDiagrams.Operation.PreconditionDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.Operation.PreconditionPropertyHandler)),
				new DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.Operation), "Postcondition", global::dorbevo.Modelling.ClassDiagrams.Operation.PostconditionDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.Operation.PostconditionPropertyHandler)),
				new DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassOperation), "IsAbstract", global::dorbevo.Modelling.ClassDiagrams.ClassOperation.IsAbstractDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.ClassOperation.IsAbstractPropertyHandler)),
				new DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.Association), "Sort", global::dorbevo.Modelling.ClassDiagrams.Association.SortDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.Association.SortPropertyHandler)),
				new DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.Association), "SourceMultiplicity", global::dorbevo.Modelling.ClassDiagrams.Association.SourceMultiplicityDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.Association.SourceMultiplicityPropertyHandler)),
				new DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.Association), "SourceRoleName", global::dorbevo.Modelling.ClassDiagrams.Association.SourceRoleNameDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.Association.SourceRoleNamePropertyHandler)),
				new DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.Association), "TargetMultiplicity", global::dorbevo.Modelling.ClassDiagrams.Association.TargetMultiplicityDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.Association.TargetMultiplicityPropertyHandler)),
				new DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.Association), "TargetRoleName", global::dorbevo.Modelling.ClassDiagrams.Association.TargetRoleNameDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.Association.TargetRoleNamePropertyHandler)),
				new DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.Generalization), "Discriminator", global::dorbevo.Modelling.ClassDiagrams.Generalization.DiscriminatorDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.Generalization.DiscriminatorPropertyHandler)),
				new DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole), "Multiplicity", global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole.MultiplicityDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole.MultiplicityPropertyHandler)),
				new DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole), "RoleName", global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole.RoleNameDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole.RoleNamePropertyHandler)),
			};
		}

		/// <summary>
		/// Gets a list of roles generated for the ClassDiagramsDomainModel domain model.
		/// </summary>
		/// <returns>An array of roles.</returns>
		protected sealed override DomainRolePlayerInfo[] GetGeneratedDomainRoles()
		{
			// Lists both ends of each relationship, two entries per relationship type. That gives
			// 22 entries for the same 11 relationship types that appear in createElementLinkMap.
			// Each entry pairs the relationship type with a role name and that role's Id. For
			// example, Generalization has the two ends Superclass and Subclass.
			return new DomainRolePlayerInfo[]
			{
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.Association), "Source", global::dorbevo.Modelling.ClassDiagrams.Association.SourceDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.Association), "Target", global::dorbevo.Modelling.ClassDiagrams.Association.TargetDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes), "ModelClass", global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes.ModelClassDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes), "Attribute", global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes.AttributeDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments), "ModelRoot", global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments.ModelRootDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments), "Comment", global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments.CommentDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations), "ModelClass", global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations.ModelClassDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations), "Operation", global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations.OperationDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.Generalization), "Superclass", global::dorbevo.Modelling.ClassDiagrams.Generalization.SuperclassDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.Generalization), "Subclass", global::dorbevo.Modelling.ClassDiagrams.Generalization.SubclassDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation), "Interface", global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation.InterfaceDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation), "Operation", global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation.OperationDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole), "Association", global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole.AssociationDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole), "Type", global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole.TypeDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship), "MultipleAssociation", global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.MultipleAssociationDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship), "AssociationClass", global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.AssociationClassDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes), "ModelRoot", global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes.ModelRootDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes), "Type", global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes.TypeDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes), "Comment", global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes.CommentDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes), "Subject", global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes.SubjectDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.Implementation), "Implement", global::dorbevo.Modelling.ClassDiagrams.Implementation.ImplementDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.Implementation), "Implementor", global::dorbevo.Modelling.ClassDiagrams.Implementation.ImplementorDomainRoleId),
			};
		}
		#endregion
		#region Factory methods
		/// <summary>
		/// Maps an element Type to the case number used by the switch in CreateElement. It is
		/// static, so every instance shares one map. It stays null until the first CreateElement
		/// call fills it.
		/// </summary>
		private static global::System.Collections.Generic.Dictionary<global::System.Type, int> createElementMap;
		/// <summary>
		/// Creates an element of specified type in the given <see cref="Partition"/>.
		/// </summary>
		/// <param name="partition">The <see cref="Partition"/> used to create the new element.</param>
		/// <param name="elementType">The <see cref="Type"/> of the element to create.</param>
		/// <param name="propertyAssignments">The initial values for the properties of the new element.</param>
		/// <returns>ModelElement</returns>
		public sealed override global::Microsoft.VisualStudio.Modeling.ModelElement CreateElement(global::Microsoft.VisualStudio.Modeling.Partition partition, global::System.Type elementType, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
		{
			// The null check runs before the map is built, so a null type throws
			// ArgumentNullException without touching the shared map. The partition and
			// propertyAssignments arguments are not checked here; they go unchanged to the chosen
			// constructor.
			if (elementType == null)
			{
				throw new global::System.ArgumentNullException("elementType");
			}
			// The map is filled once, on the first call. Later calls skip this block and only look
			// up the type.
			if (ClassDiagramsDomainModel.createElementMap == null)
			{
				// The number passed to the constructor is only the dictionary's starting capacity.
				// It does not limit how many entries the map holds; 19 types are added below.
				ClassDiagramsDomainModel.createElementMap = new global::System.Collections.Generic.Dictionary<global::System.Type, int>(23);
				ClassDiagramsDomainModel.createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.ModelRoot), 0);
				ClassDiagramsDomainModel.createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.ModelClass), 1);
				ClassDiagramsDomainModel.createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.ModelAttribute), 2);
				ClassDiagramsDomainModel.createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.Comment), 3);
				ClassDiagramsDomainModel.createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassOperation), 4);
				ClassDiagramsDomainModel.createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.ModelInterface), 5);
				ClassDiagramsDomainModel.createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation), 6);
				ClassDiagramsDomainModel.createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation), 7);
				ClassDiagramsDomainModel.createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDiagram), 8);
				ClassDiagramsDomainModel.createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.AssociationConnector), 9);
				ClassDiagramsDomainModel.createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRoleConnector), 10);
				ClassDiagramsDomainModel.createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.AssociationClassConnector), 11);
				ClassDiagramsDomainModel.createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.GeneralizationConnector), 12);
				ClassDiagramsDomainModel.createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.ImplementationConnector), 13);
				ClassDiagramsDomainModel.createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.CommentConnector), 14);
				ClassDiagramsDomainModel.createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.CommentBoxShape), 15);
				ClassDiagramsDomainModel.createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassShape), 16);
				ClassDiagramsDomainModel.createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.InterfaceShape), 17);
				ClassDiagramsDomainModel.createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationShape), 18);
			}
			// Receives the case number for elementType when the lookup below succeeds.
			int index;
			// The lookup needs an exact match on the Type. A subclass of a listed type does not
			// match, and neither do the listed model types that have no entry here, such as
			// NamedElement or Operation. Both cases go to the ArgumentException branch.
			if (!ClassDiagramsDomainModel.createElementMap.TryGetValue(elementType, out index))
			{
				// The "ElementTypeNotSupported" text comes from the shared resource manager and is
				// formatted with the type's short Name in the current culture. The second argument
				// names the faulty parameter.
				throw new ArgumentException(String.Format(System.Globalization.CultureInfo.CurrentCulture, dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel.SingletonResourceManager.GetString("ElementTypeNotSupported"), elementType.Name), "elementType");
			}
			// Each map value must equal the case that builds that same type. For example,
			// typeof(ClassShape) maps to 16, and case 16 returns new ClassShape(partition,
			// propertyAssignments). When a type is added, its map entry and its case must be added
			// together with the same number.
			switch (index)
			{
			case 0:
				return new global::dorbevo.Modelling.ClassDiagrams.ModelRoot(partition, propertyAssignments);
			case 1:
				return new global::dorbevo.Modelling.ClassDiagrams.ModelClass(partition, propertyAssignments);
			case 2:
				return new global::dorbevo.Modelling.ClassDiagrams.ModelAttribute(partition, propertyAssignments);
			case 3:
				return new global::dorbevo.Modelling.ClassDiagrams.Comment(partition, propertyAssignments);
			case 4:
				return new global::dorbevo.Modelling.ClassDiagrams.ClassOperation(partition, propertyAssignments);
			case 5:
				return new global::dorbevo.Modelling.ClassDiagrams.ModelInterface(partition, propertyAssignments);
			case 6:
				return new global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation(partition, propertyAssignments);
			case 7:
				return new global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation(partition, propertyAssignments);
			case 8:
				return new global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDiagram(partition, propertyAssignments);
			case 9:
				return new global::dorbevo.Modelling.ClassDiagrams.AssociationConnector(partition, propertyAssignments);
			case 10:
				return new global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRoleConnector(partition, propertyAssignments);
			case 11:
				return new global::dorbevo.Modelling.ClassDiagrams.AssociationClassConnector(partition, propertyAssignments);
			case 12:
				return new global::dorbevo.Modelling.ClassDiagrams.GeneralizationConnector(partition, propertyAssignments);
			case 13:
				return new global::dorbevo.Modelling.ClassDiagrams.ImplementationConnector(partition, propertyAssignments);
			case 14:
				return new global::dorbevo.Modelling.ClassDiagrams.CommentConnector(partition, propertyAssignments);
			case 15:
				return new global::dorbevo.Modelling.ClassDiagrams.CommentBoxShape(partition, propertyAssignments);
			case 16:
				return new global::dorbevo.Modelling.ClassDiagrams.ClassShape(partition, propertyAssignments);
			case 17:
				return new global::dorbevo.Modelling.ClassDiagrams.InterfaceShape(partition, propertyAssignments);
			case 18:
				return new global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationShape(partition, propertyAssignments);
			default:
				// This point is reached only if the map holds a number with no matching case.
				// Debug.Fail is compiled only into builds where DEBUG is defined. In other builds
				// the method just returns null to the caller.
				Debug.Fail(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Unexpected value for index {0}", index));
				return null;
			}
		}
		/// <summary>
		/// Maps a relationship Type to the case number used by the switch in CreateElementLink. It
		/// is static, filled on the first call, and shared in the same way as createElementMap.
		/// </summary>
		private static global::System.Collections.Generic.Dictionary<global::System.Type, int> createElementLinkMap;
		/// <summary>
		/// Creates an element link of specified type between the given <see cref="ModelElement">ModelElements</see> (as specified by the <see cref="RoleAssignment">RoleAssignments</see>) in the given <see cref="Partition"/>.
		/// </summary>
		/// <param name="partition">The <see cref="Partition"/> used to create the new element link.</param>
		/// <param name="elementLinkType">The <see cref="Type"/> of the relationship to create.</param>
		/// <param name="roleAssignments">The <see cref="ModelElement">ModelElements</see> to relate and the roles in which to relate them.</param>
		/// <param name="propertyAssignments">The initial values for the properties of the new element link.</param>
		/// <returns>ElementLink</returns>
		public sealed override global::Microsoft.VisualStudio.Modeling.ElementLink CreateElementLink(global::Microsoft.VisualStudio.Modeling.Partition partition, global::System.Type elementLinkType, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
		{
			// Both the link type and the role assignments are required. Either one being null
			// throws ArgumentNullException before the map is built or read. The partition and
			// propertyAssignments arguments are passed on unchecked.
			if (elementLinkType == null)
			{
				throw new global::System.ArgumentNullException("elementLinkType");
			}
			if (roleAssignments == null)
			{
				throw new global::System.ArgumentNullException("roleAssignments");
			}
			// The map is filled once, on the first call. It holds the same 11 relationship types
			// that GetGeneratedDomainRoles describes.
			if (ClassDiagramsDomainModel.createElementLinkMap == null)
			{
				// 11 is the starting capacity, and exactly 11 entries are added below.
				ClassDiagramsDomainModel.createElementLinkMap = new global::System.Collections.Generic.Dictionary<global::System.Type, int>(11);
				ClassDiagramsDomainModel.createElementLinkMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.Association), 0);
				ClassDiagramsDomainModel.createElementLinkMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes), 1);
				ClassDiagramsDomainModel.createElementLinkMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments), 2);
				ClassDiagramsDomainModel.createElementLinkMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations), 3);
				ClassDiagramsDomainModel.createElementLinkMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.Generalization), 4);
				ClassDiagramsDomainModel.createElementLinkMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation), 5);
				ClassDiagramsDomainModel.createElementLinkMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole), 6);
				ClassDiagramsDomainModel.createElementLinkMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship), 7);
				ClassDiagramsDomainModel.createElementLinkMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes), 8);
				ClassDiagramsDomainModel.createElementLinkMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes), 9);
				ClassDiagramsDomainModel.createElementLinkMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.Implementation), 10);
			}
			int index;
			// As in CreateElement, the lookup needs an exact Type match. Any relationship type
			// missing from the map throws ArgumentException.
			if (!ClassDiagramsDomainModel.createElementLinkMap.TryGetValue(elementLinkType, out index))
			{
				// Uses the "ElementLinkTypeNotSupported" resource text, formatted with the link
				// type's short Name.
				throw new ArgumentException(String.Format(System.Globalization.CultureInfo.CurrentCulture, dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel.SingletonResourceManager.GetString("ElementLinkTypeNotSupported"), elementLinkType.Name), "elementLinkType");
			}
			// Each case passes the role assignments and property assignments to the relationship's
			// constructor. For example, typeof(Generalization) maps to 4, and case 4 builds new
			// Generalization(partition, roleAssignments, propertyAssignments). The map numbers and
			// the case numbers must stay matched.
			switch (index)
			{
			case 0:
				return new global::dorbevo.Modelling.ClassDiagrams.Association(partition, roleAssignments, propertyAssignments);
			case 1:
				return new global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes(partition, roleAssignments, propertyAssignments);
			case 2:
				return new global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments(partition, roleAssignments, propertyAssignments);
			case 3:
				return new global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations(partition, roleAssignments, propertyAssignments);
			case 4:
				return new global::dorbevo.Modelling.ClassDiagrams.Generalization(partition, roleAssignments, propertyAssignments);
			case 5:
				return new global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation(partition, roleAssignments, propertyAssignments);
			case 6:
				return new global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole(partition, roleAssignments, propertyAssignments);
			case 7:
				return new global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship(partition, roleAssignments, propertyAssignments);
			case 8:
				return new global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes(partition, roleAssignments, propertyAssignments);
			case 9:
				return new global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes(partition, roleAssignments, propertyAssignments);
			case 10:
				return new global::dorbevo.Modelling.ClassDiagrams.Implementation(partition, roleAssignments, propertyAssignments);
			// Reached only if a map entry has no matching case. The debug assertion fires, and the
			// method returns null.
			default:
				Debug.Fail(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Unexpected value for index {0}", index));
				return null;
			}
		}
		#endregion
		#region Custom code
		/// <summary>
		/// Called only from the constructor. It passes the store to the static Instance of
		/// ClassDiagramsSerializationHelper.
		/// </summary>
		private void InitializeSerialization(Microsoft.VisualStudio.Modeling.Store store)
		{
			// Every constructed domain model makes this call again with its own store.
			ClassDiagramsSerializationHelper.Instance.InitializeSerialization(store);
		}
		#endregion
		#region Resource manager and switches
		/// <summary>
		/// The base name of the resource for this domain model.
		/// </summary>
		public const string ResourceBaseName = "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx";

		/// <summary>
		/// Cached instance of the resource manager for this domain model.
		/// </summary>
		private static System.Resources.ResourceManager resourceManager;

		/// <summary>
		/// Gets the <see cref="System.Resources.ResourceManager"/> for this domain model.
		/// </summary>
		public override System.Resources.ResourceManager ResourceManager
		{
			// The debugger steps over this getter. It returns the static singleton, so every
			// instance and the static factory error paths use the same ResourceManager.
			[DebuggerStepThrough]
			get { return SingletonResourceManager; }
		}

		/// <summary>
		/// A singleton instance of the <see cref="System.Resources.ResourceManager"/> used to load resources for this domain model.
		/// </summary>
		public static System.Resources.ResourceManager SingletonResourceManager
		{
			// The debugger steps over this getter. Being static, it can be called without an
			// instance, which is how CreateElement and CreateElementLink read their error texts.
			[DebuggerStepThrough]
			get
			{
				// The manager is created on first access and reused after that.
				if (ClassDiagramsDomainModel.resourceManager == null)
				{
					// Resources are looked up by ResourceBaseName in the assembly that contains
					// this class. ResourceBaseName is the same base name that the class's
					// display-name and description attributes use.
					ClassDiagramsDomainModel.resourceManager = new System.Resources.ResourceManager(ClassDiagramsDomainModel.ResourceBaseName, typeof(ClassDiagramsDomainModel).Assembly);
				}
				return ClassDiagramsDomainModel.resourceManager;
			}
		}
		#endregion
		#region Closure methods
		/// <summary>
		/// Gets an <see cref="IElementVisitorFilter"/> implementing the specified <see cref="ClosureType">closure type</see>.
		/// </summary>
		/// <param name="type">The <see cref="ClosureType"/> for which to retrieve the <see cref="IElementVisitorFilter"/>. </param>
		/// <param name="rootElements">The root elements from which to navigate.</param>
		/// <returns>
		/// An <see cref="IElementVisitorFilter"/> that implements the specified <see cref="ClosureType">closure type</see>.
		/// </returns>
		public override global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter GetClosureFilter(global::Microsoft.VisualStudio.Modeling.ClosureType type, global::System.Collections.Generic.ICollection<global::Microsoft.VisualStudio.Modeling.ModelElement> rootElements)
		{
			// Only copy and delete closures get filters specific to this model. For these two
			// closures, rootElements is ignored, because the cached chains do not depend on it.
			switch (type)
			{
				case Microsoft.VisualStudio.Modeling.ClosureType.CopyClosure :
				{
					return CopyClosure;
				}
				case Microsoft.VisualStudio.Modeling.ClosureType.DeleteClosure :
				{
					return DeleteClosure;
				}
			}
			// Every other closure type, and the arguments as given, go to the base implementation.
			return base.GetClosureFilter(type, rootElements);
		}

		/// <summary>
		/// Gets an <see cref="IElementVisitorFilter"/> for the copy closure.
		/// </summary>
		private static Microsoft.VisualStudio.Modeling.IElementVisitorFilter CopyClosure
		{
			get
			{
				// The chain is built on first use and stored in a static field, so all instances
				// and all calls share one filter object.
				if (null == ClassDiagramsDomainModel.copyClosure)
				{
					// Filters are added in this order: the filter for this model, then the core
					// model filter, then the design-surface filter. The chain holds all three, so
					// a copy covers model elements as well as diagram elements.
					ChainingElementVisitorFilter copyClosureChain = new Microsoft.VisualStudio.Modeling.ChainingElementVisitorFilter();
					copyClosureChain.AddFilter(new global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsCopyClosure());
					copyClosureChain.AddFilter(new CoreCopyClosure());
					copyClosureChain.AddFilter(new Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceCopyClosure());
					// Caches the finished chain. Later calls return it without building a new one.
					dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel.copyClosure = copyClosureChain;
				}
				return dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel.copyClosure;
			}
		}

		/// <summary>
		/// Gets an <see cref="IElementVisitorFilter"/> for the delete closure.
		/// </summary>
		private static Microsoft.VisualStudio.Modeling.IElementVisitorFilter DeleteClosure
		{
			get
			{
				// Built on first use and cached in the static removeClosure field. That field is
				// the only storage behind DeleteClosure.
				if (null == ClassDiagramsDomainModel.removeClosure)
				{
					// Mirrors the copy chain: the delete filter for this model, then the core
					// filter, then the design-surface filter.
					ChainingElementVisitorFilter removeClosureChain = new Microsoft.VisualStudio.Modeling.ChainingElementVisitorFilter();
					removeClosureChain.AddFilter(new global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDeleteClosure());
					removeClosureChain.AddFilter(new CoreDeleteClosure());
					removeClosureChain.AddFilter(new Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDeleteClosure());
					// Caches the finished chain so that later calls get the same object.
					dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel.removeClosure = removeClosureChain;
				}
				return dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel.removeClosure;
			}
		}
		#region Closure variables

		/// <summary>
		/// ClosureCache for the copy closure.
		/// </summary>
		private static Microsoft.VisualStudio.Modeling.IElementVisitorFilter copyClosure;

		/// <summary>
		/// ClosureCache for the delete closure.
		/// </summary>
		private static Microsoft.VisualStudio.Modeling.IElementVisitorFilter removeClosure;
		#endregion
		#endregion
		#region Rule methods
		/// <summary>
		/// Enables the diagram rules associated with the <see cref="ClassDiagramsDomainModel">ClassDiagramsDomainModel domain model</see>.
		/// </summary>
		/// <param name="store">Store in which the domain model rules are to be enabled.</param>
		public static void EnableDiagramRules(Microsoft.VisualStudio.Modeling.Store store)
		{
			// Static, so it works on whatever store is passed in, not on an instance's store. A
			// null store throws ArgumentNullException before any rule is touched.
			if (store == null)
			{
				throw new global::System.ArgumentNullException("store");
			}
			// Rules are switched through that store's RuleManager, so the change affects only this
			// store.
			RuleManager ruleManager = store.RuleManager;
			// These are the same eight rule types that DisableDiagramRules turns off and that
			// GetGeneratedDomainModelTypes lists. A new diagram rule must be added to both methods
			// to be switched consistently.
			ruleManager.EnableRule(typeof(global::dorbevo.Modelling.ClassDiagrams.FixUpDiagram));
			ruleManager.EnableRule(typeof(global::dorbevo.Modelling.ClassDiagrams.DecoratorPropertyChanged));
			ruleManager.EnableRule(typeof(global::dorbevo.Modelling.ClassDiagrams.ConnectorRolePlayerChanged));
			ruleManager.EnableRule(typeof(global::dorbevo.Modelling.ClassDiagrams.CompartmentItemAddRule));
			ruleManager.EnableRule(typeof(global::dorbevo.Modelling.ClassDiagrams.CompartmentItemDeleteRule));
			ruleManager.EnableRule(typeof(global::dorbevo.Modelling.ClassDiagrams.CompartmentItemRolePlayerChangeRule));
			ruleManager.EnableRule(typeof(global::dorbevo.Modelling.ClassDiagrams.CompartmentItemRolePlayerPositionChangeRule));
			ruleManager.EnableRule(typeof(global::dorbevo.Modelling.ClassDiagrams.CompartmentItemChangeRule));
		}

		/// <summary>
		/// Disables the diagram rules associated with the <see cref="ClassDiagramsDomainModel">ClassDiagramsDomainModel domain model</see>.
		/// </summary>
		/// <param name="store">Store in which the domain model rules are to be disabled.</param>
		public static void DisableDiagramRules(Microsoft.VisualStudio.Modeling.Store store)
		{
			// Mirrors EnableDiagramRules: a null store throws before any rule is disabled.
			if (store == null)
			{
				throw new global::System.ArgumentNullException("store");
			}
			// Disables the same eight rule types, in the same order, on this store's RuleManager.
			// Any rule type not in this list keeps its current state.
			RuleManager ruleManager = store.RuleManager;
			ruleManager.DisableRule(typeof(global::dorbevo.Modelling.ClassDiagrams.FixUpDiagram));
			ruleManager.DisableRule(typeof(global::dorbevo.Modelling.ClassDiagrams.DecoratorPropertyChanged));
			ruleManager.DisableRule(typeof(global::dorbevo.Modelling.ClassDiagrams.ConnectorRolePlayerChanged));
			ruleManager.DisableRule(typeof(global::dorbevo.Modelling.ClassDiagrams.CompartmentItemAddRule));
			ruleManager.DisableRule(typeof(global::dorbevo.Modelling.ClassDiagrams.CompartmentItemDeleteRule));
			ruleManager.DisableRule(typeof(global::dorbevo.Modelling.ClassDiagrams.CompartmentItemRolePlayerChangeRule));
			ruleManager.DisableRule(typeof(global::dorbevo.Modelling.ClassDiagrams.CompartmentItemRolePlayerPositionChangeRule));
			ruleManager.DisableRule(typeof(global::dorbevo.Modelling.ClassDiagrams.CompartmentItemChangeRule));
		}
		#endregion
	}
	#endregion
}
