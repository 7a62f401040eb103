/*
 * Defines ObjectFlow, a DSL Tools element link joining a source ObjectFlowElement in the
 * ObjectFlowTo role to a target ObjectFlowElement in the ObjectFlowFrom role, with static helpers
 * that read the role players and find the links between two elements. Each link instance also
 * keeps a private name-to-value dictionary of extensible properties. The names, types and defaults
 * of those properties are declared on StereoType entries held by the first FlowGraph in the store,
 * and a stereotype applies when its type is exactly this link's runtime type. Writes go through
 * SetValue, which converts the value to the declared type before storing it, and reads return the
 * stored value or fall back to a default. The string export in GetExtensiblePropertyInstanceValues
 * and the import in SetExtensiblePropertyInstanceValues let the values leave as text and come back
 * retyped by their declarations.
 */
namespace dorbevo.Modelling.ActivityDiagram
{
	#region ActivityModel domain model

	#region ObjectFlow domain relationship

	/// <summary>
	/// DSL Tools Domain Relationship ObjectFlow; relates one domain element to another.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainRelationshipAttribute()]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("0b95ee79-3a4a-492c-a2ca-375e189779b8")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ActivityDiagram.ObjectFlow.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ActivityDiagram.ObjectFlow.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwnerAttribute(typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel))]
	        [global::System.CLSCompliantAttribute(true)]
[global::System.ComponentModel.TypeDescriptionProviderAttribute(typeof(AdditionalPropertiesProvider))]
	public class ObjectFlow : global::Microsoft.VisualStudio.Modeling.ElementLink, IExtensiblePropertiesObject
	{
		/// <summary>
		/// Returns the stored value whenever the name has been set, even when it was set to null;
		/// otherwise it returns the caller's defaultvalue, not the stereotype default that
		/// GetExtensiblePropertyValue falls back to.
		/// </summary>
		object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
		{
			return (this._extensibleProperties.ContainsKey(propname) ? this._extensibleProperties[propname] : defaultvalue);
		}
	
		/// <summary>
		/// Ignores instance and always writes to this element; SetValueFromString retypes the
		/// value, so the string "12" is stored as the int 12 when the property is declared as
		/// Int32.
		/// </summary>
		void IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
		{
			this.SetValueFromString(propname, value);
		}
	
		/// <summary>
		/// Generic method to access values of custom properties of this model element
		/// </summary>
		/// <param name="name">Name of the property</param>
		/// <returns>Value of the property</returns>
		public object GetExtensiblePropertyValue(string name)
		{
			// Lookup order: a value set on this instance wins, then the default declared on a
			// matching stereotype; for an undeclared name the result is a fresh new object() that
			// is reference-equal to nothing else.
			return (this._extensibleProperties.ContainsKey(name) ? this._extensibleProperties[name] : this.FindExtensiblePropertyDefaultValue(name));
		}
	
		/// <summary>
		/// Ensure that a particular extensible property is defined in all applicable elements
		/// </summary>
		/// <param name="name">Name of the property</param>
		/// <param name="type">Type of the property</param>
		/// <param name="defaultValue">Default value of the property</param>
		/// <returns>True if the property could be created</returns>
		public bool EnsureExtensiblePropertyDefined(string name, global::System.Type type, object defaultValue)
		{
			// Precondition: the store contains at least one FlowGraph, or indexing the empty
			// result throws; only the first FlowGraph that FindElements returns holds the
			// declarations.
			global::dorbevo.Modelling.ActivityDiagram.FlowGraph flowGraph = this.Store.ElementDirectory.FindElements<global::dorbevo.Modelling.ActivityDiagram.FlowGraph>()[0];
			// The match is on the exact runtime type, so a stereotype declared for a base class
			// does not apply to a subclass of it, and vice versa. If none matches, one is added.
			global::dorbevo.Modelling.ActivityDiagram.StereoType stereoType = global::System.Linq.Enumerable.FirstOrDefault(flowGraph.DefinedStereoTypes, s => s.BaseModelElementType == base.GetType());
			if (stereoType == null)
			{
				// A missing stereotype is created here, named after the runtime type (for example
				// "ObjectFlow") and owned by the flow graph, and it is added to the graph's list
				// so the later lookups in FindExtensiblePropertyDefaultValue and
				// FindExtensiblePropertyType find it.
				stereoType = new global::dorbevo.Modelling.ActivityDiagram.StereoType { BaseModelElementType = base.GetType(), StereoTypeName = base.GetType().Name, ModelElement = flowGraph };
				flowGraph.DefinedStereoTypesAsList.Add(stereoType);
			}
			// Names are compared with ordinal, case-sensitive string equality, so "Weight" and
			// "weight" are two separate properties.
			ExtensibleProperty existingProperty = global::System.Linq.Enumerable.FirstOrDefault(stereoType.DefinedProperties, p => p.PropertyName == name);
			if (existingProperty == null)
			{
				// Only the declaration is added and nothing is written to this element's
				// dictionary, so GetExtensiblePropertyValue returns DefaultValueAsObject until
				// SetValue is called.
				stereoType.DefinedProperties.Add(new ExtensibleProperty
					{
						PropertyName = name,
						PropertyType = type,
						DefaultValueAsObject = defaultValue
					});
				return true;
			}
			
			// An existing declaration is left as it is: a different type or default passed in is
			// ignored and false is returned, so this method cannot redefine a property.
			return false;
		}
	
