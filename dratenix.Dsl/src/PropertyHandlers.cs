/*
 * Supplies the value handlers that Property's domain properties go through, along with its owner
 * accessor, partition constructor and validation rules. Each handler is one shared instance tied
 * to one domain property id. It reads the backing field directly; on a set it does nothing when
 * the value is unchanged, and otherwise raises the changing notification, writes the field, then
 * raises the changed notification. The NameAndType handler reads and writes through Property's
 * formatting and parsing methods instead of a field. The validation checks run on open, save and
 * menu validation and report against both the property and its owning PersistentObjectBase.
 */
namespace dratenix.Dsl
{
	using global::System;
	using global::System.Diagnostics;
	using global::System.Globalization;
	using global::System.Runtime.Serialization;
	using global::Microsoft.VisualStudio.Modeling;
	using global::Microsoft.VisualStudio.Modeling.Validation;

	public partial class Property
	{
		#region Helper Methods

		/// <summary>
		/// Returns whether the StereoType is defined for the type of this element.
		/// </summary>
		/// <param name="s">An instance of StereoType.</param>
		/// <returns>True if the StereoType's base model element type is the type of this element.</returns>
		private bool IsStereoTypeOfThisElement(StereoType s)
		{
			// Uses exact type equality, so a stereotype defined for a base class of Property does
			// not match.
			return s.BaseModelElementType == this.GetType();
		}

		#endregion

		#region Property Storage

		#region Custom property Type

		/// <summary>
		/// Single shared instance tied to TypeDomainPropertyId; the private constructor keeps
		/// Instance the only one.
		/// </summary>
		internal sealed class TypePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<Property, global::dratenix.Dsl.SupportedType>
		{
			public static readonly global::dratenix.Dsl.Property.TypePropertyHandler Instance = new global::dratenix.Dsl.Property.TypePropertyHandler();

			private TypePropertyHandler()
			{
			}

			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					return TypeDomainPropertyId;
				}
			}

