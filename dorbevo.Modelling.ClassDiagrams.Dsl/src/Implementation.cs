using System;
using System.Linq;

namespace dorbevo.Modelling.ClassDiagrams
{
	/// <summary>Represents the ClassDiagrams domain relationship 'dorbevo.Modelling.ClassDiagrams.Implementation'.</summary>
	[System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("3020055e-c375-439a-9292-37d536e3db89")]
	[global::System.ComponentModel.TypeDescriptionProviderAttribute(typeof(global::dorbevo.Modelling.ClassDiagrams.AdditionalPropertiesProvider))]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.Implementation.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.Implementation.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwnerAttribute(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel))]
	[global::Microsoft.VisualStudio.Modeling.DomainRelationshipAttribute()]
	public class Implementation : global::Microsoft.VisualStudio.Modeling.ElementLink, global::dorbevo.Modelling.ClassDiagrams.IExtensiblePropertiesObject
	{
		#region Constructor, domain role and domain class member variables
		
		/// <summary>The Id of this domain relationship ('dorbevo.Modelling.ClassDiagrams.Implementation').</summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid((uint)807404894, (ushort)50037, (ushort)17306, (byte)146, (byte)146, (byte)55, (byte)213, (byte)54, (byte)227, (byte)219, (byte)137);

		/// <summary>The Id of the domain role 'Implement' in relationship 'dorbevo.Modelling.ClassDiagrams.Implementation'.</summary>
		public static readonly global::System.Guid ImplementDomainRoleId = new global::System.Guid((uint)902680702, (ushort)59551, (ushort)20474, (byte)182, (byte)7, (byte)178, (byte)61, (byte)163, (byte)183, (byte)68, (byte)134);
		/// <summary>The Id of the domain role 'Implementor' in relationship 'dorbevo.Modelling.ClassDiagrams.Implementation'.</summary>
		public static readonly global::System.Guid ImplementorDomainRoleId = new global::System.Guid((uint)755964043, (ushort)58862, (ushort)17263, (byte)167, (byte)84, (byte)44, (byte)46, (byte)178, (byte)227, (byte)110, (byte)105);
		#endregion

		#region IExtensiblePropertiesObject implementation

		/// <summary>
		/// Holds only values set on this link, keyed by property name. Ordinal, case-sensitive keys
		/// mean "Size" and "size" are distinct properties.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, object> _extensibleProperties = new global::System.Collections.Generic.Dictionary<string, object>();
		#region IExtensiblePropertiesObject Members


		object global::dorbevo.Modelling.ClassDiagrams.IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
		{
			// Only values explicitly set on this link live in the dictionary. Everything else
			// comes from the fallback, so a default changed in the model shows up on links that
			// never set the property.
			if (this._extensibleProperties.ContainsKey(propname))
			{
				return this._extensibleProperties[propname];
			}
			return defaultvalue;
		}

		void global::dorbevo.Modelling.ClassDiagrams.IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
		{
			// The instance argument is ignored; values are always stored on this link.
			SetValueFromString(propname, value);
		}

		public object GetExtensiblePropertyValue(string name)
		{
			if (this._extensibleProperties.ContainsKey(name))
			{
				return this._extensibleProperties[name];
			}
			// Unlike the interface GetValue, which falls back to the caller-supplied default, this
			// falls back to the default declared in the model's stereotype.
			return FindExtensiblePropertyDefaultValue(name);
		}

		// Don't support be defining more than once
		public bool EnsureExtensiblePropertyDefined(string name, global::System.Type type, object defaultValue)
		{
			// Requires at least one ModelRoot in the store; indexing [0] throws
			// ArgumentOutOfRangeException on an empty result. With several roots only the first is
			// consulted.
			ModelRoot modelRoot =
				this.Store.ElementDirectory.FindElements<ModelRoot>()[0];
			// Looks for a stereotype whose base type is exactly this runtime type and adds one if
			// there is none. Subclasses don't match, because the comparison is by type equality.
			StereoType st =
				modelRoot.DefinedStereoTypes.FirstOrDefault(s => s.BaseModelElementType == this.GetType());
			if (st == null)
			{
				st = new StereoType { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = modelRoot };
				modelRoot.DefinedStereoTypesAsList.Add(st);
			}

			ExtensibleProperty prop = st.DefinedProperties.FirstOrDefault(p => p.PropertyName == name);
			// The property name is matched by exact, case-sensitive string equality. An existing
			// definition is never updated, so a differing type or default passed here is ignored
			// and false is returned.
			if (prop == null)
			{
				st.DefinedProperties.Add(new ExtensibleProperty
				{
					PropertyName = name,
					PropertyType = type,
					DefaultValueAsObject = defaultValue,
				});
				
				// True means a new definition was added to the model; false means one with this
				// name already existed.
				return true;
			}
			
			return false;
		}

		private object FindExtensiblePropertyDefaultValue(string name)
		{
			ModelRoot modelRoot = this.Store.ElementDirectory.FindElements<ModelRoot>()[0];
			
			// Every stereotype for this type is searched in model order, and the first property
			// with a matching name wins. If two stereotypes define the same name, the later one's
			// default is never used.
			foreach(StereoType st in modelRoot.DefinedStereoTypes)
			{
				if (this.GetType() == st.BaseModelElementType)
				{
					foreach(ExtensibleProperty prop in st.DefinedProperties)
					{
						if (prop.PropertyName == name)
						{
							return prop.DefaultValueAsObject;
						}
					}
				}
			}
			
			// When no stereotype for this link type defines the name, a fresh object is returned
			// rather than null. Callers can't tell this from a real default by a null check, and
			// each call yields a different instance.
			return new object();
		}

		global::System.Collections.Generic.List<global::dorbevo.Modelling.ClassDiagrams.ExtensiblePropertyInstance> global::dorbevo.Modelling.ClassDiagrams.IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		{
			global::System.Collections.Generic.List<global::dorbevo.Modelling.ClassDiagrams.ExtensiblePropertyInstance> list = new global::System.Collections.Generic.List<global::dorbevo.Modelling.ClassDiagrams.ExtensiblePropertyInstance>();
			// Only explicitly set values are exported; model defaults are not, so a round trip
			// through SetExtensiblePropertyInstanceValues keeps links that relied on defaults
			// doing so.
			foreach (string key in _extensibleProperties.Keys)
			{
				var ins = new global::dorbevo.Modelling.ClassDiagrams.ExtensiblePropertyInstance();
				ins.Name = key;
				// Values become strings via ToString, which uses the current culture for numbers
				// and dates. Reading them back goes through Convert.ChangeType, which uses the
				// current culture too, so values written under one culture may not parse under
				// another.
				ins.ValueAsString = _extensibleProperties[key] != null ? _extensibleProperties[key].ToString() : null;
				list.Add(ins);
			}
			
			return list;
		}

		void global::dorbevo.Modelling.ClassDiagrams.IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(global::System.Collections.Generic.List<global::dorbevo.Modelling.ClassDiagrams.ExtensiblePropertyInstance> list)
		{
			// Each entry goes through SetValue and therefore through type conversion. An entry
			// whose text does not convert stops the loop with an exception, and later entries are
			// not applied.
			foreach (global::dorbevo.Modelling.ClassDiagrams.ExtensiblePropertyInstance ins in list)
			{
				((global::dorbevo.Modelling.ClassDiagrams.IExtensiblePropertiesObject)this).SetValue(this, ins.Name, ins.ValueAsString);
			}
		}

		private Type FindExtensiblePropertyType(string name)
		{
			ModelRoot modelRoot = this.Store.ElementDirectory.FindElements<ModelRoot>()[0];

			// This uses the same search order as FindExtensiblePropertyDefaultValue, so a
			// property's type and its default always come from the same definition.
			foreach (StereoType st in modelRoot.DefinedStereoTypes)
			{
				if (this.GetType() == st.BaseModelElementType)
				{
					foreach (ExtensibleProperty prop in st.DefinedProperties)
					{
						if (prop.PropertyName == name)
						{
							return prop.PropertyType;
						}
					}
				}
			}

			// Properties not declared in any matching stereotype are typed as object.
			// Convert.ChangeType to object returns the value as it was passed.
			return typeof(object);
		}


		private void SetValueFromString(string propname, object value)
		{
			// The declared type comes from the model's stereotypes on every call, so changing a
			// property's type in the model affects later sets but does not convert values already
			// stored.
			Type t = FindExtensiblePropertyType(propname);

			// A null value is stored as an explicit null entry rather than removing the key.
			// GetValue then returns null instead of falling back to the stereotype default.
			if (value == null)
			{
				_extensibleProperties[propname] = null;
				return;
			}

			if (t != null)
			{
				// Converts the incoming value, usually a string from the property grid or from
				// saved instance values, to the type declared for the property, so "12" becomes
				// the integer 12 when the declared type is Int32. Convert.ChangeType throws
				// FormatException or InvalidCastException when the text does not fit that type,
				// and the stored value is then left unchanged.
				_extensibleProperties[propname] = Convert.ChangeType(value, t);
			}
		}
		#endregion
		#endregion

		#region Constructors and Factory methods

		
		/// <summary>
		/// Initializes a new instance of the <see cref="Implementation"/> class.
		/// </summary>
		/// <param name="source">ModelInterface to use as the source of the relationship.</param>
		/// <param name="target">ModelType to use as the target of the relationship.</param>
		/// <remarks>Call this constructor to create a new Implementation instance and its role instances in the partition returned by 'source.Partition'.</remarks>
		public Implementation(global::dorbevo.Modelling.ClassDiagrams.ModelInterface source, global::dorbevo.Modelling.ClassDiagrams.ModelType target)
			: base(source != null ? source.Partition : null, new global::Microsoft.VisualStudio.Modeling.RoleAssignment[]{new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.ClassDiagrams.Implementation.ImplementDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.ClassDiagrams.Implementation.ImplementorDomainRoleId, target)}, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Implementation"/> class.
		/// </summary>
		/// <remarks>Call this constructor to have the new Implementation instance and its role instances created in the default partition for the element type.</remarks>
		public Implementation(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base(store != null ? store.DefaultPartitionForClass(global::dorbevo.Modelling.ClassDiagrams.Implementation.DomainClassId) : null, roleAssignments, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Implementation"/> class.
		/// </summary>
		/// <remarks>Call this constructor to have the new Implementation instance and its role instances created in the default partition for the element type and property values set.</remarks>
		public Implementation(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(store != null ? store.DefaultPartitionForClass(global::dorbevo.Modelling.ClassDiagrams.Implementation.DomainClassId) : null, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Implementation"/> class.
		/// </summary>
		/// <remarks>Call this constructor to create a new Implementation instance and its role instances in the specified partition.</remarks>
		public Implementation(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Implementation"/> class.
		/// </summary>
		/// <remarks>Call this constructor to create a new Implementation instance and its role instances in the specified partition and set the property values.</remarks>
		public Implementation(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion

		#region Role properties/methods (getters/setters, link methods, link accessors) for Implement

		/// <summary>The Id of the domain role 'Implement'.</summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.Implementation/Implement.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.Implementation/Implement.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName="Implementors", PropagatesCopy=global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("35cdd07e-e89f-4ffa-b607-b23da3b74486")]
		public virtual global::dorbevo.Modelling.ClassDiagrams.ModelInterface Implement
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The cast assumes the role player is a ModelInterface, which the constructor
				// taking a ModelInterface source guarantees. Links built from raw RoleAssignments
				// must supply matching types.
				return (global::dorbevo.Modelling.ClassDiagrams.ModelInterface)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.ClassDiagrams.Implementation.ImplementDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.ClassDiagrams.Implementation.ImplementDomainRoleId, value);
			}
		}

		/// <summary>
		/// Returns the 'Implements' links for the specified 'Implementor' role instance as a <see cref="global::Microsoft.VisualStudio.Modeling.LinkedElementCollection`1"/> of <see cref="global::dorbevo.Modelling.ClassDiagrams.ModelInterface"/> elements.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelInterface> GetImplements(global::dorbevo.Modelling.ClassDiagrams.ModelType element)
		{
			// The element is looked up in its Implementor role, so the collection returned holds
			// the interfaces on the other end of the links.
			return global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelInterface>, global::dorbevo.Modelling.ClassDiagrams.ModelInterface>(element, global::dorbevo.Modelling.ClassDiagrams.Implementation.ImplementorDomainRoleId);
		}
		#endregion

		#region Role properties/methods (getters/setters, link methods, link accessors) for Implementor

		/// <summary>The Id of the domain role 'Implementor'.</summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("2d0f188b-e5ee-436f-a754-2c2eb2e36e69")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ClassDiagrams.Implementation/Implementor.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ClassDiagrams.Implementation/Implementor.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName="Implements", PropagatesCopy=global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		public virtual global::dorbevo.Modelling.ClassDiagrams.ModelType Implementor
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return (global::dorbevo.Modelling.ClassDiagrams.ModelType)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.ClassDiagrams.Implementation.ImplementorDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.ClassDiagrams.Implementation.ImplementorDomainRoleId, value);
			}
		}

		/// <summary>
		/// Returns the 'Implementors' links for the specified 'Implement' role instance as a <see cref="global::Microsoft.VisualStudio.Modeling.LinkedElementCollection`1"/> of <see cref="global::dorbevo.Modelling.ClassDiagrams.ModelType"/> elements.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelType> GetImplementors(global::dorbevo.Modelling.ClassDiagrams.ModelInterface element)
		{
			// The element is looked up in its Implement role, so the collection returned holds the
			// implementing types on the other end of the links.
			return global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelType>, global::dorbevo.Modelling.ClassDiagrams.ModelType>(element, global::dorbevo.Modelling.ClassDiagrams.Implementation.ImplementDomainRoleId);
		}
		#endregion

		#region Role link accessors
		/// <summary>
		/// Returns a list of 'Implementation' links for the specified 'Implement' role instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.Implementation> GetLinksToImplementors(global::dorbevo.Modelling.ClassDiagrams.ModelInterface implementInstance)
		{
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.Implementation>(implementInstance, global::dorbevo.Modelling.ClassDiagrams.Implementation.ImplementDomainRoleId);
		}

		/// <summary>
		/// Returns a list of 'Implementation' links for the specified 'Implementor' role instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.Implementation> GetLinksToImplements(global::dorbevo.Modelling.ClassDiagrams.ModelType implementorInstance)
		{
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.Implementation>(implementorInstance, global::dorbevo.Modelling.ClassDiagrams.Implementation.ImplementorDomainRoleId);
		}

		/// <summary>
		/// Returns a list of 'Implementation' links for the specified source and target.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.Implementation> GetLinks(global::dorbevo.Modelling.ClassDiagrams.ModelInterface source, global::dorbevo.Modelling.ClassDiagrams.ModelType target)
		{
			global::System.Collections.Generic.List<global::dorbevo.Modelling.ClassDiagrams.Implementation> links = new global::System.Collections.Generic.List<global::dorbevo.Modelling.ClassDiagrams.Implementation>();
			foreach (global::dorbevo.Modelling.ClassDiagrams.Implementation linkInst in global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.Implementation>(source, global::dorbevo.Modelling.ClassDiagrams.Implementation.ImplementDomainRoleId))
			{
				// Equals is called on target, so a null target throws NullReferenceException once
				// the source has at least one link. Multiplicity is ZeroMany on both roles, so
				// several links may join the same pair, and all of them are returned.
				if (target.Equals(linkInst.Implementor))
				{
					links.Add(linkInst);
				}
			}
			return links.AsReadOnly();
		}

		/// <summary>
		/// Returns an 'Implementation' instance for the specified source and target, or null if there isn't one.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.ClassDiagrams.Implementation GetLink(global::dorbevo.Modelling.ClassDiagrams.ModelInterface source, global::dorbevo.Modelling.ClassDiagrams.ModelType target)
		{
			foreach (global::dorbevo.Modelling.ClassDiagrams.Implementation linkInst in global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ClassDiagrams.Implementation>(source, global::dorbevo.Modelling.ClassDiagrams.Implementation.ImplementDomainRoleId))
			{
				// Returns the first matching link only. Other links between the same pair are
				// possible, since duplicates are not prevented by the role multiplicities.
				if (target.Equals(linkInst.Implementor))
				{
					return linkInst;
				}
			}
			return null;
		}
		#endregion
	}
}
