/*
 * Defines the Property domain class: a named element with a type, a default value, a size and two
 * flags, plus a set of extensible properties looked up by name. Each stored domain property keeps
 * its value in a private field, but its setter goes through a per-property handler so the store is
 * told about changes. NameAndType has no field; it is built from Name and Type on read and parsed
 * back into both on write. Extensible values live in a per-element dictionary. Their declared type
 * and default come from a StereoType for this element's exact runtime type, found under the first
 * PersistentObjectModel in the store. Writes are converted to the declared type, and a pair of
 * list methods moves all values out and back in as text.
 */
namespace dratenix.Dsl
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::System.Diagnostics;
	using global::System.Drawing.Design;
	using global::System.Globalization;
	using global::System.IO;
	using global::System.Linq;
	using global::System.Runtime.Serialization;
	using global::System.Xml.Serialization;
	using global::Microsoft.VisualStudio.Modeling;
	using global::Microsoft.VisualStudio.Modeling.Design;
	using global::Microsoft.VisualStudio.Modeling.Diagrams;
	using global::Microsoft.VisualStudio.Modeling.Validation;

	[DisplayNameResource("dratenix.Dsl.Property.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dratenix.Dsl.Property.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[DomainObjectId("0c6ce4c0-7deb-4ddd-b460-441fa98bbf98")]
	[TypeDescriptionProvider(typeof(global::dratenix.Dsl.AdditionalPropertiesProvider))]
	[DomainModelOwner(typeof(global::dratenix.Dsl.dratenixDomainModel))]
	[ValidationState(ValidationState.Enabled)]
	[CLSCompliant(true)]
	public partial class Property : NamedElement, IExtensiblePropertiesObject
	{
		/// <summary>
		/// Property domain class Id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0x0c6ce4c0, 0x7deb, 0x4ddd, 0xb4, 0x60, 0x44, 0x1f, 0xa9, 0x8b, 0xbf, 0x98);

		#region AdditionExtensibleProperties Code

		/// <summary>
		/// Holds only values that were explicitly set, each under its exact name; a name missing
		/// here falls back to a default on read.
		/// </summary>
		Dictionary<string, object> _extensibleProperties = new Dictionary<string, object>();

		#region IExtensiblePropertiesObject Members

		object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
		{
			// Ignores instance and falls back to the caller's default rather than the stereotype
			// default used by GetExtensiblePropertyValue; a stored null comes back as null.
			if (_extensibleProperties.ContainsKey(propname))
				return _extensibleProperties[propname];
			else
				return defaultvalue;
		}

		void IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
		{
			// The value is converted to the declared type before it is stored, so "5" for a name
			// declared as Int32 is kept as the integer 5, and text that cannot be converted makes
			// Convert.ChangeType throw.
			SetValueFromString(propname, value);
		}

		public object GetExtensiblePropertyValue(string name)
		{
			// An unset name falls back to the default declared in the stereotype, or to a new
			// placeholder object when no definition exists.
			if (_extensibleProperties.ContainsKey(name))
			  return _extensibleProperties[name];
			else
				return FindExtensiblePropertyDefaultValue(name);
		}

		/// <summary>
		/// Adds a definition to the stereotype for this element's exact runtime type, and returns
		/// true only when it was added. A name already defined returns false and keeps its existing
		/// type and default. The store must hold at least one PersistentObjectModel, otherwise
		/// indexing throws; a stereotype for this type is added to that model when it has none.
		/// </summary>
		public bool EnsureExtensiblePropertyDefined(string name, Type type, object defaultValue)
		{
			PersistentObjectModel psom = this.Store.ElementDirectory.FindElements<PersistentObjectModel>()[0];
			// Matches the exact runtime type, so a stereotype made for a base class is not reused
			// for a derived one.
			StereoType st = psom.DefinedStereoTypes.FirstOrDefault(s => s.BaseModelElementType == this.GetType());
			if (st == null)
			{
				// A new stereotype is named after the runtime type's short name and points back at
				// the model it is added to.
				st = new StereoType { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = psom };
				psom.DefinedStereoTypesAsList.Add(st);
			}
			// Names are compared exactly and case-sensitively, and the first match wins.
			ExtensibleProperty p = st.DefinedProperties.FirstOrDefault(ep => ep.PropertyName == name);
			if (p == null)
			{
				p = new ExtensibleProperty();
				p.PropertyName = name;
				p.PropertyType = type;
				p.DefaultValueAsObject = defaultValue;
				st.DefinedProperties.Add(p);
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Return the default value for the extensible attribute
		/// </summary>
		private object FindExtensiblePropertyDefaultValue(string name)
		{

			PersistentObjectModel psom = this.Store.ElementDirectory.FindElements<PersistentObjectModel>()[0];
			// Scans every stereotype for this exact runtime type and returns the default of the
			// first definition with this name.
			foreach (StereoType st in psom.DefinedStereoTypes)
			{
				if (this.GetType() == st.BaseModelElementType)
				{
					foreach(ExtensibleProperty xp in st.DefinedProperties)
					{
						if (xp.PropertyName == name)
							return xp.DefaultValueAsObject;
					}
				}
			}
			// With no definition, a new object is returned on every call, so two such results are
			// never the same instance.
			return new object();

		}

		List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		{
			List<ExtensiblePropertyInstance> list = new List<ExtensiblePropertyInstance>();

			// Exports only explicitly stored values as text through ToString; defaults that were
			// never set are left out, and a stored null stays null.
			foreach (string key in this._extensibleProperties.Keys)
			{
				ExtensiblePropertyInstance ep = new ExtensiblePropertyInstance();
				ep.Name = key;
				ep.ValueAsString = _extensibleProperties[key] != null ? _extensibleProperties[key].ToString() : null;
				list.Add(ep);
			}
			return list;

		}
		void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(List<ExtensiblePropertyInstance> list)
		{
			// Goes through SetValue, so each text value is converted back to its declared type; a
			// name with no definition keeps its text as given.
			foreach (ExtensiblePropertyInstance ep in list)
			{
				(this as IExtensiblePropertiesObject).SetValue(this, ep.Name, ep.ValueAsString);
			}
		}

		private Type FindExtensiblePropertyType(string name)
		{
			// Same search as FindExtensiblePropertyDefaultValue; an undefined name yields
			// typeof(Object), which leaves convertible values such as strings as they are.
			PersistentObjectModel psom = this.Store.ElementDirectory.FindElements<PersistentObjectModel>()[0];
			foreach (StereoType st in psom.DefinedStereoTypes)
			{
				if (this.GetType() == st.BaseModelElementType)
				{
					foreach (ExtensibleProperty xp in st.DefinedProperties)
					{
						if (xp.PropertyName == name)
							return xp.PropertyType;
					}
				}
			}
			return typeof(Object);
		}

		private void SetValueFromString(string propname, object value)
		{
			Type type = FindExtensiblePropertyType(propname);
			// Null is stored without conversion, because Convert.ChangeType rejects null for value
			// types.
			if (value == null)
				this._extensibleProperties[propname] = null;
			else if (type != null)
				_extensibleProperties[propname] = Convert.ChangeType(value, type);
		}

		#endregion



		#endregion
		#region Custom Code



		/// <summary>
		/// Produces trimmed Name, then OslSupport.TypeSeparationToken, then the trimmed enum name
		/// of Type; e.g. Name " Title " with Type String gives "Title" + token + "String". A null
		/// Name throws.
		/// </summary>
		public string GetNameAndTypeValue()
		{
      //START

			return this.Name.Trim() + OslSupport.TypeSeparationToken + this.Type.ToString().Trim();

      //END
		}



		public void SetNameAndTypeValue( string newValue )
		{
      //START

       
				char[] splitter = { ':' };
				// Splits on ':' only: "Title : String" sets Name to "Title" and Type to String,
				// "Title" alone changes only Name, and any part after the second is ignored. A
				// null value throws before anything changes.
				var arr = newValue.Split(splitter);
				if (arr.Length > 0)
				{
					Name = arr[0].Trim();
				}

        try
        {
          if (arr.Length > 1)
					{
						// Enum.Parse here is case-sensitive and also accepts numeric text, and
						// Type is written through its handler, so a changed value notifies the
						// store.
						Type = (SupportedType)System.Enum.Parse(typeof(SupportedType), arr[1].Trim());
					}
        }
        catch (Exception)
        {
          // Any parse failure, such as "Title:Bogus" or an empty type part in "Title:", resets
          // Type to String while keeping the Name already set.
          Type = SupportedType.String;
        }

      //END
		}



		/// <summary>
		/// Creates a Property
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public Property(global::Microsoft.VisualStudio.Modeling.Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null) ? store.DefaultPartitionForClass(DomainClassId) : null, propertyAssignments)
		{
		}

		#endregion

		#region Property Copy Code

		#region Custom property Type

		/// <summary>
		/// Type domain property Id.
		/// </summary>
		public static readonly global::System.Guid TypeDomainPropertyId = new global::System.Guid(0x408548bf, 0x0b1e, 0x4cdb, 0xa7, 0xaa, 0x22, 0xf6, 0xe4, 0x96, 0x9b, 0x07);

		/// <summary>
		/// Starts at String, matching the DefaultValue attribute declared on Type.
		/// </summary>
		private global::dratenix.Dsl.SupportedType typePropertyStorage = global::dratenix.Dsl.SupportedType.String;
		/// <summary>
		/// Gets/sets the value of Property.Type.
		/// </summary>
		[DomainObjectId("408548bf-0b1e-4cdb-a7aa-22f6e4969b07")]
		[DisplayNameResource("dratenix.Dsl.Property/Type.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dratenix.Dsl.Property/Type.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DefaultValue(global::dratenix.Dsl.SupportedType.String)]
		public global::dratenix.Dsl.SupportedType Type
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.typePropertyStorage;

			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Routed through the handler so the store is notified, and setting the current
				// value again does nothing.
				TypePropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		
		#region Custom property DefaultValue

		/// <summary>
		/// DefaultValue domain property Id.
		/// </summary>
		public static readonly global::System.Guid DefaultValueDomainPropertyId = new global::System.Guid(0x2b344f8b, 0x3e9e, 0x4fdf, 0xba, 0x35, 0x54, 0xd9, 0xa5, 0x06, 0xc1, 0x31);

		/// <summary>
		/// Empty rather than null by default, matching its DefaultValue attribute.
		/// </summary>
		private System.String defaultValuePropertyStorage = "";
		/// <summary>
		/// Gets/sets the value of Property.DefaultValue.
		/// </summary>
		[DomainObjectId("2b344f8b-3e9e-4fdf-ba35-54d9a506c131")]
		[DisplayNameResource("dratenix.Dsl.Property/DefaultValue.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dratenix.Dsl.Property/DefaultValue.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DefaultValue("")]
		public System.String DefaultValue
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.defaultValuePropertyStorage;

			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				DefaultValuePropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion

		#region Custom property NameAndType

		/// <summary>
		/// NameAndType domain property Id.
		/// </summary>
		public static readonly global::System.Guid NameAndTypeDomainPropertyId = new global::System.Guid(0x70b40bdc, 0x5b33, 0x44b2, 0x93, 0x96, 0x45, 0x13, 0x63, 0x90, 0xa6, 0x02);

		/// <summary>
		/// Gets/sets the value of Property.NameAndType.
		/// </summary>
		[DomainObjectId("70b40bdc-5b33-44b2-9396-45136390a602")]
		[DisplayNameResource("dratenix.Dsl.Property/NameAndType.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dratenix.Dsl.Property/NameAndType.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[Browsable(false)]
		[DomainPropertyAttribute(Kind = global::Microsoft.VisualStudio.Modeling.DomainPropertyKind.CustomStorage)]
		public System.String NameAndType
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Rebuilt from Name and Type on every read; there is no stored copy to keep in
				// step.
				return NameAndTypePropertyHandler.Instance.GetValue(this);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Parsing splits the text back into Name and Type, so reading afterwards may give
				// a normalized form of what was written.
				NameAndTypePropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		
		#region Custom property ObjectName

		/// <summary>
		/// ObjectName domain property Id.
		/// </summary>
		public static readonly global::System.Guid ObjectNameDomainPropertyId = new global::System.Guid(0xed3dc4ac, 0x068a, 0x4cf8, 0xaf, 0x61, 0xc1, 0xc1, 0xee, 0x9d, 0x4b, 0xc4);

		private System.Boolean objectNamePropertyStorage = false;
		/// <summary>
		/// Gets/sets the value of Property.ObjectName.
		/// </summary>
		[DomainObjectId("ed3dc4ac-068a-4cf8-af61-c1c1ee9d4bc4")]
		[DisplayNameResource("dratenix.Dsl.Property/ObjectName.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dratenix.Dsl.Property/ObjectName.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public System.Boolean ObjectName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.objectNamePropertyStorage;

			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				ObjectNamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		
		#region Custom property Size

		/// <summary>
		/// Size domain property Id.
		/// </summary>
		public static readonly global::System.Guid SizeDomainPropertyId = new global::System.Guid(0x640de9b4, 0xf7a2, 0x4207, 0x88, 0xc6, 0x61, 0xe1, 0x9e, 0x31, 0x93, 0x27);

		/// <summary>
		/// Null until set, so "no size" stays distinct from a size of zero.
		/// </summary>
		private System.Nullable<System.UInt32> sizePropertyStorage;
		/// <summary>
		/// Gets/sets the value of Property.Size.
		/// </summary>
		[DomainObjectId("640de9b4-f7a2-4207-88c6-61e19e319327")]
		[DisplayNameResource("dratenix.Dsl.Property/Size.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dratenix.Dsl.Property/Size.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public System.UInt32? Size
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.sizePropertyStorage;

			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				SizePropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		
		#region Custom property CachedBLOB

		/// <summary>
		/// CachedBLOB domain property Id.
		/// </summary>
		public static readonly global::System.Guid CachedBLOBDomainPropertyId = new global::System.Guid(0x1a55ba6f, 0x585b, 0x4482, 0x8b, 0x64, 0x38, 0x61, 0xfb, 0x51, 0x4a, 0xb7);

		private System.Boolean cachedBLOBPropertyStorage = false;
		/// <summary>
		/// Gets/sets the value of Property.CachedBLOB.
		/// </summary>
		[DomainObjectId("1a55ba6f-585b-4482-8b64-3861fb514ab7")]
		[DisplayNameResource("dratenix.Dsl.Property/CachedBLOB.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dratenix.Dsl.Property/CachedBLOB.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public System.Boolean CachedBLOB
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.cachedBLOBPropertyStorage;

			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				CachedBLOBPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		
		#endregion
	}
}
