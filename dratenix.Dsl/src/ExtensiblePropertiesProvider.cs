using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio.Modeling;
namespace dratenix.Dsl
{
	/// <summary>
	/// A base interface that defines how provider classes must function. 
	/// </summary>
	public interface IExtensiblePropertiesProvider 
	{
		/// <summary>
		/// Gets the defined StereoTypes from the provider object. This defines
		/// which StereoTypes are present, and the Attriubtes of the stereotypes can be
		/// retrieved.
		/// </summary>
		/// <value> a collection of StereoType objects that the appropriate type can process. </value>
		IEnumerable<StereoType> DefinedStereoTypes { get; }
	}
	/// <summary>
	/// An interface that model objects implement to expose their extensible property values.
	/// </summary>
	public interface IExtensiblePropertiesObject 
	{
		/// <summary>
		/// Gets the object associated with the given stereoType
		/// </summary>
		/// <param name="instance"> the element to retrieve relevant information from </param>
		/// <param name="propname"> the name of the stereotype </param>
		/// <param name="defaultvalue">the value that would be returned normally or default </param>
		object GetValue(object instance, string propname, object defaultvalue);

		/// <summary>
		/// Sets the object associated with the given StereoType
		/// </summary>
		/// <param name="instance"> the element to set relevant information for </param>
		/// <param name="propname"> the name of the stereotype </param>
		/// <param name="value">the new value of the stereotype </param>
		void SetValue(object instance, string propname, object value); 


		/// <summary>
		/// Gets the object instances associated with the model element
		/// </summary>
		List<ExtensiblePropertyInstance> GetExtensiblePropertyInstanceValues();

		/// <summary>
		/// Sets the object instances associated with the model element
		/// </summary>
		/// <param name="list">the new list of stereotype instances</param> 
		void SetExtensiblePropertyInstanceValues(List<ExtensiblePropertyInstance> list);
	}
}
