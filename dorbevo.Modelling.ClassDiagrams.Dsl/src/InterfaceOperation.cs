/*
 * Defines the domain class for an operation owned by a model interface, built on the Visual Studio
 * Modeling SDK. Each instance keeps its own dictionary of extensible property values. The declared
 * types and defaults for those values come from stereotypes on the store's first ModelRoot,
 * matched by exact runtime type. Values enter through SetValue, which converts them to the
 * declared type, and leave as strings through GetExtensiblePropertyInstanceValues, so a saved list
 * can be fed back into SetExtensiblePropertyInstanceValues. The Interface property reads and
 * writes the owning interface through the InterfaceHasOperation relationship.
 */
namespace dorbevo.Modelling.ClassDiagrams
{
	#region InterfaceOperation class

	/// <summary>
	/// Represents a method call that must be invocable on an instance of a type that implements the interface.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("6664ef06-73c1-420f-ba00-85a1bdccefcf")]
	[global::System.ComponentModel.TypeDescriptionProviderAttribute(typeof(global::dorbevo.Modelling.ClassDiagrams.AdditionalPropertiesProvider))]
	[Microsoft.VisualStudio.Modeling.DomainModelOwnerAttribute(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel))]
	[global::System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.InterfaceOperation.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.InterfaceOperation.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	public class InterfaceOperation : Operation, global::dorbevo.Modelling.ClassDiagrams.IExtensiblePropertiesObject
	{
		#region Constructor, domain class Id

		/// <summary>
		/// Domain class Id
		/// </summary>
		public
			static readonly global::System.Guid DomainClassId = new global::System.Guid(0x6664ef06, 0x73c1, 0x420f, 0xba, 0x00, 0x85, 0xa1, 0xbd, 0xcc, 0xef, 0xcf);

		/// <summary>
		/// InterfaceOperation constructor
		/// </summary>
		public InterfaceOperation(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) :
			this((store == null ? null : store.DefaultPartitionForClass(global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation.DomainClassId)), propertyAssignments)
		{
		}

		/// <summary>
		/// InterfaceOperation constructor
		/// </summary>
		///<param name="partition">The partition in which to create the instance.</param>
		/// <param name="propertyAssignments">A list of property assignments to set on the element once it has been created.</param>
		public InterfaceOperation(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) :
			base(partition, propertyAssignments)
		{
		}

		#endregion

		#region Implementation of IExtensiblePropertiesObject

		/// <summary>
		/// Holds only values set explicitly; a name missing here falls back to a default at read
		/// time. Stored values are already converted to the declared type, or null.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, object> _extensibleProperties = new global::System.Collections.Generic.Dictionary<string, object>();

		private object FindExtensiblePropertyDefaultValue(string name)
		{

			// Only stereotypes whose base type equals this object's exact runtime type are
			// searched, and the first property with a matching name wins. The store must contain
			// at least one ModelRoot, since indexing [0] on an empty result throws.
			foreach (global::dorbevo.Modelling.ClassDiagrams.StereoType stereoType in Store.ElementDirectory.FindElements<global::dorbevo.Modelling.ClassDiagrams.ModelRoot>()[0].DefinedStereoTypes)
				if (this.GetType() == stereoType.BaseModelElementType)
					foreach (global::dorbevo.Modelling.ClassDiagrams.ExtensibleProperty prop in stereoType.DefinedProperties)
						if (prop.PropertyName == name)
							return prop.DefaultValueAsObject;

			// With no match the result is a new object on every call, so two lookups of an
			// undefined name never return the same reference.
			return new object();
		}

		#region IExtensiblePropertiesObject members

		/// <summary>
		/// Adds the property to the stereotype of this element type unless it is already defined there.
		/// </summary>
		/// <returns>true if the property was added</returns>
		public bool EnsureExtensiblePropertyDefined(string name, global::System.Type type, object defaultValue)
		{
			// Adds a stereotype for this type when no stereotype has this exact runtime type as its
			// base element type.
			var root = Store.ElementDirectory.FindElements<global::dorbevo.Modelling.ClassDiagrams.ModelRoot>()[0];
			// Matching on GetType() equality means a subclass of InterfaceOperation gets its own
			// stereotype rather than sharing this one.
			var stereoType = global::System.Linq.Enumerable.FirstOrDefault(root.DefinedStereoTypes, (s) =>
						s.BaseModelElementType == this.GetType());
			if (stereoType == null)
			{
				// The new stereotype is named after the runtime type and attached to the root
				// before being added to its list.
				stereoType = new global::dorbevo.Modelling.ClassDiagrams.StereoType() { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = root };
				root.DefinedStereoTypesAsList.Add(stereoType);
			}
			// Names are compared with case-sensitive string equality, so "Size" and "size" become
			// two separate properties.
			var existing = global::System.Linq.Enumerable.FirstOrDefault(stereoType.DefinedProperties, (p) => p.PropertyName == name);
			if (existing == null)
			{
				stereoType.DefinedProperties.Add(new global::dorbevo.Modelling.ClassDiagrams.ExtensibleProperty()
				{
					PropertyName = name,
					PropertyType = type,
					DefaultValueAsObject = defaultValue
				});
				return true;
			}
			// An existing definition is left as it is, even when the given type or default differ
			// from it.
			return false;
		}

		/// <summary>
		/// Unlike GetExtensiblePropertyValue, this ignores stereotype defaults and returns the
		/// caller's defaultvalue for an unset name; instance is not used.
		/// </summary>
		object global::dorbevo.Modelling.ClassDiagrams.IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
		{
			if (_extensibleProperties.ContainsKey(propname))
				return _extensibleProperties[propname];
			else
				return defaultvalue;
		}

		/// <summary>
		/// Routes through SetValueFromString so the value is converted to the declared type before
		/// storage; instance is not used.
		/// </summary>
		void global::dorbevo.Modelling.ClassDiagrams.IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
		{
			SetValueFromString(propname, value);
		}

		public object GetExtensiblePropertyValue(string name)
		{
			if (_extensibleProperties.ContainsKey(name))
				return _extensibleProperties[name];
			else
				return FindExtensiblePropertyDefaultValue(name);
		}

		global::System.Collections.Generic.List<global::dorbevo.Modelling.ClassDiagrams.ExtensiblePropertyInstance> global::dorbevo.Modelling.ClassDiagrams.IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		{
			var l = new global::System.Collections.Generic.List<global::dorbevo.Modelling.ClassDiagrams.ExtensiblePropertyInstance>();

			// Each stored value is flattened with ToString, so a boxed int 42 becomes "42"; a null
			// value stays null and is restored as null.
			foreach (var n in _extensibleProperties.Keys)
				l.Add(new global::dorbevo.Modelling.ClassDiagrams.ExtensiblePropertyInstance()
				{
					Name = n,
					ValueAsString = (_extensibleProperties[n] == null ? null : _extensibleProperties[n].ToString())
				});

			return l;

		}

		void global::dorbevo.Modelling.ClassDiagrams.IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(global::System.Collections.Generic.List<global::dorbevo.Modelling.ClassDiagrams.ExtensiblePropertyInstance> list)
		{


			// Entries are applied in list order, so a repeated name keeps its last value. Names
			// already stored but absent from the list keep their current values.
			foreach (var n in list)
				((global::dorbevo.Modelling.ClassDiagrams.IExtensiblePropertiesObject)this).SetValue(this, n.Name, n.ValueAsString);

		}

		private global::System.Type FindExtensiblePropertyType(string name)
		{

			foreach (global::dorbevo.Modelling.ClassDiagrams.StereoType stereoType in Store.ElementDirectory.FindElements<global::dorbevo.Modelling.ClassDiagrams.ModelRoot>()[0].DefinedStereoTypes)
				if (this.GetType() == stereoType.BaseModelElementType)
					foreach (global::dorbevo.Modelling.ClassDiagrams.ExtensibleProperty prop in stereoType.DefinedProperties)
						if (prop.PropertyName == name)
							return prop.PropertyType;

			// An undefined name falls back to object, and a string value is then kept as given.
			return typeof(object);
		}

		private void SetValueFromString(string propname, object value)
		{
			var t = FindExtensiblePropertyType(propname);

			if (value != null)
			{
				// Convert.ChangeType parses the value into the declared type, so "42" for an int
				// property is stored as boxed 42. An unconvertible value throws before the
				// dictionary is touched.
				if (t != null)
					_extensibleProperties[propname] = System.Convert.ChangeType(value, t);
			}
			else
			{
				// Null is stored explicitly, so the name counts as set and reads return null
				// instead of a default.
				_extensibleProperties[propname] = null;
			}
		}

		#endregion
		#endregion

		#region Explicit custom role-player property: Interface

		/// <summary>
		/// gets or sets the implementing interface of this interface method
		/// </summary>
		/// <value>The implementing interface of this interface method</value>
		public virtual dorbevo.Modelling.ClassDiagrams.ModelInterface Interface
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Follows the InterfaceHasOperation link from the operation role; the as cast
				// yields null when no ModelInterface is linked.
				return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation.OperationDomainRoleId) as dorbevo.Modelling.ClassDiagrams.ModelInterface;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Replaces whatever element is linked through the operation role of
				// InterfaceHasOperation.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation.OperationDomainRoleId, value);
			}
		}

		#endregion
	}

	#endregion
}
