/*
 * Defines XML-serializable stereotype settings: a StereoType names a model element type and holds
 * an observable list of ExtensibleProperty definitions, each with a name, a type and a default
 * value. Type-valued members are hidden from XmlSerializer and the property grid and round-trip
 * through string twins that Type.GetType resolves when read back. ExtensibleProperty raises
 * PropertyChanged for name, type and default changes, while StereoType reacts to list changes by
 * opening and committing a Store transaction on its linked ModelElement.
 * ExtensiblePropertyInstance pairs an instance name with a value kept as text.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Xml.Serialization;
using System.ComponentModel;
using Microsoft.VisualStudio.Modeling;
using ModelElement = Microsoft.VisualStudio.Modeling.ModelElement;

namespace dratenix.Dsl
{
    public class ExtensiblePropertyInstance
    {
        public string Name { get; set; } //Instance Name
        public string ValueAsString { get; set; }
    }

    public class StereoType
    {
        public StereoType()
        {
            // Only this collection carries the change handler; assigning a new list through the
            // DefinedProperties setter leaves that list unwatched.
            this.DefinedProperties = new ObservableCollection<ExtensibleProperty>();
            this.DefinedProperties.CollectionChanged += new NotifyCollectionChangedEventHandler(DefinedProperties_CollectionChanged);

            this.StereoTypeName = a.u.cv(724);
        }

        private void DefinedProperties_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {//Re-bind when edit the DefinedProperties From Deserialize
            // Without a linked ModelElement nothing happens; a transaction is opened only when the
            // Store has none active, and the finally block commits only one opened here, never an
            // outer one.
            if (this.ModelElement != null)
            {
                Transaction transaction = null;
                try
                {
                    if (!this.ModelElement.Store.TransactionManager.InTransaction)
                        transaction = this.ModelElement.Store.TransactionManager.BeginTransaction();
                }
                finally { if (transaction != null) transaction.Commit(); }
            }
            return;
        }

        public string StereoTypeName { get; set; }

        [XmlIgnore, Browsable(false)]
        public Type BaseModelElementType { get; set; }

        [XmlIgnore, Browsable(false)]
        public ModelElement ModelElement { get; set; }

        /// <summary>
        /// Convince property, so that to avoid using Xml:TypeConverter Attribute which is not work on NETCF
        /// </summary>
        public string BaseModelElementTypeFullName
        {
            // AssemblyQualifiedName includes the assembly name, so the setter's Type.GetType can
            // find types outside the core library and the calling assembly.
            get { return BaseModelElementType != null ? BaseModelElementType.AssemblyQualifiedName : null; }
            // An unresolvable name makes Type.GetType return null, so
            // BaseModelElementType silently becomes null rather than throwing.
            set
            {
                if (value == null)
                    BaseModelElementType = null;
                else
                    BaseModelElementType = Type.GetType(value);
            }
        }

        public ObservableCollection<ExtensibleProperty> DefinedProperties { get; set; }

        public override string ToString()
        {//Just to make thing easy
            return this.StereoTypeName;
        }
    }

    public class ExtensibleProperty : INotifyPropertyChanged
    {
        public ExtensibleProperty()
        {
            this.PropertyName = a.u.cv(754);
            this.PropertyType = typeof(string);
            // Clearing through DefaultValueAsObject skips conversion and raises no PropertyChanged
            // event.
            this.DefaultValueAsObject = null;
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private string _PropertyName;
        /// <summary>
        /// PropertyName must be valid value (no white space or just d^itis)
        /// </summary>
        public string PropertyName
        { set 
            {
                // Setting the same name again raises no event.
                if (_PropertyName != value)
                {
                    _PropertyName = value;
                    if (PropertyChanged != null)
                        PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(a.u.cv(771)));
                }
            }
            get { return this._PropertyName; }
        }

        private Type _PropertyType;
        [XmlIgnore, Browsable(false)]
        public Type PropertyType
        {
            set { this._PropertyType = value; }
            get { return this._PropertyType; }
        }
        /// <summary>
        /// Convince property, so that to avoid using Xml:TypeConverter Attribute which is not work on NETCF
        /// </summary>
        public string PropertyTypeFullName
        {
            // FullName omits the assembly, so on read Type.GetType resolves it only from the
            // calling assembly or the core library; any other name throws below.
            get { return PropertyType == null ? null : PropertyType.FullName; }
            set
            {
                if (value == null)
                {
                    this.PropertyType = null;
                }
                else
                {
                    var t = Type.GetType(value);
                    if (t == null)
                        throw new Exception(string.Format(a.u.cv(788), value));

                    this.PropertyType = t;
                    // Example: DefaultValue "abc" with the type switched to Int32 makes ChangeType
                    // throw, so the default is cleared, while "42" converts and is kept; the
                    // converted result itself is not stored here.
                    if (this.DefaultValue != null)
                    {//Force re-init DefaultValue (becasue it might wrong...which will padding by the next statment)
                        try { Convert.ChangeType(this.DefaultValue, this.PropertyType); }
                        catch (Exception) { this.DefaultValue = null; }
                    }

                    //raise PropertyChanged event (if this PropertyType changed after create)
                    if (this.PropertyChanged != null)
                        this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(a.u.cv(889)));
                }
            }
        }

        [XmlIgnore, Browsable(false)]
        public object DefaultValueAsObject
        {
            // Stores the raw object without conversion and without raising PropertyChanged.
            set { this._DefaultValue = value; }
            get { return this._DefaultValue; }
        }

        private object _DefaultValue;
        public string DefaultValue
        {
            set
            {
                // With a type set, "42" for Int32 stores a boxed 42 and the getter returns "42";
                // text that can't convert throws from ChangeType. With no type, a non-null value
                // is ignored and the old object kept. The event fires on every set, even when
                // nothing changed.
                if (value == null)
                    DefaultValueAsObject = null;
                else if (PropertyType != null)
                    DefaultValueAsObject = Convert.ChangeType(value, PropertyType);

                //raise PropertyChanged event
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(a.u.cv(918)));
            }
            get
            {
                if (DefaultValueAsObject == null)
                    return null;
                else
                    return DefaultValueAsObject.ToString();
            }
        }

        public override string ToString()
        {
            return this.PropertyName; 
        }

    }

}
