#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Linq;

namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// DomainClass Task.
	/// </summary>
	// CodeGen: DomainClass Task
	[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("c40565ff-b3d5-4c24-96bd-41c4ee7d4e77")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ActivityDiagram.Task.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ActivityDiagram.Task.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainModelOwnerAttribute(typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel))]
	[System.ComponentModel.TypeDescriptionProviderAttribute(typeof(global::dorbevo.Modelling.ActivityDiagram.AdditionalPropertiesProvider))]
	[System.CLSCompliant(true)]
	public partial class Task : global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement, global::dorbevo.Modelling.ActivityDiagram.IExtensiblePropertiesObject
	{
		#region Constructor
		/// <summary>
		/// DomainClass Task domain class Id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0xc40565ff, 0xb3d5, 0x4c24, 0x96, 0xbd, 0x41, 0xc4, 0xee, 0x7d, 0x4e, 0x77);

		/// <summary>
		/// DomainClass Task, Constructor.
		///
		/// Creates a model element of class Task from a store.
		/// </summary>
		public Task(Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null) ? store.DefaultPartitionForClass(DomainClassId) : null, propertyAssignments)
		{
		}

		/// <summary>
		/// DomainClass Task, Constructor.
		///
		/// Creates a model element of class Task from a partition.
		/// </summary>
		public Task(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#region Domain properties
		/// <summary>
		/// DomainProperty NestedDiagram's Id value.
		/// </summary>
		public static readonly new global::System.Guid NestedDiagramDomainPropertyId = new global::System.Guid(0x82add894, 0xc261, 0x41fa, 0xaf, 0xb1, 0x40, 0x09, 0x6e, 0x90, 0x0c, 0xfe);

		/// <summary>
		/// Backing field for NestedDiagram.
		/// </summary>
		private string nestedDiagramPropertyStorage = string.Empty;

		/// <summary>
		/// DomainProperty Task.NestedDiagram.
		/// Type of this property is 'System.String'.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("82add894-c261-41fa-afb1-40096e900cfe")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ActivityDiagram.Task/NestedDiagram.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ActivityDiagram.Task/NestedDiagram.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[System.ComponentModel.DefaultValue("")]
		public string NestedDiagram
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.nestedDiagramPropertyStorage;
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				// All writes go through the handler so that store change tracking and undo see
				// them. Writing nestedDiagramPropertyStorage directly would bypass both.
				global::dorbevo.Modelling.ActivityDiagram.Task.NestedDiagramPropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// The 'ValueHandler' for the Task.NestedDiagram property.
		/// </summary>
		internal sealed partial class NestedDiagramPropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<Task, string>
		{
			/// <summary>
			/// The singleton handler instance.
			/// </summary>
			public static readonly NestedDiagramPropertyHandler Instance = new NestedDiagramPropertyHandler();

			/// <summary>
			/// Hidden constructor.
			/// </summary>
			private NestedDiagramPropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// Gets the Id of the domain property which this value handler handles.
			/// </summary>
			/// <value>Returns '82add894-c261-41fa-afb1-40096e900cfe'.</value>
			public sealed override global::System.Guid DomainPropertyId
			{
				[System.Diagnostics.DebuggerStepThrough]
				get
				{
					return NestedDiagramDomainPropertyId;
				}
			}

			/// <summary>
			/// The get accessor handler for NestedDiagram.
			/// </summary>
			public sealed override string GetValue(Task element)
			{
				// Guards against a null element; the cast itself is redundant because the
				// parameter is already a Task.
				if ((element as Task) == null)
				{
					throw new System.ArgumentNullException("element");
				}
				return element.nestedDiagramPropertyStorage;
			}

			/// <summary>
			/// The set accessor handler for NestedDiagram.
			/// </summary>
			public sealed override void SetValue(Task element, string newValue)
			{
				if ((element as Task) == null)
				{
					throw new System.ArgumentNullException("element");
				}
				// Reads through the handler rather than the field so the comparison uses the same
				// path as GetValue.
				string oldValue = this.GetValue(element);
				// Equal values return early, so no change notifications fire and nothing enters
				// the undo history. Strings compare by content, so assigning an equal but distinct
				// string is a no-op.
				if (oldValue != newValue)
				{
					// ValueChanging must run before the field write and ValueChanged after it.
					// This order lets the modeling store record the old value for undo and notify
					// rules in order; swapping it would report a change that had already happened.
					base.ValueChanging(element, oldValue, newValue);
					element.nestedDiagramPropertyStorage = newValue;
					base.ValueChanged(element, oldValue, newValue);
				}
			}
		}

		/// <summary>
		/// DomainProperty Sort's Id value.
		/// </summary>
		public static readonly new global::System.Guid SortDomainPropertyId = new global::System.Guid(0xce5c8a90, 0x352a, 0x4b56, 0xab, 0x76, 0xa3, 0x3f, 0x01, 0x90, 0x3e, 0x88);

		/// <summary>
		/// Backing field for Sort.
		/// </summary>
		private TaskSort sortPropertyStorage;

		/// <summary>
		/// DomainProperty Task.Sort.
		/// Type of this property is 'Task.TaskSort'.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("ce5c8a90-352a-4b56-ab76-a33f01903e88")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ActivityDiagram.Task/Sort.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ActivityDiagram.Task/Sort.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[System.ComponentModel.DefaultValue(TaskSort.Regular)]
		public TaskSort Sort
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.sortPropertyStorage;
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				// The same rule as NestedDiagram applies: assign through the handler, never to
				// sortPropertyStorage directly.
				global::dorbevo.Modelling.ActivityDiagram.Task.SortPropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// The 'ValueHandler' for the Task.Sort property.
		/// </summary>
		internal sealed partial class SortPropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<Task, TaskSort>
		{
			/// <summary>
			/// The singleton handler instance.
			/// </summary>
			public static readonly SortPropertyHandler Instance = new SortPropertyHandler();

			/// <summary>
			/// Hidden constructor.
			/// </summary>
			private SortPropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// Gets the Id of the domain property which this value handler handles.
			/// </summary>
			/// <value>Returns 'ce5c8a90-352a-4b56-ab76-a33f01903e88'.</value>
			public sealed override global::System.Guid DomainPropertyId
			{
				[System.Diagnostics.DebuggerStepThrough]
				get
				{
					return SortDomainPropertyId;
				}
			}

			/// <summary>
			/// The get accessor handler for Sort.
			/// </summary>
			public sealed override TaskSort GetValue(Task element)
			{
				if ((element as Task) == null)
				{
					throw new System.ArgumentNullException("element");
				}
				return element.sortPropertyStorage;
			}

			/// <summary>
			/// The set accessor handler for Sort.
			/// </summary>
			public sealed override void SetValue(Task element, TaskSort newValue)
			{
				if ((element as Task) == null)
				{
					throw new System.ArgumentNullException("element");
				}
				TaskSort oldValue = this.GetValue(element);
				// Enum values compare by number, so setting the current Sort again raises no
				// events.
				if (oldValue != newValue)
				{
					// The same ordering rule as NestedDiagram applies: notify, then write, then
					// notify.
					base.ValueChanging(element, oldValue, newValue);
					element.sortPropertyStorage = newValue;
					base.ValueChanged(element, oldValue, newValue);
				}
			}
		}

		/// <summary>
		/// DomainProperty Task.ExtensibleProperties,
		/// Nested, Kind=CustomStorage, Type='System.String'.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, object> _extensibleProperties = new System.Collections.Generic.Dictionary<string, object>();

		/// <summary>
		/// Gets the value of the extensible custom property.
		/// If the instance does not include the property, the service will return defaultvalue.
		/// </summary>
		object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
		{
			// Unlike GetExtensiblePropertyValue, a missing name yields the caller's defaultvalue
			// and not the declared stereotype default.
			return _extensibleProperties.ContainsKey(propname) ? _extensibleProperties[propname] : defaultvalue;
		}

		/// <summary>
		/// Sets the value of extensible custom property.
		/// </summary>
		void IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
		{
			// Routes through the declared type so the stored value is converted, for example the
			// string "3.5" becomes a Double when the declared type is Double.
			this.SetValueFromString(propname, value);
		}

		/// <summary>
		/// Gets Extensible Property Value.
		/// </summary>
		public object GetExtensiblePropertyValue(string name)
		{
			// Values stored on this element win over the declared default. A key explicitly set to
			// null returns null rather than the default.
			return _extensibleProperties.ContainsKey(name) ? _extensibleProperties[name] : FindExtensiblePropertyDefaultValue(name);
		}

		/// <summary>
		/// Tries to define a new extensible property.
		/// </summary>
		public bool EnsureExtensiblePropertyDefined(string name, Type type, object defaultValue)
		{
			// Uses the first FlowGraph in the store as the holder of stereotype declarations. If
			// the store has none, the indexer throws before anything is defined.
			FlowGraph flowGraph = this.Store.ElementDirectory.FindElements<FlowGraph>()[0];
			// Matches on the exact runtime type, so a subclass of Task only finds a stereotype
			// declared for that subclass. If none matches, one is added for this type.
			var stereoType = flowGraph.DefinedStereoTypes.FirstOrDefault(s => s.BaseModelElementType == this.GetType());
			if (stereoType == null)
			{
				stereoType = new StereoType() { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = flowGraph };
				flowGraph.DefinedStereoTypesAsList.Add(stereoType);
			}
			var ep = stereoType.DefinedProperties.FirstOrDefault(p => p.PropertyName == name);
			if (ep == null)
			{
				// Adds the declaration to the stereotype, shared by every element of this type.
				// The values already stored on elements are left unchanged, and an existing name
				// keeps its first type and default.
				stereoType.DefinedProperties.Add(new ExtensibleProperty() { PropertyName = name, PropertyType = type, DefaultValueAsObject = defaultValue });
				return true;
			}
			return false;
		}

		private object FindExtensiblePropertyDefaultValue(string name)
		{
			FlowGraph flowGraph = this.Store.ElementDirectory.FindElements<FlowGraph>()[0];
			foreach (StereoType stereoType in flowGraph.DefinedStereoTypes)
			{
				if (this.GetType() == stereoType.BaseModelElementType)
				{
					foreach (ExtensibleProperty definedProperty in stereoType.DefinedProperties)
					{
						if (definedProperty.PropertyName == name)
						{
							return definedProperty.DefaultValueAsObject;
						}
					}
				}
			}
			// When no stereotype for this element's exact runtime type declares the name, a fresh
			// plain object is returned instead of null. Each call yields a new instance, so two
			// lookups of the same unknown name never compare equal.
			return new object();
		}

		/// <summary>
		/// Gets all extensible properties.
		/// Internal Use.
		/// </summary>
		System.Collections.Generic.List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		{
			List<ExtensiblePropertyInstance> resultList = new System.Collections.Generic.List<ExtensiblePropertyInstance>();
			foreach (string name in _extensibleProperties.Keys)
			{
				ExtensiblePropertyInstance instance = new ExtensiblePropertyInstance();
				instance.Name = name;
				// Values round-trip as strings via ToString. SetExtensiblePropertyInstanceValues
				// turns them back into typed values through the declared type, so changing a
				// property's type between save and load can make loading throw.
				instance.ValueAsString = (_extensibleProperties[name] != null) ? _extensibleProperties[name].ToString() : null;
				resultList.Add(instance);
			}
			return resultList;
		}

		/// <summary>
		/// Sets all extensible properties.
		/// Internal Use.
		/// </summary>
		void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(System.Collections.Generic.List<ExtensiblePropertyInstance> list)
		{
			// Entries are applied one by one. An exception partway through leaves the earlier
			// entries set, and names not in the list are left untouched.
			foreach (ExtensiblePropertyInstance instance in list)
			{
				((IExtensiblePropertiesObject)this).SetValue(this, instance.Name, instance.ValueAsString);
			}
		}

		private Type FindExtensiblePropertyType(string name)
		{
			FlowGraph flowGraph = this.Store.ElementDirectory.FindElements<FlowGraph>()[0];
			foreach (StereoType stereoType in flowGraph.DefinedStereoTypes)
			{
				if (this.GetType() == stereoType.BaseModelElementType)
				{
					foreach (ExtensibleProperty definedProperty in stereoType.DefinedProperties)
					{
						if (definedProperty.PropertyName == name)
						{
							return definedProperty.PropertyType;
						}
					}
				}
			}
			// An undeclared name falls back to object, so ChangeType keeps the value as it is
			// instead of failing.
			return typeof(object);
		}

		private void SetValueFromString(string propname, object value)
		{
			// The type lookup runs before the null check, so a missing FlowGraph throws even when
			// clearing a value.
			Type type = FindExtensiblePropertyType(propname);

			// just set null since the resp. property must have been deleted
			if (value == null)
			{
				// The key is kept with a null value rather than removed. It still appears in
				// GetExtensiblePropertyInstanceValues with a null ValueAsString.
				_extensibleProperties[propname] = null;
				return;
			}

			//if ExtensibleType is Boolean, Double.., value should be also Boolean, Double..
			if (type != null)
			{
				// ChangeType throws when the value can't be converted to the declared type, for
				// example the string "abc" to Int32. In that case the previous value stays in
				// place.
				_extensibleProperties[propname] = System.Convert.ChangeType(value, type);
			}
		}
		#endregion
	}
}

#pragma warning restore 1591
