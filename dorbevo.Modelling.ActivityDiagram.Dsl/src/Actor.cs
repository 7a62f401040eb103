/*
 * Defines the Actor model element, which holds extensible properties and acts as a merge target in
 * the activity diagram. An Actor keeps its own values for extensible properties in a dictionary.
 * The name, type and default of each such property come from the stereotype defined for Actor's
 * runtime type on the store's first FlowGraph. String values are converted to that declared type
 * when they are set. As a merge target, an Actor sends pasted comments and actors to its parent
 * FlowGraph, keeps pasted flow elements as its own children, and removes the matching links when
 * they are unmerged.
 */
namespace dorbevo.Modelling.ActivityDiagram
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using Microsoft.VisualStudio.Modeling;
	/// <summary>
	/// There are no comments for Actor in the schema.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("f140fa06-74d6-4fbe-8bde-0eeacfcfdb67")]
	[System.ComponentModel.TypeDescriptionProviderAttribute(typeof(AdditionalPropertiesProvider))]
	[Microsoft.VisualStudio.Modeling.DomainModelOwnerAttribute(typeof(ActivityDomainModel))]
	[System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ActivityDiagram.Actor.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ActivityDiagram.Actor.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	public class Actor : NamedElement, IExtensiblePropertiesObject
	{
		/// <summary>
		/// DomainClass Actor (Id: f140fa06-74d6-4fbe-8bde-0eeacfcfdb67)
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0xf140fa06, 0x74d6, 0x4fbe, 0x8b, 0xde, 0x0e, 0xea, 0xcf, 0xcf, 0xdb, 0x67);
		
		#region IExtensiblePropertiesObject
	
		/// <summary>
		/// Values set on this instance, keyed by property name. The property definitions (type and
		/// default) live in the FlowGraph's stereotypes, not here.
		/// </summary>
		Dictionary<string,object> _extensibleProperties = new Dictionary<string,object>();
		
		/// <summary>
		/// This falls back to the caller's defaultvalue, not the stereotype default. A key that was
		/// stored with a null value counts as present, so null is returned rather than the default.
		/// </summary>
		object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
		{
			return _extensibleProperties.ContainsKey(propname) ? _extensibleProperties[propname] : defaultvalue;
		}
	
		void IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
		{
			// The instance argument is ignored, and the value always goes to this object's
			// dictionary through type conversion.
			SetValueFromString(propname, value);
		}
	
		public object GetExtensiblePropertyValue(string name)
		{
			// If no value was ever set, the default comes from the stereotype definition matching
			// this object's runtime type.
			return _extensibleProperties.ContainsKey(name) ? _extensibleProperties[name] : FindExtensiblePropertyDefaultValue(name);
		}
	
		public bool EnsureExtensiblePropertyDefined(string name, Type type, object defaultValue)
		{
			// This needs at least one FlowGraph in the store, because indexing an empty result
			// throws. Only the first FlowGraph found is used.
			FlowGraph flowGraph = base.Store.ElementDirectory.FindElements<FlowGraph>()[0];
			// The match is on the exact runtime type, so a stereotype defined for a base class
			// does not apply to a subclass. If no stereotype matches, one is added for this type.
			StereoType stereoType = flowGraph.DefinedStereoTypes.FirstOrDefault(s => s.BaseModelElementType == this.GetType());
			if (stereoType == null)
			{
				stereoType = new StereoType { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = flowGraph };
				flowGraph.DefinedStereoTypesAsList.Add(stereoType);
			}
	
			// Property names are compared with ordinal string equality, so "Cost" and "cost" are
			// two different definitions.
			ExtensibleProperty extensibleProperty = stereoType.DefinedProperties.FirstOrDefault((ExtensibleProperty p) => p.PropertyName == name);
	
			if (extensibleProperty == null)
			{
				stereoType.DefinedProperties.Add(new ExtensibleProperty
				{
					PropertyName = name,
					PropertyType = type,
					DefaultValueAsObject = defaultValue
				});
	
				// This returns true only when a new definition was added. If the name already
				// exists, the existing type and default are kept even if the arguments differ, and
				// false is returned.
				return true;
			}
	
			return false;
		}
	
		private object FindExtensiblePropertyDefaultValue(string name)
		{
			FlowGraph flowGraphs = base.Store.ElementDirectory.FindElements<FlowGraph>()[0];
			// Stereotypes are scanned in order, and the first matching name under a stereotype for
			// this exact runtime type wins.
			foreach (StereoType definedStereoType in flowGraphs.DefinedStereoTypes)
			{
				if (this.GetType() == definedStereoType.BaseModelElementType)
				{
					foreach (ExtensibleProperty definedProperty in definedStereoType.DefinedProperties)
					{
						if (definedProperty.PropertyName == name)
						{
							return definedProperty.DefaultValueAsObject;
						}
					}
				}
			}
			return new object();
		}
	
		/// <summary>
		/// This builds a string snapshot of every stored value for persistence. A null value stays
		/// null rather than becoming an empty string.
		/// </summary>
		List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		{
			List<ExtensiblePropertyInstance> list = new List<ExtensiblePropertyInstance>();
			foreach (string key in _extensibleProperties.Keys)
			{
				ExtensiblePropertyInstance extensiblePropertyInstance = new ExtensiblePropertyInstance();
				extensiblePropertyInstance.Name = key;
				// The string comes from ToString, so reading it back depends on Convert.ChangeType
				// being able to parse that text into the declared type.
				extensiblePropertyInstance.ValueAsString = ((_extensibleProperties[key] != null) ? _extensibleProperties[key].ToString() : null);
				list.Add(extensiblePropertyInstance);
			}
			return list;
		}
	
		/// <summary>
		/// This restores values saved by the method above. Each string is converted to its declared
		/// type. For example, "42" for a property declared as int is stored as the int 42.
		/// </summary>
		void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(List<ExtensiblePropertyInstance> list)
		{
			foreach (ExtensiblePropertyInstance item in list)
			{
				((IExtensiblePropertiesObject)this).SetValue(this, item.Name, item.ValueAsString);
			}
		}
	
		/// <summary>
		/// This mirrors the default-value lookup but returns the declared type. If no definition
		/// matches, it falls back to object, so the value is kept as given.
		/// </summary>
		private Type FindExtensiblePropertyType(string name)
		{
			FlowGraph flowGraphs = base.Store.ElementDirectory.FindElements<FlowGraph>()[0];
			foreach (StereoType definedStereoType in flowGraphs.DefinedStereoTypes)
			{
				if (this.GetType() == definedStereoType.BaseModelElementType)
				{
					foreach (ExtensibleProperty definedProperty in definedStereoType.DefinedProperties)
					{
						if (definedProperty.PropertyName == name)
						{
							return definedProperty.PropertyType;
						}
					}
				}
			}
			return typeof(object);
		}
	
		private void SetValueFromString(string propname, object value)
		{
			// The type is looked up on every set, so changing a property's definition affects how
			// later strings are converted.
			System.Type type = this.FindExtensiblePropertyType(propname);
	
			// A null value is stored as an explicit null entry, so later reads return null instead
			// of the default.
			if (value == null)
				_extensibleProperties[propname] = null;
			else if (type != null)
				_extensibleProperties[propname] = Convert.ChangeType(value, type);
		}
		#endregion
		
		#region Constructor
		/// <summary>
		/// Actor domain class constructor.
		/// </summary>
		public Actor(Store store, params PropertyAssignment[] propertyAssignments)
			: 
				this((store != null) ? store.DefaultPartitionForClass(DomainClassId) : null, propertyAssignments)
		{
		}
		/// <summary>
		/// Actor domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where instance is to be created.</param>
		public Actor(Partition partition, params PropertyAssignment[] propertyAssignments) : 
				base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Relationship properties
		/// <summary>
		/// Relationship role property, where Actor plays the role of the actor. (See FlowGraphHasActors.)
		/// </summary>
		public virtual FlowGraph FlowGraph
		{
			// The getter reads the single FlowGraphHasActors link for this actor's role. It yields
			// null when the actor is not linked or the linked element is not a FlowGraph.
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return DomainRoleInfo.GetLinkedElement(this, FlowGraphHasActors.ActorDomainRoleId) as FlowGraph;
			}
			[System.Diagnostics.DebuggerStepThrough()]
			set
			{
				// The setter replaces the existing FlowGraphHasActors link for this role. Passing
				// null unlinks the actor from its graph.
				DomainRoleInfo.SetLinkedElement(this, FlowGraphHasActors.ActorDomainRoleId, value);
			}
		}
		/// <summary>
		/// Relationship role collection property, where Actor plays the role of the actor. (See ActorHasFlowElements.)
		/// </summary>
		public virtual LinkedElementCollection<FlowElement> FlowElements
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// This returns the live collection of ActorHasFlowElements links. Adding to it or
				// removing from it creates or deletes links.
				return base.GetRoleCollection<LinkedElementCollection<FlowElement>, FlowElement>(ActorHasFlowElements.ActorDomainRoleId);
			}
		}
		#endregion
		#region Merge
		/// <summary>
		/// Called when this instance is the root element of a merge operation.
		/// </summary>
		/// <param name="rootElement">The root element.</param>
		/// <param name="elementGroupPrototype">The element group that determines which other elements will be merged with this instance.</param>
		/// <returns>Return true to allow merging to proceed, false to cancel merging.</returns>
		protected override bool CanMerge(ProtoElementBase rootElement, ElementGroupPrototype elementGroupPrototype)
		{
			if (elementGroupPrototype == null)
			{
				throw new global::System.ArgumentNullException("MergeCanMergeParameterName");
			}
			if (rootElement != null)
			{
				// The root's domain class is resolved so that subclasses of the accepted classes
				// are accepted too.
				DomainClassInfo rootElementDomainInfo = this.Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
				if (rootElementDomainInfo.IsDerivedFrom(Comment.DomainClassId))
				{
					return true;
				}
				if (rootElementDomainInfo.IsDerivedFrom(DomainClassId))
				{
					return true;
				}
				if (rootElementDomainInfo.IsDerivedFrom(FlowElement.DomainClassId))
				{
					return true;
				}
			}
			// Any other root type is left for the base class to decide.
			return base.CanMerge(rootElement, elementGroupPrototype);
		}
		/// <summary>
		/// Called when this instance has been merged into another model element.
		/// </summary>
		/// <param name="sourceElement">The element being merged.</param>
		/// <param name="elementGroup">The element group defined by this instance.</param>
		protected override void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup)
		{
			if (sourceElement == null)
			{
				throw new global::System.ArgumentNullException("MergeRelateParameterName");
			}
			// A Comment is not kept by the actor. It is attached to the actor's parent FlowGraph,
			// so the actor must already be in a graph.
			if (sourceElement is Comment)
			{
				Comment comment = ((Comment)(sourceElement));
				if (!(this.FlowGraph == null))
				{
					this.FlowGraph.Comments.Add(comment);
					return;
				}
				throw new global::System.InvalidOperationException("MergeNullLinkRoleException");
			}
			// A pasted Actor becomes a sibling in the same FlowGraph, not a child of this actor.
			if (sourceElement is Actor)
			{
				Actor actor = ((Actor)(sourceElement));
				if (!(this.FlowGraph == null))
				{
					this.FlowGraph.Actors.Add(actor);
					return;
				}
				throw new global::System.InvalidOperationException("MergeNullLinkRoleException");
			}
			// Only flow elements become children of this actor, through the ActorHasFlowElements
			// relationship.
			if (sourceElement is FlowElement)
			{
				FlowElement flowElement = ((FlowElement)(sourceElement));
				this.FlowElements.Add(flowElement);
				return;
			}
			// Extension elements carried along during a prototype merge are accepted here without
			// linking, when the top-level transaction context holds that key.
			if (((sourceElement is global::Microsoft.VisualStudio.Modeling.ExtensionElement) && sourceElement.Store.TransactionManager.CurrentTransaction.TopLevelTransaction.Context.ContextInfo.ContainsKey("IsMergingProtoExtensionElementContextKey")))
			{
				return;
			}
			base.MergeRelate(sourceElement, elementGroup);
		}
		#endregion
	
	
	
		/// <summary>
		/// Called when this instance is the target of an unmerge operation and a merged source element is being disconnected from its container
		/// </summary>
		protected override void MergeDisconnect(ModelElement sourceElement)
		{
			// The checks below follow the same type order as MergeRelate, so each kind of element
			// is detached from the same relationship it was attached to.
			if ((sourceElement == null))
			{
				throw new global::System.ArgumentNullException("MergeRelateParameterName");
			}
			else
			{
				if ((sourceElement is Comment))
				{
					Comment comment = ((Comment)(sourceElement));
					if ((this.FlowGraph == null))
					{
						throw new global::System.InvalidOperationException("MergeNullLinkRoleException");
					}
					else
					{
						// Every FlowGraphHasComments link between the graph and this comment is
						// deleted. The comment element itself is left in the store.
						foreach (global::Microsoft.VisualStudio.Modeling.ElementLink link in FlowGraphHasComments.GetLinks(this.FlowGraph, comment))
						{
							link.Delete(FlowGraphHasComments.FlowGraphDomainRoleId, FlowGraphHasComments.CommentDomainRoleId);
						}
					}
				}
				else
				{
					if ((sourceElement is Actor))
					{
						Actor actor = ((Actor)(sourceElement));
						if ((this.FlowGraph == null))
						{
							throw new global::System.InvalidOperationException("MergeNullLinkRoleException");
						}
						else
						{
							// As with comments, only the FlowGraphHasActors links to the pasted
							// actor are removed, through this actor's parent graph.
							foreach (global::Microsoft.VisualStudio.Modeling.ElementLink link in FlowGraphHasActors.GetLinks(this.FlowGraph, actor))
							{
								link.Delete(FlowGraphHasActors.FlowGraphDomainRoleId, FlowGraphHasActors.ActorDomainRoleId);
							}
						}
					}
					else
					{
						if ((sourceElement is FlowElement))
						{
							FlowElement flowElement = ((FlowElement)(sourceElement));
							// Links are looked up from this actor, so a flow element owned by
							// another actor is not detached.
							foreach (global::Microsoft.VisualStudio.Modeling.ElementLink link in ActorHasFlowElements.GetLinks(this, flowElement))
							{
								link.Delete(ActorHasFlowElements.ActorDomainRoleId, ActorHasFlowElements.FlowElementDomainRoleId);
							}
						}
						else
						{
							// Types not handled here are passed to the base implementation.
							base.MergeDisconnect(sourceElement);
						}
					}
				}
			}
		}
		
	}
}
