/*
 * Defines the embedding link between one PersistentObjectModel (source role) and one
 * PersistentRootObject (target role) in a Visual Studio DSL Tools store. The link never keeps its
 * own references to the two elements: every read and write goes through DomainRoleInfo with one of
 * the two role Guids, so the store's role-player data is the single state everything shares.
 * Constructors place a new link in a partition, taken directly, from the store's default partition
 * for DomainClassId, or from the source element. Instance properties reach the ends of one
 * existing link. Static helpers start from an element instead, walking the links where it plays a
 * given role, to find the opposite element or the link itself.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;

namespace dratenix.Dsl
{
	// Domain:  PersistentObjectModelHasPersistentRootObject
	/// <summary>
	/// Relationship PersistentObjectModelHasPersistentRootObject is embedding.
	/// </summary>
	[DescriptionResource("dratenix.Dsl.PersistentObjectModelHasPersistentRootObject.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("dratenix.Dsl.PersistentObjectModelHasPersistentRootObject.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	[DomainObjectId("6267dcb6-a73d-48b9-99df-df4775699837")]
	[DomainRelationship(IsEmbedding = true)]
	[DomainModelOwner(typeof(dratenixDomainModel))]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Generated code.")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification="Generated code.")]
	public partial class PersistentObjectModelHasPersistentRootObject : ElementLink
	{
		#region Constructor, domain properties and convenience properties
	
		/// <summary>
		/// PersistentObjectModelHasPersistentRootObject domain class id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0x6267dcb6u, 0xa73d, 0x48b9, 0x99, 0xdf, 0xdf, 0x47, 0x75, 0x69, 0x98, 0x37);

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public PersistentObjectModelHasPersistentRootObject(global::Microsoft.VisualStudio.Modeling.Store store, params RoleAssignment[] roleAssignments)
			: this(store, roleAssignments, null)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id and value pairs to set once the link is created.</param>
		public PersistentObjectModelHasPersistentRootObject(global::Microsoft.VisualStudio.Modeling.Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Constructor. This form is preferred when the partition that will contain the relationship is known.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public PersistentObjectModelHasPersistentRootObject(global::Microsoft.VisualStudio.Modeling.Partition partition, params RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// Constructor. This form is preferred when the partition that will contain the relationship is known.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id and value pairs to set once the link is created.</param>
		public PersistentObjectModelHasPersistentRootObject(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public PersistentObjectModelHasPersistentRootObject(PersistentObjectModel source, PersistentRootObject target)
			: base(source != null ? source.Partition : null,
				new RoleAssignment[] {
					new RoleAssignment(PersistentObjectModelDomainRoleId, source),
					new RoleAssignment(PersistentRootObjectDomainRoleId, target) },
				null)
		{
		}

		#endregion
		#region Domain roles

		/// <summary>
		/// DomainRole PersistentObjectModel id.
		/// </summary>
		public static readonly Guid PersistentObjectModelDomainRoleId = new Guid(0xc76c6595u, 0xa208, 0x471e, 0x81, 0x05, 0x43, 0x82, 0x4f, 0x27, 0x60, 0x91);

		/// <summary>
		/// Source end of the link. The DomainRole attribute's PropertyName, PersistentRootObject,
		/// names the property on the model element that reaches the other end. This role declares
		/// DoNotPropagateCopy, while the target role declares
		/// PropagateCopyToLinkAndOppositeRolePlayer, so the two ends carry different copy settings.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification="Generated code.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification="Generated code.")]
		[DomainObjectId("c76c6595-a208-471e-8105-43824f276091")]
		[DomainRole(DomainRoleOrder.Source, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.One, PropagatesCopy=PropagatesCopyOption.DoNotPropagateCopy, PropertyName="PersistentRootObject", PropertyDisplayNameKey="dratenix.Dsl.PersistentObjectModelHasPersistentRootObject/PersistentObjectModel.PropertyDisplayName")]
		[DisplayNameResource("dratenix.Dsl.PersistentObjectModelHasPersistentRootObject/PersistentObjectModel.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dratenix.Dsl.PersistentObjectModelHasPersistentRootObject/PersistentObjectModel.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public virtual PersistentObjectModel PersistentObjectModel
		{
			// DebuggerStepThrough lets the debugger step over this accessor instead of entering
			// the store call.
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The store keeps role players as ModelElement, so the result is cast to the role
				// type. A player of another type would throw InvalidCastException here, while the
				// static getters below use "as" and yield null.
				return (PersistentObjectModel)DomainRoleInfo.GetRolePlayer(this, PersistentObjectModelDomainRoleId);
			}

			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				// The player is written into the store by role id and not into a field, so the
				// link and the store cannot disagree about this end.
				DomainRoleInfo.SetRolePlayer(this, PersistentObjectModelDomainRoleId, value);
			}
		}

		/// <summary>
		/// Looks up from the root object's side. The element plays the PersistentRootObject role,
		/// so that role id is passed, and GetLinkedElement returns the element on the opposite end
		/// of its link. "as" turns a missing or mismatched player into null instead of an
		/// exception.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification="Generated code.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification="Generated code.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0", Justification="Generated code.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification="Generated code.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062", Justification="Generated code.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification="Generated code.")]
		[DebuggerStepThrough]
		public static PersistentObjectModel GetPersistentObjectModel(PersistentRootObject element)
		{
			// Passing PersistentObjectModelDomainRoleId here would treat the root object as a
			// model, so the role id must match the element's own role, not the one being returned.
			return DomainRoleInfo.GetLinkedElement(element, PersistentRootObjectDomainRoleId) as PersistentObjectModel;
		}

		/// <summary>
		/// Counterpart of GetPersistentObjectModel. It works from the root object's side, so it can
		/// attach it to a model without first locating an existing link.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2208", Justification="Generated code.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification="Generated code.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0", Justification="Generated code.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="1", Justification="Generated code.")]
		[DebuggerStepThrough]
		public static void SetPersistentObjectModel(PersistentRootObject element, PersistentObjectModel newPersistentObjectModel)
		{
			// The element's own role id, PersistentRootObjectDomainRoleId, is passed, and the
			// store links the element to newPersistentObjectModel on the opposite role.
			DomainRoleInfo.SetLinkedElement(element, PersistentRootObjectDomainRoleId, newPersistentObjectModel);
		}

		/// <summary>
		/// DomainRole PersistentRootObject id.
		/// </summary>
		public static readonly Guid PersistentRootObjectDomainRoleId = new Guid(0x2f487e42u, 0x84ca, 0x4de0, 0xa0, 0xe5, 0x6a, 0xb9, 0x54, 0x1c, 0xf, 0x97);

		/// <summary>
		/// Target end of the link, the embedded root object. Both roles declare Multiplicity One,
		/// so each element is described as having a single link of this type. PropagatesDelete is
		/// set only on this role, marking deletion to carry through to the root object and not to
		/// the model.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification="Generated code.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification="Generated code.")]
		[DomainObjectId("2f487e42-84ca-4de0-a0e5-6ab9541c0f97")]
		[DomainRole(DomainRoleOrder.Target, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.One, PropagatesCopy=PropagatesCopyOption.PropagateCopyToLinkAndOppositeRolePlayer, PropagatesDelete=true, PropertyName="PersistentObjectModel", PropertyDisplayNameKey="dratenix.Dsl.PersistentObjectModelHasPersistentRootObject/PersistentRootObject.PropertyDisplayName")]
		[DisplayNameResource("dratenix.Dsl.PersistentObjectModelHasPersistentRootObject/PersistentRootObject.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dratenix.Dsl.PersistentObjectModelHasPersistentRootObject/PersistentRootObject.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public virtual PersistentRootObject PersistentRootObject
		{
			// DebuggerStepThrough keeps step-into from landing in this one-line accessor.
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The cast from the stored ModelElement has the same effect as on the source end:
				// a player of another type throws here instead of returning null.
				return (PersistentRootObject)DomainRoleInfo.GetRolePlayer(this, PersistentRootObjectDomainRoleId);
			}

			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				// This only changes which element is the target of this existing link. The static
				// SetPersistentRootObject below starts from the model element instead.
				DomainRoleInfo.SetRolePlayer(this, PersistentRootObjectDomainRoleId, value);
			}
		}

		/// <summary>
		/// Mirror of GetPersistentObjectModel. A model element plays the PersistentObjectModel
		/// role, so that id is used, and the root object at the other end comes back, or null when
		/// none is linked.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification="Generated code.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification="Generated code.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0", Justification="Generated code.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification="Generated code.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062", Justification="Generated code.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification="Generated code.")]
		[DebuggerStepThrough]
		public static PersistentRootObject GetPersistentRootObject(PersistentObjectModel element)
		{
			// The role id names the side the argument plays, not the side being fetched; swapping
			// the two Guids would return the wrong end or null.
			return DomainRoleInfo.GetLinkedElement(element, PersistentObjectModelDomainRoleId) as PersistentRootObject;
		}

		/// <summary>
		/// Assigns the root object of a model from the model's side by way of SetLinkedElement on
		/// the model's role.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2208", Justification="Generated code.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification="Generated code.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0", Justification="Generated code.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="1", Justification="Generated code.")]
		[DebuggerStepThrough]
		public static void SetPersistentRootObject(PersistentObjectModel element, PersistentRootObject newPersistentRootObject)
		{
			// Same pattern as SetPersistentObjectModel with the roles reversed: element is the
			// model, and the new root object takes the opposite role.
			DomainRoleInfo.SetLinkedElement(element, PersistentObjectModelDomainRoleId, newPersistentRootObject);
		}

		#endregion
		#region GetLink methods
		/// <summary>
		/// Returns the link itself rather than the root object, for callers that need the
		/// ElementLink, for example to read it or delete it. The Multiplicity One declaration leads
		/// it to take only the first link.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="1", Justification="Generated code.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062", Justification="Generated code.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification="Generated code.")]
		[DebuggerStepThrough]
		public static PersistentObjectModelHasPersistentRootObject GetLinkToPersistentRootObject(PersistentObjectModel persistentObjectModelInstance)
		{
			// Collects every link of this type in which the model plays the source role; the
			// generic argument filters to this relationship class.
			ReadOnlyCollection<PersistentObjectModelHasPersistentRootObject> peerLinks =
				DomainRoleInfo.GetElementLinks<PersistentObjectModelHasPersistentRootObject>(persistentObjectModelInstance, PersistentObjectModelDomainRoleId);
			// This is only a reference assignment, so the collection is used through IList for
			// Count and the indexer without being copied.
			IList<PersistentObjectModelHasPersistentRootObject> links = peerLinks;
			// An element with no link gives Count 0 and the method returns null instead of
			// throwing. With one link, links[0] is that link; any further links are ignored.
			return (links.Count > 0) ? links[0] : null;
		}

		/// <summary>
		/// Same lookup as GetLinkToPersistentRootObject, but from the root object's side, so it
		/// finds the link that embeds a given root object.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="1", Justification="Generated code.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062", Justification="Generated code.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification="Generated code.")]
		[DebuggerStepThrough]
		public static PersistentObjectModelHasPersistentRootObject GetLinkToPersistentObjectModel(PersistentRootObject persistentRootObjectInstance)
		{
			// The root object's role id is used because the argument plays the target role.
			ReadOnlyCollection<PersistentObjectModelHasPersistentRootObject> peerLinks =
				DomainRoleInfo.GetElementLinks<PersistentObjectModelHasPersistentRootObject>(persistentRootObjectInstance, PersistentRootObjectDomainRoleId);
			IList<PersistentObjectModelHasPersistentRootObject> links = peerLinks;
			// Returns null when the root object is not embedded in any model, which callers can
			// test before using the link.
			return (links.Count > 0) ? links[0] : null;
		}

		/// <summary>
		/// Returns every link joining this exact model and root object. It scans only the source's
		/// links, so its cost depends on how many links the model has and not on the store's size.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0", Justification="Generated code.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="1", Justification="Generated code.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062", Justification="Generated code.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification="Generated code.")]
		[DebuggerStepThrough]
		public static ReadOnlyCollection<PersistentObjectModelHasPersistentRootObject> GetLinks(PersistentObjectModel source, PersistentRootObject target)
		{
			// Only links where source plays the model role are fetched; the target is then matched
			// by hand in the loop.
			ReadOnlyCollection<PersistentObjectModelHasPersistentRootObject> peerLinks =
				DomainRoleInfo.GetElementLinks<PersistentObjectModelHasPersistentRootObject>(source, PersistentObjectModelDomainRoleId);
			// A fresh list on each call, so the result reflects the store at call time and is not
			// updated afterwards.
			List<PersistentObjectModelHasPersistentRootObject> returnLinks = new List<PersistentObjectModelHasPersistentRootObject>();
			// Each of source's links is tested in turn. target must not be null, since
			// target.Equals is called for every link; if source has no links, the loop body never
			// runs and a null target goes unnoticed.
			foreach(PersistentObjectModelHasPersistentRootObject link in peerLinks)
			{
				// Equals is called on target with the link's current root object. If the model's
				// single link points at root object X, GetLinks(model, X) yields one link and
				// GetLinks(model, Y) yields an empty collection.
				if(target.Equals(link.PersistentRootObject))
				{
					// Matches are kept in the order GetElementLinks returned them.
					returnLinks.Add(link);
				}
			}
			// AsReadOnly wraps the new list so callers cannot add or remove links through the
			// returned collection.
			return returnLinks.AsReadOnly();
		}
		/// <summary>
		/// Like GetLinks, but stops at the first link joining source and target, for callers that
		/// need a single link or null.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0", Justification="Generated code.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="1", Justification="Generated code.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062", Justification="Generated code.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065", Justification="Generated code.")]
		[DebuggerStepThrough]
		public static PersistentObjectModelHasPersistentRootObject GetLink(PersistentObjectModel source, PersistentRootObject target)
		{
			// The links come from source's side only, so a target that is linked to a different
			// model is never seen here.
			ReadOnlyCollection<PersistentObjectModelHasPersistentRootObject> peerLinks =
				DomainRoleInfo.GetElementLinks<PersistentObjectModelHasPersistentRootObject>(source, PersistentObjectModelDomainRoleId);
			IList<PersistentObjectModelHasPersistentRootObject> links = peerLinks;
			// The scan exits as soon as one link matches, so later links, if any, are not
			// examined.
			foreach (PersistentObjectModelHasPersistentRootObject link in links)
			{
				// The same rule holds as in GetLinks: target must not be null whenever source has
				// at least one link.
				if (target.Equals(link.PersistentRootObject))
				{
					// The first link in store order whose root object equals target is returned,
					// with no check for others.
					return link;
				}
			}
			// No link between this pair, including when source has no links at all, gives null
			// instead of an exception.
			return null;
		}
		#endregion
	}

}
