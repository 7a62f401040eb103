/*
 * Defines the embedding link that ties a ModelClass, as source, to a ModelAttribute, as target, in
 * the modeling store. The constructors place each new link in a partition and bind both ends by
 * role Id. When given a ModelClass, they take the partition from that class. When given a store,
 * they take the store's default partition for this domain class. The instance properties read or
 * re-point one end of a single link through DomainRoleInfo. The static helpers start from an
 * element and follow a role Id, either to the elements on the far side or to the link objects
 * themselves. The class role allows zero to many links and the attribute role exactly one, so a
 * class can own any number of attributes while each attribute expects a single owning class.
 */
namespace dorbevo.Modelling.ClassDiagrams {
	/// <summary>
	/// The one-to-many relationship from each ModelClass to its contained ModelAttributes.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("1fcefa50-b03f-4d9d-b156-096aaa2192c8")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ClassHasAttributes.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.ClassHasAttributes.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwnerAttribute(typeof(ClassDiagramsDomainModel))]
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainRelationship(IsEmbedding = true)]
	public class ClassHasAttributes : global::Microsoft.VisualStudio.Modeling.ElementLink {
		#region Constructor, domain class Id
		/// <summary>
		/// ClassHasAttributes domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x1fcefa50, 0xb03f, 0x4d9d, 0xb1, 0x56, 0x09, 0x6a, 0xaa, 0x21, 0x92, 0xc8);
		
		/// <summary>
		/// Constructor mirroring base class.
		/// </summary>
		/// <param name="source">ModelClass to use as the source of the relationship.</param>
		/// <param name="target">ModelAttribute to use as the target of the relationship.</param>
		public ClassHasAttributes(global::dorbevo.Modelling.ClassDiagrams.ModelClass source, global::dorbevo.Modelling.ClassDiagrams.ModelAttribute target) : 
				base(source == null ? null : source.Partition, new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] { new global::Microsoft.VisualStudio.Modeling.RoleAssignment(ModelClassDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(AttributeDomainRoleId, target) }, null) {
		}
		
		/// <summary>
		/// Constructor mirroring base class. Gets default partition for class.
		/// </summary>
		public ClassHasAttributes(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : 
				base(store == null ? null : store.DefaultPartitionForClass(ClassHasAttributes.DomainClassId), roleAssignments, null) {
		}
		
		/// <summary>
		/// Constructor mirroring base class. Gets default partition for class.
		/// </summary>
		public ClassHasAttributes(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(store == null ? null : store.DefaultPartitionForClass(ClassHasAttributes.DomainClassId), roleAssignments, propertyAssignments) {
		}
		
		/// <summary>
		/// Constructor mirroring base class.
		/// </summary>
		public ClassHasAttributes(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : 
				base(partition, roleAssignments, null) {
		}
		
		/// <summary>
		/// Constructor mirroring base class.
		/// </summary>
		public ClassHasAttributes(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(partition, roleAssignments, propertyAssignments) {
		}
		#endregion // Constructor, domain class Id
		
		#region Role properties of ClassHasAttributes
		/// <summary>
		/// ClassHasAttributes Domain Role Id for ModelClass role.
		/// </summary>
		public static readonly global::System.Guid ModelClassDomainRoleId = new global::System.Guid(0xf4019c94, 0xd3cc, 0x4ded, 0x8c, 0x63, 0x61, 0x94, 0xa1, 0x8d, 0x1a, 0xb1);
		
		/// <summary>
		/// The role played by the ModelClass object in views of the relationship.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(
			global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName="Attributes", PropagatesCopy=global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("f4019c94-d3cc-4ded-8c63-6194a18d1ab1")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.ClassHasAttributes/ModelClass.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ClassHasAttributes/ModelClass.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.ClassDiagrams.ModelClass ModelClass {
			// DebuggerStepThrough makes the debugger skip over these one-line accessors, so
			// stepping lands in the caller rather than in the role lookup.
			[global::System.Diagnostics.DebuggerStepThrough]
			get {
				// Reads the element now filling this link's ModelClass role; a null player passes
				// through the cast as null.
				return (global::dorbevo.Modelling.ClassDiagrams.ModelClass)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, ModelClassDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set {
				// Re-points the source end of this existing link, so the same link object moves
				// its attribute under another class instead of being deleted and recreated.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, ModelClassDomainRoleId, value);
			}
		}
		/// <summary>
		/// Static helpers like this one start from an element rather than from a link, which lets
		/// callers reach the other end without first finding the link.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ClassDiagrams.ModelClass GetModelClass(global::dorbevo.Modelling.ClassDiagrams.ModelAttribute element) {
			// Follows the attribute's own role to the opposite end; the as-cast yields null when
			// the attribute has no owning class or the linked element is not a ModelClass.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, AttributeDomainRoleId) as global::dorbevo.Modelling.ClassDiagrams.ModelClass;
		}
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetModelClass(global::dorbevo.Modelling.ClassDiagrams.ModelAttribute element, global::dorbevo.Modelling.ClassDiagrams.ModelClass newModelClass) {
			// Uses the attribute's role Id, so the store works on the attribute side, where the
			// One multiplicity allows a single link, and makes newModelClass the element at the
			// other end.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, AttributeDomainRoleId, newModelClass);
		}
		
		/// <summary>
		/// ClassHasAttributes Domain Role Id for Attribute role.
		/// </summary>
		public static readonly global::System.Guid AttributeDomainRoleId = new global::System.Guid(0x4707b0c0, 0xa238, 0x4953, 0x88, 0xbd, 0x33, 0x83, 0xb7, 0x1d, 0x7a, 0x3c);
		
		/// <summary>
		/// The role played by the ModelAttribute object in views of the relationship.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(
			global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName="ModelClass", PropagatesDelete=true, PropagatesCopy=global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.One)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("4707b0c0-a238-4953-88bd-3383b71d7a3c")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.ClassHasAttributes/Attribute.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ClassHasAttributes/Attribute.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.ClassDiagrams.ModelAttribute Attribute {
			// Same step-through treatment as the ModelClass accessors above.
			[global::System.Diagnostics.DebuggerStepThrough]
			get {
				// Reads the element filling this link's Attribute role, casting it back to
				// ModelAttribute.
				return (global::dorbevo.Modelling.ClassDiagrams.ModelAttribute)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, AttributeDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set {
				// Re-points the target end of this link, handing this class's slot to a different
				// attribute.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, AttributeDomainRoleId, value);
			}
		}
		/// <summary>
		/// This is the class-side counterpart of GetModelClass, keyed by the ModelClass role
		/// instead of the Attribute role.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelAttribute> GetAttributes(global::dorbevo.Modelling.ClassDiagrams.ModelClass element) {
			// Returns a LinkedElementCollection bound to the class's role, so adding to or
			// removing from it creates or deletes ClassHasAttributes links rather than editing a
			// detached list.
			return global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelAttribute>, global::dorbevo.Modelling.ClassDiagrams.ModelAttribute>(element, ModelClassDomainRoleId);
		}
		#endregion // Role properties of ClassHasAttributes
		#region Static methods
		
		/// <summary>
		/// Find instances of ClassHasAttributes that point to ModelClass.
		/// </summary>
		/// <param name="modelClassInstance">ModelClass instance.</param>
		/// <returns>ReadOnlyCollection of ClassHasAttributes instances.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes> GetLinksToAttributes(global::dorbevo.Modelling.ClassDiagrams.ModelClass modelClassInstance) {
			// Returns the links rather than the attributes, so callers can inspect or delete
			// individual links; a class with no attributes gives an empty collection.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes>(modelClassInstance, ModelClassDomainRoleId);
		}
		/// <summary>
		/// Find the instance of ClassHasAttributes that points to ModelAttribute.
		/// </summary>
		/// <param name="attributeInstance">ModelAttribute instance.</param>
		/// <returns>ClassHasAttributes instance or null.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes GetLinkToModelClass(global::dorbevo.Modelling.ClassDiagrams.ModelAttribute attributeInstance) {
			// Queries from the attribute side, where the One multiplicity means at most one link
			// is expected.
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes>(attributeInstance, ClassHasAttributes.AttributeDomainRoleId);
			// Gives null instead of throwing when the attribute has no owning link; if several
			// links were present, only the first would be returned.
			return (links.Count == 0) ? null : links[0];
		}
		/// <summary>
		/// Find instances of ClassHasAttributes that point to source and target.
		/// </summary>
		/// <param name="source">ModelClass instance.</param>
		/// <param name="target">ModelAttribute instance.</param>
		/// <returns>ReadOnlyCollection of ClassHasAttributes instances.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes> GetLinks(global::dorbevo.Modelling.ClassDiagrams.ModelClass source, global::dorbevo.Modelling.ClassDiagrams.ModelAttribute target) {
			// Matches accumulate here and are handed back read-only, so a caller gets an empty
			// collection rather than null when nothing matches.
			global::System.Collections.Generic.List<global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes> retVal = new global::System.Collections.Generic.List<global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes>();
			// Scans from the source side only, so the work grows with the number of attributes the
			// class holds.
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes>(source, ClassHasAttributes.ModelClassDomainRoleId);
			foreach (global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes link in links) {
				// Equals is called on target, so target must be non-null whenever the class has
				// any links; a null link.Attribute is simply not a match.
				if (target.Equals(link.Attribute)) {
					// Every matching link is kept, not just the first, which is the difference
					// from GetLink below.
					retVal.Add(link);
				}
			}
			return retVal.AsReadOnly();
		}
		
		/// <summary>
		/// Find instance of ClassHasAttributes that points to source and target.
		/// </summary>
		/// <param name="source">ModelClass instance.</param>
		/// <param name="target">ModelAttribute instance.</param>
		/// <returns>ClassHasAttributes instance or null.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes GetLink(global::dorbevo.Modelling.ClassDiagrams.ModelClass source, global::dorbevo.Modelling.ClassDiagrams.ModelAttribute target) {
			// Runs the same source-side scan as GetLinks but returns at the first hit. For a class
			// holding attributes A, B and C with target B, it returns after two comparisons.
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes>(source, ClassHasAttributes.ModelClassDomainRoleId);
			foreach (global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes link in links) {
				// Like GetLinks, this requires a non-null target whenever the class has links,
				// since Equals is invoked on it.
				if (target.Equals(link.Attribute)) {
					return link;
				}
			}
			// Null means the target is not among this class's attributes, including when it
			// belongs to a different class or the class has none.
			return null;
		}
		#endregion // Static methods
	}
}
