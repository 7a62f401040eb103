using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.UseCases
{
	#region Relationships
	#region Include
	[global::Microsoft.VisualStudio.Modeling.DomainRelationship()]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("03f795bc-bb7a-4b7d-9127-430bcfb72937")]
	[global::System.ComponentModel.TypeDescriptionProvider(typeof(global::dorbevo.Modelling.UseCases.AdditionalPropertiesProvider))]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.UseCases.Include.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.UseCases.Include.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(UseCasesDomainModel))]
	[CLSCompliant(true)]
	public class Include : global::Microsoft.VisualStudio.Modeling.ElementLink, global::dorbevo.Modelling.UseCases.IExtensiblePropertiesObject
	{
		#region Constructor, domain class and domain relationship Ids
		
		/// <summary>
		/// Relationship Include.DomainClassId, internal, do not use
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x03f795bc, 0xbb7a, 0x4b7d, 0x91, 0x27, 0x43, 0x0b, 0xcf, 0xb7, 0x29, 0x37);
		#endregion //Constructor, domain class and domain relationship Ids
		
		#region IExtensiblePropertiesObject Members
		
		object global::dorbevo.Modelling.UseCases.IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
		{
			// This path returns the caller's defaultvalue rather than the stereotype default,
			// unlike GetExtensiblePropertyValue.
			if (_extensibleProperties.ContainsKey(propname))
			{
				return _extensibleProperties[propname];
			}
			else
			{
				return defaultvalue;
			}
		}
		
		void global::dorbevo.Modelling.UseCases.IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
		{
			// Every value goes through the stereotype's declared type, so a string "3" becomes an
			// int 3 if the property is defined as int.
			SetValueFromString(propname, value);
		}
		
		#region ExtensiblePropertyDefinition 
		
		/// <summary>
		/// Gets a value for an ExtensibleProperty
		/// </summary>
		/// <param name="name">The name of the ExtensibleProperty</param>
		/// <returns>The value of the property</returns>
		public object GetExtensiblePropertyValue(string name)
		{
			// A stored value takes priority, even a stored null. The stereotype default is used
			// only when no entry was ever set for this name.
			if (_extensibleProperties.ContainsKey(name))
			{
				return _extensibleProperties[name];
			}
			else
			{
				return FindExtensiblePropertyDefaultValue(name);
			}
		}
		
		/// <summary>
		/// Adds an ExtensibleProperty if not exist. Returns true if the property was added, returns false if the property already exists
		/// </summary>
		/// <param name="name">the name of the property to add</param>
		/// <param name="type">the type of the property</param>
		/// <param name="defaultValue">the default value of the property</param>
		/// <returns></returns>
		public bool EnsureExtensiblePropertyDefined(string name, Type type, object defaultValue)
		{
			// Throws unless the store holds at least one UseCaseModel; only the first one found is
			// used for the stereotype lookup.
			UseCaseModel model = (UseCaseModel)base.Store.ElementDirectory.FindElements<UseCaseModel>()[0];
			// A stereotype whose BaseModelElementType is exactly this runtime type is used, and
			// added to the model when there is none.
			// Matching is by exact type, so a subclass of Include does not match a stereotype
			// defined for Include.
			StereoType baseType = model.DefinedStereoTypes.FirstOrDefault(s => s.BaseModelElementType == this.GetType());
			if (baseType == null)
			{
				baseType = new StereoType { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = model };
				model.DefinedStereoTypesAsList.Add(baseType);
			}
			ExtensibleProperty prop = baseType.DefinedProperties.FirstOrDefault(p => p.PropertyName == name);
			// Names are compared case-sensitively, so "Cost" and "cost" count as two separate
			// properties.
			if (prop == null)
			{
				// This changes the model-wide stereotype definition, so every Include link sees
				// the new property, not just this one. No value is stored on this link; reads fall
				// back to defaultValue until a value is set.
				baseType.DefinedProperties.Add(new ExtensibleProperty()
				{
					PropertyName = name,
					PropertyType = type,
					DefaultValueAsObject = defaultValue
				});
				return true;
			}
			
			return false;
		}
		
		/// <summary>
		/// Finds the default value for an extensible property
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		private object FindExtensiblePropertyDefaultValue(string name)
		{
			// Needs at least one UseCaseModel in the store, the same as
			// EnsureExtensiblePropertyDefined.
			var model = (UseCaseModel)base.Store.ElementDirectory.FindElements<UseCaseModel>()[0];
			foreach (var baseType in model.DefinedStereoTypes)
			{
				// Only stereotypes bound to exactly this runtime type are searched. The first
				// property with a matching name wins.
				if (this.GetType() == baseType.BaseModelElementType)
				{
					foreach (ExtensibleProperty p in baseType.DefinedProperties)
					{
						if (p.PropertyName == name)
						{
							return p.DefaultValueAsObject;
						}
					}
				}
			}
			// A name with no definition yields a new plain object on every call, so two reads of
			// the same undefined name never compare equal by reference.
			return new object();
		}
		
		#endregion //ExtensiblePropertyDefinition 
		
		#region Load and Save
		
		List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		{
			List<ExtensiblePropertyInstance> list = new List<ExtensiblePropertyInstance>();
			// Only values that were explicitly set are written out. Properties still at their
			// stereotype default are not saved and are resolved again on load.
			foreach (var name in _extensibleProperties.Keys)
			{
				var instance = new ExtensiblePropertyInstance();
				instance.Name = name;
				// Values are saved as text. For example, a double 1.5 is saved through ToString
				// and converted back with Convert.ChangeType on load. Both steps use the current
				// culture, so saving and loading should happen under the same culture. A null
				// value stays null rather than becoming an empty string.
				instance.ValueAsString = _extensibleProperties[name] != null ? _extensibleProperties[name].ToString() : null;
				list.Add(instance);
			}
			return list;
		}
		
		void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(List<ExtensiblePropertyInstance> list)
		{
			// Each saved string is converted with the property type currently defined by the
			// stereotype. A value that no longer parses as that type throws here and stops the
			// rest of the list.
			foreach (var propval in list)
			{
				((global::dorbevo.Modelling.UseCases.IExtensiblePropertiesObject)this).SetValue(this, propval.Name, propval.ValueAsString);
			}
		}
		
		/// <summary>
		/// Find the type of the ExtensibleProperty by looking in the DefinedStereoTypes
		/// </summary>
		/// <param name="name">name of property</param>
		/// <returns>Type of property, default = object</returns>
		private Type FindExtensiblePropertyType(string name)
		{
			var model = (UseCaseModel)base.Store.ElementDirectory.FindElements<UseCaseModel>()[0];
			foreach (var baseType in model.DefinedStereoTypes)
			{
				if (this.GetType() == baseType.BaseModelElementType)
				{
					foreach (ExtensibleProperty p in baseType.DefinedProperties)
					{
						if (p.PropertyName == name)
						{
							return p.PropertyType;
						}
					}
				}
			}
			return typeof(object);
		}
		
		private void SetValueFromString(string propname, object value)
		{
			// An undefined name resolves to object, and ChangeType to object keeps the value
			// unchanged, so unknown properties are still stored as given.
			var desiredType = FindExtensiblePropertyType(propname);
			if (value != null)
			{
				// If a definition has a null PropertyType, a non-null value is skipped and any
				// earlier value for that name stays in place.
				if (desiredType != null)
				{
					// Throws FormatException or InvalidCastException when the value cannot be
					// converted, for example "abc" for an int property. In that case the
					// dictionary is left as it was.
					_extensibleProperties[propname] = Convert.ChangeType(value, desiredType);
				}
			}
			else
			{
				// Null is stored as an explicit entry, so later reads return null instead of the
				// default.
				_extensibleProperties[propname] = null;
			}
		}
		#endregion //Load and Save
		
		/// <summary>
		/// Dictionary that stores extensible properties
		/// </summary>
		Dictionary<string, object> _extensibleProperties = new Dictionary<string, object>();
		#endregion //IExtensiblePropertiesObject Members
		
		#region General Constructors
		/// <summary>
		/// Creates a new Include automatically placing link in the root of the same partition as the source
		/// </summary>
		/// <param name="source">The source role</param>
		/// <param name="target">The target role</param>
		public Include(global::dorbevo.Modelling.UseCases.UseCase source, global::dorbevo.Modelling.UseCases.UseCase target)
		: 
				base((source != null) ? source.Partition : null, new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] { new global::Microsoft.VisualStudio.Modeling.RoleAssignment(IncludingDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(IncludedDomainRoleId, target) }, null)
		{
		}
		
		/// <summary>
		/// Creates a new Include automatically placing link in the root of the same partition as the source
		/// </summary>
		/// <param name="store">The context store</param>
		/// <param name="roleAssignments">Other role assignments to use during initialization</param>
		public Include(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
		: 
				base((store != null) ? store.DefaultPartitionForClass(DomainClassId) : null, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// Creates a new Include automatically placing link in the root of the same partition as the source
		/// </summary>
		/// <param name="store">The context store</param>
		/// <param name="roleAssignments">Other role assignments to use during initialization</param>
		/// <param name="propertyAssignments">Initial values to use during initiailzation</param>
		public Include(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
		: 
				base((store != null) ? store.DefaultPartitionForClass(DomainClassId) : null, roleAssignments, propertyAssignments)
		{
		}
		
		/// <summary>
		/// Creates a new Include automatically placing link in the partition provided
		/// </summary>
		/// <param name="partition">the partition to place the link</param>
		/// <param name="roleAssignments">Other role assignments to use during initialization</param>
		public Include(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
		: 
				base(partition, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// Creates a new Include explicitly creating an element in the partition provided.
		/// This is used for cloning and deserialization.
		/// </summary>
		/// <param name="partition">the partition to place the link</param>
		/// <param name="roleAssignments">Role assignments</param>
		/// <param name="propertyAssignments">Optional properties to be set</param>
		/// <remarks>For internal use only - do not use.</remarks>
		public Include(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
		: 
				base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion //General Constructors
		
		#region Role Properties
		
		#region IncludingDomainRole
		/// <summary>
		/// DomainRoleId for the Including role
		/// </summary>
		public static readonly global::System.Guid IncludingDomainRoleId = new global::System.Guid(0xada9932b, 0x1084, 0x40fd, 0x83, 0xe6, 0x39, 0xb5, 0xbc, 0x5e, 0x40, 0x32);
		
		/// <summary>
		/// .NET name for the Including role
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName = @"Included", PropertyDisplayNameKey = @"dorbevo.Modelling.UseCases.Include/Including.PropertyDisplayName", PropagatesCopy = global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("ada9932b-1084-40fd-83e6-39b5bc5e4032")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.UseCases.Include/Including.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.UseCases.Include/Including.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.UseCases.UseCase Including
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Gives null while the Including role has no player, for example during
				// construction.
				return ((global::dorbevo.Modelling.UseCases.UseCase)(DomainRoleInfo.GetRolePlayer(this, IncludingDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// The link is re-pointed in place; the store carries out the role change and its
				// rules.
				DomainRoleInfo.SetRolePlayer(this, IncludingDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Gets the collection of Include links for which the target is related via a specific role
		/// </summary>
		/// <param name="element">The target of the specified role</param>
		/// <returns>Collection of links</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCase> GetIncluding(global::dorbevo.Modelling.UseCases.UseCase element)
		{
			// The UseCases that include element are found through the links where element plays
			// the Included role. That is why this uses IncludedDomainRoleId and not
			// IncludingDomainRoleId.
			return global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<dorbevo.Modelling.UseCases.UseCase>, dorbevo.Modelling.UseCases.UseCase>(element, IncludedDomainRoleId);
		}
		#endregion //IncludingDomainRole
		
		#region IncludedDomainRole
		/// <summary>
		/// DomainRoleId for the Included role
		/// </summary>
		public static readonly global::System.Guid IncludedDomainRoleId = new global::System.Guid(0x80b048f1, 0x2e9d, 0x48fe, 0xba, 0xdf, 0x7d, 0x2a, 0xf1, 0xd3, 0xab, 0x46);
		
		/// <summary>
		/// .NET name for the Included role
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName = @"Including", PropertyDisplayNameKey = @"dorbevo.Modelling.UseCases.Include/Included.PropertyDisplayName", PropagatesCopy = global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("80b048f1-2e9d-48fe-badf-7d2af1d3ab46")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.UseCases.Include/Included.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.UseCases.Include/Included.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.UseCases.UseCase Included
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Gives null while the Included role has no player.
				return ((global::dorbevo.Modelling.UseCases.UseCase)(DomainRoleInfo.GetRolePlayer(this, IncludedDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// The link is re-pointed to a different included use case without creating a new
				// link.
				DomainRoleInfo.SetRolePlayer(this, IncludedDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Gets the collection of Include links for which the target is related via a specific role
		/// </summary>
		/// <param name="element">The target of the specified role</param>
		/// <returns>Collection of links</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCase> GetIncluded(global::dorbevo.Modelling.UseCases.UseCase element)
		{
			// The mirror of GetIncluding: the use cases included by element are reached through
			// links where element plays the Including role.
			return global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<dorbevo.Modelling.UseCases.UseCase>, dorbevo.Modelling.UseCases.UseCase>(element, IncludingDomainRoleId);
		}
		#endregion //IncludedDomainRole
		
		/// <summary>
		/// Gets the collection of links to the "Included" role for which the target role is this instance.
		/// </summary>
		/// <param name="includingInstance">The target role in the relationship</param>
		/// <returns>Collection of links</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.UseCases.Include> GetLinksToIncluded(global::dorbevo.Modelling.UseCases.UseCase includingInstance)
		{
			// Returns the links whose Including end is includingInstance, one for each use case it
			// includes.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.Include>(includingInstance, IncludingDomainRoleId);
		}
		
		/// <summary>
		/// Gets the collection of links to the "Including" role for which the target role is this instance.
		/// </summary>
		/// <param name="includedInstance">The target role in the relationship</param>
		/// <returns>Collection of links</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.UseCases.Include> GetLinksToIncluding(global::dorbevo.Modelling.UseCases.UseCase includedInstance)
		{
			// Returns the links whose Included end is includedInstance, one for each use case that
			// includes it.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.Include>(includedInstance, IncludedDomainRoleId);
		}
		
		/// <summary>
		/// Gets a collection of relationship instances that target a specified instance.
		/// </summary>
		/// <param name="source">The source role instance to find the target role instances for</param>
		/// <param name="target">The target role instance to find the source role instances for</param>
		/// <returns>Collection of links</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.UseCases.Include> GetLinks(global::dorbevo.Modelling.UseCases.UseCase source, global::dorbevo.Modelling.UseCases.UseCase target)
		{
			List<Include> links = new List<Include>();
			// Both roles are ZeroMany, so the same pair can be linked more than once. Every match
			// is collected.
			foreach (Include link in DomainRoleInfo.GetElementLinks<Include>(source, IncludingDomainRoleId))
			{
				// target must not be null, because Equals is called on it. A null source is
				// handled by GetElementLinks.
				if (target.Equals(link.Included))
				{
					links.Add(link);
				}
			}
			return links.AsReadOnly();
		}
		
		/// <summary>
		/// Gets a specific links in the relationship instance that target a specified instance.
		/// </summary>
		/// <param name="source">The source role instance to find the target role instances for</param>
		/// <param name="target">The target role instance to find the source role instances for</param>
		/// <returns>Collection of links</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::dorbevo.Modelling.UseCases.Include GetLink(global::dorbevo.Modelling.UseCases.UseCase source, global::dorbevo.Modelling.UseCases.UseCase target)
		{
			// Returns the first matching link in store order. Any further duplicates between the
			// same pair are ignored.
			IList<Include> links = DomainRoleInfo.GetElementLinks<Include>(source, IncludingDomainRoleId);
			foreach (Include link in links)
			{
				if (target.Equals(link.Included))
				{
					return link;
				}
			}
			// Null means no Include link from source to target exists. A link in the opposite
			// direction does not count.
			return null;
		}
		#endregion //Role Properties
	}
	#endregion //Include
	
	#endregion //Relationships
}
