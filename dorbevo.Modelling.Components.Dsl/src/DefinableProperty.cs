#region Using directives

using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Microsoft.VisualStudio.Modeling;
using System.Xml.Serialization;

#endregion

namespace dorbevo.Modelling.Components
{
  /// <summary>
  /// Instance of an extensible property of a model element.
  /// </summary>
  public class ExtensiblePropertyInstance
  {
    public string Name { get; set; }
    public string ValueAsString { get; set; }
  }

  /// <summary>
  /// Defines a stereotype to be wholly or partially appied to a classifier, connector or port as being abstract.[UML 2.4.1 Sec. 7.3.44;12.3]
  /// </summary>
  public class StereoType
  {
    public StereoType()
    {
      // The change handler is hooked up here, so any later replacement of DefinedProperties
      // through its setter loses it.
      DefinedProperties = new ObservableCollection<ExtensibleProperty>();
      DefinedProperties.CollectionChanged += DefinedProperties_CollectionChanged;
      StereoTypeName = "ExtensibleProperty";
    }

    /// <summary>
    /// Change handler for DefinedProperties's CollectionChange; opens and commits a transaction on the target model element's store when none is active.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DefinedProperties_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      // Without a target element, collection changes touch no store.
      if (ModelElement != null)
      {
        Transaction transaction = null;
        try
        {
          // A transaction is opened only when none is active, and it is committed straight away,
          // so an outer transaction is left to its owner.
          if (ModelElement.Store.TransactionManager.InTransaction == false)
            transaction = ModelElement.Store.TransactionManager.BeginTransaction();
        }
        finally
        {
          if (transaction != null)
            transaction.Commit();
        }
      }
    }

    /// <summary>
    /// Stereotype name.
    /// </summary>
    public string StereoTypeName { get; set; }

    /// <summary>
    /// MetaModel elemnt this stereotype is to extend.
    /// </summary>
    [Browsable(false)]
    [XmlIgnore]
    public Type BaseModelElementType { get; set; }

    /// <summary>
    /// MetaModel element this stereotype target.
    /// </summary>
    [Browsable(false)]
    [XmlIgnore]
    public ModelElement ModelElement { get; set; }

    /// <summary>
    /// To support the Extension Collection Editor.
    /// </summary>
    public string BaseModelElementTypeFullName
    {
      // The name is resolved with Type.GetType, which gives null for a type it cannot
      // find; the assembly-qualified name is written so the type can be found again on load.
      get
      {
        return BaseModelElementType != null ? BaseModelElementType.AssemblyQualifiedName : null;
      }
      set
      {
        if (value != null)
          BaseModelElementType = Type.GetType(value);
        else
          BaseModelElementType = null;
      }
    }

    /// <summary>
    /// Extensible properties pertaining to this StereoType.
    /// </summary>
    public ObservableCollection<ExtensibleProperty> DefinedProperties { get; set; }

    /// <summary>
    /// Shows the stereotype by its name in lists and editors.
    /// </summary>
    public override string ToString()
    {
      return StereoTypeName;
    }
  }
}
