#pragma warning disable 1591

namespace dorbevo.Modelling.StateDiagrams {
	using System;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;


	/// <summary>
	/// Serializes elements of domain class FlowConnector.
	/// </summary>
	[CLSCompliant(false)]
	public class FlowConnectorSerializer : FlowConnectorSerializerBase
	{
		#region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		public FlowConnectorSerializer() : base()
		{
		}
		#endregion
	}
}

#pragma warning restore 1591
