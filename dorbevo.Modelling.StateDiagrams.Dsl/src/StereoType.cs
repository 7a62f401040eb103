using System;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;
using System.Xml.Serialization;
using System.ComponentModel;

namespace dorbevo.Modelling.StateDiagrams
{
    /// <summary>
    /// Names a set of extra typed properties that attach to one kind of model element.
    /// </summary>
    public class StereoType
    {
        /// <summary>
        /// Intializes a new instance of the StereoType class
        /// </summary>
        public StereoType()
        {
            DefinedProperties = new ObservableCollection<ExtensibleProperty>();
            DefinedProperties.CollectionChanged += DefinedProperties_CollectionChanged;
            // Placeholder name until the user renames it; ToString returns this name.
            StereoTypeName = "NewStereoTypeName";
        }

        void DefinedProperties_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Nothing happens until the stereotype is bound to a model element. A transaction is
            // begun only when none is active, and one begun here is committed even if an exception
            // is raised.
            if (ModelElement != null)
            {
                Transaction t = null;
                try
                {
                    if (!ModelElement.Store.TransactionManager.InTransaction)
                        t = ModelElement.Store.TransactionManager.BeginTransaction();
                }
                finally
                {
                    if (t != null)
                        t.Commit();
                }
            }
        }
        string _StereoTypeName;
        /// <summary>
        /// Gets or sets value of StereoTypeName.
        /// </summary>
        public string StereoTypeName
        {
            get { return _StereoTypeName; }
            set { _StereoTypeName = value; }
        }

        /// <summary>
        /// Type of model element this stereotype can be associated with.
        /// </summary>
        [XmlIgnore()]
        [Browsable(false)]
        public Type BaseModelElementType
        {
            get;
            set;
        }


        [XmlIgnore()]
        [Browsable(false)]
        public ModelElement ModelElement
        {
            get;
            set;
        }

        /// <summary>
        /// Type of model element this stereotype can be associated with.
        /// </summary>
        public string BaseModelElementTypeFullName
        {
            get { return BaseModelElementType != null ? BaseModelElementType.AssemblyQualifiedName : null; }
            // A null name or one Type.GetType cannot resolve leaves
            // BaseModelElementType null.
            set
            {
                if (value != null)
                    BaseModelElementType = Type.GetType(value);
                else
                    BaseModelElementType = null;
            }
        }

        /// <summary>
        /// Properties defined by this stereo type
        /// </summary>
        public ObservableCollection<ExtensibleProperty> DefinedProperties
        {
            get;
            set;
        }

        public override string ToString()
        {
            return StereoTypeName;
        }
    }
}
