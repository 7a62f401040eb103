/*
 * Represents a state-diagram graph in a Visual Studio DSL modeling store: it embeds flow elements
 * and comments, holds a TargetClass string, and keeps a bag of extensible property values keyed by
 * name. The types and defaults of those values come from stereotypes on the first StateGraph in
 * the store, matched by the element's exact runtime type. The stereotype list is built lazily with
 * a fixed default set and can be extended through EnsureExtensiblePropertyDefined. The
 * instance-list methods turn stored values into strings and back, so a saved list can be replayed
 * through conversion. The merge overrides accept flow elements and comments, and a validation
 * method reports ambiguous monikers across the whole store.
 */
namespace dorbevo.Modelling.StateDiagrams
{
	using System;
	using System.Xml;
	using System.Text;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Windows.Forms.Design;
	using System.Runtime.CompilerServices;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Diagnostics;
	using System.Globalization;
	using System.Linq;

	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using Microsoft.VisualStudio.Modeling.Validation;

	[TypeDescriptionProvider(typeof(AdditionalPropertiesProvider))]
	[ValidationState(ValidationState.Enabled)]
	[DomainObjectId("7b1c3e59-c835-468d-9b0d-a0f65efc4448")]
	[DisplayNameResource("dorbevo.Modelling.StateDiagrams.StateGraph.DisplayName", typeof(StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.StateDiagrams.StateGraph.Description", typeof(StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(StateDiagramsDomainModel))]
	[CLSCompliant(true)]
	public class StateGraph : NamedElement, IExtensiblePropertiesObject, IExtensiblePropertiesProvider
	{
		/// <summary>
		/// StateGraph domain class Id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0x7b1c3e59, 0xc835, 0x468d, 0x9b, 0x0d, 0xa0, 0xf6, 0x5e, 0xfc, 0x44, 0x48);

		/// <summary>
		/// TargetClass domain property Id.
		/// </summary>
		public static readonly Guid TargetClassDomainPropertyId = new Guid(0x7bc99648, 0xe832, 0x4bcb, 0xbe, 0x96, 0x36, 0x7f, 0xe9, 0x8f, 0xbf, 0x1c);

		/// <summary>
		/// Holds only values that have been set, with null allowed. A missing key is what makes
		/// GetExtensiblePropertyValue fall back to the stereotype default.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, object> _extensibleProperties = new System.Collections.Generic.Dictionary<string, object>();

		/// <summary>
		/// Starts as an empty string and is written only by TargetClassPropertyHandler.
		/// </summary>
		private string targetClassPropertyStorage = string.Empty;

		/// <summary>
		/// Creates a StateGraph in the default partition of the given store.
		/// </summary>
		public StateGraph(Store store, params PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, propertyAssignments)
		{
		}

		/// <summary>
		/// Creates a StateGraph in the given partition.
		/// </summary>
		public StateGraph(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#region IExtensiblePropertiesObject Members

		/// <summary>
		/// Returns the caller's defaultvalue, not the stereotype default, when the name was never
		/// set. The instance argument is not used.
		/// </summary>
		object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
		  {
			if(!_extensibleProperties.ContainsKey(propname))
			{
			  return defaultvalue;
			}
		 
			return _extensibleProperties[propname];
		  }

		  void IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
		  {
			// Goes through the stereotype lookup so the stored value is converted to the declared
			// property type.
			SetValueFromString(propname, value);
		  }

		  void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(System.Collections.Generic.List<ExtensiblePropertyInstance> list)
		  {
			// Each string is converted again by SetValueFromString. A null list throws when the
			// loop starts.
			foreach(var vp in list)
			{
			  ((IExtensiblePropertiesObject)this).SetValue(this, vp.Name, vp.ValueAsString);      
			}
		  }

		  private object FindExtensiblePropertyDefaultValue(string name)
		  {
			// Needs at least one StateGraph in the store. The stereotypes of the first one found
			// are used even when this is a different graph.
			var root = this.Store.ElementDirectory.FindElements<StateGraph>()[0];
			foreach(StereoType st in root.DefinedStereoTypes)
			{
			  // Compares exact types, so an element of a derived class does not match a stereotype
			  // declared for its base class.
			  if (GetType() == st.BaseModelElementType)
			  {
				foreach (ExtensibleProperty ep in st.DefinedProperties)
				{
				  if (ep.PropertyName == name)
				  {
					return ep.DefaultValueAsObject;
				  }
				}   
			  }
			}

			// When no stereotype defines the name, a new plain object is returned rather than
			// null.
			return new object();
		  }
		  private Type FindExtensiblePropertyType(string name)
		  {
			var root = this.Store.ElementDirectory.FindElements<StateGraph>()[0];
			foreach(StereoType st in root.DefinedStereoTypes)
			{
			  if (GetType() == st.BaseModelElementType)
			  {
				foreach (ExtensibleProperty ep in st.DefinedProperties)
				{
				  if (ep.PropertyName == name)
				  {
					return ep.PropertyType;
				  }
				}
			  }
			}
		 
			// Unknown names resolve to typeof(object), and that is the target type handed to
			// ConvertValue.
			return typeof(object);
		  }
		  private void SetValueFromString(string propname, object value)
		  {
			// The declared type is looked up again on every set. Nothing is cached.
			var ptype = FindExtensiblePropertyType(propname);
			if(value == null)
			{
			  // A null is stored without conversion and its key stays present, so
			  // GetExtensiblePropertyValue then returns null instead of the default.
			  _extensibleProperties[propname] = null;
			}
			else if(ptype != null)
			{
			  _extensibleProperties[propname] = ExtensibleProperty.ConvertValue(value, ptype);
			}
		  }
		#endregion
		#region IExtensiblePropertiesProvider Members
		/// <summary>
		/// Returns the value for an extensible property
		/// </summary>
		/// <param name="name">name of the extensible property</param>
		public object GetExtensiblePropertyValue(string name)
		{
			// A name never set yields the stereotype default, found again on each call. The
			// default is not copied into the dictionary.
			if(!_extensibleProperties.ContainsKey(name))
			{
				return FindExtensiblePropertyDefaultValue(name);
			}
			return _extensibleProperties[name];
		}
		/// <summary>
		/// Ensures that the property with the given name is defined on this element
		/// as an extensible property with the given type and default value.
		/// </summary>
		/// <param name="name">name of extensible property</param>
		/// <param name="type">type of extensible property</param>
		/// <param name="defaultValue">default value of extensible property</param>
		/// <returns>true if the property definition was added</returns>
		public bool EnsureExtensiblePropertyDefined(string name, Type type, object defaultValue)
		{
			// When no stereotype is defined for this element's exact type, one is added.
			var graph = this.Store.ElementDirectory.FindElements<StateGraph>()[0];
			// Matches the exact runtime type, just as the find helpers do.
			var st = graph.DefinedStereoTypes.FirstOrDefault(s => s.BaseModelElementType == this.GetType());
			if (st == null)
			{
				// The new stereotype is named after the type's short name and is owned by the root
				// graph.
				st = new StereoType { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = graph };
				// Added through the list property because DefinedStereoTypes only gives a
				// read-only wrapper.
				graph.DefinedStereoTypesAsList.Add(st);
			}
			// Names compare with string equality, so case matters.
			var typeddef = st.DefinedProperties.FirstOrDefault(p => p.PropertyName == name);
			if (typeddef == null)
			{
			  // Reports true only when this call added the definition.
			  st.DefinedProperties.Add(new ExtensibleProperty { PropertyName = name, PropertyType = type,DefaultValueAsObject=defaultValue });
			  return true;
			}

			
			// An existing definition is left as it is, even if its type or default differs from
			// the arguments.
			return false;
		}

		/// <summary>
		/// Get a list of populated extensible properties
		/// </summary>
		 System.Collections.Generic.List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
		  {
			// Produces one entry per stored key, in dictionary order. A null value becomes a null
			// string.
			var list = new System.Collections.Generic.List<ExtensiblePropertyInstance>();
			foreach(var v in _extensibleProperties.Keys)
			{
			  var pv = new ExtensiblePropertyInstance();
			  pv.Name = v;
			  // Uses the value's ToString. SetExtensiblePropertyInstanceValues later converts that
			  // string back through ConvertValue.
			  pv.ValueAsString = _extensibleProperties[v] != null ? _extensibleProperties[v].ToString() :  null;
			  list.Add(pv);
			}

			return list;
		  }
		#endregion
		/// <summary>
		/// Stays null until either stereotype property is first read. Setting
		/// DefinedStereoTypesAsList also fills it.
		/// </summary>
		private System.Collections.Generic.List<StereoType> _DefinedStereoTypes;

		[System.ComponentModel.Browsable(false)]
		public System.Collections.Generic.List<StereoType> DefinedStereoTypesAsList
		{
			get
			{
				if (this._DefinedStereoTypes == null)
				{
					// The first read, through either property, builds the default stereotype set.
					this.InitializeStereotypes();
				}
				return this._DefinedStereoTypes;
			}
			set
			{
				this._DefinedStereoTypes = value;
				// Re-parents every assigned stereotype to this graph. Assigning null throws at
				// this call.
				this._DefinedStereoTypes.ForEach(s => s.ModelElement = this);
			}
		}

		/// <summary>
		/// Excluded from XML serialization, which leaves DefinedStereoTypesAsList as the serialized
		/// form.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public System.Collections.Generic.IEnumerable<StereoType> DefinedStereoTypes
		{
			get
			{
				if (this._DefinedStereoTypes == null)
				{
					this.InitializeStereotypes();
				}
				// The read-only wrapper is built over the live list on every call, so later
				// additions show through it but callers cannot add.
				return new ReadOnlyCollection<StereoType>(this._DefinedStereoTypes);
			  }
		}

		/// <summary>
		/// Builds eight default stereotypes, one for each element type listed, all owned by this
		/// graph.
		/// </summary>
		private void InitializeStereotypes()
		{
			this._DefinedStereoTypes = new System.Collections.Generic.List<StereoType>()
		{
		  new StereoType { BaseModelElementType = typeof(StateGraph), StereoTypeName="<JobQueue><Job Id=\"StateDiagram\" TransactionPerformer=\"DslSamples.DummyTransactionPerformer, DslSamples0C61424D270D91F3\" /></JobQueue>", ModelElement = this }, new StereoType { BaseModelElementType = typeof(Synchronization), StereoTypeName="synchronization-00000000-0000-0000-0000-000000000000", ModelElement = this }, new StereoType { BaseModelElementType = typeof(State), StereoTypeName="state-00000000-0000-0000-0000-000000000000", ModelElement = this }, new StereoType { BaseModelElementType = typeof(StartPoint), StereoTypeName="startPoint-00000000-0000-0000-0000-000000000000", ModelElement = this }, new StereoType { BaseModelElementType = typeof(Flow), StereoTypeName="transition-00000000-0000-0000-0000-000000000000", ModelElement = this }, new StereoType { BaseModelElementType = typeof(EndPoint), StereoTypeName="endPoint-00000000-0000-0000-0000-000000000000", ModelElement = this }, new StereoType { BaseModelElementType = typeof(ConditionState), StereoTypeName="direction-00000000-0000-0000-0000-000000000000", ModelElement = this }, new StereoType { BaseModelElementType = typeof(Comment), StereoTypeName="comment-00000000-0000-0000-0000-000000000000", ModelElement = this }
		};
		}
		private string modelFile;

		/// <summary>
		///   The path to the XML DSL-language file, relative or absolute.
		/// </summary>
		public string ModelFile
		{
			get
			{
				return this.modelFile;
			}
			// Only code in this assembly can set the path; SaveModel reads it.
			internal set
			{
				this.modelFile = value;
			}
		}

		/// <summary>
		///   Saves the current model to the path in ModelFile.
		/// </summary>
		public void SaveModel()
		{
			// Collects the messages reported by the helper during the save.
			Microsoft.VisualStudio.Modeling.SerializationResult serializationResult = new Microsoft.VisualStudio.Modeling.SerializationResult();
			// Save errors reported through the result are passed to the caller as an exception.
			// ModelFile must be set first.
			StateDiagramsSerializationHelper.Instance.SaveModel(serializationResult, this, ModelFile);
			if (serializationResult.Failed)
			{
				// All result messages are joined, one per line, into the exception text.
				throw new InvalidOperationException(string.Join(Environment.NewLine, serializationResult.Select(m => m.Message).ToArray()));
			}
		}

		#region TargetClass domain property

		/// <summary>
		/// Gets or sets the value of the TargetClass domain property.
		/// </summary>
		[DisplayNameResource("dorbevo.Modelling.StateDiagrams.StateGraph/TargetClass.DisplayName", typeof(StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.StateDiagrams.StateGraph/TargetClass.Description", typeof(StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		[DomainObjectId("7bc99648-e832-4bcb-be96-367fe98fbf1c")]
		public string TargetClass
		{
			[DebuggerStepThrough]
			get
			{
				return this.targetClassPropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				// Setting goes through the handler so the store sees the change. Getting reads the
				// backing field directly.
				TargetClassPropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// Value handler for the StateGraph.TargetClass domain property.
		/// </summary>
		internal sealed class TargetClassPropertyHandler : DomainPropertyValueHandler<StateGraph, string>
		{
			/// <summary>
			/// Gets the singleton instance of the handler.
			/// </summary>
			public static readonly TargetClassPropertyHandler Instance = new TargetClassPropertyHandler();

			/// <summary>
			/// Private, so the static Instance is the only handler.
			/// </summary>
			private TargetClassPropertyHandler()
			{
			}

			/// <summary>
			/// Gets the Id of the TargetClass domain property.
			/// </summary>
			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					return TargetClassDomainPropertyId;
				}
			}

			/// <summary>
			/// Gets the property value of the given element.
			/// </summary>
			public sealed override string GetValue(StateGraph element)
			{
				if (element == null) throw new ArgumentNullException("element");
				return element.targetClassPropertyStorage;
			}

			/// <summary>
			/// Sets the property value of the given element, raising change notifications when it differs.
			/// </summary>
			public sealed override void SetValue(StateGraph element, string newValue)
			{
				if (element == null) throw new ArgumentNullException("element");

				string oldValue = GetValue(element);
				// String inequality compares values, so assigning an equal string raises no
				// notifications. Null and empty count as different.
				if (newValue != oldValue)
				{
					// The changing notice fires before the field is written and the changed notice
					// after, so handlers see the old value first and then the new one.
					ValueChanging(element, oldValue, newValue);
					element.targetClassPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}

		#endregion

		#region Role accessors

		/// <summary>
		/// Gets the comments embedded in this StateGraph.
		/// </summary>
		public virtual LinkedElementCollection<Comment> Comments
		{
			[DebuggerStepThrough]
			get
			{
				// Resolved through the StateGraphHasComments embedding relationship, with this
				// graph in the StateGraph role.
				return GetRoleCollection<LinkedElementCollection<Comment>, Comment>(StateGraphHasComments.StateGraphDomainRoleId);
			}
		}

		/// <summary>
		/// Gets the flow elements embedded in this StateGraph.
		/// </summary>
		public virtual LinkedElementCollection<FlowElement> FlowElements
		{
			[DebuggerStepThrough]
			get
			{
				// Resolved through the StateGraphHasFlowElements embedding relationship.
				return GetRoleCollection<LinkedElementCollection<FlowElement>, FlowElement>(StateGraphHasFlowElements.StateGraphDomainRoleId);
			}
		}

		#endregion

		#region Merge

		/// <summary>
		/// Returns whether the given root element can be merged into this StateGraph.
		/// </summary>
		protected override bool CanMerge(ProtoElementBase rootElement, ElementGroupPrototype elementGroupPrototype)
		{
			// Throws even when rootElement is null and the call would otherwise reach the base
			// class.
			if (elementGroupPrototype == null) throw new ArgumentNullException("elementGroupPrototype");

			if (rootElement != null)
			{
				// Looks up the root's domain class in this partition's data directory.
				DomainClassInfo rootElementDomainInfo = this.Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);

				// IsDerivedFrom also matches subclasses, so any kind of FlowElement is accepted.
				if (rootElementDomainInfo.IsDerivedFrom(FlowElement.DomainClassId))
				{
					return true;
				}

				if (rootElementDomainInfo.IsDerivedFrom(Comment.DomainClassId))
				{
					return true;
				}
			}
			// Anything other than flow elements and comments is left to the base class.
			return base.CanMerge(rootElement, elementGroupPrototype);
		}

		/// <summary>
		/// Connects a merged element to this StateGraph.
		/// </summary>
		protected override void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup)
		{
			if (sourceElement == null) throw new ArgumentNullException("sourceElement");

			// Flow elements are checked first, then comments. Each kind is linked and the method
			// returns without calling the base class.
			FlowElement sourceFlowElement = sourceElement as FlowElement;
			if (sourceFlowElement != null)
			{
				this.FlowElements.Add(sourceFlowElement);
				return;
			}

			Comment sourceComment = sourceElement as Comment;
			if (sourceComment != null)
			{
				this.Comments.Add(sourceComment);
				return;
			}

			// Reads the current transaction, so a merge must run inside one. When the top-level
			// context carries this key, extension elements are dropped without being linked.
			if (sourceElement is ExtensionElement
				&& sourceElement.Store.TransactionManager.CurrentTransaction.TopLevelTransaction.Context.ContextInfo.ContainsKey("SkipExtensionElementMerge"))
			{
				return;
			}

			base.MergeRelate(sourceElement, elementGroup);
		}

		/// <summary>
		/// Removes the links between a merged element and this StateGraph.
		/// </summary>
		protected override void MergeDisconnect(ModelElement sourceElement)
		{
			if (sourceElement == null) throw new ArgumentNullException("sourceElement");

			FlowElement sourceFlowElement = sourceElement as FlowElement;
			if (sourceFlowElement != null)
			{
				// Deletes every link between this graph and the element, with both role ids passed
				// to Delete.
				foreach (ElementLink link in StateGraphHasFlowElements.GetLinks(this, sourceFlowElement))
				{
					link.Delete(StateGraphHasFlowElements.StateGraphDomainRoleId, StateGraphHasFlowElements.FlowElementDomainRoleId);
				}
				return;
			}

			Comment sourceComment = sourceElement as Comment;
			if (sourceComment != null)
			{
				foreach (ElementLink link in StateGraphHasComments.GetLinks(this, sourceComment))
				{
					// Same link removal as for flow elements, through the comments relationship.
					link.Delete(StateGraphHasComments.StateGraphDomainRoleId, StateGraphHasComments.CommentDomainRoleId);
				}
				return;
			}

			base.MergeDisconnect(sourceElement);
		}

		#endregion

		#region Validation

		/// <summary>
		/// Reports elements whose monikers resolve ambiguously.
		/// </summary>
		[ValidationMethod(ValidationCategories.Load | ValidationCategories.Save | ValidationCategories.Menu)]
		private void ValidateMonikerAmbiguity(ValidationContext context)
		{
			// Skipped while the store is in a serialization transaction.
			if (this.Store.InSerializationTransaction)
			{
				return;
			}

			// Resolvers are keyed by domain model id. Elements whose model has no resolver, or
			// only a null one, are skipped.
			IDictionary<Guid, IMonikerResolver> resolvers = StateDiagramsSerializationHelper.Instance.GetMonikerResolvers(this.Store);

			foreach (ModelElement element in this.Store.ElementDirectory.AllElements)
			{
				Guid domainModelId = element.GetDomainClass().DomainModel.Id;
				IMonikerResolver resolver = null;
				if (resolvers.TryGetValue(domainModelId, out resolver) && resolver != null)
				{
					SimpleMonikerResolver simpleResolver = resolver as SimpleMonikerResolver;
					if (simpleResolver != null)
					{
						try
						{
							// Registering an element whose moniker is already held throws
							// AmbiguousMonikerException. The exception is logged and the scan
							// carries on to the next element.
							simpleResolver.ProcessAddedElement(element);
						}
						catch (AmbiguousMonikerException ambiguousMonikerException)
						{
							// The resource text gets three arguments: the moniker, the element
							// just scanned, and the element it conflicts with.
							string message = string.Format(
								CultureInfo.CurrentCulture,
								StateDiagramsDomainModel.SingletonResourceManager.GetString("AmbiguousMoniker"),
								ambiguousMonikerException.Moniker,
								SerializationUtilities.GetElementName(element),
								SerializationUtilities.GetElementName(ambiguousMonikerException.Element));
							// Logged against this graph and the conflicting element.
							context.LogError(message, "AmbiguousMoniker", this, ambiguousMonikerException.Element);
						}
					}
				}
			}

			// Resets each simple resolver so the registrations made by this scan are discarded.
			foreach (IMonikerResolver resolver in resolvers.Values)
			{
				SimpleMonikerResolver simpleResolver = resolver as SimpleMonikerResolver;
				if (simpleResolver != null)
				{
					simpleResolver.Reset();
				}
			}

			// Clears the dictionary the helper returned once the scan is done.
			resolvers.Clear();
		}

		#endregion
	}
}
