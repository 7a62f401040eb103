/*
 * Describes one stereotype-defined property as a name, a CLR type and a default value. The type
 * and the default are each held both as an object and as text. XmlSerializer skips the Type and
 * object forms and round-trips PropertyTypeFullName and DefaultValue instead. The default text is
 * converted against the current PropertyType, so the type must be applied before the default for
 * the default to be kept. Changes to the name, the type name and the default raise
 * PropertyChanged.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace dorbevo.Modelling.StateDiagrams
{
    public class ExtensibleProperty : INotifyPropertyChanged
    {
        public ExtensibleProperty()
        {
            // Starts as a string property with no default; no handler can be attached yet, so
            // these assignments raise no event.
            PropertyName = "NewProperty";
            PropertyType = typeof(string);
            DefaultValueAsObject = null;
        }

        string _PropertyName;
        public string PropertyName
        {
            get { return _PropertyName; }
            set
            {
                // Assigning the name it already has raises no event.
                if (_PropertyName != value)
                {
                    _PropertyName = value;
                    if (PropertyChanged != null)
                        PropertyChanged.Invoke(this, new PropertyChangedEventArgs("PropertyName"));
                }
            }
        }

        Type _PropertyType;
        [XmlIgnore]
        [Browsable(false)]
        public Type PropertyType
        {
            get { return _PropertyType; }
            set
            {
                _PropertyType = value;
            }
        }

        public string PropertyTypeFullName
        {
            // FullName carries no assembly name, so reading this back through the setter resolves
            // only types that Type.GetType finds from a bare full name, such as types in the core
            // library or this assembly.
            get { return PropertyType == null ? null : PropertyType.FullName; }
            set
            {
                if (value != null)
                {
                    // A name that cannot be resolved throws. On success, the existing default is
                    // kept only if Convert.ChangeType accepts it for the new type; otherwise it is
                    // cleared through the DefaultValue setter, which raises its own event first.
                    Type t = Type.GetType(value);
                    if (t == null)
                        throw new Exception(string.Format("Invalid type : {0}", value));
                    else
                    {
                        PropertyType = t;
                        if (DefaultValue != null)
                        {
                            try
                            {
                                Convert.ChangeType(DefaultValue, PropertyType);
                            }
                            catch (Exception)
                            {
                                DefaultValue = null;
                            }
                        }
                        if (PropertyChanged != null)
                            PropertyChanged.Invoke(this, new PropertyChangedEventArgs("PropertyTypeFullName"));
                    }
                }
                else
                    PropertyType = null;
            }
        }

        object _DefaultValue;
        [XmlIgnore]
        [Browsable(false)]
        public object DefaultValueAsObject
        {
            get { return _DefaultValue; }
            set { _DefaultValue = value; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Reads return the ToString text of the typed value. Writes convert the text through
        /// ConvertValue: for example, "42" with an Int32 type stores a boxed 42, and a failed
        /// conversion throws out of the setter. With no PropertyType set, non-null text is dropped
        /// and the old value stays, yet the event still fires.
        /// </summary>
        public string DefaultValue
        {
            get { return DefaultValueAsObject == null ? null : DefaultValueAsObject.ToString(); }
            set
            {
                if (value != null)
                {
                    if (PropertyType != null)
                    {
                        DefaultValueAsObject = ConvertValue(value, PropertyType);
                    }
                }
                else
                    DefaultValueAsObject = null;

                if (PropertyChanged != null)
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("DefaultValue"));
            }
        }

        public override string ToString()
        {
            return this.PropertyName;
        }

        /// <summary>
        /// Converts a value to a property's type. Text for an enum or a Guid, which
        /// Convert.ChangeType cannot convert, goes through the type's converter.
        /// </summary>
        internal static object ConvertValue(object value, Type type)
        {
            // Example: "Red" for an enum type is parsed by the enum's type converter, while "3"
            // for Int32 goes through Convert.ChangeType.
            return (value is string && (type.IsEnum || type == typeof(Guid))) ? TypeDescriptor.GetConverter(type).ConvertFromInvariantString((string)value) : Convert.ChangeType(value, type);
        }
    }
}
