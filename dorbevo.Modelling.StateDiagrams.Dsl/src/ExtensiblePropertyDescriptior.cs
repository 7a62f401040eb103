/*
 * Exposes one property of a model element to the property grid, in one of two modes chosen at
 * construction. Stereotype properties are read and written through the element's
 * IExtensiblePropertiesObject methods, with writes wrapped in a store transaction. Ordinary
 * properties are read and written by reflection on the element's public property of the same name.
 * The reflection mode acts on the element captured at construction and ignores the component
 * argument.
 */
using System;
using System.ComponentModel;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.StateDiagrams
{
    public class ExtensiblePropertyDescriptior : PropertyDescriptor
    {
        public ExtensiblePropertyDescriptior(Type ComponentType, string PropertyName, Type PropertyType, object DefaultValue, ModelElement BaseModelElement, bool IsExtensibleProperty) :
            base(PropertyName, null)
        {
            _BaseModelElement = BaseModelElement;
            _IsExtensibleProperty = IsExtensibleProperty;
            _ComponentType = ComponentType;
            _PropertyName = PropertyName;
            _PropertyType = PropertyType;
            _DefaultValue = DefaultValue;
        }

        Type _ComponentType;
        Type _PropertyType;
        object _DefaultValue;
        bool _IsExtensibleProperty;
        string _PropertyName;

        ModelElement _BaseModelElement;

        public override bool CanResetValue(object component)
        {
            return true;
        }

        public override Type ComponentType
        {
            get { return _ComponentType; }
        }

        public override object GetValue(object component)
        {
            if (_IsExtensibleProperty)
            {
                IExtensiblePropertiesObject e = (IExtensiblePropertiesObject)_BaseModelElement;
                return e.GetValue(component, _PropertyName, _DefaultValue);
            }
            else
            {
                // GetProperty must find a public instance property with this name on the element's
                // runtime type; otherwise the chained call throws a NullReferenceException.
                return _BaseModelElement.GetType().GetProperty(_PropertyName).GetValue(_BaseModelElement, null);
            }
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }

        public override Type PropertyType
        {
            get { return _PropertyType; }
        }

        public override void ResetValue(object component)
        {
            if (_IsExtensibleProperty == true)
            {
                // Reset writes the default captured at construction. For stereotype properties,
                // this is the DefaultValue text from the stereotype definition.
                SetValueOnModelElementWithTransaction(_DefaultValue);
            }
            else
            {
                _BaseModelElement.GetType().GetProperty(_PropertyName).SetValue(_BaseModelElement, _DefaultValue, null);    
            }            
        }

        public override void SetValue(object component, object value)
        {
            if (_IsExtensibleProperty == true)
            {
                SetValueOnModelElementWithTransaction(value);
            }
            else
            {
                _BaseModelElement.GetType().GetProperty(_PropertyName).SetValue(_BaseModelElement, value, null);                
            }
        }

        private void SetValueOnModelElementWithTransaction(object value)
        {
            Transaction t = null;
            try
            {
                // Store changes need an active transaction. One is begun only when none is open,
                // so a call made inside a caller's transaction joins that transaction. Only a
                // transaction begun here is committed here, in the finally block, which also runs
                // if SetValue throws.
                if (!_BaseModelElement.Store.TransactionManager.InTransaction)
                    t = _BaseModelElement.Store.TransactionManager.BeginTransaction();
                ((IExtensiblePropertiesObject)_BaseModelElement).SetValue(_BaseModelElement, _PropertyName, value);
            }
            finally
            {
                if (t != null)
                    t.Commit();
            }
        }

        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }
    }
}
