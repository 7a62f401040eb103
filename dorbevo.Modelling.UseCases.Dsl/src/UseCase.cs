using System;
using System.Collections.Generic;
using System.Linq;

namespace dorbevo.Modelling.UseCases
{
	#region UseCase domain class

	/// <summary>
	/// The UseCase domain class.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("d9554a9d-0368-4914-83ba-e7d37f43fb21")]
	[Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel))]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.UseCases.UseCase.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[System.ComponentModel.TypeDescriptionProvider(typeof(global::dorbevo.Modelling.UseCases.AdditionalPropertiesProvider))]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Extend", Justification = "Use the customer's original text")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.UseCases.UseCase.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[System.CLSCompliant(true)]
	public class UseCase : UseCaseElement, IExtensiblePropertiesObject
	{
		#region Domain class Id

		/// <summary>
		/// UseCase domain class Id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0xd9554a9d, 0x368, 0x4914, 0x83, 0xba, 0xe7, 0xd3, 0x7f, 0x43, 0xfb, 0x21);
		internal static readonly NameResponsibility PartNameResponsibility = new NameResponsibility();
		internal static readonly NameResponsibility FullNameResponsibility = new NameResponsibility();
		#endregion

        #region Extensible properties

        /// <summary>
        /// Per-element values keyed by property name. This is a plain field outside the domain
        /// property handlers, so changes to it raise no ValueChanging or ValueChanged events.
        /// </summary>
        private System.Collections.Generic.Dictionary<System.String, Object> _extensibleProperties = new System.Collections.Generic.Dictionary<System.String, Object>();

        /// <summary>
        /// The instance argument is not used; the value always comes from this element. The
        /// caller's default is returned only when the key is absent, and a stored null comes back
        /// as null.
        /// </summary>
        object IExtensiblePropertiesObject.GetValue(Object instance, System.String propname, Object defaultvalue)
        {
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
        /// The value goes through the same type conversion as every other write, so it must be
        /// convertible to the declared type.
        /// </summary>
        void IExtensiblePropertiesObject.SetValue(Object instance, System.String propname, Object value)
        {
            SetValueFromString(propname, value);
        }

        /// <summary>
        /// Unlike the interface getter, a missing key falls back to the stereotype's declared
        /// default rather than to a default supplied by the caller.
        /// </summary>
        public Object GetExtensiblePropertyValue(System.String name)
        {
            if (_extensibleProperties.ContainsKey(name))
            {
                return _extensibleProperties[name];
            }
            else
            {
                return FindExtensiblePropertyDefaultValue(name);
            }
        }

        public System.Boolean EnsureExtensiblePropertyDefined(System.String name, System.Type type, Object defaultValue)
        {
            // This requires at least one UseCaseModel in the store and uses the first one found.
            // Indexing an empty result throws.
            UseCaseModel model = this.Store.ElementDirectory.FindElements<UseCaseModel>()[0];
            // The match is on the exact runtime type, so a stereotype whose base type is a parent
            // of this class does not apply here.
            StereoType stereoType = (from s in model.DefinedStereoTypes where s.BaseModelElementType == GetType() select s).FirstOrDefault();
            if (stereoType == null)
            {
                stereoType = new StereoType { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = model };
                model.DefinedStereoTypesAsList.Add(stereoType);
            }
            ExtensibleProperty property = stereoType.DefinedProperties.FirstOrDefault(p => p.PropertyName == name);
            if (property == null)
            {
                // The property is added to the stereotype shared by every element of this type,
                // not to this element alone. True means it was added; false means a property with
                // that name already existed, and its type and default are left unchanged.
                stereoType.DefinedProperties.Add(new ExtensibleProperty { PropertyName = name, PropertyType = type, DefaultValueAsObject = defaultValue });
                return true;
            }
            return false;
        }

        private Object FindExtensiblePropertyDefaultValue(System.String name)
        {
            UseCaseModel model = this.Store.ElementDirectory.FindElements<UseCaseModel>()[0];
            foreach (StereoType stereoType in model.DefinedStereoTypes)
            {
                // Every stereotype for this exact type is searched in model order, and the first
                // property with a matching name wins. The type lookup below follows the same
                // order, so the default and the type come from the same declaration.
                if (GetType() == stereoType.BaseModelElementType)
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
            // When no stereotype declares the name, a fresh object is returned on each call. Two
            // calls therefore never give the same reference, and the result carries no value of
            // its own.
            return new Object();
        }

        List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
        {
            List<ExtensiblePropertyInstance> instances = new List<ExtensiblePropertyInstance>();
            // Only explicitly set values are listed; properties still at their stereotype default
            // produce no entry.
            foreach (String propertyName in _extensibleProperties.Keys)
            {
                ExtensiblePropertyInstance instance = new ExtensiblePropertyInstance();
                instance.Name = propertyName;
                // Values are flattened with ToString and null is kept as null. The matching setter
                // converts the strings back through the declared type, so a value round-trips only
                // if that conversion accepts what ToString produced.
                instance.ValueAsString = _extensibleProperties[propertyName] != null ?
                _extensibleProperties[propertyName].ToString() :
                null;
                instances.Add(instance);
            }
            return instances;
        }

        void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(List<ExtensiblePropertyInstance> list)
        {
            // Entries are applied in list order. If a name appears twice, the later entry
            // overwrites the earlier one, and a conversion failure stops the loop with the earlier
            // entries already applied.
            foreach (ExtensiblePropertyInstance instance in list)
            {
                ((IExtensiblePropertiesObject)this).SetValue(this, instance.Name, instance.ValueAsString);
            }
        }

        private System.Type FindExtensiblePropertyType(System.String name)
        {
            UseCaseModel model = this.Store.ElementDirectory.FindElements<UseCaseModel>()[0];
            foreach (StereoType stereoType in model.DefinedStereoTypes)
            {
                if (GetType() == stereoType.BaseModelElementType)
                {
                    foreach (ExtensibleProperty property in stereoType.DefinedProperties)
                    {
                        if (property.PropertyName == name)
                        {
                            return property.PropertyType;
                        }
                    }
                }
            }
            return typeof(Object);
        }

        private void SetValueFromString(System.String propname, Object value)
        {
            // The type lookup always returns a type (Object as the fallback), so the null check
            // below never skips a non-null value.
            System.Type type = FindExtensiblePropertyType(propname);
            if (value != null)
            {
                if (type != null)
                {
                    // The stored value is converted to the type the stereotype declares for this
                    // name. For example, "42" with a declared Int32 is stored as the integer 42.
                    // When no stereotype declares the name, the type is Object and the value is
                    // kept as given. A value that cannot be converted throws, and the dictionary
                    // keeps its previous entry.
                    _extensibleProperties[propname] = Convert.ChangeType(value, type);
                }
            }
            else
            {
                // A null is stored under the key instead of removing it. The key then counts as
                // present, so both getters return null rather than falling back to a default.
                _extensibleProperties[propname] = null;
            }
        }
        #endregion

        #region Constructors
		/// <summary>
		/// UseCase domain class constructor.
		/// Parameter "store" is required; UseCase needs to be constructed in a Partition.
		/// </summary>
		/// <param name="store">Store where the element is to be created</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public UseCase(Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), propertyAssignments)
		{
		}

		/// <summary>
		/// UseCase domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public UseCase(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#region UI domain property handlers

		#region Precondition domain property handler

		/// <summary>
		/// UseCase.Precondition domain property handler singleton. Can also be used to invoke operations on the
		/// property.
		/// </summary>
		internal sealed class PreconditionPropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<UseCase, System.String>
		{
			#region Constructor
			/// <summary>
			/// The private constructor leaves Instance as the only handler object.
			/// </summary>
			private PreconditionPropertyHandler() : base()
			{
			}
			#endregion

			#region Public instance of the handler class
			/// <summary>
			/// This is the singleton instance of the property-specific handler class. It can be used to
			/// invoke operations defined on the handler.
			/// </summary>
			public static readonly PreconditionPropertyHandler Instance = new PreconditionPropertyHandler();
			#endregion

			#region DomainPropertyId override
			/// <summary>
			/// The Id of the UseCase.Precondition domain property.
			/// </summary>
			public sealed override System.Guid DomainPropertyId
			{
				[System.Diagnostics.DebuggerStepThrough]
				get
				{
					return UseCase.PreconditionDomainPropertyId;
				}
			}
			#endregion

			#region Low-level property value accessors (the name is based on domain property name, e.g. Name => NamePropertyValue, UsesTabs=>UsesTabsPropertyValue etc)
			/// <summary>
			/// Gets the value of the UseCase.Precondition domain property.
			/// </summary>
			/// <param name="element">UseCase instance whose property value is to be retrieved.</param>
			/// <returns>UseCase.Precondition domain property value.</returns>
			public sealed override System.String GetValue(UseCase element)
			{
				if (element == null) throw new System.ArgumentNullException("element");
				return element.preconditionPropertyStorage;
			}

			/// <summary>
			/// Sets the value of the UseCase.Precondition domain property.
			/// </summary>
			/// <param name="element">UseCase instance whose property value is to be retrieved.</param>
			/// <param name="newValue">New UseCase.Precondition domain property value.</param>
			public sealed override void SetValue(UseCase element, System.String newValue)
			{
				if (element == null) throw new System.ArgumentNullException("element");
				// The current value is read through the handler so that it comes from the same
				// storage the setter writes.
				System.String oldValue = GetValue(element);
				// Strings are compared by value, so assigning an equal string raises no events.
				if (oldValue != newValue)
				{
					// ValueChanging is raised before the storage changes and ValueChanged after
					// it, so listeners see the old value first and then the new one.
					ValueChanging(element, oldValue, newValue);
					element.preconditionPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
			#endregion

		}
		#endregion

		#region PostCondition domain property handler

		/// <summary>
		/// UseCase.PostCondition domain property handler singleton. Can also be used to invoke operations on the
		/// property.
		/// </summary>
		internal sealed class PostConditionPropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<UseCase, System.String>
		{
			#region Constructor
			private PostConditionPropertyHandler() : base()
			{
			}
			#endregion

			#region Public instance of the handler class
			/// <summary>
			/// This is the singleton instance of the property-specific handler class. It can be used to
			/// invoke operations defined on the handler.
			/// </summary>
			public static readonly PostConditionPropertyHandler Instance = new PostConditionPropertyHandler();
			#endregion

			#region DomainPropertyId override
			/// <summary>
			/// The Id of the UseCase.PostCondition domain property.
			/// </summary>
			public sealed override System.Guid DomainPropertyId
			{
				[System.Diagnostics.DebuggerStepThrough]
				get
				{
					return UseCase.PostConditionDomainPropertyId;
				}
			}
			#endregion

			#region Low-level property value accessors (the name is based on domain property name, e.g. Name => NamePropertyValue, UsesTabs=>UsesTabsPropertyValue etc)
			/// <summary>
			/// Gets the value of the UseCase.PostCondition domain property.
			/// </summary>
			/// <param name="element">UseCase instance whose property value is to be retrieved.</param>
			/// <returns>UseCase.PostCondition domain property value.</returns>
			public sealed override System.String GetValue(UseCase element)
			{
				if (element == null) throw new System.ArgumentNullException("element");
				return element.postConditionPropertyStorage;
			}

			/// <summary>
			/// Sets the value of the UseCase.PostCondition domain property.
			/// </summary>
			/// <param name="element">UseCase instance whose property value is to be retrieved.</param>
			/// <param name="newValue">New UseCase.PostCondition domain property value.</param>
			public sealed override void SetValue(UseCase element, System.String newValue)
			{
				if (element == null) throw new System.ArgumentNullException("element");
				// Same order as the Precondition handler: read the old value, skip when equal,
				// then raise the events around the write.
				System.String oldValue = GetValue(element);
				if (oldValue != newValue)
				{
					ValueChanging(element, oldValue, newValue);
					element.postConditionPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
			#endregion

		}
		#endregion

		#endregion

		#region UseCase domain class Id fields

		/// <summary>
		/// UseCase.Precondition domain property Id.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("24e7a817-7495-44cd-8e2a-7be60f33a90c")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1802:UseLiteralsWhereAppropriate", Justification = "I want the option to be able to update the GUIDs without having to fix the code.")]
		public static readonly System.Guid PreconditionDomainPropertyId = new System.Guid(0x24e7a817, 0x7495, 0x44cd, 0x8e, 0x2a, 0x7b, 0xe6, 0x0f, 0x33, 0xa9, 0x0c);

		/// <summary>
		/// UseCase.PostCondition domain property Id.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("fb2d8508-b5ef-49ad-8fb5-fc58bdc73506")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1802:UseLiteralsWhereAppropriate", Justification = "I want the option to be able to update the GUIDs without having to fix the code.")]
		public static readonly System.Guid PostConditionDomainPropertyId = new System.Guid(0xfb2d8508, 0xb5ef, 0x49ad, 0x8f, 0xb5, 0xfc, 0x58, 0xbd, 0xc7, 0x35, 0x06);

		#endregion

		#region UseCase domain properties

		#region Precondition domain property code

		/// <summary>
		/// Precondition domain property name.
		/// </summary>
		public const string PreconditionDomainPropertyName = "Precondition";

		/// <summary>
		/// Precondition domain property storage - accessible to domain-specific code in this class and
		/// domain property handler class. Domain property handler should be used to set the value to ensure
		/// that events are raised.
		/// </summary>
		private string preconditionPropertyStorage = string.Empty;

		/// <summary>
		/// Precondition domain property value.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.UseCases.UseCase/Precondition.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("24e7a817-7495-44cd-8e2a-7be60f33a90c")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.UseCases.UseCase/Precondition.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::System.ComponentModel.EditorAttribute(typeof(global::System.ComponentModel.Design.MultilineStringEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
		public string Precondition
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.preconditionPropertyStorage;
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assignments go through the handler so the change events are raised. Writing the
				// storage field directly would skip them.
				global::dorbevo.Modelling.UseCases.UseCase.PreconditionPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion

		#region PostCondition domain property code

		/// <summary>
		/// PostCondition domain property name.
		/// </summary>
		public const string PostConditionDomainPropertyName = "PostCondition";

		/// <summary>
		/// PostCondition domain property storage - accessible to domain-specific code in this class and
		/// domain property handler class. Domain property handler should be used to set the value to ensure
		/// that events are raised.
		/// </summary>
		private string postConditionPropertyStorage = string.Empty;

		/// <summary>
		/// PostCondition domain property value.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.UseCases.UseCase/PostCondition.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("fb2d8508-b5ef-49ad-8fb5-fc58bdc73506")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.UseCases.UseCase/PostCondition.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::System.ComponentModel.EditorAttribute(typeof(global::System.ComponentModel.Design.MultilineStringEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
		public string PostCondition
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.postConditionPropertyStorage;
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Routed through the handler for the same reason as Precondition, so the change
				// events are raised.
				global::dorbevo.Modelling.UseCases.UseCase.PostConditionPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion

		#endregion

		#region UseCase domain roles
		/// <summary>
		/// UseCase domain role Extended collection.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "UseCase", Justification = "Generated code.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Extended", Justification = "Generated code.")]
		public virtual Microsoft.VisualStudio.Modeling.LinkedElementCollection<UseCase> Extended
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The role id given is the role this element plays on the Extend link. The
				// collection returned holds the elements at the other end, so Extended is read
				// through the Extending role id.
				return GetRoleCollection<Microsoft.VisualStudio.Modeling.LinkedElementCollection<UseCase>, UseCase>(global::dorbevo.Modelling.UseCases.Extend.ExtendingDomainRoleId);
			}
		}

		/// <summary>
		/// UseCase domain role Extending collection.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "UseCase", Justification = "Generated code.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Extending", Justification = "Generated code.")]
		public virtual Microsoft.VisualStudio.Modeling.LinkedElementCollection<UseCase> Extending
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The mirror of Extended: this element plays the Extended role, and the collection
				// holds the use cases on the extending side.
				return GetRoleCollection<Microsoft.VisualStudio.Modeling.LinkedElementCollection<UseCase>, UseCase>(global::dorbevo.Modelling.UseCases.Extend.ExtendedDomainRoleId);
			}
		}

		/// <summary>
		/// UseCase domain role Included collection.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "UseCase", Justification = "Generated code.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Included", Justification = "Generated code.")]
		public virtual Microsoft.VisualStudio.Modeling.LinkedElementCollection<UseCase> Included
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The role id is this element's side of the Include link, the including side, so
				// the collection holds the use cases it includes.
				return GetRoleCollection<Microsoft.VisualStudio.Modeling.LinkedElementCollection<UseCase>, UseCase>(global::dorbevo.Modelling.UseCases.Include.IncludingDomainRoleId);
			}
		}

		/// <summary>
		/// UseCase domain role Including collection.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "UseCase", Justification = "Generated code.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Including", Justification = "Generated code.")]
		public virtual Microsoft.VisualStudio.Modeling.LinkedElementCollection<UseCase> Including
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The mirror of Included: this element is on the included side, and the collection
				// holds the use cases that include it.
				return GetRoleCollection<Microsoft.VisualStudio.Modeling.LinkedElementCollection<UseCase>, UseCase>(global::dorbevo.Modelling.UseCases.Include.IncludedDomainRoleId);
			}
		}
		#endregion
	}
	#endregion
}
