/*
 * Adds extra entries to the property list shown for model elements. The provider creates a type
 * descriptor for each element or element type. That descriptor keeps the standard properties and
 * appends a stereotypes-list entry for the use case model, plus one entry per property of each
 * stereotype whose base type is exactly the element's type. Each entry reads and writes either
 * through the element's extensible-properties interface or by reflection on a public property of
 * the same name. Interface writes run inside a store transaction, opening one only when none is
 * active.
 */
using DslModeling = global::Microsoft.VisualStudio.Modeling;
using DslDesign = global::Microsoft.VisualStudio.Modeling.Design;
using DslDiagrams = global::Microsoft.VisualStudio.Modeling.Diagrams;

using global::System;
using System.Collections.Generic;
using System.ComponentModel;


namespace dorbevo.Modelling.UseCases
{






	/// <summary>
	/// One property entry bound to a single model element; the component passed to each call is
	/// ignored for the target, which is always the stored element.
	/// </summary>
	public class ExtensiblePropertyDescriptior : PropertyDescriptor
	{
		private Type _ComponentType;
		private Type _PropertyType;
		private object _DefaultValue;
		private bool _IsExtensibleProperty;
		private string _PropertyName;
		private DslModeling.ModelElement _BaseModelElement;

		public ExtensiblePropertyDescriptior(Type ComponentType, string PropertyName, Type PropertyType, object DefaultValue, DslModeling.ModelElement BaseModelElement, bool IsExtensibleProperty)
			: base(PropertyName, null)
		{
            _BaseModelElement = BaseModelElement;
			_IsExtensibleProperty = IsExtensibleProperty;
			
			_ComponentType = ComponentType;
			_PropertyName = PropertyName;
			_PropertyType = PropertyType;
			_DefaultValue = DefaultValue;
		}

		public override bool CanResetValue(object component)
		{
			return true;
		}

		public override Type ComponentType
		{
			get
			{
				return _ComponentType;
			}
		}

		public override object GetValue(object component)
		{
			if (_IsExtensibleProperty)
			{
				// The element must implement the extensible-properties interface, otherwise this
				// cast throws InvalidCastException.
				IExtensiblePropertiesObject DependentModelElement = (IExtensiblePropertiesObject)this._BaseModelElement;
                return DependentModelElement.GetValue(component, this._PropertyName, this._DefaultValue);
			}
			else
			{
			    // The element's type must declare a public property with this exact name,
			    // otherwise GetProperty returns null and the call throws.
			    return this._BaseModelElement.GetType().GetProperty(this._PropertyName).GetValue(this._BaseModelElement, null);
			}

		}

		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		public override Type PropertyType
		{
			get
			{
				return _PropertyType;
			}
		}

		public override void ResetValue(object component)
		{
			if (_IsExtensibleProperty)
			{
				// Extensible properties reset to the default value supplied by the stereotype
				// definition.
				object value = this._DefaultValue;
				SetValueOnModelElementWithTransaction(value);
			}

			else
			{
				this._BaseModelElement.GetType().GetProperty(this._PropertyName).SetValue(this._BaseModelElement, this._DefaultValue, null);
			}
		}

		public override void SetValue(object component, object value)
		{
			if (_IsExtensibleProperty)
			{
				SetValueOnModelElementWithTransaction(value);
			}

			else
			{
				this._BaseModelElement.GetType().GetProperty(this._PropertyName).SetValue(this._BaseModelElement, value, null);
			}
		}

		/// <summary>
		/// When the caller already holds a transaction, the write joins it and committing is left
		/// to that caller. TX stays null then, so nothing is committed here.
		/// </summary>
		private void SetValueOnModelElementWithTransaction(object value)
		{
			DslModeling.Transaction TX = null;
			try
			{
				if (!this._BaseModelElement.Store.TransactionManager.InTransaction)
				{
					TX = this._BaseModelElement.Store.TransactionManager.BeginTransaction();
				}
                ((IExtensiblePropertiesObject)this._BaseModelElement).SetValue(this._BaseModelElement, this._PropertyName, value);
			}
			finally
			{
				if (TX != null)
				{
					TX.Commit();
				}
			}
		}

		public override bool ShouldSerializeValue(object component)
		{
			return true;
		}
	}

	

    public class ExtensibleTypeDescriptior : DslDesign.ElementTypeDescriptor
    {

		public ExtensibleTypeDescriptior(DslModeling.ModelElement modelElement)
			: base(modelElement)
		{
		}

		public ExtensibleTypeDescriptior(Type modelElementType)
			: base(modelElementType)
		{
		}

        protected override IEnumerable<PropertyDescriptor> GetExtensionProperties(DslModeling.ModelElement baseElement, Attribute[] attributes)
        {
            // Starts from the base extension properties, so the added entries follow them in the
            // list.
            var properties = new List<PropertyDescriptor>(base.GetExtensionProperties(baseElement, attributes));

            if (baseElement is UseCaseModel)
            {
                // Uses the reflection path, so it reads and writes the model's own CLR property
                // named by this resource string.
                properties.Add(new ExtensiblePropertyDescriptior(this.ComponentType, Strings.DomainClassUseCaseModel_TypesProperty, typeof(List<StereoType>), null, baseElement, false));
            }

            // The store must contain at least one use case model; with none, indexing the empty
            // result throws. Only the first one found supplies the stereotypes.
            UseCaseModel SourceUseCaseModel = baseElement.Store.ElementDirectory.FindElements<UseCaseModel>()[0];

            foreach (StereoType StereoType in SourceUseCaseModel.DefinedStereoTypes)
            {
                // Exact type equality: a stereotype whose base type is a superclass of the element
                // adds nothing.
                if(baseElement.GetType() == StereoType.BaseModelElementType)
                {
                    foreach(ExtensibleProperty ExtensibleProperty in StereoType.DefinedProperties)
                    {
                        // If two matching stereotypes define the same property name, both entries
                        // are added.
                        properties.Add(new ExtensiblePropertyDescriptior(this.ComponentType, ExtensibleProperty.PropertyName, ExtensibleProperty.PropertyType, ExtensibleProperty.DefaultValue, baseElement, true));
                    }
                }
            }

            return properties;
        }
    }

	public class AdditionalPropertiesProvider : DslDesign.ElementTypeDescriptionProvider
	{
		protected override DslDesign.ElementTypeDescriptor CreateTypeDescriptor(ICustomTypeDescriptor parent, DslModeling.ModelElement element)
		{
			// The parent descriptor is not used; the new descriptor is built from the element
			// alone.
			ExtensibleTypeDescriptior NestedWithPropertiesPropertyProviderObject = new ExtensibleTypeDescriptior(element);
			return NestedWithPropertiesPropertyProviderObject;
		}

		protected override DslDesign.ElementTypeDescriptor CreateTypeDescriptor(ICustomTypeDescriptor parent, Type modelElementType)
		{
			ExtensibleTypeDescriptior NestedWithPropertiesPropertyProviderObject = new ExtensibleTypeDescriptior(modelElementType);
			return NestedWithPropertiesPropertyProviderObject;
		}

	}





}
