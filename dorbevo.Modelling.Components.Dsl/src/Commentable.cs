/*
 * Defines an abstract model element type between NamedElement and more specific element classes,
 * adding the ability to be the subject of comments. Its single role property reads the Comment
 * elements linked to it through the CommentReferencesSubjects relationship in the model store, so
 * the collection reflects the current links rather than a stored list.
 */
using System;
using System.ComponentModel;
using DslModeling = global::Microsoft.VisualStudio.Modeling;
using DslDesign = global::Microsoft.VisualStudio.Modeling.Design;
using DslDiagrams = global::Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.Components
{
	#region Commentable
	/// <summary>
	/// Commentable DomainClass
	/// </summary>
	[global::System.CLSCompliant(true)]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.MSInternal", "CA903:InternalNamespaceShouldNotContainPublicTypes", Justification="Generated code.")]
	[DslModeling::DomainObjectId("ceaf40b0-9b3c-493a-9195-d4a0ee6611bd")]
	[DslDesign::DisplayNameResource("dorbevo.Modelling.Components.Commentable.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DslDesign::DescriptionResource("dorbevo.Modelling.Components.Commentable.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DslModeling::DomainModelOwner(typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel))]
	public abstract class Commentable : global::dorbevo.Modelling.Components.NamedElement
	{
		#region Constructor, domain class Id
		/// <summary>
		/// Commentable domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xceaf40b0, 0x9b3c, 0x493a, 0x91, 0x95, 0xd4, 0xa0, 0xee, 0x66, 0x11, 0xbd);
		/// <summary>
		/// Commentable Constructor
		/// </summary>
		protected Commentable(DslModeling::Partition partition, params DslModeling::PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#region Role Properties
		#region Comments
		/// <summary>
		/// Commentable.Comments collection role.
		/// </summary>
		public virtual DslModeling::LinkedElementCollection<global::dorbevo.Modelling.Components.Comment> Comments
		{
			// Makes the debugger step over this getter, since it only forwards to the store
			// lookup.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Because this element plays the Subject role, the collection holds the players at
				// the other end of each link, the Comment elements; it is a live view, so adding
				// or removing items creates or deletes links and must happen inside a store
				// transaction.
				return GetRoleCollection<DslModeling::LinkedElementCollection<global::dorbevo.Modelling.Components.Comment>, global::dorbevo.Modelling.Components.Comment>(global::dorbevo.Modelling.Components.CommentReferencesSubjects.SubjectDomainRoleId);
			}
		}
		#endregion
		#endregion
	}
	#endregion
}
