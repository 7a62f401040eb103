namespace dorbevo.Modelling.StateDiagrams
{
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using global::System;
	using global::System.ComponentModel;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using global::System.Linq;
	using global::System.Drawing.Design;

	/// <summary>
	/// Domain class State.
	/// </summary>
	/// <remarks>
	/// XSD tags
	/// <summary>State</summary>
	/// </remarks>
	[CLSCompliant(true)]
	[DomainObjectId("5b970c1d-5842-41c8-83bd-edba4fc40afe")]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel))]
	[DescriptionResource(@"dorbevo.Modelling.StateDiagrams.State.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[DisplayNameResource(@"dorbevo.Modelling.StateDiagrams.State.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[TypeDescriptionProviderAttribute(typeof(global::dorbevo.Modelling.StateDiagrams.AdditionalPropertiesProvider))]
	public class State : global::dorbevo.Modelling.StateDiagrams.FlowElement, IExtensiblePropertiesObject
	{

		#region Constructor, domain class Id

		/// <summary>
		/// State domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x5b970c1d, 0x5842, 0x41c8, 0x83, 0xbd, 0xed, 0xba, 0x4f, 0xc4, 0x0a, 0xfe);
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="store">The Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		/// <remarks>Calls OnInitialize().</remarks>
		public State(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this(store == null ? null : store.DefaultPartitionForClass(global::dorbevo.Modelling.StateDiagrams.State.DomainClassId), propertyAssignments)
		{
		}

		#endregion

		#region Utility functions

		/// <summary>
		/// GetHasEntryActionValue method
		/// </summary>
		public bool GetHasEntryActionValue()
		{
			// A whitespace-only action counts as no action. The storage starts as an empty string,
			// so Trim does not run on null unless null is assigned.
			return this.EntryAction.Trim() != "";
		}

		/// <summary>
		/// GetEntryActionLabelValue method for the HasEntryAction property
		/// </summary>
		public string GetEntryActionLabelValue()
		{
			// The label is always built from the stored action, e.g. "go" gives "entry/go". An
			// empty action still gives "entry/".
			return "entry/" + this.EntryAction;
		}
		/// <summary>
		/// SetEntryActionLabelValue method for the HasEntryAction property
		/// </summary>
		public void SetEntryActionLabelValue(string newValue)
		{
			// The prefix test ignores case, so "Entry/go" and "ENTRY/go" both store "go". Without
			// this, typing the label back in would double the prefix, as in "entry/entry/go". Any
			// other text is stored as it is, so "go" becomes "go" and its label reads "entry/go".
			// ToLower on a null value throws.
			if (newValue.ToLower().StartsWith("entry/"))
			{
				// The prefix is cut by its length (6) from the text as typed, so the rest keeps
				// the user's casing.
				this.EntryAction = newValue.Substring("entry/".Length);
			}
			else
			{
				this.EntryAction = newValue;
			}
			// Explicitly notify dependent properties of a change.
			this.GetDomainClass().FindDomainProperty("HasEntryAction", true).
				NotifyValueChange(this);
			// HasEntryAction and EntryActionLabel are derived, not stored, so the store cannot see
			// that they changed. Raising change events for them here makes shapes and the property
			// grid redraw them.
			this.GetDomainClass().FindDomainProperty("EntryActionLabel", true).
				NotifyValueChange(this);
		}

		/// <summary>
		/// GetHasExitActionValue method
		/// </summary>
		public bool GetHasExitActionValue()
		{
			// A whitespace-only exit action counts as absent, the same way as the entry action.
			return this.ExitAction.Trim() != "";
		}

		/// <summary>
		/// GetExitActionLabelValue method for the HasExitAction property
		/// </summary>
		public string GetExitActionLabelValue()
		{
			// For example, "stop" gives "exit/stop".
			return "exit/" + this.ExitAction;
		}
		/// <summary>
		/// SetExitActionLabelValue method for the HasExitAction property
		/// </summary>
		public void SetExitActionLabelValue(string newValue)
		{
			// The same rule as the entry label, with the 5-character "exit/" prefix: "Exit/stop"
			// stores "stop", and "stop" is kept as it is.
			if (newValue.ToLower().StartsWith("exit/"))
			{
				this.ExitAction = newValue.Substring("exit/".Length);
			}
			else
			{
				this.ExitAction = newValue;
			}
			// Explicitly notify dependent properties of a change.
			this.GetDomainClass().FindDomainProperty("HasExitAction", true).
				NotifyValueChange(this);
			// This raises changes for the derived exit properties, which have no storage of their
			// own.
			this.GetDomainClass().FindDomainProperty("ExitActionLabel", true).
				NotifyValueChange(this);
		}

		#endregion

		#region IExtensiblePropertiesObject

		/// <summary>
		/// Values are held only in this dictionary, keyed by property name with exact,
		/// case-sensitive matching.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, object> _extensibleProperties =
				new System.Collections.Generic.Dictionary<string, object>();

		/// <summary>
		/// GetValue method
		/// </summary>
		object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
		{
			// This interface read returns the caller's default for a missing key.
			// GetExtensiblePropertyValue falls back to the stereotype's default instead.
			return (this._extensibleProperties.ContainsKey(propname) ? this._extensibleProperties[propname] : defaultvalue);
		}

		/// <summary>
		/// SetValue method
		/// </summary>
		void IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
		{
			// Writes go through type conversion, so a value taken from a string is stored typed.
			this.SetValueFromString(propname, value);
		}

		/// <summary>
		/// GetExtensiblePropertyValue method
		/// </summary>
		public object GetExtensiblePropertyValue(string name)
		{
			if (this._extensibleProperties.ContainsKey(name))
			{
				return this._extensibleProperties[name];
			}
			// If there is no local value, the stereotype's declared default is used.
			return this.FindExtensiblePropertyDefaultValue(name);
		}

		/// <summary>
		/// Create new ExtensibleProperty and add it to DefinedProperties if it doesn't contain an ExtensibleProperty with the same name.
		/// </summary>
		/// <param name="name">Name of specified ExtensibleProperty</param>
		/// <param name="type">Type of specified ExtensibleProperty</param>
		/// <param name="defaultValue">Default value of specified ExtensibleProperty</param>
		/// <returns>true if the specified ExtensibleProperty does not exist and it has been added OR false if ExtensibleProperty has been found</returns>
		public bool EnsureExtensiblePropertyDefined(string name, Type type, object defaultValue)
		{
			// This takes the first StateGraph in the store and throws if there is none. The
			// stereotype must match the exact runtime type, so a subclass of State does not share
			// State's stereotype.
			var stateGraph = this.Store.ElementDirectory.FindElements<StateGraph>()[0];
			var stereoType = stateGraph.DefinedStereoTypes.FirstOrDefault(s => s.BaseModelElementType == this.GetType());
			if (stereoType == null)
			{
				stereoType = new StereoType { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = stateGraph };
				stateGraph.DefinedStereoTypesAsList.Add(stereoType);
			}
			// Names compare by exact, case-sensitive match.
			ExtensibleProperty exists = stereoType.DefinedProperties.FirstOrDefault(p => p.PropertyName == name);
			if (exists == null)
			{
				// A new definition only adds metadata. It stores no value on this element, so
				// reads fall back to defaultValue until one is set.
				stereoType.DefinedProperties.Add(new ExtensibleProperty() { PropertyName = name, PropertyType = type, DefaultValueAsObject = defaultValue });
				return true;
			}
			return false;
		}

		private object FindExtensiblePropertyDefaultValue(string name)
		{
			// The search walks every stereotype whose base type is exactly this runtime type. The
			// first property with a matching name wins.
			var stateGraph = this.Store.ElementDirectory.FindElements<StateGraph>()[0];
			foreach (var stereoType in stateGraph.DefinedStereoTypes)
			{
				if (this.GetType() == stereoType.BaseModelElementType)
				{
					foreach (var prop in stereoType.DefinedProperties)
					{
						if (prop.PropertyName == name)
						{
							return prop.DefaultValueAsObject;
						}
					}

				}
			}
			// With no definition, a new object is returned on each call. Two such defaults never
			// compare equal, and none of them is null.
			return new object();
		}

		/// <summary>
		/// GetExtensiblePropertyInstanceValues method returns all extensible properties of this element
		/// </summary>
		System.Collections.Generic.List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		{
			System.Collections.Generic.List<ExtensiblePropertyInstance> result = new System.Collections.Generic.List<ExtensiblePropertyInstance>();
			foreach (string key in this._extensibleProperties.Keys)
			{
				ExtensiblePropertyInstance exProperty = new ExtensiblePropertyInstance();
				exProperty.Name = key;
				// A null value is kept as a null string and not as empty text, so it reads back as
				// null.
				exProperty.ValueAsString = this._extensibleProperties[key] == null ? null : this._extensibleProperties[key].ToString();
				result.Add(exProperty);
			}
			return result;
		}

		/// <summary>
		/// SetExtensiblePropertyInstanceValues method
		/// </summary>
		void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(System.Collections.Generic.List<ExtensiblePropertyInstance> list)
		{
			// Each entry goes through SetValue and is converted again. If a name appears twice,
			// the later entry wins.
			foreach (ExtensiblePropertyInstance property in list)
			{
				((IExtensiblePropertiesObject)this).SetValue(this, property.Name, property.ValueAsString);
			}
		}

		private System.Type FindExtensiblePropertyType(string name)
		{
			// This finds the declared type the same way as the default lookup: exact runtime type,
			// then the first matching name.
			var stateGraph = this.Store.ElementDirectory.FindElements<StateGraph>()[0];
			foreach (var stereoType in stateGraph.DefinedStereoTypes)
			{
				if (this.GetType() == stereoType.BaseModelElementType)
				{
					foreach (var prop in stereoType.DefinedProperties)
					{
						if (prop.PropertyName == name)
						{
							return prop.PropertyType;
						}
					}

				}
			}
			// For a name with no definition the type is object, so ChangeType keeps the value as
			// it is.
			return typeof(object);
		}

		private void SetValueFromString(string propname, object value)
		{
			System.Type property_type = this.FindExtensiblePropertyType(propname);
			if (value != null)
			{
				if (property_type != null)
				{
					// The value is converted to the declared type before it is stored, e.g. the
					// string "3" becomes the int 3 for an Int32 property. ChangeType throws if the
					// value cannot be converted, and the old entry then stays. An existing key is
					// overwritten.
					this._extensibleProperties[propname] = System.Convert.ChangeType(value, property_type);
				}
			}
			else
			{
				// Null is stored as an explicit entry. The key then exists, so reads return null
				// and not the stereotype default.
				this._extensibleProperties[propname] = null;
			}
		}

		#endregion


		#region SortPropertyHandler
		/// <summary>
		/// DomainProperty Id SortDomainPropertyId.
		/// </summary>
		public static readonly global::System.Guid SortDomainPropertyId = new global::System.Guid(0x33da6505, 0xe9aa, 0x48f4, 0xb1, 0xa8, 0xd8, 0x71, 0xbf, 0xe7, 0x47, 0xa8);

		/// <summary>
		/// Regular is the declared default, and the SortPropertyHandler is the only code in this
		/// class that writes this field.
		/// </summary>
		private global::dorbevo.Modelling.StateDiagrams.TaskSort sortPropertyStorage;
		/// <summary>
		/// Storage handler for the Sort domain property.
		/// </summary>
		internal sealed class SortPropertyHandler : DomainPropertyValueHandler<global::dorbevo.Modelling.StateDiagrams.State, global::dorbevo.Modelling.StateDiagrams.TaskSort>
		{
			/// <summary>
			/// Each handler is one shared instance per property. It keeps no per-element state.
			/// </summary>
			public static readonly SortPropertyHandler Instance = new SortPropertyHandler();

			private SortPropertyHandler()
				: base()
			{
			}

	        /// <summary>
	        /// DomainProperty ID.
	        /// </summary>
			public sealed override global::System.Guid DomainPropertyId
	        {
	            [global::System.Diagnostics.DebuggerStepThrough]
	            get { return global::dorbevo.Modelling.StateDiagrams.State.SortDomainPropertyId; }
	        }

	        /// <summary>
	        /// Get the specified local element's current value for the property.
	        /// </summary>
			public sealed override global::dorbevo.Modelling.StateDiagrams.TaskSort GetValue(global::dorbevo.Modelling.StateDiagrams.State element)
			{
				if (element == null) 
					throw new global::System.ArgumentNullException("element");
				return element.sortPropertyStorage;
			}

	        /// <summary>
	        /// Set the specified local element's property to the new value.
	        /// </summary>
			public sealed override void SetValue(global::dorbevo.Modelling.StateDiagrams.State element, global::dorbevo.Modelling.StateDiagrams.TaskSort newValue)
			{
				if (element == null) 
					throw new global::System.ArgumentNullException("element");
				global::dorbevo.Modelling.StateDiagrams.TaskSort oldValue = this.GetValue(element);
				// Nothing is raised when the value is unchanged.
				if (oldValue != newValue)
				{
					// valueType: Enum

					this.ValueChanging(element, oldValue, newValue);
					// The field is written between ValueChanging and ValueChanged, so the store
					// can record the old and new values for undo.
					element.sortPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Raised after the Sort domain property has changed.
			/// </summary>
			protected override void OnValueChanged(global::dorbevo.Modelling.StateDiagrams.State element, global::dorbevo.Modelling.StateDiagrams.TaskSort oldValue, global::dorbevo.Modelling.StateDiagrams.TaskSort newValue)
			{
				base.OnValueChanged(element, oldValue, newValue);
			}

	        /// <summary>
	        /// Static constructor for this class.
	        /// </summary>
			static SortPropertyHandler()
			{
			}
		}

		/// <summary>
		/// Gets or sets the value of Sort domain property.
		/// </summary>
		[DefaultValue(global::dorbevo.Modelling.StateDiagrams.TaskSort.Regular)]
		[DomainObjectId("33da6505-e9aa-48f4-b1a8-d871bfe747a8")]
		[DescriptionResource(@"dorbevo.Modelling.StateDiagrams.State/Sort.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[DisplayNameResource(@"dorbevo.Modelling.StateDiagrams.State/Sort.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		public global::dorbevo.Modelling.StateDiagrams.TaskSort Sort
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return this.sortPropertyStorage; }
			[global::System.Diagnostics.DebuggerStepThrough]
			set { global::dorbevo.Modelling.StateDiagrams.State.SortPropertyHandler.Instance.SetValue(this, value); }
		}

		#endregion // SortPropertyHandler
		#region EntryActionPropertyHandler
		/// <summary>
		/// DomainProperty Id EntryActionDomainPropertyId.
		/// </summary>
		public static readonly global::System.Guid EntryActionDomainPropertyId = new global::System.Guid(0xaabb1e7e, 0x3eab, 0x4337, 0xba, 0xe3, 0x98, 0x16, 0x81, 0x87, 0xd5, 0xd9);

		/// <summary>
		/// The empty-string start keeps GetHasEntryActionValue and the label usable on a new
		/// element.
		/// </summary>
		private string entryActionPropertyStorage = string.Empty;
		/// <summary>
		/// Storage handler for the EntryAction domain property.
		/// </summary>
		internal sealed class EntryActionPropertyHandler : DomainPropertyValueHandler<global::dorbevo.Modelling.StateDiagrams.State, string>
		{
			public static readonly EntryActionPropertyHandler Instance = new EntryActionPropertyHandler();

			private EntryActionPropertyHandler()
				: base()
			{
			}

	        /// <summary>
	        /// DomainProperty ID.
	        /// </summary>
			public sealed override global::System.Guid DomainPropertyId
	        {
	            [global::System.Diagnostics.DebuggerStepThrough]
	            get { return global::dorbevo.Modelling.StateDiagrams.State.EntryActionDomainPropertyId; }
	        }

	        /// <summary>
	        /// Get the specified local element's current value for the property.
	        /// </summary>
			public sealed override string GetValue(global::dorbevo.Modelling.StateDiagrams.State element)
			{
				if (element == null) 
					throw new global::System.ArgumentNullException("element");
				return element.entryActionPropertyStorage;
			}

	        /// <summary>
	        /// Set the specified local element's property to the new value.
	        /// </summary>
			public sealed override void SetValue(global::dorbevo.Modelling.StateDiagrams.State element, string newValue)
			{
				if (element == null) 
					throw new global::System.ArgumentNullException("element");
				string oldValue = this.GetValue(element);
				// The compare is by string value. An equal string raises no events.
				if (oldValue != newValue)
				{
					// valueType: string

					this.ValueChanging(element, oldValue, newValue);
					// The field is written between the changing and changed events, as the store
					// expects.
					element.entryActionPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Raised after the EntryAction domain property has changed; notifies dependent properties.
			/// </summary>
			protected override void OnValueChanged(global::dorbevo.Modelling.StateDiagrams.State element, string oldValue, string newValue)
			{
				// The base call comes first so the EntryAction change is recorded before the
				// dependent properties are told.
				base.OnValueChanged(element, oldValue, newValue);
				bool findInBaseClasses = true;
				DomainClassInfo selfInfo = element.GetDomainClass();
				// EntryActionLabel and HasEntryAction are both computed from EntryAction, so they
				// must be refreshed whenever it changes, including on undo and redo.
				DomainPropertyInfo entryActionLabelDomPropInfo = selfInfo.FindDomainProperty("EntryActionLabel", findInBaseClasses);
				entryActionLabelDomPropInfo.NotifyValueChange(element);
				element.GetDomainClass().FindDomainProperty("HasEntryAction", true).
					NotifyValueChange(element);
			}

	        /// <summary>
	        /// Static constructor for this class.
	        /// </summary>
			static EntryActionPropertyHandler()
			{
			}
		}

		/// <summary>
		/// Gets or sets the value of EntryAction domain property.
		/// </summary>
		[DomainObjectId("aabb1e7e-3eab-4337-bae3-98168187d5d9")]
		[Editor(typeof(global::System.ComponentModel.Design.MultilineStringEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
		[DisplayNameResource(@"dorbevo.Modelling.StateDiagrams.State/EntryAction.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[DescriptionResource(@"dorbevo.Modelling.StateDiagrams.State/EntryAction.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		public string EntryAction
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return this.entryActionPropertyStorage; }
			[global::System.Diagnostics.DebuggerStepThrough]
			set { global::dorbevo.Modelling.StateDiagrams.State.EntryActionPropertyHandler.Instance.SetValue(this, value); }
		}

		#endregion // EntryActionPropertyHandler
		#region ExitActionPropertyHandler
		/// <summary>
		/// DomainProperty Id ExitActionDomainPropertyId.
		/// </summary>
		public static readonly global::System.Guid ExitActionDomainPropertyId = new global::System.Guid(0xd91459a3, 0xc0eb, 0x4ab4, 0xad, 0xdf, 0x6e, 0xd9, 0xe7, 0x9d, 0x15, 0x27);

		/// <summary>
		/// The empty-string start keeps the Trim call in GetHasExitActionValue from seeing null on
		/// a new element.
		/// </summary>
		private string exitActionPropertyStorage = string.Empty;
		/// <summary>
		/// Storage handler for the ExitAction domain property.
		/// </summary>
		internal sealed class ExitActionPropertyHandler : DomainPropertyValueHandler<global::dorbevo.Modelling.StateDiagrams.State, string>
		{
			public static readonly ExitActionPropertyHandler Instance = new ExitActionPropertyHandler();

			private ExitActionPropertyHandler()
				: base()
			{
			}

	        /// <summary>
	        /// DomainProperty ID.
	        /// </summary>
			public sealed override global::System.Guid DomainPropertyId
	        {
	            [global::System.Diagnostics.DebuggerStepThrough]
	            get { return global::dorbevo.Modelling.StateDiagrams.State.ExitActionDomainPropertyId; }
	        }

	        /// <summary>
	        /// Get the specified local element's current value for the property.
	        /// </summary>
			public sealed override string GetValue(global::dorbevo.Modelling.StateDiagrams.State element)
			{
				if (element == null) 
					throw new global::System.ArgumentNullException("element");
				return element.exitActionPropertyStorage;
			}

	        /// <summary>
	        /// Set the specified local element's property to the new value.
	        /// </summary>
			public sealed override void SetValue(global::dorbevo.Modelling.StateDiagrams.State element, string newValue)
			{
				if (element == null) 
					throw new global::System.ArgumentNullException("element");
				string oldValue = this.GetValue(element);
				// An unchanged exit action raises no events.
				if (oldValue != newValue)
				{
					// valueType: string

					this.ValueChanging(element, oldValue, newValue);
					element.exitActionPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Raised after the ExitAction domain property has changed; notifies dependent properties.
			/// </summary>
			protected override void OnValueChanged(global::dorbevo.Modelling.StateDiagrams.State element, string oldValue, string newValue)
			{
				base.OnValueChanged(element, oldValue, newValue);
				bool findInBaseClasses = true;
				DomainClassInfo selfInfo = element.GetDomainClass();
				// ExitActionLabel and HasExitAction are computed from ExitAction and are refreshed
				// here for the same reason.
				DomainPropertyInfo exitActionLabelDomPropInfo = selfInfo.FindDomainProperty("ExitActionLabel", findInBaseClasses);
				exitActionLabelDomPropInfo.NotifyValueChange(element);
				element.GetDomainClass().FindDomainProperty("HasExitAction", true).
					NotifyValueChange(element);
			}

	        /// <summary>
	        /// Static constructor for this class.
	        /// </summary>
			static ExitActionPropertyHandler()
			{
			}
		}

		/// <summary>
		/// Gets or sets the value of ExitAction domain property.
		/// </summary>
		[Editor(typeof(global::System.ComponentModel.Design.MultilineStringEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
		[DomainObjectId("d91459a3-c0eb-4ab4-addf-6ed9e79d1527")]
		[DisplayNameResource(@"dorbevo.Modelling.StateDiagrams.State/ExitAction.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[DescriptionResource(@"dorbevo.Modelling.StateDiagrams.State/ExitAction.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		public string ExitAction
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return this.exitActionPropertyStorage; }
			[global::System.Diagnostics.DebuggerStepThrough]
			set { global::dorbevo.Modelling.StateDiagrams.State.ExitActionPropertyHandler.Instance.SetValue(this, value); }
		}

		#endregion // ExitActionPropertyHandler
		#region HasEntryActionPropertyHandler
		/// <summary>
		/// DomainProperty Id HasEntryActionDomainPropertyId.
		/// </summary>
		public static readonly global::System.Guid HasEntryActionDomainPropertyId = new global::System.Guid(0xb5a0b6ad, 0x1cdc, 0x404b, 0xa4, 0xb0, 0xb4, 0xff, 0xdf, 0x63, 0xfb, 0xd2);

		/// <summary>
		/// Handler for HasEntryAction domain property.
		/// (CalculatedPropertyValueHandler).
		/// </summary>
		internal sealed class HasEntryActionPropertyHandler : CalculatedPropertyValueHandler<global::dorbevo.Modelling.StateDiagrams.State, bool>
		{
			public static readonly HasEntryActionPropertyHandler Instance = new HasEntryActionPropertyHandler();

			private HasEntryActionPropertyHandler()
				: base()
			{
			}

	        /// <summary>
	        /// DomainProperty ID.
	        /// </summary>
	        public sealed override global::System.Guid DomainPropertyId
	        {
	            [global::System.Diagnostics.DebuggerStepThrough]
	            get { return global::dorbevo.Modelling.StateDiagrams.State.HasEntryActionDomainPropertyId; }
	        }

	        /// <summary>
	        /// Get the current value of the domain property.
	        /// </summary>
	        public sealed override bool GetValue(global::dorbevo.Modelling.StateDiagrams.State element)
	        {
				if (element == null) 
					throw new global::System.ArgumentNullException("element");
				// The value is computed on every read and never stored, so it cannot fall out of
				// step with EntryAction.
				return element.GetHasEntryActionValue();
	        }

	        /// <summary>
	        /// Static constructor for this class.
	        /// </summary>
			static HasEntryActionPropertyHandler()
			{
			}
		}

		/// <summary>
		/// Gets the calculated value of HasEntryAction domain property.
		/// </summary>
		[DomainObjectId("b5a0b6ad-1cdc-404b-a4b0-b4ffdf63fbd2")]
		[DisplayNameResource(@"dorbevo.Modelling.StateDiagrams.State/HasEntryAction.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[DescriptionResource(@"dorbevo.Modelling.StateDiagrams.State/HasEntryAction.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[Browsable(false)]
		[ReadOnly(true)]
		[DomainProperty(Kind = DomainPropertyKind.Calculated)]
		public bool HasEntryAction
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return global::dorbevo.Modelling.StateDiagrams.State.HasEntryActionPropertyHandler.Instance.GetValue(this); }
		}

		#endregion // HasEntryActionPropertyHandler
		#region HasExitActionPropertyHandler
		/// <summary>
		/// DomainProperty Id HasExitActionDomainPropertyId.
		/// </summary>
		public static readonly global::System.Guid HasExitActionDomainPropertyId = new global::System.Guid(0x86db2261, 0x77d0, 0x4982, 0x98, 0xff, 0x08, 0x39, 0xbb, 0x07, 0x79, 0xd7);

		/// <summary>
		/// Handler for HasExitAction domain property.
		/// (CalculatedPropertyValueHandler).
		/// </summary>
		internal sealed class HasExitActionPropertyHandler : CalculatedPropertyValueHandler<global::dorbevo.Modelling.StateDiagrams.State, bool>
		{
			public static readonly HasExitActionPropertyHandler Instance = new HasExitActionPropertyHandler();

			private HasExitActionPropertyHandler()
				: base()
			{
			}

	        /// <summary>
	        /// DomainProperty ID.
	        /// </summary>
	        public sealed override global::System.Guid DomainPropertyId
	        {
	            [global::System.Diagnostics.DebuggerStepThrough]
	            get { return global::dorbevo.Modelling.StateDiagrams.State.HasExitActionDomainPropertyId; }
	        }

	        /// <summary>
	        /// Get the current value of the domain property.
	        /// </summary>
	        public sealed override bool GetValue(global::dorbevo.Modelling.StateDiagrams.State element)
	        {
				if (element == null) 
					throw new global::System.ArgumentNullException("element");
				// The value is computed on every read from ExitAction.
				return element.GetHasExitActionValue();
	        }

	        /// <summary>
	        /// Static constructor for this class.
	        /// </summary>
			static HasExitActionPropertyHandler()
			{
			}
		}

		/// <summary>
		/// Gets the calculated value of HasExitAction domain property.
		/// </summary>
		[DescriptionResource(@"dorbevo.Modelling.StateDiagrams.State/HasExitAction.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[DomainObjectId("86db2261-77d0-4982-98ff-0839bb0779d7")]
		[DisplayNameResource(@"dorbevo.Modelling.StateDiagrams.State/HasExitAction.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[Browsable(false)]
		[ReadOnly(true)]
		[DomainProperty(Kind = DomainPropertyKind.Calculated)]
		public bool HasExitAction
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return global::dorbevo.Modelling.StateDiagrams.State.HasExitActionPropertyHandler.Instance.GetValue(this); }
		}

		#endregion // HasExitActionPropertyHandler
		#region EntryActionLabelPropertyHandler
		/// <summary>
		/// DomainProperty Id EntryActionLabelDomainPropertyId.
		/// </summary>
		public static readonly global::System.Guid EntryActionLabelDomainPropertyId = new global::System.Guid(0x85014db8, 0x01d2, 0x4eaf, 0x86, 0x8e, 0x75, 0xe7, 0x42, 0x20, 0x7a, 0x37);

		/// <summary>
		/// Storage handler for the EntryActionLabel domain property.
		/// </summary>
		internal sealed class EntryActionLabelPropertyHandler : DomainPropertyValueHandler<global::dorbevo.Modelling.StateDiagrams.State, string>
		{
			public static readonly EntryActionLabelPropertyHandler Instance = new EntryActionLabelPropertyHandler();

			private EntryActionLabelPropertyHandler()
				: base()
			{
			}


	        /// <summary>
	        /// DomainProperty ID.
	        /// </summary>
			public sealed override global::System.Guid DomainPropertyId
	        {
	            [global::System.Diagnostics.DebuggerStepThrough]
	            get { return global::dorbevo.Modelling.StateDiagrams.State.EntryActionLabelDomainPropertyId; }
	        }


	        /// <summary>
	        /// Get the current value of the domain property.
	        /// </summary>
			public sealed override string GetValue(global::dorbevo.Modelling.StateDiagrams.State element)
			{
				if (element == null) 
					throw new global::System.ArgumentNullException("element");
				// The label has no storage of its own. It is rebuilt from EntryAction on every
				// read.
				return element.GetEntryActionLabelValue();
			}

	        /// <summary>
	        /// Set the value of the domain property.
	        /// </summary>
			public sealed override void SetValue(global::dorbevo.Modelling.StateDiagrams.State element, string newValue)
			{
				if (element == null) 
					throw new global::System.ArgumentNullException("element");
				string oldValue = this.GetValue(element);
				// The compare uses the full label text, so setting "entry/go" when EntryAction is
				// already "go" does nothing.
				if (oldValue != newValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.SetEntryActionLabelValue(newValue);
			        // The value is read again instead of passing newValue, because the setter
			        // removes the prefix. Setting "ENTRY/go" leaves the label reading "entry/go",
			        // and listeners must get that text.
			        this.ValueChanged(element, oldValue, this.GetValue(element));
				}
			}


			/// <summary>
	        /// Static constructor for this class.
	        /// </summary>
			static EntryActionLabelPropertyHandler()
			{
			}
		}

		/// <summary>
		/// Get or set the value of EntryActionLabel domain property.
		/// (DomainPropertyValueHandler).
		/// </summary>
		/// <remarks>
		/// XSD tags
		/// <summary>Entry Action label for diagram view customization</summary>
		/// <value> Entry Action label for diagram view customization </value>
		/// </remarks>
		[Browsable(false)]
		[DescriptionResource(@"dorbevo.Modelling.StateDiagrams.State/EntryActionLabel.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[DomainProperty(Kind = DomainPropertyKind.CustomStorage)]
		[DomainObjectId("85014db8-01d2-4eaf-868e-75e742207a37")]
		[DisplayNameResource(@"dorbevo.Modelling.StateDiagrams.State/EntryActionLabel.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		public string EntryActionLabel
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return global::dorbevo.Modelling.StateDiagrams.State.EntryActionLabelPropertyHandler.Instance.GetValue(this); }
			[global::System.Diagnostics.DebuggerStepThrough]
			set { global::dorbevo.Modelling.StateDiagrams.State.EntryActionLabelPropertyHandler.Instance.SetValue(this, value); }
		}
		#endregion // EntryActionLabelPropertyHandler
		#region ExitActionLabelPropertyHandler
		/// <summary>
		/// DomainProperty Id ExitActionLabelDomainPropertyId.
		/// </summary>
		public static readonly global::System.Guid ExitActionLabelDomainPropertyId = new global::System.Guid(0x6a569a12, 0xeeae, 0x4ad7, 0x90, 0xee, 0xbb, 0xa7, 0xce, 0x90, 0x30, 0x04);

		/// <summary>
		/// Storage handler for the ExitActionLabel domain property.
		/// </summary>
		internal sealed class ExitActionLabelPropertyHandler : DomainPropertyValueHandler<global::dorbevo.Modelling.StateDiagrams.State, string>
		{
			public static readonly ExitActionLabelPropertyHandler Instance = new ExitActionLabelPropertyHandler();

			private ExitActionLabelPropertyHandler()
				: base()
			{
			}


	        /// <summary>
	        /// DomainProperty ID.
	        /// </summary>
			public sealed override global::System.Guid DomainPropertyId
	        {
	            [global::System.Diagnostics.DebuggerStepThrough]
	            get { return global::dorbevo.Modelling.StateDiagrams.State.ExitActionLabelDomainPropertyId; }
	        }


	        /// <summary>
	        /// Get the current value of the domain property.
	        /// </summary>
			public sealed override string GetValue(global::dorbevo.Modelling.StateDiagrams.State element)
			{
				if (element == null) 
					throw new global::System.ArgumentNullException("element");
				// The label is rebuilt from ExitAction on every read.
				return element.GetExitActionLabelValue();
			}

	        /// <summary>
	        /// Set the value of the domain property.
	        /// </summary>
			public sealed override void SetValue(global::dorbevo.Modelling.StateDiagrams.State element, string newValue)
			{
				if (element == null) 
					throw new global::System.ArgumentNullException("element");
				string oldValue = this.GetValue(element);
				if (oldValue != newValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.SetExitActionLabelValue(newValue);
			        // The value is read again because the setter rewrites it: setting "EXIT/x"
			        // leaves the label reading "exit/x".
			        this.ValueChanged(element, oldValue, this.GetValue(element));
				}
			}


			/// <summary>
	        /// Static constructor for this class.
	        /// </summary>
			static ExitActionLabelPropertyHandler()
			{
			}
		}

		/// <summary>
		/// Get or set the value of ExitActionLabel domain property.
		/// (DomainPropertyValueHandler).
		/// </summary>
		/// <remarks>
		/// XSD tags
		/// <summary>Exit Action label for diagram view customization</summary>
		/// <value> Exit Action label for diagram view customization </value>
		/// </remarks>
		[DisplayNameResource(@"dorbevo.Modelling.StateDiagrams.State/ExitActionLabel.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[Browsable(false)]
		[DescriptionResource(@"dorbevo.Modelling.StateDiagrams.State/ExitActionLabel.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[DomainProperty(Kind = DomainPropertyKind.CustomStorage)]
		[DomainObjectId("6a569a12-eeae-4ad7-90ee-bba7ce903004")]
		public string ExitActionLabel
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return global::dorbevo.Modelling.StateDiagrams.State.ExitActionLabelPropertyHandler.Instance.GetValue(this); }
			[global::System.Diagnostics.DebuggerStepThrough]
			set { global::dorbevo.Modelling.StateDiagrams.State.ExitActionLabelPropertyHandler.Instance.SetValue(this, value); }
		}
		#endregion // ExitActionLabelPropertyHandler

		#region Constructor shortcuts
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="partition">Partition where element will belong (partition must belong to same store).</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public State(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion

		#region Accessor roles
		/// <summary>
		/// <para>RoleGroup.</para>
		/// <para>RoleGroup has role GroupContainsNestedElements Type  LinkedElementCollection&lt;FlowElement&gt; Children {get;}.</para>
		/// </summary>
		/// <value>ModelElements referenced as GroupContainsNestedElements by this element.</value>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.StateDiagrams.FlowElement> Children
		{
			// Children are the FlowElements linked to this state through
			// StateContainsFlowElements.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return base.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.StateDiagrams.FlowElement>, global::dorbevo.Modelling.StateDiagrams.FlowElement>(global::dorbevo.Modelling.StateDiagrams.StateContainsFlowElements.StateDomainRoleId); }
		}
		#endregion

		#region Merge support
		/// <summary>
		/// Returns true if the specified prototype is compatible with this element.
		/// </summary>
		protected override bool CanMerge(ProtoElementBase rootElement, ElementGroupPrototype elementGroupPrototype)
		{
			if (elementGroupPrototype == null)
			{
				// A null prototype is rejected before anything is checked.
				throw new ArgumentNullException("elementGroupPrototype");
			}
			if (rootElement != null)
			{
				DomainClassInfo info = this.Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
				// Any root whose class is FlowElement or derives from it may be dropped into a
				// state. Other roots are left to the base rules.
				if(info.IsDerivedFrom(FlowElement.DomainClassId)) return true;
			}
			return base.CanMerge(rootElement, elementGroupPrototype);
		}
		/// <summary>
		/// Called when an element is attached during a merge operation.
		/// </summary>
		protected override void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup)
		{
			if (sourceElement == null)
				throw new ArgumentNullException("sourceElement");
			FlowElement e = sourceElement as FlowElement;
			if (e != null)
			{
				// A nested element must also belong to the state's StateGraph. Without an owning
				// graph there is nowhere to put it, so the merge fails.
				StateGraph parent = StateGraph;
				if (parent == null)
					throw new InvalidOperationException(@"Cannot merge model elements into an unparented root.");
				// The element is added to the graph first and then nested under this state, so it
				// is linked both ways.
				parent.FlowElements.Add(e);
				Children.Add(e);
				return;
			}
			
            // During deserialization, ExtensionElements are not linked here. This relies on a
            // "DeserializationStart" key in the top-level transaction's context.
            if (sourceElement is ExtensionElement && sourceElement.Store.TransactionManager.CurrentTransaction.TopLevelTransaction.Context.ContextInfo.ContainsKey("DeserializationStart")) 
				return;
			
            base.MergeRelate(sourceElement, elementGroup);
		}
		/// <summary>
		/// Called when an element is detached during a merge operation.
		/// </summary>
		protected override void MergeDisconnect(ModelElement sourceElement)
		{
			if (sourceElement == null)
				throw new ArgumentNullException("sourceElement");
			FlowElement e = sourceElement as FlowElement;
			if (e != null)
			{
				// Detaching needs the same owning graph that the merge used.
				StateGraph parent = StateGraph;
				if (parent == null)
					throw new InvalidOperationException(@"Cannot merge model elements into an unparented root.");
				// Both links from MergeRelate are removed: the graph-to-element link here, the
				// state-to-child link below.
				foreach (StateGraphHasFlowElements link in StateGraphHasFlowElements.GetLinks(parent, e))
					link.Delete(StateGraphHasFlowElements.StateGraphDomainRoleId, StateGraphHasFlowElements.FlowElementDomainRoleId);
				// Only the links are deleted. The element itself is not deleted here.
				foreach (StateContainsFlowElements link in StateContainsFlowElements.GetLinks(this, e))
					link.Delete(StateContainsFlowElements.StateDomainRoleId, StateContainsFlowElements.FlowElementDomainRoleId);
				return;
			}
			
			base.MergeDisconnect(sourceElement);
		}
		#endregion//Merge support
	}
}
