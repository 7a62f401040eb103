using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;

namespace dratenix.Dsl
{
	#region PersistentObjectBase
	/// <summary>
	/// Abstract base for persistent business objects. It owns properties and methods, accepts them
	/// as dropped content, and checks on open, save and menu validation that its name is non-empty
	/// and member names do not clash.
	/// </summary>
	[DomainModelOwner(typeof(dratenixDomainModel))]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.PersistentObjectBase.Description", typeof(dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("c10b90be-d762-4db4-9f71-88364fd57743")]
	// Element PersistentObjectBase
	[global::Microsoft.VisualStudio.Modeling.Validation.ValidationState(Microsoft.VisualStudio.Modeling.Validation.ValidationState.Enabled)]
	[global::Microsoft.VisualStudio.Modeling.Validation.ValidationState(Microsoft.VisualStudio.Modeling.Validation.ValidationState.Enabled)]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dratenix.Dsl.PersistentObjectBase.DisplayName", typeof(dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	public abstract class PersistentObjectBase : NamedElement
	{
		#region Constructors, domain class id
	
		/// <summary>
		/// PersistentObjectBase domain class id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xc10b90be, 0xd762, 0x4db4, 0x9f, 0x71, 0x88, 0x36, 0x4f, 0xd5, 0x77, 0x43);

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="partition">Partition where instance is to be created.</param>
		/// <param name="propertyAssignments">New element property assignments.</param>
		protected PersistentObjectBase(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Role properties
		/// <summary>
		/// Returns a collection of links joining PersistentObjectBase to Comment via role MyComments.
		/// </summary>
		public  virtual  global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<Comment> MyComments
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Comments reach this object through the subject role of
				// CommentsReferencePersistentObjectBases, so this object sits on the subject end
				// of that link.
				return GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<Comment>, Comment>(global::dratenix.Dsl.CommentsReferencePersistentObjectBases.SubjectDomainRoleId);
			}
		}
		/// <summary>
		/// Returns a collection of links joining PersistentObjectBase to Property via role Properties.
		/// </summary>
		public  virtual  global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<Property> Properties
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<Property>, Property>(global::dratenix.Dsl.PersistentObjectBaseHasProperties.PersistentObjectBaseDomainRoleId);
			}
		}
		/// <summary>
		/// Returns a collection of links joining PersistentObjectBase to Method via role Methods.
		/// </summary>
		public  virtual  global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<Method> Methods
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<Method>, Method>(global::dratenix.Dsl.PersistentObjectBaseHasMethods.PersistentObjectBaseDomainRoleId);
			}
		}
		/// <summary>
		/// Returns a collection of links joining PersistentObjectBase to PersistentObjectBase via role Targets.
		/// </summary>
		public  virtual  global::Microsoft.VisualStudio.Modeling.ReadOnlyLinkedElementCollection<PersistentObjectBase> Targets
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Targets are read from the Source role of PersistentRelation. This object is the
				// source and the collection holds the other ends. The collection is read-only, so
				// links must be created through the relationship itself.
				return GetRoleCollection<global::Microsoft.VisualStudio.Modeling.ReadOnlyLinkedElementCollection<PersistentObjectBase>, PersistentObjectBase>(global::dratenix.Dsl.PersistentRelation.SourceDomainRoleId);
			}
		}
		/// <summary>
		/// Returns a collection of links joining PersistentObjectBase to PersistentObjectBase via role Sources.
		/// </summary>
		public  virtual  global::Microsoft.VisualStudio.Modeling.ReadOnlyLinkedElementCollection<PersistentObjectBase> Sources
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Sources are the mirror of Targets: the links where this object plays the Target
				// role.
				return GetRoleCollection<global::Microsoft.VisualStudio.Modeling.ReadOnlyLinkedElementCollection<PersistentObjectBase>, PersistentObjectBase>(global::dratenix.Dsl.PersistentRelation.TargetDomainRoleId);
			}
		}
		/// <summary>
		/// Returns a collection of links joining PersistentObjectBase to PersistentObject via role ContainedTargets.
		/// </summary>
		public  virtual  global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<PersistentObject> ContainedTargets
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Only PersistentObject instances can be contained, even though the owner is any
				// PersistentObjectBase.
				return GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<PersistentObject>, PersistentObject>(global::dratenix.Dsl.Containment.SourceDomainRoleId);
			}
		}
		#endregion
		#region Merge methods
		/// <summary>
		/// Returns True if the passed in Element group can merge with target.
		/// </summary>
		/// <param name="rootElement">Target for merge, this has to be equal or an ancestor of the current element.</param>
		/// <param name="elementGroupPrototype">Information that guided the creation of elementGroup.</param>
		protected override bool CanMerge(global::Microsoft.VisualStudio.Modeling.ProtoElementBase rootElement, global::Microsoft.VisualStudio.Modeling.ElementGroupPrototype elementGroupPrototype)
		{
			if (elementGroupPrototype == null)
				throw new global::System.ArgumentNullException("elementGroupPrototype");

			// A null root means there is no target class to test, so the decision goes straight to
			// the base class.
			var targetDomainClass = rootElement != null ? this.Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId) : null;
			if (targetDomainClass != null)
			{
				// Methods and properties, including subclasses of either, are always accepted as
				// drop content. Every other class is left to the base rules.
				if (targetDomainClass.IsDerivedFrom(Method.DomainClassId))
					return true;
				if (targetDomainClass.IsDerivedFrom(Property.DomainClassId))
					return true;
				
			}


			// Only reached when the root is neither a Method nor a Property.
			return base.CanMerge(rootElement, elementGroupPrototype);
		}
		/// <summary>
		/// Connects a merged element to its parent target.
		/// </summary>
		protected override void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup)
		{
			if (sourceElement == null)
				throw new global::System.ArgumentNullException("sourceElement");

			// Method is tested before Property. An element that matched both would be linked only
			// as a method.
			var sourceMethod = sourceElement as Method;
			var method = sourceMethod;
			if (method != null)
			{
				// Each branch returns after adding its single link, so the base MergeRelate never
				// creates a second relationship for the same element.
				this.Methods.Add(method);
				return;
			}

			var sourceProperty = sourceElement as Property;
			if (sourceProperty != null)
			{
				this.Properties.Add(sourceProperty);
				return;
			}

			//For mixin design pattern, it is possible that this method is getting called without creating any 
			//other relationship than containment. In this case no mans land would be created. While merging such 
			//elements we return from here.
			var extensionElement = sourceElement as ExtensionElement;
			// Mixin merges can arrive with only a containment link already made. An
			// ExtensionElement is left unlinked here only when the top-level transaction context
			// carries the "MixInDesignPattern" key. Any other ExtensionElement falls through to
			// the base merge.
			if ((extensionElement != null) && sourceElement.Store.TransactionManager.CurrentTransaction.TopLevelTransaction.Context.ContextInfo.ContainsKey("MixInDesignPattern"))
			{
				return;
			}

			base.MergeRelate(sourceElement, elementGroup);
		}
		/// <summary>
		/// Disconnects the merged element from it parent target.
		/// </summary>
		protected override void MergeDisconnect(ModelElement sourceElement)
		{
			if (sourceElement == null)
				throw new global::System.ArgumentNullException("sourceElement");
			var method = sourceElement as Method;
			if (method != null)
			{
				// Every PersistentObjectBaseHasMethods link between this object and the method is
				// removed, including duplicates. The method element itself is not deleted here.
				foreach (var link in PersistentObjectBaseHasMethods.GetLinks(this, method))
				{
					// Both role ids are passed to Delete so the deletion does not propagate
					// through those roles. The link goes away while this object and the method
					// both remain.
					link.Delete(PersistentObjectBaseHasMethods.PersistentObjectBaseDomainRoleId, PersistentObjectBaseHasMethods.MethodDomainRoleId);
				}
				return;
			}

			var sourceProperty = sourceElement as Property;
			if (sourceProperty != null)
			{
				foreach (var link in PersistentObjectBaseHasProperties.GetLinks(this, sourceProperty))
				{
					// Both role ids are passed so the property and this object survive. Only the
					// relationship between them is removed.
					link.Delete(PersistentObjectBaseHasProperties.PersistentObjectBaseDomainRoleId, PersistentObjectBaseHasProperties.PropertyDomainRoleId
						);
				}
				return;
			}

			// Anything other than a Method or Property is disconnected by the base class.
			base.MergeDisconnect(sourceElement);
		}
		#endregion
		#region Validation hooks
		#region ValidateTypeNameNonEmpty
		/// <summary>
		/// Validation Method for ValidateTypeNameNonEmpty
		/// </summary>
		[ValidationMethod(ValidationCategories.Open | ValidationCategories.Save | ValidationCategories.Menu)]
		private void ValidateTypeNameNonEmpty(ValidationContext context)
		{
			var typeName = this.Name;
			// Trim runs on Name before the empty check, so a name of only whitespace counts as
			// empty. A null Name throws here instead of logging the error.
			if (string.IsNullOrEmpty(typeName.Trim()))
				context.LogError(dratenix.Dsl.Validation.Resource.EmptyTypeNameError, "VSL2072", this);
		}
		#endregion
		#region ValidateAttributeUniqueName
		/// <summary>
		/// Validation Method for ValidateAttributeUniqueName
		/// </summary>
		[ValidationMethod(ValidationCategories.Open | ValidationCategories.Menu)]
		[ValidationMethod(ValidationCategories.Save)]
		private void ValidateAttributeUniqueName(ValidationContext context)
		{
			var attributes = new global::System.Collections.Generic.Dictionary<string, Property>();
			foreach (var attribute in this.Properties)
			{
				Property previousAttribute;
				// The first property with a given name is the one kept in the map. Each later
				// duplicate logs its own error against itself, so three properties named "Id" give
				// two errors. The key comparison is ordinal and case-sensitive, so "Id" and "id"
				// do not clash.
				if (attributes.TryGetValue(attribute.Name, out previousAttribute))
				{
					context.LogError(
						string.Format(global::System.Globalization.CultureInfo.CurrentUICulture, dratenix.Dsl.Validation.Resource.DuplicateAttributeError, this.Name, attribute.Name),
						"VSL2101", this, attribute);
				}
				else
				{
					attributes[attribute.Name] = attribute;
				}
			}
		}
		#endregion
		#region ValidateAttributeAndOperationHasUniqueName
		/// <summary>
		/// Validation Method for ValidateAttributeAndOperationHasUniqueName
		/// </summary>
		[ValidationMethod(ValidationCategories.Open | ValidationCategories.Save | ValidationCategories.Menu)]
		private void ValidateAttributeAndOperationHasUniqueName(ValidationContext context)
		{
			foreach (var method in this.Methods)
			{
				foreach (var attribute in this.Properties)
				{
					// Every method is compared against every property, costing methods ×
					// properties comparisons. A method whose name matches two properties logs two
					// errors. Comparison is culture-invariant but case-sensitive, so "Save" and
					// "save" are not reported.
					if (global::System.StringComparer.InvariantCulture.Compare(method.Name, attribute.Name) == 0)
					{
						context.LogError(
							string.Format(global::System.Globalization.CultureInfo.CurrentUICulture, dratenix.Dsl.Validation.Resource.OperationAndAttributeHaveSameNameError, this.Name, method.Name),
							"VSL2130", this, method);
					}
				}
			}
		}
		#endregion
		#endregion
	}
	#endregion
}
