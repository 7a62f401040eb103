/*
 * Defines a stereotype as a name, the model element type it applies to, an optional attached
 * ModelElement and a collection of ExtensibleProperty definitions. The element type is saved
 * through its assembly-qualified name, while the Type and ModelElement references are hidden from
 * XML serialization and the property grid. When an element is attached, every change to the
 * property collection opens and commits a store transaction if none is already running.
 */
using System;
using System.Windows;
using Microsoft.VisualStudio.Modeling;
using dorbevo.Modelling.UseCases;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using System.ComponentModel;

namespace dorbevo.Modelling.UseCases
{
    using dorbevo.Modelling.UseCases;

    public class StereoType
    {
        private string _StereoTypeName;
        public string StereoTypeName
        {
            get {
                return this._StereoTypeName; 
            }
            set {
                this._StereoTypeName = value;
            }
        }

        private Type _BaseModelElementType;
        [XmlIgnore]
        [Browsable(false)]
        public Type BaseModelElementType
        {
            get {
                return this._BaseModelElementType; 
            }
            set {
                this._BaseModelElementType = value;
            }
        }

        private ModelElement _ModelElement;
        [XmlIgnore]
        [Browsable(false)]
        public ModelElement ModelElement
        {
            get {
                return this._ModelElement; 
            }
            set {
                this._ModelElement = value;
            }
        }

        /// <summary>
        /// Serialized name of BaseModelElementType. A name that Type.GetType cannot resolve leaves
        /// BaseModelElementType null rather than throwing.
        /// </summary>
        public string BaseModelElementTypeFullName
        {
            // The assembly-qualified form lets Type.GetType resolve types outside the core library
            // when the value is read back.
            get { return BaseModelElementType != null ? BaseModelElementType.AssemblyQualifiedName : null; }
            set {
                if ((value != null)) {
                    Type type = Type.GetType(value);
                    this.BaseModelElementType = type;
                }
                else {
                    this.BaseModelElementType = null;
                }
            }
        }

        private ObservableCollection<ExtensibleProperty> _DefinedProperties;
        public ObservableCollection<ExtensibleProperty> DefinedProperties
        {
            get {
                return this._DefinedProperties; 
            }
            set {
                // The CollectionChanged handler attached in the constructor stays on the old
                // collection and is not moved to a replacement.
                this._DefinedProperties = value;
            }
        }

        public StereoType()
        {
            this.DefinedProperties = new ObservableCollection<ExtensibleProperty>();
            // Subscribing here, before any item can be added, means every add, remove or replace
            // on this collection reaches the handler.
            this.DefinedProperties.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(DefinedProperties_CollectionChanged);

            this.StereoTypeName = a.t.cs(801);
        }

        private void DefinedProperties_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Without an attached element there is no store to touch. When a transaction is
            // already active nothing is started; otherwise one is begun and committed at once in
            // the finally block, with no changes made inside it.
            if (ModelElement != null) {
                Transaction tx = null;
                try {
                    if (!ModelElement.Store.TransactionManager.InTransaction)
                        tx = ModelElement.Store.TransactionManager.BeginTransaction();                    
                }
                finally {
                    if (tx != null)
                        tx.Commit();
                }
            }
        }

        public override string ToString()
        {
            return this.StereoTypeName;
        }
    }
}
