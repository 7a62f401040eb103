/*
 * A modeling-store domain class for a root persistent object that links to a PersistentObjectModel
 * and keeps its own dictionary of extensible property values keyed by name. The definitions for
 * those properties, each with a type and a default, are held in stereotypes owned by
 * PersistentObjectModel elements in the store. They are matched by this object's exact runtime
 * type. Reads return the stored value or else fall back to a default. Writes look up the defined
 * type and convert the incoming value with Convert.ChangeType before storing it. Values leave and
 * re-enter the object as strings through ExtensiblePropertyInstance lists, so typed values come
 * back only if the matching definitions are already in the store.
 */
using System.Linq;

namespace dratenix.Dsl
{
	/// <summary>
	/// DomainClass Id : 4c61b4df-a1f0-401d-a33b-22829f55576f
	/// </summary>
	[System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("4c61b4df-a1f0-401d-a33b-22829f55576f")]
	[System.ComponentModel.TypeDescriptionProviderAttribute(typeof(AdditionalPropertiesProvider))]	[Microsoft.VisualStudio.Modeling.DomainModelOwnerAttribute(typeof(global::dratenix.Dsl.dratenixDomainModel))]	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.PersistentRootObject.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dratenix.Dsl.PersistentRootObject.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]	public class PersistentRootObject : global::dratenix.Dsl.PersistentObjectBase, global::dratenix.Dsl.IExtensiblePropertiesObject
	{
		#region Constructor, domain class Id
		/// <summary>
		/// PersistentRootObject domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new System.Guid(0x4c61b4df, 0xa1f0, 0x401d, 0xa3, 0x3b, 0x22, 0x82, 0x9f, 0x55, 0x57, 0x6f);
				
		
		#endregion
		#region Default Constructor

				/// <summary>
				/// Holds only values that were explicitly set; defaults are never copied in, so a
				/// missing key means "use the default". A key set to null stays present with a null
				/// value.
				/// </summary>
				private System.Collections.Generic.Dictionary<string, object> _extensibleProperties = new System.Collections.Generic.Dictionary<string, object>();
		#endregion
		#region IExtensiblePropertiesObject interface methods

		/// <summary>
		/// The instance argument is ignored. Unlike GetExtensiblePropertyValue, an unset name
		/// returns the caller's defaultvalue rather than the stereotype default.
		/// </summary>
		object global::dratenix.Dsl.IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
		{
			if( _extensibleProperties.ContainsKey( propname))
				return _extensibleProperties[ propname];
			else
				return defaultvalue;
		}

		/// <summary>
		/// The instance argument is ignored; conversion uses the type from the store's property
		/// definition.
		/// </summary>
		void global::dratenix.Dsl.IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
		{
			SetValueFromString( propname, value);
		}

		/// <summary>
		/// For an unset name, the default comes from the first matching definition in the store, or
		/// a new plain object when none exists.
		/// </summary>
		public object GetExtensiblePropertyValue( string name)
        {
            if( _extensibleProperties.ContainsKey( name))
                return _extensibleProperties[ name];
            return FindExtensiblePropertyDefaultValue( name);
        }

        /// <summary>
        /// Returns true only when a new property definition was added. An existing definition with
        /// the same name is left untouched, even if its type or default differs.
        /// </summary>
        public bool EnsureExtensiblePropertyDefined( string name, System.Type type, object defaultValue)
        {
            // Throws if the store holds no PersistentObjectModel (index 0); if no stereotype has
            // this exact runtime type as its base type, one is added. Only the first model is
            // searched here, unlike the lookups below.
            var model = Store.ElementDirectory.FindElements<PersistentObjectModel>()[0];
            // Exact Type equality, so a stereotype defined for a base class does not match a
            // subclass instance.
            var foundSt = model.DefinedStereoTypes.FirstOrDefault( s => s.BaseModelElementType == this.GetType());
            if( null == foundSt) // no stereotype for this type yet
            {
                // The new stereotype is named after the class's short name and attached to the
                // first model.
                foundSt = new StereoType{ BaseModelElementType=this.GetType(), StereoTypeName=this.GetType().Name, ModelElement=model};
                model.DefinedStereoTypesAsList.Add( foundSt);
            }
            // Names are compared with string ==, which is ordinal and case-sensitive.
            var theProp = foundSt.DefinedProperties.FirstOrDefault( p => p.PropertyName == name);
            if( null == theProp) // create a new definition
            {
                foundSt.DefinedProperties.Add( new ExtensibleProperty{ PropertyName=name, PropertyType=type, DefaultValueAsObject=defaultValue});
                return true;
            }
            return false;
        }

        /// <summary>
        /// Walks every model, then every stereotype for this exact type, in order; the first
        /// property with the given name wins.
        /// </summary>
        private object FindExtensiblePropertyDefaultValue( string name)
        {
            foreach( var model in Store.ElementDirectory.FindElements<PersistentObjectModel>())
            {
                foreach( var st in model.DefinedStereoTypes)
                {
                    if( this.GetType() == st.BaseModelElementType)
                    {
                        foreach( var prop in st.DefinedProperties)
                        {
                            if( prop.PropertyName == name)
                            {
                                return prop.DefaultValueAsObject;
                            }
                        }
                    }
                }
            }
            // No definition found: a new object instance is returned, distinct on every call.
            return new object();
        }

        /// <summary>
        /// Each stored value is flattened with ToString; null values stay null so they can be
        /// restored as null.
        /// </summary>
        System.Collections.Generic.List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
        {
            var res = new System.Collections.Generic.List<global::dratenix.Dsl.ExtensiblePropertyInstance>();
            foreach( string name in _extensibleProperties.Keys)
            {
                res.Add( new ExtensiblePropertyInstance{ Name=name, ValueAsString= _extensibleProperties[name] != null? _extensibleProperties[name].ToString():null});
            }
            return res;
        }

        /// <summary>
        /// Each entry goes through SetValue and is converted back to its defined type. A string
        /// that cannot be parsed as that type makes Convert.ChangeType throw, and later entries are
        /// not applied.
        /// </summary>
        void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(System.Collections.Generic.List<ExtensiblePropertyInstance> list)
        {
            foreach( var instance in list)
                (this as global::dratenix.Dsl.IExtensiblePropertiesObject).SetValue(this, instance.Name, instance.ValueAsString);
        }

        /// <summary>
        /// Same search order as FindExtensiblePropertyDefaultValue, but yields the declared type.
        /// </summary>
        private System.Type FindExtensiblePropertyType( string name)
        {
            foreach( var model in Store.ElementDirectory.FindElements<PersistentObjectModel>())
            {
                foreach( var st in model.DefinedStereoTypes)
                {
                    if( this.GetType() == st.BaseModelElementType)
                    {
                        foreach( var prop in st.DefinedProperties)
                        {
                            if( prop.PropertyName == name)
                            {
                                return prop.PropertyType;
                            }
                        }
                    }
                }
            }
            // With no definition, the target type is object, so ChangeType leaves the value as it
            // was passed, e.g. still a string.
            return typeof( object);
        }

        /// <summary>
        /// Example: a property defined as Int32 and given "42" is stored as the int 42. Given
        /// "abc", ChangeType throws and the dictionary is unchanged.
        /// </summary>
        private void SetValueFromString( string propname, object value)
		{
            var targetType = FindExtensiblePropertyType( propname);            
			if( null != value)
			{
        		if( null != targetType)
        			_extensibleProperties[ propname] = System.Convert.ChangeType( value, targetType);
			}
			else
    			_extensibleProperties[ propname] = null;
		}

		#endregion
		
		#region Constructors
		/// <summary>
		/// PersistentRootObject Constructor. Searches for a Partition for this DomainClass in store and uses first found Partition to populate this DomainClass.
		/// </summary>
		/// <param name="store">Store where new element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and their corresponding values.</param>
		/// <remarks>Calls OnInitialized after all properties have been assigned.</remarks>
		public PersistentRootObject(global::Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null ? null : (store.DefaultPartitionForClass(global::dratenix.Dsl.PersistentRootObject.DomainClassId))), propertyAssignments)
		{
		}
		/// <summary>
		/// PersistentRootObject Constructor.
		/// </summary>
		/// <param name="partition">Partition where new element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and their corresponding values.</param>
		/// <remarks>Calls OnInitialized after all properties have been assigned.</remarks>
		public PersistentRootObject(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Domain Properties
		/// <summary>
		/// Get or set PersistentObjectModel participant in PersistentObjectModelHasPersistentRootObject link.
		/// </summary>
		public virtual global::dratenix.Dsl.PersistentObjectModel PersistentObjectModel
		{
			[global::System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// Follows the PersistentObjectModelHasPersistentRootObject link from the
				// root-object role; yields null when no link exists.
				return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::dratenix.Dsl.PersistentObjectModelHasPersistentRootObject.PersistentRootObjectDomainRoleId) as global::dratenix.Dsl.PersistentObjectModel;
			}
			[global::System.Diagnostics.DebuggerStepThrough()]
			set
			{
				// Assigning replaces the element linked through this role via the modeling store's
				// link API.
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::dratenix.Dsl.PersistentObjectModelHasPersistentRootObject.PersistentRootObjectDomainRoleId, value);
			}
		}
		
		#endregion	
		
	}
}
