/*
 * Holds the top element of the component model: it owns Component and Comment elements through two
 * relationship role collections, accepts them when they are merged in, and stores a dictionary of
 * extra per-element property values. What each extra property means (its type and default) is not
 * stored here. It is looked up in the stereotype list of the first ComponentModel in the store,
 * matching this object's exact runtime type. That list is built lazily with seven built-in entries
 * the first time either stereotype property is read. Writes go through SetValueFromString, which
 * converts to the defined type. Reads fall back to the stereotype default. The class also checks
 * monikers for ambiguity on validation and saves itself to ModelFile.
 */
namespace dorbevo.Modelling.Components
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.VisualStudio.Modeling;
    using Microsoft.VisualStudio.Modeling.Design;
    using Microsoft.VisualStudio.Modeling.Diagrams;
    
    
    /// <summary>
    /// Domain Specific Language model definition.
    /// </summary>
    [global::Microsoft.VisualStudio.Modeling.DomainModelOwnerAttribute(typeof(ComponentsDesignerDomainModel))]
    [global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("2c5066fc-a5e3-4ba6-8f9a-db79c3fcf5aa")]
    [global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.Components.ComponentModel.DisplayName", typeof(ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
    [global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.Components.ComponentModel.Description", typeof(ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
    [global::Microsoft.VisualStudio.Modeling.Validation.ValidationStateAttribute(global::Microsoft.VisualStudio.Modeling.Validation.ValidationState.Enabled)]
    [System.CLSCompliant(true)]
    [System.ComponentModel.TypeDescriptionProvider(typeof(AdditionalPropertiesProvider))]
    public class ComponentModel : NamedElement, IExtensiblePropertiesObject, IExtensiblePropertiesProvider
    {
        
        /// <summary>
        /// Backing field for ModelFile, which is the only code that reads or writes it.
        /// </summary>
        private string az;

        /// <summary>
        /// Values that were explicitly set, keyed by case-sensitive property name. A key stored
        /// with a null value counts as set, so GetValue returns that null rather than the caller's
        /// default.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, object> _extensibleProperties = new System.Collections.Generic.Dictionary<string, object>();

        /// <summary>
        /// Stays null until first read through DefinedStereoTypesAsList or DefinedStereoTypes,
        /// which fill it via InitializeStereotypes, or until the setter replaces it.
        /// </summary>
        private System.Collections.Generic.List<global::dorbevo.Modelling.Components.StereoType> _DefinedStereoTypes;

        // custom implementation of extensible properties
        object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
        {
            // The instance argument is ignored; only this object's dictionary is consulted, and
            // stereotype defaults are not used here, unlike GetExtensiblePropertyValue.
            var res = _extensibleProperties.ContainsKey(propname) ? _extensibleProperties[propname] : defaultvalue;
            return res;
        }

        void IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
        {
            // Routing through SetValueFromString means every write is converted to the type
            // declared for the property, so the dictionary holds typed values rather than raw
            // strings.
            SetValueFromString(propname, value);
        }

        void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(System.Collections.Generic.List<ExtensiblePropertyInstance> list)
        {
            // Entries are applied in list order, so a name that appears twice keeps the value of
            // its last entry; the list itself must not be null.
            foreach (var extensiblePropertyInstance in list)
                ((IExtensiblePropertiesObject)this).SetValue(this, extensiblePropertyInstance.Name, extensiblePropertyInstance.ValueAsString);
        }

        // returns default value for a given property name, if exists. Otherwise empty object
        private object FindExtensiblePropertyDefaultValue(string name)
        {
            // Index 0 requires at least one ComponentModel in the store, which may be a different
            // instance from this one. Matching uses exact runtime type equality, so a stereotype
            // for a base class does not apply to a derived class.
            foreach (var root in Store.ElementDirectory.FindElements<ComponentModel>()[0].DefinedStereoTypes)
            {
                if (GetType() == root.BaseModelElementType)
                {
                    foreach (var instance in root.DefinedProperties)
                    {
                        if (instance.PropertyName == name)
                            return instance.DefaultValueAsObject;
                    }
                }
            }
            // A new object is returned on each miss, so two misses never compare equal by
            // reference and the result is never null.
            return new object();
        }

        // returns type for a given property name, if exists. Otherwise object
        private System.Type FindExtensiblePropertyType(string name)
        {
            // The search is the same as in FindExtensiblePropertyDefaultValue, and the first
            // stereotype and property matching this type and name win.
            foreach (var root in Store.ElementDirectory.FindElements<ComponentModel>()[0].DefinedStereoTypes)
            {
                if (GetType() == root.BaseModelElementType)
                {
                    foreach (var instance in root.DefinedProperties)
                    {
                        if (instance.PropertyName == name)
                            return instance.PropertyType;
                    }
                }
            }

            // An undefined property falls back to object, so SetValueFromString still stores
            // something for a name that no stereotype declares.
            return typeof(object);
        }

        // Gets value from value extensible property name. Uses default value if property name was not set.
        public object GetExtensiblePropertyValue(string name)
        {
            // For an unset property, the default comes from the matching stereotype, or a fresh
            // object when none is defined.
            return
                _extensibleProperties.ContainsKey (name)
                    ? _extensibleProperties [name]
                    : FindExtensiblePropertyDefaultValue (name);
        }

        // Sets value from string extensible property name. Uses strict type checking.
        private void SetValueFromString(string propname, object value)
        {
            // The type is looked up on every write, so a later change to a stereotype's property
            // type affects subsequent writes but not values already stored.
            var type = FindExtensiblePropertyType (propname);
            // Non-null values are converted. For example, "42" written to a property declared as
            // Int32 is stored as the integer 42, while "abc" makes Convert.ChangeType throw and
            // leaves the old value in place.
            if (value!=null)
            {
                if (type != null)
                    _extensibleProperties[propname] = System.Convert.ChangeType(value, type);
            }
            else
            {
                // Null skips conversion and is kept as an explicit null entry rather than removing
                // the key.
                _extensibleProperties[propname] = null;
            }
        }

        // returns true if the property was not defined so far and has been added
        public bool EnsureExtensiblePropertyDefined(string name, Type type, object defaultValue)
        {
            // Definitions always live on the first ComponentModel in the store, not necessarily on
            // this instance.
            var element =  Store.ElementDirectory.FindElements<ComponentModel>()[0];
            // FirstOrDefault yields null when no stereotype has this exact type (a loaded list
            // replaces the one InitializeStereotypes creates); then one is added for this type.
            StereoType sterotype = element.DefinedStereoTypes.FirstOrDefault(s => (s.BaseModelElementType == GetType()));
            if (sterotype == null)
            {
                sterotype = new StereoType { BaseModelElementType = GetType(), StereoTypeName = GetType().Name, ModelElement = element };
                // The stereotype is added through the mutable list, since DefinedStereoTypes only
                // offers a read-only wrapper over the same list.
                element.DefinedStereoTypesAsList.Add(sterotype);
            }
            
            // The name is compared case-sensitively. If a property with this name already exists,
            // its type and default are left unchanged even when the arguments differ.
            if (sterotype.DefinedProperties.FirstOrDefault(p => p.PropertyName == name) == null)
            {
                // If some property is not defined yet this adds it to the sterotype defined properties
                sterotype.DefinedProperties.Add(new ExtensibleProperty(){PropertyName = name,PropertyType = type, DefaultValueAsObject = defaultValue});
                // True only when a new definition was added. A second call with the same name
                // returns false.
                return true;
            }
            return false;
        }

        // gets a list of the extensible property values that were set
        System.Collections.Generic.List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
        {
            // Only explicitly set values are listed; defaults coming from stereotypes are not
            // included.
            var list = new System.Collections.Generic.List<ExtensiblePropertyInstance>();
            foreach (var key in _extensibleProperties.Keys)
            {
                var instance = new ExtensiblePropertyInstance();
                instance.Name = key;
                // Values are turned into strings with ToString. They are turned back into typed
                // values by SetExtensiblePropertyInstanceValues through Convert.ChangeType, and
                // both conversions follow the current culture.
                instance.ValueAsString = _extensibleProperties[key]!=null ? _extensibleProperties[key].ToString() : null;
                list.Add(instance);
            }
            return list;
        }

        #region Stereotype Definition

        /// <summary>
        /// Hidden from property browsing. This is the mutable list that
        /// EnsureExtensiblePropertyDefined adds to.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public System.Collections.Generic.List<global::dorbevo.Modelling.Components.StereoType> DefinedStereoTypesAsList
        {
            get
            {
                // The first read builds the seven built-in stereotypes, so the getter never
                // returns null unless a null list was assigned.
                if ((_DefinedStereoTypes == null))
                {
                    this.InitializeStereotypes();
                }
                return this._DefinedStereoTypes;
            }
            set
            {
                // A replacement list is taken as given. Each entry is then back-linked to this
                // model, so stereotypes from elsewhere end up pointing here. Assigning null makes
                // the ForEach call throw.
                this._DefinedStereoTypes = value;
                this._DefinedStereoTypes.ForEach(SetStereoTypeModelElement);
            }
        }
        
        /// <summary>
        /// Read-only view of the defined stereotypes.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public System.Collections.Generic.IEnumerable<StereoType> DefinedStereoTypes
        {
            get
            {
                if ((_DefinedStereoTypes == null))
                {
                    this.InitializeStereotypes();
                }
                // ReadOnlyCollection wraps rather than copies, so entries added later through
                // DefinedStereoTypesAsList are visible through an earlier result.
                return new System.Collections.ObjectModel.ReadOnlyCollection<StereoType>(this._DefinedStereoTypes);
            }
        }

        /// <summary>
        /// Adds one stereotype for each of seven element types, each back-linked to this model. Two
        /// entries share the name "Component", for ComponentModel and Component, so lookups
        /// elsewhere rely on BaseModelElementType, not on the name.
        /// </summary>
        private void InitializeStereotypes()
        {
            _DefinedStereoTypes = new System.Collections.Generic.List<global::dorbevo.Modelling.Components.StereoType>();
            var stereoType1 = new StereoType();
            stereoType1.BaseModelElementType = typeof(ComponentModel);
            stereoType1.StereoTypeName = "Component";
            stereoType1.ModelElement = this;
            _DefinedStereoTypes.Add(stereoType1);
            StereoType stereoType = new StereoType();
            stereoType.BaseModelElementType = typeof(Generalization);
            stereoType.StereoTypeName = "Generalization";
            stereoType.ModelElement = this;
            _DefinedStereoTypes.Add(stereoType);
            StereoType stereoType2 = new StereoType();
            stereoType2.BaseModelElementType = typeof(Connection);
            stereoType2.StereoTypeName = "Connection";
            stereoType2.ModelElement = this;
            _DefinedStereoTypes.Add(stereoType2);
            StereoType stereoType3 = new StereoType();
            stereoType3.BaseModelElementType = typeof(InPort);
            stereoType3.StereoTypeName = "InPort";
            stereoType3.ModelElement = this;
            _DefinedStereoTypes.Add(stereoType3);
            StereoType stereoType4 = new StereoType();
            stereoType4.BaseModelElementType = typeof(OutPort);
            stereoType4.StereoTypeName = "OutPort";
            stereoType4.ModelElement = this;
            _DefinedStereoTypes.Add(stereoType4);
            StereoType stereoType5 = new StereoType();
            stereoType5.BaseModelElementType = typeof(Component);
            stereoType5.StereoTypeName = "Component";
            stereoType5.ModelElement = this;
            _DefinedStereoTypes.Add(stereoType5);
            StereoType stereoType6 = new StereoType();
            stereoType6.BaseModelElementType = typeof(Comment);
            stereoType6.StereoTypeName = "Comment";
            stereoType6.ModelElement = this;
            _DefinedStereoTypes.Add(stereoType6);
        }
        #endregion
        
        /// <summary>
        /// Assigned in the static constructor to the same GUID that DomainObjectIdAttribute gives
        /// for this class.
        /// </summary>
        public static readonly System.Guid DomainClassId;
        
        /// <summary>
        /// Creates a ComponentModel element in the default partition of the specified Store instance.
        /// </summary>
        /// <param name="store">A Store instance owning the new ComponentModel element.</param>
        /// <param name="propertyAssignments">List of domain properties and values to be assigned as part of initialization.</param>
        public ComponentModel(Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
                this((store != null) ? store.DefaultPartitionForClass(ComponentModel.DomainClassId) : null, propertyAssignments)
        {
        }
        
        /// <summary>
        /// Creates a ComponentModel element in the specified Partition instance.
        /// </summary>
        /// <param name="partition">A Partition instance owning the new ComponentModel element.</param>
        /// <param name="propertyAssignments">List of domain properties and values to be assigned as part of initialization.</param>
        public ComponentModel(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
                base(partition, propertyAssignments)
        {
        }
        
        /// <summary>
        /// RelationshipDomainClass property accessor
        /// </summary>
        public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.Comment> Comments
        {
            // Reads the live links of the ComponentModelHasComments relationship from this model's
            // side, so adding to or removing from the collection creates or deletes links.
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return base.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.Comment>, global::dorbevo.Modelling.Components.Comment>(ComponentModelHasComments.ComponentModelDomainRoleId);
            }
        }
        
        /// <summary>
        /// RelationshipDomainClass property accessor
        /// </summary>
        public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.Component> Components
        {
            // Reads the live links of the ComponentModelHasComponents relationship from this
            // model's side, in the same way as Comments.
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return base.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.Components.Component>, global::dorbevo.Modelling.Components.Component>(ComponentModelHasComponents.ComponentModelDomainRoleId);
            }
        }
        
        static ComponentModel()
        {
            // The component values spell out the GUID in the DomainObjectId attribute, field by
            // field.
            DomainClassId = new System.Guid(0x2c5066fc, 0xa5e3, 0x4ba6, 0x8f, 0x9a, 0xdb, 0x79, 0xc3, 0xfc, 0xf5, 0xaa);
        }

        /// <summary>
        /// Merging elements is handled through CanMerge and MergeRelate. MergeRelate is called
        /// if CanMerge returns true, and indicates that a merge either is currently taking place 
        /// or should take place as soon as possible.
        /// </summary>
        protected override bool CanMerge(global::Microsoft.VisualStudio.Modeling.ProtoElementBase rootElement, global::Microsoft.VisualStudio.Modeling.ElementGroupPrototype elementGroupPrototype)
        {
            // A null prototype is rejected outright, while a null root element only skips the type
            // checks and defers to the base.
            if (elementGroupPrototype == null)
            {
                throw new System.ArgumentNullException("elementGroupPrototype");
            }
            if (rootElement != null)
            {
                global::Microsoft.VisualStudio.Modeling.DomainClassInfo root = this.Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
                // The domain class of the root is resolved through this partition's directory, so
                // Component and Comment subclasses are accepted as well.
                if (root.IsDerivedFrom(Component.DomainClassId))
                {
                    return true;
                }
                if (root.IsDerivedFrom(global::dorbevo.Modelling.Components.Comment.DomainClassId))
                {
                    return true;
                }
            }
            return base.CanMerge(rootElement, elementGroupPrototype);
        }

        /// <summary>
        /// Merging elements is handled through CanMerge and MergeRelate. MergeRelate is called
        /// if CanMerge returns true, and indicates that a merge either is currently taking place 
        /// or should take place as soon as possible.
        /// </summary>
        protected override void MergeRelate(global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement, global::Microsoft.VisualStudio.Modeling.ElementGroup elementGroup)
        {
            if (sourceElement == null)
            {
                throw new System.ArgumentNullException("sourceElement");
            }
            // Components and Comments are linked directly through their role collections. Each
            // branch returns so the base merge does not link them a second time.
            global::dorbevo.Modelling.Components.Component component = (sourceElement as global::dorbevo.Modelling.Components.Component);
            if ((component != null))
            {
                this.Components.Add(component);
                return;
            }

            var comment = sourceElement as global::dorbevo.Modelling.Components.Comment;
            if (comment != null)
            {
                Comments.Add(comment);
                return;
            }

            // Avoid base merging once we manually added elements, to avoid messing up ModelElement hierachy
            var topLevelTransaction = sourceElement.Store.TransactionManager.CurrentTransaction.TopLevelTransaction;
            if ((sourceElement is global::Microsoft.VisualStudio.Modeling.ExtensionElement) && topLevelTransaction.Context.ContextInfo.ContainsKey("customtransactionMergeProtection"))
            {
                return;
            }
            base.MergeRelate(sourceElement, elementGroup);
        }

        /// <summary>
        /// Removes the links created by MergeRelate for the given element.
        /// </summary>
        protected override void MergeDisconnect(global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement)
        {
            if (sourceElement == null)
            {
                throw new System.ArgumentNullException("sourceElement");
            }
            // Mirrors MergeRelate: each type removes only the links created for it there, and the
            // base handles anything else.
            global::dorbevo.Modelling.Components.Component component = (sourceElement as global::dorbevo.Modelling.Components.Component);
            if ((component != null))
            {
                foreach (global::Microsoft.VisualStudio.Modeling.ElementLink link in global::dorbevo.Modelling.Components.ComponentModelHasComponents.GetLinks(this, component))
                {
                    // Every link between this model and the component is deleted. The role ids are
                    // passed so the deletion is not propagated through either role, leaving both
                    // the model and the component in place.
                    link.Delete(new System.Guid[] {
                                    global::dorbevo.Modelling.Components.ComponentModelHasComponents.ComponentModelDomainRoleId,
                                    global::dorbevo.Modelling.Components.ComponentModelHasComponents.ComponentDomainRoleId});
                }
                return;
            }

            var comment = sourceElement as global::dorbevo.Modelling.Components.Comment;
            if (comment != null)
            {
                foreach (global::Microsoft.VisualStudio.Modeling.ElementLink link in global::dorbevo.Modelling.Components.ComponentModelHasComments.GetLinks(this, comment))
                {
                    // Same handling as for components, applied to the links of the comments
                    // relationship.
                    link.Delete(new System.Guid[] {
                                    global::dorbevo.Modelling.Components.ComponentModelHasComments.ComponentModelDomainRoleId,
                                    global::dorbevo.Modelling.Components.ComponentModelHasComments.CommentDomainRoleId});
                }
                return;
            }
            base.MergeDisconnect(sourceElement);
        }

        /// <summary>
        /// Validation of ambiguous monikers.
        /// </summary>
        [global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Load)]
        private void ValidateMonikerAmbiguity(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
        {
            // During a serialization transaction, checking is skipped, so loading a file does not
            // trigger this scan while elements are still being added.
            if (Store.InSerializationTransaction)
            {
                return;
            }
            System.Collections.Generic.IDictionary<System.Guid, global::Microsoft.VisualStudio.Modeling.IMonikerResolver> monikerResolvers = global::dorbevo.Modelling.Components.ComponentsDesignerSerializationHelper.Instance.GetMonikerResolvers(Store);
            foreach (global::Microsoft.VisualStudio.Modeling.ModelElement element in Store.ElementDirectory.AllElements)
            {
                global::System.Guid domainModelId = ((global::Microsoft.VisualStudio.Modeling.DomainObjectInfo)(((global::Microsoft.VisualStudio.Modeling.DomainObjectInfo)(element.GetDomainClass())).DomainModel)).Id;
                global::Microsoft.VisualStudio.Modeling.IMonikerResolver resolver = null;
                // Elements are checked by the resolver registered for their domain model, and only
                // SimpleMonikerResolver instances are used; elements without one are skipped.
                if (monikerResolvers.TryGetValue(domainModelId, out resolver))
                {
                    if (resolver != null)
                    {
                        global::Microsoft.VisualStudio.Modeling.SimpleMonikerResolver simpleResolver = resolver as global::Microsoft.VisualStudio.Modeling.SimpleMonikerResolver;
                        if ((simpleResolver != null))
                        {
                            try
                            {
                                simpleResolver.ProcessAddedElement(element);
                            }
                            catch (global::Microsoft.VisualStudio.Modeling.AmbiguousMonikerException ex)
                            {
                                // A duplicate moniker is reported once per clash with the moniker
                                // and both element names, and both this model and the conflicting
                                // element are attached to the error. Scanning then goes on, so all
                                // clashes are logged.
                                context.LogError(string.Format(System.Globalization.CultureInfo.CurrentCulture, global::dorbevo.Modelling.Components.ComponentsDesignerDomainModel.SingletonResourceManager.GetString("AmbiguousMonikerValidationFormat"), ex.Moniker, global::Microsoft.VisualStudio.Modeling.SerializationUtilities.GetElementName(element), global::Microsoft.VisualStudio.Modeling.SerializationUtilities.GetElementName(ex.Element)), "AmbiguousMonikerValidationFormat", this, ex.Element);
                            }
                        }
                    }
                }
            }
            // Every simple resolver is reset and the dictionary cleared once the scan ends, so the
            // monikers registered during this pass do not remain.
            foreach (global::Microsoft.VisualStudio.Modeling.IMonikerResolver resolver in monikerResolvers.Values)
            {
                global::Microsoft.VisualStudio.Modeling.SimpleMonikerResolver simpleResolver = resolver as global::Microsoft.VisualStudio.Modeling.SimpleMonikerResolver;
                if ((simpleResolver != null))
                {
                    simpleResolver.Reset();
                }
            }
            monikerResolvers.Clear();
        }


        /// <summary>
        /// Returns whether the StereoType is for this model element.
        /// </summary>
        /// <param name="s">StereoType being checked.</param>
        /// <returns>A boolean flag whether the StereotType is for this model element.</returns>
        private bool ShowStereoTypeForThisConnection(StereoType s)
        {
            // Compares exact runtime types, using the same rule as the extensible property lookups
            // above.
            return s.BaseModelElementType == this.GetType();
        }
        
        /// <summary>
        /// Sets the back link from the StereoType to this ComponentModel.
        /// </summary>
        /// <param name="s">StereoType being assigned back links to this ComponentModel</param>
        private void SetStereoTypeModelElement(StereoType s)
        {
            // Used by the DefinedStereoTypesAsList setter so every stereotype in an assigned list
            // points back to this model.
            s.ModelElement = this;
        }

        /// <summary>
        /// Path passed to SaveModel. Only code in this assembly can assign it.
        /// </summary>
        public string ModelFile
        {
            get { return az; }
            internal set { az = value; }
        }

        /// <summary>
        /// Saves through the designer's serialization helper to ModelFile. A failed result becomes
        /// an InvalidOperationException naming the path, and the individual serialization messages
        /// are not copied into the exception.
        /// </summary>
        public void SaveModel()
        {
            // The serialization result is created locally and checked for failure after the save.
            SerializationResult result = new SerializationResult();
            ComponentsDesignerSerializationHelper.Instance.SaveModel(result, this, ModelFile);
            if (result.Failed)
            {
                throw new InvalidOperationException("The model could not be saved to " + ModelFile + ".");
            }
        }
    }
}
