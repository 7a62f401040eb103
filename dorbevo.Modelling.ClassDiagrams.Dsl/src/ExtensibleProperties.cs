using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Serialization;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace dorbevo.Modelling.ClassDiagrams
{
	/// <summary>
	/// The stereotypes a source defines.
	/// </summary>
	public interface IExtensiblePropertiesProvider
	{
		IEnumerable<StereoType> DefinedStereoTypes { get; }
	}

	/// <summary>
	/// An element holding values of extensible properties.
	/// </summary>
	public interface IExtensiblePropertiesObject
	{
		object GetValue(object instance, string propname, object defaultvalue);
		void SetValue(object instance, string propname, object value);
		List<ExtensiblePropertyInstance> GetExtensiblePropertyInstanceValues();
		void SetExtensiblePropertyInstanceValues(List<ExtensiblePropertyInstance> list);
	}

	/// <summary>
	/// One stored value of an extensible property, by name with its value as text.
	/// </summary>
	public class ExtensiblePropertyInstance
	{
		public string Name { get; set; }
		public string ValueAsString { get; set; }
	}

	/// <summary>
	/// Definition of an extensible property: its name, type and default value.
	/// </summary>
	public class ExtensibleProperty
	{
		public string PropertyName { get; set; }

		[XmlIgnore]
		public Type PropertyType { get; set; }

		public string PropertyTypeFullName
		{
			get { return PropertyType == null ? null : PropertyType.AssemblyQualifiedName; }
			set { PropertyType = value == null ? null : Type.GetType(value); }
		}

		[XmlIgnore]
		public object DefaultValueAsObject { get; set; }

		public string DefaultValue
		{
			get { return DefaultValueAsObject == null ? null : DefaultValueAsObject.ToString(); }
			set { DefaultValueAsObject = value == null || PropertyType == null ? value : Convert.ChangeType(value, PropertyType); }
		}
	}

	/// <summary>
	/// A named stereotype of a model element type with its extensible property definitions.
	/// </summary>
	public class StereoType
	{
		public StereoType()
		{
			DefinedProperties = new ObservableCollection<ExtensibleProperty>();
		}

		public string StereoTypeName { get; set; }

		[XmlIgnore]
		public Type BaseModelElementType { get; set; }

		public string BaseModelElementTypeFullName
		{
			get { return BaseModelElementType == null ? null : BaseModelElementType.FullName; }
			set { BaseModelElementType = value == null ? null : typeof(StereoType).Assembly.GetType(value); }
		}

		[XmlIgnore]
		public ModelElement ModelElement { get; set; }

		public ObservableCollection<ExtensibleProperty> DefinedProperties { get; set; }

		public override string ToString()
		{
			return StereoTypeName;
		}
	}

	/// <summary>
	/// Type description provider of the elements carrying extensible properties.
	/// </summary>
	public class AdditionalPropertiesProvider : ElementTypeDescriptionProvider
	{
	}
}
