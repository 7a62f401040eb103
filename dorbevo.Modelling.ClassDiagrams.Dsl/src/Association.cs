/*
 * Defines the link type that joins one ModelClass at the Source end to another at the Target end;
 * the same pair may be joined by several links. Five domain properties (Sort, the two
 * multiplicities and the two role names) keep their values in private fields. Each getter reads
 * its field directly, while each setter goes through a nested single-instance handler that
 * compares old and new values and raises the store's changing and changed notifications around the
 * write. A private dictionary holds extensible values by name, and their declared types and
 * defaults come from stereotypes registered on ModelRoot elements for this exact runtime type, so
 * those lookups scan the store on every call. Static helpers turn a ModelClass into the classes at
 * the far end of its links, or into the Association links themselves.
 */
namespace dorbevo.Modelling.ClassDiagrams
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;
    using Microsoft.VisualStudio.Modeling;
    using Microsoft.VisualStudio.Modeling.Design;
    
    
    /// <summary>
    /// DomainRelationship Association between two ModelClass elements.
    /// </summary>
    [DisplayNameResource("dorbevo.Modelling.ClassDiagrams.Association.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
    [DescriptionResource("dorbevo.Modelling.ClassDiagrams.Association.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
    [CLSCompliant(true)]
    [TypeDescriptionProvider(typeof(AdditionalPropertiesProvider))]	
	[DomainObjectId("a26f6a87-7a92-486e-9fb2-87c0e062eb8a")]
    [DomainModelOwner(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel))]
	[DomainRelationship(AllowsDuplicates = true)]
	public class Association : global::Microsoft.VisualStudio.Modeling.ElementLink, IExtensiblePropertiesObject
    {
		#region IExtensiblePropertiesObject

		/// <summary>
		/// Returns the stored entry whenever the name has one, even if that entry is null;
		/// otherwise returns the caller's default. Unlike GetExtensiblePropertyValue, it does not
		/// fall back to a stereotype's declared default.
		/// </summary>
		Object IExtensiblePropertiesObject.GetValue(Object instance, String propname, Object defaultvalue)
		{
			// Keys use the dictionary's default comparer, which is ordinal and case-sensitive, so
			// "Color" and "color" are separate entries.
			if ((_extensibleProperties.ContainsKey(propname) == false)) return defaultvalue;
			return _extensibleProperties[propname];
		}

		/// <summary>
		/// Routes through SetValueFromString, so the value is converted to the declared type before
		/// it is stored. A conversion failure propagates and leaves any previous entry in place.
		/// </summary>
		void IExtensiblePropertiesObject.SetValue(Object instance, String propname, Object value)
		{
			SetValueFromString(propname, value);
		}
        
        /// <summary>
        /// Resolves a value in three steps: an explicit entry in the dictionary, then the default
        /// of a matching stereotype property, then a fresh Object. Because the last fallback is a
        /// new instance on each call, callers can't detect an undefined name with a null check or
        /// by comparing against a shared sentinel.
        /// </summary>
        public Object GetExtensiblePropertyValue(String name)
        {
            // An entry set to null still counts as present, so null is returned rather than the
            // declared default.
            if (_extensibleProperties.ContainsKey(name))
                return _extensibleProperties[name];
            
            return FindExtensiblePropertyDefaultValue(name);
        }
        
        /// <summary>
        /// Registers a property called name on the stereotype for this runtime type, creating that
        /// stereotype on the first ModelRoot if it is missing. Returns true only when it adds the
        /// property. If a property of that name already exists it returns false and keeps the
        /// existing type and default, even when the arguments differ.
        /// </summary>
        public Boolean EnsureExtensiblePropertyDefined(String name, Type type, Object defaultValue)
        {
			// Assumes the store holds at least one ModelRoot; only the first ModelRoot is
			// consulted here, unlike the lookups below, which scan every ModelRoot.
			var term = this.Store.ElementDirectory.FindElements<ModelRoot>()[0];
            // GetType() returns the runtime type, so the stereotype must name that exact type; a
            // stereotype declared for a base or derived class does not match. If none matches,
            // one is added for this type.
            var stereoType = term.DefinedStereoTypes.FirstOrDefault(s => s.BaseModelElementType == GetType());
            if (stereoType == null)
            {
                // The new stereotype takes the runtime class name, for example "Association" for
                // this class, and points back to the root it is attached to.
                stereoType = new StereoType { BaseModelElementType = GetType(), StereoTypeName = GetType().Name, ModelElement = term };
                term.DefinedStereoTypesAsList.Add(stereoType);
            }
            // Matching uses plain string equality, so a name that differs only in case is treated
            // as new and added alongside the existing one.
            var property = stereoType.DefinedProperties.FirstOrDefault(p => p.PropertyName == name);
            
            if (property == null)
            {
                // The declared type is what SetValueFromString later converts incoming values to.
                // The default is what GetExtensiblePropertyValue returns until an explicit entry
                // exists.
                stereoType.DefinedProperties.Add(new ExtensibleProperty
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
        /// Walks every ModelRoot in the store and, within each, every stereotype whose base type
        /// equals this runtime type. It returns the default of the first property with the given
        /// name, in enumeration order, so if two roots declare the same name the one reached first
        /// wins.
        /// </summary>
        private Object FindExtensiblePropertyDefaultValue(String name)
        {
            var elements = Store.ElementDirectory.FindElements<ModelRoot>();
            
            foreach (var term in elements)
            {
                foreach (var stereoType in term.DefinedStereoTypes)
                    if (GetType() == stereoType.BaseModelElementType)
                        foreach (var property in stereoType.DefinedProperties)
                            if (property.PropertyName == name)
                                return property.DefaultValueAsObject;
            }
            
            // No declaration was found anywhere. A new Object is returned rather than null, so the
            // caller always gets a non-null result.
            return new Object();
        }
        
        /// <summary>
        /// Builds a snapshot of the explicit entries only, each as a name plus text; names that
        /// exist only as stereotype defaults are left out. Example: an entry ("Size", 42) yields an
        /// item with Name "Size" and ValueAsString "42".
        /// </summary>
        List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
        {
            var properties = new List<ExtensiblePropertyInstance>();
            
            // Enumeration order is the dictionary's own order, so the list carries no sort
            // guarantee.
            foreach (var name in _extensibleProperties.Keys)
            {
                var newItem = new ExtensiblePropertyInstance { Name = name };
                // A null entry becomes a null string rather than an empty one, which
                // SetValueFromString later turns back into a null entry. ToString formats numbers
                // and dates with the current culture.
                newItem.ValueAsString = (_extensibleProperties[name] != null) ? _extensibleProperties[name].ToString() : null;
                properties.Add(newItem);
            }

            return properties;
        }
        
        /// <summary>
        /// Applies a list in the shape produced by GetExtensiblePropertyInstanceValues back onto
        /// this element. Each string passes through SetValue and so is converted to the declared
        /// type: "42" becomes the Int32 42 when the stereotype declares Int32, and stays the string
        /// "42" when nothing is declared. Entries absent from the list are kept, and a null list
        /// throws.
        /// </summary>
        void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(List<ExtensiblePropertyInstance> list)
        {
            // Items are applied in list order. A conversion failure on one item ends the loop,
            // leaving earlier items applied and later ones untouched.
            foreach (var property in list)
                ((IExtensiblePropertiesObject)this).SetValue(this, property.Name, property.ValueAsString);
        }
        
        /// <summary>
        /// Performs the same scan as FindExtensiblePropertyDefaultValue but returns the declared
        /// type, so both agree on which declaration is found first.
        /// </summary>
        private System.Type FindExtensiblePropertyType(String name)
        {
			var term = this.Store.ElementDirectory.FindElements<ModelRoot>();
            
            foreach (var item in term)
            {
                foreach (var property in item.DefinedStereoTypes)
                    if (GetType() == property.BaseModelElementType)
                        foreach (var property2 in property.DefinedProperties)
                            if (property2.PropertyName == name)
                                return property2.PropertyType;
            }
            
            // With typeof(Object), Convert.ChangeType in SetValueFromString returns a string
            // unchanged, so undeclared names keep their raw text.
            return typeof(Object);
        }

        /// <summary>
        /// Looks up the declared type first. A null value stores a null entry, which still counts
        /// as set. Any other value goes through Convert.ChangeType, which parses with the current
        /// culture; for example, "3.5" becomes the Double 3.5 under a culture whose decimal
        /// separator is a period. A value that can't be converted throws before the dictionary is
        /// touched, so the old entry survives.
        /// </summary>
        private void SetValueFromString(String propname, Object value)
        {
            // This lookup runs on every set, so each write scans the stereotypes of all ModelRoot
            // elements.
            var type = FindExtensiblePropertyType(propname);
            if (value == null)
                _extensibleProperties[propname] = null;
            else if (type != null)
                _extensibleProperties[propname] = Convert.ChangeType(value, type);
        }
        
        /// <summary>
        /// Explicit extensible values for this element alone, held on the instance. Writes here
        /// raise none of the ValueChanging or ValueChanged notifications that the domain property
        /// setters raise.
        /// </summary>
        private Dictionary<String, Object> _extensibleProperties = new Dictionary<String, Object>();
		#endregion
        
        
        #region Constructor, domain class Id
        
        /// <summary>
        /// Association domain class Id.
        /// </summary>
        public static readonly System.Guid DomainClassId = new System.Guid(0xa26f6a87, 0x7a92, 0x486e, 0x9f, 0xb2, 0x87, 0xc0, 0xe0, 0x62, 0xeb, 0x8a);

        /// <summary>
        /// ModelClass-Source domain role Id.
        /// </summary>
        public static readonly System.Guid SourceDomainRoleId = new System.Guid(0xd2531c9b, 0x6b, 0x4ab7, 0x9d, 0xce, 0xb8, 0x68, 0xa, 0x77, 0x86, 0xac);
        

        /// <summary>
        /// Target-ModelClass domain role Id.
        /// </summary>
        public static readonly System.Guid TargetDomainRoleId = new System.Guid(0x3b2ddd01, 0x880, 0x45e5, 0x85, 0xca, 0xe2, 0x9c, 0x11, 0xd0, 0x4a, 0x68);
        

        /// <summary>
        /// Sort domain property Id.
        /// </summary>
        public static readonly System.Guid SortDomainPropertyId = new System.Guid(0xcfda2ec9, 0x781a, 0x4518, 0x8e, 0x4d, 0x1c, 0x0, 0x0, 0xba, 0xbc, 0xc8);

        /// <summary>
        /// Backing field for Sort. It is assigned only inside SortPropertyHandler.SetValue, so
        /// every write comes with change notifications.
        /// </summary>
        private AssociationSort sortPropertyStorage;
        

        /// <summary>
        /// SourceMultiplicity domain property Id.
        /// </summary>
        public static readonly System.Guid SourceMultiplicityDomainPropertyId = new System.Guid(0x1067e504, 0xc7a9, 0x4ac5, 0x9e, 0x50, 0xb4, 0x5, 0xf, 0x30, 0x67, 0x13);

        /// <summary>
        /// Backing field for SourceMultiplicity. The getter reads it directly, and it is assigned
        /// only inside SourceMultiplicityPropertyHandler.
        /// </summary>
        private Multiplicity sourceMultiplicityPropertyStorage;
        

        /// <summary>
        /// SourceRoleName domain property Id.
        /// </summary>
        public static readonly System.Guid SourceRoleNameDomainPropertyId = new System.Guid(0xcb0878fa, 0xc5a2, 0x4045, 0x84, 0xd3, 0xc5, 0x20, 0x94, 0x66, 0xf3, 0x8);

        /// <summary>
        /// Starts as an empty string, the same value as the property's declared default of "", so a
        /// new link reports an empty source role name rather than null.
        /// </summary>
        private String sourceRoleNamePropertyStorage = String.Empty;

        /// <summary>
        /// TargetMultiplicity domain property Id.
        /// </summary>
        public static readonly System.Guid TargetMultiplicityDomainPropertyId = new System.Guid(0xaac9189c, 0x6aca, 0x41ce, 0xbb, 0xba, 0x8a, 0x82, 0x32, 0xe, 0xaa, 0x43);

        /// <summary>
        /// Backing field for TargetMultiplicity. It is read directly by the getter and written only
        /// by TargetMultiplicityPropertyHandler.
        /// </summary>
        private Multiplicity targetMultiplicityPropertyStorage;
        

        /// <summary>
        /// TargetRoleName domain property Id.
        /// </summary>
        public static readonly System.Guid TargetRoleNameDomainPropertyId = new System.Guid(0x661ac2ff, 0x436f, 0x4ed0, 0xbd, 0x26, 0x93, 0x1c, 0xf8, 0x4, 0xc6, 0x43);

        /// <summary>
        /// Starts empty like the source role name. It can still become null later, because the
        /// handler stores whatever string it is given.
        /// </summary>
        private String targetRoleNamePropertyStorage = String.Empty;

        /// <summary>
        /// Constructor that initializes default values for the element and its anchored embedded elements.
        /// </summary>
        ///<param name="source">ModelClass that plays the role of 'Source'.</param><param name="target">ModelClass that plays the role of 'Target'.</param>
        public Association(global::dorbevo.Modelling.ClassDiagrams.ModelClass source, global::dorbevo.Modelling.ClassDiagrams.ModelClass target) : 
                base((source != null ? source.Partition : null), new Microsoft.VisualStudio.Modeling.RoleAssignment(SourceDomainRoleId, source), new Microsoft.VisualStudio.Modeling.RoleAssignment(TargetDomainRoleId, target))
        {
        }

        /// <summary>
        /// Constructor that initializes default values for the element and its anchored embedded elements.
        /// </summary>
        /// <param name="store">Store in which element is to be created.</param>
        /// <param name="roleAssignments">Elements to be associated with each other in the new link.</param>
        public Association(Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : 
                base((store != null ? store.DefaultPartitionForClass(Association.DomainClassId) : null), roleAssignments)
        {
        }

        /// <summary>
        /// Constructor that initializes default values for the element and its anchored embedded elements.
        /// </summary>
        /// <param name="store">Store in which element is to be created.</param>
        /// <param name="roleAssignments">Elements to be associated with each other in the new link.</param>
        /// <param name="propertyAssignments">Domain properties and their initial values for the element.</param>
        public Association(Microsoft.VisualStudio.Modeling.Store store, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
                base((store != null ? store.DefaultPartitionForClass(Association.DomainClassId) : null), roleAssignments, propertyAssignments)
        {
        }

        /// <summary>
        /// Constructor that initializes default values for the element and its anchored embedded elements.
        /// </summary>
        /// <param name="partition">Partition where element is to be created.</param>
        /// <param name="roleAssignments">Elements to be associated with each other in the new link.</param>
        public Association(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : 
                base(partition, roleAssignments)
        {
        }

        /// <summary>
        /// Constructor that initializes default values for the element and its anchored embedded elements.
        /// </summary>
        /// <param name="partition">Partition where element is to be created.</param>
        /// <param name="roleAssignments">Elements to be associated with each other in the new link.</param>
        /// <param name="propertyAssignments">Domain properties and their initial values for the element.</param>
        public Association(Microsoft.VisualStudio.Modeling.Partition partition, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
                base(partition, roleAssignments, propertyAssignments)
        {
        }
        #endregion

        /// <summary>
        /// Domain Role 'Source'.
        /// Multiplicity: ZeroMany.
        /// </summary>
        [DomainObjectId("d2531c9b-006b-4ab7-9dce-b8680a7786ac")]
        [DisplayNameResource("dorbevo.Modelling.ClassDiagrams.Association/Source.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
        [DescriptionResource("dorbevo.Modelling.ClassDiagrams.Association/Source.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
        [DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName = "Targets", PropagatesCopy = global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
        public virtual global::dorbevo.Modelling.ClassDiagrams.ModelClass Source
        {
            // The debugger steps over this accessor instead of into it; the same attribute appears
            // on the other simple accessors below.
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                // Reads the Source end from the store's role data rather than from a field, cast
                // to ModelClass. The result always reflects the link's current end.
                return (global::dorbevo.Modelling.ClassDiagrams.ModelClass)Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, Association.SourceDomainRoleId);
            }
            [System.Diagnostics.DebuggerStepThrough()]
            set
            {
                // Reattaches this link's Source end to another ModelClass through the store.
                // Afterwards GetLinksToTargets on the old class no longer returns this link, and
                // on the new class it does.
                Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, Association.SourceDomainRoleId, value);
            }
        }
    
        
        /// <summary>
        /// Helper Method: Get 'ModelClass' instances
        ///  Domain Role 'Source'.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelClass> GetSources(global::dorbevo.Modelling.ClassDiagrams.ModelClass element)
        {
            // Passes the Target role id, so element is taken as the class at the Target end and
            // the collection holds the classes at the Source end of its links.
            return Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelClass>, global::dorbevo.Modelling.ClassDiagrams.ModelClass>(element, Association.TargetDomainRoleId);
        }
        
        /// <summary>
        /// Domain Role 'Target'.
        /// Multiplicity: ZeroMany.
        /// </summary>
        [DomainObjectId("3b2ddd01-0880-45e5-85ca-e29c11d04a68")]
        [DisplayNameResource("dorbevo.Modelling.ClassDiagrams.Association/Target.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
        [DescriptionResource("dorbevo.Modelling.ClassDiagrams.Association/Target.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
        [DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName = "Sources", PropagatesCopy = global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
        public virtual global::dorbevo.Modelling.ClassDiagrams.ModelClass Target
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                // Reads whichever ModelClass the store currently records at this link's Target
                // end.
                return (global::dorbevo.Modelling.ClassDiagrams.ModelClass)Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, Association.TargetDomainRoleId);
            }
            [System.Diagnostics.DebuggerStepThrough()]
            set
            {
                // Moves the Target end to another class through the store, which changes what
                // GetLinksToSources returns for the old and new classes.
                Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, Association.TargetDomainRoleId, value);
            }
        }
    
        
        /// <summary>
        /// Helper Method: Get 'ModelClass' instances
        ///  Domain Role 'Target'.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelClass> GetTargets(global::dorbevo.Modelling.ClassDiagrams.ModelClass element)
        {
            // Mirror of GetSources: passing the Source role id treats element as a source and
            // lists the classes at the Target end of its links.
            return Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dorbevo.Modelling.ClassDiagrams.ModelClass>, global::dorbevo.Modelling.ClassDiagrams.ModelClass>(element, Association.SourceDomainRoleId);
        }

        #region AssociationSort Domain Property
        /// <summary>
        /// Gets or sets the value of 'Sort' domain property.
        /// </summary>
        [DomainObjectId("cfda2ec9-781a-4518-8e4d-1c0000babcc8")]
        [DisplayNameResource("dorbevo.Modelling.ClassDiagrams.Association/Sort.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
        [DescriptionResource("dorbevo.Modelling.ClassDiagrams.Association/Sort.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
        [global::System.ComponentModel.DefaultValueAttribute(AssociationSort.Bidirectional)]
        public AssociationSort Sort
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                // Returns the field directly. Reads don't pass through
                // SortPropertyHandler.GetValue, so its null check never applies here.
                return this.sortPropertyStorage;
            }
            [System.Diagnostics.DebuggerStepThrough()]
            set
            {
                // Delegates to the handler so the store sees the change. Assigning the value Sort
                // already holds does nothing and raises no notification.
                global::dorbevo.Modelling.ClassDiagrams.Association.SortPropertyHandler.Instance.SetValue(this, value);
            }
        }
        #endregion
        #region Multiplicity Domain Property
        
        /// <summary>
        /// Gets or sets the value of 'SourceMultiplicity' domain property.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(Multiplicity.ZeroMany)]
        [DisplayNameResource("dorbevo.Modelling.ClassDiagrams.Association/SourceMultiplicity.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
        [DescriptionResource("dorbevo.Modelling.ClassDiagrams.Association/SourceMultiplicity.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
        [DomainObjectId("1067e504-c7a9-4ac5-9e50-b4050f306713")]
        public Multiplicity SourceMultiplicity
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                // Plain field read, with no store lookup and no notification.
                return this.sourceMultiplicityPropertyStorage;
            }
            [System.Diagnostics.DebuggerStepThrough()]
            set
            {
                // All writes go through the handler; assigning the field directly would bypass the
                // changing and changed notifications that store rules depend on.
                global::dorbevo.Modelling.ClassDiagrams.Association.SourceMultiplicityPropertyHandler.Instance.SetValue(this, value);
            }
        }
        #endregion
        #region String Domain Property
        
        /// <summary>
        /// Gets or sets the value of 'SourceRoleName' domain property.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute("")]
        [DisplayNameResource("dorbevo.Modelling.ClassDiagrams.Association/SourceRoleName.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
        [DescriptionResource("dorbevo.Modelling.ClassDiagrams.Association/SourceRoleName.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
        [DomainObjectId("cb0878fa-c5a2-4045-84d3-c5209466f308")]
        public String SourceRoleName
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                // Can return null once a null has been assigned, since the handler stores any
                // string, including null.
                return this.sourceRoleNamePropertyStorage;
            }
            [System.Diagnostics.DebuggerStepThrough()]
            set
            {
                // A write only counts as a change when the text differs, so assigning an equal
                // string raises nothing.
                global::dorbevo.Modelling.ClassDiagrams.Association.SourceRoleNamePropertyHandler.Instance.SetValue(this, value);
            }
        }
        #endregion
        #region Multiplicity Domain Property
        
        /// <summary>
        /// Gets or sets the value of 'TargetMultiplicity' domain property.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(Multiplicity.ZeroMany)]
        [DisplayNameResource("dorbevo.Modelling.ClassDiagrams.Association/TargetMultiplicity.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
        [DescriptionResource("dorbevo.Modelling.ClassDiagrams.Association/TargetMultiplicity.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
        [DomainObjectId("aac9189c-6aca-41ce-bbba-8a82320eaa43")]
        public Multiplicity TargetMultiplicity
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                // Returns the cached field; the store is not consulted on read.
                return this.targetMultiplicityPropertyStorage;
            }
            [System.Diagnostics.DebuggerStepThrough()]
            set
            {
                // The handler compares against the current value and skips the notifications when
                // they match.
                global::dorbevo.Modelling.ClassDiagrams.Association.TargetMultiplicityPropertyHandler.Instance.SetValue(this, value);
            }
        }
        #endregion
        #region String Domain Property
        
        /// <summary>
        /// Gets or sets the value of 'TargetRoleName' domain property.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute("")]
        [DisplayNameResource("dorbevo.Modelling.ClassDiagrams.Association/TargetRoleName.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
        [DescriptionResource("dorbevo.Modelling.ClassDiagrams.Association/TargetRoleName.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
        [DomainObjectId("661ac2ff-436f-4ed0-bd26-931cf804c643")]
        public String TargetRoleName
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                // Same behaviour as SourceRoleName: the empty string at creation, or whatever
                // string was last stored.
                return this.targetRoleNamePropertyStorage;
            }
            [System.Diagnostics.DebuggerStepThrough()]
            set
            {
                // Routed through the handler so that renaming the target end raises ValueChanging
                // and ValueChanged.
                global::dorbevo.Modelling.ClassDiagrams.Association.TargetRoleNamePropertyHandler.Instance.SetValue(this, value);
            }
        }
        #endregion
        /// <summary>
        /// Returns the links in which the specified instance plays the role 'Source'.
        /// </summary>
        /// <param name="sourceInstance"><see cref="global::dorbevo.Modelling.ClassDiagrams.ModelClass"/> instance playing the role 'Source'</param>
        [System.Diagnostics.DebuggerStepThrough()]
        public static System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.Association> GetLinksToTargets(global::dorbevo.Modelling.ClassDiagrams.ModelClass sourceInstance)
        {
            // Returns the Association objects themselves rather than the classes at their far
            // ends, so callers can read each link's multiplicities and role names. Here
            // sourceInstance is the class playing Source.
            return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<Association>(sourceInstance, Association.SourceDomainRoleId);
        }
        
        /// <summary>
        /// Returns the links in which the specified instance plays the role 'Target'.
        /// </summary>
        /// <param name="targetInstance"><see cref="global::dorbevo.Modelling.ClassDiagrams.ModelClass"/> instance playing the role 'Target'</param>
        [System.Diagnostics.DebuggerStepThrough()]
        public static System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.Association> GetLinksToSources(global::dorbevo.Modelling.ClassDiagrams.ModelClass targetInstance)
        {
            // Mirror of GetLinksToTargets: targetInstance plays Target, and the result lists every
            // link arriving at it.
            return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<Association>(targetInstance, Association.TargetDomainRoleId);
        }
        
        /// <summary>
        /// Collects every link running from source to target. Since the relationship allows
        /// duplicates, the result can hold several links, and it is empty when there are none. Only
        /// the links leaving source are scanned, then filtered by calling target's Equals on each
        /// link's Target, so target must not be null whenever source has links.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        public static System.Collections.ObjectModel.ReadOnlyCollection<global::dorbevo.Modelling.ClassDiagrams.Association> GetLinks(global::dorbevo.Modelling.ClassDiagrams.ModelClass source, global::dorbevo.Modelling.ClassDiagrams.ModelClass target)
        {
            var list = new System.Collections.Generic.List<global::dorbevo.Modelling.ClassDiagrams.Association>();
            
            // Links where target is at the Source end and source is at the Target end are not
            // visited, so the direction of the pair matters.
            var sourceLinks = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<Association>(source, Association.SourceDomainRoleId);
            
            foreach (global::dorbevo.Modelling.ClassDiagrams.Association assoc in sourceLinks)
            {
                // With three links leaving source, two of them to target and one elsewhere, the
                // list ends up holding the two links to target.
                if (target.Equals(assoc.Target))
                    list.Add(assoc);
            }
            
            // Wraps a list built for this call, so later changes to the store do not alter the
            // returned collection.
            return list.AsReadOnly();
        }

        #region SortPropertyHandler
        
        /// <summary>
        /// SortPropertyHandler
        /// </summary>
        internal sealed class SortPropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dorbevo.Modelling.ClassDiagrams.Association, global::dorbevo.Modelling.ClassDiagrams.AssociationSort>
        {
            /// <summary>
            /// Private constructor for SortPropertyHandler
            /// </summary>
            private SortPropertyHandler()
            {
            }
            /// <summary>
            /// Singleton instance
            /// </summary>
            public static readonly global::dorbevo.Modelling.ClassDiagrams.Association.SortPropertyHandler Instance = new global::dorbevo.Modelling.ClassDiagrams.Association.SortPropertyHandler();
            /// <summary>
            /// DomainProperty Id associated with this Handler
            /// </summary>
            public sealed override System.Guid DomainPropertyId
            {
                [System.Diagnostics.DebuggerStepThrough()]
                get
                {
                    // Ties this handler to the Sort property id, the same identifier given in that
                    // property's DomainObjectId attribute.
                    return global::dorbevo.Modelling.ClassDiagrams.Association.SortDomainPropertyId;
                }
            }
            /// <summary>
            /// Handler for GetValue.
            /// </summary>
            public sealed override global::dorbevo.Modelling.ClassDiagrams.AssociationSort GetValue(global::dorbevo.Modelling.ClassDiagrams.Association element)
            {
                // SetValue below checks for null before calling this method, so this guard matters
                // only for direct callers.
                if ((element == null))
                {
                    // The format string has no placeholders, so the text passes through unchanged
                    // into the exception.
                    string message = String.Format(System.Globalization.CultureInfo.CurrentCulture, "NullElementPassed");
                    throw new ArgumentNullException(message);
                }
                // Get current value
                return element.sortPropertyStorage;
            }
            /// <summary>
            /// Handler for SetValue.
            /// </summary>
            public sealed override void SetValue(global::dorbevo.Modelling.ClassDiagrams.Association element, global::dorbevo.Modelling.ClassDiagrams.AssociationSort newValue)
            {
                if ((element == null))
                {
                    string message = String.Format(System.Globalization.CultureInfo.CurrentCulture, "NullElementPassed");
                    throw new ArgumentNullException(message);
                }
                // Set new value and raise rule notifications.
                global::dorbevo.Modelling.ClassDiagrams.AssociationSort oldValue = this.GetValue(element);
                // Equal values return early without notifications, so setting Sort to its current
                // value leaves the store's change tracking untouched.
                if ((oldValue != newValue))
                {
                    // ValueChanging fires while the field still holds oldValue, and ValueChanged
                    // fires after the write. Swapping these steps would let listeners see the new
                    // value too early or the old value too late.
                    this.ValueChanging(element, oldValue, newValue);
                    element.sortPropertyStorage = newValue;
                    this.ValueChanged(element, oldValue, newValue);
                }
            }
        }
        #endregion
        #region SourceMultiplicityPropertyHandler
        
        /// <summary>
        /// SourceMultiplicityPropertyHandler
        /// </summary>
        internal sealed class SourceMultiplicityPropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dorbevo.Modelling.ClassDiagrams.Association, global::dorbevo.Modelling.ClassDiagrams.Multiplicity>
        {
            /// <summary>
            /// Private constructor for SourceMultiplicityPropertyHandler
            /// </summary>
            private SourceMultiplicityPropertyHandler()
            {
            }
            /// <summary>
            /// Singleton instance
            /// </summary>
            public static readonly global::dorbevo.Modelling.ClassDiagrams.Association.SourceMultiplicityPropertyHandler Instance = new global::dorbevo.Modelling.ClassDiagrams.Association.SourceMultiplicityPropertyHandler();
            /// <summary>
            /// DomainProperty Id associated with this Handler
            /// </summary>
            public sealed override System.Guid DomainPropertyId
            {
                [System.Diagnostics.DebuggerStepThrough()]
                get
                {
                    // Binds this handler to SourceMultiplicity's id; the store uses that id to
                    // match notifications to the property.
                    return global::dorbevo.Modelling.ClassDiagrams.Association.SourceMultiplicityDomainPropertyId;
                }
            }
            /// <summary>
            /// Handler for GetValue.
            /// </summary>
            public sealed override global::dorbevo.Modelling.ClassDiagrams.Multiplicity GetValue(global::dorbevo.Modelling.ClassDiagrams.Association element)
            {
                // Throws ArgumentNullException for a missing element, before any field access can
                // fail.
                if ((element == null))
                {
                    string message = String.Format(System.Globalization.CultureInfo.CurrentCulture, "NullElementPassed");
                    throw new ArgumentNullException(message);
                }
                // Get current value
                return element.sourceMultiplicityPropertyStorage;
            }
            /// <summary>
            /// Handler for SetValue.
            /// </summary>
            public sealed override void SetValue(global::dorbevo.Modelling.ClassDiagrams.Association element, global::dorbevo.Modelling.ClassDiagrams.Multiplicity newValue)
            {
                if ((element == null))
                {
                    string message = String.Format(System.Globalization.CultureInfo.CurrentCulture, "NullElementPassed");
                    throw new ArgumentNullException(message);
                }
                // Set new value and raise rule notifications.
                global::dorbevo.Modelling.ClassDiagrams.Multiplicity oldValue = this.GetValue(element);
                // Enum values compare by their underlying number, so only a real change of
                // multiplicity triggers the notifications.
                if ((oldValue != newValue))
                {
                    // The notification pair brackets the field write, the same order the Sort
                    // handler follows.
                    this.ValueChanging(element, oldValue, newValue);
                    // This is the only place where sourceMultiplicityPropertyStorage is written.
                    element.sourceMultiplicityPropertyStorage = newValue;
                    this.ValueChanged(element, oldValue, newValue);
                }
            }
        }
        #endregion
        #region SourceRoleNamePropertyHandler
        
        /// <summary>
        /// SourceRoleNamePropertyHandler
        /// </summary>
        internal sealed class SourceRoleNamePropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dorbevo.Modelling.ClassDiagrams.Association, string>
        {
            /// <summary>
            /// Private constructor for SourceRoleNamePropertyHandler
            /// </summary>
            private SourceRoleNamePropertyHandler()
            {
            }
            /// <summary>
            /// Singleton instance
            /// </summary>
            public static readonly global::dorbevo.Modelling.ClassDiagrams.Association.SourceRoleNamePropertyHandler Instance = new global::dorbevo.Modelling.ClassDiagrams.Association.SourceRoleNamePropertyHandler();
            /// <summary>
            /// DomainProperty Id associated with this Handler
            /// </summary>
            public sealed override System.Guid DomainPropertyId
            {
                [System.Diagnostics.DebuggerStepThrough()]
                get
                {
                    // Associates this handler with SourceRoleName's id.
                    return global::dorbevo.Modelling.ClassDiagrams.Association.SourceRoleNameDomainPropertyId;
                }
            }
            /// <summary>
            /// Handler for GetValue.
            /// </summary>
            public sealed override string GetValue(global::dorbevo.Modelling.ClassDiagrams.Association element)
            {
                // Rejects a null element with ArgumentNullException; otherwise returns the raw
                // field, which may itself be null.
                if ((element == null))
                {
                    string message = String.Format(System.Globalization.CultureInfo.CurrentCulture, "NullElementPassed");
                    throw new ArgumentNullException(message);
                }
                // Get current value
                return element.sourceRoleNamePropertyStorage;
            }
            /// <summary>
            /// Handler for SetValue.
            /// </summary>
            public sealed override void SetValue(global::dorbevo.Modelling.ClassDiagrams.Association element, string newValue)
            {
                if ((element == null))
                {
                    string message = String.Format(System.Globalization.CultureInfo.CurrentCulture, "NullElementPassed");
                    throw new ArgumentNullException(message);
                }
                // Set new value and raise rule notifications.
                string oldValue = this.GetValue(element);
                // On strings, != compares contents rather than references, so assigning an equal
                // string built elsewhere raises no notification. Null and "" count as different,
                // so switching between them does notify.
                if ((oldValue != newValue))
                {
                    // Listeners are told about the change before the field holds the new name.
                    this.ValueChanging(element, oldValue, newValue);
                    element.sourceRoleNamePropertyStorage = newValue;
                    // Raised after the write, so a listener that reads SourceRoleName here already
                    // gets the new text.
                    this.ValueChanged(element, oldValue, newValue);
                }
            }
        }
        #endregion
        #region TargetMultiplicityPropertyHandler
        
        /// <summary>
        /// TargetMultiplicityPropertyHandler
        /// </summary>
        internal sealed class TargetMultiplicityPropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dorbevo.Modelling.ClassDiagrams.Association, global::dorbevo.Modelling.ClassDiagrams.Multiplicity>
        {
            /// <summary>
            /// Private constructor for TargetMultiplicityPropertyHandler
            /// </summary>
            private TargetMultiplicityPropertyHandler()
            {
            }
            /// <summary>
            /// Singleton instance
            /// </summary>
            public static readonly global::dorbevo.Modelling.ClassDiagrams.Association.TargetMultiplicityPropertyHandler Instance = new global::dorbevo.Modelling.ClassDiagrams.Association.TargetMultiplicityPropertyHandler();
            /// <summary>
            /// DomainProperty Id associated with this Handler
            /// </summary>
            public sealed override System.Guid DomainPropertyId
            {
                [System.Diagnostics.DebuggerStepThrough()]
                get
                {
                    // Associates this handler with TargetMultiplicity's id.
                    return global::dorbevo.Modelling.ClassDiagrams.Association.TargetMultiplicityDomainPropertyId;
                }
            }
            /// <summary>
            /// Handler for GetValue.
            /// </summary>
            public sealed override global::dorbevo.Modelling.ClassDiagrams.Multiplicity GetValue(global::dorbevo.Modelling.ClassDiagrams.Association element)
            {
                // Throws for a null element; otherwise returns the stored multiplicity.
                if ((element == null))
                {
                    string message = String.Format(System.Globalization.CultureInfo.CurrentCulture, "NullElementPassed");
                    throw new ArgumentNullException(message);
                }
                // Get current value
                return element.targetMultiplicityPropertyStorage;
            }
            /// <summary>
            /// Handler for SetValue.
            /// </summary>
            public sealed override void SetValue(global::dorbevo.Modelling.ClassDiagrams.Association element, global::dorbevo.Modelling.ClassDiagrams.Multiplicity newValue)
            {
                if ((element == null))
                {
                    string message = String.Format(System.Globalization.CultureInfo.CurrentCulture, "NullElementPassed");
                    throw new ArgumentNullException(message);
                }
                // Set new value and raise rule notifications.
                global::dorbevo.Modelling.ClassDiagrams.Multiplicity oldValue = this.GetValue(element);
                // A no-change assignment exits here, so no changing or changed events are raised.
                if ((oldValue != newValue))
                {
                    // Same bracketing as the source multiplicity handler: ValueChanging, then the
                    // write, then ValueChanged.
                    this.ValueChanging(element, oldValue, newValue);
                    element.targetMultiplicityPropertyStorage = newValue;
                    this.ValueChanged(element, oldValue, newValue);
                }
            }
        }
        #endregion
        #region TargetRoleNamePropertyHandler
        
        /// <summary>
        /// TargetRoleNamePropertyHandler
        /// </summary>
        internal sealed class TargetRoleNamePropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dorbevo.Modelling.ClassDiagrams.Association, string>
        {
            /// <summary>
            /// Private constructor for TargetRoleNamePropertyHandler
            /// </summary>
            private TargetRoleNamePropertyHandler()
            {
            }
            /// <summary>
            /// Singleton instance
            /// </summary>
            public static readonly global::dorbevo.Modelling.ClassDiagrams.Association.TargetRoleNamePropertyHandler Instance = new global::dorbevo.Modelling.ClassDiagrams.Association.TargetRoleNamePropertyHandler();
            /// <summary>
            /// DomainProperty Id associated with this Handler
            /// </summary>
            public sealed override System.Guid DomainPropertyId
            {
                [System.Diagnostics.DebuggerStepThrough()]
                get
                {
                    // Associates this handler with TargetRoleName's id.
                    return global::dorbevo.Modelling.ClassDiagrams.Association.TargetRoleNameDomainPropertyId;
                }
            }
            /// <summary>
            /// Handler for GetValue.
            /// </summary>
            public sealed override string GetValue(global::dorbevo.Modelling.ClassDiagrams.Association element)
            {
                // Null element check; a link passed in always yields its stored name, which can be
                // null.
                if ((element == null))
                {
                    string message = String.Format(System.Globalization.CultureInfo.CurrentCulture, "NullElementPassed");
                    throw new ArgumentNullException(message);
                }
                // Get current value
                return element.targetRoleNamePropertyStorage;
            }
            /// <summary>
            /// Handler for SetValue.
            /// </summary>
            public sealed override void SetValue(global::dorbevo.Modelling.ClassDiagrams.Association element, string newValue)
            {
                if ((element == null))
                {
                    string message = String.Format(System.Globalization.CultureInfo.CurrentCulture, "NullElementPassed");
                    throw new ArgumentNullException(message);
                }
                // Set new value and raise rule notifications.
                string oldValue = this.GetValue(element);
                // Content comparison, as for the source role name: an unchanged name returns
                // early, while a change between null and "" is reported.
                if ((oldValue != newValue))
                {
                    // Reported before the field changes, so a listener here still reads the old
                    // target role name.
                    this.ValueChanging(element, oldValue, newValue);
                    element.targetRoleNamePropertyStorage = newValue;
                    // Reported after the write, completing the pair for this change.
                    this.ValueChanged(element, oldValue, newValue);
                }
            }
        }
        #endregion
    }
}
