#pragma warning disable 219, 162

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.Modeling.Design.Diagrams;

namespace dratenix.Dsl
{
	#region PersistentObject class

    /// <summary>
    /// DomainClass PersistentObject.
        /// </summary>
    [System.CLSCompliant(true)]
	[DescriptionResource("dratenix.Dsl.PersistentObject.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("dratenix.Dsl.PersistentObject.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[DomainObjectId("1633fc83-9b59-4f8c-8a4b-86ad4e8ec0ea")]
	[System.ComponentModel.TypeDescriptionProvider(typeof(AdditionalPropertiesProvider))]
	[DomainModelOwnerAttribute(typeof(global::dratenix.Dsl.dratenixDomainModel))]
	public class PersistentObject : PersistentObjectBase, IExtensiblePropertiesObject
	{
		/// <summary>
		/// Holds only values explicitly set or restored; names absent here fall back to a default
		/// on read.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, object> _extensibleProperties = new System.Collections.Generic.Dictionary<string, object>();

		#region IExtensiblePropertiesObject implementation


		/// <summary>
		/// The instance argument is ignored; values always come from this element's own dictionary.
		/// </summary>
		object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
		{
			if(this._extensibleProperties.ContainsKey(propname))
			{
				return this._extensibleProperties[propname];
			}
			else
			{
				return defaultvalue;
			}
		}

		void IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
		{
			// Values set through the property grid get the same type conversion as restored
			// values.
			this.SetValueFromString(propname, value);
		}

		public object GetExtensiblePropertyValue(string name)
		{
			if (this._extensibleProperties.ContainsKey(name))
				return this._extensibleProperties[name];
			// Values never set fall back to the default defined on the stereotype for this
			// element's exact runtime type; GetValue on the interface uses the caller's default
			// instead.
			return FindExtensiblePropertyDefaultValue(name);
		}

		/// <summary>
		/// Ensures the extensible property defined. Checks if an
		/// extensible property already exists for the current stereotype. If
		/// not, it creates one and assignes the specified default value to it.
		/// </summary>
		/// <returns>
		/// True if the stereotype extensible property is new, otherwise
		/// false.
		/// </returns>
		public bool EnsureExtensiblePropertyDefined(string name, System.Type type, object defaultValue)
		{
			// First() throws if the store holds no PersistentObjectModel, so this must only run
			// once a model element exists.
			var m =
				this.Store.ElementDirectory.FindElements<PersistentObjectModel>().
					First();
			// Matching uses exact type equality, so a subclass does not share its base type's
			// stereotype; if none matches, one is added for this type.
			var themetadata = m.DefinedStereoTypes.FirstOrDefault(s=> s.BaseModelElementType==this.GetType());
			if (themetadata == null)
			{
				themetadata = new StereoType { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = m };
				m.DefinedStereoTypesAsList.Add(themetadata);
			}
			var prop= themetadata.DefinedProperties.FirstOrDefault(p => p.PropertyName == name);
			if (prop == null)
			{
				// Adding to DefinedProperties changes the model, so this call needs an open store
				// transaction.
				themetadata.DefinedProperties.Add(new ExtensibleProperty() { PropertyName = name, PropertyType = type, DefaultValueAsObject = defaultValue });
				return true;
			}
			return false;
		}

		/// <summary>
		/// Finds the extensible property default value. Iterates over the
		/// stereotypes of the model and, for those whose base model element type
		/// is the type of the current element, looks for the extensible property
		/// with the specified name.
		/// </summary>
		/// <returns>
		/// The extensible property default value.
		/// </returns>
		private object FindExtensiblePropertyDefaultValue(string name)
		{
			// Every model in the store is searched and the first stereotype property with this
			// name wins, so duplicate names across models resolve in directory order.
			foreach (var m in this.Store.ElementDirectory.FindElements<PersistentObjectModel>())
			{
				foreach(var st in m.DefinedStereoTypes)
				{
					if(this.GetType()==st.BaseModelElementType)
					{
					foreach (var prop in st.DefinedProperties)
					{
						if (prop.PropertyName == name)
							return prop.DefaultValueAsObject;
					}
					}
				}
			}
			// With no matching definition the result is a fresh object, never null, so callers get
			// a non-null placeholder rather than a missing value.
			return new object();
		}

		/// <summary>
		/// Gets the extensible property instance values. Iterates all the
		/// extensible property instances (aka values) and saves them to a list.
		/// </summary>
		/// <returns>
		/// The extensible property instance values.
		/// </returns>
		System.Collections.Generic.List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		{
			System.Collections.Generic.List<ExtensiblePropertyInstance> list = new System.Collections.Generic.List<ExtensiblePropertyInstance>();
			foreach (string n in this._extensibleProperties.Keys)
			{
				ExtensiblePropertyInstance p = new ExtensiblePropertyInstance();
				p.Name = n;
				// Values are saved through ToString, and restoring converts them back with
				// Convert.ChangeType, so a stored type's string form must parse back to that type;
				// null is kept as a null string.
				p.ValueAsString = this._extensibleProperties[n] != null ? this._extensibleProperties[n].ToString() : null;
				list.Add(p);
			}
			return list;
		}

		/// <summary>
		/// Sets the extensible property instance values. Iterates all the
		/// extensible property instances (aka values) and sets them onto the model.
		/// </summary>
		/// <param name="list">
		/// The list.
		/// </param>
		void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(System.Collections.Generic.List<ExtensiblePropertyInstance> list)
		{
			// Each persisted string is routed through SetValue, so the stereotype definitions must
			// already be loaded in the store for the values to get their declared types back.
			foreach (ExtensiblePropertyInstance p in list)
			{
				((IExtensiblePropertiesObject)this).SetValue(this, p.Name, p.ValueAsString);
			}
		}
		/// <summary>
		/// Finds the extensible property type.
		/// </summary>
		/// <param name="name">
		/// The name.
		/// </param>
		/// <returns>
		/// The <see cref="System.Type"/>.
		/// </returns>
		private System.Type FindExtensiblePropertyType(string name)
		{
			// Same search order as FindExtensiblePropertyDefaultValue, so the type and the default
			// for a name come from the same definition.
			foreach (var m in
				this.Store.ElementDirectory.FindElements<PersistentObjectModel>())
			{
				foreach(var st in m.DefinedStereoTypes)
				{
					if(this.GetType()==st.BaseModelElementType)
					{
						foreach (var prop in st.DefinedProperties)
						{
							if (prop.PropertyName == name)
								return prop.PropertyType;
						}
					}
				}
			}
			return typeof(object);
		}

		/// <summary>
		/// Sets the value from string.
		/// </summary>
		/// <param name="propname">
		/// The propname.
		/// </param>
		/// <param name="value">
		/// The value.
		/// </param>
		private void SetValueFromString(string propname, object value)
		{
			// Unknown names get typeof(object), so ChangeType applies no real conversion and the
			// value is stored as given (a string when it comes from persisted instance values).
			Type t = this.FindExtensiblePropertyType(propname);
			if (value != null)
			{
				if (t != null)
				{
					// A non-null value that cannot be converted to the defined type makes
					// Convert.ChangeType throw, and the dictionary keeps its previous value for
					// this name.
					this._extensibleProperties[propname] = System.Convert.ChangeType(value as object, t);
				}
			}
			else
			{
				// A null value is stored explicitly, so GetValue and GetExtensiblePropertyValue
				// return null for this name afterwards, not the default.
				this._extensibleProperties[propname] = null;
			}
		}
		#endregion
		#region Constructor/Factory
		/// <summary>
		/// PersistentObject domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x1633fc83, 0x9b59, 0x4f8c, 0x8a, 0x4b, 0x86, 0xad, 0x4e, 0x8e, 0xc0, 0xea);

		/// <summary>
		/// PersistentObject domain class constructor.
		/// </summary>
		/// <param name="store">Store in which this instance should be created.</param>
		/// <param name="propertyAssignments">Initial assignments for domain properties.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes", Justification = "The DomainClassId will never be used from Com.")]
		public PersistentObject(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), propertyAssignments)
		{
		}

		/// <summary>
		/// PersistentObject domain class constructor.
		/// </summary>
		/// <param name="partition">Partition in which this instance should be created.</param>
		/// <param name="propertyAssignments">Initial assignments for domain properties.</param>
		public PersistentObject(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Properties
		#region AssociatedTargets
		/// <summary>
		/// AssociatedTargets LinkedElementsCollection.
        /// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.PersistentObject> AssociatedTargets
		{
            [System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Elements in the target role of Association links where this element is the
				// source.
				System.Guid domainRoleId = Association.SourceDomainRoleId;
				return GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.PersistentObject>,global::dratenix.Dsl.PersistentObject>(domainRoleId);
			}
		}
        #endregion
		#region AssociatedSources
		/// <summary>
		/// AssociatedSources LinkedElementsCollection.
        /// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.PersistentObject> AssociatedSources
		{
            [System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The inverse of AssociatedTargets: elements that link to this one as their
				// target.
				System.Guid domainRoleId = Association.TargetDomainRoleId;
				return GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.PersistentObject>,global::dratenix.Dsl.PersistentObject>(domainRoleId);
			}
		}
        #endregion
		#region Subclasses
		/// <summary>
		/// Subclasses LinkedElementsCollection.
        /// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.PersistentObject> Subclasses
		{
            [System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Playing the superclass role, this element's linked counterparts are its
				// subclasses.
				System.Guid domainRoleId = Generalization.SuperclassDomainRoleId;
				return GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.PersistentObject>,global::dratenix.Dsl.PersistentObject>(domainRoleId);
			}
		}
        #endregion
		#region Superclass
		/// <summary>
		/// Superclass Domain Role.
        /// </summary>
		public virtual global::dratenix.Dsl.PersistentObject Superclass
		{
            [System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Each element has at most one superclass; setting null removes the Generalization
				// link.
				System.Guid domainRoleId = Generalization.SubclassDomainRoleId;
				return DomainRoleInfo.GetLinkedElement(this, domainRoleId) as global::dratenix.Dsl.PersistentObject;
			}
            [System.Diagnostics.DebuggerStepThrough]
			set
			{
				System.Guid domainRoleId = Generalization.SubclassDomainRoleId;
				DomainRoleInfo.SetLinkedElement(this, domainRoleId, value);
			}
        }
        #endregion
		#region PersistentObjectModel
		/// <summary>
		/// PersistentObjectModel Domain Role.
        /// </summary>
		public virtual global::dratenix.Dsl.PersistentObjectModel PersistentObjectModel
		{
            [System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The embedding parent; null when the element is not yet placed in a model.
				System.Guid domainRoleId = global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects.PersistentObjectDomainRoleId;
				return DomainRoleInfo.GetLinkedElement(this, domainRoleId) as global::dratenix.Dsl.PersistentObjectModel;
			}
            [System.Diagnostics.DebuggerStepThrough]
			set
			{
				System.Guid domainRoleId = global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects.PersistentObjectDomainRoleId;
				DomainRoleInfo.SetLinkedElement(this, domainRoleId, value);
			}
        }
        #endregion
		#region ContainedSources
		/// <summary>
		/// ContainedSources LinkedElementsCollection.
        /// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<PersistentObjectBase> ContainedSources
		{
            [System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Gets the sources of Containment links in which this element is the target.
				System.Guid domainRoleId = global::dratenix.Dsl.Containment.TargetDomainRoleId;
				return GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<PersistentObjectBase>,PersistentObjectBase>(domainRoleId);
			}
		}
        #endregion
		#endregion
	}
	#endregion
}
