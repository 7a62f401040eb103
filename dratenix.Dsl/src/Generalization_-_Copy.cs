using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;


namespace dratenix.Dsl
{
	public partial class Generalization : IExtensiblePropertiesObject
	{
		#region IExtensiblePropertiesObject implementation
		object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
		{
			// Only values set on this instance are stored; the instance argument is ignored and
			// this link is always used.
			if (_extensibleProperties.ContainsKey(propname))
			{
				return _extensibleProperties[propname];
			}
			else
			{
				// Falls back to the caller's default, unlike GetExtensiblePropertyValue, which
				// uses the stereotype default.
				return defaultvalue;
			}
			
		}

		void IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
		{
			// Values pass through type conversion, so a value that cannot convert to the defined
			// property type throws.
			SetValueFromString(propname, value);
		}

		/// <summary>
		/// Gets the specified extensible property value.
		/// </summary>
		/// <param name="name">The name of a defined extensible property.</param>
		/// <returns>
		/// If the instance has the specified extensible property, the value of the extensible property; otherwise, retrieves the defined extensible property default value.
		/// </returns>
		public object GetExtensiblePropertyValue(string name)
		{
			if (_extensibleProperties.ContainsKey(name))
			{
				return _extensibleProperties[name];
			}
			else
			{
				// A name unknown both here and in the stereotype yields a fresh Object, never
				// null.
				return FindExtensiblePropertyDefaultValue(name);
			}
		}

		/// <summary>
		/// Defines the specified extensible property in the store for a model class.
		/// </summary>
		/// <param name="name">The name of an extensible property.</param>
		/// <param name="type">The type of the specified extensible property.</param>
		/// <param name="defaultValue">The default value of the specified extensible property.</param>
		/// <returns><c>True</c> if the extensible property is defined in the store, but not yet added to the <see cref="ExtensibleProperty"/> collection for the model class; otherwise,<c>False</c>.</returns>
		public bool EnsureExtensiblePropertyDefined(string name, Type type, object defaultValue)
		{
			// Gets the domain model that owns the stereotypes
			PersistentObjectModel domainModel = 
				Store.ElementDirectory.FindElements<PersistentObjectModel>()[0];
			// Only the stereotype whose base type exactly equals this runtime type is used; if
			// none matches, one is added for this type.
			StereoType stereoType = domainModel.DefinedStereoTypes.FirstOrDefault(s => s.BaseModelElementType == this.GetType());
			if (stereoType == null)
			{
				stereoType = new StereoType { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = domainModel };
				domainModel.DefinedStereoTypesAsList.Add(stereoType);
			}
			
			// Add the property to the stereotype if it is not defined yet.
			ExtensibleProperty extensibleProperty = stereoType.DefinedProperties.FirstOrDefault(p => p.PropertyName == name);
			// An existing definition is left untouched even if type or default differ from the
			// arguments.
			if (extensibleProperty == null)
			{
				stereoType.DefinedProperties.Add(new ExtensibleProperty
				{
					PropertyName = name,
					PropertyType = type,
					DefaultValueAsObject = defaultValue
				});

				// True means a new definition was added; false means the name was already defined.
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Finds the specified extensible property default value.
		/// </summary>
		/// <param name="name">The name of a defined extensible property.</param>
		/// <returns>The default value of the specified extensible property.</returns>
		private object FindExtensiblePropertyDefaultValue(string name)
		{
			// Gets the domain model that owns the stereotypes
			PersistentObjectModel domainModel =
				Store.ElementDirectory.FindElements<PersistentObjectModel>()[0];

			// Assumes the store holds at least one PersistentObjectModel; indexing [0] throws on
			// an empty store.
			foreach (StereoType stereoType in domainModel.DefinedStereoTypes)
			{
				// Exact type match, so a stereotype defined for a base class does not apply.
				if (this.GetType() == stereoType.BaseModelElementType)
				{
					foreach (ExtensibleProperty extensibleProperty in stereoType.DefinedProperties)
					{
						if (extensibleProperty.PropertyName == name)
						{
							return extensibleProperty.DefaultValueAsObject;
						}
					}
				}
			}
			// A new Object is returned for unknown names so callers can tell it from a defined
			// default of null.
			return new Object();
		}

		System.Collections.Generic.List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		{
			System.Collections.Generic.List<ExtensiblePropertyInstance> extensiblePropertyInstanceValueList = new System.Collections.Generic.List<ExtensiblePropertyInstance>();
			// Only values explicitly set on this instance are exported; defaults are not.
			foreach (var name in _extensibleProperties.Keys)
			{
				ExtensiblePropertyInstance extensiblePropertyInstance = new ExtensiblePropertyInstance();
				extensiblePropertyInstance.Name = name;
				// Values are flattened to strings so they can be restored through the
				// string-converting setter; null stays null.
				extensiblePropertyInstance.ValueAsString = _extensibleProperties[name] != null ? _extensibleProperties[name].ToString() : null;
				extensiblePropertyInstanceValueList.Add(extensiblePropertyInstance);
			}
			return extensiblePropertyInstanceValueList;
		}

		/// <summary>
		/// Each entry goes through SetValue, so string values are converted back to the defined
		/// property types.
		/// </summary>
		void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(System.Collections.Generic.List<ExtensiblePropertyInstance> list)
		{
			foreach (var extensiblePropertyInstance in list)
			{
				(this as IExtensiblePropertiesObject).SetValue(this, extensiblePropertyInstance.Name, extensiblePropertyInstance.ValueAsString);
			}
		}

		/// <summary>
		/// Finds the specified extensible property data type.
		/// </summary>
		/// <param name="name">The name of a defined extensible property.</param>
		/// <returns>The data type of the specified extensible property.</returns>
		private Type FindExtensiblePropertyType(string name)
		{
			// Gets the domain model that owns the stereotypes
			PersistentObjectModel domainModel =
				Store.ElementDirectory.FindElements<PersistentObjectModel>()[0];

			foreach (StereoType stereoType in domainModel.DefinedStereoTypes)
			{
				if (this.GetType() == stereoType.BaseModelElementType)
				{
					foreach (ExtensibleProperty extensibleProperty in stereoType.DefinedProperties)
					{
						if (extensibleProperty.PropertyName == name)
						{
							return extensibleProperty.PropertyType;
						}
					}
				}
			}
			// Unknown names get Object, so Convert.ChangeType keeps the value without conversion.
			return typeof(Object);
		}


		/// <summary>
		/// Sets the value for a user-defined property in a <see cref="Generalization"/> instance by a given name and string value.
		/// </summary>
		/// <param name="propname">The user-defined property name.</param>
		/// <param name="value">The value to set.</param>
		private void SetValueFromString(string propname, object value)
		{
			Type propertyType = FindExtensiblePropertyType(propname);
			// Null is stored as is, since Convert.ChangeType cannot turn null into a value type.
			if (value != null)
			{
				// FindExtensiblePropertyType never returns null, so every non-null value is
				// converted.
				if (propertyType != null)
				{
					// For example, the string "42" becomes the int 42 when the property type is
					// Int32; an unparsable string throws FormatException.
					_extensibleProperties[propname] = Convert.ChangeType(value, propertyType);
				}
			}
			else
			{
				_extensibleProperties[propname] = null;
			}

		}

		/// <summary>
		/// The property dictionary to save new defined extensible properties for instance.
		/// </summary>
		private Dictionary<string, object> _extensibleProperties = new Dictionary<string, object>();
		#endregion
	}
}
