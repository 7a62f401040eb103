using System.Linq;

namespace dratenix.Dsl
{
	#region Domain Relationship

	/// <summary>
	/// DomainRelationship Containment.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainRelationshipAttribute(AllowsDuplicates = true)]
	[global::System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("038c95c4-c80a-486a-af11-eec816928fe5")]
	[global::System.ComponentModel.TypeDescriptionProviderAttribute(typeof(global::dratenix.Dsl.AdditionalPropertiesProvider))]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dratenix.Dsl.Containment.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.Containment.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwnerAttribute(typeof(global::dratenix.Dsl.dratenixDomainModel))]
	public class Containment : global::dratenix.Dsl.PersistentRelation, global::dratenix.Dsl.IExtensiblePropertiesObject
	{
		#region Constructor, domain class Id

		/// <summary>
		/// Domain class Containment.
		/// Relationship.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x038c95c4, 0xc80a, 0x486a, 0xaf, 0x11, 0xee, 0xc8, 0x16, 0x92, 0x8f, 0xe5);

		/// <summary>
		/// Containment domain relationship constructor.
		/// </summary>
		public Containment(global::dratenix.Dsl.PersistentObjectBase source, global::dratenix.Dsl.PersistentObject target) : 
				base(source != null ? source.Partition : null, new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] 
				{
					new global::Microsoft.VisualStudio.Modeling.RoleAssignment(Containment.SourceDomainRoleId, source),
					new global::Microsoft.VisualStudio.Modeling.RoleAssignment(Containment.TargetDomainRoleId, target),
				}, null)
		{
		}

		/// <summary>
		/// Containment domain relationship constructor.
		/// </summary>
		public Containment(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : 
				base(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, roleAssignments, null)
		{
		}

		/// <summary>
		/// Containment domain relationship constructor.
		/// </summary>
		public Containment(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Containment domain relationship constructor.
		/// </summary>
		public Containment(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : 
				base(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// Containment domain relationship constructor.
		/// </summary>
		public Containment(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(partition, roleAssignments, propertyAssignments)
		{
		}

		#endregion

		#region Domain Roles

		#region SourceDomainRole domain role

		/// <summary>
		/// Source domain role Id.
		/// </summary>
		public static readonly global::System.Guid SourceDomainRoleId = new global::System.Guid(0x77c4166c, 0x2fd3, 0x426c, 0xa5, 0xd4, 0x5c, 0x4c, 0x1e, 0x75, 0x4d, 0x34);

		/// <summary>
		/// DomainRole Source, PropertyName ContainedTargets.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainRoleAttribute(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName="ContainedTargets", PropertyDisplayNameKey="dratenix.Dsl.Containment/Source.PropertyDisplayName", PropagatesCopy=Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dratenix.Dsl.Containment/Source.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.Containment/Source.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("77c4166c-2fd3-426c-a5d4-5c4c1e754d34")]
		public 
		override
		global::dratenix.Dsl.PersistentObjectBase Source
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return (global::dratenix.Dsl.PersistentObjectBase)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, SourceDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, SourceDomainRoleId, value);
			}
		}

		/// <summary>
		/// Return all PersistentObjectBase elements linked to the specified PersistentObject in the Source role.
		/// DomainRole Source: source of many.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.PersistentObjectBase> GetContainedSources(global::dratenix.Dsl.PersistentObject element)
		{
			// The role IDs are crossed on purpose. The elements playing Source are found by
			// starting from an element in the Target role, and the reverse holds in
			// GetContainedTargets.
			return global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.PersistentObjectBase>, global::dratenix.Dsl.PersistentObjectBase>(element, TargetDomainRoleId);
		}

		#endregion

		#region TargetDomainRole domain role

		/// <summary>
		/// Target domain role Id.
		/// </summary>
		public static readonly global::System.Guid TargetDomainRoleId = new global::System.Guid(0x7f467e0d, 0x79f9, 0x43cd, 0xbe, 0x31, 0xa7, 0xd9, 0x9e, 0x54, 0x49, 0x0f);

		/// <summary>
		/// DomainRole Target, PropertyName ContainedSources.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainRoleAttribute(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName="ContainedSources", PropertyDisplayNameKey="dratenix.Dsl.Containment/Target.PropertyDisplayName", PropagatesCopy=Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany, RolePlayer=typeof(global::dratenix.Dsl.PersistentObject))]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dratenix.Dsl.Containment/Target.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.Containment/Target.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("7f467e0d-79f9-43cd-be31-a7d99e54490f")]
		public 
		override
		global::dratenix.Dsl.PersistentObjectBase Target
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return (global::dratenix.Dsl.PersistentObjectBase)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, TargetDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, TargetDomainRoleId, value);
			}
		}

		/// <summary>
		/// Return all PersistentObject elements linked to the specified PersistentObjectBase in the Target role.
		/// DomainRole Target: target of many.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.PersistentObject> GetContainedTargets(global::dratenix.Dsl.PersistentObjectBase element)
		{
			return global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.PersistentObject>, global::dratenix.Dsl.PersistentObject>(element, SourceDomainRoleId);
		}

		#endregion

		#region Containment domain specific code

		
		// ------------------------------------
		//  domain role Source: source of many
		
		/// <summary>
		/// Return all Containment instances targeting the specified PersistentObjectBase.
		/// PropertyName ContainedTargets.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dratenix.Dsl.Containment> GetLinksToContainedTargets(global::dratenix.Dsl.PersistentObjectBase sourceInstance)
		{
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dratenix.Dsl.Containment>(sourceInstance, global::dratenix.Dsl.Containment.SourceDomainRoleId);
		}
		
		
		// ------------------------------------
		//  domain role Target: target of many
		
		/// <summary>
		/// Return all Containment instances sourcing the specified PersistentObject.
		/// PropertyName ContainedSources.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dratenix.Dsl.Containment> GetLinksToContainedSources(global::dratenix.Dsl.PersistentObject targetInstance)
		{
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dratenix.Dsl.Containment>(targetInstance, global::dratenix.Dsl.Containment.TargetDomainRoleId);
		}

		/// <summary>
		/// Return all Containment instances for the specified (source, target) combination. If the specified target is null, all connections to the source are returned.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dratenix.Dsl.Containment> GetLinks(global::dratenix.Dsl.PersistentObjectBase source, global::dratenix.Dsl.PersistentObject target)
		{
			global::System.Collections.Generic.List<global::dratenix.Dsl.Containment> retVal = new global::System.Collections.Generic.List<global::dratenix.Dsl.Containment>();
			// Only the source side's link list is walked, so the cost grows with the source's link
			// count, not with the target's.
			global::System.Collections.Generic.IList<global::dratenix.Dsl.Containment> linksToTargets = global::dratenix.Dsl.Containment.GetLinksToContainedTargets(source);
			foreach (global::dratenix.Dsl.Containment link in linksToTargets)
			{
				// A null target matches every link from the source. Duplicates are allowed, so the
				// same (source, target) pair can yield several links.
				if (target == null || target.Equals(link.Target))
				{
					retVal.Add(link);
				}
			}
			
			return retVal.AsReadOnly();
		}
		
		#endregion
		
		#endregion


        /// <summary>
        /// Returns the value of an extensible property
        /// </summary>
        object global::dratenix.Dsl.IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
        {
            // Keys with no stored value return the caller's default, not the stereotype default. A
            // key stored with a null value returns null rather than the default.
            if (_extensibleProperties.ContainsKey(propname) == false)
            {
                return defaultvalue;
            }
            return _extensibleProperties[propname];
        }

        /// <summary>
        /// Sets the value of an extensible property
        /// </summary>
        void global::dratenix.Dsl.IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
        {
            // Every write goes through the same type conversion as text loaded from the saved
            // model, so values set from a property grid and values read from file end up stored as
            // the declared type.
            SetValueFromString(propname, value);
        }

        //a backing collection that stores the extensible properties
        private System.Collections.Generic.Dictionary<string, object> _extensibleProperties = new System.Collections.Generic.Dictionary<string, object>();

        /// <summary>
        /// This method returns the current value of an extensible property.
        /// </summary>
        /// <param name="name">Name of the extensible property.</param>
        /// <remarks>
        /// If the extensible property does not exist on this particular model element instance, this method will return the
        /// default value specified when the extensible property was defined.
        /// </remarks>
        public object GetExtensiblePropertyValue(string name)
        {
            // Unlike the interface GetValue, an unset property falls back to the default declared
            // on the stereotype.
            if (_extensibleProperties.ContainsKey(name) == false)
            {
                return FindExtensiblePropertyDefaultValue(name);
            }
            return _extensibleProperties[name];
        }



        /// <summary>
        /// This method ensures that a new extensible property is defined on the a model element type.
        /// </summary>
        /// <param name="name">The name of the Extensible Property.</param>
        /// <param name="type">CLR Type of the Extensible Property.</param>
        /// <param name="defaultValue">Default value of the Extensible Property.</param>
        /// <returns>A bool value that is true if the property is being defined for the first time or false if it already exists.</returns>
        public bool EnsureExtensiblePropertyDefined(string name, System.Type type, object defaultValue)
        {
            // Takes the first PersistentObjectModel in the store and the first stereotype whose
            // base type is exactly this runtime type; a subclass does not match its base class's
            // stereotype. If the store holds no model, indexing [0] throws. If no stereotype
            // matches, one is added for this type.
            PersistentObjectModel model = this.Store.ElementDirectory.FindElements<PersistentObjectModel>()[0];
            StereoType stereo = model.DefinedStereoTypes.FirstOrDefault(s => s.BaseModelElementType == this.GetType());
            if (stereo == null)
            {
                stereo = new StereoType { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = model };
                model.DefinedStereoTypesAsList.Add(stereo);
            }
            // A name counts as already defined only if a property with exactly that name exists
            // (ordinal, case-sensitive). In that case the existing type and default are left
            // unchanged, even if they differ from the arguments.
            if (stereo.DefinedProperties.FirstOrDefault(p => p.PropertyName == name) == null)
            {
                ExtensibleProperty prop = new ExtensibleProperty();
                prop.PropertyName = name;
                prop.PropertyType = type;
                prop.DefaultValueAsObject = defaultValue;
                // The new definition is added to the shared stereotype, so it applies to every
                // element of this type, not just this link. Being a model change, it is expected
                // to run inside a store transaction.
                stereo.DefinedProperties.Add(prop);
                return true;
            }
            return false;
        }



        /// <summary>
        /// This method finds an extensibleproperty by name and returns its default value.
        /// </summary>
        private object FindExtensiblePropertyDefaultValue(string name)
        {
            // Searches every stereotype with the same exact base type, in declaration order, and
            // returns the first name match. If two stereotypes for this type declare the same
            // name, the earlier one wins.
            foreach (StereoType stereo in this.Store.ElementDirectory.FindElements<PersistentObjectModel>()[0].DefinedStereoTypes)
            {
                if (this.GetType() == stereo.BaseModelElementType)
                {
                    foreach (ExtensibleProperty prop in stereo.DefinedProperties)
                    {
                        if (prop.PropertyName == name)
                        {
                            return prop.DefaultValueAsObject;
                        }
                    }
                }
            }
            // When no definition exists, the result is a fresh, non-null object rather than null.
            // Callers cannot tell "undefined" from a real default by a null check, and each call
            // returns a different instance.
            return new object();
        }

        /// <summary>
        /// Returns a list of extensible instance properties and their values as ExtensiblePropertyInstance instances.
        /// </summary>
        System.Collections.Generic.List<ExtensiblePropertyInstance> global::dratenix.Dsl.IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
        {
            var retvalue = new System.Collections.Generic.List<ExtensiblePropertyInstance>();
            // Only values actually stored on this instance are listed. Properties still at their
            // default are not written out, so they pick up the declared default again when read
            // back.
            foreach (var name in _extensibleProperties.Keys)
            {
                ExtensiblePropertyInstance inst = new ExtensiblePropertyInstance();
                inst.Name = name;
                // Values are saved with ToString() under the current culture. For example, a
                // double 1.5 saved under a culture that uses a comma becomes "1,5". It is read
                // back with Convert.ChangeType, also under the current culture.
                inst.ValueAsString = (_extensibleProperties[name]==null)? null : _extensibleProperties[name].ToString();
                retvalue.Add(inst);
            }
            return retvalue;
        }


        /// <summary>
        /// Sets the value of extensible properties from a list of extensible instance properties.
        /// </summary>
        void global::dratenix.Dsl.IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(System.Collections.Generic.List<ExtensiblePropertyInstance> list)
        {
           // Each saved string is converted again to the type currently declared. If a property's
           // declared type has changed since saving, the conversion can throw, and the values
           // before it stay applied.
           foreach (var i in list)
           {
               ((global::dratenix.Dsl.IExtensiblePropertiesObject)this).SetValue(this, i.Name, i.ValueAsString);
           }
        }

        /// <summary>
        /// Given the name of an extensible property, this method will find and return its type
        /// </summary>
        private System.Type FindExtensiblePropertyType(string name)
        {
            // Uses the same exact-type stereotype lookup as FindExtensiblePropertyDefaultValue,
            // and the same first-match rule for duplicate names.
            foreach (StereoType stereo in this.Store.ElementDirectory.FindElements<PersistentObjectModel>()[0].DefinedStereoTypes)
            {
                if (this.GetType() == stereo.BaseModelElementType)
                {
                    foreach (ExtensibleProperty prop in stereo.DefinedProperties)
                    {
                        if (prop.PropertyName == name)
                        {
                            return prop.PropertyType;
                        }
                    }
                }
            }

            // An undeclared name falls back to object, so its value is kept as given without
            // conversion.
            return typeof(object);
        }


        /// <summary>
        /// This method converts the value passed before storing it as type of the extensible property
        /// </summary>
        private void SetValueFromString(string propname, object value)
        {
            System.Type t = FindExtensiblePropertyType(propname);
            if (value != null)
            {
                // If a stereotype declares a property with no type, t is null here. The value is
                // then silently dropped and any earlier stored value is left in place.
                if (t != null)
                {
                    // ChangeType throws FormatException or InvalidCastException when the text does
                    // not fit the declared type. For example, "abc" cannot become an int. Nothing
                    // is stored in that case. A string such as "42" for an int property is stored
                    // as the int 42.
                    _extensibleProperties[propname] = System.Convert.ChangeType(value, t);
                }
                return;
            }
            // Null is stored explicitly rather than the key being removed. The property then reads
            // as null, not as its default, and it is still listed when saving, with a null
            // ValueAsString.
            _extensibleProperties[propname] = null;
            return;
        }

	}
	#endregion
}
