namespace dorbevo.Modelling.Components
{
	using System;
	using System.ComponentModel;
	using System.Linq;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using System.Diagnostics;
	using System.Collections.Generic;

	// Implements IExtensiblePropertiesObject

	/// <summary>
	/// DomainRelationship Connection
	/// </summary>
	[DomainObjectId("d1123758-e6a9-4595-91b0-321485cb7739")]
	[TypeDescriptionProvider(typeof(global::dorbevo.Modelling.Components.AdditionalPropertiesProvider))]
	[DescriptionResource("dorbevo.Modelling.Components.Connection.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel))]
	[DisplayNameResource("dorbevo.Modelling.Components.Connection.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	[DomainRelationship]
	public class Connection : ElementLink, IExtensiblePropertiesObject
	{
		#region Constructor, domain properties

		#region Domain Property Id declarations
		/// <summary>
		/// Domain class Id for the "Connection" ElementLink.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0xd1123758, 0xe6a9, 0x4595, 0x91, 0xb0, 0x32, 0x14, 0x85, 0xcb, 0x77, 0x39);
		
		/// <summary>
		/// DomainRole 'Source' (ID: 6400579d-3998-4f75-b0a2-6d3f2b4fb45b) in the relationship 'Connection'
		/// </summary>
		public static readonly System.Guid SourceDomainRoleId = new System.Guid(0x6400579d, 0x3998, 0x4f75, 0xb0, 0xa2, 0x6d, 0x3f, 0x2b, 0x4f, 0xb4, 0x5b);
		
		/// <summary>
		/// DomainRole 'Target' (ID: 28b27089-7827-469b-9ce2-d5dea91a56ba) in the relationship 'Connection'
		/// </summary>
		public static readonly System.Guid TargetDomainRoleId = new System.Guid(0x28b27089, 0x7827, 0x469b, 0x9c, 0xe2, 0xd5, 0xde, 0xa9, 0x1a, 0x56, 0xba);

		/// <summary>
		/// DomainProperty 'SourceRoleName' (ID: a55d29d4-4020-420d-94b2-570f247ead1e) in the relationship 'Connection'
		/// </summary>
		public static readonly System.Guid SourceRoleNameDomainPropertyId = new System.Guid(0xa55d29d4, 0x4020, 0x420d, 0x94, 0xb2, 0x57, 0x0f, 0x24, 0x7e, 0xad, 0x1e);

		/// <summary>
		/// DomainProperty 'TargetRoleName' (ID: dd98beca-0fa1-49ea-8ac4-d4196bf02abc) in the relationship 'Connection'
		/// </summary>
		public static readonly System.Guid TargetRoleNameDomainPropertyId = new System.Guid(0xdd98beca, 0x0fa1, 0x49ea, 0x8a, 0xc4, 0xd4, 0x19, 0x6b, 0xf0, 0x2a, 0xbc);
		#endregion

		#region Constructors
		/// <summary>
		/// Creates a Connection link between the given source and target ports.
		/// </summary>
		public Connection(ComponentPort source, ComponentPort target)
			: base(source == null ? null : source.Partition,
				new RoleAssignment[] { new RoleAssignment(SourceDomainRoleId, source), new RoleAssignment(TargetDomainRoleId, target) },
				null)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public Connection(Store store, params RoleAssignment[] roleAssignments)
			: this(store == null ? null : store.DefaultPartitionForClass(DomainClassId), roleAssignments, null)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public Connection(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: this(store == null ? null : store.DefaultPartitionForClass(DomainClassId), roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public Connection(Partition partition, params RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public Connection(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion

		#region Domain Role 'Source' (Source) Get/Set methods
		/// <summary>
		/// Gets the source.
		/// </summary>
		/// <value>The source.</value>
		[DisplayNameResource("dorbevo.Modelling.Components.Connection/Source.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Source, PropertyName = "Targets", PropertyDisplayNameKey = "dorbevo.Modelling.Components.Connection/Source.PropertyDisplayName", PropagatesCopy = PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = Multiplicity.ZeroMany)]
		[DomainObjectId("6400579d-3998-4f75-b0a2-6d3f2b4fb45b")]
		[DescriptionResource("dorbevo.Modelling.Components.Connection/Source.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		public virtual ComponentPort Source
		{
			[DebuggerStepThrough]
			get
			{
				// This reads the current player of the Source role from the store. The cast holds
				// because the role is declared on ComponentPort.
				return (ComponentPort)DomainRoleInfo.GetRolePlayer(this, SourceDomainRoleId);
			}
			[DebuggerStepThrough]
			set 
			{
				// Assigning a new player moves this link to another port instead of creating a new
				// link.
				DomainRoleInfo.SetRolePlayer(this, SourceDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Gets the collection of 'Targets' for the specified ComponentPort instance.
		/// </summary>
		/// <value>Collection of 'Targets' for the specified ComponentPort instance.</value>
		[DebuggerStepThrough]
		public static LinkedElementCollection<ComponentPort> GetTargets(ComponentPort element)
		{
			// The element plays the Source role here, so the collection holds the ports at the
			// other ends, which are its targets.
			return GetRoleCollection<LinkedElementCollection<ComponentPort>, ComponentPort>(element, SourceDomainRoleId);
		}
		#endregion

		#region Domain Role 'Target' (Target) Get/Set methods
		/// <summary>
		/// Gets the target.
		/// </summary>
		/// <value>The target.</value>
		[DomainObjectId("28b27089-7827-469b-9ce2-d5dea91a56ba")]
		[DisplayNameResource("dorbevo.Modelling.Components.Connection/Target.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.Components.Connection/Target.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Target, PropertyName = "Sources", PropertyDisplayNameKey = "dorbevo.Modelling.Components.Connection/Target.PropertyDisplayName", PropagatesCopy = PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = Multiplicity.ZeroMany)]
		public virtual ComponentPort Target
		{
			[DebuggerStepThrough]
			get
			{
				// This reads the current player of the Target role from the store.
				return (ComponentPort)DomainRoleInfo.GetRolePlayer(this, TargetDomainRoleId);
			}
			[DebuggerStepThrough]
			set 
			{
				// Assigning here re-targets this existing link.
				DomainRoleInfo.SetRolePlayer(this, TargetDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Gets the collection of 'Sources' for the specified ComponentPort instance.
		/// </summary>
		/// <value>Collection of 'Sources' for the specified ComponentPort instance.</value>
		[DebuggerStepThrough]
		public static LinkedElementCollection<ComponentPort> GetSources(ComponentPort element)
		{
			// The element plays the Target role, so the collection holds its sources.
			return GetRoleCollection<LinkedElementCollection<ComponentPort>, ComponentPort>(element, TargetDomainRoleId);
		}
		#endregion

		/// <summary>
		/// This starts empty to match the DefaultValue("") attribute, so a new link shows no role
		/// name and the property grid treats it as default.
		/// </summary>
		private string sourceRoleNamePropertyStorage = string.Empty;
		#region SourceRoleName domain property pseudo-accessors

		/// <summary>
		/// Gets or sets the value of the "SourceRoleName" domain property.
		/// </summary>
		[DisplayNameResource("dorbevo.Modelling.Components.Connection/SourceRoleName.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DomainObjectId("a55d29d4-4020-420d-94b2-570f247ead1e")]
		[DescriptionResource("dorbevo.Modelling.Components.Connection/SourceRoleName.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DefaultValue("")]
		public string SourceRoleName
		{
			[DebuggerStepThrough]
			get
			{
				return this.sourceRoleNamePropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				// The setter goes through the handler so that change events fire. The getter reads
				// the field directly, because reads need no notification.
				SourceRoleNamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion

		/// <summary>
		/// This starts empty, matching its DefaultValue("").
		/// </summary>
		private string targetRoleNamePropertyStorage = string.Empty;
		#region TargetRoleName domain property pseudo-accessors

		/// <summary>
		/// Gets or sets the value of the "TargetRoleName" domain property.
		/// </summary>
		[DomainObjectId("dd98beca-0fa1-49ea-8ac4-d4196bf02abc")]
		[DisplayNameResource("dorbevo.Modelling.Components.Connection/TargetRoleName.DisplayName", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.Components.Connection/TargetRoleName.Description", typeof(global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
		[DefaultValue("")]
		public string TargetRoleName
		{
			[DebuggerStepThrough]
			get
			{
				return this.targetRoleNamePropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				// Writing targetRoleNamePropertyStorage directly would bypass the change events
				// raised by the handler.
				TargetRoleNamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion

		/// <summary>
		/// Gets a read-only collection of all Connection links for which the specified
		/// ComponentPort instance plays the role of 'Source'.
		/// </summary>
		/// <param name="sourceInstance">A ComponentPort instance that plays the role of 'Source'.</param>
		/// <returns>A read-only collection of all Connection links for which the specified
		/// ComponentPort instance plays the role of 'Source'.</returns>
		[DebuggerStepThrough]
		public static System.Collections.ObjectModel.ReadOnlyCollection<Connection> GetLinksToTargets(ComponentPort sourceInstance)
		{
			// The element is looked up in the Source role, so this returns the links leaving it.
			return DomainRoleInfo.GetElementLinks<Connection>(sourceInstance, SourceDomainRoleId);
		}

		/// <summary>
		/// Gets a read-only collection of all Connection links for which the specified
		/// ComponentPort instance plays the role of 'Target'.
		/// </summary>
		/// <param name="targetInstance">A ComponentPort instance that plays the role of 'Target'.</param>
		/// <returns>A read-only collection of all Connection links for which the specified
		/// ComponentPort instance plays the role of 'Target'.</returns>
		[DebuggerStepThrough]
		public static System.Collections.ObjectModel.ReadOnlyCollection<Connection> GetLinksToSources(ComponentPort targetInstance)
		{
			// The element is looked up in the Target role, so this returns the links arriving at
			// it.
			return DomainRoleInfo.GetElementLinks<Connection>(targetInstance, TargetDomainRoleId);
		}

		/// <summary>
		/// Gets a read-only collection of all Connection links for which the specified
		/// ComponentPort instance plays the role of 'Source' and for which the other
		/// ComponentPort instance is the 'Target'.
		/// </summary>
		/// <param name="source">A ComponentPort instance that plays the role of 'Source'.</param>
		/// <param name="target">A ComponentPort instance that plays the role of 'Target'.</param>
		/// <returns>A read-only collection of Connection links.</returns>
		[DebuggerStepThrough]
		public static System.Collections.ObjectModel.ReadOnlyCollection<Connection> GetLinks(ComponentPort source, ComponentPort target)
		{
			List<Connection> linksFound = new List<Connection>();
			// Only the links where source plays the Source role are scanned. The target must not
			// be null, because Equals is called on it.
			System.Collections.Generic.IList<Connection> links = DomainRoleInfo.GetElementLinks<Connection>(source, SourceDomainRoleId);
			foreach (Connection candidateLink in links)
			{
				// Ordered role instances; compare to positive role
				if (target.Equals(candidateLink.Target))
				{
					linksFound.Add(candidateLink);
				}
			}
			return linksFound.AsReadOnly();
		}

		/// <summary>
		/// Gets the Connection link for which the specified
		/// ComponentPort instance is the 'Source' and for which the other
		/// ComponentPort instance is the 'Target'.
		/// </summary>
		/// <param name="source">A ComponentPort instance that plays the role of 'Source'.</param>
		/// <param name="target">A ComponentPort instance that plays the role of 'Target'.</param>
		/// <returns>A Connection link.</returns>
		[DebuggerStepThrough]
		public static Connection GetLink(ComponentPort source, ComponentPort target)
		{
			// Returns the first matching link only. Both roles allow many links, so the same pair
			// of ports can be joined more than once; use GetLinks to get all of them.
			System.Collections.Generic.IList<Connection> links = DomainRoleInfo.GetElementLinks<Connection>(source, SourceDomainRoleId);
			foreach (Connection candidateLink in links)
			{
				// Ordered role instances; compare to positive role
				if (target.Equals(candidateLink.Target))
				{
					return candidateLink;
				}
			}
			// Null means no link runs from source to target. A link in the opposite direction does
			// not count.
			return null;
		}

		#region IExtensiblePropertiesObject implementation
		/// <summary>
		/// Keys are property names, compared case-sensitively. An entry exists only after a value
		/// has been set, and the stored values are already converted to the declared type.
		/// </summary>
		private Dictionary<string, object> _extensibleProperties = new Dictionary<string,object>(); 

		/// <summary>
		/// The instance argument is ignored. An unset property returns the caller's default,
		/// whereas GetExtensiblePropertyValue falls back to the stereotype default.
		/// </summary>
		object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
		{
			if (!_extensibleProperties.ContainsKey(propname))
				return defaultvalue;

			return _extensibleProperties[propname];
		}

		void IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
		{
			// Values set through the property grid take the same conversion path as restored text.
			SetValueFromString(propname, value);
		}

		/// <summary>
		/// Gets extensible property value for the element
		/// </summary>
		/// <param name="name">Property name</param>
		/// <returns>Object value</returns>
		public object GetExtensiblePropertyValue(string name)
		{
			// An unset property reads its default from the stereotype definition each time, so it
			// reflects the current definition.
			if (!_extensibleProperties.ContainsKey(name))
				return FindExtensiblePropertyDefaultValue(name);

			return _extensibleProperties[name];
		}

		/// <summary>
		/// Ensures that the extensible property is defined in the stereotype of this element type.
		/// </summary>
		/// <param name="name">Property name</param>
		/// <param name="type">Property type</param>
		/// <param name="defaultValue">Default value</param>
		/// <returns>True if property is added; false if an extensible property with the same name already exists.</returns>
		public bool EnsureExtensiblePropertyDefined(string name, Type type, object defaultValue)
		{
			// Only the first ComponentModel in the store is searched here, and the stereotype is
			// chosen by exact runtime type.
			ComponentModel m = Store.ElementDirectory.FindElements<ComponentModel>()[0];
			StereoType s = m.DefinedStereoTypes.FirstOrDefault<StereoType>(x => x.BaseModelElementType == this.GetType());
			if (s == null)
			{
				s = new StereoType { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = m };
				m.DefinedStereoTypesAsList.Add(s);
			}

			ExtensibleProperty p = s.DefinedProperties.FirstOrDefault<ExtensibleProperty>(prop => (prop.PropertyName == name));

			// Names match exactly and case-sensitively. If a property with that name already
			// exists, its type and default are left as they are, even when they differ from the
			// arguments.
			if (p == null)
			{
				// If property not defined, add it to the stereotype
				s.DefinedProperties.Add(new ExtensibleProperty()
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
		/// Only stereotypes whose base type is exactly this runtime type count, so stereotypes for
		/// base or derived types are ignored. The first match across all models wins.
		/// </summary>
		private object FindExtensiblePropertyDefaultValue(string name)
		{
			foreach (ComponentModel m in Store.ElementDirectory.FindElements<ComponentModel>())
			{
				foreach (StereoType s in m.DefinedStereoTypes)
				{
					if (this.GetType() == s.BaseModelElementType)
						foreach (ExtensibleProperty p in s.DefinedProperties)
						{
							if (p.PropertyName == name)
								return p.DefaultValueAsObject;
						}
				}
			}

			return new object();
		}

		/// <summary>
		/// Produces the text form used for saving. Only properties that were set explicitly are in
		/// the dictionary, so values still at their stereotype default are not written and will
		/// follow later default changes.
		/// </summary>
		List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		{
			List<ExtensiblePropertyInstance> list = new List<ExtensiblePropertyInstance>();

			foreach (string name in _extensibleProperties.Keys)
			{
				ExtensiblePropertyInstance i = new ExtensiblePropertyInstance();

				i.Name = name;
				// Null stays null rather than becoming an empty string, so a restore stores null
				// instead of an empty value.
				i.ValueAsString = _extensibleProperties[name] != null ? _extensibleProperties[name].ToString() : null;

				list.Add(i);
			}

			return list;
		}

		/// <summary>
		/// Restores saved text values. Each one goes through SetValue so it is converted back to
		/// its declared type. If the list names a property twice, the later entry wins.
		/// </summary>
		void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(List<ExtensiblePropertyInstance> list)
		{
			foreach (ExtensiblePropertyInstance i in list)
			{
				((IExtensiblePropertiesObject)this).SetValue(this, i.Name, i.ValueAsString);
			}
		}

		/// <summary>
		/// This uses the same matching rules as the default lookup, so type and default always come
		/// from the same definition.
		/// </summary>
		private Type FindExtensiblePropertyType(string name)
		{
			foreach (ComponentModel m in Store.ElementDirectory.FindElements<ComponentModel>())
			{
				foreach (StereoType s in m.DefinedStereoTypes)
				{
					if (this.GetType() == s.BaseModelElementType)
						foreach (ExtensibleProperty p in s.DefinedProperties)
						{
							if (p.PropertyName == name)
								return p.PropertyType;
						}
				}
			}

			return typeof(object);
		}

		/// <summary>
		/// Converts the incoming value to the type declared for this property in the stereotypes,
		/// or to object when no definition matches, which keeps the value as given.
		/// Convert.ChangeType throws when the text cannot be converted, and the stored value stays
		/// as it was. A null value is stored explicitly, so the key then exists and readers get
		/// null rather than the stereotype default.
		/// </summary>
		private void SetValueFromString(string propname, object value)
		{
			// The type is looked up again on every set, so a change to a stereotype definition
			// affects the next conversion but not values already stored.
			Type t = FindExtensiblePropertyType(propname);

			if (value != null)
			{
				if (t != null)
					_extensibleProperties[propname] = Convert.ChangeType(value, t);
			}
			else
				_extensibleProperties[propname] = null;
		}
		#endregion


		#region ConnectionSourceRoleNamePropertyHandler
		/// <summary>
		/// Singleton property handler for <see cref="P:Connection.SourceRoleName"/>.
		/// </summary>
		internal sealed class SourceRoleNamePropertyHandler : DomainPropertyValueHandler<Connection, string>
		{
			/// <summary>
			/// Singleton accessor for <see cref="SourceRoleNamePropertyHandler"/>.
			/// </summary>
			public static readonly SourceRoleNamePropertyHandler Instance = new SourceRoleNamePropertyHandler();

			/// <summary>
			/// Private constructor: this class is a singleton. The <see cref="Instance"/> accessor should be used instead.
			/// </summary>
			private SourceRoleNamePropertyHandler()
			{
			}

			/// <summary>
			/// Returns <see cref="Connection.SourceRoleNameDomainPropertyId"/>.
			/// </summary>
			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough()]
				get { return Connection.SourceRoleNameDomainPropertyId; }
			}

			/// <summary>
			/// Gets the 'SourceRoleName' domain property value for the specified element.
			/// </summary>
			/// <param name="element">The element for which the 'SourceRoleName' domain property value is queried.</param>
			/// <returns>SourceRoleName domain property value.</returns>
			public sealed override string GetValue(Connection element)
			{
				if( element == null )
				{
					throw new ArgumentNullException("element");
				}
				return element.sourceRoleNamePropertyStorage;
			}
			/// <summary>
			/// Sets the new value for the 'SourceRoleName' domain property on the given element.
			/// </summary>
			/// <param name="element">The element for which the 'SourceRoleName' domain property value is set.</param>
			/// <param name="newValue">The new value for the 'SourceRoleName' domain property.</param>
			public sealed override void SetValue(Connection element, string newValue)
			{
				if( element == null )
				{
					throw new ArgumentNullException("element");
				}
				string oldValue = this.GetValue(element);
				// String inequality compares by value. Assigning an equal value raises no
				// ValueChanging or ValueChanged, so nothing is recorded as a change.
				if (oldValue != newValue)
				{
					// ValueChanging runs before the field is written, so a handler that throws
					// here leaves the stored value unchanged.
					this.ValueChanging(element, oldValue, newValue); // Property validation
					element.sourceRoleNamePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue); // Property notification
				}
			}
		}
		#endregion


		#region ConnectionTargetRoleNamePropertyHandler
		/// <summary>
		/// Singleton property handler for <see cref="P:Connection.TargetRoleName"/>.
		/// </summary>
		internal sealed class TargetRoleNamePropertyHandler : DomainPropertyValueHandler<Connection, string>
		{
			/// <summary>
			/// Singleton accessor for <see cref="TargetRoleNamePropertyHandler"/>.
			/// </summary>
			public static readonly TargetRoleNamePropertyHandler Instance = new TargetRoleNamePropertyHandler();

			/// <summary>
			/// Private constructor: this class is a singleton. The <see cref="Instance"/> accessor should be used instead.
			/// </summary>
			private TargetRoleNamePropertyHandler()
			{
			}

			/// <summary>
			/// Returns <see cref="Connection.TargetRoleNameDomainPropertyId"/>.
			/// </summary>
			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough()]
				get { return Connection.TargetRoleNameDomainPropertyId; }
			}

			/// <summary>
			/// Gets the 'TargetRoleName' domain property value for the specified element.
			/// </summary>
			/// <param name="element">The element for which the 'TargetRoleName' domain property value is queried.</param>
			/// <returns>TargetRoleName domain property value.</returns>
			public sealed override string GetValue(Connection element)
			{
				if( element == null )
				{
					throw new ArgumentNullException("element");
				}
				return element.targetRoleNamePropertyStorage;
			}
			/// <summary>
			/// Sets the new value for the 'TargetRoleName' domain property on the given element.
			/// </summary>
			/// <param name="element">The element for which the 'TargetRoleName' domain property value is set.</param>
			/// <param name="newValue">The new value for the 'TargetRoleName' domain property.</param>
			public sealed override void SetValue(Connection element, string newValue)
			{
				if( element == null )
				{
					throw new ArgumentNullException("element");
				}
				string oldValue = this.GetValue(element);
				// This follows the same rule as for SourceRoleName: equal values are skipped, and
				// validation runs before the write.
				if (oldValue != newValue)
				{
					this.ValueChanging(element, oldValue, newValue); // Property validation
					element.targetRoleNamePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue); // Property notification
				}
			}
		}
		#endregion
		#endregion
	}
}
