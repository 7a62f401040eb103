#pragma warning disable 1591
#pragma warning disable 1587

namespace dorbevo.Modelling.UseCases
{
	using System;
	using System.ComponentModel;
	using System.Collections.ObjectModel;
	using System.Collections.Generic;
	using System.Linq;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;

	#region Extend domain class

	/// <summary>
	/// Relationship that connects a UseCase that extends the behavior of a UseCase
	/// </summary>
	[CLSCompliant(true)]
	[DomainModelOwner(typeof(UseCasesDomainModel))]
	[DomainObjectId("0685b820-0a5c-4877-bae7-aa3325234471")]
	[DomainRelationship]
	[DisplayNameResource("dorbevo.Modelling.UseCases.Extend.DisplayName", typeof(UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.UseCases.Extend.Description", typeof(UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[TypeDescriptionProvider(typeof(global::dorbevo.Modelling.UseCases.AdditionalPropertiesProvider))]
	public class Extend : ElementLink, IExtensiblePropertiesObject
	{
		#region IExtensiblePropertiesObject implementation
		
		/// <summary>
		/// Holds only values set on this link, keyed by name; absent names fall back to stereotype
		/// defaults.
		/// </summary>
		private Dictionary<string, object> _extensibleProperties = new Dictionary<string, object>();
		
		/// <summary>
		/// The instance argument is ignored; the lookup always uses this link's dictionary.
		/// </summary>
		object IExtensiblePropertiesObject.GetValue(object instance, string propname, Object defaultvalue)
		{
			return (_extensibleProperties.ContainsKey(propname)) ? _extensibleProperties[propname] : defaultvalue;
		}

		void IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
		{
			// Converts the value to the property's declared type before storing.
			SetValueFromString(propname, value);
		}
		
		/// <summary>
		/// Gets the value for an extensible property.
		/// </summary>
		/// <param name="name">The name of the property</param>
		/// <returns>The value of the extensible property</returns>
		public object GetExtensiblePropertyValue(string name)
		{
			// Falls back to the stereotype default, or a new plain object if the name is
			// undefined.
			return (this._extensibleProperties.ContainsKey(name)) ? this._extensibleProperties[name] : this.FindExtensiblePropertyDefaultValue(name);
		}

		/// <summary>
		/// Define an extensible property.
		/// </summary>
		/// <param name="name">The name of the property to define</param>
		/// <param name="type">The type of the property</param>
		/// <param name="defaultValue">The default value of the property</param>
		/// <returns>
		/// True if the property is defined successfully. False, if a property with the same
		/// name already exists
		/// </returns>
		public bool EnsureExtensiblePropertyDefined(string name, Type type, object defaultValue)
		{
			// Throws if the store holds no UseCaseModel; the first one found is used.
			UseCaseModel model = this.Store.ElementDirectory.FindElements<UseCaseModel>()[0];
			// Matching is by exact runtime type, so subclasses do not match.
			StereoType stereoType = model.DefinedStereoTypes.FirstOrDefault(s => s.BaseModelElementType == this.GetType());
			if (stereoType == null)
			{
				stereoType = new StereoType { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = model };
				model.DefinedStereoTypesAsList.Add(stereoType);
			}
			ExtensibleProperty prop = stereoType.DefinedProperties.FirstOrDefault((p) => p.PropertyName == name);
			if (prop == null)
			{
				stereoType.DefinedProperties.Add(new ExtensibleProperty()
				{
					PropertyName = name,
					PropertyType = type,
					DefaultValueAsObject = defaultValue,
				});
				// The definition lives on the shared stereotype, so all links of this type gain
				// it.
				return true;
			}
			return false;
		}

		/// <summary>
		/// First stereotype and property in model order whose name matches wins.
		/// </summary>
		private object FindExtensiblePropertyDefaultValue(string name)
		{
			UseCaseModel model = this.Store.ElementDirectory.FindElements<UseCaseModel>()[0];
			foreach (var stereoType in model.DefinedStereoTypes)
			{
				if (this.GetType() == stereoType.BaseModelElementType)
				{
					foreach (var prop in stereoType.DefinedProperties)
					{
						if (prop.PropertyName == name)
							return prop.DefaultValueAsObject;
					}
				}
			}
			// Each miss yields a distinct object.
			return new object();
		}
		
		/// <summary>
		/// Only stored values are listed; null stays null rather than becoming an empty string.
		/// </summary>
		List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		{
			List<ExtensiblePropertyInstance> valueList = new List<ExtensiblePropertyInstance>();
			foreach (string key in this._extensibleProperties.Keys)
			{
				ExtensiblePropertyInstance epi = new ExtensiblePropertyInstance();
				epi.Name = key;
				epi.ValueAsString = _extensibleProperties[key] != null ? _extensibleProperties[key].ToString() : null;
				valueList.Add(epi);
			}
			return valueList;
		}

		/// <summary>
		/// Each string is converted to the type currently defined for its name; a failed conversion
		/// throws partway, leaving earlier entries applied.
		/// </summary>
		void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(List<ExtensiblePropertyInstance> list)
		{
			foreach (ExtensiblePropertyInstance epi in list)
			{
				((IExtensiblePropertiesObject)this).SetValue(this, epi.Name, epi.ValueAsString);
			}
		}
		
		/// <summary>
		/// Undefined names default to object, so the value is kept unconverted.
		/// </summary>
		private Type FindExtensiblePropertyType(string name)
		{
			UseCaseModel model = this.Store.ElementDirectory.FindElements<UseCaseModel>()[0];
			foreach (var stereoType in model.DefinedStereoTypes)
			{
				if (this.GetType() == stereoType.BaseModelElementType)
				{
					foreach (var prop in stereoType.DefinedProperties)
					{
						if (prop.PropertyName == name)
							return prop.PropertyType;
					}
				}
			}
			return typeof(object);
		}

		/// <summary>
		/// Null is stored directly; otherwise Convert.ChangeType throws if the value does not
		/// convert.
		/// </summary>
		private void SetValueFromString(string propname, object value)
		{
			Type t = this.FindExtensiblePropertyType(propname);
			if (value != null)
			{
				if (t != null)
				{
					this._extensibleProperties[propname] = Convert.ChangeType(value, t);
				}
			}
			else
			{
				this._extensibleProperties[propname] = null;
			}
		}
		#endregion
		#region Constructor, domain class Id

		/// <summary>
		/// Domain class Id for Extend.
		/// </summary>
		public static readonly global::System.Guid DomainClassId;

		/// <summary>
		/// Domain role Id for Extending.
		/// </summary>
		public static readonly global::System.Guid ExtendingDomainRoleId;

		/// <summary>
		/// Domain role Id for Extended.
		/// </summary>
		public static readonly global::System.Guid ExtendedDomainRoleId;

		/// <summary>
		/// Domain Property Id for ExtensionPoint.
		/// </summary>
		public static readonly global::System.Guid ExtensionPointDomainPropertyId;

		/// <summary>
		/// Ids are assigned here so they exist before any instance or role lookup uses them; they
		/// must equal the DomainObjectId attributes.
		/// </summary>
		static Extend()
		{
			#region Domain class Ids
			DomainClassId = new global :: System.Guid(
				0x685b820, 0xa5c, 0x4877, 0xba, 0xe7, 0xaa, 0x33, 0x25, 0x23, 0x44, 0x71);
			
			#region Domain role ids
			ExtendingDomainRoleId = new global :: System.Guid(
				0xc5858be0, 0xf59b, 0x47ed, 0x96, 0xcb, 0x80, 0xe8, 0xb2, 0x5d, 0x4a, 0x4b);

			ExtendedDomainRoleId = new global :: System.Guid(
				0xd213d526, 0xd970, 0x45fa, 0x8f, 0xa7, 0xc6, 0xb0, 0xc9, 0x63, 0x48, 0x16);

			#endregion

			#region Domain property ids
			ExtensionPointDomainPropertyId = new global :: System.Guid(
				0xdb8d1348, 0xa808, 0x46c3, 0xae, 0x27, 0x8a, 0x12, 0x5b, 0xdb, 0xab, 0x00);
			#endregion
			#endregion
		}
		
		/// <summary>
		/// Domain Extend instance corresponding to a source and target Domain.
		/// </summary>
		/// <param name = "source">Domain Role source in the relationship.</param>
		/// <param name = "target">Domain Role target in the relationship.</param>
		public Extend(global::dorbevo.Modelling.UseCases.UseCase source, global::dorbevo.Modelling.UseCases.UseCase target)
			 : this(source != null ? source.Partition : null, new RoleAssignment(global::dorbevo.Modelling.UseCases.Extend.ExtendingDomainRoleId, source), new RoleAssignment(global::dorbevo.Modelling.UseCases.Extend.ExtendedDomainRoleId, target))
		{
		}

		/// <summary>
		/// Constructor which supplies a store and an array of role assignments.
		/// </summary>
		/// <param name = "store">Store where new element is to be created</param>
		/// <param name = "roleAssignments">List of domain roles to play, must include the mandatory roles. Any properties in <paramref>roleAssignments</paramref> will be set by this constructor.</param>
		public Extend(global::Microsoft.VisualStudio.Modeling.Store store, params RoleAssignment[] roleAssignments)
			 : this(store, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// Constructor which supplies a store, an array of role assignments and an array of properties.
		/// </summary>
		/// <param name = "store">Store where new element is to be created.</param>
		/// <param name = "roleAssignments">List of domain roles to play, must include the mandatory roles. Any properties in <paramref>roleAssignments</paramref> will be set by this constructor.</param>
		/// <param name = "propertyAssignments">Property assignments. Any role players in <paramref>propertyAssignments</paramref> will be set by this constructor.</param>
		public Extend(global::Microsoft.VisualStudio.Modeling.Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: 
				this(store != null ? store.DefaultPartitionForClass(Extend.DomainClassId) : null, roleAssignments, propertyAssignments)
		{
		}
		
		/// <summary>
		/// Constructor which supplies a partition and an array of role assignments.
		/// </summary>
		/// <param name = "partition">Partition where new element is to be created</param>
		/// <param name = "roleAssignments">List of domain roles to play, must include the mandatory roles. Any properties in <paramref>roleAssignments</paramref> will be set by this constructor.</param>
		public Extend(global::Microsoft.VisualStudio.Modeling.Partition partition, params RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// Constructor which supplies a partition, an array of role assignments and an array of properties.
		/// </summary>
		/// <param name = "partition">partition where new element is to be created.</param>
		/// <param name = "roleAssignments">List of domain roles to play, must include the mandatory roles. Any properties in <paramref>roleAssignments</paramref> will be set by this constructor.</param>
		/// <param name = "propertyAssignments">Property assignments. Any role players in <paramref>propertyAssignments</paramref> will be set by this constructor.</param>
		public Extend(global::Microsoft.VisualStudio.Modeling.Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
		#region Domain Roles
		
		#region Extending domain role
		
		/// <summary>
		/// Gets or sets the linked element playing the 'Extending' domain role.
		/// </summary>
		[DomainRole(DomainRoleOrder.Source, PropertyName = "Extended", PropertyDisplayNameKey = "dorbevo.Modelling.UseCases.Extend/Extending.PropertyDisplayName", PropagatesCopy = PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = Multiplicity.ZeroMany)]
		[DisplayNameResource("dorbevo.Modelling.UseCases.Extend/Extending.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.UseCases.Extend/Extending.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DomainObjectId("c5858be0-f59b-47ed-96cb-80e8b25d4a4b")]
		public virtual global::dorbevo.Modelling.UseCases.UseCase Extending
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Returns null when the source role is not set.
				return (global::dorbevo.Modelling.UseCases.UseCase)DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.UseCases.Extend.ExtendingDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.UseCases.Extend.ExtendingDomainRoleId, value);
			}
		}

		/// <summary>
		/// Helper method to get modeled elements that play the associated role in this relationship.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCase> GetExtending(global::dorbevo.Modelling.UseCases.UseCase element)
		{
			// Uses the Extended role id, so it yields the extending use cases of the given
			// element.
			return global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCase>, global::dorbevo.Modelling.UseCases.UseCase>(element, global::dorbevo.Modelling.UseCases.Extend.ExtendedDomainRoleId);
		}
		#endregion
		
		#region Extended domain role
		
		/// <summary>
		/// Gets or sets the linked element playing the 'Extended' domain role.
		/// </summary>
		[DomainRole(DomainRoleOrder.Target, PropertyName = "Extending", PropertyDisplayNameKey = "dorbevo.Modelling.UseCases.Extend/Extended.PropertyDisplayName", PropagatesCopy = PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = Multiplicity.ZeroMany)]
		[DisplayNameResource("dorbevo.Modelling.UseCases.Extend/Extended.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.UseCases.Extend/Extended.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DomainObjectId("d213d526-d970-45fa-8fa7-c6b0c9634816")]
		public virtual global::dorbevo.Modelling.UseCases.UseCase Extended
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return (global::dorbevo.Modelling.UseCases.UseCase)DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.UseCases.Extend.ExtendedDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.UseCases.Extend.ExtendedDomainRoleId, value);
			}
		}

		/// <summary>
		/// Helper method to get modeled elements that play the associated role in this relationship.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCase> GetExtended(global::dorbevo.Modelling.UseCases.UseCase element)
		{
			// Uses the Extending role id, so it yields the use cases the given element extends.
			return global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCase>, global::dorbevo.Modelling.UseCases.UseCase>(element, global::dorbevo.Modelling.UseCases.Extend.ExtendingDomainRoleId);
		}
		#endregion
		#endregion
		
		#region Domain properties
		
		#region ExtensionPoint domain property
		
		/// <summary>
		/// Storage for ExtensionPoint.
		/// </summary>
		private string extensionPointPropertyStorage = string.Empty;
		
		/// <summary>
		/// Gets or sets the value of the ExtensionPoint domain property.
		/// </summary>
		[DisplayNameResource("dorbevo.Modelling.UseCases.Extend/ExtensionPoint.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.UseCases.Extend/ExtensionPoint.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DomainObjectId("db8d1348-a808-46c3-ae27-8a125bdbab00")]
		[DefaultValue("")]
		public string ExtensionPoint
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.extensionPointPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// The handler raises store change events rather than writing the field directly.
				global::dorbevo.Modelling.UseCases.Extend.ExtensionPointPropertyHandler.Instance.SetValue(this, value);
			}
		}

		#region ExtensionPointPropertyHandler

		/// <summary>
		/// Property Handler for ExtensionPoint.
		/// </summary>
		internal sealed class ExtensionPointPropertyHandler : DomainPropertyValueHandler<Extend, string>
		{
			public static readonly ExtensionPointPropertyHandler Instance = new ExtensionPointPropertyHandler();
			private ExtensionPointPropertyHandler()
			{
			}

			/// <summary>
			/// Gets the Id of the domain property.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return global::dorbevo.Modelling.UseCases.Extend.ExtensionPointDomainPropertyId;
				}
			}
			
			/// <summary>
			/// Gets the value of ExtensionPoint in the given element.
			/// </summary>
			public sealed override string GetValue(global::dorbevo.Modelling.UseCases.Extend element)
			{
				if ((element == null))
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.extensionPointPropertyStorage;
			}
			
			/// <summary>
			/// Sets the value of ExtensionPoint in the given element.
			/// </summary>
			public sealed override void SetValue(global::dorbevo.Modelling.UseCases.Extend element, string newValue)
			{
				if ((element == null))
				{
					throw new global::System.ArgumentNullException("element");
				}
				string oldValue = this.GetValue(element);
				// An unchanged value raises no events.
				if ((oldValue != newValue))
				{
					// Changing before the write and Changed after it keep listeners' view of old
					// and new values in order.
					base.ValueChanging(element, oldValue, newValue);
					element.extensionPointPropertyStorage = newValue;
					base.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion
		#endregion
		#endregion
		#region ElementLink helper methods
		/// <summary>
		/// Helper method to get the model element links that target a given model element.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.UseCases.Extend> GetLinksToExtended(global::dorbevo.Modelling.UseCases.UseCase extendingInstance)
		{
			return DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.Extend>(extendingInstance, Extend.ExtendingDomainRoleId);
		}
		
		/// <summary>
		/// Helper method to get the model element links that target a given model element.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.UseCases.Extend> GetLinksToExtending(global::dorbevo.Modelling.UseCases.UseCase extendedInstance)
		{
			return DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.Extend>(extendedInstance, Extend.ExtendedDomainRoleId);
		}
		
		/// <summary>
		/// Helper method to get the model element links between a given source and target.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.UseCases.Extend> GetLinks(global::dorbevo.Modelling.UseCases.UseCase source, global::dorbevo.Modelling.UseCases.UseCase target)
		{
			List<Extend> linksBetween = new List<Extend>();
			// A null target throws on Equals as soon as a link exists.
			IList<Extend> allLinks = DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.Extend>(source, Extend.ExtendingDomainRoleId);
			foreach (global::dorbevo.Modelling.UseCases.Extend link in allLinks)
			{
				if (target.Equals(link.Extended))
				{
					linksBetween.Add(link);
				}
			}
			// More than one link may join the same pair.
			return linksBetween.AsReadOnly();
		}
		
		/// <summary>
		/// Helper method to get a model element link between a given source and target.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.UseCases.Extend GetLink(global::dorbevo.Modelling.UseCases.UseCase source, global::dorbevo.Modelling.UseCases.UseCase target)
		{
			// Returns the first match only, or null.
			IList<Extend> allLinks = DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.Extend>(source, Extend.ExtendingDomainRoleId);
			foreach (global::dorbevo.Modelling.UseCases.Extend link in allLinks)
			{
				if (target.Equals(link.Extended))
				{
					return link;
				}
			}
			return null;
		}
		#endregion
	}
	#endregion
}
#pragma warning restore 1591
