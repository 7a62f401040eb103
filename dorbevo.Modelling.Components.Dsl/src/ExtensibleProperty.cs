using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// Definition of one custom property of a stereotype: a name, a type and a typed default.
	/// </summary>
	public class ExtensibleProperty
	{
		public ExtensibleProperty()
		{
			PropertyType = typeof(string);
		}

		public string PropertyName { get; set; }

		[XmlIgnore]
		[Browsable(false)]
		public Type PropertyType { get; set; }

		[XmlIgnore]
		[Browsable(false)]
		public object DefaultValueAsObject { get; set; }

		public override string ToString()
		{
			return PropertyName;
		}
	}
}
