using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Resources;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling;
namespace dorbevo.Modelling.StateDiagrams {
	#region Extensible properties interfaces

	/// <summary>
	/// An interface defining extensible properties support for an <see cref="Element"/>.
	/// </summary>
	public interface IExtensiblePropertiesObject
	{
		/// <summary>
		/// Gets a value for the specified property. If the specified property does not exist, the default value is returned.
		/// </summary>
		/// <param name="instance">The element for which to get the property</param>
		/// <param name="propname">Property name.</param>
		/// <param name="defaultvalue">Default value to use if the property name does not exist.</param>
		/// <returns>The value of the property or defaultvalue.</returns>
		object GetValue(object instance, string propname, object defaultvalue);


		/// <summary>
		/// Sets a value for the specified property. If the specified property does not exist, this method will have no effect.
		/// </summary>
		/// <param name="instance">The element for which to set the property</param>
		/// <param name="propname">Name of the property.</param>
		/// <param name="value">Property value.</param>
		void SetValue(object instance, string propname, object value);
		
		/// <summary>
		/// Gets the element's extensible properties as a list.
		/// </summary>
		List<ExtensiblePropertyInstance> GetExtensiblePropertyInstanceValues();
		
		/// <summary>
		/// Sets the element's extensible property values from the list.
		/// </summary>
		void SetExtensiblePropertyInstanceValues(List<ExtensiblePropertyInstance> list);
	}

	/// <summary>
	/// An interface defining extensible properties defintions provider for a <see cref="Diagram"/>.
	/// </summary>
	/// <remarks>
	/// Implement this interface in a class to provide properties that you want to use with a <see cref="Diagram"/>.
	/// </remarks>
	public interface IExtensiblePropertiesProvider
	{
		///<summary>
		/// Stereotypes associated with this element.
		///</summary>
		IEnumerable<StereoType> DefinedStereoTypes { get; }
	}
	#endregion
	
	#region State Diagrams - Task Sort levels
	///<summary>
	///Defines the sort of a task.
	///</summary>
	[CLSCompliant(true)]
	public enum TaskSort
	{
		///<summary>
		///Normal task
		///</summary>
		[DescriptionResource("dorbevo.Modelling.StateDiagrams.TaskSort/Regular.Description", typeof(StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		Regular = 0,
		///<summary>
		///Super task
		///</summary>
		[DescriptionResource("dorbevo.Modelling.StateDiagrams.TaskSort/SuperTask.Description", typeof(StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		SuperTask = 1,
	}
	#endregion //State Diagrams - Task Sort levels
}
