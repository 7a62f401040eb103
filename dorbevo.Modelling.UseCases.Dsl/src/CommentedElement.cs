/*
 * Abstract DSL domain class that sits between NamedElement and the use-case elements and adds
 * links to comments. A static constructor fills in its own DomainClassId, the protected
 * constructor only passes the partition and property assignments on to the base, and Comments
 * reads the CommentSubjects links in which this element is the subject.
 */
using System;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// Provides origianting information
	/// </summary>
	[CLSCompliant(true)]
	[DomainObjectId("5c332183-9053-4d2c-8e5b-c3c68b9037f7")]
	[DisplayNameResource("dorbevo.Modelling.UseCases.CommentedElement.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.UseCases.CommentedElement.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel))]
	public abstract class CommentedElement : NamedElement
	{
		#region Constructor
		/// <summary>
		/// Domain class Id.
		/// </summary>
		public static readonly new Guid DomainClassId;

		/// <summary>
		/// Runs once before the type is first used, so DomainClassId is set before any subclass or
		/// caller reads it.
		/// </summary>
		static CommentedElement()
		{
			// Same value as the DomainObjectId attribute above; the two must stay equal.
			DomainClassId = new Guid(0x5c332183, 0x9053, 0x4d2c, 0x8e, 0x5b, 0xc3, 0xc6, 0x8b, 0x90, 0x37, 0xf7);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="partition">DSL Partition</param>
		/// <param name="propertyAssignments">Property Assignments</param>
		protected CommentedElement(Partition partition, params PropertyAssignment[] propertyAssignments) :
			base(partition, propertyAssignments)
		{
		}
		#endregion

		#region Reverse navigation for CommentSubjects.Subject
		/// <summary>
		/// Property which is the Reverse Reference accessor for "CommentSubjects"."Subject" instances.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.Comment> Comments
		{
			[DebuggerStepThrough]
			get
			{
				// Looks up links by the Subject role id, so it yields the Comment elements at the
				// other end of each link to this element.
				return ((global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.Comment>)(this.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.Comment>,global::dorbevo.Modelling.UseCases.Comment>(global::dorbevo.Modelling.UseCases.CommentSubjects.SubjectDomainRoleId)));
			}
		}
		#endregion
	}
}