		/// <summary>
		/// Scans every stereotype for this runtime type, not only the first, so when several share
		/// the type, the first one in list order that declares the name supplies the default.
		/// </summary>
		private object FindExtensiblePropertyDefaultValue(string name)
		{
			foreach (global::dorbevo.Modelling.ActivityDiagram.StereoType stereoType in this.Store.ElementDirectory.FindElements<global::dorbevo.Modelling.ActivityDiagram.FlowGraph>()[0].DefinedStereoTypes)
			{
				if (base.GetType() == stereoType.BaseModelElementType)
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
			// Reached when no stereotype for this type declares the name, including when no
			// stereotype for this type exists at all.
			return new object();
		}
		
		/// <summary>
		/// Only names set on this instance appear in the snapshot; properties that are declared but
		/// never set are left out.
		/// </summary>
		global::System.Collections.Generic.List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		{
			var list = new global::System.Collections.Generic.List<ExtensiblePropertyInstance>();
			foreach (var propertyName in this._extensibleProperties.Keys)
			{
				var extensibleProperty = new ExtensiblePropertyInstance();
				extensibleProperty.Name = propertyName;
				// Each value is rendered with ToString, and a stored null stays null rather than
				// becoming an empty string, so the import side can restore it as null.
				extensibleProperty.ValueAsString = (this._extensibleProperties[propertyName] == null ? null : this._extensibleProperties[propertyName].ToString());
				list.Add(extensibleProperty);
			}
			return list;
		}
		
		/// <summary>
		/// Each string goes through SetValue, so an int 5 exported as "5" comes back as 5 through
		/// its declared Int32 type. Entries apply in list order, so the last one wins for a
		/// duplicate name, and if a conversion throws, the entries before it stay set.
		/// </summary>
		void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(global::System.Collections.Generic.List<ExtensiblePropertyInstance> list)
		{
			foreach (var property in list)
			{
				((IExtensiblePropertiesObject)this).SetValue(this, property.Name, property.ValueAsString);
			}
		}
		
