/*
 * Holds one documentation reference for a model element: a URL, a description and a reference
 * kind, each a plain read/write property over its own field. The Serializable attribute lets the
 * runtime's serializers persist instances.
 */
using System;
using System.ComponentModel;

using dorbevo.Modelling.General;

namespace dorbevo.Modelling.General
{
    [Serializable]
    public class ModelElementDocReference
    {
        private string _URL;
        private string _Description;
        private ModelElementDocReferenceType _RefType;

        /// <summary>
        /// A new reference starts as the URL kind with an empty URL and description, not null.
        /// </summary>
        public ModelElementDocReference()
        {
            _RefType = ModelElementDocReferenceType.URL;
            _URL = "";
            _Description = "";
        }

        public string URL
        {
            get { return _URL; }
            set { _URL = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public ModelElementDocReferenceType RefType
        {
            get { return _RefType; }
            set { _RefType = value; }
        }
    }
}
