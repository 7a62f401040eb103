namespace dorbevo.Modelling.StateDiagrams
{
	using System.Linq;

	[global::System.ComponentModel.TypeDescriptionProviderAttribute(typeof(AdditionalPropertiesProvider))]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("8de5943b-2d6a-428c-9def-43e03e54999b")]
	[global::System.CLSCompliantAttribute(true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.StateDiagrams.Comment.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.StateDiagrams.Comment.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwnerAttribute(typeof(StateDiagramsDomainModel))]
	public class Comment : global::Microsoft.VisualStudio.Modeling.ModelElement, IExtensiblePropertiesObject
	{
		#region Constructor, domain class Id
		
		/// <summary>
		/// Initializes a new instance of <see cref="Comment"/>.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element has been created.</param>
		public Comment(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null) ? store.DefaultPartitionForClass(DomainClassId) : null, propertyAssignments)
		{
		}
		
		/// <summary>
		/// Initializes a new instance of <see cref="Comment"/>.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element has been created.</param>
		public Comment(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		
		/// <summary>
		/// DomainClass id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0x8de5943b, 0x2d6a, 0x428c, 0x9d, 0xef, 0x43, 0xe0, 0x3e, 0x54, 0x99, 0x9b);
		#endregion

		
		#region Association-derived role properties
				
		/// <summary>
		/// Gets or sets the StateGraph that contains Comment.
		/// </summary>
		public virtual global::dorbevo.Modelling.StateDiagrams.StateGraph StateGraph
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments.CommentDomainRoleId) as global::dorbevo.Modelling.StateDiagrams.StateGraph;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments.CommentDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Gets the collection of FlowElement objects associated with the Comment through the CommentReferencesSubjects relationship.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.StateDiagrams.FlowElement> Subjects
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return base.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.StateDiagrams.FlowElement>, global::dorbevo.Modelling.StateDiagrams.FlowElement>(global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects.CommentDomainRoleId);
			}
		}
		#endregion
		
		#region Domain Properties

		/// <summary>
		/// DomainProperty id for Text.
		/// </summary>
		public static readonly global::System.Guid TextDomainPropertyId = new global::System.Guid(0xe7926d81, 0x79a, 0x470b, 0xac, 0xba, 0x8d, 0x93, 0x2e, 0xb7, 0x62, 0xfc);
		/// <summary>
		/// Storage for Text.
		/// </summary>
		private string textPropertyStorage = string.Empty;
		/// <summary>
		/// Gets and sets the value for the Comment/Text Domain Property.
		/// </summary>
		/// <remarks>Comment Text.</remarks>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.StateDiagrams.Comment/Text.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.StateDiagrams.Comment/Text.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.Editor(typeof(global::System.ComponentModel.Design.MultilineStringEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
		[global::System.ComponentModel.DefaultValue("")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("e7926d81-079a-470b-acba-8d932eb762fc")]
		public string Text
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.textPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::dorbevo.Modelling.StateDiagrams.Comment.TextPropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// Handler for Comment.Text property.
		/// </summary>
		internal sealed class TextPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dorbevo.Modelling.StateDiagrams.Comment, string>
		{
			/// <summary>
			/// Singleton instance of this handler class.
			/// </summary>
			public static readonly global::dorbevo.Modelling.StateDiagrams.Comment.TextPropertyHandler Instance = new global::dorbevo.Modelling.StateDiagrams.Comment.TextPropertyHandler();
			/// <summary>
			/// Class constructor.
			/// </summary>
			private TextPropertyHandler()
			{
			}
			/// <summary>
			/// DomainProperty id for this property.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return global::dorbevo.Modelling.StateDiagrams.Comment.TextDomainPropertyId;
				}
			}
			/// <summary>
			/// Gets the value for this property in the given instance.
			/// </summary>
			/// <param name="element">Comment instance</param>
			/// <returns>Property value.</returns>
			public sealed override string GetValue(global::dorbevo.Modelling.StateDiagrams.Comment element)
			{
				if(element == null) throw new global::System.ArgumentNullException(@"element");
				return element.textPropertyStorage;
			}
			/// <summary>
			/// Sets a new value for this property in the given instance.
			/// </summary>
			/// <param name="element">Comment instance</param>
			/// <param name="newValue">New property value.</param>
			public sealed override void SetValue(global::dorbevo.Modelling.StateDiagrams.Comment element, string newValue)
			{
				if(element == null) throw new global::System.ArgumentNullException(@"element");
				string oldValue = this.GetValue(element);
				// An equal value raises no change events and records nothing in the transaction,
				// so setting an unchanged value is a no-op.
				if (oldValue == newValue) return;
				// The order matters: the changing notification is sent while the old value is
				// still stored, and the changed notification after the new value is stored.
				base.ValueChanging(element, oldValue, newValue);
				element.textPropertyStorage = newValue;
				base.ValueChanged(element, oldValue, newValue);
			}
		}
		#endregion

		#region Custom member attributes handling

		/// <summary>
		/// Holds only values set on this element. A name that has no entry here falls back to a
		/// default when read.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, object> _extensibleProperties = new global::System.Collections.Generic.Dictionary<string, object>();

		object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
		{
			// Unlike GetExtensiblePropertyValue, this falls back to the caller-supplied default
			// and ignores the stereotype's default. The instance argument is not used, so values
			// always come from this element.
			return _extensibleProperties.ContainsKey(propname) ? _extensibleProperties[propname] : defaultvalue;
		}
		void IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
		{
			// Every set goes through type lookup and conversion, so the stored value has the
			// stereotype's declared type, not the type of the value passed in.
			SetValueFromString(propname, value);
		}

		public object GetExtensiblePropertyValue(string name)
		{
			return _extensibleProperties.ContainsKey(name) ? _extensibleProperties[name] : FindExtensiblePropertyDefaultValue(name);
		}

        public bool EnsureExtensiblePropertyDefined(string name, global::System.Type type, object defaultValue)
        {
            // Throws if the store holds no StateGraph. If no stereotype has this element's runtime
            // type as its base type, one is added. Only the first StateGraph is looked at, while
            // the lookups below search every StateGraph.
            var model = this.Store.ElementDirectory.FindElements<StateGraph>().First();
            var st = model.DefinedStereoTypes.FirstOrDefault(s => s.BaseModelElementType == this.GetType());
            if (st == null)
            {
                st = new StereoType { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = model };
                model.DefinedStereoTypesAsList.Add(st);
            }

            var ep = st.DefinedProperties.FirstOrDefault(p => p.PropertyName == name);
            if (ep == null)
            {
                // Returns true only when the property was added. An existing property of the same
                // name keeps its type and default, even if the ones passed here differ.
                st.DefinedProperties.Add(new ExtensibleProperty
                {
                    PropertyName = name,
                    PropertyType = type,
                    DefaultValueAsObject = defaultValue
                });
                return true;
            }
            else return false;
        }

		private object FindExtensiblePropertyDefaultValue(string name)
		{
            foreach (var model in this.Store.ElementDirectory.FindElements<StateGraph>())
            {
                foreach (var st in model.DefinedStereoTypes)
                {
                    if (GetType() != st.BaseModelElementType) continue;

                    foreach (var ep in st.DefinedProperties)
                        if (ep.PropertyName == name) return ep.DefaultValueAsObject;
                }
            }
            // With no defining stereotype, each call returns a new, distinct object rather than
            // null, so two missing values never compare equal and a caller cannot test for
            // "undefined" by reference or by null.
            return new object();
        }

		/// <summary>
		/// Exports only the values actually stored on this element. Names that still rely on a
		/// stereotype default are left out, so they pick up the default again after a round trip.
		/// </summary>
		global::System.Collections.Generic.List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		{
			var instances = new System.Collections.Generic.List<ExtensiblePropertyInstance>();
			foreach (var name in _extensibleProperties.Keys)
			{
				instances.Add(new ExtensiblePropertyInstance
				{
					Name = name,
					ValueAsString = _extensibleProperties[name] == null ? null : _extensibleProperties[name].ToString()
				});
			}
			return instances;
		}

		void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(global::System.Collections.Generic.List<ExtensiblePropertyInstance> list)
		{
			// Values are applied in list order. If a name appears twice, the later entry wins.
			foreach (var instance in list)
			{
				(this as IExtensiblePropertiesObject).SetValue(this, instance.Name, instance.ValueAsString);
			}
		}
		private global::System.Type FindExtensiblePropertyType(string name)
		{
			foreach (var model in this.Store.ElementDirectory.FindElements<StateGraph>())
			{
				foreach (var st in model.DefinedStereoTypes)
				{
					if (GetType() != st.BaseModelElementType) continue;

					foreach (var ep in st.DefinedProperties)
						if (ep.PropertyName == name) return ep.PropertyType;
				}
			}
			// Names that no stereotype defines are typed as object, so the value is stored without
			// being converted.
			return typeof(object);
		}

		private void SetValueFromString(string propname, object value)
		{
			var type = FindExtensiblePropertyType(propname);
			if (value != null)
			{
				if (type != null)
				{
					// Converts the incoming value to the stereotype's declared type, so values
					// read back from strings regain their type. For example, "42" with a declared
					// type of Int32 is stored as the int 42. Convert.ChangeType throws if the
					// value cannot be converted, and the dictionary is then left unchanged. type
					// is never null here, since FindExtensiblePropertyType falls back to object.
					_extensibleProperties[propname] = ExtensibleProperty.ConvertValue(value, type);
				}
			}
			else
			{
				// A null value is stored as an explicit null entry rather than removed. A later
				// read then returns null instead of the stereotype default.
				_extensibleProperties[propname] = null;
			}
		}

		#endregion
	}
}
