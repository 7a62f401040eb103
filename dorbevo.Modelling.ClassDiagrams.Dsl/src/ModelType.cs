using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Validation;
using System;
using dorbevo.Modelling.ClassDiagrams.Validation;

namespace dorbevo.Modelling.ClassDiagrams
{
	/// <summary>
	/// DomainClass ModelType.
	/// </summary>
	[DomainObjectId("83ef208b-1685-4e5c-a4b9-64460f80661e")]
	[ValidationState(ValidationState.Enabled)]
	[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ModelType.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.ClassDiagrams.ModelType.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel))]
	[CLSCompliant(true)]
	public abstract partial class ModelType : ClassModelElement
	{
		/// <summary>
		/// DomainClass ModelType domain class Id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0x83ef208b, 0x1685, 0x4e5c, 0xa4, 0xb9, 0x64, 0x46, 0x0f, 0x80, 0x66, 0x1e);
		/// <summary>
		/// Initializes a new instance of <see cref="ModelType"/>.
		/// </summary>
		/// <param name="partition">The <see cref="Partition"/> instance where the newly created instance will be placed.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element has been created and attached.</param>
		protected ModelType(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		/// <summary>
		/// Provides access to the ModelRoot element holding a recursive aggregation relating a model element to its sub-element types.
		/// </summary>
		public virtual global::dorbevo.Modelling.ClassDiagrams.ModelRoot ModelRoot
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This returns null when the type has no owning ModelRoot link. The "as" cast also
				// gives null, instead of throwing, if the linked element is not a ModelRoot.
				return DomainRoleInfo.GetLinkedElement(this, ModelRootHasTypes.TypeDomainRoleId) as global::dorbevo.Modelling.ClassDiagrams.ModelRoot;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Setting this replaces the ModelRootHasTypes link through the Type role, so a
				// type has at most one owning root. This needs an open store transaction, as every
				// link change does.
				DomainRoleInfo.SetLinkedElement(this, ModelRootHasTypes.TypeDomainRoleId, value);
			}
		}
		/// <summary>
		/// Provides access to the linked collection of all instances referencing this type via comments.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.Comment> Comments
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The collection is live over the CommentsReferenceTypes links, so adding or
				// removing items creates or deletes those links.
				return GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.Comment>, global::dorbevo.Modelling.ClassDiagrams.Comment>(CommentsReferenceTypes.SubjectDomainRoleId);
			}
		}
		/// <summary>
		/// Provides access to the linked collection of implemented interfaces.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelInterface> Implements
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Items are the interfaces reached through Implementation links where this type
				// plays the Implementor role, and changes here edit those links.
				return GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelInterface>, global::dorbevo.Modelling.ClassDiagrams.ModelInterface>(Implementation.ImplementorDomainRoleId);
			}
		}
		/// <summary>
		/// Validation method for constraint: TypeNameNonEmpty.
		/// It checks whether <see cref="Name"/> is non empty.
		/// </summary>
		/// <param name="context">Validation context.</param>
		[ValidationMethod(ValidationCategories.Save | ValidationCategories.Open | ValidationCategories.Menu)]
		private void ValidateTypeNameNonEmpty(ValidationContext context)
		{
			string name = Name;
			// Trim runs before the emptiness test, so a name made only of whitespace, such as "
			// ", counts as empty and logs the error. If Name is null, Trim throws before the check
			// is reached.
			string actualName = name.Trim();
			if (string.IsNullOrEmpty(actualName))
			{
				// The error names this element as the failing object, so the validation output can
				// lead back to the type. The code string is passed as given and is not built from
				// any value.
				context.LogError(
					Resource.EmptyTypeNameError,
					"OIZ1888",
					this);
			}
		}
	}
}
