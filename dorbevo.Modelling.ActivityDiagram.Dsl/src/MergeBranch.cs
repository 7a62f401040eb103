#pragma warning disable 1591

using System.Linq;

namespace dorbevo.Modelling.ActivityDiagram
{
	#region MergeBranch domain class

	/// <summary>
	/// MergeBranch domain class.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("a051f787-f88f-4562-9f35-113c52334dda")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ActivityDiagram.MergeBranch.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel))]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ActivityDiagram.MergeBranch.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[global::System.ComponentModel.TypeDescriptionProvider(typeof(global::dorbevo.Modelling.ActivityDiagram.AdditionalPropertiesProvider))]
	[global::System.CLSCompliant(true)]
	public class MergeBranch : global::dorbevo.Modelling.ActivityDiagram.FlowElement, global::dorbevo.Modelling.ActivityDiagram.IExtensiblePropertiesObject
	{
		#region Constructor, domain class Id

		/// <summary>
		/// MergeBranch domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xa051f787, 0xf88f, 0x4562, 0x9f, 0x35, 0x11, 0x3c, 0x52, 0x33, 0x4d, 0xda);

		/// <summary>
		/// MergeBranch domain class constructor.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and values to be assigned to the element when created.</param>
		public MergeBranch(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null) ? store.DefaultPartitionForClass(DomainClassId) : null, propertyAssignments)
		{
		}

		/// <summary>
		/// MergeBranch domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and values to be assigned to the element when created.</param>
		public MergeBranch(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion

		#region IExtensiblePropertiesObject implementation

		/// <summary>
		/// Holds only values that were explicitly set on this element. Names that are absent fall
		/// back to the default defined by the stereotype; lookups are case-sensitive.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, object> _extensibleProperties = new global::System.Collections.Generic.Dictionary<string, object>();

		/// <summary>
		/// The instance argument is ignored. An unset name returns the caller's default, not the
		/// stereotype default.
		/// </summary>
		object global::dorbevo.Modelling.ActivityDiagram.IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
		{
			return (_extensibleProperties.ContainsKey(propname)) ? _extensibleProperties[propname] : defaultvalue;
		}

		void global::dorbevo.Modelling.ActivityDiagram.IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
		{
			SetValueFromString(propname, value);
		}

		/// <summary>
		/// Gets the value of an extensible property.
		/// </summary>
		/// <param name="name">Name of the extensible property.</param>
		public object GetExtensiblePropertyValue(string name)
		{
			// A stored null is returned as null. Only a name that was never set falls back to the
			// stereotype default.
			return (_extensibleProperties.ContainsKey(name)) ? _extensibleProperties[name] : FindExtensiblePropertyDefaultValue(name);
		}

		/// <summary>
		/// Check if an ExtensibleProperty is defined already, otherwise it is added.
		/// </summary>
		/// <param name="name">Name of the ExtensibleProperty</param>
		/// <returns>Returns true if ExtensibleProperty has been created</returns>
		public bool EnsureExtensiblePropertyDefined(string name, System.Type type, object defaultValue)
		{
			// Uses the first FlowGraph in the store, so the store must contain one. The match is
			// on the exact runtime type, so subclasses do not share a stereotype. If no stereotype
			// exists for this type, one is added.
			var graph = Store.ElementDirectory.FindElements<FlowGraph>()[0];
			var stereoType = graph.DefinedStereoTypes.FirstOrDefault(s => s.BaseModelElementType == this.GetType());
			if(stereoType == null) {
				stereoType = new StereoType () { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = graph };
				graph.DefinedStereoTypesAsList.Add (stereoType);
			}
			var ep = stereoType.DefinedProperties.FirstOrDefault(p => p.PropertyName == name);
			if(ep == null) {
				stereoType.DefinedProperties.Add (new ExtensibleProperty () {
					PropertyName = name,
					PropertyType = type,
					DefaultValueAsObject = defaultValue
				});
				// True only when a new definition was added. An existing name keeps its original
				// type and default.
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Scans stereotypes the same way as FindExtensiblePropertyType. Any change to the matching
		/// rule should be made in both places.
		/// </summary>
		private object FindExtensiblePropertyDefaultValue(string name)
		{
			foreach (var stereoType in Store.ElementDirectory.FindElements<FlowGraph>()[0].DefinedStereoTypes)
			{
				if (GetType() == stereoType.BaseModelElementType)
				{
					foreach (var ep in stereoType.DefinedProperties)
					{
						if (ep.PropertyName == name)
						{
							return ep.DefaultValueAsObject;
						}
					}
				}
			}
			// An unknown name returns a fresh object rather than null, so callers cannot tell it
			// apart from a real value by a null check.
			return new object();
		}

		/// <summary>
		/// Covers only explicitly set properties, not defaults. Values are flattened with ToString,
		/// so a value set to 3.5 is stored as "3.5" using the current culture.
		/// </summary>
		System.Collections.Generic.List<global::dorbevo.Modelling.ActivityDiagram.ExtensiblePropertyInstance> global::dorbevo.Modelling.ActivityDiagram.IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		{
			var list = new System.Collections.Generic.List<global::dorbevo.Modelling.ActivityDiagram.ExtensiblePropertyInstance>();
			foreach (var name in this._extensibleProperties.Keys)
			{
				var entry = new global::dorbevo.Modelling.ActivityDiagram.ExtensiblePropertyInstance();
				entry.Name = name;
				// A stored null stays null rather than becoming an empty string.
				entry.ValueAsString = (this._extensibleProperties[name] != null) ? this._extensibleProperties[name].ToString() : null;
				list.Add(entry);
			}
			return list;
		}

		/// <summary>
		/// Each string goes back through SetValue, so it is converted to the property's defined
		/// type. A value that cannot be converted throws and stops the rest of the list.
		/// </summary>
		void global::dorbevo.Modelling.ActivityDiagram.IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(System.Collections.Generic.List<global::dorbevo.Modelling.ActivityDiagram.ExtensiblePropertyInstance> list)
		{
			foreach (var entry in list)
			{
				((global::dorbevo.Modelling.ActivityDiagram.IExtensiblePropertiesObject)this).SetValue(this, entry.Name, entry.ValueAsString);
			}
		}

		/// <summary>
		/// An unknown name falls back to object, so the raw value is kept as-is.
		/// </summary>
		private System.Type FindExtensiblePropertyType(string name)
		{
			foreach (var stereoType in Store.ElementDirectory.FindElements<FlowGraph>()[0].DefinedStereoTypes)
			{
				if (GetType() == stereoType.BaseModelElementType)
				{
					foreach (var ep in stereoType.DefinedProperties)
					{
						if (ep.PropertyName == name)
						{
							return ep.PropertyType;
						}
					}
				}
			}
			// Never returns null, so the null check in SetValueFromString always passes.
			return typeof(object);
		}

		private void SetValueFromString(string propname, object value)
		{
			var t = FindExtensiblePropertyType(propname);
			if (value != null)
			{
				if (t != null)
				{
					// Convert.ChangeType needs an IConvertible source and uses the current
					// culture. For example, "42" with type int stores the int 42, while "abc"
					// throws FormatException.
					_extensibleProperties[propname] = System.Convert.ChangeType(value, t);
				}
			}
			else
			{
				// Null is stored explicitly, so GetExtensiblePropertyValue returns null instead of
				// the stereotype default.
				_extensibleProperties[propname] = null;
			}
		}

		#endregion
	}

	#endregion
}