			public sealed override global::dratenix.Dsl.SupportedType GetValue(Property element)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}

				// Reads the field directly, so no change logic runs on a get.
				return element.typePropertyStorage;				
			}

			public sealed override void SetValue(Property element, global::dratenix.Dsl.SupportedType newValue)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				global::dratenix.Dsl.SupportedType oldValue = this.GetValue(element);

				// Equal enum values skip both notifications, so setting the same value again is
				// silent.
				if (newValue != oldValue)
				{
					// Fire event
					ValueChanging(element, oldValue, newValue);
					// The field is written between ValueChanging and ValueChanged, so the first
					// notification happens while the old value is still in place and the second
					// after the new one is stored.
					element.typePropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion

		#region Custom property DefaultValue

		internal sealed class DefaultValuePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<Property, global::System.String>
		{
			public static readonly global::dratenix.Dsl.Property.DefaultValuePropertyHandler Instance = new global::dratenix.Dsl.Property.DefaultValuePropertyHandler();

			private DefaultValuePropertyHandler()
			{
			}

			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					return DefaultValueDomainPropertyId;
				}
			}

			public sealed override global::System.String GetValue(Property element)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}

				return element.defaultValuePropertyStorage;				
			}

			public sealed override void SetValue(Property element, global::System.String newValue)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				global::System.String oldValue = this.GetValue(element);

				// String != compares contents, so an equal but separate string changes nothing,
				// while null and empty count as different values.
				if (newValue != oldValue)
				{
					// Fire event
					ValueChanging(element, oldValue, newValue);
					element.defaultValuePropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion

		#region Custom property NameAndType

		internal sealed class NameAndTypePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<Property, global::System.String>
		{
			public static readonly global::dratenix.Dsl.Property.NameAndTypePropertyHandler Instance = new global::dratenix.Dsl.Property.NameAndTypePropertyHandler();

			private NameAndTypePropertyHandler()
			{
			}

			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					return NameAndTypeDomainPropertyId;
				}
			}

			public sealed override global::System.String GetValue(Property element)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}

				// Computed from Name and Type on each call rather than read from a field.
				return element.GetNameAndTypeValue();				
			}

			public sealed override void SetValue(Property element, global::System.String newValue)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				global::System.String oldValue = this.GetValue(element);

				// Compared with the formatted text, so input that differs only in spacing around
				// the parts is still parsed and applied.
				if (newValue != oldValue)
				{
					// Fire event
					ValueChanging(element, oldValue, newValue);
					// Parsing sets Type through its own handler, so its notifications fire inside
					// this changing and changed pair.
					element.SetNameAndTypeValue(newValue);
					// Reports the value read back rather than newValue, because parsing trims text
					// and may reset an unknown type; e.g. " Title :Bogus" is reported as "Title" +
					// token + "String".
					ValueChanged(element, oldValue, GetValue(element));
				}
			}
		}
		#endregion

		#region Custom property ObjectName

		internal sealed class ObjectNamePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<Property, global::System.Boolean>
		{
			public static readonly global::dratenix.Dsl.Property.ObjectNamePropertyHandler Instance = new global::dratenix.Dsl.Property.ObjectNamePropertyHandler();

			private ObjectNamePropertyHandler()
			{
			}

			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					return ObjectNameDomainPropertyId;
				}
			}

			public sealed override global::System.Boolean GetValue(Property element)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}

				return element.objectNamePropertyStorage;				
			}

			public sealed override void SetValue(Property element, global::System.Boolean newValue)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				global::System.Boolean oldValue = this.GetValue(element);

				if (newValue != oldValue)
				{
					// Fire event
					ValueChanging(element, oldValue, newValue);
					element.objectNamePropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion

		#region Custom property Size

		internal sealed class SizePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<Property, global::System.Nullable<global::System.UInt32>>
		{
			public static readonly global::dratenix.Dsl.Property.SizePropertyHandler Instance = new global::dratenix.Dsl.Property.SizePropertyHandler();

			private SizePropertyHandler()
			{
			}

			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					return SizeDomainPropertyId;
				}
			}

			public sealed override global::System.Nullable<global::System.UInt32> GetValue(Property element)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}

				return element.sizePropertyStorage;				
			}

			public sealed override void SetValue(Property element, global::System.Nullable<global::System.UInt32> newValue)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				global::System.Nullable<global::System.UInt32> oldValue = this.GetValue(element);

				// Compares the nullable values, so null and 0 count as different and moving
				// between them notifies.
				if (newValue != oldValue)
				{
					// Fire event
					ValueChanging(element, oldValue, newValue);
					element.sizePropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion

		#region Custom property CachedBLOB

		internal sealed class CachedBLOBPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<Property, global::System.Boolean>
		{
			public static readonly global::dratenix.Dsl.Property.CachedBLOBPropertyHandler Instance = new global::dratenix.Dsl.Property.CachedBLOBPropertyHandler();

			private CachedBLOBPropertyHandler()
			{
			}

			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					return CachedBLOBDomainPropertyId;
				}
			}

			public sealed override global::System.Boolean GetValue(Property element)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}

				return element.cachedBLOBPropertyStorage;				
			}

			public sealed override void SetValue(Property element, global::System.Boolean newValue)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				global::System.Boolean oldValue = this.GetValue(element);

				if (newValue != oldValue)
				{
					// Fire event
					ValueChanging(element, oldValue, newValue);
					element.cachedBLOBPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion

		#endregion

		#region Role Player Accessors


		#region Property.PersistentObjectBase.get

		/// <summary>
		/// Gets or sets the PersistentObjectBase that holds this Property.
		/// </summary>
		public virtual global::dratenix.Dsl.PersistentObjectBase PersistentObjectBase
		{
			[DebuggerStepThrough]
			get
			{
				// Follows the PersistentObjectBaseHasProperties link from the Property role; the
				// as cast gives null if the linked element is not a PersistentObjectBase.
				return DomainRoleInfo.GetLinkedElement(this, PersistentObjectBaseHasProperties.PropertyDomainRoleId) as global::dratenix.Dsl.PersistentObjectBase;
			}
			[DebuggerStepThrough]
			set
			{
				// Stores the owner as a PersistentObjectBaseHasProperties link in the store rather
				// than in a field.
				DomainRoleInfo.SetLinkedElement(this, PersistentObjectBaseHasProperties.PropertyDomainRoleId, value);
			}
		}


		#endregion



		#endregion

		#region Constructors

		/// <summary>
		/// Creates a Property
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public Property(global::Microsoft.VisualStudio.Modeling.Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion

		#region Custom Validation Code

		/// <summary>
		/// Runs on open, on save and from the validation menu; a problem here is only a warning.
		/// </summary>
		[ValidationMethod(ValidationCategories.Open | ValidationCategories.Save | ValidationCategories.Menu)]
		private void ValidateAttributeTypeDefined(ValidationContext context)
		{
			// Checks the enum's text form, which for a defined value is its member name.
			if (String.IsNullOrWhiteSpace(Type.ToString()))
			{
				// The owner's Name is read, so this check expects the property to be held by a
				// PersistentObjectBase; the message names both the owner and the property.
				String message = String.Format(CultureInfo.CurrentUICulture,
				 dratenix.Dsl.Validation.Resource.MissingAttributeTypeWarning, PersistentObjectBase.Name,
				 Name);
				context.LogWarning(message, OslError.PropertyTypeMissingWarning, this, PersistentObjectBase);
			}
		}

		[ValidationMethod(ValidationCategories.Open | ValidationCategories.Save | ValidationCategories.Menu)]
		private void ValidateAttributeNameNonEmpty(ValidationContext context)
		{
			// Whitespace-only names count as empty, and unlike the type check this logs an error.
			if (String.IsNullOrWhiteSpace(Name))
			{
				String message = String.Format(CultureInfo.CurrentUICulture,
				 dratenix.Dsl.Validation.Resource.EmptyAttributeNameError, PersistentObjectBase.Name);
				// The message is tied to both the property and its owner.
				context.LogError(message, OslError.PropertyNameEmptyError, this, PersistentObjectBase);
			}
		}

		#endregion
	}
}
