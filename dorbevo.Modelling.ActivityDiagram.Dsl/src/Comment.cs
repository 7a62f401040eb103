using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using System.Collections.Generic;

namespace dorbevo.Modelling.ActivityDiagram
{
    /// <summary>
    /// Comment class
    /// </summary>
    [DescriptionResource("dorbevo.Modelling.ActivityDiagram.Comment.Description", typeof(ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
    [TypeDescriptionProvider(typeof(AdditionalPropertiesProvider))]
    [DomainModelOwner(typeof(ActivityDomainModel))]
    [CLSCompliant(true)]
    [DomainObjectId("a89a6265-c57d-4f82-954f-d1e44065ae24")]
    [DisplayNameResource("dorbevo.Modelling.ActivityDiagram.Comment.DisplayName", typeof(ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
    
    public class Comment : NamedElement, IExtensiblePropertiesObject
    {
        /// <summary>
        /// Comment domain class Id.
        /// </summary>
        public static readonly new Guid DomainClassId = new Guid(0xa89a6265, 0xc57d, 0x4f82, 0x95, 0x4f, 0xd1, 0xe4, 0x40, 0x65, 0xae, 0x24);

        /// <summary>
        /// Holds values the user has set explicitly, keyed by property name. A name that is absent
        /// falls back to the stereotype default on read; a name mapped to null is an explicit null
        /// and is returned as null, not as the default.
        /// </summary>
        private Dictionary<String, Object> _extensibleProperties = new Dictionary<string,object>();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="store">Store where new element is to be created.</param>
        /// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
        public Comment(Store store, params PropertyAssignment[] propertyAssignments)
            : this(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, propertyAssignments)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="partition">Partition where new element is to be created.</param>
        /// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
        public Comment(Partition partition, params PropertyAssignment[] propertyAssignments)
            : base(partition, propertyAssignments)
        {
        }

        /// <summary>
        /// Gets or sets the flow graph that holds this comment.
        /// </summary>
        public virtual FlowGraph FlowGraph
        {
            [DebuggerStepThrough]
            get
            {
                return DomainRoleInfo.GetLinkedElement(this, FlowGraphHasComments.CommentDomainRoleId) as FlowGraph;
            }
            [DebuggerStepThrough]
            set
            {
                DomainRoleInfo.SetLinkedElement(this, FlowGraphHasComments.CommentDomainRoleId, value);
            }
        }

        /// <summary>
        /// Gets the flow elements this comment refers to.
        /// </summary>
        public virtual LinkedElementCollection<FlowElement> Subjects
        {
            [DebuggerStepThrough]
            get
            {
                return GetRoleCollection<LinkedElementCollection<FlowElement>, FlowElement>(CommentReferencesSubjects.CommentDomainRoleId);
            }
        }

        #region IExtensiblePropertiesObject interface methods

        /// <summary>
        /// The instance argument is ignored and this element is always read. An unset name returns
        /// the caller's defaultvalue instead of the stereotype default, unlike
        /// GetExtensiblePropertyValue.
        /// </summary>
        object IExtensiblePropertiesObject.GetValue(object instance, string propname, object defaultvalue)
        {
            if (!_extensibleProperties.ContainsKey(propname))
            {
                return defaultvalue;
            }
            else
            {
                return _extensibleProperties[propname];
            }
        }

        /// <summary>
        /// Routes through SetValueFromString, so the stored value is converted to the type the
        /// stereotype declares for propname.
        /// </summary>
        void IExtensiblePropertiesObject.SetValue(object instance, string propname, object value)
        {
            SetValueFromString(propname, value);
        }

        /// <summary>
        /// Gets the value of the extensible property with the specified name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>The value.</returns>
        public object GetExtensiblePropertyValue(string name)
        {
            if (!_extensibleProperties.ContainsKey(name))
            {
                // An unset property reads as the stereotype default. If no stereotype defines the
                // name, a fresh object instance is returned, so two reads never compare equal by
                // reference.
                return FindExtensiblePropertyDefaultValue(name);
            }
            return _extensibleProperties[name];
        }

        /// <summary>
        /// Ensures that the specified property is defined on the stereotype of this element.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="type">The type.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>true, if the property was added.</returns>
        public bool EnsureExtensiblePropertyDefined(string name, Type type, object defaultValue)
        {
            // Assumes the store holds at least one FlowGraph and takes the first. An empty store
            // makes the indexer throw, and with several graphs only the first one's stereotypes
            // count.
            FlowGraph fnParent = this.Store.ElementDirectory.FindElements<FlowGraph>()[0];
            // Matches on the exact runtime type, so a stereotype defined for a base class does not
            // apply here. If no stereotype matches, one is added for this type.
            StereoType stereotype_stereotype = (from s in fnParent.DefinedStereoTypes
                                            where s.BaseModelElementType == this.GetType()
                                            select s).FirstOrDefault();
            if (stereotype_stereotype == null)
            {
                stereotype_stereotype = new StereoType() { BaseModelElementType = this.GetType(), StereoTypeName = this.GetType().Name, ModelElement = fnParent };
                fnParent.DefinedStereoTypesAsList.Add(stereotype_stereotype);
            }
            ExtensibleProperty property_stereotype = (from p in stereotype_stereotype.DefinedProperties
                                                  where p.PropertyName == name
                                                  select p).FirstOrDefault();
            // An existing property keeps its original type and default; the type and defaultValue
            // passed in are ignored in that case.
            if (property_stereotype == null)
            {
                stereotype_stereotype.DefinedProperties.Add(
                    new ExtensibleProperty()
                    {
                        PropertyName = name,
                        PropertyType = type,
                        DefaultValueAsObject = defaultValue,
                    });
                // It was added
                return true;
            }
            else
            {
                // It was not added
                return false;
            }
        }

        private object FindExtensiblePropertyDefaultValue(string name)
        {
            FlowGraph fnParent = this.Store.ElementDirectory.FindElements<FlowGraph>()[0];
            foreach (
                StereoType stereotype_stereotype in fnParent.DefinedStereoTypes)
            {
                
                // Same exact-type match as EnsureExtensiblePropertyDefined. The first stereotype
                // that defines the name wins, so duplicate definitions resolve in
                // DefinedStereoTypes order.
                if (this.GetType() == stereotype_stereotype.BaseModelElementType)
                {
                    foreach (ExtensibleProperty property_stereotype in stereotype_stereotype.DefinedProperties)
                    {
                        if (property_stereotype.PropertyName == name)
                        {
                             return property_stereotype.DefaultValueAsObject;
                        }
                    }
                }
            }
            // The fallback when nothing defines the name is a new plain object, not null.
            return new object();
        }


        ///<summary>
        /// Returns All ExtensiblePropertyInstance of this object
        /// </summary>
        ///<returns>All ExtensiblePropertyInstance of this object</returns>
        List<ExtensiblePropertyInstance> IExtensiblePropertiesObject.GetExtensiblePropertyInstanceValues()
        {
            List<ExtensiblePropertyInstance> list = new List<ExtensiblePropertyInstance>();
            var keys = _extensibleProperties.Keys;
            foreach (string key in keys)
            {
                var item = new ExtensiblePropertyInstance();
                item.Name = key;
                // Values are flattened with ToString. A null value stays null rather than becoming
                // an empty string, so it reads back as an explicit null on restore.
                item.ValueAsString = _extensibleProperties[key] != null ? _extensibleProperties[key].ToString() : null;
                list.Add(item);

            }
            return list;
        }

        /// <summary>
        /// Sets all ExtensiblePropertyInstance of this object
        /// </summary>
        ///<param name="list">List of ExtensiblePropertyInstance</param>
        void IExtensiblePropertiesObject.SetExtensiblePropertyInstanceValues(List<ExtensiblePropertyInstance> list)
        {

            // Each ValueAsString is converted back through SetValue, so a round trip depends on
            // the declared type being able to parse what ToString produced. If the list holds a
            // name twice, the later entry wins.
            foreach (var item in list)
            {
                ((IExtensiblePropertiesObject)this).SetValue(this, item.Name, item.ValueAsString);
            }
        }

        /// <summary>
        /// Returns typeof(object) for names no stereotype defines, so values for unknown names are
        /// stored unconverted.
        /// </summary>
        private Type FindExtensiblePropertyType(string name)
        {
            foreach (StereoType stereotype_stereotype in
                Store.ElementDirectory.FindElements<FlowGraph>()[0].DefinedStereoTypes)
            {
                
                if (GetType() == stereotype_stereotype.BaseModelElementType)
                {
                    foreach (ExtensibleProperty property_stereotype in stereotype_stereotype.DefinedProperties)
                    {
                        if (property_stereotype.PropertyName == name)
                        {
                            return property_stereotype.PropertyType;
                        }
                    }
                }
            }
            return typeof(object);
        }

        private void SetValueFromString(string propname, object value)
        {
            // The type is never null here, because the lookup falls back to typeof(object); the
            // null check below therefore never skips a non-null value.
            var type = FindExtensiblePropertyType(propname);
            if (value != null)
            {
                if (type != null)
                {
                    // Convert.ChangeType throws if the value is not IConvertible or cannot be
                    // parsed into the declared type, for example the string "abc" into Int32. In
                    // that case nothing is stored and the previous value stays.
                    _extensibleProperties[propname] = Convert.ChangeType(value, type);
                }
            }
            else
            {
                // Null skips conversion and records an explicit null, which overrides the
                // stereotype default on later reads.
                _extensibleProperties[propname] = null;
            }
        }

        #endregion
    }
}
