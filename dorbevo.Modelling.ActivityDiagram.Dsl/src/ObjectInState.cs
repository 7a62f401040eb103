namespace dorbevo.Modelling.ActivityDiagram
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.CodeDom.Compiler;
	using System.Drawing.Design;
	using System.Linq;
	using System.Windows.Forms;
	using System.Security.Permissions;
	using System.ComponentModel;
	using WinFormsComponentModel = System.ComponentModel;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	#region Element ObjectInState
	/// <summary>
	/// There are no comments for dorbevo.Modelling.ActivityDiagram.ObjectInState, dorbevo.Modelling.ActivityDiagram, Version=1.2.0.0, Culture=neutral, PublicKeyToken=a31d74e19bdeebd0 in the model.
	/// </summary>
	[DisplayNameResource("dorbevo.Modelling.ActivityDiagram.ObjectInState.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.ActivityDiagram.ObjectInState.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[TypeDescriptionProvider(typeof(AdditionalPropertiesProvider))]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel))]
	[CLSCompliant(true)]
	[DomainObjectId("f1e5b13c-5cd7-4060-9328-fdd6e0c99c85")]
	public class ObjectInState : global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement, IExtensiblePropertiesObject
	{
		// Implements IExtensiblePropertiesObject
		#region IExtensiblePropertiesObject
		private Dictionary<string, object> _extensibleProperties = new Dictionary<string, object>();
		/// <summary>
		/// Gets the value of an extensible (stereotype) property.
		/// </summary>
		/// <param name="instance">The instance whose value we want.</param>
		/// <param name="propname">The name of the extensible property.</param>
		/// <param name="defaultvalue">The default value, if the property is unknown.</param>
		/// <returns></returns>
		object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
		{
			// Unlike GetExtensiblePropertyValue, an unknown name yields the caller's default here,
			// not the profile default.
			if (_extensibleProperties.ContainsKey(propname))
			{
				return _extensibleProperties[propname];
			}
			else
			{
				return defaultvalue;
			}
		}

		/// <summary>
		/// Sets the value of an extensible (stereotype) property.
		/// </summary>
		/// <param name="instance">The instance whose value we wish to set.</param>
		/// <param name="propname">The name of the extensible property.</param>
		/// <param name="value">The new value.</param>
		void IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
		{
			// The value goes through the same type conversion as string input, so a value already
			// of the right type is passed to ChangeType unchanged in kind.
			SetValueFromString(propname, value);
		}
		/// <summary>
		/// Gets the value of an extensible (stereotype) property.
		/// </summary>
		/// <param name="name">Name of the property</param>
		/// <returns>Value</returns>
		public object GetExtensiblePropertyValue(string name)
		{
			if (_extensibleProperties.ContainsKey(name))
			{
				return _extensibleProperties[name];
			}
			// Values never set on this element are not cached; each read of an unset name rescans
			// the profile.
			return this.FindExtensiblePropertyDefaultValue(name); // Load it from the profile etc.
		}
		/// <summary>
		/// A convenience method to ensure that an extensible property is defined.
		/// </summary>
		/// <param name="name">The name of the extensible property</param>
		/// <param name="type">The type of the extensible property</param>
		/// <param name="defaultValue">The default value of the extensible property</param>
		/// <remarks>If the extensible property is already defined, its previous definition remains intact.</remarks>
		/// <returns>true if property created, false if already existed</returns>
		public bool EnsureExtensiblePropertyDefined(string name, Type type, object defaultValue)
		{
			// First get the flowgraph
			FlowGraph fg = this.Store.ElementDirectory.FindElements<FlowGraph>()[0];

			// Now, find the right stereotype in the profile, adding one if there is none yet.

			StereoType st = fg.DefinedStereoTypes.FirstOrDefault<StereoType>(s => s.BaseModelElementType == this.GetType());
			if (st == null)
			{
				st = new StereoType { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = fg };
				fg.DefinedStereoTypesAsList.Add(st);
			}

			// Next, find the define property, if it exists.
			ExtensibleProperty p = st.DefinedProperties.FirstOrDefault<ExtensibleProperty>((candidate) =>
			{
				return candidate.PropertyName == name;
			});
			// Lookup is by exact, case-sensitive name, so "Cost" and "cost" become two separate
			// definitions.
			if (p == null)
			{
				// Property not already defined, so add it.
				ExtensibleProperty ep = new ExtensibleProperty();
				ep.PropertyName = name;
				ep.PropertyType = type;
				ep.DefaultValueAsObject = defaultValue; // This will convert to the appropriate type.

				// The definition is added to the shared stereotype, so it affects every element of
				// this type, not just this one.
				st.DefinedProperties.Add(ep);
				return true;

			}
			return false; // Already existed.
		}

		/// <summary>
		/// Scans up the profile for a defined property of the given name, and returns the default value from it.
		/// </summary>
		/// <param name="name">The name of the property</param>
		/// <returns></returns>
		private object FindExtensiblePropertyDefaultValue(string name)
		{
			// Only the first FlowGraph in the store is consulted; an empty store throws here.
			// Stereotypes are matched by exact runtime type, so subclasses of ObjectInState do not
			// match a stereotype declared for ObjectInState.
			foreach (StereoType st in this.Store.ElementDirectory.FindElements<FlowGraph>()[0].DefinedStereoTypes)
			{
				if (this.GetType() != st.BaseModelElementType)
				{
					continue;
				}
				foreach (ExtensibleProperty ep in st.DefinedProperties)
				{
					if (ep.PropertyName == name)
					{
						return (object)ep.DefaultValueAsObject;
					}
				}
			}
			// When no stereotype for this exact runtime type defines the name, a fresh Object is
			// returned rather than null, so callers always get a non-null value whose ToString is
			// the type name.
			return new Object();
		}
		/// <summary>
		/// Gets a list of stereotype names and their current values. These may be custom or built-in.
		/// </summary>
		/// <returns></returns>
		List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		{
			List<ExtensiblePropertyInstance> list = new List<ExtensiblePropertyInstance>();
			foreach (string name in _extensibleProperties.Keys)
			{
				ExtensiblePropertyInstance eps = new ExtensiblePropertyInstance();

				eps.Name = name;
				// Only values set on this element are listed; profile defaults that were never set
				// do not appear. A stored null is reported as a null string.
				eps.ValueAsString = _extensibleProperties[name] != null ? _extensibleProperties[name].ToString() : null;
				list.Add(eps);
			}
			return list;
		}
		/// <summary>
		/// Sets the extensible properties from a list.
		/// </summary>
		/// <param name="list">The list of properties to update.</param>
		void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(List<ExtensiblePropertyInstance> list)
		{
			// Each entry is converted through the profile type, so one unconvertible string throws
			// and leaves the entries before it already applied.
			foreach (ExtensiblePropertyInstance eps in list)
			{
				((IExtensiblePropertiesObject)this).SetValue(this, eps.Name, eps.ValueAsString);
			}
		}
		/// <summary>
		/// Scans up the profile for a defined property of the given name, and returns the type from it.
		/// </summary>
		/// <param name="name">The name of the property</param>
		/// <returns></returns>
		private Type FindExtensiblePropertyType(string name)
		{
			// Same scan as FindExtensiblePropertyDefaultValue: first FlowGraph only, exact type
			// match, and the first stereotype that defines the name wins when several do.
			foreach (StereoType st in this.Store.ElementDirectory.FindElements<FlowGraph>()[0].DefinedStereoTypes)
			{
				if (this.GetType() != st.BaseModelElementType)
				{
					continue;
				}
				foreach (ExtensibleProperty ep in st.DefinedProperties)
				{
					if (ep.PropertyName == name)
					{
						return ep.PropertyType;
					}
				}
			}
			return typeof(string); // Assume string
		}
		/// <summary>
		/// Sets the value of an extensible (stereotype) property in its most primitive format: a string.
		/// </summary>
		/// <param name="propname">The name of the extensible property.</param>
		/// <param name="value">The new value.</param>
		private void SetValueFromString(string propname, object value)
		{
			Type t = this.FindExtensiblePropertyType(propname);
			if (value != null)
			{
				// FindExtensiblePropertyType falls back to string, so t is not null for the lookup
				// shown here and unknown names are stored as their string form.
				if (t != null)
				{
					// Convert.ChangeType throws when the value cannot be converted to the profile
					// type, for example a non-numeric string for an Int32 property; nothing is
					// stored in that case.
					_extensibleProperties[propname] = Convert.ChangeType(value, t);
				}
			}
			else
			{
				// A null value is stored as an explicit entry, so GetExtensiblePropertyValue then
				// returns null instead of the profile default.
				_extensibleProperties[propname] = null;
			}
		}
		#endregion
		#region Constructor, domain class Id
		/// <summary>
		/// ObjectInState domain class Id.</summary>
		public static readonly Guid DomainClassId = new Guid(0xf1e5b13c, 0x5cd7, 0x4060, 0x93, 0x28, 0xfd, 0xd6, 0xe0, 0xc9, 0x9c, 0x85);
		/// <summary>
		/// Constructor which creates a new element in the specified partition,
		/// optionally taking a list of property assignments for the new element.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		[global::System.CLSCompliant(true)]
		public ObjectInState(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: 
				this((store != null) ? store.DefaultPartitionForClass(DomainClassId) : null, propertyAssignments)
		{
		}
		/// <summary>
		/// Constructor which creates a new element in the specified partition,
		/// optionally taking a list of property assignments for the new element.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		[global::System.CLSCompliant(true)]
		public ObjectInState(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: 
				base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Domain Property State

		/// <summary>
		/// Backing field for ObjectInState/State.</summary>
		internal sealed class StatePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<ObjectInState, global::System.String>
		{
			/// <summary>
			/// Instance Single instance of this property handler. ObjectInState/State domain property id.
			/// </summary>
			public static readonly StatePropertyHandler Instance = new StatePropertyHandler();
			/// <summary>
			/// Constructor.
			/// </summary>
			private StatePropertyHandler() { }
			/// <summary>
			/// Return ObjectInState/State property id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return ObjectInState.StateDomainPropertyId;
				}
			}
			#region Methods
			/// <summary>
			/// Get ObjectInState/State property value for the specified element.
			/// </summary>
			public sealed override global::System.String GetValue(ObjectInState element)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.statePropertyStorage;
			}
			/// <summary>
			/// Set ObjectInState/State property value on the specified element.
			/// </summary>
			public sealed override void SetValue(ObjectInState element, global::System.String newValue)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				global::System.String oldValue = this.GetValue(element);
				// Ordinal string comparison; assigning an equal value raises no change events, so
				// no undo record or rule firing occurs.
				if (oldValue != newValue)
				{
					// ValueChanging must run before the field changes and ValueChanged after, so
					// the store sees the old value first and can record the change for undo.
					base.ValueChanging(element, oldValue, newValue);
					element.statePropertyStorage = newValue;
					base.ValueChanged(element, oldValue, newValue);
				}
			}
			#endregion // Methods
		}
		/// <summary>
		/// Starts as an empty string to match the DefaultValue("") attribute on State, so a new
		/// element is not treated as modified.
		/// </summary>
		private string statePropertyStorage = string.Empty;
		/// <summary>
		/// There are no comments for State in the schema.
		/// </summary>
		/// <value>There are no comments for System.String in the schema.</value>
		[Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(UITypeEditor))]
		[DescriptionResource("dorbevo.Modelling.ActivityDiagram.ObjectInState/State.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("9f2e46e6-863e-4cdb-ad4f-27c3ad889d89")]
		[global::System.ComponentModel.DefaultValue("")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ActivityDiagram.ObjectInState/State.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		public global::System.String State
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.statePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// The setter routes through the handler so the store's change events fire; writing
				// statePropertyStorage directly would skip them.
				global::dorbevo.Modelling.ActivityDiagram.ObjectInState.StatePropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// DomainProperty Id for State. There are no comments for dorbevo.Modelling.ActivityDiagram.ObjectInState/State, dorbevo.Modelling.ActivityDiagram, Version=1.2.0.0, Culture=neutral, PublicKeyToken=a31d74e19bdeebd0 in the model.
		/// </summary>
		public static readonly global::System.Guid StateDomainPropertyId = new global::System.Guid(0x9f2e46e6, 0x863e, 0x4cdb, 0xad, 0x4f, 0x27, 0xc3, 0xad, 0x88, 0x9d, 0x89);
		#endregion
		#region CustomStereotypeEnabled method
		/// <summary>
		/// Checks if this element is supported by this stereotype.
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		private bool CustomStereotypeEnabled(StereoType s)
		{
			// Exact type comparison, the same rule the profile scans use, so a stereotype for a
			// base class does not enable it here.
			return (s.BaseModelElementType == this.GetType());
		}
		#endregion
	}
	#endregion
}
