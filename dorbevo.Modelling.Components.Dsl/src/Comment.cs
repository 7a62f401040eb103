namespace dorbevo.Modelling.Components
{
	#region Disable warnings
	#pragma warning disable 1591        // do not generate warnings for missing comments
	#pragma warning disable 1570, 1584, 1581, 1580
	#endregion

	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Collections.Generic;
	using System.Linq;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using Microsoft.VisualStudio.Modeling.Validation;

	#region Comment domain class

	/// <summary>
	/// Domain Class dorbevo.Modelling.Components.Comment.
	/// Guid: 0fa0d973-64d6-4f9b-bfee-6d1004338148.
	/// </summary>
	[DomainModelOwner(typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel))]
	[DisplayNameResource("dorbevo.Modelling.Components.Comment.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.Components.Comment.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	[DomainObjectId("0fa0d973-64d6-4f9b-bfee-6d1004338148")]
	[global::System.ComponentModel.TypeDescriptionProviderAttribute(typeof(global::dorbevo.Modelling.Components.AdditionalPropertiesProvider))]
	public class Comment : NamedElement, IExtensiblePropertiesObject
	{

		#region Constructor

		/// <summary>
		/// Comment domain class Id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0x0fa0d973, 0x64d6, 0x4f9b, 0xbf, 0xee, 0x6d, 0x10, 0x04, 0x33, 0x81, 0x48);

		/// <summary>
		/// Creates a new <see cref="Comment"/> instance in the default partition of the given store.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and values to be assigned to the created element.</param>
		public Comment(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, propertyAssignments)
		{
		}

		/// <summary>
		/// Creates a new <see cref="Comment"/> instance in the given partition.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and values to be assigned to the created element.</param>
		public Comment(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion

		#region Extensible properties

		/// <summary>
		/// Storage for the extensible properties of this element.
		/// </summary>
		private Dictionary<string, object> _extensibleProperties = new Dictionary<string, object>();

		/// <summary>
		/// Gets the value of an extensible property, by name.
		/// </summary>
		/// <param name="instance">Target instance.</param>
		/// <param name="propname">Extensible property name.</param>
		/// <param name="defaultvalue">Value to return if the extensible property is not found.</param>
		/// <returns>The value of the extensible property, or defaultvalue if not found.</returns>
		object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
		{
			if (_extensibleProperties.ContainsKey(propname))
			{
				return _extensibleProperties[propname];
			}
			else
			{
				// Unlike GetExtensiblePropertyValue, this path ignores stereotype defaults and
				// returns the caller's defaultvalue for any name not set on this instance.
				return defaultvalue;
			}
		}

		/// <summary>
		/// Sets the value of an extensible property, by name. An exception is thrown if the type
		/// of the value does not match the required type of the property.
		/// </summary>
		/// <param name="instance">Target instance.</param>
		/// <param name="propname">Extensible property name.</param>
		/// <param name="value">Value to set.</param>
		void IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
		{
			// Every set, including those coming from the property grid, is converted to the
			// declared type. The instance argument is ignored, so this element is always the
			// target.
			SetValueFromString(propname, value);
		}

		/// <summary>
		/// Returns the value of an extensible property, by name.
		/// </summary>
		/// <param name="name">Name of the extensible property.</param>
		/// <returns>Value of the extensible property, or null if the property has no value.</returns>
		/// <remarks>This will usually return the default value of the extensible property, unless the
		/// property has been set to a different value on this instance.</remarks>
		public object GetExtensiblePropertyValue(string name)
		{
			if (_extensibleProperties.ContainsKey(name))
			{
				return _extensibleProperties[name];
			}
			else
			{
				// Only names never set on this instance reach the stereotype default. For an
				// undefined name the result is a new object, so two calls never return equal
				// values.
				return FindExtensiblePropertyDefaultValue(name);
			}
		}

		/// <summary>
		/// Ensures an extensible property mapping exists for a particular instance type. This
		/// method is usually called by extensions that want to add properties to an existing
		/// class.
		/// </summary>
		/// <param name="name">Name of the extensible property.</param>
		/// <param name="type">Extensible property value type.</param>
		/// <param name="defaultValue">Extensible property default value.</param>
		/// <returns>True if a new property mapping was created, otherwise false.</returns>
		/// <remarks>Returns true if a new property was created, otherwise false.</remarks>
		public bool EnsureExtensiblePropertyDefined(string name, Type type, object defaultValue)
		{
			// Assumes the store holds at least one ComponentModel and uses the first one found;
			// with none, indexing [0] throws. The same lookup is repeated in the two Find methods
			// below.
			ComponentModel modelInstance = this.Store.ElementDirectory.FindElements<ComponentModel>()[0];
			// Matches on the exact runtime type, so a stereotype declared for a base class does
			// not apply to a subclass. If no stereotype matches, one is added for this type.
			StereoType stereoType = modelInstance.DefinedStereoTypes.FirstOrDefault(s => s.BaseModelElementType == this.GetType());
			if (stereoType == null)
			{
				stereoType = new StereoType { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = modelInstance };
				modelInstance.DefinedStereoTypesAsList.Add(stereoType);
			}
			var property = stereoType.DefinedProperties.FirstOrDefault(p => p.PropertyName == name);
			if (property == null)
			{
				// The new definition goes on the shared stereotype, so it applies to every element
				// of this type in the model, not only this instance. Returns false without
				// changing type or default when the name already exists.
				stereoType.DefinedProperties.Add(new ExtensibleProperty() { PropertyName = name, PropertyType = type, DefaultValueAsObject = defaultValue });
				return true;
			}

			return false;
		}

		/// <summary>
		/// Finds the default value of an extensible property. Always returns something, an instance
		/// of object if the property does not exist.
		/// </summary>
		private object FindExtensiblePropertyDefaultValue(string name)
		{
			ComponentModel modelInstance = this.Store.ElementDirectory.FindElements<ComponentModel>()[0];
			foreach (StereoType stereoType in modelInstance.DefinedStereoTypes)
			{
				// A stereotype whose base type matches is searched in declaration order, and the
				// first property with this exact name, compared case-sensitively, wins.
				if (this.GetType() == stereoType.BaseModelElementType)
				{
					foreach (ExtensibleProperty property in stereoType.DefinedProperties)
					{
						if (property.PropertyName == name)
						{
							return property.DefaultValueAsObject;
						}
					}
				}
			}

			// Property does not exist, return an instance of object
			return new object();
		}

		List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		{
			var result = new System.Collections.Generic.List<ExtensiblePropertyInstance>();
			// Only values set on this instance are listed; properties still at their stereotype
			// default are not.
			foreach (var propertyName in _extensibleProperties.Keys)
			{
				var newInstance = new ExtensiblePropertyInstance();
				newInstance.Name = propertyName;
				// Values are written back with ToString using the current culture.
				// SetExtensiblePropertyInstanceValues parses them again through
				// Convert.ChangeType, so a round trip depends on the value's text form converting
				// back. For example, a double written as "1,5" under one culture may fail to parse
				// under another. Null values stay null, and in the saved list they cannot be told
				// apart from a missing value.
				newInstance.ValueAsString = this._extensibleProperties[propertyName] != null ? this._extensibleProperties[propertyName].ToString() : null;
				result.Add(newInstance);
			}

			return result;
		}

		void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(List<ExtensiblePropertyInstance> list)
		{
			// Items are applied in list order, so a later duplicate name overwrites an earlier
			// one. A null list throws.
			foreach (var item in list)
			{
				((IExtensiblePropertiesObject)this).SetValue(this, item.Name, item.ValueAsString);
			}
		}

		/// <summary>
		/// Finds the type of an extensible property. Always returns a valid value, an instance
		/// of <see cref="global::System.Object"/> instance if the property does not exist.
		/// </summary>
		/// <param name="name">Name of extensible property.</param>
		/// <returns>Extensible property type, or <see cref="global::System.Object"/>.</returns>
		private Type FindExtensiblePropertyType(string name)
		{
			ComponentModel modelInstance = this.Store.ElementDirectory.FindElements<ComponentModel>()[0];
			foreach (StereoType stereoType in modelInstance.DefinedStereoTypes)
			{
				if (this.GetType() == stereoType.BaseModelElementType)
				{
					foreach (ExtensibleProperty property in stereoType.DefinedProperties)
					{
						if (property.PropertyName == name)
						{
							// Returns what the stereotype declares. If that is null,
							// SetValueFromString stores nothing for a non-null value.
							return property.PropertyType;
						}
					}
				}
			}

			// Property does not exist, return an object type
			return typeof(object);
		}

		/// <summary>
		/// Sets the value of an extensible property via serialization (converts
		/// a string to a value of the extensible property type).
		/// </summary>
		/// <param name="propname">Name of the extensible property.</param>
		/// <param name="value">Value of the extensible property.</param>
		private void SetValueFromString(string propname, object value)
		{
			Type type = FindExtensiblePropertyType(propname);

			// Convert the value to the property type
			if (value == null)
			{
				// Null is stored as an explicit entry, so afterwards GetExtensiblePropertyValue
				// returns null rather than falling back to the stereotype default.
				this._extensibleProperties[propname] = null;
			}
			else if (type != null)
			{
				// Convert.ChangeType needs the value to be IConvertible or already of the target
				// type; a string like "abc" for an int property throws FormatException, and
				// nothing is stored. When the property is undefined the type is object, so the
				// value is kept as given. The type null check never fails here, because
				// FindExtensiblePropertyType returns typeof(object) instead of null.
				this._extensibleProperties[propname] = Convert.ChangeType(value, type);
			}
		}

		#endregion

		#region ComponentModel opposite domain role accessor

		/// <summary>
		/// Gets or sets the ComponentModel that owns this comment.
		/// </summary>
		public virtual ComponentModel ComponentModel
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Returns null when the comment is not yet linked to an owning model.
				return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::dorbevo.Modelling.Components.ComponentModelHasComments.CommentDomainRoleId) as ComponentModel;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Setting replaces any existing ComponentModelHasComments link for this comment.
				// Setting null removes it.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::dorbevo.Modelling.Components.ComponentModelHasComments.CommentDomainRoleId, value);
			}
		}

		#endregion

		#region Subjects opposite domain role accessor

		/// <summary>
		/// Gets a list of the elements this comment refers to.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<Commentable> Subjects
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The returned collection is live: adding or removing items creates or deletes
				// CommentReferencesSubjects links, which must happen inside a store transaction.
				return GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<Commentable>, Commentable>(global::dorbevo.Modelling.Components.CommentReferencesSubjects.CommentDomainRoleId);
			}
		}

		#endregion
	}

	#endregion
}
#region Disable warnings
#pragma warning restore 1591
#endregion
