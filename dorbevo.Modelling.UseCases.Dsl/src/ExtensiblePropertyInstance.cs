/*
 * Plain holder pairing a name with a value kept as text, with no conversion, validation or change
 * notification.
 */
using System.Windows;
using Microsoft.VisualStudio.Modeling;
using dorbevo.Modelling.UseCases;
using System.Xml.Serialization;

namespace dorbevo.Modelling.UseCases {
    public class ExtensiblePropertyInstance {
        private string _Name;
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        /// <summary>
        /// The value stays a string here; nothing in this class turns it into a typed value.
        /// </summary>
        private string _ValueAsString;
        public string ValueAsString
        {
            get
            {
                return _ValueAsString;
            }
            set
            {
                _ValueAsString = value;
            }
        }
    }
}