		/// <summary>
		/// Performs the same search as FindExtensiblePropertyDefaultValue but returns the declared
		/// type; an undeclared name yields typeof(object), never null.
		/// </summary>
		private global::System.Type FindExtensiblePropertyType(string name)
		{
			foreach (global::dorbevo.Modelling.ActivityDiagram.StereoType stereoType in this.Store.ElementDirectory.FindElements<global::dorbevo.Modelling.ActivityDiagram.FlowGraph>()[0].DefinedStereoTypes)
			{
				if (base.GetType() == stereoType.BaseModelElementType)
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
			return typeof(object);
		}
		
		/// <summary>
		/// Adds or replaces the entry under propname through the dictionary indexer.
		/// </summary>
		private void SetValueFromString(string propname, object value)
		{
			var type = this.FindExtensiblePropertyType(propname);
			// A null value skips conversion and is stored as an explicit null entry; the key then
			// counts as set, so both read paths return null instead of a default.
			if (value == null)
			{
				this._extensibleProperties[propname] = null;
			}
			else if (type != null)
			{
				// Convert.ChangeType throws when it cannot convert the value, for example a
				// FormatException for "abc" into Int32, and the dictionary is then left unchanged
				// because the assignment never happens.
				this._extensibleProperties[propname] = global::System.Convert.ChangeType(value, type);
			}
		}
	
		/// <summary>
		/// Dictionary to store extensible properties on this model element
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, object> _extensibleProperties = new global::System.Collections.Generic.Dictionary<string, object>();

		#region Factory methods

		/// <summary>
		/// ObjectFlow domain class Id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid("0b95ee79-3a4a-492c-a2ca-375e189779b8");

		/// <summary>
		/// Creates a new ObjectFlow relationship between the supplied objects.
		/// </summary>
		/// <param name="source">Instance of ObjectFlowElement to which the new relationship is the source.</param>
		/// <param name="target">Instance of ObjectFlowElement to which the new relationship is the target.</param>
		public ObjectFlow(global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement source, global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement target)
			: base(source == null ? null : source.Partition, new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] { new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.ActivityDiagram.ObjectFlow.ObjectFlowToDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.ActivityDiagram.ObjectFlow.ObjectFlowFromDomainRoleId, target) }, null)
		{
		}
		
