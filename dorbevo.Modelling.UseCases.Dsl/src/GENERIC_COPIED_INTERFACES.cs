using System.Collections.Generic;


namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// This interface is used to provide stereotype information for a specific source
	/// </summary>
	public interface IExtensiblePropertiesProvider
	{
		/// <summary>
		/// the available stereo types as defined by the specifc source 
		/// </summary>
		IEnumerable<StereoType> DefinedStereoTypes
		{
			// Read-only for callers, so implementers decide how the set is built; an empty
			// sequence means the source defines no stereotypes.
			get;
		}
	}

	/// <summary>
	/// interface to enable extensible properties.
	/// </summary>
	public interface IExtensiblePropertiesObject
	{
		/// <summary>
		/// getter for value
		/// </summary>
		/// <param name="instance">the instance</param>
		/// <param name="propname">name of the property</param>
		/// <param name="defaultvalue">default value if not found</param>
		object GetValue(object instance, string propname, object defaultvalue);

		/// <summary>
		/// setter for value
		/// </summary>
		/// <param name="instance">the instance</param>
		/// <param name="propname">the name</param>
		/// <param name="value">the value</param>
		void SetValue(object instance, string propname, object value);

		/// <summary>
		/// Gets the extensible property instance values.
		/// </summary>
		List<ExtensiblePropertyInstance> GetExtensiblePropertyInstanceValues();

		/// <summary>
		/// Sets the extensible property instance values.
		/// </summary>
		/// <param name="list">The list.</param>
		void SetExtensiblePropertyInstanceValues(List<ExtensiblePropertyInstance> list);
	}

}
