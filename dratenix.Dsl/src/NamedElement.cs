using System;
using System.ComponentModel;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace dratenix.Dsl
{
	#region NamedElement

	/// <summary>
	/// DomainClass NamedElement.
	/// </summary>
	[DomainModelOwner(typeof(global::dratenix.Dsl.dratenixDomainModel))]
	[DomainObjectId("e2efd828-9143-4aa1-950e-e358939e2b9b")]
	[DescriptionResource("dratenix.Dsl.NamedElement.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("dratenix.Dsl.NamedElement.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[DebuggerDisplay("{GetType().Name,nq} (Name = {namePropertyStorage})")]
	[CLSCompliant(true)]
	public abstract class NamedElement : global::Microsoft.VisualStudio.Modeling.ModelElement
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="partition">Partition where instance will be created, cannot be null.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the instance is initialized. Can be null.</param>
		protected NamedElement(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#region DomainClass NamedElement

		/// <summary>
		/// DomainClass NamedElement.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xe2efd828, 0x9143, 0x4aa1, 0x95, 0xe, 0xe3, 0x58, 0x93, 0x9e, 0x2b, 0x9b);
		#endregion

		#region Name

		/// <summary>
		/// Private field storage for Name.
		/// </summary>
		private string namePropertyStorage = string.Empty;

		/// <summary>
		/// DomainProperty Name.
		/// </summary>
		public static readonly global::System.Guid NameDomainPropertyId = new global::System.Guid(0x0e4f43af, 0x16e1, 0x49d6, 0x95, 0xe0, 0xf0, 0x6f, 0x5f, 0x84, 0x42, 0xe7);

		/// <summary>
		/// DomainProperty Value handler for Name.
		/// </summary>
		internal sealed class NamePropertyHandler : DomainPropertyValueHandler<NamedElement, string>
		{
			/// <summary>
			/// Private constructor; this type is a singleton accessed via the Instance property.
			/// </summary>
			private NamePropertyHandler()
			{
			}

			/// <summary>
			/// Return the related DomainPropertyId.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return NameDomainPropertyId;
				}
			}

			/// <summary>
			/// Return the value of the associated backing field.
			/// </summary>
			/// <param name="element">NamedElement instance.</param>
			/// <returns>Current value.</returns>
			public sealed override string GetValue(NamedElement element)
			{
				// Handlers are shared singletons, so the element must always be passed in; null is
				// rejected rather than dereferenced.
				if (element is null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.namePropertyStorage;
			}

			/// <summary>
			/// Set the value of the associated backing field.
			/// </summary>
			/// <param name="element">NamedElement instance.</param>
			/// <param name="newValue">New value.</param>
			public sealed override void SetValue(NamedElement element, string newValue)
			{
				if (element is null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				// Comparing the old and new values first means that assigning an equal string
				// raises no change events and records nothing in the transaction.
				string oldValue = this.GetValue(element);
				if (oldValue != newValue)
				{
					// ValueChanging must run before the field is written and ValueChanged after
					// it, so listeners see the old value first and the new value second;
					// reordering these calls would give them a stale or already-updated view.
					base.ValueChanging(element, oldValue, newValue);
					element.namePropertyStorage = newValue;
					base.ValueChanged(element, oldValue, newValue);
				}
			}
			/// <summary>
			/// The singleton access property for this type.
			/// </summary>
			public static readonly NamePropertyHandler Instance;
			/// <summary/>
			static NamePropertyHandler()
			{
				// Built once in the static constructor; the private constructor blocks other
				// instances, so every Name write goes through this single handler.
				Instance = new NamePropertyHandler();
			}
		}
		#endregion

		#region Description

		/// <summary>
		/// Private field storage for Description.
		/// </summary>
		private string descriptionPropertyStorage = string.Empty;

		/// <summary>
		/// DomainProperty Description.
		/// </summary>
		public static readonly global::System.Guid DescriptionDomainPropertyId = new global::System.Guid(0x73113687, 0xb486, 0x4dbc, 0xa5, 0x00, 0x69, 0x2d, 0xf9, 0x89, 0x1b, 0xb9);

		/// <summary>
		/// DomainProperty Value handler for Description.
		/// </summary>
		internal sealed class DescriptionPropertyHandler : DomainPropertyValueHandler<NamedElement, string>
		{
			/// <summary>
			/// Private constructor; this type is a singleton accessed via the Instance property.
			/// </summary>
			private DescriptionPropertyHandler()
			{
			}

			/// <summary>
			/// Return the related DomainPropertyId.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return DescriptionDomainPropertyId;
				}
			}

			/// <summary>
			/// Return the value of the associated backing field.
			/// </summary>
			/// <param name="element">NamedElement instance.</param>
			/// <returns>Current value.</returns>
			public sealed override string GetValue(NamedElement element)
			{
				if (element is null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.descriptionPropertyStorage;
			}

			/// <summary>
			/// Set the value of the associated backing field.
			/// </summary>
			/// <param name="element">NamedElement instance.</param>
			/// <param name="newValue">New value.</param>
			public sealed override void SetValue(NamedElement element, string newValue)
			{
				if (element is null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				// As with Name, equal values are skipped so no change event is raised; null and
				// the empty default count as different values, because string != compares contents
				// and null differs from empty.
				string oldValue = this.GetValue(element);
				if (oldValue != newValue)
				{
					// Same ordering rule as Name: notify before the write, store, then notify
					// after.
					base.ValueChanging(element, oldValue, newValue);
					element.descriptionPropertyStorage = newValue;
					base.ValueChanged(element, oldValue, newValue);
				}
			}
			/// <summary>
			/// The singleton access property for this type.
			/// </summary>
			public static readonly DescriptionPropertyHandler Instance;
			/// <summary/>
			static DescriptionPropertyHandler()
			{
				Instance = new DescriptionPropertyHandler();
			}
		}

		/// <summary>
		/// DomainProperty Description.
		/// </summary>
		[Editor(typeof(global::System.ComponentModel.Design.MultilineStringEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
		[DisplayNameResource("dratenix.Dsl.NamedElement/Description.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dratenix.Dsl.NamedElement/Description.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DomainObjectId("73113687-b486-4dbc-a500-692df9891bb9")]
		public string Description
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads go straight to the field without the handler, so reading raises no events
				// and needs no transaction.
				return this.descriptionPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// All writes pass through the handler so they are tracked by the store; assigning
				// the field directly would skip change notification.
				DescriptionPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion

		#region Name

		/// <summary>
		/// DomainProperty Name.
		/// </summary>
		[DescriptionResource("dratenix.Dsl.NamedElement/Name.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[ElementName]
		[DomainObjectId("0e4f43af-16e1-49d6-95e0-f06f5f8442e7")]
		[DisplayNameResource("dratenix.Dsl.NamedElement/Name.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DefaultValue("")]
		public string Name
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.namePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Name is marked as the element name; routing writes through the handler keeps
				// change events firing for everything that depends on the name.
				NamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
	}
	#endregion
}