		/// <summary>
		/// Creates a new ObjectFlow relationship between the supplied objects.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">New relationship role assignments.</param>
		public ObjectFlow(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(store == null ? null : store.DefaultPartitionForClass(global::dorbevo.Modelling.ActivityDiagram.ObjectFlow.DomainClassId), roleAssignments, null)
		{
		}
		
		/// <summary>
		/// Creates a new ObjectFlow relationship between the supplied objects.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">New relationship role assignments.</param>
		/// <param name="propertyAssignments">New relationship property assignments.</param>
		public ObjectFlow(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this(store == null ? null : store.DefaultPartitionForClass(global::dorbevo.Modelling.ActivityDiagram.ObjectFlow.DomainClassId), roleAssignments, propertyAssignments)
		{
		}
		
		/// <summary>
		/// Creates a new ObjectFlow relationship between the supplied objects.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">New relationship role assignments.</param>
		public ObjectFlow(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// Creates a new ObjectFlow relationship between the supplied objects.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">New relationship role assignments.</param>
		/// <param name="propertyAssignments">New relationship property assignments.</param>
		public ObjectFlow(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
		#region Relationship type

		#region ObjectFlowTo domain role

		/// <summary>
		/// ObjectFlowTo domain role Id.
		/// </summary>
		public static readonly global::System.Guid ObjectFlowToDomainRoleId = new global::System.Guid("4a576cbe-1027-4a26-9d51-2761cb5df36c");

		/// <summary>
		/// DomainRole Role ObjectFlowTo.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName="ObjectFlowFrom", PropertyDisplayNameKey="dorbevo.Modelling.ActivityDiagram.ObjectFlow/ObjectFlowTo.PropertyDisplayName", PropagatesCopy=global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ActivityDiagram.ObjectFlow/ObjectFlowTo.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("4a576cbe-1027-4a26-9d51-2761cb5df36c")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ActivityDiagram.ObjectFlow/ObjectFlowTo.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement ObjectFlowTo
		{
			[global::System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// Returns the element in the ObjectFlowTo role, which the two-element constructor
				// fills with its source argument.
				return ((global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.ActivityDiagram.ObjectFlow.ObjectFlowToDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThrough()]
			set
			{
				// Replaces the ObjectFlowTo role player on this existing link, which moves the
				// link to a new source element without recreating it.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.ActivityDiagram.ObjectFlow.ObjectFlowToDomainRoleId, value);
			}
		}
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement> GetObjectFlowTo(global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement element)
		{
			// Passes the ObjectFlowFrom role id because element plays that role here; the
			// collection lists the ObjectFlowTo ends of every link reaching element, and either
			// end may have zero or many links.
			return global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement>, global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement>(element, global::dorbevo.Modelling.ActivityDiagram.ObjectFlow.ObjectFlowFromDomainRoleId);
		}
		#endregion
		#region ObjectFlowFrom domain role

		/// <summary>
		/// ObjectFlowFrom domain role Id.
		/// </summary>
		public static readonly global::System.Guid ObjectFlowFromDomainRoleId = new global::System.Guid("61d2c03e-53e5-4b4f-81a6-4f192adcbf68");

		/// <summary>
		/// DomainRole Role ObjectFlowFrom.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName="ObjectFlowTo", PropertyDisplayNameKey="dorbevo.Modelling.ActivityDiagram.ObjectFlow/ObjectFlowFrom.PropertyDisplayName", PropagatesCopy=global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ActivityDiagram.ObjectFlow/ObjectFlowFrom.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("61d2c03e-53e5-4b4f-81a6-4f192adcbf68")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ActivityDiagram.ObjectFlow/ObjectFlowFrom.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
		public virtual global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement ObjectFlowFrom
		{
			[global::System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// Returns the element in the ObjectFlowFrom role, which the two-element
				// constructor fills with its target argument.
				return ((global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::dorbevo.Modelling.ActivityDiagram.ObjectFlow.ObjectFlowFromDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThrough()]
			set
			{
				// Like the ObjectFlowTo setter, retargets this link by replacing its
				// ObjectFlowFrom role player.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::dorbevo.Modelling.ActivityDiagram.ObjectFlow.ObjectFlowFromDomainRoleId, value);
			}
		}
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement> GetObjectFlowFrom(global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement element)
		{
			// Mirror of GetObjectFlowTo: element plays the ObjectFlowTo role, and the collection
			// holds the ObjectFlowFrom players of its links.
			return global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement>, global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement>(element, global::dorbevo.Modelling.ActivityDiagram.ObjectFlow.ObjectFlowToDomainRoleId);
		}
		#endregion
		#region Utility functions
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ActivityDiagram.ObjectFlow> GetLinksToObjectFlowFrom(global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement objectFlowToInstance)
		{
			// Returns the link objects, not the elements, in which objectFlowToInstance plays the
			// ObjectFlowTo role; GetLinks and GetLink scan this list.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.ObjectFlow>(objectFlowToInstance, global::dorbevo.Modelling.ActivityDiagram.ObjectFlow.ObjectFlowToDomainRoleId);
		}
		
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ActivityDiagram.ObjectFlow> GetLinksToObjectFlowTo(global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement objectFlowFromInstance)
		{
			// Returns the link objects in which objectFlowFromInstance plays the ObjectFlowFrom
			// role.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.ActivityDiagram.ObjectFlow>(objectFlowFromInstance, global::dorbevo.Modelling.ActivityDiagram.ObjectFlow.ObjectFlowFromDomainRoleId);
		}
		
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ActivityDiagram.ObjectFlow> GetLinks(global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement source, global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement target)
		{
			// Both roles allow many links, so the same source and target pair can be joined more
			// than once, and every match is collected.
			System.Collections.Generic.List<global::dorbevo.Modelling.ActivityDiagram.ObjectFlow> links = new System.Collections.Generic.List<global::dorbevo.Modelling.ActivityDiagram.ObjectFlow>();
			foreach (global::dorbevo.Modelling.ActivityDiagram.ObjectFlow link in global::dorbevo.Modelling.ActivityDiagram.ObjectFlow.GetLinksToObjectFlowFrom(source))
			{
				// Equals is called on target, so target must not be null; source is the
				// ObjectFlowTo end and target is the ObjectFlowFrom end, the same order the
				// constructor uses.
				if (target.Equals(link.ObjectFlowFrom))
				{
					links.Add(link);
				}
			}
			// An empty read-only collection means that no link joins the pair.
			return links.AsReadOnly();
		}
		
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::dorbevo.Modelling.ActivityDiagram.ObjectFlow GetLink(global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement source, global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement target)
		{
			// Performs the same scan as GetLinks but stops at the first match in link order, and
			// returns null when no link joins the pair.
			foreach (global::dorbevo.Modelling.ActivityDiagram.ObjectFlow link in global::dorbevo.Modelling.ActivityDiagram.ObjectFlow.GetLinksToObjectFlowFrom(source))
			{
				if (target.Equals(link.ObjectFlowFrom))
				{
					return link;
				}
			}
			return null;
		}
		#endregion
		#endregion
	
	}
	#endregion

	#endregion
}
