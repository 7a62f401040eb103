/*
 * Supplies property-grid entries for model elements. AdditionalPropertiesProvider gives every
 * element, or element type, an ExtensibleTypeDescriptior. That descriptor adds a "Stereotypes"
 * entry and one entry per ExtensibleProperty of each stereotype whose base type matches the
 * element. Each ExtensiblePropertyDescriptior then reads and writes either a real CLR property via
 * reflection or a stereotype value via the element's IExtensiblePropertiesObject implementation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using dratenix.Dsl;

namespace dratenix.Dsl
{
    public class ExtensiblePropertyDescriptior : PropertyDescriptor
    {
        private Type _ComponentType;
        private Type _PropertyType;
        private object _DefaultValue;
        private bool _IsExtensibleProperty;
        private string _PropertyName;
        /// <summary>
        /// The element every read and write goes to; the component argument of GetValue, SetValue
        /// and ResetValue is not used to pick the target.
        /// </summary>
        private ModelElement _BaseModelElement;

        /// <summary>
        /// IsExtensibleProperty picks the path: true stores through IExtensiblePropertiesObject,
        /// false reflects on a CLR property named PropertyName.
        /// </summary>
        public ExtensiblePropertyDescriptior(Type ComponentType, string PropertyName, Type PropertyType, object DefaultValue, ModelElement BaseModelElement, bool IsExtensibleProperty) :
            base(PropertyName, null)
        {
            this._BaseModelElement = BaseModelElement;
            this._IsExtensibleProperty = IsExtensibleProperty;
            this._ComponentType = ComponentType;
            this._PropertyName = PropertyName;
            this._PropertyType = PropertyType;
            this._DefaultValue = DefaultValue;
        }

        public override bool CanResetValue(object component)
        {
            return true;
        }

        public override Type ComponentType
        {
            get { return this._ComponentType; }
        }

        public override object GetValue(object component)
        {
            // Extensible reads pass the default value along, so the interface can supply it for a
            // property that has no stored value.
            if (this._IsExtensibleProperty)
                return ((IExtensiblePropertiesObject)this._BaseModelElement).GetValue(component, this._PropertyName, this._DefaultValue);
            else
                return this._BaseModelElement.GetType().GetProperty(this._PropertyName).GetValue(this._BaseModelElement, null);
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
            // Resetting writes the descriptor's default; for the "Stereotypes" entry that default
            // is null.
            if (this._IsExtensibleProperty)
                SetValueOnModelElementWithTransaction(this._DefaultValue);
            else
                this._BaseModelElement.GetType().GetProperty(this._PropertyName).SetValue(this._BaseModelElement, this._DefaultValue, null);
        }

        public override void SetValue(object component, object value)
        {
            if (this._IsExtensibleProperty)
                SetValueOnModelElementWithTransaction(value);
            else
                this._BaseModelElement.GetType().GetProperty(this._PropertyName).SetValue(this._BaseModelElement, value, null);
        }

        /// <summary>
        /// Extensible writes are the only ones wrapped here; the reflection path relies on the
        /// caller's transaction.
        /// </summary>
        void SetValueOnModelElementWithTransaction(object value)
        {
            Transaction transaction = null;
            try
            {
                // A new transaction is opened only when none is active, so the write joins any
                // outer transaction instead of nesting.
                if (!this._BaseModelElement.Store.TransactionManager.InTransaction)
                    transaction = this._BaseModelElement.Store.TransactionManager.BeginTransaction();

                ((IExtensiblePropertiesObject)this._BaseModelElement).SetValue(this._BaseModelElement, this._PropertyName, value);
            }
            finally
            {
                // Only a transaction opened by this method is committed; an outer one is left to
                // its owner.
                if (transaction != null)
                {
                    transaction.Commit();
                }
            }
        }
        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }
    }

    public class ExtensibleTypeDescriptior : ElementTypeDescriptor
    {
        public ExtensibleTypeDescriptior(ModelElement modelElement)
            : base(modelElement)
        {
        }

        public ExtensibleTypeDescriptior(Type modelElementType)
            : base(modelElementType)
        {
        }

        protected override IEnumerable<PropertyDescriptor> GetExtensionProperties(ModelElement baseElement, Attribute[] attributes)
        {
            var props = new List<PropertyDescriptor>(base.GetExtensionProperties(baseElement, attributes));

            // The PersistentObjectModel itself gets only the base properties, with no stereotype
            // entries.
            if (baseElement is PersistentObjectModel)
                return props;

            // The "Stereotypes" entry is read and written by reflection, so the element's type
            // needs a CLR property of that name.
            props.Add(new ExtensiblePropertyDescriptior(
                this.ComponentType, "Stereotypes", typeof(List<StereoType>), null, baseElement, false));


            // The first PersistentObjectModel in the store is taken as the holder of all
            // stereotype definitions; the store must contain one.
            PersistentObjectModel persistentObjectModel = baseElement.Store.ElementDirectory.FindElements<PersistentObjectModel>()[0];

            foreach (StereoType stereoType in persistentObjectModel.DefinedStereoTypes)
            {
                // Exact type equality is used, so a stereotype based on type X adds nothing to an
                // element whose type only derives from X.
                if (baseElement.GetType() == stereoType.BaseModelElementType)
                    foreach (ExtensibleProperty extensibleProperty in stereoType.DefinedProperties)
                        props.Add(
                            new ExtensiblePropertyDescriptior(
                                this.ComponentType, extensibleProperty.PropertyName, extensibleProperty.PropertyType, extensibleProperty.DefaultValue, baseElement, true));
            }

            return props;
        }
    }

    public class AdditionalPropertiesProvider : ElementTypeDescriptionProvider
    {
        /// <summary>
        /// The parent descriptor is not used; each element gets a fresh ExtensibleTypeDescriptior.
        /// </summary>
        protected override ElementTypeDescriptor CreateTypeDescriptor(ICustomTypeDescriptor parent, ModelElement element)
        {
            return
                new ExtensibleTypeDescriptior(element);
        }

        protected override ElementTypeDescriptor CreateTypeDescriptor(ICustomTypeDescriptor parent, Type modelElementType)
        {
            return
                new ExtensibleTypeDescriptior(modelElementType);
        }
    }
}
