/*
 * Defines the Association link between two UseCaseElement role players, one at the AssociationFrom
 * end and one at the AssociationTo end, with ZeroMany multiplicity on both. Besides its two string
 * multiplicity properties, each link keeps a private dictionary of extensible property values. The
 * declared types and defaults for those values come from stereotypes in the first UseCaseModel
 * found in the store, matched by the exact runtime type. Values come in through SetValue, are
 * converted to the declared type by SetValueFromString, are read back with a fallback to the
 * stereotype default, and are exported or imported as name/string pairs. A UseCaseModel must
 * already exist in the store before any stereotype-dependent member is called.
 */
using System;
using System.Linq;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.UseCases {
    #region Association
    /// <summary>
    /// The domain relationship class: an ElementLink whose two roles are identified by
    /// AssociationFromDomainRoleId and AssociationToDomainRoleId, and whose multiplicity strings
    /// are handled by the nested handler singletons. It also implements
    /// IExtensiblePropertiesObject, keeping per-link values keyed by property name.
    /// </summary>
    [DomainObjectId("b1fb4d7f-f779-4122-8497-32917894f703")]
    [global::System.CLSCompliant(true)]
    [DomainModelOwner(typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel))]
    [global::Microsoft.VisualStudio.Modeling.DomainRelationshipAttribute()]
    [global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.UseCases.Association.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
    [global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.UseCases.Association.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
    [global::System.ComponentModel.TypeDescriptionProvider(typeof(global::dorbevo.Modelling.UseCases.AdditionalPropertiesProvider))]
    public class Association : global::Microsoft.VisualStudio.Modeling.ElementLink, global::dorbevo.Modelling.UseCases.IExtensiblePropertiesObject
    {
        #region Domain Ids
        /// <summary>
        /// Association domain class Id.
        /// </summary>
        public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0xb1fb4d7f, 0xf779, 0x4122, 0x84, 0x97, 0x32, 0x91, 0x78, 0x94, 0xf7, 0x03);

        /// <summary>
        /// AssociationFrom domain role Id.
        /// </summary>
        public static readonly global::System.Guid AssociationFromDomainRoleId = new global::System.Guid(0x11421ad2, 0x84bc, 0x4408, 0x9e, 0xdc, 0x15, 0x99, 0x22, 0x44, 0x94, 0x60);

        /// <summary>
        /// AssociationTo domain role Id.
        /// </summary>
        public static readonly global::System.Guid AssociationToDomainRoleId = new global::System.Guid(0xeb2908a8, 0x8d14, 0x4ac7, 0xa9, 0xc5, 0xf5, 0xde, 0xe3, 0xb8, 0xb5, 0xf1);

        /// <summary>
        /// SourceMultiplicity domain property Id.
        /// </summary>
        public static readonly global::System.Guid SourceMultiplicityDomainPropertyId = new global::System.Guid(0x3cd79137, 0x782f, 0x4ad0, 0xbd, 0x60, 0x45, 0x69, 0x76, 0xc8, 0x76, 0xd5);

        /// <summary>
        /// TargetMultiplicity domain property Id.
        /// </summary>
        public static readonly global::System.Guid TargetMultiplicityDomainPropertyId = new global::System.Guid(0x7a103ad4, 0xf3a0, 0x4efc, 0xbb, 0x1c, 0xa0, 0x21, 0x08, 0x44, 0xd2, 0x8b);
        #endregion

        #region IExtensiblePropertiesObject implementation ...
        /// <summary>
        /// Per-instance storage for extensible values, keyed by property name with ordinal,
        /// case-sensitive string keys. It is a plain dictionary rather than a domain property, so
        /// writes here raise no ValueChanging/ValueChanged notifications in the store. A key that
        /// is present with a null value still counts as set.
        /// </summary>
        private global::System.Collections.Generic.Dictionary<string, object> _extensibleProperties =
                new global::System.Collections.Generic.Dictionary<string, object>();
        
        /// <summary>
        /// Returns the stored value for propname when the key exists, even if that value is null.
        /// Otherwise it returns the caller's defaultvalue. Unlike GetExtensiblePropertyValue, it
        /// never consults stereotypes, so it works without any UseCaseModel in the store.
        /// </summary>
        object global::dorbevo.Modelling.UseCases.IExtensiblePropertiesObject.GetValue(object instance, string propname,
                object defaultvalue)
        {
            if (_extensibleProperties.ContainsKey(propname))
            {
                return _extensibleProperties[propname];
            }

            return defaultvalue;
        }
        
        /// <summary>
        /// Interface entry point for writes. All conversion to the declared type is delegated to
        /// SetValueFromString, which needs the store's UseCaseModel to find that type.
        /// </summary>
        void global::dorbevo.Modelling.UseCases.IExtensiblePropertiesObject.SetValue(object instance, string propname,
                object value)
        {
            SetValueFromString(propname, value);
        }
         
        /// <summary>
        /// Returns the stored value when the name has been set, including a stored null. Otherwise
        /// it looks up the stereotype default, which requires a UseCaseModel in the store.
        /// </summary>
        public object GetExtensiblePropertyValue(string name) {
            if (_extensibleProperties.ContainsKey(name)) return _extensibleProperties[name];
                // For a name with no stored value and no declared property,
                // FindExtensiblePropertyDefaultValue returns a fresh plain object. Each such call
                // therefore yields a different instance, and the result is never null for an
                // unknown name.
                return FindExtensiblePropertyDefaultValue(name);
        }
         
        /// <summary>
        /// Adds the property to the first stereotype whose base type is exactly this runtime type.
        /// It returns true only when it added one, and false when a property with that name already
        /// exists, whatever its type or default. This requires at least one UseCaseModel in the
        /// store, otherwise the indexing throws. With no stereotype for this exact type, one is
        /// added to the model.
        /// </summary>
        public bool EnsureExtensiblePropertyDefined(string name, global::System.Type type, object defaultValue)
        {
            // Only the first UseCaseModel returned by the directory is used, even if the store
            // holds several.
            var model = Store.ElementDirectory.FindElements<global::dorbevo.Modelling.UseCases.UseCaseModel>()[0];
            // Matching uses exact Type equality, so a stereotype whose base type is a base class
            // of this runtime type does not match. Only the first matching stereotype is used.
            var relevantStereoType = model.DefinedStereoTypes.FirstOrDefault(s => s.BaseModelElementType == this.GetType());
            if (relevantStereoType == null)
            {
                // The new stereotype is named after the runtime type's short name, for example
                // "Association", and is attached to the model through ModelElement before it is
                // added to the list.
                relevantStereoType = new StereoType { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = model };
                model.DefinedStereoTypesAsList.Add(relevantStereoType);
            }
            // Property names are compared with string ==, which is ordinal and case-sensitive.
            // "Priority" and "priority" are therefore two different properties.
            var prop = relevantStereoType.DefinedProperties.FirstOrDefault(p => p.PropertyName == name);
            if (prop == null)
            {
                // The type and default are recorded only when the name is new. Calling again with
                // a different type or default for an existing name changes nothing.
                relevantStereoType.DefinedProperties.Add(
                   new ExtensibleProperty() { PropertyName = name, PropertyType = type, DefaultValueAsObject = defaultValue });
                return true;
            }
            return false;
        }

        /// <summary>
        /// Scans every stereotype of the first UseCaseModel and considers only those whose base
        /// type equals this exact runtime type. It returns the default of the first property whose
        /// name matches. Indexing [0] throws when the store holds no UseCaseModel.
        /// </summary>
        private object FindExtensiblePropertyDefaultValue(string name)
        {
            // find in Stereotypes
            var relevantStereoTypes = Store.ElementDirectory.FindElements<global::dorbevo.Modelling.UseCases.UseCaseModel>()[0]
                 .DefinedStereoTypes;
            foreach (var s in relevantStereoTypes)
            {
                // A subclass instance only matches stereotypes declared for its own type, never
                // those declared for Association.
                if (this.GetType() == s.BaseModelElementType)
                {
                    // If two matching stereotypes both declare the same name, the one enumerated
                    // first supplies the default.
                    foreach (var p in s.DefinedProperties)
                        if (p.PropertyName == name) return p.DefaultValueAsObject;
                }
            }
            // The fallback is a new, non-null object, which callers receive when no stereotype
            // declares the name.
            return new object();
        }

        /// <summary>
        /// Exports every stored value as a name/string pair for persistence or display. Non-null
        /// values are turned into text with ToString, and null values stay null. For example, an
        /// int 3 under "Count" becomes ("Count", "3"). Only names that have been set appear;
        /// defaults are not exported.
        /// </summary>
        global::System.Collections.Generic.List<ExtensiblePropertyInstance>
            global::dorbevo.Modelling.UseCases.IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues() {
                var result = new global::System.Collections.Generic.List <ExtensiblePropertyInstance>();
                // Dictionary enumeration order is not guaranteed to match insertion order, so the
                // list order should not be relied on.
                foreach (string name in _extensibleProperties.Keys) {
                        result.Add(new ExtensiblePropertyInstance() {
                                Name = name,
                                ValueAsString = this._extensibleProperties[name] != null ? this._extensibleProperties[name].ToString() : null});
                }
                return result;
        }

        /// <summary>
        /// Imports name/string pairs by routing each one through the interface SetValue. Each
        /// string is therefore converted back to its declared type: ("Count", "3") with a declared
        /// Int32 type is stored as int 3. A null ValueAsString stores null. Pairs are applied in
        /// list order, so a later duplicate name overwrites an earlier one.
        /// </summary>
        void global::dorbevo.Modelling.UseCases.IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(global::System.Collections.Generic.List<ExtensiblePropertyInstance> list){
                foreach (ExtensiblePropertyInstance  j in list) ((global::dorbevo.Modelling.UseCases.IExtensiblePropertiesObject)this).SetValue(this, j.Name, j.ValueAsString);
        }

        /// <summary>
        /// Mirrors FindExtensiblePropertyDefaultValue but returns the declared PropertyType. It
        /// uses the same exact-type stereotype matching and the same first-model lookup, and throws
        /// when no UseCaseModel exists.
        /// </summary>
        private global::System.Type FindExtensiblePropertyType(string name)
        {
            // find in Stereotypes
            var relevantStereoTypes = Store.ElementDirectory.FindElements<global::dorbevo.Modelling.UseCases.UseCaseModel>()[0]
        .DefinedStereoTypes;
            foreach (var s in relevantStereoTypes)
            {
                if (this.GetType() == s.BaseModelElementType)
                {
                    foreach (var p in s.DefinedProperties)
                        if (p.PropertyName == name) return p.PropertyType;
                }
            }
            // Unknown names resolve to typeof(object) rather than null, so SetValueFromString
            // always has a target type to convert to.
            return typeof(object);
        }

        /// <summary>
        /// Converts and stores a value under propname. A null value is stored as null directly. A
        /// non-null value is passed through Convert.ChangeType to the type declared in the matching
        /// stereotype.
        /// </summary>
        private void SetValueFromString(string propname, object value) {
            // The stereotype lookup runs on every write, including writes of null, so a store with
            // no UseCaseModel makes every set throw.
            Type targetType = this.FindExtensiblePropertyType(propname);
            if (value != null)
            {
                // Convert.ChangeType uses the current culture. For example, "42" with a declared
                // Int32 type is stored as int 42, while "abc" with that type throws a
                // FormatException and leaves the previous value in place.
                if (targetType != null)
                    this._extensibleProperties[propname] = Convert.ChangeType(value, targetType);
            }
            else
                this._extensibleProperties[propname] = null;
        }
#endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        public Association(UseCaseElement source, UseCaseElement target)
            : base(((source != null) ? source.Partition : null), new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] {
                 new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.UseCases.Association.AssociationFromDomainRoleId, source),  
                 new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::dorbevo.Modelling.UseCases.Association.AssociationToDomainRoleId, target)}, null)
        {
        }
        
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="store">Store where the relationship will live.</param>
        /// <param name="roleAssignments">Role assignments.</param>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public Association(Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : 
                base(((store != null) ? store.DefaultPartitionForClass(DomainClassId) : null), roleAssignments, null)
        {
        }
        
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="store">Store where the relationship will live.</param>
        /// <param name="roleAssignments">Role assignments.</param>
        /// <param name="propertyAssignments">Property assignments.</param>
        public Association(Microsoft.VisualStudio.Modeling.Store store, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
                base(((store != null) ? store.DefaultPartitionForClass(DomainClassId) : null), roleAssignments, propertyAssignments)
        {
        }
        
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="partition">Partition where the relationship will live.</param>
        /// <param name="roleAssignments">>Role assignments.</param>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public Association(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : 
                base(partition, roleAssignments, null)
        {
        }
        
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="partition">Partition where the relationship will live.</param>
        /// <param name="roleAssignments">Role assignments.</param>
        /// <param name="propertyAssignments">Property assignments.</param>
        public Association(Microsoft.VisualStudio.Modeling.Partition partition, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
                base(partition, roleAssignments, propertyAssignments)
        {
        }
        #endregion
        #region Domain Role 'AssociationFrom'
        #region Role Player
        /// <summary>
        /// DomainRole AssociationFrom (DomainRoleId = AssociationFromDomainRoleId).
        /// Domain role AssociationFrom, PropertyName=AssociationTo
        /// </summary>
        [global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source,
              PropertyName = "AssociationTo", PropertyDisplayNameKey = "dorbevo.Modelling.UseCases.Association/AssociationFrom.PropertyDisplayName", PropagatesCopy = global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
        [global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("11421ad2-84bc-4408-9edc-159922449460")]
        [global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.UseCases.Association/AssociationFrom.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
        [global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.UseCases.Association/AssociationFrom.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
        public virtual global::dorbevo.Modelling.UseCases.UseCaseElement AssociationFrom
        {
            [global::System.Diagnostics.DebuggerStepThrough()]
            get
            {
                // Reads the element currently playing the AssociationFrom role on this link. The
                // cast assumes the role player is a UseCaseElement, as the role declaration
                // requires.
                return ((global::dorbevo.Modelling.UseCases.UseCaseElement)(DomainRoleInfo.GetRolePlayer(((global::Microsoft.VisualStudio.Modeling.ElementLink)(this)), global::dorbevo.Modelling.UseCases.Association.AssociationFromDomainRoleId)));
            }
            [global::System.Diagnostics.DebuggerStepThrough()]
            set
            {
                // Replaces the AssociationFrom role player through DomainRoleInfo, so the change
                // goes through the store rather than a local field.
                DomainRoleInfo.SetRolePlayer(((global::Microsoft.VisualStudio.Modeling.ElementLink)(this)), global::dorbevo.Modelling.UseCases.Association.AssociationFromDomainRoleId, value);
            }
        }
        
        /// <summary>
        /// Helper method for getting related instances of AssociationFrom targeting UseCaseElement
        /// </summary>
        /// <param name="element">Source element to navigate from.</param>
        /// <returns>>LinkedElementCollection<> of related UseCaseElement instances.</returns>
        [global::System.Diagnostics.DebuggerStepThrough()]
        public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCaseElement> GetAssociationFrom(global::dorbevo.Modelling.UseCases.UseCaseElement element)
        {
            // The given element plays the AssociationTo role here. The collection returned lists
            // the UseCaseElements at the AssociationFrom end of its links, which is why the To
            // role id is passed.
            return global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCaseElement>, global::dorbevo.Modelling.UseCases.UseCaseElement>(element, global::dorbevo.Modelling.UseCases.Association.AssociationToDomainRoleId);
        }
        #endregion
        #endregion
        #region Domain Role 'AssociationTo'
        #region Role Player
        /// <summary>
        /// DomainRole AssociationTo (DomainRoleId = AssociationToDomainRoleId).
        /// Domain role AssociationTo, PropertyName=AssociationFrom
        /// </summary>
        [global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target,
              PropertyName = "AssociationFrom", PropertyDisplayNameKey = "dorbevo.Modelling.UseCases.Association/AssociationTo.PropertyDisplayName", PropagatesCopy = global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
        [global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("eb2908a8-8d14-4ac7-a9c5-f5dee3b8b5f1")]
        [global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.UseCases.Association/AssociationTo.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
        [global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.UseCases.Association/AssociationTo.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
        public virtual global::dorbevo.Modelling.UseCases.UseCaseElement AssociationTo
        {
            [global::System.Diagnostics.DebuggerStepThrough()]
            get
            {
                // Reads the element playing the AssociationTo role on this link.
                return ((global::dorbevo.Modelling.UseCases.UseCaseElement)(DomainRoleInfo.GetRolePlayer(((global::Microsoft.VisualStudio.Modeling.ElementLink)(this)), global::dorbevo.Modelling.UseCases.Association.AssociationToDomainRoleId)));
            }
            [global::System.Diagnostics.DebuggerStepThrough()]
            set
            {
                // Replaces the AssociationTo role player through the store, as the AssociationFrom
                // setter does for its own role.
                DomainRoleInfo.SetRolePlayer(((global::Microsoft.VisualStudio.Modeling.ElementLink)(this)), global::dorbevo.Modelling.UseCases.Association.AssociationToDomainRoleId, value);
            }
        }
        
        /// <summary>
        /// Helper method for getting related instances of AssociationTo targeting UseCaseElement
        /// </summary>
        /// <param name="element">Source element to navigate from.</param>
        /// <returns>>LinkedElementCollection<> of related UseCaseElement instances.</returns>
        [global::System.Diagnostics.DebuggerStepThrough()]
        public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCaseElement> GetAssociationTo(global::dorbevo.Modelling.UseCases.UseCaseElement element)
        {
            // The element plays the AssociationFrom role. The collection lists the elements it
            // links to at the AssociationTo end, hence the From role id.
            return global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.UseCases.UseCaseElement>, global::dorbevo.Modelling.UseCases.UseCaseElement>(element, global::dorbevo.Modelling.UseCases.Association.AssociationFromDomainRoleId);
        }
        #endregion
        #endregion
        #region Domain Property 'SourceMultiplicity'
        /// <summary>
        /// Storage for DomainProperty SourceMultiplicity.
        /// </summary>
        private string sourceMultiplicityPropertyStorage = string.Empty;

        /// <summary>
        /// MetaAttribute storage handler for DomainProperty (Id = SourceMultiplicityDomainPropertyId).
        /// Domain Property SourceMultiplicity
        /// </summary>
        internal sealed class SourceMultiplicityPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dorbevo.Modelling.UseCases.Association, string>
        {
            #region SourceMultiplicityPropertyHandler
            /// <summary>
            /// Singleton instance of this handler.
            /// </summary>
            public static readonly SourceMultiplicityPropertyHandler Instance;
            /// <summary>
            /// Singleton pattern - private constructor for singleton instance; use GetValue/SetValue to work with this handler.
            /// </summary>
            private SourceMultiplicityPropertyHandler() : 
                    base()
            {
            }
            
            /// <summary>
            /// Returns the Id of the DomainProperty (SourceMultiplicityDomainPropertyId).
            /// </summary>
            public sealed override global::System.Guid DomainPropertyId
            {
                [global::System.Diagnostics.DebuggerStepThrough()]
                get
                {
                    // Ties this handler to the SourceMultiplicity property id, which is how the
                    // store routes change notifications for that property.
                    return global::dorbevo.Modelling.UseCases.Association.SourceMultiplicityDomainPropertyId;
                }
            }
            
            /// <summary>
            /// Gets the value of the property on the given element.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Generated code.")]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "element", Justification = "Generated code.")]
            public sealed override string GetValue(global::dorbevo.Modelling.UseCases.Association element)
            {
                #region CheckInvariants
                // A null element is rejected before its storage field is touched.
                if ((element == null))
                    throw new global::System.ArgumentNullException("element");
                #endregion
                // Reads the backing field directly. The property's getter does the same without
                // going through the handler.
                return element.sourceMultiplicityPropertyStorage;
            }
            
            /// <summary>
            /// Sets the value of the property on the given element, raising change notifications
            /// when the new value differs from the current one.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Generated code.")]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "element", Justification = "Generated code.")]
            public sealed override void SetValue(global::dorbevo.Modelling.UseCases.Association element, string newValue)
            {
                #region CheckInvariants
                // Guards SetValue as GetValue does, so both throw ArgumentNullException for a null
                // element.
                if ((element == null))
                    throw new global::System.ArgumentNullException("element");
                #endregion
                string currentValue = this.GetValue(element);
                // Strings are compared with value equality. Setting the same text again raises no
                // ValueChanging or ValueChanged, while "" to "*" does raise them.
                if ((currentValue != newValue))
                {
                    // ValueChanging runs before the field changes and ValueChanged after it, both
                    // with the old and new values. Keeping this order lets listeners see the
                    // pre-change state first.
                    this.ValueChanging(element, currentValue, newValue);
                    element.sourceMultiplicityPropertyStorage = newValue;
                    this.ValueChanged(element, currentValue, newValue);
                }
            }
            
            /// <summary>
            /// Static constructor to initialize singleton instance.
            /// </summary>
            static SourceMultiplicityPropertyHandler()
            {
                // The handler is created once in the static constructor and shared by every
                // Association instance.
                Instance = new SourceMultiplicityPropertyHandler();
            }
            #endregion
        }
        
        /// <summary>
        /// Gets or sets the value of DomainProperty SourceMultiplicity (storage property name sourceMultiplicityPropertyStorage).
        /// Domain Property SourceMultiplicity
        /// </summary>
        [global::Microsoft.VisualStudio.Modeling.DomainObjectId("3cd79137-782f-4ad0-bd60-456976c876d5")]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        [global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.UseCases.Association/SourceMultiplicity.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
        [global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.UseCases.Association/SourceMultiplicity.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
        public string SourceMultiplicity
        {
            [global::System.Diagnostics.DebuggerStepThrough()]
            get
            {
                // The getter reads the field without the handler. Only writes go through the
                // store's change notifications.
                return this.sourceMultiplicityPropertyStorage;
            }
            [global::System.Diagnostics.DebuggerStepThrough()]
            set
            {
                // Writes go through the handler singleton so that the store is notified of the
                // change. Assigning the field directly would bypass those notifications.
                global::dorbevo.Modelling.UseCases.Association.SourceMultiplicityPropertyHandler.Instance.SetValue(
                        this, value);
            }
        }
        #endregion
        #region Domain Property 'TargetMultiplicity'
        /// <summary>
        /// Storage for DomainProperty TargetMultiplicity.
        /// </summary>
        private string targetMultiplicityPropertyStorage = string.Empty;

        /// <summary>
        /// MetaAttribute storage handler for DomainProperty (Id = TargetMultiplicityDomainPropertyId).
        /// Domain Property TargetMultiplicity
        /// </summary>
        internal sealed class TargetMultiplicityPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dorbevo.Modelling.UseCases.Association, string>
        {
            #region TargetMultiplicityPropertyHandler
            /// <summary>
            /// Singleton instance of this handler.
            /// </summary>
            public static readonly TargetMultiplicityPropertyHandler Instance;
            /// <summary>
            /// Singleton pattern - private constructor for singleton instance; use GetValue/SetValue to work with this handler.
            /// </summary>
            private TargetMultiplicityPropertyHandler() : 
                    base()
            {
            }
            
            /// <summary>
            /// Returns the Id of the DomainProperty (TargetMultiplicityDomainPropertyId).
            /// </summary>
            public sealed override global::System.Guid DomainPropertyId
            {
                [global::System.Diagnostics.DebuggerStepThrough()]
                get
                {
                    // Ties this handler to the TargetMultiplicity property id.
                    return global::dorbevo.Modelling.UseCases.Association.TargetMultiplicityDomainPropertyId;
                }
            }
            
            /// <summary>
            /// Gets the value of the property on the given element.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Generated code.")]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "element", Justification = "Generated code.")]
            public sealed override string GetValue(global::dorbevo.Modelling.UseCases.Association element)
            {
                #region CheckInvariants
                // Same null guard as the SourceMultiplicity handler.
                if ((element == null))
                    throw new global::System.ArgumentNullException("element");
                #endregion
                // Reads the TargetMultiplicity backing field directly.
                return element.targetMultiplicityPropertyStorage;
            }
            
            /// <summary>
            /// Sets the value of the property on the given element, raising change notifications
            /// when the new value differs from the current one.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Generated code.")]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "element", Justification = "Generated code.")]
            public sealed override void SetValue(global::dorbevo.Modelling.UseCases.Association element, string newValue)
            {
                #region CheckInvariants
                if ((element == null))
                    throw new global::System.ArgumentNullException("element");
                #endregion
                string currentValue = this.GetValue(element);
                // Equal old and new strings skip both notifications and the write.
                if ((currentValue != newValue))
                {
                    // As for SourceMultiplicity, the notifications bracket the assignment:
                    // ValueChanging comes before it and ValueChanged after.
                    this.ValueChanging(element, currentValue, newValue);
                    element.targetMultiplicityPropertyStorage = newValue;
                    this.ValueChanged(element, currentValue, newValue);
                }
            }
            
            /// <summary>
            /// Static constructor to initialize singleton instance.
            /// </summary>
            static TargetMultiplicityPropertyHandler()
            {
                // A single shared handler instance, created on first use of the class.
                Instance = new TargetMultiplicityPropertyHandler();
            }
            #endregion
        }
        
        /// <summary>
        /// Gets or sets the value of DomainProperty TargetMultiplicity (storage property name targetMultiplicityPropertyStorage).
        /// Domain Property TargetMultiplicity
        /// </summary>
        [global::Microsoft.VisualStudio.Modeling.DomainObjectId("7a103ad4-f3a0-4efc-bb1c-a0210844d28b")]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        [global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dorbevo.Modelling.UseCases.Association/TargetMultiplicity.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
        [global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("dorbevo.Modelling.UseCases.Association/TargetMultiplicity.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
        public string TargetMultiplicity
        {
            [global::System.Diagnostics.DebuggerStepThrough()]
            get
            {
                // Reads the field without the handler. Only the setter raises notifications.
                return this.targetMultiplicityPropertyStorage;
            }
            [global::System.Diagnostics.DebuggerStepThrough()]
            set
            {
                // Routed through the handler for the same reason as the SourceMultiplicity setter.
                global::dorbevo.Modelling.UseCases.Association.TargetMultiplicityPropertyHandler.Instance.SetValue(
                        this, value);
            }
        }
        #endregion
        /// <summary>
        /// Helper method for getting links connected to instances of a given class via their
        /// role AssociationFrom.
        /// </summary>
        /// <param name="associationFromInstance">Instance where role AssociationFrom is played.</param>
        /// <returns>ReadOnlyCollection<> of Association instances</returns>
        [global::System.Diagnostics.DebuggerStepThrough()]
        public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.UseCases.Association> GetLinksToAssociationTo(global::dorbevo.Modelling.UseCases.UseCaseElement associationFromInstance)
        {
            // Returns every Association link in which the given element plays AssociationFrom,
            // meaning its outgoing links.
            return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.Association>(associationFromInstance, global::dorbevo.Modelling.UseCases.Association.AssociationFromDomainRoleId);
        }
        
        /// <summary>
        /// Helper method for getting links connected to instances of a given class via their
        /// role AssociationTo.
        /// </summary>
        /// <param name="associationToInstance">Instance where role AssociationTo is played.</param>
        /// <returns>ReadOnlyCollection<> of Association instances</returns>
        [global::System.Diagnostics.DebuggerStepThrough()]
        public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.UseCases.Association> GetLinksToAssociationFrom(global::dorbevo.Modelling.UseCases.UseCaseElement associationToInstance)
        {
            // Returns every Association link in which the given element plays AssociationTo,
            // meaning its incoming links.
            return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.Association>(associationToInstance, global::dorbevo.Modelling.UseCases.Association.AssociationToDomainRoleId);
        }
        
        /// <summary>
        /// Helper method for getting Association instances with 'AssociationFrom' and 'AssociationTo' roles.
        /// </summary>
        /// <param name="source">Instance playing AssociationFrom.</param>
        /// <param name="target">Instance playing AssociationTo.</param>
        /// <returns>ReadOnlyCollection<> </returns>
        [global::System.Diagnostics.DebuggerStepThrough()]
        public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.UseCases.Association> GetLinks(
                    global::dorbevo.Modelling.UseCases.UseCaseElement source, 
                    global::dorbevo.Modelling.UseCases.UseCaseElement target)
        {
            // Because both roles are ZeroMany, several links may join the same pair of elements,
            // so every match is collected rather than just the first.
            global::System.Collections.Generic.List<global::dorbevo.Modelling.UseCases.Association> rel = new global::System.Collections.Generic.List<global::dorbevo.Modelling.UseCases.Association>();
            // Only the source's outgoing links are scanned, and each is then filtered by its
            // target end.
            global::System.Collections.Generic.IList<global::dorbevo.Modelling.UseCases.Association> relationships = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.Association>(source, global::dorbevo.Modelling.UseCases.Association.AssociationFromDomainRoleId);
            foreach (global::dorbevo.Modelling.UseCases.Association link in relationships)
            {
                // Equality is tested with target.Equals, so a null target throws
                // NullReferenceException as soon as the source has any link. With no links, an
                // empty collection is returned instead.
                if (target.Equals(link.AssociationTo))
                {
                    rel.Add(link);
                }
            }
            // The list is wrapped read-only. It is a snapshot, and links added later do not appear
            // in it.
            return rel.AsReadOnly();
        }
        
        /// <summary>
        /// Helper method for getting Association instances with 'AssociationFrom' and 'AssociationTo' roles.
        /// </summary>
        /// <param name="source">Instance playing AssociationFrom.</param>
        /// <param name="target">Instance playing AssociationTo.</param>
        /// <returns>Association instance</returns>
        [global::System.Diagnostics.DebuggerStepThrough()]
        public static global::dorbevo.Modelling.UseCases.Association GetLink(
                    global::dorbevo.Modelling.UseCases.UseCaseElement source, 
                    global::dorbevo.Modelling.UseCases.UseCaseElement target)
        {
            // Scans the source's outgoing links in the order the store returns them.
            global::System.Collections.Generic.IList<global::dorbevo.Modelling.UseCases.Association> relationships = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::dorbevo.Modelling.UseCases.Association>(source, global::dorbevo.Modelling.UseCases.Association.AssociationFromDomainRoleId);
            foreach (global::dorbevo.Modelling.UseCases.Association link in relationships)
            {
                // As in GetLinks, a null target throws once any link is examined.
                if (target.Equals(link.AssociationTo))
                {
                    // Returns the first link whose AssociationTo end is the target. Further
                    // duplicate links between the same pair are ignored.
                    return link;
                }
            }
            // Returns null when no outgoing link of the source reaches the target.
            return null;
        }
    }
    #endregion
}
