/*
 * Defines two abstract domain classes for a Visual Studio modeling store. NamedElement holds a
 * Name and a Description string. ClassModelElement derives from it without adding members, so
 * classes built on it inherit both properties. Each property keeps its value in a private field:
 * the getter reads that field directly, while the setter goes through a nested singleton value
 * handler. The handler reads the current value and returns quietly when the new value equals it;
 * otherwise it calls ValueChanging, writes the field and then calls ValueChanged.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing.Design;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
namespace dorbevo.Modelling.ClassDiagrams
{
	#region NamedElement domain class

	/// <summary>
	/// The id string in DomainObjectIdAttribute and the DomainClassId field below carry the same
	/// Guid, so a change to one must be made to the other. The DebuggerDisplay shows the type name
	/// and the raw Name field without going through the handler.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("6d06ef7b-480d-4403-88a2-a1c3d7c9409f")]
	[Microsoft.VisualStudio.Modeling.DomainModelOwnerAttribute(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel))]
	[System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.NamedElement.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.NamedElement.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DebuggerDisplay("{GetType().Name,nq} (Name = {namePropertyStorage})")]
	public abstract class NamedElement : global::Microsoft.VisualStudio.Modeling.ModelElement
	{
		#region Constructor, domain class Id

		/// <summary>
		/// NamedElement domain class Id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x6d06ef7b, 0x480d, 0x4403, 0x88, 0xa2, 0xa1, 0xc3, 0xd7, 0xc9, 0x40, 0x9f);

		/// <summary>
		/// Initializes a new instance of <see cref="NamedElement"/>.
		/// </summary>
		/// <param name="partition">Partition where new element will be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to be set after the element is created.</param>
		protected NamedElement(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: 
				base(partition, propertyAssignments)
		{
		}

		#endregion // Constructor, domain class Id

		#region Name domain property

		/// <summary>
		/// DomainProperty Id for Name property
		/// </summary>
		public static readonly global::System.Guid NameDomainPropertyId = new global::System.Guid(0x1ceb9cf3, 0x2cca, 0x4eaf, 0xbd, 0x9b, 0xc0, 0xb2, 0xb4, 0xba, 0x90, 0x14);

		/// <summary>
		/// Backing field for Name property
		/// </summary>
		private string namePropertyStorage = string.Empty;

		/// <summary>
		/// Gets or sets the NamedElement.Name property. 
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.NamedElement/Name.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.NamedElement/Name.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("1ceb9cf3-2cca-4eaf-bd9b-c0b2b4ba9014")]
		[global::Microsoft.VisualStudio.Modeling.ElementNameAttribute()]
		[global::System.ComponentModel.Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
		public string Name
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the backing field directly, so reading never involves the handler. It
				// returns the empty string until a value is set, and null if null was assigned.
				return this.namePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Every write goes through the shared handler so that change notifications are
				// raised. Assigning the field here instead would skip ValueChanging and
				// ValueChanged.
				global::dorbevo.Modelling.ClassDiagrams.NamedElement.NamePropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// NamedElement.NamePropertyHandler
		/// </summary>
		internal sealed class NamePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<NamedElement, string>
		{
			/// <summary>
			/// Single instance of <see cref="NamePropertyHandler"/> class.
			/// </summary>
			public static readonly global::dorbevo.Modelling.ClassDiagrams.NamedElement.NamePropertyHandler Instance = new global::dorbevo.Modelling.ClassDiagrams.NamedElement.NamePropertyHandler();

			/// <summary>
			/// The private constructor leaves Instance as the only handler object. Nesting the
			/// class inside NamedElement lets it reach the private storage field.
			/// </summary>
			private NamePropertyHandler()
			{
			}

			/// <summary>
			/// Identifies NamedElement.Name domain property.
			/// </summary>
			public sealed override System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// Returns the static NameDomainPropertyId, which ties this handler to the Name
					// property; the DomainObjectIdAttribute on Name holds the same Guid as a
					// string.
					return global::dorbevo.Modelling.ClassDiagrams.NamedElement.NameDomainPropertyId;
				}
			}

			public sealed override string GetValue(NamedElement element)
			{
				// A null element is rejected before any field is touched, since the storage lives
				// on the element instance.
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				// Returns the field as stored, so a read through the handler and the Name getter
				// always agree.
				return element.namePropertyStorage;
			}

			public sealed override void SetValue(NamedElement element, string newValue)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				string oldValueRaw = this.GetValue(element);
				// Object.Equals handles null on either side and compares strings by value,
				// case-sensitively. For example, setting "Order" when the name is already "Order"
				// skips both notifications and leaves the field as it is. Setting "order" over
				// "Order", or null over "", counts as a change.
				if (!global::System.Object.Equals(oldValueRaw, newValue))
				{
					// ValueChanging runs while the field still holds the old value, and
					// ValueChanged runs only after the write, so these three steps must stay in
					// this order.
					this.ValueChanging(element, oldValueRaw, newValue);
					// The field is written only here, between the two notifications. A null
					// newValue is stored as null and is not turned into the empty string.
					element.namePropertyStorage = newValue;
					this.ValueChanged(element, oldValueRaw, newValue);
				}
			}
		}
		#endregion // Name domain property

		#region Description domain property

		/// <summary>
		/// DomainProperty Id for Description property
		/// </summary>
		public static readonly global::System.Guid DescriptionDomainPropertyId = new global::System.Guid(0xd413ee8b, 0xa64f, 0x4e1e, 0x89, 0xe4, 0x4f, 0x0b, 0xf0, 0xe0, 0xf1, 0x0e);

		/// <summary>
		/// Backing field for Description property
		/// </summary>
		private string descriptionPropertyStorage = string.Empty;

		/// <summary>
		/// Gets or sets the NamedElement.Description property. 
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.NamedElement/Description.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.NamedElement/Description.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("d413ee8b-a64f-4e1e-89e4-4f0bf0e0f10e")]
		[global::System.ComponentModel.Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
		public string Description
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.descriptionPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Takes the same path as Name: the handler compares, notifies and writes. Unlike
				// Name, Description carries no DefaultValueAttribute, even though it also starts
				// as the empty string.
				global::dorbevo.Modelling.ClassDiagrams.NamedElement.DescriptionPropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// NamedElement.DescriptionPropertyHandler
		/// </summary>
		internal sealed class DescriptionPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<NamedElement, string>
		{
			/// <summary>
			/// Single instance of <see cref="DescriptionPropertyHandler"/> class.
			/// </summary>
			public static readonly global::dorbevo.Modelling.ClassDiagrams.NamedElement.DescriptionPropertyHandler Instance = new global::dorbevo.Modelling.ClassDiagrams.NamedElement.DescriptionPropertyHandler();

			/// <summary>
			/// As with the Name handler, the private constructor keeps Instance the only object and
			/// gives nested access to the private description field.
			/// </summary>
			private DescriptionPropertyHandler()
			{
			}

			/// <summary>
			/// Identifies NamedElement.Description domain property.
			/// </summary>
			public sealed override System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return global::dorbevo.Modelling.ClassDiagrams.NamedElement.DescriptionDomainPropertyId;
				}
			}

			public sealed override string GetValue(NamedElement element)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.descriptionPropertyStorage;
			}

			public sealed override void SetValue(NamedElement element, string newValue)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				string oldValueRaw = this.GetValue(element);
				// Same equality rule as Name: a value that differs only in letter case is still a
				// change and raises both notifications.
				if (!global::System.Object.Equals(oldValueRaw, newValue))
				{
					this.ValueChanging(element, oldValueRaw, newValue);
					// The only write to the description field, placed between the two
					// notifications just as in the Name handler.
					element.descriptionPropertyStorage = newValue;
					this.ValueChanged(element, oldValueRaw, newValue);
				}
			}
		}
		#endregion // Description domain property
	}
	#endregion // NamedElement domain class

	#region ClassModelElement domain class

	/// <summary>
	/// Adds no properties or behaviour of its own; the Guid in this attribute matches its
	/// DomainClassId field. Classes derived from it get Name and Description from NamedElement, and
	/// its constructor only forwards the partition and property assignments.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("6000e7db-45a7-46e8-b543-59d5999640bc")]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwnerAttribute(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel))]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.ClassModelElement.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.ClassModelElement.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[System.CLSCompliant(true)]
	public abstract class ClassModelElement : global::dorbevo.Modelling.ClassDiagrams.NamedElement
	{
		#region Constructor, domain class Id

		/// <summary>
		/// ClassModelElement domain class Id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x6000e7db, 0x45a7, 0x46e8, 0xb5, 0x43, 0x59, 0xd5, 0x99, 0x96, 0x40, 0xbc);

		/// <summary>
		/// Initializes a new instance of <see cref="ClassModelElement"/>.
		/// </summary>
		/// <param name="partition">Partition where new element will be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to be set after the element is created.</param>
		protected ClassModelElement(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: 
				base(partition, propertyAssignments)
		{
		}

		#endregion // Constructor, domain class Id
	}
	#endregion
}
