// The activity designer's copy of the extensible-properties classes; each designer holds its own copy in its
// own namespace, and this one follows the fullest of them (the State Diagrams designer's).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// Extensible properties support for an element.
	/// </summary>
	public interface IExtensiblePropertiesObject
	{
		object GetValue(object instance, string propname, object defaultvalue);
		void SetValue(object instance, string propname, object value);
		List<ExtensiblePropertyInstance> GetExtensiblePropertyInstanceValues();
		void SetExtensiblePropertyInstanceValues(List<ExtensiblePropertyInstance> list);
	}

	/// <summary>
	/// Provides the stereotype definitions of a model.
	/// </summary>
	public interface IExtensiblePropertiesProvider
	{
		IEnumerable<StereoType> DefinedStereoTypes { get; }
	}

	/// <summary>
	/// Pairs a property name with its value held as a string.
	/// </summary>
	public class ExtensiblePropertyInstance
	{
		public string Name { get; set; }
		public string ValueAsString { get; set; }
	}

	/// <summary>
	/// Names a set of extra typed properties that attach to one kind of model element.
	/// </summary>
	public class StereoType
	{
		public StereoType()
		{
			DefinedProperties = new ObservableCollection<ExtensibleProperty>();
			StereoTypeName = "NewStereoTypeName";
		}

		public string StereoTypeName { get; set; }

		[XmlIgnore]
		[Browsable(false)]
		public Type BaseModelElementType { get; set; }

		[XmlIgnore]
		[Browsable(false)]
		public ModelElement ModelElement { get; set; }

		public string BaseModelElementTypeFullName
		{
			get { return BaseModelElementType == null ? null : BaseModelElementType.AssemblyQualifiedName; }
			set { BaseModelElementType = value != null ? Type.GetType(value) : null; }
		}

		public ObservableCollection<ExtensibleProperty> DefinedProperties { get; set; }

		public override string ToString()
		{
			return StereoTypeName;
		}
	}

	/// <summary>
	/// One property a stereotype adds: its name, type and default.
	/// </summary>
	public class ExtensibleProperty : INotifyPropertyChanged
	{
		public ExtensibleProperty()
		{
			PropertyName = "NewProperty";
			PropertyType = typeof(string);
		}

		public event PropertyChangedEventHandler PropertyChanged;

		private string propertyName;
		public string PropertyName
		{
			get { return propertyName; }
			set
			{
				if (propertyName != value)
				{
					propertyName = value;
					if (PropertyChanged != null)
						PropertyChanged(this, new PropertyChangedEventArgs("PropertyName"));
				}
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public Type PropertyType { get; set; }

		public string PropertyTypeFullName
		{
			get { return PropertyType == null ? null : PropertyType.FullName; }
			set
			{
				if (value == null)
				{
					PropertyType = null;
					return;
				}
				Type t = Type.GetType(value);
				if (t == null)
					throw new Exception(string.Format("Invalid type : {0}", value));
				PropertyType = t;
				if (DefaultValue != null)
				{
					try { Convert.ChangeType(DefaultValue, PropertyType); }
					catch (Exception) { DefaultValue = null; }
				}
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("PropertyTypeFullName"));
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public object DefaultValueAsObject { get; set; }

		public string DefaultValue
		{
			get { return DefaultValueAsObject == null ? null : DefaultValueAsObject.ToString(); }
			set
			{
				if (value == null)
					DefaultValueAsObject = null;
				else if (PropertyType != null)
					DefaultValueAsObject = Convert.ChangeType(value, PropertyType);
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("DefaultValue"));
			}
		}

		public override string ToString()
		{
			return PropertyName;
		}
	}

	/// <summary>
	/// Type description provider that adds the stereotype properties of the flow graph to an element's properties.
	/// </summary>
	public class ExtensiblePropertiesTypeDescriptionProvider : ElementTypeDescriptionProvider
	{
		public ExtensiblePropertiesTypeDescriptionProvider()
		{
		}

		public ExtensiblePropertiesTypeDescriptionProvider(Type modelElementType)
		{
		}

		protected override ElementTypeDescriptor CreateTypeDescriptor(ICustomTypeDescriptor parent, ModelElement element)
		{
			return new ExtensibleTypeDescriptor(element);
		}
	}

	/// <summary>
	/// The provider named by the elements' TypeDescriptionProvider attributes.
	/// </summary>
	public class AdditionalPropertiesProvider : ExtensiblePropertiesTypeDescriptionProvider
	{
	}

	/// <summary>
	/// Adds stereotype properties to the property grid of each model element.
	/// </summary>
	public class ExtensibleTypeDescriptor : ElementTypeDescriptor
	{
		public ExtensibleTypeDescriptor(ModelElement modelElement)
			: base(modelElement)
		{
		}

		protected override IEnumerable<PropertyDescriptor> GetExtensionProperties(ModelElement baseElement, Attribute[] attributes)
		{
			List<PropertyDescriptor> result = new List<PropertyDescriptor>(base.GetExtensionProperties(baseElement, attributes));
			FlowGraph flowGraph = baseElement.Store.ElementDirectory.FindElements<FlowGraph>().FirstOrDefault();
			if (flowGraph != null && baseElement is IExtensiblePropertiesObject)
			{
				foreach (StereoType s in flowGraph.DefinedStereoTypes.Where(s => s.BaseModelElementType == baseElement.GetType()))
				{
					foreach (ExtensibleProperty p in s.DefinedProperties)
					{
						result.Add(new ExtensiblePropertyDescriptor(baseElement, p));
					}
				}
			}
			return result;
		}
	}

	/// <summary>
	/// Describes one stereotype property, kept through IExtensiblePropertiesObject.
	/// </summary>
	public class ExtensiblePropertyDescriptor : PropertyDescriptor
	{
		private readonly ModelElement element;
		private readonly ExtensibleProperty property;

		public ExtensiblePropertyDescriptor(ModelElement element, ExtensibleProperty property)
			: base(property.PropertyName, null)
		{
			this.element = element;
			this.property = property;
		}

		public override Type ComponentType { get { return element.GetType(); } }
		public override bool IsReadOnly { get { return false; } }
		public override Type PropertyType { get { return property.PropertyType; } }
		public override bool CanResetValue(object component) { return true; }
		public override bool ShouldSerializeValue(object component) { return true; }

		public override object GetValue(object component)
		{
			return ((IExtensiblePropertiesObject)element).GetValue(component, property.PropertyName, property.DefaultValueAsObject);
		}

		public override void ResetValue(object component)
		{
			SetValue(component, property.DefaultValueAsObject);
		}

		public override void SetValue(object component, object value)
		{
			Transaction t = null;
			try
			{
				if (!element.Store.TransactionManager.InTransaction)
					t = element.Store.TransactionManager.BeginTransaction();
				((IExtensiblePropertiesObject)element).SetValue(element, property.PropertyName, value);
			}
			finally
			{
				if (t != null)
					t.Commit();
			}
		}
	}
}
