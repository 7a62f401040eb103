/*
 * Describes one user-defined property as a name, a .NET type and a default value, raising
 * PropertyChanged when the name, the type name or the default changes. PropertyType and
 * DefaultValueAsObject are hidden from XML serialization and the property grid, so
 * PropertyTypeFullName and DefaultValue carry them as strings. Setting DefaultValue converts the
 * text with Convert.ChangeType into PropertyType, so the type must be set before the default.
 * Changing the type name tests the current default against the new type and drops it if it cannot
 * convert.
 */
using System;
using System.Windows;
using System.ComponentModel;
using Microsoft.VisualStudio.Modeling;
using dorbevo.Modelling.UseCases;
using System.Xml.Serialization;
using System.Linq.Expressions;

namespace dorbevo.Modelling.UseCases
{
    using dorbevo.Modelling.UseCases;

    public class ExtensibleProperty : INotifyPropertyChanged
    { 
        /// <summary>
        /// A new instance is a String-typed property named a.t.cs(831) with no default; nothing is
        /// raised because no handler can be attached yet.
        /// </summary>
        public ExtensibleProperty() {
            PropertyName = a.t.cs(831);
            PropertyType = typeof(String);
            DefaultValueAsObject = null;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private string _PropertyName;
        public string PropertyName
        {
            get
            {
                return this._PropertyName;
            }
            set
            {
                // Assigning the same name again does nothing, so handlers only see real changes.
                if (_PropertyName != value)
                {
                    this._PropertyName = value;
                    if (this.PropertyChanged != null)
                        this.PropertyChanged(this, new PropertyChangedEventArgs(a.t.cs(848)));
                }
            }
        }

        private Type _PropertyType;
        [XmlIgnore]
        [Browsable(false)]
        public Type PropertyType
        {
            get
            {
                return this._PropertyType;
            }
            set
            {
                // This setter raises no PropertyChanged; only changes made through
                // PropertyTypeFullName notify listeners.
                this._PropertyType = value;
            }
        }

        /// <summary>
        /// The type's name as saved. Setting an unknown type name throws. Changing the type
        /// keeps the current default only if it converts to the new type, otherwise the default is
        /// cleared.
        /// </summary>
        public string PropertyTypeFullName
        {
            get { return PropertyType == null ? null : PropertyType.FullName; }
            set
            {
                if ((value != null))
                {
                    // Type.GetType returns null for a name it cannot resolve, and that is turned
                    // into an exception here before anything is changed, so the old type and
                    // default stay as they were.
                    Type type = Type.GetType(value);
                    if (type == null)
                        throw new Exception(string.Format(a.t.cs(865), value));

                    this.PropertyType = type;
                    // The conversion result is discarded and ChangeType serves only as a test: a
                    // default of "abc" with new type System.Int32 throws FormatException and is
                    // cleared, while "42" passes and keeps its old stored object unconverted.
                    if (this.DefaultValue != null)
                    {
                        try
                        {
                            Convert.ChangeType(this.DefaultValue, this.PropertyType);
                        }
                        catch (Exception)
                        {
                            // Clearing goes through the DefaultValue setter, which raises its own
                            // PropertyChanged before the type-name notification below.
                            this.DefaultValue = null;
                        }
                    }
                    
                    if (this.PropertyChanged != null) 
                        PropertyChanged(this, new PropertyChangedEventArgs(a.t.cs(966)));
                }
                else
                {
                    // A null name clears the type without raising PropertyChanged; later non-null
                    // DefaultValue assignments then leave the stored object unchanged.
                    PropertyType = null;
                }
            }
        }

        private object _DefaultValueAsObject;
        [XmlIgnore]
        [Browsable(false)]
        public object DefaultValueAsObject
        {
            get
            {
                return this._DefaultValueAsObject;
            }
            set
            {
                this._DefaultValueAsObject = value;
            }
        }

        public string DefaultValue {
            get {
                // Reads return the stored object's ToString form, so a numeric default is shown in
                // the current culture's format.
                if (this.DefaultValueAsObject == null)
                    return null;
                else
                    return DefaultValueAsObject.ToString();
            }
            set {
                // Null clears the default whether or not a type is set.
                if (value == null)
                {
                    this.DefaultValueAsObject = null;
                    if (this.PropertyChanged != null)
                        this.PropertyChanged(this, new PropertyChangedEventArgs(
                            a.t.cs(995)
                            ));
                    return;
                }

                if (this.PropertyType != null)
                {
                    // Conversion uses the current culture and throws for text the type cannot
                    // parse, such as "x" for Int32; the assignment is then skipped and the old
                    // default stays.
                    this.DefaultValueAsObject = Convert.ChangeType(value, PropertyType);  
                }

                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs(a.t.cs(995)));
            }
        }

        /// <summary>
        /// Gibt eine Zeichenfolge zurück, die diese Instanz darstellt.
        /// </summary>
        /// <returns>
        /// Zeichenfolge, die diese Instanz darstellt.
        /// </returns>
        public override string ToString()
        {
            return this.PropertyName;
        }
    }
}
