/*
 * Converts an object to a string with a format provider, invariant culture by default. It calls
 * the object's public ToString(IFormatProvider) through reflection when the type has one, and
 * plain ToString otherwise.
 */
using System;
using System.Globalization;
using System.Reflection;

namespace dorbevo.DebugHelper {
    public class ToStringInstanceHelper {
        private IFormatProvider _formatProvider = CultureInfo.InvariantCulture;
        public IFormatProvider FormatProvider {
            get {
                return this._formatProvider;
            }
            set {
                // A null assignment is ignored and the previous provider is kept, so the provider
                // is never null.
                if(value != null) this._formatProvider = value;
            }
        }

        public string ToStringWithCulture(object objectToConvert) {
            if (objectToConvert == null) {
                throw new System.ArgumentNullException("objectToConvert");
            }
            Type t = objectToConvert.GetType();
            // For a double such as 1.5 this overload exists, so the provider sets the decimal
            // separator; a type without it falls back to plain ToString.
            MethodInfo method = t.GetMethod("ToString", new Type[] { typeof(IFormatProvider) });
            if (method == null) {
                return objectToConvert.ToString();
            }
            else {
                return (string)method.Invoke(objectToConvert, new object[] { this._formatProvider });
            }
        }

        //class end
    }
    //namespace end
}
