#pragma warning disable 1591
#pragma warning disable 1587

namespace dorbevo.Modelling.UseCases
{
	#region Extend domain class

	/// <summary>
	/// Relationship that connects a UseCase that extends the behavior of a UseCase
	/// </summary>
	[System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwnerAttribute(typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel))]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("0685b820-0a5c-4877-bae7-aa3325234471")]
	[global::Microsoft.VisualStudio.Modeling.DomainRelationshipAttribute]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.UseCases.Extend.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.UseCases.Extend.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[global::System.ComponentModel.TypeDescriptionProvider(typeof(global::dorbevo.Modelling.UseCases.AdditionalPropertiesProvider))]
	public class Extend : global::Microsoft.VisualStudio.Modeling.ElementLink, global::dorbevo.Modelling.UseCases.IExtensiblePropertiesObject
	{
		#region IExtensiblePropertiesObject implementation

		/// <summary>
		/// Holds only the values set on this link, keyed by property name; a name with no entry
		/// here falls back to a default from the stereotype defined for this class.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, object> _extensibleProperties = new global::System.Collections.Generic.Dictionary<string, object>();

		/// <summary>
		/// Returns the stored value when one exists, otherwise the caller's default; the instance
		/// argument is ignored and this link's own dictionary is used.
		/// </summary>
		object global::dorbevo.Modelling.UseCases.IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
		{
			return (this._extensibleProperties.ContainsKey(propname)) ? this._extensibleProperties[propname] : defaultvalue;
		}

		void global::dorbevo.Modelling.UseCases.IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
		{
			// Routes through the same conversion as string loading, so the stored value is
			// converted to the property's declared type.
			this.SetValueFromString(propname, value);
		}

		/// <summary>
		/// Gets the value for an extensible property.
		/// </summary>
		/// <param name="name">The name of the property</param>
		/// <returns>The value of the extensible property</returns>
		public object GetExtensiblePropertyValue(string name)
		{
			// Unlike the interface getter, this falls back to the stereotype's default, and to a
			// new plain object when no stereotype defines the name.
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
		public bool EnsureExtensiblePropertyDefined(string name, global::System.Type type, object defaultValue)
		{
			// Takes the first UseCaseModel in the store; with no model in the store the indexer
			// throws.
			global::dorbevo.Modelling.UseCases.UseCaseModel model = this.Store.ElementDirectory.FindElements<global::dorbevo.Modelling.UseCases.UseCaseModel>()[0];
			// Only a stereotype whose base type equals this exact runtime type matches, so a
			// subclass of Extend does not see stereotypes defined for Extend.
			global::dorbevo.Modelling.UseCases.StereoType stereoType = global::System.Linq.Enumerable.FirstOrDefault(model.DefinedStereoTypes, s => s.BaseModelElementType == this.GetType());
			if (stereoType == null)
			{
				stereoType = new global::dorbevo.Modelling.UseCases.StereoType { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = model };
				model.DefinedStereoTypesAsList.Add(stereoType);
			}
			global::dorbevo.Modelling.UseCases.ExtensibleProperty prop = global::System.Linq.Enumerable.FirstOrDefault(stereoType.DefinedProperties, p => p.PropertyName == name);
			// The name is compared with ordinal string equality, so names differing only in case
			// define separate properties.
			if (prop == null)
			{
				stereoType.DefinedProperties.Add(new global::dorbevo.Modelling.UseCases.ExtensibleProperty()
				{
					PropertyName = name,
					PropertyType = type,
					DefaultValueAsObject = defaultValue,
				});
				// The new definition is added to the stereotype in the model, so it is shared by
				// every link of this type.
				return true;
			}
			return false;
		}

		/// <summary>
		/// Searches every stereotype for this type and returns the first definition with this name,
		/// in model order.
		/// </summary>
		private object FindExtensiblePropertyDefaultValue(string name)
		{
			global::dorbevo.Modelling.UseCases.UseCaseModel model = this.Store.ElementDirectory.FindElements<global::dorbevo.Modelling.UseCases.UseCaseModel>()[0];
			foreach (global::dorbevo.Modelling.UseCases.StereoType stereoType in model.DefinedStereoTypes)
			{
				if (this.GetType() == stereoType.BaseModelElementType)
				{
					foreach (global::dorbevo.Modelling.UseCases.ExtensibleProperty prop in stereoType.DefinedProperties)
					{
						if (prop.PropertyName == name)
							return prop.DefaultValueAsObject;
					}
				}
			}
			// A fresh object is returned on each miss, so two misses never compare equal by
			// reference.
			return new object();
		}

		/// <summary>
		/// Lists only values stored on this link, not stereotype defaults; a null value becomes a
		/// null string.
		/// </summary>
		global::System.Collections.Generic.List<global::dorbevo.Modelling.UseCases.ExtensiblePropertyInstance> global::dorbevo.Modelling.UseCases.IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		{
			global::System.Collections.Generic.List<global::dorbevo.Modelling.UseCases.ExtensiblePropertyInstance> valueList = new global::System.Collections.Generic.List<global::dorbevo.Modelling.UseCases.ExtensiblePropertyInstance>();
			foreach (string key in this._extensibleProperties.Keys)
			{
				global::dorbevo.Modelling.UseCases.ExtensiblePropertyInstance epi = new global::dorbevo.Modelling.UseCases.ExtensiblePropertyInstance();
				epi.Name = key;
				// ToString uses the current culture, so numbers and dates round-trip only when
				// read back under the same culture.
				epi.ValueAsString = this._extensibleProperties[key] != null ? this._extensibleProperties[key].ToString() : null;
				valueList.Add(epi);
			}
			return valueList;
		}

		/// <summary>
		/// Each entry goes through SetValue, so every string is converted to the type currently
		/// defined for its name.
		/// </summary>
		void global::dorbevo.Modelling.UseCases.IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(global::System.Collections.Generic.List<global::dorbevo.Modelling.UseCases.ExtensiblePropertyInstance> list)
		{
			foreach (global::dorbevo.Modelling.UseCases.ExtensiblePropertyInstance epi in list)
			{
				((global::dorbevo.Modelling.UseCases.IExtensiblePropertiesObject)this).SetValue(this, epi.Name, epi.ValueAsString);
			}
		}

		/// <summary>
		/// Falls back to object when no stereotype defines the name, so an undefined property keeps
		/// the value as given.
		/// </summary>
		private global::System.Type FindExtensiblePropertyType(string name)
		{
			global::dorbevo.Modelling.UseCases.UseCaseModel model = this.Store.ElementDirectory.FindElements<global::dorbevo.Modelling.UseCases.UseCaseModel>()[0];
			foreach (global::dorbevo.Modelling.UseCases.StereoType stereoType in model.DefinedStereoTypes)
			{
				if (this.GetType() == stereoType.BaseModelElementType)
				{
					foreach (global::dorbevo.Modelling.UseCases.ExtensibleProperty prop in stereoType.DefinedProperties)
					{
						if (prop.PropertyName == name)
							return prop.PropertyType;
					}
				}
			}
			return typeof(object);
		}

		/// <summary>
		/// A null value is stored as null without conversion; a non-null value is converted with
		/// Convert.ChangeType, which throws when the value cannot be converted to the defined type.
		/// </summary>
		private void SetValueFromString(string propname, object value)
		{
			global::System.Type t = this.FindExtensiblePropertyType(propname);
			if (value != null)
			{
				// FindExtensiblePropertyType never returns null in the shown code, so this branch
				// always runs for non-null values.
				if (t != null)
				{
					// Conversion uses the current culture, matching the ToString in
					// GetExtensiblePropertyInstanceValues.
					this._extensibleProperties[propname] = global::System.Convert.ChangeType(value, t);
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
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x685b820, 0xa5c, 0x4877, 0xba, 0xe7, 0xaa, 0x33, 0x25, 0x23, 0x44, 0x71);
		
		/// <summary>
		/// Domain role Id for Extending.
		/// </summary>
		public static readonly global::System.Guid ExtendingDomainRoleId = new global::System.Guid(0xc5858be0, 0xf59b, 0x47ed, 0x96, 0xcb, 0x80, 0xe8, 0xb2, 0x5d, 0x4a, 0x4b);

		/// <summary>
		/// Domain role Id for Extended.
		/// </summary>
		public static readonly global::System.Guid ExtendedDomainRoleId = new global::System.Guid(0xd213d526, 0xd970, 0x45fa, 0x8f, 0xa7, 0xc6, 0xb0, 0xc9, 0x63, 0x48, 0x16);

		/// <summary>
		/// Domain Property Id for ExtensionPoint.
		/// </summary>
		public static readonly global::System.Guid ExtensionPointDomainPropertyId = new global::System.Guid(0xdb8d1348, 0xa808, 0x46c3, 0xae, 0x27, 0x8a, 0x12, 0x5b, 0xdb, 0xab, 0x00);
		
		
		/// <summary>
		/// Domain Extend instance corresponding to a source and target Domain.
		/// </summary>
		/// <param name = "source">Domain Role source in the relationship.</param>
		/// <param name = "target">Domain Role target in the relationship.</param>
		public Extend(global::dorbevo.Modelling.UseCases.UseCase source, global::dorbevo.Modelling.UseCases.UseCase target)
			: this(source != null ? source.Partition : null, new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.UseCases.Extend.ExtendingDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.UseCases.Extend.ExtendedDomainRoleId, target))
		{
		}

		/// <summary>
		/// Constructor which supplies a store and an array of role assignments.
		/// </summary>
		/// <param name = "store">Store where new element is to be created</param>
		/// <param name = "roleAssignments">List of domain roles to play, must include the mandatory roles. Any properties in <paramref>roleAssignments</paramref> will be set by this constructor.</param>
		public Extend(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(store, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// Constructor which supplies a store, an array of role assignments and an array of properties.
		/// </summary>
		/// <param name = "store">Store where new element is to be created.</param>
		/// <param name = "roleAssignments">List of domain roles to play, must include the mandatory roles. Any properties in <paramref>roleAssignments</paramref> will be set by this constructor.</param>
		/// <param name = "propertyAssignments">Property assignments. Any role players in <paramref>propertyAssignments</paramref> will be set by this constructor.</param>
		public Extend(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: 
				this(store != null ? store.DefaultPartitionForClass(global::dorbevo.Modelling.UseCases.Extend.DomainClassId) : null, roleAssignments, propertyAssignments)
		{
		}
		
		/// <summary>
		/// Constructor which supplies a partition and an array of role assignments.
		/// </summary>
		/// <param name = "partition">Partition where new element is to be created</param>
		/// <param name = "roleAssignments">List of domain roles to play, must include the mandatory roles. Any properties in <paramref>roleAssignments</paramref> will be set by this constructor.</param>
		public Extend(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// Constructor which supplies a partition, an array of role assignments and an array of properties.
		/// </summary>
		/// <param name = "partition">partition where new element is to be created.</param>
		/// <param name = "roleAssignments">List of domain roles to play, must include the mandatory roles. Any properties in <paramref>roleAssignments</paramref> will be set by this constructor.</param>
		/// <param name = "propertyAssignments">Property assignments. Any role players in <paramref>propertyAssignments</paramref> will be set by this constructor.</param>
		public Extend(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
		#region Domain Roles
		
		#region Extending domain role
		
		/// <summary>
		/// Gets or sets the linked element playing the 'Extending' domain role.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName = "Extended", PropertyDisplayNameKey = "dorbevo.Modelling.UseCases.Extend/Extending.PropertyDisplayName", PropagatesCopy = global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.UseCases.Extend/Extending.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.UseCases.Extend/Extending.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("c5858be0-f59b-47ed-96cb-80e8b25d4a4b")]
		public virtual global::dorbevo.Modelling.UseCases.UseCase Extending
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the source end of the link; null if that role is not set.
				return (global::dorbevo.Modelling.UseCases.UseCase)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.UseCases.Extend.ExtendingDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.UseCases.Extend.ExtendingDomainRoleId, value);
			}
		}

		/// <summary>
		/// Helper method to get modeled elements that play the associated role in this relationship.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCase> GetExtending(global::dorbevo.Modelling.UseCases.UseCase element)
		{
			// Queries with the Extended role id, so for a given use case this returns the use
			// cases at the opposite, Extending end of its links.
			return global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCase>, global::dorbevo.Modelling.UseCases.UseCase>(element, global::dorbevo.Modelling.UseCases.Extend.ExtendedDomainRoleId);
		}
		#endregion
		
		#region Extended domain role
		
		/// <summary>
		/// Gets or sets the linked element playing the 'Extended' domain role.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName = "Extending", PropertyDisplayNameKey = "dorbevo.Modelling.UseCases.Extend/Extended.PropertyDisplayName", PropagatesCopy = global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.UseCases.Extend/Extended.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.UseCases.Extend/Extended.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("d213d526-d970-45fa-8fa7-c6b0c9634816")]
		public virtual global::dorbevo.Modelling.UseCases.UseCase Extended
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return (global::dorbevo.Modelling.UseCases.UseCase)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.UseCases.Extend.ExtendedDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.UseCases.Extend.ExtendedDomainRoleId, value);
			}
		}

		/// <summary>
		/// Helper method to get modeled elements that play the associated role in this relationship.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCase> GetExtended(global::dorbevo.Modelling.UseCases.UseCase element)
		{
			// Queries with the Extending role id, so for a given use case this returns the use
			// cases it extends.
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
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.UseCases.Extend/ExtensionPoint.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.UseCases.Extend/ExtensionPoint.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("db8d1348-a808-46c3-ae27-8a125bdbab00")]
		[global::System.ComponentModel.DefaultValue("")]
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
				// Goes through the handler so the store sees the change, with its change
				// notifications.
				global::dorbevo.Modelling.UseCases.Extend.ExtensionPointPropertyHandler.Instance.SetValue(this, value);
			}
		}

		#region ExtensionPointPropertyHandler

		/// <summary>
		/// Property Handler for ExtensionPoint.
		/// </summary>
		internal sealed class ExtensionPointPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dorbevo.Modelling.UseCases.Extend, string>
		{
			public static readonly global::dorbevo.Modelling.UseCases.Extend.ExtensionPointPropertyHandler Instance = new global::dorbevo.Modelling.UseCases.Extend.ExtensionPointPropertyHandler();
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
				// Ordinal string inequality; setting the same text again raises no change events.
				if ((oldValue != newValue))
				{
					// ValueChanging must come before the field write and ValueChanged after it, so
					// listeners see the old value first and the new one afterwards.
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
			// Returns the links where this use case is the extending source.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.Extend>(extendingInstance, Extend.ExtendingDomainRoleId);
		}
		
		/// <summary>
		/// Helper method to get the model element links that target a given model element.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.UseCases.Extend> GetLinksToExtending(global::dorbevo.Modelling.UseCases.UseCase extendedInstance)
		{
			// Returns the links where this use case is the extended target.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.Extend>(extendedInstance, Extend.ExtendedDomainRoleId);
		}
		
		/// <summary>
		/// Helper method to get the model element links between a given source and target.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.UseCases.Extend> GetLinks(global::dorbevo.Modelling.UseCases.UseCase source, global::dorbevo.Modelling.UseCases.UseCase target)
		{
			global::System.Collections.Generic.List<global::dorbevo.Modelling.UseCases.Extend> linksBetween = new global::System.Collections.Generic.List<global::dorbevo.Modelling.UseCases.Extend>();
			// Enumerates only links leaving the source; a null target throws on Equals when any
			// link exists.
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.UseCases.Extend> allLinks = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.Extend>(source, Extend.ExtendingDomainRoleId);
			foreach (global::dorbevo.Modelling.UseCases.Extend link in allLinks)
			{
				if (target.Equals(link.Extended))
				{
					linksBetween.Add(link);
				}
			}
			// Several links may join the same pair, since both roles allow many.
			return linksBetween.AsReadOnly();
		}
		
		/// <summary>
		/// Helper method to get a model element link between a given source and target.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.UseCases.Extend GetLink(global::dorbevo.Modelling.UseCases.UseCase source, global::dorbevo.Modelling.UseCases.UseCase target)
		{
			// Returns the first matching link in store order, or null when none exists.
			global::System.Collections.Generic.IList<global::dorbevo.Modelling.UseCases.Extend> allLinks = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.Extend>(source, Extend.ExtendingDomainRoleId);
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
