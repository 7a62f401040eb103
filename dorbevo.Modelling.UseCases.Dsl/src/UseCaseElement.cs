using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// Element which represents basic functionality of a class or enumeration
	/// </summary>
	[CLSCompliant(true)]
	[DomainObjectId("c22dcef1-9226-4db1-b3d0-25c79a63b021")]
	[DisplayNameResource("dorbevo.Modelling.UseCases.UseCaseElement.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.UseCases.UseCaseElement.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel))]
	public abstract class UseCaseElement : CommentedElement
	{
		#region Constructor, domain class Id
		/// <summary>
		/// Sets both Guids in one static constructor, so they are ready before any handler or
		/// accessor reads them.
		/// </summary>
		static UseCaseElement()
		{
			// Must match the DomainObjectId attribute on UseCaseElement. It hides the inherited
			// CommentedElement.DomainClassId, so each level keeps its own id.
			DomainClassId = new Guid(0xc22dcef1, 0x9226, 0x4db1, 0xb3, 0xd0, 0x25, 0xc7, 0x9a, 0x63, 0xb0, 0x21);
			// Must match the DomainObjectId on the Kind property. KindPropertyHandler reports this
			// id, and change notifications are keyed by it.
			KindDomainPropertyId = new Guid(0xabd30156, 0xe262, 0x4693, 0xbd, 0xcb, 0x6b, 0x1b, 0x33, 0x33, 0x42, 0x7c);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="partition">DSL Partition</param>
		/// <param name="propertyAssignments">Property Assignments</param>
		protected UseCaseElement(Partition partition, params PropertyAssignment[] propertyAssignments) :
			base(partition, propertyAssignments)
		{
		}
		#endregion

		#region Kind domain property code

		/// <summary>
		/// Helper class to wrap property handler methods
		/// </summary>
		internal sealed class KindPropertyHandler : DomainPropertyValueHandler<global::dorbevo.Modelling.UseCases.UseCaseElement, string>
		{
			/// <summary>
			/// The constructor is private, so Instance is the only handler and every Kind
			/// assignment goes through it.
			/// </summary>
			private KindPropertyHandler()
			{
			}

			public static readonly global::dorbevo.Modelling.UseCases.UseCaseElement.KindPropertyHandler Instance = new global::dorbevo.Modelling.UseCases.UseCaseElement.KindPropertyHandler();

			/// <summary>
			/// Gets the Id of the property whose value is being made available through this ValueHandler.
			/// </summary>
			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					// The handler is bound to Kind only by this id, so a mismatch would raise
					// change events for the wrong property.
					return global::dorbevo.Modelling.UseCases.UseCaseElement.KindDomainPropertyId;
				}
			}

			/// <summary>
			/// Called when finding the current Kind, to retrieve the computed value.
			/// </summary>
			/// <param name="element">global::dorbevo.Modelling.UseCases.UseCaseElement instance to retrieve value from.</param>
			/// <returns>Calculated value.</returns>
			public sealed override string GetValue(global::dorbevo.Modelling.UseCases.UseCaseElement element)
			{
				// A null element has no storage to read, so it is rejected with
				// ArgumentNullException.
				if (element == null)
				{
					throw new ArgumentNullException(nameof(element));
				}

				// Reads the backing field directly. Calling the Kind getter here would give the
				// same value, but the handler owns the field access.
				return element.kindPropertyStorage;
			}

			/// <summary>
			/// Called when assigning to the Kind, to set the stored value.
			/// You can implement your own initialization rules. In particular, this method may be called with a newValue that
			/// is different from the actual type of this property. 
			/// It is recommended that you still write code so as to work correctly, or throw an exception, if
			/// the actual types encountered are unexpected.
			/// </summary>
			/// <param name="element">global::dorbevo.Modelling.UseCases.UseCaseElement instance to set value for.</param>
			/// <param name="newValue">Value that was assigned to this property.</param>
			public sealed override void SetValue(global::dorbevo.Modelling.UseCases.UseCaseElement element, string newValue)
			{
				// Checked before the comparison, because GetValue would throw the same exception
				// anyway.
				if (element == null)
				{
					throw new ArgumentNullException(nameof(element));
				}

				// Assigning an equal value, for example "MyType" to "MyType", or null to null,
				// changes nothing and raises no ValueChanging or ValueChanged.
				var oldValue = GetValue(element);
				if (oldValue != newValue)
				{
					// The order is fixed: ValueChanging sees the old value still stored, the field
					// is written, then ValueChanged fires. Moving the write would make handlers
					// see an inconsistent state.
					ValueChanging(element, oldValue, newValue);
					element.kindPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}

		}
		#endregion
		#region Kind domain property code

		/// <summary>
		/// Kind domain property Id.
		/// </summary>
		public static readonly Guid KindDomainPropertyId;

		/// <summary>
		/// Must equal the DefaultValue attribute on Kind, so new elements start at the declared
		/// default and the default is not written out when saved.
		/// </summary>
		private string kindPropertyStorage = "MyType";

		/// <summary>
		/// The stored property implemented as warehouse
		/// </summary>
		[DomainObjectId("abd30156-e262-4693-bdcb-6b1b3333427c")]
		[DisplayNameResource("dorbevo.Modelling.UseCases.UseCaseElement/Kind.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.UseCases.UseCaseElement/Kind.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DefaultValue("MyType")]
		public string Kind
		{
			[DebuggerStepThrough]
			get
			{
				// The getter bypasses the handler, so reads raise no events. Only the setter goes
				// through KindPropertyHandler.
				return this.kindPropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				// Every write goes through the handler, so change notification runs and the store
				// can record the change for undo.
				KindPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion

		#region UseCaseModel domain relationship code
		/// <summary>
		/// Domain class Id.
		/// </summary>
		public static readonly new Guid DomainClassId;
		/// <summary>
		/// Gets or sets UseCaseModel for this UseCaseElement.
		/// </summary>
		public virtual global::dorbevo.Modelling.UseCases.UseCaseModel UseCaseModel
		{
			[DebuggerStepThrough]
			get
			{
				// Returns null when the element is not yet linked through ModelHasElements, or
				// when the linked element is not a UseCaseModel.
				return DomainRoleInfo.GetLinkedElement(this, global::dorbevo.Modelling.UseCases.ModelHasElements.UseCaseElementDomainRoleId) as global::dorbevo.Modelling.UseCases.UseCaseModel;
			}
			[DebuggerStepThrough]
			set
			{
				// Assigning null removes the ModelHasElements link. Assigning a model replaces the
				// existing link, because this role allows only one link.
				DomainRoleInfo.SetLinkedElement(this, global::dorbevo.Modelling.UseCases.ModelHasElements.UseCaseElementDomainRoleId, value);
			}
		 }
		#endregion

		#region SuperTypes domain role code

		/// <summary>
		/// Property accessor for SuperTypes
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCaseElement> SuperTypes
		{
			[DebuggerStepThrough]
			get
			{
				// Here this element is the Subtype in Generalization, so the collection holds its
				// supertypes.
				return ((global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCaseElement>)(this.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCaseElement>,global::dorbevo.Modelling.UseCases.UseCaseElement>(global::dorbevo.Modelling.UseCases.Generalization.SubtypeDomainRoleId)));
			}
		}
		#endregion
		#region Subtypes domain role code

		/// <summary>
		/// Property accessor for Subtypes
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCaseElement> Subtypes
		{
			[DebuggerStepThrough]
			get
			{
				// The role ids are swapped on purpose: this element plays SuperType, so the
				// opposite ends are its subtypes.
				return ((global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCaseElement>)(this.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCaseElement>,global::dorbevo.Modelling.UseCases.UseCaseElement>(global::dorbevo.Modelling.UseCases.Generalization.SuperTypeDomainRoleId)));
			}
		}
		#endregion
		#region AssociationTo domain role code

		/// <summary>
		/// Property accessor for AssociationTo
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCaseElement> AssociationTo
		{
			[DebuggerStepThrough]
			get
			{
				// This element is AssociationFrom, so the collection lists the targets it
				// associates to.
				return ((global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCaseElement>)(this.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCaseElement>,global::dorbevo.Modelling.UseCases.UseCaseElement>(global::dorbevo.Modelling.UseCases.Association.AssociationFromDomainRoleId)));
			}
		}
		#endregion
		#region AssociationFrom domain role code

		/// <summary>
		/// Property accessor for AssociationFrom
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCaseElement> AssociationFrom
		{
			[DebuggerStepThrough]
			get
			{
				// This element is AssociationTo, so the collection lists the sources that
				// associate to it.
				return ((global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCaseElement>)(this.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCaseElement>,global::dorbevo.Modelling.UseCases.UseCaseElement>(global::dorbevo.Modelling.UseCases.Association.AssociationToDomainRoleId)));
			}
		}
		#endregion
	}
}
