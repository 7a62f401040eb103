/*
 * Defines the root element of the activity diagram model, which embeds comments and actors and
 * carries extensible properties. Property values live in a private dictionary, while their types
 * and defaults come from stereotype definitions. There is one stereotype per element type, built
 * lazily by InitializeStereotypes and searched across every FlowGraph in the store by exact
 * runtime type. Setting a value looks up the declared type and converts to it with
 * Convert.ChangeType; reading falls back to the stereotype default when nothing was stored. Merge
 * overrides route dropped comments and actors into their embedding collections, SaveModel writes
 * to ModelFile, and a validation method checks the store for ambiguous monikers.
 */
namespace dorbevo.Modelling.ActivityDiagram
{
    using System.ComponentModel;
    using System.Collections.Generic;
    using System;
    using System.Linq;

    using Microsoft.VisualStudio.Modeling;
    using Microsoft.VisualStudio.Modeling.Diagrams;

    using Microsoft.VisualStudio.Modeling.Design;
    using Microsoft.VisualStudio.Modeling.Validation;

    /// <summary>
    /// FlowGraph is used to model a new domain.
    /// </summary>
    [System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.DomainObjectId("64c43c76-dff0-4795-86ab-71e5ae2b68f8")]
	[Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel))]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.ActivityDiagram.FlowGraph.DisplayName"
		, typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel)
		, "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.ActivityDiagram.FlowGraph.Description"
		, typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel)
		, "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
    // The root element in this model.
	[global::System.ComponentModel.TypeDescriptionProvider(typeof(AdditionalPropertiesProvider))]
	[global::Microsoft.VisualStudio.Modeling.Validation.ValidationState(ValidationState.Enabled)]
	public class FlowGraph : NamedElement, IExtensiblePropertiesObject, IExtensiblePropertiesProvider
	{
        /// <summary>
        /// Values set on this graph, keyed by property name and held after conversion to the
        /// declared type, not as strings. A key that holds null still counts as set, so reads
        /// return null rather than a default.
        /// </summary>
        private Dictionary<string, object> _extensibleProperties = new Dictionary<string, object>();

        #region IExtensiblePropertiesObject implemetation

        /// <summary>
        /// Unlike GetExtensiblePropertyValue, a missing name yields the caller's defaultvalue
        /// rather than the stereotype default; the instance argument is not used.
        /// </summary>
        object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
        {
            if (_extensibleProperties.ContainsKey(propname))
                return _extensibleProperties[propname];
            else
                return defaultvalue;
        }
        void IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
        {
            // Goes through the typed conversion path, so the string "3" for a property declared as
            // int is kept as the integer 3.
            SetValueFromString(propname, value);
        }
        void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(List<ExtensiblePropertyInstance> list)
        {
            // Restores values from their string form; each one passes through SetValue and so
            // through type conversion, and a later entry with the same name overwrites an earlier
            // one.
            foreach (ExtensiblePropertyInstance instance in list)
            {
                ((IExtensiblePropertiesObject)this).SetValue(this, instance.Name, instance.ValueAsString);
            }
        }

        /// <summary>
        /// Walks every FlowGraph in the store, then every stereotype whose BaseModelElementType
        /// equals this element's exact runtime type, and returns the default of the first property
        /// with a matching name. A subclass of FlowGraph would not match the FlowGraph stereotype.
        /// </summary>
        private object FindExtensiblePropertyDefaultValue(string name)
        {
            foreach (var m in this.Store.ElementDirectory.FindElements<FlowGraph>())
            {
                var model = m as FlowGraph;
                foreach (var stereoType in model.DefinedStereoTypes)
                {
                    if (this.GetType() == stereoType.BaseModelElementType)
                    {
                        foreach (var property in stereoType.DefinedProperties)
                        {
                            if (property.PropertyName == name)
                                return property.DefaultValueAsObject;
                        }
                    }
                }
            }
            // When no definition matches, a new plain object is returned, not null.
            return new object(); // not found
        }

        /// <summary>
        /// Same search order as FindExtensiblePropertyDefaultValue, returning the declared type
        /// instead of the default.
        /// </summary>
        private Type FindExtensiblePropertyType(string name)
        {
            foreach (var m in this.Store.ElementDirectory.FindElements<FlowGraph>())
            {
                var model = m as FlowGraph;
                foreach (var stereoType in model.DefinedStereoTypes)
                {
                    if (this.GetType() == stereoType.BaseModelElementType)
                    {
                        foreach (var property in stereoType.DefinedProperties)
                        {
                            if (property.PropertyName == name)
                                return property.PropertyType;
                        }
                    }
                }
            }
            // Falling back to object gives SetValueFromString a target type even for names that no
            // stereotype defines.
            return typeof(object); // not found

        }

        private void SetValueFromString(string propname, object value)
        {
            // first determine the type of the property, then convert the string to this type and save
            var type = FindExtensiblePropertyType(propname);

            // A null value is stored as null without conversion. A non-null value is converted,
            // and Convert.ChangeType throws if it cannot be, for example "abc" to int, in which
            // case the earlier value stays in place.
            if (value != null)
            {
                if (type != null)
                    _extensibleProperties[propname] = Convert.ChangeType(value, type);
            }
            else
                _extensibleProperties[propname] = null;

        }

        /// <summary>
        /// A stored value, including null, wins over any definition; otherwise the stereotype
        /// default is returned, or a plain object when no definition exists.
        /// </summary>
        public object GetExtensiblePropertyValue(string name)
        {
            if (_extensibleProperties.ContainsKey(name))
                return _extensibleProperties[name];
            else
                return FindExtensiblePropertyDefaultValue(name);
        }

        /// <summary>
        /// Returns true only when it added the property. When the name is already defined on the
        /// stereotype, it returns false and leaves the existing type and default unchanged.
        /// </summary>
        public bool EnsureExtensiblePropertyDefined(string name, Type type, object defaultValue)
        {
            // This takes the first FlowGraph in the store and throws if there is none.
            // When no stereotype has this element's exact runtime type, one is added for it.
            var fg = this.Store.ElementDirectory.FindElements<FlowGraph>()[0];
            var sd = fg.DefinedStereoTypes.FirstOrDefault(s => s.BaseModelElementType == this.GetType());
            if (sd == null)
            {
                // The new stereotype is named after the runtime type's simple name and is owned by
                // the first graph in the store, which need not be this one.
                sd = new StereoType { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = fg };
                // Adds to the underlying list, since DefinedStereoTypes only exposes a read-only
                // wrapper over it.
                fg.DefinedStereoTypesAsList.Add(sd);
            }

            var property = sd.DefinedProperties.FirstOrDefault(p => p.PropertyName == name);
            if (property == null)
            {
                sd.DefinedProperties.Add(new ExtensibleProperty { PropertyName = name, PropertyType = type, DefaultValueAsObject = defaultValue });
                return true;
            }

            return false;
        }


        /// <summary>
        /// Produces one entry per stored key, turning each value into text with ToString. Null
        /// values stay null, so SetExtensiblePropertyInstanceValues restores them as null.
        /// </summary>
        List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
        {
            List<ExtensiblePropertyInstance> list = new List<ExtensiblePropertyInstance>();
            foreach (string name in _extensibleProperties.Keys)
            {
                ExtensiblePropertyInstance instance = new ExtensiblePropertyInstance();
                instance.Name = name;
                instance.ValueAsString = _extensibleProperties[name] != null ? _extensibleProperties[name].ToString() : null;
                list.Add(instance);
            }
            return list;
        }



        /// <summary>
        /// Backing list for both stereotype properties; it stays null until the first read or
        /// assignment.
        /// </summary>
        List<StereoType> _DefinedStereoTypes;

        // This property gets invoked for serialization
        [Browsable(false)]
		public List<StereoType> DefinedStereoTypesAsList
        {
            get
            {
                // Reading builds the built-in stereotypes on first use, so this getter never
                // returns null.
                if (_DefinedStereoTypes == null)
                    InitializeStereotypes();

                return _DefinedStereoTypes;
            }

            set
            {
                // Serialization assigns a whole list here, and each stereotype in it is re-pointed
                // at this graph as owner. A null value throws from the ForEach call.
                _DefinedStereoTypes = value;

                _DefinedStereoTypes.ForEach(s => s.ModelElement = this);
            }
        }

		/// <summary>
		/// Excluded from XML serialization; DefinedStereoTypesAsList carries the same list.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore]
        public IEnumerable<StereoType> DefinedStereoTypes
        {
            get
            {
                if (_DefinedStereoTypes == null)
                    InitializeStereotypes();

                 // The ReadOnlyCollection wraps the live list, so stereotypes added later through
                 // DefinedStereoTypesAsList also appear in a wrapper obtained earlier.
                 return new System.Collections.ObjectModel.ReadOnlyCollection<StereoType>(_DefinedStereoTypes);
            }
        }


        /// <summary>
        /// This defines one stereotype per built-in element type, each owned by this graph. Lookups
        /// compare BaseModelElementType exactly, so a new element type without an entry here gets
        /// one only when EnsureExtensiblePropertyDefined first defines a property for it.
        /// </summary>
        private void InitializeStereotypes()
        {
            _DefinedStereoTypes = new List<StereoType>();
            // s and _DefinedStereoTypes point to the same list, so adds through either land in one
            // place.
            var s = _DefinedStereoTypes;

            #region stereotypes            

            // The FlowGraph entry lets the lookups above find definitions for this class itself.
            // Eleven stereotypes are added in all: this one followed by ten diagram element types.
            var ste = new StereoType();
            ste.BaseModelElementType = typeof(FlowGraph);
            ste.StereoTypeName = "FlowGraph";
            ste.ModelElement = this;
            _DefinedStereoTypes.Add(ste);

            // stereotype that map model elements to stereotype definitions
            var Actor = new StereoType();
            Actor.BaseModelElementType = typeof(global::dorbevo.Modelling.ActivityDiagram.Actor);
            Actor.StereoTypeName = "Actor";
            Actor.ModelElement = this;
            s.Add(Actor);

            var Comment = new StereoType();
            Comment.BaseModelElementType = typeof(global::dorbevo.Modelling.ActivityDiagram.Comment);
            Comment.StereoTypeName = "Comment";
            Comment.ModelElement = this;
            s.Add(Comment);

            var EndPoint = new StereoType();
            EndPoint.BaseModelElementType = typeof(global::dorbevo.Modelling.ActivityDiagram.EndPoint);
            EndPoint.StereoTypeName = "EndPoint";
            EndPoint.ModelElement = this;
            s.Add(EndPoint);

            var Flow = new StereoType();
            Flow.BaseModelElementType = typeof(global::dorbevo.Modelling.ActivityDiagram.Flow);
            Flow.StereoTypeName = "Flow";
            Flow.ModelElement = this;
            s.Add(Flow);

            var StartPoint = new StereoType();
            StartPoint.BaseModelElementType = typeof(global::dorbevo.Modelling.ActivityDiagram.StartPoint);
            StartPoint.StereoTypeName = "StartPoint";
            StartPoint.ModelElement = this;
            s.Add(StartPoint);

            var MergeBranch = new StereoType();
            MergeBranch.BaseModelElementType = typeof(global::dorbevo.Modelling.ActivityDiagram.MergeBranch);
            MergeBranch.StereoTypeName = "MergeBranch";
            MergeBranch.ModelElement = this;
            s.Add(MergeBranch);

            var Task = new StereoType();
            Task.BaseModelElementType = typeof(global::dorbevo.Modelling.ActivityDiagram.Task);
            Task.StereoTypeName = "Task";
            Task.ModelElement = this;
            s.Add(Task);

            var Synchronization = new StereoType();
            Synchronization.BaseModelElementType = typeof(global::dorbevo.Modelling.ActivityDiagram.Synchronization);
            Synchronization.StereoTypeName = "Synchronization";
            Synchronization.ModelElement = this;
            s.Add(Synchronization);

            var ObjectInState = new StereoType();
            ObjectInState.BaseModelElementType = typeof(global::dorbevo.Modelling.ActivityDiagram.ObjectInState);
            ObjectInState.StereoTypeName = "ObjectInState";
            ObjectInState.ModelElement = this;
            s.Add(ObjectInState);

            var ObjectFlow = new StereoType();
            ObjectFlow.BaseModelElementType = typeof(global::dorbevo.Modelling.ActivityDiagram.ObjectFlow);
            ObjectFlow.StereoTypeName = "ObjectFlow";
            ObjectFlow.ModelElement = this;
            s.Add(ObjectFlow);
            #endregion
        }

		
		/// <summary>
		/// Same value as the DomainObjectId attribute on the class; the store constructor uses it
		/// to choose a partition.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x64c43c76
												, 0xdff0
												, 0x4795
												, 0x86
												, 0xab
												, 0x71
												, 0xe5
												, 0xae
												, 0x2b
												, 0x68
												, 0xf8);

		/// <summary>
		/// A null store yields a null partition, which is passed on to the partition constructor.
		/// </summary>
		public FlowGraph(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				this((store == null ? null : store.DefaultPartitionForClass(DomainClassId)), propertyAssignments)
		{
		}

		public FlowGraph(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(partition, propertyAssignments)
		{
		}

        private string modelFile;

        /// <summary>
        /// Target path for SaveModel; only code in this assembly can set it.
        /// </summary>
        public string ModelFile
        {
            get
            {
                return this.modelFile;
            }

            internal set
            {
                this.modelFile = value;
            }
        }

        public void SaveModel()
        {
            SerializationResult serializationResult = new SerializationResult();
            // A failure reported through the result is thrown to the caller.
            global::dorbevo.Modelling.ActivityDiagram.ActivitySerializationHelper.Instance.SaveModel(serializationResult, this, this.ModelFile);
            if (serializationResult.Failed)
            {
                // String concatenation turns a ModelFile that was never set into an empty part of
                // the message.
                throw new InvalidOperationException("The model could not be saved to " + ModelFile + ".");
            }
        }


        // domain properties
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.Comment> Comments
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// Elements linked through the FlowGraphHasComments embedding, seen from this
				// graph's side. The collection is live, so adding to it creates a link.
				return base.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.Comment>, global::dorbevo.Modelling.ActivityDiagram.Comment>(global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments.FlowGraphDomainRoleId);
			}
		}

		// domain properties
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.Actor> Actors
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// Same as Comments, for actors linked through FlowGraphHasActors.
				return base.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ActivityDiagram.Actor>, global::dorbevo.Modelling.ActivityDiagram.Actor>(global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.FlowGraphDomainRoleId);
			}
		}
	
		/// <summary>
		/// Accepts a dropped group whose root is, or derives from, Comment or Actor. A null root or
		/// any other root is left to the base class, and a null prototype throws.
		/// </summary>
		protected override bool CanMerge(global::Microsoft.VisualStudio.Modeling.ProtoElementBase rootElement, global::Microsoft.VisualStudio.Modeling.ElementGroupPrototype elementGroupPrototype)
		{
			if (elementGroupPrototype == null) throw new global::System.ArgumentNullException("elementGroupPrototype");
			if (rootElement != null)
			{
				// The class info comes from the prototype's store by the root's domain class id,
				// so derived classes also match through IsDerivedFrom.
				global::Microsoft.VisualStudio.Modeling.DomainClassInfo rootElementClassInfo = elementGroupPrototype.Store.DefaultPartitionForClass(rootElement.DomainClassId).DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
				if (rootElementClassInfo.IsDerivedFrom(global::dorbevo.Modelling.ActivityDiagram.Comment.DomainClassId))
					return true;
				if (rootElementClassInfo.IsDerivedFrom(global::dorbevo.Modelling.ActivityDiagram.Actor.DomainClassId))
					return true;
			}
			
			return base.CanMerge(rootElement, elementGroupPrototype);
		}
	
		/// <summary>
		/// Comments and actors are added to their embedding collections and the method returns at
		/// once. An ExtensionElement is skipped when the top-level transaction's context holds the
		/// given key; everything else goes to the base class.
		/// </summary>
		protected override void MergeRelate(global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement, global::Microsoft.VisualStudio.Modeling.ElementGroup elementGroup)
		{
			if (sourceElement == null) throw new global::System.ArgumentNullException("sourceElement");
			global::dorbevo.Modelling.ActivityDiagram.Comment commentInstance;
			commentInstance = sourceElement as global::dorbevo.Modelling.ActivityDiagram.Comment;
			if (commentInstance != null)
			{
				this.Comments.Add(commentInstance);
				return;
			}
	
			global::dorbevo.Modelling.ActivityDiagram.Actor actorInstance = sourceElement as global::dorbevo.Modelling.ActivityDiagram.Actor;
			if (actorInstance != null)
			{
				this.Actors.Add(actorInstance);
				return;
			}
			if (sourceElement is global::Microsoft.VisualStudio.Modeling.ExtensionElement)
			{
				// Reads the context of the outermost transaction, so the key is found even when
				// the merge runs inside a nested transaction.
				if (sourceElement.Store.TransactionManager.CurrentTransaction.TopLevelTransaction.Context.ContextInfo.ContainsKey("global::dorbevo.Modelling.ActivityDiagram.IsUMTDropReplaceOperation"))
				{
					return;
				}
		    }		
			base.MergeRelate(sourceElement, elementGroup);
		}
	
		
		/// <summary>
		/// Undoes MergeRelate for comments and actors by deleting each link between this graph and
		/// the element, passing both role ids of the relationship; other elements go to the base
		/// class.
		/// </summary>
		protected override void MergeDisconnect(global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement)
		{
			if (sourceElement == null) throw new global::System.ArgumentNullException("sourceElement");
			global::dorbevo.Modelling.ActivityDiagram.Comment commentInstance = sourceElement as global::dorbevo.Modelling.ActivityDiagram.Comment;
			if (commentInstance != null)
			{
				foreach (global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments link in global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments.GetLinks(this, commentInstance))
				{
					link.Delete(global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments.FlowGraphDomainRoleId, global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments.CommentDomainRoleId);
				}
				return;
			}
			
			global::dorbevo.Modelling.ActivityDiagram.Actor actorInstance = sourceElement as global::dorbevo.Modelling.ActivityDiagram.Actor;
			if (actorInstance != null)
			{
				foreach (global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors link in global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.GetLinks(this, actorInstance))
				{
					link.Delete(global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.FlowGraphDomainRoleId, global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors.ActorDomainRoleId);
				}
				return;
			}			
			base.MergeDisconnect(sourceElement);
		}

        /// <summary>
        /// Runs on open, on save and when validation is started from the menu.
        /// </summary>
        [global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu)]
        private void ValidateMonikerAmbiguity(ValidationContext context)
        {
            // In a serialization transaction we shouldn't have to do any work, since a moniker resolver already walked the model.
            if (this.Store.InSerializationTransaction)
            {
                return;
            }

            var activityDiagramSerializationHelper = global::dorbevo.Modelling.ActivityDiagram.ActivitySerializationHelper.Instance;
            // Resolvers are keyed by domain model id and are matched below against the model of
            // each element's domain class.
            IDictionary<Guid, IMonikerResolver> monikerResolvers = activityDiagramSerializationHelper.GetMonikerResolvers(this.Store);

            // Each element is handed to its model's simple resolver, which registers its moniker.
            // A second element with the same moniker makes it throw AmbiguousMonikerException,
            // which is logged, and the loop goes on with the next element.
            foreach (ModelElement element in this.Store.ElementDirectory.AllElements)
            {
                Guid domainModelId = element.GetDomainClass().DomainModel.Id;

                IMonikerResolver monikerResolver = null;
                if (monikerResolvers.TryGetValue(domainModelId, out monikerResolver) && monikerResolver != null)
                {
                    SimpleMonikerResolver simpleMonikerResolver = monikerResolver as SimpleMonikerResolver;
                    if (simpleMonikerResolver != null)
                    {
                        try
                        {
                            simpleMonikerResolver.ProcessAddedElement(element);
                        }
                        catch (AmbiguousMonikerException exception)
                        {
                            // The resource string receives the moniker, the checked element's name
                            // and then the name of the element already holding that moniker. The
                            // error is attached to this graph and to that other element.
                            context.LogError(string.Format(System.Globalization.CultureInfo.CurrentCulture, ActivityDomainModel.SingletonResourceManager.GetString("AmbiguousMonikerError"), exception.Moniker, SerializationUtilities.GetElementName(element), SerializationUtilities.GetElementName(exception.Element)), "AmbiguousMonikerError", this, exception.Element);
                        }
                    }
                }
            }

            // Each simple resolver is reset after the pass, so the monikers registered above do
            // not remain for the next run.
            foreach (IMonikerResolver monikerResolver in monikerResolvers.Values)
            {
                SimpleMonikerResolver simpleMonikerResolver = monikerResolver as SimpleMonikerResolver;
                if (simpleMonikerResolver != null)
                {
                    simpleMonikerResolver.Reset();
                }
            }

            // Empties the dictionary returned by GetMonikerResolvers once the pass is done.
            monikerResolvers.Clear();
        }

		#endregion

	}
}
