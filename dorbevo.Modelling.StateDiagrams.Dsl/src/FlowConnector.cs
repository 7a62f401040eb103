namespace dorbevo.Modelling.StateDiagrams
{
	#region FlowConnector class
	/// <summary>
	/// MetaClass for DomainClass dorbevo.Modelling.StateDiagrams.FlowConnector.
	/// </summary>
	// Disable CLSCompliant warning, since we're deriving from an unsealed
	// generated base class.
	#pragma warning disable 3021
	[global::System.CLSCompliant(true)]
	public class FlowConnector : FlowConnectorBase
	{
		#region Constructor
		/// <summary>
		/// FlowConnector domain class constructor.
		/// Parameters are:
		/// Store store
		/// </summary>
		public FlowConnector(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartitionForClass(FlowConnectorBase.DomainClassId) : null), propertyAssignments)
		{
		}

		/// <summary>
		/// FlowConnector domain class constructor.
		/// Parameters are:
		/// Partition partition
		/// params PropertyAssignment[] propertyAssignments
		/// </summary>
		public FlowConnector(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
	}
	#endregion //FlowConnector class
}
